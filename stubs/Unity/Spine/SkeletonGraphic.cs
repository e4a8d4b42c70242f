// Stand-in for Spine's SkeletonGraphic (the Spine runtime is not here): a UI graphic holding a skeleton asset; nothing is built or drawn.
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;

        public void Initialize(bool overwrite)
        {
        }
    }
}
