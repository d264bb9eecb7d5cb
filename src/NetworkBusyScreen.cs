using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// A popup that shows its message while a network operation runs. Once the operation has
    /// completed it raises OperationCompleted with it and closes.
    /// </summary>
    public class NetworkBusyScreen : GameScreen
    {
        private readonly string message;
        private readonly IAsyncResult asyncResult;
        private bool completed;
        private SpriteFont font;
        private Texture2D blankTexture;

        public event EventHandler<OperationCompletedEventArgs> OperationCompleted;

        public NetworkBusyScreen(string message, IAsyncResult asyncResult)
        {
            this.message = message;
            this.asyncResult = asyncResult;

            IsPopup = true;
            TransitionOnTime = TimeSpan.FromSeconds(0.1);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        public override void LoadContent()
        {
            font = ScreenManager.Content.Load<SpriteFont>("Fonts/MessageBox");
            blankTexture = ScreenManager.Content.Load<Texture2D>("Textures/blank");
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (!completed && asyncResult != null && asyncResult.IsCompleted)
            {
                completed = true;
                if (OperationCompleted != null)
                {
                    OperationCompleted(this, new OperationCompletedEventArgs(asyncResult));
                }
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - textSize) / 2;

            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(blankTexture, new Rectangle((int)textPosition.X - 32, (int)textPosition.Y - 16, (int)textSize.X + 64, (int)textSize.Y + 32), new Color((byte)40, (byte)40, (byte)80, TransitionAlpha));
            ScreenManager.SpriteBatch.DrawString(font, message, textPosition, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha));
            ScreenManager.SpriteBatch.End();
        }
    }
}
