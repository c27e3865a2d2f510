/*
 * Four gradient brushes that paint themselves once at construction by calling Render. Each Render
 * binds the brush as the render target, clears it to transparent, and draws shapes or lines
 * between Begin and End on the sprite batch taken from GraphicsHelper, then unbinds. Each shape's
 * color is lerped from StartColor to EndColor by how far the loop has progressed over a distance.
 * The device and sprite batch come from GraphicsHelper, so both must be set before any brush is
 * built. Calling Render again repaints the texture from the current field values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Transmute.Graphics
{
    public class RadialGradientBrush : GradientBrush
    {
        private SpriteBatch spriteBatch;

        public float Precision = .006f;

        /// <summary>
        /// Centres the gradient with integer division (width 101 gives X 50) and puts EndPoint at
        /// the bottom-right corner, so the span is centre to corner.
        /// </summary>
        public RadialGradientBrush(int width, int height, Color startColor, Color endColor) : base(GraphicsHelper.GraphicsDevice, width, height, startColor, endColor, new Vector2(width / 2, height / 2), new Vector2(width, height))
        {
            spriteBatch = GraphicsHelper.SpriteBatch;

            Render();
        }

        /// <summary>
        /// EndPoint is picked per axis: a zero centre coordinate maps to the full size and a
        /// non-zero one maps to 0. A centre of (0, 40) in a 100x80 brush gives EndPoint (100, 0).
        /// </summary>
        public RadialGradientBrush(int width, int height, Vector2 centerPoint, Color startColor, Color endColor) : base(GraphicsHelper.GraphicsDevice, width, height, startColor, endColor, centerPoint, new Vector2(centerPoint.X != 0 ? 0 : width, centerPoint.Y != 0 ? 0 : height))
        {
            spriteBatch = GraphicsHelper.SpriteBatch;

            Render();
        }

        public override void Render()
        {
            // Binding this brush sends the Clear and all following draws into its own texture
            // rather than the back buffer.
            GraphicsDevice.SetRenderTarget(this);
            GraphicsDevice.Clear(Color.Transparent);
            double distance = GraphicsHelper.GetDistance(StartPoint, EndPoint);

            spriteBatch.Begin();

            // Draws one circle per whole unit of radius, from 0 up to just below distance, so the
            // fraction i / distance stays below 1. A distance of 0 draws nothing and leaves the
            // texture transparent.
            for (float i = 0; i < (float)distance; i++)
            {
                Color color = Color.Lerp(StartColor, EndColor, (float)(i / distance));
                GraphicsHelper.DrawCircle((int)StartPoint.X, (int)StartPoint.Y, i, 2, color);
            }

            spriteBatch.End();

            // Unbinding returns later drawing to the back buffer.
            GraphicsDevice.SetRenderTarget(null);
        }
    }

    public class DiamondGradientBrush : GradientBrush
    {
        private SpriteBatch spriteBatch;

        public float Precision = .006f;

        public DiamondGradientBrush(int width, int height, Color startColor, Color endColor) : base(GraphicsHelper.GraphicsDevice, width, height, startColor, endColor, new Vector2(width / 2, height / 2), new Vector2(width, height))
        {
            spriteBatch = GraphicsHelper.SpriteBatch;

            Render();
        }

        public DiamondGradientBrush(int width, int height, Vector2 centerPoint, Color startColor, Color endColor) : base(GraphicsHelper.GraphicsDevice, width, height, startColor, endColor, centerPoint, new Vector2(centerPoint.X != 0 ? 0 : width, centerPoint.Y != 0 ? 0 : height))
        {
            spriteBatch = GraphicsHelper.SpriteBatch;

            Render();
        }

        public override void Render()
        {
            GraphicsDevice.SetRenderTarget(this);
            GraphicsDevice.Clear(Color.Transparent);
            double distance = GraphicsHelper.GetDistance(StartPoint, EndPoint);

            spriteBatch.Begin();

            for (float i = 0; i < (float)distance; i++)
            {
                Color color = Color.Lerp(StartColor, EndColor, (float)(i / distance));
                // Square outline centred on StartPoint that grows by one pixel on each side per
                // step. With centre (50, 30) and i = 3 it spans (47, 27) at 6x6; at i = 0 it has
                // zero size.
                GraphicsHelper.DrawRectangle((int)(StartPoint.X - i), (int)(StartPoint.Y - i), (int)(i * 2), (int)(i * 2), 1, color);
            }

            spriteBatch.End();

            GraphicsDevice.SetRenderTarget(null);
        }
    }

    public class LinearGradientBrush : GradientBrush
    {
        private SpriteBatch spriteBatch;

        /// <summary>
        /// The two points differ only in Y, by the full height, so the gradient runs from top to
        /// bottom.
        /// </summary>
        public LinearGradientBrush(int width, int height, Color startColor, Color endColor) : base(GraphicsHelper.GraphicsDevice, width, height, startColor, endColor, new Vector2(width / 2, 0), new Vector2(width / 2, height))
        {
            spriteBatch = GraphicsHelper.SpriteBatch;

            Render();
        }

        public override void Render()
        {
            GraphicsDevice.SetRenderTarget(this);
            GraphicsDevice.Clear(Color.Transparent);

            spriteBatch.Begin();

            for (int i = 0; i < Height; i++)
            {
                Color color = Color.Lerp(StartColor, EndColor, (float)(i / GraphicsHelper.GetDistance(StartPoint, EndPoint)));
                // Each horizontal line spans the full width and sits one row below its index, so
                // row i is drawn at y = i + 1.
                GraphicsHelper.DrawLine(0, i + 1, Width, i + 1, 1, color);
            }

            spriteBatch.End();

            GraphicsDevice.SetRenderTarget(null);
        }
    }

    public class AngleGradientBrush : GradientBrush
    {
        private SpriteBatch spriteBatch;

        public float Precision = .006f;

        public AngleGradientBrush(int width, int height, Color startColor, Color endColor) : base(GraphicsHelper.GraphicsDevice, width, height, startColor, endColor, new Vector2(width / 2, height / 2), new Vector2(width, height))
        {
            spriteBatch = GraphicsHelper.SpriteBatch;

            Render();
        }

        public AngleGradientBrush(int width, int height, Vector2 centerPoint, Color startColor, Color endColor) : base(GraphicsHelper.GraphicsDevice, width, height, startColor, endColor, centerPoint, new Vector2(centerPoint.X != 0 ? 0 : width, centerPoint.Y != 0 ? 0 : height))
        {
            spriteBatch = GraphicsHelper.SpriteBatch;

            Render();
        }

        public override void Render()
        {
            GraphicsDevice.SetRenderTarget(this);
            GraphicsDevice.Clear(Color.Transparent);

            // i counts every line drawn across all four loops, so the fraction i / distance grows
            // continuously around the border. It reaches 1 only if the number of steps reaches
            // five times the point distance.
            double distance = GraphicsHelper.GetDistance(StartPoint, EndPoint) * 5;
            Color color = StartColor;
            float i = 0;
            float p = 1;

            spriteBatch.Begin();

            // The four loops sweep the edges in turn: down the left, along the bottom, up the
            // right and back along the top. Each line runs from StartPoint to a point 2 pixels
            // outside the texture.
            for (float j = 0; j < Height; j += p)
            {
                color = Color.Lerp(StartColor, EndColor, (float)(i / distance));
                GraphicsHelper.DrawLine(StartPoint, new Vector2(-2, j), 3, color);
                i += p;
            }
            for (float j = 0; j < Width; j += p)
            {
                color = Color.Lerp(StartColor, EndColor, (float)(i / distance));
                GraphicsHelper.DrawLine(StartPoint, new Vector2(j, Height + 2), 3, color);
                i += p;
            }
            for (float j = Height; j > 0; j -= p)
            {
                color = Color.Lerp(StartColor, EndColor, (float)(i / distance));
                GraphicsHelper.DrawLine(StartPoint, new Vector2(Width + 2, j), 3, color);
                i += p;
            }
            for (float j = Width; j > 0; j -= p)
            {
                color = Color.Lerp(StartColor, EndColor, (float)(i / distance));
                GraphicsHelper.DrawLine(StartPoint, new Vector2(j, -2), 3, color);
                i += p;
            }

            spriteBatch.End();

            GraphicsDevice.SetRenderTarget(null);
        }
    }
}
