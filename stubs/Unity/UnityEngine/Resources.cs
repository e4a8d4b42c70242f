// Stand-in for UnityEngine.Resources (the engine is not here): text files from Resources.RootPath, blank placeholders for missing art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] TextExtensions = { "", ".json", ".txt", ".bytes", ".csv", ".xml" };
        private static readonly string[] ImageExtensions = { ".png", ".jpg" };
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        /// <summary>Stand-in: the folder Resources.Load reads (default &lt;AppContext.BaseDirectory&gt;/Resources).</summary>
        public static string RootPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            path = path.Replace('\\', '/').TrimStart('/');
            string key = systemTypeInstance.FullName + "|" + path;
            if (cache.TryGetValue(key, out Object cached) && cached != null)
            {
                return cached;
            }
            Object asset = Create(path, systemTypeInstance);
            if (asset != null)
            {
                cache[key] = asset;
            }
            return asset;
        }

        private static Object Create(string path, Type type)
        {
            string name = Path.GetFileName(path);
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                string file = FindFile(path, TextExtensions);
                if (file != null)
                {
                    return new TextAsset(name, File.ReadAllBytes(file));
                }
                if (type == typeof(TextAsset))
                {
                    return null;
                }
                type = typeof(GameObject);
            }
            // Here a missing prefab still yields a blank placeholder GameObject, as the cases
            // below yield blank objects; Unity's Resources.Load returns null when nothing exists
            // at the path.
            if (type == typeof(GameObject))
            {
                return Placeholder(name);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                return Placeholder(name).GetComponent(type);
            }
            if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                return LoadTexture(path, name);
            }
            if (type == typeof(Sprite))
            {
                // With no image file this is a blank 2x2 texture, so a missing sprite comes back
                // as a 2x2 sprite rather than the null Unity gives.
                Texture2D texture = LoadTexture(path, name);
                Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                sprite.name = name;
                return sprite;
            }
            if (type == typeof(Material))
            {
                return new Material(name);
            }
            if (type == typeof(AudioClip))
            {
                return new AudioClip { name = name };
            }
            if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                Object blank = (Object)Activator.CreateInstance(type);
                blank.name = name;
                return blank;
            }
            return null;
        }

        private static GameObject Placeholder(string name)
        {
            GameObject prefab = new GameObject(name, true);
            prefab.IsPlaceholder = true;
            return prefab;
        }

        private static Texture2D LoadTexture(string path, string name)
        {
            Texture2D texture = new Texture2D(2, 2);
            string file = FindFile(path, ImageExtensions);
            if (file != null)
            {
                texture.LoadImage(File.ReadAllBytes(file));
            }
            texture.name = name;
            return texture;
        }

        private static string FindFile(string path, string[] extensions)
        {
            foreach (string ext in extensions)
            {
                string file = Path.Combine(RootPath, path + ext);
                if (File.Exists(file))
                {
                    return file;
                }
            }
            return null;
        }
    }
}
