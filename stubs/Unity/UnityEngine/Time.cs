// Stand-in for UnityEngine.Time (the engine is not here): a simulated clock that Engine.Frame advances 1/30 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        public const float FrameLength = 1f / 30f;

        // kept as doubles (as Unity does): summing 1/30 into a float drifts by seconds over an hour of frames
        public static float time { get { return (float)timeAsDouble; } internal set { timeAsDouble = value; } }

        public static double timeAsDouble { get; internal set; }

        public static float deltaTime { get; internal set; } = FrameLength;

        public static float unscaledTime { get { return (float)unscaledTimeAsDouble; } internal set { unscaledTimeAsDouble = value; } }

        public static double unscaledTimeAsDouble { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; } = FrameLength;

        // simulated too: frames do not sleep
        public static float realtimeSinceStartup { get { return unscaledTime; } }

        public static int frameCount { get; internal set; }

        public static float timeScale { get; set; } = 1f;
    }
}
