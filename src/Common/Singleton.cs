namespace com.bribevex.Common
{
    /// <summary>
    /// Singleton base: created with the parameterless constructor on first access to Instance, then always the same instance.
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
