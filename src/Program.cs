using System;

namespace BrareTro
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the game.
        /// </summary>
        [STAThread]
        static void Main()
        {
            using (BoostMyPhysicsGame game = new BoostMyPhysicsGame())
            {
                game.Run();
            }
        }
    }
}
