#region File Description
//-----------------------------------------------------------------------------
// NewQuestionScreen.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace BrareTro 
{
    /// <summary>
    /// A popup screen that shows a quiz question and collects
    /// the answers of the players.
    /// </summary>
    public class NewQuestionScreen : GameScreen
    {
        private const string usageText = " $n $n A button = Okay $n $n B button = Cancel";
        #region Fields

        /// <summary>
        /// Question text shown above the options; in Calc mode Draw appends the unit in
        /// parentheses, and in EQ and MC mode it is word-wrapped to the question box width by
        /// parseText.
        /// </summary>
        string qText;
        /// <summary>
        /// Texts of the four answer slots after shuffling. Slots A, B, X and Y match the face
        /// buttons A, B, X and Y in HandleInput, and the chosen slot's text replaces the pressed
        /// letter as the player's response. TF fills only A and Y.
        /// </summary>
        string optionAText;
        string optionBText;
        string optionXText;
        string optionYText;

        /// <summary>
        /// Recomputed on every HandleInput call: it starts true and is cleared when any player's
        /// responded flag differs from their alive flag. Draw reads the last value to stop drawing
        /// avatars once answering is over.
        /// </summary>
        bool answeringCompleted = false;
        /// <summary>
        /// Labels of the three quantities of a Calc question; ShowMethod passes them to the
        /// fraction or product printer to spell out the worked formula.
        /// </summary>
        string aName;
        string bName;
        string cName;
        /// <summary>
        /// Layout key read by ShowMethod: "1DIV2", "2DIV1", "1TIMES2" or "2TIMES1". Any other value
        /// draws no method panel at all.
        /// </summary>
        string calcType;

        /// <summary>
        /// GameTime handed to the constructor. HandleInput receives no GameTime of its own, so the
        /// timer is advanced with this stored instance on every call.
        /// </summary>
        GameTime gameTime;

        /// <summary>
        /// Values of a Calc question. A is also copied into numericAnswer, which the answer reveal
        /// and the method display show as the result.
        /// </summary>
        int A;
        int B;
        int C;
        bool DPadUsed = false;

        /// <summary>
        /// Latest left-stick position for each of the four controllers, refreshed on each
        /// HandleInput call in Calc mode.
        /// </summary>
        Vector2[] PlayerLSPOS = { Vector2.Zero, Vector2.Zero, Vector2.Zero, Vector2.Zero };
        /// <summary>
        /// Digit each player has highlighted on a 3x3 keypad laid out 1-2-3 / 4-5-6 / 7-8-9. It
        /// starts at 5, the centre, and HandleInput keeps it within 1..9.
        /// </summary>
        int[] PlayerKeyPadValue = { 5, 5, 5, 5 };
        /// <summary>
        /// Keypad cell (1..9) each stick currently points at, with the previous cell beside it. A
        /// move registers only when the stick enters a new cell. Both arrays start at 5, the
        /// resting cell, so a centred stick causes no move on the first frame.
        /// </summary>
        int[] LeftStickValue = { 5, 5, 5, 5 };
        int[] OldLeftStickValue = { 5, 5, 5, 5 };

        /// <summary>
        /// Right answer of the picked question as text. Draw compares option or grid text against
        /// it to mark the correct one when debug or seeAnswer is on. The Calc case does not set it
        /// and uses numericAnswer instead.
        /// </summary>
        string correctAnswer;
        string correctUnit;
        int numericAnswer;
        /// <summary>
        /// Sixteen answers shown as a 4x4 grid in Term and Unit mode. The index is row * 4 +
        /// column, which matches both the two-press mapping in HandleInput and the i % 4, i / 4
        /// layout in Draw.
        /// </summary>
        string[] termGridText = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Topic folder and image name, set in the constructor and joined by LoadContent into the
        /// path Textures/QuizImages/topic/image.
        /// </summary>
        string qTopic;
        string qResourceName;
        string qID;
        /// <summary>
        /// Chooses the branch in every method: which question is taken, which assets load, how
        /// controller input is read and what is drawn.
        /// </summary>
        QuestionType qType;

        /// <summary>
        /// Countdown for the question. The constructor starts it, HandleInput advances it and reads
        /// it for response times, and Draw uses its PercentComplete for the shrinking bar.
        /// </summary>
        Timer timer = new Timer();
        /// <summary>
        /// True once the timer is no longer active. Together with answeringCompleted, it ends the
        /// question and hides the avatars in Draw.
        /// </summary>
        bool timeOver = false;
        /// <summary>
        /// Set by revise-mode input and never reset by this screen. Once requested, the method or
        /// the answer stays visible until the screen closes.
        /// </summary>
        bool seeMethod = false;
        bool seeAnswer = false;

        SpriteFont smallFont;
        /// <summary>
        /// BBFont draws options, grid cells, the method panel and the Calc reveal. BBLrgFont draws
        /// the question text.
        /// </summary>
        SpriteFont BBFont;
        SpriteFont BBLrgFont;

        /// <summary>
        /// Plain texture stretched into rectangles for the timer bar, the method and answer
        /// backgrounds, and the fraction dividing lines.
        /// </summary>
        Texture2D blankTexture;

        /// <summary>
        /// Header for the current question type. Draw centres it horizontally from its width, so it
        /// must be loaded before the first Draw.
        /// </summary>
        Texture2D titleTexture0;
        Texture2D questionBoxTexture;
        Texture2D resourceTexture;
        Texture2D currentTitleTexture;
        Texture2D titleTexture2;

        /// <summary>
        /// Recomputed on every Draw call and also read by ShowMethod. As a result, the method panel
        /// sits exactly where the question image is drawn and follows its transition slide.
        /// </summary>
        Vector2 resourcePosition;

        #endregion

        #region Events

        /// <summary>
        /// Event raised when answering is over.
        /// </summary>
        public event EventHandler<EventArgs> Accepted;


        public event EventHandler<EventArgs> Cancelled;


        #endregion

        #region Initialization


        /// <summary>
        /// Picks the next question of the given type and resets the per-player answer state in
        /// WorldRules. It then starts the question music and the timer, and fills the fields
        /// HandleInput and Draw read. LoadContent depends on this running first, because it builds
        /// image paths from qTopic and qResourceName set here.
        /// </summary>
        public NewQuestionScreen(QuestionType qType, GameTime gameTime)
        {
            this.gameTime = gameTime;
            AudioManager.PlayCue("groupJingles");


            // qRef ends in 0..99 (a value 0..999 taken mod 100) and matters only in the Term and
            // Unit cases. There, qRef % 16 picks the grid slot that receives the correct answer;
            // e.g. 437 becomes 37, and 37 % 16 puts the answer in slot 5.
            Random r = new Random();
            int qRef = r.Next(0, 1000);
            qRef %= 100;
            this.qType = qType;

            // Marks a question as running in the shared game state; HandleInput sets it back to
            // false when answering ends.
            WorldRules.activeQuestion = true;
            
            // Clears each player's previous answer before any input is read. The response time
            // defaults to the full question time, so a player who never answers keeps the slowest
            // possible time.
            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                WorldRules.playerResponse[i] = "";
                WorldRules.playerResponded[i] = false;
                WorldRules.playerResponseTime[i] = WorldRules.questionTime;

                // Every avatar restarts on happy preset 1; the same reset is done again for
                // indices 0..3 when the question ends.
                WorldRules.avatarAnimation[i] =
                    new AvatarAnimation(WorldRules.allHappyPresets[1]);
            }
            string temp;
            string[] options = { "", "", "", "" };
            int first = 0;
            int second = 0;


            // The cue is kept in WorldRules so HandleInput can stop it immediately when answering
            // ends.
            WorldRules.questionMusic = AudioManager.GetCue("GroupDrumLoops");
            WorldRules.questionMusic.Play();
            switch (this.qType)
            {

                case QuestionType.EQ:
                    // Sorting by orderUsed and taking the first match picks the question of this
                    // type with the smallest orderUsed. Stamping it with questionNumber below
                    // moves it behind the others in the next sort. If no question of this type
                    // exists, Find returns null and the field reads that follow throw.
                    WorldRules.currentQuestions.Sort((q1, q2) => q1.orderUsed.CompareTo(q2.orderUsed));
                    Question EQQuestion = WorldRules.currentQuestions.Find(q => q.qType == QuestionType.EQ);
                    qText = EQQuestion.qText;
                    correctAnswer = EQQuestion.qRightAnswer;
                    optionAText = EQQuestion.qOption1Text;
                    optionBText = EQQuestion.qOption2Text;
                    optionXText = EQQuestion.qOption3Text;
                    optionYText = EQQuestion.qOption4Text;
                    qTopic = EQQuestion.qTopic;
                    qResourceName = EQQuestion.qImage;
                    // questionNumber is increased after stamping, so each picked question gets a
                    // larger orderUsed than any picked before it.
                    EQQuestion.orderUsed = WorldRules.questionNumber;
                    // Published for code outside this screen that needs the right answer after the
                    // question closes.
                    WorldRules.lastCorrectAnswer = EQQuestion.qRightAnswer;
                    WorldRules.questionNumber++;
                    options[0] = optionAText;
                    options[1] = optionBText;
                    options[2] = optionXText;
                    options[3] = optionYText;
                    first = 0;
                    second = 0;

                    // Seven swaps of two randomly chosen slots shuffle the options. A swap can
                    // pick the same slot twice and change nothing, so the right answer may stay in
                    // its original slot.
                    for (int n = 0; n < 7; n++)
                    {
                        first = RandomMath.Random.Next(4);
                        second = RandomMath.Random.Next(4);
                        temp = options[first];
                        options[first] = options[second];
                        options[second] = temp;
                    }
                    // The shuffled texts go back into the slot fields that HandleInput maps
                    // buttons to and Draw prints.
                    optionAText = options[0];
                    optionBText = options[1];
                    optionXText = options[2];
                    optionYText = options[3];

                    break;
                case QuestionType.MC:
                    WorldRules.currentQuestions.Sort((q1, q2) => q1.orderUsed.CompareTo(q2.orderUsed));
                    Question MCQuestion = WorldRules.currentQuestions.Find(q => q.qType == QuestionType.MC);
                    qText = MCQuestion.qText;
                    correctAnswer = MCQuestion.qRightAnswer;
                    optionAText = MCQuestion.qOption1Text;
                    optionBText = MCQuestion.qOption2Text;
                    optionXText = MCQuestion.qOption3Text;
                    optionYText = MCQuestion.qOption4Text;
                    qTopic = MCQuestion.qTopic;
                    qResourceName = MCQuestion.qImage;
                    MCQuestion.orderUsed = WorldRules.questionNumber;
                    WorldRules.lastCorrectAnswer = MCQuestion.qRightAnswer;
                    WorldRules.questionNumber++;
                    options[0] = optionAText;
                    options[1] = optionBText;
                    options[2] = optionXText;
                    options[3] = optionYText;
                    first = 0;
                    second = 0;

                    // Same shuffle as EQ but with four swaps.
                    for (int n = 0; n < 4; n++)
                    {
                        first = RandomMath.Random.Next(4);
                        second = RandomMath.Random.Next(4);
                        temp = options[first];
                        options[first] = options[second];
                        options[second] = temp;
                    }
                    optionAText = options[0];
                    optionBText = options[1];
                    optionXText = options[2];
                    optionYText = options[3];

                    break;
                // No shuffle here: option 1 goes to slot A and option 2 to slot Y, and slots B and
                // X stay unset. Draw shows fixed True and False labels, and HandleInput turns
                // button A into "True" and B into "False".
                case QuestionType.TF:
                    WorldRules.currentQuestions.Sort((q1, q2) => q1.orderUsed.CompareTo(q2.orderUsed));
                    Question TFQuestion = WorldRules.currentQuestions.Find(q => q.qType == QuestionType.TF);
                    qText = TFQuestion.qText;
                    correctAnswer = TFQuestion.qRightAnswer;
                    optionAText = TFQuestion.qOption1Text;
                    optionYText = TFQuestion.qOption2Text;
                    qTopic = TFQuestion.qTopic;
                    qResourceName = TFQuestion.qImage;
                    TFQuestion.orderUsed = WorldRules.questionNumber;
                    WorldRules.questionNumber++;
                    WorldRules.lastCorrectAnswer = TFQuestion.qRightAnswer;
                    
                    break;
                case QuestionType.Term:
                    WorldRules.currentQuestions.Sort((q1, q2) => q1.orderUsed.CompareTo(q2.orderUsed));
                    Question TermQuestion = WorldRules.currentQuestions.Find(q => q.qType == QuestionType.Term);


                    // Distractors come from every Term question in allQuestions, not only the
                    // current set.
                    List<Question> randomTermSource =
                        WorldRules.allQuestions.FindAll(q => q.qType == QuestionType.Term);


                    qText = TermQuestion.qText;
                    correctAnswer = TermQuestion.qRightAnswer;

                    // Removing the picked question keeps its own answer out of the filler. After
                    // removal the list must still hold at least 16 questions, or the List indexer
                    // below throws ArgumentOutOfRangeException. The 16 fillers are taken in list
                    // order, not at random.
                    randomTermSource.Remove(TermQuestion);
                    for (int i = 0; i < 16; i++)
                    {
                        termGridText[i] = randomTermSource[i].qRightAnswer;
                    }

                    // The correct answer overwrites one filler slot chosen by qRef; e.g. qRef 37
                    // writes it into slot 5, row 1, column 1 of the grid.
                    termGridText[qRef % 16] = TermQuestion.qRightAnswer;

                    TermQuestion.orderUsed = WorldRules.questionNumber;
                    WorldRules.questionNumber++;
                    WorldRules.lastCorrectAnswer = TermQuestion.qRightAnswer;

                    break;
                case QuestionType.Unit:
                    WorldRules.currentQuestions.Sort((q1, q2) => q1.orderUsed.CompareTo(q2.orderUsed));
                    Question UnitQuestion = WorldRules.currentQuestions.Find(q => q.qType == QuestionType.Unit);

                    // Same grid build as the Term case, using Unit questions for the fillers.
                    List<Question> randomUnitSource =
                        WorldRules.allQuestions.FindAll(q => q.qType == QuestionType.Unit);
                    qText = UnitQuestion.qText;
                    correctAnswer = UnitQuestion.qRightAnswer;

                    // At least 16 other Unit questions must remain after this removal for the loop
                    // below to fill the grid.
                    randomUnitSource.Remove(UnitQuestion);
                    for (int i = 0; i < 16; i++)
                    {
                        termGridText[i] = randomUnitSource[i].qRightAnswer;
                    }

                    termGridText[qRef % 16] = UnitQuestion.qRightAnswer;

                    UnitQuestion.orderUsed = WorldRules.questionNumber;
                    WorldRules.questionNumber++;
                    WorldRules.lastCorrectAnswer = UnitQuestion.qRightAnswer;

                    break;
                // Calc questions have no options. Players type a one- or two-digit number on a
                // keypad, and A is the value shown as the answer.
                case QuestionType.Calc:
                    WorldRules.currentQuestions.Sort((q1, q2) => q1.orderUsed.CompareTo(q2.orderUsed));
                    Question CalcQuestion = WorldRules.currentQuestions.Find(q => q.qType == QuestionType.Calc);

                    calcType = CalcQuestion.qCalcOrder;
                    A = CalcQuestion.A;
                    B = CalcQuestion.B;
                    C = CalcQuestion.C;
                    // The displayed answer is A; ShowMethod also receives it as the left-hand side
                    // of the formula.
                    numericAnswer = A;
                    correctUnit = CalcQuestion.correctUnit;
                    qText = CalcQuestion.qText;
                    aName = CalcQuestion.aName;
                    bName = CalcQuestion.bName;
                    cName = CalcQuestion.cName;
                    qTopic = CalcQuestion.qTopic;
                    qResourceName = CalcQuestion.qImage;
                    CalcQuestion.orderUsed = WorldRules.questionNumber;
                    WorldRules.questionNumber++;
                    WorldRules.lastCorrectAnswer = CalcQuestion.qRightAnswer;
                    break;
                // An unlisted type leaves all question fields unset.
                default:
                    break;
            }

            IsPopup = true;

            // Fade-in and fade-out each take 0.75 s.
            TransitionOnTime = TimeSpan.FromSeconds(0.75);
            TransitionOffTime = TimeSpan.FromSeconds(0.75);

            // The extra 0.75 s equals TransitionOnTime, so the countdown includes the fade-in on
            // top of the question time.
            timer.Start(WorldRules.questionTime + 0.75);

        }

        /// <summary>
        /// Greedy word wrap: it appends words to the current line until adding the next one would
        /// measure wider than Width, then ends the line with '\n'. The test uses the length of the
        /// measured size vector, width and height combined. Example: with the line holding "aa bb "
        /// and "aa bb cc" measuring over Width, the result gets "aa bb \n" and the next line starts
        /// with "cc ". Each line keeps a trailing space.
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
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent NewQuestionScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            // Fonts and the blank texture come from ScreenManager.Content, while headers, question
            // boxes and quiz images come from ScreenManager.Game.Content.
            smallFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MessageBox");
            BBFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont2");
            BBLrgFont = ScreenManager.Content.Load<SpriteFont>("Fonts/MirLargeFont");
            blankTexture = ScreenManager.Content.Load<Texture2D>("Textures/blank");
            titleTexture2 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/feature_icons_title");
            currentTitleTexture = titleTexture0;
            
            // Term and Unit load no resourceTexture, and Draw draws no image for those types. The
            // other types need qTopic and qResourceName from the constructor to form the asset
            // path. Content.Load throws ContentLoadException if that asset does not exist.
            switch (qType)
            {
                case QuestionType.EQ:
                    titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/equation_title");
                    questionBoxTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Screens/eq_question_box");
                    resourceTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/QuizImages/" + qTopic + "/" + qResourceName);

                    break;
                case QuestionType.MC:
                    titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/mc_title");
                    questionBoxTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Screens/mc_question_box2");
                    resourceTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/QuizImages/" + qTopic + "/" + qResourceName);

                    break;
                case QuestionType.TF:
                    titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/tf_title");
                    questionBoxTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Screens/tf_question_box");
                    resourceTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/QuizImages/" + qTopic + "/" + qResourceName);

                    break;
                case QuestionType.Term:
                    titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/term_title");
                    questionBoxTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Screens/term_question_box");

                    break;
                case QuestionType.Unit:
                    titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/unit_title");
                    questionBoxTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Screens/unit_question_box");

                    break;
                case QuestionType.Calc:
                    titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/calc_title");
                    questionBoxTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Screens/calc_question_box");
                    resourceTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/QuizImages/" + qTopic + "/" + qResourceName);

                    break;
            }
            base.LoadContent();
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Runs once per frame. It records revise-mode requests and reads each controller's answer
        /// for the current question type. It then advances the timer, and when every alive player
        /// has answered or time runs out, it raises Accepted, switches the game to marking and
        /// closes the screen.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Showing the method or the answer only works in revise mode; otherwise the requests
            // are ignored.
            if (input.ShowMethod && WorldRules.reviseMode)
            {
                seeMethod = true;
            }
            if (input.ShowAnswer && WorldRules.reviseMode)
            {
                seeAnswer = true;
            }

            // Assumed complete until the player loop below finds an alive player without an
            // answer.
            answeringCompleted = true;
            
            switch (qType)
            {
                case QuestionType.EQ:

                    for (int c = 0; c < WorldRules.MAX_PLAYERS; c++)
                    {
                        // New presses are appended as letters, but only while the player has not
                        // answered yet. Presses from players who are not alive are appended too,
                        // but the next check never turns them into an answer.
                        if (input.IsNewButtonPress(Buttons.A, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "A";
                        }
                        if (input.IsNewButtonPress(Buttons.B, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "B";
                        }
                        if (input.IsNewButtonPress(Buttons.X, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "X";
                        }
                        if (input.IsNewButtonPress(Buttons.Y, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "Y";
                        }
                        if ((WorldRules.alivePlayer[c]) && (WorldRules.playerResponse[c].Length >= 1) && (!WorldRules.playerResponded[c]))
                        {
                            //Response of A = First Body Option, B = Second, X = Third, and Y = Fourth since we are using the controller and not trusting any
                            //hard code on layout of the buttons on the Controller
                            switch (WorldRules.playerResponse[c])
                            {
                                case "A":
                                    WorldRules.playerResponse[c] = optionAText;
                                    break;
                                case "B":
                                    WorldRules.playerResponse[c] = optionBText;
                                    break;
                                case "X":
                                    WorldRules.playerResponse[c] = optionXText;
                                    break;
                                case "Y":
                                    WorldRules.playerResponse[c] = optionYText;
                                    break;
                            }
                            // Locks the answer so later presses are ignored, and stores the
                            // timer's CurrentDuration rounded to five decimals as the response
                            // time.
                            WorldRules.playerResponded[c] = true;
                            WorldRules.playerResponseTime[c] = Math.Round(timer.CurrentDuration, 5);

                        }
                        // Answering stays incomplete while any player's responded flag differs
                        // from their alive flag. Players who are not alive never get the flag set
                        // here, so they do not hold the question open. With no alive players, the
                        // question ends on the first call.
                        if (WorldRules.playerResponded[c] != WorldRules.alivePlayer[c])
                        {
                            answeringCompleted = false;
                        }
                    }
                    break;
                // Identical to the EQ handling: one press picks slot A, B, X or Y and is replaced
                // by that slot's text.
                case QuestionType.MC:

                    for (int c = 0; c < WorldRules.MAX_PLAYERS; c++)
                    {
                        if (input.IsNewButtonPress(Buttons.A, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "A";
                        }
                        if (input.IsNewButtonPress(Buttons.B, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "B";
                        }
                        if (input.IsNewButtonPress(Buttons.X, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "X";
                        }
                        if (input.IsNewButtonPress(Buttons.Y, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "Y";
                        }
                        if ((WorldRules.alivePlayer[c]) && (WorldRules.playerResponse[c].Length >= 1) && (!WorldRules.playerResponded[c]))
                        {
                            //Response of A = First Body Option, B = Second, X = Third, and Y = Fourth since we are using the controller and not trusting any
                            //hard code on layout of the buttons on the Controller
                            switch (WorldRules.playerResponse[c])
                            {
                                case "A":
                                    WorldRules.playerResponse[c] = optionAText;
                                    break;
                                case "B":
                                    WorldRules.playerResponse[c] = optionBText;
                                    break;
                                case "X":
                                    WorldRules.playerResponse[c] = optionXText;
                                    break;
                                case "Y":
                                    WorldRules.playerResponse[c] = optionYText;
                                    break;
                            }
                            WorldRules.playerResponded[c] = true;
                            WorldRules.playerResponseTime[c] = Math.Round(timer.CurrentDuration, 5);

                        }
                        if (WorldRules.playerResponded[c] != WorldRules.alivePlayer[c])
                        {
                            answeringCompleted = false;
                        }
                    }
                    break;
                // Only A and B are read: A records "True" and B records "False", matching the
                // labels Draw places at the A and X positions.
                case QuestionType.TF:

                    for (int c = 0; c < WorldRules.MAX_PLAYERS; c++)
                    {
                        if (input.IsNewButtonPress(Buttons.A, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "A";
                        }
                        if (input.IsNewButtonPress(Buttons.B, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "B";
                        }
                        if ((WorldRules.alivePlayer[c]) && (WorldRules.playerResponse[c].Length >= 1) && (!WorldRules.playerResponded[c]))
                        {
                            switch (WorldRules.playerResponse[c])
                            {
                                case "A":
                                    WorldRules.playerResponse[c] = "True";
                                    break;
                                case "B":
                                    WorldRules.playerResponse[c] = "False";
                                    break;
                            }
                            WorldRules.playerResponded[c] = true;
                            WorldRules.playerResponseTime[c] = Math.Round(timer.CurrentDuration, 5);

                        }
                        if (WorldRules.playerResponded[c] != WorldRules.alivePlayer[c])
                        {
                            answeringCompleted = false;
                        }
                    }
                    break;
                // Two presses pick a grid cell. The first letter is the column (Y, X, B, A for
                // columns 0 to 3) and the second the row (A, B, X, Y for rows 0 to 3), giving
                // index row * 4 + column. E.g. B then X is column 2, row 2, cell 10.
                case QuestionType.Term:

                    for (int c = 0; c < WorldRules.MAX_PLAYERS; c++)
                    {
                        if (input.IsNewButtonPress(Buttons.A, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "A";
                        }
                        if (input.IsNewButtonPress(Buttons.B, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "B";
                        }
                        if (input.IsNewButtonPress(Buttons.X, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "X";
                        }
                        if (input.IsNewButtonPress(Buttons.Y, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "Y";
                        }
                        // Nothing is locked until at least two letters have been collected, so the
                        // first press alone is kept as a partial response.
                        if ((WorldRules.alivePlayer[c]) && (WorldRules.playerResponse[c].Length >= 2) && (!WorldRules.playerResponded[c]))
                        {
                            string playerResponse = WorldRules.playerResponse[c];

                            switch (playerResponse)
                            {
                                case "YA":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[0];
                                    }
                                    break;
                                case "XA":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[1];
                                    }
                                    break;
                                case "BA":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[2];
                                    }
                                    break;
                                case "AA":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[3];
                                    }
                                    break;
                                case "YB":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[4];
                                    }
                                    break;
                                case "XB":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[5];
                                    }
                                    break;
                                case "BB":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[6];
                                    }
                                    break;
                                case "AB":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[7];
                                    }
                                    break;
                                case "YX":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[8];
                                    }
                                    break;
                                case "XX":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[9];
                                    }
                                    break;
                                case "BX":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[10];
                                    }
                                    break;

                                case "AX":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[11];
                                    }
                                    break;
                                case "YY":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[12];
                                    }
                                    break;
                                case "XY":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[13];
                                    }
                                    break;
                                case "BY":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[14];
                                    }
                                    break;

                                case "AY":
                                    if (playerResponse.Length == 2)
                                    {
                                        WorldRules.playerResponse[c] = termGridText[15];
                                    }
                                    break;

                            }

                            // Locked as soon as two or more letters exist; the stored text is the
                            // chosen cell's answer.
                            WorldRules.playerResponded[c] = true;
                            WorldRules.playerResponseTime[c] = Math.Round(timer.CurrentDuration, 5);

                        }
                        if (WorldRules.playerResponded[c] != WorldRules.alivePlayer[c])
                        {
                            answeringCompleted = false;
                        }
                    }
                    break;
                // Same two-press column/row mapping as Term, reading from the same termGridText
                // grid.
                case QuestionType.Unit:

                    for (int c = 0; c < WorldRules.MAX_PLAYERS; c++)
                    {
                        if (input.IsNewButtonPress(Buttons.A, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "A";
                        }
                        if (input.IsNewButtonPress(Buttons.B, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "B";
                        }
                        if (input.IsNewButtonPress(Buttons.X, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "X";
                        }
                        if (input.IsNewButtonPress(Buttons.Y, (PlayerIndex)c) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += "Y";
                        }
                        if ((WorldRules.alivePlayer[c]) && (WorldRules.playerResponse[c].Length >= 2) && (!WorldRules.playerResponded[c]))
                        {
                            switch (WorldRules.playerResponse[c])
                            {
                                case "YA":
                                    WorldRules.playerResponse[c] = termGridText[0];
                                    break;
                                case "XA":
                                    WorldRules.playerResponse[c] = termGridText[1];
                                    break;
                                case "BA":
                                    WorldRules.playerResponse[c] = termGridText[2];
                                    break;
                                case "AA":
                                    WorldRules.playerResponse[c] = termGridText[3];
                                    break;
                                case "YB":
                                    WorldRules.playerResponse[c] = termGridText[4];
                                    break;
                                case "XB":
                                    WorldRules.playerResponse[c] = termGridText[5];
                                    break;
                                case "BB":
                                    WorldRules.playerResponse[c] = termGridText[6];
                                    break;
                                case "AB":
                                    WorldRules.playerResponse[c] = termGridText[7];
                                    break;
                                case "YX":
                                    WorldRules.playerResponse[c] = termGridText[8];
                                    break;
                                case "XX":
                                    WorldRules.playerResponse[c] = termGridText[9];
                                    break;
                                case "BX":
                                    WorldRules.playerResponse[c] = termGridText[10];
                                    break;

                                case "AX":
                                    WorldRules.playerResponse[c] = termGridText[11];
                                    break;
                                case "YY":
                                    WorldRules.playerResponse[c] = termGridText[12];
                                    break;
                                case "XY":
                                    WorldRules.playerResponse[c] = termGridText[13];
                                    break;
                                case "BY":
                                    WorldRules.playerResponse[c] = termGridText[14];
                                    break;

                                case "AY":
                                    WorldRules.playerResponse[c] = termGridText[15];
                                    break;

                            }

                            WorldRules.playerResponded[c] = true;
                            WorldRules.playerResponseTime[c] = Math.Round(timer.CurrentDuration, 5);

                        }
                        if (WorldRules.playerResponded[c] != WorldRules.alivePlayer[c])
                        {
                            answeringCompleted = false;
                        }
                    }
                    break;
                // Calc input works like a keypad. The stick or D-pad moves the highlighted digit,
                // X types it, the stick click or big button types a 0 as the second digit, B
                // clears and Y submits.
                case QuestionType.Calc:

                    for (int c = 0; c < WorldRules.MAX_PLAYERS; c++)
                    {

                        // 5 means the stick did not enter a new cell this frame, and it matches
                        // none of the four move values below.
                        int keypad = 5;
                        PlayerLSPOS[c] = input.LeftStickPos((PlayerIndex)c);
                        // Maps the stick to a keypad cell 1..9 with 5 at rest. The column is
                        // ceil((x + 1.05) * 1.45), giving 1..3. The row is ceil((-y + 1.05) *
                        // 1.45) - 1, giving 0..2, times 3. At rest, x = 0 gives ceil(1.52) = 2 and
                        // y = 0 gives (2 - 1) * 3 = 3, so the cell is 5. Full up gives ceil(0.07)
                        // - 1 = 0, so the cell is 2. The centre column spans roughly x from -0.36
                        // to 0.33.
                        LeftStickValue[c] = (int)Math.Ceiling((PlayerLSPOS[c].X + 1.05) * 1.45) + ((int)(Math.Ceiling((PlayerLSPOS[c].Y * -1 + 1.05) * 1.45) - 1) * 3);
                        // A move registers only when the cell changes. Holding the stick steps
                        // once, and the stick must return through another cell before the same
                        // direction moves again.
                        if (LeftStickValue[c] != OldLeftStickValue[c])
                        {
                            keypad = LeftStickValue[c];
                            OldLeftStickValue[c] = LeftStickValue[c];
                        }

                        if (WorldRules.alivePlayer[c])
                        {
                            // Up (D-pad or stick cell 2) subtracts one row of 3 unless already in
                            // the top row; e.g. 8 becomes 5.
                            if (input.IsNewButtonPress(Buttons.DPadUp, (PlayerIndex)c) || keypad == 2)
                            {
                                if (PlayerKeyPadValue[c] > 3)
                                {
                                    PlayerKeyPadValue[c] -= 3;
                                }
                            }
                        }

                        if (WorldRules.alivePlayer[c])
                        {
                            // Down (D-pad or stick cell 8) adds 3 unless already in the bottom
                            // row; e.g. 2 becomes 5.
                            if (input.IsNewButtonPress(Buttons.DPadDown, (PlayerIndex)c) || keypad == 8)
                            {
                                if (PlayerKeyPadValue[c] < 7)
                                {
                                    PlayerKeyPadValue[c] += 3;
                                }
                            }
                        }

                        if (WorldRules.alivePlayer[c])
                        {
                            // Left (D-pad or stick cell 4) subtracts 1 while above 0, so it
                            // crosses row ends: 4 becomes 3. From 1 it gives 0, which the clamp
                            // below raises back to 1.
                            if (input.IsNewButtonPress(Buttons.DPadLeft, (PlayerIndex)c) || keypad == 4)
                            {
                                if (PlayerKeyPadValue[c] > 0)
                                {
                                    PlayerKeyPadValue[c] -= 1;
                                }
                            }
                        }
                        if (WorldRules.alivePlayer[c])
                        {
                            // Right (D-pad or stick cell 6) adds 1 below 9 and also crosses row
                            // ends: 3 becomes 4.
                            if (input.IsNewButtonPress(Buttons.DPadRight, (PlayerIndex)c) || keypad == 6)
                            {
                                if (PlayerKeyPadValue[c] < 9)
                                {
                                    PlayerKeyPadValue[c] = PlayerKeyPadValue[c] + 1;
                                }
                            }
                        }
                        // Keeps the digit within 1..9 after the moves above.
                        if (PlayerKeyPadValue[c] > 9)
                        {
                            PlayerKeyPadValue[c] = 9;
                        }
                        if (PlayerKeyPadValue[c] < 1)
                        {
                            PlayerKeyPadValue[c] = 1;
                        }
                        // B wipes whatever digits the player has typed so far, letting them start
                        // again before submitting.
                        if ((WorldRules.alivePlayer[c]) && (input.IsNewButtonPress(Buttons.B, (PlayerIndex)c) && (!WorldRules.playerResponded[c])))
                        {
                            WorldRules.playerResponse[c] = "";
                        }
                        // X appends the highlighted digit as text through string concatenation,
                        // and only while fewer than two characters are typed. This caps the answer
                        // at two digits.
                        if ((WorldRules.alivePlayer[c]) && (input.IsNewButtonPress(Buttons.X, (PlayerIndex)c)) && (WorldRules.playerResponse[c].Length < 2) && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += PlayerKeyPadValue[c];
                        }
                        // A zero can only be the second digit, because the keypad has no 0 cell.
                        // This allows 10, 20 … 90 but never a leading zero.
                        if ((WorldRules.alivePlayer[c]) && (input.IsNewButtonPress(Buttons.LeftStick, (PlayerIndex)c)) && WorldRules.playerResponse[c].Length == 1 && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += (0);
                        }
                        if ((WorldRules.alivePlayer[c]) && (input.IsNewButtonPress(Buttons.BigButton, (PlayerIndex)c)) && WorldRules.playerResponse[c].Length == 1 && (!WorldRules.playerResponded[c]))
                        {
                            WorldRules.playerResponse[c] += (0);
                        }
                        // Y submits whatever is typed, including an empty string, and records the
                        // response time the same way as the other types.
                        if ((WorldRules.alivePlayer[c]) && (input.IsNewButtonPress(Buttons.Y, (PlayerIndex)c) && (!WorldRules.playerResponded[c])))
                        {
                            WorldRules.playerResponded[c] = true;
                            WorldRules.playerResponseTime[c] = Math.Round(timer.CurrentDuration, 5);
                        }
                        
                        if (WorldRules.playerResponded[c] != WorldRules.alivePlayer[c])
                        {
                            answeringCompleted = false;
                        }
                    }
                    break;
            }
            // While the timer runs it is advanced with the GameTime stored at construction; once
            // inactive, the time is over.
            if (timer.IsActive)
            {
                timeOver = false;
                timer.Update(gameTime);
            }
            else
            {
                timeOver = true;
            }
            
            // Ends the question when every alive player has answered or the time has run out.
            if (answeringCompleted || timeOver)
            {
                AudioManager.PlayCue("EndOfAnswering");
                // Accepted is raised before the WorldRules flags below change, so handlers still
                // see activeQuestion as true.
                if (Accepted != null)
                    Accepted(this, EventArgs.Empty);
                WorldRules.activeQuestion = false;
                // Turning on markingTime hands the collected responses and times over to the
                // marking stage.
                WorldRules.getNewQuestion = false;
                WorldRules.markingTime = true;
                // Stops the looping question music at once rather than letting it fade.
                if (WorldRules.questionMusic.IsPlaying)
                    WorldRules.questionMusic.Stop(AudioStopOptions.Immediate);
                // Resets the avatars at indices 0 to 3 to happy preset 1, the same preset the
                // constructor uses.
                WorldRules.avatarAnimation[0] = new AvatarAnimation(WorldRules.allHappyPresets[1]);
                WorldRules.avatarAnimation[1] = new AvatarAnimation(WorldRules.allHappyPresets[1]);
                WorldRules.avatarAnimation[2] = new AvatarAnimation(WorldRules.allHappyPresets[1]);
                WorldRules.avatarAnimation[3] = new AvatarAnimation(WorldRules.allHappyPresets[1]);
                ExitScreen();
            }
        }

        //Private method to print out the words and numbers that explain  variables calculations
        void PrintBoverC(SpriteBatch spriteBatch, SpriteFont font, Color color,
            int x, int y, string AName, string BName, string CName,
            int AValue, int BValue, int CValue, string AUnits)
        {
            // Draws the Calc working as two stacked fractions: first "A = B over C" with names,
            // then "= value over value", then "= A units". Every text line uses TransitionAlpha so
            // the panel fades with the screen.
            float scaleAName = 1f;
            x += 10;
            // Width of the wider of the two names plus 10 px; it sets both the divider length and
            // the name scaling.
            int widthOfEq = (int)Math.Max(font.MeasureString(BName).X, font.MeasureString(CName).X) + 10;
            // Horizontal offset of the fraction, which starts after "AName = " plus 10 px.
            int AOffset = 10 + (int)font.MeasureString(AName + " = ").X;

            // Names wider than 120 px are shrunk to fit; e.g. a 240 px name gets scale 0.5. The
            // offset is scaled to match so the fraction stays next to it.
            if (font.MeasureString(AName).X > 120)
                scaleAName = 120 / font.MeasureString(AName).X;
            AOffset = (int)(AOffset * scaleAName);
            Font.DrawSFWrapped(spriteBatch, font, 250, x + 5, y, AName + " = ", new Color(color.R, color.G, color.B, TransitionAlpha), 0, scaleAName, 1, 1, 1, false, true);

            // Moves down about a third of a line so the dividing line sits level with the middle
            // of "A =".
            y += (int)(font.MeasureString(" ").Y * 0.3);

            // The name fraction uses the AName scale unless it is wider than 170 px. In that case
            // it is shrunk toward 180 px; e.g. width 200 gives 0.9.
            float scaleWidth = scaleAName;
            if (widthOfEq > 170)
                scaleWidth = 180f / widthOfEq;
            // The numerator is drawn 0.9 line heights above the divider.
            Font.DrawSFWrapped(spriteBatch, font, 250, x + AOffset + 5, y - (int)(font.MeasureString(" ").Y * 0.9), BName, new Color(color.R, color.G, color.B, TransitionAlpha), 0, scaleWidth, 1, 1, 1, false, true);
            Rectangle divideLine = new
                Rectangle(x + AOffset,
                    y,
                    (int)(widthOfEq * scaleWidth),
                    4);
            // Line alpha is 212/255 of TransitionAlpha; e.g. a fully visible screen (255) gives
            // 212.
            spriteBatch.Draw(blankTexture, divideLine, new Color(color.R, color.G, color.B, (byte)(212 * TransitionAlpha / 255)));
            // The denominator sits just below the divider.
            Font.DrawSFWrapped(spriteBatch, font, 250, x + AOffset + 5, y + (int)(font.MeasureString(" ").Y * 0.05), CName, new Color(color.R, color.G, color.B, TransitionAlpha), 0, scaleWidth, 1, 1, 1, false, true);
            // Steps 1.7 line heights down to the row of numbers.
            y += (int)(font.MeasureString(" ").Y * 1.7);

            // "= " is placed 20 px left of where the fraction starts.
            Font.DrawSFWrapped(spriteBatch, font, 250, x + AOffset - 20, y, "= ", new Color(color.R, color.G, color.B, TransitionAlpha), 0, 1, 1, 1, 1, false, true);

            // The number fraction repeats the same layout at scale 1, with its own divider width.
            y += (int)(font.MeasureString(" ").Y * 0.3);
            widthOfEq = (int)Math.Max(font.MeasureString(BValue.ToString()).X, font.MeasureString(CValue.ToString()).X) + 10; //Max length of B or C values along with a 10 as a buffer
            Font.DrawSFWrapped(spriteBatch, font, 250, x + AOffset + 5, y - (int)(font.MeasureString(" ").Y * 0.9), BValue.ToString(), new Color(color.R, color.G, color.B, TransitionAlpha), 0, 1, 1, 1, 1, false, true);
            divideLine = new
                Rectangle(x + AOffset,
                    y,
                    widthOfEq,
                    4);
            spriteBatch.Draw(blankTexture, divideLine, new Color(color.R, color.G, color.B, (byte)(212 * TransitionAlpha / 255)));
            Font.DrawSFWrapped(spriteBatch, font, 250, x + AOffset + 5, y + (int)(font.MeasureString(" ").Y * 0.05), CValue.ToString(), new Color(color.R, color.G, color.B, TransitionAlpha), 0, 1, 1, 1, 1, false, true);

            y += (int)(font.MeasureString(" ").Y * 1.2);


            // The last row shows the result A with its unit, again preceded by "= ".
            Font.DrawSFWrapped(spriteBatch, font, 250, x + AOffset - 20, y, "= ", new Color(color.R, color.G, color.B, TransitionAlpha), 0, 1, 1, 1, 1, false, true);
            Font.DrawSFWrapped(spriteBatch, font, 250, x + AOffset, y, AValue.ToString() + " " + AUnits, new Color(color.R, color.G, color.B, TransitionAlpha), 0, 1, 1, 1, 1, false, true);
        }

        //Private method to print out the words and numbers that explain a multiplication calc
        void PrintBtimesC(SpriteBatch spriteBatch, SpriteFont font, Color color,
            int x, int y, string AName, string BName, string CName,
            int AValue, int BValue, int CValue, string AUnits)
        {
            // Value and result rows are indented 100 px from the panel's left edge.
            int textStart = 100;
            // Scales the whole "A = B x C" line to exactly 320 px wide, shrinking or enlarging it.
            // A 400 px line gets 0.8 and a 200 px line gets 1.6.
            float horiz =  320f / (font.MeasureString(AName + " = "+BName + " x " + CName).X);
            Font.DrawSFWrapped(spriteBatch, font, 350, x + 15 + 5, y, AName + " = " + BName + " x " + CName, new Color(color.R, color.G, color.B, TransitionAlpha), 0, horiz, 1, 1, 1, false, true);
            // Each row sits 1.5 line heights below the previous one.
            y += (int)(font.MeasureString(" ").Y * 1.5);
            // Substitutes the numbers for B and C at scale 1.
            Font.DrawSFWrapped(spriteBatch, font, 200, x + textStart + 5, y, " = " + BValue.ToString() + " x " + CValue.ToString(), new Color(color.R, color.G, color.B, TransitionAlpha), 0, 1, 1, 1, 1, false, true);
            y += (int)(font.MeasureString(" ").Y * 1.5);
            // Final row with the result and its unit.
            Font.DrawSFWrapped(spriteBatch, font, 200, x + textStart, y, " = " + AValue.ToString() + " " + AUnits, new Color(color.R, color.G, color.B, TransitionAlpha), 0, 1, 1, 1, 1, false, true);

        }

        //private method that is going to call the correct method to put the calculation out to the console along with the sentences that
        //will explain it
        void ShowMethod(string calcType, SpriteBatch spriteBatch, Color color,
            int A, int B, int C
            , string aName, string bName, string cName, string aUnits)
        {

            // Chooses the fraction or product layout. The "2" variants swap B and C, both names
            // and values, so the same printer shows C first. For example, "2DIV1" prints A = C /
            // B. Each case first darkens a 350x255 panel at the image position, then starts the
            // text 50 px lower.
            switch (calcType)
            {
                case "1DIV2":

                    Rectangle MethodRecs = new Rectangle((int)resourcePosition.X, (int)resourcePosition.Y, 350, 255);
                    // Panel alpha is 212/255 of TransitionAlpha, so the panel fades in and out
                    // with the screen.
                    spriteBatch.Draw(blankTexture, MethodRecs, new Color(28, 28, 28, 212 * TransitionAlpha / 255));

                    PrintBoverC(spriteBatch, BBFont, color,
                       (int)resourcePosition.X, (int)resourcePosition.Y + 50, aName, bName, cName,
                       A, B, C, this.correctUnit);

                    break;
                case "2DIV1":

                    MethodRecs = new Rectangle((int)resourcePosition.X, (int)resourcePosition.Y, 350, 255);
                    spriteBatch.Draw(blankTexture, MethodRecs, new Color(28, 28, 28, 212 * TransitionAlpha / 255));

                    PrintBoverC(spriteBatch, BBFont, color,
                        (int)resourcePosition.X, (int)resourcePosition.Y + 50, aName, cName, bName,
                        A, C, B, this.correctUnit);

                    break;
                case "1TIMES2":

                    MethodRecs = new Rectangle((int)resourcePosition.X, (int)resourcePosition.Y, 350, 255);
                    spriteBatch.Draw(blankTexture, MethodRecs, new Color(28, 28, 28, 212 * TransitionAlpha / 255));

                    PrintBtimesC(spriteBatch, BBFont, color,
                        (int)resourcePosition.X, (int)resourcePosition.Y +50, aName, bName, cName,
                        A, B, C, this.correctUnit);

                    break;
                case "2TIMES1":

                    MethodRecs = new Rectangle((int)resourcePosition.X, (int)resourcePosition.Y, 350, 255);
                    spriteBatch.Draw(blankTexture, MethodRecs, new Color(28, 28, 28, 212 * TransitionAlpha / 255));

                    PrintBtimesC(spriteBatch, BBFont, color,
                        (int)resourcePosition.X, (int)resourcePosition.Y +50, aName, cName, bName,
                        A, C, B, this.correctUnit);

                    break;
                // Unknown layout keys draw nothing, not even the background panel.
                default:
                   

                    break;

            }
        }
        #endregion

        #region Draw


        /// <summary>
        /// Draws the popup in two passes. A 2D SpriteBatch pass draws the header, timer bar and the
        /// layout for the question type. A 3D pass then draws the avatar of each player who has
        /// answered, in a small viewport beside the board. The original viewport is restored at the
        /// end.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            // Darkens the screen below to 90% of TransitionAlpha, so the popup never fully hides
            // it.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha*9/10);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Color textColor = new Color((byte)(255), (byte)(255), (byte)(255), TransitionAlpha);
            Color colorA = Color.AliceBlue;
            Color colorB = Color.LightGreen;
            // colorX is Gray with its red channel forced to 255, giving a pinkish tint for the
            // second option.
            Color colorX = Color.Gray; colorX.R = (byte)(255);
            Color colorY = Color.LightBlue;
            Color colorQ = Color.Yellow;
            Color colorW = Color.White;
            // Only colorA gets TransitionAlpha directly. The other colors are rebuilt with
            // TransitionAlpha at each draw call.
            colorA.A = TransitionAlpha;
            // Top-left of the question box. Every option, grid and avatar position below is
            // measured from it.
            Vector2 startPos = new Vector2(240f, 160f);
            // The header is centred horizontally and placed 5% of the viewport height from the
            // top.
            Vector2 titleTexturePosition = new Vector2((viewportSize.X - titleTexture0.Width) / 2, (float)(viewportSize.Y * 0.05));
            // The image and the Calc method panel start at (280, 380), below the question text.
            resourcePosition = new Vector2(startPos.X+40 , startPos.Y + 220);
            // Options share x = 660 and sit at y = 385, 450, 515 and 580, in 65 px steps.
            Vector2 optionAPosition = new Vector2(startPos.X + 150 + 270, startPos.Y + 225);
            Vector2 optionBPosition = new Vector2(startPos.X + 150 + 270, startPos.Y + 225 + 65);
            Vector2 optionXPosition = new Vector2(startPos.X + 150 + 270, startPos.Y + 225 + 65 + 65);
            Vector2 optionYPosition = new Vector2(startPos.X + 150 + 270, startPos.Y + 225 + 65 + 65 + 65);

            Vector2 qPos = new Vector2(startPos.X + 150 + 270, startPos.Y + 225);
            Vector2 midOfBoard = new Vector2(startPos.X + 150 + 270, startPos.Y + 225 + 65 + 65);
            int termGridX = 165;
            int termGridOffsetY = 50;

            // Gentle zooming in and out transition
            float transitionOffset = (float)System.Math.Pow(TransitionPosition, 2);
            // The offset grows with the square of TransitionPosition and is scaled to 256 px. At
            // position 0.5 the image drops 64 px and the header rises 64 px. At 0, fully on, both
            // sit in place.
            resourcePosition.Y += transitionOffset * 256;
            titleTexturePosition.Y -= transitionOffset * 256;

            Rectangle boardRect = new Rectangle(240, 160, 800, 500);
            Rectangle questionRect = new Rectangle(280, 200, 700, 150);
            int borderSize = 5;


            Rectangle rectangleSize = new
                Rectangle(boardRect.X - borderSize, boardRect.Y - borderSize,
                    boardRect.Width + 2 * borderSize, boardRect.Height + 2 * borderSize);

            // Begin with default settings draws sprites in call order, so later draws cover
            // earlier ones. This is why the question box goes over the image.
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(titleTexture0, titleTexturePosition, new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));
            int DrawTimerWidth = 700;
            // The bar shrinks as time passes: at 25% complete its width is 700 - 175 = 525 px.
            Rectangle timerBar = new Rectangle((int)(startPos.X + 45), (int)(startPos.Y + 24), DrawTimerWidth - (int)(timer.PercentComplete * DrawTimerWidth), 300);
            // Color moves from green to red with progress (R = 255p, G = 255 - 255p). The alpha
            // stays faint at 55/255 of TransitionAlpha.
            ScreenManager.SpriteBatch.Draw(blankTexture, timerBar, new Color((byte)(255 * timer.PercentComplete / 1), (byte)(255 - (255 * timer.PercentComplete / 1)), (byte)(0), (byte)(55 * TransitionAlpha / 255)));

            switch (qType)
            {

                case QuestionType.EQ:
                    ScreenManager.SpriteBatch.Draw(resourceTexture, resourcePosition,
                        new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));
                    ScreenManager.SpriteBatch.Draw(questionBoxTexture, startPos,
                        new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));

                    // Widest of the four option texts in BBFont; the shared scale below is based
                    // on it.
                    float maxWidth = BBFont.MeasureString(optionAText).X;
                    if (BBFont.MeasureString(optionBText).X > maxWidth)
                        maxWidth = BBFont.MeasureString(optionBText).X;
                    if (BBFont.MeasureString(optionYText).X > maxWidth)
                        maxWidth = BBFont.MeasureString(optionYText).X;
                    if (BBFont.MeasureString(optionXText).X > maxWidth)
                        maxWidth = BBFont.MeasureString(optionXText).X;

                    string wrappedQ;

                    // Wraps the question to the 700 px question area before drawing it in the
                    // large font.
                    wrappedQ = parseText(qText, BBLrgFont, questionRect.Width);

                    Vector2 qVecter = new Vector2(questionRect.X + 10, questionRect.Y);
                    ScreenManager.SpriteBatch.DrawString(BBLrgFont, wrappedQ, qVecter, colorA);

                    float centerTextWithDrawScale = 1;
                    float yOffset = 1.2f;
                    // All options are scaled so the widest becomes 300 px, which can enlarge or
                    // shrink them; e.g. a widest width of 400 px gives 0.75.
                    centerTextWithDrawScale = 300 / maxWidth;
                    // When debug or seeAnswer is on, the option whose text equals correctAnswer is
                    // drawn with the second-to-last argument set to true. All other cases pass
                    // false.
                    if (WorldRules.debug || seeAnswer)
                    {
                        if (optionAText == correctAnswer)
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionAPosition.X, (int)optionAPosition.Y, optionAText, new Color(colorB.R, colorB.G, colorB.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, true, true);
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionAPosition.X, (int)optionAPosition.Y, optionAText, new Color(colorB.R, colorB.G, colorB.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, false, true);
                    }
                    else
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionAPosition.X, (int)optionAPosition.Y, optionAText, new Color(colorB.R, colorB.G, colorB.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, false, true);
                    if (WorldRules.debug ||seeAnswer)
                    {
                        if (optionBText == correctAnswer)
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionBPosition.X, (int)optionBPosition.Y, optionBText, new Color(colorX.R, colorX.G, colorX.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, true, true);
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionBPosition.X, (int)optionBPosition.Y, optionBText, new Color(colorX.R, colorX.G, colorX.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, false, true);
                    }
                    else
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionBPosition.X, (int)optionBPosition.Y, optionBText, new Color(colorX.R, colorX.G, colorX.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, false, true);
                    if (WorldRules.debug ||seeAnswer)
                    {
                        if (optionXText == correctAnswer)
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionXPosition.X, (int)optionXPosition.Y, optionXText, new Color(colorY.R, colorY.G, colorY.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, true, true);
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionXPosition.X, (int)optionXPosition.Y, optionXText, new Color(colorY.R, colorY.G, colorY.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, false, true);
                    }
                    else
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionXPosition.X, (int)optionXPosition.Y, optionXText, new Color(colorY.R, colorY.G, colorY.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, false, true);
                    if (WorldRules.debug || seeAnswer)
                    {
                        if (optionYText == correctAnswer)
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionYPosition.X, (int)optionYPosition.Y, optionYText, new Color(colorQ.R, colorQ.G, colorQ.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, true, true);
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionYPosition.X, (int)optionYPosition.Y, optionYText, new Color(colorQ.R, colorQ.G, colorQ.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, false, true);
                    }
                    else
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 320, (int)optionYPosition.X, (int)optionYPosition.Y, optionYText, new Color(colorQ.R, colorQ.G, colorQ.B, TransitionAlpha), 0, centerTextWithDrawScale, yOffset, 1, 1, false, true);

                    break;
                // Same layout as EQ, but with a different option scale and text raised 5 px.
                case QuestionType.MC:

                    ScreenManager.SpriteBatch.Draw(resourceTexture, resourcePosition,
                        new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));
                    ScreenManager.SpriteBatch.Draw(questionBoxTexture, startPos,
                        new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));

                    maxWidth = BBFont.MeasureString(optionAText).X;
                    if (BBFont.MeasureString(optionBText).X > maxWidth)
                        maxWidth = BBFont.MeasureString(optionBText).X;
                    if (BBFont.MeasureString(optionYText).X > maxWidth)
                        maxWidth = BBFont.MeasureString(optionYText).X;
                    if (BBFont.MeasureString(optionXText).X > maxWidth)
                        maxWidth = BBFont.MeasureString(optionXText).X;

                    wrappedQ = parseText(qText, BBLrgFont, questionRect.Width);

                    qVecter = new Vector2(questionRect.X + 10, questionRect.Y);
                    ScreenManager.SpriteBatch.DrawString(BBLrgFont, wrappedQ, qVecter, colorA);

                    // Scale is 0.7 when the widest option is 350 px or more. Otherwise it is 320 /
                    // width, capped at 1.2. Width 300 gives about 1.07, width 200 gives 1.6, which
                    // is capped to 1.2, and width 400 stays at 0.7.
                    centerTextWithDrawScale = 0.7f;
                    if (maxWidth < 350)
                        centerTextWithDrawScale = 320 / maxWidth;
                    if (centerTextWithDrawScale > 1.2f)
                        centerTextWithDrawScale = 1.2f;
                    int textOffset = -5;
                    if (WorldRules.debug ||seeAnswer)
                    {
                        if (optionAText == correctAnswer)
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionAPosition.X, (int)optionAPosition.Y + textOffset, optionAText, new Color(colorB.R, colorB.G, colorB.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, true, true);
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionAPosition.X, (int)optionAPosition.Y + textOffset, optionAText, new Color(colorB.R, colorB.G, colorB.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, false, true);
                    }
                    else
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionAPosition.X, (int)optionAPosition.Y + textOffset, optionAText, new Color(colorB.R, colorB.G, colorB.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, false, true);
                    if (WorldRules.debug ||seeAnswer)
                    {
                        if (optionBText == correctAnswer)
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionBPosition.X, (int)optionBPosition.Y + textOffset, optionBText, new Color(colorX.R, colorX.G, colorX.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, true, true);
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionBPosition.X, (int)optionBPosition.Y + textOffset, optionBText, new Color(colorX.R, colorX.G, colorX.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, false, true);
                    }
                    else
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionBPosition.X, (int)optionBPosition.Y + textOffset, optionBText, new Color(colorX.R, colorX.G, colorX.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, false, true);
                    if (WorldRules.debug ||seeAnswer)
                    {
                        if (optionXText == correctAnswer)
                            Font
                            .DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionXPosition.X,
                        (int)optionXPosition.Y + textOffset,
                        optionXText, new Color(colorY.R, colorY.G, colorY.B, TransitionAlpha), 0,
                        centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, true, true);
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionXPosition.X, (int)optionXPosition.Y + textOffset, optionXText, new Color(colorY.R, colorY.G, colorY.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, false, true);
                    }
                    else
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionXPosition.X, (int)optionXPosition.Y + textOffset, optionXText, new Color(colorY.R, colorY.G, colorY.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, false, true);
                    if (WorldRules.debug ||seeAnswer)
                    {
                        if (optionYText == correctAnswer)
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionYPosition.X, (int)optionYPosition.Y + textOffset, optionYText, new Color(colorQ.R, colorQ.G, colorQ.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, true, true);
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionYPosition.X, (int)optionYPosition.Y + textOffset, optionYText, new Color(colorQ.R, colorQ.G, colorQ.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, false, true);
                    }
                    else
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 330, (int)optionYPosition.X, (int)optionYPosition.Y + textOffset, optionYText, new Color(colorQ.R, colorQ.G, colorQ.B, TransitionAlpha), 0, centerTextWithDrawScale, centerTextWithDrawScale, 1, 1, false, true);

                    break;
                case QuestionType.TF:
                    ScreenManager.SpriteBatch.Draw(resourceTexture, resourcePosition,
                        new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));
                    ScreenManager.SpriteBatch.Draw(questionBoxTexture, startPos,
                        new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));
                    
                    // The question text is drawn at scale 1.1 without parseText; wrapping to
                    // questionRect.Width is left to the wrapped-draw call.
                    qVecter = new Vector2(questionRect.X + 10, questionRect.Y + 10);
                    Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBLrgFont, questionRect.Width, (int)qVecter.X, (int)qVecter.Y, qText, new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha), 0, 1.1f, 1.1f, 1, 1, false, true);
                    if (WorldRules.debug ||seeAnswer)
                    {
                        // "False" is drawn at the third option position and "True" at the first.
                        // They are enlarged 3x horizontally and 2.3x vertically and highlighted
                        // under the same debug/seeAnswer rule.
                        if ("False" == correctAnswer)
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, questionRect.Width, (int)optionXPosition.X, (int)optionXPosition.Y, "False", new Color(colorX.R, colorX.G, colorX.B, TransitionAlpha), 0, 3f, 2.3f, 2, 2, true, true);
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, questionRect.Width, (int)optionXPosition.X, (int)optionXPosition.Y, "False", new Color(colorX.R, colorX.G, colorX.B, TransitionAlpha), 0, 3f, 2.3f, 2, 2, false, true);
                    }
                    else
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, questionRect.Width, (int)optionXPosition.X, (int)optionXPosition.Y, "False", new Color(colorX.R, colorX.G, colorX.B, TransitionAlpha), 0, 3f, 2.3f, 2, 2, false, true);
                    if (WorldRules.debug ||seeAnswer)
                    {
                        if ("True" == correctAnswer)
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, questionRect.Width, (int)optionAPosition.X, (int)optionAPosition.Y, "True", new Color(colorB.R, colorB.G, colorB.B, TransitionAlpha), 0, 3f, 2.3f, 2, 2, true, true);
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, questionRect.Width, (int)optionAPosition.X, (int)optionAPosition.Y, "True", new Color(colorB.R, colorB.G, colorB.B, TransitionAlpha), 0, 3f, 2.3f, 2, 2, false, true);
                    }
                    else
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, questionRect.Width, (int)optionAPosition.X, (int)optionAPosition.Y, "True", new Color(colorB.R, colorB.G, colorB.B, TransitionAlpha), 0, 3f, 2.3f, 2, 2, false, true);
                    break;
                // Term shows no image; the question box is drawn first and the 16 answers are laid
                // over it as a grid.
                case QuestionType.Term:

                    qVecter = new Vector2(questionRect.X + 10, questionRect.Y + 10);
                    ScreenManager.SpriteBatch.Draw(questionBoxTexture, startPos,
                        new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));
                    Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBLrgFont, questionRect.Width, (int)qVecter.X, (int)qVecter.Y, qText, new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha), 0, 1f, 1f, 1, 1, false, true);

                    // Grid origin is (357, 377); cells are 165 px apart horizontally and 50 px
                    // apart vertically.
                    Vector2 termVector = new Vector2(startPos.X + 117, startPos.Y + 217);
                    for (int i = 0; i < 16; i++)
                    {
                        centerTextWithDrawScale = 1;
                        // Text wider than 90% of a cell (148.5 px) is shrunk to 87% of the cell
                        // width; e.g. 200 px gives 165 / 200 * 0.87 ≈ 0.72. The vertical scale
                        // stays at 0.8.
                        if (BBFont.MeasureString(termGridText[i]).X > termGridX * 0.9f)
                            centerTextWithDrawScale = (termGridX / BBFont.MeasureString(termGridText[i]).X) * 0.87f;
                        // i % 4 gives the column and i / 4 the row; e.g. cell 10 is column 2, row
                        // 2, at (687, 477).
                        qVecter = new Vector2((int)termVector.X + (termGridX * (i % 4)), (int)termVector.Y + (termGridOffsetY * (i / 4)));
                        // Each cell has its own color from WorldRules.BoardColors, which must hold
                        // at least 16 entries.
                        Color colorCountDown = WorldRules.BoardColors[i];
                        if (WorldRules.debug ||seeAnswer)
                        {
                            if (termGridText[i] == correctAnswer)
                                Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 200, (int)qVecter.X, (int)qVecter.Y, termGridText[i], new Color(colorCountDown.R, colorCountDown.G, colorCountDown.B, TransitionAlpha), 0, centerTextWithDrawScale, 0.8f, 1, 1, true, true);
                            else
                                Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 200, (int)qVecter.X, (int)qVecter.Y, termGridText[i], new Color(colorCountDown.R, colorCountDown.G, colorCountDown.B, TransitionAlpha), 0, centerTextWithDrawScale, 0.8f, 1, 1, false, true);
                        }
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 200, (int)qVecter.X, (int)qVecter.Y, termGridText[i], new Color(colorCountDown.R, colorCountDown.G, colorCountDown.B, TransitionAlpha), 0, centerTextWithDrawScale, 0.8f, 1, 1, false, true);
                    }
                    break;
                // Same grid drawing as Term.
                case QuestionType.Unit:
                    qVecter = new Vector2(questionRect.X + 10, questionRect.Y + 10);
                    ScreenManager.SpriteBatch.Draw(questionBoxTexture, startPos,
                        new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));
                    Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBLrgFont, questionRect.Width, (int)qVecter.X, (int)qVecter.Y, qText, new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha), 0, 1f, 1f, 1, 1, false, true);


                    termVector = new Vector2(startPos.X + 117, startPos.Y + 217);
                    for (int i = 0; i < 16; i++)
                    {

                        centerTextWithDrawScale = 1;
                        if (BBFont.MeasureString(termGridText[i]).X > termGridX * 0.9f)
                            centerTextWithDrawScale = (termGridX / BBFont.MeasureString(termGridText[i]).X) * 0.87f;
                        qVecter = new Vector2((int)termVector.X + (termGridX * (i % 4)), (int)termVector.Y + (termGridOffsetY * (i / 4)));
                        Color colorCountDown = WorldRules.BoardColors[i];
                        if (WorldRules.debug ||seeAnswer)
                        {
                            if (termGridText[i] == correctAnswer)
                                Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 200, (int)qVecter.X, (int)qVecter.Y, termGridText[i], new Color(colorCountDown.R, colorCountDown.G, colorCountDown.B, TransitionAlpha), 0, centerTextWithDrawScale, 0.8f, 1, 1, true, true);
                            else
                                Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 200, (int)qVecter.X, (int)qVecter.Y, termGridText[i], new Color(colorCountDown.R, colorCountDown.G, colorCountDown.B, TransitionAlpha), 0, centerTextWithDrawScale, 0.8f, 1, 1, false, true);
                        }
                        else
                            Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, 200, (int)qVecter.X, (int)qVecter.Y, termGridText[i], new Color(colorCountDown.R, colorCountDown.G, colorCountDown.B, TransitionAlpha), 0, centerTextWithDrawScale, 0.8f, 1, 1, false, true);
                    }
                    break;
                // Calc draws the image, then the optional method panel, then the question box over
                // both, because sprites are drawn in call order.
                case QuestionType.Calc:

                    qVecter = new Vector2(questionRect.X + 10, questionRect.Y + 10);
                    ScreenManager.SpriteBatch.Draw(resourceTexture, resourcePosition,
                        new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));
                    if (seeMethod)
                    {
                        ShowMethod(calcType, this.ScreenManager.SpriteBatch,
                            colorW, numericAnswer, B, C,
                            aName, bName, cName, correctUnit);
                    }
                    ScreenManager.SpriteBatch.Draw(questionBoxTexture, startPos,
                        new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha));
                    // Typed digits appear at four fixed spots, left and right of the board in the
                    // upper and lower halves, each in that player's color.
                    Font.Draw(this.ScreenManager.SpriteBatch, FontStyle.Font01, 150, 320, WorldRules.playerResponse[0], WorldRules.colorOfPlayer[0], 0, 2, 0, true, false);
                    Font.Draw(this.ScreenManager.SpriteBatch, FontStyle.Font01, 1030, 320, WorldRules.playerResponse[1], WorldRules.colorOfPlayer[1], 0, 2, 0, true, false);
                    Font.Draw(this.ScreenManager.SpriteBatch, FontStyle.Font01, 150, 630, WorldRules.playerResponse[2], WorldRules.colorOfPlayer[2], 0, 2, 0, true, false);
                    Font.Draw(this.ScreenManager.SpriteBatch, FontStyle.Font01, 1030, 630, WorldRules.playerResponse[3], WorldRules.colorOfPlayer[3], 0, 2, 0, true, false);

                    // The highlighted keypad digit is shown 110 px above each player's typed
                    // answer.
                    Font.Draw(this.ScreenManager.SpriteBatch, FontStyle.Keypads, 150, 210, PlayerKeyPadValue[0].ToString(), WorldRules.colorOfPlayer[0], 0, 2, 0, true, false);
                    Font.Draw(this.ScreenManager.SpriteBatch, FontStyle.Keypads, 1030, 210, PlayerKeyPadValue[1].ToString(), WorldRules.colorOfPlayer[1], 0, 2, 0, true, false);
                    Font.Draw(this.ScreenManager.SpriteBatch, FontStyle.Keypads, 150, 520, PlayerKeyPadValue[2].ToString(), WorldRules.colorOfPlayer[2], 0, 2, 0, true, false);
                    Font.Draw(this.ScreenManager.SpriteBatch, FontStyle.Keypads, 1030, 520, PlayerKeyPadValue[3].ToString(), WorldRules.colorOfPlayer[3], 0, 2, 0, true, false);

                    // The unit is appended to the question so players know which unit their number
                    // is taken in.
                    Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBLrgFont, questionRect.Width, (int)qVecter.X, (int)qVecter.Y, 
                                       qText + "  (in "+correctUnit+")", new Color(colorW.R, colorW.G, colorW.B, TransitionAlpha), 0, 1f, 0.9f, 1, 1, false, true);

                    //Question Screen is set up and running, need to do the answer reveal
                    if (seeAnswer)
                    {
                        // The reveal draws a dark 330x60 box at the first option position with
                        // numericAnswer and its unit at scale 1.6.
                        Rectangle dispAnwser = new Rectangle((int)optionAPosition.X, (int)optionAPosition.Y, 330, 60);
                        ScreenManager.SpriteBatch.Draw(blankTexture, dispAnwser, new Color(28, 28, 28, 212 * TransitionAlpha / 255));
                        Font.DrawSFWrapped(this.ScreenManager.SpriteBatch, BBFont, questionRect.Width, (int)optionAPosition.X, (int)optionAPosition.Y, (numericAnswer) + " " + correctUnit, new Color(colorY.R, colorY.G, colorY.B, TransitionAlpha), 0, 1.6f, 1.6f, 2, 2, false, true);
                    }
                            
                    break;

            }
            // The sprite batch must end before the viewport changes and the avatar rendering
            // below.
            ScreenManager.SpriteBatch.End();

            // Viewport is a struct, so this copy keeps the full-screen values for restoring after
            // the per-player viewports.
            Viewport originalVP = viewport;
            viewport.Width = 300;
            viewport.Height = 300;

            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                // i % 2 picks the left or right side and i / 2 the upper or lower row. Player 3,
                // for example, gets the 300x300 viewport at (940, 410).
                viewport.X = (int)startPos.X - 150 + (i % 2) * 850;
                viewport.Y = (int)startPos.Y + (i / 2) * 250;
                ScreenManager.GraphicsDevice.Viewport = viewport;

                // An avatar appears only after its player has answered, and only while the
                // question is still running.
                if (WorldRules.playerResponded[i] && !answeringCompleted && !timeOver)
                {

                    // The camera looks along +Z from 3 units behind the avatar at height 1, toward
                    // the point (0, 1, 0).
                    WorldRules.avatarRenderer[i].View = Matrix.CreateLookAt(
                        new Vector3(0.0f, 1.0f, -3.0f), new Vector3(0f, 1.0f, 0), Vector3.Up);
                    // The aspect ratio comes from the 300x300 viewport, so it is 1.
                    WorldRules.avatarRenderer[i].Projection = Matrix.CreatePerspectiveFieldOfView
                        (MathHelper.PiOver4, viewport.AspectRatio, 0.01f, 40f);
                    WorldRules.avatarRenderer[i].Draw(WorldRules.avatarAnimation[i].BoneTransforms,
                        WorldRules.avatarAnimation[i].Expression);
                }
            }

            // Restores the full viewport so later screens do not draw into the last player's
            // 300x300 area.
            viewport = originalVP;
            ScreenManager.GraphicsDevice.Viewport = originalVP;
        }


        #endregion
    }
}
