using Microsoft.Xna.Framework;

namespace BrareTro
{
    /// <summary>
    /// Something a ship fires. A shot is allowed once fireDelay seconds have passed since the
    /// last one; each shot creates its projectiles and plays fireCueName, when there is one.
    /// </summary>
    public abstract class Weapon
    {
        protected Ship owner;
        protected float fireDelay;
        protected string fireCueName;

        private float timeToNextFire;

        protected Weapon(Ship owner)
        {
            this.owner = owner;
        }

        public void Update(float elapsedTime)
        {
            if (timeToNextFire > 0)
            {
                timeToNextFire -= elapsedTime;
            }
        }

        public void Fire(Vector2 direction)
        {
            if (timeToNextFire > 0)
            {
                return;
            }
            timeToNextFire = fireDelay;

            CreateProjectiles(direction);

            if (!string.IsNullOrEmpty(fireCueName))
            {
                AudioManager.PlayCue(fireCueName);
            }
        }

        protected abstract void CreateProjectiles(Vector2 direction);
    }
}
