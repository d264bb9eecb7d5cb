/*
 * Fires one LaserProjectile per shot, with a 0.15 s delay between shots.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// A simple weapon that fires a single laser.
    /// </summary>
    public class LaserWeapon : Weapon
    {
        public LaserWeapon(Ship owner) : base(owner)
        {
            fireDelay = 0.15f;
            fireCueName = "laserBlaster";
        }

        /// <summary>
        /// The new projectile is initialized before being added to the owner's list.
        /// </summary>
        protected override void CreateProjectiles(Vector2 direction)
        {
            LaserProjectile newProjectile = new LaserProjectile(owner, direction);
            newProjectile.Initialize();
            owner.Projectiles.Add(newProjectile);
        }
    }
}
