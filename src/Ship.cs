using System.Collections.Generic;

namespace BrareTro
{
    /// <summary>
    /// A player's ship. It owns what it fires and dies when damage takes all of its life.
    /// </summary>
    public class Ship : GameplayObject
    {
        private const float maxLife = 100f;
        private const float shipRadius = 24f;

        private readonly List<Projectile> projectiles = new List<Projectile>();
        private float life = maxLife;

        public Ship()
        {
            radius = shipRadius;
        }

        public List<Projectile> Projectiles
        {
            get { return projectiles; }
        }

        public float Life
        {
            get { return life; }
        }

        public override void Damage(GameplayObject source, float damageAmount)
        {
            if (!active)
            {
                return;
            }
            life -= damageAmount;
            if (life <= 0)
            {
                life = 0;
                Die(source, false);
            }
        }
    }
}
