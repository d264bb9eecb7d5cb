/*
 * Draws sprites laid out for a 1280 by 720 screen onto any viewport. It scales positions and sizes
 * by one uniform factor and centres the result with letterbox bars. The scale and offset are
 * static, so every instance shares them, and they change only when Resize runs.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace BrareTro
{
    public class RelativeSpriteBatch : SpriteBatch
    {
        /// <summary>
        /// The reference resolution that all positions passed to Draw are given in.
        /// </summary>
        private const int fullHeight = 720;
        private const int fullWidth = 1280;

        /// <summary>
        /// Static, so resizing one instance changes the mapping for all of them.
        /// </summary>
        private static float scale;
        private static Vector2 offset;

        // Constructor, pass graphics device on to base

        public RelativeSpriteBatch(GraphicsDevice graphicsDevice)
            : base(graphicsDevice)
        {
            Resize();
        }

        /// <summary>
        /// Begins a batch blended as XNA 3.1 did, with colours not premultiplied by alpha, so that
        /// a colour's alpha fades what is drawn with it.
        /// </summary>
        public void Begin()
        {
            Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
        }

        // Recompute scale and offset from the current viewport
        public void Resize()
        {
            // Takes the smaller ratio so the whole 1280 by 720 area fits. For a 1024 by 768
            // viewport the scale is min(1.067, 0.8) = 0.8, and the offset is (0, (768 − 576) / 2)
            // = (0, 96).
            scale = Math.Min((float)GraphicsDevice.Viewport.Height / fullHeight,
                             (float)GraphicsDevice.Viewport.Width / fullWidth);

            offset = new Vector2((GraphicsDevice.Viewport.Width - fullWidth * scale) / 2,
                                 (GraphicsDevice.Viewport.Height - fullHeight * scale) / 2);
        }

        /// <summary>
        /// Passes a null source, which draws the whole texture through the scaled overload below.
        /// </summary>
        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            Draw(texture, position, null, color);
        }

        /// <summary>
        /// Draws a texture relative to the current view port.
        /// </summary>
        /// <param name="texture">The texture to draw.</param>
        /// <param name="position">The desired position of the texture.</param>
        /// <param name="source">The optional source rectangle.</param>
        /// <param name="color">The tinting color.</param>
        public void Draw(Texture2D texture, Vector2 position, Rectangle? source,
                         Color color)

        {
            // Maps the position into the viewport and applies the same scale to the texture size,
            // with no rotation and the top-left corner as origin.
            Draw(texture, position * scale + offset, source, color,
                 0f, Vector2.Zero, scale, SpriteEffects.None, 0);
        }
    }
} 
