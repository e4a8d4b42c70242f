/*
 * Enum helpers that work by reflection on typeof(T): finding an enum's invalid value, counting its
 * values and checking whether a value is defined.
 */
using System;

namespace com.bribevex.Common
{
    public static class TypeUtils
    {
        /// <summary>
        /// Invalid value of an enum: the member named Invalid (case-insensitive) if there is one, otherwise -1.
        /// </summary>
        public static T GetEnumInvalid<T>() where T : struct, Enum
        {
            foreach (var name in Enum.GetNames(typeof(T)))
            {
                if (string.Equals(name, "Invalid", StringComparison.OrdinalIgnoreCase))
                {
                    // Parsing the matched name keeps its own casing, so a member called INVALID is
                    // found too.
                    return (T)Enum.Parse(typeof(T), name);
                }
            }

            // With no such member, -1 is converted to T even when no member has that value.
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
