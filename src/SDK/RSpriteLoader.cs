using System;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Loads sprites: assigns the Sprite named after the id (or path) from Resources; true if it was found.
    /// </summary>
    public class RSpriteLoader : AbstractResourceLoader
    {
        public static bool SetSprite(Image image, SpriteId spriteId, bool isSetNativeSize = true)
        {
            // The enum name is used as the Resources path, so SpriteId names must match asset
            // paths.
            return SetSprite(image, spriteId.ToString(), isSetNativeSize);
        }

        public static bool SetSprite(Image image, string spritePath, bool isSetNativeSize = true, Action<bool> callback = null)
        {
            // A null or empty path skips loading and counts as not found.
            Sprite sprite = string.IsNullOrEmpty(spritePath) ? null : Resources.Load<Sprite>(spritePath);
            if (sprite == null)
            {
                Debug.LogWarning("RSpriteLoader: no sprite " + spritePath);
            }
            else if (image != null)
            {
                image.sprite = sprite;
                if (isSetNativeSize)
                {
                    image.SetNativeSize();
                }
            }
            // The callback runs synchronously with the same result as the return value.
            if (callback != null)
            {
                callback(sprite != null);
            }
            return sprite != null;
        }
    }
}
