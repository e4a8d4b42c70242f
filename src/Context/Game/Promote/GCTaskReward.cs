/*
 * Reply to a task claim; value is added to the stored relation money.
 */
namespace com.bribevex.Context.Game.Promote
{
    public class GCTaskReward : PromoteGCBase
    {
        public string playerId;
        public int value;
        public IntData intListData;
    }
}
