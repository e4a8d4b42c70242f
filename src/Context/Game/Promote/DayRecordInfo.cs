/*
 * Serializable per-day record pairing a time string with child and grandChild integer values.
 */
namespace com.bribevex.Context.Game.Promote
{
    using System;

    [Serializable]
    public class DayRecordInfo
    {
        public int grandChild;
        public string time;
        public int child;
    }
}
