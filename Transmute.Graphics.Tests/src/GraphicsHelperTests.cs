/*
 * Tests GraphicsHelper's static drawing state and primitives against the one shared game. Drawing
 * tests go through RenderToTexture and read single pixels back with DemoGame.Pixel. Tests that
 * replace the helper's SpriteBatch or WhitePixel put the old values back in finally. Every test
 * runs on the same thread against the same static helper, so a left-over change would break the
 * tests that follow.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Transmute.Graphics.Tests
{
    public class GraphicsHelperTests
    {
        readonly GraphicsDevice device = DemoGame.Game.GraphicsDevice;

        [Fact]
        public void InitializeWithACallersBatchDrawsThroughIt()
        {
            // Kept so the finally block can hand the helper its shared batch again.
            SpriteBatch shared = GraphicsHelper.SpriteBatch;
            var target = new RenderTarget2D(device, 4, 4);
            var batch = new SpriteBatch(device);
            try
            {
                GraphicsHelper.Initialize(device, batch);
                device.SetRenderTarget(target);
                device.Clear(Color.Transparent);
                // The test owns this batch, so it opens and closes it around DrawPixel itself.
                batch.Begin();
                GraphicsHelper.DrawPixel(1, 2, Color.Red);
                batch.End();
                // The target is unbound before its pixels are read.
                device.SetRenderTarget(null);
            }
            finally
            {
                GraphicsHelper.Initialize(device, shared);
            }

            Assert.Equal(Color.Red, DemoGame.Pixel(target, 1, 2));
        }

        [Fact]
        public void DrawingWithAMissingMemberThrowsListingIt()
        {
            SpriteBatch batch = GraphicsHelper.SpriteBatch;
            Texture2D pixel = GraphicsHelper.WhitePixel;
            try
            {
                GraphicsHelper.SpriteBatch = null;
                GraphicsHelper.WhitePixel = null;

                var ex = Assert.Throws<Exception>(() => GraphicsHelper.DrawLine(0, 0, 4, 4, 1, Color.Red));
                // Each null member gets its own CRLF-ended line, followed by the closing sentence.
                Assert.Equal("SpriteBatch is null.\r\nWhitePixel is null.\r\nGraphicsHelper needs initialized.", ex.Message);
            }
            finally
            {
                GraphicsHelper.SpriteBatch = batch;
                GraphicsHelper.WhitePixel = pixel;
            }
        }

        [Fact]
        public void RenderToTextureReturnsAFreshTransparentTargetOfWhatTheActionDrew()
        {
            Texture2D first = GraphicsHelper.RenderToTexture(8, 8, () => GraphicsHelper.DrawPixel(1, 1, Color.Red));
            Texture2D second = GraphicsHelper.RenderToTexture(8, 8, () => GraphicsHelper.DrawPixel(6, 6, Color.Blue));

            // Each call returns a new target cleared to transparent, so neither texture holds the
            // other's pixel.
            Assert.NotSame(first, second);
            Assert.Equal(Color.Red, DemoGame.Pixel(first, 1, 1));
            Assert.Equal(Color.Transparent, DemoGame.Pixel(first, 6, 6));
            Assert.Equal(Color.Transparent, DemoGame.Pixel(second, 1, 1));
            Assert.Equal(Color.Blue, DemoGame.Pixel(second, 6, 6));
        }

        [Fact]
        public void CreateColorTextureFillsEveryPixel()
        {
            Texture2D texture = GraphicsHelper.CreateColorTexture(3, 2, Color.Orange);
            // 3 by 2 is 6 pixels, so the array matches the texture and GetData reads all of it.
            Color[] pixels = new Color[6];
            texture.GetData(pixels);

            Assert.All(pixels, pixel => Assert.Equal(Color.Orange, pixel));
        }

        [Fact]
        public void FilledRectangleDrawsItsBorderOverItsFill()
        {
            Texture2D texture = GraphicsHelper.RenderToTexture(32, 32, () => GraphicsHelper.DrawFilledRectangle(8, 8, 16, 16, 2, Color.Red, Color.Green));

            // x 9 lies in the 2-pixel left border that starts at 8, and (16, 16) is the middle of
            // the fill.
            Assert.Equal(Color.Red, DemoGame.Pixel(texture, 9, 16));
            Assert.Equal(Color.Green, DemoGame.Pixel(texture, 16, 16));
        }

        [Fact]
        public void ZeroHeightFilledEllipseCollapsesToOneRow()
        {
            Texture2D texture = GraphicsHelper.RenderToTexture(32, 32, () => GraphicsHelper.DrawFilledEllipse(16, 16, 5, 0, 1, Color.Red, Color.Green));

            // With radius 5 across and 0 down, only row 16 is drawn, from 11 to 21 (16 ± 5); x 10
            // and row 17 stay empty.
            Assert.Equal(Color.Red, DemoGame.Pixel(texture, 11, 16));
            Assert.Equal(Color.Red, DemoGame.Pixel(texture, 21, 16));
            Assert.Equal(Color.Transparent, DemoGame.Pixel(texture, 16, 17));
            Assert.Equal(Color.Transparent, DemoGame.Pixel(texture, 10, 16));
        }

        [Fact]
        public void DrawPixelCoversItsSize()
        {
            Texture2D texture = GraphicsHelper.RenderToTexture(8, 8, () => GraphicsHelper.DrawPixel(new Vector2(2, 2), 3, Color.Red));

            // A size-3 pixel at (2, 2) covers 2 to 4 on each axis, so (5, 5) lies just outside it.
            Assert.Equal(Color.Red, DemoGame.Pixel(texture, 4, 4));
            Assert.Equal(Color.Transparent, DemoGame.Pixel(texture, 5, 5));
        }

        [Fact]
        public void GetDistanceIsEuclidean()
        {
            // (1, 1) to (4, 5) is a 3-4-5 triangle, and the second pair has offsets 3 and -4.
            Assert.Equal(5, GraphicsHelper.GetDistance(1, 1, 4, 5));
            Assert.Equal(5, GraphicsHelper.GetDistance(new Vector2(-1, 2), new Vector2(2, -2)));
        }
    }
}
