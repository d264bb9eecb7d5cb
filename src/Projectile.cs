/*
 * Shared behaviour for anything a ship fires. The constructor aims it from the owner's position,
 * Update counts down an optional lifetime, Touch decides what a hit damages, and Die sets off the
 * area explosion before the base cleanup. Subclasses set damage, radius, owner damage and
 * duration, and supply Draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    public abstract class Projectile : GameplayObject
    {
        protected Ship owner;
        public Ship Owner
        {
            get { return owner; }
        }

        protected float damageAmount;
        protected float damageRadius;
        protected bool damageOwner = true;
        /// <summary>
        /// Zero or less means no time limit, because Update only counts down a positive value.
        /// </summary>
        protected float duration;

        public abstract void Draw(float elapsedTime, SpriteBatch spriteBatch);

        protected Projectile(Ship owner, Vector2 direction)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            this.owner = owner;
            this.velocity = direction;
            this.position = owner.Position;
            // Acos of the dot with UnitY gives an unsigned angle from +Y, and the sign flips when
            // X > 0, so (1, 0) gives -pi/2. The direction must be unit length, or Acos returns
            // NaN.
            this.rotation = (float)Math.Acos(Vector2.Dot(Vector2.UnitY,direction));
            if (direction.X > 0)
            {
                this.rotation *= -1;
            }
        }

        public override void Update(float elapsedTime)
        {
            if (duration > 0)
            {
                duration -= elapsedTime;
                if (duration <= 0)
                {
                    Die(null, false);
                }
            }

            base.Update(elapsedTime);
        }

        public override bool Touch(GameplayObject target)
        {
            if (target != null)
            {

                // Power-ups, the owner when damageOwner is off, and projectiles from the same ship
                // pass through without damage and without ending this projectile.
                if (target is PowerUp)
                    return false;
                if (!damageOwner && target == this.owner)
                    return false;
                Projectile projectile = target as Projectile;
                if ((projectile != null) && (projectile.Owner == Owner))
                    return false;
                target.Damage(this, damageAmount);
            }

            // Any other contact, even with a null target, ends the projectile and sets off its
            // explosion through Die.
            Die(target, false);
            return base.Touch(target);
        }

        public override void Die(GameplayObject source, bool cleanupOnly)
        {
            // Only an active projectile dying for real explodes; cleanup-only removal skips the
            // blast.
            if (active && !cleanupOnly)
            {
                CollisionManager.Explode(this, source, damageAmount, Position, damageRadius, damageOwner);
            }
            base.Die(source, cleanupOnly);
        }
    }
}
