// Stand-in for the analytics service: no report leaves this machine. Each event is logged and kept.
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    public static class AnalyticsReporter
    {
        public static readonly List<string> Events = new List<string>();

        public static void Track(string eventName, string key, string value)
        {
            string line = eventName + " " + key + "=" + value;
            Events.Add(line);
            Debug.Log("Report " + line);
        }
    }
}
