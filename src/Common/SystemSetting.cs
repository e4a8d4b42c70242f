using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// System settings save (GameRecord.System): music and sound switches, both on for a new install.
    /// </summary>
    [Serializable]
    public class SystemSetting
    {
        public bool IsMusicOn = true;
        public bool IsSoundEffectOn = true;
    }
}
