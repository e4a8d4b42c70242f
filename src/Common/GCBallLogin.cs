/*
 * Serializable reply holder that adds the login payload to ActivityGCBase: two long time values, a
 * task list, and one BallPlayerInfo container per value kind (int, int list, long, string, time,
 * int key-value list), plus a general data block.
 */
namespace com.bribevex.Common
{
    using System;
    using System.Collections.Generic;

    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// Player login reply (LOGIN): the player info and server time.
    /// </summary>
    [Serializable]
    public class GCBallLogin : ActivityGCBase
    {
        public long createTime;
        public long serverTime;
        public List<BallPlayerInfo.Work> taskList;
        public BallPlayerInfo.IntData intData;
        public BallPlayerInfo.IntListData intListData;
        public BallPlayerInfo.LongData longData;
        public BallPlayerInfo.StringData stringData;
        public BallPlayerInfo.TimeData timeData;
        public BallPlayerInfo.IntKeyValueListData intKeyValueListData;
        public BallPlayerInfo.Data data;
    }
}
