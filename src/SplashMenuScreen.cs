/*
 * Runs the game's first screen: building it starts the menu music in a shared WorldRules field,
 * loading fetches the title art and fills the question bank, and each frame draws the title easing
 * into place. Selecting the single entry and backing out both go through OnCancel, which exits
 * once, plays a jingle, prompts for a controller, stops that shared music and pushes the
 * high-score screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace BrareTro {
    // The splash screen appears as the first thing for each player and doubles as a menu.
    class SplashMenuScreen : MenuScreen {
        private enum SplashMenuState {
            Empty,
            SignedOut,
            SignedInLocal,
            SignedInLive
        }

        private Texture2D titleTexture;
        private Texture2D tagLineTexture;

        private IAsyncResult result;

        public SplashMenuScreen()
            : base() {

            TransitionOnTime = TimeSpan.FromSeconds(2.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.6);
            // Replaces whatever entries the base menu set up, leaving "Press Start" as index 0.
            MenuEntries.Clear();
            MenuEntries.Add("Press Start");

            WorldRules.mainMenuBGMusic = AudioManager.GetCue("MUM_Music_Menu01");
            WorldRules.mainMenuBGMusic.Play();
        }

        public override void LoadContent() {
            titleTexture=this.ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/brainbox_title");
            tagLineTexture=this.ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/meet_ur_match_title");

            // The question bank is filled here, before base.LoadContent, each time this screen's
            // content loads.
            WorldRules.FillQuestionDatabase();
            
            base.LoadContent();
        }

        protected override void OnCancel() {
            // Guards against running the exit sequence twice if cancel or select fires again while
            // the screen is already transitioning off.
            if (!IsExiting) {
                ExitScreen();
                AudioManager.PlayCue("MUM_jingle04");

                //prompt for another station to be a controller
                BoostMyPhysicsGame.deviceManager.PromptForDevice();

                // Stops the cue stored in WorldRules right away, so its music does not carry into
                // the high-score screen.
                WorldRules.mainMenuBGMusic.Stop(AudioStopOptions.Immediate);
                ScreenManager.AddScreen(new HighScoreScreenMUM("", -1));
            }            
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                   bool coveredByOtherScreen) {
            // Only the uncovered splash screen claims the shared background selection.
            if (!coveredByOtherScreen) {
                    BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.splash;
            }
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // Set after base.Update, so this value is what Draw uses for the menu's vertical
            // placement.
            menuYOffset = 260;
        }

        protected override void OnSelectEntry(int entryIndex) {
            // Every entry, whatever its index, leads to the same exit path as cancelling.
            OnCancel();
            
        }

        public override void Draw(GameTime gameTime) {
            // Our menu's layout is dependent on the viewport size.
            Viewport viewport = this.ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            // Squaring eases the slide; at TransitionPosition 0.5 the title is raised 0.25 × 256 =
            // 64 pixels.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // Centred horizontally; on a 720-pixel-high viewport the resting top edge is 82.8
            // pixels down.
            Vector2 titlePosition = new Vector2((viewportSize.X-titleTexture.Width)/2, viewportSize.Y * 0.115f);

            titlePosition.Y -= transitionOffset * 256;

            // Draw the title.
            Color color = Color.White;

            this.ScreenManager.SpriteBatch.Begin();
            this.ScreenManager.SpriteBatch.Draw(titleTexture,
                                 titlePosition,
                                 new Color(color.R, color.G,
                                          color.B, TransitionAlpha));
            this.ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
