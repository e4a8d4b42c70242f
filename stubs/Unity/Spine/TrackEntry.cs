// Stand-in for Spine's TrackEntry (the Spine runtime is not here): one animation set or queued on a track.
namespace Spine
{
    public class TrackEntry
    {
        public int TrackIndex { get; internal set; }

        public Animation Animation { get; internal set; }

        public bool Loop { get; set; }

        public float Delay { get; set; }

        /// 后面排队的动画
        public TrackEntry Next { get; internal set; }
    }
}
