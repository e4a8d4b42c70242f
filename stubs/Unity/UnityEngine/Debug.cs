// Stand-in for UnityEngine.Debug (the engine is not here): logs print to stdout and are kept in Debug.History.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Stand-in: every logged line, in order ("Error: ..." / "Warning: ..." prefixes for those levels).</summary>
        public static readonly List<string> History = new List<string>();

        private static void Write(string line)
        {
            lock (History)
            {
                History.Add(line);
            }
            Console.WriteLine(line);
        }

        public static void Log(object message)
        {
            Write(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            Write("Warning: " + (message == null ? "Null" : message.ToString()));
        }

        public static void LogError(object message)
        {
            Write("Error: " + (message == null ? "Null" : message.ToString()));
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: " + exception);
        }
    }
}
