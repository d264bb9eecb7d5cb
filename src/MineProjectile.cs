using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// A mine that stays where it is laid until something touches it or its time runs out.
    /// </summary>
    public class MineProjectile : Projectile
    {
        public MineProjectile(Ship owner, Vector2 direction) : base(owner, direction)
        {
            velocity = Vector2.Zero;
            radius = 10f;
            damageAmount = 80f;
            damageRadius = 96f;
            damageOwner = true;
            duration = 15f;
        }

        public override void Draw(float elapsedTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(WorldRules.blankTexture, position, null, Color.Yellow, rotation, new Vector2(0.5f, 0.5f), new Vector2(radius * 2f, radius * 2f), SpriteEffects.None, 0f);
        }
    }
}
