/*
 * Shows the marking popup after a question. The constructor scores every player's answer against
 * WorldRules.lastCorrectAnswer, sets happy or sad avatar animations and starts a timer with 5.
 * Draw reveals one more player row each time the timer's CurrentDuration passes the next
 * whole-number threshold, plays each row's success or fail sounds once, and draws the answer,
 * response time, score and avatar. HandleInput waits for the timer to stop, then raises Accepted,
 * folds the question scores into the totals, lives and grades in WorldRules, switches avatars to
 * idle and exits. All results pass to the rest of the game through static WorldRules fields, so
 * the responses and the correct answer must be set before this screen is constructed.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
#endregion
namespace BrareTro
{
    /// <summary>
    /// A popup screen that marks each player's answer to the current question,
    /// shows the answers with their response times and scores, and updates
    /// scores, lives and grades when it closes.
    /// </summary>
    public class ProcessAnswersScreen : GameScreen
    {
        private const string usageText =
          " $n" +
          " $n A button = Okay" +
          " $n" +
          " $n B button = Cancel";

        /// <summary>
        /// Started with 5 in the constructor. While it is active the popup stays open, and its
        /// CurrentDuration paces the row reveals in Draw.
        /// </summary>
        private Timer timer = new Timer();
        private string QID;

        QuestionType qType;

        SpriteFont smallFont;
        SpriteFont BBFont;
        SpriteFont BBLrgFont;

        Texture2D blankTexture;

        public event EventHandler<EventArgs> Accepted;
        public event EventHandler<EventArgs> Cancelled;

        Texture2D titleTexture0;

        Texture2D questionBoxTexture;
        Texture2D resourceTexture;
        Texture2D currentTitleTexture;
        Texture2D titleTexture2;

        /// <summary>
        /// HandleInput receives no GameTime, so timer.Update is given this object, which is stored
        /// at construction.
        /// </summary>
        GameTime gameTime;

        /// <summary>
        /// Set once the timer is no longer active. Draw then stops drawing marks, answer text and
        /// avatars, so only the title and box show during the closing transition.
        /// </summary>
        bool timeOver = false;

        int soundEvent = 0;

        /// <summary>
        /// Threshold that the timer's CurrentDuration must pass before Draw reveals the next player
        /// row. It rises by one with each reveal.
        /// </summary>
        int nextSoundTime = 1;

        //Random number to help choose an emotive animation
        int RandomNumber;

        //Number of players whose answers are displayed
        int playerShow = 0;

        Vector2 resourcePosition;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProcessAnswersScreen(GameTime gameTime)
        {
            this.gameTime = gameTime;
            soundEvent = 0;
            nextSoundTime = 1;
            playerShow = 0;

            IsPopup = true;

            System.Random r = new System.Random();
            // This one value, from 0 to 19, offsets every player's preset index so that
            // neighbouring players get different animations. For example, with 7 and 10 happy
            // presets, players 0 to 3 get presets 7, 8, 9 and 0.
            RandomNumber = r.Next(0, 20);

            timer.Start(5);

            //Determines each player's score and emotive animation
            WorldRules.activeMarking = true;
            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                if (WorldRules.playerResponse[i] == WorldRules.lastCorrectAnswer)
                {
                    // A correct answer earns 100 plus ten times the time left, truncated. With
                    // questionTime 20 and a response time of 12.47, that is 100 + (int)75.3 = 175.
                    // The score is set whether or not the player is alive.
                    WorldRules.playerQuestionScore[i] = 100 + (int)(10 * (WorldRules.questionTime - WorldRules.playerResponseTime[i]));
                }
                else
                {
                    WorldRules.playerQuestionScore[i] = 0;
                }

                // The static flags are cleared here so that each player's marking sounds play once
                // for each new screen.
                playerAudioFired[i] = false;
                // Only living players who answered correctly get a happy animation; a dead player
                // always gets a sad one.
                if (WorldRules.playerResponse[i] == WorldRules.lastCorrectAnswer && WorldRules.alivePlayer[i])
                {
                    //Series of happy animations depending on index of player
                    WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allHappyPresets[(RandomNumber + i) % WorldRules.allHappyPresets.Length]);
                }
                else
                {
                    //Series of sad animations depending on index of player
                    WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allSadPresets[(RandomNumber + i) % WorldRules.allHappyPresets.Length]);
                }
            }
            TransitionOnTime = TimeSpan.FromSeconds(1.45);
            TransitionOffTime = TimeSpan.FromSeconds(0.75);
        }
        /// <summary>
        /// Make a parsed string from "text" of lines of length "Width"
        /// </summary>
        private string parseText(String text, SpriteFont font, int Width)
        {
            string currentLine = String.Empty, returnString = String.Empty;
            string[] wordArray = text.Split(' ');

            foreach (string word in wordArray)
            {
                // Greedy wrap: a word that would push the current line past Width starts a new
                // line, and words are never split. Each word keeps a trailing space. With a width
                // that fits about 12 characters, "the quick brown fox" becomes "the quick \nbrown
                // fox ".
                if (font.MeasureString(currentLine + word).Length() > Width)
                {
                    returnString = returnString + currentLine + '\n';
                    currentLine = String.Empty;
                }

                currentLine = currentLine + word + ' ';

            }
            return returnString + currentLine;
        }

        /// <summary>
        /// Load graphics content for the screen.
        /// </summary>
        public override void LoadContent()
        {
            smallFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MessageBox");
            BBFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont2");
            BBLrgFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont");

            blankTexture = ScreenManager.Content.Load<Texture2D>("Textures/blank");

            titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/marking_title");
            questionBoxTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Screens/marking_box");

            currentTitleTexture = titleTexture0;

            base.LoadContent();
        }

        /// <summary>
        /// Static, so the flags are shared by all instances. The constructor resets them for each
        /// player before marking.
        /// </summary>
        static bool[] playerAudioFired = new bool[4];

        public override void HandleInput(InputState input)
        {
            // HandleInput drives the countdown: while the timer is active it is updated and the
            // screen stays open.
            if (timer.IsActive)
            {
                timeOver = false;

                timer.Update(gameTime);
            }
            else
            {
                timeOver = true;
            }

            //If sufficient time has elapsed, and the marking is complete return to game.
            if (timeOver == true)
            {
                // Accepted is raised before the WorldRules totals below are updated, so a handler
                // that reads scores sees the values from before this question.
                if (Accepted != null)
                    Accepted(this, EventArgs.Empty);

                WorldRules.activeQuestion = false;
                WorldRules.getNewQuestion = false;

                WorldRules.activeMarking = false;

                WorldRules.markingTime = false;

                //Rule 1: Add question score to main score

                for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
                {
                    WorldRules.playerScore[i] = WorldRules.playerScore[i] + WorldRules.playerQuestionScore[i];
                    // A positive question score counts as a mark. A zero score costs a life only
                    // when currentGameType is odd, for example type 1 or 3 but not 2.
                    if (WorldRules.playerQuestionScore[i] > 0)
                    {
                        WorldRules.playerTotalMarks[i]++;
                    }
                    else if (WorldRules.currentGameType % 2 == 1)
                    {
                        WorldRules.hangmanLife[i]--;
                    }

                    // This check runs for every game type. Any player with zero or fewer lives is
                    // clamped to 0 and marked dead, including a player who was already dead before
                    // this question.
                    if (WorldRules.hangmanLife[i] <= 0)
                    {
                        WorldRules.hangmanLife[i] = 0;
                        WorldRules.alivePlayer[i] = false;
                    }

                    // The grade is recomputed from the updated mark count and
                    // WorldRules.questionNumber.
                    WorldRules.playerGrade[i] = WorldRules.GetGrade(WorldRules.playerTotalMarks[i], WorldRules.questionNumber);
                }

                for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
                {
                    // Every avatar returns to an idle preset, chosen with the same RandomNumber
                    // offset as the marking animations.
                    WorldRules.avatarAnimation[i] = new AvatarAnimation(WorldRules.allIdlePresets[(RandomNumber + i) % WorldRules.allIdlePresets.Length]);
                }

                ExitScreen();
            }
        }
        /// <summary>
        /// Draws the popup screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Dims what lies beneath to at most 90% of the transition alpha, so the game still
            // shows faintly through.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 9 / 10);

            Viewport viewport = this.ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            Color fadedColour = new Color(255, 255, 255, (int)TransitionAlpha);

            Color answerColour = Color.AliceBlue;
            Color markingColour = Color.LightGreen;
            Color greyColour = Color.Gray;
            // Raising only the red channel turns Gray (128, 128, 128) into a pinkish (255, 128,
            // 128) for the second player.
            greyColour.R = 255;
            Color playerPurpleColour = Color.LightBlue;
            Color playerYellowColour = Color.Yellow;
            Color playerWhiteColour = Color.White;

            answerColour.A = TransitionAlpha;

            // Layout is in fixed pixels from this point on; only the title is centred on the
            // viewport width.
            Vector2 centre = new Vector2(240, 160);
            Vector2 titlePosition = new Vector2((viewportSize.X - titleTexture0.Width) / 2, viewportSize.Y * .05f);

            resourcePosition = new Vector2(centre.X + 40, centre.Y + 220);

            Vector2 p1Pos = new Vector2(centre.X + 100, centre.Y + 225);
            Vector2 p2Pos = new Vector2(centre.X + 100, centre.Y + 290);
            Vector2 p3Pos = new Vector2(centre.X + 100, centre.Y + 355);
            Vector2 p4Pos = new Vector2(centre.X + 100, centre.Y + 420);

            Vector2 titleOff1 = new Vector2(centre.X + 100, centre.Y + 225);
            Vector2 titleOff2 = new Vector2(centre.X + 100, centre.Y + 355);

            // Squaring TransitionPosition eases the slide. At 0.5 progress is 0.25, which moves
            // the title up by 64 pixels.
            float progress = (float)Math.Pow(TransitionPosition, 2);

            resourcePosition.Y += progress * 256;
            titlePosition.Y -= (progress) * 256;

            Rectangle textBox = new Rectangle(300, 250, 650, 150);

            ScreenManager.SpriteBatch.Begin();

            #region Draw Text
            ScreenManager.SpriteBatch.Draw(titleTexture0, titlePosition, new Color(fadedColour.R, fadedColour.G, fadedColour.B, TransitionAlpha));

            ScreenManager.SpriteBatch.Draw(questionBoxTexture, centre, new Color(fadedColour.R, fadedColour.G, fadedColour.B, TransitionAlpha));

            Vector2 stringPos = new Vector2(textBox.X + 10, textBox.Y);
            // The correct answer is wrapped to the 650-pixel box width and drawn at (310, 250).
            // The question number goes at (435, 180).
            ScreenManager.SpriteBatch.DrawString(BBLrgFont, parseText(WorldRules.lastCorrectAnswer, BBLrgFont, textBox.Width), stringPos, answerColour);

            stringPos = new Vector2(textBox.X + 135, textBox.Y - 70);
            ScreenManager.SpriteBatch.DrawString(BBLrgFont, parseText(WorldRules.questionNumber.ToString(), BBLrgFont, textBox.Width), stringPos, answerColour);

            Color[] playerColours = { markingColour, greyColour, playerPurpleColour, playerYellowColour };

            int[] titleOffsets = new int[4];
            int[] answerOffsets = new int[4];

            // Column X positions: answer at 340, mark glyph at 655, response time at 770 and score
            // at 885.
            titleOffsets[0] = (int)titleOff1.X;
            titleOffsets[1] = titleOffsets[0] + 315;
            titleOffsets[2] = titleOffsets[0] + 430;
            titleOffsets[3] = titleOffsets[0] + 545;

            // Row Y positions for players 0 to 3 are 385, 450, 515 and 580, each 65 pixels apart.
            answerOffsets[0] = (int)titleOff1.Y;
            answerOffsets[1] = (int)p2Pos.Y;
            answerOffsets[2] = (int)titleOff2.Y;
            answerOffsets[3] = (int)p4Pos.Y;

            //If sufficient time has elapsed, show the next player's answer.
            if (timer.CurrentDuration > nextSoundTime && playerShow < 4)
            {
                // Both values rise together, so row n appears once CurrentDuration passes n. The
                // check sits in Draw, so at most one row is revealed per drawn frame.
                nextSoundTime++;
                playerShow++;
            }

            for (int i = 0; i < playerShow; i++)
            {
                // A mark is drawn only for living players while the timer runs. Dead players get
                // no mark, no sound and, below, no row text.
                if (WorldRules.playerResponse[i] == WorldRules.lastCorrectAnswer &&
                  WorldRules.alivePlayer[i] && timeOver == false)
                {
                    // The static flag makes the cues play once per player even though Draw runs
                    // every frame. Half the time a group cue is added to the fixed cue.
                    if (!playerAudioFired[i])
                    {
                        if (RandomMath.Random.Next(2) == 1)
                        {
                            AudioManager.PlayCue("groupSuccessSounds");
                        }
                        AudioManager.PlayCue("powerUpTouch");
                        playerAudioFired[i] = true;
                    }
                    // The glyph is the character of Font.QTYPES at index 7 for a correct answer,
                    // or at index 8 for a wrong one, drawn in the mark column.
                    Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.cat_tiles, titleOffsets[1], answerOffsets[i], String.Format("{0:#####0}", Font.QTYPES.Substring(7, 1)), Color.White, 0, 0.61f, 20, 3, false, false, 0);
                }
                else
                {
                    if (WorldRules.alivePlayer[i] && timeOver == false)
                    {
                        if (!playerAudioFired[i])
                        {
                            if (RandomMath.Random.Next(2) == 1)
                            {
                                AudioManager.PlayCue("groupFailSounds");
                            }
                            AudioManager.PlayCue("clear_illegal");
                            playerAudioFired[i] = true;
                        }

                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.cat_tiles, titleOffsets[1], answerOffsets[i], String.Format("{0:#####0}", Font.QTYPES.Substring(8, 1)), Color.White, 0, 0.61f, 20, 3, false, false, 0);
                    }
                }

                if (timeOver == false && WorldRules.alivePlayer[i])
                {

                    float AnswerSizeX = BBFont.MeasureString(WorldRules.playerResponse[i]).X;

                    float answerFontResizeFactor = 1.0f;

                    // Narrow answers are scaled by 300 over their width, capped at 1.3. A
                    // 250-pixel answer gets 1.2 and a 200-pixel one gets 1.3. An empty answer
                    // divides to infinity and is also capped at 1.3. Answers 450 pixels or wider
                    // keep 1.0.
                    if (AnswerSizeX < 450)
                        answerFontResizeFactor = 300f / AnswerSizeX;

                    if (answerFontResizeFactor > 1.3f)
                        answerFontResizeFactor = 1.3f;

                    //DRAW STRING
                    Font.DrawSFWrapped(ScreenManager.SpriteBatch, BBFont, 380, titleOffsets[0], answerOffsets[i], WorldRules.playerResponse[i], playerColours[i], 0, answerFontResizeFactor, answerFontResizeFactor, 1, 1, true, true);

                    //STRING 2
                    Font.DrawSFWrapped(ScreenManager.SpriteBatch, BBFont, 380, titleOffsets[2], answerOffsets[i], Math.Round(WorldRules.playerResponseTime[i], 2).ToString(), playerColours[i], 0, 1.3f, 1.3f, 1, 1, true, true);

                    //STRING 3
                    Font.DrawSFWrapped(ScreenManager.SpriteBatch, BBFont, 380, titleOffsets[3], answerOffsets[i], WorldRules.playerQuestionScore[i].ToString(), playerColours[i], 0, 1.3f, 1.3f, 1, 1, true, true);
                }

            }

            #endregion
            // The sprite batch is ended before the avatar pass, which changes the device viewport
            // for each player.
            ScreenManager.SpriteBatch.End();

            Viewport avatarViewport = viewport;
            avatarViewport.Width = 150;
            avatarViewport.Height = 150;

            for (int i = 0; i < playerShow; i++)
            {
                // Each avatar gets its own 150x150 viewport, 100 pixels above its row.
                // Even-numbered players sit at X 220 and odd-numbered players at X 920.
                avatarViewport.Y = answerOffsets[i] - 100;
                avatarViewport.X = titleOffsets[0] - 120 + i % 2 * 700;
                ScreenManager.GraphicsDevice.Viewport = avatarViewport;
                if (WorldRules.alivePlayer[i] == true && timeOver == false)
                {
                    WorldRules.avatarRenderer[i].View = Matrix.CreateLookAt(
                        new Vector3(0, 1, -2), 
                        new Vector3(0, 2, 10), 
                        new Vector3(0, 1, 0));
                    // The projection uses the square viewport's aspect ratio of 1, so the avatar
                    // is not stretched.
                    WorldRules.avatarRenderer[i].Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, avatarViewport.AspectRatio, 0.01f, 40);
                    WorldRules.avatarRenderer[i].Draw(WorldRules.avatarAnimation[i].BoneTransforms, WorldRules.avatarAnimation[i].Expression);
                }
            }

            // Restoring the full viewport is needed; otherwise later drawing in this frame would
            // be clipped to the last avatar's 150x150 area.
            ScreenManager.GraphicsDevice.Viewport = viewport;
        }
    }
}
