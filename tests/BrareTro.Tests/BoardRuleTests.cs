/*
 * Plays short games through the GameplayTests helpers and checks the rules of the board: how the
 * chosen tile set and letter matching fill the tiles, trial versus paid layout order, cursor
 * movement with and without navigation assist, turn passing, the move timer, lives and each prize
 * icon. Each test sets WorldRules fields before StartGame, which works because every new
 * GameDriver has restored those fields to their first values. The test then reads the board's
 * tiles and WorldRules after key presses and waits.
 */
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static BrareTro.Tests.GameplayTests;

namespace BrareTro.Tests
{
    /// <summary>
    /// The rules of the board beneath the gameplay screen's jobs.
    /// </summary>
    public class BoardRuleTests
    {
        [Fact]
        public void APicturePairsWithItsLetterWhereTheSetAllowsIt()
        {
            using (GameDriver driver = new GameDriver())
            {
                // With letterMatching left at its first value, set 5 pairs a picture tile with a
                // letter tile. In the trial the first pair is tile 0, showing "Apple", and tile 1,
                // showing the letter A.
                WorldRules.selectTileSet = 5;
                GameBoard board = StartGame(driver, 0, Keys.Q);
                Tile picture = board.tiles[0];
                Tile letter = board.tiles[1];
                Assert.Equal((FontStyle.Tileset5, "A", "Apple"), (picture.tileset, picture.fronticon, picture.phrase));
                Assert.Equal((FontStyle.Letterset, "A", "A"), (letter.tileset, letter.fronticon, letter.phrase));
                Assert.Equal(FontStyle.Tileset5, WorldRules.currentTileStyle);

                // One move right from tile 0 turns tile 1, so the picture and its letter are
                // turned together and count as a pair worth 100.
                TurnTwo(driver, 1);
                Assert.Equal(100, WorldRules.playerScore[0]);
            }

            using (GameDriver driver = new GameDriver())
            {
                WorldRules.selectTileSet = 5;
                // Without letter matching, both tiles of a pair come from the picture set, so the
                // second pair, tiles 2 and 3, shows "Bagels".
                WorldRules.letterMatching = false;
                GameBoard board = StartGame(driver, 0, Keys.Q);
                Assert.All(board.tiles, tile => Assert.Equal(FontStyle.Tileset5, tile.tileset));
                Assert.Equal("Bagels", board.tiles[2].phrase);
            }
        }

        [Fact]
        public void TheTrialLaysItsOwnSetsInOrderAndThePaidGameShufflesTheChosenSet()
        {
            using (GameDriver driver = new GameDriver())
            {
                // The trial does not offer set 10. The board still comes from set 4, 5 or 6, and
                // its six pairs are laid in order with each pair side by side.
                WorldRules.selectTileSet = 10;
                GameBoard board = StartGame(driver, 0, Keys.Q);
                Assert.Contains(board.tiles[0].tileset, new[] { FontStyle.Tileset4, FontStyle.Tileset5, FontStyle.Tileset6 });
                Assert.Equal("AABBCCDDEEFF", string.Concat(board.tiles.Select(t => t.fronticon)));
            }

            using (GameDriver driver = new GameDriver())
            {
                // Once paid, the chosen set 10 is used, and the layout is shuffled.
                GameDriver.SetPaid(true);
                WorldRules.selectTileSet = 10;
                GameBoard board = StartGame(driver, 0, Keys.Q);
                Assert.All(board.tiles, tile => Assert.Equal(FontStyle.Tileset10, tile.tileset));
                string faces = string.Concat(board.tiles.Select(t => t.fronticon));
                // Sorting the faces gives a different string, so the tiles are not in order. Each
                // face still appears exactly twice.
                Assert.NotEqual(string.Concat(faces.OrderBy(c => c)), faces);
                Assert.All(faces.GroupBy(c => c), face => Assert.Equal(2, face.Count()));
            }
        }

        [Fact]
        public void WithNavigationAssistTheCursorPassesOverGoneAndFaceUpTilesAndWithoutItStopsOnThem()
        {
            // The same key presses are run once with the assist on and once with it off.
            foreach (bool assist in new[] { true, false })
            {
                using (GameDriver driver = new GameDriver())
                {
                    WorldRules.navAssist = assist;
                    GameBoard board = StartGame(driver, 0, Keys.Q);
                    // This finds the first pair, leaving tiles 0 and 1 gone. It then moves to tile
                    // 2, turns it face up and moves on to tile 3.
                    TurnTwo(driver, 1);
                    driver.Press(Keys.Right, Keys.Space);
                    driver.Wait(1.5);
                    driver.Press(Keys.Right);

                    // From the fourth tile, left of it the third is face up and the first two are gone.
                    int[] stops = new int[2];
                    for (int i = 0; i < 2; i++)
                    {
                        driver.Press(Keys.Left);
                        stops[i] = GameDriver.Field<int>(board, "cursor");
                    }
                    int last = board.tiles.Count - 1;
                    // With the assist, the first Left skips tile 2 (face up) and tiles 1 and 0
                    // (gone) and wraps to the last tile; the second Left reaches the tile before
                    // it. Without the assist, the cursor stops on 2 and then 1.
                    Assert.Equal(assist ? new[] { last, last - 1 } : new[] { 2, 1 }, stops);
                }
            }
        }

        [Fact]
        public void TheTurnPassesOverPlayersWhoAreOut()
        {
            using (GameDriver driver = new GameDriver())
            {
                StartGame(driver, 0, Keys.Q, Keys.W, Keys.E);
                int player = WorldRules.currentActivePlayer;
                // The player after the current one in turn order is marked out before any move.
                int outPlayer = (player + 1) % 3;
                WorldRules.alivePlayer[outPlayer] = false;

                // Tiles 0 and 2 belong to different pairs, so this is a miss and the turn must
                // pass.
                TurnTwo(driver, 2);
                driver.Wait(1);
                // The three players 0, 1 and 2 sum to 3, so this is the one left. For example,
                // with player 2 and player 0 out, the turn skips 0 and lands on 1.
                Assert.Equal(3 - player - outPlayer, WorldRules.currentActivePlayer);
            }
        }

        [Fact]
        public void WithTheMoveTimerOffAMoveHasNoEnd()
        {
            using (GameDriver driver = new GameDriver())
            {
                WorldRules.moveTimerON = false;
                StartGame(driver, 0, Keys.Q, Keys.W);
                int player = WorldRules.currentActivePlayer;
                // Twice the move time passes with no key pressed. With the timer on, the turn
                // would already have passed, as GameplayTests shows.
                driver.Wait(WorldRules.moveTime * 2);
                Assert.Equal(player, WorldRules.currentActivePlayer);
            }
        }

        [Fact]
        public void APlayerWithoutLivesIsOutAndTheLastOneOutEndsTheGame()
        {
            using (GameDriver driver = new GameDriver())
            {
                // Game type 1, with one player, is the one where lives count.
                StartGame(driver, 1, Keys.Q);
                // One life left, so the miss below takes the last one.
                WorldRules.hangmanLife[0] = 1;
                TurnTwo(driver, 2);
                driver.Wait(1);

                Assert.Equal(0, WorldRules.hangmanLife[0]);
                Assert.False(WorldRules.alivePlayer[0]);
                Assert.IsType<GameOverScreenMUM>(driver.Top);
                // With no player left, the game goes straight to the results with no rounds
                // remaining.
                Assert.Equal(0, WorldRules.remainingRounds);
            }
        }

        [Fact]
        public void EachPrizeChangesScoresAndLivesAsItsDescriptionSays()
        {
            // Before each pair: the finder has 1000 points and 6 lives, the other player 500 and
            // 2. The pair itself adds 100 to the finder before the prize counts.
            int[,] expected =
            {
                // finder's score, other's score, finder's lives, other's lives
                { 1210, 500, 7, 2 },  // smiley
                { 990, 500, 5, 2 },   // sad face
                { 880, 400, 4, 0 },   // bomb
                { 990, 500, 1, 2 },   // poison
                { 990, 500, 9, 2 },   // scissors
                { 800, 800, 4, 4 },   // yin-yang
                { 1320, 500, 9, 2 },  // cup
                { 1150, 450, 9, 2 },  // medal
                { 1210, 500, 8, 2 },  // money
                { 770, 500, 9, 2 },   // chilli
            };

            using (GameDriver driver = new GameDriver())
            {
                // The loop below uses tiles 0 to 19, which is ten pairs, one for each prize icon.
                WorldRules.pairsToFind = 12;
                // Game type 1 is used because several prizes change lives.
                GameBoard board = StartGame(driver, 1, Keys.Q, Keys.W);
                int finder = WorldRules.currentActivePlayer;
                // Q and W join as players 0 and 1, so the other player is 1 minus the finder.
                int other = 1 - finder;

                for (int icon = 0; icon < 10; icon++)
                {
                    // Both tiles of the next pair get the same prize icon. Scores, lives and the
                    // other player's state are reset so that each row of expected starts from the
                    // same point.
                    board.tiles[2 * icon].featureIcon = icon;
                    board.tiles[2 * icon + 1].featureIcon = icon;
                    WorldRules.playerScore[finder] = 1000;
                    WorldRules.playerScore[other] = 500;
                    WorldRules.hangmanLife[finder] = 6;
                    WorldRules.hangmanLife[other] = 2;
                    // The bomb leaves the other player with 0 lives and out, so that player is
                    // revived before the next pair.
                    WorldRules.alivePlayer[other] = true;

                    if (icon > 0)
                    {
                        // After a pair the cursor rests on its second tile, so one Right reaches
                        // the next pair's first tile.
                        driver.Press(Keys.Right);
                    }
                    TurnTwo(driver, 1);

                    Assert.Equal(finder, WorldRules.currentActivePlayer);
                    Assert.Equal(icon, WorldRules.featureIcon[finder]);
                    // For example, for the smiley the pair first lifts the finder to 1100, and the
                    // prize then brings it to 1210, while the other player is unchanged.
                    Assert.Equal(new[] { expected[icon, 0], expected[icon, 1], expected[icon, 2], expected[icon, 3] },
                                 new[] { WorldRules.playerScore[finder], WorldRules.playerScore[other], WorldRules.hangmanLife[finder], WorldRules.hangmanLife[other] });
                    // The other player stays in only while lives remain; in this table only the
                    // bomb takes them to 0.
                    Assert.Equal(expected[icon, 3] > 0, WorldRules.alivePlayer[other]);
                }
            }
        }
    }
}
