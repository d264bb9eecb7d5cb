/*
 * Stand-in for the Xbox storage API (Microsoft.Xna.Framework.Storage, XNA 3.1's synchronous form).
 * The one storage device is this machine's disk: a container is a real folder under the folder
 * that BRARETRO_SAVE_DIR names, or under the user's data folder when that is not set.
 */
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        /// <summary>
        /// The disk cannot be unplugged.
        /// </summary>
        public bool IsConnected
        {
            get { return true; }
        }

        /// <summary>
        /// Opens the container's folder, creating it the first time.
        /// </summary>
        public StorageContainer OpenContainer(string titleName)
        {
            string root = Environment.GetEnvironmentVariable("BRARETRO_SAVE_DIR");
            if (string.IsNullOrEmpty(root))
            {
                root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BrareTro");
            }
            return new StorageContainer(Directory.CreateDirectory(System.IO.Path.Combine(root, titleName)).FullName);
        }
    }

    public class StorageContainer : IDisposable
    {
        internal StorageContainer(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        /// <summary>
        /// The folder the program runs from.
        /// </summary>
        public static string TitleLocation
        {
            get { return AppContext.BaseDirectory; }
        }

        /// <summary>
        /// Files are written straight to disk, so there is nothing left to commit.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
