/*
 * Drives the quiz screens directly on the ScreenManager through a GameDriver, with no menu in
 * between. Each test first seeds the static WorldRules state a screen reads, such as active
 * players, scores, the question bank or a save file. It then adds the screen and advances game
 * time with Wait or Step, or feeds it input by hand. Last, it checks which screen ended on top or
 * what WorldRules and the save folder hold afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BrareTro.Tests
{
    /// <summary>
    /// The quiz screens, which no menu opens, run on the ScreenManager as the game would run them.
    /// </summary>
    public class QuizTests
    {
        /// <summary>
        /// The game time the results screens keep and advance their phases by, a frame at a time.
        /// </summary>
        static readonly GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.05));

        /// <summary>
        /// Marks players 1 and 2 active with the given round scores and sets questionNumber to 10,
        /// so a results screen added next sees a round these two players finished.
        /// </summary>
        static void PlayersOneAndTwoEndTheRound(int scoreOne, int scoreTwo)
        {
            WorldRules.activePlayer[0] = WorldRules.activePlayer[1] = true;
            WorldRules.playerScore[0] = scoreOne;
            WorldRules.playerScore[1] = scoreTwo;
            WorldRules.questionNumber = 10;
        }

        /// <summary>
        /// Only pad one's current state is set, holding just the given button; the previous state
        /// stays as new InputState made it, so one HandleInput call sees that button down.
        /// </summary>
        static InputState Pressing(Buttons button)
        {
            InputState input = new InputState();
            input.CurrentGamePadStates[0] = new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(button), new GamePadDPad());
            return input;
        }

        [Fact]
        public void TheFinalResultsEnterTheTotalLeaderWithTheTotalThoughAnotherTopsTheLastRound()
        {
            // The same check runs on both result chains: false goes through GameOverScreen4 to
            // HighScoreScreen3, and true through GameOverScreenMUM to HighScoreScreenMUM.
            foreach (bool pairs in new[] { false, true })
            {
                using (GameDriver driver = new GameDriver())
                {
                    // Player 1 carries 1000 into a round that player 2 wins 500 to 100, so the
                    // entry must hold player 1's total of 1000 + 100 = 1100, not player 2's larger
                    // round score.
                    WorldRules.playerTotalScore[0] = 1000;
                    PlayersOneAndTwoEndTheRound(100, 500);
                    driver.Screens.AddScreen(pairs ? new GameOverScreenMUM(frame) : new GameOverScreen4(frame));
                    // The chains differ in length, so the pairs chain reaches its entry screen
                    // within 4.5 seconds and the other is given 12.5.
                    driver.Wait(pairs ? 4.5 : 12.5);

                    GameScreen entry = driver.Top;
                    Assert.IsType(pairs ? typeof(HighScoreScreenMUM) : typeof(HighScoreScreen3), entry);
                    // The entry screen's private myName and myScore fields are read by reflection
                    // through GameDriver.Field.
                    Assert.Equal(("Player 1", 1100), (GameDriver.Field<string>(entry, "myName"), GameDriver.Field<int>(entry, "myScore")));
                }
            }
        }

        [Fact]
        public void ADrawnRoundIsAnnouncedInWhite()
        {
            using (GameDriver driver = new GameDriver())
            {
                WorldRules.remainingRounds = 1;
                // Equal round scores of 300 make a tie, which must produce the draw message in
                // white within half a second.
                PlayersOneAndTwoEndTheRound(300, 300);
                driver.Screens.AddScreen(new GameOverScreen(frame));
                driver.Wait(0.5);

                Assert.Equal("Players: 1 and 2 DRAW!", WorldRules.gameWonMessage);
                Assert.Equal(Color.White, WorldRules.gameWonMessageColor);
            }
        }

        [Fact]
        public void ACalculationAnswerStaysAsItWasConfirmed()
        {
            using (GameDriver driver = new GameDriver())
            {
                // The Calc screen needs a question to show: FillQuestionDatabase builds
                // allQuestions from the tables, and CopyQuestionDatabase fills currentQuestions
                // from them.
                WorldRules.FillQuestionDatabase();
                WorldRules.CopyQuestionDatabase();
                WorldRules.alivePlayer[0] = WorldRules.alivePlayer[1] = true;
                NewQuestionScreen question = new NewQuestionScreen(QuestionType.Calc, frame);
                driver.Screens.AddScreen(question);
                // One Step lets the screen take its first update before any input reaches it.
                driver.Step();

                // X and then Y leave player one's response one character long.
                question.HandleInput(Pressing(Buttons.X));
                question.HandleInput(Pressing(Buttons.Y));
                string answer = WorldRules.playerResponse[0];
                Assert.Equal(1, answer.Length);
                // A further X and then BigButton, which confirms, must leave that one-character
                // response unchanged.
                question.HandleInput(Pressing(Buttons.X));
                question.HandleInput(Pressing(Buttons.BigButton));
                Assert.Equal(answer, WorldRules.playerResponse[0]);
            }
        }

        [Fact]
        public void LeavingAQuizTakesItsBloomFromTheGame()
        {
            using (GameDriver driver = new GameDriver())
            {
                LocalGameplayScreen quiz = new LocalGameplayScreen();
                driver.Screens.AddScreen(quiz);
                // After one Step loads the quiz, removing it must also remove any BloomComponent
                // it placed in Game.Components.
                driver.Step();
                driver.Screens.RemoveScreen(quiz);

                Assert.Empty(driver.Game.Components.OfType<BloomComponent>());
            }
        }

        [Fact]
        public void TheQuizOptionsOpenedAgainKeepTheSavedNavigationAssist()
        {
            using (GameDriver driver = new GameDriver())
            {
                // The splash asks for the storage device before any options open.
                BoostMyPhysicsGame.deviceManager.PromptForDevice();
                // The options are opened with currentGameType at 0 each time.
                WorldRules.currentGameType = 0;
                // Opens the options, waits 1.5 seconds for the transition, leaves with Escape and
                // waits 1 second, after which the settings file must exist.
                void OpenAndLeaveTheOptions()
                {
                    driver.Screens.AddScreen(new OptionsMenuScreen());
                    driver.Wait(1.5);
                    driver.Press(Keys.Escape);
                    driver.Wait(1);
                    Assert.True(File.Exists(SaveTests.SaveFile(driver, "gamesettings.sav")));
                }

                OpenAndLeaveTheOptions();
                // Between the two openings the file is replaced by settings that set only rounds,
                // roundOneQuestions and questionTime, and the options opened again must leave
                // navAssist false.
                using (FileStream stream = File.Create(SaveTests.SaveFile(driver, "gamesettings.sav")))
                {
                    new XmlSerializer(typeof(WorldRules.GameSettingsData)).Serialize(stream, new WorldRules.GameSettingsData { rounds = 1, roundOneQuestions = 4, questionTime = 15 });
                }
                OpenAndLeaveTheOptions();
                Assert.False(WorldRules.navAssist);
            }
        }

        [Fact]
        public void TheQuizHighScoresAreSavedAsTheyStandToTheChosenDevice()
        {
            using (GameDriver driver = new GameDriver())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(WorldRules.HighScoreData));
                string file = SaveTests.SaveFile(driver, "highscores.sav");
                // The earlier file fills all eight names with a long string, so the read-back
                // below shows whether the new save replaced the whole file.
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                WorldRules.HighScoreData earlier = new WorldRules.HighScoreData(8);
                Array.Fill(earlier.PlayerName, "A name longer than any that follows");
                using (FileStream stream = File.Create(file))
                {
                    serializer.Serialize(stream, earlier);
                }

                // The storage device must be reported usable before the screen saves to it.
                Assert.True(WorldRules.IsStorageDeviceOK());
                WorldRules.highScores.PlayerName[0] = "Ann";
                WorldRules.highScores.Score[0] = 5000;
                WorldRules.highScores.TotalCorrect[0] = 8;
                WorldRules.highScores.TotalQuestions[0] = 10;
                // Only entry 0 of the in-memory table is set; one Step of HighScoreScreen2 writes
                // the table out.
                driver.Screens.AddScreen(new HighScoreScreen2());
                driver.Step();

                using (FileStream stream = File.OpenRead(file))
                {
                    WorldRules.HighScoreData saved = (WorldRules.HighScoreData)serializer.Deserialize(stream);
                    Assert.Equal(("Ann", 5000), (saved.PlayerName[0], saved.Score[0]));
                    // Entry 1 was never set in memory, so a null here shows the table was written
                    // as it stands and not merged with the earlier file.
                    Assert.Null(saved.PlayerName[1]);
                }
            }
        }
    }
}
