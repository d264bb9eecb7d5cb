using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// The backdrop behind every other screen. Screens pick it through currentBGScreen; it is
    /// never covered and takes no input.
    /// </summary>
    public class BackgroundScreen : GameScreen
    {
        public enum BGScreen
        {
            title,
            splash,
            credits,
            options,
            game,
            results
        }

        public static BGScreen currentBGScreen = BGScreen.splash;

        /// <summary>
        /// One backdrop colour for each BGScreen, in the enum's order.
        /// </summary>
        private static readonly Color[] backdropColors = { Color.MidnightBlue, Color.Indigo, Color.DarkSlateGray, Color.DarkOliveGreen, Color.Black, Color.Maroon };

        private Texture2D blankTexture;

        public override void LoadContent()
        {
            blankTexture = ScreenManager.Content.Load<Texture2D>("Textures/blank");
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height), backdropColors[(int)currentBGScreen]);
            ScreenManager.SpriteBatch.End();
        }
    }
}
