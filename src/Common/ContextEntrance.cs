using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.Game.Player;
using com.bribevex.Context.Game.Promote;
using com.bribevex.Context.Game.Scene;
using com.bribevex.Context.UI;
using System.Reflection;
using com.bribevex.SDK.RedPacket;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// Game entry (the only startup object in the scene): reads data, creates the UI root and each context root,
    /// MessageManager and RedPacketManager, starts the red packet/network pump, then opens the login screen.
    /// </summary>
    public class ContextEntrance : MonoBehaviour
    {
        public static ContextEntrance Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            // 1. Data: config, tables, text, save data
            LoadData();

            // 2. UI root and UI context (binds open/close/prompt/dialog); the UI commands of other contexts rely on it
            CreateRoot<UIRoot>("UIRoot");

            // 3. Context roots
            CreateRoot<LoginRoot>("LoginRoot");
            CreateRoot<PlayerRoot>("PlayerRoot");
            CreateRoot<SceneRoot>("SceneRoot");
            CreateRoot<PromoteRoot>("PromoteRoot");
            CreateRoot<IdiomRoot>("IdiomRoot");

            // 4. Message and red packet managers (the red packet manager is a prefab that supplies its serialized fields)
            CreateRoot<MessageManager>("MessageManager");
            CreateRedPacketManager();

            // 5. Red packet/network pump: server replies only arrive through RedPacketManager.Update, so it must run before any request
            // PromoteModel.InitParam needs the playerInfo from login, so LoginModel.GotoLogin calls it
            Singleton<IdiomModel>.Instance.RedPackageInit();

            // 6. SDK: ad platform init (also called when the main screen shows; it runs only once)
            AllSDKManager.InitSDK();

            // 7. Login screen
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.Login });
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        private static void LoadData()
        {
            // Config is read on first access; reading it here shows config problems at startup
            IdiomConstantsConfig idiomConstantsConfig = ManagerMediator.ConfigManager.IdiomConstantsConfig;
            AppInfoConfig appInfoConfig = ConfigManager.AppInfoConfig;
            // Tables and text are read on first use
            ManagerMediator.GameRecord.Load();
        }

        /// <summary>
        /// The red packet manager prefab has no art: the placeholder prefab gives one child per serialized field (all on the root),
        /// so this moves them under their panels as in the prefab, keeping buttons in hidden panels hidden.
        /// </summary>
        private static void CreateRedPacketManager()
        {
            GameObject redPacketManager = Object.Instantiate(Resources.Load<GameObject>("RedPacketManager"));
            redPacketManager.name = "RedPacketManager";
            Transform root = redPacketManager.transform;
            // The cash-out tip cashTips has one panel under it (Awake takes cashTips' child 0)
            root.Find("cashTips/Panel");
            RedPacketManager component = redPacketManager.AddComponent<RedPacketManager>();
            // The three text lines of the full-amount tip
            Text[] cashMaxNumTexts = new Text[3];
            for (int i = 0; i < cashMaxNumTexts.Length; i++)
            {
                cashMaxNumTexts[i] = root.Find("cashTips/Panel/cashMaxNumText" + i).GetComponent<Text>();
            }
            typeof(RedPacketManager).GetField("cashMaxNumTexts", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, cashMaxNumTexts);
            string[][] panels = new string[][]
            {
                new string[] { "getAD", "getAdButton" },
                new string[] { "getCash", "getCashButton", "cashNum" },
                new string[] { "waitOpen", "waitOpenClickButton", "waitOpenCloseButton", "getRedPacketTip1", "getRedPacketTip2", "waitOpenDesc" },
                new string[] { "haveOpen", "haveOpenCloseButton", "getCashRecordButton", "haveOpenGetCashButton", "currRedNum", "allRedNum", "cashRecordBtn" },
                new string[] { "cashTips/Panel", "closeCashTipsButton" },
                new string[] { "fillInfo", "subFillInfoButton", "closeFillInfoButton", "nameInput", "acountInput", "phoneInput" },
                new string[] { "SubInfo", "closeSubInfoButton", "acountText", "idText" },
                new string[] { "cashRecord", "closeCashRecordButton", "recordID", "recordDate", "recordCashNum", "CashRecordShenHeZhong" },
                new string[] { "RedEnvelope", "adBgImage", "mask", "getAD", "getCash", "waitOpen", "haveOpen", "haveOne", "cashTips", "fillInfo", "SubInfo", "cashRecord" },
            };
            foreach (string[] panel in panels)
            {
                Transform parent = root.Find(panel[0]);
                for (int i = 1; i < panel.Length; i++)
                {
                    root.Find(panel[i]).SetParent(parent, false);
                }
            }
        }

        private static T CreateRoot<T>(string name) where T : Component
        {
            return new GameObject(name).AddComponent<T>();
        }
    }
}
