/*
 * Shows credits over the main menu as a menu screen with one blank entry, so both selecting and
 * cancelling go through OnCancel, which exits once and plays a jingle. While the screen is not
 * covered, Update selects the credits background in the shared BackgroundScreen state. Draw slides
 * the title texture down into place and fades it as the screen transitions.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BrareTro
{
    /// <summary>
    /// The credits screen is brought up over the top of the main menu
    /// and closes again when the user selects or cancels.
    /// </summary>
    class CreditsScreen : MenuScreen
    {
        #region Fields

        private Texture2D titleTexture;
        private Texture2D tagLineTexture;

        #endregion
        #region Enums
        private enum OptionsMenuState
        {
            Empty,
            SignedOut,
            SignedInLocal,
            SignedInLive,
        }

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public CreditsScreen()
        {
            // Entry takes 1.2 seconds and exit takes 0.6, so the title slide in Draw is slower
            // coming in than going out.
            this.TransitionOnTime = TimeSpan.FromSeconds(1.2);
            this.TransitionOffTime = TimeSpan.FromSeconds(0.6);
            
            // One empty entry replaces any existing entries. There is nothing to choose, but
            // select input still has a target, and OnSelectEntry turns that into a cancel.
            MenuEntries.Clear();
            MenuEntries.Add("");
        }

        /// <summary>
        /// Load graphics content for the menu.
        /// </summary>
        public override void LoadContent()
        {
            titleTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/MUM_credits_title");
            tagLineTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/meet_ur_match_title");

            base.LoadContent();
        }

        #endregion

        #region Update and Draw

        protected override void OnCancel()
        {
            // The guard stops repeated presses during the exit transition from calling ExitScreen
            // again and replaying the jingle.
            if (!IsExiting)
            {
                ExitScreen();
                AudioManager.PlayCue("MUM_jingle04");
            }
        }

        /// <summary>
        /// Shows the credits background while this screen is not covered.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (!coveredByOtherScreen)
            {
                // This is set on every uncovered frame, so the credits background comes back when
                // a screen on top closes.
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.credits;
            }
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        protected override void OnSelectEntry(int entryIndex)
        {
            OnCancel();
        }

        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            // Squaring eases the slide: at transition position 0.5 the title is 64 pixels above
            // its resting point, and at 1 it is the full 256.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // The title is centered horizontally and rests at 11.5% of the viewport height, about
            // 83 pixels down on a 720-pixel viewport.
            Vector2 titlePos = new Vector2((viewportSize.X - titleTexture.Width) / 2, viewportSize.Y * 0.115f);
            titlePos.Y -= transitionOffset * 256;

            Color white = Color.White;

            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(titleTexture, titlePos, new Color(white.R, white.G, white.B, TransitionAlpha));
            ScreenManager.SpriteBatch.End();

            // The base draw runs after the title, so menu content lands on top of it.
            base.Draw(gameTime);
        }
        #endregion
    }
}
