/*
 * Maps a model's sound slots to AudioId values by their position in AudioNames.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Model sound table ModelAudio: AudioNames lists AudioId names in AudioType order.
    /// </summary>
    [Serializable]
    public class TableTemplateModelAudio
    {
        public enum AudioType
        {
            Move,
            Attack,
            Hit,
            Die
        }

        public int TemplateId;
        public string[] AudioNames;

        public AudioId GetAudioId(AudioType audioType)
        {
            int index = (int)audioType;
            AudioId audioId;
            // A null list, an index past the end, or a name that is not an AudioId member all give
            // the invalid AudioId. For example, Hit reads AudioNames[2].
            if (AudioNames != null && index < AudioNames.Length && Enum.TryParse(AudioNames[index], out audioId))
            {
                return audioId;
            }
            return TypeUtils.GetEnumInvalid<AudioId>();
        }
    }
}
