using System;

namespace com.bribevex.Common
{
    public static class MathUtils
    {
        /// <summary>
        /// Returns 0 when the divisor is 0 instead of throwing.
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
