/*
 * A current and maximum value pair; GetPercent returns 0 unless both are positive, so 30 of 120
 * gives 0.25.
 */
namespace com.bribevex
{
    public struct HMPData
    {
        public long Value;
        public long MaxValue;

        public float GetPercent()
        {
            if (MaxValue <= 0 || Value <= 0)
            {
                return 0;
            }

            return (float)Value/MaxValue;
        }

        public void Clear()
        {
            Value = 0;
            MaxValue = 0;
        }
    }
}
