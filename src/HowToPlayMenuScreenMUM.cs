/*
 * Runs a three-page help screen whose page is held in pageNumber and advanced by selecting menu
 * entries: page 0 shows the gameplay text, page 1 the hangman text, and page 2 a list of icons
 * plus the start-page entry. Update rebuilds the menu entries, title and message every frame from
 * pageNumber. OnSelectEntry changes only pageNumber and the icon fields (message, iconString,
 * iconScale). Draw renders whatever those fields hold, so a selection shows up on the next frame
 * without further calls. Cancelling exits the screen and plays a cue.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// The how-to-play screen pages through the gameplay rules, the hangman
    /// mode rules and the descriptions of the feature icons.
    /// </summary>
    internal class HowToPlayMenuScreenMUM : MenuScreen
    {
        #region Fields

        Texture2D titleTexture0;
        Texture2D titleTexture1;
        Texture2D titleTexture2;
        Texture2D currentTitleTexture;

        SpriteFont BBFont;
        Texture2D tagLineTexture;

        /// <summary>
        /// Cycles through 0, 1 and 2 via (pageNumber + 1) % 3; Update and Draw both switch on it.
        /// </summary>
        int pageNumber = 0;
        /// <summary>
        /// Replaced on the first Update, since page 0 sets the gameplay text; later holds the icon
        /// explanation or one icon's description on page 2.
        /// </summary>
        string message = WorldRules.iconExplanation;
        /// <summary>
        /// Either the full digit strip, which draws every icon at once, or a single digit for one
        /// selected icon; Draw uses its length to decide whether to show the points and hangman
        /// values.
        /// </summary>
        string iconString = "0123456789";
        int iconIndex = 0;
        /// <summary>
        /// 1.0 for the full strip and 2.0 for a single selected icon, so a lone icon draws at twice
        /// the size.
        /// </summary>
        float iconScale = 1.0f;

        #endregion

        #region Initialization
        /// <summary>
        /// These entries only last until the first Update, which clears them and adds the entries
        /// for the current page.
        /// </summary>
        public HowToPlayMenuScreenMUM()
        {
            // Create our menu entries.
            MenuEntries.Clear();
            MenuEntries.Add("Icons");
            MenuEntries.Add("Smiley");
            MenuEntries.Add("Sad");
            MenuEntries.Add("Bomb");
            MenuEntries.Add("Poison");
            MenuEntries.Add("Scissors");
            MenuEntries.Add("Ying-Yang");
            MenuEntries.Add("Cup");
            MenuEntries.Add("Medal");
            MenuEntries.Add("Money");
            MenuEntries.Add("Chilli");
            MenuEntries.Add("Page2");
        }

        public override void LoadContent()
        {
            titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/gameplay_title");
            titleTexture1 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/hangman_mode_title");
            titleTexture2 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/feature_icons_title");
            tagLineTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/big_button_support_title");

            currentTitleTexture = titleTexture0;

            BBFont = ScreenManager.Content.Load<SpriteFont>("Fonts/KootenaySmallFont");

            base.LoadContent();
        }

        #endregion

        #region Update and Draw

        // Updates the background screens. Unlike most screens, this should run
        // even though it's not covered by another screen.
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // When the background screens were not covered by another screen
            // (logically) they should be active
            if (!coveredByOtherScreen)
            {
                // Set only while nothing covers this screen, so a screen opened on top keeps
                // control of the shared background choice.
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.options;
            }
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            menuXOffset = -280;

            // Entries are cleared and re-added every frame, so the list always matches pageNumber
            // and handlers never need to rebuild it. Page 2 leaves message alone, keeping the icon
            // text chosen in OnSelectEntry.
            switch (pageNumber)
            {
                default:
                    break;
                case 0:
                    MenuEntries.Clear();
                    MenuEntries.Add("Next Page");
                    currentTitleTexture = titleTexture0;
                    message = WorldRules.gameplayExplanation;
                    break;
                case 1:
                    MenuEntries.Clear();
                    MenuEntries.Add("Next Page");
                    currentTitleTexture = titleTexture1;
                    message = WorldRules.hangmanExplanation;
                    break;
                case 2:
                    MenuEntries.Clear();
                    MenuEntries.Add("Icons");
                    MenuEntries.Add("Smiley");
                    MenuEntries.Add("Sad");
                    MenuEntries.Add("Bomb");
                    MenuEntries.Add("Poison");
                    MenuEntries.Add("Scissors");
                    MenuEntries.Add("Yin-Yang");
                    MenuEntries.Add("Cup");
                    MenuEntries.Add("Medal");
                    MenuEntries.Add("Money");
                    MenuEntries.Add("Chilli");
                    MenuEntries.Add("Start Page");
                    currentTitleTexture = titleTexture2;
                    break;
            }
        }

        /// <summary>
        /// entryIndex is the position in the list Update built for the current page; on pages 0 and
        /// 1 the single entry is index 0.
        /// </summary>
        protected override void OnSelectEntry(int entryIndex)
        {
            ScreenManager.SpriteBatch.Begin();
            iconString = "0123456789";
            iconIndex = entryIndex;
            switch (pageNumber)
            {
                // Only the page changes here; on the next frame Update supplies the hangman title
                // and text for page 1.
                case 0:
                    pageNumber = (pageNumber + 1) % 3;
                    break;
                case 1:
                    currentTitleTexture = titleTexture1;
                    message = WorldRules.hangmanExplanation;
                    pageNumber = (pageNumber + 1) % 3;
                    // Overwrites the hangman text set two lines above, so leaving page 1 starts
                    // page 2 with the general icon explanation and the full strip at normal size.
                    message = WorldRules.iconExplanation;
                    iconString = "0123456789";
                    iconScale = 1.0f;
                    break;
                case 2:
                    currentTitleTexture = titleTexture2;
                    switch (entryIndex)
                    {

                        // The "Icons" entry resets to the general explanation with every icon
                        // shown.
                        case 0:
                            message = WorldRules.iconExplanation;
                            iconString = "0123456789";
                            iconScale = 1.0f;
                            break;
                        // Index 11 is "Start Page", the last of the twelve page-2 entries; (2 + 1)
                        // % 3 wraps back to page 0.
                        case 11:
                            pageNumber = (pageNumber + 1) % 3;
                            iconIndex = pageNumber;
                            break;
                        // Entries 1 to 10 map to description indices 0 to 9 and single-digit
                        // strings. For example, "Bomb" at entry 3 gives iconDescription[2] and
                        // iconString "2".
                        default:
                            message = WorldRules.iconDescription[entryIndex - 1];
                            iconString = (entryIndex - 1).ToString();
                            iconScale = 2.0f;
                            break;
                    }
                    break;
            }
            ScreenManager.SpriteBatch.End();
        }
        /// <summary>
        /// Event handler for when the Exit menu entry is selected.
        /// </summary>
        void ExitMenuEntrySelected()
        {
            OnCancel();
        }

        /// <summary>
        /// The screen starts exiting before the cue plays; neither step depends on the other's
        /// result.
        /// </summary>
        protected override void OnCancel()
        {
            ExitScreen();
            AudioManager.PlayCue("MUM_jingle04");
        }
        
        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            
            Vector2 titlePosition = new Vector2(viewportSize.X / 2.0f, viewportSize.Y * 0.12f);
            Vector2 texturePosition = new Vector2(
                (viewportSize.X - currentTitleTexture.Width) / 2.0f,
                viewportSize.Y * 0.115f);
            Vector2 tagLinePosition = new Vector2(
                (viewportSize.X - tagLineTexture.Width) / 2.0f + 30,
                viewportSize.Y * 0.6f);

            // The backgrounds fade when exiting.
            float transitionOffset = (float)System.Math.Pow(TransitionPosition, 2);

            // Move Title and texture upwards as we transition on.
            if (ScreenState == ScreenState.TransitionOn)
            {
                titlePosition.Y += transitionOffset * 256;
            }
            else
            {
                titlePosition.Y += transitionOffset * 512;
            }
            Color color = Color.White;
            Color color2 = Color.Yellow;

            // textboxmodifier
            tagLinePosition.Y += transitionOffset * 256;

            ScreenManager.SpriteBatch.Begin();

            // Slides the title texture upwards by up to 256 pixels while transitioning, reaching
            // its resting place at 0.
            texturePosition.Y -= transitionOffset * 256;

            iconIndex = pageNumber;

            switch (pageNumber)
            {
                default:
                    break;
                case 0:
                    color2 = Color.Plum;
                    currentTitleTexture = titleTexture0;
                    ScreenManager.SpriteBatch.Draw(currentTitleTexture, texturePosition, new Color(color.R, color.G, color.B, TransitionAlpha));
                    ScreenManager.SpriteBatch.Draw(tagLineTexture, tagLinePosition, new Color(color.R, color.G, color.B, TransitionAlpha));

                    // Only page 0 draws its text during transitions as well, using the named tiny
                    // font instead of the loaded BBFont.
                    Font.DrawSFWrapped2(ScreenManager.SpriteBatch, SFName.BBTinyFont, 560, 500,  180, message, new Color(color2.R, color2.G, color2.B, TransitionAlpha), 0, 1.3f, 1.1f, 1, 1, false, true);
                    break;
                case 1:
                    color2 = Color.Lime;
                    currentTitleTexture = titleTexture1;
                    ScreenManager.SpriteBatch.Draw(currentTitleTexture, texturePosition, new Color(color.R, color.G, color.B, TransitionAlpha));
                    // Text appears only once the transition has fully finished, because
                    // TransitionPosition is exactly 0 only then.
                    if (TransitionPosition == 0)
                    {
                        Font.DrawSFWrapped(ScreenManager.SpriteBatch, BBFont, 560, 500, 180, message, new Color(color2.R, color2.G, color2.B, TransitionAlpha), 0, 1.3f, 1.4f, 1, 1, false, true);
                        // A plain string passed to "{0:###,##0}" is inserted unchanged, so the
                        // digit string is drawn as is in the hangman style.
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Hangman, 630, 530, string.Format("{0:###,##0}", "9876543210"), Color.Lime, -10, 0.9f, 4, 4, true, true, 1);
                    }
                    break;
                case 2:
                    color2 = Color.LightSkyBlue;
                    ScreenManager.SpriteBatch.Draw(currentTitleTexture, texturePosition, new Color(color.R, color.G, color.B, TransitionAlpha));
                    if (TransitionPosition == 0)
                    {
                        Font.DrawSFWrapped(ScreenManager.SpriteBatch, BBFont, 560, 500,  320, message, new Color(color2.R, color2.G, color2.B, TransitionAlpha), 0, 1.3f, 1.4f, 1, 1, false, true);
                        // With the full strip all ten icons draw at scale 1. After a single pick,
                        // one icon draws at scale 2 in the same spot.
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Icons, 750, 180, string.Format("{0:###,##0}", iconString), Color.White, 0, iconScale, 4, 2, true, true, 1);

                        iconIndex = pageNumber;

                        // Only a single selected icon gets its values shown; the full strip skips
                        // this block. The chain below turns the digit into its array index, giving
                        // the same result as iconString[0] - '0' for "0" to "9".
                        if (iconString.Length == 1)
                        {
                            iconIndex = 0;
                            if (iconString == "0")
                                iconIndex = 0;

                            if (iconString == "1")
                                iconIndex = 1;

                            if (iconString == "2")
                                iconIndex = 2;

                            if (iconString == "3")
                                iconIndex = 3;

                            if (iconString == "4")
                                iconIndex = 4;

                            if (iconString == "5")
                                iconIndex = 5;

                            if (iconString == "6")
                                iconIndex = 6;

                            if (iconString == "7")
                                iconIndex = 7;

                            if (iconString == "8")
                                iconIndex = 8;

                            if (iconString == "9")
                                iconIndex = 9;

                            int addMultiplyPts = 0;
                            int addMultiplyHgm = 0;
                            Color ptsColor = Color.White;
                            // Sign picks the colour and magnitude becomes a whole percentage,
                            // truncated by the int cast. For example, -0.25 gives OrangeRed and
                            // 25, while 0.333 gives Lime and 33. A factor of 0 counts as positive.
                            if (WorldRules.iconPointFactor[iconIndex] < 0)
                            {
                                ptsColor = Color.OrangeRed;
                                addMultiplyPts = (int)(WorldRules.iconPointFactor[iconIndex] * 100 * -1);
                            }
                            else
                            {
                                ptsColor = Color.Lime;
                                addMultiplyPts = (int)(WorldRules.iconPointFactor[iconIndex] * 100);
                            }

                            Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.RoundsFont, 770, 500, string.Format("{0:###,##0}", "Points Percent:".ToUpper() + addMultiplyPts), ptsColor, -30, 0.4f, 10, 2, false, true, 1);



                            
                            // Same rule for the hangman value, but with no scaling by 100: -2
                            // gives OrangeRed and 2. The colour variable is reused, so it must be
                            // reassigned here before the second line is drawn.
                            if (WorldRules.iconHangmanValue[iconIndex] < 0)
                            {
                                ptsColor = Color.OrangeRed;
                                addMultiplyHgm = WorldRules.iconHangmanValue[iconIndex] * -1;
                            }
                            else
                            {
                                ptsColor = Color.Lime;
                                addMultiplyHgm = WorldRules.iconHangmanValue[iconIndex];
                            }

                            Font.DrawScaled(ScreenManager.SpriteBatch, FontStyle.RoundsFont, 770, 550, string.Format("{0:###,##0}", "Hangman Change:".ToUpper() + addMultiplyHgm), ptsColor, -30, 0.4f, 10, 2, false, true, 1);
                        }
                    }
                    break;
            }
            ScreenManager.SpriteBatch.End();
            // The base draw runs after this batch has ended, so the menu entries draw on top of
            // the title and text.
            base.Draw(gameTime);
        }


        #endregion
    }
}
