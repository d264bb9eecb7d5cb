/*
 * Event argument types: one says whether to prompt for a storage device, the other carries the
 * storage device selector's response.
 */
using Microsoft.Xna.Framework.GamerServices;
using System;

namespace BrareTro
{
    public class StorageDevicePromptEventArgs : EventArgs
    {
        public bool PromptForDevice { get; set; }
    }

    public class StorageDeviceEventArgs : EventArgs
    {
        public StorageDeviceSelectorEventResponse EventResponse { get; set; }
    }
}
