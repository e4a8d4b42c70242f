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
    /// 游戏入口（场景里唯一的启动物体）：读数据，创建界面根节点和各上下文根节点、
    /// MessageManager 和 RedPacketManager，启动红包/网络，最后打开登录界面。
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
            // 1. 数据：配置、表格、文字、存档
            LoadData();

            // 2. 界面根节点和界面上下文（绑定打开/关闭/提示/弹框），其它上下文的界面命令都靠它
            CreateRoot<UIRoot>("UIRoot");

            // 3. 各上下文根节点
            CreateRoot<LoginRoot>("LoginRoot");
            CreateRoot<PlayerRoot>("PlayerRoot");
            CreateRoot<SceneRoot>("SceneRoot");
            CreateRoot<PromoteRoot>("PromoteRoot");
            CreateRoot<IdiomRoot>("IdiomRoot");

            // 4. 消息和红包管理器（红包管理器是预制，序列化字段由预制提供）
            CreateRoot<MessageManager>("MessageManager");
            CreateRedPacketManager();

            // 5. 红包/网络泵：服务器回复只经 RedPacketManager.Update 到达，发请求之前必须已经启动
            // PromoteModel.InitParam 需要登录后的 playerInfo，由 LoginModel.GotoLogin 调用
            Singleton<IdiomModel>.Instance.RedPckageInit();

            // 6. SDK：广告平台初始化（主界面显示时也会调用，只初始化一次）
            AllSDKManager.InitSDK();

            // 7. 登录界面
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
            // 配置在第一次访问时读取，这里先读，配置有问题时启动就能看到
            IdiomConstantsConfig idiomConstantsConfig = ManagerMediator.ConfigManager.IdiomConstantsConfig;
            AppInfoConfig appInfoConfig = ConfigManager.AppInfoConfig;
            // 表格和文字在第一次使用时读取
            ManagerMediator.GameRecord.Load();
        }

        /// <summary>
        /// 红包管理器的预制没有美术资源：占位预制按序列化字段各给一个子物体（都挂在根上），
        /// 这里按预制的面板把它们归到各自面板下，隐藏的面板里的按钮才不会显示出来。
        /// </summary>
        private static void CreateRedPacketManager()
        {
            GameObject redPacketManager = Object.Instantiate(Resources.Load<GameObject>("RedPacketManager"));
            redPacketManager.name = "RedPacketManager";
            Transform root = redPacketManager.transform;
            // 提现提示 cashTips 下有一个面板（Awake 取 cashTips 的第 0 个子物体）
            root.Find("cashTips/Panel");
            RedPacketManager component = redPacketManager.AddComponent<RedPacketManager>();
            // 满额提示的三段文字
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
