/*
 * A popup text box that appends key help to the message unless told not to. Select raises Accepted
 * and cancel raises Cancelled, each before ExitScreen, so handlers run while the box is still on
 * the stack. It draws the text centred on a panel over the darkened screens beneath it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// A popup asking a question: select raises Accepted, cancel raises Cancelled, and either
    /// closes it.
    /// </summary>
    public class MessageBoxScreen : GameScreen
    {
        private const string usageText = "\nA button, Space, Enter = ok\nB button, Esc = cancel";

        private readonly string message;
        private SpriteFont font;
        private Texture2D blankTexture;

        public event EventHandler<EventArgs> Accepted;
        public event EventHandler<EventArgs> Cancelled;

        public MessageBoxScreen(string message) : this(message, true)
        {
        }

        public MessageBoxScreen(string message, bool includeUsageText)
        {
            // The usage text starts with a line break, so the message gains two lines, and the box
            // measured in Draw grows to fit them.
            this.message = includeUsageText ? message + usageText : message;

            IsPopup = true;
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        public override void LoadContent()
        {
            font = ScreenManager.Content.Load<SpriteFont>("Fonts/MessageBox");
            blankTexture = ScreenManager.Content.Load<Texture2D>("Textures/blank");
        }

        public override void HandleInput(InputState input)
        {
            // Select is checked first, so a frame with both select and cancel counts as
            // acceptance.
            if (input.MenuSelect)
            {
                if (Accepted != null)
                {
                    Accepted(this, EventArgs.Empty);
                }
                ExitScreen();
            }
            else if (input.MenuCancel)
            {
                if (Cancelled != null)
                {
                    Cancelled(this, EventArgs.Empty);
                }
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Darkens the screens below to two thirds of this box's alpha: at full alpha 255 the
            // shade is 255 * 2 / 3 = 170.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - textSize) / 2;
            // Pads the text 32 on each side and 16 above and below; a 200 by 60 message on a 1280
            // by 720 viewport sits at (540, 330) inside the rectangle (508, 314, 264, 92).
            Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - 32, (int)textPosition.Y - 16, (int)textSize.X + 64, (int)textSize.Y + 32);

            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(blankTexture, backgroundRectangle, new Color((byte)40, (byte)40, (byte)80, TransitionAlpha));
            ScreenManager.SpriteBatch.DrawString(font, message, textPosition, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha));
            ScreenManager.SpriteBatch.End();
        }
    }
}
