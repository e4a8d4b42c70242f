using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 路径。*CDNFilePath 是相对 CDN 地址（AppInfoConfig.CDNServerBaseURL）的文件路径，
    /// 用 string.Format 填入文件序号或关卡；*ResourcePath / *Path 是 Resources 下的预制体路径。
    /// </summary>
    public static class PathUtils
    {
        // CDN：主线关卡每个文件 EachFileLevelCount 关，加密；闯关、修炼为明文 JSON
        public static string IdiomCDNFilePath { get { return "Idiom/Level_{0}.txt"; } }
        public static string IdiomExplainCDNFilePath { get { return "Idiom/Explain/Explain_{0}.txt"; } }
        public static string IdiomTiaoZhanCDNFilePath { get { return "TiaoZhan/Level_{0}.json"; } }
        public static string IdiomTiaoZhanExplainCDNFilePath { get { return "TiaoZhan/Explain/Explain_{0}.json"; } }
        public static string IdiomXiuLianCDNFilePath { get { return "XiuLian/Level_{0}.json"; } }

        // 本地导出目录
        public static string IdiomExplainFolderPath { get { return CombinePath(Application.persistentDataPath, "IdiomExplain"); } }
        public static string IdiomXiuLianFolderPath { get { return CombinePath(Application.persistentDataPath, "IdiomXiuLian"); } }

        // 预制体
        public static string IdiomRewardResourcePath { get { return "UI/Element/IdiomReward"; } }
        public static string IdiomYuanBaoEffectResourcePath { get { return "UI/Effect/IdiomYuanBaoEffect"; } }
        public static string IdiomWordElementViewResourcePath { get { return "UI/Element/IdiomWordElementView"; } }
        public static string IdiomAnswerElementViewResourcePath { get { return "UI/Element/IdiomAnswerElementView"; } }
        public static string IdiomElementViewResourcePath { get { return "UI/Element/IdiomElementView"; } }
        public static string IdiomDianGuElementViewResourcePath { get { return "UI/Element/IdiomDianGuElementView"; } }
        public static string IdiomRoleLevelUpElementViewResourcePath { get { return "UI/Element/IdiomRoleLevelUpElementView"; } }
        public static string IdiomXianYouElementViewResourcePath { get { return "UI/Element/IdiomXianYouElementView"; } }
        public static string RecordElementPath { get { return "UI/Element/RecordElement"; } }
        public static string TiXianElementPath { get { return "UI/Element/TiXianElement"; } }
        public static string InviteCashOutElementViewResourcePath { get { return "UI/Element/InviteCashOutElementView"; } }
        public static string InviteGongXianJiLuElementViewResourcePath { get { return "UI/Element/InviteGongXianRecordElementView"; } }
        public static string InviteRedPacketRecordElementViewResourcePath { get { return "UI/Element/InviteRedPacketRecordElementView"; } }
        public static string IInviteZhaoMuHaoYouElementViewResourcePath { get { return "UI/Element/InviteZhaoMuHaoYouElementView"; } }
        public static string ShareElementViewResourcePath { get { return "UI/Element/ShareElementView"; } }

        /// <summary>
        /// 用 '/' 连接，例如 ("Player", "Q1", "Q1_SkeletonData") 得到 "Player/Q1/Q1_SkeletonData"。
        /// </summary>
        public static string CombinePath(string path1, string path2)
        {
            if (string.IsNullOrEmpty(path1))
            {
                return path2;
            }
            if (string.IsNullOrEmpty(path2))
            {
                return path1;
            }
            return path1.TrimEnd('/') + "/" + path2.TrimStart('/');
        }

        public static string CombinePath(string path1, string path2, string path3)
        {
            return CombinePath(CombinePath(path1, path2), path3);
        }
    }
}
