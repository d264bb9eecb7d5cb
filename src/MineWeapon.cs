/*
 * A weapon that lays mines beside its owning ship. Each shot creates one mine aimed along the
 * given direction, initializes it, adds it to the ship's projectile list, and places it just
 * outside both radii. The base class's fireDelay sets how often this can happen.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace BrareTro
{
    /// <summary>
    /// This weapon fires mine projectiles next to the owning ship.
    /// </summary>
    public class MineWeapon : Weapon
    {
        // The distance from the owning ship that mines spawn
        private const float mineSpawnDistance = 8.0f;

        /// <summary>
        /// Constructs a new MineWeapon.
        /// </summary>
        /// <param name="owner">The owning ship</param>
        public MineWeapon(Ship owner)
            : base(owner)
        {
            // Sets the base weapon's fireDelay to 2.0 for mines.
            fireDelay = 2.0f;
        }

        /// <summary>
        /// Creates mines in the given direction and positions them realtive to the
        /// owning ship.
        /// </summary>
        /// <param name="direction"></param>
        protected override void CreateProjectiles(Vector2 direction)
        {
            // Create a new mine projectile
            MineProjectile mine = new MineProjectile(owner, direction);
            // The mine is initialized and added to the ship's list before its position is set.
            mine.Initialize();
            // The mine's spawn position is set after this. For a ship radius of 20 and a
            // mine radius of 10, it sits 20 + 10 + 8 = 38 along the direction, assuming a
            // unit-length direction.
            owner.Projectiles.Add(mine);

            // Position the mine next to its owning ship.
            mine.Position = Vector2.Add(owner.Position,
                Vector2.Multiply(direction, owner.Radius + mine.Radius + mineSpawnDistance));
        }
    }
}
