// Stand-in for UnityEngine.Application (the engine is not here): paths and identity are settings; OpenURL logs, Quit sets a flag.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string persistentPath;

        /// <summary>Default: env GAME_DATA_DIR, else &lt;cwd&gt;/.persistent.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    persistentPath = string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), ".persistent") : env;
                }
                return persistentPath;
            }
            set { persistentPath = value; }
        }

        public static string identifier { get; set; } = "cn.word.idiom";

        public static string version { get; set; } = "1.0.0";

        /// <summary>Stand-in: set by Quit().</summary>
        public static bool IsQuitRequested { get; set; }

        public static event Action quitting;

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Quit(0);
        }

        public static void Quit(int exitCode)
        {
            IsQuitRequested = true;
            quitting?.Invoke();
        }
    }
}
