using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// PlayerPrefs 的薄封装（经 Singleton&lt;PlayerPrefsSystem&gt;.Instance 使用），每次写入后保存。
    /// </summary>
    public class PlayerPrefsSystem
    {
        public bool HasPref(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
            PlayerPrefs.Save();
        }

        public string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
            PlayerPrefs.Save();
        }
    }
}
