using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 系统设置存档（GameRecord.System）：音乐和音效开关，新装时都开。
    /// </summary>
    [Serializable]
    public class SystemSetting
    {
        public bool IsMusicOn = true;
        public bool IsSoundEffectOn = true;
    }
}
