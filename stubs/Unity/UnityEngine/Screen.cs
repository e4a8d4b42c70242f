// Stand-in for UnityEngine.Screen (the engine is not here): a 1080x1920 portrait screen unless set.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1080;

        public static int height { get; set; } = 1920;
    }
}
