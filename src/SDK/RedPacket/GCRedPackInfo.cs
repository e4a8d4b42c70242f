namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// 红包信息回包 (redPackInfo): 余额 redPackTotal 单位为分, id 为玩家 id
    /// </summary>
    [Serializable]
    public class GCRedPackInfo : GCBase
    {
        public bool redPackExist;
        public float redPackTotal;
        public string id;
    }
}
