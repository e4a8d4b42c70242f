using System;
using System.Collections;
using com.bribevex.Common;
using UnityEngine.Networking;

namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// Downloads text files from the CDN (ConfigManager.AppInfoConfig.CDNServerBaseURL).
    /// </summary>
    public class HttpManager
    {
        /// <summary>
        /// Calls back with the file content on success. A failure is only logged, with no callback: callers all parse the content directly.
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
