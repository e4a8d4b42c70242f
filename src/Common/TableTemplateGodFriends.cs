using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Immortal friend table GodFriends. SaySomemthingId holds the text ids of two lines (see LanguageManager.ToContent),
    /// SaySomemthingAudio the two matching AudioId names; an empty string means no sound.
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

        public AudioId[] SaySomemthingAudioId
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
