/*
 * Draws a fixed gallery of shapes and gradient fills with the Transmute.Graphics helpers.
 * GraphicsHelper is bound to the device in Initialize. Each shape is then rendered once in
 * LoadContent into its own 128x128 texture by passing a small Draw method to RenderToTexture, and
 * the four gradient brushes are built at the same size. Draw only blits these cached textures with
 * their labels through the helper's shared SpriteBatch, so no shape is redrawn per frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Transmute.Graphics;

namespace DemoApp
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteFont font;

        Texture2D line;

        Texture2D rectangle;
        Texture2D filledRectangle;

        Texture2D circle;
        Texture2D filledCircle;

        Texture2D ellipse;
        Texture2D filledEllipse;
        
        Texture2D triangle;

        Texture2D gradient;
        Texture2D radialGradient;
        Texture2D diamondGradient;
        Texture2D angleGradient;
        
        public Game1()
            : base()
        {
            // The 1280x720 back buffer leaves room for two rows of 128-pixel tiles, with up to
            // eight tiles in a row.
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            Content.RootDirectory = "Content";

            this.Window.Title = "Transmute.Graphics Demo";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // This must come before base.Initialize, because the base call runs LoadContent, and
            // LoadContent's RenderToTexture calls need the helper already bound to the device.
            GraphicsHelper.Initialize(GraphicsDevice);

            base.Initialize();
        }

        protected override void LoadContent()
        {
            font = Content.Load<SpriteFont>("DefaultFont");

            // primatives
            line = GraphicsHelper.RenderToTexture(128, 128, () => DrawLine());

            // Every shape texture is 128x128, so the coordinates in the Draw methods below are
            // local to that target and not screen positions.
            rectangle = GraphicsHelper.RenderToTexture(128, 128, () => DrawRectangle());
            filledRectangle = GraphicsHelper.RenderToTexture(128, 128, () => DrawFilledRectangle());

            circle = GraphicsHelper.RenderToTexture(128, 128, () => DrawCircle());
            filledCircle = GraphicsHelper.RenderToTexture(128, 128, () => DrawFilledCircle());

            ellipse = GraphicsHelper.RenderToTexture(128, 128, () => DrawEllipse());
            filledEllipse = GraphicsHelper.RenderToTexture(128, 128, () => DrawFilledEllipse());

            triangle = GraphicsHelper.RenderToTexture(128, 128, () => DrawTriangle());
            
            // textures

            // // gradients
            gradient = new LinearGradientBrush(128, 128, Color.Red, Color.Purple);
            // The center (64, 64) is the middle of the 128x128 texture, so these gradients spread
            // out from its center.
            radialGradient = new RadialGradientBrush(128, 128, new Vector2(64, 64), Color.Blue, Color.Green);
            diamondGradient = new DiamondGradientBrush(128, 128, new Vector2(64, 64), Color.Yellow, Color.Red);
            angleGradient = new AngleGradientBrush(128, 128, new Vector2(64, 64), Color.Black, Color.White);
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Either the first gamepad's Back button or the Escape key ends the game.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
                this.Exit();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
        
            // The helper's SpriteBatch is reused here, so no batch is created in this class.
            SpriteBatch sb = GraphicsHelper.SpriteBatch;

            sb.Begin();
            // prims
            sb.Draw(line, new Vector2(50, 50), Color.White);
            // Each label sits at the tile's y plus 128, directly under its texture.
            sb.DrawString(font, "Line", new Vector2(50, 50 + 128), Color.White);

            // Tile columns are 144 pixels apart (50, 194, 338, ...), which leaves a 16-pixel gap
            // after each 128-pixel tile.
            sb.Draw(rectangle, new Vector2(192 + 2, 50), Color.White);
            sb.DrawString(font, "Rectangle", new Vector2(192 + 2, 50 + 128), Color.White);
            sb.Draw(filledRectangle, new Vector2(336 + 2, 50), Color.White);
            // The "\r\n" splits the label over two lines so it stays about as wide as the tile.
            sb.DrawString(font, "Filled\r\nRectangle", new Vector2(336 + 2, 50 + 128), Color.White);
            
            sb.Draw(circle, new Vector2(480 + 2, 50), Color.White);
            sb.DrawString(font, "Circle", new Vector2(480 + 2, 50 + 128), Color.White);
            sb.Draw(filledCircle, new Vector2(624 + 2, 50), Color.White);
            sb.DrawString(font, "Filled\r\nCircle", new Vector2(624 + 2, 50 + 128), Color.White);
            
            sb.Draw(ellipse, new Vector2(768 + 2, 50), Color.White);
            sb.DrawString(font, "Ellipse", new Vector2(768 + 2, 50 + 128), Color.White);
            sb.Draw(filledEllipse, new Vector2(912 + 2, 50), Color.White);
            sb.DrawString(font, "Filled\r\nEllipse", new Vector2(912 + 2, 50 + 128), Color.White);
            
            sb.Draw(triangle, new Vector2(1056 + 2, 50), Color.White);
            sb.DrawString(font, "Triangle", new Vector2(1056 + 2, 50 + 128), Color.White);
            
            // gradients
            sb.Draw(gradient, new Vector2(50, 242), Color.White);
            sb.DrawString(font, "Linear\r\nGradient", new Vector2(50, 242 + 128), Color.White);
            sb.Draw(radialGradient, new Vector2(194, 242), Color.White);
            sb.DrawString(font, "Radial\r\nGradient", new Vector2(194, 242 + 128), Color.White);
            sb.Draw(diamondGradient, new Vector2(338, 242), Color.White);
            sb.DrawString(font, "Diamond\r\nGradient", new Vector2(338, 242 + 128), Color.White);
            sb.Draw(angleGradient, new Vector2(482, 242), Color.White);
            sb.DrawString(font, "Angle\r\nGradient", new Vector2(482, 242 + 128), Color.White);

            sb.End();

            base.Draw(gameTime);
        }

        public void DrawLine()
        {
            // Runs corner to corner with a 4-pixel inset at each end, from (4, 4) to (124, 124).
            GraphicsHelper.DrawLine(4, 4, 124, 124, 4, Color.Red);
        }

        public void DrawRectangle()
        {
            // With a 120x120 size starting at (4, 4), the outline ends at 124 and keeps a 4-pixel
            // margin on every side of the texture.
            GraphicsHelper.DrawRectangle(4, 4, 120, 120, 4, Color.Green);
        }

        public void DrawFilledRectangle()
        {
            // Takes two colors, one more than the outline call.
            GraphicsHelper.DrawFilledRectangle(4, 4, 120, 120, 4, Color.Red, Color.Green);
        }

        public void DrawCircle()
        {
            GraphicsHelper.DrawCircle(50, 50, 50, 3, Color.Blue);
        }

        public void DrawFilledCircle()
        {
            // Uses a width of 1 and two colors, where the outline circle passes a width of 3 and
            // one color.
            GraphicsHelper.DrawFilledCircle(52, 52, 50, 1, Color.Green, Color.Blue);
        }

        public void DrawEllipse()
        {
            // The two radii, 50 and 25, make the ellipse twice as wide as it is tall.
            GraphicsHelper.DrawEllipse(52, 52, 50, 25, 3, Color.Orange);
        }

        public void DrawFilledEllipse()
        {
            GraphicsHelper.DrawFilledEllipse(52, 52, 50, 25, 1, Color.Indigo, Color.Orange);
        }

        public void DrawTriangle()
        {
            // The points (0, 64), (0, 128) and (128, 128) give a right triangle along the
            // texture's left and bottom edges, with its right angle at the bottom-left corner.
            GraphicsHelper.DrawTriangle(new Vector2(0, 64), new Vector2(0, 128), new Vector2(128, 128), 1, Color.Yellow);
        }
    }
}
