namespace com.bribevex.Common
{
    /// <summary>
    /// 单例基类：第一次访问 Instance 时用无参构造创建，之后一直是同一个实例。
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                }
                return _instance;
            }
        }
    }
}
