/*
 * Install-complete report. The constructor copies the device fields from PromoteModel's SDK data,
 * plus the package name and player id, into public strings that JsonUtility serializes. The
 * inherited SendMessage posts them to ShareCheckURL rather than to the red packet url. Unlike the
 * other requests, it carries no timestamp or sign.
 */
using com.bribevex.Common;
using com.bribevex.nativecode;

namespace com.bribevex.Context.Game.Promote
{
    public class CGInstallComplete : CGUserRelateInstallBase
    {
        public string width;
        public string height;
        public string model;
        public string platform;
        public string systemid;
        public string version;
        public string language;
        public string appid;
        public string userid;
        public CGInstallComplete()
        {
            path = "installComplete";
            var sdk = Singleton<PromoteModel>.Instance.PromoteSdkData;
            width = sdk.width;
            height = sdk.height;
            model = sdk.model;
            platform = sdk.platform;
            systemid = sdk.systemid;
            version = sdk.version;
            language = sdk.language;
            appid = NativeCodeGlobalInterface.GetPackageName();
            userid = Singleton<PromoteModel>.Instance.GetPlayerID();
        }
    }
}
