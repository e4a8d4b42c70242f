/*
 * Switches for loading resources from asset bundles in builds and in the editor, and for resource
 * logging.
 */
namespace com.bribevex.Common {
    [System.Serializable]
    public class ClientResourceConfig : JsonData {
        public bool IsLoadAssetBundle;
        public bool IsEditorLoadAssetBundle;
        public bool IsShowLog;
    }
}
