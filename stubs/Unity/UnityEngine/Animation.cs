// Stand-in for UnityEngine.Animation (the engine is not here): remembers what plays; clips have no frames here.
namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        private string playing;

        public AnimationClip clip { get; set; }

        public bool playAutomatically { get; set; } = true;

        public WrapMode wrapMode { get; set; }

        public bool isPlaying
        {
            get { return this.playing != null; }
        }

        public bool Play()
        {
            this.playing = this.clip == null ? this.name : this.clip.name;
            return true;
        }

        public bool Play(string animation)
        {
            this.playing = animation;
            return true;
        }

        public bool IsPlaying(string name)
        {
            return this.playing == name;
        }

        public void Stop()
        {
            this.playing = null;
        }

        public void Stop(string name)
        {
            if (this.playing == name)
            {
                this.playing = null;
            }
        }

        public void Rewind()
        {
        }

        public void Sample()
        {
        }

        public void CrossFade(string animation)
        {
            this.playing = animation;
        }
    }
}
