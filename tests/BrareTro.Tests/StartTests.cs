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
                driver.Wait(2);
                Assert.IsType<HighScoreScreen3>(driver.Top);
                Assert.Equal("Morgan K", WorldRules.highScores.PlayerName[0]);

                driver.Wait(9);
                MainMenuScreenMUM menu = Assert.IsType<MainMenuScreenMUM>(driver.Top);
                Assert.Equal(new[] { "PLAY NOW", "Options", "How To Play", "Credits", "Tilesets", "High Scores", "Exit" }, GameDriver.Entries(menu));
                Assert.Null(driver.Find<TrialNoticeMUM>());
            }
        }
    }
}
