/*
 * Runs a local match as a screen: first a join lobby, then the board-driven rounds, with question,
 * marking, game-over and quit screens pushed on top through the ScreenManager. The parts work
 * together through static WorldRules flags. Update reads and sets gameStarted, allowNewPlayers and
 * the per-slot activePlayer, alivePlayer and readyPlayer arrays, and reacts to getNewQuestion,
 * markingTime and killGameplayScreen. LoadContent must run before Update or Draw, since it creates
 * the board, avatar renderers, bloom component and starfield that they use. Draw renders the board
 * and lobby prompts, then each living player's avatar in its own small viewport.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace BrareTro
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    public class LocalGameplayScreen : GameScreen, IDisposable
    {
        #region Fields

        /// <summary>
        /// Declare the internal board so it can be seen by the multiple screens within the game
        /// </summary>
        /// 
        GameBoard board;
        const int LeftEdge = 240;
        const int TopEdge = 170;

        Texture2D titleTexture;
        Texture2D pressStartTexture;
        Texture2D pressYTexture;

        SpriteFont BBLrgFont, BBFont;

        /// <summary>
        /// Once true, Update skips the end-of-round check, board updates and question, marking and
        /// input handling.
        /// </summary>
        bool gameOver = false;

        bool timerStarted = false;
        bool timerEnded = false;

        /// <summary>
        /// The lobby countdown. The first join starts it, and Update polls it each lobby frame
        /// until it is no longer active.
        /// </summary>
        Timer timer = new Timer();

        RumbleWorld world = null;

        /// <summary>
        /// Indexed by slot and played when that slot joins.
        /// </summary>
        string[] playerNameCue = {
                                     "MUM_Player1", 
                                     "MUM_Player2", 
                                     "MUM_Player3", 
                                     "MUM_Player4" };
        private int[] ScoreZoneX = { 115, 925, 115, 925 };
        public int[] ScoreX = { 145, 935, 145, 935 };
        /// <summary>
        /// Per-slot avatar anchors: slots 0 and 2 on the left, 1 and 3 on the right; with HangmanY,
        /// slots 0 and 1 on top and 2 and 3 below. Draw turns these into 200-pixel viewports.
        /// </summary>
        private int[] HangmanX = {120,1060, 120, 1060};

        private int[] IconX = { 158, 1063, 158, 1063 };
        private int[] ScoreZoneY = { 95, 95, 406, 406 };
        public int[] ScoreY = { 85, 85, 576, 576 };

        private int[] HangmanY = { 152, 152, 492, 492 };
        /// <summary>
        /// Recounted at the start of each Update, so they hold the state from before that frame's
        /// joins.
        /// </summary>
        int totalAlivePlayers = 0;
        int totalActivePlayers;
        /// <summary>
        /// Rebuilt from zero on each lobby frame and filled only once the join window has closed;
        /// Update compares it with totalActivePlayers to start the game.
        /// </summary>
        int totalReadyPlayers;

        Ship localShip;

        string winnerString = "";

        Vector2 winnerStringPosition;

        BloomComponent bloomComponent;

        Starfield starfield;
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public LocalGameplayScreen()
        {
            //initialise game control and timer stuff

            WorldRules.killGameplayScreen = false;
            // killGameplayScreen is cleared above because Update removes the screen whenever it is
            // set, so a flag left from an earlier match would end this one at once. The timer
            // flags start false so the lobby waits for a first join.
            timerStarted = false;
            timerEnded = false;

            AudioManager.PlayCue("groupJingles");

            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(1.0);
        }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            BBLrgFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont");
            BBFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont2");

            titleTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/brainbox_title");
            pressStartTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/press_x_to_join_sml");
            pressYTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/press_y_if_ready_sml");
            WorldRules.blankTexture = ScreenManager.Content.Load<Texture2D>(@"Textures/blank");
            
            WorldRules.boardTexture = ScreenManager.Content.Load<Texture2D>(@"Textures/Screens/GameScreen2");
            // Every slot gets an avatar renderer whether or not a player joins: the signed-in
            // gamer's avatar when it is valid, otherwise a random one. Update and Draw index
            // avatarRenderer for all MAX_PLAYERS slots, so no slot may be left without one.
            for (int p = 0; p < WorldRules.MAX_PLAYERS; p++)
            {
                if (SignedInGamer.SignedInGamers[(PlayerIndex)p] != null)
                {
                    WorldRules.avatarDescription[p] = SignedInGamer.SignedInGamers[(PlayerIndex)p].Avatar;
                    if (!WorldRules.avatarDescription[p].IsValid)
                        WorldRules.avatarDescription[p] = AvatarDescription.CreateRandom();
                        
                }
                else
                {
                    WorldRules.avatarDescription[p] = AvatarDescription.CreateRandom();
                }
                WorldRules.avatarRenderer[p] = new AvatarRenderer(WorldRules.avatarDescription[p]);
                
                
            }

            // Added to the game's components, with Visible false so it is drawn where Draw calls
            // bloomComponent.Draw; UnloadContent removes it again.
            bloomComponent = new BloomComponent(ScreenManager.Game);
            bloomComponent.Settings = BloomSettings.PresetSettings[0];
            ScreenManager.Game.Components.Add(bloomComponent);
            bloomComponent.Initialize();
            bloomComponent.Visible = false;

            // Create the internal board
            board = new GameBoard(ScreenManager.Game);
            // The board's input object is the one Update polls for joins and for gameplay.
            board.NewGame();
            starfield = new Starfield(Vector2.Zero, ScreenManager.GraphicsDevice, ScreenManager.Content);
            starfield.LoadContent();
            base.LoadContent();
        }
        /// <summary>
        /// Takes the bloom component out of the game's collection; disposal of the bloom component
        /// and the starfield is left to Dispose.
        /// </summary>
        public override void UnloadContent()
        {
            if (starfield != null)
                starfield.UnloadContent();
            ScreenManager.Game.Components.Remove(bloomComponent);
            base.UnloadContent();
        }
        #endregion
        #region Updates

        /// <summary>
        /// Use this method to present the new Q screen
        /// </summary>
        /// <param name="gameTime"></param>

        private void GetNewQuestion(GameTime gameTime, QuestionType qType, int topic)
        {

            // The question screen goes on top while this screen keeps updating underneath; Update
            // sets activeQuestion before calling, so each request pushes one screen.
            NewQuestionScreen qScreen = new NewQuestionScreen(qType, gameTime);
            ScreenManager.AddScreen(qScreen);
        }

        private void ShowMarking(GameTime gameTime)
        {
           ProcessAnswersScreen aScreen = new ProcessAnswersScreen(gameTime);    
           ScreenManager.AddScreen(aScreen);
        }
        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {

            // Counting comes first so the checks below use this frame's starting totals. Avatar
            // animations advance for every slot whose renderer has loaded, including slots not in
            // play.
            totalAlivePlayers = 0;
            totalActivePlayers = 0;

            for (int p = 0; p < WorldRules.MAX_PLAYERS; p++)
            {
                if (WorldRules.alivePlayer[p])
                    totalAlivePlayers++;
                if (WorldRules.activePlayer[p])
                    totalActivePlayers++;

                if (WorldRules.avatarRenderer[p].IsLoaded)
                     WorldRules.avatarAnimation[p].Update(gameTime.ElapsedGameTime, true);
            }

            // Lobby phase. Until gameStarted is set, each frame copies activePlayer into
            // alivePlayer, accepts joins, and closes the window once the countdown has run out or
            // allowNewPlayers is already false.
            if (!WorldRules.gameStarted)
            {
              
                base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                totalReadyPlayers = 0;
              
                for (int p = 0; p < WorldRules.MAX_PLAYERS; p++)
                {
                    WorldRules.alivePlayer[p] = WorldRules.activePlayer[p];
                    // Only the first join starts the countdown; later joins do not restart it.
                    // board.GetFirstPlayer runs on every join, not just once.
                    if (board.input.JoinGame((PlayerIndex)p))
                    {
                        // if we've not already started a timer then start it
                        if (!timerStarted)
                        {
                            timer.Start(3);
                            timerStarted = true;
                        }

                        WorldRules.activePlayer[p] = true;
                        WorldRules.alivePlayer[p] = true;
                        AudioManager.PlayCue(playerNameCue[p]);
                       
                        board.GetFirstPlayer();
                    }
                }

                // update the timer

                if (timer.IsActive)
                {
                    // timerEnded is true on any frame the timer is not running, including before
                    // the first join, so it closes the lobby only together with timerStarted.
                    timerEnded = false;
                    timer.Update(gameTime);
                }
                else
                {

                    timerEnded = true;

                }

                // Closing the window marks every active slot ready and alive and counts it. Once
                // allowNewPlayers is false, this branch repeats on each lobby frame and the laser
                // cue plays each time.
                if (((timerStarted && timerEnded) || !WorldRules.allowNewPlayers))
                {

                    WorldRules.allowNewPlayers = false;
                    for (int p = 0; p < WorldRules.MAX_PLAYERS; p++)
                    {
                        if (WorldRules.activePlayer[p])
                        {
                            WorldRules.readyPlayer[p] = true;
                            WorldRules.alivePlayer[p] = true;

                            totalReadyPlayers++;

                        }
                    }

                    AudioManager.PlayCue("laserBlaster");

                }

                // Needs at least one player. Example: if a slot joins on the frame the window
                // closes, totalActivePlayers was counted before that join and is one short, so the
                // game starts on the next frame, when both counts match.
                if (totalReadyPlayers == totalActivePlayers && totalActivePlayers > 0)
                {

                    WorldRules.gameStarted = true;
                    gameOver = false;

                }
            }

            // Recomputed from false every frame: input is allowed only while no question is
            // pending and the board is not animating.
            GameBoard.gameplayInputAllowed = false;
            
            // game has started so we move into the main game message and then start to update the world
            if (!WorldRules.getNewQuestion && !board.animating)
            {
                

                GameBoard.gameplayInputAllowed = true;
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.game;
            }
            if (!IsExiting)
            {
                if (otherScreenHasFocus || coveredByOtherScreen)
                {
                    // gameplay continues whilst a result is showing
                }
                else
                {
                    // End-of-round check, run only while nothing covers this screen or has focus
                    // over it. With no alive players or no active tiles left, the last round
                    // removes this screen and shows GameOverScreen4. Earlier rounds just add that
                    // screen over this one and keep it.
                    if (!gameOver && WorldRules.gameStarted)
                    {
                        if (totalAlivePlayers == 0 || !board.activeTilesExist)
                        {
                            
                            if(WorldRules.remainingRounds==0)
                            {
                                this.ScreenManager.RemoveScreen(this);
                                    ScreenManager.AddScreen(new GameOverScreen4(gameTime));
                                gameOver = true;

                            }
                            else
                                ScreenManager.AddScreen(new GameOverScreen4(gameTime));
                           
                        }
                    }
                }
            }


                // Runs even while other screens cover this one, so the board keeps updating under
                // the question and marking screens.
                if (!gameOver)
                {
                    // Removing the screen here does not stop the rest of this block; the board
                    // update and question checks still run for the current frame.
                    if (WorldRules.killGameplayScreen)
                    {
                        RemoveGameplayScreen();



                        gameOver = true;

                    }
                    if (WorldRules.gameStarted)
                    {
                        board.Update(gameTime);//updates the local Board Component
                    }


                    // Setting activeQuestion before adding the screen means a getNewQuestion flag
                    // that stays set does not push a second question screen. Input is polled only
                    // on frames with no such request, input allowed and no marking active.
                    if (WorldRules.getNewQuestion && !WorldRules.activeQuestion)
                    {
                        WorldRules.activeQuestion = true;
                        GetNewQuestion(gameTime, WorldRules.getNewQuestionType, 2);
                    }

                    else if (GameBoard.gameplayInputAllowed && !WorldRules.activeMarking)
                    {

                        board.input.Update();                // update the input and check what the player is doing with the answers

                    }

                    // activeMarking is not set by this screen, so this branch runs again on each
                    // later frame until markingTime clears or activeMarking becomes true.
                    if (WorldRules.markingTime && !WorldRules.activeMarking)
                        ShowMarking(gameTime);


                }
        }

        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // A null input throws rather than being skipped, so the caller must always pass an
            // InputState.
            if (input == null)
                throw new ArgumentNullException("input");
                if (!IsExiting)
                {



                    // A pause press or a set killGameplayScreen raises the quit box. If it is
                    // accepted, ExitMessageBoxAccepted removes this screen and opens the main
                    // menu.
                    if (input.PauseGame || WorldRules.killGameplayScreen)
                    {
                        // If they did, ask if they want to return to the main menu.
                        MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen("Exit the Game?", false);

                        confirmQuitMessageBox.Accepted += ExitMessageBoxAccepted;
                        ScreenManager.AddScreen(confirmQuitMessageBox);
                    }
                }

        }

        void ExitMessageBoxAccepted(object sender, EventArgs e)
        {
            this.ScreenManager.RemoveScreen(this);

            LoadMainMenuScreen();

        }
        /// <summary>
        /// Adds the MainMenu once the gameplay screen is removed
        /// </summary>
        private void LoadMainMenuScreen()
        {
            ScreenManager.AddScreen(new MainMenuScreenMUM());
        }
        private void RemoveGameplayScreen()
        {
            ScreenManager.RemoveScreen(this);
        }

        #endregion

        #region Draw
        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            #region "variables"
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            Vector2 titlePosition = new Vector2(viewportSize.X / 2, viewportSize.Y * 0.12f);


            // Squaring eases the slide. At TransitionPosition 0.5 the offset is 0.25, so the title
            // origin rises 64 pixels and the join image falls 64.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // if we are not active than we need to show the title moving off the screen
            if (ScreenState == ScreenState.Active)
                titlePosition.Y += transitionOffset * 256;
            else
                titlePosition.Y += transitionOffset * 512;

            // Both start centred horizontally: the title at 10.5% of the viewport height and the
            // join image at 38%, before the transition offsets.
            Vector2 titleOrigin = new Vector2((viewportSize.X - titleTexture.Width) / 2, viewportSize.Y * 0.105f);
            Vector2 imageOrigin = new Vector2((viewportSize.X - pressStartTexture.Width) / 2, viewportSize.Y * 0.38f);


            // Apply the transition effect to textPosition
            titleOrigin.Y -= transitionOffset * 256;
            imageOrigin.Y += transitionOffset * 256;
         
                 Color tintColour = Color.White;

            #endregion




            bloomComponent.Draw(gameTime);
            ScreenManager.SpriteBatch.Begin();

            // The board and lobby prompts are drawn only when the screen is fully on; the title is
            // drawn during transitions as well.
            if (TransitionPosition == 0)
            {
            
                 board.Draw(ScreenManager.SpriteBatch, gameTime); // draws the local Board Component
             
                   if (!WorldRules.gameStarted)
                   {
                    // everyone has not joined yet - no game yet skip player scores

                     for (int p = 0; p < WorldRules.MAX_PLAYERS; p++)
                         {
                             // The join image for an empty slot goes at the board's ScoreX and
                             // ScoreY for that slot, replacing the offset position computed above.
                             imageOrigin.Y = board.ScoreY[p];
                             imageOrigin.X = board.ScoreX[p];
                            
                            if (!WorldRules.activePlayer[p])
                             ScreenManager.SpriteBatch.Draw(pressStartTexture, imageOrigin, new Color(tintColour.R, tintColour.G, tintColour.B, TransitionAlpha));
                         
                             // The colour follows timer.PercentComplete: at 0 it is pure green,
                             // and at 1 it is red plus blue with no green. Alpha is 55 *
                             // TransitionAlpha / 255, so it is at most 55.
                             if (timerStarted && !timerEnded)
                                 Font.DrawSFWrapped(ScreenManager.SpriteBatch, BBFont, viewport.Width,  390, viewport.Height / 2 - 50,
                                     
                                     "JOIN NOW " + Math.Round(timer.TotalDuration - timer.CurrentDuration, 0), new Color((byte)((255 * timer.PercentComplete) / 1), (byte)(255 - (255 * timer.PercentComplete) / 1), (byte)((255 * timer.PercentComplete) / 1), (byte)((55*TransitionAlpha)/255)),
                                 
                                 
                                 0, 2.5f,3f,2,10 ,true,true);

                         }

                   }

            }

            ScreenManager.SpriteBatch.Draw(titleTexture, titleOrigin, new Color(tintColour.R, tintColour.G, tintColour.B, TransitionAlpha));

            ScreenManager.SpriteBatch.End();

            // DrawHud opens its own Begin and End after this batch has ended.
            DrawHud((float)gameTime.TotalGameTime.TotalSeconds);

            //avatar rendering

            Viewport resetViewport = viewport;
            // Each avatar gets a 200 by 200 viewport. Left-column anchors (X under 500) shift 110
            // pixels left. Bottom-row anchors (Y over 300) shift 100 up and the others 20 up. Slot
            // 0 at (120, 152) becomes (10, 132), and slot 3 at (1060, 492) becomes (1060, 392).
            viewport.Width = 200;
            viewport.Height= 200; 
           
            for (int p = 0; p < WorldRules.MAX_PLAYERS; p++)
            {
                viewport.X = HangmanX[p];
                if(HangmanX[p]<500)
                    viewport.X = HangmanX[p]-110;
                else
                    viewport.X = HangmanX[p];
                viewport.Y = HangmanY[p];
                if(HangmanY[p]>300)
                    viewport.Y = HangmanY[p]-100;
                else
                    viewport.Y = HangmanY[p]-20;
                ScreenManager.GraphicsDevice.Viewport = viewport;

                // Avatars are skipped for slots that are not alive and while a question or marking
                // screen is active. The projection uses this square viewport's aspect ratio.
                if (WorldRules.alivePlayer[p] && (!WorldRules.activeQuestion && !WorldRules.activeMarking))
                {
                    
                    WorldRules.avatarRenderer[p].View = Matrix.CreateLookAt(new Vector3(0, 1, -2), new Vector3(0, 2, 10), new Vector3(0, 1, 0));
                    
                    WorldRules.avatarRenderer[p].Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), viewport.AspectRatio, 0.01f, 40.0f);
                    WorldRules.avatarRenderer[p].Draw(WorldRules.avatarAnimation[p].BoneTransforms, WorldRules.avatarAnimation[p].Expression);
                }

            }

            // Later drawing on the device would otherwise stay confined to the last avatar's
            // 200-pixel box.
            viewport = resetViewport;
            ScreenManager.GraphicsDevice.Viewport = resetViewport;



            // Darkens the frame by how far the screen is from fully on, but only while its state
            // is Active.
            if (this.ScreenState == ScreenState.Active)
            {
                if (TransitionPosition > 0)
                {
                    ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
                }
            }

        }
        /// <summary>
        /// A debug overlay showing the totals from the latest Update, the question count and
        /// board.GameOver. Begin and End run even when debug is off.
        /// </summary>
        private void DrawHud(float totalTime)
        {
            ScreenManager.SpriteBatch.Begin();
            if (WorldRules.debug)
            {
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 1050, 330, String.Format("{0:#####0}", "ALIVE  " + totalAlivePlayers), new Color((byte)255, (byte)255, (byte)255, (byte)250), -10, 5, 2, true, true);
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 1050, 350, String.Format("{0:#####0}", "ACTIVE " + totalActivePlayers), new Color((byte)255, (byte)255, (byte)255, (byte)250), -10, 5, 2, true, true);
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 1050, 370, String.Format("{0:#####0}", "READY  " + totalReadyPlayers), new Color((byte)255, (byte)255, (byte)255, (byte)250), -10, 5, 2, true, true);

                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 1050, 390, String.Format("{0:#####0}", "TQns " + WorldRules.allQuestions.Count), new Color((byte)255, (byte)255, (byte)255, (byte)250), -10, 5, 2, true, true);




                if (board.GameOver)
                    Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 50, 50, "GAME OVER = TRUE", Color.Green, -10, 20, 3, true, false);
                else
                    Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 50, 50, "GAME OVER = FALSE", Color.Red, -10, 20, 3, true, false);
            }

            ScreenManager.SpriteBatch.End();
                    }
        #region IDisposable Members

        /// <summary>
        /// The finalizer passes false, and Dispose(false) releases nothing, so the bloom component
        /// and starfield are disposed only through Dispose().
        /// </summary>
        ~LocalGameplayScreen()
        {
            //destructor, calls the virtual dispose function
            Dispose(false);


        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Fields are set to null after disposal so a second call skips them, and the lock makes
        /// concurrent calls on this instance run one at a time.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

            if (disposing)
            {
                lock (this)
                {
                    if (bloomComponent != null)
                    {
                        bloomComponent.Dispose();
                        bloomComponent = null;
                    }
                    if (starfield != null)
                    {
                        starfield.Dispose();
                        starfield = null;
                    }
                }

            }// end of if disposing


        }


        #endregion

        #endregion
    }
}
