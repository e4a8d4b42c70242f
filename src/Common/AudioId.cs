namespace com.bribevex.Common
{
    /// <summary>
    /// Sound id, also the row id of the sound table (TableTemplateAudio); tables refer to it by name.
    /// Ids below 1000 are short sound effects; from 1000 on they are background music.
    /// </summary>
    public enum AudioId
    {
        Button = 1,
        Close = 2,
        Error = 3,
        Gold = 4,
        Hint = 5,
        HongBaoLaiLa = 6,
        ItemGet = 7,
        LevelUp = 8,
        PassLevel = 9,
        PassLevelFirwords = 10,
        Right = 11,
        Word = 12,
        WordSign = 13,
        XiuWeiPromote = 14,
        Build = 15,

        // Background music
        MainBgm = 1001,
    }
}
