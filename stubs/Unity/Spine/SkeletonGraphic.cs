// Stand-in for Spine's SkeletonGraphic (the Spine runtime is not here): a UI graphic holding a skeleton and its animation state, nothing is drawn.
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;

        public string startingAnimation = "";

        public bool startingLoop;

        private Skeleton skeleton;
        private AnimationState state;

        public bool IsValid
        {
            get { return this.skeleton != null; }
        }

        public Skeleton Skeleton
        {
            get
            {
                this.Initialize(false);
                return this.skeleton;
            }
        }

        public AnimationState AnimationState
        {
            get
            {
                this.Initialize(false);
                return this.state;
            }
        }

        /// overwrite: 重新建立骨架和动画状态 (没有资源时也建立空的, 避免调用方拿到 null)
        public void Initialize(bool overwrite)
        {
            if (this.IsValid && !overwrite)
            {
                return;
            }
            this.skeleton = new Skeleton();
            this.state = new AnimationState();
            if (!string.IsNullOrEmpty(this.startingAnimation))
            {
                this.state.SetAnimation(0, this.startingAnimation, this.startingLoop);
            }
        }

        public void Clear()
        {
            this.skeleton = null;
            this.state = null;
        }
    }
}
