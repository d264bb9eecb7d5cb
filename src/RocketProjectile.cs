/*
 * A rocket that sets a slower speed, a larger body and a 128 blast radius that also reaches its
 * owner, and draws itself as a wide orange strip.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// A slower rocket whose blast hurts everything near it, its own ship included.
    /// </summary>
    public class RocketProjectile : Projectile
    {
        private const float speed = 400f;
        private const float length = 16f;

        public RocketProjectile(Ship owner, Vector2 direction) : base(owner, direction)
        {
            // Scales the velocity set by the base constructor by speed, so a unit-length direction
            // gives a speed of 400, against the laser's 640.
            velocity *= speed;
            radius = 8f;
            damageAmount = 60f;
            damageRadius = 128f;
            damageOwner = true;
            duration = 4f;
        }

        public override void Draw(float elapsedTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(WorldRules.blankTexture, position, null, Color.Orange, rotation, new Vector2(0.5f, 0.5f), new Vector2(6f, length), SpriteEffects.None, 0f);
        }
    }
}
