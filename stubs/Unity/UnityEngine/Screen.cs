// Stand-in for UnityEngine.Screen (the engine is not here): a 1080x1920 portrait screen unless set.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1080;

        public static int height { get; set; } = 1920;

        public static float dpi { get; set; } = 440f;

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;

        public static bool fullScreen { get; set; } = true;

        public static int sleepTimeout { get; set; } = -2;

        public static Rect safeArea
        {
            get { return new Rect(0f, 0f, width, height); }
        }

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
            fullScreen = fullscreen;
        }
    }
}
