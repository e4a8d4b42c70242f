using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 常驻场景的 MonoBehaviour 单例: 第一次取用时创建, 切换场景不销毁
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
