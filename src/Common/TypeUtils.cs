using System;

namespace com.bribevex.Common
{
    public static class TypeUtils
    {
        /// <summary>
        /// 枚举的无效值：有名为 Invalid（不分大小写）的成员就用它，否则为 -1。
        /// </summary>
        public static T GetEnumInvalid<T>() where T : struct, Enum
        {
            foreach (var name in Enum.GetNames(typeof(T)))
            {
                if (string.Equals(name, "Invalid", StringComparison.OrdinalIgnoreCase))
                {
                    return (T)Enum.Parse(typeof(T), name);
                }
            }

            return (T)Enum.ToObject(typeof(T), -1);
        }

        public static int GetEnumCount<T>() where T : struct, Enum
        {
            return Enum.GetValues(typeof(T)).Length;
        }

        public static bool IsEnumDefined<T>(T value) where T : struct, Enum
        {
            return Enum.IsDefined(typeof(T), value);
        }
    }
}
