using System;

namespace com.bribevex.Common
{
    public static class MathUtils
    {
        /// <summary>
        /// 除数为 0 时返回 0，不抛异常。
        /// </summary>
        public static float SafeDivideFloat(float dividend, float divisor)
        {
            if (IsEqual(divisor, 0f))
            {
                return 0f;
            }

            return dividend / divisor;
        }

        public static bool IsEqual(float a, float b)
        {
            return Math.Abs(a - b) < 1e-6f;
        }
    }
}
