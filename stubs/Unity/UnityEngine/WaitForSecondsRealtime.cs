// Stand-in for UnityEngine.WaitForSecondsRealtime (the engine is not here): waits on the simulated, unscaled clock.
namespace UnityEngine
{
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float waitUntil;

        public WaitForSecondsRealtime(float time)
        {
            this.waitTime = time;
            this.waitUntil = Time.realtimeSinceStartup + time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get { return Time.realtimeSinceStartup < this.waitUntil; }
        }
    }
}
