/*
 * Adds a long phoneSignMs and an int haveChouJiangTimes to ActivityGCBase.
 */
using System;

namespace com.bribevex.Common
{
    [Serializable]
    public class GCPhoneInit : ActivityGCBase
    {
        public long phoneSignMs;
        public int haveChouJiangTimes;
    }
}
