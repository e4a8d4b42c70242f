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
        /// 微信授权登录: 回调授权码 (同一设备同一玩家)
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
        /// 分享图片: type "0" 好友, "1" 朋友圈; image 为 Base64 PNG
        /// </summary>
        public static void share(string type, string title, string desc, string image)
        {
            LastShareType = type;
            LastShareImage = image;
            Debug.Log("WeChat share " + type + " image " + (image == null ? 0 : image.Length) + " chars");
        }
    }
}
