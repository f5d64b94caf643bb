using System;
using System.IO;
using _Game;

namespace _Core
{
    /// <summary>Something that reads and writes itself as a save file.</summary>
    public interface IStorageUser
    {
        void Read(StreamReader reader);
        void Write(StreamWriter writer);
    }

    /// <summary>
    /// Save files in the user's data folder: a folder per container, the file named by
    /// GameSettings.getGameFileName.
    /// </summary>
    public class Storage
    {
        const int slot = 0;

        static string DataFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify);
        }

        static string Folder(string container)
        {
            return Path.Combine(DataFolder(), container);
        }

        static string FilePath(string container)
        {
            return Path.Combine(Folder(container), GameSettings.getGameFileName(slot));
        }

        /// <summary>True when the user has a data folder to save in.</summary>
        public bool CanSave()
        {
            return DataFolder() != string.Empty;
        }

        public bool FileExists(string container)
        {
            return File.Exists(FilePath(container));
        }

        public void Read(IStorageUser user, string container)
        {
            using (var reader = new StreamReader(FilePath(container)))
            {
                user.Read(reader);
            }
        }

        public void Write(IStorageUser user, string container)
        {
            Directory.CreateDirectory(Folder(container));
            using (var writer = new StreamWriter(FilePath(container)))
            {
                user.Write(writer);
            }
        }
    }
}
