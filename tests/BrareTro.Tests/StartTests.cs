/*
 * Follows the trial start from launch: the trial notice comes first and Enter leads to the splash
 * with only "Press Start". Enter then shows the high-score table, and B opens the main menu with
 * its seven entries, after which no trial notice is left on the stack.
 */
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BrareTro.Tests
{
    public class StartTests
    {
        [Fact]
        public void TrialNoticeThenSplashThenHighScoresLeadToTheMainMenu()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.Wait(1);
                Assert.IsType<TrialNoticeMUM>(driver.Top);
                driver.Press(Keys.Enter);
                driver.Wait(5);
                Assert.IsType<SplashMenuScreen>(driver.Top);
                Assert.Equal(new[] { "Press Start" }, GameDriver.Entries((SplashMenuScreen)driver.Top));

                driver.Press(Keys.Enter);
                driver.Wait(4.5);
                Assert.IsType<HighScoreScreenMUM>(driver.Top);
                Assert.Equal("Marlo Vance", WorldRules.MUMhighScores.PlayerName[0]);

                driver.Press(Keys.B);
                driver.Wait(1);
                MainMenuScreenMUM menu = Assert.IsType<MainMenuScreenMUM>(driver.Top);
                Assert.Equal(new[] { "PLAY NOW", "Options", "How To Play", "Credits", "Tilesets", "High Scores", "Exit" }, GameDriver.Entries(menu));
                Assert.Null(driver.Find<TrialNoticeMUM>());
            }
        }
    }
}
