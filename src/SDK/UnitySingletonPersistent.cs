using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// MonoBehaviour singleton that persists across scenes: created on first access, not destroyed on scene change.
    /// </summary>
    public class UnitySingletonPersistent<T> : MonoBehaviour where T : Component
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (null == _instance)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    Object.DontDestroyOnLoad(go);
                    _instance = go.AddComponent<T>();
                }
                return _instance;
            }
        }
    }
}
