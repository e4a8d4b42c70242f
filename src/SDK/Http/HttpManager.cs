using System;
using System.Collections;
using com.bribevex.Common;
using UnityEngine.Networking;

namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// 从 CDN（ConfigManager.AppInfoConfig.CDNServerBaseURL）下载文本文件。
    /// </summary>
    public class HttpManager
    {
        /// <summary>
        /// 成功时回调文件内容。失败只记录错误，不回调：调用方都直接解析内容。
        /// </summary>
        public void DownloadFile(string path, Action<string> callback)
        {
            ContextEntranceUtils.StaticStartCoroutine(Download(ConfigManager.AppInfoConfig.CDNServerBaseURL + path, callback));
        }

        private IEnumerator Download(string url, Action<string> callback)
        {
            UnityWebRequest request = UnityWebRequest.Get(url);
            yield return request.SendWebRequest();
            if (request.isNetworkError || request.isHttpError)
            {
                LogManager.LogError("download failed: " + url + " " + request.error);
                yield break;
            }
            if (callback != null)
            {
                callback(request.downloadHandler.text);
            }
        }
    }
}
