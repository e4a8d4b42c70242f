// Stand-in for Spine's AnimationState (the Spine runtime is not here): which animation each track plays or queues; time does not advance it.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry { TrackIndex = trackIndex, Animation = new Animation(animationName), Loop = loop };
            this.tracks[trackIndex] = entry;
            return entry;
        }

        /// 排在该轨道最后; 轨道空时直接播放
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry last;
            if (!this.tracks.TryGetValue(trackIndex, out last))
            {
                TrackEntry first = this.SetAnimation(trackIndex, animationName, loop);
                first.Delay = delay;
                return first;
            }
            while (last.Next != null)
            {
                last = last.Next;
            }
            last.Next = new TrackEntry { TrackIndex = trackIndex, Animation = new Animation(animationName), Loop = loop, Delay = delay };
            return last.Next;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return this.tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        public void ClearTracks()
        {
            this.tracks.Clear();
        }
    }
}
