/*
 * Ends a round of the party quiz, works out who won it and, after the last round, who won the
 * whole match, then shows both over a faded background with grades, scores and avatars. The
 * constructor does all the scoring once: it adds round scores into the running totals, builds the
 * winner or draw messages, and copies them into WorldRules. It also picks the menu entries and
 * music for the final or a middle round. Draw then lays everything out from the viewport size. The
 * menu handlers either reset the shared WorldRules state for a new match, raise a flag for the
 * next round, or return to the main menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// The game over screen sits over the black background, and displays
    /// who won or lost
    /// </summary>
    class GameOverScreen : MenuScreen
    {
        // The title texture to use
        private Texture2D titleTexture;
        // The messages to display
        private string message;
        /// <summary>
        /// Match result text, built only when no rounds remain; Draw shows it only in that case
        /// too.
        /// </summary>
        private string message2;
        // Colors to use
        private Color msgColor;
        private Color msgColor2;

        /// <summary>
        /// Reused first for the round winners and then for the match winners, so it holds the match
        /// count after a final round.
        /// </summary>
        private int winnerCount;
        private int winningScore;
        private int playerCount;
        private GameTime gameTime;

        private bool highScoreEntered = false;


        /// <summary>
        /// Set only when the match has a single winner.
        /// </summary>
        private string winnerName = "";
        private int winnerMarks = -1;
        private int totalQuestions = -1;
        private int winnerIndex = -1;

        /// <summary>
        /// Constructs a new GameOverScreen object and determines who won
        /// </summary>
        /// <param name="gameTime"></param>
        public GameOverScreen(GameTime gameTime)
            : base()
        {
            this.gameTime = gameTime;
            // The winning score starts at zero and only active players can raise it. With scores
            // 3, 5, 5, 0 and players 1 to 3 active, it ends at 5; if every active player scored 0,
            // it stays 0.
            winningScore = 0;
            //Determine who won this round
            if (WorldRules.playerScore[0] > winningScore)
            {
                if (WorldRules.activePlayer[0])
                {
                    winningScore = WorldRules.playerScore[0];
                }
            }
            if (WorldRules.playerScore[1] > winningScore)
            {
                if (WorldRules.activePlayer[1])
                {
                    winningScore = WorldRules.playerScore[1];
                }
            }
            if (WorldRules.playerScore[2] > winningScore)
            {
                if (WorldRules.activePlayer[2])
                {
                    winningScore = WorldRules.playerScore[2];
                }
            }
            if (WorldRules.playerScore[3] > winningScore)
            {
                if (WorldRules.activePlayer[3])
                {
                    winningScore = WorldRules.playerScore[3];
                }
            }

            // The message is built up in the loop below, one player number per winner.
            message = "";
            winnerIndex = -1;
            winnerCount = 0;
            // The cue is kept in WorldRules so that each menu handler can stop it before leaving.
            WorldRules.gameOverMusic = AudioManager.GetCue("EndTheme01");
            WorldRules.gameOverMusic.Play();
            //Determine who won the round based on the score. if there
            //is a draw, set message accordingly
            for (int x = 0; x < WorldRules.MAX_PLAYERS; x++)
            {
                // Update the totals for runnning scores
                WorldRules.playerTotalScore[x] += WorldRules.playerScore[x];
                // Determine who won the round
                if (winningScore == WorldRules.playerScore[x])
                {
                    // Every active player who equals the top score counts as a winner. Inactive
                    // players are skipped even if their score matches.
                    if (WorldRules.activePlayer[x])
                    {    
                        // store player index.
                        winnerIndex = x;
                        // For winners at indexes 1 and 2 the text becomes "2 " and then "2 and 3
                        // ". Player numbers are the index plus one.
                        winnerCount += 1;
                        if (winnerCount > 1)
                        {
                            message += "and ";
                        }
                        message += (winnerIndex + 1) + " ";
                    }
                }
            }
            // With two or more winners the result is a draw, shown in white. Otherwise the
            // message is coloured by the single winner.
            if (winnerCount > 1)
            {
                msgColor = Color.White;
                message = "Players: " + message + "DRAW!";
            }
            else
            {
                message = "Player: " + message + "won the Game!";
                // Guards the colour lookup, since winnerIndex stays -1 when no player is active.
                if (winnerIndex > -1)
                {
                    msgColor = WorldRules.colorOfPlayer[winnerIndex];
                }
            }
            // Counts active players, so a lone player gets no "won the Game" text.
            playerCount = 0;
            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                if (WorldRules.activePlayer[i])
                {
                    playerCount += 1;
                }
            }
            // Shares the round result with other screens through WorldRules. It is cleared for a
            // single player.
            if (playerCount > 1)
            {
                WorldRules.gameWonMessage = message;
                WorldRules.gameWonMessageColor = msgColor;
            }
            else
            {
                WorldRules.gameWonMessage = "";
            }
            // When no rounds remain, the same top-score and tie steps are repeated on the running
            // totals, which by now include this round.
            if (WorldRules.remainingRounds == 0)
            {
                winningScore = 0;
                //Determine who won this round
                if (WorldRules.playerTotalScore[0] > winningScore)
                {
                    if (WorldRules.activePlayer[0])
                    {
                        winningScore = WorldRules.playerTotalScore[0];
                    }
                }
                if (WorldRules.playerTotalScore[1] > winningScore)
                {
                    if (WorldRules.activePlayer[1])
                    {
                        winningScore = WorldRules.playerTotalScore[1];
                    }
                }
                if (WorldRules.playerTotalScore[2] > winningScore)
                {
                    if (WorldRules.activePlayer[2])
                    {
                        winningScore = WorldRules.playerTotalScore[2];
                    }
                }
                if (WorldRules.playerTotalScore[3] > winningScore)
                {
                    if (WorldRules.activePlayer[3])
                    {
                        winningScore = WorldRules.playerTotalScore[3];
                    }
                }

                // The match message gets its own colour, defaulting to white, so the round result
                // keeps its colour.
                message2 = "";
                winnerIndex = -1;
                winnerCount = 0;
                msgColor2 = Color.White;
                //Determine who won the round based on the score. if there
                //is a draw, set message accordingly
                for (int x = 0; x < WorldRules.MAX_PLAYERS; x++)
                {
                    if (winningScore == WorldRules.playerTotalScore[x])
                    {
                        if (WorldRules.activePlayer[x])
                        {
                            winnerIndex = x;
                            winnerCount += 1;
                            if (winnerCount > 1)
                            {
                                message2 += "and ";
                            }
                            message2 += (winnerIndex +1) + " ";
                        }
                    }
                }
                // A tied match gets no winner details. Otherwise the single winner's marks, the
                // question count and a display name are recorded.
                if (winnerCount > 1)
                {
                    message2 = "Players: " + message2 + "DRAW THE MATCH!";
                }
                else
                {

                    message2 = "Player: " + message2 + "Won the Match!";
                    if (winnerIndex > -1)
                    {
                        msgColor2 = WorldRules.colorOfPlayer[winnerIndex];
                    }
                    // This is the last index found by the loop, so with one winner it is that
                    // winner.
                    winnerMarks = WorldRules.playerTotalMarks[winnerIndex];
                    totalQuestions = WorldRules.questionNumber;
                    // Uses the signed-in profile's gamertag at that controller slot when there is
                    // one. Otherwise it falls back to "Player N".
                    if (SignedInGamer.SignedInGamers[(PlayerIndex)winnerIndex] != null)
                    {
                        winnerName = SignedInGamer.SignedInGamers[(PlayerIndex)winnerIndex].Gamertag;
                    }
                    else
                    {
                        winnerName = "Player " + (winnerIndex + 1).ToString();
                    }

                }
                // A solo match shows a fixed remark instead of a winner line.
                if (playerCount > 1)
                {
                    WorldRules.matchWonMessage = message2;
                    WorldRules.matchWonMessageColor = msgColor2;
                }
                else
                {
                    WorldRules.matchWonMessage = "Keep working on that memory!";
                }
            }
            else
            {
                // Between rounds this second cue plays alongside the one started above.
                AudioManager.PlayCue("EndTheme03");
            }


            // Flush the menu items
            MenuEntries.Clear();

            // Entry 0 changes with the rounds left, and OnSelectEntry checks the same condition to
            // pick its action.
            if (WorldRules.remainingRounds == 0)
            {
                MenuEntries.Add("Play Again");
            }
            else
            {
                MenuEntries.Add("Play Next Round");
            }
            MenuEntries.Add("Quit");

            // One-second fades in and out. The title slide and all colour alphas in Draw follow
            // this transition.
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(1.0);

            // Marks this screen as a popup over the screen below.
            IsPopup = true;
        }
        /// <summary>
        /// Loads the title texture based on who won
        /// </summary> 
        public override void LoadContent()
        {
            // Shows the game-over header after the last round and the round-over header otherwise.
            if (WorldRules.remainingRounds == 0)
            {
                titleTexture = ScreenManager.Game.Content.Load<Texture2D>(
                    "Textures/Headers/game_over_title");
            }
            else
            {
                titleTexture = ScreenManager.Game.Content.Load<Texture2D>(
                    "Textures/Headers/round_over_title");
            }
            base.LoadContent();
        }
        /// <summary>
        /// Event handler for when a menu entry is selected.
        /// </summary>
        protected override void OnSelectEntry(int entryIndex)
        {
            // Index 0 is Play Again or Play Next Round and index 1 is Quit, matching the order
            // added in the constructor.
            switch (entryIndex)
            {
                case 0:
                    if (WorldRules.remainingRounds == 0)
                    {
                        PlayLocal();
                    }
                    else
                    {
                        PlayNextRound();
                    }
                    break;
                case 1:
                    OnCancel();
                    break;
            }
        }

        /// <summary>
        /// Event handler for when the Play Again menu entry is selected.
        /// </summary>
        protected void PlayLocal()
        {
            // Reopens the lobby so players join again. The loop below also marks every player
            // inactive.
            WorldRules.gameStarted = false;
            WorldRules.allowNewPlayers = true;
            if (WorldRules.gameOverMusic.IsPlaying)
            {
                WorldRules.gameOverMusic.Stop(AudioStopOptions.Immediate);
            }
            // The screen is removed at once rather than faded out. A fresh gameplay screen is
            // pushed with the full round count restored.
            ScreenManager.RemoveScreen(this);
            WorldRules.remainingRounds = WorldRules.rounds;
            ScreenManager.AddScreen(new LocalGameplayScreen());
            WorldRules.questionNumber = 0;
            //Reset scores
            for (int x = 0; x < WorldRules.MAX_PLAYERS; x++)
            {
                // Resets every slot, used or not: lives back to 9, all scores and marks to zero,
                // everyone alive and not ready.
                WorldRules.hangmanLife[x] = 9;
                WorldRules.playerScore[x] = 0;
                WorldRules.playerTotalMarks[x] = 0;
                WorldRules.playerTotalScore[x] = 0;
                WorldRules.activePlayer[x] = false;
                WorldRules.alivePlayer[x] = true;
                WorldRules.readyPlayer[x] = false;
            }
        }
        /// <summary>
        /// Event handler for when the next round menu entry is selected.
        /// </summary>
        protected void PlayNextRound()
        {
            //exit this screen and start a new round.
            WorldRules.getNewRound = true;
            // Starts no screen itself. It only raises getNewRound and fades out, so the next round
            // depends on whatever reads that flag.
            WorldRules.gameStarted = false;
            if (WorldRules.gameOverMusic.IsPlaying)
            {
                WorldRules.gameOverMusic.Stop(AudioStopOptions.Immediate);
            }
            // Scores are not reset here, so totals carry over into the next round.
            ExitScreen();
        }
        /// <summary>
        /// Event handler for when the Quit game menu entry is selected.
        /// </summary>
        private void LoadMainMenuScreen()
        {
            // Same music stop as the other exits, then a fade out while the main menu is pushed.
            if (WorldRules.gameOverMusic.IsPlaying)
            {
                WorldRules.gameOverMusic.Stop(AudioStopOptions.Immediate);
            }
            ExitScreen();
            ScreenManager.AddScreen(new MainMenuScreenMUM());

        }
        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected override void OnCancel()
        {
            LoadMainMenuScreen();
        }
        /// <summary>
        /// Updates the menu.
        /// </summary> 
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                      bool coveredByOtherScreen)
        {
            // Sets the menu offset every frame so the menu sits below the score rows.
            menuYOffset = 260;
            for (int x = 0; x < WorldRules.MAX_PLAYERS; x++)
            {
                // Only avatars whose renderer has finished loading are animated, which keeps their
                // poses moving while this screen is shown.
                if (WorldRules.avatarRenderer[x].IsLoaded)
                {
                    WorldRules.avatarAnimation[x].Update(gameTime.ElapsedGameTime, true);
                }
            }
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }
        /// <summary>
        /// Draws the gameover screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Fade the popup alpha during transitions
            ScreenManager.FadeBackBufferToBlack(
                this.TransitionAlpha * 2 / 3);

            // Calculate the width and height of the popup
            Viewport vp = ScreenManager.GraphicsDevice.Viewport;
            // Halving the viewport size gives the centre.
            Vector2 viewportSize = new Vector2(vp.Width, vp.Height);

            // Determine the location of the title texture
            Vector2 titlePosition = new Vector2(
                (viewportSize.X - titleTexture.Width) / 2,
                (viewportSize.Y) * 0.07f);

            // Slides the title up during transitions by the square of TransitionPosition. At 720
            // high the title rests at Y 50.4; at halfway it moves up by 0.25 × 50.4 = 12.6 to
            // 37.8.
            titlePosition.Y -= (float)Math.Pow(TransitionPosition, 2) * titlePosition.Y;

            // Inititalize an assortment of useful variables
            Color color = Color.White;
            double time = gameTime.TotalGameTime.TotalSeconds;
            // Scale factor wobbling between 0.485 and 0.515, eight radians per second of game
            // time, used to make the text breathe.
            float pulsate = 0.5f + 0.015f * (float)Math.Cos(time * 8);
            Vector2 messageSize = ScreenManager.Font.MeasureString(message);
            Vector2 messageOrigin = new Vector2(messageSize.X / 2.0f * pulsate, messageSize.Y);
            // The rows are anchored to 60% of the viewport height. At 720 high that is 432, so
            // grades sit at 242, round scores at 342, totals at 382, the match line at 492, and
            // avatars start at 42.
            Vector2 messagePosition = new Vector2(vp.Width / 2.0f - messageOrigin.X, vp.Height * 0.6f);

            // Only the vertical half-height is kept, and neither origin value is used further
            // below.
            messageOrigin.X = 0f;
            messageOrigin.Y /= 2.0f;

            // Begin.
            ScreenManager.SpriteBatch.Begin();
            // draw game over text
            ScreenManager.SpriteBatch.Draw(titleTexture, titlePosition,new Color(color.R, color.G, color.B, TransitionAlpha));
            // Draw message
            Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.RoundsFont, (int)(viewportSize.X / 2f), (int)(messagePosition.Y), message.ToUpper(), new Color(msgColor.R, msgColor.G, msgColor.B, TransitionAlpha), -30, pulsate, 5, 2, false, true, 1);
            // The match result line shows only after the final round, 60 pixels under the round
            // result and slightly larger.
            if (WorldRules.remainingRounds == 0)
            {
                Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.RoundsFont, (int)(viewportSize.X / 2f), (int)messagePosition.Y + 60, message2.ToUpper(), new Color(msgColor2.R, msgColor2.G, msgColor2.B, TransitionAlpha), -30, pulsate * 1.2f, 5, 2, false, true, 1);

            }
            //Draw fullgame purchase details if in trial
            if (Guide.IsTrialMode)
            {
                // The trial notice uses fixed coordinates for a 1280 by 720 layout, centred at X
                // 640, through the uncorrected draw.
                Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Letterset, 640, 50, "Trial".ToUpper(), new Color(color.R, color.G, color.B, TransitionAlpha), 0, pulsate * 2, 5, 5, false, true, 1);
                Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Letterset, 640, 180, "Full Game Has Many More Questions".ToUpper(), new Color(color.R, color.G, color.B, TransitionAlpha), 0, pulsate * 0.7f, 2, 20, false, true, 1);
                Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Letterset, 640, 620, "A purchase screen will appear".ToUpper(), new Color(color.R, color.G, color.B, TransitionAlpha), 0, 0.3f, 2, 2, false, true, 1);
                Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Letterset, 640, 650, "at the end of the trial".ToUpper(), new Color(color.R, color.G, color.B, TransitionAlpha), 0, 0.3f, 2, 2, false, true, 1);
            }

            // Draw score for this round
            Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.Font01, (int)(viewportSize.X * 1 / 7), (int)(messagePosition.Y - 90), "This Round:".ToUpper(), new Color(color.R, color.G, color.B, TransitionAlpha), -30, pulsate * 2, 5, 2, false, false, 1);
            // Draw final scores
            Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.Font01, (int)(viewportSize.X * 1 / 7), (int)(messagePosition.Y - 50), "Totals:".ToUpper(), new Color(color.R, color.G, color.B, TransitionAlpha), -30, pulsate * 2.5f, 5, 2, false, false, 1);

            // Draw scores of each player
            int[] av_x = new int[4];
            for (int x = 0; x < WorldRules.MAX_PLAYERS; x++)
            {
                if (WorldRules.activePlayer[x])
                {
                    // Column positions step by a seventh of the width, starting at the second
                    // seventh for player 1. At 1280 wide, a seventh truncates to 182, giving 364,
                    // 546, 728 and 910. Inactive slots keep 0.
                    av_x[x] = (int)(viewportSize.X * 1 / 7) * (x + 2);
                    // Draw players grade
                    Color playerColor = WorldRules.colorOfPlayer[x];
                    Color tmpColor = Color.White;
                    // Grades are always drawn in white, while the scores below use each player's
                    // colour.
                    Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.grade_Tiles, av_x[x], (int)(messagePosition.Y - 190), WorldRules.playerGrade[x].ToString(), new Color(tmpColor.R, tmpColor.G, tmpColor.B, TransitionAlpha), -30, pulsate * 2, 5, 2, false, false, 1);
                    Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.Font01, av_x[x], (int)(messagePosition.Y - 90), "" + WorldRules.playerScore[x], new Color(playerColor.R, playerColor.G, playerColor.B, TransitionAlpha), -30, pulsate * 2, 5, 2, false, false, 1);
                    //Draw total score
                    Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.Font01, av_x[x], (int)(messagePosition.Y - 50), "" + WorldRules.playerTotalScore[x], new Color(playerColor.R, playerColor.G, playerColor.B, TransitionAlpha), -30, pulsate * 2.5f, 5, 2, false, false, 1);
                }
             }
            // The batch is ended before the menu draws, since the menu's Draw is given only the
            // game time and the avatars use the device directly.
            ScreenManager.SpriteBatch.End();
            // draw the menu
            base.Draw(gameTime);
            // Draw Avatars.
            Viewport tmp = vp;
            // Each avatar is rendered into its own 400 by 400 viewport, shifted left by 110 so
            // that it lines up over the player's score column.
            vp.Width = 400;
            vp.Height = 400;
            for (int x = 0; x < WorldRules.MAX_PLAYERS; x++)
            {
                vp.X = av_x[x] - 110;
                vp.Y = (int)(messagePosition.Y - 390);
                // Avatars appear only after the final round, and only for active players.
                if (WorldRules.activePlayer[x] && WorldRules.remainingRounds == 0)
                {
                    ScreenManager.GraphicsDevice.Viewport = vp;
                    WorldRules.avatarRenderer[x].View =
                        Matrix.CreateLookAt(
                        new Vector3(0, 1, -3),
                        new Vector3(0f, 1, 0),
                        new Vector3(0, 1, 0));
                    
                    // The projection uses the small viewport's aspect ratio, which is 1 here, so
                    // avatars are not stretched.
                    WorldRules.avatarRenderer[x].Projection =
                                Matrix.CreatePerspectiveFieldOfView(
                                    MathHelper.PiOver4, vp.AspectRatio, 0.01f, 40f);

                    WorldRules.avatarRenderer[x].Draw(WorldRules.avatarAnimation[x].BoneTransforms,
                        WorldRules.avatarAnimation[x].Expression);
                }
            }
            // Restores the full-screen viewport so later drawing is not confined to the last
            // avatar box.
            vp = tmp;
            ScreenManager.GraphicsDevice.Viewport = tmp;
        }
    }
}
