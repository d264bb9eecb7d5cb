using System;

namespace BrareTro
{
    /// <summary>
    /// One random number generator shared by the whole game.
    /// </summary>
    public static class RandomMath
    {
        private static readonly Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }
    }
}
