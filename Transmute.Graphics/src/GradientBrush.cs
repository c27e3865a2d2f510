/*
 * Adds the two colors and two points that gradient subclasses interpolate between; the constructor
 * replaces every field default with the values passed in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Transmute.Graphics
{
    public class GradientBrush : Brush
    {
        public Color StartColor = Color.White;
        public Color EndColor = Color.White;
        /// <summary>
        /// Subclasses draw from StartPoint outward and take the gradient's length from the distance
        /// between StartPoint and EndPoint.
        /// </summary>
        public Vector2 StartPoint = Vector2.Zero;
        public Vector2 EndPoint = Vector2.Zero;

        public GradientBrush(GraphicsDevice device, int width, int height, Color startColor, Color endColor, Vector2 startPoint, Vector2 endPoint) : base(device, width, height)
        {
            StartColor = startColor;
            EndColor = endColor;
            StartPoint = startPoint;
            EndPoint = endPoint;
        }
    }
}
