/*
 * Loads two JSON configs from Resources with JsonUtility on first access and caches them. The
 * constants config is cached per ConfigManager instance, and the app info config once in a static
 * field. Before the app info config's Init runs, an environment override can swap the default
 * server prefix in its six address fields. A missing asset logs an error and yields a
 * default-constructed object rather than null.
 */
using System;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Config, read from Resources/Config/ on first use: IdiomConstantsConfig.json and AppInfoConfig.json.
    /// AppInfoConfig addresses point to http://127.0.0.1:8200/; when GAME_SERVER_URL is set, it replaces that prefix.
    /// </summary>
    public class ConfigManager
    {
        private const string ConfigPath = "Config/";
        private const string DefaultServerURL = "http://127.0.0.1:8200/";
        private const string ServerURLEnvironmentVariable = "GAME_SERVER_URL";

        private static AppInfoConfig _appInfoConfig;
        /// <summary>
        /// This is an instance field, unlike _appInfoConfig, so each ConfigManager instance loads
        /// and keeps its own copy.
        /// </summary>
        private IdiomConstantsConfig _idiomConstantsConfig;

        public IdiomConstantsConfig IdiomConstantsConfig
        {
            get
            {
                if (_idiomConstantsConfig == null)
                {
                    _idiomConstantsConfig = Load<IdiomConstantsConfig>("IdiomConstantsConfig");
                }
                return _idiomConstantsConfig;
            }
        }

        public static AppInfoConfig AppInfoConfig
        {
            get
            {
                if (_appInfoConfig == null)
                {
                    AppInfoConfig appInfoConfig = Load<AppInfoConfig>("AppInfoConfig");
                    string serverURL = Environment.GetEnvironmentVariable(ServerURLEnvironmentVariable);
                    if (!string.IsNullOrEmpty(serverURL))
                    {
                        // Makes the override end in exactly one slash, whether it had none or
                        // several, so joining it with the rest of a path adds no double or missing
                        // slash.
                        serverURL = serverURL.TrimEnd('/') + "/";
                        appInfoConfig.CDNServerBaseURL = ReplaceServerURL(appInfoConfig.CDNServerBaseURL, serverURL);
                        appInfoConfig.DownloadServerBaseURL = ReplaceServerURL(appInfoConfig.DownloadServerBaseURL, serverURL);
                        appInfoConfig.DownloadServerTrueURL = ReplaceServerURL(appInfoConfig.DownloadServerTrueURL, serverURL);
                        appInfoConfig.ServerBaseURL = ReplaceServerURL(appInfoConfig.ServerBaseURL, serverURL);
                        appInfoConfig.ShareURL = ReplaceServerURL(appInfoConfig.ShareURL, serverURL);
                        appInfoConfig.ShareCheckURL = ReplaceServerURL(appInfoConfig.ShareCheckURL, serverURL);
                    }
                    // Assigned first, so reading ConfigManager.AppInfoConfig again in Init does not reload it.
                    _appInfoConfig = appInfoConfig;
                    appInfoConfig.Init();
                }
                return _appInfoConfig;
            }
        }

        private static string ReplaceServerURL(string url, string serverURL)
        {
            // Null addresses, and addresses that do not start with the default prefix, are
            // returned unchanged, so only default-server addresses are redirected.
            if (url == null || !url.StartsWith(DefaultServerURL))
            {
                return url;
            }
            // Keeps the part after the prefix. For example, the default prefix followed by
            // "res/a.json" becomes the override followed by "res/a.json".
            return serverURL + url.Substring(DefaultServerURL.Length);
        }

        private static T Load<T>(string name) where T : new()
        {
            TextAsset textAsset = Resources.Load<TextAsset>(ConfigPath + name);
            if (textAsset == null)
            {
                LogManager.LogError("config not found: " + ConfigPath + name);
                return new T();
            }
            // JsonUtility sets fields whose names match the JSON keys; fields absent from the text
            // keep their default values.
            return JsonUtility.FromJson<T>(textAsset.text);
        }
    }
}
