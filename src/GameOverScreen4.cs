/*
 * Runs the between-round results popup in three timed phases. The constructor scores the round and
 * starts three timers, and HandleInput advances them one after another (4, then 2, then 6), swaps
 * the header and recomputes grades. Draw reads the resulting phase flags to grow score columns,
 * raise avatars above them and fire one cheer or groan per player for the round and again for the
 * totals. Round and total scores, grades,
 * avatar animations and renderers all live in static WorldRules arrays shared with the gameplay
 * and menu screens. Once the last phase ends, a Y or X press from any controller leads to Play or
 * LoadMainMenuScreen, which reset that shared state or hand off to another screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace BrareTro
{
    public class GameOverScreen4 : GameScreen
    {
        /// <summary>
        /// Three phases run back to back: timer grows the round-score columns, timer1 holds them
        /// before totals, and timer2 grows the total-score columns. All start in the constructor,
        /// but each only advances once the one before it has finished.
        /// </summary>
        Timer timer = new Timer();
        Timer timer1 = new Timer();
        Timer timer2 = new Timer();

        const string usageText = 
            " $n $n A button = Okay $n $n B button = Cancel";
        string qID;
        QuestionType qType;
        SpriteFont smallFont;
        SpriteFont BBFont;
        SpriteFont BBLrgFont;
        Texture2D blankTexture;
        Texture2D columnTexture;
        Texture2D columnTopTexture;
        Texture2D titleTexture0;
        Texture2D questionBoxTexture;
        Texture2D resourceTexture;
        Texture2D currentTitleTexture;
        Texture2D titleTexture1;
        Texture2D titleTexture2;

        GameTime gameTime;
        /// <summary>
        /// Set on each input pass from the timers; Draw and HandleInput branch on them, and
        /// time2Over opens the Play/Quit prompt and high-score entry.
        /// </summary>
        bool timeOver;
        bool time1Over;
        bool time2Over;
        bool testHS;
        /// <summary>
        /// Event raised when the user accepts the message box.
        /// </summary>
        public event EventHandler<EventArgs> Accepted;

        /// <summary>
        /// Event raised when the user cancels the message box.
        /// </summary>
        public event EventHandler<EventArgs> Cancelled;
        /// <summary>
        /// The first Y or X press wins; later presses are ignored because playerResponded stays
        /// true for the life of the screen.
        /// </summary>
        bool playerResponded;
        string playerResponse;
        /// <summary>
        /// Filled in by Draw's sprite pass and read again later in the same Draw to place each
        /// avatar's viewport on top of its column, so those two passes must stay in that order.
        /// </summary>
        int[] columnHeight = new int[4];
        string winnerName;

        /// <summary>
        /// Recomputed on every Draw as the best round score and best running total over all four
        /// slots; winnerName and winnerMarks come from the total leader once the pause ends.
        /// </summary>
        int winningScore;
        int winningTotalScore;
        int winnerMarks;
        bool highScoreEntered;

        /// <summary>
        /// Static, so it is shared by every instance; the constructor clears it so each results
        /// screen plays at most one cue and sets one reaction per player for the round, and
        /// playerAudioFired2 one more for the totals.
        /// </summary>
        static bool[] playerAudioFired = new bool[4];
        static bool[] playerAudioFired2 = new bool[4];
        int soundEvent;
        int nextSoundTime;
        int RandomNumber;
        int playerShow;
        

        Vector2 resourcePosition;
        int columnBaseY;


        /// <summary>
        /// Must run exactly once per round: it folds playerScore into playerTotalScore, so building
        /// a second screen for the same round would count that round twice.
        /// </summary>
        public GameOverScreen4(GameTime gameTime)
        {
            this.gameTime = gameTime;
            soundEvent = 0;
            nextSoundTime = 1;
            playerShow = 0;
            
            this.IsPopup = true;
            playerResponded = false;

            Random rand = new Random();
            RandomNumber = rand.Next(0, 20);

            for (int i = 0; i < WorldRules.MAX_PLAYERS; ++i)
            {
                WorldRules.playerTotalScore[i] += WorldRules.playerScore[i];
            }

            timer.Start(4.0f);
            timer1.Start(2.0f);
            timer2.Start(6.0f);
            for (int i = 0; i < WorldRules.MAX_PLAYERS; ++i)
            {
                if (WorldRules.playerResponse[i] == WorldRules.lastCorrectAnswer)
                {
                    if (WorldRules.playerResponseTime[i] < 10.0f)
                    {
                        // A correct answer under 10 scores 100 plus 10 per unit left. An answer at
                        // 3.5 gives 100 + (int)(10 × 6.5) = 165, and one at 9.99 gives 100. A
                        // correct answer at 10 or later leaves the stored value unchanged.
                        WorldRules.playerQuestionScore[i] = 100 + (int)(10.0f * (10.0f - WorldRules.playerResponseTime[i]));
                    }
                }
                else
                {
                    WorldRules.playerQuestionScore[i] = 0;
                }
                playerAudioFired[i] = false;
                playerAudioFired2[i] = false;

                // Every avatar starts on a sad preset picked from the random offset plus its slot;
                // Draw switches round leaders to a happy one on its first pass.
                WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allSadPresets[(RandomNumber + i) % WorldRules.allHappyPresets.Length]);
            }
            TransitionOnTime = TimeSpan.FromSeconds(1.45);
            TransitionOffTime = TimeSpan.FromSeconds(0.75);
        }

        /// <summary>
        /// Greedy word wrap: each word is tried on the current line, and when the measured text
        /// would exceed Width the line is flushed with a newline first. The test uses the length of
        /// the measured size vector, so the line height adds a little to what is compared with
        /// Width.
        /// </summary>
        private string parseText(string text, SpriteFont font, Int32 Width)
        {
            String result = string.Empty;
            String working = string.Empty;

            string[] words = text.Split(' ');

            foreach (string word in words)
            {
                if ((font.MeasureString(working + word)).Length()
                    > Width)
                {
                    result += working + '\n';
                    working = string.Empty;
                }
                // Every word, including the last, keeps a trailing space.
                working += word + ' ';
            }

            return result + working;
        }

        public override void LoadContent()
        {
            smallFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MessageBox");
            BBFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont2");
            BBLrgFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont");
            blankTexture = ScreenManager.Content.Load<Texture2D>("Textures/blank");
            columnTexture = ScreenManager.Content.Load<Texture2D>("Textures/columnTexture");
            columnTopTexture = ScreenManager.Content.Load<Texture2D>("Textures/columnTop");
            titleTexture2 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/final_result");
            titleTexture1 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/current_standings");
            titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/round_scores");

            // Switches the shared background screen to its results backdrop while this popup is
            // shown.
            BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.results;
            // Draw starts on the round-scores header; HandleInput switches it once the pause phase
            // ends.
            currentTitleTexture = titleTexture0;

            base.LoadContent();
        }

        #region Handle Input

        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Any of the four controllers may answer, but only in the last phase; the flag makes
            // the first press final.
            for (int i = 0; i < WorldRules.MAX_PLAYERS; ++i)
            {
                if (input.IsNewButtonPress(Buttons.Y, (PlayerIndex)i) && 
                    !playerResponded && time2Over)
                {
                    playerResponse = "Play";
                    playerResponded = true;
                }
                if (input.IsNewButtonPress(Buttons.X, (PlayerIndex)i) &&
                    !playerResponded && time2Over)
                {
                    playerResponse = "Quit";
                    playerResponded = true;
                }
            }

            // The phases chain. timer ticks until it goes inactive, then timer1, then timer2, each
            // only while the previous one has finished, all driven by the gameTime stored by the
            // constructor.
            if (timer.IsActive)
            {
                timeOver = false;
                timer.Update(gameTime);
            }
            else
            {
                timeOver = true;
                // After the pause, the last round shows the final-result header and any other
                // round shows current standings.
                if (WorldRules.remainingRounds == 0 && time1Over)
                {
                    currentTitleTexture = titleTexture2;
                }
                else
                    if (time1Over)
                    {
                        currentTitleTexture = titleTexture1;
                    }
                // After the first phase, grades are recomputed from total marks and question count
                // on every pass, except in playMUM mode, where they are left as they are.
                for (int i = 0; i < WorldRules.MAX_PLAYERS; ++i)
                {
                    if (!WorldRules.playMUM)
                    {
                        WorldRules.playerGrade[i] = WorldRules.GetGrade(WorldRules.playerTotalMarks[i], WorldRules.questionNumber);
                    }
                }
            }
            if (timeOver)
            {
                if (timer1.IsActive)
                {
                    time1Over = false;
                    timer1.Update(gameTime);
                }
                else
                {
                    time1Over = true;
                }
            }
            if (time1Over)
            {
                if (timer2.IsActive)
                {
                    time2Over = false;
                    timer2.Update(gameTime);
                }
                else
                {
                    time2Over = true;
                    for (int i = 0; i < WorldRules.MAX_PLAYERS; ++i)
                    {
                        if (!WorldRules.playMUM)
                        {
                            WorldRules.playerGrade[i] = WorldRules.GetGrade(WorldRules.playerTotalMarks[i], WorldRules.questionNumber);
                        }
                    }
                }
                // From here Accepted is raised on every input pass for as long as the screen stays
                // up, not just once.
                if (time2Over)
                {
                    if (Accepted != null)
                        Accepted(this, EventArgs.Empty);
                }
            }

            // A null response matches no case, so nothing happens until a button is pressed; each
            // handler removes or exits this screen.
            switch (playerResponse)
            {
                case "Play": Play(); break;
                case "Quit": LoadMainMenuScreen(); break;
            }
        }

        /// <summary>
        /// Starts a fresh match. It stops the results music, replaces this screen with a new
        /// LocalGameplayScreen, and resets the rounds, the question count and every per-player
        /// score, life and status flag.
        /// </summary>
        protected void PlayLocal()
        {
            WorldRules.gameStarted = false;
            WorldRules.allowNewPlayers = true;
            if (WorldRules.gameOverMusic.IsPlaying)
            {
                WorldRules.gameOverMusic.Stop(AudioStopOptions.Immediate);
            }
            ScreenManager.RemoveScreen(this);
            WorldRules.remainingRounds = WorldRules.rounds;
            ScreenManager.AddScreen(new LocalGameplayScreen());
            WorldRules.questionNumber = 0;
            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                WorldRules.hangmanLife[i] = 9;
                WorldRules.playerScore[i] = 0;
                WorldRules.playerTotalMarks[i] = 0;
                WorldRules.playerTotalScore[i] = 0;
                // All slots become inactive and not ready, so players must join again.
                WorldRules.activePlayer[i] = false;
                WorldRules.alivePlayer[i] = true;
                WorldRules.readyPlayer[i] = false;
            }
        }

        /// <summary>
        /// Sets getNewRound and exits only this popup, so running totals carry into the next round.
        /// </summary>
        protected void PlayNextRound()
        {
            WorldRules.getNewRound = true;
            WorldRules.gameStarted = false;
            if (WorldRules.gameOverMusic.IsPlaying)
            {
                WorldRules.gameOverMusic.Stop(AudioStopOptions.Immediate);
            }
            this.ExitScreen();
        }

        /// <summary>
        /// Puts every avatar back on an idle preset, then starts a new match after the last round
        /// or moves on to the next round otherwise.
        /// </summary>
        protected void Play()
        {
            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allIdlePresets[(RandomNumber + i) % WorldRules.allIdlePresets.Length]);
            }
            if (WorldRules.remainingRounds == 0)
            {
                PlayLocal();
            }
            else
            {
                PlayNextRound();
            }
        }

        /// <summary>
        /// Quitting mid-match also sets killGameplayScreen before the main menu is pushed; after
        /// the last round that flag is left alone.
        /// </summary>
        void LoadMainMenuScreen()
        {
            if (WorldRules.gameOverMusic.IsPlaying)
            {
                WorldRules.gameOverMusic.Stop(AudioStopOptions.Immediate);
            }
            if (WorldRules.remainingRounds != 0)
                WorldRules.killGameplayScreen = true;
            ScreenManager.RemoveScreen(this);
            ScreenManager.AddScreen(new MainMenuScreenMUM());
        }

        #endregion

        #region Draw


        /// <summary>
        /// Draws the message box.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 9 / 10);
            
            string[] playerName = new string[] { "", "", "", "" };

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Color tintColor = new Color(255, 255, 255, (int)TransitionAlpha);
            Color screenColor = Color.Red;
            Color titleColor = Color.LightGreen;
            Color textColor = Color.Gray;
            textColor.R = 255;
            Color offTextColor = Color.LightBlue;
            Color overTextColor = Color.Yellow;
            Color primaryTextColor = Color.White;
            screenColor.A = TransitionAlpha;

            if (!highScoreEntered && testHS && WorldRules.remainingRounds == 0 && time2Over)
            {
                highScoreEntered = true;
                ScreenManager.AddScreen(new HighScoreScreen3("What", 4, 13, WorldRules.highScores.Score[7] + 1));
                testHS = false;
            }
            // Opens high-score entry at most once, in the prompt phase of the last round outside
            // revise mode, when the best total at least reaches the stored score at index 7.
            if (winningTotalScore >= WorldRules.highScores.Score[7]
                && WorldRules.remainingRounds == 0 && !highScoreEntered
                && !WorldRules.reviseMode && time2Over)
            {
                highScoreEntered = true;

                ScreenManager.AddScreen(new HighScoreScreen3(winnerName, winnerMarks, WorldRules.questionNumber, winningTotalScore));
            }

            // Most fixed offsets below are measured from this base point.
            Vector2 myColumnBase = new Vector2(240, 160);

            Vector2 titlePosition = new Vector2(
                (viewportSize.X - currentTitleTexture.Width)/2, viewportSize.Y * 0.05f);
            resourcePosition = new Vector2(myColumnBase.X + 40, myColumnBase.Y + 220);
            Vector2 avatarsPosition0 = new Vector2(myColumnBase.X + 100, myColumnBase.Y + 225);
            Vector2 avatarsPosition1 = new Vector2(myColumnBase.X + 100, myColumnBase.Y + 290);
            Vector2 avatarsPosition2 = new Vector2(myColumnBase.X + 100, myColumnBase.Y + 355);
            Vector2 avatarsPosition3 = new Vector2(myColumnBase.X + 100, myColumnBase.Y + 420);

            Vector2 playerLocalPosition = new Vector2(myColumnBase.X + 100, myColumnBase.Y + 225);
            Vector2 playerInvitedPosition = new Vector2(myColumnBase.X + 100, myColumnBase.Y + 355);

            // Squaring the transition position eases the slide: at 0.5 the title sits 0.25 × 256 =
            // 64 pixels above its resting spot, and at 1 it is 256 pixels up.
            var transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            resourcePosition.Y += transitionOffset * 256;
            titlePosition.Y -= transitionOffset * 256;

            Rectangle screenBackground = new Rectangle((int)myColumnBase.X, (int)myColumnBase.Y, 800, 500);
            Rectangle iconRectangle = new Rectangle(300, 250, 650, 150);
            int borderWidth = 5;
            Rectangle background = new Rectangle(
                screenBackground.X - borderWidth,
                screenBackground.Y - borderWidth,
                screenBackground.Width + 2 * borderWidth,
                screenBackground.Height + 2 * borderWidth);


            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(currentTitleTexture, titlePosition,
                new Color(primaryTextColor.R, primaryTextColor.G,
                    primaryTextColor.B, TransitionAlpha));

            Vector2 avatarsPosition = new Vector2(400, 680);

            // The Play/Quit prompt appears only once answers are accepted, in the last phase.
            if (time2Over)
            {
                Font.DrawSFScaled2(ScreenManager.SpriteBatch, SFName.BBFont,
                    viewport.Width / 2, 620, "Press:   " +
                    "Y to Play  or   " +
                    "X to Quit",
                    Color.Plum, 0, 1.5f, 1.5f, 1, 3, true, true, 1);
            }

            int[] columnX = new int[4];
            int[] columnLevel = new int[4];

            columnX[0] = (int)avatarsPosition0.X;

            columnX[1] = columnX[0] + 315;
            columnX[2] = columnX[0] + 430;
            columnX[3] = columnX[0] + 545;

            columnLevel[0] = (int)avatarsPosition0.Y;
            columnLevel[1] = (int)avatarsPosition1.Y;
            columnLevel[2] = (int)avatarsPosition2.Y;
            columnLevel[3] = (int)avatarsPosition3.Y;


            if (timer.CurrentDuration > nextSoundTime && playerShow < 4)
            {
                nextSoundTime++;
                playerShow++;
            }

            // Best round score and best running total across all four slots, inactive ones
            // included; they are the full-height marks for the columns.
            winningScore = Math.Max(Math.Max(WorldRules.playerScore[0],
                WorldRules.playerScore[1]),
                Math.Max(WorldRules.playerScore[2], WorldRules.playerScore[3]));
            winningTotalScore = Math.Max(Math.Max(WorldRules.playerTotalScore[0],
                WorldRules.playerTotalScore[1]),
                Math.Max(WorldRules.playerTotalScore[2], WorldRules.playerTotalScore[3]));

            // Keeps the column formulas from dividing by zero when nobody scored; every column
            // then stays at zero height.
            if (winningScore == 0)
            {
                winningScore = 1;
            }
            if (winningTotalScore == 0)
            {
                winningTotalScore = 1;
            }
            // Columns grow upward from y = 600; the bar drawn here is their shared baseline.
            columnBaseY = 600;
            ScreenManager.SpriteBatch.Draw(columnTopTexture,
                new Rectangle(200, columnBaseY, 910, 20),
                Color.White);
            for (int i = 0; i < WorldRules.MAX_PLAYERS; ++i)
            {
                // Signed-in players show their gamertag and others a Player N label, so the name
                // is never empty when it is scaled below.
                if (Gamer.SignedInGamers[(PlayerIndex)i] != null)
                {
                    playerName[i] = Gamer.SignedInGamers[(PlayerIndex)i].Gamertag;
                }
                else
                {
                    playerName[i] = "Player " + (i + 1).ToString();
                }

                // Until the pause ends, columns show this round's score; after it they show the
                // running total, with the leader reaching 300 pixels. A score of 150 against a
                // best of 300 at half progress gives 300 × 0.5 × 150 / 300 = 75 pixels.
                if (!time1Over)
                {
                    columnHeight[i] = (int)(300 * timer.PercentComplete *
                        WorldRules.playerScore[i] / winningScore);
                }
                else
                    columnHeight[i] = (int)(300 * timer2.PercentComplete *
                        WorldRules.playerTotalScore[i] / winningTotalScore);
                // Column i sits at x = 230 + 220 i and is 180 wide, its top rising above the
                // baseline by its height.
                Rectangle columnRect = new Rectangle(230 + 220 * i, columnBaseY - columnHeight[i],
                    180, columnHeight[i]);
                // Inactive slots get no column, name or grade, though their height is still
                // computed and used to place the avatar viewport.
                if (WorldRules.activePlayer[i])
                {
                    ScreenManager.SpriteBatch.Draw(columnTexture,
                        columnRect,
                        WorldRules.colorOfPlayer[i]);
                    Vector2 topPos = new Vector2(columnRect.X - 15, columnRect.Y - 25);
                    ScreenManager.SpriteBatch.Draw(columnTopTexture,
                        topPos,
                        WorldRules.colorOfPlayer[i]);
                    // Stretches or shrinks the name to about 190 pixels wide; a name measuring 95
                    // gives a scale of 2.
                    float adjustScale = 190f / BBFont.MeasureString(playerName[i]).X;
                    Font.DrawSFScaled2(ScreenManager.SpriteBatch, SFName.BBFont,
                        (int)topPos.X + 10, (int)topPos.Y + 5,
                        playerName[i], WorldRules.colorOfPlayer[i], 0,
                        adjustScale, .92f, 1, 1, false, true, 0);
                    
                    // The grade tile sits 100 pixels above the column cap, so it rises with the
                    // column.
                    Font.DrawScaled(ScreenManager.SpriteBatch,
                        FontStyle.grade_Tiles, (int)topPos.X + 55,
                        (int)topPos.Y - 100,
                        WorldRules.playerGrade[i].ToString(),
                        Color.White, 0, 1f, 5, 2, false, false, 1);
                }
            }
            // Runs every frame, but playerAudioFired and, after the pause, playerAudioFired2 let
            // each player react only once in each. Leaders get a 50% chance of a cheer plus a happy
            // animation; everyone else gets a 50% chance of a groan plus a sad one.
            for (int i = 0; i < WorldRules.MAX_PLAYERS; ++i)
            {
                if (WorldRules.playerScore[i] == winningScore 
                    && WorldRules.activePlayer[i])
                {
                    if (!playerAudioFired[i])
                    {
                        if (RandomMath.Random.Next(2) == 1)
                        {
                            AudioManager.PlayCue("groupSuccessSounds");
                        }
                        playerAudioFired[i] = true;
                        WorldRules.avatarAnimation[i] = 
                            new AvatarAnimation(WorldRules.allHappyPresets[0]);
                    }
                }
                else if (WorldRules.activePlayer[i] && 
                    !playerAudioFired[i])
                {
                    if (RandomMath.Random.Next(2) == 1)
                    {
                        AudioManager.PlayCue("groupFailSounds");
                    }
                    playerAudioFired[i] = true;
                    WorldRules.avatarAnimation[i] = 
                        new AvatarAnimation(WorldRules.allSadPresets[i]);
                }

                if (WorldRules.playerTotalScore[i] == winningTotalScore 
                    && WorldRules.activePlayer[i] && time1Over)
                {
                    if (!playerAudioFired2[i])
                    {
                        if (RandomMath.Random.Next(2) == 1)
                        {
                            AudioManager.PlayCue("groupSuccessSounds");
                        }
                        playerAudioFired2[i] = true;
                        WorldRules.avatarAnimation[i] = 
                            new AvatarAnimation(WorldRules.allHappyPresets[0]);
                        // The total leader is the match winner. On a tie, each name is appended
                        // to winnerName and the last one's marks are kept.
                        winnerName += playerName[i];
                        winnerMarks = WorldRules.playerTotalMarks[i];
                    }
                }
                else if (WorldRules.activePlayer[i] && time1Over &&
                    !playerAudioFired2[i])
                {
                    if (RandomMath.Random.Next(2) == 1)
                    {
                        AudioManager.PlayCue("groupFailSounds");
                    }
                    playerAudioFired2[i] = true;
                    WorldRules.avatarAnimation[i] = 
                        new AvatarAnimation(WorldRules.allSadPresets[i]);
                }
            }
            
            // Sprites end here, before the avatars are drawn in 3D through their own viewports.
            ScreenManager.SpriteBatch.End();


            // Each avatar gets a 250 by 250 viewport above its column at x = 250 + 220 i and y =
            // 600 - height - 270. A 150-pixel column puts it at y = 180, so the avatar rides up as
            // the column grows.
            Viewport defaultViewport = viewport;
            viewport.Width = 250;
            viewport.Height = 250;

            for (int i = 0; i < WorldRules.MAX_PLAYERS; ++i)
            {
                viewport.X = 250 + 220 * i;
                viewport.Y = columnBaseY - columnHeight[i] - 270;
                ScreenManager.GraphicsDevice.Viewport = viewport;

                if (WorldRules.activePlayer[i])
                {
                    // Animations advance here only in the final round and only once the renderer
                    // has loaded.
                    if (WorldRules.avatarRenderer[i].IsLoaded && WorldRules.remainingRounds == 0)
                        WorldRules.avatarAnimation[i].Update(gameTime.ElapsedGameTime, true);
                    // Every avatar uses the same camera: placed at (0, 1, -2), looking toward (0,
                    // 0, 8), with a 45-degree field of view over the square viewport.
                    WorldRules.avatarRenderer[i].View = Matrix.CreateLookAt(
                           new Vector3(0.0f, 1.0f, -2), new Vector3(0.0f, 0.0f, 8), new Vector3(0.0f, 1.0f, 0.0f));

                    WorldRules.avatarRenderer[i].Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.PiOver4, viewport.AspectRatio, 0.01f, 40);

                    WorldRules.avatarRenderer[i].Draw(WorldRules.avatarAnimation[i].BoneTransforms,
                        WorldRules.avatarAnimation[i].Expression);
                }
            }
            // Restores the full-screen viewport so later drawing does not land in the last
            // avatar's square.
            viewport = defaultViewport;
            ScreenManager.GraphicsDevice.Viewport = defaultViewport;
        }
    }

    #endregion

}
