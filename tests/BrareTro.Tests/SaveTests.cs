/*
 * Plays through the menus with key presses to check what reaches the save folder. The paid game,
 * switched on by SetPaid, must write settings and high scores and read them back on a new start,
 * and the trial must write neither. The full-game test copies both save files out as bytes, then
 * writes them into a fresh driver's folder before its start sequence reads them. The helpers move
 * the menu cursor in set steps, so they depend on the main menu's entry order.
 */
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
        /// <summary>
        /// Save files sit in a BrareTro folder under the driver's SaveFolder; an empty name gives
        /// the folder itself.
        /// </summary>
        internal static string SaveFile(GameDriver driver, string name)
        {
            return Path.Combine(driver.SaveFolder, "BrareTro", name);
        }

        /// <summary>
        /// Down and Enter open Options, the second main-menu entry; after the transition, Enter
        /// changes the first option and Up and Enter go back.
        /// </summary>
        static void ChangeFirstOptionAndGoBack(GameDriver driver)
        {
            driver.Press(Keys.Down, Keys.Enter);
            driver.Wait(1.5);
            driver.Press(Keys.Enter, Keys.Up, Keys.Enter);
            driver.Wait(1);
        }

        /// <summary>
        /// Adds an entry screen for the given name and score, waits 4.5 seconds, leaves with B and
        /// allows 1 second for the transition.
        /// </summary>
        static void PlaceScore(GameDriver driver, string name, int score)
        {
            driver.Screens.AddScreen(new HighScoreScreenMUM(name, score));
            driver.Wait(4.5);
            driver.Press(Keys.B);
            driver.Wait(1);
        }

        /// <summary>
        /// Finds every pair of a shuffled board with navigation assist off, where each move
        /// right is one tile in reading order, wrapping round the board.
        /// </summary>
        static void FindShuffledPairs(GameDriver driver, GameBoard board)
        {
            int cursor = 0;
            for (int first = 0; first < board.tiles.Count; first++)
            {
                // Tiles already inactive are skipped, so the loop relies on each found pair's
                // second tile being inactive by the time first reaches it.
                if (!board.tiles[first].active)
                {
                    continue;
                }
                // The partner is the next tile after first with the same front icon.
                int second = board.tiles.FindIndex(first + 1, t => t.fronticon == board.tiles[first].fronticon);
                // The cursor moves right to first and wraps: from 14 to 2 on a 16-tile board it
                // takes (2 - 14 + 16) % 16 = 4 presses.
                for (int i = 0; i < (first - cursor + board.tiles.Count) % board.tiles.Count; i++)
                {
                    driver.Press(Keys.Right);
                }
                // TurnTwo is given the distance from first to its partner, and the cursor is then
                // taken to rest on the partner.
                GameplayTests.TurnTwo(driver, second - first);
                cursor = second;
            }
        }

        [Fact]
        public void AFinishedGamesWinnerAndTheSavedSettingsSurviveANewStart()
        {
            // Both save files leave the first driver as bytes and are restored into the second.
            byte[] scores, settings;
            using (GameDriver driver = new GameDriver())
            {
                GameDriver.SetPaid(true);
                driver.ReachMainMenu();
                // Options: Normal Mode and no navigation assist, then Back and PLAY NOW.
                driver.Press(Keys.Down, Keys.Enter);
                driver.Wait(1.5);
                driver.Press(Keys.Enter, Keys.Up, Keys.Up, Keys.Enter, Keys.Down, Keys.Enter);
                driver.Wait(1);
                driver.Press(Keys.Up, Keys.Enter);
                driver.Wait(1.5);
                driver.Press(Keys.Q);
                driver.Wait(3.5);
                // The board is read by reflection from the running LocalGameplayScreenMUM, and
                // every pair is found on it.
                FindShuffledPairs(driver, GameDriver.Field<GameBoard>(driver.Find<LocalGameplayScreenMUM>(), "board"));

                // Clearing the board leads to the entry screen; after B, the game-over screen must
                // follow.
                driver.Wait(4.5);
                Assert.IsType<HighScoreScreenMUM>(driver.Top);
                driver.Press(Keys.B);
                driver.Wait(4.5);
                Assert.IsType<GameOverScreenMUM>(driver.Top);
                scores = File.ReadAllBytes(SaveFile(driver, "highscores.sav"));
                settings = File.ReadAllBytes(SaveFile(driver, "gamesettings.sav"));
            }

            using (GameDriver driver = new GameDriver())
            {
                GameDriver.SetPaid(true);
                // The save folder is created before the copied files are written, so the start
                // sequence finds them.
                Directory.CreateDirectory(SaveFile(driver, ""));
                File.WriteAllBytes(SaveFile(driver, "highscores.sav"), scores);
                File.WriteAllBytes(SaveFile(driver, "gamesettings.sav"), settings);

                driver.Wait(1);
                // Enter passes the trial notice, and Enter at the splash leads to the high scores,
                // which must show the saved winner last with 600.
                driver.Press(Keys.Enter);
                driver.Wait(5);
                driver.Press(Keys.Enter);
                driver.Wait(2);
                Assert.IsType<HighScoreScreenMUM>(driver.Top);
                Assert.Equal(("Player 1", 600), (WorldRules.MUMhighScores.PlayerName[7], WorldRules.MUMhighScores.Score[7]));
                // currentGameType is 3 while these high scores show and must be 0 once the main
                // menu is back.
                Assert.Equal(3, WorldRules.currentGameType);

                driver.Wait(2.5);
                driver.Press(Keys.B);
                driver.Wait(1);
                Assert.IsType<MainMenuScreenMUM>(driver.Top);
                Assert.Equal(0, WorldRules.currentGameType);
                // navAssist is false as the saved settings left it, and opening and leaving the
                // options must keep it so.
                Assert.False(WorldRules.navAssist);

                // The options, opened and left, keep the settings the start read.
                driver.Press(Keys.Down, Keys.Enter);
                driver.Wait(1.5);
                driver.Press(Keys.Escape);
                driver.Wait(1);
                Assert.False(WorldRules.navAssist);
            }
        }

        [Fact]
        public void TheTrialWritesNeitherSettingsNorHighScores()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ReachMainMenu();
                ChangeFirstOptionAndGoBack(driver);
                PlaceScore(driver, "Ann", 5000);

                // In the trial, changing an option and placing a score leave currentGameType at 0,
                // keep the name out of the table and write neither file.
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
                // With currentGameType set to 3, Enter on the main menu must open the options
                // again and set the type back to 0.
                WorldRules.currentGameType = 3;
                driver.Press(Keys.Enter);
                driver.Wait(1.5);
                Assert.IsType<OptionsMenuScreenMUM>(driver.Top);
                Assert.Equal(0, WorldRules.currentGameType);
                driver.Press(Keys.Escape);
                driver.Wait(1);

                PlaceScore(driver, "Ann", 5000);
                Assert.True(File.Exists(SaveFile(driver, "highscores.sav")));
                // The in-memory table is replaced by a new one of 8 entries, so the High Scores
                // screen below must show values read back from the file.
                WorldRules.MUMhighScores = new WorldRules.MUMHighScoreData(8);
                // Four Downs from Options reach High Scores, the sixth main-menu entry.
                driver.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Enter);
                driver.Wait(2);
                Assert.IsType<HighScoreScreenMUM>(driver.Top);
                // The saved score heads the table, with the first of the table's other entries
                // below it.
                Assert.Equal("Ann", WorldRules.MUMhighScores.PlayerName[0]);
                Assert.Equal(5000, WorldRules.MUMhighScores.Score[0]);
                Assert.Equal("Marlo Vance", WorldRules.MUMhighScores.PlayerName[1]);
            }
        }
    }
}
