/*
 * Presents an editable list of quiz settings on top of the menu and stores them. The constructor
 * loads saved settings from the storage device into WorldRules, then copies them into static
 * working fields that each menu selection cycles. Update derives State from the signed-in gamers,
 * and the State setter rebuilds the menu text from those fields whenever the state changes.
 * Cancelling, choosing Back or PlayLocal calls OutputSelections, which writes the fields back to
 * WorldRules, stops the options music and, if the device is connected, serializes the settings to
 * an XML save file.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace BrareTro
{
    /// <summary>
    /// The options screen is brought up over the top of the main menu
    /// screen, and gives the user a chance to adjust the game settings.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
        /// <summary>
        /// Labels indexed by currentGameType; GameTypeChanged wraps by this array's length, so
        /// adding a label adds a game type to the cycle.
        /// </summary>
        static string[] gameTypes = { "Quiz Only", "Hangman Mode" };
        //main title
        Texture2D titleTexture;
        /// <summary>
        /// Both header textures are loaded in LoadContent, and Draw reads their widths, so Draw
        /// depends on LoadContent having run.
        /// </summary>
        Texture2D tagLineTexture;

        /// <summary>
        /// Working copies of the settings, static and so shared by every instance; the constructor
        /// overwrites them from WorldRules, so these initial values only hold until the first
        /// instance is built.
        /// </summary>
        static int currentGameType = 0;
        static bool faceDown = WorldRules.faceDown;
        static bool reviseMode = WorldRules.reviseMode;
        static int rounds = 1;
        static int roundOneQuestions = 1;
        static int questionTime = 8;
        static bool navAssist = WorldRules.navAssist;

        /// <summary>
        /// Upper limits are read once, when the type initializes, so later changes to the
        /// WorldRules limits are not seen by ChangeRounds or ChangeQuestionTime.
        /// </summary>
        static int maxRounds = WorldRules.maxRounds;
        static int maxquestionTime = WorldRules.maxquestionTime;
        
        // Track which variant of the whole menu is currently active.
        enum OptionsMenuState
        {
            /// <summary>
            /// Empty is the enum's zero value and so the initial value of state; the first
            /// non-Empty assignment from Update triggers the first menu build.
            /// </summary>
            Empty,
            SignedOut,
            SignedInLocal,
            SignedInLive,
        }

        OptionsMenuState state;

        public OptionsMenuScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            // Saved settings are read only when the device is connected; otherwise the fields
            // below take whatever WorldRules already holds.
            if (BoostMyPhysicsGame.deviceManager.Device.IsConnected)
            {
                LoadGameSettings(BoostMyPhysicsGame.deviceManager.Device);
            }
            reviseMode = WorldRules.reviseMode;
            faceDown = WorldRules.faceDown;
            roundOneQuestions = WorldRules.roundOneQuestions;
            rounds = WorldRules.rounds;
            // The cast drops any fractional part of WorldRules.questionTime.
            questionTime = (int)WorldRules.questionTime;
            currentGameType = WorldRules.currentGameType;
            navAssist = WorldRules.navAssist;

            // The cue is kept in WorldRules so OutputSelections can stop it when the screen is
            // left.
            WorldRules.optionsMenuBGMusic = AudioManager.GetCue("MUM_Options_Music");
            WorldRules.optionsMenuBGMusic.Play();
        }
        void SetMenuEntryText()
        {

        }

        public override void LoadContent()
        {
            titleTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/options_title");
            tagLineTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/meet_ur_match_title");

            base.LoadContent();
        }

        OptionsMenuState State
        {
            get { return state; }
            set
            {
                // Rebuilding only on a change keeps the entry text from being reset every frame;
                // between rebuilds OnSelectEntry edits single entries in place.
                if (state == value)
                    return;

                state = value;

                if (MenuEntries != null)
                {
                    MenuEntries.Clear();

                    // The order of these entries defines the indices OnSelectEntry switches on,
                    // with Back at index 7; reordering here means reordering the cases there.
                    MenuEntries.Add("Game: " + gameTypes[currentGameType]);
                    MenuEntries.Add("Cards Face Up?: " + (faceDown ? "Yes" : "No"));
                    MenuEntries.Add("Rounds Per Quiz: " + rounds);
                    MenuEntries.Add("Time Per Question: " + questionTime);
                    MenuEntries.Add("Round 1 Questions: " + roundOneQuestions);
                    MenuEntries.Add("Navigation Assist: " + (navAssist ? "ON" : "Off"));
                    MenuEntries.Add("Revise Mode: " + (reviseMode ? "Yes" : "No"));
                    MenuEntries.Add("Back");
                }
            }
        }

        /// <summary>
        /// Commits and saves the settings before pushing the gameplay screen, so the new screen
        /// sees the updated WorldRules values.
        /// </summary>
        protected void PlayLocal()
        {
            OutputSelections();

            LocalGameplayScreen gameplayScreen = new LocalGameplayScreen();
            gameplayScreen.ScreenManager = this.ScreenManager;
            ScreenManager.AddScreen(gameplayScreen);
        }


        /// <summary>
        /// Reads the XML save from the device container into WorldRules.gameSettings and then into
        /// the live WorldRules fields; a missing file leaves WorldRules unchanged.
        /// </summary>
        static void LoadGameSettings(StorageDevice device)
        {
            StorageContainer container = device.OpenContainer("BrareTro");
            string filename = Path.Combine(container.Path, "gamesettings.sav");

            // Check to see whether the save exists.
            if (!File.Exists(filename))
            {
                // If not, just abort loading.
                container.Dispose();
                // The container is disposed on both the early-return path and the normal path.
                return;
            }

            // Open the file
            FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read);

            // Read the data from the file
            XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.GameSettingsData));
            // The deserialized object replaces WorldRules.gameSettings; the copy below also
            // restores letterMatching, which this screen never edits.
            WorldRules.gameSettings = (WorldRules.GameSettingsData)serializer.Deserialize(stream);

            // Close the file
            stream.Close();
            container.Dispose();

            // Depending on the type, set the data
            WorldRules.faceDown = WorldRules.gameSettings.faceDown;
            WorldRules.navAssist = WorldRules.gameSettings.navAssist;
            WorldRules.letterMatching = WorldRules.gameSettings.letterMatching;
            WorldRules.reviseMode = WorldRules.gameSettings.reviseMode;
            WorldRules.currentGameType = WorldRules.gameSettings.currentGameType;
            WorldRules.rounds = WorldRules.gameSettings.rounds;
            WorldRules.roundOneQuestions = WorldRules.gameSettings.roundOneQuestions;
            WorldRules.questionTime = WorldRules.gameSettings.questionTime;
        }

        /// <summary>
        /// Copies the live WorldRules values into gameSettings first so the file holds the current
        /// choices; callers must update WorldRules beforehand, as OutputSelections does.
        /// </summary>
        static void SaveGameSettings(StorageDevice device)
        {
            WorldRules.gameSettings.faceDown = WorldRules.faceDown;
            WorldRules.gameSettings.navAssist = WorldRules.navAssist;
            WorldRules.gameSettings.letterMatching = WorldRules.letterMatching;
            WorldRules.gameSettings.reviseMode = WorldRules.reviseMode;
            WorldRules.gameSettings.currentGameType = WorldRules.currentGameType;
            WorldRules.gameSettings.rounds = WorldRules.rounds;
            WorldRules.gameSettings.roundOneQuestions = WorldRules.roundOneQuestions;
            WorldRules.gameSettings.questionTime = WorldRules.questionTime;
            // Container and file names match those in LoadGameSettings; changing one without the
            // other would make saves unreadable on load.
            StorageContainer container = device.OpenContainer("BrareTro");
            string filename = Path.Combine(container.Path, "gamesettings.sav");

            // Open a file for writing
            FileStream stream = File.Open(filename, FileMode.Create);

            // Convert the object to XML data and put it in the stream
            XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.GameSettingsData));
            // The file was opened with FileMode.Create, which truncates an existing save, so no
            // stale XML remains after a shorter document.
            serializer.Serialize(stream, WorldRules.gameSettings);

            // Close the file
            stream.Close();
            container.Dispose();
        }

        /// <summary>
        /// Responds to user pressing the Cancel button - save and close this window.
        /// </summary>
        protected override void OnCancel()
        {
            // Once ExitScreen starts the transition off, IsExiting is set; the guard stops a
            // repeated cancel from replaying the jingle and saving again.
            if (!IsExiting)
            {
                OutputSelections();
                ExitScreen();
            }
        }

        protected void GoBack()
        {
            this.ScreenManager.RemoveScreen(this);
            ExitScreen();
        }


        void ExitMessageBoxAccepted(object sender, EventArgs e)
        {
            // Exit the game. (We could equally have just popped our first screen here,
            // but calling ExitGame is slightly more elegant, as the ScreenManager then
            // knows that it is a deliberate exit, and can fade everything on the way out.)
            ScreenManager.Game.Exit();
        }

        /// <summary>
        /// Checks the signed-in gamers to determine which variant
        /// of the options menu is shown.
        /// </summary>
        public override void Update(GameTime gameTime,
                                       bool otherScreenHasFocus,
                                       bool coveredByOtherScreen)
        {
            // Only the uncovered screen claims the shared background.
            if (!coveredByOtherScreen)
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.options;

            bool isSignedInToLive = false;

            // Any one gamer signed in to Live is enough for the Live state; signed-in gamers with
            // none on Live give the local state, and no gamers give SignedOut.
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

                // All three signed-in states produce the same entries, so in practice this just
                // triggers a rebuild when the sign-in situation changes.
                State = isSignedInToLive ? OptionsMenuState.SignedInLive
                                        : OptionsMenuState.SignedInLocal;
            }
            else
            {
                State = OptionsMenuState.SignedOut;
            }
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }
        /// <summary>
        /// The user selected menu item and the state machine determines
        /// what text should be displayed, what onscreen menu items are
        /// visible and what action menu items should execute. It is done
        /// through the state machine so that there isn't much UI logic hard
        /// coded into actions.
        /// </summary>
        protected override void OnSelectEntry(int entryIndex)
        {
            // Each case advances one setting and rewrites only that entry's text, keeping the
            // label format of the State setter.
            switch (entryIndex)
            {
                case 0:
                    GameTypeChanged();
                    MenuEntries[0] = "Game: " + gameTypes[currentGameType];

                    break;
                case 1:
                    FaceDownONOff();
                    MenuEntries[1] = "Cards Face Up?: " + (faceDown ? "Yes" : "No");
                    break;
                case 2:
                    ChangeRounds();
                    MenuEntries[2] = "Rounds Per Quiz: " + rounds;
                    break;
                case 3:
                    ChangeQuestionTime();
                    MenuEntries[3] = "Time per Question: " + questionTime;
                    break;
                case 4:
                    ChangeQuestionNumber();
                    MenuEntries[4] = "Round 1 Questions: " + roundOneQuestions;
                    break;
                case 5:
                    NavAssistONOff();
                    MenuEntries[5] = "Navigation Assist: " + (navAssist ? "ON" : "Off");
                    break;
                case 6:
                    ReviseModeONOff();
                    MenuEntries[6] = "Revise Mode: " + (reviseMode ? "Yes" : "No");
                    break;
                case 7:
                    OnCancel();
                    break;

                default:
                    break;
            }
        }
        void GameTypeChanged()
        {
            // With two labels the value alternates 0, 1, 0.
            currentGameType = (currentGameType + 1) % gameTypes.Length;
        }
        void FaceDownONOff()
        {
            faceDown = !faceDown;
        }
        void NavAssistONOff()
        {
            navAssist = !navAssist;
        }
        void ReviseModeONOff()
        {
            reviseMode = !reviseMode;
        }
        void ChangeRounds()
        {
            // Steps by two and wraps to 1; for example, with a limit of 5, a start of 1 gives 3,
            // 5, then 1.
            rounds+=2;
            if (rounds>maxRounds)
                rounds = 1;
        }
        void ChangeQuestionTime()
        {
            // Steps by five and wraps to 5; for example, from the default 8 with a limit of 20, it
            // gives 13, 18, then 5, 10, 15, 20, 5.
            questionTime+=5;
            if (questionTime>maxquestionTime)
                questionTime=5;
        }
        void ChangeQuestionNumber()
        {
            // Steps by four with a fixed ceiling of 32: 4, 8 … 32, then 4. A start of 1 gives 5, 9
            // … 29, 33, which wraps to 4.
            roundOneQuestions+=4;
            if (roundOneQuestions > 32)
                roundOneQuestions = 4;
        }
        void OutputSelections()
        {
            // WorldRules must be updated before SaveGameSettings runs, because that method copies
            // from WorldRules, not from these fields.
            WorldRules.questionTime = questionTime;
            WorldRules.rounds = rounds;
            WorldRules.roundOneQuestions = roundOneQuestions;
            WorldRules.faceDown = faceDown;
            WorldRules.navAssist = navAssist;
            WorldRules.reviseMode = reviseMode;
            WorldRules.currentGameType = currentGameType;

            // Called on every exit path, so the options music is cut immediately and replaced by
            // the jingle.
            AudioManager.PlayCue("MUM_jingle04");
            WorldRules.optionsMenuBGMusic.Stop(AudioStopOptions.Immediate);

            // Without a connected device the choices still apply for this session through
            // WorldRules but are not written to the file.
            if (BoostMyPhysicsGame.deviceManager.Device.IsConnected)
            {
                SaveGameSettings(BoostMyPhysicsGame.deviceManager.Device);
            }
        }
        /// <summary>
        /// Draw the final onscreen message and the menu itself.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 titlePosition = new Vector2(viewportSize.X / 2, viewportSize.Y * 0.12f);
            // Squaring eases the motion: a TransitionPosition of 0.5 gives 0.25, which moves each
            // header 64 pixels from its resting place.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (this.ScreenState == ScreenState.TransitionOn)
                titlePosition.Y += transitionOffset * 256;
            else
                titlePosition.Y += transitionOffset * 512;

            //place title and tag line
            Vector2 titleTexturePosition = new Vector2((viewportSize.X - titleTexture.Width) / 2, viewportSize.Y * 0.115f);
            // Headers are centred horizontally; for example, a 1280-pixel viewport and a 400-pixel
            // texture give an X of 440.
            Vector2 tagLineTexturePosition = new Vector2((viewportSize.X - tagLineTexture.Width) / 2, viewportSize.Y * 0.76f);
            // During a transition the title slides up and the tag line slides down, each by up to
            // 256 pixels when TransitionPosition reaches 1.
            titleTexturePosition.Y -= transitionOffset * 256;
            tagLineTexturePosition.Y += transitionOffset * 256;

            // Color used to tint image text when fading the screen in our out
            Color tintColor = Color.White;

            //draw
            this.ScreenManager.SpriteBatch.Begin();
            // TransitionAlpha in the colour's alpha fades both headers in step with the
            // transition.
            this.ScreenManager.SpriteBatch.Draw(titleTexture, titleTexturePosition, new Color(tintColor.R, tintColor.G, tintColor.B, TransitionAlpha));
            this.ScreenManager.SpriteBatch.Draw(tagLineTexture, tagLineTexturePosition, new Color(tintColor.R, tintColor.G, tintColor.B, TransitionAlpha));
            this.ScreenManager.SpriteBatch.End();
            // The menu entries are drawn by the base class after this sprite batch has ended.
            base.Draw(gameTime);
        }
    }
}
