/*
 * Runs a timed high-score screen. The constructor starts a 4.0-length timer and the music, and
 * Update then fires one-shot steps as the timer passes set fractions: a dummy insert at 25% that
 * loads the table from storage, the player's score at 50%, or saved settings at 70% when the score
 * is -1. Each step recolours the draining bar. The ranked table lives in WorldRules.MUMhighScores;
 * InsertHighScore, LoadHighScores and SaveHighScores read or replace it, and Draw renders it every
 * frame. The screen exits only once the timer has run out and B has been pressed, and changed
 * scores are written back to the device first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BrareTro
{
    /// <summary>
    /// A screen handed a name and score by its creator. Its flags are one-shot switches that Update
    /// clears after each step, so every step runs at most once per screen.
    /// </summary>
    public class HighScoreScreenMUM : GameScreen
    {
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;

        /// <summary>
        /// Refreshed every Update: false while the timer is still active, true once it has stopped.
        /// </summary>
        bool timeOver;
        Timer timer = new Timer();

        IAsyncResult result;
        Object stateobj;
        
        /// <summary>
        /// Both are set together on the first Update in which the Guide is hidden. SaveNow is then
        /// cleared, so that block never runs again.
        /// </summary>
        bool GameSaveRequested = false;
        bool SaveNow = true;
        /// <summary>
        /// Chosen in the constructor: true only when a real score (not -1) was passed in.
        /// </summary>
        bool InsertNow = false;
        /// <summary>
        /// Starts true so that the 25% step always runs InsertHighScore once, which loads the
        /// stored table before anything is drawn or inserted.
        /// </summary>
        bool InsertDummy = true;

        bool LoadSettings = false;
        /// <summary>
        /// Set by a B press. Exiting also needs timeOver, so pressing early only queues the close.
        /// </summary>
        bool CloseScreen = false; 
        /// <summary>
        /// Set only when InsertHighScore actually places an entry. It is the only trigger for
        /// writing the file on exit.
        /// </summary>
        bool ScoresChanged = false;
        bool SettingsChanged = false;

        GamePadState currentState;

        SpriteFont smallFont;
        Texture2D titleTexture0;
        Texture2D questionBoxTexture;
        /// <summary>
        /// Tint of the timer bar. Each step changes it: Violet after the dummy insert, Red after
        /// the player's insert, Salmon after settings load.
        /// </summary>
        Color saveColor;
        SpriteFont BBFont;
        SpriteFont BBLrgFont;
        Texture2D blankTexture;
       
        /// <summary>
        /// Row that Draw flashes. -1 matches no row index, so nothing flashes until an entry is
        /// inserted.
        /// </summary>
        int flashIndex;

        string myName;
        int myScore;

        public event EventHandler<EventArgs> Accepted;
        public event EventHandler<EventArgs> Cancelled;

        /// <summary>
        /// One colour per table row (eight). Draw overwrites every entry each frame, so these
        /// initial whites are never shown.
        /// </summary>
        Color[] lineColor = new Color[] { Color.White, Color.White, Color.White, Color.White, Color.White, Color.White, Color.White, Color.White };

        public HighScoreScreenMUM(string myName, int myScore)
        {
            // Play is paused while this screen is up. It is set back to true only on the closing
            // path in Update.
            WorldRules.gameActive = false;
            // Storage device connection request (if not requested yet)
            if (!WorldRules.storageDeviceRequested)
            {
                // The device prompt is shown at most once, because the WorldRules flag survives
                // later screens.
                BoostMyPhysicsGame.deviceManager.PromptForDevice();
                WorldRules.storageDeviceRequested = true;
            }

            this.myName = myName;
            this.myScore = myScore;

            // -1 marks "no new score": for example, (name, -1) loads settings at 70%, while (name,
            // 1500) inserts at 50%.
            if (myScore == -1)
            {
                InsertNow = false;
                LoadSettings = true;
            }
            else
            {
                InsertNow = true;
                LoadSettings = false;
            }

            flashIndex = -1;
            
            // Timer length for screen exit
            timer.Start(4.0);

            // Kept in WorldRules rather than a field, so the closing path can test and stop the
            // same cue.
            WorldRules.questionMusic = AudioManager.GetCue("GroupDrumLoops");
            WorldRules.questionMusic.Play(); 
        }

        public override void LoadContent()
        {
            // Fonts and the blank texture come from the screen manager's content, the title and
            // background from the game's content.
            smallFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MessageBox");
            BBFont = ScreenManager.Content.Load<SpriteFont>("Fonts/KootenaySmallFont");
            BBLrgFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont2");
            blankTexture = ScreenManager.Content.Load<Texture2D>("Textures/blank");

            titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/high_scores_title");

            questionBoxTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Screens/HighScoreScreenMUM");
        }

        public override void UnloadContent()
        {
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The Guide check keeps this from firing while the device prompt from the constructor
            // is open.
            if (SaveNow && !Guide.IsVisible && !GameSaveRequested)
            {
                GameSaveRequested = true;
                SaveNow = false;
            }

            // With the default table, the dummy call ("", 0) finds no score below 0, so
            // insertIndex stays -1 and nothing is inserted. Its effect is loading the table from
            // the device.
            if (InsertDummy && timer.PercentComplete > 0.25f)
            {
                InsertHighScore("", 0);
                InsertDummy = false;
                saveColor = Color.Violet;
            }

            // In trial mode this is skipped entirely, so ScoresChanged stays false and nothing is
            // saved.
            if (InsertNow && timer.PercentComplete > 0.5f && !Guide.IsTrialMode)
            {
                InsertHighScore(myName, myScore);
                InsertNow = false;
                saveColor = Color.Red;
            }

            // The flag is cleared even when no device is connected, so settings are not retried
            // later on this screen.
            if (LoadSettings && timer.PercentComplete > 0.7f && !Guide.IsTrialMode)
            {
                if (BoostMyPhysicsGame.deviceManager.Device.IsConnected)
                {
                    LoadGameSettings(BoostMyPhysicsGame.deviceManager.Device); 
                }

                LoadSettings = false;
                saveColor = Color.Salmon;
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Update the timer
            if (timer.IsActive)
            {
                timeOver = false;
                // The timer does not advance while the Guide is showing, so the steps and the exit
                // wait for the prompt to close.
                if (!Guide.IsVisible)
                {
                    timer.Update(gameTime);
                }
            }
            else
            {
                timeOver = true;
            }

            // Both conditions are needed: B pressed early waits for the timer, and the timer
            // ending without B keeps the screen open.
            if (timeOver && CloseScreen)
            {
                // The file is written only when an entry was placed, the device is connected and
                // the game is not a trial.
                if (BoostMyPhysicsGame.deviceManager.Device.IsConnected && ScoresChanged && !Guide.IsTrialMode)
                {
                    SaveHighScores(BoostMyPhysicsGame.deviceManager.Device); 
                }

                // Accepted is raised before the music stops and ExitScreen, so handlers still see
                // this screen active.
                if (Accepted != null)
                    Accepted(this, EventArgs.Empty);

                WorldRules.gameActive = true;

                if (WorldRules.questionMusic.IsPlaying)
                {
                    WorldRules.questionMusic.Stop(AudioStopOptions.Immediate); 
                }

                ExitScreen();
            }
        }

        public override void HandleInput(InputState input)
        {
            // Either the pad's B button or the keyboard's B key queues the close, and only on a
            // new press.
            if (input.IsNewButtonPress(Buttons.B) || input.IsNewKeyPress(Keys.B))
            {
                CloseScreen = true;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Rebuilt every frame with TransitionAlpha so that rows fade with the screen
            // transition. Colours run from red at the top rank to green at the bottom.
            lineColor[0] = new Color(255, 0, 0, (int)TransitionAlpha);
            lineColor[1] = new Color(255, 100, 100, (int)TransitionAlpha);
            lineColor[2] = new Color(255, 155, 150, (int)TransitionAlpha);
            lineColor[3] = new Color(255, 200, 200, (int)TransitionAlpha);
            lineColor[4] = new Color(255, 255, 255, (int)TransitionAlpha);
            lineColor[5] = new Color(225, 255, 0, (int)TransitionAlpha);
            lineColor[6] = new Color(150, 255, 0, (int)TransitionAlpha);
            lineColor[7] = new Color(0, 255, 0, (int)TransitionAlpha);

            // The screens beneath are darkened to 90% of the transition alpha.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 9 / 10);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Color tmpColor = Color.White;

            Vector2 pos1 = new Vector2(0, 0);
            Vector2 titleLocation = new Vector2((viewportSize.X - titleTexture0.Width) / 2, viewportSize.Y * 0.03f);
            int lineSpacing = 55; // Spacing between score entries

            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            titleLocation.Y -= transitionOffset * 256;

            Rectangle backgroundRectangle = new Rectangle(240, 160, 800, 500);
            Rectangle timerRectangle = new Rectangle(280, 200, 700, 150);

            int rmargin = 5;
            Rectangle borderRectangle = new Rectangle(
                backgroundRectangle.X - rmargin, backgroundRectangle.Y - rmargin, backgroundRectangle.Width + 2 * rmargin, backgroundRectangle.Height + 2 * rmargin);

            ScreenManager.SpriteBatch.Begin();

            int wTimer = 800;
            // The bar's width shrinks as the timer runs. At PercentComplete 0.25 it is 800 -
            // (int)(0.25 * 800) = 600 pixels wide; at 1.0 it is 0.
            Rectangle timerRect = new Rectangle((int)pos1.X + 240, (int)pos1.Y + 80, wTimer - (int)(timer.PercentComplete * wTimer), 75); 
            ScreenManager.SpriteBatch.Draw(blankTexture, timerRect, saveColor);

            tmpColor = Color.White;

            ScreenManager.SpriteBatch.Draw(questionBoxTexture, pos1, new Color(tmpColor.R, tmpColor.G, tmpColor.B, TransitionAlpha));

            // Draws one row per table entry. Rows with a null name are skipped but keep their
            // slot, because y depends on i.
            for (int i = 0; i < WorldRules.MUMhighScores.Count; i++)
            {
                bool flash = flashIndex == i;

                if (WorldRules.MUMhighScores.PlayerName[i] != null)
                {
                    // Each row sits 55 pixels below the previous one: row 0 at y 150, row 7 at 150
                    // + 7 * 55 = 535.
                    Vector2 posName = new Vector2(475, 150 + i * lineSpacing);

                    Color col = WorldRules.BoardColors[i + 2];
                
                    float scale = 1.6f;
                    
                    // Long names are shrunk to fit 400 pixels. A name measuring 300 at scale 1.6
                    // would be 480 wide, so the scale becomes 400 / 300 ≈ 1.33.
                    if (BBLrgFont.MeasureString(WorldRules.MUMhighScores.PlayerName[i]).X * scale > 400)
                        scale = 400 / BBLrgFont.MeasureString(WorldRules.MUMhighScores.PlayerName[i]).X;

                    // The flash argument is true only for the row at flashIndex, the entry just
                    // inserted.
                    Font.DrawSFScaled(ScreenManager.SpriteBatch, BBLrgFont, (int)posName.X, (int)posName.Y, WorldRules.MUMhighScores.PlayerName[i], lineColor[i],
                   0, scale, 1.5f, 1, 1, flash, true, 1);

                    Vector2 posScore = new Vector2(1000, 150 + i * lineSpacing);

                    Font.DrawSFScaled(ScreenManager.SpriteBatch, BBLrgFont, (int)posScore.X, (int)posScore.Y, WorldRules.MUMhighScores.Score[i].ToString(), lineColor[i],
                   0, 1.5f, 1.5f, 1, 1, flash, true, 2);
                }
            }

            ScreenManager.SpriteBatch.End();
        }

        // High Score Stuff
        private void InsertHighScore(string myName, int myScore)
        {
            // make sure the highscores are read in
            if (BoostMyPhysicsGame.deviceManager.Device.IsConnected)
            {
                // When a device is connected, every call reloads the table from storage, replacing
                // whatever is in memory. Otherwise the insert works on the in-memory table as it
                // stands.
                LoadHighScores(BoostMyPhysicsGame.deviceManager.Device);
            }
            
            int insertIndex = -1;
            // Finds the first entry with a strictly lower score, which keeps a descending table
            // sorted. For example, with 2008, 2000, 1968, a score of 1990 gets index 2. A tie goes
            // below the existing entry.
            for(int i = 0; i < WorldRules.MUMhighScores.Count; i++)
            {
                if (myScore > WorldRules.MUMhighScores.Score[i])
                {
                    insertIndex= i;
                    break;
                }
            }

            if (insertIndex > -1)
            {
                // Shifts entries down one place from the bottom up to the insert point, so the
                // last entry drops off and the table keeps Count rows.
                for (int i = WorldRules.MUMhighScores.Count - 1; i > insertIndex; i--)
                {
                    WorldRules.MUMhighScores.PlayerName[i] = WorldRules.MUMhighScores.PlayerName[i - 1];
                    WorldRules.MUMhighScores.Score[i] = WorldRules.MUMhighScores.Score[i - 1];                
                }

                WorldRules.MUMhighScores.PlayerName[insertIndex] = myName;
                WorldRules.MUMhighScores.Score[insertIndex] = myScore;
                flashIndex = insertIndex;
                ScoresChanged = true;
            }
        }


        /// <summary>
        /// FileMode.Create replaces the whole file with the current table. The container must be
        /// disposed for the write to be committed.
        /// </summary>
        static void SaveHighScores(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("BrareTro");
            
            // Get the path of the save game
            string filename = Path.Combine(container.Path, "highscores.sav");

            // Open the file, creating or overwriting it
            FileStream stream = File.Open(filename, FileMode.Create);

            // Convert the object to XML data and put it in the stream
            XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.MUMHighScoreData));
            // Serializes the shared WorldRules table as XML, including its arrays and Count.
            serializer.Serialize(stream, WorldRules.MUMhighScores);

            // Close the file
            stream.Close();

            // Dispose the container, to commit changes
            container.Dispose();
        }

        /// <summary>
        /// Either fills in defaults when no save exists, or replaces WorldRules.MUMhighScores with
        /// the deserialized file.
        /// </summary>
        static void LoadHighScores(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "highscores.sav");

            // Check to see whether the save exists
            if (!File.Exists(filename))
            {
                // Setup some default high scores
                WorldRules.MUMhighScores.PlayerName[0] = "Marlo Vance";
                // Defaults are written in descending order, which InsertHighScore's first-lower
                // search relies on to place new scores correctly.
                WorldRules.MUMhighScores.Score[0] = 2008;
                WorldRules.MUMhighScores.PlayerName[1] = "Tobin Reyes";
                WorldRules.MUMhighScores.Score[1] = 2000;
                WorldRules.MUMhighScores.PlayerName[2] = "ElvishJumpSuit";
                WorldRules.MUMhighScores.Score[2] = 1968; 
                WorldRules.MUMhighScores.PlayerName[3] = "Whatsisname";
                WorldRules.MUMhighScores.Score[3] = 1918;    
                WorldRules.MUMhighScores.PlayerName[4] = "Thingymabob";
                WorldRules.MUMhighScores.Score[4] = 1879;
                WorldRules.MUMhighScores.PlayerName[5] = "Memory Guy";
                WorldRules.MUMhighScores.Score[5] = 1642; 
                WorldRules.MUMhighScores.PlayerName[6] = "Jean-Luc Thinkhard";
                WorldRules.MUMhighScores.Score[6] = 1564;                  
                WorldRules.MUMhighScores.PlayerName[7] = "Elephant Brain";
                WorldRules.MUMhighScores.Score[7] = 384;     
                // Don't try to load the scores                
                container.Dispose();
                return;
            }

            // Open the file
            FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read);

            // Read the data from the file
            XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.MUMHighScoreData));
            // Assigns a freshly deserialized table, so the file's arrays and Count replace the
            // in-memory ones.
            WorldRules.MUMhighScores = (WorldRules.MUMHighScoreData)serializer.Deserialize(stream);

            // Close the file
            stream.Close();

            // Dispose the container, to commit changes
            container.Dispose();
        }

        /// <summary>
        /// Parallel arrays: PlayerName[i] and Score[i] make up rank i. The constructor sizes both
        /// from count and stores it in Count.
        /// </summary>
        [Serializable]
        public struct MUMHighScoreData
        {
            public string[] PlayerName;
            public int[] Score;
            public int Count;

            public MUMHighScoreData(int count)
            {
                PlayerName = new string[count];
                Score = new int[count];
                Count = count;
            }
        }

        /// <summary>
        /// One field per game option, serialized as XML.
        /// </summary>
        [Serializable]
        public struct MUMGameSettingsData
        {
            public bool navAssist;
            public bool letterMatching;
            public bool themedBacks;
            public bool moveTimerON;
            public int currentGameType;
            public int rounds;
            public int pairsToFind;
            public int selectTileSet;            
            public double moveTime;
        }

        /// <summary>
        /// Reads the settings file when present and copies each value into the live WorldRules
        /// settings. A missing file changes nothing.
        /// </summary>
        static void LoadGameSettings(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "gamesettings.sav");

            // Check to see whether the save exists
            if (!File.Exists(filename))
            {
                // If the file doesn't exist, defaults will be loaded when level is being initialized
                // So, don't try to load any settings                
                container.Dispose();
                return;
            }
          

            // Open the file
            FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read);

            // Read the data from the file
            XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.MUMGameSettingsData));
            // Deserializes into WorldRules.MUMgameSettings before the fields are copied out below.
            WorldRules.MUMgameSettings = (WorldRules.MUMGameSettingsData)serializer.Deserialize(stream);

            // Close the file
            stream.Close();

            // Dispose the container, to commit changes
            container.Dispose();

            // load game settings
            WorldRules.currentGameType = WorldRules.MUMgameSettings.currentGameType;
            // Each option is copied field by field into its live WorldRules counterpart.
            WorldRules.letterMatching = WorldRules.MUMgameSettings.letterMatching;
            WorldRules.themedBacks = WorldRules.MUMgameSettings.themedBacks;
            WorldRules.rounds = WorldRules.MUMgameSettings.rounds;
            WorldRules.pairsToFind = WorldRules.MUMgameSettings.pairsToFind;
            WorldRules.selectTileSet = WorldRules.MUMgameSettings.selectTileSet;
            WorldRules.moveTime = WorldRules.MUMgameSettings.moveTime;
            WorldRules.moveTimerON = WorldRules.MUMgameSettings.moveTimerON;
            WorldRules.navAssist = WorldRules.MUMgameSettings.navAssist;
        }






        /// <summary>
        /// Creates an empty file only if none exists, so existing content is never truncated.
        /// </summary>
        static void DoCreate(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "demobinary.sav");

            // Create the file if it doesn't exist
            if (!File.Exists(filename))
            {
                // File.Create returns an open stream, which is closed at once so the file is not
                // left locked.
                FileStream stream = File.Create(filename);

                // Close the file
                stream.Close();
            }
            // Dispose the container, to commit changes
            container.Dispose();
        }


        /// <summary>
        /// FileMode.Open throws if the file does not exist, because this method has no existence
        /// check.
        /// </summary>
        static void DoOpen(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "demobinary.sav");

            // Open the file
            FileStream stream = File.Open(filename, FileMode.Open);

            // Close the file
            stream.Close();

            // Dispose the container, to commit changes
            container.Dispose();
        }


        static void DoCopy(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "demobinary.sav");
            // The copy target sits in the same container folder as the source.
            string filenameCopy = Path.Combine(container.Path, "copybinary.sav");

            // Copy Save to Copy
            File.Copy(filename, filenameCopy, true);

            // Dispose the container, to commit changes
            container.Dispose();
        }


        static void DoRename(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "demobinary.sav");
            // The rename target sits in the same container folder as the source.
            string filenameRenamed = Path.Combine(container.Path, "renamebinary.sav");

            // rename. 
            if (File.Exists(filenameRenamed) == false)
            {
                // The move runs only when the target is absent, since File.Move throws if the
                // destination exists. The source file must still exist.
                File.Move(filename, filenameRenamed);
            }

            // Dispose the container, to commit changes
            container.Dispose();
        }


        /// <summary>
        /// Prints the full path of every file in the container folder to the console.
        /// </summary>
        static void DoEnumerate(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get all File objects and print their names
            ICollection<string> files = Directory.GetFiles(container.Path);
            foreach (string filename in files)
            {
                Console.WriteLine(filename);
            }
            // Dispose the container, to commit changes
            container.Dispose();
        }


        static void DoDelete(StorageDevice device)
        {
            // Open a storage container 
            StorageContainer container = device.OpenContainer("BrareTro");

            // Delete the file
            string filename = Path.Combine(container.Path, "demobinary.sav");
            // The existence check lets this run even when the file is already gone.
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }

            // Dispose the container, to commit changes
            container.Dispose();
        }


        /// <summary>
        /// Reads a file shipped with the title rather than one on the storage device, opening it
        /// read-only.
        /// </summary>
        static void DoOpenFile()
        {
            // Open a file on the Title program's location
            FileStream titleFile = OpenTitleFile("ship.dds",
                FileMode.Open, FileAccess.Read);
            // Prints the file's length in bytes, then closes the stream.
            Console.WriteLine("File Size: " + titleFile.Length);
            titleFile.Close();
        }

        /// <summary>
        /// Resolves the name against StorageContainer.TitleLocation. The caller owns the returned
        /// stream and must close it.
        /// </summary>
        static FileStream OpenTitleFile(string filename, FileMode mode, FileAccess access)
        {
            // Combine the title location with the filename
            string path = Path.Combine(
                StorageContainer.TitleLocation, filename);

            // Open the file with the specified mode and access
            return File.Open(path, mode, access);
        }
    }
}
