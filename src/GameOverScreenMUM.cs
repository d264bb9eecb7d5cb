/*
 * Runs the results popup shown after each round. The constructor adds the round scores into the
 * running totals and starts three timers. HandleInput then advances those timers one after another
 * and turns them into phase flags. Draw reads those flags to grow the score columns, switch avatar
 * animations and, after the last round, open high-score entry. Scores, player flags, avatar
 * renderers and animations are all shared through WorldRules. The Y or X choice made here either
 * resets them for a new game, signals the next round, or returns to the main menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BrareTro
{
    /// <summary>
    /// This screen pops up when the player's time runs out. It shows their total score,
    /// and lets them choose whether to try again or go back to the menus.
    /// </summary>
    public class GameOverScreenMUM : GameScreen
    {
        // store player audio fired so it doesn't play for more than once..
        private static bool[] playerAudioFired = new bool[4];
        /// <summary>
        /// Second set of once-only flags, used in the running-total phase. Both arrays are static
        /// and shared by every instance, so the constructor must clear them for each new results
        /// screen.
        /// </summary>
        private static bool[] playerAudioFired2 = new bool[4];

        /// <summary>
        /// timer drives the round-score columns, timer1 is a pause before the header changes, and
        /// timer2 drives the running-total columns. HandleInput only updates each one after the
        /// previous one has finished.
        /// </summary>
        private Timer timer = new Timer();
        private Timer timer1 = new Timer();
        private Timer timer2 = new Timer();

        private const string usageText = " $n $n A button = Okay $n $n B button = Cancel";

        private string qID;

        private QuestionType qType;

        private SpriteFont smallFont;
        private SpriteFont BBFont;
        private SpriteFont BBLrgFont;

        private Texture2D blankTexture;

        private Texture2D columnTexture;
        private Texture2D columnTopTexture;


        private Texture2D BGTexture;

        /// <summary>
        /// Accepted is raised on every HandleInput call once time2Over is true, not just once.
        /// </summary>
        public event EventHandler<EventArgs> Accepted;
        public event EventHandler<EventArgs> Cancelled;
        private Texture2D titleTexture0;
        private Texture2D questionBoxTexture;
        private Texture2D resourceTexture;
        private Texture2D currentTitleTexture;
        private Texture2D titleTexture1;
        private Texture2D titleTexture2;

        /// <summary>
        /// The GameTime given at construction is kept because HandleInput needs one to update the
        /// timers and its InputState parameter carries no time.
        /// </summary>
        private GameTime gameTime;
        /// <summary>
        /// Phase flags recomputed from the timers on each HandleInput call. Draw reads time1Over
        /// and time2Over to choose column data, avatar reactions and the prompt.
        /// </summary>
        private bool timeOver;
        private bool time1Over;
        private bool time2Over;
        private bool testHS;

        bool playerResponded;
        string playerResponse;

        /// <summary>
        /// winnerName and winnerMarks are filled in Draw for players who lead the totals.
        /// winnerName is passed to the high-score screen.
        /// </summary>
        string winnerName;
        /// <summary>
        /// Maximum round and running scores across all four slots. They are recomputed in each Draw
        /// and clamped to at least 1 because column heights divide by them.
        /// </summary>
        int winningScore;
        int winningTotalScore;
        int winnerMarks;
        bool highScoreEntered;
        bool cheeringStarted;

        int soundEvent;
        int nextSoundTime;
        /// <summary>
        /// An offset from 0 to 19, chosen once per screen, so each player slot picks a different
        /// entry from the preset arrays, wrapped by modulo.
        /// </summary>
        int RandomNumber;
        /// <summary>
        /// Stepped in Draw each time timer.CurrentDuration passes another whole second; playerShow
        /// stops at 4.
        /// </summary>
        int playerShow;

        /// <summary>
        /// Column heights in pixels, from 0 to 300. They are kept between the sprite pass and the
        /// avatar pass of Draw so each avatar viewport sits on top of its column.
        /// </summary>
        int[] columnHeight = new int[4];
        int columnBaseY;


        Vector2 resourcePosition;


        /// <summary>
        /// Constructor.
        /// </summary>
        public GameOverScreenMUM(GameTime gameTime)
        {

            // Marks play as paused; Play sets it back to true before leaving.
            WorldRules.gameActive = false;
            this.gameTime = gameTime;
            soundEvent = 0;
            nextSoundTime = 1;
            playerShow = 0;
            IsPopup = true;
            playerResponded = false;
            cheeringStarted = false;

            System.Random rnd = new System.Random();
            // Next(0, 20) gives a value from 0 to 19 inclusive.
            RandomNumber = rnd.Next(0, 20);



            // The cue is stored in WorldRules so PlayLocal, PlayNextRound and LoadMainMenuScreen
            // can stop it immediately when leaving.
            WorldRules.gameOverMusic = AudioManager.GetCue("GroupDrumLoops");
            WorldRules.gameOverMusic.Play();
            AudioManager.PlayCue("ApplauseGrp");

            for (int p = 0; p < WorldRules.MAX_PLAYERS; p++)
            {
                // This round's score is added to each running total here, and only here. Draw's
                // total columns and the high-score check therefore already include this round, and
                // constructing the screen twice for one round would count it twice.
                WorldRules.playerTotalScore[p] += WorldRules.playerScore[p];
                playerAudioFired[p] = false;
                playerAudioFired2[p] = false;
            }

            timer.Start(1.0);
            timer1.Start(1.0);
            timer2.Start(2.0);


            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                playerAudioFired[i] = false;
                // Every avatar starts with a sad preset; Draw later switches the leaders to a
                // happy one. For example, RandomNumber 7 gives slots 0 to 3 consecutive presets
                // starting at index 7, wrapped by modulo.
                WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allSadPresets[(RandomNumber + i) % WorldRules.allHappyPresets.Length]);
            }

            // The on-transition drives TransitionPosition, which Draw squares to slide the header
            // into place.
            TransitionOnTime = TimeSpan.FromSeconds(1.45);
            TransitionOffTime = TimeSpan.FromSeconds(0.75);
        }



        /// <summary>
        /// Greedy word wrap. Each word is measured together with the current line, and if that
        /// exceeds Width the line is flushed with a newline first. Example: with words "aa bb cc",
        /// each 30 wide and spaces 10, at Width 70 the test "aa bb" measures 70 and fits, but "aa
        /// bb cc" measures 110, so "cc" starts a new line. A word wider than Width still gets a
        /// line of its own. If the first word is too wide, an empty line comes before it. Every
        /// line keeps a trailing space.
        /// </summary>
        string parseText(string text, SpriteFont font, int Width)
        {
            string line = string.Empty;
            string returnString = string.Empty;
            string[] wordArray = text.Split(' ');

            foreach (string word in wordArray)
            {
                if (font.MeasureString(line + word).Length() > Width)
                {
                    returnString = returnString + line + '\n';
                    line = string.Empty;
                }

                line = line + word + ' ';
            }

            return returnString + line;
        }




        /// <summary>
        /// Load graphics content for the screen.
        /// </summary>
        public override void LoadContent()
        {
            smallFont = ScreenManager.Content.Load<SpriteFont>(@"Fonts/MessageBox");
            // BBFont is also used in Draw to measure gamertags so each name can be scaled to a
            // fixed width.
            BBFont = ScreenManager.Content.Load<SpriteFont>(@"Fonts/MirLargeFont2");
            BBLrgFont = ScreenManager.Content.Load<SpriteFont>(@"Fonts/MirLargeFont");

            blankTexture = ScreenManager.Content.Load<Texture2D>("Textures/blank");
            columnTexture = ScreenManager.Content.Load<Texture2D>(@"Textures/columnTexture");
            columnTopTexture = ScreenManager.Content.Load<Texture2D>(@"Textures/columnTop");

            BGTexture = ScreenManager.Content.Load<Texture2D>(@"Textures/Screens/results_screenMUM");
            // The header textures come from the game's content manager, not the screen manager's.
            // titleTexture0 (round scores) is shown first, and HandleInput later swaps in texture
            // 1 or 2.
            titleTexture2 = ScreenManager.Game.Content.Load<Texture2D>(@"Textures/Headers/final_result");
            titleTexture1 = ScreenManager.Game.Content.Load<Texture2D>(@"Textures/Headers/current_standings");
            titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>(@"Textures/Headers/round_scores");

            // Tells the shared background screen which backdrop to show while the results are up.
            BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.results;
            currentTitleTexture = titleTexture0;



            base.LoadContent();
        }



        /// <summary>
        /// Resets the game and starts a new local game.
        /// </summary>
        protected void PlayLocal()
        {
            // Full reset for a new game. This screen is removed and a fresh gameplay screen is
            // queued. Then every per-player field in WorldRules is cleared, with every slot made
            // inactive and allowNewPlayers set.
            WorldRules.gameStarted = false;
            WorldRules.allowNewPlayers = true;

            if (WorldRules.gameOverMusic.IsPlaying)
            {
                WorldRules.gameOverMusic.Stop(AudioStopOptions.Immediate);
            }
            // RemoveScreen drops this popup at once, whereas PlayNextRound uses ExitScreen so the
            // popup transitions off.
            ScreenManager.RemoveScreen(this);
            WorldRules.remainingRounds = WorldRules.rounds;
            ScreenManager.AddScreen(new LocalGameplayScreenMUM());
            WorldRules.questionNumber = 0;
            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                // Totals and marks are zeroed here because the constructor only ever adds to them;
                // hangmanLife starts again at 9 for each player.
                WorldRules.hangmanLife[i] = 9;
                WorldRules.playerScore[i] = 0;
                WorldRules.playerTotalMarks[i] = 0;
                WorldRules.playerTotalScore[i] = 0;
                WorldRules.activePlayer[i] = false;
                WorldRules.alivePlayer[i] = true;
                WorldRules.readyPlayer[i] = false;

            }

        }

        /// <summary>
        /// Closes this screen and continues with the next round.
        /// </summary>
        protected void PlayNextRound()
        {
            // All running totals are kept. getNewRound and gameStarted in WorldRules are the only
            // signals given for the next round.
            WorldRules.getNewRound = true;
            WorldRules.gameStarted = false;



            if (WorldRules.gameOverMusic.IsPlaying)
            {
                WorldRules.gameOverMusic.Stop(AudioStopOptions.Immediate);
            }
            ExitScreen();
            // No need to dispose as GamePlay screen is started new each round...
        }


        protected void Play()
        {
            // Avatars are set back to idle presets before either branch, so nothing carries a
            // cheer or sulk forward. remainingRounds 0 means the final round just ended, so the
            // whole game resets.
            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allIdlePresets[(RandomNumber + i) % WorldRules.allIdlePresets.Length]);
            }
            WorldRules.gameActive = true;

            if (WorldRules.remainingRounds == 0)
            { PlayLocal(); }
            else
            {
                PlayNextRound();
            }

        }

        /// <summary>
        /// Returns to the main menu when the players choose to quit.
        /// </summary>
        private void LoadMainMenuScreen()
        {

            if (WorldRules.gameOverMusic.IsPlaying)
            {
                WorldRules.gameOverMusic.Stop(AudioStopOptions.Immediate);
            }

            // killGameplayScreen is raised only while rounds remain; after the final round it is
            // left untouched.
            if (WorldRules.remainingRounds != 0)
            {
                WorldRules.killGameplayScreen = true;
            }

            ScreenManager.RemoveScreen(this);
            ScreenManager.AddScreen(new MainMenuScreenMUM());
        }


        /// <summary>
        /// Responds to user input, choosing to play again or quit.
        /// </summary>
        public override void HandleInput(InputState input)
        {

            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                // Any of the four controllers, or Y or X on the keyboard, can make the choice.
                // Presses are ignored until time2Over, and only the first press counts because
                // playerResponded then stays true.
                if (input.IsNewButtonPress(Buttons.Y, (PlayerIndex)i) ||
                       input.IsNewKeyPress(Keys.Y))
                {
                    if (!playerResponded && time2Over)
                    {
                        playerResponse = "Play";
                        playerResponded = true;
                    }
                }
                if (input.IsNewButtonPress(Buttons.X, (PlayerIndex)i) ||
                      input.IsNewKeyPress(Keys.X))

                {
                    if (!playerResponded && time2Over)
                    {
                        playerResponse = "Quit";
                        playerResponded = true;
                    }
                }
            }

            // The phases form a chain: while timer runs only it is updated, then timer1, then
            // timer2. The header switch needs time1Over, which is set later in this same call, so
            // the new header appears on the following call.
            if (timer.IsActive)
            {
                timeOver = false;
                timer.Update(gameTime);
            }
            else
            {
                timeOver = true;
                // After the last round the header becomes the final-result image; otherwise it
                // becomes the current-standings image.
                if (WorldRules.remainingRounds == 0 && time1Over)
                {
                    currentTitleTexture = titleTexture2;
                }
                else if (time1Over)
                {
                    currentTitleTexture = titleTexture1;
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
                // cheeringStarted limits the cheer cue to a single play as the running-total phase
                // begins.
                if (!cheeringStarted)
                {
                    AudioManager.PlayCue("ApCheer");
                    cheeringStarted = true;
                }

                if (timer2.IsActive)
                {
                    time2Over = false;
                    timer2.Update(gameTime);

                }
                else
                {
                    time2Over = true;
                }
                // time2Over is never reset in this class, so from here on the event fires on every
                // call.
                if (time2Over)
                {
                    if (Accepted != null)
                        Accepted(this, EventArgs.Empty);
                }

            }


            // playerResponse stays null until a choice is made, which falls through to default.
            // The chosen action runs in the same call as the button press.
            switch (playerResponse)
            {
                case "Play":
                    Play();
                    break;
                case "Quit":
                    LoadMainMenuScreen();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Draws the results.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 9 / 10);
            // Filled per slot in the column loop with the signed-in gamertag, or "Player N" when
            // nobody is signed in.
            string[] player = { "", "", "", "" };


#region x set-up...
            // Center the message text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            if (!highScoreEntered && testHS && WorldRules.remainingRounds == 0 && time2Over)
            {
                highScoreEntered = true;
                ScreenManager.AddScreen(new HighScoreScreenMUM("What", WorldRules.MUMhighScores.Score[7] + 1));
                testHS = false;
            }
            // Offers high-score entry once, only after the final round and the last phase. A tie
            // with Score[7] qualifies because >= is used. winningTotalScore still holds the value
            // from the previous Draw, since it is recomputed further down.
            if (winningTotalScore >= WorldRules.MUMhighScores.Score[7] && WorldRules.remainingRounds == 0 && !highScoreEntered && time2Over)
            {
                highScoreEntered = true;
                ScreenManager.AddScreen(new HighScoreScreenMUM(winnerName, winningTotalScore));
            }

            // Column Height goes to 300...

            Vector2 currentTitlePosition = new Vector2((viewportSize.X - currentTitleTexture.Width) / 2f, viewportSize.Y * 0.05f);
            resourcePosition = new Vector2(240 + 40, 160 + 220);

            // Squaring eases the slide. For example, a TransitionPosition of 0.5 gives 0.25, which
            // moves the header 64 pixels up and resourcePosition 64 pixels down.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);


            resourcePosition.Y += transitionOffset * 256;
            currentTitlePosition.Y -= transitionOffset * 256;

#endregion

            RelativeSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            spriteBatch.Draw(BGTexture, Vector2.Zero, WorldRules.currentBoardColor);
            spriteBatch.Draw(currentTitleTexture, currentTitlePosition, new Color(Color.White.R, Color.White.G, Color.White.B, TransitionAlpha));

            // The prompt appears only when HandleInput starts accepting Y and X.
            if (time2Over)
            {
                Font.DrawSFScaled2(spriteBatch, SFName.BBFont, viewport.Width / 2, 620, "Press:   Y to Play  or   X to Quit", Color.Plum, 0, 1.5f, 1.5f, 1, 3, true, true);

            }

            // Pulses between 0.485 and 0.515 along a cosine of game time at 8 radians per second,
            // and is used only to throb the trial text.
            float columnScale = 0.5f+0.015f * (float)Math.Cos(gameTime.TotalGameTime.TotalSeconds * 8);

            if (Guide.IsTrialMode)
            {
                Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Letterset, 640, 90, "Trial".ToUpper(), new Color(Color.White.R, Color.White.G, Color.White.B, TransitionAlpha), 0, columnScale*2, 5, 5);
                Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Letterset, 640,  210, "Full Game Has 12 More Tilesets".ToUpper(), new Color(Color.White.R, Color.White.G, Color.White.B, TransitionAlpha), 0, columnScale*0.7f, 2, 10);
                Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Letterset, 640, 310, "Tile layout is properly randomised".ToUpper(), new Color(Color.White.R, Color.White.G, Color.White.B, TransitionAlpha), 0, columnScale*0.7f, 2, 10);
                Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Letterset, 640, 550, "A purchase screen will appear later".ToUpper(), new Color(Color.White.R, Color.White.G, Color.White.B, TransitionAlpha), 0, 0.3f, 2, 2);
            }

            // Steps once per whole second of timer.CurrentDuration: with nextSoundTime starting at
            // 1, durations past 1, 2, 3 and 4 raise playerShow to a maximum of 4.
            if (timer.CurrentDuration >  nextSoundTime && playerShow < 4)

            {
                nextSoundTime++;
                playerShow++;
              
            }

         
            // Ties are allowed: every slot whose score equals the maximum is treated as a leader
            // below.
            winningScore = Math.Max(Math.Max(WorldRules.playerScore[0], WorldRules.playerScore[1]), Math.Max(WorldRules.playerScore[2], WorldRules.playerScore[3]));
            winningTotalScore = Math.Max(Math.Max(WorldRules.playerTotalScore[0], WorldRules.playerTotalScore[1]), Math.Max(WorldRules.playerTotalScore[2], WorldRules.playerTotalScore[3]));

            // Clamped to 1 so the divisions below can never divide by zero; when all scores are 0,
            // every column stays 0 pixels high.
            if (winningScore == 0)
                winningScore = 1;
            if (winningTotalScore == 0)
                winningTotalScore = 1;

            columnBaseY = 600;
            // A 910-pixel base bar running from x 200 to 1110, underneath all four columns.
            spriteBatch.Draw(columnTopTexture, new Rectangle(200, columnBaseY, 910, 20), Color.White);

            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                if (Gamer.SignedInGamers[(PlayerIndex)i] != null)
                {
                    player[i] = Gamer.SignedInGamers[(PlayerIndex)i].Gamertag;
                }
                else
                {
                    player[i] = "Player " + (i + 1).ToString();
                }
                // In phase one the columns grow to the round scores using timer; after that they
                // regrow to the totals using timer2. Example: scores 10 and 5 with winningScore 10
                // at PercentComplete 0.5 give heights of 150 and 75 pixels.
                if (!time1Over)
                {
                    columnHeight[i] = (int)(300f * timer.PercentComplete * ((float)WorldRules.playerScore[i] / winningScore));
                }
                else
                {
                    columnHeight[i] = (int)(300f * timer2.PercentComplete * ((float)WorldRules.playerTotalScore[i] / winningTotalScore));
                }

                // Columns are 180 wide on a 218-pixel pitch starting at x 230, so slot 3 spans 884
                // to 1064. Each rectangle grows upward from columnBaseY.
                Rectangle columnRect = new Rectangle(230 + 218 * i, columnBaseY - columnHeight[i], 180, columnHeight[i]);
                // Only active slots draw a column, cap, name and number.
                if (WorldRules.activePlayer[i])
                {
                    Color cc = WorldRules.colorOfPlayer[i];
                    spriteBatch.Draw(columnTexture, columnRect, new Color(cc.R, cc.G, cc.B, (byte)150));
                    Vector2 playerRectPos = new Vector2(columnRect.X - 15, columnRect.Y - 25);
                    spriteBatch.Draw(columnTopTexture, playerRectPos, WorldRules.colorOfPlayer[i]);
                    // Scales the name horizontally to 190 pixels whatever its length. A name
                    // measuring 95 pixels gets a factor of 2.0, while the height scale stays at
                    // 0.92.
                    float strWscale = 190f/BBFont.MeasureString(player[i]).X;                 
                    Font.DrawSFScaled2(spriteBatch, SFName.BBFont, (int)(playerRectPos.X )+10, (int)(playerRectPos.Y )+5, player[i], WorldRules.colorOfPlayer[i], 0, strWscale, 0.92f, 1, 1, false, true, TextAlignment.Left);
                    // The number counts up with the column: running total times height, divided by
                    // 300 with integer division. The total leader at the full 300 pixels shows the
                    // exact total; a total of 40 at height 150 shows 20.
                    Font.DrawSFScaled2(spriteBatch, SFName.BBFont, (int)(playerRectPos.X) + 10+90, (int)(playerRectPos.Y) +45, ((WorldRules.playerTotalScore[i] * columnHeight[i])/300).ToString(), WorldRules.colorOfPlayer[i], 0, 1.2f, 1f, 1, 1);

                    }
            }

            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {

                // Phase-one reactions fire once per slot through playerAudioFired. Round leaders
                // get the first happy preset and, half the time, a success cue. Everyone else gets
                // a sad preset and, half the time, a fail cue.
                if (WorldRules.playerScore[i] == winningScore && WorldRules.activePlayer[i] && !time1Over)
                {
                    if (!playerAudioFired[i])
                    {
                        if (RandomMath.Random.Next(2) == 1)
                        {AudioManager.PlayCue("groupSuccessSounds");}
                        playerAudioFired[i] = true;
                        WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allHappyPresets[0]);
                    }
                }
                else if (WorldRules.activePlayer[i] && !time1Over) { if (!playerAudioFired[i]) {if (RandomMath.Random.Next(2) == 1){AudioManager.PlayCue("groupFailSounds");}
                    // Play a get lose sound.
                    playerAudioFired[i] = true;
                    WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allSadPresets[i]); } }

                // In phase two, total leaders cheer with the menuMove cue as soon as time1Over is
                // set. Other active players only turn sad once time2Over is set, after the total
                // columns have finished growing.
                if (WorldRules.playerTotalScore[i] == winningTotalScore && WorldRules.activePlayer[i] && time1Over)
                {
                    if (!playerAudioFired2[i])
                    {
                        AudioManager.PlayCue("menuMove");
                        playerAudioFired2[i] = true;
                        WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allHappyPresets[0]);
                        // A total leader is recorded as the winner. With ties, each such name is
                        // appended to winnerName and winnerMarks keeps the marks of the last one.
                        winnerName = winnerName+player[i];
                        winnerMarks = WorldRules.playerTotalMarks[i];
                    }
                }
                else if (WorldRules.activePlayer[i] && time2Over) { 
                    
                    if (!playerAudioFired2[i]){if (RandomMath.Random.Next(2) == 1){AudioManager.PlayCue("groupFailSounds");}
                    // Play a get lose sound.
                    playerAudioFired2[i] = true;
                    WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allSadPresets[i]); } }



               
            }
            
            spriteBatch.End();
          
            // The avatar pass changes the device viewport for each player, so the full viewport is
            // saved here and restored afterward. The sprite batch is ended first.
            Viewport origFullViewport = viewport;
            viewport.Width = 250; viewport.Height = 250;

            for (int playerIndex = 0; playerIndex < WorldRules.MAX_PLAYERS; playerIndex++)
            {
                // Each avatar gets a 250x250 viewport placed 30 pixels left of its column and 270
                // above the column top, so the avatar rides up with the column as it grows.
                viewport.X = 200 + 218 * playerIndex;
                viewport.Y = columnBaseY - columnHeight[playerIndex] - 270;
                ScreenManager.GraphicsDevice.Viewport = viewport;

                if (WorldRules.activePlayer[playerIndex])
                {

                    if (WorldRules.avatarRenderer[playerIndex].IsLoaded)
                    {if(WorldRules.remainingRounds == 0){
                        WorldRules.avatarAnimation[playerIndex].Update(gameTime.ElapsedGameTime, true);
                    }
                    }

                    // The camera sits at (0, 1, -2) looking toward +Z. The projection reads the
                    // aspect ratio of this small viewport, so it must be built after the viewport
                    // is set.
                    WorldRules.avatarRenderer[playerIndex].View = Matrix.CreateLookAt(new Vector3(0, 1, -2), new Vector3(0, 0, 8), new Vector3(0, 1, 0));
                    WorldRules.avatarRenderer[playerIndex].Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), viewport.AspectRatio, 0.01f, 40);
                    WorldRules.avatarRenderer[playerIndex].Draw(WorldRules.avatarAnimation[playerIndex].BoneTransforms, WorldRules.avatarAnimation[playerIndex].Expression);
                }
            }

            // Restoring the full viewport lets later screens draw to the whole backbuffer again.
            viewport = origFullViewport;
            ScreenManager.GraphicsDevice.Viewport = origFullViewport;
          

        }
    }
}
