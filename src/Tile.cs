/*
 * Represents one board tile that can lie face down or face up, and animates between the two by
 * fading a back layer over the front. Turn and Reverse play a sound cue, record a start time and
 * set the animation. Update must then run every frame with the same game clock: it advances the
 * frame counter and flips the turned flag when the timed animation ends. Draw reads that frame to
 * set the back layer's opacity, and reads WorldRules each call to pick the back style.
 * UpdateStatic keeps one pulse value that all tiles share.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace BrareTro
{
    /// <summary>
    /// Tiles live on the game board and have turn and reverse animations
    /// </summary>
    public class Tile
    {
        #region Constants

        /// <summary>
        /// Constants for controlling tile behavior
        /// </summary>
        public const int Width = 100; 
        public const int Height = 100;

        /// <summary>
        /// Seconds for a turn to complete. Update spreads turnFrameCount frames evenly over this
        /// span.
        /// </summary>
        public const double TurnTime = 1.2;
        public const double ReverseTime = .2;
        /// <summary>
        /// A reversal ends once ReverseTime plus WaitTime, 0.8 seconds in all, has passed since
        /// Reverse was called.
        /// </summary>
        public const double WaitTime = .6;

        #endregion


        private static Random random = new Random();

        //time the current animation started
        private double animationStart;

        //current frame of animation, derived from when tile started animating to the time
        //the animation ends.
        private int frame;
        //current animation, Turning, Reversing or None.
        private Animation animation;
        
        //number of frames in one turn cycle
        private const int turnFrameCount = 60;
        
        //pulse value cycling with time
        private static float pulseFactor;

        //color of tile
        private Color color;

        //tile values
        public string fronticon;
        /// <summary>
        /// Drawn as the tile back only when themed backs are off.
        /// </summary>
        public string backicon;

        /// <summary>
        /// When non-null, this is shown upper-cased in yellow at a fixed screen position, not at
        /// the tile, whenever the tile is face up and idle.
        /// </summary>
        public string phrase;
        
        /// <summary>
        /// Draw overwrites this from WorldRules.themedBacks on every call, so a value set here does
        /// not last past the next draw.
        /// </summary>
        public bool themedBacks = true;
        //2D Position of the tile
        private Vector2 position2D;

        public int tileValue = 100;
        //is tile face up
        public bool turned;
        //is this an active tile in the round
        public bool active;

        //tileset to use
        public FontStyle tileset;
        
        //icon drawn on a face up tile, -1 for none
        public int featureIcon = -1;


        /// <summary>
        /// Is this tile selected
        /// </summary>
        public bool Selected;

        #region Properties

        /// <summary>
        /// Access to Animation object
        /// </summary>
        public Animation Animation
        {
            get { return animation; }
        }

        public Color Color
        {
            get { return color; }
        }

        /// <summary>
        /// Get and set 2D postion of Tile
        /// </summary>
        public Vector2 Position
        {
            get { return position2D; }
            set 
            { 
                position2D = value;
            }
        }

        #endregion

        public static void Initialize()
        {
           
        }

        /// <summary>
        /// Update tile logic
        /// </summary>
        /// <param name="time">Game timing</param>
        public void Update(GameTime time)
        {
            // A null clock leaves the animation state exactly as it was.
            if (time != null)
            {
                // Example: 0.6 s after Turn, frame is 0.6 / 1.2 * 60 = 30, so Draw shows the back
                // layer at about half opacity.
                if (Animation == Animation.Turning)
                {
                    // Only when the turn time has fully passed does the tile count as face up. The
                    // frame is pinned to the last frame so the back layer is fully transparent.
                    if (time.TotalGameTime.TotalSeconds - animationStart > TurnTime)
                    {
                        animation = Animation.None;
                        frame = turnFrameCount;
                        turned = true;
                    }
                    else
                    {
                        frame = (int)((time.TotalGameTime.TotalSeconds - animationStart) / TurnTime * turnFrameCount);
                    }
                }
                // This check is separate from the turning branch. A turn that just finished has
                // already set the animation to None, so this branch is skipped on that update.
                if (Animation == Animation.Reversing)
                {
                    // turned stays true for the whole 0.8 seconds. It is then cleared, and frame
                    // resets to turnFrameCount for the next turn.
                    if (time.TotalGameTime.TotalSeconds - animationStart > ReverseTime + WaitTime)
                    {
                        animation = Animation.None;
                        frame = turnFrameCount;
                        turned = false;
                        return;
                    }
                    // Before 0.7 s has elapsed the frame is left unchanged, so the back layer
                    // keeps its current opacity during the wait.
                    if (time.TotalGameTime.TotalSeconds - animationStart > .7)
                     {
                        frame = (int)((animationStart - time.TotalGameTime.TotalSeconds + WaitTime + ReverseTime) / ReverseTime * turnFrameCount);
                     }
                }
            }
        }

        public static void UpdateStatic(GameTime time)
        {
            if (time != null)
            {
                // Sine of six times the game time. It swings between -1 and 1 about once every
                // 1.05 seconds. Because the field is static, one value serves every tile.
                pulseFactor =
                    (float)Math.Sin(time.TotalGameTime.TotalSeconds * 6);
            }
        }

        /// <summary>
        /// Draw the tile
        /// </summary>
        /// <param name="spriteBatch">Graphics object</param>
        public void Draw(SpriteBatch spriteBatch)
        {
            Draw2DTile(spriteBatch);
        }
        /// <summary>
        /// Draw tile as a 2D object using XNA SpriteBatch.Draw
        /// </summary>
        /// <param name="spriteBatch">Graphics object</param>
        private void Draw2DTile(SpriteBatch spriteBatch)
        {
           
                // Read from the global rules on every draw, so a change of back style shows on the
                // next frame for all tiles.
                themedBacks = WorldRules.themedBacks;
        // While animating, the front is drawn first and the back over it with alpha 255 - frame /
        // 60 * 255. At frame 0 the back hides the front; at frame 60 the front shows fully.
        if(Animation== BrareTro.Animation.Turning || Animation==BrareTro.Animation.Reversing)
        {
            // fronticon is a string, and String.Format passes a string through unchanged whatever
            // numeric pattern is given.
            Font.Draw(spriteBatch,
                      tileset,
                      (int) Position.X,
                      (int) Position.Y,
                      String.Format("{0:###,##0}", fronticon));
            // Themed backs draw "0" in the current world tile style; otherwise the tile's own
            // backicon is drawn in TilebacksMUM. Both use the same fading alpha.
            if(themedBacks)
                        Font.Draw(spriteBatch,
                                  WorldRules.currentTileStyle,
                                  (int) Position.X,
                                  (int) Position.Y,
                                  String.Format("{0:#####0}", 0),
                                  new Color((byte) 255, (byte) 255, (byte) 255, (byte) (255d - frame / (float)turnFrameCount * 255d)),
                                  0,
                                  10,
                                  50,
                                  false,false);
            else
                Font.Draw(spriteBatch,
                          FontStyle.TilebacksMUM,
                          (int)Position.X,
                          (int)Position.Y,
                          String.Format("{0:#####0}", backicon),
                          new Color((byte)255, (byte)255, (byte)255, (byte)(255d - frame / (float)turnFrameCount * 255d)),
                          0,
                          10,
                          50,
                          false,false);
        }
            else
        {
            // An inactive tile draws nothing while idle, although it is still drawn during an
            // animation.
            if (active)
            {
                if (turned)
                {
                    Font.Draw(spriteBatch,
                              tileset,
                              (int) Position.X,
                              (int) Position.Y,
                              String.Format("{0:###,##0}", fronticon));
                    // featureIcon is an int, so the pattern groups its digits: 1234 becomes
                    // "1,234" where the culture separates with commas. A value of -1 skips the
                    // icon.
                    if (featureIcon > -1)
                    {
                        Font.DrawScaledUncorrected(spriteBatch,
                                                   FontStyle.Icons,
                                                   (int) Position.X + 20,
                                                   (int) Position.Y - 15,
                                                   String.Format("{0:###,##0}", featureIcon),
                                                   Color.White,
                                                   0,
                                                   0.8f,
                                                   3,
                                                   15,
                                                   false,
                                                   true, 1);
                    }
                    if (phrase != null)
                    {
                        // Every face-up tile with a phrase draws at this same screen spot, so when
                        // several are face up the later draws land on top.
                        Font.DrawWrapped(spriteBatch, FontStyle.Font01, 540, 370, 575, phrase.ToUpper(), Color.Yellow, -15, 0, 0, false, true);
                    }
                }
                else
                {
                    // The idle face-down tile uses the plain overload, with no alpha argument,
                    // instead of the fading colour used during animation.
                    if (themedBacks)
                        Font.Draw(spriteBatch,
                                  WorldRules.currentTileStyle,
                                  (int)Position.X,
                                  (int)Position.Y,
                                  String.Format("{0:###,##0}", 0));
                    else
                        Font.Draw(spriteBatch,
                                  FontStyle.TilebacksMUM,
                                  (int)Position.X,
                                  (int)Position.Y,
                                  String.Format("{0:###,##0}", backicon));
                }
            }
        }
        
        }

        /// <summary>
        /// Starts a turn. turned is set only later, by Update, when TurnTime has elapsed. A null
        /// clock does nothing, not even the cue.
        /// </summary>
        public void Turn(GameTime time)
        {
            if (time != null)
            {
                AudioManager.PlayCue("powerUpSpawn");

                // Update measures elapsed time from this stamp, so the time must come from the
                // same clock that is passed to Update.
                animationStart = time.TotalGameTime.TotalSeconds;
                animation = Animation.Turning;
            }
        }
        /// <summary>
        /// Starts the 0.8 second reversal. The tile stays face up until Update sees that span
        /// finish.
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
    }
}
