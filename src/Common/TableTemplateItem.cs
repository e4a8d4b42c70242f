using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 道具表 Item：1 元宝，2 红包，3 解锁，4 体力，5 提示，6 仙友，7 字。
    /// 图标列在表里写 SpriteId 的名字。
    /// </summary>
    [Serializable]
    public class TableTemplateItem
    {
        public int TemplateId;
        public string Name;
        public string Describe;
        public string SpriteName;
        public string BigSpriteName;

        public SpriteId SpriteId
        {
            get { return ToSpriteId(SpriteName); }
        }

        public SpriteId BigSpriteId
        {
            get { return ToSpriteId(BigSpriteName); }
        }

        private static SpriteId ToSpriteId(string name)
        {
            SpriteId spriteId;
            return Enum.TryParse(name, out spriteId) ? spriteId : TypeUtils.GetEnumInvalid<SpriteId>();
        }
    }
}
