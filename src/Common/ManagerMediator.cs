/*
 * Gives the game one static access point to its shared services. Each property returns its backing
 * field through ??, constructing the service on the first read, so services are created in the
 * order code first touches them, and a constructor that reads another property here creates that
 * service as well. Nothing here resets or replaces a field once set, so each service lasts for the
 * rest of the process.
 */
using com.bribevex.SDK;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.Http;
using com.bribevex.SDK.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// Global service entry: each service is created with its parameterless constructor on first access and stays the same instance.
    /// </summary>
    public static class ManagerMediator
    {
        /// <summary>
        /// Each field stays null until its property is first read.
        /// </summary>
        private static SystemTimeManager _systemTimeManager;
        private static DataManager _dataManager;
        private static AudioManager _audioManager;
        private static ConfigManager _configManager;
        private static DailyRefreshTimeManager _dailyRefreshTimeManager;
        private static TaskQueueManager _taskQueueManager;
        private static HttpManager _httpManager;
        private static TextDict _textDict;
        private static ScreenDevice _screenDevice;
        private static UIDynamicEffectManager _uiDynamicEffectManager;
        private static GuidGenerator _guidGenerator;
        private static GameRecord _gameRecord;
        /// <summary>
        /// Field and property are named for scene-preloaded prefabs while the type is the general
        /// PrefabPoolManager; only this one pool is reachable here.
        /// </summary>
        private static PrefabPoolManager _scenePreloadedPrefabPoolManager;
        private static EffectManager _effectManager;
        private static DynamicSceneManager _dynamicSceneManager;

        public static SystemTimeManager SystemTimeManager
        {
            // Every property follows this shape: ?? returns the cached instance, otherwise the
            // assignment stores the new one and yields it as the result.
            get { return _systemTimeManager ?? (_systemTimeManager = new SystemTimeManager()); }
        }

        public static DataManager DataManager
        {
            get { return _dataManager ?? (_dataManager = new DataManager()); }
        }

        public static AudioManager AudioManager
        {
            get { return _audioManager ?? (_audioManager = new AudioManager()); }
        }

        public static ConfigManager ConfigManager
        {
            get { return _configManager ?? (_configManager = new ConfigManager()); }
        }

        public static DailyRefreshTimeManager DailyRefreshTimeManager
        {
            get { return _dailyRefreshTimeManager ?? (_dailyRefreshTimeManager = new DailyRefreshTimeManager()); }
        }

        public static TaskQueueManager TaskQueueManager
        {
            get { return _taskQueueManager ?? (_taskQueueManager = new TaskQueueManager()); }
        }

        public static HttpManager HttpManager
        {
            get { return _httpManager ?? (_httpManager = new HttpManager()); }
        }

        public static TextDict TextDict
        {
            // LanguageManager.ToContent reads text through here, so the first text lookup creates
            // the TextDict.
            get { return _textDict ?? (_textDict = new TextDict()); }
        }

        public static ScreenDevice ScreenDevice
        {
            // ScreenDevice keeps no state and reads Screen on each access, so one shared instance
            // serves all callers.
            get { return _screenDevice ?? (_screenDevice = new ScreenDevice()); }
        }

        public static UIDynamicEffectManager UIDynamicEffectManager
        {
            get { return _uiDynamicEffectManager ?? (_uiDynamicEffectManager = new UIDynamicEffectManager()); }
        }

        public static GuidGenerator GuidGenerator
        {
            get { return _guidGenerator ?? (_guidGenerator = new GuidGenerator()); }
        }

        public static GameRecord GameRecord
        {
            get { return _gameRecord ?? (_gameRecord = new GameRecord()); }
        }

        public static PrefabPoolManager ScenePreloadedPrefabPoolManager
        {
            get { return _scenePreloadedPrefabPoolManager ?? (_scenePreloadedPrefabPoolManager = new PrefabPoolManager()); }
        }

        public static EffectManager EffectManager
        {
            get { return _effectManager ?? (_effectManager = new EffectManager()); }
        }

        public static DynamicSceneManager DynamicSceneManager
        {
            get { return _dynamicSceneManager ?? (_dynamicSceneManager = new DynamicSceneManager()); }
        }
    }
}
