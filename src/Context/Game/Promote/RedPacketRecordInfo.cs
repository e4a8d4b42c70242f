/*
 * Serializable red packet record with a description, a time string and an integer amount.
 */
namespace com.bribevex.Context.Game.Promote
{
    using System;

    [Serializable]
    public class RedPacketRecordInfo
    {
        public string desc;
        public string time;
        public int amount;
    }
}
