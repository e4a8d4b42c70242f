using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 仙友表 GodFriends。SaySomemthingId 是两句台词的文字 id（见 LanguageManager.ToContent），
    /// SaySomemthingAudio 是对应的两个 AudioId 名字，空串为无音效。
    /// </summary>
    [Serializable]
    public class TableTemplateGodFriends
    {
        public int TemplateId;
        public string Type;
        public string TypeName;
        public string RenWu;
        public string RenWuName;
        public string RenWuDesc;
        public int[] SaySomemthingId;
        public string[] SaySomemthingAudio;

        public AudioId[] SaySomemthingAudionId
        {
            get
            {
                int count = SaySomemthingAudio == null ? 0 : SaySomemthingAudio.Length;
                var audioIds = new AudioId[count];
                for (int i = 0; i < count; i++)
                {
                    AudioId audioId;
                    audioIds[i] = Enum.TryParse(SaySomemthingAudio[i], out audioId) ? audioId : TypeUtils.GetEnumInvalid<AudioId>();
                }
                return audioIds;
            }
        }
    }
}
