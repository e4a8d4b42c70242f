using System.Collections.Generic;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI configuration.
    /// </summary>
    public class UIConfig
    {
        /// <summary>
        /// Screens that replace the whole view; every other screen pops up over the one below it.
        /// </summary>
        private static readonly HashSet<UIDefine.Name> FullScreenUINames = new HashSet<UIDefine.Name>
        {
            UIDefine.Name.Login, UIDefine.Name.ChipMain, UIDefine.Name.IdiomMain, UIDefine.Name.IdiomFillInTheBlank,
            UIDefine.Name.IdiomFillInTheBlankSuccess, UIDefine.Name.IdiomXianYouTuJian, UIDefine.Name.IdiomXunXian,
            UIDefine.Name.IdiomTiaoZhanMain, UIDefine.Name.IdiomXiuLian, UIDefine.Name.IdiomActivity, UIDefine.Name.IdiomDianGu,
            UIDefine.Name.RedPacketTiXianJiLu, UIDefine.Name.RedPacketTiXian, UIDefine.Name.TiXian, UIDefine.Name.Invite,
            UIDefine.Name.InviteCashOut, UIDefine.Name.InviteMoreFriends,
        };

        /// <summary>
        /// Configuration data of one screen.
        /// </summary>
        public class UIData
        {
        }

        public static UIDefine.OpenType GetOpenType(UIDefine.Name name)
        {
            return FullScreenUINames.Contains(name) ? UIDefine.OpenType.FullScreen : UIDefine.OpenType.PopUp;
        }
    }
}
