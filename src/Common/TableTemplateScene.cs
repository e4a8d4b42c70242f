using System;
using com.bribevex.Context.Game.Scene;

namespace com.bribevex.Common
{
    /// <summary>
    /// 场景表 Scene，TemplateId 即 SceneId 的值。SceneTypeName、NormalBgmAudioName 写枚举名字。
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
                return Enum.TryParse(SceneTypeName, out sceneType) ? sceneType : TypeUtils.GetEnumInvalid<SceneType>();
            }
        }

        public AudioId NormalBgmAudioId
        {
            get
            {
                AudioId audioId;
                return Enum.TryParse(NormalBgmAudioName, out audioId) ? audioId : TypeUtils.GetEnumInvalid<AudioId>();
            }
        }
    }
}
