using System.IO;
using UnityEngine;

namespace com.bribevex.Common
{
    public static class FileUtils
    {
        /// <summary>
        /// Writes a text file; relative paths go under Application.persistentDataPath, and missing folders are created first.
        /// </summary>
        public static void WriteAllText(string path, string text)
        {
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(Application.persistentDataPath, path);
            }

            var directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            File.WriteAllText(path, text);
        }
    }
}
