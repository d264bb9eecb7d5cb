/*
 * The pairs game. A round lays WorldRules.pairsToFind pairs of tiles (two more each later round)
 * on a grid of up to eight columns and four rows. The current player moves a cursor and turns two
 * tiles: a pair scores tileValue and leaves the board, a miss turns both back and passes the
 * turn, and costs a hangman life in the hangman modes. In the prize modes some pairs hide a
 * feature icon whose effect follows WorldRules' icon tables. When no pair is left the round ends
 * and remainingRounds counts down; WorldRules.getNewRound brings the next round's layout.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    public class GameBoard : GameComponent
    {
        #region Fields

        const int LeftEdge = 240;
        const int TopEdge = 170;
        const int MaxColumns = 8;
        const int MaxRows = 4;
        const int MaxPairs = MaxColumns * MaxRows / 2;
        const int MaxLives = 9;

        /// <summary>
        /// Tile sets of the trial, the only ones it lays out whatever the setting.
        /// </summary>
        static readonly int[] trialTileSets = { 4, 5, 6 };

        public static bool gameplayInputAllowed = true;

        public InputState input = new InputState();
        public Timer timer = new Timer();

        public bool animating;
        public bool activeTilesExist;
        public bool GameOver;
        public bool changePlayer;
        public int startingPlayer;

        public int[] ScoreX = new int[4] { 145, 935, 145, 935 };
        public int[] ScoreY = new int[4] { 85, 85, 576, 576 };
        int[] HangmanX = new int[4] { 120, 1060, 120, 1060 };
        int[] HangmanY = new int[4] { 152, 152, 492, 492 };
        int[] IconX = new int[4] { 158, 1063, 158, 1063 };
        int[] IconY = new int[4] { 260, 260, 420, 420 };

        internal readonly List<Tile> tiles = new List<Tile>();
        int columns;
        int rows;
        int cursor;
        int round;
        bool turnStarted;

        #endregion

        public GameBoard(Game game) : base(game)
        {
        }

        #region Rounds

        /// <summary>
        /// Starts a match at its first round.
        /// </summary>
        public void NewGame()
        {
            round = 1;
            GameOver = false;
            WorldRules.getNewRound = false;
            SetupRound();
        }

        /// <summary>
        /// Picks one of the players who have joined to start.
        /// </summary>
        public void GetFirstPlayer()
        {
            List<int> joined = new List<int>();
            for (int p = 0; p < WorldRules.MAX_PLAYERS; p++)
            {
                if (WorldRules.activePlayer[p])
                {
                    joined.Add(p);
                }
            }
            if (joined.Count > 0)
            {
                startingPlayer = joined[RandomMath.Random.Next(joined.Count)];
            }
        }

        /// <summary>
        /// Lays out a new round: its tile set, faces, captions, prizes, back and board tint.
        /// </summary>
        void SetupRound()
        {
            int tileSet = PickTileSet();
            FontStyle tileStyle = TileStyle(tileSet);
            bool letterMatch = WorldRules.letterMatching && WorldRules.tilesetLetterMatch[tileSet];
            int pairs = Math.Min(MaxPairs, WorldRules.pairsToFind + 2 * (round - 1));

            WorldRules.currentTileStyle = tileStyle;
            WorldRules.currentBoardColor = WorldRules.BoardColors[RandomMath.Random.Next(WorldRules.BoardColors.Length)];
            string backicon = Font.TILECHARACTERS[RandomMath.Random.Next(Font.TILECHARACTERS.Length)].ToString();

            // Faces come from A to Z when a picture pairs with its letter, else from every
            // character but the last, which holds the set's themed back.
            string faces = letterMatch ? Font.TILECHARACTERS.Substring(0, 26) : Font.TILECHARACTERS.Substring(0, Font.TILECHARACTERS.Length - 1);
            List<char> chosenFaces = Shuffle(new List<char>(faces));

            List<int> prizes = new List<int>();
            if (WorldRules.currentGameType == (int)GameType.Random || WorldRules.currentGameType == (int)GameType.Both)
            {
                for (int i = 0; i < Math.Max(1, pairs / 3); i++)
                {
                    prizes.Add(RandomMath.Random.Next(WorldRules.iconDescription.Length));
                }
            }

            List<Tile> newTiles = new List<Tile>();
            for (int i = 0; i < pairs; i++)
            {
                char face = chosenFaces[i];
                int icon = i < prizes.Count ? prizes[i] : -1;
                newTiles.Add(CreateTile(tileSet, tileStyle, face, icon, backicon));
                newTiles.Add(CreateTile(letterMatch ? 0 : tileSet, letterMatch ? FontStyle.Letterset : tileStyle, face, icon, backicon));
            }
            tiles.Clear();
            tiles.AddRange(Shuffle(newTiles));

            columns = MaxColumns;
            while (tiles.Count % columns != 0)
            {
                columns--;
            }
            rows = tiles.Count / columns;
            PlaceTiles();

            for (int p = 0; p < WorldRules.MAX_PLAYERS; p++)
            {
                WorldRules.playerScore[p] = 0;
                WorldRules.featureIcon[p] = -1;
                if (IsHangmanMode() && WorldRules.hangmanLife[p] <= 0)
                {
                    WorldRules.alivePlayer[p] = false;
                }
            }

            cursor = 0;
            activeTilesExist = true;
            changePlayer = false;
            turnStarted = false;
            timer = new Timer();
        }

        Tile CreateTile(int tileSet, FontStyle tileStyle, char face, int icon, string backicon)
        {
            Tile tile = new Tile();
            tile.tileset = tileStyle;
            tile.fronticon = face.ToString();
            tile.backicon = backicon;
            tile.featureIcon = icon;
            tile.active = true;
            string caption = WorldRules.tileObjectNames[tileSet * Font.TILECHARACTERS.Length + Font.TILECHARACTERS.IndexOf(face)];
            tile.phrase = caption.Length > 0 ? caption : null;
            return tile;
        }

        /// <summary>
        /// The tile set the options name; -1 picks one. The trial lays out its own sets only.
        /// </summary>
        int PickTileSet()
        {
            int tileSet = WorldRules.selectTileSet;
            if (Guide.IsTrialMode)
            {
                if (Array.IndexOf(trialTileSets, tileSet) < 0)
                {
                    tileSet = trialTileSets[RandomMath.Random.Next(trialTileSets.Length)];
                }
            }
            else if (tileSet < 0)
            {
                tileSet = RandomMath.Random.Next(1, 16);
            }
            return tileSet;
        }

        /// <summary>
        /// The options screen's table of tile sets: 0 is the letters, 1 to 14 the numbered sets
        /// and 15 the pirate tiles.
        /// </summary>
        static FontStyle TileStyle(int tileSet)
        {
            return tileSet == 0 ? FontStyle.Letterset : FontStyle.Tileset1 + (tileSet - 1);
        }

        /// <summary>
        /// A shuffled copy; the trial keeps the order, as its notice says.
        /// </summary>
        static List<T> Shuffle<T>(List<T> items)
        {
            if (!Guide.IsTrialMode)
            {
                for (int i = items.Count - 1; i > 0; i--)
                {
                    int j = RandomMath.Random.Next(i + 1);
                    T swap = items[i];
                    items[i] = items[j];
                    items[j] = swap;
                }
            }
            return items;
        }

        /// <summary>
        /// Centres the grid on the board, one tile per cell, in list order.
        /// </summary>
        void PlaceTiles()
        {
            for (int i = 0; i < tiles.Count; i++)
            {
                tiles[i].Position = new Vector2(LeftEdge + (MaxColumns - columns) * Tile.Width / 2 + (i % columns) * Tile.Width,
                                                TopEdge + (MaxRows - rows) * Tile.Height / 2 + (i / columns) * Tile.Height);
            }
        }

        void EndRound()
        {
            activeTilesExist = false;
            timer = new Timer();
            if (WorldRules.remainingRounds > 0)
            {
                WorldRules.remainingRounds--;
            }
            GameOver = WorldRules.remainingRounds == 0;
        }

        static bool IsHangmanMode()
        {
            return WorldRules.currentGameType == (int)GameType.Hangman || WorldRules.currentGameType == (int)GameType.Both;
        }

        #endregion

        #region Turns

        public override void Update(GameTime gameTime)
        {
            if (WorldRules.getNewRound)
            {
                WorldRules.getNewRound = false;
                round++;
                SetupRound();
            }

            animating = false;
            foreach (Tile tile in tiles)
            {
                tile.Update(gameTime);
                animating |= tile.Animation != Animation.None;
            }

            if (!activeTilesExist || animating)
            {
                return;
            }

            if (changePlayer)
            {
                changePlayer = false;
                PassTurn();
                turnStarted = false;
            }

            if (!turnStarted)
            {
                StartTurn();
            }

            Tile first = null;
            Tile second = null;
            foreach (Tile tile in tiles)
            {
                if (tile.Selected)
                {
                    if (first == null) first = tile; else second = tile;
                }
            }

            if (second != null)
            {
                ResolvePair(first, second, gameTime);
                return;
            }

            if (WorldRules.moveTimerON)
            {
                timer.Update(gameTime);
                if (!timer.IsActive)
                {
                    // The move ran out: a tile left face up turns back and the next player goes.
                    if (first != null)
                    {
                        first.Selected = false;
                        first.Reverse(gameTime);
                    }
                    changePlayer = true;
                    return;
                }
            }

            if (gameplayInputAllowed)
            {
                MoveCursor();
                if (input.SelectPressed)
                {
                    Tile tile = tiles[cursor];
                    if (tile.active && !tile.turned && !tile.Selected)
                    {
                        tile.Selected = true;
                        tile.Turn(gameTime);
                        animating = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the current player's move, passing the turn first if that player is out.
        /// </summary>
        void StartTurn()
        {
            int p = WorldRules.currentActivePlayer;
            if (!WorldRules.activePlayer[p] || !WorldRules.alivePlayer[p])
            {
                PassTurn();
            }
            turnStarted = true;
            if (WorldRules.moveTimerON)
            {
                timer.Start(WorldRules.moveTime);
            }
        }

        /// <summary>
        /// Hands the turn to the next player round the table who is in the game and alive.
        /// </summary>
        void PassTurn()
        {
            for (int i = 1; i <= WorldRules.MAX_PLAYERS; i++)
            {
                int p = (WorldRules.currentActivePlayer + i) % WorldRules.MAX_PLAYERS;
                if (WorldRules.activePlayer[p] && WorldRules.alivePlayer[p])
                {
                    WorldRules.currentActivePlayer = p;
                    return;
                }
            }
        }

        void ResolvePair(Tile first, Tile second, GameTime gameTime)
        {
            int p = WorldRules.currentActivePlayer;
            first.Selected = false;
            second.Selected = false;

            if (first.fronticon == second.fronticon)
            {
                first.active = false;
                second.active = false;
                WorldRules.playerScore[p] += first.tileValue;
                if (first.featureIcon > -1)
                {
                    ApplyIcon(p, first.featureIcon);
                }

                activeTilesExist = tiles.Exists(t => t.active);
                if (!activeTilesExist)
                {
                    EndRound();
                }
                else if (WorldRules.alivePlayer[p])
                {
                    // A pair found keeps the turn, with a fresh move.
                    turnStarted = false;
                }
                else
                {
                    changePlayer = true;
                }
            }
            else
            {
                first.Reverse(gameTime);
                second.Reverse(gameTime);
                if (IsHangmanMode())
                {
                    ChangeLives(p, -1);
                }
                changePlayer = true;
            }
        }

        /// <summary>
        /// Moves the cursor one cell: left and right in reading order, up and down within the
        /// column, wrapping round the board. With navigation assist it carries on past cells
        /// whose tile is gone or face up.
        /// </summary>
        void MoveCursor()
        {
            int step = input.CursorLeft ? -1 : input.CursorRight ? 1 : input.CursorUp ? -columns : input.CursorDown ? columns : 0;
            if (step == 0)
            {
                return;
            }

            int index = cursor;
            for (int i = 0; i < tiles.Count; i++)
            {
                index = (index + step + tiles.Count) % tiles.Count;
                if (!WorldRules.navAssist || (tiles[index].active && !tiles[index].turned))
                {
                    cursor = index;
                    return;
                }
            }
        }

        #endregion

        #region Prizes

        /// <summary>
        /// A found prize changes scores by its point factor and hangman lives by its hangman
        /// value, as iconDescription tells: the bomb hits everybody, the medal takes from the
        /// others, the Yin-Yang evens everyone out and reshuffles the tiles left, and the rest
        /// touch the finder alone.
        /// </summary>
        void ApplyIcon(int p, int icon)
        {
            float factor = WorldRules.iconPointFactor[icon];
            int lives = WorldRules.iconHangmanValue[icon];
            WorldRules.featureIcon[p] = icon;

            switch (icon)
            {
                case 2: // Bomb
                    for (int q = 0; q < WorldRules.MAX_PLAYERS; q++)
                    {
                        if (WorldRules.activePlayer[q])
                        {
                            WorldRules.playerScore[q] += (int)(WorldRules.playerScore[q] * factor);
                            ChangeLives(q, lives);
                        }
                    }
                    break;
                case 5: // Yin-Yang
                    EvenOut();
                    break;
                case 7: // Medal
                    for (int q = 0; q < WorldRules.MAX_PLAYERS; q++)
                    {
                        if (WorldRules.activePlayer[q] && q != p)
                        {
                            int points = (int)(WorldRules.playerScore[q] * factor);
                            WorldRules.playerScore[q] -= points;
                            WorldRules.playerScore[p] += points;
                        }
                    }
                    ChangeLives(p, lives);
                    break;
                default:
                    WorldRules.playerScore[p] += (int)(WorldRules.playerScore[p] * factor);
                    ChangeLives(p, lives);
                    break;
            }
        }

        /// <summary>
        /// Hangman lives only count in the hangman modes; a player left with none is out.
        /// </summary>
        void ChangeLives(int p, int change)
        {
            if (!IsHangmanMode())
            {
                return;
            }
            WorldRules.hangmanLife[p] = MathHelper.Clamp(WorldRules.hangmanLife[p] + change, 0, MaxLives);
            if (WorldRules.hangmanLife[p] == 0)
            {
                WorldRules.alivePlayer[p] = false;
            }
        }

        void EvenOut()
        {
            int players = 0;
            int score = 0;
            int alive = 0;
            int lives = 0;
            for (int q = 0; q < WorldRules.MAX_PLAYERS; q++)
            {
                if (WorldRules.activePlayer[q])
                {
                    players++;
                    score += WorldRules.playerScore[q];
                    if (WorldRules.alivePlayer[q])
                    {
                        alive++;
                        lives += WorldRules.hangmanLife[q];
                    }
                }
            }
            for (int q = 0; q < WorldRules.MAX_PLAYERS; q++)
            {
                if (WorldRules.activePlayer[q])
                {
                    WorldRules.playerScore[q] = score / players;
                    if (WorldRules.alivePlayer[q] && IsHangmanMode())
                    {
                        WorldRules.hangmanLife[q] = lives / alive;
                    }
                }
            }

            List<Tile> remaining = tiles.FindAll(t => t.active);
            List<Vector2> places = Shuffle(remaining.ConvertAll(t => t.Position));
            for (int i = 0; i < remaining.Count; i++)
            {
                remaining[i].Position = places[i];
            }
            tiles.Sort((a, b) => a.Position.Y != b.Position.Y ? a.Position.Y.CompareTo(b.Position.Y) : a.Position.X.CompareTo(b.Position.X));
        }

        #endregion

        #region Draw

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            Tile.UpdateStatic(gameTime);

            spriteBatch.Draw(WorldRules.boardTexture, Vector2.Zero, WorldRules.currentBoardColor);

            foreach (Tile tile in tiles)
            {
                tile.Draw(spriteBatch);
            }

            if (!WorldRules.gameStarted)
            {
                return;
            }

            int current = WorldRules.currentActivePlayer;
            Vector2 cursorPosition = tiles[cursor].Position;
            Font.Draw(spriteBatch, FontStyle.Selectors, (int)cursorPosition.X, (int)cursorPosition.Y, current.ToString(), WorldRules.colorOfPlayer[current]);

            for (int p = 0; p < WorldRules.MAX_PLAYERS; p++)
            {
                if (!WorldRules.activePlayer[p])
                {
                    continue;
                }
                Color color = WorldRules.alivePlayer[p] ? WorldRules.colorOfPlayer[p] : Color.Gray;
                Font.Draw(spriteBatch, FontStyle.Large, new Vector2(ScoreX[p], ScoreY[p]), WorldRules.playerScore[p], color);
                if (IsHangmanMode())
                {
                    Font.Draw(spriteBatch, FontStyle.Hangman, HangmanX[p], HangmanY[p], (MaxLives - WorldRules.hangmanLife[p]).ToString(), color);
                }
                if (WorldRules.featureIcon[p] > -1)
                {
                    Font.Draw(spriteBatch, FontStyle.Icons, IconX[p], IconY[p], WorldRules.featureIcon[p].ToString(), Color.White);
                }
            }

            if (WorldRules.moveTimerON && timer.IsActive)
            {
                Font.Draw(spriteBatch, FontStyle.Large, 606, 20, ((int)Math.Ceiling(timer.TotalDuration - timer.CurrentDuration)).ToString(), WorldRules.colorOfPlayer[current]);
            }
        }

        #endregion
    }
}
