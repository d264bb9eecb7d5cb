/*
 * Holds 256 star positions scattered at random over one viewport's area, offset by the given
 * position, and a texture. LoadContent builds both, while UnloadContent or Dispose drops them, so
 * stars is null before loading and after unloading.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// A field of stars scattered over the screen around a position. The gameplay screen creates,
    /// loads, unloads and disposes it.
    /// </summary>
    public class Starfield : IDisposable
    {
        const int StarCount = 256;

        Vector2 position;
        GraphicsDevice graphicsDevice;
        ContentManager contentManager;
        Vector2[] stars;
        Texture2D starTexture;

        public Starfield(Vector2 position, GraphicsDevice graphicsDevice, ContentManager contentManager)
        {
            this.position = position;
            this.graphicsDevice = graphicsDevice;
            this.contentManager = contentManager;
        }

        public void LoadContent()
        {
            starTexture = contentManager.Load<Texture2D>("Textures/blank");

            Viewport viewport = graphicsDevice.Viewport;
            stars = new Vector2[StarCount];
            for (int i = 0; i < StarCount; i++)
            {
                // Next(n) returns 0 to n - 1, so with position (100, 0) and a 1280 by 720 viewport
                // the stars fall in x 100 to 1379 and y 0 to 719.
                stars[i] = position + new Vector2(RandomMath.Random.Next(viewport.Width), RandomMath.Random.Next(viewport.Height));
            }
        }

        public void UnloadContent()
        {
            starTexture = null;
            stars = null;
        }

        public void Dispose()
        {
            UnloadContent();
        }
    }
}
