/*
 * Drives a cash red-packet feature for a Unity game. It sends signed JSON requests through
 * NetworkManager, takes one buffered server reply per frame in Update, and turns each reply into
 * state changes and panel animations. Init must run first; until then CheckRedPacket, Update and
 * RefreshState do nothing. A redPackInfo reply sets the balance, the player id and IsInitSuccess.
 * A redPackRand reply decides whether a packet waits to be opened, redPackGain credits it, and
 * redPackDraw and redPackDrawRecord cover withdrawal and its record. Amounts travel as integer
 * cents, are shown as yuan floats, and are cached in PlayerPrefs under the player id.
 */
namespace com.bribevex.SDK.RedPacket
{
	using com.bribevex.ChannelSDK;
	using com.bribevex.Common;
	using com.bribevex.Context.Game.Idiom;
	using com.bribevex.Context.UI;
	using com.bribevex.nativecode;
	using com.bribevex.SDK.Http;
	using DG.Tweening;
	using System;
	using System.Collections.Generic;
	using System.Security.Cryptography;
	using System.Text;
	using UnityEngine;
	using UnityEngine.UI;
	public class RedPacketManager : MonoBehaviour
	{
		/// <summary>
		/// Set by the first Awake. A later instance returns early from Awake and leaves it
		/// unchanged.
		/// </summary>
		public static RedPacketManager Instance;

		/// <summary>
		/// Becomes true on the first redPackInfo reply. The network error handler uses it to choose
		/// between login retries and a plain failure prompt.
		/// </summary>
		public static bool IsInitSuccess;

		/// <summary>
		/// Sent and signed as redPackStrategy in CGRedPackRand. GetFakerPackName fills it lazily
		/// from Application.identifier while it is null or empty.
		/// </summary>
		private string fakerPackName;

		public void IsOpenLog (bool state)
		{
			isOpenLog = state;
		}

		public string GetFakerPackName ()
		{
			if (string.IsNullOrEmpty (fakerPackName)) {
				fakerPackName = Application.identifier;
			}
			return fakerPackName;
		}

		public void SetFakerPackName (string name)
		{
			fakerPackName = name;
		}

		// 广告红包
		[SerializeField]
		public GameObject getAD;

		[SerializeField]
		private Button getAdButton;

		// 提现红包
		[SerializeField]
		private GameObject getCash;

		[SerializeField]
		private Button getCashButton;

		// 遮罩
		[SerializeField]
		private GameObject mask;

		// 等待获取红包面板
		[SerializeField]
		private GameObject waitOpen;

		[SerializeField]
		private Button waitOpenClickButton;

		[SerializeField]
		private Button waitOpenCloseButton;

		[SerializeField]
		private Text getRedPacketTip1;

		[SerializeField]
		private Text getRedPacketTip2;

		// 领取红包成功面板
		[SerializeField]
		private GameObject haveOpen;

		[SerializeField]
		private Button haveOpenCloseButton;

		[SerializeField]
		private Button getCashRecordButton;

		[SerializeField]
		private GameObject CashRecordShenHeZhong;

		[SerializeField]
		private Button haveOpenGetCashButton;

		// 找零红包提示
		[SerializeField]
		private GameObject haveOne;

		// 提现提示
		[SerializeField]
		private GameObject cashTips;

		[SerializeField]
		private Text currRedNum;

		[SerializeField]
		public Text cashNum;

		[SerializeField]
		private Text waitOpenDesc;

		[SerializeField]
		private Text allRedNum;

		[SerializeField]
		private GameObject cashRecordBtn;

		[SerializeField]
		private GameObject RedEnvelope;

		/// <summary>
		/// Withdrawal threshold in yuan. OpenCashTips compares the balance with it, and
		/// OpenCashRecord shows it as the amount.
		/// </summary>
		private int canGetCashLimit = 30;

		/// <summary>
		/// Holds one handler per message type. Update calls it only for redPackDraw, and only after
		/// updating the balance.
		/// </summary>
		private Dictionary<string, Action<GCBase>> msgHandleDic = new Dictionary<string, Action<GCBase>> ();

		// 信息填写面板
		[SerializeField]
		private GameObject fillInfo;

		[SerializeField]
		private Button subFillInfoButton;

		[SerializeField]
		private Button closeFillInfoButton;

		[SerializeField]
		private InputField nameInput;

		[SerializeField]
		private InputField acountInput;

		[SerializeField]
		private InputField phoneInput;

		// 提交成功面板
		[SerializeField]
		private GameObject SubInfo;

		[SerializeField]
		private Button closeSubInfoButton;

		[SerializeField]
		private Text acountText;

		[SerializeField]
		private Text idText;

		// 提现记录面板
		[SerializeField]
		private GameObject cashRecord;

		[SerializeField]
		private Button closeCashRecordButton;

		[SerializeField]
		private Text[] cashMaxNumTexts;

		[SerializeField]
		private Text recordID;

		[SerializeField]
		private Text recordDate;

		[SerializeField]
		private Text recordCashNum;

		// 提现限制
		[SerializeField]
		private Button closeCashTipsButton;

		[SerializeField]
		private GameObject adBgImage;

		private GameObject getADIcon;

		/// <summary>
		/// haveOneAnim is rebuilt on every play. getADAnim is built once in Awake and afterwards
		/// only paused or played.
		/// </summary>
		private Sequence haveOneAnim;
		private Sequence getADAnim;

		private Transform cashTipsObj;

		/// <summary>
		/// Shake angle in degrees, and duration in seconds of each shake step, for getADAnim.
		/// </summary>
		private const float animEuler = 30;
		private const float animTime = 0.05f;

		private DateTime LastCashADTime;

		/// <summary>
		/// Seconds between re-showings of the waiting packet in CheckRedPacket while a packet is
		/// held.
		/// </summary>
		private float waitOpenTriggerInterval = 30;

		private bool isInit = false;

		public string url;
		public bool isOpenLog = false;

		/// <summary>
		/// Server id from redPackInfo. It is also saved under the PlayerId preference, which
		/// prefixes the cached balance key.
		/// </summary>
		public static string playerId = "";

		// 上次请求红包时间
		private DateTime lastRequestRedTime;
		// 上次收到红包时间
		private DateTime lastReceiveRedTime;

		private DeviceInfo deviceInfo;

        /// <summary>
        /// currRedPacketInterval is the minimum gap in seconds between redPackRand requests.
        /// Replies switch it to the success or failed value, with defaults of 50 after a packet is
        /// found and 30 after none.
        /// </summary>
        private float currRedPacketInterval = 0;
        private float successRedPacketInterval = 0;
        private float failedRedPacketInterval = 0;
        private CashRecord lastCashRecord = null;
        // 玩家金币
        public float playerMoney = 0f;
        private int _reconnectTimes = 0;
		// 是否拥有红包
		public bool isHaveRedCash = false;

		// 是否拥有提现记录
		public bool isHaveDrawRecord = false;

		// 是否是提现界面
		private bool isDrawCashView = false;

		/// <summary>
		/// Optional. It is notified on the redPackInfo reply, and when the open button is pressed
		/// with no gain request pending.
		/// </summary>
		private RedPacketListener redPacketListener;

		/// <summary>
		/// Blocks repeat taps on the open button until a redPackGain reply clears it or the 15000
		/// lapse in WaitOpenHandler resets it.
		/// </summary>
		public bool IsClickOpen = false;

		private DateTime currRedTriggerTimer;

		/// <summary>
		/// One-shot callback that runs when a red-packet panel closes and is then cleared.
		/// </summary>
		public Action CloseRedEnvelopeAction = null;

		private bool isHaveOneAnimHavePlay = false;

		/// <summary>
		/// True while a withdrawal submission awaits its reply. ReceiveSubResult clears it, and so
		/// does the network error handler.
		/// </summary>
		private bool isHaveSub = false;

        /// <summary>
        /// Runs only once; a second call returns at the isInit check and keeps the first listener
        /// and intervals. It stores the intervals later applied by redPackRand replies, starts
        /// NetworkManager, installs the error handler and routes redPackDraw replies to
        /// ReceiveSubResult. It also reads the base URL that every request is sent to.
        /// </summary>
        public void Init (RedPacketListener listener = null,float _successRedPacketInterval = 50 ,float _failedRedPacketInterval = 30)
		{
			LogManager.LogWarning ("init red isInit", isInit);
			if (isInit) {
				return;
			}
			LogManager.Log(" _successRedPacketInterval  time->" + _successRedPacketInterval);
			successRedPacketInterval = _successRedPacketInterval;
            failedRedPacketInterval = _failedRedPacketInterval;
            redPacketListener = listener;
			print (UnityMainThreadDispatcher.Instance.name);
			NetworkManager.Init ();
			isInit = true;
			// Each network error hides the wait screen and the raycast blocker and frees a pending
			// withdrawal. Before any redPackInfo reply, the first failure quietly resends the
			// login with the stored code. From the second failure on, a message box resends it on
			// confirm. After initialization has succeeded, only a failure prompt appears.
			NetworkManager.errorHandlerAction += () => {
                UIModel.Instance.IsShowWaitServerResponse = false;//关闭等待界面
                UIModel.Instance.UIBlockRaycastShow = false;//关闭遮罩界面
				if (isHaveSub) {
					isHaveSub = false;
				}
				if (!IsInitSuccess) {
					//如果没有收到过服务器消息并且重连次数超过2次，就直接提示连接失败
					_reconnectTimes++;
					//连续2次重连不上就弹出 网络不稳定 or 网络中断 提示玩家
					if (_reconnectTimes >= 2) {						
						UISignalManager.Instance.OpenUISignal.Dispatch (new OpenUICommand.CommandParam () {
							UIName = UIDefine.Name.MessageBox1,
							ShowParams = new OpenMessageBoxCommand.CommandParam[] {
								new OpenMessageBoxCommand.CommandParam(){
									ConfirmAction = ()=>{
										MessageManager.Instance.SendWeChatLogin(MessageManager.Instance.code);
									}
								}
							}
						});
					} else {
						MessageManager.Instance.SendWeChatLogin(MessageManager.Instance.code);
					}
				} else {
					UISignalManager.Instance.ShowPromptSignal.Dispatch ("网络连接失败!");
				}
			};
			AddListener ("redPackDraw", ReceiveSubResult);

			url = ConfigManager.AppInfoConfig.ServerBaseURL;
		}

		/// <summary>
		/// Meant to be polled. With a packet held, it reopens the waiting panel at most once per
		/// waitOpenTriggerInterval. Otherwise it sends redPackRand at most once per
		/// currRedPacketInterval. Both timers start at DateTime's default and the interval starts
		/// at 0, so the first call always sends a request. Example: with a 30 second interval, a
		/// call 20 seconds after the last request returns early.
		/// </summary>
		public void CheckRedPacket ()
		{
			if (!isInit) {
				return;
			}
			if (isOpenLog) {
				Debug.Log ("CheckRedEnvelope");
			}

			if (isHaveRedCash) {
				Debug.Log ("isHaveRedCash");
				if ((DateTime.Now - currRedTriggerTimer).TotalSeconds > waitOpenTriggerInterval) {
					GetADHandler ();
					currRedTriggerTimer = DateTime.Now;
				}
			} else {
				Debug.Log ("is not HaveRedCash");
				if ((DateTime.Now - LastCashADTime).TotalSeconds < currRedPacketInterval) {
					return;
				}
				currRedTriggerTimer = DateTime.Now;
				LastCashADTime = DateTime.Now;
				RequestAD ();
			}
		}

		/// <summary>
		/// Asks the server to credit the held packet. The reply arrives later as redPackGain in
		/// Update.
		/// </summary>
		public void OpenRedPacket ()
		{
			(new CGRedPackGain ()).SendMessage ();
			// Compared with lastReceiveRedTime in WaitOpenHandler. While this time is the later
			// one, a gain request has no reply yet.
			lastRequestRedTime = DateTime.Now;
		}

		public void Show ()
		{
			RedEnvelope.SetActive (true);
		}

		public void Hide ()
		{
			RedEnvelope.SetActive (false);
		}


		public void SetWaitOpenTriggerInterval (float _waitOpenTriggerInterval)
		{
			waitOpenTriggerInterval = _waitOpenTriggerInterval;
		}

		/// <summary>
		/// Needs at least three texts bound; with fewer it logs and keeps only the new limit. For
		/// 30, the labels read a 30 yuan threshold, a 30 yuan withdrawal amount and a 30.00 yuan
		/// requirement.
		/// </summary>
		public void SetMaxCashLimit (int num)
		{
			canGetCashLimit = num;
			if (cashMaxNumTexts.Length < 3) {
				Debug.LogError ("Prefab未绑定");
				return;
			}
			cashMaxNumTexts [0].text = string.Format ("满{0}元可以提现", num);
			cashMaxNumTexts [1].text = string.Format ("提现金额：{0}元", num);
			cashMaxNumTexts [2].text = string.Format ("红包金额达到{0}.00元方可提现", num);
		}

		public void SetGetRedPacketTips (string desc)
		{
			if (getRedPacketTip1 == null) {
				Debug.LogError ("Prefab未绑定");
				return;
			}
			getRedPacketTip1.text = desc;
			getRedPacketTip2.text = desc;
		}

		/// <summary>
		/// Reads the cached balance under the saved PlayerId preference plus "PlayerMoney", falling
		/// back to the static playerId when no id is saved. Returns 0 when no balance is cached.
		/// </summary>
		public float GetPlayerMoney ()
		{
			return PlayerPrefs.GetFloat (PlayerPrefs.GetString ("PlayerId", playerId.ToString ()) + "PlayerMoney", 0);
		}

        /// <summary>
        /// Converts yuan to integer cents with Convert.ToInt32, which rounds halves to even. For
        /// example, 12.5 becomes 1250.
        /// </summary>
        public void SendRedPackReport (bool _gainOperate, float _totalMoney, float _gainMoney)
		{
            CGRedPackReport msg = new CGRedPackReport(_gainOperate, Convert.ToInt32(_totalMoney*100), Convert.ToInt32(_gainMoney*100));
			msg.SendMessage ();
		}
		
		/// <summary>
		/// Reports only while the IsReport preference stays 0. When the stored baseline is below
		/// 0.1, the current balance becomes the baseline. For example, a balance of 12.3 is stored
		/// and reported as 1230 cents, with gainOperate false and a gain of 0.
		/// </summary>
		public void RedPackReport()
		{
            int isReport = PlayerPrefs.GetInt("IsReport", 0);
            if (isReport != 0)
            {
                return;
            }
            float totalMoney = GetPlayerMoney();
            float oldTotalMoney = PlayerPrefs.GetFloat("OldPlayerMoney", 0);
            if (Math.Abs(oldTotalMoney) < 0.1f)
            {
                PlayerPrefs.SetFloat("OldPlayerMoney", totalMoney);
                oldTotalMoney = totalMoney;
            }
            else
            {
                oldTotalMoney = PlayerPrefs.GetFloat("OldPlayerMoney", 0);
            }
            SendRedPackReport(false, oldTotalMoney, 0);
		}

		/// <summary>
		/// A negative argument reloads the cached balance into the label and playerMoney and
		/// signals 0. Any other value is shown, kept in playerMoney and cached under the PlayerId
		/// preference. Awake passes -1 to restore the last balance.
		/// </summary>
		public void SetPlayerMoney (float _num)
		{
            string playerId = PlayerPrefs.GetString("PlayerId", "");
            if (_num < 0)
            {
                cashNum.text = PlayerPrefs.GetFloat(playerId + "PlayerMoney", 0) + "元";
                playerMoney = PlayerPrefs.GetFloat(playerId + "PlayerMoney", 0);
                IdiomSignalManager.Instance.ViewSignalManager.IdiomMainRedPacketMoneySignal.Dispatch(0);
                return;
            }
            cashNum.text = _num + "元";
			playerMoney = _num;
            PlayerPrefs.SetFloat(playerId + "PlayerMoney", _num);
            IdiomSignalManager.Instance.ViewSignalManager.IdiomMainRedPacketMoneySignal.Dispatch(_num);
        }

		/// <summary>
		/// Wires every button, hides all panels and builds the shaking-icon tween. It exits before
		/// any of this when an instance already exists, so only the first component gets set up.
		/// </summary>
		private void Awake ()
		{
			if (Instance != null) {
				return;
			}

			waitOpenClickButton.onClick.AddListener (WaitOpenHandler);
			waitOpenCloseButton.onClick.AddListener (CloseRedEnvelope);
			haveOpenCloseButton.onClick.AddListener (CloseRedEnvelope);

			getCashRecordButton.onClick.AddListener (OpenCashRecord);
			subFillInfoButton.onClick.AddListener (OnSubInfoHandle);
			closeFillInfoButton.onClick.AddListener (CloseInfo);
			closeSubInfoButton.onClick.AddListener (CloseInfo);
			closeCashRecordButton.onClick.AddListener (CloseCashRecord);
			closeCashTipsButton.onClick.AddListener (CloseCashTips);
			haveOpenGetCashButton.onClick.AddListener (OpenCashView);

			Instance = this;
			deviceInfo = DeviceInfo.Instance;
			fillInfo.SetActive (false);
			SubInfo.SetActive (false);
			getADIcon = getAD.transform.Find ("Icon").gameObject;
			cashTips.SetActive (false);
			cashTipsObj = cashTips.transform.GetChild (0);
			haveOne.SetActive (false);
			mask.SetActive (false);
			waitOpen.SetActive (false);
			GameObjectHelper.SetActiveSilent(waitOpenCloseButton.gameObject, false);
			haveOpen.SetActive (false);
			getAD.SetActive (false);
			getCash.SetActive (false);
			cashRecord.SetActive (false);
			getCashRecordButton.gameObject.SetActive (false);

			// One loop swings three times to -30 and back to +15 degrees at 0.05 s per step,
			// settles at -11 and pauses for 1 s, about 1.35 s in all, and repeats until paused. It
			// starts paused, and RefreshState plays it while a packet is held.
			getADAnim = DOTween.Sequence ();
			getADAnim.Append (getADIcon.transform.DORotate (new Vector3 (0, 0, -animEuler), animTime));
			getADAnim.Append (getADIcon.transform.DORotate (new Vector3 (0, 0, animEuler / 2), animTime));
			getADAnim.Append (getADIcon.transform.DORotate (new Vector3 (0, 0, -animEuler), animTime));
			getADAnim.Append (getADIcon.transform.DORotate (new Vector3 (0, 0, animEuler / 2), animTime));
			getADAnim.Append (getADIcon.transform.DORotate (new Vector3 (0, 0, -animEuler), animTime));
			getADAnim.Append (getADIcon.transform.DORotate (new Vector3 (0, 0, animEuler / 2), animTime));
			getADAnim.Append (getADIcon.transform.DORotate (new Vector3 (0, 0, -11), animTime));
			getADAnim.AppendInterval (1);
			getADAnim.SetLoops (-1, LoopType.Restart);
			getADAnim.Pause ();
            // Hides the ad background for one particular package identifier.
            if (NativeCodeGlobalInterface.GetPackageName () == "cn.word.idiom.tk") {
				adBgImage.active = false;
			}

            SetPlayerMoney(-1);
            Hide ();
		}

		public void SendGetRedPackInfoMsg ()
		{
			CGRedPackInfo msg = new CGRedPackInfo ();
			msg.SendMessage ();
		}

		/// <summary>
		/// Handles at most one buffered reply per frame, so a burst of replies is spread over
		/// several frames. Each payload is UTF-8 JSON, parsed with JsonUtility into the GC type
		/// named by msg.Type. Types not listed here go to MessageManager.
		/// </summary>
		private void Update ()
		{
			if (!isInit) {
				return;
			}
			if (!NetworkManager.HasBufferedMessage ()) {
				return;
			}

			Message msg = NetworkManager.GetBufferedMessage ();
			string strmsg = Encoding.UTF8.GetString (msg.Payload);

			if (isOpenLog) {
				LogManager.LogError ("收到服务器消息->" + msg.Type + strmsg);
			}

			if (msg.Type == "redPackInfo") {
				GCRedPackInfo _redPackinfo = JsonUtility.FromJson<GCRedPackInfo> (strmsg);
                IsInitSuccess = true;
                isHaveRedCash = _redPackinfo.redPackExist;
                // Amounts arrive in cents, so a redPackTotal of 1250 shows as 12.5 yuan. The
                // redPackRand cooldown starts at the failure interval.
                currRedPacketInterval = failedRedPacketInterval;
                SetPlayerMoney (_redPackinfo.redPackTotal / 100f);
                playerId = _redPackinfo.id;
                if (isOpenLog) {
                    Debug.Log ("用户ID:" + playerId);
                }
                // Later balance reads and writes use this saved id as their key prefix.
                PlayerPrefs.SetString ("PlayerId", playerId.ToString ());
                RequestCashRecord ();
                RefreshState ();
				if (redPacketListener != null) {
					redPacketListener.onInitSuccess ();
				}
			} else if (msg.Type == "redPackRand") {
				// A found packet switches the cooldown to the success interval and shows the
				// waiting state through the non-click path.
				GCRedPackRand _redPackRand = JsonUtility.FromJson<GCRedPackRand> (strmsg);
				isHaveRedCash = _redPackRand.redPackExist;
				if (_redPackRand.redPackExist) {
					currRedPacketInterval = successRedPacketInterval;
					ShowWaitOpen ();
				} else {
					currRedPacketInterval = failedRedPacketInterval;
				}
			} else if (msg.Type == "redPackGain") {
				GCRedPackGain _redPackGain = JsonUtility.FromJson<GCRedPackGain> (strmsg);
				isHaveRedCash = _redPackGain.redPackExist;
				lastReceiveRedTime = DateTime.Now;
				IsClickOpen = false;
                // When IsTurnGetRed is set, the amount and total go to the lottery signal in yuan.
                // The rest of this branch, including the balance update, is then skipped.
                if (IdiomModel.Instance.IsTurnGetRed)
                {
                    UIModel.Instance.IsShowWaitServerResponse = false;
                    IdiomSignalManager.Instance.ViewSignalManager.TurnStartLotterySignal.Dispatch(_redPackGain.amount / 100f, _redPackGain.redPackTotal / 100f);
                    return;
                }
                // Otherwise the balance is updated, the waiting panel shrinks away, and the
                // GetHongBao UI opens with the gained amount in yuan.
                SetPlayerMoney (_redPackGain.redPackTotal / 100f);
                isHaveOneAnimHavePlay = false;
				mask.SetActive (false);
				getADAnim.Pause ();
				ObjShowAnim (waitOpen.transform, false).OnComplete (() => {
					waitOpen.SetActive (false);
					GameObjectHelper.SetActiveSilent(waitOpenCloseButton.gameObject, false);
				});
				RefreshState ();

				UISignalManager.Instance.OpenUISignal.Dispatch (new OpenUICommand.CommandParam () {
					UIName = UIDefine.Name.GetHongBao,
					ShowParams = new object[] {
						_redPackGain.amount / 100f
					}
				});
			} else if (msg.Type == "redPackDraw") {
				GCRedPackDraw _redPackDraw = JsonUtility.FromJson<GCRedPackDraw> (strmsg);
				// The balance is updated before the registered handler runs, so ReceiveSubResult
				// reads the new playerMoney.
				SetPlayerMoney (_redPackDraw.redPackTotal / 100f);
				if (msgHandleDic.ContainsKey (msg.Type)) {
					msgHandleDic [msg.Type] (_redPackDraw);
				}
			} else if (msg.Type == "redPackDrawRecord") {
				GCRedPackDrawRecord _redPackRecord = JsonUtility.FromJson<GCRedPackDrawRecord> (strmsg);
				isHaveDrawRecord = _redPackRecord.recordExist;
				if (_redPackRecord.recordExist) {
					if (lastCashRecord == null) {
						lastCashRecord = new CashRecord ();
					}
					// Treats createTime as milliseconds since 1970-01-01 and shows the result
					// eight hours ahead of UTC, whatever the device time zone.
					lastCashRecord.cashDate = new DateTime (1970, 1, 1, 8, 0, 0).AddMilliseconds (_redPackRecord.createTime).ToString ();
					lastCashRecord.cashNum = _redPackRecord.amount;
					lastCashRecord.cashID = _redPackRecord.orderId;
					lastCashRecord.isShenHe = _redPackRecord.completed;
					RefreshState ();
					// isDrawCashView comes from the latest RequestCashRecord call, so only a
					// request made from the cash view opens a panel here.
					if (isDrawCashView) {
						OpenCashRecord ();
					}
				} else if (isDrawCashView) {
					UISignalManager.Instance.OpenUISignal.Dispatch (new OpenUICommand.CommandParam () {
						UIName = UIDefine.Name.RedPacketTiXianJiLu
					});
				}
			} else {
				MessageManager.Instance.DispatchMessage (msg);
			}
		}

        /// <summary>
        /// The flag is read when the redPackDrawRecord reply arrives. A later call made before that
        /// reply overwrites it.
        /// </summary>
        public void RequestCashRecord(bool isCashView = false)
        {
            isDrawCashView = isCashView;
            CGRedPackDrawRecord msg = new CGRedPackDrawRecord();
            msg.SendMessage();
        }

        /// <summary>
        /// Replaces any handler already registered for the path, keeping one handler per type.
        /// </summary>
        private void AddListener (string msgPath, Action<GCBase> action)
		{
			if (!msgHandleDic.ContainsKey (msgPath)) {
				msgHandleDic.Add (msgPath, action);
			} else {
				msgHandleDic [msgPath] = action;
			}

		}

		private void RemoveListener (string msgPath)
		{
			if (msgHandleDic.ContainsKey (msgPath)) {
				msgHandleDic.Remove (msgPath);
			}
		}


		private bool isConnectServer ()
		{
			return playerId != null;
		}

		private void RequestAD ()
		{
			CGRedPackRand msg = new CGRedPackRand ();
			msg.SendMessage ();
		}


		/// <summary>
		/// Shows either the ad packet button with its shake or the cash button, never both. The
		/// record buttons appear only when a record exists. It then signals the main UI, and the
		/// fill-in-the-blank UI unless isBaiBao is set, passing the animation flag.
		/// </summary>
		public void RefreshState (bool isRefreshButton = true ,bool isCanPlayRedPacketAnimation =true)
		{
			if (!isInit) {
				return;
			}
			getAD.SetActive (false);
			getCash.SetActive (false);
			if (isHaveRedCash) {
				getAD.SetActive (true);
				getADAnim.Play ();
			} else {
				getCash.SetActive (true);
			}
			getCashRecordButton.gameObject.SetActive (isHaveDrawRecord);
			cashRecordBtn.gameObject.SetActive (lastCashRecord != null);
			IdiomSignalManager.Instance.ViewSignalManager.IdiomMainUIRedPacketRefreshSignal.Dispatch (new RedPacketButtonParameter () {
				IsCanPlayRedPacketAnimation = isCanPlayRedPacketAnimation,
				IsRefreshButton = true
			});
            if (!IdiomModel.Instance.isBaiBao)
            {
                IdiomSignalManager.Instance.ViewSignalManager.IdiomFillInTheBlankUIRedPacketRefreshSignal.Dispatch(new RedPacketButtonParameter()
                {
                    IsCanPlayRedPacketAnimation = isCanPlayRedPacketAnimation,
                    IsRefreshButton = true
                });
            }
            IdiomModel.Instance.IsPopupBigRedPacket = false;
		}

		/// <summary>
		/// The click path shows the mask and the panel, hides the close button and shows it again
		/// after 3 s. Stopping the showclosebtn group first cancels any earlier pending delay, so
		/// the new one replaces it. Without a click, only the buttons refresh, with animation
		/// allowed.
		/// </summary>
		private void ShowWaitOpen (bool isClick = false)
		{
			if (isClick) {
				ManagerMediator.TaskQueueManager.StopGroup ("showclosebtn");
				mask.SetActive (true);
				ObjShowAnim (waitOpen.transform, true);
				GameObjectHelper.SetActiveSilent(waitOpenCloseButton.gameObject, false);
				ManagerMediator.TaskQueueManager.DelayAction (() => {
					GameObjectHelper.SetActiveSilent(waitOpenCloseButton.gameObject, true);
				}, 3f, "showclosebtn");
				haveOpen.SetActive (false);
				getADAnim.Play ();
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
                IdiomSDKManager.isShowNative = false;
            }
			RefreshState (false, !isClick);
		}

		/// <summary>
		/// The balance label sits at y 229 here, above the gained amount. GetCashHandler hides the
		/// amount and uses y 200 instead.
		/// </summary>
		public void ShowHaveOpen (float moneyNum)
		{
			isHaveOneAnimHavePlay = false;
			getADAnim.Pause ();
			mask.SetActive (true);
			ObjShowAnim (waitOpen.transform, false).OnComplete (() => {
				waitOpen.SetActive (false);
				GameObjectHelper.SetActiveSilent(waitOpenCloseButton.gameObject, false);
			});
			ObjShowAnim (haveOpen.transform, true);
			currRedNum.text = moneyNum + "元";
			allRedNum.text = "余额：" + playerMoney + "元";
			allRedNum.transform.localPosition = new Vector3 (0, 229, 0);
			currRedNum.gameObject.SetActive (true);
			RefreshState ();
		}

		/// <summary>
		/// Closes whichever of the two panels is open. The callback runs once: at once for the
		/// opened panel, or after the shrink tween for the waiting panel. It is cleared after
		/// running, so a second close does not repeat it.
		/// </summary>
		private void CloseRedEnvelope ()
		{
			ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
			IdiomModel.Instance.isShowInterstitialPic = true;
			if (haveOpen.activeSelf) {
				haveOpen.SetActive (false);
				mask.SetActive (false);
				if (CloseRedEnvelopeAction != null) {
					CloseRedEnvelopeAction ();
					CloseRedEnvelopeAction = null;
				}
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
                IdiomSDKManager.isShowNative = false;
            }

			if (waitOpen.activeSelf) {
				AllSDKManager.CloseRedReport ();
				ObjShowAnim (waitOpen.transform, false).OnComplete (() => {
					waitOpen.SetActive (false);
					GameObjectHelper.SetActiveSilent(waitOpenCloseButton.gameObject, false);
					mask.SetActive (false);
					if (CloseRedEnvelopeAction != null) {
						CloseRedEnvelopeAction ();
						CloseRedEnvelopeAction = null;
					}
				});
			}
			RefreshState (true, false);

			if (UIModel.Instance.IsUIActive (UIDefine.Name.IdiomFillInTheBlank)) {
				IdiomModel.Instance.RestartCheckRedPackageTime ();
			}
		}

		public void GetCashHandler ()
		{
			mask.SetActive (true);
			ObjShowAnim (haveOpen.transform, true).OnComplete (() => {
			});
			currRedNum.gameObject.SetActive (false);
			allRedNum.text = "余额：" + playerMoney + "元";
			allRedNum.transform.localPosition = new Vector3 (0, 200, 0);
		}

		public void GetADHandler (bool isClick = false)
		{
            ShowWaitOpen (isClick);
		}

		/// <summary>
		/// Plays only once until ShowHaveOpen or a redPackGain reply resets the flag. The note
		/// starts at y 452, drops 200 to 252 in 0.5 s and waits 0.5 s. It then shrinks to 0.3 scale
		/// while flying to the ad button, and finally hides itself and the mask and resumes the
		/// shake.
		/// </summary>
		private void ShowHaveOneAnim ()
		{
			if (isHaveOneAnimHavePlay) {
				return;
			}
			haveOne.transform.localPosition = new Vector3 (0, 452, 0);
			haveOne.transform.localScale = Vector3.one;
			haveOneAnim = DOTween.Sequence ();
			haveOneAnim.Append (haveOne.transform.DOLocalMoveY (haveOne.transform.localPosition.y - 200, 0.5f));
			haveOneAnim.AppendInterval (0.5f);
			haveOneAnim.Append (haveOne.transform.DOScale (Vector3.one * 0.3f, 0.5f));
			haveOneAnim.Join (haveOne.transform.DOMove (getAD.transform.position, 0.5f));
			haveOneAnim.OnComplete (() => {
				haveOne.gameObject.SetActive (false);
				mask.gameObject.SetActive (false);
				getADAnim.Play ();
			});
			haveOne.SetActive (true);
			haveOneAnim.Play ();
			isHaveOneAnimHavePlay = true;
		}

		/// <summary>
		/// Showing activates the object and grows it from 0.5 to full scale in 0.5 s with
		/// overshoot. Hiding shrinks it from 1 to 0.1 in 0.2 s but leaves it active, so callers
		/// deactivate it in OnComplete.
		/// </summary>
		private Tween ObjShowAnim (Transform obj, bool state)
		{
			if (state) {
				obj.gameObject.SetActive (true);
				obj.localScale = Vector3.one * 0.5f;
				return obj.DOScale (Vector3.one, 0.5f).SetEase (Ease.OutBack);
			} else {
				obj.localScale = Vector3.one * 1f;
				return obj.DOScale (Vector3.one * 0.1f, 0.2f).SetEase (Ease.InBack);
			}
		}

		/// <summary>
		/// The IsClickOpen lock lapses once the server time is more than 15000 past
		/// IdiomModel.LastClickRedOpenTime. If a gain request is still unanswered, a rewarded video
		/// plays and its success callback sends OpenRedPacket. Otherwise the listener's onOpen
		/// handles the tap. At start both times hold DateTime's default, their difference is 0, and
		/// the listener path runs.
		/// </summary>
		private void WaitOpenHandler ()
		{
			if (ManagerMediator.SystemTimeManager.ServerTime - IdiomModel.Instance.LastClickRedOpenTime > 15000) {

				IsClickOpen = false;
			}
			if (IsClickOpen) {
				return;
			}
			LogManager.LogError ("click open");
			IsClickOpen = true;
			if ((lastRequestRedTime - lastReceiveRedTime).TotalSeconds > 0) {
                    IdiomModel.Instance.IsTurnGetRed = false;
                    IdiomSDKManager.ShowVideo (() => {
					OpenRedPacket ();
					AllSDKManager.RewardReport ("rewardSuccess", "openRedPacket");
				}, () => { }, "", "");
			} else {
				if (redPacketListener != null) {
					redPacketListener.onOpen ();
				}
			}
		}


		private void OpenCashView ()
		{
			CloseRedEnvelope ();
		}

		/// <summary>
		/// A limit of 0 means canGetCashLimit is used. For example, a balance of 12.5 against 30
		/// shows the tip panel, while a balance of 30 opens the withdrawal form.
		/// </summary>
		public void OpenCashTips (int cashLimit = 0)
		{
			cashLimit = cashLimit == 0 ? canGetCashLimit : cashLimit;
			if (playerMoney >= cashLimit) {
				ShowFillInfo ();
				return;
			}
			cashMaxNumTexts [2].text = string.Format ("红包金额达到{0}.00元方可提现", cashLimit);
			cashTips.SetActive (true);
			ObjShowAnim (cashTipsObj, true);
		}

		private void CloseCashTips ()
		{
			ObjShowAnim (cashTipsObj, false).OnComplete (() => {
				cashTips.SetActive (false);
			});
		}

		private void ShowFillInfo ()
		{
			IdiomModel.Instance.IsNeedShowNative = false;
			if (IdiomSDKManager.isShowNative) {
				IdiomSDKManager.cleanNative ();
				IdiomSDKManager.loadNative ();
			}
			mask.SetActive (true);
			ObjShowAnim (fillInfo.transform, true);
		}

		private void ShowSubInfo ()
		{
			mask.SetActive (true);
			ObjShowAnim (SubInfo.transform, true);
		}

		/// <summary>
		/// Called from Update after the balance has been set from the reply. On success, the
		/// receipt shows the account, and an id made of the first eight characters of the order id
		/// followed by playerId. The record is then fetched again.
		/// </summary>
		private void ReceiveSubResult (GCBase msg)
		{
			isHaveSub = false;
			GCRedPackDraw _redPackDraw = msg as GCRedPackDraw;
			if (_redPackDraw.success) {
				ShowSubInfo ();
				acountText.text = acountInput.text + "（已绑定）";
				idText.text = _redPackDraw.orderId.Substring(0,8) + playerId;
			} else {
				UISignalManager.Instance.ShowPromptSignal.Dispatch ("提交失败！");
			}
			RefreshState ();
			allRedNum.text = "余额：" + playerMoney + "元";
            cashNum.text = playerMoney + "元";

			if (_redPackDraw.success) {
				RequestCashRecord ();
			}
		}

		/// <summary>
		/// The mask goes off at once, while each open panel shrinks before it is deactivated.
		/// </summary>
		private void CloseInfo ()
		{
			mask.SetActive (false);
			if (fillInfo.activeSelf) {
				ObjShowAnim (fillInfo.transform, false).OnComplete (() => {
					fillInfo.SetActive (false);
				});
			}
			if (SubInfo.activeSelf) {
				ObjShowAnim (SubInfo.transform, false).OnComplete (() => {
					SubInfo.SetActive (false);
				});
			}
			if (cashRecord.activeSelf) {
				CloseCashRecord ();
			}
		}

		/// <summary>
		/// Checks name, account and phone in that order and stops at the first empty one; the phone
		/// must be exactly 11 characters. The request withdraws the whole balance in cents, so 30.0
		/// yuan becomes 3000. isHaveSub blocks resubmission until a reply or a network error
		/// arrives.
		/// </summary>
		private void OnSubInfoHandle ()
		{
			if (isHaveSub) {
				return;
			}
			if (nameInput.text == "") {
				UISignalManager.Instance.ShowPromptSignal.Dispatch ("请输入姓名");
				return;
			}
			if (acountInput.text == "") {
				UISignalManager.Instance.ShowPromptSignal.Dispatch ("请输入支付宝账号");
				return;
			}
			if (phoneInput.text == "") {
				UISignalManager.Instance.ShowPromptSignal.Dispatch ("请输入手机号");
				return;
			}
			if (phoneInput.text.Length != 11) {
				UISignalManager.Instance.ShowPromptSignal.Dispatch ("请输入正确的手机号");
				return;
			}
			isHaveSub = true;
			CGRedPackDraw msg = new CGRedPackDraw (Mathf.RoundToInt(playerMoney * 100), acountInput.text, nameInput.text, phoneInput.text);
			msg.SendMessage ();
		}

		/// <summary>
		/// Does nothing until a redPackDrawRecord reply has filled lastCashRecord. The pending
		/// label shows while the record's completed flag is false.
		/// </summary>
		private void OpenCashRecord ()
		{			
			if (lastCashRecord == null) {
				return;
			}
			mask.SetActive (true);
			ObjShowAnim (cashRecord.transform, true);

			recordID.text = "订单号:" + lastCashRecord.cashID;
			recordDate.text = "日期:" + lastCashRecord.cashDate;
			recordCashNum.text = "金额:" + canGetCashLimit + "元";
			CashRecordShenHeZhong.gameObject.SetActive (!lastCashRecord.isShenHe);
		}

		private void CloseCashRecord ()
		{
			mask.SetActive (false);			
			ObjShowAnim (cashRecord.transform, false).OnComplete (() => {
				cashRecord.SetActive (false);
			});	
		}

		/// <summary>
		/// Milliseconds since 1970-01-01 UTC, used as each request's timestamp and included in its
		/// signature.
		/// </summary>
		public static long GetTimeStamp ()
		{
			TimeSpan ts = System.DateTime.UtcNow - new DateTime (1970, 1, 1, 0, 0, 0, 0);
			return Convert.ToInt64 (ts.TotalMilliseconds);
		}


		/// <summary>
		/// Base class of every request. JsonUtility serializes only the subclass's public fields,
		/// so path and Md5Key stay out of the body. Each send goes to url plus redPack.htm?action=
		/// plus the path, with the path as the message type.
		/// </summary>
		protected abstract class CGBase
		{
			protected string path;

			public void SendMessage (int timeout = 5000)
			{
				// When isConnectServer reports false, redPackInfo is sent first for any path
				// except login.
				if (!Instance.isConnectServer ()&& path != "login") {
					Instance.SendGetRedPackInfoMsg ();
				}
				NetworkManager.SendMessage (Instance.url + "redPack.htm?action=" + path, path, Encoding.UTF8.GetBytes (JsonUtility.ToJson (this)), timeout);
			}
			protected string Md5Key = "YOUR_SIGN_KEY";
		}

		protected class CGRedPackInfo : CGBase
		{
			public string id;
			public string gamePackage;
			public Int64 timestamp;
			public string sign;

			public CGRedPackInfo ()
			{
				path = "redPackInfo";
				id = IdiomModel.Instance.GetPlayerID ();
				gamePackage = Application.identifier;
				timestamp = GetTimeStamp ();
				// Info, gain and record requests sign package, id, timestamp and key, in that
				// order. Reordering the parts changes the MD5 and therefore the sign.
				string SignStr = gamePackage + id + timestamp + Md5Key;
				sign = GetMd5Sign (SignStr);

			}
		}

		protected class CGRedPackRand : CGBase
		{
			public string id;
			public string gamePackage;
			public Int64 timestamp;
			public string sign;
			public string redPackStrategy;

			public CGRedPackRand ()
			{
				path = "redPackRand";
				id = IdiomModel.Instance.GetPlayerID ();
				gamePackage = Application.identifier;
				timestamp = GetTimeStamp ();
				redPackStrategy = RedPacketManager.Instance.GetFakerPackName();
				// In this signature the strategy value sits between id and timestamp.
				string SignStr = gamePackage + id + redPackStrategy + timestamp + Md5Key;
				sign = GetMd5Sign (SignStr);
			}
		}

		protected class CGRedPackGain : CGBase
		{
			public string id;
			public string gamePackage;
			public Int64 timestamp;
			public string sign;

			public CGRedPackGain ()
			{
				path = "redPackGain";
				id = IdiomModel.Instance.GetPlayerID ();
				gamePackage = Application.identifier;
				timestamp = GetTimeStamp ();
				string SignStr = gamePackage + id + timestamp + Md5Key;
				sign = GetMd5Sign (SignStr);
			}
		}

		protected class CGRedPackDraw : CGBase
		{
			public string id;
			public string gamePackage;
			public int amount;
			public string alipayAccount;
			public string realName;
			public string mobilePhone;
			public Int64 timestamp;
			public string sign;

			public CGRedPackDraw (int _amount, string _alipayAccount, string _realName, string _mobilePhone)
			{
				path = "redPackDraw";
				id = IdiomModel.Instance.GetPlayerID ();
				gamePackage = Application.identifier;
				amount = _amount;
				alipayAccount = _alipayAccount;
				realName = _realName;
				mobilePhone = _mobilePhone;
				timestamp = GetTimeStamp ();
				// The draw signature joins the fields in alphabetical order of their names:
				// account, amount in cents, package, id, phone, real name and timestamp, then the
				// key.
				string SignStr = alipayAccount + amount + gamePackage + id + mobilePhone + realName + timestamp + Md5Key;
				sign = GetMd5Sign (SignStr);
			}
		}

		protected class CGRedPackDrawRecord : CGBase
		{
			public string id;
			public string gamePackage;
			public Int64 timestamp;
			public string sign;

			public CGRedPackDrawRecord ()
			{
				path = "redPackDrawRecord";
				id = IdiomModel.Instance.GetPlayerID ();
				gamePackage = Application.identifier;
				timestamp = GetTimeStamp ();
				string SignStr = gamePackage + id + timestamp + Md5Key;
				sign = GetMd5Sign (SignStr);
			}
		}

		protected class CGRedPackReport : CGBase
		{
			public string id;
			public string gamePackage;
			public bool gainOperate;
			public int totalMoney;
			public int gainMoney;
			public Int64 timestamp;
			public string sign;

			public CGRedPackReport (bool _gainOperate, int _totalMoney, int _gainMoney)
			{
				path = "redPackReport";
				id = IdiomModel.Instance.GetPlayerID ();
				gamePackage = Application.identifier;
				gainOperate = _gainOperate;
				totalMoney = _totalMoney;
				gainMoney = _gainMoney;
				timestamp = GetTimeStamp ();
				// bool.ToString gives "True" or "False", so that capitalized word is what gets
				// signed.
				string SignStr = gamePackage + id + gainOperate.ToString () + totalMoney + gainMoney + timestamp + Md5Key;
				sign = GetMd5Sign (SignStr);
                LogManager.LogError("New RedPacket CGRedPackReport->" + _totalMoney+ " _gainMoney" + _gainMoney);
            }
		}

		/// <summary>
		/// Returns the lower-case hex of the MD5 of the UTF-8 bytes. The 16 bytes become 32
		/// characters, two digits per byte, so 10 becomes 0a.
		/// </summary>
		public static string GetMd5Sign (string _str)
		{
			StringBuilder sb = new StringBuilder ();
			byte[] result = MD5.Create ().ComputeHash (Encoding.UTF8.GetBytes (_str));
			for (int i = 0; i < result.Length; i++) {
				sb.Append (result [i].ToString ("x2"));
			}
			return sb.ToString ();
		} 

	}
}
