// Stand-in for Spine's SkeletonDataAsset (the Spine runtime is not here): a named skeleton asset, no data is read.
namespace Spine.Unity
{
    public class SkeletonDataAsset : UnityEngine.Object
    {
    }
}
