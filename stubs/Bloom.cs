/*
 * Plain stand-in for the bloom post-process renderer: it takes its place among the game's
 * components and its settings, and leaves the frame as it is drawn.
 */
using Microsoft.Xna.Framework;

namespace BrareTro
{
    public class BloomSettings
    {
        public static readonly BloomSettings[] PresetSettings = { new BloomSettings() };
    }

    public class BloomComponent : DrawableGameComponent
    {
        public BloomComponent(Game game) : base(game)
        {
        }

        public BloomSettings Settings { get; set; }
    }
}
