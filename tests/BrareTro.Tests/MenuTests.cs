/*
 * Walks the main menu's entries from a fresh start and checks the screens they open: options,
 * how-to-play pages, credits, tile sets, high scores and exit. Choose moves the selection down
 * from where it rests, so after ReachMainMenu the entry numbers follow menu order. Those are 1 for
 * options, 2 for how to play, 3 for credits, 4 for tile sets, 5 for high scores and 6 for exit,
 * with entry 0 starting a game.
 */
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BrareTro.Tests
{
    /// <summary>
    /// The screens the main menu opens, driven with the keyboard from the program's start.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// The count is taken from the current selection, not from the top. The 1.5-second wait
        /// lets the chosen screen come in.
        /// </summary>
        static void Choose(GameDriver driver, int entry)
        {
            for (int i = 0; i < entry; i++)
            {
                driver.Press(Keys.Down);
            }
            driver.Press(Keys.Enter);
            driver.Wait(1.5);
        }

        [Fact]
        public void OptionsCycleEverySettingAndBackAppliesThem()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ReachMainMenu();
                Choose(driver, 1);
                OptionsMenuScreenMUM options = Assert.IsType<OptionsMenuScreenMUM>(driver.Top);
                var entries = GameDriver.Entries(options);

                // Enter on each of the first nine entries moves that setting to its next value,
                // and the entry's text changes at once. Down then moves to the next entry.
                for (int entry = 0; entry < 9; entry++)
                {
                    string before = entries[entry];
                    driver.Press(Keys.Enter);
                    Assert.NotEqual(before, entries[entry]);
                    driver.Press(Keys.Down);
                }
                // These are the settings after one step each from their first values. The
                // selection is now on Back, at entry 9.
                Assert.Equal(new[] { "Game: Normal Mode", "Letter Match If Possible?: No", "Themed Backs?: No", "Rounds Per Match: 3", "Pairs In Round 1: 8", "Tile Set: 4", "Time Per Move: 30", "Move Timer: Off", "Navigation Assist: Off", "Back" }, entries);

                // The trial offers the tile sets -1, 4, 5 and 6 only.
                driver.Press(Keys.Up, Keys.Up, Keys.Up, Keys.Up, Keys.Enter, Keys.Enter);
                Assert.Equal("Tile Set: 6", entries[5]);
                // From 6 it wraps to -1, so higher sets are never offered; one more Enter brings
                // it back to 4.
                driver.Press(Keys.Enter);
                Assert.Equal("Tile Set: -1", entries[5]);
                driver.Press(Keys.Enter);

                // Four Downs return to Back, and Enter closes the options and puts the values into
                // WorldRules.
                driver.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Enter);
                driver.Wait(1);
                Assert.IsType<MainMenuScreenMUM>(driver.Top);
                Assert.Equal(0, WorldRules.currentGameType);
                Assert.False(WorldRules.letterMatching);
                Assert.False(WorldRules.themedBacks);
                Assert.Equal(3, WorldRules.rounds);
                Assert.Equal(8, WorldRules.pairsToFind);
                Assert.Equal(4, WorldRules.selectTileSet);
                Assert.Equal(30, WorldRules.moveTime);
                Assert.False(WorldRules.moveTimerON);
                Assert.False(WorldRules.navAssist);
                // Closing the options does not write gamesettings.sav into the save container.
                Assert.False(Directory.Exists(Path.Combine(driver.SaveFolder, "BrareTro")) && File.Exists(Path.Combine(driver.SaveFolder, "BrareTro", "gamesettings.sav")));
            }
        }

        [Fact]
        public void HowToPlayPagesThroughAndDescribesEachIcon()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ReachMainMenu();
                Choose(driver, 2);
                HowToPlayMenuScreenMUM howToPlay = Assert.IsType<HowToPlayMenuScreenMUM>(driver.Top);
                // The pages come in order: gameplay, then lives, then the icon list with 12
                // entries.
                Assert.Equal(WorldRules.gameplayExplanation, GameDriver.Field<string>(howToPlay, "message"));

                driver.Press(Keys.Enter);
                Assert.Equal(WorldRules.hangmanExplanation, GameDriver.Field<string>(howToPlay, "message"));
                driver.Press(Keys.Enter);
                Assert.Equal(12, GameDriver.Entries(howToPlay).Count);
                Assert.Equal(WorldRules.iconExplanation, GameDriver.Field<string>(howToPlay, "message"));

                // Each Down then Enter selects the next icon, showing its description and its
                // number in iconString.
                for (int icon = 0; icon < 10; icon++)
                {
                    driver.Press(Keys.Down, Keys.Enter);
                    Assert.Equal(WorldRules.iconDescription[icon], GameDriver.Field<string>(howToPlay, "message"));
                    Assert.Equal(icon.ToString(), GameDriver.Field<string>(howToPlay, "iconString"));
                }

                // The entry after the ten icons goes back to the first page.
                driver.Press(Keys.Down, Keys.Enter);
                Assert.Equal(WorldRules.gameplayExplanation, GameDriver.Field<string>(howToPlay, "message"));
                driver.Press(Keys.Escape);
                driver.Wait(1);
                Assert.IsType<MainMenuScreenMUM>(driver.Top);
            }
        }

        [Fact]
        public void CreditsCloseAndTilesetsCycleThreePages()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ReachMainMenu();
                Choose(driver, 3);
                Assert.IsType<CreditsScreen>(driver.Top);
                driver.Press(Keys.Enter);
                driver.Wait(1);
                Assert.IsType<MainMenuScreenMUM>(driver.Top);

                driver.Press(Keys.Down, Keys.Enter);
                driver.Wait(1.5);
                TilesetsScreen tilesets = Assert.IsType<TilesetsScreen>(driver.Top);
                for (int page = 1; page <= 3; page++)
                {
                    driver.Press(Keys.Enter);
                    // The pages run 1, 2 and then wrap to 0, which page % 3 gives.
                    Assert.Equal(page % 3, GameDriver.Field<int>(tilesets, "pageNumber"));
                }
                driver.Press(Keys.Escape);
                driver.Wait(1);
                Assert.IsType<MainMenuScreenMUM>(driver.Top);
            }
        }

        [Fact]
        public void HighScoresShowTheDefaultTableAndAnEarlyBClosesThemOnceCountedDown()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ReachMainMenu();
                Choose(driver, 5);
                Assert.IsType<HighScoreScreenMUM>(driver.Top);
                Assert.Equal("Marlo Vance", WorldRules.MUMhighScores.PlayerName[0]);
                Assert.Equal(384, WorldRules.MUMhighScores.Score[7]);

                // B pressed early does not close the table: it is still up after 1.5 seconds and
                // gone 2 seconds later, once it has counted down.
                driver.Press(Keys.B);
                driver.Wait(1.5);
                Assert.IsType<HighScoreScreenMUM>(driver.Top);
                driver.Wait(2);
                Assert.IsType<MainMenuScreenMUM>(driver.Top);
            }
        }

        [Fact]
        public void ExitAsksFirstAndEndsTheProgramOnlyOnEnter()
        {
            using (GameDriver driver = new GameDriver())
            {
                bool exited = false;
                // The flag records whether the game raised Exiting.
                driver.Game.Exiting += (sender, e) => exited = true;
                driver.ReachMainMenu();

                Choose(driver, 6);
                Assert.IsType<MessageBoxScreen>(driver.Top);
                // Escape cancels the exit box and returns to the menu.
                driver.Press(Keys.Escape);
                driver.Wait(1);
                Assert.IsType<MainMenuScreenMUM>(driver.Top);
                // Tick runs one pass of the game's own loop, where a pending exit request would
                // raise Exiting.
                driver.Game.Tick();
                Assert.False(exited);

                // The selection is still on exit, so Enter reopens the box; the second Enter
                // confirms it, and the next Tick ends the game.
                driver.Press(Keys.Enter);
                driver.Wait(0.5);
                Assert.IsType<MessageBoxScreen>(driver.Top);
                driver.Press(Keys.Enter);
                driver.Game.Tick();
                Assert.True(exited);
            }
        }
    }
}
