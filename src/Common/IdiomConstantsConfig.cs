using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 成语玩法常量，读自 Resources/Config/IdiomConstantsConfig.json。
    /// 格子坐标从 0 到 WordMaxLengthOfSide - 1；备选字每行 AnswarMaxLengthOfSide 个。
    /// </summary>
    [Serializable]
    public class IdiomConstantsConfig
    {
        public int WordMaxLengthOfSide;
        public int WordSize;
        public int WordInterval;
        public int IdiomWordCount;
        public int AnswarMaxLengthOfSide;
        public int AnswarSize;
        public int AnswarInterval;
        public int MaxLevelCount;
        public int EachFileLevelCount;
        public int MaxTiaoZhanLevelCount;
        public int MaxXiuLianLevelCount;
        public int MaxTimesTurntableEveryDay;
        public int LookVideoGetTiLiCount;
    }
}
