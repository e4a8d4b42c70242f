/*
 * Holds one scene table row and converts its two name columns to enum values on each read.
 */
using System;
using com.bribevex.Context.Game.Scene;

namespace com.bribevex.Common
{
    /// <summary>
    /// Scene table Scene; TemplateId is the SceneId value. SceneTypeName and NormalBgmAudioName hold enum names.
    /// </summary>
    [Serializable]
    public class TableTemplateScene
    {
        public int TemplateId;
        public string SceneTypeName;
        public string NormalBgmAudioName;

        public SceneType SceneType
        {
            get
            {
                SceneType sceneType;
                // The name is parsed again on every access, with no caching. A null, empty or
                // unknown name gives the invalid SceneType from TypeUtils.
                return Enum.TryParse(SceneTypeName, out sceneType) ? sceneType : TypeUtils.GetEnumInvalid<SceneType>();
            }
        }

        public AudioId NormalBgmAudioId
        {
            get
            {
                AudioId audioId;
                // This uses the same fallback, giving the invalid AudioId when the name does not
                // parse.
                return Enum.TryParse(NormalBgmAudioName, out audioId) ? audioId : TypeUtils.GetEnumInvalid<AudioId>();
            }
        }
    }
}
