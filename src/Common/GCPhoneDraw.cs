/*
 * Reply type adding one int, haveChouJiangTimes, to ActivityGCBase.
 */
using System;

namespace com.bribevex.Common
{
    [Serializable]
    public class GCPhoneDraw : ActivityGCBase
    {
        public int haveChouJiangTimes;
    }
}
