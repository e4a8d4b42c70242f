/*
 * Loads a Spine SkeletonDataAsset from Resources at once, assigns it to a SkeletonGraphic and
 * reinitializes the graphic, then tells the callback whether the asset was found.
 */
using System;
using Spine.Unity;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Loads skeleton animation assets: puts the SkeletonDataAsset at path (Resources) on the graphic and rebuilds it.
    /// </summary>
    public class RSkeletonDataAssetLoader : AbstractResourceLoader
    {
        public static void SetSkeletonDataAsset(SkeletonGraphic skeletonGraphic, string path, Action<bool> callback)
        {
            SkeletonDataAsset skeletonDataAsset = Resources.Load<SkeletonDataAsset>(path);
            if (skeletonDataAsset == null)
            {
                Debug.LogWarning("RSkeletonDataAssetLoader: no skeleton data " + path);
            }
            else if (skeletonGraphic != null)
            {
                skeletonGraphic.skeletonDataAsset = skeletonDataAsset;
                skeletonGraphic.Initialize(true);
            }
            if (callback != null)
            {
                // The result reflects only the load: a null skeletonGraphic with a found asset
                // still reports true, although nothing was assigned.
                callback(skeletonDataAsset != null);
            }
        }
    }
}
