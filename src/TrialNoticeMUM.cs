/*
 * Shows a trial-mode notice: a title header slides into place while lines of coloured text list
 * the trial restrictions. Choosing the single "Press Start" entry, or cancelling, closes the
 * screen. Loading this screen's content also fills the question database through WorldRules. Each
 * frame, Update sets the options background and the menu offset. Draw renders the title and text
 * with TransitionAlpha, so they fade over the long on and off transitions.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;

#endregion

namespace BrareTro
{
    /// <summary>
    /// Shows the restrictions of the trial version.
    /// </summary>
    class TrialNoticeMUM : MenuScreen
    {

        #region Enums

        enum SplashMenuState
        {
            Empty,
            SignedOut,
            SignedInLocal,
            SignedInLive
        }

        #endregion

        #region Fields

        Texture2D titleTexture;
        Texture2D tagLineTexture;

        IAsyncResult result;

        #endregion
        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public TrialNoticeMUM()
        {
            // Slow transitions: 2.2 seconds to appear and 4.6 seconds to leave, during which Draw
            // slides and fades the graphics by TransitionPosition and TransitionAlpha.
            TransitionOnTime = TimeSpan.FromSeconds(2.2);
            TransitionOffTime = TimeSpan.FromSeconds(4.6);

            // Create our menu entries.
            MenuEntries.Clear();
            // This is the only entry, so OnSelectEntry always receives index 0 and closes the
            // screen.
            MenuEntries.Add("Press Start");
        }

        /// <summary>
        /// Load graphics content for the menu.
        /// </summary>
        public override void LoadContent()
        {
            titleTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/meet_ur_match_title");
            // Loads the same asset as titleTexture; Draw uses its width to place tagLinePosition2.
            tagLineTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/meet_ur_match_title");

            // The question database is filled here, when this screen's content loads, and not when
            // the screen is constructed.
            WorldRules.FillQuestionDatabase(); 
            base.LoadContent();
        }

        /// <summary>
        /// Leaves the notice screen.
        /// </summary>
        protected override void OnCancel()
        {
            // The guard keeps a second select or cancel during the 4.6-second exit from calling
            // ExitScreen again.
            if (!this.IsExiting)
            this.ExitScreen();

        }

        #endregion

        #region Update and Draw


        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (!coveredByOtherScreen)
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.options;

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // Vertical menu offset, reassigned every frame after the base update.
            menuYOffset = 250;
        }

        /// <summary>
        /// Handle input for the menu.
        /// </summary>
         protected override void OnSelectEntry(int entryIndex)
        {
            // Selecting the entry closes the notice
            OnCancel(); 
        }

        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 screenSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 titlePosition = new Vector2(screenSize.X / 2, screenSize.Y * 0.12f);
            // Squared ease: at TransitionPosition 0.5 the offset is 0.25, so the title is drawn 64
            // pixels above its resting place at 10% of the screen height.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                titlePosition.Y += transitionOffset * 256;
            else
                titlePosition.Y += transitionOffset * 512;


          
            Vector2 titlePosition1 = new Vector2(
                    (screenSize.X - titleTexture.Width) / 2,
                    screenSize.Y * 0.1f);
            
            Vector2 tagLinePosition2 = new Vector2(
                    (screenSize.X - tagLineTexture.Width) / 2,
                    screenSize.Y * 0.76f);

            titlePosition1.Y -= transitionOffset * 256;
            tagLinePosition2.Y += transitionOffset * 256;
            // White with TransitionAlpha, so the title keeps its own colours and only fades.
            Color equalColor = Color.White;

            
            // Draw the title screen graphics
            ScreenManager.SpriteBatch.Begin();

            ScreenManager.SpriteBatch.Draw(titleTexture, titlePosition1,
                        new Color(equalColor.R, equalColor.G, equalColor.B, TransitionAlpha));

            #region Variables that mark text positions on Trial Screen
            Color textColor2 = Color.Lime;
            // Text layout: every line is anchored at x 640, starting at y 150 and moving down 40
            // per line, with extra half-line gaps between groups.
            int xLine = 640;  
            int yLine = 150;
            int lineSpacing = 40; 

            // Draws the words TRIAL MODE in lime green
            Font.DrawSFScaled2(ScreenManager.SpriteBatch, SFName.BBFont, xLine, yLine, "Meet UR Match is currently in TRIAL MODE",
                                  new Color(textColor2.R, textColor2.G, textColor2.B, TransitionAlpha),
                                  0, 1.2f, 1.1f, 1, 1, false, true,1); // Shadow Size, depth 

            yLine += lineSpacing; 
            Font.DrawSFScaled2(ScreenManager.SpriteBatch, SFName.BBFont, xLine, yLine, "So there are some restrictions other than this screen!",
                                 new Color(textColor2.R, textColor2.G, textColor2.B, TransitionAlpha),
                                 0, 1.0f, 1.1f, 1, 1, false, true, 1); // Shadow Size, depth 

            // One line plus a half gap: 190 + 40 + 20 puts the first orange restriction at y 250,
            // followed by 290 and 330.
            yLine += lineSpacing;
            yLine += (lineSpacing / 2);

            // The next three lines draw the restrictions on content in orange

            textColor2 = Color.Orange;

            Font.DrawSFScaled2(ScreenManager.SpriteBatch, SFName.BBFont, xLine, yLine, "High Scores and Game Settings don't save",
                                 new Color(textColor2.R, textColor2.G, textColor2.B, TransitionAlpha),
                                 0, 1.2f, 1.1f, 1, 1, false, true, 1); // Shadow Size, depth 


           
            yLine += lineSpacing;
            Font.DrawSFScaled2(ScreenManager.SpriteBatch, SFName.BBFont, xLine, yLine, "Tiles are NOT Radomized",
                                new Color(textColor2.R, textColor2.G, textColor2.B, TransitionAlpha),
                                0, 1.2f, 1.1f, 1, 1, false, true, 1); // Shadow Size, depth 


            yLine += lineSpacing;
            Font.DrawSFScaled2(ScreenManager.SpriteBatch, SFName.BBFont, xLine, yLine, "Only 3 Tile Sets (Full Version has 15)",
                                new Color(textColor2.R, textColor2.G, textColor2.B, TransitionAlpha),
                                0, 1.2f, 1.1f, 1, 1, false, true, 1); // Shadow Size, depth 

            // Two lines plus a half gap: 330 + 100 puts the rating line at y 430, and the next
            // step puts the purchase line at 490.
            yLine += lineSpacing;
            yLine += lineSpacing;
            yLine += (lineSpacing / 2);


            textColor2 = Color.Lime;


            Font.DrawSFScaled2(ScreenManager.SpriteBatch, SFName.BBFont, xLine, yLine, "If you like it please rate it on Xbox Live!",
                               
                      new Color(textColor2.R, textColor2.G, textColor2.B, TransitionAlpha),
                     0, 1.2f, 1.1f, 1, 1, false, true, 1); // Shadow Size, depth 

            yLine += lineSpacing;
            yLine += (lineSpacing / 2);

            textColor2 = Color.Yellow;

            // Unlike the other lines, this call passes true for the first boolean and 5 for the
            // value the inline comment calls depth, where the others pass 1.
            Font.DrawSFScaled2(ScreenManager.SpriteBatch, SFName.BBFont, xLine, yLine, "If you keep playing it Please Purchase It!",
                                 new Color(textColor2.R, textColor2.G, textColor2.B, TransitionAlpha),
                                 0, 1.2f, 1.1f, 1, 5, true, true, 1); // Shadow Size, depth 

 


            yLine += lineSpacing;

#endregion
            
            ScreenManager.SpriteBatch.End();

            // Called after this batch has ended.
            base.Draw(gameTime);
        }

        #endregion
    }
}
