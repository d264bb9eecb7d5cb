/*
 * Menu screen that lets the player switch physics topics on and off. The choices are held in
 * static copies read once from WorldRules, so they persist between visits to the screen. They are
 * written back to WorldRules only on cancel, on Back, or when play begins. Update sets the sign-in
 * state every frame, and the State setter rebuilds the eight entries whenever that state changes.
 * OnSelectEntry relies on the entry order: it toggles the matching flag and rewrites only that
 * entry's label.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace BrareTro
{
    /// <summary>
    /// The topics screen is brought up over the top of the main menu
    /// screen, and lets the user choose which topics are used
    /// in the game.
    /// </summary>
    internal class TopicsMenuScreen : MenuScreen
    {
        #region Private State

        /// <summary>
        /// Static initializers run once, when the class is first used. A new screen instance
        /// therefore keeps earlier choices and does not re-read later changes made to WorldRules
        /// elsewhere.
        /// </summary>
        private static bool themedBacks = WorldRules.themedBacks;
        
        private static bool densityTopic = WorldRules.densityTopic;
        private static bool electricityTopic = WorldRules.electricityTopic;
        private static bool energyTopic = WorldRules.energyTopic;
        /// <summary>
        /// These three copies have no menu entry. OutputSelections sets the WorldRules heat,
        /// magnetism and space flags from the energy, electricity and motion choices instead.
        /// </summary>
        private static bool heatTopic = WorldRules.heatTopic;
        private static bool magnetismTopic = WorldRules.magnetismTopic;
        private static bool momentsTopic = WorldRules.momentsTopic;
        private static bool motionTopic = WorldRules.motionTopic;
        private static bool pressureTopic = WorldRules.pressureTopic;
        private static bool spaceTopic = WorldRules.spaceTopic;
        private static bool wavesSoundLightTopic = WorldRules.wavesSoundLightTopic;
        

        /// <summary>
        /// Starts as Empty, the enum's zero value, which Update never assigns. The first Update
        /// therefore always differs and builds the menu entries.
        /// </summary>
        private OptionsMenuState state;

        #endregion

        private Texture2D titleTexture;
        private Texture2D tagLineTexture;
     
        #region Initialization
      

        /// <summary>
        /// Constructor.
        /// </summary>
        public TopicsMenuScreen()
        {
            // Slide-in takes one second and slide-out half a second; Draw scales its offsets by
            // this transition.
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        private void SetMenuEntryText()
        {
          
        }

        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent screen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            // Both textures must be loaded before Draw runs, because Draw reads their widths to
            // centre them.
            titleTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/options_title");
            tagLineTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/meet_ur_match_title");
        
            base.LoadContent();
        }

        private OptionsMenuState State
        {
            get { return state; }

            set
            {
                // Returning early on an unchanged value keeps the list from being rebuilt every
                // frame, since Update assigns State on each one.
                if (state == value) return;
                state = value;
                if (MenuEntries != null)
                {
                    // The entry order must match the case numbers in OnSelectEntry, with index 0
                    // for Density up to index 7 for Back. Labels come from the static flags, so a
                    // rebuild keeps current choices.
                    MenuEntries.Clear();
                    MenuEntries.Add("Density: " + (densityTopic ? "Yes" : "No"));
                    MenuEntries.Add("Electricity & Magnetism: " + (electricityTopic ? "Yes" : "No"));
                    MenuEntries.Add("Energy & Heat: " + (energyTopic ? "Yes" : "No"));
                    MenuEntries.Add("Moments: " + (momentsTopic ? "Yes" : "No"));
                    MenuEntries.Add("Motion & Space: " + (motionTopic ? "Yes" : "No"));
                    MenuEntries.Add("Pressure: " + (pressureTopic ? "Yes" : "No"));
                    MenuEntries.Add("Waves, Light & Sound: " + (wavesSoundLightTopic ? "Yes" : "No"));
                    MenuEntries.Add("Back");
                }

            }
        }

        #endregion

        #region Handler method
        // PlayLocal - Apply the topic selections and start a local gameplay screen.
        protected void PlayLocal()
        {
            // Selections are copied to WorldRules before the gameplay screen is created, so the
            // new round sees them.
            OutputSelections();

            LocalGameplayScreen screen = new LocalGameplayScreen();
            screen.ScreenManager = ScreenManager;
            ScreenManager.AddScreen(screen);

        }


        /// <summary>
        /// When the user cancels the topics menu, save the selections and leave the screen.
        /// </summary>
        protected override void OnCancel()
        {
            // The IsExiting guard stops a second cancel, made during the exit transition, from
            // saving again and replaying the jingle.
            if (!IsExiting)
            {

                OutputSelections();
                ExitScreen();

            }

        }

        /// <summary>
        /// Removes this screen from the manager at once, as well as starting its exit.
        /// </summary>
        protected void GoBack()
        {
            ScreenManager.RemoveScreen(this);
            ExitScreen();
        }

        /// <summary>
        /// When the user accepts the exit confirmation message box,
        /// exit the game.
        /// </summary>
        private void ExitMessageBoxAccepted(object sender, EventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        #endregion

        /// <summary>
        /// Unlike most menu screens, the topics screen needs to respond in
        /// real time to changes in the signed in gamers, instead of just
        /// updating when OnSelectEntry or OnCancel are called.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The options background is claimed only while no other screen covers this one.
            if (!coveredByOtherScreen)
            {
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.options;

            }
           
            bool isSignedInToLive = false;
            // One gamer signed in to Live is enough for SignedInLive. Signed-in gamers with none
            // on Live give SignedInLocal. Any change in this state rebuilds the entries.
            if (SignedInGamer.SignedInGamers.Count > 0)
            {
                foreach (SignedInGamer gamer in SignedInGamer.SignedInGamers)
                {
                    if (gamer.IsSignedInToLive)
                    {
                        isSignedInToLive = true;
                        break;
                    }
                }

                State = isSignedInToLive ? OptionsMenuState.SignedInLive : OptionsMenuState.SignedInLocal;
            }
            else
            {
                State = OptionsMenuState.SignedOut;
            }

           

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Handles a menu selection.
        /// </summary>
        /// <param name="entryIndex">The selection.</param>
        protected override void OnSelectEntry(int entryIndex)

        {
            // Each case toggles one static flag and rewrites only its own label. For example,
            // choosing entry 0 while densityTopic is true makes it false and sets the label to
            // "Density: No".
            switch (entryIndex)
            {
                    
                case 0:
                    densityTopicONOff();
                    MenuEntries[0] = "Density: " + (densityTopic ? "Yes" : "No");
                    break;
                case 1:
                    electricityTopicONOff();
                    MenuEntries[1] = "Electricity & Magnetism: " + (electricityTopic ? "Yes" : "No");
                    break;
                case 2:
                    energyTopicONOff();
                    MenuEntries[2] = "Energy & Heat: " + (energyTopic ? "Yes" : "No");

                    break;
                case 3:
                    momentsTopicONOff();
                    MenuEntries[3] = "Moments: " + (momentsTopic ? "Yes" : "No");
                    break;
                case 4:
                    motionTopicONOff();
                    MenuEntries[4] = "Motion & Space: " + (motionTopic ? "Yes" : "No");

                    break;
                case 5:
                    pressureTopicONOff();
                    MenuEntries[5] = "Pressure: " + (pressureTopic ? "Yes" : "No");

                    break;
                case 6:
                    wavesSoundLightTopicONOff();
                    MenuEntries[6] = "Waves, Light & Sound: " + (wavesSoundLightTopic ? "Yes" : "No");

                    break;
                // Back saves and leaves by the same path as cancelling, including the IsExiting
                // guard.
                case 7:
                   OnCancel();

                    break;
            }
        }
        //Topic options
        private void densityTopicONOff()
        {
            densityTopic = !densityTopic;
            return;
        }

        private void electricityTopicONOff()
        {
            electricityTopic = !electricityTopic;
            return;
        }

        private void energyTopicONOff()
        {
            energyTopic = !energyTopic;

            return;
        }

        private void heatTopicONOff()
        {
            heatTopic = !heatTopic;

            return;
        }

        private void magnetismTopicONOff()
        {
            magnetismTopic = !magnetismTopic;

            return;
        }

        private void momentsTopicONOff()
        {
            momentsTopic = !momentsTopic;

            return;
        }

        private void motionTopicONOff()
        {
            motionTopic = !motionTopic;


            return;
        }

        private void pressureTopicONOff()
        {
            pressureTopic = !pressureTopic;

            return;
        }

        private void spaceTopicONOff()
        {
            spaceTopic = !spaceTopic;

            return;
        }

        private void wavesSoundLightTopicONOff()
        {
            wavesSoundLightTopic = !wavesSoundLightTopic;

            return;
        }

        private void OutputSelections()
        {
            // Each combined menu entry feeds two WorldRules flags: electricity also sets
            // magnetism, energy sets heat, and motion sets space. The jingle then plays on every
            // save.
            WorldRules.densityTopic = densityTopic;
            WorldRules.electricityTopic = electricityTopic;
            WorldRules.magnetismTopic = electricityTopic;
            WorldRules.energyTopic = energyTopic;
            WorldRules.heatTopic = energyTopic;
            WorldRules.momentsTopic = momentsTopic;
            WorldRules.motionTopic = motionTopic;
            WorldRules.spaceTopic = motionTopic;
            WorldRules.pressureTopic = pressureTopic;
            WorldRules.wavesSoundLightTopic = wavesSoundLightTopic;
            AudioManager.PlayCue("MUM_jingle04");
           
        }
        /// <summary>
        /// Draws the topics screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Center the title text.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
           Vector2 titlePosition = new Vector2(viewportSize.X/2, viewportSize.Y*.12f);
            // Squaring TransitionPosition eases the slide. At 0.5 the offset is 0.25, which moves
            // the title texture up 64 pixels and the tag line down 64.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
            {
                titlePosition.Y += transitionOffset * 256;
            }
            else
            {
                titlePosition.Y += transitionOffset * 512;
            }

            // Centres each texture horizontally: on a 1280-pixel viewport, a 400-pixel texture
            // starts at x = 440. The vertical places are 11.5% and 76% of the height, for example
            // 82.8 and 547.2 on a 720-pixel screen.
            Vector2 titleTexturePosition = new Vector2((viewportSize.X - titleTexture.Width) / 2, (viewportSize.Y*.115f));
            Vector2 tagLineTexturePosition = new Vector2((viewportSize.X - tagLineTexture.Width) / 2, (viewportSize.Y * .76f));

            titleTexturePosition.Y -= transitionOffset * 256;
            tagLineTexturePosition.Y += transitionOffset * 256;

            Color color = Color.White;

            // Draw graphics.
            ScreenManager.SpriteBatch.Begin();
            // TransitionAlpha fades both headers in and out together with the screen transition.
            ScreenManager.SpriteBatch.Draw(titleTexture, titleTexturePosition, new Color(color.R, color.G, color.B, TransitionAlpha));
            ScreenManager.SpriteBatch.Draw(tagLineTexture, tagLineTexturePosition, new Color(color.R, color.G, color.B, TransitionAlpha));
            ScreenManager.SpriteBatch.End();

            // Called after the header batch ends, so whatever the base screen draws appears over
            // the headers.
            base.Draw(gameTime);
        }

        /// <summary>
        /// These states serve only to detect sign-in changes that trigger a rebuild of the menu
        /// entries.
        /// </summary>
        private enum OptionsMenuState
        {
            Empty,
            SignedOut,
            SignedInLocal,
            SignedInLive
        }
    }
}
