/*
 * Fires two LaserProjectiles side by side, 8 units to each side of the firing line.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrareTro
{
    /// <summary>
    /// A weapon that fires two parallel lasers.
    /// </summary>
    public class DoubleLaserWeapon : LaserWeapon
    {
        private const float laserSpread = 8;

        public DoubleLaserWeapon(Ship owner) : base(owner)
        {
        }

        protected override void CreateProjectiles(Vector2 direction)
        {
            // A vector perpendicular to the direction, times 8. For example, direction (1,0) gives
            // (0,8), so the lasers are 16 units apart; a direction that is not unit length widens
            // the gap.
            Vector2 laserOffset = Vector2.Multiply(new Vector2(-direction.Y, direction.X), laserSpread);
            LaserProjectile newProjectile = new LaserProjectile(owner, direction);
            newProjectile.Initialize();
            owner.Projectiles.Add(newProjectile);
            // The offset is applied after Initialize.
            newProjectile.Position += laserOffset;

            newProjectile = new LaserProjectile(owner, direction);
            newProjectile.Initialize();
            owner.Projectiles.Add(newProjectile);
            newProjectile.Position -= laserOffset;
        }
    }
}
