// Stand-in for the native (Android/iOS) bridge: no device here. The package name is a setting
// (env GAME_PACKAGE_NAME, default Application.identifier); debug and iOS are off unless set.
using System;
using UnityEngine;

namespace com.bribevex.nativecode
{
    public static class NativeCodeGlobalInterface
    {
        public static bool DebugMode = Environment.GetEnvironmentVariable("GAME_DEBUG") == "1";
        public static bool IOSMode = false;

        public static string GetPackageName()
        {
            string package = Environment.GetEnvironmentVariable("GAME_PACKAGE_NAME");
            return string.IsNullOrEmpty(package) ? Application.identifier : package;
        }

        public static bool IsDebug()
        {
            return DebugMode;
        }

        public static bool IsIOS()
        {
            return IOSMode;
        }
    }
}
