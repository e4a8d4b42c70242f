/*
 * Serializable task definition: id, type, description, friend count, incompleted value and a long
 * legalMoney amount.
 */
namespace com.bribevex.Context.Game.Promote
{
    using System;

    [Serializable]
    public class TaskConfig
    {
        public string taskType;
        public int friendCount;
        public int incompleted;
        public long legalMoney;
        public int id;
        public string desc;
    }
}
