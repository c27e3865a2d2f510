/*
 * Checks the gradient brushes by reading single pixels back from them as textures. It covers
 * linear rows, radial and diamond steps outward from a centre, the angle sweep, a centre placed on
 * an edge, and repainting after colour changes.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace Transmute.Graphics.Tests
{
    public class GradientBrushTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this makes sure the shared game and its
        /// device exist before any brush is made.
        /// </summary>
        public GradientBrushTests()
        {
            _ = DemoGame.Game;
        }

        [Fact]
        public void LinearGradientPaintsEveryRowFromStartColor()
        {
            var brush = new LinearGradientBrush(16, 16, Color.Red, Color.Blue);

            Assert.Equal(Color.Red, DemoGame.Pixel(brush, 8, 0));
            // Row y is expected to be Lerp(StartColor, EndColor, y / 16): row 15 gives 15/16, and
            // row 0 is StartColor exactly.
            Assert.Equal(Color.Lerp(Color.Red, Color.Blue, 15 / 16f), DemoGame.Pixel(brush, 8, 15));
        }

        [Fact]
        public void RadialAndDiamondGradientsMoveFromTheCentreTowardEndColor()
        {
            var radial = new RadialGradientBrush(64, 64, new Vector2(32, 32), Color.Red, Color.Blue);
            var diamond = new DiamondGradientBrush(64, 64, new Vector2(32, 32), Color.Red, Color.Blue);

            foreach (var brush in new GradientBrush[] { radial, diamond })
            {
                Color centre = DemoGame.Pixel(brush, 32, 32);
                Color middle = DemoGame.Pixel(brush, 32, 48);
                Color outer = DemoGame.Pixel(brush, 32, 62);

                // Neighbouring steps overlap, so the centre holds the first step after StartColor.
                Assert.True(centre.R > 240 && centre.B < 16, centre.ToString());
                // Going down column 32 from the centre, at 0, 16 and 30 pixels out, blue must rise
                // and red must fall.
                Assert.True(middle.B > centre.B && outer.B > middle.B && outer.R < middle.R);
                Assert.Equal(255, outer.A);
            }
        }

        [Fact]
        public void AngleGradientSweepsFromStartColorToEndColor()
        {
            var brush = new AngleGradientBrush(64, 64, Color.Black, Color.White);

            Color start = DemoGame.Pixel(brush, 2, 8);
            Color end = DemoGame.Pixel(brush, 8, 2);

            Assert.True(start.R < 16, start.ToString());
            Assert.True(end.R > 240, end.ToString());
        }

        [Fact]
        public void CentreOnAnEdgeSpansToTheFarSide()
        {
            var brush = new RadialGradientBrush(64, 64, new Vector2(0, 32), Color.Red, Color.Blue);

            // With the end point on the near side the span would be 32 px and (60, 32) empty.
            Color far = DemoGame.Pixel(brush, 60, 32);
            // Being opaque and not yet EndColor 60 pixels from the centre shows the span reaches
            // the far edge.
            Assert.Equal(255, far.A);
            Assert.NotEqual(Color.Blue, far);
        }

        [Fact]
        public void RenderRepaintsWithChangedColors()
        {
            var brush = new LinearGradientBrush(8, 8, Color.Red, Color.Blue);

            brush.StartColor = Color.Green;
            brush.EndColor = Color.Yellow;
            // Render is called after the colour changes, and row 0 is then expected in the new
            // StartColor.
            brush.Render();

            Assert.Equal(Color.Green, DemoGame.Pixel(brush, 4, 0));
        }
    }
}
