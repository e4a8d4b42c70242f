// Stand-in for the WeChat bridge (sign-in and share): no WeChat here. Sign-in hands back an auth code for
// this device's player; a share records what it was handed.
using System;
using UnityEngine;

namespace com.bribevex.SDK
{
    public static class SDKInteractionManager
    {
        public static string LastShareType;
        public static string LastShareImage;

        /// <summary>
        /// WeChat authorized login: calls back with an auth code (same device, same player).
        /// </summary>
        public static void WeChatLogin(Action<string> onCode)
        {
            string code = PlayerPrefs.GetString("WeChatDeviceUser", "");
            if (string.IsNullOrEmpty(code))
            {
                code = "wx" + Guid.NewGuid().ToString("N").Substring(0, 16);
                PlayerPrefs.SetString("WeChatDeviceUser", code);
            }
            Debug.Log("WeChat login code " + code);
            onCode(code);
        }

        public static void Logout()
        {
            Debug.Log("WeChat logout");
        }

        /// <summary>
        /// Shares an image: type "0" to friends, "1" to Moments; image is a Base64 PNG.
        /// </summary>
        public static void share(string type, string title, string desc, string image)
        {
            LastShareType = type;
            LastShareImage = image;
            Debug.Log("WeChat share " + type + " image " + (image == null ? 0 : image.Length) + " chars");
        }
    }
}
