/*
 * Keeps the game's path strings in one place and joins paths with forward slashes. The CDN entries
 * are templates with one {0} placeholder for string.Format, e.g. string.Format(IdiomCDNFilePath,
 * 3) gives "Idiom/Level_3.txt"; the local folders hang off Application.persistentDataPath through
 * CombinePath, and the prefab entries are Resources-relative paths without extension, as
 * Resources.Load takes them. Each property builds its string on every read.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Paths. *CDNFilePath are file paths relative to the CDN address (AppInfoConfig.CDNServerBaseURL),
    /// filled with the file index or level through string.Format; *ResourcePath / *Path are prefab paths under Resources.
    /// </summary>
    public static class PathUtils
    {
        // CDN: main levels come EachFileLevelCount per file, encrypted; challenge and cultivation levels are plain JSON
        public static string IdiomCDNFilePath { get { return "Idiom/Level_{0}.txt"; } }
        public static string IdiomExplainCDNFilePath { get { return "Idiom/Explain/Explain_{0}.txt"; } }
        public static string IdiomTiaoZhanCDNFilePath { get { return "TiaoZhan/Level_{0}.json"; } }
        public static string IdiomTiaoZhanExplainCDNFilePath { get { return "TiaoZhan/Explain/Explain_{0}.json"; } }
        public static string IdiomXiuLianCDNFilePath { get { return "XiuLian/Level_{0}.json"; } }

        // Local export folder
        public static string IdiomExplainFolderPath { get { return CombinePath(Application.persistentDataPath, "IdiomExplain"); } }
        /// <summary>
        /// Reads Application.persistentDataPath on each call, which Unity allows only on the main
        /// thread.
        /// </summary>
        public static string IdiomXiuLianFolderPath { get { return CombinePath(Application.persistentDataPath, "IdiomXiuLian"); } }

        // Prefabs
        public static string IdiomRewardResourcePath { get { return "UI/Element/IdiomReward"; } }
        public static string IdiomYuanBaoEffectResourcePath { get { return "UI/Effect/IdiomYuanBaoEffect"; } }
        public static string IdiomWordElementViewResourcePath { get { return "UI/Element/IdiomWordElementView"; } }
        public static string IdiomAnswerElementViewResourcePath { get { return "UI/Element/IdiomAnswerElementView"; } }
        public static string IdiomElementViewResourcePath { get { return "UI/Element/IdiomElementView"; } }
        public static string IdiomDianGuElementViewResourcePath { get { return "UI/Element/IdiomDianGuElementView"; } }
        public static string IdiomRoleLevelUpElementViewResourcePath { get { return "UI/Element/IdiomRoleLevelUpElementView"; } }
        public static string IdiomXianYouElementViewResourcePath { get { return "UI/Element/IdiomXianYouElementView"; } }
        /// <summary>
        /// These two lack the ResourcePath suffix but are Resources paths like the others.
        /// </summary>
        public static string RecordElementPath { get { return "UI/Element/RecordElement"; } }
        public static string TiXianElementPath { get { return "UI/Element/TiXianElement"; } }
        public static string InviteCashOutElementViewResourcePath { get { return "UI/Element/InviteCashOutElementView"; } }
        /// <summary>
        /// The property says JiLu while the prefab name says Record; the string is what gets
        /// loaded.
        /// </summary>
        public static string InviteGongXianJiLuElementViewResourcePath { get { return "UI/Element/InviteGongXianRecordElementView"; } }
        public static string InviteRedPacketRecordElementViewResourcePath { get { return "UI/Element/InviteRedPacketRecordElementView"; } }
        public static string InviteZhaoMuHaoYouElementViewResourcePath { get { return "UI/Element/InviteZhaoMuHaoYouElementView"; } }
        public static string ShareElementViewResourcePath { get { return "UI/Element/ShareElementView"; } }

        /// <summary>
        /// Joins with '/', e.g. ("Player", "Q1", "Q1_SkeletonData") gives "Player/Q1/Q1_SkeletonData".
        /// </summary>
        public static string CombinePath(string path1, string path2)
        {
            // A null or empty first part returns the second untouched, slashes included, so ("",
            // "/a") stays "/a".
            if (string.IsNullOrEmpty(path1))
            {
                return path2;
            }
            if (string.IsNullOrEmpty(path2))
            {
                return path1;
            }
            // All trailing and leading slashes are trimmed, so ("a//", "/b") gives "a/b"; a part
            // made only of slashes collapses, so ("/", "b") gives "/b".
            return path1.TrimEnd('/') + "/" + path2.TrimStart('/');
        }

        public static string CombinePath(string path1, string path2, string path3)
        {
            // Joins left to right, so an empty middle part drops out: ("a", "", "b") gives "a/b".
            return CombinePath(CombinePath(path1, path2), path3);
        }
    }
}
