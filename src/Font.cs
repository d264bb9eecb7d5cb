/*
 * Draws text from sprite-sheet tile fonts and from three loaded SpriteFonts, with optional
 * per-character bobbing, alpha pulsing, scaling, alignment and word wrap. LoadContent must run
 * first: it fills fontTextures in the same order as fontInfo, and every tile-font method indexes
 * both arrays by the FontStyle value. UpdateStatic, given the game time, sets the shared timeclock
 * and pulseFactor that the bobble and flash options read. The SFName wrappers choose a SpriteFont
 * and forward to DrawSFScaled or DrawSFWrapped, while both wrap methods split text into lines and
 * pass each line to a single-line draw.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace BrareTro
{
    public static class Font
    {
        /// <summary>
        /// Describes one sprite sheet. A glyph's index in Characters is its cell number, cells are
        /// CharacterSpacing pixels apart and wrap into rows CharacterHeight tall, and StartOffset
        /// shifts every source rectangle to the right.
        /// </summary>
        private struct FontInfo
        {
            public string Filename;
            public string Characters;
            public int StartOffset;
            public int CharacterSpacing;
            public int CharacterWidth;
            public int CharacterHeight;

            public FontInfo(string fileName, string characters, int startOffset, int characterSpacing, int characterWidth, int characterHeight)
            {
                Filename = fileName;
                Characters = characters;

                StartOffset = startOffset;
                CharacterSpacing = characterSpacing;
                CharacterWidth = characterWidth;
                CharacterHeight = characterHeight;
            }
        }

        /// <summary>
        /// A character's index in these strings is its cell number in any sheet that uses them; for
        /// example, 'C' is cell 2 and '1' is cell 26 in TILECHARACTERS.
        /// </summary>
        public const string TILECHARACTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890";
        public const string QTYPES = "012345678TFKCZ";
        public const string GRADES = "012345678ABXY";

        /// <summary>
        /// Position in this array is the FontStyle value that indexes both it and fontTextures, so
        /// entries must stay in FontStyle order.
        /// </summary>
        private static FontInfo[] fontInfo =
        {
            new FontInfo("Textures/Tiles/lettertiles",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/BBTiles",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/cat_tiles",  QTYPES, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/keypads",  "123456789", 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/grade_tiles",  GRADES, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset1",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset2",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset3",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset4",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset5",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset6",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset7",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset8",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset9",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset10",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset11",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset12",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset13",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tileset14",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/pirate_tiles",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/numbers_small",  "1234567890,", 10, 32, 18, 32),
            new FontInfo("Textures/numbers3",  "1234567890,", 18, 64, 34, 64),
            new FontInfo("Textures/hangmanGrey",  "0123456789", 0, 100, 100, 100),
            new FontInfo("Textures/GameElementsGrey",  "0123", 0, 250, 250, 250),
            new FontInfo("Textures/GameElements2",  "01234567", 0, 200, 200, 200),
            new FontInfo("Textures/icons1",  "0123456789", 1, 64, 64, 64),
            new FontInfo("Textures/Tiles/tilebacks",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/tilebacksMUM",  TILECHARACTERS, 0, 100, 100, 100),
            new FontInfo("Textures/Tiles/selectorsGrey",  "012345", 0, 100, 100, 100),
            new FontInfo("Textures/rounds3",  "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890!?:,", 0, 100, 100, 100),
            new FontInfo("Textures/font01",  "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890!?,.()'%&-+=abcdefghijklmnopqrstuvwxyz/¹²³", 0, 32, 32, 32),
        };

        /// <summary>
        /// Parallel to fontInfo, and filled by LoadContent in the same order.
        /// </summary>
        private static Texture2D[] fontTextures = new Texture2D[fontInfo.Length];
        /// <summary>
        /// Ranges from 0 to 2 because it is a sine plus one; the flash option maps it to an alpha
        /// value.
        /// </summary>
        private static float pulseFactor;
        /// <summary>
        /// Ranges from 0 to 2π. The draw methods declare their own local displacement, which hides
        /// this field inside them.
        /// </summary>
        private static float displacement;
        /// <summary>
        /// Equal to -4t/π seconds, so the bobble phase decreases steadily as game time advances.
        /// </summary>
        private static double timeclock;
        public static List<string> Lines;
        private static SpriteFont BBTinyFont;
        private static SpriteFont BBFont;
        private static SpriteFont BBLrgFont;

        public static void LoadContent(ContentManager contentManager)
        {
            int tex = 0;

            // The null check runs before any load, so a null manager throws before any font field
            // is set.
            if (contentManager == null)
            {
                throw new ArgumentNullException("contentManager");
            }
            
            // BBFont and BBLrgFont load the same asset, so SFName.BBFont and SFName.BBLrgFont draw
            // identically.
            BBFont = contentManager.Load<SpriteFont>("Fonts/MirLargeFont2");
            BBLrgFont = contentManager.Load<SpriteFont>("Fonts/MirLargeFont2");
            BBTinyFont = contentManager.Load<SpriteFont>("Fonts/KootenaySmallFont");

            // tex advances with the loop, so each texture lands at the same index as the FontInfo
            // that names it.
            foreach (FontInfo fi in fontInfo)
            {
                fontTextures[tex++] = contentManager.Load<Texture2D>(fi.Filename);
            }
        }

        public static void Draw(SpriteBatch spriteBatch, FontStyle fontStyle, int x, int y, int number)
        {
            Draw(spriteBatch, fontStyle, x, y, number.ToString(), Color.White);
        }

        public static void UpdateStatic(GameTime time)
        {
            if (time != null)
            {
                displacement = ((float)Math.Sin(time.TotalGameTime.TotalSeconds) + 1) * (float)Math.PI;
                timeclock = time.TotalGameTime.TotalSeconds * 8 / Math.PI / 2 * -1;
                // Sine of six times the seconds completes a pulse about every 1.05 seconds.
                pulseFactor = (float)Math.Sin(time.TotalGameTime.TotalSeconds * 6) + 1;
            }
        }

        public static void Draw(SpriteBatch spriteBatch, FontStyle fontStyle, int x, int y, string digits)
        {
            Draw(spriteBatch, fontStyle, x, y, digits, Color.White);
        }

        public static void Draw(SpriteBatch spriteBatch, FontStyle fontStyle, Vector2 position, int number, Color color)
        {
            Draw(spriteBatch, fontStyle, (int)position.X, (int)position.Y, number.ToString(), color);
        }

        public static void Draw(SpriteBatch spriteBatch, FontStyle fontStyle, int x, int y, string digits, Color color)
        {
            Point pos;
            FontInfo fi;

            pos.X = x;
            // The FontStyle value is used directly as an index into fontInfo.
            fi = fontInfo[(int)fontStyle];

            for (int i = 0; i < digits.Length; i++)
            {
                // A space draws nothing but still advances by a full cell below.
                if (digits[i] != ' ')
                {
                    int ch = fi.Characters.IndexOf(digits[i]);

                    // The cell's pixel offset wraps by texture width into rows. On a hypothetical
                    // 500-pixel-wide sheet with 100-pixel cells, 'G' (cell 6) gives offset 600, so
                    // the source is x = 600 % 500 = 100 and y = 100 × (600 / 500) = 100, which is
                    // the second cell of the second row.
                    spriteBatch.Draw(fontTextures[(int)fontStyle], new Vector2(pos.X, y), new Rectangle(
                    (ch * fi.CharacterSpacing) % fontTextures[(int)fontStyle].Width + fi.StartOffset,
                    fi.CharacterHeight * ((ch * fi.CharacterSpacing) / fontTextures[(int)fontStyle].Width),
                    fi.CharacterWidth, fi.CharacterHeight), color);
                }
                // A comma or colon advances half a cell. With numbers_small (width 18), "1,000"
                // spans 18 + 9 + 18 + 18 + 18 = 81 pixels.
                pos.X += (digits[i] == ',' || digits[i] == ':') ? (fi.CharacterWidth / 2) : fi.CharacterWidth;
            }
        }

        public static void Draw(SpriteBatch spriteBatch, FontStyle fontStyle, int x, int y, string digits, Color color, int spacing, int speed, int amplitude, bool flash, bool bobble)
        {
            FontInfo fi;
            float posx, posy;

            Random r = new Random();

            posx = x;
            posy = y;

            fi = fontInfo[(int)fontStyle];

            for (int i = 0; i < digits.Length; i++)
            {
                if (digits[i] != ' ')
                {
                    int ch = fi.Characters.IndexOf(digits[i]);

                    int j = r.Next(-speed, speed);

                    if (bobble)
                    {
                        // Each character's phase is offset by its index in radians, so the string
                        // forms a wave moving at a rate set by speed. With speed 0 the wave is
                        // frozen and each character keeps a fixed offset of sin(i) × amplitude.
                        float displacement = (float)(Math.Sin((timeclock * speed) + i) * amplitude);
                        posy = y + displacement;
                    }

                    Color t = color;

                    // pulseFactor runs from 0 to 2, so the alpha runs from 105 up to 255 and the
                    // text never fades below 105.
                    if (flash) t = new Color(color.R, color.G, color.B, (byte)(pulseFactor / 2.0 * 150.0 + 105.0));


                    spriteBatch.Draw(fontTextures[(int)fontStyle], new Vector2(posx, posy), new Rectangle(
                    (ch * fi.CharacterSpacing) % fontTextures[(int)fontStyle].Width + fi.StartOffset,
                    fi.CharacterHeight * ((ch * fi.CharacterSpacing) / fontTextures[(int)fontStyle].Width),
                    fi.CharacterWidth, fi.CharacterHeight), t, 0, new Vector2(0.0f, 0.0f), 1.0f, SpriteEffects.None, 0.0f);
                }
                // spacing is a pixel gap added after every character, including spaces and the
                // half-width comma and colon.
                posx += (digits[i] == ',' || digits[i] == ':') ? (fi.CharacterWidth / 2 + spacing) : (fi.CharacterWidth + spacing);
            }
        }

        public static void DrawScaled(SpriteBatch spriteBatch, FontStyle fontStyle, int x, int y, string digits, Color color, int spacing, float scale, int speed, int amplitude, bool flash, bool bobble, int justify)
        {
            FontInfo fi;
            float width, totalwidth;
            float posx, posy;

            Random r = new Random();

            fi = fontInfo[(int)fontStyle];

            // spacing is a percentage of the cell width. For example, width 100, spacing 10 and
            // scale 0.5 give (100 + 10) × 0.5 = 55 pixels per character.
            width = ((float)fi.CharacterWidth + (float)fi.CharacterWidth * (float)spacing / 100f) * scale;
            totalwidth = 0f;

            for (int i = 0; i < digits.Length; i++)
            {
                // Commas, colons, 'I' and '1' count as narrow and take width / 1.9, which is about
                // 28.9 pixels for a width of 55.
                totalwidth += digits[i] == ',' || digits[i] == ':' || digits[i] == 'I' || digits[i] == '1' ? width / 1.9f : width;
            }
            // justify scales the half-width shift: 0 starts the text at x, 1 centers it on x, and
            // 2 ends it at x.
            posx = x - totalwidth / 2 * justify;
            posy = y;
            for (int i = 0; i < digits.Length; i++)
            {
                if (digits[i] != ' ')
                {
                    int ch = fi.Characters.IndexOf(digits[i]);
                    int j = r.Next(-speed, speed);

                    if (bobble)
                    {
                        float displacement = (float)(Math.Sin((timeclock * speed) + i) * amplitude);
                        posy = y + displacement;
                    }

                    Color t = color;

                    if (flash) t = new Color(color.R, color.G, color.B, (byte)(pulseFactor / 2.0 * 150.0 + 105.0));

                    spriteBatch.Draw(fontTextures[(int)fontStyle], new Vector2(posx, posy), new Rectangle(
                    (ch * fi.CharacterSpacing) % fontTextures[(int)fontStyle].Width + fi.StartOffset,
                    fi.CharacterHeight * ((ch * fi.CharacterSpacing) / fontTextures[(int)fontStyle].Width),
                    fi.CharacterWidth, fi.CharacterHeight), t, 0, new Vector2(0.0f, 0.0f), scale, SpriteEffects.None, 0.0f);
                }
                // This uses the same narrow-character rule as the measuring loop, so the drawn
                // text matches the totalwidth used for alignment.
                posx += digits[i] == ',' || digits[i] == ':' || digits[i] == 'I' || digits[i] == '1' ? width / 1.9f : width;
            }
        }

        public static void DrawSFScaled2(SpriteBatch spriteBatch, SFName fontName, int x, int y, string digits, Color color, int spacing, float xScale, float yScale, int speed, int amplitude, bool flash, bool bobble, TextAlignment alignment)
        {
            DrawSFScaled2(spriteBatch, fontName, x, y, digits, color, spacing, xScale, yScale, speed, amplitude, flash, bobble, (int)alignment);
        }

        /// <summary>
        /// The default justify of 1 centers the text on x.
        /// </summary>
        public static void DrawSFScaled2(SpriteBatch spriteBatch, SFName fontName, int x, int y, string digits, Color color, int spacing, float xScale, float yScale, int speed, int amplitude, bool flash = false, bool bobble = false, int justify = 1)
        {
            switch (fontName)
            {
                case SFName.BBTinyFont:
                    DrawSFScaled(spriteBatch, BBTinyFont, x, y, digits, color, spacing, xScale, yScale, speed, amplitude, flash, bobble, justify);
                    break;
                case SFName.BBFont:
                    DrawSFScaled(spriteBatch, BBFont, x, y, digits, color, spacing, xScale, yScale, speed, amplitude, flash, bobble, justify);
                    break;
                case SFName.BBLrgFont:
                    DrawSFScaled(spriteBatch, BBLrgFont, x, y, digits, color, spacing, xScale, yScale, speed, amplitude, flash, bobble, justify);
                    break;
                // An unhandled SFName draws nothing.
                default:
                    break;
            }
        }

        public static void DrawSFScaled(SpriteBatch spriteBatch, SpriteFont font, int x, int y, string digits, Color color, int spacing, float xScale, float yScale, int speed, int amplitude, bool flash, bool bobble, int justify)
        {
            float width;
            Vector2 scale;
            float totalwidth;
            float posx, posy;
            
            width = 0f;

            scale.X = xScale;
            scale.Y = yScale;

            totalwidth = 0f;
            
            // Each character is measured alone and the widths are summed, so alignment and advance
            // ignore any spacing the font applies between character pairs.
            for (int i = 0; i < digits.Length; i++)
            {
                width = font.MeasureString(digits[i].ToString()).X * xScale;
                totalwidth += width;
            }

            posx = (x - totalwidth / 2 * justify);
            posy = y;

            for (int i = 0; i < digits.Length; i++)
            {
                // Width is measured before the space test, so spaces add their measured width to
                // the advance without being drawn.
                width = font.MeasureString(digits[i].ToString()).X * xScale;
                if (digits[i] != ' ')
                {
                    Random r = new Random();

                    int j = r.Next(-speed, speed);

                    if (bobble)
                    {
                        float displacement = (float)(Math.Sin((timeclock * speed) + i) * amplitude);
                        posy = y + displacement;
                    }

                    Color t = color;

                    if (flash) t = new Color(color.R, color.G, color.B, (byte)(pulseFactor / 2.0 * 150.0 + 105.0));

                    Vector2 v2 = new Vector2(posx, posy);
                    spriteBatch.DrawString(font, digits[i].ToString(), v2, t, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                }
                posx += width;
            }
        }

        public static void DrawSFWrapped2(SpriteBatch spriteBatch, SFName fontName, int boxwidth, int x, int y, string text, Color color, int spacing, float xScale, float yScale, int speed, int amplitude, bool flash, bool bobble)
        {
            switch (fontName)
            {
                case SFName.BBTinyFont:
                    DrawSFWrapped(spriteBatch, BBTinyFont, boxwidth, x, y, text, color, spacing, xScale, yScale, speed, amplitude, flash, bobble);
                    break;
                case SFName.BBFont:
                    DrawSFWrapped(spriteBatch, BBFont, boxwidth, x, y, text, color, spacing, xScale, yScale, speed, amplitude, flash, bobble);
                    break;
                case SFName.BBLrgFont:
                    DrawSFWrapped(spriteBatch, BBLrgFont, boxwidth, x, y, text, color, spacing, xScale, yScale, speed, amplitude, flash, bobble);
                    break;
            }
        }

        public static void DrawSFWrapped(SpriteBatch spriteBatch, SpriteFont font, int boxwidth, int x, int y, string text, Color color, int spacing, float xScale, float yScale, int speed, int amplitude, bool flash, bool bobble)
        {
            int newy = y;
            // The text is split on single spaces. Runs of spaces produce empty words, which are
            // skipped below.
            string[] words = text.Split(' ');
            string linetext = "";

            foreach (string word in words)
            {
                // Only the "$n" token is handled, and it forces a line break. Other words starting
                // with "$" are dropped without being drawn.
                if (word.StartsWith("$"))
                {
                    switch (word)
                    {
                        case "$n":
                            // justify 0 draws each wrapped line left-aligned at x.
                            DrawSFScaled(spriteBatch, font, x, newy, linetext, color, spacing, xScale, yScale, speed, amplitude, flash, bobble, 0);
                            // The line height is the scaled height of a measured space.
                            newy += (int)(font.MeasureString(" ").Y * yScale);
                            linetext = "";
                            break;
                    }
                }
                else
                {
                    if (word.Length > 0)
                    {
                        // A word fits if the scaled width of the line plus a space and the word,
                        // plus spacing as a margin, stays under boxwidth. When the line is still
                        // empty, the measured string includes a leading space.
                        if (font.MeasureString(linetext + " " + word).X * xScale + spacing < boxwidth)
                        {
                            if (linetext == "")
                            {
                                linetext += word;
                            }
                            else
                            {
                                linetext = linetext + " " + word;
                            }
                        }
                        else
                        {
                            DrawSFScaled(spriteBatch, font, x, newy, linetext, color, spacing, xScale, yScale, speed, amplitude, flash, bobble, 0);
                            newy += (int)(font.MeasureString(" ").Y * yScale);
                            linetext = word;
                        }
                    }
                }
            }

            // The last partial line is drawn here, because the loop only draws a line when it
            // breaks.
            if (linetext != "")
            {
                DrawSFScaled(spriteBatch, font, x, newy, linetext, color, spacing, xScale, yScale, speed, amplitude, flash, bobble, 0);
                newy += (int)(font.MeasureString(" ").Y * yScale);
            }
        }

        public static void DrawScaledUncorrected(SpriteBatch spriteBatch, FontStyle fontStyle, int x, int y, string digits, Color color, int spacing, float scale, int speed, int amplitude, bool flash = false, bool bobble = false, int justify = 1)
        {
            FontInfo fi;
            float width, totalwidth;
            float posx, posy;

            Random r = new Random();

            fi = fontInfo[(int)fontStyle];

            // Every character advances by the same width, including spaces, commas and '1', unlike
            // DrawScaled, which narrows some characters.
            width = ((float)fi.CharacterWidth + (float)fi.CharacterWidth * (float)spacing / 100f) * scale;
            totalwidth = 0f;

            for (int i = 0; i < digits.Length; i++)
            {
                totalwidth += width;
            }
            // Uses the same justify rule as DrawScaled: 0 is left, 1 is centered and 2 is
            // right-aligned on x.
            posx = x - totalwidth / 2 * justify;
            posy = y;
            for (int i = 0; i < digits.Length; i++)
            {
                if (digits[i] != ' ')
                {
                    int ch = fi.Characters.IndexOf(digits[i]);
                    int j = r.Next(-speed, speed);

                    if (bobble)
                    {
                        float displacement = (float)(Math.Sin((timeclock * speed) + i) * amplitude);
                        posy = y + displacement;
                    }

                    Color t = color;

                    if (flash) t = new Color(color.R, color.G, color.B, (byte)(pulseFactor / 2.0 * 150.0 + 105.0));

                    spriteBatch.Draw(fontTextures[(int)fontStyle], new Vector2(posx, posy), new Rectangle(
                    (ch * fi.CharacterSpacing) % fontTextures[(int)fontStyle].Width + fi.StartOffset,
                    fi.CharacterHeight * ((ch * fi.CharacterSpacing) / fontTextures[(int)fontStyle].Width),
                    fi.CharacterWidth, fi.CharacterHeight), t, 0, new Vector2(0.0f, 0.0f), scale, SpriteEffects.None, 0.0f);
                }
                posx += width;
            }
        }

        public static void DrawWrapped(SpriteBatch spriteBatch, FontStyle fontStyle, int boxwidth, int x, int y, string text, Color color, int spacing, int speed, int amplitude, bool flash, bool bobble)
        {
            FontInfo fi;

            fi = fontInfo[(int)fontStyle];
            
            // Lines are wrapped by character count, not pixels. For example, a 32-pixel font in an
            // 800-pixel box with spacing 0 allows 800 / 32 = 25.
            int maxchars = boxwidth / (fi.CharacterWidth + spacing);
            int newy = y;
            string[] words = text.Split(' ');
            int currentcount = 0;
            string linetext = "";
            
            foreach (string word in words)
            {
                if (word.StartsWith("$"))
                {
                    switch (word)
                    {
                        case "$n":
                            // Lines are drawn with the animated Draw, so spacing also acts as the
                            // pixel gap between characters there.
                            Draw(spriteBatch, fontStyle, x, newy, linetext, color, spacing, speed, amplitude, flash, bobble);
                            newy += fi.CharacterHeight;
                            linetext = "";
                            currentcount = 0;
                            break;
                    }
                }
                else
                {
                    if (word.Length > 0)
                    {
                        // Each word counts its length plus one for a separator, and the test is
                        // strict. With maxchars 25 and a count of 18, a five-letter word needs 18
                        // + 5 + 1 = 24 < 25, so it fits.
                        if (currentcount + word.Length + 1 < maxchars)
                        {
                            if (linetext == "")
                            {
                                linetext += word;
                            }
                            else
                            {
                                linetext = linetext + " " + word;
                            }
                            currentcount += word.Length + 1;
                        }
                        else
                        {
                            Draw(spriteBatch, fontStyle, x, newy, linetext, color, spacing, speed, amplitude, flash, bobble);
                            newy += fi.CharacterHeight;
                            linetext = word;
                            // The new line's count starts at the word length without the extra one
                            // for a separator.
                            currentcount = word.Length;
                        }
                    }
                }
            }

            if (linetext != "")
            {
                Draw(spriteBatch, fontStyle, x, newy, linetext, color, spacing, speed, amplitude, flash, bobble);
                newy += fi.CharacterHeight;
            }
        }
    }
}
