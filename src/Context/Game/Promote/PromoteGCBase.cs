/*
 * Base of every reply, giving each parsed JSON its errorCode and playerId fields.
 */
using com.bribevex.SDK.Http;

namespace com.bribevex.Context.Game.Promote
{
    public class PromoteGCBase
    {
        private Message message;


        public int errorCode;
        public string playerId;
        public void SetMessage(byte[] bytes)
        {

        }
    }
}
