using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Prefab instance loader: loads the prefab from Resources, instantiates it under parent (named
    /// "prefab (sibling index)", or the next free number) and calls back (isOk, instance): when isAsync later in the
    /// engine's frame loop (Engine.Updating), else at once.
    /// </summary>
    public class RInstancePrefabLoader : AbstractResourceLoader
    {
        public static void Load(string path, bool isAsync, Transform parent, Action<bool, Object> callback, bool worldPositionStays = false)
        {
            if (!isAsync)
            {
                LoadNow(path, parent, callback, worldPositionStays);
                return;
            }
            Action<float> nextFrame = null;
            nextFrame = (float deltaTime) =>
            {
                Engine.Updating -= nextFrame;
                LoadNow(path, parent, callback, worldPositionStays);
            };
            Engine.Updating += nextFrame;
        }

        private static void LoadNow(string path, Transform parent, Action<bool, Object> callback, bool worldPositionStays)
        {
            GameObject prefab = Resources.Load<GameObject>(path);
            GameObject instance = null;
            if (!ReferenceEquals(parent, null) && parent == null)
            {
                // the parent was destroyed while loading
                Debug.LogWarning("RInstancePrefabLoader: parent of " + path + " is gone");
            }
            else if (prefab == null)
            {
                Debug.LogWarning("RInstancePrefabLoader: no prefab " + path);
            }
            else
            {
                instance = Object.Instantiate(prefab, parent, worldPositionStays);
                if (parent != null)
                {
                    // Instances under one parent each have their own name (e.g. "IdiomWordElementView (3)"), also
                    // once another child has moved under an instance
                    int index = instance.transform.GetSiblingIndex();
                    for (int i = 0; i < parent.childCount; i++)
                    {
                        if (parent.GetChild(i).name == prefab.name + " (" + index + ")")
                        {
                            index++;
                            i = -1;
                        }
                    }
                    instance.name = prefab.name + " (" + index + ")";
                }
            }
            if (callback != null)
            {
                callback(instance != null, instance);
            }
        }
    }
}
