/*
 * Shows a three-page help screen. Page 0 has gameplay text with the title and tag line, page 1 has
 * hangman text with a sample digit row, and page 2 has a menu of question types. The shared
 * pageNumber field drives every page. Each frame, Update rebuilds the menu entries for the current
 * page and sets the message for pages 0 and 1. OnSelectEntry moves to the next page, or stores the
 * chosen type in message, iconString and iconScale, and Draw renders the page from those fields.
 * On page 0 or 1 any selection moves forward, "Start Page" on page 2 wraps back to page 0, and
 * cancelling exits with a jingle.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

#endregion

namespace BrareTro
{
    /// <summary>
    /// The how-to-play screen explains the gameplay, the hangman mode
    /// and the question types over several pages.
    /// </summary>
    class HowToPlayMenuScreen : MenuScreen
    {
        #region Fields

        /// <summary>
        /// Title drawn above the current page. Update, OnSelectEntry and Draw all reassign it from
        /// titleTexture, and Draw reads its Width, so LoadContent must run before the first Draw.
        /// </summary>
        Texture2D currentTitleTexture;

        /// <summary>
        /// Header textures by slot: 0 to 2 are the three page titles, 3 to 9 are the question-type
        /// titles in menu order (EQ through Rnd), and 10 and 11 load the same asset.
        /// </summary>
        Texture2D[] titleTexture = new Texture2D[12];
        SpriteFont BBFont;
        Texture2D tagLineTexture;

        /// <summary>
        /// Current page, kept in 0..2 by the modulo in OnSelectEntry.
        /// </summary>
        int pageNumber = 0;
        /// <summary>
        /// Index into titleTexture. It is set from the selected entry or from the page, and Draw
        /// remaps it to 3..9 when a single question type is shown.
        /// </summary>
        int iconIndex = 0;
        /// <summary>
        /// Text for the current page. Pages 0 and 1 overwrite it every Update, while page 2 keeps
        /// whatever OnSelectEntry last assigned.
        /// </summary>
        string message = WorldRules.iconExplanation1;

        /// <summary>
        /// Characters drawn with the cat_tiles font on page 2. The full string shows every type
        /// icon, and a single digit shows one icon, which Draw also uses to pick the matching
        /// title.
        /// </summary>
        string iconString = "0123456";
        /// <summary>
        /// Draw scale for iconString: 0.8 for the full row, 1.3 for a single icon.
        /// </summary>
        float iconScale = 1.0f;
        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public HowToPlayMenuScreen()
        {
            // These entries are replaced on the first Update, because page 0 rebuilds the list to
            // a single "Next Page" entry.
            MenuEntries.Clear();
            MenuEntries.Add("Q-Types");
            MenuEntries.Add("EQ");
            MenuEntries.Add("MC");
            MenuEntries.Add("T/F");
            MenuEntries.Add("Term");
            MenuEntries.Add("Calc");
            MenuEntries.Add("Unit");
            MenuEntries.Add("Rnd");
            MenuEntries.Add("Page2");
        }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // Slot order matters: OnSelectEntry uses entryIndex + 2 and Draw uses digit + 3 to
            // reach slots 3 to 9, so inserting a texture would shift every question-type title.
            titleTexture[0] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/gameplay_title");
            titleTexture[1] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/hangman_mode_title");
            titleTexture[2] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/question_types_title");
            titleTexture[3] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/equation_title");
            titleTexture[4] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/mc_title");
            titleTexture[5] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/tf_title");
            titleTexture[6] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/term_title");
            titleTexture[7] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/calc_title");
            titleTexture[8] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/unit_title");
            titleTexture[9] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/rnd_title");
            titleTexture[10] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/brainbox_title");
            titleTexture[11] = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/brainbox_title");

            tagLineTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures/Headers/big_button_support_title");
            // iconIndex is still 0 here, so the screen opens with the gameplay title.
            currentTitleTexture = titleTexture[iconIndex];

            BBFont = ScreenManager.Content.Load<SpriteFont>("Fonts/KootenaySmallFont");

            base.LoadContent();
        }

        /// <summary>
        /// Rebuilds the menu for the current page every frame, so the entries and title follow
        /// pageNumber as soon as OnSelectEntry changes it.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                   bool coveredByOtherScreen)
        {
            if (!coveredByOtherScreen)
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.options;

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            menuXOffset = -280;
            switch (pageNumber)
            {
                case (0):
                   // Pages 0 and 1 offer one entry, so any selection there arrives as entryIndex 0
                   // and simply advances the page.
                   MenuEntries.Clear(); 
                    MenuEntries.Add("Next Page");
                    currentTitleTexture = titleTexture[iconIndex];  
                    message = WorldRules.gameplayExplanation1;
                    break;

                case (1):
                    MenuEntries.Clear();
                    MenuEntries.Add("Next Page");
                    currentTitleTexture = titleTexture[iconIndex];
                    message = WorldRules.hangmanExplanation1;
                    break;

                // Page 2 lists "Q-Types", the seven question types and "Start Page". Their indices
                // 0, 1 to 7 and 8 are the cases OnSelectEntry tests, so this order must stay in
                // step with it. No message is set here, so the text from the last selection
                // persists.
                case (2):
                    MenuEntries.Clear();
                    MenuEntries.Add("Q-Types");
                    MenuEntries.Add("EQ");
                    MenuEntries.Add("MC");
                    MenuEntries.Add("T/F");
                    MenuEntries.Add("Term");
                    MenuEntries.Add("Calc");
                    MenuEntries.Add("Unit");
                    MenuEntries.Add("Rnd");
                    MenuEntries.Add("Start Page");
                    // iconIndex holds whatever Draw last left in it: 2 for the overview, or 3 to 9
                    // when one type is selected, so the matching title stays between frames.
                    currentTitleTexture = titleTexture[iconIndex];
                    break;


            }
            
        }
        /// <summary>
        /// Handles the entry chosen on the current page. Because of the iconString reset below,
        /// every selection starts from the full icon row unless a single type is picked.
        /// </summary>
        protected override void OnSelectEntry(int entryIndex)
        {
            ScreenManager.SpriteBatch.Begin();
            iconString = "0123456";


            // Replaced in the "Start Page" case, and re-derived from pageNumber in Draw every
            // frame.
            iconIndex = entryIndex;
            switch (pageNumber)
            {
                case (0):
                    // Page 0 goes to page 1; the modulo keeps pageNumber in 0..2.
                    pageNumber = ((pageNumber + 1) % 3);                    
                    break;
                case (1):
                    message = WorldRules.hangmanExplanation1;
                    pageNumber = ((pageNumber + 1) % 3);
                    // The hangman text assigned above is replaced at once, so page 2 opens with
                    // the icon overview text and all seven icons at 0.8 scale.
                    message = WorldRules.iconExplanation1;
                    iconString = "0123456";
                    iconScale = 0.8f; 
                    break;
                case (2):
                     
                    switch (entryIndex)
                    {
                        case (0):
                            message = WorldRules.iconExplanation1;
                            iconString = "0123456";
                            iconScale = 0.8f; 
                            break;
                        // "Start Page": (2 + 1) % 3 gives 0, which returns to the gameplay page
                        // with title slot 0.
                        case (8):
                            pageNumber = ((pageNumber + 1) % 3);
                            iconIndex = pageNumber;
                            break;
                           
                        // Entries 1 to 7 each pick one question type. For "EQ" (entry 1) the
                        // description is iconDescription1[0], iconString is "0" and the title is
                        // titleTexture[3]. For "Rnd" (entry 7) these become [6], "6" and slot 9.
                        default:
                            message = WorldRules.iconDescription1[entryIndex - 1];
                            iconString = (entryIndex - 1).ToString();
                            iconScale = 1.3f;   
                            currentTitleTexture = titleTexture[entryIndex + 2];  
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
        /// Starts the exit first, then plays the closing jingle; ExitMenuEntrySelected also routes
        /// here.
        /// </summary>
        protected override void OnCancel()
        {
            ExitScreen();
            AudioManager.PlayCue("MUM_jingle04"); 
          }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the how-to-play screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Make the menu slide into place during transitions.

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 screenSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 titlePosition = new Vector2(screenSize.X / 2, screenSize.Y * 0.12f);
            // The title is centred from its own width at 11.5% of the screen height. The tag line
            // is placed 30 pixels right of centre at 60% of the height.
            Vector2 titlePosition1 = new Vector2((screenSize.X - currentTitleTexture.Width) / 2, screenSize.Y * 0.115f);
            Vector2 tagLinePosition2 = new Vector2(
                    (screenSize.X - tagLineTexture.Width) / 2 + 30,
                    screenSize.Y * 0.6f);
            // Squaring TransitionPosition eases the slide. At 0.5 the offset is 0.25, which moves
            // the title up 64 pixels and the tag line down 64; at 0 both sit in place.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);



            if (ScreenState == ScreenState.TransitionOn)
                titlePosition.Y += transitionOffset * 256;
            else
                titlePosition.Y += transitionOffset * 512;

            Color messageColor = Color.Yellow;
            Color equalColor = Color.White;
              tagLinePosition2.Y += transitionOffset * 256;


            ScreenManager.SpriteBatch.Begin();
              titlePosition1.Y -= transitionOffset * 256;
            // Resets to the page's own slot; page 2 may remap it to 3..9 below.
            iconIndex = pageNumber;
              switch (pageNumber)
              {
                  case(0):
                      messageColor = Color.Plum;
                      currentTitleTexture = titleTexture[iconIndex];
                      
                      // Every colour is rebuilt with TransitionAlpha, so the graphics fade in and
                      // out with the screen.
                      ScreenManager.SpriteBatch.Draw(currentTitleTexture, titlePosition1,
                              new Color(equalColor.R, equalColor.G, equalColor.B, TransitionAlpha));
                      ScreenManager.SpriteBatch.Draw(tagLineTexture, tagLinePosition2,
                             new Color(equalColor.R, equalColor.G, equalColor.B, TransitionAlpha));

                      Font.DrawSFWrapped2(ScreenManager.SpriteBatch, SFName.BBTinyFont, 560, 500,
                                       180, message, 
                                       new Color(messageColor.R, messageColor.G, messageColor.B, TransitionAlpha),
                                       0, 1.3f, 1.1f,
                                       1, 1,  // Shadow Size, depth 
                                       false, true);
                      break;
                  case (1):
                      messageColor = Color.Lime;
                      currentTitleTexture = titleTexture[iconIndex];

                      ScreenManager.SpriteBatch.Draw(currentTitleTexture, titlePosition1,
                              new Color(equalColor.R, equalColor.G, equalColor.B, TransitionAlpha));

                      // The page 1 text and sample digits appear only once the transition has
                      // fully finished, that is, when TransitionPosition is exactly 0.
                      if (TransitionPosition == 0.0f)
                      {  
                          Font.DrawSFWrapped(ScreenManager.SpriteBatch, BBFont, 560, 500,
                                           180, message,
                                           new Color(messageColor.R, messageColor.G, messageColor.B, TransitionAlpha),
                                           0, 1.3f, 1.4f,
                                           1, 1,  // Shadow Size, depth 
                                           false, true);
                          
                        
                          // The argument is a string, which takes no numeric formatting, so the
                          // "###,##0" pattern leaves it unchanged and the digits are drawn as
                          // written.
                          Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.Hangman, 630, 530, string.Format("{0:###,##0}", "9876543210"),
                             Color.Lime, -10, 0.9f, 4, 4, true, true, 1);
                       }
                       
                      break;
                  case (2):
                      messageColor = Color.LightSkyBlue;
                      // Draws currentTitleTexture as Update or the remap below left it, instead of
                      // choosing a slot here.
                      ScreenManager.SpriteBatch.Draw(currentTitleTexture, titlePosition1,
                              new Color(equalColor.R, equalColor.G, equalColor.B, TransitionAlpha));
 
                      if (TransitionPosition == 0.0f)
                      {
                          Font.DrawSFWrapped(ScreenManager.SpriteBatch, BBFont, 560, 500,
                                           320, message,
                                           new Color(messageColor.R, messageColor.G, messageColor.B, TransitionAlpha),
                                           0, 1.5f, 1.6f,
                                           1, 1,  // Shadow Size, depth 
                                           false, true);
                          // Same string formatting as on page 1: iconString is drawn unchanged, as
                          // the full row or a single icon, at iconScale.
                          Font.DrawScaledUncorrected(ScreenManager.SpriteBatch, FontStyle.cat_tiles, 750, 180, string.Format("{0:###,##0}", iconString),
                             Color.White, 0, iconScale, 4, 2, true, true, 1);


                          iconIndex = pageNumber; 
                          // Only a single-type selection remaps the title. For the full row,
                          // iconIndex stays 2 and the question-types title remains.
                          if (iconString.Length == 1)
                          {
                              // Maps digit d to slot d + 3. This matches the entryIndex + 2 used
                              // in OnSelectEntry, where iconString was set to entryIndex - 1.
                              if (iconString == "0")
                                  iconIndex = 3;
                              if (iconString == "1")
                                  iconIndex = 4;
                              if (iconString == "2")
                                  iconIndex = 5;
                              if (iconString == "3")
                                  iconIndex = 6;
                              if (iconString == "4")
                                  iconIndex = 7;
                              if (iconString == "5")
                                  iconIndex = 8;
                              if (iconString == "6")
                                  iconIndex = 9;  
                               
                              currentTitleTexture = titleTexture[iconIndex];

              
                              Color hangmanValueColor = Color.White; 
                              // iconHangmanValue is indexed by the title slot (3 to 9), not by the
                              // digit. A negative value gives OrangeRed, and zero or more gives
                              // Lime.
                              if (WorldRules.iconHangmanValue[iconIndex] < 0)
                              {
                                  hangmanValueColor = Color.OrangeRed;

                              }
                               else
                              {
                                  hangmanValueColor = Color.Lime;
                                 
                              }
                             
                                 
                          }
                      }
                      break;
              }
             
             ScreenManager.SpriteBatch.End();

             // Called after this screen's sprite batch has ended.
             base.Draw(gameTime);
        }
        #endregion
    }
}
