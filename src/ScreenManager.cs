/*
 * Runs a stack of game screens as one drawable component. Each frame, Update walks a copy of the
 * stack from top to bottom, telling each screen whether a screen above took the input or covers
 * it. Draw paints every screen that is not hidden, from the bottom up. Once the component is
 * initialized, AddScreen and RemoveScreen load and unload a screen's content themselves; screens
 * added earlier are loaded by LoadContent.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// Holds the stack of screens: updates each of them every frame, hands the input to the top
    /// screen that has focus and draws them from the bottom up.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        /// <summary>
        /// Index 0 is the bottom screen and the last entry is the top, which is updated first and
        /// drawn last.
        /// </summary>
        private readonly List<GameScreen> screens = new List<GameScreen>();
        private readonly List<GameScreen> screensToUpdate = new List<GameScreen>();
        private readonly InputState input = new InputState();

        private RelativeSpriteBatch spriteBatch;
        private SpriteFont font;
        private Texture2D blankTexture;
        private bool isInitialized;

        public ScreenManager(Game game) : base(game)
        {
        }

        public RelativeSpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        /// <summary>
        /// The menu font.
        /// </summary>
        public SpriteFont Font
        {
            get { return font; }
        }

        public ContentManager Content
        {
            get { return Game.Content; }
        }

        public override void Initialize()
        {
            base.Initialize();
            // This is set after base.Initialize, which in XNA calls LoadContent; screens added
            // until then are loaded by the loop there, and later ones by AddScreen.
            isInitialized = true;
        }

        protected override void LoadContent()
        {
            spriteBatch = new RelativeSpriteBatch(GraphicsDevice);
            font = Content.Load<SpriteFont>("Fonts/MirLargeFont");
            blankTexture = Content.Load<Texture2D>("Textures/blank");

            foreach (GameScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
            {
                screen.UnloadContent();
            }
        }

        public override void Update(GameTime gameTime)
        {
            input.Update();

            // Screens may add or remove screens while they update, so work on a copy.
            screensToUpdate.Clear();
            screensToUpdate.AddRange(screens);

            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;

            while (screensToUpdate.Count > 0)
            {
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                // Popping from the end visits the top screen first; a screen removed during this
                // loop is also taken out of the copy by RemoveScreen, so it is not updated again
                // this frame.
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                // With a message box popup over a menu, the popup updates with both flags false
                // and takes the input. Because it is a popup it leaves coveredByOtherScreen false,
                // so the menu updates with focus taken but not covered.
                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    // The first screen that is on takes the input.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }

                    // A screen that is not a popup hides the ones beneath it.
                    if (!screen.IsPopup)
                    {
                        coveredByOtherScreen = true;
                    }
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Iterates a snapshot so a screen that adds or removes screens while drawing does not
            // break the loop.
            foreach (GameScreen screen in screens.ToArray())
            {
                if (screen.ScreenState != ScreenState.Hidden)
                {
                    screen.Draw(gameTime);
                }
            }
        }

        public void AddScreen(GameScreen screen)
        {
            screen.ScreenManager = this;

            if (isInitialized)
            {
                screen.LoadContent();
            }
            screens.Add(screen);
        }

        public void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
            {
                screen.UnloadContent();
            }
            screens.Remove(screen);
            screensToUpdate.Remove(screen);

            IDisposable disposable = screen as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Darkens everything drawn so far; alpha 255 is black.
        /// </summary>
        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            spriteBatch.Begin();
            // The byte cast keeps only the low eight bits, so callers pass values from 0 to 255.
            spriteBatch.Draw(blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height), new Color((byte)0, (byte)0, (byte)0, (byte)alpha));
            spriteBatch.End();
        }
    }
}
