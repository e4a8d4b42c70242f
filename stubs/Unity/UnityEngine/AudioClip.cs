// Stand-in for UnityEngine.AudioClip (the engine is not here): length and name only, no sound.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private AudioClip()
        {
        }

        public int samples { get; private set; }

        public int channels { get; private set; }

        public int frequency { get; private set; }

        public float length
        {
            get { return this.frequency == 0 ? 0f : (float)this.samples / this.frequency; }
        }

        public bool LoadAudioData()
        {
            return true;
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }
}
