// Stand-in for XNA's Microsoft.Xna.Framework.Storage, which MonoGame does not have.
// On the Xbox this is the console's storage device. Here the device is one folder for the game
// under the user's local application data folder, and each container is a sub-folder of it.
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public static event EventHandler<EventArgs> DeviceChanged;

        static StorageDevice selected;
        static bool selectedConnected;

        string folder;

        StorageDevice(string folder)
        {
            this.folder = folder;
        }

        public bool IsConnected
        {
            get { return Directory.Exists(folder); }
        }

        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            return Guide.Begin(s =>
            {
                // Unlike XNA's selector, which may show the guide, this one always picks the same
                // folder under local application data and creates it if needed.
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MakeItRain");
                Directory.CreateDirectory(folder);
                selected = new StorageDevice(folder);
                selectedConnected = true;
                return selected;
            }, callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            return Guide.Begin(s =>
            {
                string path = Path.Combine(folder, displayName);
                Directory.CreateDirectory(path);
                return new StorageContainer(path);
            }, callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return ((Task<StorageContainer>)result).Result;
        }

        /// <summary>
        /// Raises DeviceChanged when the selected device's IsConnected changes.
        /// </summary>
        internal static void CheckDeviceChanged()
        {
            StorageDevice device = selected;
            // DeviceChanged fires only when that folder's existence flips and a
            // GamerServicesComponent's Update calls this.
            if (device != null && device.IsConnected != selectedConnected)
            {
                selectedConnected = !selectedConnected;
                if (DeviceChanged != null)
                    DeviceChanged(device, EventArgs.Empty);
            }
        }
    }

    public class StorageContainer
    {
        string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(folder, file));
        }

        public Stream OpenFile(string file, FileMode fileMode, FileAccess fileAccess)
        {
            return new FileStream(Path.Combine(folder, file), fileMode, fileAccess);
        }

        public void DeleteFile(string file)
        {
            File.Delete(Path.Combine(folder, file));
        }
    }
}
