using System.Text.RegularExpressions;
using UnityEngine;

namespace com.bribevex.Common
{
    public static class Version
    {
        /// <summary>
        /// Current app version, from Application.version (e.g. "1.2.3").
        /// </summary>
        public static string GetAndroidAppVersion()
        {
            return Application.version;
        }

        /// <summary>
        /// Turns a version into a comparable integer: "1.2.3" gives 1002003 (three digits per part). null means the current app version;
        /// parts that are not numbers count as 0.
        /// </summary>
        public static int GetVersionNum(string version)
        {
            if (version == null)
            {
                version = GetAndroidAppVersion();
            }

            if (string.IsNullOrEmpty(version))
            {
                return 0;
            }

            var parts = version.Trim().Split('.');
            int num = 0;
            for (int i = 0; i < 3; i++)
            {
                num = num * 1000 + (i < parts.Length ? parts[i].ToInt() : 0);
            }

            return num;
        }

        /// <summary>
        /// True when version stands in the list as a whole version: "1.1" is in "1.0,1.1" but not in "1.1.1".
        /// </summary>
        public static bool IsInList(string versions, string version)
        {
            return versions != null && Regex.IsMatch(versions, @"(?<![\d.])" + Regex.Escape(version) + @"(?![\d.])");
        }
    }
}
