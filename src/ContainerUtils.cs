using System;
using System.Collections.Generic;

namespace com.bribevex
{
    public static class ContainerUtils
    {
        /// <summary>
        /// Copies into a new List; returns defaultValue when source is null.
        /// </summary>
        public static List<T> ToList<T>(IEnumerable<T> source, List<T> defaultValue = null)
        {
            return source == null ? defaultValue : new List<T>(source);
        }

        /// <summary>
        /// Gets list[index], or default(T) when out of range or list is null.
        /// </summary>
        public static T GetItem<T>(this IList<T> list, int index)
        {
            if (list == null || index < 0 || index >= list.Count)
            {
                return default(T);
            }

            return list[index];
        }

        /// <summary>
        /// Gets item index of the argument array as T: defaultValue when out of range, null or not convertible.
        /// Numbers convert between types, e.g. a boxed int can be read as float.
        /// </summary>
        public static T GetParam<T>(this object[] arr, int index, T defaultValue = default(T))
        {
            if (arr == null || index < 0 || index >= arr.Length || arr[index] == null)
            {
                return defaultValue;
            }

            var value = arr[index];
            if (value is T)
            {
                return (T)value;
            }

            try
            {
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (type.IsEnum)
                {
                    return (T)Enum.ToObject(type, value);
                }

                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                {
                    return (T)Convert.ChangeType(value, type);
                }
            }
            catch (Exception)
            {
            }

            return defaultValue;
        }
    }
}
