// Stand-in for UnityEngine.AudioSource (the engine is not here): play state and settings, no sound.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        private bool playing;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public float pitch { get; set; } = 1f;

        public bool loop { get; set; }

        public bool mute { get; set; }

        public bool playOnAwake { get; set; } = true;

        public float time { get; set; }

        public bool isPlaying
        {
            get { return this.playing && this.isActiveAndEnabled; }
        }

        public void Play()
        {
            this.playing = true;
            this.time = 0f;
        }

        public void Play(ulong delay)
        {
            this.Play();
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }

        public void Stop()
        {
            this.playing = false;
        }

        public void Pause()
        {
            this.playing = false;
        }

        public void UnPause()
        {
            this.playing = true;
        }
    }
}
