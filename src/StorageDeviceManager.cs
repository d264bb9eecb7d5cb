using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace BrareTro
{
    /// <summary>
    /// Keeps the storage device the player chose in the guide's device selector.
    /// </summary>
    public class StorageDeviceManager : GameComponent
    {
        public StorageDeviceManager(Game game) : base(game)
        {
        }

        /// <summary>
        /// The chosen device; null until the player has chosen one.
        /// </summary>
        public StorageDevice Device { get; private set; }

        public void PromptForDevice()
        {
            Guide.BeginShowStorageDeviceSelector(PlayerIndex.One, DeviceSelected, null);
        }

        private void DeviceSelected(IAsyncResult result)
        {
            Device = Guide.EndShowStorageDeviceSelector(result);
        }
    }
}
