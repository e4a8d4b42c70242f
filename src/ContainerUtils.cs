using System;
using System.Collections.Generic;

namespace com.bribevex
{
    public static class ContainerUtils
    {
        /// <summary>
        /// 复制成新的 List；source 为 null 时返回 defaultValue。
        /// </summary>
        public static List<T> ToList<T>(IEnumerable<T> source, List<T> defaultValue = null)
        {
            return source == null ? defaultValue : new List<T>(source);
        }

        /// <summary>
        /// 取 list[index]，越界或 list 为 null 时返回 default(T)。
        /// </summary>
        public static T GetType<T>(this IList<T> list, int index)
        {
            if (list == null || index < 0 || index >= list.Count)
            {
                return default(T);
            }

            return list[index];
        }

        /// <summary>
        /// 取参数数组的第 index 项并转成 T：越界、为 null 或转不过去时返回 defaultValue。
        /// 数值之间会转换，例如装箱的 int 可以按 float 取。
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
