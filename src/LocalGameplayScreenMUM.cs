/*
 * Runs a local multiplayer quiz round in two phases. First is a join phase, where pads join and a
 * shared countdown starts. Then comes play, where the board updates, question and marking screens
 * are pushed on top, and the round ends when no player is alive or the board has no active tiles
 * left. Most state lives in static WorldRules fields, such as the per-slot player arrays and the
 * getNewQuestion, activeQuestion and markingTime flags, which this screen both reads and writes.
 * LoadContent must run before Update or Draw, since it fills the avatar renderers and creates the
 * board, bloom and starfield they use. Draw paints the board, the join prompts and the countdown,
 * then renders each alive player's avatar into a small viewport for its slot.
 */
namespace BrareTro
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Input;


    // This screen implements the actual game logic.
    public class LocalGameplayScreenMUM : GameScreen, IDisposable
    {
        #region Constructor, LoadContent, Dispose

        /// <summary>
        /// Clears killGameplayScreen first, because both Update and HandleInput react to that flag,
        /// and a value left set would close this screen or raise the exit prompt at once. It also
        /// resets the join countdown flags for a fresh join phase.
        /// </summary>
        public LocalGameplayScreenMUM()
        {
            WorldRules.killGameplayScreen = false;
            timerStarted = false;
            timerEnded = false;

            AudioManager.PlayCue("groupJingles");

            // Draw reads TransitionPosition during these one-second transitions to slide the
            // title, and it skips the board until TransitionPosition reaches 0.
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(1.0);
        }

        public override void LoadContent()
        {

            BBLrgFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont");
            BBFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont2");

            WorldRules.boardTexture = ScreenManager.Content.Load<Texture2D>("Textures/Screens/GameScreen2");
            WorldRules.blankTexture = ScreenManager.Content.Load<Texture2D>("Textures/blank");

            titleTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/meet_ur_match_title");
            pressStartTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/press_x_to_join_sml");
            pressYTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/press_y_if_ready_sml");

            // Every slot up to MAX_PLAYERS gets a description and a renderer, even when nobody is
            // signed in. That way Update and Draw can index avatarRenderer[t] for all slots
            // without null checks.
            for (int t = 0; t < WorldRules.MAX_PLAYERS; t++)
            {
                if (Gamer.SignedInGamers[(PlayerIndex)t] != null)
                {
                    WorldRules.avatarDescription[t] = Gamer.SignedInGamers[(PlayerIndex)t].Avatar;
                    //Gets the avatar for the signed in gamer
                    if (WorldRules.avatarDescription[t].IsValid == false)
                    {
                        //Sets the avatar to a random avatar if the avatar is not valid
                        WorldRules.avatarDescription[t] = AvatarDescription.CreateRandom();
                    }
                }
                else
                {
                    //Sets the avatar to a random avatar if the gamer is not signed in
                    WorldRules.avatarDescription[t] = AvatarDescription.CreateRandom();
                }

                //Creates the avatar renderer with the provided avatar description
                WorldRules.avatarRenderer[t] = new AvatarRenderer(WorldRules.avatarDescription[t]);
            }

            //Create Bloom Component
            bloomComponent = new BloomComponent(ScreenManager.Game);
            // Visible is turned off below, while Draw calls bloomComponent.Draw itself at the
            // start of each frame.
            bloomComponent.Settings = BloomSettings.PresetSettings[0];
            ScreenManager.Game.Components.Add(bloomComponent);
            bloomComponent.Initialize();
            bloomComponent.Visible = false;

            //Create Game board
            board = new GameBoard(ScreenManager.Game);
            // Resets the board before the first Update, which reads board.input, startingPlayer
            // and activeTilesExist.
            board.NewGame();

            starfield = new Starfield(Vector2.Zero, ScreenManager.GraphicsDevice, ScreenManager.Content);
            starfield.LoadContent();

            base.LoadContent();
        }
        
        /// <summary>
        /// Removing the bloom component takes it back out of the game's component list it was added
        /// to in LoadContent, so it stops being serviced once this screen is gone.
        /// </summary>
        public override void UnloadContent()
        {
            if (starfield != null) starfield.UnloadContent();
            ScreenManager.Game.Components.Remove(bloomComponent);

            base.UnloadContent();
        }

        /// <summary>
        /// The caller sets WorldRules.activeQuestion before calling this, so only one question
        /// screen is pushed for each getNewQuestion request.
        /// </summary>
        void GetNewQuestion(GameTime gameTime, QuestionType qType, int topic)
        {
            NewQuestionScreen newQuestionScreen = new NewQuestionScreen(qType, gameTime);
            ScreenManager.AddScreen(newQuestionScreen);
        }

        /// <summary>
        /// Called from Update whenever markingTime is set and activeMarking is clear. Unlike the
        /// question path, this screen does not set activeMarking itself.
        /// </summary>
        void ShowMarking(GameTime gameTime)
        {
            ProcessAnswersScreen processAnswersScreen = new ProcessAnswersScreen(gameTime);
            ScreenManager.AddScreen(processAnswersScreen);
        }
        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The alive and active totals are rebuilt from the WorldRules arrays on every frame.
            // Players who join during this frame are therefore counted on the next one.
            totalAlivePlayers = 0;
            totalActivePlayers = 0;

            for (int t = 0; t < WorldRules.MAX_PLAYERS; t++)
            {
                if (WorldRules.alivePlayer[t])
                {
                    totalAlivePlayers += 1;
                }

                if (WorldRules.activePlayer[t])
                {
                    totalActivePlayers += 1;
                }

                // An avatar's animation advances only once its renderer reports it has loaded.
                if (WorldRules.avatarRenderer[t].IsLoaded)
                {
                    WorldRules.avatarAnimation[t].Update(gameTime.ElapsedGameTime, true);
                }
            }


            // Join phase: it runs until at least one player is active and every active player has
            // been marked ready.
            if (WorldRules.gameStarted == false)
            {
                base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                totalReadyPlayers = 0;

                for (int t = 0; t < WorldRules.MAX_PLAYERS; t++)
                {
                    // While joining, alivePlayer simply mirrors activePlayer, so a slot that has
                    // not joined is never alive.
                    WorldRules.alivePlayer[t] = WorldRules.activePlayer[t];
                    // The first join starts the countdown with a value of 3, and later joins do
                    // not restart it. Each join plays that slot's name cue and asks the board to
                    // pick its starting player again.
                    if (board.input.JoinGame((PlayerIndex)t))
                    {
                        if (timerStarted == false)
                        {
                            timer.Start(3);
                            timerStarted = true;
                        }
                        WorldRules.activePlayer[t] = true;
                        WorldRules.alivePlayer[t] = true;
                        AudioManager.PlayCue(playerNameCue[t]);

                        board.GetFirstPlayer();
                    }
                }

                // timerEnded is also true before anyone has joined, because the timer is inactive
                // then. The lock-in check below therefore also requires timerStarted.
                if (timer.IsActive == true)
                {
                    timerEnded = false;
                    timer.Update(gameTime);
                }
                else
                {
                    timerEnded = true;
                }

                // Lock-in happens once the countdown has expired or once new players are no longer
                // allowed. For example, if slots 0 and 2 joined and the timer runs out, both are
                // marked ready and alive, totalReadyPlayers becomes 2, and this matches
                // totalActivePlayers of 2, so the game starts.
                if ((timerStarted && timerEnded) || WorldRules.allowNewPlayers == false)
                {
                    WorldRules.currentActivePlayer = board.startingPlayer;
                    WorldRules.allowNewPlayers = false;

                    for (int t = 0; t < WorldRules.MAX_PLAYERS; t++)
                    {
                        if (WorldRules.activePlayer[t])
                        {
                            WorldRules.readyPlayer[t] = true;
                            WorldRules.alivePlayer[t] = true;
                            totalReadyPlayers += 1;
                        }
                    }
                    AudioManager.PlayCue("laserBlaster");
                }


                // The totalActivePlayers > 0 guard stops the game from starting with no players,
                // where a ready count of 0 would otherwise equal the active count of 0.
                if (totalReadyPlayers == totalActivePlayers && totalActivePlayers > 0)
                {
                    WorldRules.gameStarted = true;
                    gameOver = false;
                }
            }

            // Input is re-enabled on every frame here, so the conditional block below only adds
            // the switch of the background to the game screen.
            GameBoard.gameplayInputAllowed = true;
            if (WorldRules.getNewQuestion == false && board.animating == false)
            {
                GameBoard.gameplayInputAllowed = true;
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.game;
            }

            if (!IsExiting)
            {
                // Gameplay screen updates only if the screen doesn't have focus.  
                // Even though screens usually ignore input if some other screen 
                // has focus, when the player pauses, both screens will be active
                // for a while (because the pause menu is a transition).
                if (otherScreenHasFocus || coveredByOtherScreen)
                {
                    if (gameOver == false)
                    {
                    }
                }
                else if (!gameOver && WorldRules.gameStarted)
                {
                    // The round ends when everyone has been eliminated or the board has no active
                    // tiles. With no one alive, the remaining rounds are forced to 0, so the
                    // game-over path is final. When rounds remain, GameOverScreenMUM is pushed on
                    // top without removing this screen, and gameOver stays false.
                    if (totalAlivePlayers == 0 || board.activeTilesExist == false)
                    {
                        if (totalAlivePlayers == 0)
                        {
                            WorldRules.remainingRounds = 0;
                        }

                        if (WorldRules.remainingRounds == 0)
                        {
                            // Setting gameOver here stops the round-end check and the update block
                            // below from running again after this screen has been removed.
                            ScreenManager.RemoveScreen(this);
                            ScreenManager.AddScreen(new GameOverScreenMUM(gameTime));
                            gameOver = true;
                        }
                        else
                        {
                            ScreenManager.AddScreen(new GameOverScreenMUM(gameTime));
                        }
                    }
                }
            }

            if (gameOver == false)
            {
                // Other screens can ask for this screen to close through the static flag. gameOver
                // makes sure the removal happens only once.
                if (WorldRules.killGameplayScreen == true)
                {
                    RemoveGameplayScreen();
                    gameOver = true;
                }

                // The board advances only after the join phase has finished and while
                // WorldRules.gameActive is set.
                if (WorldRules.gameStarted == true && WorldRules.gameActive == true)
                {
                    board.Update(gameTime);
                }

                // A pending question request takes priority over input. activeQuestion is set
                // first, so later frames do not push another question screen. Board input is read
                // only when no question is pending and no marking screen is active.
                if (WorldRules.getNewQuestion == true && WorldRules.activeQuestion == false)
                {
                    WorldRules.activeQuestion = true;
                    GetNewQuestion(gameTime, WorldRules.getNewQuestionType, 2);
                }
                else if (GameBoard.gameplayInputAllowed == true && WorldRules.activeMarking == false)
                {
                    board.input.Update();
                }

                if (WorldRules.markingTime == true && WorldRules.activeMarking == false)
                {
                    ShowMarking(gameTime);
                }


            }
        }

        public override void HandleInput(InputState input)
        {
            // Pressing pause, or a set killGameplayScreen flag, shows the exit confirmation.
            // Accepting it removes this screen and opens the main menu.
            if (input == null) throw new ArgumentNullException("input");

            if (!IsExiting)
            {
                if (input.PauseGame || WorldRules.killGameplayScreen)
                {
                    MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen("Exit the Game?", false);
                    confirmExitMessageBox.Accepted += ExitMessageBoxAccepted;
                    ScreenManager.AddScreen(confirmExitMessageBox);
                }

                if (input.MenuSelect)
                {
                    if (IsExiting == false)
                    {
                    }

                }
            }
        }

        private void ExitMessageBoxAccepted(object sender, EventArgs e)
        {
            ScreenManager.RemoveScreen(this);

            LoadMainMenuScreen();   // Exit this game
        }

        private void LoadMainMenuScreen()
        {
            ScreenManager.AddScreen(new MainMenuScreenMUM());
        }

        private void RemoveGameplayScreen()
        {
            // Exit this game
            ScreenManager.RemoveScreen(this);
        }

        /// <summary>
        /// transitionOffset is TransitionPosition squared. At a TransitionPosition of 0.5 it is
        /// 0.25, so the title slides up by 64 pixels while the join prompt would move down by 64.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            Vector2 titlePosition = new Vector2(viewportSize.X / 2f, viewportSize.Y * 0.12f);
            // The title text needs the top of the safe area, adjusted by the Lerp amount.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2f);
            if (ScreenState == ScreenState.TransitionOn)
                titlePosition.Y += transitionOffset * 256f;
            else
                titlePosition.Y += transitionOffset * 512f;

            // The title image is centred horizontally at 10.5% of the screen height, and
            // playerPosition is where it is drawn.
            Vector2 playerPosition = new Vector2((viewportSize.X - titleTexture.Width) / 2f, viewportSize.Y * 0.105f);
            Vector2 pressStartPosition = new Vector2((viewportSize.X - pressStartTexture.Width) / 2, viewportSize.Y * 0.38f);

            playerPosition.Y -= transitionOffset * 256f;
            pressStartPosition.Y += transitionOffset * 256f;

            Color color = Color.White;
            bloomComponent.Draw(gameTime);

            ScreenManager.SpriteBatch.Begin();

            // The board, the join prompts and the countdown appear only once the transition has
            // fully finished.
            if (TransitionPosition == 0)
            {
                board.Draw(ScreenManager.SpriteBatch, gameTime);

                if (WorldRules.gameStarted == false)
                {
                    for (int t = 0; t < WorldRules.MAX_PLAYERS; t++)
                    {
                        // Each prompt is placed using the board's per-slot score coordinates,
                        // which replace the position worked out above.
                        pressStartPosition.Y = board.ScoreY[t];
                        pressStartPosition.X = board.ScoreX[t];
                        if (WorldRules.activePlayer[t] == false)
                        {
                            ScreenManager.SpriteBatch.Draw(pressStartTexture, pressStartPosition, new Color(color.R, color.G, color.B, TransitionAlpha));
                        }

                        if (timerStarted == true && timerEnded == false)
                        {
                            Color clrPlayer = Color.Blue;
                            // The remaining time is TotalDuration minus CurrentDuration, rounded
                            // to a whole number. As PercentComplete goes from 0 to 1, red and blue
                            // rise from 0 to 255 while green falls from 255 to 0. At 0.5 all three
                            // channels are 127. Alpha is capped at 55 of 255, scaled by
                            // TransitionAlpha.
                            String strTime = "JOIN NOW " + Math.Round(timer.TotalDuration - timer.CurrentDuration, 0).ToString();
                            Font.DrawSFWrapped(ScreenManager.SpriteBatch, BBFont, viewport.Width, 390, viewport.Height / 2 - 50, strTime,
                                                    new Color((byte)(255 * timer.PercentComplete / 1),
                                                    (byte)(255 - (255 * timer.PercentComplete / 1)),
                                                    (byte)(255 * timer.PercentComplete / 1), (byte)(55 * TransitionAlpha / 255)), 0, 2.5f, 3f, 2, 10, true, true);
                        }
                    }

                }
            }

            // The title is drawn outside the TransitionPosition check, so it stays visible while
            // sliding during transitions.
            ScreenManager.SpriteBatch.Draw(titleTexture, playerPosition, new Color(color.R, color.G, color.B, TransitionAlpha));

            ScreenManager.SpriteBatch.End();



            // DrawHud opens its own SpriteBatch, so it must come after the End call above.
            DrawHud((float)gameTime.TotalGameTime.TotalSeconds);

            // The full viewport is saved so it can be restored once the 200 by 200 avatar
            // viewports are done. Otherwise, later drawing would be clipped to the last avatar's
            // box.
            Viewport vpFull;
            vpFull = viewport;
            viewport.Width = 200;
            viewport.Height = 200;

            for (int t = 0; t < WorldRules.MAX_PLAYERS; t++)
            {

                // Left-column slots, where HangmanX is below 500, shift 110 pixels left, and
                // right-column slots keep their X. Bottom-row slots, where HangmanY is above 300,
                // move up by 100, and top-row slots move up by 20. For example, slot 0 lands at
                // (10,132) and slot 3 at (1060,392).
                viewport.X = HangmanX[t];
                if (HangmanX[t] < 500)
                {
                    viewport.X = HangmanX[t] - 110;
                }
                else
                {
                    viewport.X = HangmanX[t];
                }
                viewport.Y = HangmanY[t];
                if (HangmanY[t] > 300)
                {
                    viewport.Y = HangmanY[t] - 100;
                }
                else
                {
                    viewport.Y = HangmanY[t] - 20;

                }

                ScreenManager.GraphicsDevice.Viewport = viewport;

                // Avatars are hidden for eliminated players and while a question or marking screen
                // is showing.
                if (WorldRules.alivePlayer[t] && WorldRules.activeQuestion == false && WorldRules.activeMarking == false)
                {
                    // Set the view such that we can always see the whole model, regardless of
                    // how large the viewport is. If the viewport is very wide, then we'll
                    // adjust the vertical vision of the camera to maintain a good view of
                    // the character. If the viewport is very narrow, then we'll adjust the
                    // horizontal vision of the camera to compinsate. If the viewport is just
                    // right, then it'll look like TurnaroundScreen.
                    WorldRules.avatarRenderer[t].View = Matrix.CreateLookAt(
                            new Vector3(0.0f, 1f, -2.0f), new Vector3(0.0f, 2.0f, 10.0f), new Vector3(0.0f, 1.0f, 0.0f));
                    // The projection takes its aspect ratio from the 200 by 200 viewport, which is
                    // 1, so the avatar is not stretched.
                    WorldRules.avatarRenderer[t].Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), viewport.AspectRatio, .01f, 40f);
                    WorldRules.avatarRenderer[t].Draw(WorldRules.avatarAnimation[t].BoneTransforms,
                                                  WorldRules.avatarAnimation[t].Expression);
                }
            }

            // Restoring the full viewport lets the fade below and any later drawing cover the
            // whole screen again.
            viewport = vpFull;
            ScreenManager.GraphicsDevice.Viewport = vpFull;

            if (ScreenState == ScreenState.TransitionOn && TransitionPosition > 0)
            {
                // As TransitionAlpha rises from 0 to 255 during the transition on, the black
                // overlay fades from fully opaque to clear.
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
            }    
        }

        private void DrawHud(float totalTime)
        {
            ScreenManager.SpriteBatch.Begin();

            if (WorldRules.debug == true)
            {
                // The debug overlay shows the per-frame player totals and the question count
                // computed in Update.
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 1050, 330, String.Format("{0:#####0}", "ALIVE  " + totalAlivePlayers), new Color((byte)255, (byte)255, (byte)255, (byte)(250)), -10, 5, 2, true, true);
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 1050, 350, String.Format("{0:#####0}", "ACTIVE " + totalActivePlayers), new Color((byte)255, (byte)255, (byte)255, (byte)(250)), -10, 5, 2, true, true);
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 1050, 370, String.Format("{0:#####0}", "READY  " + totalReadyPlayers), new Color((byte)255, (byte)255, (byte)255, (byte)(250)), -10, 5, 2, true, true);
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 1050, 390, String.Format("{0:#####0}", "TQns " + WorldRules.allQuestions.Count), new Color((byte)255, (byte)255, (byte)255, (byte)(250)), -10, 5, 2, true, true);

                int initial = 10;
                int width = 20;
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 50, initial, "Game Over : " + board.GameOver, Color.White, -10, 20, 3, true, false);
                initial += width;
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 50, initial, "StartingPlayer : " + board.startingPlayer, Color.White, -10, 20, 3, true, false);
                initial += width;
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 50, initial, "Timer Active : " + board.timer.IsActive, Color.White, -10, 20, 3, true, false);
                initial += width;
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 50, initial, "Change Player : " + board.changePlayer, Color.White, -10, 20, 3, true, false);
                initial += width;
                Font.Draw(ScreenManager.SpriteBatch, FontStyle.Font01, 50, initial, "Game Active : " + WorldRules.gameActive, Color.White, -10, 20, 3, true, false);
                initial += width;
            }
            ScreenManager.SpriteBatch.End();
        }

        #endregion

        #region dispose methods

        //Destructor

        ~LocalGameplayScreenMUM()
        {
            // The finalizer path passes false, and Dispose(false) releases nothing in this class,
            // since both components are disposed only when disposing is true.
            Dispose(false);
        }

        /// <summary>
        /// Controls the game components' disposal.
        /// </summary>

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Controls the game components' disposal.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Each component is disposed once and then set to null under the lock, so calling
            // Dispose again does nothing.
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
            }
        }
        #endregion

        #region Fields

        const int LeftEdge = 240;
        const int TopEdge = 170;

        GameBoard board;

        Texture2D titleTexture;
        Texture2D pressStartTexture;
        Texture2D pressYTexture;

        SpriteFont BBLrgFont;
        SpriteFont BBFont;

        /// <summary>
        /// Set once the round has ended or the screen has been asked to close. After that, Update
        /// skips the round-end check and all board, question and marking handling.
        /// </summary>
        bool gameOver;
        bool timerStarted;
        bool timerEnded;

        /// <summary>
        /// Drives the join countdown. It starts on the first join, and its remaining time and
        /// progress are drawn in Draw.
        /// </summary>
        Timer timer = new Timer();

        RumbleWorld world;

        int totalAlivePlayers;
        int totalActivePlayers;
        int totalReadyPlayers;

        Ship localShip;

        Vector2 winnerStringPosition;
        string winnerString = string.Empty;

        /// <summary>
        /// These per-slot arrays hold four entries, indexed by player slot: slots 0 and 2 sit in
        /// the left column, 1 and 3 in the right, with the top row first. Draw indexes HangmanX and
        /// HangmanY for every slot up to MAX_PLAYERS, so MAX_PLAYERS must not exceed 4.
        /// </summary>
        private int[] ScoreZoneX = new int[4] { 115, 925, 115, 925 };
        public int[] ScoreX = new int[4] { 145, 935, 145, 935 };
        private int[] HangmanX = new int[4] { 120, 1060, 120, 1060 };
        private int[] IconX = new int[4] { 158, 1063, 158, 1063 };


        private int[] ScoreZoneY = new int[4] { 95, 95, 406, 406 };
        public int[] ScoreY = new int[4] { 85, 85, 576, 576 };
        private int[] HangmanY = new int[4] { 152, 152, 492, 492 };

        /// <summary>
        /// The sound cue played when each slot joins. It is indexed by slot in the same way as the
        /// position arrays.
        /// </summary>
        string[] playerNameCue = new string[4] { "MUM_Player1", "MUM_Player2", "MUM_Player3", "MUM_Player4" };

        BloomComponent bloomComponent;
        Starfield starfield;
        #endregion
    }
}
