using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Item table Item: 1 ingots, 2 red packets, 3 unlocks, 4 stamina, 5 hints, 6 immortal friends, 7 characters.
    /// The icon columns hold SpriteId names.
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
