/*
 * Drives whole games with the keyboard and checks joining, scoring, misses, the move timer,
 * rounds, the final results and leaving a game. The helpers StartGame, TurnTwo and FindAllPairs
 * are shared with BoardRuleTests. They rely on the trial layout, where tiles 2k and 2k+1 form a
 * pair, and on waits long enough for tile turns and screen changes to finish before the next
 * check.
 */
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BrareTro.Tests
{
    /// <summary>
    /// The pairs game, played from PLAY NOW through LocalGameplayScreenMUM and its board. In the
    /// trial the layout is not shuffled: each pair lies side by side, in the order A, B, C...
    /// </summary>
    public class GameplayTests
    {
        /// <summary>
        /// Reaches the main menu, sets the game up as the options would and starts it with the
        /// given players joining.
        /// </summary>
        internal static GameBoard StartGame(GameDriver driver, int gameType, params Keys[] joiners)
        {
            driver.ReachMainMenu();
            // The game type is set directly on WorldRules, without going through the options
            // screen.
            WorldRules.currentGameType = gameType;
            // A tile set still at -1 is changed to 4 so that the tiles' faces are known. Tests
            // that choose a set first keep their own.
            if (WorldRules.selectTileSet == -1)
            {
                WorldRules.selectTileSet = 4;
            }
            // Enter chooses the main menu's first entry. The wait lets the joining screen come in
            // before keys are pressed.
            driver.Press(Keys.Enter);
            driver.Wait(1.5);
            // Each key joins one player: Q, W and E join as players 0, 1 and 2.
            driver.Press(joiners);
            driver.Wait(3.5);
            Assert.True(WorldRules.gameStarted);
            // The board is read from the gameplay screen's private field.
            return GameDriver.Field<GameBoard>(driver.Find<LocalGameplayScreenMUM>(), "board");
        }

        /// <summary>
        /// Turns the tile under the cursor, moves right the given number of times and turns that
        /// one, letting each tile turn.
        /// </summary>
        internal static void TurnTwo(GameDriver driver, int rightMoves)
        {
            // The 1.5-second wait lets the tile finish turning. From an even tile, one right move
            // turns a pair in the trial, and two turn a miss.
            driver.Press(Keys.Space);
            driver.Wait(1.5);
            for (int i = 0; i < rightMoves; i++)
            {
                driver.Press(Keys.Right);
            }
            driver.Press(Keys.Space);
            driver.Wait(1.5);
        }

        /// <summary>
        /// Finds every pair of the unshuffled layout in turn, the cursor starting on the first.
        /// </summary>
        internal static void FindAllPairs(GameDriver driver, GameBoard board)
        {
            // Each pair is found from its first tile. After a pair the cursor rests on the second
            // tile, so one Right reaches the next pair.
            for (int pair = 0; pair < board.tiles.Count / 2; pair++)
            {
                if (pair > 0)
                {
                    driver.Press(Keys.Right);
                }
                TurnTwo(driver, 1);
            }
        }

        [Fact]
        public void TwoPlayersJoinWithWAndEAndOneOfThemStarts()
        {
            using (GameDriver driver = new GameDriver())
            {
                StartGame(driver, 0, Keys.W, Keys.E);
                // The flags cover four player slots, and W and E fill slots 1 and 2.
                Assert.Equal(new[] { false, true, true, false }, WorldRules.activePlayer);
                Assert.Contains(WorldRules.currentActivePlayer, new[] { 1, 2 });
            }
        }

        [Fact]
        public void APairScoresForThePlayerAndLeavesTheBoard()
        {
            using (GameDriver driver = new GameDriver())
            {
                GameBoard board = StartGame(driver, 0, Keys.Q, Keys.W);
                int player = WorldRules.currentActivePlayer;
                TurnTwo(driver, 1);

                Assert.Equal(100, WorldRules.playerScore[player]);
                Assert.False(board.tiles[0].active);
                Assert.False(board.tiles[1].active);
                // Finding a pair keeps the turn.
                Assert.Equal(player, WorldRules.currentActivePlayer);
            }
        }

        [Fact]
        public void AMissTurnsBothBackAndPassesTheTurn()
        {
            using (GameDriver driver = new GameDriver())
            {
                GameBoard board = StartGame(driver, 0, Keys.Q, Keys.W);
                int player = WorldRules.currentActivePlayer;
                TurnTwo(driver, 2);
                // The extra second lets both tiles turn back face down.
                driver.Wait(1);

                Assert.True(board.tiles[0].active && board.tiles[2].active);
                Assert.False(board.tiles[0].turned || board.tiles[2].turned);
                Assert.Equal(0, WorldRules.playerScore[player]);
                // With two players, the turn passes to 1 minus the current player.
                Assert.Equal(1 - player, WorldRules.currentActivePlayer);
            }
        }

        [Fact]
        public void AMoveLeftAloneEndsWhenTheMoveTimerRunsOut()
        {
            using (GameDriver driver = new GameDriver())
            {
                StartGame(driver, 0, Keys.Q, Keys.W);
                int player = WorldRules.currentActivePlayer;
                // One second before moveTime is up, the turn is still the same; two seconds later
                // it has passed.
                driver.Wait(WorldRules.moveTime - 1);
                Assert.Equal(player, WorldRules.currentActivePlayer);
                driver.Wait(2);
                Assert.Equal(1 - player, WorldRules.currentActivePlayer);
            }
        }

        [Fact]
        public void YPlaysTheNextRoundAndTheLastRoundEndsOnTheFinalResults()
        {
            using (GameDriver driver = new GameDriver())
            {
                WorldRules.rounds = 3;
                GameBoard board = StartGame(driver, 0, Keys.Q);

                // Each round lays two pairs more than the one before and scores from nothing.
                for (int round = 1; round <= 3; round++)
                {
                    // Round r lays 2 * (4 + 2r) tiles: 12, 16 and then 20 tiles, that is 6, 8 and
                    // 10 pairs.
                    Assert.Equal(2 * (4 + 2 * round), board.tiles.Count);
                    Assert.Equal(0, WorldRules.playerScore[0]);
                    FindAllPairs(driver, board);
                    driver.Wait(0.5);
                    // The results screen is shown after every round, with the gameplay screen
                    // still beneath it until the last.
                    Assert.IsType<GameOverScreenMUM>(driver.Top);
                    Assert.Equal(3 - round, WorldRules.remainingRounds);
                    if (round < 3)
                    {
                        Assert.NotNull(driver.Find<LocalGameplayScreenMUM>());
                        driver.Wait(4.5);
                        // Y is pressed only after the results have counted down, and the next
                        // round begins.
                        driver.Press(Keys.Y);
                        driver.Wait(1.5);
                        Assert.IsType<LocalGameplayScreenMUM>(driver.Top);
                    }
                }
                Assert.Null(driver.Find<LocalGameplayScreenMUM>());
                // At 100 a pair, the rounds score 600, 800 and 1000, and the total keeps all
                // three.
                Assert.Equal(600 + 800 + 1000, WorldRules.playerTotalScore[0]);
            }
        }

        [Fact]
        public void XOnTheFinalResultsReturnsToTheMainMenu()
        {
            using (GameDriver driver = new GameDriver())
            {
                WorldRules.rounds = 1;
                GameBoard board = StartGame(driver, 0, Keys.Q);
                FindAllPairs(driver, board);
                driver.Wait(4.5);
                // After the last round the high-score table comes up first. B closes it once it
                // has counted down, which uncovers the final results.
                Assert.IsType<HighScoreScreenMUM>(driver.Top);
                driver.Press(Keys.B);
                driver.Wait(4.5);
                Assert.IsType<GameOverScreenMUM>(driver.Top);

                driver.Press(Keys.X);
                driver.Wait(1);
                Assert.IsType<MainMenuScreenMUM>(driver.Top);
                // X clears the results screen off the stack, not just from the top.
                Assert.Null(driver.Find<GameOverScreenMUM>());
            }
        }

        [Fact]
        public void EscapeAsksToExitAndEnterReturnsToTheMainMenu()
        {
            using (GameDriver driver = new GameDriver())
            {
                StartGame(driver, 0, Keys.Q);
                driver.Press(Keys.Escape);
                driver.Wait(0.5);
                MessageBoxScreen box = Assert.IsType<MessageBoxScreen>(driver.Top);
                // Escape during play opens a message box; Enter then confirms it.
                Assert.StartsWith("Exit the Game?", GameDriver.Field<string>(box, "message"));

                driver.Press(Keys.Enter);
                driver.Wait(1.5);
                Assert.IsType<MainMenuScreenMUM>(driver.Top);
                Assert.Null(driver.Find<LocalGameplayScreenMUM>());
                // Leaving the game also removes the bloom component from the game.
                Assert.Empty(driver.Game.Components.OfType<BloomComponent>());
            }
        }
    }
}
