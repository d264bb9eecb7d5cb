#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using System.IO;

#endregion

namespace BrareTro
{
    /// <summary>
    /// The options screen is brought up over the top of the main menu
    /// screen, and gives the user a chance to configure the game
    /// in various hopefully useful ways.
    /// </summary>
    /// 
    /// MUM-NOTE: Most of the guts are actually in the MenuScreen class, which is the base class of this one.
    internal class OptionsMenuScreenMUM : MenuScreen
    {
        #region Fields

        Texture2D titleTexture;
        Texture2D tagLineTexture;
        OptionsMenuState state;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        FontStyle[] TileStyle = new FontStyle[20];
        
        public OptionsMenuScreenMUM()
        {
            TileStyle[0] = FontStyle.Letterset;
            TileStyle[1] = FontStyle.Tileset1;
            TileStyle[2] = FontStyle.Tileset2;
            TileStyle[3] = FontStyle.Tileset3;
            TileStyle[4] = FontStyle.Tileset4;
            TileStyle[5] = FontStyle.Tileset5;
            TileStyle[6] = FontStyle.Tileset6;
            TileStyle[7] = FontStyle.Tileset7;
            TileStyle[8] = FontStyle.Tileset8;
            TileStyle[9] = FontStyle.Tileset9;
            TileStyle[10] = FontStyle.Tileset10;
            TileStyle[11] = FontStyle.Tileset11;
            TileStyle[12] = FontStyle.Tileset12;
            TileStyle[13] = FontStyle.Tileset13;
            TileStyle[14] = FontStyle.Tileset14;
            TileStyle[15] = FontStyle.PirateTiles;

            this.TransitionOnTime = TimeSpan.FromSeconds(1.0);
            this.TransitionOffTime = TimeSpan.FromSeconds(0.5);

            //making sure to overwrite anything read in from the save file with data read in from game settings file
            if (BoostMyPhysicsGame.deviceManager.Device.IsConnected)
                LoadGameSettings(BoostMyPhysicsGame.deviceManager.Device);

            rounds = WorldRules.rounds;
            moveTime = (int)WorldRules.moveTime;
            currentGameType = WorldRules.currentGameType;
            letterMatching = WorldRules.letterMatching;
            themedBacks = WorldRules.themedBacks;
            pairsToFind = WorldRules.pairsToFind;
            selectTileSet = WorldRules.selectTileSet;
            moveTimerON = WorldRules.moveTimerON;
            navAssist = WorldRules.navAssist;

            //Back to the BG music
            WorldRules.optionsMenuBGMusic = AudioManager.GetCue("MUM_Options_Music");
            WorldRules.optionsMenuBGMusic.Play();

        }


        private void SetMenuEntryText()
        {
        }


        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent OptionsMenuScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            titleTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/MUM_options_title");
            tagLineTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/meet_ur_match_title");
            base.LoadContent();
        }


        #endregion

        #region Properties

        /// <summary>
        /// Gets the current high level state of the options ui.
        /// This is overriden so that if the state changes we can update
        /// the various text entries.
        /// </summary>
        private OptionsMenuState State
        {
            get
            {
                return state;
            }
            set
            {
                if (state == value)
                {
                    // Nothing has changed
                    return;
                }

                state = value;

                // Re-initialize the menu items
                if (this.MenuEntries != null)
                {
                    this.MenuEntries.Clear();

                    this.MenuEntries.Add("Game: " + gameTypes[currentGameType]);
                    this.MenuEntries.Add("Letter Match If Possible?: " + (letterMatching ? "Yes" : "No")); 
                    this.MenuEntries.Add("Themed Backs?: " + (themedBacks ? "Yes" : "No"));
                    this.MenuEntries.Add("Rounds Per Match: " + rounds);
                    this.MenuEntries.Add("Pairs In Round 1: " + pairsToFind);
                    this.MenuEntries.Add("Tile Set: " + selectTileSet);
                    this.MenuEntries.Add("Time Per Move: " + moveTime);
                    this.MenuEntries.Add("Move Timer: " + (moveTimerON ? "ON" : "Off"));
                    this.MenuEntries.Add("Navigation Assist: " + (navAssist ? "ON" : "Off"));
                    this.MenuEntries.Add("Back");
                }
            }
        }


        #endregion

        #region Handle PlayLocal


        /// <summary>
        /// Stores the selections and starts a local game.
        /// </summary>
        protected void PlayLocal()
        {
            OutputSelections();
            LocalGameplayScreen currentLocal = new LocalGameplayScreen();
            currentLocal.ScreenManager = this.ScreenManager;

            this.ScreenManager.AddScreen(currentLocal);
        }


       
        #endregion

        #region Handle State

        // this method loads the game settings from the gamesettings file
        private static void LoadGameSettings(StorageDevice device)
        {
            StorageContainer container = device.OpenContainer("BrareTro");
            string filename = Path.Combine(container.Path, "gamesettings.sav");

            // Open the file from the gamesettings file
            if (File.Exists(filename))
            {
                // open the file
                FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read);
                
                // Read the XML data from the stream and convert it to the settings object
                XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.MUMGameSettingsData));
                WorldRules.MUMgameSettings = (WorldRules.MUMGameSettingsData)serializer.Deserialize(fs);

                // Close the file
                fs.Close();
            }
            else
            {
                // no settings file yet, keep the current settings
                container.Dispose();
                return;
            }

            // Dispose the container, to commit changes and release resources.
            container.Dispose();

            WorldRules.currentGameType = WorldRules.MUMgameSettings.currentGameType;
            WorldRules.letterMatching = WorldRules.MUMgameSettings.letterMatching;
            WorldRules.themedBacks = WorldRules.MUMgameSettings.themedBacks;
            WorldRules.rounds = WorldRules.MUMgameSettings.rounds;
            WorldRules.pairsToFind = WorldRules.MUMgameSettings.pairsToFind;
            WorldRules.selectTileSet = WorldRules.MUMgameSettings.selectTileSet;
            WorldRules.moveTime = WorldRules.MUMgameSettings.moveTime;
            WorldRules.moveTimerON = WorldRules.MUMgameSettings.moveTimerON;
            WorldRules.navAssist = WorldRules.MUMgameSettings.navAssist;
        
        }

        // this method saves the game settings to the gamesettings file
        private static void SaveGameSettings(StorageDevice device)
        {
            // Set the game data before serializing
            WorldRules.MUMgameSettings.currentGameType = currentGameType;
            WorldRules.MUMgameSettings.letterMatching = letterMatching;
            WorldRules.MUMgameSettings.themedBacks = themedBacks;
            WorldRules.MUMgameSettings.rounds = rounds;
            WorldRules.MUMgameSettings.pairsToFind = pairsToFind;
            WorldRules.MUMgameSettings.selectTileSet = selectTileSet;
            WorldRules.MUMgameSettings.moveTime = moveTime;
            WorldRules.MUMgameSettings.moveTimerON = moveTimerON;
            WorldRules.MUMgameSettings.navAssist = navAssist;

            // Get the path of the save game - and the container name!
            StorageContainer container = device.OpenContainer("BrareTro");

            // Open the file, creating it if necessary
            string filename = Path.Combine(container.Path, "gamesettings.sav");
            FileStream stream = File.Open(filename, FileMode.Create);
            // Convert the object to XML data and put it in the stream
            XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.MUMGameSettingsData));

            serializer.Serialize(stream, WorldRules.MUMgameSettings);

            // Close the file
            stream.Close();

            // Dispose the container, to commit changes and release resources.
            container.Dispose();
        }


        /// <summary>
        /// Responds to user pressing the A button, or Back button, or Enter,
        /// and goes back to the MainMenuScreen.
        /// </summary>

        protected override void OnCancel()
        {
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

        /// <summary>
        /// Confirms exit from the game.
        /// </summary>
        private void ExitMessageBoxAccepted(object sender, EventArgs e)
        {
            ScreenManager.Game.Exit();
        }


        /// <summary>
        /// Updates the state of the options menu when it's signed in status changes
        /// MUM-NOTE: This detects whether the user is signed in or not...
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {

            if (!coveredByOtherScreen)
            {
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.options;
            }

            bool isSignedInToLive = false;
            if (SignedInGamer.SignedInGamers.Count > 0)
            {
                foreach (SignedInGamer gamer in Gamer.SignedInGamers)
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

   

        #endregion

        #region Handle Selected Entries

        protected override void OnSelectEntry(int entryIndex)
        {
            switch (entryIndex)
            {
                case 0: //select game type
                    GameTypeChanged();
                    this.MenuEntries[0] = "Game: " + gameTypes[currentGameType];
                    break;
                
                case 1: //change letter selection
                    LetterMatchONOff();
                    this.MenuEntries[1] = "Letter Match If Possible?: " + (letterMatching ? "Yes" : "No"); 
                    break;

                case 2: //toggle the themes
                    ThemesONOff();
                    this.MenuEntries[2] = "Themed Backs?: " + (themedBacks ? "Yes" : "No"); 
                    break;
                
                case 3: //Change the number of rounds
                    ChangeRounds();
                    this.MenuEntries[3] = "Rounds Per Match: " + rounds; 
                    break;
                
                case 4: //Change the Number of pairs in round 1
                    ChangePairs();
                    this.MenuEntries[4] = "Pairs In Round 1: " + pairsToFind;
                    break;
                
                case 5: //Change the Tile Set to use in the game
                    ChangeTileSet();
                    this.MenuEntries[5] = "Tile Set: " + selectTileSet; 
                    break;
                
                case 6: //Change move TIME
                    ChangeMoveTime();
                    this.MenuEntries[6] = "Time Per Move: " + moveTime;
                    break;

                case 7: //Toggle Move Timer
                    TimerONOff();
                    this.MenuEntries[7] = "Move Timer: " + (moveTimerON ? "ON" : "Off"); 
                    break;

                case 8: //Toggle Basic Navigation Assist
                    NavAssistONOff();
                    this.MenuEntries[8] = "Navigation Assist: " + (navAssist ? "ON" : "Off"); 
                    break;
                
                //Return to Main menu
                case 9: // Back
                    OnCancel();
                    break;

                default:
                    break;
            }
        }


        void GameTypeChanged()
        {
            currentGameType = (currentGameType + 1) % gameTypes.Length;
        }


        void ThemesONOff()
        {
            themedBacks = ((themedBacks) ? false :true);
        }
        void LetterMatchONOff()
        {
            letterMatching = ((letterMatching) ? false :true);
        }
        void TimerONOff()
        {
            moveTimerON = ((moveTimerON) ? false : true);
        }

        void NavAssistONOff()
        {
            navAssist = ((navAssist) ? false : true);
        }

        void ChangeRounds()
        {
            rounds = (rounds + 2) % 10;
        }

        void ChangeTileSet()
        {

            selectTileSet = selectTileSet + 1;
            if (!Guide.IsTrialMode && selectTileSet > 15) selectTileSet = -1;
            if (Guide.IsTrialMode && selectTileSet > 6) selectTileSet = -1;
            if (Guide.IsTrialMode && selectTileSet == 0) selectTileSet = 4;

        }

        void ChangeMoveTime()
        {
            moveTime = moveTime * 2;
            if (moveTime > 80)
                moveTime = 5;
        }

        void ChangePairs()
        {
            pairsToFind = pairsToFind + 2;
            if (pairsToFind > 16)
                pairsToFind = 2;
        }

        void OutputSelections()
        {
            WorldRules.currentGameType = currentGameType;
            WorldRules.letterMatching = letterMatching;
            WorldRules.themedBacks = themedBacks;
            WorldRules.rounds = rounds;
            WorldRules.pairsToFind = pairsToFind;
            WorldRules.selectTileSet = selectTileSet;
            WorldRules.moveTime = moveTime;
            WorldRules.moveTimerON = moveTimerON;
            WorldRules.navAssist = navAssist;
            AudioManager.PlayCue("MUM_jingle04");
            //completely stop the playing of the options menu BGMusic
            WorldRules.optionsMenuBGMusic.Stop(AudioStopOptions.Immediate);

            //saving all game settings to file if device available
            if (BoostMyPhysicsGame.deviceManager.Device.IsConnected && !Guide.IsTrialMode)
            SaveGameSettings(BoostMyPhysicsGame.deviceManager.Device);

        }
        
        #endregion


        #region Draw


        /// <summary>
        /// Draws the OptionsMenuScreen MenuScreen with the Letterset BG image title.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            var viewport = ScreenManager.GraphicsDevice.Viewport;
            var viewportSize = new Vector2(viewport.Width, viewport.Height);

            // Center the title text in the viewport
            Vector2 titlePosition = new Vector2(viewportSize.X / 2.0f, viewportSize.Y * 0.12f);

            
            // The Title text moves from the top of the screen, and the background moves from the bottom.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
            {
                titlePosition.Y += transitionOffset * 256;
            }
            else
            {
                titlePosition.Y += transitionOffset * 512;
            }
             

            // Center the headertext in the viewport, at the top of the screen.
            Vector2 titleTexturePosition = new Vector2((viewportSize.X - titleTexture.Width) / 2.0f, viewportSize.Y * 0.115f);
            Vector2 tagLineTexturePosition = new Vector2((viewportSize.X - tagLineTexture.Width) / 2.0f, viewportSize.Y * 0.76f);
            
            // Transitions move towards and away from eachother
            titleTexturePosition.Y -= transitionOffset * 256;
            tagLineTexturePosition.Y += transitionOffset * 256;


            Color tintColor = Color.White;

            // SpriteBatch / Draw BEGIN - Draw the headers, fade with the values.
            ScreenManager.SpriteBatch.Begin();

            // MUM - This is painting the currently selected tile style
 
             if (selectTileSet > -1)
                Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, TileStyle[selectTileSet], 900, 350, String.Format("{0:###,##0}", 0), Color.White, 0, 1.2f, 4, 2, false, true, 1);
                else
                Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.cat_tiles, 900, 350, "Z", Color.White, 0, 1.2f, 4, 2, false, true, 1);
            

            // Draw the title header, centered on the screen, animated and with fade out on exit.
            ScreenManager.SpriteBatch.Draw(titleTexture, titleTexturePosition, new Color(tintColor.R, tintColor.G, tintColor.B, TransitionAlpha));
            
            // Draw the tagline header, centered on the screen, animated and with fade out on exit.
            ScreenManager.SpriteBatch.Draw(tagLineTexture, tagLineTexturePosition, new Color(tintColor.R, tintColor.G, tintColor.B, TransitionAlpha));

            ScreenManager.SpriteBatch.End();

            // Draw the menu entries
            base.Draw(gameTime);
        }


        // some options for the user to cycle thru
        private static string[] gameTypes = new string[] { "Normal Mode", "Hangman Mode", "Prizes Mode", "Both Modes" }; 
        private static int currentGameType = WorldRules.currentGameType;
        private static bool letterMatching = WorldRules.letterMatching;
        private static bool themedBacks = WorldRules.themedBacks;
        private static int rounds = WorldRules.rounds;
        private static int selectTileSet = WorldRules.selectTileSet;
        private static int pairsToFind = WorldRules.pairsToFind;       
        private static int moveTime = (int)WorldRules.moveTime;
        private static bool moveTimerON = WorldRules.moveTimerON;
        private static bool navAssist = WorldRules.navAssist;
        private static int maxRounds = WorldRules.maxRounds;


        #endregion

        // high level sign-in state of the options ui
        private enum OptionsMenuState
        {
            Empty,
            SignedOut,
            SignedInLocal,
            SignedInLive,
        }
    }
}
