using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// A screen holding a list of entries: up and down move the selection, select calls
    /// OnSelectEntry and cancel calls OnCancel. The entries are drawn in a column centred on the
    /// screen and shifted by menuXOffset and menuYOffset.
    /// </summary>
    public abstract class MenuScreen : GameScreen
    {
        private const int menuTop = 290;
        private const int entrySpacing = 36;

        private readonly List<string> menuEntries = new List<string>();
        private int selectedEntry;

        protected int menuXOffset;
        protected int menuYOffset;

        protected IList<string> MenuEntries
        {
            get { return menuEntries; }
        }

        public override void HandleInput(InputState input)
        {
            if (input.MenuUp)
            {
                selectedEntry--;
                if (selectedEntry < 0)
                {
                    selectedEntry = menuEntries.Count - 1;
                }
            }

            if (input.MenuDown)
            {
                selectedEntry++;
                if (selectedEntry >= menuEntries.Count)
                {
                    selectedEntry = 0;
                }
            }

            if (input.MenuSelect)
            {
                OnSelectEntry(selectedEntry);
            }
            else if (input.MenuCancel)
            {
                OnCancel();
            }
        }

        protected virtual void OnSelectEntry(int entryIndex)
        {
        }

        protected virtual void OnCancel()
        {
            ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteFont font = ScreenManager.Font;
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            float pulsate = (float)Math.Sin(gameTime.TotalGameTime.TotalSeconds * 6) + 1;

            // An entry list rebuilt with fewer entries leaves the selection on the last one.
            selectedEntry = Math.Min(selectedEntry, Math.Max(0, menuEntries.Count - 1));

            ScreenManager.SpriteBatch.Begin();

            for (int i = 0; i < menuEntries.Count; i++)
            {
                bool isSelected = i == selectedEntry;
                Color color = isSelected ? Color.Yellow : Color.White;
                float scale = isSelected ? 1 + pulsate * 0.05f : 1;
                Vector2 size = font.MeasureString(menuEntries[i]);
                Vector2 position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 + menuXOffset, menuTop + menuYOffset + i * entrySpacing);

                // Entries slide in from the side as the screen transitions.
                position.X -= transitionOffset * 256;

                ScreenManager.SpriteBatch.DrawString(font, menuEntries[i], position, new Color(color.R, color.G, color.B, TransitionAlpha), 0, new Vector2(size.X / 2, size.Y / 2), scale, SpriteEffects.None, 0);
            }

            ScreenManager.SpriteBatch.End();
        }
    }
}
