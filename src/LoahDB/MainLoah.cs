using System;
using System.IO;
using Newtonsoft.Json;

namespace LoahDB
{
    /// <summary>
    /// Loah kind of imitates a database, but is object oriented
    /// </summary>
    /// <typeparam name="T">the type of the Loah object</typeparam>
    public class Loah<T>
    {

        /// <summary>
        /// Key becomes the file name with a ".loah" extension. Root is a folder path relative to
        /// the roaming AppData folder, and it is created on first use.
        /// </summary>
        public Loah(string key, string root)
        {
            AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            FolderPath = Path.Combine(AppData, root);
            FilePath = Path.Combine(FolderPath, key + ".loah");

            if (!Directory.Exists(FolderPath))
            {
                Directory.CreateDirectory(FolderPath);
            }

            if (!File.Exists(FilePath))
            {
                // Creates an empty file so Get never hits a missing file. Callers treat a null
                // result from Get as "no data yet" and write their defaults.
                File.WriteAllText(FilePath, null);
            }


        }
        private string FilePath { get; }
        private string FolderPath { get; }
        private string AppData { get; set; }
        /// <summary>
        /// Get an existing file's content
        /// </summary>
        /// <returns>Returns the File's content as type <T></returns>
        public T Get()
        {
            // Reads and deserializes the whole file on every call. Malformed JSON makes this
            // throw, so callers that must survive a corrupt file wrap the call.
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(FilePath));
        }
        /// <summary>
        /// Set an existing value to a .loah file
        /// </summary>
        /// <param name="obj"></param>
        public void Set(T obj)
        {

            var json = JsonConvert.SerializeObject(obj);

            // Replaces the whole file each time; nothing is merged with the previous content.
            File.WriteAllText(FilePath, json);
        }
    }
    /// <summary>
    /// LoahDb is LoahDatabase. 
    /// </summary>
    public static class LoahDb
    {
        //static variables
        static string AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        /// <summary>
        /// Check for an existing all file.
        /// </summary>
        /// <param name="key">File name</param>
        /// <param name="root">Folder path</param>
        /// <returns>Returns if the file exists</returns>
        public static bool Exists(string key, string root)
        {

            // Must build the path the same way as the Loah constructor, or existing files are not
            // found.
            return File.Exists(Path.Combine(AppData, root, key + ".loah"));
        }

        /// <summary>
        /// Delete an existing file.
        /// </summary>
        /// <param name="key">File name</param>
        /// <param name="root">Folder path.</param>
        public static void Delete(string key, string root)
        {

            if (Exists(key, root))
            {
                File.Delete(Path.Combine(AppData, root, key + ".loah"));
            }
        }
        /// <summary>
        /// Gives path of every file in a root folder.
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static string[] KeyList(string root)
        {

            // Returns full paths of every file in the folder, not only .loah files. Throws if the
            // folder does not exist yet.
            return Directory.GetFiles(Path.Combine(AppData, root));
        }
    }
}
