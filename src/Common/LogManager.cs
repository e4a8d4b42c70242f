/*
 * Sends every message to UnityEngine.Debug, picking Log, LogWarning or LogError by method, and the
 * params methods build their text by appending the arguments with no separator. A lazily created
 * shared instance keeps stopwatches keyed by type and name: StartSingleStepWatch must run before
 * PrintSingleStepWatch with the same pair, and printing stops, removes and logs the watch, so each
 * start prints at most once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace com.bribevex.Common
{
    /// <summary>
    /// Logging entry: all output goes through UnityEngine.Debug. Several arguments are joined in order into one line,
    /// e.g. LogError("index out length: ", 5) prints "index out length: 5".
    /// </summary>
    public class LogManager
    {
        public enum StopWatchType
        {
            PreloadSceneSingleDetail,
        }

        private static LogManager _instance;

        public static LogManager Instance
        {
            get { return _instance ?? (_instance = new LogManager()); }
        }

        // Step timing: timed separately per type and name
        private readonly Dictionary<string, Stopwatch> _singleStepWatches = new Dictionary<string, Stopwatch>();

        public static void Log(params object[] args)
        {
            UnityEngine.Debug.Log(Join(args));
        }

        public static void LogInfo(params object[] args)
        {
            UnityEngine.Debug.Log(Join(args));
        }

        public static void LogWarning(params object[] args)
        {
            UnityEngine.Debug.LogWarning(Join(args));
        }

        public static void LogError(params object[] args)
        {
            UnityEngine.Debug.LogError(Join(args));
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            // string.Format throws FormatException when format refers to more arguments than were
            // passed.
            UnityEngine.Debug.LogError(string.Format(format, args));
        }

        public static void LogException(Exception e)
        {
            UnityEngine.Debug.LogError(e == null ? "null exception" : e.ToString());
        }

        public void StartSingleStepWatch(StopWatchType type, string name)
        {
            // The key is the enum name, a colon and name, e.g. "PreloadSceneSingleDetail:Main";
            // starting the same key again replaces the running watch.
            this._singleStepWatches[type + ":" + name] = Stopwatch.StartNew();
        }

        public void PrintSingleStepWatch(StopWatchType type, string name)
        {
            Stopwatch watch;
            if (!this._singleStepWatches.TryGetValue(type + ":" + name, out watch))
            {
                // A print with no matching start logs nothing.
                return;
            }

            watch.Stop();
            this._singleStepWatches.Remove(type + ":" + name);
            UnityEngine.Debug.Log(type + " " + name + " " + watch.ElapsedMilliseconds + "ms");
        }

        private static string Join(object[] args)
        {
            if (args == null)
            {
                // Log(null) passes a null params array and logs "null"; null elements also print
                // as "null", so Log("a", null, 3) writes "anull3".
                return "null";
            }

            var builder = new StringBuilder();
            foreach (var arg in args)
            {
                builder.Append(arg == null ? "null" : arg.ToString());
            }

            return builder.ToString();
        }
    }
}
