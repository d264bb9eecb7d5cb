using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BrareTro.Tests
{
    /// <summary>
    /// Settings and high scores reach the storage folder only in the paid game.
    /// </summary>
    public class SaveTests
    {
        static string SaveFile(GameDriver driver, string name)
        {
            return Path.Combine(driver.SaveFolder, "BrareTro", name);
        }

        static void ChangeFirstOptionAndGoBack(GameDriver driver)
        {
            driver.Press(Keys.Down, Keys.Enter);
            driver.Wait(1.5);
            driver.Press(Keys.Enter, Keys.Up, Keys.Enter);
            driver.Wait(1);
        }

        static void PlaceScore(GameDriver driver, string name, int score)
        {
            driver.Screens.AddScreen(new HighScoreScreenMUM(name, score));
            driver.Wait(4.5);
            driver.Press(Keys.B);
            driver.Wait(1);
        }

        [Fact]
        public void TheTrialWritesNeitherSettingsNorHighScores()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ReachMainMenu();
                ChangeFirstOptionAndGoBack(driver);
                PlaceScore(driver, "Ann", 5000);

                Assert.Equal(0, WorldRules.currentGameType);
                Assert.DoesNotContain("Ann", WorldRules.MUMhighScores.PlayerName);
                Assert.False(File.Exists(SaveFile(driver, "gamesettings.sav")));
                Assert.False(File.Exists(SaveFile(driver, "highscores.sav")));
            }
        }

        [Fact]
        public void ThePaidGameSavesSettingsAndScoresAndReadsThemBack()
        {
            using (GameDriver driver = new GameDriver())
            {
                GameDriver.SetPaid(true);
                driver.ReachMainMenu();

                ChangeFirstOptionAndGoBack(driver);
                Assert.True(File.Exists(SaveFile(driver, "gamesettings.sav")));
                WorldRules.currentGameType = 3;
                driver.Press(Keys.Enter);
                driver.Wait(1.5);
                Assert.IsType<OptionsMenuScreenMUM>(driver.Top);
                Assert.Equal(0, WorldRules.currentGameType);
                driver.Press(Keys.Escape);
                driver.Wait(1);

                PlaceScore(driver, "Ann", 5000);
                Assert.True(File.Exists(SaveFile(driver, "highscores.sav")));
                WorldRules.MUMhighScores = new WorldRules.MUMHighScoreData(8);
                driver.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Enter);
                driver.Wait(2);
                Assert.IsType<HighScoreScreenMUM>(driver.Top);
                Assert.Equal("Ann", WorldRules.MUMhighScores.PlayerName[0]);
                Assert.Equal(5000, WorldRules.MUMhighScores.Score[0]);
                Assert.Equal("Marlo Vance", WorldRules.MUMhighScores.PlayerName[1]);
            }
        }
    }
}
