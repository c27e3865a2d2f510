using DemoApp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

// The OpenGL context belongs to the thread that made it: with parallelization off every test
// runs on that one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Transmute.Graphics.Tests
{
    /// <summary>
    /// The one Game1 of the test run, started as the program starts it on first use and never
    /// disposed, since disposing and making Game1s again can hang in SDL's shutdown.
    /// </summary>
    static class DemoGame
    {
        static Game1 game;

        public static Game1 Game
        {
            get
            {
                if (game == null)
                {
                    game = new Game1();
                    // Runs Initialize, which initializes GraphicsHelper, and LoadContent.
                    game.RunOneFrame();
                }
                return game;
            }
        }

        public static Color Pixel(Texture2D texture, int x, int y)
        {
            Color[] pixel = new Color[1];
            texture.GetData(0, new Rectangle(x, y, 1, 1), pixel, 0, 1);
            return pixel[0];
        }
    }
}
