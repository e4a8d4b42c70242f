/*
 * Same two fields as GCPhoneInit, both added to ActivityGCBase.
 */
using System;

namespace com.bribevex.Common
{
    [Serializable]
    public class GCPhoneSign : ActivityGCBase
    {
        public long phoneSignMs;
        public int haveChouJiangTimes;
    }
}
