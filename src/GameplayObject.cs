using Microsoft.Xna.Framework;

namespace BrareTro
{
    /// <summary>
    /// Anything that moves and collides in the shooter: ships, projectiles and power-ups. It is
    /// in play from Initialize until it dies.
    /// </summary>
    public abstract class GameplayObject
    {
        protected bool active;
        protected Vector2 position;
        protected Vector2 velocity;
        protected float rotation;
        protected float radius;

        public bool Active
        {
            get { return active; }
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public float Radius
        {
            get { return radius; }
        }

        /// <summary>
        /// Puts the object in play, where collisions and explosions can reach it.
        /// </summary>
        public virtual void Initialize()
        {
            if (!active)
            {
                active = true;
                CollisionManager.Collection.Add(this);
            }
        }

        /// <summary>
        /// Moves the object along its velocity, in units per second.
        /// </summary>
        public virtual void Update(float elapsedTime)
        {
            position += velocity * elapsedTime;
        }

        /// <summary>
        /// Called when this object runs into another; true when the contact counts.
        /// </summary>
        public virtual bool Touch(GameplayObject target)
        {
            return true;
        }

        /// <summary>
        /// Takes the object out of play.
        /// </summary>
        public virtual void Die(GameplayObject source, bool cleanupOnly)
        {
            active = false;
            CollisionManager.Collection.Remove(this);
        }

        /// <summary>
        /// Objects that can be hurt override this; the rest shrug damage off.
        /// </summary>
        public virtual void Damage(GameplayObject source, float damageAmount)
        {
        }
    }
}
