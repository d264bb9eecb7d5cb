/*
 * A laser bolt that sets the base projectile's speed, size and damage values, then draws itself as
 * a thin red strip at its position and rotation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// A fast, light laser bolt that hurts only what it hits.
    /// </summary>
    public class LaserProjectile : Projectile
    {
        private const float speed = 640f;
        private const float length = 12f;

        public LaserProjectile(Ship owner, Vector2 direction) : base(owner, direction)
        {
            // Scales the velocity set by the base constructor by speed, so a unit-length direction
            // gives a speed of 640.
            velocity *= speed;
            radius = 4f;
            damageAmount = 20f;
            damageRadius = 0f;
            damageOwner = false;
            duration = 1.5f;
        }

        public override void Draw(float elapsedTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(WorldRules.blankTexture, position, null, Color.Red, rotation, new Vector2(0.5f, 0.5f), new Vector2(2f, length), SpriteEffects.None, 0f);
        }
    }
}
