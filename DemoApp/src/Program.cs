/*
 * Entry point that creates the game, runs its loop, then disposes it.
 */
using Transmute.Graphics;

namespace DemoApp
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
