using Microsoft.Xna.Framework;

namespace BrareTro
{
    /// <summary>
    /// A countdown measured in game time. It runs from Start until TotalDuration seconds of
    /// Update calls have passed, then stops itself.
    /// </summary>
    public class Timer
    {
        public double TotalDuration { get; private set; }
        public double CurrentDuration { get; private set; }
        public bool IsActive { get; private set; }

        /// <summary>
        /// How much of the countdown has run, from 0 to 1.
        /// </summary>
        public float PercentComplete
        {
            get { return TotalDuration > 0 ? (float)(CurrentDuration / TotalDuration) : 0f; }
        }

        public void Start(double seconds)
        {
            TotalDuration = seconds;
            CurrentDuration = 0;
            IsActive = true;
        }

        public void Update(GameTime gameTime)
        {
            if (!IsActive)
            {
                return;
            }
            CurrentDuration += gameTime.ElapsedGameTime.TotalSeconds;
            if (CurrentDuration >= TotalDuration)
            {
                CurrentDuration = TotalDuration;
                IsActive = false;
            }
        }
    }
}
