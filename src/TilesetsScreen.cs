/*
 * Shows three pages of tileset previews, five rows each, over the main menu, along with a yellow
 * notice about the full version. Update claims the background, replaces the menu with one blank
 * entry and picks the page header from pageNumber. OnSelectEntry advances pageNumber, so any
 * selection cycles the pages 0, 1, 2 and back to 0. Draw reads the same pageNumber to choose which
 * five tileset fonts to draw, and draws them only once the screen has fully transitioned on.
 * Cancelling exits the screen and plays a jingle cue.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// The tilesets screen is brought up over the top of the main menu
    /// screen, and shows the available tile sets page by page.
    /// </summary>
    class TilesetsScreen : MenuScreen
    {
        /// <summary>
        /// Header textures, one per page. currentTitleTexture holds whichever one the page logic
        /// last chose, and Draw reads its width, so it must be set before the first Draw.
        /// </summary>
        Texture2D titleTexture0, titleTexture1, titleTexture2, currentTitleTexture;
        Texture2D tagLineTexture;

        /// <summary>
        /// Drawn upper-cased in yellow on every page, alongside the previews.
        /// </summary>
        string message = "Over 400 Tiles in the Full Version!   A-Cycle  B-Back";

        string iconString = "0123456789";
        float iconScale = 1f;

        /// <summary>
        /// Kept in the range 0 to 2 by the modulo in OnSelectEntry; Update and Draw both switch on
        /// it and do nothing for any other value.
        /// </summary>
        int pageNumber = 0;
        #region constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public TilesetsScreen()
        {
            
            // These names are only a starting list: the first Update clears the entries and leaves
            // a single blank entry for the current page.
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
        #endregion

        #region LoadContent
        /// <summary>
        /// Load graphics content for the menu
        /// </summary>
        public override void LoadContent()
        {
            // XNA's ContentManager caches assets by name, so loading these again on a later
            // LoadContent returns the same shared instances.
            titleTexture0 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/gameplay_title");
            titleTexture1 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/hangman_mode_title");
            titleTexture2 = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/feature_icons_title");

            tagLineTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/big_button_support_title");

            // Starts on page 0's header so that Draw, which uses this texture's width to compute
            // titleOrigin, has a texture from the first frame.
            currentTitleTexture = titleTexture0;

            base.LoadContent();
        }
        #endregion

        #region update
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Only while no other screen covers this one does it set the shared background
            // selection, so a covering screen's choice is left alone.
            if (!coveredByOtherScreen)
            {
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.options;
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // Reapplied on every frame after base.Update, so the menu's horizontal offset stays at
            // -280.
            menuXOffset = -280;
            // The entry list is rebuilt every frame with one blank entry. The menu therefore has a
            // single selectable item that shows no text, and selecting it is what triggers
            // OnSelectEntry.
            switch (pageNumber)
            {
                case 0://gameplay 
                    MenuEntries.Clear();
                    MenuEntries.Add("");
                    currentTitleTexture = titleTexture0;

                    break;
                case 1://hangman
                    MenuEntries.Clear();
                    MenuEntries.Add("");
                    currentTitleTexture = titleTexture1;
                    break;
                case 2://feature icons
                    MenuEntries.Clear();
                    MenuEntries.Add("");
                    currentTitleTexture = titleTexture2;
                    break;
                default:
                    break;
            }
            
        }

        #endregion

        protected override void OnSelectEntry(int entryIndex)
        {
            ScreenManager.SpriteBatch.Begin();

            iconString = "0123456789";

            switch (pageNumber)
            {
                case 0:
                    // Modulo 3 wraps the page: 0 goes to 1, 1 goes to 2, and 2 goes back to 0.
                    pageNumber = (pageNumber + 1) % 3;
                    break;
                case 1:
                    currentTitleTexture = titleTexture1;
                    pageNumber = (pageNumber + 1) % 3;
                    iconString = "0123456789";
                    iconScale = 1f;
                    break;
                case 2:
                    currentTitleTexture = titleTexture2;
                    pageNumber = (pageNumber + 1) % 3;
                    break;
                default:
                    break;
            }

               
            ScreenManager.SpriteBatch.End();
            
            
            
        }

        #region ExitMenuEntrySelected
        /// <summary>
        /// Event handler for when the Exit menu entry is selected.
        /// </summary>
        void ExitMenuEntrySelected()
        {
            // Routes through OnCancel so that exiting and the jingle always happen together.
            OnCancel();
            
        }
        #endregion

        #region oncancel
        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected override void OnCancel()
        {
            // ExitScreen runs before the cue is played, so the jingle sounds while the screen
            // transitions off.
            ExitScreen();
            
            AudioManager.PlayCue("MUM_jingle04");
        }
        #endregion

        #region Draw
        public override void Draw(GameTime gameTime)
        {
            // Make sure our text is inside the viewable area of the screen for TVs.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 titlePosition = new Vector2(viewportSize.X / 2, viewportSize.Y * 0.12f);
            Vector2 titleOrigin = new Vector2((viewportSize.X - currentTitleTexture.Width) / 2, viewportSize.Y * 0.115f);
            Vector2 tagLinePosition = new Vector2((viewportSize.X - tagLineTexture.Width) / 2, viewportSize.Y * 0.60f);

            // Should we be transitioning this screen?
            float transitionOffset = (float)System.Math.Pow(TransitionPosition, 2);

            // Squaring TransitionPosition eases the slide. At 0.5 the offset is 0.25, which pushes
            // the title 64 pixels down while transitioning on and 128 pixels while transitioning
            // off.
            if (ScreenState == ScreenState.TransitionOn)
                titlePosition.Y += transitionOffset * 256;
            else
                titlePosition.Y += transitionOffset * 512;

            Color white = Color.White;

            // titleOrigin moves up and the tag line moves down by the same 256-pixel scale, so
            // these elements spread apart as the screen transitions.
            titleOrigin.Y -= transitionOffset * 256;

            tagLinePosition.Y += transitionOffset * 256;

            ScreenManager.SpriteBatch.Begin();

            switch (pageNumber)
            {
                case 0://gameplay
                    currentTitleTexture = titleTexture0;

                    // The previews and the notice are drawn only when TransitionPosition is
                    // exactly 0, the fully-on state, so nothing appears during either slide.
                    if (TransitionPosition == 0)
                    {
                        // string.Format with a numeric format passes a string argument through
                        // unchanged, so every row draws the same sample text. Only the FontStyle
                        // differs, giving one tileset per row at y 100, 200, 300, 400 and 500.
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset1, 620, 100, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset2, 620, 200, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset3, 620, 300, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset4, 620, 400, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset5, 620, 500, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);


                        Font.DrawWrapped(ScreenManager.SpriteBatch, FontStyle.Font01, 1000, 205, 600, message.ToUpper(), Color.Yellow,-15, 0, 0, true, true);
                    }
                    break;
                case 1://hangman
                    currentTitleTexture = titleTexture1;
                    if (TransitionPosition == 0)
                    {
                        // Page 1 repeats page 0's layout with the next five tileset fonts.
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset6, 620, 100, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset7, 620, 200, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset8, 620, 300, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset9, 620, 400, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset10, 620, 500, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawWrapped(ScreenManager.SpriteBatch, FontStyle.Font01, 1000, 205, 600, message.ToUpper(), Color.Yellow,-15, 0, 0, true, true);
                    }
                    break;
                case 2:
                    currentTitleTexture = titleTexture2;
                    currentTitleTexture = titleTexture1;
                    if (TransitionPosition == 0)
                    {
                        // Same layout as the other pages; the fifth row below uses
                        // FontStyle.PirateTiles instead of a numbered tileset.
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset11, 620, 100, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset12, 620, 200, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset13, 620, 300, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Tileset14, 620, 400, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);
                        Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.PirateTiles, 620, 500, string.Format("{0:###,##0}", "0 ABCDEFGHIJKLM"), Color.White, -40, 0.90f, 4, 2, false, true, 1);

                        
                        Font.DrawWrapped(ScreenManager.SpriteBatch, FontStyle.Font01, 1000, 205, 600, message.ToUpper(), Color.Yellow,-15, 0, 0, true, true);
                    }
                    break;
                default:
                    break;
            }

            
            // XNA's SpriteBatch throws if Begin is called while a batch is already open, so this
            // batch is ended before base.Draw runs.
            ScreenManager.SpriteBatch.End();

            // The base draw comes last, so its menu output is layered over the previews.
            base.Draw(gameTime);
        }
        #endregion
    }
}
