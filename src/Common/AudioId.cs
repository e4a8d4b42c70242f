namespace com.bribevex.Common
{
    /// <summary>
    /// 声音编号，也是音效表（TableTemplateAudio）的行号；表格里按名字引用。
    /// 1000 以下是短音效，1000 起是背景音乐。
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

        // 背景音乐
        MainBgm = 1001,
    }
}
