/*
 * Holds one quiz question, with its text, answer options and per-player responses, and draws it as
 * a tile that can flip between its back and front. Turn or Reverse records a start time and sets
 * the animation. Update must then run each frame to advance the frame counter, and when time runs
 * out it ends the animation and sets or clears turned. Draw2DTile reads animation, frame, active
 * and turned to choose which faces to draw and how transparent the back is. UpdateStatic updates
 * one pulse value shared by every tile.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// Represents a quiz question shown as a tile, including its turn animation.
    /// </summary>
    public class Question
    {
            #region Physics Constants
            /// <summary>
            /// Matches the default of 5.0 seconds given to each entry of playerResponseTime.
            /// </summary>
            public const double respondWindowTime = 5.0;
            /// <summary>
            /// A turn runs from frame 0 to turnFrameCount over this many seconds.
            /// </summary>
            public const double TurnTime = 1.2;
            public const double ReverseTime = 0.2;
            /// <summary>
            /// A reverse lasts WaitTime plus ReverseTime, that is 0.8 seconds, before the tile
            /// shows its back again.
            /// </summary>
            public const double WaitTime = 0.6;
            /// <summary>
            /// Number of animation steps in one flip. The back's alpha is scaled against this
            /// count.
            /// </summary>
            const int turnFrameCount = 60;
            #endregion

            /// <summary>
            /// One value shared by all tiles. UpdateStatic sets it to a sine of game time, so it
            /// lies between -1 and 1.
            /// </summary>
            private static float pulseFactor;


            public string qOption1Text;
            public string qOption2Text;
            public string qOption3Text;
            public string qOption4Text;
            public string aName;
            public string bName;
            public string cName;

            public int A;
            public int B;
            public int C;

            private Vector2 position2D = Vector2.Zero;

            // public question info
            public QuestionType qType = QuestionType.MC;
            public string qText = "";
            public string qTopic = "";
            public string qImage = "";
            public string qRightAnswer = "";
            /// <summary>
            /// Sixteen grid cells, all starting empty.
            /// </summary>
            public string[] answerGridText = new string[16] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            /// <summary>
            /// An array initializer with an explicit size needs that size to be a constant equal to
            /// the element count, so MAX_PLAYERS must be 4 for these lines to compile.
            /// </summary>
            public string[] playerResponse = new string[WorldRules.MAX_PLAYERS] { "", "", "", "" };
            /// <summary>
            /// Every player starts at the full response window.
            /// </summary>
            public double[] playerResponseTime = new double[WorldRules.MAX_PLAYERS] { respondWindowTime, respondWindowTime, respondWindowTime, respondWindowTime };
            public string qCalcOrder = "";
            public string correctUnit;
            public string fronticon;
            public string backicon;
            public string phrase;
            public bool themedBacks = true;
            public int questionValue = 1;

            /// <summary>
            /// Draw shows the feature icon only when this is above -1, so -1 means no icon.
            /// </summary>
            public int featureIcon = -1;

            public int orderUsed = 0;
            /// <summary>
            /// Set when a turn finishes and cleared when a reverse finishes. It decides which face
            /// is drawn when no animation is running.
            /// </summary>
            public bool turned = false;
            public bool qTurned = false;
            public bool rTurned = false;
            public bool allTurned = false;
            public bool active = false;
            public int currentAnimatingResponse = 0;
            public FontStyle tileset;

            // Private question animation values
            double animationStart;
            /// <summary>
            /// Current flip step, which Update computes from elapsed time. At the end of either
            /// animation it is set to turnFrameCount.
            /// </summary>
            int frame;

            public Animation Animation
            {
                get { return animation; }
            }
            Animation animation;
            public bool Selected = false;
            Color color;
            public Color Color
            {
                get { return color; }
            }

            public Vector2 Position
            {
                get { return position2D; }
                set { position2D = value; }
            }

            /// <summary>
            /// Only question content is stored. fronticon, backicon, phrase and tileset stay null
            /// or default until set elsewhere, and the tile starts unturned and inactive.
            /// </summary>
            public Question(QuestionType qType,
                            string qText,
                            string qRightAnswer,
                            string qOption1Text,
                            string qOption2Text,
                            string qOption3Text,
                            string qOption4Text,
                            int A,
                            int B,
                            int C,
                            string aName,
                            string bName,
                            string cName,
                            string qCalcOrder,
                            string qTopic,
                             string qImage)
            
        {
            this.qType = qType;
            this.qText = qText;
            this.qRightAnswer = qRightAnswer;
            this.qOption1Text = qOption1Text;
            this.qOption2Text = qOption2Text;
            this.qOption3Text = qOption3Text;
            this.qOption4Text = qOption4Text;
            this.aName = aName;
            this.bName = bName;
            this.cName = cName;
            this.qCalcOrder = qCalcOrder;
            this.qRightAnswer = qRightAnswer;
            this.qTopic = qTopic;
            this.qImage = qImage;
            this.orderUsed = 0;

        }
        public static void Initialize()
        {

        }

        /// <summary>
        /// Must be called every frame after Turn or Reverse, because animations advance only here.
        /// A null GameTime leaves everything unchanged.
        /// </summary>
        public void Update(GameTime time)
        {
            if (time != null)
            {
                if (this.Animation == Animation.Turning)
                {
                    // Once more than TurnTime has passed, the turn ends with the front showing for
                    // good.
                    if (time.TotalGameTime.TotalSeconds - animationStart > TurnTime)
                    {
                        animation = Animation.None;
                        frame = turnFrameCount;
                        turned = true;
                    }
                    else
                    {
                        // Elapsed time as a fraction of TurnTime, times 60. For example, 0.6 s
                        // elapsed gives 0.6 / 1.2 * 60 = 30.
                        frame = (int)((time.TotalGameTime.TotalSeconds - animationStart) /
                                       TurnTime * turnFrameCount);
                    }

                }

                if (this.Animation == Animation.Reversing)
                {
                    // After 0.8 seconds the reverse ends and the tile counts as unturned, so the
                    // back is drawn again.
                    if (time.TotalGameTime.TotalSeconds - animationStart > ReverseTime + WaitTime)
                    {
                        animation = Animation.None;
                        frame = turnFrameCount;
                        turned = false;
                    }
                    else if (time.TotalGameTime.TotalSeconds - animationStart > 0.7)
                    {
                        frame = (int)((animationStart - time.TotalGameTime.TotalSeconds + WaitTime + ReverseTime) /
                                       ReverseTime * turnFrameCount);
                    }
                }
            }
        }

        /// <summary>
        /// Call once per frame for all tiles. The sine of seconds times 6 repeats about every 1.05
        /// seconds.
        /// </summary>
        public static void UpdateStatic(GameTime time)
        {
            if (time != null)
                pulseFactor = (float)Math.Sin(time.TotalGameTime.TotalSeconds * 6.0f);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            Draw2DTile(spriteBatch);
        }

        /// <summary>
        /// Nothing is drawn for a tile that is neither animating nor active.
        /// </summary>
        private void Draw2DTile(SpriteBatch spriteBatch)
        {
            // The global option is copied on every draw, so changing it affects all tiles at their
            // next draw.
            themedBacks = WorldRules.themedBacks;
             if (this.Animation == Animation.Turning || this.Animation == Animation.Reversing)
                {
                    // During either animation the front is drawn first and the back is drawn over
                    // it, fading as frame grows. Format specifiers have no effect on string
                    // arguments, so the icon text is passed through unchanged.
                    Font.Draw(spriteBatch,
                              tileset,
                              (int)Position.X,
                              (int)Position.Y,
                              string.Format("{0:###,##0}", fronticon));
                    if (themedBacks)
                    {
                        // Alpha is 255 minus frame / 60 * 255. For example, frame 30 gives 127.5,
                        // stored as the byte 127, so the back is half transparent midway through a
                        // turn.
                        Font.Draw(spriteBatch,
                            WorldRules.currentTileStyle,
                            (int)Position.X,
                            (int)Position.Y,
                            string.Format("{0:#####0}", 0),
                            new Color((byte)255, (byte)255, (byte)255, (byte)(255.0 - ((float)frame / (float)turnFrameCount) * 255.0)),
                            0,
                            10,
                            50,
                            false,
                            false
                            );
                    }
                    else
                    {
                        Font.Draw(spriteBatch,
                            FontStyle.Tilebacks,
                            (int)Position.X,
                            (int)Position.Y,
                            string.Format("{0:#####0}", backicon),
                            new Color((byte)255, (byte)255, (byte)255, (byte)(255.0 - ((float)frame / (float)turnFrameCount) * 255.0)),
                            0,
                            10,
                            50,
                            false,
                            false
                            );

                    }
                }
                else
                {
                    // Without an animation running, only active tiles are drawn.
                    if (active)
                    {
                        // An unturned tile shows the themed tile style or its own back icon,
                        // depending on the option.
                        if (!turned)
                        {
                            if (themedBacks)
                            {
                                Font.Draw(spriteBatch,
                                    WorldRules.currentTileStyle,
                                    (int)Position.X, (int)Position.Y,
                                    string.Format("{0:###,##0}", 0)
                                    );
                            }
                            else
                            {
                                Font.Draw(spriteBatch,
                                    FontStyle.Tilebacks,
                                    (int)Position.X, (int)Position.Y,
                                    string.Format("{0:###,##0}", backicon)
                                    );

                            }
                        }
                        else
                        {
                            Font.Draw(spriteBatch,
                                      tileset,
                                      (int)Position.X,
                                      (int)Position.Y,
                                      string.Format("{0:###,##0}", fronticon)
                                      );
                            // The icon sits 20 px right of and 15 px above the tile position.
                            if (featureIcon > -1)
                            {
                                Font.DrawScaledUncorrected(spriteBatch,
                                  FontStyle.Icons,
                                  (int)Position.X + 20,
                                  (int)Position.Y -15,
                                  string.Format("{0:###,##0}", featureIcon),
                                  Color.White,
                                  0,
                                  .8f,
                                  3,
                                  15,
                                   false,//centerX,
                                  true,//centerY,
                                  1
                                  );
                            }
                            // The phrase is drawn at fixed screen coordinates, not relative to the
                            // tile, and is drawn again by every turned, active tile that has one.
                            if (phrase != null)
                            {
                                Font.DrawWrapped(spriteBatch,
                                  FontStyle.Font01,
                                  540,
                                  370,
                                  575,
                                  phrase.ToUpper(),
                                  Color.Yellow,
                                  -15,//rotation,
                                  0,// xoff,
                                  0, //yoff,
                                  false,//centerX,
                                  true//centerY,
                                  );
                            }
                        }
                    }
                }
                }

        /// <summary>
        /// Plays the cue, records the start time and starts the turn; Update then runs the
        /// animation. A null GameTime does nothing, and the sound does not play.
        /// </summary>
        public void Turn(GameTime time)
        {
            if (time != null)
            {
                AudioManager.PlayCue("powerUpSpawn");
                animationStart = time.TotalGameTime.TotalSeconds;
                animation = Animation.Turning;
            }
        }

        /// <summary>
        /// Same as Turn, but starts the reverse, which returns the tile to its back after 0.8
        /// seconds.
        /// </summary>
        public void Reverse(GameTime time)
        {
            if (time != null)
            {
                AudioManager.PlayCue("playerSpawn");
                animationStart = time.TotalGameTime.TotalSeconds;
                animation = Animation.Reversing;
            }
        }
        static Random random = new Random();

    }

}
