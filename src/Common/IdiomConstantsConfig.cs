using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Idiom gameplay constants, read from Resources/Config/IdiomConstantsConfig.json.
    /// Grid coordinates run from 0 to WordMaxLengthOfSide - 1; each row of candidate characters holds AnswarMaxLengthOfSide.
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
