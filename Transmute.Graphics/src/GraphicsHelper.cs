/*
 * Draws lines, rectangles, pixels, ellipses and triangles by stretching, tinting and rotating one
 * 1x1 white texture through a shared SpriteBatch. Initialize stores the device and batch and
 * builds that texture; most drawing methods then call CheckInitialization before queueing sprites,
 * and every shape ends in SpriteBatch.Draw with WhitePixel. The draw methods only queue sprites,
 * so callers must already be between Begin and End on SpriteBatch, as RenderToTexture and the
 * gradient brushes arrange. Ellipses come from a midpoint walk over one quadrant that is mirrored
 * into the other three.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Transmute.Graphics
{
    /// <summary>
    /// Shared device, sprite batch and a 1x1 white texture that every shape is drawn with;
    /// Initialize must run first.
    /// </summary>
    public static class GraphicsHelper
    {
        /// <summary>
        /// Holds the target from the latest RenderToTexture call; each call replaces it with a new
        /// one, so earlier targets are not kept here.
        /// </summary>
        static RenderTarget2D renderTarget;

        /// <summary>
        /// Set true by either Initialize overload; nothing here sets it back to false.
        /// </summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// These are public fields and can be reassigned directly, which is why CheckInitialization
        /// tests each one for null instead of relying on IsInitialized.
        /// </summary>
        public static GraphicsDevice GraphicsDevice;
        public static SpriteBatch SpriteBatch;
        public static Texture2D WhitePixel;

        public static void Initialize(GraphicsDevice device)
        {
            GraphicsDevice = device;
            // The batch is created here, so this helper owns it, unlike the overload that takes a
            // caller's batch.
            SpriteBatch = new SpriteBatch(GraphicsDevice);

            // A white texel times the draw colour gives that colour, so this one texture can be
            // scaled to any rectangle and tinted to any colour.
            WhitePixel = new Texture2D(GraphicsDevice, 1, 1);
            WhitePixel.SetData(new[] { Color.White });

            IsInitialized = true;
        }
        /// <summary>
        /// Uses a caller-owned sprite batch instead of creating one.
        /// </summary>
        public static void Initialize(GraphicsDevice device, SpriteBatch spriteBatch)
        {
            GraphicsDevice = device;
            SpriteBatch = spriteBatch;

            WhitePixel = new Texture2D(GraphicsDevice, 1, 1);
            WhitePixel.SetData(new[] { Color.White });

            IsInitialized = true;
        }

        /// <summary>
        /// Throws listing every missing member, so drawing before Initialize fails with a clear
        /// message.
        /// </summary>
        private static void CheckInitialization()
        {
            string exMessage = "";

            if (GraphicsDevice == null) exMessage += "GraphicsDevice is null.\r\n";
            if (SpriteBatch == null) exMessage += "SpriteBatch is null.\r\n";
            if (WhitePixel == null) exMessage += "WhitePixel is null.\r\n";
            // Before any Initialize, all three checks append, so the message has three lines
            // followed by the closing sentence.
            if (!string.IsNullOrEmpty(exMessage)) throw new Exception(exMessage + "GraphicsHelper needs initialized.");
        }

        /// <summary>
        /// Makes a solid texture; width times height must be positive.
        /// </summary>
        public static Texture2D CreateColorTexture(int width, int height, Color color)
        {
            Texture2D resultTexture = new Texture2D(GraphicsDevice, width, height);
            // Texture data is one Color per texel in row order, so the array needs exactly width *
            // height entries; a 4x3 texture needs 12.
            Color[] colorMap = new Color[width * height];

            for (int i = 0; i < width * height; i++)
            {
                colorMap[i] = color;
            }

            resultTexture.SetData(colorMap);
            return resultTexture;
        }

        /// <summary>
        /// Runs the action inside Begin/End on a fresh transparent target and returns it; each call
        /// makes a new target, which the caller then owns.
        /// </summary>
        public static Texture2D RenderToTexture(int width, int height, Action action)
        {
            CheckInitialization();

            renderTarget = new RenderTarget2D(GraphicsDevice, width, height);
            // The target is bound before Begin so that everything the action queues is flushed
            // into it.
            GraphicsDevice.SetRenderTarget(renderTarget);
            GraphicsDevice.Clear(Color.Transparent);

            // Because Begin and End are called here, the action must not call them on the shared
            // batch itself.
            SpriteBatch.Begin();

            action();

            SpriteBatch.End();

            // End flushes the queued sprites, so the target has to stay bound until after it;
            // unbinding here sends later drawing back to the back buffer.
            GraphicsDevice.SetRenderTarget(null);
            return renderTarget;
        }

        public static double GetDistance(float sx, float sy, float ex, float ey)
        {
            float distanceX = ex - sx;
            float distanceY = ey - sy;

            // Plain Euclidean distance; (0,0) to (3,4) gives dx 3, dy 4 and sqrt(25) = 5.
            return Math.Sqrt(distanceX * distanceX + distanceY * distanceY);
        }
        public static double GetDistance(Vector2 start, Vector2 end)
        {
            return GetDistance(start.X, start.Y, end.X, end.Y);
        }
        public static double GetDistance(int sx, int sy, int ex, int ey)
        {
            return GetDistance((float)sx, (float)sy, (float)ex, (float)ey);
        }

        /// <summary>
        /// Draws a 1xN white pixel stretched to the length and rotated about the start point; the
        /// added quarter turn turns the rectangle's height axis onto the direction of the line.
        /// </summary>
        public static void DrawLine(float sx, float sy, float ex, float ey, int lineThickness, Color color)
        {
            CheckInitialization();

            double distance = GetDistance(sx, sy, ex, ey);
            // For (0,0) to (10,0), Atan2(0, -10) is π, plus π/2 gives 3π/2, which turns the
            // rectangle's downward height axis to point along +x toward the end point.
            double angle = Math.Atan2(sy - ey, sx - ex) + MathHelper.PiOver2;

            // Length is cut to whole pixels, so a line shorter than 1 px draws nothing.
            Rectangle linePos = new Rectangle((int)sx, (int)sy, lineThickness, (int)distance);

            // A null source rectangle uses the whole texel, and a zero origin makes the rotation
            // pivot on the top-left corner at the start point, so the thickness extends to one
            // side of the line instead of being centred on it.
            SpriteBatch.Draw(WhitePixel, linePos, null, color, (float)angle, Vector2.Zero, SpriteEffects.None, 0);
        }
        public static void DrawLine(Vector2 start, Vector2 end, int lineThickness, Color color)
        {
            DrawLine(start.X, start.Y, end.X, end.Y, lineThickness, color);
        }
        public static void DrawLine(int sx, int sy, int ex, int ey, int lineThickness, Color color)
        {
            DrawLine((float)sx, (float)sy, (float)ex, (float)ey, lineThickness, color);
        }

        public static void DrawRectangle(int x, int y, int width, int height, int lineThickness, Color borderColor)
        {
            // With DrawLine's pivot, the top edge's thickness falls above y and the right edge's
            // falls right of x + width, while the left and bottom edges' thickness falls inside
            // the rectangle.
            DrawLine(x, y, x + width, y, lineThickness, borderColor);
            DrawLine(x, y, x, y + height, lineThickness, borderColor);
            DrawLine(x, y + height, x + width, y + height, lineThickness, borderColor);
            // Starts lineThickness above the top so this right edge also covers the top-right
            // corner.
            DrawLine(x + width, y - lineThickness, x + width, y + height, lineThickness, borderColor);
        }

        public static void DrawFilledRectangle(int x, int y, int width, int height, int lineThickness, Color borderColor, Color fillColor)
        {
            CheckInitialization();

            // Fill goes first so the border is drawn on top of it.
            SpriteBatch.Draw(WhitePixel, new Rectangle(x, y, width, height), fillColor);
            DrawRectangle(x, y, width, height, lineThickness, borderColor);
        }
        public static void DrawFilledRectangle(int x, int y, int width, int height, int lineThickness, Color fillColor)
        {
            // The fill colour is passed as the border colour too, so the result is one solid
            // colour and lineThickness only changes the outline drawn over the fill's edges.
            DrawFilledRectangle(x, y, width, height, lineThickness, fillColor, fillColor);
        }

        public static void DrawRectangle(Rectangle rect, int lineThickness, Color borderColor)
        {
            DrawRectangle(rect.X, rect.Y, rect.Width, rect.Height, lineThickness, borderColor);
        }

        public static void DrawFilledRectangle(Rectangle rect, int lineThickness, Color borderColor, Color fillColor)
        {
            DrawFilledRectangle(rect.X, rect.Y, rect.Width, rect.Height, lineThickness, borderColor, fillColor);
        }
        public static void DrawFilledRectangle(Rectangle rect, int lineThickness, Color fillColor)
        {
            DrawFilledRectangle(rect.X, rect.Y, rect.Width, rect.Height, lineThickness, fillColor);
        }

        public static void DrawPixel(int x, int y, int pixelSize, Color color)
        {
            CheckInitialization();
            // The square's top-left corner sits at (x, y), so a pixelSize above 1 grows right and
            // down rather than around the point.
            SpriteBatch.Draw(WhitePixel, new Rectangle(x, y, pixelSize, pixelSize), color);
        }
        public static void DrawPixel(int x, int y,Color color)
        {
            DrawPixel(x, y, 1, color);
        }
        public static void DrawPixel(float x, float y,int pixelSize, Color color)
        {
            // Float coordinates are cast to int, which truncates toward zero, so 2.7 becomes 2 and
            // -0.5 becomes 0.
            DrawPixel((int)x, (int)y, pixelSize, color);
        }
        public static void DrawPixel(float x, float y,Color color)
        {
            DrawPixel((int)x, (int)y, color);
        }
        public static void DrawPixel(Vector2 point, int pixelSize, Color color)
        {
            DrawPixel(point.X, point.Y, pixelSize, color);
        }
        public static void DrawPixel(Vector2 point, Color color)
        {
            DrawPixel(point.X, point.Y, color);
        }

        public static void DrawCircle(int cx, int cy, float radius, Color borderColor)
        {
            // Radius is a semi-axis: the walk reaches xc - radius and xc + radius, so a circle
            // spans 2 * radius + 1 pixel positions across.
            DrawEllipse(cx, cy, radius, radius, 1, borderColor);
        }
        public static void DrawCircle(int cx, int cy, float radius, int borderThickness, Color borderColor)
        {
            DrawEllipse(cx, cy, radius, radius, borderThickness, borderColor);
        }

        public static void DrawFilledCircle(int cx, int cy, float radius, Color borderColor, Color fillColor)
        {
            DrawFilledEllipse(cx, cy, radius, radius, 1, borderColor, fillColor);
        }
        public static void DrawFilledCircle(int cx, int cy, float radius, int borderThickness, Color borderColor, Color fillColor)
        {
            DrawFilledEllipse(cx, cy, radius, radius, borderThickness, borderColor, fillColor);
        }

        /// <summary>
        /// Midpoint ellipse walk over one quadrant using incremental error terms; each point is
        /// mirrored into all four quadrants.
        /// </summary>
        public static void DrawEllipse(int xc, int yc, float width, float height, int borderSize, Color borderColor)
        {
            CheckInitialization();

            // a and b are the horizontal and vertical semi-axes; the walk starts at (0, b) on the
            // vertical axis and moves toward (a, 0) on the horizontal one.
            float a = width, b = height;
            float x = 0, y = b;
            float a2 = a * a, b2 = b * b;
            // The crit values set the decision thresholds that pick a step in x, in y, or
            // diagonal.
            float crit1 = -(a2 / 4 + a % 2 + b2);
            float crit2 = -(b2 / 4 + b % 2 + a2);
            float crit3 = -(b2 / 4 + b % 2);
            // t is the running error term, dxt and dyt its first differences and d2xt and d2yt
            // their constant second differences, so each step updates t with additions only.
            float t = -a2 * y;
            float dxt = 2 * b2 * x, dyt = -2 * a2 * y;
            float d2xt = 2 * b2, d2yt = 2 * a2;

            // The loop stops once y drops below zero or x passes a, that is, after the single
            // quadrant has been walked.
            while (y >= 0 && x <= a)
            {
                // Each point is a DrawPixel square grown right and down, so with borderSize above
                // 1 the outline sits offset from the true curve.
                DrawPixel(xc + x, yc + y, borderSize, borderColor);
                // Skips mirrors that land on the same pixel on the axes, so no point is drawn
                // twice.
                if (x != 0 || y != 0)
                    DrawPixel(xc - x, yc - y, borderSize, borderColor);
                if (x != 0 && y != 0)
                {
                    DrawPixel(xc + x, yc - y, borderSize, borderColor);
                    DrawPixel(xc - x, yc + y, borderSize, borderColor);
                }

                // The tests are ordered: a step in x wins whenever either x test allows it, a step
                // in y only when both fail, and otherwise x and y move together.
                if (t + b2 * x <= crit1 || t + a2 * y <= crit3)
                {
                    dxt += d2xt;
                    t += dxt;
                    x++;
                }
                else if (t - a2 * y > crit2)
                {
                    dyt += d2yt;
                    t += dyt;
                    y--;
                }
                else
                {
                    dxt += d2xt;
                    t += dxt;
                    dyt += d2yt;
                    t += dyt;

                    x++;
                    y--;
                }
            }
        }

        /// <summary>
        /// Same walk as DrawEllipse, but fills horizontal spans between the mirrored edges as x
        /// grows, then draws the border ellipse around the fill.
        /// </summary>
        public static void DrawFilledEllipse(int xc, int yc, float w, float h, int borderThickness, Color borderColor, Color fillColor)
        {
            CheckInitialization();

            float a = w, b = h;
            // wx is the width of the current span, always 2 * xx + 1 columns centred on xc; wy
            // counts rows built up by steps in y since the last span was drawn, and xx and yy keep
            // that span's edge.
            int wx = 1, wy = 1;
            int x = 0;
            float y = b;
            int xx = x;
            float yy = y;
            float a2 = a * a, b2 = b * b;
            float crit1 = -(a2 / 4 + a % 2 + b2);
            float crit2 = -(b2 / 4 + b % 2 + a2);
            float crit3 = -(b2 / 4 + b % 2);
            float t = -a2 * y;
            float dxt = 2 * b2 * x, dyt = -2 * a2 * y;
            float d2xt = 2 * b2, d2yt = 2 * a2;

            // A zero height collapses to a single row 2a+1 wide.
            if (h == 0) DrawFilledRectangle((int)(xc - a), yc, (int)(2 * a + 1), 1, 1, borderColor, fillColor);
            else
            {
                while (y >= 0 && x <= a)
                {
                    if (t + b2 * x <= crit1 || t + a2 * y <= crit3)
                    {
                        // When wy is 1 no rows are pending, so the span is only widened; otherwise
                        // the pending rows are drawn as upper and lower bands when yy * 2 + 1
                        // exceeds 2 * (wy - 1), or as one centred block of yy * 2 + 1 rows, so yy
                        // = 3 gives seven rows from yc - 3 to yc + 3.
                        if (wy == 1) { }
                        else if (yy * 2 + 1 > (wy - 1) * 2)
                        {
                            DrawFilledRectangle(xc - xx, (int)(yc - yy), wx, wy - 1, 1, fillColor);
                            DrawFilledRectangle(xc - xx, (int)(yc + yy + 1), wx, 1 - wy, 1, fillColor);
                            yy -= wy - 1;
                            wy = 1;
                        }
                        else
                        {
                            DrawFilledRectangle(xc - xx, (int)(yc - yy), wx, (int)(yy * 2 + 1), 1, fillColor);
                            yy -= yy;
                            wy = 1;
                        }
                        // x, xx and wx advance together, keeping wx equal to 2 * xx + 1.
                        x++;
                        dxt += d2xt;
                        t += dxt;
                        xx++;
                        wx += 2;
                    }
                    else if (t - a2 * y > crit2)
                    {
                        // A step in y only grows wy, and those rows are drawn on the next step
                        // that moves x.
                        y--;
                        dyt += d2yt;
                        t += dyt;
                        wy++;
                    }
                    else
                    {
                        // A diagonal step flushes the pending rows at the current width before
                        // widening, then moves yy down by wy and resets wy.
                        if (yy * 2 + 1 > wy * 2)
                        {
                            DrawFilledRectangle(xc - xx, (int)(yc - yy), wx, wy, 1, fillColor);
                            DrawFilledRectangle(xc - xx, (int)(yc + yy + 1), wx, -wy, 1, fillColor);
                        }
                        else
                        {
                            DrawFilledRectangle(xc - xx, (int)(yc - yy), wx, (int)(yy * 2 + 1), 1, fillColor);
                        }
                        x++;
                        dxt += d2xt;
                        t += dxt;
                        y--;
                        dyt += d2yt;
                        t += dyt;
                        xx++;
                        wx += 2;
                        yy -= wy;
                        wy = 1;
                    }

                    // After every step the current span is drawn again, as a full centred block
                    // once yy is no more than wy.
                    if (yy > wy)
                    {
                        DrawFilledRectangle(xc - xx, (int)(yc - yy), wx, wy, 1, fillColor);
                        DrawFilledRectangle(xc - xx, (int)(yc + yy + 1), wx, -wy, 1, fillColor);
                    }
                    else
                    {
                        DrawFilledRectangle(xc - xx, (int)(yc - yy), wx, (int)(yy * 2 + 1), 1, fillColor);
                    }
                }
                // Outline radii grow by the thickness so the border sits outside the fill.
                DrawEllipse(xc, yc, w + borderThickness, h + borderThickness, borderThickness, borderColor);
            }
        }
        public static void DrawFilledEllipse(int xc, int yc, float w, float h, int borderThickness, Color fillColor)
        {
            DrawFilledEllipse(xc, yc, w, h, borderThickness, fillColor, fillColor);
        }

        /// <summary>
        /// Three joined lines; corners may show small gaps or overlaps at thicker widths.
        /// </summary>
        public static void DrawTriangle(int x1, int y1, int x2, int y2, int x3, int y3, int borderThickness, Color borderColor)
        {
            DrawLine(x1, y1, x2, y2, borderThickness, borderColor);
            DrawLine(x2, y2, x3, y3, borderThickness, borderColor);
            DrawLine(x3, y3, x1, y1, borderThickness, borderColor);
        }
        public static void DrawTriangle(Vector2 pointA, Vector2 pointB, Vector2 pointC, int borderThickness, Color borderColor)
        {
            // The Vector2 points are cast to int before drawing, so fractional positions are
            // truncated, as 2.7 becomes 2.
            DrawTriangle((int)pointA.X, (int)pointA.Y, (int)pointB.X, (int)pointB.Y, (int)pointC.X, (int)pointC.Y, borderThickness, borderColor);
        }
    }
}
