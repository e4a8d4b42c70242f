/*
 * Task reward claim, sent to the commonTool endpoint instead of userRelate. The sign string puts
 * taskId between player id and timestamp: player "p1", task 3, time 1000 and package "a.b" give
 * "p131000a.b" followed by the key.
 */
using com.bribevex.Common;
using System;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    public class CGTaskReward : CGPromoteCommonBase
    {
        public string playerId;
        public int taskId;
        public string gamePackage;
        public long timestamp;
        public String sign;
        public CGTaskReward(int _taskId)
        {
            path = "TaskReward";
            playerId = Singleton<PromoteModel>.Instance.GetPlayerID();
            taskId = _taskId;
            gamePackage = Application.identifier;
            timestamp = PromoteMessage.GetTimeStamp();
            string _str = playerId + taskId + timestamp + gamePackage + Md5Key;
            sign = PromoteMessage.GetMd5Sign(_str);
        }
    }
}
