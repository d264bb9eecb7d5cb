#region File Description
// Logic for the high score screen. Displays the list of existing
// high scores and saves them together with the game settings.
#endregion

#region Using Statements
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
#endregion

namespace BrareTro
{
    /// <summary>
    /// Screen promts for saving the game and the high score.  Is redundant, but
    /// may be useful for future functionality.  Displays Panel with scores then 
    /// returns to last screen while saving the current score.
    /// </summary>
    public class HighScoreScreen2 : GameScreen
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        bool timeOver = false;

        IAsyncResult result;
        object stateobj;
        
        // The save device attempt was initiated
        bool GameSaveRequested = false;

        // control for prompting to save game
        private bool SaveNow = true;

        GamePadState currentState;
            
        SpriteFont smallFont;
        Texture2D titleTexture0;
        Texture2D questionBoxTexture;
        Color saveColor;

        SpriteFont BBFont;
        SpriteFont BBLrgFont;
        Texture2D blankTexture;

        private Timer timer = new Timer();

        /// <summary>
        /// Event raised when the Yes button is selected.
        /// </summary>
        public event EventHandler<EventArgs> Accepted;

        /// <summary>
        /// Event raised when the No button is selected.
        /// </summary>
        public event EventHandler<EventArgs> Cancelled;

        /// <summary>
        /// Constructor starts the ten second display timer.
        /// </summary>
        public HighScoreScreen2()
        {
            // The countdown starts when the screen is built, not when it first updates, so any
            // delay before the first Update shortens the time the table stays visible. Update
            // closes the screen once the timer stops reporting itself active.
            timer.Start(10);
        }

        /// <summary>
        /// Loads graphics content for this screen.
        /// </summary>
        public override void LoadContent()
        {
            // Draw uses these fonts and textures directly, including titleTexture0.Width for
            // centring, so LoadContent must run before the first Draw.
            smallFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MessageBox");
            BBFont = ScreenManager.Content.Load<SpriteFont>("Fonts/KootenaySmallFont");
            BBLrgFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont");
            blankTexture = ScreenManager.Content.Load<Texture2D>("Textures/blank");

            titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/high_scores_title");
            questionBoxTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Screens/HighScoreScreen");
           

        }


        /// <summary>
        /// Unloads graphics content for this screen.
        /// </summary>
        public override void UnloadContent()
        {
           


        }
        /// <summary>
        /// Requests a storage device, saves the data and closes the screen when the timer runs out.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Update current state of input directions and button presssed
            currentState = GamePad.GetState(PlayerIndex.One);

            // Runs once in normal use, because both branches below clear SaveNow. The exception is
            // when the Guide is already on screen: then nothing changes, and the request is tried
            // again on a later frame.
            if (SaveNow)
            {
                // No device set up yet
                if (WorldRules.storageDevice == null)
                {
                    // Only one storage device selector may be shown, so the request waits while
                    // the Guide is visible. GameSaveRequested stops a second selector from being
                    // opened while the first is still pending.
                    if (!Guide.IsVisible && !GameSaveRequested)
                    {
                        GameSaveRequested = true;
                        SaveNow = false;
                        // Starts the asynchronous device selector and keeps its handle in result.
                        // That handle is polled below with IsCompleted and then passed to
                        // EndShowStorageDeviceSelector.
                        result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.One, null, null);

                    }
                }
                else
                {
                    // No request to displace storage device
                    if (!GameSaveRequested)
                    {
                        // A device is already known, so no selector is needed. Setting the flag
                        // sends control straight to the save in the else branch further down, in
                        // this same frame.
                        GameSaveRequested = true;
                        SaveNow = false;
                    }
                }

            }


            // Get the ready for a request or after one has completed
            if (GameSaveRequested)
            {

                // This is set on every frame while a save is pending. On the selector path the bar
                // stays green until the selector finishes. On the known-device path the branch
                // below overrides it to blue in the same frame, so green never shows there.
                saveColor = Color.Green;
            }

            // Chooses the save path by whether a device was already known. The selector path saves
            // both high scores and settings; the known-device path saves only high scores.
            if (WorldRules.storageDevice == null)
            {
                // Polls the handle rather than blocking, so the game keeps drawing while the
                // selector is open. result is always set when this branch is reached, because on
                // this path the flag is only raised next to BeginShowStorageDeviceSelector.
                if (GameSaveRequested && result.IsCompleted)
                {
                    
                    // Stores the chosen device in shared WorldRules state, so later visits to this
                    // screen take the known-device branch and skip the selector.
                    WorldRules.storageDevice = Guide.EndShowStorageDeviceSelector(result);

                    // Check that something was selected
                    if (WorldRules.storageDevice != null && WorldRules.storageDevice.IsConnected)
                    {
                        SaveHighScores(WorldRules.storageDevice);
                        SaveGameSettings(WorldRules.storageDevice);
                        // Red marks a save made after choosing a device, and blue marks a save to
                        // a device that was already known. If the player cancels or the device is
                        // disconnected, nothing is saved and the colour stays green.
                        saveColor = Color.Red;
                    }
                    // Clearing the flag ends the attempt. SaveNow is already false, so no second
                    // selector is offered if the player cancelled.
                    GameSaveRequested = false;
                }

            }
            else
            {
                // Reached in the same frame the request was made. The high scores are written
                // immediately and the flag is cleared, so the save happens only once.
                if (GameSaveRequested)
                {
                    
                    // Check that a storage device was selected
                    if (WorldRules.storageDevice != null && WorldRules.storageDevice.IsConnected)
                    {
                        SaveHighScores(WorldRules.storageDevice);
                        saveColor = Color.Blue;
                    }
                    GameSaveRequested = false;
                }
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            
            // timeOver is recomputed every frame from the timer, so it only becomes true after the
            // timer stops being active.
            if (timer.IsActive)
            {
                timeOver = false;
                timer.Update(gameTime);
            }
            else
            {
                timeOver = true;    
            }



            if (timeOver)
            {

                AudioManager.PlayCue("EndOfAnswering");    
                // The close is signalled through Accepted with empty arguments. Nothing here
                // raises Cancelled.
                if (Accepted != null)
                    Accepted(this, EventArgs.Empty);
                ExitScreen();
                
            }
        }


        /// <summary>
        /// This screen takes no input.
        /// </summary>
        public override void HandleInput(InputState input)
        {
        }

        private void GetDevice(IAsyncResult result)
        {
            WorldRules.storageDevice = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);

            // Check that a storage device was selected
            if (WorldRules.storageDevice != null && WorldRules.storageDevice.IsConnected)
            {
                SaveHighScores(WorldRules.storageDevice);
            }
        }


        /// <summary>
        /// Draws the high score panel.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 9 / 10);

            // The viewport size is used only to centre the title horizontally. Every other
            // position on this screen is a fixed pixel coordinate.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            Color thisColor = Color.White;

            Vector2 cPos = new Vector2(240, 160); //center
            // Centres the title texture horizontally and places it 5% of the screen height down.
            // For example, on a 1280x720 viewport with a 400-pixel-wide title this gives x = 440
            // and y = 36.
            Vector2 titlePosition = new Vector2((viewportSize.X - titleTexture0.Width) / 2, viewportSize.Y * 0.05f);
            int lettersDistance = 30;

            // Squaring TransitionPosition makes the title ease in: it slides quickly at first and
            // settles gently. At position 0.5 the offset is 0.25, which lifts the title 64 pixels;
            // at 0 it sits in place.
            float transitionOffset = (float)System.Math.Pow(TransitionPosition, 2);
            titlePosition.Y -= transitionOffset * 256;

            Rectangle rect = new Rectangle(240, 160, 800, 500);
            Rectangle QTextArea = new Rectangle(280, 200, 700, 150);

            int OffsetBy = 5;

            Rectangle dropShadow = new Rectangle(rect.X - OffsetBy, rect.Y - OffsetBy, 2 * OffsetBy + rect.Width, 2 * OffsetBy + rect.Height);

            ScreenManager.SpriteBatch.Begin();
            
            ScreenManager.SpriteBatch.Draw(titleTexture0, titlePosition,
                                         new Color(thisColor.R, thisColor.G, thisColor.B, TransitionAlpha));

            // The bar's full width in pixels. It shrinks as the timer advances and so acts as the
            // visible countdown.
            int barWidth = 700;

            // The bar is anchored at x 285 and y 184, which is cPos plus 45 and 24, and is 300
            // pixels tall. Its width is 700 minus PercentComplete times 700: at 0.25 complete it
            // is 525 pixels, and it reaches zero as completion reaches 1.
            Rectangle saveIndicatorBackground = new Rectangle((int)(cPos.X + 45),
                (int)(cPos.Y + 24), (barWidth - (int)(timer.PercentComplete * barWidth)), 300);
            
            // The bar is drawn before the panel texture, so within this single batch the panel is
            // painted over it. The bar's colour reports the save state set in Update.
            ScreenManager.SpriteBatch.Draw(blankTexture, 
                saveIndicatorBackground,
                                         saveColor);

            Color playerNameColor = Color.White; 

            ScreenManager.SpriteBatch.Draw(questionBoxTexture, cPos,
                                         new Color(thisColor.R, thisColor.G, thisColor.B, TransitionAlpha));


            // Draws a row for each entry of the table, 30 pixels apart from y 290. Each row shows
            // the name at x 400, correct/asked at x 700, the score at x 850 and the grade at x 350.
            for (int j = 0; j < WorldRules.highScores.Count; j++)
            {
                // Empty slots are skipped, so a shorter table leaves gaps instead of drawing blank
                // rows.
                if (WorldRules.highScores.PlayerName[j] != null)
                {
                    Vector2 lettersPositionOne = new Vector2(400, 290 + (j * (lettersDistance)));
                    // Row colours start at index 2 of BoardColors, so that array must hold two
                    // entries more than the table.
                    Color tempColor = WorldRules.BoardColors[j + 2];
                    ScreenManager.SpriteBatch.DrawString(BBLrgFont, WorldRules.highScores.PlayerName[j], lettersPositionOne, tempColor);

                    lettersPositionOne = new Vector2(700, 290 + (j * (lettersDistance)));
                    // The answers column reads as correct over asked, for example 31/40.
                    ScreenManager.SpriteBatch.DrawString(BBLrgFont, WorldRules.highScores.TotalCorrect[j].ToString() + "/" + WorldRules.highScores.TotalQuestions[j].ToString(), lettersPositionOne, tempColor);

                    lettersPositionOne = new Vector2(850, 290 + (j * (lettersDistance)));
                    ScreenManager.SpriteBatch.DrawString(BBLrgFont, WorldRules.highScores.Score[j].ToString(), lettersPositionOne, tempColor);

                    // The grade comes from the same correct and asked counts as the answers
                    // column. It is drawn 6 pixels lower than the text, at 296 plus 30 per row,
                    // and fades with the screen's transition alpha.
                    int temp = WorldRules.GetGrade(WorldRules.highScores.TotalCorrect[j], WorldRules.highScores.TotalQuestions[j]);

                    Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.grade_Tiles, (350), (296 + j * lettersDistance), temp.ToString(), new Color(playerNameColor.R, playerNameColor.G, playerNameColor.B, TransitionAlpha), -30, 0.28f, 5, 2, false, false, 1);
                }
            }

            ScreenManager.SpriteBatch.End();

            
        }
        #region Storage

        #region HighScores
        /// <summary>
        /// The four arrays are parallel: index i in each array describes the same entry. A resize
        /// must therefore change all four together.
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
            /// Allocates every array with the same length and records that length in Count, which
            /// keeps the parallel arrays in step.
            /// </summary>
            public HighScoreData(int count)
            {
                PlayerName = new string[count];
                Score = new int[count];
                TotalCorrect = new int[count];
                TotalQuestions = new int[count];
                this.Count = count;
            }
        }

        /// <summary>
        /// Mirrors the game settings held in WorldRules, one field each. XmlSerializer writes each
        /// public field as an XML element and reads it back by the same name, so renaming a field
        /// breaks existing saves.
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



        /// <summary>
        /// Save the data into an XML file
        /// </summary>
        /// <param name="device">Storage device to place file on</param>
        private static void SaveHighScores(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            // The high score file shares its container with gamesettings.sav.
            string filePath = Path.Combine(container.Path, "highscores.sav");

            // Create the file, replacing any earlier one.
            FileStream stream = File.Open(filePath, FileMode.Create);

            // The serializer writes the shared table's public arrays and count as XML. The file is
            // closed before the container is disposed, so the data is flushed before the container
            // commits.
            XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.HighScoreData));
            serializer.Serialize(stream, WorldRules.highScores);

            stream.Close();
            container.Dispose();
        }

        /// <summary>
        /// Copies the current WorldRules settings into a GameSettingsData value and writes it as
        /// gamesettings.sav. Only the selector path in Update calls this.
        /// </summary>
        private static void SaveGameSettings(StorageDevice device)
        {
            // The struct is declared without new, so C# requires every field to be assigned below
            // before it can be serialized. A field added to GameSettingsData must also be assigned
            // here, or the code will not compile.
            GameSettingsData gameSettingsData;

            gameSettingsData.faceDown = WorldRules.faceDown;
            gameSettingsData.navAssist = WorldRules.navAssist;
            gameSettingsData.letterMatching = WorldRules.letterMatching;
            gameSettingsData.reviseMode = WorldRules.reviseMode;
            gameSettingsData.currentGameType = WorldRules.currentGameType;

            gameSettingsData.rounds = WorldRules.rounds;
            gameSettingsData.roundOneQuestions = WorldRules.roundOneQuestions;
            gameSettingsData.questionTime = WorldRules.questionTime;

            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            string filePath = Path.Combine(container.Path, "gamesettings.sav");

            // Create a file.
            FileStream stream = File.Open(filePath, FileMode.Create);

            // FileMode.Create above truncates any existing file, so each save replaces the
            // settings completely.
            XmlSerializer serializer = new XmlSerializer(typeof(GameSettingsData));
            serializer.Serialize(stream, gameSettingsData);

            stream.Close();
            container.Dispose();
        }


        /// <summary>
        /// Load the data from an XML file
        /// </summary>
        /// <param name="device"></param>
        private static void LoadHighScores(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            // Looks in the same container and file that SaveHighScores writes.
            string filePath = Path.Combine(container.Path, "highscores.sav");

            // Check to see whether the save exists.
            if (!File.Exists(filePath))
            {
                // If not, we have nothing to load.
                container.Dispose();
                return;
            }
            else
            {
                // Open the file.
                FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read);

                XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.HighScoreData));
                WorldRules.highScores = (WorldRules.HighScoreData)serializer.Deserialize(stream);

                stream.Close();
                container.Dispose();
            }
        }

        /// <summary>
        /// Reads gamesettings.sav back into WorldRules. If the file is absent it returns and leaves
        /// the current settings as they are.
        /// </summary>
        private static void LoadGameSettings(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            string filePath = Path.Combine(container.Path, "gamesettings.sav");

            // Check to see whether the save exists.
            if (!File.Exists(filePath))
            {
                // If not, we have nothing to load.
                container.Dispose();
                return;
            }
            else
            {
                // Open the file.
                FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read);

                // The serializer must use the same type that SaveGameSettings wrote. Otherwise
                // Deserialize throws on the root element.
                XmlSerializer serializer = new XmlSerializer(typeof(GameSettingsData));
                GameSettingsData loadedData = (GameSettingsData)serializer.Deserialize(stream);

                stream.Close();
                container.Dispose();

                // The values are copied into WorldRules only after the stream is closed and the
                // container disposed. A failed Deserialize therefore leaves every setting
                // unchanged rather than half-applied.
                WorldRules.faceDown = loadedData.faceDown;
                WorldRules.navAssist = loadedData.navAssist;
                WorldRules.letterMatching = loadedData.letterMatching;
                WorldRules.reviseMode = loadedData.reviseMode;
                WorldRules.currentGameType = loadedData.currentGameType;

                WorldRules.rounds = loadedData.rounds;
                WorldRules.roundOneQuestions = loadedData.roundOneQuestions;
                WorldRules.questionTime = loadedData.questionTime;
            }
        }
        #endregion

        #region DemoBinary
        /// <summary>
        /// Creates an empty demobinary.sav only if it is missing, so an existing file keeps its
        /// contents. The other demo methods in this region use this file.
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

            // Dispose the container.
            container.Dispose();
        }

        /// <summary>
        /// FileMode.Open throws when the file is absent, so demobinary.sav must already exist, for
        /// example after DoCreate.
        /// </summary>
        private static void DoOpen(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "demobinary.sav");

            // Open the file.
            FileStream stream = File.Open(filename, FileMode.Open);

            // Dispose the container, to commit changes.
            stream.Close();
            container.Dispose();
        }

        /// <summary>
        /// Copies demobinary.sav to copybinary.sav, overwriting any earlier copy because of the
        /// true argument. The source file must exist.
        /// </summary>
        private static void DoCopy(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "demobinary.sav");
            string filename2 = Path.Combine(container.Path, "copybinary.sav");

            // Copy the file.
            File.Copy(filename, filename2, true);

            // Dispose the container, to commit changes.
            container.Dispose();
        }

        /// <summary>
        /// File.Move throws if the destination already exists, so the move is attempted only when
        /// renamebinary.sav is absent. If it already exists, demobinary.sav stays where it is.
        /// </summary>
        private static void DoRename(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "demobinary.sav");
            string filename2 = Path.Combine(container.Path, "renamebinary.sav");

            // Check to see whether the save exists.
            if (!File.Exists(filename2))
            {
                // Move the file.
                File.Move(filename, filename2);
            }
            // Dispose the container, to commit changes.
            container.Dispose();
        }

        /// <summary>
        /// Writes the full path of every file in the game's storage container to the console. It
        /// does not list subfolders.
        /// </summary>
        private static void DoEnumerate(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            var files = Directory.GetFiles(container.Path);

            foreach (string file in files)
            {
                Console.WriteLine(file);
            }

            // Dispose the container, to commit changes.
            container.Dispose();
        }

        /// <summary>
        /// Removing demobinary.sav lets DoCreate make a fresh empty file on its next call.
        /// </summary>
        private static void DoDelete(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("BrareTro");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "demobinary.sav");

            // Check to see whether the save exists.
            if (File.Exists(filename))
            {
                // Delete the file so the user can start over.
                File.Delete(filename);
            }

            // Dispose the container, to commit the change.
            container.Dispose();
        }

        /// <summary>
        /// Opens a file that ships with the game, read-only, and prints its size in bytes. It shows
        /// read access to the title folder as opposed to the storage container.
        /// </summary>
        private static void DoOpenFile()
        {
            FileStream fileStream;
            fileStream = HighScoreScreen2.OpenTitleFile("ship.dds",
                FileMode.Open, FileAccess.Read);
            Console.WriteLine("File Size: " + fileStream.Length);
            fileStream.Close();
        }

        /// <summary>
        /// Builds the path from StorageContainer.TitleLocation, the game's install folder, not from
        /// a user storage container. Callers therefore normally open it with read access only.
        /// </summary>
        private static FileStream OpenTitleFile(string filename,
            FileMode mode, FileAccess access)
        {
            // Make the full path.
            string filePath = Path.Combine(StorageContainer.TitleLocation, filename);
            return File.Open(filePath, mode, access);
        }
        #endregion


        #endregion
    }
}
