using UnityEngine;

namespace com.bribevex.Common
{
    public static class Version
    {
        /// <summary>
        /// 当前应用版本，取自 Application.version（例如 "1.2.3"）。
        /// </summary>
        public static string GetAndroidAppVersion()
        {
            return Application.version;
        }

        /// <summary>
        /// 版本号转成可比较的整数："1.2.3" 为 1002003（每段占三位）。null 取当前应用版本；
        /// 不是数字的段按 0 算。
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
    }
}
