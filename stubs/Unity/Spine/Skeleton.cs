// Stand-in for Spine's Skeleton (the Spine runtime is not here): remembers its skin, no bones.
namespace Spine
{
    public class Skeleton
    {
        public string SkinName { get; private set; }

        public void SetSkin(string skinName)
        {
            this.SkinName = skinName;
        }

        public void SetToSetupPose()
        {
        }
    }
}
