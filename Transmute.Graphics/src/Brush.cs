/*
 * Base for off-screen textures that store their own pixel size and can be redrawn through an
 * overridable Render, which does nothing by default.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Transmute.Graphics
{
    public abstract class Brush : RenderTarget2D
    {
        public int Width { get; private set; }
        public int Height { get; private set; }

        public Brush(GraphicsDevice device, int width, int height) : base(device, width, height)
        {
            Width = width;
            Height = height;
        }

        public virtual void Render()
        {
        }
    }
}
