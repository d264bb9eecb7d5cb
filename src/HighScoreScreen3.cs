/*
 * Shows the high-score board after a round and advances in stages on one countdown timer, which
 * the constructor starts. On each Update, stages run once each as timer.PercentComplete passes a
 * threshold. After 5%, the stored table is loaded into the shared WorldRules.highScores. After
 * 30%, either the player's result is ranked into that table or, for a score of -1, saved game
 * settings are loaded. Draw reads the same shared table every frame, along with a shrinking
 * progress bar whose colour marks the last stage reached. When the timer stops running, a changed
 * table is written back, Accepted is raised and the screen exits.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;

namespace BrareTro
{
    /// <summary>
    /// A popup screen drawn over the screens beneath it. It takes no input and closes itself when
    /// its countdown ends.
    /// </summary>
    public class HighScoreScreen3 : GameScreen
    {
        #region Events

        /// <summary>
        /// Accepted is raised each time Update finds the countdown over, just before ExitScreen.
        /// </summary>
        public event EventHandler<EventArgs> Accepted;
        public event EventHandler<EventArgs> Cancelled;

        #endregion

        #region Storage

        /// <summary>
        /// Four parallel arrays indexed by rank: entry i is PlayerName[i], Score[i],
        /// TotalCorrect[i] and TotalQuestions[i].
        /// </summary>
        [Serializable]
        public struct HighScoreData
        {
            public string[] PlayerName;
            public int[] Score;
            public int[] TotalCorrect;
            public int[] TotalQuestions;
            public int Count;
            /// <summary>
            /// Allocates all four arrays at the same length and records that length in Count, so
            /// loops bounded by Count stay inside every array.
            /// </summary>
            public HighScoreData(int count)
            {
                PlayerName = new string[count];
                Score = new int[count];
                TotalCorrect = new int[count];
                TotalQuestions = new int[count];
                Count = count;
            }
        }

        /// <summary>
        /// Holds one value for each game option. The fields match those that LoadGameSettings
        /// copies into WorldRules.
        /// </summary>
        [Serializable]
        public struct GameSettingsData
        {
            public bool faceDown;
            public bool navAssist;
            public bool letterMatching;
            public bool reviseMode;
            public int currentGameType;
            public int rounds;
            public int roundOneQuestions;
            public double questionTime;
        }

        #endregion

        #region Timer

        /// <summary>
        /// Drives both the stage thresholds in Update and the progress-bar width in Draw through
        /// PercentComplete.
        /// </summary>
        private Timer timer = new Timer();
        bool SaveNow = true;
        /// <summary>
        /// Makes sure the table is loaded only once, in the first stage after 5% of the countdown.
        /// </summary>
        bool InsertDummy = true;
 
        #endregion

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        bool timeOver = false;

        IAsyncResult result;
        object stateobj;
        bool GameSaveRequested = false;

        #region Constructor

        /// <summary>
        /// A score of -1 means there is no result to rank. In that case the 30% stage loads saved
        /// settings instead of inserting an entry.
        /// </summary>
        public HighScoreScreen3(string myName, int myCorrectAnswers, int myTotalQuestions, int myScore)
        {
            this.myName = myName;
            this.myCorrectAnswers = myCorrectAnswers;
            this.myTotalQuestions = myTotalQuestions;
            this.myScore = myScore;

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
            // With -1, no row matches in Draw, so nothing flashes until InsertHighScore places a
            // new entry.
            flashIndex = -1;

            // The countdown starts here, so the stage thresholds measure time from construction.
            timer.Start(10.0f);

        }
       

        #endregion

        #region load content

        /// <summary>
        /// Content is loaded through the screen manager's content managers, so this must run before
        /// the first Draw.
        /// </summary>
        public override void LoadContent()
        {
            smallFont = this.ScreenManager.Content.Load<SpriteFont>("Fonts/MessageBox");
            BBFont = ScreenManager.Content.Load<SpriteFont>("Fonts/KootenaySmallFont");
            BBLrgFont = this.ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont2");
            blankTexture = this.ScreenManager.Content.Load<Texture2D>("Textures/blank");

            this.titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/high_scores_title");
            this.questionBoxTexture = this.ScreenManager.Game.Content.Load<Texture2D>("Textures/Screens/HighScoreScreen");
        }

        public override void UnloadContent()
        {
        }
        #endregion

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // This only sets flags, once, when the system guide is hidden. Nothing else in this
            // screen reads GameSaveRequested.
            if (SaveNow && !Guide.IsVisible && !GameSaveRequested)
            {
                GameSaveRequested = true;
                SaveNow = false;
            }

            // Inserting an empty zero-score entry loads the stored table as a side effect. The
            // zero score outranks an entry only if that entry's stored score is negative, so with
            // the default table nothing moves.
            if (InsertDummy && timer.PercentComplete > 0.05f)
            {
               
                InsertHighScore("", 0, 0, 0);
                InsertDummy = false;
                saveColor = Color.Violet;
            }

            // Ranks the player's result once. This runs after the load stage above, because 0.3 is
            // passed later than 0.05 and the load has already filled the table.
            if (InsertNow && timer.PercentComplete > 0.3f)
            {

                InsertHighScore(myName, myCorrectAnswers, myTotalQuestions, myScore);
                InsertNow = false;
                saveColor = Color.Red;
            }
            // LoadSettings is cleared even when no device is connected, so the settings load is
            // not retried later.
            if (LoadSettings && timer.PercentComplete > 0.3f)
            {
                if (BoostMyPhysicsGame.deviceManager.Device.IsConnected)
                {
                    LoadGameSettings(BoostMyPhysicsGame.deviceManager.Device);
                }
                LoadSettings = false;
                saveColor = Color.Salmon;
            }
            // update fade
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // The timer advances only while the guide is hidden, so the countdown pauses whenever
            // the guide is shown.
            if (timer.IsActive)
            {
                timeOver = false;
                if (!Guide.IsVisible)
                {
                    timer.Update(gameTime);
                }
            }
            else
            {
                timeOver = true;
            }
            // Saving happens only when a storage device is connected and an insertion actually
            // changed the table. The dummy load alone never sets ScoresChanged.
            if (timeOver)
            {
                if (BoostMyPhysicsGame.deviceManager.Device.IsConnected && ScoresChanged)
                {
                    SaveHighScores(BoostMyPhysicsGame.deviceManager.Device);
                }
                if (Accepted != null)
                {
                    Accepted(this, EventArgs.Empty);
                }
                ExitScreen();
                
            }

        }

        /// <summary>
        /// Left empty, so buttons cannot skip or cancel the countdown.
        /// </summary>
        public override void HandleInput(InputState input)
        {
        }

        #region Player Result

        string myName;
        int myCorrectAnswers;
        int myTotalQuestions;
        int myScore;
        private GamePadState currentState;

        #endregion
        #region fonts and textures

        SpriteFont smallFont;

        Texture2D titleTexture0;
        Texture2D questionBoxTexture;
        /// <summary>
        /// Tints the progress bar: Violet after the load stage, Red after the player's insertion,
        /// Salmon after the settings load. It keeps its default until the first stage sets it.
        /// </summary>
        Color saveColor;
        SpriteFont BBFont;
        SpriteFont BBLrgFont;
        Texture2D blankTexture;

        #endregion
        #region Draw

        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            this.ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 9 / 10);
            Viewport viewport = this.ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Color white = Color.White;

            Vector2 HSTitlePosition;
            
            Vector2 backgroundPosition = new Vector2(240, 110);
            // Centres the title horizontally and places it 3% of the viewport height from the top.
            HSTitlePosition = new Vector2((viewportSize.X - titleTexture0.Width) / 2, viewportSize.Y * 0.03f);
            int boardSpacing = 55;
            // Squaring TransitionPosition eases the slide. At a position of 0.5 the offset is
            // 0.25, so the title sits 64 pixels higher.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            HSTitlePosition.Y -= transitionOffset * 256;




            Rectangle sourceRectangle = new Rectangle(240, 160, 800, 500);
            Rectangle progressRectangle = new Rectangle(280, 200, 700, 150);
            int progressOffset = 5;
            Rectangle sourceRectangleframe = new Rectangle(sourceRectangle.X - progressOffset,
                 sourceRectangle.Y - progressOffset, sourceRectangle.Width + 2 * progressOffset, sourceRectangle.Height + 2 * progressOffset);

            ScreenManager.SpriteBatch.Begin();
            // Draw the Title Widget.
            ScreenManager.SpriteBatch.Draw(titleTexture0, HSTitlePosition, new Color(white.R, white.G, white.B, TransitionAlpha));
            int progressBarWidth = 700;
            // The bar shrinks from 700 pixels toward zero as the countdown runs. At 30% complete
            // it is 700 - 210 = 490 pixels wide.
            Rectangle progressBar = new Rectangle((int)backgroundPosition.X + 45, (int)backgroundPosition.Y + 24, progressBarWidth - (int)(timer.PercentComplete * progressBarWidth), 300);
            ScreenManager.SpriteBatch.Draw(this.blankTexture, progressBar, saveColor);
            ScreenManager.SpriteBatch.Draw(questionBoxTexture, backgroundPosition, new Color(white.R, white.G, white.B, TransitionAlpha));

            // Rows are drawn straight from the shared table, so the board shows the loaded and
            // inserted entries as soon as Update changes them.
            for (int i = 0; i < WorldRules.highScores.Count; i++)
            {
                // Only the row at flashIndex, set by InsertHighScore, is drawn in flashing mode.
                bool thisFlash = flashIndex == i;
                // Rows with no name are skipped, leaving unfilled slots blank.
                if (WorldRules.highScores.PlayerName[i] != null)
                {
                    // Each rank is 55 pixels below the one before it. Row 3 sits at y = 225 + 165
                    // = 390.
                    Vector2 pos = new Vector2(575, 225 + i * boardSpacing);
                    // Row colours start at BoardColors index 2, so row 0 uses colour 2.
                    Color baseColors = WorldRules.BoardColors[i + 2];

                    float nameScale = 1.3f;
                    // Long names are shrunk to fit 280 pixels. For a name measuring 250 pixels,
                    // 250 × 1.3 = 325 exceeds 280, so the scale becomes 280 / 250 = 1.12.
                    if (BBLrgFont.MeasureString(WorldRules.highScores.PlayerName[i]).X * nameScale > 280)
                    {
                        nameScale = 280 / BBLrgFont.MeasureString(WorldRules.highScores.PlayerName[i]).X;
                    }
                    Font.DrawSFScaled(ScreenManager.SpriteBatch, BBLrgFont, (int)pos.X, (int)pos.Y,
                          WorldRules.highScores.PlayerName[i],
                          new Color(baseColors.R, baseColors.G, baseColors.B, TransitionAlpha),
                               0, nameScale, 1.5f, 1, 1, thisFlash, true, 1);
                    pos = new Vector2(740, 225 + i * boardSpacing);

                    Font.DrawSFScaled(ScreenManager.SpriteBatch, BBLrgFont, (int)pos.X, (int)pos.Y,
                        WorldRules.highScores.TotalCorrect[i].ToString() + "/" + WorldRules.highScores.TotalQuestions[i].ToString(),
                          new Color(baseColors.R, baseColors.G, baseColors.B, TransitionAlpha),
                               0, 1f, 1.5f, 1, 1, thisFlash, true, 0);
                    pos = new Vector2(890, 225 + i * boardSpacing);

                    Font.DrawSFScaled(ScreenManager.SpriteBatch, BBLrgFont, (int)pos.X, (int)pos.Y,
                        WorldRules.highScores.Score[i].ToString(),
                    new Color(baseColors.R, baseColors.G, baseColors.B, TransitionAlpha),
                               0, 1f, 1.5f, 1, 1, thisFlash, true, 0);
                    // The grade comes from the entry's correct and total answer counts. It is
                    // drawn in the grade tile style at x = 350, 4 pixels lower than the other
                    // columns.
                    int grade = WorldRules.GetGrade(WorldRules.highScores.TotalCorrect[i], WorldRules.highScores.TotalQuestions[i]);

                    Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.grade_Tiles, 350, 225 + 4 + i * boardSpacing, grade.ToString(),
                          new Color(white.R, white.G, white.B, TransitionAlpha), -30,
                                    0.54f, 5, 2, thisFlash, false, 1);
                }
            }

            this.ScreenManager.SpriteBatch.End();
        }

        #endregion
        #region Input
        /// <summary>
        /// Loads the stored table first when a device is connected; otherwise it ranks against
        /// whatever the shared table already holds. An entry is placed only if it strictly beats
        /// some existing score.
        /// </summary>
        private void InsertHighScore(string myName, int myCorrectAnswers, int myTotalQuestions, int myScore)
        {
            if (BoostMyPhysicsGame.deviceManager.Device.IsConnected)
            {
                LoadHighScores(BoostMyPhysicsGame.deviceManager.Device);
            }
            int rank = -1;
            // Finds the first rank whose score the new score exceeds. Against 2008, 2000 and 1968,
            // a score of 1990 stops at rank 2. A score equal to an existing one does not outrank
            // it.
            for (int i = 0; i < WorldRules.highScores.Count; i++)
            {
                if (myScore > WorldRules.highScores.Score[i])
                {
                    rank = i;
                    break;
                }
            }
            // When no stored score is beaten, rank stays -1 and the table, flashIndex and
            // ScoresChanged are left as they were.
            if (rank > -1)
            {
                // Walks from the last slot down to just below rank, copying each entry from the
                // slot above. The old last entry drops off, and rank is left free for the new
                // entry.
                for (int i = WorldRules.highScores.Count - 1; i > rank; i--)
                {
                    WorldRules.highScores.PlayerName[i] = WorldRules.highScores.PlayerName[i - 1];
                    WorldRules.highScores.Score[i] = WorldRules.highScores.Score[i - 1];
                    WorldRules.highScores.TotalQuestions[i] = WorldRules.highScores.TotalQuestions[i - 1];
                    WorldRules.highScores.TotalCorrect[i] = WorldRules.highScores.TotalCorrect[i - 1];
                }
                WorldRules.highScores.PlayerName[rank] = myName;
                WorldRules.highScores.Score[rank] = myScore;
                WorldRules.highScores.TotalCorrect[rank] = myCorrectAnswers;
                WorldRules.highScores.TotalQuestions[rank] = myTotalQuestions;
                // Marks the new row for flashing in Draw. ScoresChanged makes the timeout save it.
                flashIndex = rank;
                ScoresChanged = true;
            }
        }

        /// <summary>
        /// Writes the whole shared table as XML. FileMode.Create replaces any earlier contents of
        /// the file.
        /// </summary>
        private static void SaveHighScores(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "highscores.sav");

            // Open the file, creating it if necessary.
            FileStream stream = File.Open(filename, FileMode.Create);

            // Convert the object to XML data and put it in the stream.
            XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.HighScoreData));
            serializer.Serialize(stream, WorldRules.highScores);

            // Close the file.
            stream.Close();

            // Dispose the container, to commit changes.
            container.Dispose();
        }

        /// <summary>
        /// Replaces the shared table from the saved XML. When no save exists, it fills the first
        /// eight slots with a fixed default table in descending score order.
        /// </summary>
        private static void LoadHighScores(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "highscores.sav");

            // Check to see whether the save exists.
            if (!File.Exists(filename))
            {
                // If the file doesn't exist, make a fake one...
                WorldRules.highScores.PlayerName[0] = "Morgan K";
                // The default entries are written in descending score order. That matches the
                // order InsertHighScore assumes when it searches for the first lower score.
                WorldRules.highScores.TotalQuestions[0] = 31;
                WorldRules.highScores.TotalCorrect[0] = 22;
                WorldRules.highScores.Score[0] = 2008;

                WorldRules.highScores.PlayerName[1] = "Casey L";
                WorldRules.highScores.TotalQuestions[1] = 31;
                WorldRules.highScores.TotalCorrect[1] = 22;
                WorldRules.highScores.Score[1] = 2000;

                WorldRules.highScores.PlayerName[2] = "StarPilot";
                WorldRules.highScores.TotalQuestions[2] = 30;
                WorldRules.highScores.TotalCorrect[2] = 21;
                WorldRules.highScores.Score[2] = 1968;

                WorldRules.highScores.PlayerName[3] = "Feynman";
                WorldRules.highScores.TotalQuestions[3] = 29;
                WorldRules.highScores.TotalCorrect[3] = 20;
                WorldRules.highScores.Score[3] = 1918;

                WorldRules.highScores.PlayerName[4] = "Einstein";
                WorldRules.highScores.TotalQuestions[4] = 28;
                WorldRules.highScores.TotalCorrect[4] = 19;
                WorldRules.highScores.Score[4] = 1879;

                WorldRules.highScores.PlayerName[5] = "Newton";
                WorldRules.highScores.TotalQuestions[5] = 24;
                WorldRules.highScores.TotalCorrect[5] = 15;
                WorldRules.highScores.Score[5] = 1642;

                WorldRules.highScores.PlayerName[6] = "Galileo";
                WorldRules.highScores.TotalQuestions[6] = 23;
                WorldRules.highScores.TotalCorrect[6] = 14;
                WorldRules.highScores.Score[6] = 1564;

                WorldRules.highScores.PlayerName[7] = "Aristotle";
                WorldRules.highScores.TotalQuestions[7] = 12;
                WorldRules.highScores.TotalCorrect[7] = 3;
                WorldRules.highScores.Score[7] = 384;
                // The default table is returned without reading any file, so the next save creates
                // the file from these entries.
                container.Dispose();
                return;
            }


            FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read);

            XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.HighScoreData));

            // Deserializing swaps in a whole new struct, including its arrays and Count, rather
            // than updating the existing one.
            WorldRules.highScores = (WorldRules.HighScoreData)serializer.Deserialize(stream);

            // Close the file.
            stream.Close();

            // Dispose the container, to commit changes.
            container.Dispose();
        }

        /// <summary>
        /// Reads saved settings and applies them to the WorldRules options. When no settings file
        /// exists, the current options stay unchanged.
        /// </summary>
        private static void LoadGameSettings(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "gamesettings.sav");

            // Check to see whether the save exists.
            if (!File.Exists(filename))
            {
                // If the file doesn't exist, do not update settings...
                container.Dispose();
                return;
            }

            FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read);

            XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.GameSettingsData));

            WorldRules.gameSettings = (WorldRules.GameSettingsData)serializer.Deserialize(stream);

            // Close the file.
            stream.Close();

            // Dispose the container, to commit changes.
            container.Dispose();
            // The deserialized values are copied into the individual WorldRules fields only after
            // the file is closed and the container disposed.
            WorldRules.faceDown = WorldRules.gameSettings.faceDown;
            WorldRules.navAssist = WorldRules.gameSettings.navAssist;
            WorldRules.letterMatching = WorldRules.gameSettings.letterMatching;
            WorldRules.reviseMode= WorldRules.gameSettings.reviseMode;
            WorldRules.currentGameType = WorldRules.gameSettings.currentGameType;
            WorldRules.rounds = WorldRules.gameSettings.rounds;
            WorldRules.roundOneQuestions = WorldRules.gameSettings.roundOneQuestions;
            WorldRules.questionTime =  WorldRules.gameSettings.questionTime;
        }

        /// <summary>
        /// Creates an empty file only when it is absent, so an existing file keeps its contents.
        /// </summary>
        private static void DoCreate(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "demobinary.sav");

            // Check to see whether the save exists.
            if (!File.Exists(filename))
            {
                // Create the file.
                FileStream stream = File.Create(filename);
                stream.Close();
            }

            container.Dispose();
        }

        /// <summary>
        /// Opens the file with FileMode.Open, which throws if it does not exist. Nothing is read
        /// from it before it is closed.
        /// </summary>
        private static void DoOpen(StorageDevice device)
        {
            StorageContainer container = device.OpenContainer("BrareTro");
            string filename = Path.Combine(container.Path, "demobinary.sav");

            // Open the file.
            FileStream stream = File.Open(filename, FileMode.Open);
            stream.Close();

            container.Dispose();
        }

        /// <summary>
        /// Copies the file to a second name, replacing any earlier copy. The source file must
        /// already exist.
        /// </summary>
        private static void DoCopy(StorageDevice device)
        {
            StorageContainer container = device.OpenContainer("BrareTro");
            string filename = Path.Combine(container.Path, "demobinary.sav");
            string filename2 = Path.Combine(container.Path, "copybinary.sav");

            File.Copy(filename, filename2, true);   // overwrite if exists

            container.Dispose();
        }

        /// <summary>
        /// Moves the file to the new name only while that name is free. The source must exist for
        /// the move to succeed.
        /// </summary>
        private static void DoRename(StorageDevice device)
        {
            StorageContainer container = device.OpenContainer("BrareTro");
            string filename = Path.Combine(container.Path, "demobinary.sav");
            string filename2 = Path.Combine(container.Path, "renamebinary.sav");

            if (!File.Exists(filename2))  // rename in this case does NOT overwrite
            {
                File.Move(filename, filename2);
            }

            container.Dispose();
        }

        /// <summary>
        /// Writes the full path of every file in the container to the console.
        /// </summary>
        private static void DoEnumerate(StorageDevice device)
        {
            StorageContainer container = device.OpenContainer("BrareTro");

            ICollection<string> filenames = Directory.GetFiles(container.Path);

            foreach (string filename in filenames)
            {
                Console.WriteLine(filename);
            }

            container.Dispose();
        }

        /// <summary>
        /// Deletes the file only when it exists, so calling this twice does nothing the second
        /// time.
        /// </summary>
        private static void DoDelete(StorageDevice device)
        {
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "demobinary.sav");

            // Check to see whether the save exists.
            if (File.Exists(filename))
            {
                // Delete the file.
                File.Delete(filename);
            }

            container.Dispose();
        }

        /// <summary>
        /// Opens a file from the game's install folder read-only and prints its length in bytes.
        /// </summary>
        private static void DoOpenFile()
        {
            FileStream FileExists = OpenTitleFile("ship.dds", FileMode.Open, FileAccess.Read);

            long len = FileExists.Length;
            Console.WriteLine("File Size: " + len);
            FileExists.Close();
        }

        /// <summary>
        /// Resolves the name against StorageContainer.TitleLocation, the title's install folder,
        /// rather than a user storage container.
        /// </summary>
        private static FileStream OpenTitleFile(string filename, FileMode mode, FileAccess access)
        {
            string fullFilename = Path.Combine(StorageContainer.TitleLocation, filename);
            return File.Open(fullFilename, mode, access);
        }

        #endregion

        /// <summary>
        /// Set in the constructor when a real score is given, and cleared once the 30% stage
        /// inserts it.
        /// </summary>
        bool InsertNow = false;
        bool LoadSettings = false;
        /// <summary>
        /// Set only by a successful insertion. The timeout writes the table back only when it is
        /// true.
        /// </summary>
        bool ScoresChanged = false;
        bool SettingsChanged = false;
        /// <summary>
        /// Rank of the row that Draw flashes. It stays -1 until an insertion places a new entry.
        /// </summary>
        private int flashIndex;
    }
}
