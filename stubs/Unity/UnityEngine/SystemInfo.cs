// Stand-in for UnityEngine.SystemInfo (the engine is not here): a fixed, settable description of the device.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "00000000000000000000000000000001";

        public static string deviceModel { get; set; } = "Stand-in Phone";

        public static string deviceName { get; set; } = "stand-in";

        public static string operatingSystem { get; set; } = "Android OS 10 / API-29";

        public static int systemMemorySize { get; set; } = 4096;

        public static int graphicsMemorySize { get; set; } = 1024;

        public static int processorCount { get; set; } = 8;

        public static string graphicsDeviceName { get; set; } = "none";

        public const string unsupportedIdentifier = "n/a";
    }
}
