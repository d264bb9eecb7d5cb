/*
 * Rocket launcher for a ship: it hands the base weapon a 0.5 fire delay and the rocketFire cue
 * name, and each shot creates one rocket, initializes it and then adds it to the owner's
 * projectile list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// A weapon that slowly, but powerfully, blows up stuff
    /// </summary>
    public class RocketWeapon : Weapon
    {
        public RocketWeapon(Ship owner) : base(owner)
        {
            fireDelay = 0.5f;
            fireCueName = "rocketFire";
        }

        protected override void CreateProjectiles(Vector2 direction)
        {
            RocketProjectile newProjectile = new RocketProjectile(owner, direction);
            newProjectile.Initialize();
            owner.Projectiles.Add(newProjectile);
        }
    }
}
