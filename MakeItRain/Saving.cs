/*
 * Holds the static storage device and save container and obtains them asynchronously through the
 * storage-device selector. It also reads, writes or resets Game1.saveData as XML in one file in
 * that container. StartGetStorageDevice sets Game1.asyncWait, and EndGetStorageDevice clears it
 * when the selector finishes; storageReady is set only if the container opened. The load, save and
 * delete methods use savesContainer inside try blocks, so any failure is silently swallowed,
 * including a container that was never opened.
 */
using System;

using Microsoft.Xna.Framework.Storage;
using DataTypes;
using System.Xml.Serialization;
using System.IO;

namespace MakeItRain
{
    class Saving
    {
        public static bool storageRemoved;

        public static StorageDevice storageDevice;

        public static StorageContainer savesContainer;

        static bool CheckSavesContainer()
        {
            // True only when a device was chosen, is still connected, storage is not flagged
            // removed and the container is open.
            if (storageDevice == null || storageRemoved || !storageDevice.IsConnected || savesContainer == null)
                return false;
            else
                return true;
        }

        static bool CheckOptionsContainer()
        {
            if (storageDevice == null || storageRemoved || !storageDevice.IsConnected || savesContainer == null)
                return false;
            else
                return true;
        }

        public static void StartGetStorageDevice(bool Removed)
        {
            // Nothing happens in trial mode or once storage is flagged removed.
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode || storageRemoved)
                return;

            try
            {
                Game1.asyncWait = true;

                // The selector opens only while the guide is not showing; its completion runs
                // EndGetStorageDevice.
                if (!Microsoft.Xna.Framework.GamerServices.Guide.IsVisible)
                    StorageDevice.BeginShowSelector(new AsyncCallback(EndGetStorageDevice), null);
            }
            catch (Exception e)
            {
                // Clears the wait flag set above when the selector could not be started.
                Game1.asyncWait = false;
            }
        }

        private static void EndGetStorageDevice(IAsyncResult result)
        {
            try
            {
                storageDevice = StorageDevice.EndShowSelector(result);

                IAsyncResult saveResult = storageDevice.BeginOpenContainer("Make It Rain Save Data",
                        null, null);

                // Blocks inside the callback until the container open completes, so
                // EndOpenContainer does not wait.
                saveResult.AsyncWaitHandle.WaitOne();

                savesContainer = storageDevice.EndOpenContainer(saveResult);


                saveResult.AsyncWaitHandle.Close();

                // Reached only when every step above succeeded; an exception leaves storageReady
                // unchanged.
                storageReady = true;
            }
            catch (Exception e)
            {
            }

            // Runs whether opening succeeded or failed.
            Game1.asyncWait = false;
        }

        static string saveFileName = "MIR Save.xml";

        /// <summary>
        /// The load, save and delete methods all use this file name.
        /// </summary>
        static string highScoreFileName = "MIR MakeHighScores.xml";

        public static bool storageReady = false;

        public static void LoadHighScore()
        {
            try
            {
                // A missing file leaves Game1.saveData as it was.
                if (savesContainer.FileExists(highScoreFileName))
                {
                    using (Stream readStream = savesContainer.OpenFile(highScoreFileName, FileMode.Open, FileAccess.Read))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(SaveData));
                        Game1.saveData = (SaveData)xmlSerializer.Deserialize(readStream);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        public static void SaveData()
        {
            try
            {
                // An existing file is deleted first, then FileMode.Create writes a fresh one.
                if (savesContainer.FileExists(highScoreFileName))
                    savesContainer.DeleteFile(highScoreFileName);

                using (Stream writeStream = savesContainer.OpenFile(highScoreFileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(SaveData));
                    xmlSerializer.Serialize(writeStream, Game1.saveData);
                }
            }
            catch (Exception e)
            {
            }
        }
        public static void DeleteHighScore()
        {
            try
            {
                // saveData is reset in memory before any storage call, so it stays reset even if
                // the write fails.
                Game1.saveData = new SaveData();

                if (savesContainer.FileExists(highScoreFileName))
                    savesContainer.DeleteFile(highScoreFileName);

                using (Stream writeStream = savesContainer.OpenFile(highScoreFileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(SaveData));
                    xmlSerializer.Serialize(writeStream, Game1.saveData);
                }
            }
            catch (Exception e)
            {
            }
        }
    }
}
