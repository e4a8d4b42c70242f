// Stand-in for UnityEngine.ParticleSystem (the engine is not here): play state only, no particles.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public bool isStopped
        {
            get { return !this.isPlaying; }
        }

        public bool isPaused { get; private set; }

        public float time { get; set; }

        public int particleCount
        {
            get { return 0; }
        }

        public void Play()
        {
            this.Play(true);
        }

        public void Play(bool withChildren)
        {
            this.isPlaying = true;
            this.isPaused = false;
            if (withChildren)
            {
                foreach (ParticleSystem child in this.GetComponentsInChildren<ParticleSystem>(true))
                {
                    if (child != this)
                    {
                        child.Play(false);
                    }
                }
            }
        }

        public void Pause()
        {
            this.isPaused = true;
            this.isPlaying = false;
        }

        public void Stop()
        {
            this.Stop(true);
        }

        public void Stop(bool withChildren)
        {
            this.isPlaying = false;
            this.isPaused = false;
            if (withChildren)
            {
                foreach (ParticleSystem child in this.GetComponentsInChildren<ParticleSystem>(true))
                {
                    if (child != this)
                    {
                        child.Stop(false);
                    }
                }
            }
        }

        public void Clear()
        {
        }

        public void Simulate(float t)
        {
            this.time = t;
        }

        public bool IsAlive()
        {
            return this.isPlaying;
        }
    }
}
