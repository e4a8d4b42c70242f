/*
 * Serializable holder for two integer lists, friendTaskList and relationPaymentList, which stay
 * null until assigned.
 */
namespace com.bribevex.Context.Game.Promote
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class IntData
    {
        public List<int> friendTaskList;
        public List<int> relationPaymentList;
    }
}
