/*
 * Channel ID and third-party registration settings filled from data, with no logic.
 */
namespace com.bribevex.Common
{
	[System.Serializable]
	public class ChannelConfig : JsonData
	{
		public int ChannelID;
		
		public string FeiDouThirdRegF;
		public int FeiDouThirdRegGameId;
		public int FeiDouThirdRegServerId;
		public string FeiDouThirdRegKey;
	}
}
