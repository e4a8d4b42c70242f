using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Loads a single asset: Load gets TAsset from Resources and calls back (isOk, asset), at once or, when
    /// isAsync, later in the engine's frame loop (Engine.Updating).
    /// </summary>
    public class RSimpleResourceLoader<TLoader, TAsset> : AbstractResourceLoader
        where TLoader : RSimpleResourceLoader<TLoader, TAsset>
        where TAsset : Object
    {
        public static void Load(string path, Action<bool, TAsset> callback, bool isAsync = true)
        {
            TAsset asset = Resources.Load<TAsset>(path);
            if (asset == null)
            {
                Debug.LogWarning(typeof(TLoader).Name + ": no asset " + path);
            }
            if (callback == null)
            {
                return;
            }
            if (!isAsync)
            {
                callback(asset != null, asset);
                return;
            }
            Action<float> nextFrame = null;
            nextFrame = (float deltaTime) =>
            {
                Engine.Updating -= nextFrame;
                callback(asset != null, asset);
            };
            Engine.Updating += nextFrame;
        }
    }
}
