/*
 * Checks the rules the menus rest on, where possible without screens. Timer is stepped by hand
 * with fixed GameTime frames, while the high-score, question-bank, topic, question-animation and
 * grade checks run inside a GameDriver on the shared static WorldRules. The question-bank tests
 * call FillQuestionDatabase first, and the topic test calls CopyQuestionDatabase after changing
 * the topic flags, since the copy reads them.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace BrareTro.Tests
{
    /// <summary>
    /// The rules the menus rest on: the countdown, the high-score table and the question bank.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void TimerCountsDownInGameTimeAndStopsAtItsEnd()
        {
            Timer timer = new Timer();
            timer.Start(2);
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.5));
            // Two 0.5-second frames reach 1 of 2 seconds, so PercentComplete is 0.5 and the timer
            // still runs.
            timer.Update(frame);
            timer.Update(frame);
            Assert.True(timer.IsActive);
            Assert.Equal(0.5f, timer.PercentComplete);

            // Three more frames would make 2.5 seconds, yet CurrentDuration stops at 2,
            // PercentComplete at 1, and the timer goes inactive.
            timer.Update(frame);
            timer.Update(frame);
            timer.Update(frame);
            Assert.False(timer.IsActive);
            Assert.Equal(2, timer.CurrentDuration);
            Assert.Equal(1f, timer.PercentComplete);

            // Starting again resets CurrentDuration to 0 and makes the timer active.
            timer.Start(1);
            Assert.True(timer.IsActive);
            Assert.Equal(0, timer.CurrentDuration);
        }

        [Fact]
        public void AHighScoreGoesBelowTheScoresItDoesNotBeatAndPushesTheLastOut()
        {
            using (GameDriver driver = new GameDriver())
            {
                // The trial leaves MUMhighScores unchanged, as the trial save test shows, so the
                // paid game is switched on first.
                GameDriver.SetPaid(true);
                foreach (var entry in new[] { ("Ann", 2000), ("Bob", 100) })
                {
                    // Each entry screen gets 4.5 seconds before B leaves it.
                    driver.Screens.AddScreen(new HighScoreScreenMUM(entry.Item1, entry.Item2));
                    driver.Wait(4.5);
                    driver.Press(Microsoft.Xna.Framework.Input.Keys.B);
                }

                // 2000 ties an existing 2000 and goes in below it, pushing the last old entry out,
                // while 100 beats no score and never enters the table.
                Assert.Equal(new[] { "Marlo Vance", "Tobin Reyes", "Ann", "ElvishJumpSuit", "Whatsisname", "Thingymabob", "Memory Guy", "Jean-Luc Thinkhard" }, WorldRules.MUMhighScores.PlayerName);
                Assert.Equal(new[] { 2008, 2000, 2000, 1968, 1918, 1879, 1642, 1564 }, WorldRules.MUMhighScores.Score);
            }
        }

        [Fact]
        public void TheQuestionBankTurnsEveryTableRowIntoAQuestion()
        {
            using (GameDriver driver = new GameDriver())
            {
                // Only the questions this call appends are checked, found by skipping the count
                // allQuestions had before.
                int before = WorldRules.allQuestions.Count;
                WorldRules.FillQuestionDatabase();
                var added = WorldRules.allQuestions.Skip(before).ToList();

                // Eq and MC rows take 7 strings, TF, term and unit rows take 4, and each 12-string
                // calc row yields 10 questions; 24 calc strings, for example, give 2 rows and 20
                // questions.
                Assert.Equal(WorldRules.eqQuestion.Length / 7 + WorldRules.mcQuestion.Length / 7 + WorldRules.tfQuestion.Length / 4
                             + WorldRules.termQuestion.Length / 4 + WorldRules.unitQuestion.Length / 4 + 10 * (WorldRules.calcQuestion.Length / 12), added.Count);

                Question mc = added.First(q => q.qType == QuestionType.MC);
                Assert.Equal(WorldRules.mcQuestion[0], mc.qText);
                // The first MC question's right answer is its first option, and its topic comes
                // from column 5 of its row.
                Assert.Equal(mc.qRightAnswer, mc.qOption1Text);
                Assert.Equal(WorldRules.mcQuestion[5], mc.qTopic);

                Question tf = added.First(q => q.qType == QuestionType.TF);
                Assert.Contains(tf.qRightAnswer, new[] { tf.qOption1Text, tf.qOption2Text });

                Assert.All(added.Where(q => q.aName == "Speed"), speed => Assert.Equal("m/s", speed.correctUnit));
                foreach (Question calc in added.Where(q => q.qType == QuestionType.Calc))
                {
                    // Each calc question's answer is the text of A and B appears in its text.
                    // qCalcOrder picks the relation: "1DIV2" gives A = B / C, "2DIV1" gives A = C
                    // / B, and any other order gives A = B * C; with B = 12 and C = 3, "1DIV2"
                    // needs A = 4.
                    Assert.Equal(calc.A.ToString(), calc.qRightAnswer);
                    Assert.Contains(calc.B.ToString(), calc.qText);
                    switch (calc.qCalcOrder)
                    {
                        case "1DIV2": Assert.Equal(calc.A, calc.B / calc.C); break;
                        case "2DIV1": Assert.Equal(calc.A, calc.C / calc.B); break;
                        default: Assert.Equal(calc.A, calc.B * calc.C); break;
                    }
                }
            }
        }

        [Fact]
        public void ATrialQuizOnTopicsTheTrialLeavesOutFallsBackToPressure()
        {
            using (GameDriver driver = new GameDriver())
            {
                WorldRules.FillQuestionDatabase();
                // All nine topic flags are switched off before copying, yet the copied set must be
                // non-empty and hold only Pressure questions.
                WorldRules.electricityTopic = WorldRules.energyTopic = WorldRules.heatTopic = WorldRules.magnetismTopic = WorldRules.momentsTopic = false;
                WorldRules.motionTopic = WorldRules.pressureTopic = WorldRules.spaceTopic = WorldRules.wavesSoundLightTopic = false;
                WorldRules.CopyQuestionDatabase();

                Assert.NotEmpty(WorldRules.currentQuestions);
                Assert.All(WorldRules.currentQuestions, q => Assert.Equal("Pressure", q.qTopic));
            }
        }

        [Fact]
        public void AReversedQuestionFadesItsBackIn()
        {
            using (GameDriver driver = new GameDriver())
            {
                // An MC question with empty strings and zero numbers is enough for the animation
                // check.
                Question question = new Question(QuestionType.MC, "", "", "", "", "", "", 0, 0, 0, "", "", "", "", "", "");
                // Reversed at 10 seconds and updated at 10.75, the private frame field must lie
                // between 0 and 60.
                question.Reverse(new GameTime(TimeSpan.FromSeconds(10), TimeSpan.Zero));
                question.Update(new GameTime(TimeSpan.FromSeconds(10.75), TimeSpan.Zero));
                Assert.InRange(GameDriver.Field<int>(question, "frame"), 0, 60);
            }
        }

        [Fact]
        public void GradesRiseOnlyPastEachThreshold()
        {
            using (GameDriver driver = new GameDriver())
            {
                // Each threshold is inclusive: 30 gives 0 and 31 gives 1, on through 90 giving 6
                // and 91 giving 7.
                int[] percents = { 0, 30, 31, 40, 41, 45, 46, 50, 51, 60, 61, 75, 76, 90, 91, 100 };
                int[] grades = { 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7 };
                Assert.Equal(grades, percents.Select(p => WorldRules.GetGrade(p, 100)));
                // 2 of 3 is about 66.7 percent, which falls between 61 and 75 and so gives grade
                // 5.
                Assert.Equal(5, WorldRules.GetGrade(2, 3));
            }
        }
    }
}
