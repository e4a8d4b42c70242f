using System.IO;
using UnityEngine;

namespace com.bribevex.Common
{
    public static class FileUtils
    {
        /// <summary>
        /// 写文本文件；相对路径放在 Application.persistentDataPath 下，缺的目录会先建好。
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
