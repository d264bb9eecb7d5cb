using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace BrareTro
{
    /// <summary>
    /// Keeps every object in play and settles explosions among them.
    /// </summary>
    public static class CollisionManager
    {
        private static readonly List<GameplayObject> collection = new List<GameplayObject>();

        /// <summary>
        /// The objects in play; GameplayObject adds itself on Initialize and leaves when it dies.
        /// </summary>
        public static List<GameplayObject> Collection
        {
            get { return collection; }
        }

        /// <summary>
        /// Damages every object within radius of position, except the source that exploded and
        /// the target it struck, which has taken its hit already. The source's owner is hurt
        /// only when damageOwner is set.
        /// </summary>
        public static void Explode(GameplayObject source, GameplayObject target, float damage, Vector2 position, float radius, bool damageOwner)
        {
            Projectile projectile = source as Projectile;
            Ship owner = projectile != null ? projectile.Owner : null;

            foreach (GameplayObject gameplayObject in collection.ToArray())
            {
                if (gameplayObject == source || gameplayObject == target || !gameplayObject.Active)
                {
                    continue;
                }
                if (gameplayObject == owner && !damageOwner)
                {
                    continue;
                }
                if (Vector2.Distance(gameplayObject.Position, position) <= radius)
                {
                    gameplayObject.Damage(source, damage);
                }
            }
        }
    }
}
