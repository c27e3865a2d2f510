/*
 * Smoke-tests the demo: after the shared Game1 has run its first frame, it checks that
 * GraphicsHelper uses the game's device and that a label fits its sample. It then renders each of
 * the demo's draw methods alone into a fresh 128 by 128 texture and checks one pixel for an
 * expected colour and another for transparency.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Transmute.Graphics.Tests
{
    public class DemoTests
    {
        [Fact]
        public void DemoStartsAndDrawsEachShapeIntoItsTexture()
        {
            var game = DemoGame.Game;

            Assert.Same(game.GraphicsDevice, GraphicsHelper.GraphicsDevice);
            // The labels sit under 128 pixel samples in 144 pixel columns.
            Assert.True(game.Content.Load<SpriteFont>("DefaultFont").MeasureString("Rectangle").X < 128);

            AssertShape(game.DrawLine, 64, 64, Color.Red, 20, 100);
            AssertShape(game.DrawRectangle, 4, 64, Color.Green, 64, 64);
            AssertShape(game.DrawFilledRectangle, 4, 64, Color.Red, 2, 64);
            AssertShape(game.DrawFilledRectangle, 64, 64, Color.Green, 2, 64);
            AssertShape(game.DrawCircle, 50, 1, Color.Blue, 50, 50);
            AssertShape(game.DrawFilledCircle, 52, 52, Color.Blue, 52, 104);
            // One row apart, (52, 102) and (52, 103) pin where blue gives way to green.
            AssertShape(game.DrawFilledCircle, 52, 102, Color.Blue, 0, 0);
            AssertShape(game.DrawFilledCircle, 52, 103, Color.Green, 0, 0);
            AssertShape(game.DrawEllipse, 103, 53, Color.Orange, 52, 52);
            AssertShape(game.DrawFilledEllipse, 52, 52, Color.Orange, 52, 85);
            AssertShape(game.DrawFilledEllipse, 52, 78, Color.Indigo, 0, 0);
            AssertShape(game.DrawTriangle, 0, 100, Color.Yellow, 64, 110);
            AssertShape(game.DrawTriangle, 64, 127, Color.Yellow, 100, 20);
        }

        /// <summary>
        /// Renders draw into a new 128 by 128 texture and checks one painted pixel and one pixel
        /// that must stay transparent.
        /// </summary>
        static void AssertShape(Action draw, int x, int y, Color color, int emptyX, int emptyY)
        {
            Texture2D texture = GraphicsHelper.RenderToTexture(128, 128, draw);

            Assert.Equal(color, DemoGame.Pixel(texture, x, y));
            Assert.Equal(Color.Transparent, DemoGame.Pixel(texture, emptyX, emptyY));
        }
    }
}
