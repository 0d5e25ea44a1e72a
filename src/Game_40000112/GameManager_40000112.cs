/*
 * Client-side controller for one fish-shooting table: HandleData turns server byte payloads into
 * structs, converts server gold values to client units, and hands the results to the
 * GameUIManager_40000112 singleton, which owns the fish objects and player seats. Server fish
 * traces are queued in FishByteDataList and SpecailFishByteDataList, and a coroutine started in
 * Start drains them every 0.1 s, smoothing waypoints through SetFishMovePointList. Formation data
 * come from an XML file named by the change-scene message: LoadFishXml schedules fish by timed
 * coroutines, while LoadFishXml2 caches them for CreateYuZhenFishAhead and
 * CreateYuZhenFishRestAndStart. Seat and room callbacks keep UserInfos and the player groups in
 * step.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using Ionic.Zlib;
using Game_Fish;
using System.Linq;
using System.Text;
using Mono.Xml;

namespace Game_40000112
{
	/// <summary>
	/// Reached through the static Instance property. Start must run before any trace parsing,
	/// because it fills the struct sizes that the parsers use to split payloads.
	/// </summary>
	public class GameManager_40000112 : GameBase
	{
		#region 主要数据
		/// <summary>
		/// Stays at GameState_Init until LoadGameScene sets it from the scene message; after that,
		/// ResetGameState switches it to GameState_FishQun whenever trace data arrive.
		/// </summary>
		[NonSerialized]
		public GameState CurrentGameState = GameState.GameState_Init;
		/// <summary>
		/// Filled by the config message, which converts its cannon level values to client units in
		/// place. The shoot and robot-shoot cases index nCannonShowNumList and nCannonLevelValList
		/// by cannon level index, so they rely on this message having been handled first.
		/// </summary>
		[NonSerialized]
		public CMD_S_CONFIG_INFO ConfigData;
		[NonSerialized]
		public byte MyGunLevel = 0;
		[NonSerialized]
		public ushort BulletIDControl = 1;
		#endregion


		/// <summary>
		/// Byte sizes of the trace header, one trace point and the special-trace header, computed
		/// once in Start and used to cut incoming payloads into header and point sections.
		/// </summary>
		private int TraceLength;
		private int PointLength;
		private int SpecialTraceLength;
		/// <summary> 资源加载完毕 </summary>
		[HideInInspector]
		public bool IsLoadingFinish = false;
		private bool IsQuitGame = false;

		/// <summary> 配置数据 </summary>
		[HideInInspector]
		public bool HasReceiveConfigData = false;
		/// <summary> 场景数据 </summary>
		[HideInInspector]
		public bool HasReceiveSenceData = false;

		#region 鱼数据
		/// <summary>
		/// Pending normal fish, already converted to real coordinates but not yet spline-smoothed.
		/// ParseFishTrace appends (replacing any queued entry with the same fish ID),
		/// IEParseFishData takes index 0 each tick, and both a scene change and DestroyAllFish
		/// clear the list.
		/// </summary>
		public List<FishDataS> FishByteDataList = new List<FishDataS>();
		/// <summary>
		/// Raw special-trace payloads kept undecoded until IEParseFishData removes one and passes
		/// it to ParseSpecialFishTrace.
		/// </summary>
		public List<byte[]> SpecailFishByteDataList = new List<byte[]>();
		/// <summary>
		/// Pairs a decoded trace header with its waypoint list; ReadAFishOn smooths the waypoints
		/// only when the fish is actually created.
		/// </summary>
		public struct FishDataS
		{
			public CMD_S_FishTrace tempMsg;
			public List<FishPoint> FishPoint;
		}
		/// <summary>
		/// Replaced by the name carried in the change-scene message; both loaders append ".xml"
		/// when the name lacks it and reject absolute or parent-relative names.
		/// </summary>
		private string FishTraceXmlFile = "Temp.xml";
		/// <summary>
		/// Expected value of the XML root's version attribute; on a mismatch, both loaders log and
		/// build nothing.
		/// </summary>
		private int FileVersion = 1;
		#endregion

		#region 红包
		public MSG_PaoDian_Config PaoDian_Config;
		public MSG_PaoDian_UserData PaoDian_UserData;
		[HideInInspector]
		public float PaoDianLeftTime;
		#endregion



        // 吃鱼任务
		private bool _isEatFishTask = false;
		/// <summary>
		/// True only when the latest eat-fish config has bEnableEatFish non-zero and names this
		/// client's desk station as btProcEatChairID; every new config message recomputes it.
		/// </summary>
		public bool isEatFishTask { get { return _isEatFishTask; } }
		private CMD_S_LIKUI_EATFISH_CONFIG _liKuiEatConfig;
		public CMD_S_LIKUI_EATFISH_CONFIG liKuiEatConfig { get { return _liKuiEatConfig; } }

		/// <summary>
		/// Set by the config message: false when the player's money is below iClientLessMoneyTip,
		/// true otherwise.
		/// </summary>
		[HideInInspector]
		public bool IsEnoughMoneyOnStart = true;

		/// <summary>
		/// Set when this client sits or enters (so while catching up mid-formation) and cleared on
		/// a scene change. While true, delayed formation coroutines create nothing,
		/// CreateYuZhenFishAhead returns at once, and CreateYuZhenFishRestAndStart discards the
		/// cached circles.
		/// </summary>
		[HideInInspector]
		public bool isReconnectInYuZhen;
		/// <summary>
		/// Polled every 0.5 s by DelayRequestGameConfig and DelayShowOtherPlayer, which show player
		/// seats only after it becomes true.
		/// </summary>
		[HideInInspector]
		public bool isAssetLoadComplete;

		/// <summary>
		/// Design resolution that server coordinates are mapped onto. The server grid is 1440x900,
		/// so x 720 becomes 720 * 1280 / 1440 = 640, minus half the width, giving 0 at the centre.
		/// </summary>
		public float ResolutionWidth = 1280f;
		public float ResolutionHeight = 720f;
		public float ResolutionWidthHalf { get { return ResolutionWidth / 2; } }
		public float ResolutionHeightHalf { get { return ResolutionHeight / 2; } }

		#region 鱼阵缓存
		/// <summary>
		/// Formation cache that LoadFishXml2 fills, CreateYuZhenFishAhead consumes one entry per
		/// call, and CreateYuZhenFishRestAndStart finishes and sets back to null.
		/// </summary>
		private List<CMD_S_FishTrace> _yuzhenTempFishDataList;
		private List<List<FishPoint>> _yuzhenTempFishPointDataList;
		/// <summary>
		/// Fish built ahead of time and held with YuZhenUnReady; they are released together with
		/// YuZhenReady at the start.
		/// </summary>
		private List<Fish_40000112> _yuzhenTempFishList;
		/// <summary>
		/// Index of the next cached typeid 1 fish that CreateYuZhenFishAhead will build.
		/// </summary>
		private int _yuzhenTempIndex;
		private float _yuzhenTempCreateTime;
		/// <summary>
		/// Whole typeid 3 trace element kept so circle fish can be built lazily; a later typeid 3
		/// element in the same file replaces an earlier one.
		/// </summary>
		private SecurityElement _yuzhenXMLData3;
		private List<Fish_40000112> _yuzhenTempCircleFishList;
		private List<RoundFishControl_40000112> _yuzhenTempCircleControlList;
		/// <summary>
		/// I3 is the index of the child circle being filled and J3 the index of the next fish in
		/// it; J3 of -1 means no circle has been started. LoadFishXml2 resets them to 0 and -1.
		/// </summary>
		private int _yuzhenTempIndexI3 = 1;
		private int _yuzhenTempIndexJ3 = -1;
		#endregion

		#region MonoBehaviour

		/// <summary>
		/// Runs once per component; the order matters, because the parsers used by the spawn loop
		/// read the lengths set before it starts.
		/// </summary>
		void Start()
		{
			// Storing this directly lets Instance skip its FindObjectOfType lookup.
			myInstance = this;
			TraceLength = DataParse.GetStructLength<CMD_S_FishTrace>();    //轨迹解析
			PointLength = DataParse.GetStructLength<FishTracePoint>();     //轨迹点解析
			SpecialTraceLength = DataParse.GetStructLength<CMD_S_FishSpecialTrace1>();    //特殊轨迹解析
			// Runs for as long as the component is alive, spawning at most one normal and one
			// special fish each 0.1 s.
			StartCoroutine(IEParseFishData());    //循环生成鱼
		}

		/// <summary>
		/// Only assistant ID 1 does anything here, and it only logs the remaining time and current
		/// award; ID 2 and every other ID are ignored.
		/// </summary>
		public void HandlePaoDian(NetMessageHead headStruct, byte[] mainData)
		{
			switch (headStruct.dwAssistantID)
			{
				case 1:           //服务器广播信息
					Debug.Log("@@@@@@@@  PaoDianLeftTime:" + PaoDianLeftTime + " dwHandleCode:" + headStruct.dwHandleCode + "  iCurAwardMoney:" + PaoDian_UserData.iCurAwardMoney);
					break;
				case 2:        //领取结束发放奖励
					break;
				default:
					break;
			}
		}
		#endregion




		#region 实现方法
		/// <summary>
		/// Dispatches on the message's assistant ID. Each case decodes mainData into the struct for
		/// that ID, so the payload layout must match exactly; unknown IDs are ignored.
		/// </summary>
		public override void HandleData(NetMessageHead headStruct, byte[] mainData)
		{
			switch (headStruct.dwAssistantID)
			{
				case 2:      //得到游戏场景
					// Run as a coroutine because the background image must download before the
					// scene state is applied and the loading screen is hidden.
					StartCoroutine(LoadGameScene(mainData));
					break;
				case 536870918:     //服务器发送游戏配置
					ConfigData = DataParse.BytesToStruct<CMD_S_CONFIG_INFO>(mainData);
					HasReceiveConfigData = true;
					// Converts each cannon level value from server to client gold units in place,
					// so every later display and ShotGun call sees client units.
					for (int i = 0, imax = ConfigData.nCannonLevelValList.Length; i < imax; i++)
						ConfigData.nCannonLevelValList[i] = CommonManager.GoldRateSToC(ConfigData.nCannonLevelValList[i]);

					if (MyUserInfo.iMoney < ConfigData.iClientLessMoneyTip)
						IsEnoughMoneyOnStart = false;
					else
						IsEnoughMoneyOnStart = true;

					// Only seats active in the hierarchy are refreshed: each shows the first
					// cannon level value and the two-barrel model when nCannonShowNumList[0] is 2,
					// otherwise the three-barrel model.
					for (int i = 0; i < m_GameUIManager.PlayerGroups.Length; i++)
					{
						if (m_GameUIManager.PlayerGroups[i].gameObject.activeInHierarchy)
						{
							m_GameUIManager.PlayerGroups[i].UILbl_GunLevel.text = ConfigData.nCannonLevelValList[0].ToString();

							//炮台显示
							if (ConfigData.nCannonShowNumList[0] == 2)
							{
								m_GameUIManager.PlayerGroups[i].Obj_Gun_Two.SetActive(true);
								m_GameUIManager.PlayerGroups[i].Obj_Gun_Three.SetActive(false);
							}
							else
							{
								m_GameUIManager.PlayerGroups[i].Obj_Gun_Three.SetActive(true);
								m_GameUIManager.PlayerGroups[i].Obj_Gun_Two.SetActive(false);
							}
							m_GameUIManager.PlayerGroups[i].ShowExpInfo();
							m_GameUIManager.PlayerGroups[i].UpDateUserInfo();
						}
					}

					Debug.Log("@@@@@ 获取游戏配置信息 time:" + Time.realtimeSinceStartup + "  dateTime:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " nCannonLevelValSize:" + ConfigData.nCannonLevelValSize + " nBulletCountInSereen:" + ConfigData.nBulletCountInSereen + " iClientLessMoneyTip:" + ConfigData.iClientLessMoneyTip + " iClientExitTimes:" + ConfigData.iClientExitTimes);
					break;
				case 536870919:     //变换场景
					Debug.Log("@@@ 切换场景");
					CMD_S_ChangeScene scene = DataParse.BytesToStruct<CMD_S_ChangeScene>(mainData);
					// The fixed-size name buffer is decoded with Encoding.Default, then trailing
					// NULs are trimmed, then whitespace, so a buffer holding "abc" followed by
					// zeros yields "abc".
					string name = System.Text.Encoding.Default.GetString(scene.szTraceFile).Trim(new char[] { '\0' }).Trim();
					FileVersion = scene.szFileVersion;
					// Clearing both queues stops traces from the old scene from spawning after the
					// switch.
					FishByteDataList.Clear();
					SpecailFishByteDataList.Clear();
					// Only fish whose IsCanSeen is false are destroyed; fish still visible stay on
					// screen through the scene change.
					for (int i = 0; i < m_GameUIManager.FishList.Count; i++)
					{
						if (!m_GameUIManager.FishList[i].IsCanSeen)
							m_GameUIManager.DestroyFish(m_GameUIManager.FishList[i]);
					}
					// Every active seat that is locked onto a fish is released, so cannons do not
					// keep following fish from the old scene.
					for (byte i = 0; i < m_GameUIManager.PlayerGroups.Length; i++)
					{
						if (m_GameUIManager.PlayerGroups[i].gameObject.activeInHierarchy && m_GameUIManager.PlayerGroups[i].FollowTargetFish != null)
						{
							m_GameUIManager.PlayerGroups[i].SetLockFish(null);
						}
					}
					Debug.Log("  fileName:" + name + "  fileVersion:" + FileVersion + "  indexLength" + name.IndexOf('.') + " CureSeaSceneKind:" + scene.CureSeaSceneKind);
					FishTraceXmlFile = name;
					// Cleared before LoadFishXml2 so the ahead-building in CreateYuZhenFishAhead
					// is allowed to run for the new formation.
					isReconnectInYuZhen = false;
					// The formation cache is filled synchronously here, before the scene-change
					// coroutine starts.
					LoadFishXml2();
					StartCoroutine(m_GameUIManager.ChangeSence(scene.CureSeaSceneKind));
					break;
				case 536870917:     //服务器通知加分（因为有弹头等等需要通知，当服务器通知的时候就加分）
					CMD_S_MONEY_NOTIFY moneyNotify = DataParse.BytesToStruct<CMD_S_MONEY_NOTIFY>(mainData);
					// Only directions 0 to 5 are accepted; anything else is logged and the notice
					// is dropped.
					int moneyNotiDirection = GetFishPlayerDirection(moneyNotify.wChairID);
					if (moneyNotiDirection >= 0 && moneyNotiDirection <= 5)
					{
						if (m_GameUIManager.PlayerGroups[moneyNotiDirection].gameObject.activeInHierarchy)
						{
							m_GameUIManager.PlayerGroups[moneyNotiDirection].UserInfo.iMoney = CommonManager.GoldRateSToC(moneyNotify.iMoney);
							m_GameUIManager.PlayerGroups[moneyNotiDirection].UpDateUserInfo();
						}
						else
						{
							Debug.LogError("玩家信息没有显示出来");
						}

						// Whichever seat the notice was for, the shared user record is then set to
						// this client's own seat money.
						CommonBase._MyUserInfo.iMoney = GameUIManager_40000112.Instance.MyPlayerGroup.UserInfo.iMoney;
					}
					else
					{
						Debug.Log("错误！！！   direction:" + moneyNotiDirection);
					}
					break;
				case 536870920:       //解析鱼轨迹
					// Any trace arrival ends a formation: ResetGameState hides the formation
					// notice and moves the state to GameState_FishQun unless it is still Init.
					ResetGameState();
					// Traces whose kind or group-1 kind equals 50 are parsed past but not queued.
					ParseFishTrace(mainData, 50);
					break;
				case 536870922:       //特殊轨迹的鱼

					ResetGameState();
					// Queued raw; ParseSpecialFishTrace decodes it later, inside the spawn loop.
					SpecailFishByteDataList.Add(mainData);   //特殊鱼群
					break;
				case 536870923:
					// 红鱼环绕鱼阵
					{
						// Decoded and handed whole to the UI manager's circle-fish coroutine along
						// with the constant 65.
						CMD_S_FishSpecialTrace2 fishBaseData = DataParse.BytesToStruct<CMD_S_FishSpecialTrace2>(mainData);
						StartCoroutine(m_GameUIManager.CreateCircleFish(fishBaseData, 65));
					}
					break;
				case 536870913:         //服务器广播打炮
					// The angle arrives scaled by ten, so an fAngle of 455 becomes 45.5 degrees;
					// the cannon level index selects both the barrel model (2 means two barrels)
					// and the level value.
					CMD_S_UserShoot userShoot = DataParse.BytesToStruct<CMD_S_UserShoot>(mainData);
					int userShootDirection = GetFishPlayerDirection(userShoot.wChairID);
					m_GameUIManager.PlayerGroups[userShootDirection].ShotGun(ConfigData.nCannonShowNumList[userShoot.byCannonLevelIndex] == 2, userShoot.dwBulletID, ConfigData.nCannonLevelValList[userShoot.byCannonLevelIndex], userShoot.fAngle / 10f, false, 0);
					break;
				case 536870914:   //打中鱼
					// The payload is a CMD_S_HitFish header followed, when nFloatFishCount is
					// positive, by HitSubFishItem records; how many records are read depends on
					// the bytes left after the header, not on the count field.
					int hitFishHeadLen = DataParse.GetStructLength<CMD_S_HitFish>();
					byte[] hitFish_after_head = new byte[hitFishHeadLen];
					System.Array.Copy(mainData, hitFish_after_head, hitFishHeadLen);

					CMD_S_HitFish hitFish = DataParse.BytesToStruct<CMD_S_HitFish>(hitFish_after_head);
					hitFish.iFishScore = CommonManager.GoldRateSToC(hitFish.iFishScore);
					List<HitSubFishItem> hitFishGroupList = new List<HitSubFishItem>();
					if (hitFish.nFloatFishCount > 0)
					{
						byte[] hitFishGroup_aftee_head = new byte[mainData.Length - hitFishHeadLen];
						Array.Copy(mainData, hitFishHeadLen, hitFishGroup_aftee_head, 0, (mainData.Length - hitFishHeadLen));
						hitFishGroupList = DataParse.ByteListToStructList<HitSubFishItem>(hitFishGroup_aftee_head);
						// temp is a copy taken out of the list, so the converted score is written
						// back to hitFishGroupList.
						for (int i = 0, imax = hitFishGroupList.Count; i < imax; i++)
						{
							HitSubFishItem temp = hitFishGroupList[i];
							temp.iFishScore = CommonManager.GoldRateSToC(temp.iFishScore);
							hitFishGroupList[i] = temp;
						}
					}
					m_GameUIManager.HandleHitFish(hitFish, hitFishGroupList);
					// Runs after HandleHitFish, and only counts hits by this client's own chair.
					CheckDoubleHit(hitFish);
					break;

				case 536870924:       //炮台能量
					// Energy state goes to the seat only when its direction is 0 to 5; other
					// values are ignored silently.
					CMD_S_CannonEnergyAndZhongli CEnergyMsg = DataParse.BytesToStruct<CMD_S_CannonEnergyAndZhongli>(mainData);
					int cannonEnergyDirection = GetFishPlayerDirection(CEnergyMsg.wChairID);
					if (cannonEnergyDirection >= 0 && cannonEnergyDirection <= 5)
					{
						m_GameUIManager.PlayerGroups[cannonEnergyDirection].SetPower(CEnergyMsg.btFlag);
					}
					break;
				case 536870915:          //服务器广播此阶段鱼死完的信息
					Debug.Log("@@@@ 获取捕获鱼个数等分数信息 Time:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					int fishInfoLength = DataParse.GetStructLength<CMD_S_CptrFishInfo>();
					// A payload no longer than the header is rejected, so at least one byte of
					// item data must follow it.
					if (mainData.Length <= fishInfoLength)
					{
						Debug.LogError(" mainData.Length <= fishInfoLength");
						return;
					}
					byte[] fishInfoBuffer = new byte[fishInfoLength];
					byte[] fishItemListBuffer = new byte[mainData.Length - fishInfoLength];
					System.Array.Copy(mainData, fishInfoBuffer, fishInfoLength);
					System.Array.Copy(mainData, fishInfoLength, fishItemListBuffer, 0, fishItemListBuffer.Length);
					CMD_S_CptrFishInfo fishInfoMsg = DataParse.BytesToStruct<CMD_S_CptrFishInfo>(fishInfoBuffer);
					fishInfoMsg.iWinMoney = CommonManager.GoldRateSToC(fishInfoMsg.iWinMoney);
					List<CMD_S_CptrFishItem> fishItemList = DataParse.ByteListToStructList<CMD_S_CptrFishItem>(fishItemListBuffer);
					// Counts are stored by kind minus one: kind 1 goes to slot 0 and kind 31 to
					// slot 30; kinds that appear in no item keep a count of 0.
					uint[] fishCount = new uint[31];
					for (int i = 0; i < fishItemList.Count; i++)
					{
						CMD_S_CptrFishItem fishItem = fishItemList[i];
						fishCount[fishItem.btFishKind - 1] = fishItem.wFishCount;
					}

					m_GameUIManager.UI_Settlement.ShowInfo(fishInfoMsg.iWinMoney, m_GameUIManager.MyPlayerGroup.UserInfo.iMoney, fishCount);
					break;
				case 536870921:       //服务器通知，锁定鱼
					// With btLock 1 the first fish in FishList with a matching ID becomes the lock
					// target, and nothing changes if none match; any other btLock value clears the
					// lock.
					Game_Fish.CMD_S_LockFish serverLockData = DataParse.BytesToStruct<Game_Fish.CMD_S_LockFish>(mainData);
					int serverLockDirection = GetFishPlayerDirection(serverLockData.wChairID);
					if (serverLockDirection >= 0 && serverLockDirection <= 5)
					{
						if (serverLockData.btLock == 1)
						{
							for (int i = 0; i < m_GameUIManager.FishList.Count; i++)
							{
								if (serverLockData.dwFishID == m_GameUIManager.FishList[i].FishData.dwFishID)
								{
									m_GameUIManager.PlayerGroups[serverLockDirection].SetLockFish(m_GameUIManager.FishList[i]);
									break;
								}
							}
						}
						else
							m_GameUIManager.PlayerGroups[serverLockDirection].SetLockFish(null);
					}
					break;
				case 536870931:        //机器人 代打
					// The cannon that fires is the robot's seat, HelJiQiRen_ID records the chair
					// it is shooting on behalf of, and the last two ShotGun arguments mark the
					// shot as a robot shot from that chair.
					CMD_S_RobotShoot robotShoot = DataParse.BytesToStruct<CMD_S_RobotShoot>(mainData);
					int robotDirection = GetFishPlayerDirection(robotShoot.btRobotChairID);
					m_GameUIManager.PlayerGroups[robotDirection].HelJiQiRen_ID = robotShoot.btProcUserChairID;
					m_GameUIManager.PlayerGroups[robotDirection].ShotGun(ConfigData.nCannonShowNumList[robotShoot.btCannonLevelIndex] == 2, robotShoot.dwBulletID, ConfigData.nCannonLevelValList[robotShoot.btCannonLevelIndex], robotShoot.fAngle / 10f, true, robotShoot.btRobotChairID);
					break;
				case 536870925:       //局部炸弹
					// The partial-bomb payload is rebuilt into an ordinary hit message by
					// SUB_S_SEND_PARTBOMB_KILLED_LT.
					SUB_S_SEND_PARTBOMB_KILLED_LT(mainData);
					break;
                case 536870926:     //吃鱼配置
					// Stores the config and works out whether this client is the one doing the
					// eating; see isEatFishTask.
					CMD_S_LIKUI_EATFISH_CONFIG LiKuiConfig = DataParse.BytesToStruct<CMD_S_LIKUI_EATFISH_CONFIG>(mainData);
					_liKuiEatConfig = LiKuiConfig;
					if (_liKuiEatConfig.bEnableEatFish != 0 && MyUserInfo.iDeskStation == _liKuiEatConfig.btProcEatChairID)
					{
						_isEatFishTask = true;
					}
					else
					{
						_isEatFishTask = false;
					}
					break;
				case 536870927:     //吃鱼广播
					// Handled entirely by the UI manager's LiKuiEatFish.
					CMD_S_LIKUI_EATFISH_BROADCAST LiKuiBroadCast = DataParse.BytesToStruct<CMD_S_LIKUI_EATFISH_BROADCAST>(mainData);
					GameUIManager_40000112.Instance.LiKuiEatFish(LiKuiBroadCast);
					break;
                case 553648129: //清屏炸弹
				    {
					    // 场景对象与我的炮口位置
					    Transform root = m_GameUIManager.Parent_GameUI;
					    // InverseTransformVector converts direction and scale only, not position,
					    // so both the cannon centre and the origin are expressed that way in
					    // Parent_GameUI space before the bomb handler gets the raw payload.
					    Vector3 localPos = root.InverseTransformVector(m_GameUIManager.MyPlayerGroup.Trans_Center.position);
					    Vector3 zeorLocalPos = root.InverseTransformVector(Vector3.zero);

					    FishGameButtonManager.Instance.LuckBoomResponseHandler(mainData, root, localPos, zeorLocalPos);
				    }
				    break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// The payload is a CMD_S_PartBombKilledList header followed by packed 4-byte fish IDs. The
		/// header is copied into a synthetic CMD_S_HitFish with kind 99 and the IDs become the
		/// sub-fish list, so the bomb goes through the same HandleHitFish path as a normal
		/// multi-fish hit.
		/// </summary>
		private void SUB_S_SEND_PARTBOMB_KILLED_LT(byte[] mainData)
		{
			Debug.Log("局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹");
			int PartbomKilledHeadLen = DataParse.GetStructLength<CMD_S_PartBombKilledList>();
			byte[] Src_PartbomKilledHead = new byte[PartbomKilledHeadLen];
			byte[] tagPartbomKilledFishId = new byte[mainData.Length - PartbomKilledHeadLen];

			// Splits mainData in one pass: bytes before the header length go to the header buffer,
			// the rest to the ID buffer.
			for (int i = 0; i < mainData.Length; i++)
			{
				if (i < PartbomKilledHeadLen)
				{
					Src_PartbomKilledHead[i] = mainData[i];
				}
				else
				{
					tagPartbomKilledFishId[i - PartbomKilledHeadLen] = mainData[i];
				}
			}

			CMD_S_PartBombKilledList partbomKilledHeadData = DataParse.BytesToStruct<CMD_S_PartBombKilledList>(Src_PartbomKilledHead);
			partbomKilledHeadData.iFishScore = CommonManager.GoldRateSToC(partbomKilledHeadData.iFishScore);
			uint[] fishIdArr = new uint[partbomKilledHeadData.nListCount];

			CMD_S_HitFish hitFish = new CMD_S_HitFish();
			hitFish.btFishKind = 99;
			hitFish.byCannonLevelIndex = partbomKilledHeadData.byCannonLevelIndex;
			hitFish.dwBulletID = partbomKilledHeadData.dwBulletID;
			hitFish.dwFishID = partbomKilledHeadData.dwBombFishID;
			hitFish.wChairID = partbomKilledHeadData.btChairID;
			hitFish.iFishScore = partbomKilledHeadData.iFishScore;
			hitFish.nCaptureNetX = partbomKilledHeadData.nCaptureNetX;
			hitFish.nCaptureNetY = partbomKilledHeadData.nCaptureNetY;
			// The float count comes from the header's nListCount, while the list below is built
			// from the ID byte count divided by four.
			hitFish.nFloatFishCount = partbomKilledHeadData.nListCount;
			hitFish.FishKindGroup1 = partbomKilledHeadData.btFishKind;
			hitFish.btPropMark = partbomKilledHeadData.btPropMark;
			List<HitSubFishItem> hitFishGroupList = new List<HitSubFishItem>();
			// Each big-endian 4-byte ID is copied into the top half of an 8-byte buffer whose
			// lower half stays zero. On a little-endian host, ToInt64 followed by
			// NetworkToHostOrder swaps it into the low 32 bits: bytes 00 00 01 02 give 258.
			byte[] fishId_byte = new byte[8];
			// Integer division drops any trailing bytes that do not make a whole 4-byte ID.
			for (int i = 0; i < tagPartbomKilledFishId.Length / 4; i++)
			{
				HitSubFishItem TempHitSubFishItem = new HitSubFishItem();
				Array.Copy(tagPartbomKilledFishId, i * 4, fishId_byte, 4, 4);
                TempHitSubFishItem.dwFishID = (uint)System.Net.IPAddress.NetworkToHostOrder(System.BitConverter.ToInt64(fishId_byte, 0));
                hitFishGroupList.Add(TempHitSubFishItem);
			}
			m_GameUIManager.HandleHitFish(hitFish, hitFishGroupList);
		}


		// 通过关卡ID  得到相应的关卡名称
		private string GetRoomLevelName(int level)
		{
			// Defined enum values give their enum name; any other level gives the fixed default
			// label.
			if (Enum.IsDefined(typeof(RoomLevelNames), level))
			{
				RoomLevelNames getLevelName = (RoomLevelNames)(int)Enum.Parse(typeof(RoomLevelNames), level.ToString());
				return getLevelName.ToString();
			}
			else
			{
				return "捕鱼";
			}
		}

		/// <summary>
		/// 重置游戏的状态
		/// </summary>
		private void ResetGameState()
		{
			// Init is kept so a state not yet set by the scene message is not overwritten; every
			// other state becomes GameState_FishQun.
			if (CurrentGameState != GameState.GameState_Init)
				CurrentGameState = GameState.GameState_FishQun;    //开始生成其它鱼了
            if (m_GameUIManager.IsYuZhenNote)
            {
                m_GameUIManager.IsYuZhenNote = false;
                m_GameUIManager.Obj_YuZhenNote.SetActive(false);
            }
		}

		/// <summary>
		/// 循环生成鱼     OK
		/// </summary>
		/// <returns></returns>
		private IEnumerator IEParseFishData()
		{
			// While FishStopTime is positive nothing is dequeued and the queues keep growing. An
			// entry is removed before it is parsed, so if parsing throws, the exception is only
			// logged, that entry is lost, and the loop goes on.
			while (true)
			{
				try
				{
					if (m_GameUIManager.FishStopTime <= 0f)
					{
						if (FishByteDataList.Count > 0)
						{
							FishDataS FishDa = FishByteDataList[0];
							FishByteDataList.RemoveAt(0);
							ReadAFishOn(FishDa);
						}
						if (SpecailFishByteDataList.Count > 0)
						{
							byte[] mainData = SpecailFishByteDataList[0];
							SpecailFishByteDataList.RemoveAt(0);
							ParseSpecialFishTrace(mainData);
						}
					}
				}
				catch (System.Exception e )
				{
					Debug.LogError("生成一条鱼出错了！！！" + e.Message);

				}
				yield return new WaitForSeconds(0.1f);
			}
		}

		/// <summary>
		/// Smoothing happens at creation time; the depth passed is 0.
		/// </summary>
		private void ReadAFishOn(FishDataS FishDa)
		{
			m_GameUIManager.CreateFish(FishDa.tempMsg, SetFishMovePointList(FishDa.FishPoint), 0, true, true, false);

		}

		/// <summary>
		/// 解析并生成特殊轨迹的鱼  OK
		/// </summary>
		/// <param name="mainData"></param>
		private void ParseSpecialFishTrace(byte[] mainData)
		{
			// The payload is a CMD_S_FishSpecialTrace1 header of SpecialTraceLength bytes followed
			// by FishTracePoint records; each point's speed is divided by 100, so an nSpead of 250
			// becomes 2.5.
			byte[] specialData = new byte[SpecialTraceLength];
			byte[] childData = new byte[mainData.Length - SpecialTraceLength];

			for (int i = 0; i < mainData.Length; i++)
			{
				if (i >= 0 && i < specialData.Length)
				{
					specialData[i] = mainData[i];
				}
				else
				{
					childData[i - specialData.Length] = mainData[i];
				}
			}

			CMD_S_FishSpecialTrace1 fishBaseData = DataParse.BytesToStruct<CMD_S_FishSpecialTrace1>(specialData);
			var fishTraceData_Traces = DataParse.ByteListToStructList<FishTracePoint>(childData);

			List<FishPoint> fishPointList = new List<FishPoint>();
			for (int i = 0; i < fishTraceData_Traces.Count; i++)
			{
				FishPoint fishPoint = new FishPoint();
				fishPoint.MovePoint = ScreenPointToRealPoint(fishTraceData_Traces[i].nInitX, fishTraceData_Traces[i].nInitY);
				fishPoint.MoveSpeed = (float)(fishTraceData_Traces[i].nSpead * 0.01);
				fishPointList.Add(fishPoint);
			}
			// The smoothed path is created at a depth chosen by the fish kind.
			fishPointList = SetFishMovePointList(fishPointList);
			m_GameUIManager.CreateSpecialFish(fishBaseData, fishPointList, m_GameUIManager.GetFishDepthByFishKind(fishBaseData.btFishKind));
		}

		/// <summary>
		/// 解析鱼的轨迹 OK   
		/// </summary>
		/// <param name="mainData"></param>
		private void ParseFishTrace(byte[] mainData, int exceptFishKind)
		{
			// Needs at least a header and two points; shorter payloads are logged and dropped.
			if (mainData.Length < (TraceLength + 2 * PointLength))
			{
				Debug.LogError(" ParseFishTrace  解析鱼的轨迹时收到的数据不对");
				return;
			}

			byte[] traceData = new byte[TraceLength];
			for (int i = 0; i < traceData.Length; i++)
			{
				traceData[i] = mainData[i];
			}

			CMD_S_FishTrace fishMsgData = DataParse.BytesToStruct<CMD_S_FishTrace>(traceData);

			// The header's nInitCount says how many points follow; 3 points take 3 * PointLength
			// bytes after the header.
			int traceDataLength = fishMsgData.nInitCount * PointLength;
			int totalLength = TraceLength + traceDataLength;
			if (totalLength > mainData.Length)
			{
				Debug.LogError(" ParseFishTrace  解析鱼的轨迹时收到的数据不对 totalLength > mainData.Length"
					+ "  totalLength:" + totalLength + "   mainData.Length:" + mainData.Length + "  TraceLength:" + TraceLength + "  PointLength:" + PointLength + "  nInitCount:" + fishMsgData.nInitCount);
				return;
			}

			byte[] childData = new byte[traceDataLength];
			// Bytes after this record are the next record, so several traces can arrive in one
			// payload and are handled by the recursion at the end.
			byte[] nextChidData = new byte[mainData.Length - totalLength];


			for (int i = TraceLength; i < mainData.Length; i++)
			{
				if (i < totalLength)
				{
					childData[i - TraceLength] = mainData[i];
				}
				else if (i >= totalLength && i < mainData.Length)
				{
					nextChidData[i - totalLength] = mainData[i];
				}
			}

			List<FishTracePoint> fishTraceData = new List<FishTracePoint>();
			List<FishPoint> fishPointList = new List<FishPoint>();
			// A trace of the excluded kind is skipped here, but the bytes after it are still
			// parsed.
			if (fishMsgData.btFishKind != exceptFishKind && fishMsgData.FishKindGroup1 != exceptFishKind)
			{
				fishTraceData = DataParse.ByteListToStructList<FishTracePoint>(childData);
				for (int i = 0; i < fishTraceData.Count; i++)
				{
					FishPoint fishPoint = new FishPoint();
					fishPoint.MovePoint = ScreenPointToRealPoint(fishTraceData[i].nInitX, fishTraceData[i].nInitY);
					fishPoint.MoveSpeed = (float)(fishTraceData[i].nSpead * 0.01);
					fishPointList.Add(fishPoint);
				}
				FishDataS TempFishData = new FishDataS();
				TempFishData.tempMsg = fishMsgData;
				TempFishData.FishPoint = fishPointList;
				// A queued entry with the same fish ID is dropped, so a newer trace for that ID
				// replaces the older one.
				for (int i = 0; i < FishByteDataList.Count; i++)
				{
					FishDataS ToTempFish = FishByteDataList[i];
					if (ToTempFish.tempMsg.dwFishID == fishMsgData.dwFishID)
					{
						FishByteDataList.Remove(FishByteDataList[i]);
					}
				}
				FishByteDataList.Add(TempFishData);
			}
			if (nextChidData.Length > 0)
			{
				// Recursion goes one level deeper for each concatenated record.
				ParseFishTrace(nextChidData, exceptFishKind);
			}
		}



		/// <summary>
		/// 设置鱼一段轨迹的点集合
		/// </summary>
		/// <param name="fishPointList"></param>
		/// <returns></returns>
		public List<FishPoint> SetFishMovePointList(List<FishPoint> fishPointList)
		{
			// Lists of two points or fewer are returned unchanged. Longer lists have a spline
			// fitted through their integer-truncated points, sampled into at most 500 points. If
			// the spline throws or yields no samples, the original list is returned.
			int fishPointListCount = fishPointList.Count;
			if (fishPointListCount > 2)
			{
				List<FishPoint> tempList = new List<FishPoint>();
				try
				{
					// Coordinates are truncated to whole numbers for the spline, so 12.9 becomes
					// 12.
					POINT[] pt = new POINT[fishPointListCount];
					for (int i = 0; i < fishPointListCount; i++)
					{
						pt[i].x = (int)(fishPointList[i].MovePoint.x);
						pt[i].y = (int)(fishPointList[i].MovePoint.y);
					}
					Spline o = new Spline(pt, fishPointListCount);
					o.Generate();
					float[] x = new float[500];
					float[] y = new float[500];
					int n = 0;
					o.GetCurve(x, y, ref n);
					// Speed and stop time start from the first waypoint and change only as the
					// sampled curve reaches later waypoints.
					float stopTime = fishPointList[0].StopTime;
					float moveSpeed = fishPointList[0].MoveSpeed;
					int targetIndex = 1;

					for (int i = 0; i < n; i++)
					{
						FishPoint newFishPoint = new FishPoint();
						Vector3 movePoint = new Vector3(x[i], y[i], fishPointList[0].MovePoint.z);
						if (tempList.Count > 0)
						{
							// A sample identical to the one before has a zero normalized
							// difference and is skipped, so consecutive points never repeat.
							if ((movePoint - tempList[tempList.Count - 1].MovePoint).normalized.Equals(Vector3.zero))
								continue;
						}
						newFishPoint.MovePoint = movePoint;
						if (targetIndex <= fishPointListCount - 1)   //不是返回最后一个点
						{
							// A sample within 2 units of the next waypoint takes that waypoint's
							// speed and stop time, then the target moves on; waypoint 1 at
							// (100,50) is reached by a sample at (101,50).
							if ((newFishPoint.MovePoint - fishPointList[targetIndex].MovePoint).magnitude < 2)
							{
								stopTime = fishPointList[targetIndex].StopTime;
								moveSpeed = fishPointList[targetIndex].MoveSpeed;
								targetIndex++;
							}
						}
						newFishPoint.MoveSpeed = moveSpeed;
						newFishPoint.StopTime = stopTime;
						// A stop time is put on only the one sample where it was picked up, then
						// reset to 0 for the samples that follow.
						if (stopTime > 0f)
						{
							stopTime = 0f;
						}
						tempList.Add(newFishPoint);
					}


				}
				catch
				{
				}

				// Reached as well when the spline threw part-way, in which case the points sampled
				// so far are returned.
				if (tempList.Count > 0)
				{
					return tempList;
				}
				else
				{
					return fishPointList;
				}
			}
			else
			{
				return fishPointList;
			}
		}



		//加载鱼的XML配置文件
		public IEnumerator LoadFishXml(float firstAheadTime = 0)
		{
			// Coroutine variant that schedules every formation type by timed coroutines.
			// firstAheadTime is added to each start time; for typeid 5 it instead shortens the
			// first wait.
			if (!FishTraceXmlFile.Contains(".xml"))
			{
				FishTraceXmlFile += ".xml";
			}
			Debug.Log("    LoadFishXml pathFile:" + FishTraceXmlFile + "  fileVersion:" + FileVersion);
			// Names with a leading slash, a drive colon or a ".." segment stop the load.
			if (!IsRelativeConfigFileName(FishTraceXmlFile))
			{
				Debug.LogError("  LoadFishXml invalid pathFile:" + FishTraceXmlFile);
				yield break;
			}

			SecurityParser sp = new SecurityParser();
			// The file is read from the asset bundle path under the current room's uNameID and
			// Common/Config.
			string xmlPath = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID + "/Common/Config/" + FishTraceXmlFile;
			Debug.Log("   xmlPath:" + xmlPath);
			sp.LoadXml(CommonManager.GetFileData(xmlPath));
			SecurityElement se = sp.ToXml();

			// The root tag must be config and its version must equal FileVersion; otherwise
			// nothing is scheduled.
			if (se.Tag.Equals("config"))
			{
				int version = int.Parse(se.Attribute("version").Trim());
				if (version != FileVersion)
				{
					Debug.LogError("  version!=fileVersion  version:" + version + "  fileVersion:" + FileVersion);
				}
				else
				{
					foreach (SecurityElement traceItem in se.Children)
					{
						if (traceItem.Tag.Equals("Trace"))
						{
							string typeid = traceItem.Attribute("typeid");
							float StartLoadTimes = 0;

							if (typeid.Equals("1"))                 //大鱼
							{
								List<FishPoint> startFishPointList = new List<FishPoint>();
								foreach (SecurityElement tracePointItem in traceItem.Children)
								{

									if (tracePointItem.Tag.Equals("TracePoint"))
									{
										// Big-fish waypoints are kept in server coordinates here;
										// each fish converts them after applying its own offset.
										startFishPointList = GetStartFishPointList(tracePointItem, int.Parse(tracePointItem.Attribute("StartPtPyDis")), false);
										StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
										StartLoadTimes = StartLoadTimes + firstAheadTime;
									}
									else if (tracePointItem.Tag.Equals("PMFishCfg"))
									{
										// Fish groups are skipped when the summed start time is
										// exactly 0, the case that LoadFishXml2 caches for
										// ahead-building instead.
										if (StartLoadTimes == 0)
											continue;
										int startInitX = 0;
										int startInitY = 0;
										int tmpCount = tracePointItem.Children.Count;
										float waitCount = 0;
										for (int i = 0; i < tmpCount; i++)
										{
											SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;
											CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
											fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
											fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
											fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
											fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
											fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
											fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

											List<FishPoint> fishPointList = new List<FishPoint>();
											for (var j = 0; j < startFishPointList.Count; j++)
											{
												FishPoint fishPoint = new FishPoint();
												fishPoint.MovePoint = startFishPointList[j].MovePoint;
												fishPoint.MoveSpeed = startFishPointList[j].MoveSpeed;
												fishPoint.StopTime = startFishPointList[j].StopTime;
												fishPointList.Add(fishPoint);
											}

											// The first fish's InitX/InitY is the reference point;
											// every later fish shifts all waypoints by its offset
											// from it before conversion, so an InitX of 160
											// against 100 adds 60 to each x.
											if (i == 0)
											{
												startInitX = int.Parse(fishItem.Attribute("InitX"));
												startInitY = int.Parse(fishItem.Attribute("InitY"));
												for (int j = 0; j < fishPointList.Count; j++)
												{
													fishPointList[j].MovePoint = ScreenPointToRealPoint(fishPointList[j].MovePoint.x, fishPointList[j].MovePoint.y);
												}
											}
											else
											{
												int initX = int.Parse(fishItem.Attribute("InitX"));
												int initY = int.Parse(fishItem.Attribute("InitY"));
												for (int j = 0; j < fishPointList.Count; j++)
												{
													fishPointList[j].MovePoint = ScreenPointToRealPoint(fishPointList[j].MovePoint.x + (initX - startInitX), fishPointList[j].MovePoint.y + (initY - startInitY));
												}
											}

											// Fish are staggered 0.05 s apart while more than 0.1
											// s would remain. With a start time of 3, fish 0 is
											// created after 3 s and waits 0, and fish 1 is created
											// after 2.95 s and waits 0.05, so every fish starts
											// moving together.
											float tmpWait = StartLoadTimes > 0 ? StartLoadTimes - waitCount : StartLoadTimes;
											StartCoroutine(DianJuZhen(tmpWait, fishTraceData, SetFishMovePointList(fishPointList), waitCount));
											if ((StartLoadTimes > 0) && ((StartLoadTimes - (waitCount + 0.05f)) > 0.1f)) //waitCount不可以大于StartLoadTimes
											{
												waitCount += 0.05f;
											}
										}

									}
								}
							}
							else if (typeid.Equals("2"))          //小鱼群  鱼阵
							{
								// Line formation: every fish shares the TracePoint path and is
								// delayed by its cumulative Distance along it.
								List<FishPoint> startFishPointList = new List<FishPoint>();
								Vector3 direction = Vector3.zero;
								int IsBuildOneByOne = 0;
								foreach (SecurityElement tracePointItem in traceItem.Children)
								{

									if (tracePointItem.Tag.Equals("TracePoint"))
									{
										startFishPointList = GetStartFishPointList(tracePointItem, int.Parse(tracePointItem.Attribute("StartPtPyDis")), true);
										IsBuildOneByOne = int.Parse(tracePointItem.Attribute("IsBuildOneByOne"));
										// The direction reads points 0 and 1, so this TracePoint
										// needs at least two children.
										Vector3 direct = startFishPointList[0].MovePoint - startFishPointList[1].MovePoint;
										direction = direct.normalized;
										StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
										StartLoadTimes = StartLoadTimes + firstAheadTime;
									}
									else if (tracePointItem.Tag.Equals("LMFishCfg"))
									{
										float totalDistance = 0f;  //总长度
										Vector3 startPoint = startFishPointList[0].MovePoint;  //开始的点
										for (int i = 0; i < tracePointItem.Children.Count; i++)
										{
											SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;
											CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
											fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
											fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
											fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
											fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
											fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
											fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

											int distance = int.Parse(fishItem.Attribute("Distance"));
											totalDistance += distance;

											float delayTime = 0;
											if (IsBuildOneByOne == 0)
											{
												// When fish are not built one by one, the delay is
												// the cumulative distance over speed times 500: a
												// total of 250 at speed 0.5 gives 1 s.
												delayTime = totalDistance / (startFishPointList[0].MoveSpeed * 500f);   //一个鱼阵，一起出现
											}

											List<FishPoint> fishPointList = new List<FishPoint>();
											for (var j = 0; j < startFishPointList.Count; j++)
											{
												FishPoint fishPoint = new FishPoint();
												fishPoint.MovePoint = startFishPointList[j].MovePoint;
												fishPoint.MoveSpeed = startFishPointList[j].MoveSpeed;
												fishPoint.StopTime = startFishPointList[j].StopTime;
												fishPointList.Add(fishPoint);
											}
											fishPointList[0].MovePoint = startPoint;
											// One-by-one building adds the cumulative distance
											// divided by 100 to the start time, so 250 delays 2.5
											// s; a zero total falls to the else branch, where
											// delayTime is 0.
											if (IsBuildOneByOne == 1 && totalDistance != 0)    //一个个出现  distance 是点与点之间的距离
											{
												StartCoroutine(DianJuZhen(StartLoadTimes + totalDistance / 100f, fishTraceData, SetFishMovePointList(fishPointList)));
											}
											else
											{
												StartCoroutine(DianJuZhen(StartLoadTimes + delayTime, fishTraceData, SetFishMovePointList(fishPointList)));
											}
											
										}
									}
								}

							}
							else if (typeid.Equals("3"))        //圆弧鱼阵
							{

								// Each TraceData child sets the start time for the Circle children
								// after it; a Circle is skipped while that time is 0.
								for (int i = 0; i < traceItem.Children.Count; i++)
								{
									SecurityElement circleItem = traceItem.Children[i] as SecurityElement;
									if (circleItem.Tag.Equals("TraceData"))
									{
										StartLoadTimes = int.Parse(circleItem.Attribute("StartLoadTimes"));
										StartLoadTimes = StartLoadTimes + firstAheadTime;
									}
									else if (circleItem.Tag.Equals("Circle"))
									{
										if (StartLoadTimes == 0)
											continue;
										int radius = int.Parse(circleItem.Attribute("radius"));		//半径
										int centerX = int.Parse(circleItem.Attribute("centerPTx"));
										int centerY = int.Parse(circleItem.Attribute("centerPTy"));
										// A direction attribute of 0 turns clockwise as +1 in the
										// rotation math; any other value gives -1.
										int direction = int.Parse(circleItem.Attribute("direction")) == 0 ? 1 : -1;
										float roundSpeed = int.Parse(circleItem.Attribute("RoundSpeed"));	//原型速度
										int roundTimes = int.Parse(circleItem.Attribute("RoundTimes"));	//圆周次数
										float leaveSpeed = int.Parse(circleItem.Attribute("LeaveSpeed")) * 0.01f;   //出圆随后退出的速度

										Vector3 centerPoint = ScreenPointToRealPoint(centerX, centerY);

										List<Fish_40000112> circleFishList = new List<Fish_40000112>();

										//生成一个没有移动的节点   用于鱼阵
										GameObject roundControlObj = new GameObject(i + "_Circle");
										roundControlObj.transform.parent = m_GameUIManager.Parent_FirstUI;
										roundControlObj.transform.localPosition = centerPoint;
										roundControlObj.transform.localScale = Vector3.one;
										roundControlObj.transform.localEulerAngles = Vector3.zero;
										if (circleItem.Children.Count > 0)
										{
											Vector3 beginDirect = Vector3.left;
											// Fish are spaced evenly around the circle starting
											// from the left, so 4 fish sit 90 degrees apart.
											float angle = 360f / circleItem.Children.Count;
											for (int j = 0; j < circleItem.Children.Count; j++)
											{
												SecurityElement fishItem = circleItem.Children[j] as SecurityElement;
												CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
												fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
												fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
												fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
												fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
												fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
												fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

												Vector3 newDirect = Quaternion.AngleAxis(angle * j, Vector3.forward) * beginDirect;//原来方向旋转someAngle度

												// The radius scales by half the design height over
												// 450: at 720 high that is 0.8, so a radius of 200
												// becomes 160; the second point lies 10 further out.
												Vector3 tmp = newDirect * radius * (ResolutionHeightHalf / 450f);
												Vector3 point1 = tmp + centerPoint;

												tmp = newDirect * (radius + 10) * (ResolutionHeightHalf / 450f);
												Vector3 point2 = tmp + centerPoint;
												List<FishPoint> fishPointList = new List<FishPoint>();
												FishPoint fishPoint1 = new FishPoint();
												fishPoint1.MovePoint = point1;
												FishPoint fishPoint2 = new FishPoint();
												fishPoint2.MovePoint = point2;
												fishPointList.Add(fishPoint1);
												fishPointList.Add(fishPoint2);

												StartCoroutine(YuanXingYuZhen(StartLoadTimes, roundControlObj, circleFishList, direction, newDirect, fishTraceData, fishPointList));
											}
										}
										// The control takes the list reference now and sees the
										// fish as the delayed coroutines add them.
										RoundFishControl_40000112 roundControl = roundControlObj.AddComponent<RoundFishControl_40000112>();
										roundControl.MyFishList = circleFishList;
										roundControl.InitData(roundTimes, roundSpeed, leaveSpeed, m_GameUIManager.Parent_FirstUI.TransformDirection(Vector3.forward) * direction, StartLoadTimes);

									}
								}
							}
							else if (typeid.Equals("4"))     //直线鱼阵
							{
								// Each PFish has its own path: the first two children go through
								// GetStartFishPointList and any further children are appended as
								// plain points.
								foreach (SecurityElement tracePointItem in traceItem.Children)
								{
									if (tracePointItem.Tag.Equals("TraceData"))
									{
										StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
										StartLoadTimes = StartLoadTimes + firstAheadTime;
									}
									else if (tracePointItem.Tag.Equals("PFish"))
									{
										CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
										fishTraceData.btFishKind = byte.Parse(tracePointItem.Attribute("kind"));
										fishTraceData.dwFishID = uint.Parse(tracePointItem.Attribute("id"));
										fishTraceData.FishKindGroup1 = byte.Parse(tracePointItem.Attribute("kindGroup1"));
										fishTraceData.FishKindGroup2 = byte.Parse(tracePointItem.Attribute("kindGroup2"));
										fishTraceData.FishKindGroup3 = byte.Parse(tracePointItem.Attribute("kindGroup3"));
										fishTraceData.FishKindGroup4 = byte.Parse(tracePointItem.Attribute("kindGroup4"));

										int startPyPyDis = int.Parse(tracePointItem.Attribute("StartPtPyDis"));
										if (tracePointItem.Children.Count >= 2)
										{
											List<FishPoint> fishPointList = GetStartFishPointList(tracePointItem, startPyPyDis, true);
											for (int i = 2; i < tracePointItem.Children.Count; i++)
											{
												FishPoint fishPoint = new FishPoint();

												SecurityElement pointItem = tracePointItem.Children[i] as SecurityElement;
												int pointX = int.Parse(pointItem.Attribute("x"));
												int pointY = int.Parse(pointItem.Attribute("y"));
												fishPoint.MovePoint = ScreenPointToRealPoint(pointX, pointY);
												// Speeds are divided by 100 and stop times read as
												// whole seconds.
												fishPoint.MoveSpeed = (float)(int.Parse(pointItem.Attribute("v")) * 0.01);
												fishPoint.StopTime = (float)int.Parse(pointItem.Attribute("stopTime"));

												fishPointList.Add(fishPoint);
											}

											StartCoroutine(DianJuZhen(StartLoadTimes, fishTraceData, SetFishMovePointList(fishPointList)));
										}
									}
								}
							}
							else if (typeid.Equals("5"))
							{
								// Concentric bursts are timed inside this coroutine by yields, so
								// the loader itself waits between circles.
								short centerX = 0;
								short centerY = 0;
								int EverySpaceTimes = 5;   //5秒来一次
								short Spead = 50;
								float aheadTime = 0;
								bool isFirst = true;
								for (int i = 0; i < traceItem.Children.Count; i++)
								{
									SecurityElement circleItem = traceItem.Children[i] as SecurityElement;
									if (circleItem.Tag.Equals("TraceData"))
									{
										StartLoadTimes = int.Parse(circleItem.Attribute("StartLoadTimes"));
										centerX = short.Parse(circleItem.Attribute("centerPTx"));
										centerY = short.Parse(circleItem.Attribute("centerPTy"));
										Spead = short.Parse(circleItem.Attribute("Spead"));
										EverySpaceTimes = int.Parse(circleItem.Attribute("EverySpaceTimes"));
									}
									else if (circleItem.Tag.Equals("FocusCle"))
									{
										int tmpCount = circleItem.Children.Count;
										if (tmpCount> 0)
										{
											List<uint> FishID = new List<uint>();
											// Integer division: 7 fish give 51 degrees.
											float angle = 360 / tmpCount;   //每个角占的度数
											CMD_S_FishSpecialTrace2 msg = new CMD_S_FishSpecialTrace2();
											msg.nFishCountEveryCircle = (short)tmpCount;
											msg.dwRedFishID = 0;
											msg.nSpead = Spead;
											msg.nCenterPX = centerX;
											msg.nCenterPY = centerY;
											msg.btTotalCircleCount = 1;
											if (msg.nFishCountEveryCircle == 0)
											{
												Debug.LogError("鱼数量为 0");
											}
											// IDs are collected in child order, while btFishKind
											// ends up as the last fish's kind.
											for (int j = 0; j < tmpCount; j++)
											{
												SecurityElement fishItem = circleItem.Children[j] as SecurityElement;
												msg.btFishKind = byte.Parse(fishItem.Attribute("kind"));
												FishID.Add(uint.Parse(fishItem.Attribute("id")));
											}
											// Only the first burst, and only when firstAheadTime
											// exceeds 1: one second is taken off, aheadTime
											// becomes the smaller of count * 0.05 and that
											// remainder, and the coroutine waits the rest. With 3
											// s and 20 fish that is 2 s, aheadTime 1, and a 1 s
											// wait.
											if (firstAheadTime > 1 && isFirst)
											{
												firstAheadTime = firstAheadTime - 1;
												aheadTime = tmpCount * 0.05f;
												aheadTime = aheadTime > firstAheadTime ? firstAheadTime : aheadTime;
												float tmpTime = firstAheadTime - aheadTime;
												if (tmpTime > 0)
												{
													yield return new WaitForSeconds(tmpTime);
												}
												isFirst = false;
											}
											// The burst is created with lead time aheadTime, which
											// is then waited out before the spacing wait.
											StartCoroutine(m_GameUIManager.CreaterCircleFish_YuZhen(msg, 65, FishID, aheadTime));
											
											if (aheadTime > 0)
											{
												yield return new WaitForSeconds(aheadTime);
											}
										}
										// The ahead time for the next circle is the next child's
										// fish count times 0.05 s.
										if (i + 1 < traceItem.Children.Count)
										{
											aheadTime = ((traceItem.Children[i + 1] as SecurityElement).Children.Count) * 0.05f;
										}
										// Spacing between bursts is EverySpaceTimes minus the next
										// lead time, floored at 0.1 s with aheadTime adjusted to
										// match; 5 s with 1 s of lead waits 4 s.
										float tmpWaitTime = EverySpaceTimes - aheadTime;
										if (tmpWaitTime <0.1)
										{
											tmpWaitTime = 0.1f;
											aheadTime = EverySpaceTimes - tmpWaitTime;
										}
										yield return new WaitForSeconds(tmpWaitTime);
									}
								}
							}
						}
					}
				}
			}
			// Final short pause after every formation has been scheduled.
			yield return new WaitForSeconds(0.1f);
		}

		/// <summary>
		/// Rejects names that start with a slash or backslash, contain a colon, or have any ".."
		/// segment after trimming, so "a/../b.xml" fails and "sub/b.xml" passes.
		/// </summary>
		private static bool IsRelativeConfigFileName(string fileName)
		{
			if (fileName.StartsWith("/") || fileName.StartsWith("\\") || fileName.IndexOf(':') >= 0)
				return false;
			foreach (string part in fileName.Split('/', '\\'))
			{
				if (part.Trim() == "..")
					return false;
			}
			return true;
		}

		/// <summary>
		/// Synchronous variant that only caches data: typeid 1 fish whose start time is 0, and the
		/// whole typeid 3 element; other typeids are ignored. A version mismatch returns before the
		/// caches are reset, so earlier caches remain.
		/// </summary>
		private void LoadFishXml2()
		{
			if (!FishTraceXmlFile.Contains(".xml"))
			{
				FishTraceXmlFile += ".xml";
			}
			Debug.Log("    LoadFishXml pathFile:" + FishTraceXmlFile + "  fileVersion:" + FileVersion);
			if (!IsRelativeConfigFileName(FishTraceXmlFile))
			{
				Debug.LogError("  LoadFishXml invalid pathFile:" + FishTraceXmlFile);
				return;
			}

			SecurityParser sp = new SecurityParser();
			string xmlPath = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID + "/Common/Config/" + FishTraceXmlFile;
			Debug.Log("   xmlPath:" + xmlPath);
			sp.LoadXml(CommonManager.GetFileData(xmlPath));
			SecurityElement se = sp.ToXml();

			if (se.Tag.Equals("config"))
			{
				int version = int.Parse(se.Attribute("version").Trim());
				if (version != FileVersion)
				{
					Debug.LogError("  version!=fileVersion  version:" + version + "  fileVersion:" + FileVersion);
					return;
				}
				else
				{
					// The caches are replaced only when the file's version matches.
					_yuzhenTempFishDataList = new List<CMD_S_FishTrace>();
					_yuzhenTempFishPointDataList = new List<List<FishPoint>>();
					_yuzhenTempFishList = new List<Fish_40000112>();
					_yuzhenTempIndex = 0;
					_yuzhenTempCreateTime = 0;
					foreach (SecurityElement traceItem in se.Children)
					{
						if (traceItem.Tag.Equals("Trace"))
						{
							string typeid = traceItem.Attribute("typeid");
							float StartLoadTimes = 0;

							if (typeid.Equals("1"))                 //大鱼
							{
								List<FishPoint> startFishPointList = new List<FishPoint>();
								foreach (SecurityElement tracePointItem in traceItem.Children)
								{

									if (tracePointItem.Tag.Equals("TracePoint"))
									{
										startFishPointList = GetStartFishPointList(tracePointItem, int.Parse(tracePointItem.Attribute("StartPtPyDis")), false);
										StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
									}
									else if (tracePointItem.Tag.Equals("PMFishCfg"))
									{
										if (StartLoadTimes > 0)   //只有缓存时间为0的鱼才是这个阵里面马上打开始生成的鱼
											continue;
										int startInitX = 0;
										int startInitY = 0;
										int tmpCount = tracePointItem.Children.Count;
										for (int i = 0; i < tmpCount; i++)
										{
											SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;
											CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
											fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
											fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
											fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
											fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
											fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
											fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

											List<FishPoint> fishPointList = new List<FishPoint>();
											for (var j = 0; j < startFishPointList.Count; j++)
											{
												FishPoint fishPoint = new FishPoint();
												fishPoint.MovePoint = startFishPointList[j].MovePoint;
												fishPoint.MoveSpeed = startFishPointList[j].MoveSpeed;
												fishPoint.StopTime = startFishPointList[j].StopTime;
												fishPointList.Add(fishPoint);
											}

											if (i == 0)
											{
												startInitX = int.Parse(fishItem.Attribute("InitX"));
												startInitY = int.Parse(fishItem.Attribute("InitY"));
												for (int j = 0; j < fishPointList.Count; j++)
												{
													fishPointList[j].MovePoint = ScreenPointToRealPoint(fishPointList[j].MovePoint.x, fishPointList[j].MovePoint.y);
												}
											}
											else
											{
												int initX = int.Parse(fishItem.Attribute("InitX"));
												int initY = int.Parse(fishItem.Attribute("InitY"));
												for (int j = 0; j < fishPointList.Count; j++)
												{
													fishPointList[j].MovePoint = ScreenPointToRealPoint(fishPointList[j].MovePoint.x + (initX - startInitX), fishPointList[j].MovePoint.y + (initY - startInitY));
												}
											}
											_yuzhenTempFishDataList.Add(fishTraceData);
											// Stored already smoothed; DianJuZhen2 passes the list
											// through SetFishMovePointList again when the fish is
											// built.
											_yuzhenTempFishPointDataList.Add(SetFishMovePointList(fishPointList));

										}
									}
								}
							}
							else if (typeid.Equals("3"))        //圆弧鱼阵
							{
								// Circle counters restart so that building begins at the first
								// child.
								_yuzhenXMLData3 = traceItem;
								_yuzhenTempIndexI3 = 0;
								_yuzhenTempIndexJ3 = -1;
								_yuzhenTempCircleControlList = new List<RoundFishControl_40000112>();

							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Each call builds at most one cached typeid 1 fish and one circle fish. Both are held
		/// with YuZhenUnReady until CreateYuZhenFishRestAndStart releases them.
		/// </summary>
		public void CreateYuZhenFishAhead()
		{
			if (isReconnectInYuZhen)
				return;
			if (_yuzhenTempFishDataList != null && _yuzhenTempIndex < _yuzhenTempFishDataList.Count)
			{
				Fish_40000112 tmp = DianJuZhen2(_yuzhenTempFishDataList[_yuzhenTempIndex], _yuzhenTempFishPointDataList[_yuzhenTempIndex]);
				if (tmp != null)
				{
					tmp.YuZhenUnReady();
					_yuzhenTempFishList.Add(tmp);
				}
				_yuzhenTempIndex++;
				_yuzhenTempCreateTime = Time.time;
            }

			if(_yuzhenXMLData3 != null && _yuzhenTempIndexI3 < _yuzhenXMLData3.Children.Count)
            {
				SecurityElement circleItem = _yuzhenXMLData3.Children[_yuzhenTempIndexI3] as SecurityElement;
				RoundFishControl_40000112 roundControl = null;
				// A new control is made when no circle has been started or the current one is
				// full; the index then moves on, so the first call starts at child 1 and creates
				// the control named for child 0.
				if (_yuzhenTempIndexJ3 == -1 || _yuzhenTempIndexJ3 >= circleItem.Children.Count)
				{
					GameObject roundControlObj = new GameObject(_yuzhenTempIndexI3 + "_Circle");
					roundControlObj.transform.parent = m_GameUIManager.Parent_FirstUI;
					roundControlObj.transform.localScale = Vector3.one;
					roundControlObj.transform.localEulerAngles = Vector3.zero;
					roundControl = roundControlObj.AddComponent<RoundFishControl_40000112>();
					_yuzhenTempCircleFishList = new List<Fish_40000112>();
					roundControl.MyFishList = _yuzhenTempCircleFishList;
					_yuzhenTempCircleControlList.Add(roundControl);
					_yuzhenTempIndexI3++;
					_yuzhenTempIndexJ3 = 0;
				}
				if (_yuzhenTempIndexI3 < _yuzhenXMLData3.Children.Count)
				{
					circleItem = _yuzhenXMLData3.Children[_yuzhenTempIndexI3] as SecurityElement;
					int radius = int.Parse(circleItem.Attribute("radius"));		//半径
					int centerX = int.Parse(circleItem.Attribute("centerPTx"));
					int centerY = int.Parse(circleItem.Attribute("centerPTy"));
					int direction = int.Parse(circleItem.Attribute("direction")) == 0 ? 1 : -1;
					float roundSpeed = int.Parse(circleItem.Attribute("RoundSpeed"));   //原型速度
					int roundTimes = int.Parse(circleItem.Attribute("RoundTimes"));	//圆周次数
					float leaveSpeed = int.Parse(circleItem.Attribute("LeaveSpeed")) * 0.01f;   //出圆随后退出的速度
					Vector3 centerPoint = ScreenPointToRealPoint(centerX, centerY);
					Vector3 beginDirect = Vector3.left;

					int tmpCount = circleItem.Children.Count;
					float angle = 360f / tmpCount;

					SecurityElement fishItem = circleItem.Children[_yuzhenTempIndexJ3] as SecurityElement;
					CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
					fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
					fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
					fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
					fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
					fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
					fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

					Vector3 newDirect = Quaternion.AngleAxis(angle * _yuzhenTempIndexJ3, Vector3.forward) * beginDirect;

					Vector3 tmp = newDirect * radius * (ResolutionHeightHalf / 450f);
					Vector3 point1 = tmp + centerPoint;

					tmp = newDirect * (radius + 10) * (ResolutionHeightHalf / 450f);
					Vector3 point2 = tmp + centerPoint;
					List<FishPoint> fishPointList = new List<FishPoint>();
					FishPoint fishPoint1 = new FishPoint();
					fishPoint1.MovePoint = point1;
					FishPoint fishPoint2 = new FishPoint();
					fishPoint2.MovePoint = point2;
					fishPointList.Add(fishPoint1);
					fishPointList.Add(fishPoint2);
					// The control at index I3 - 1 is the one made for the circle being filled.
					Fish_40000112 tmp1 = YuanXingYuZhenTrue(_yuzhenTempCircleControlList[_yuzhenTempIndexI3-1].gameObject, _yuzhenTempCircleFishList, direction, newDirect, fishTraceData, fishPointList);
					if (tmp1 != null)
					{
						tmp1.YuZhenUnReady();
					}
					_yuzhenTempIndexJ3++;
					// Centre and motion data go onto the control only in the call that created it.
					if (roundControl != null)
					{
						roundControl.transform.localPosition = centerPoint;
						roundControl.InitDataOnly(roundTimes, roundSpeed, leaveSpeed, m_GameUIManager.Parent_FirstUI.TransformDirection(Vector3.forward) * direction);
					}

				}
			}
		}

		/// <summary>
		/// When catching up after a reconnect, the cached circles are destroyed and dropped.
		/// Otherwise every remaining cached fish is built, all fish are released, circles are
		/// allowed to move, and the caches are cleared.
		/// </summary>
		public void CreateYuZhenFishRestAndStart()
		{
			if (isReconnectInYuZhen)
			{
				_yuzhenXMLData3 = null;
				_yuzhenTempCircleFishList = null;
				if(_yuzhenTempCircleControlList != null)
                {
					for(int i = 0, imax = _yuzhenTempCircleControlList.Count; i < imax; i ++)
                    {
						Destroy(_yuzhenTempCircleControlList[i].gameObject);
					}
				}
				_yuzhenTempCircleControlList = null;
				return;
			}

			if (_yuzhenTempFishDataList != null)
			{
				int count = _yuzhenTempFishDataList.Count;
				if (_yuzhenTempIndex < count)
				{
					// These remaining fish are built without YuZhenUnReady and are not added to
					// the list released below.
					for (int i = _yuzhenTempIndex; i < count; i++)
						DianJuZhen2(_yuzhenTempFishDataList[i], _yuzhenTempFishPointDataList[i]);
				}
				count = _yuzhenTempFishList.Count;
				for (int i = 0; i < count; i ++)
				{
					_yuzhenTempFishList[i].YuZhenReady();
				}
				_yuzhenTempFishDataList = null;
				_yuzhenTempFishPointDataList = null;
				_yuzhenTempFishList = null;
				_yuzhenTempIndex = 0;
				_yuzhenTempCreateTime = 0;
            }

			if (_yuzhenXMLData3 != null)
			{
				int count = _yuzhenXMLData3.Children.Count;
				if(_yuzhenTempIndexI3 < count)
                {
					for(int i = _yuzhenTempIndexI3; i < count; i++)
                    {
						// Every pass reads the child at i, so each remaining circle is processed
						// once.
						SecurityElement circleItem = _yuzhenXMLData3.Children[i] as SecurityElement;
						// When the partly built circle is already full, it is skipped and the fish
						// index restarts at 0 for the next circle.
						if (_yuzhenTempIndexJ3 >= circleItem.Children.Count)
						{
							_yuzhenTempIndexJ3 = 0;
							continue;
						}
						RoundFishControl_40000112 roundControl = null;
						// A fish index of 0 means a fresh circle, which needs its own control
						// object and fish list.
						if (_yuzhenTempIndexJ3 == 0)
						{
							GameObject roundControlObj = new GameObject(_yuzhenTempIndexI3 + "_Circle");
							roundControlObj.transform.parent = m_GameUIManager.Parent_FirstUI;
							roundControlObj.transform.localScale = Vector3.one;
							roundControlObj.transform.localEulerAngles = Vector3.zero;
							roundControl = roundControlObj.AddComponent<RoundFishControl_40000112>();
							_yuzhenTempCircleFishList = new List<Fish_40000112>();
							roundControl.MyFishList = _yuzhenTempCircleFishList;
							_yuzhenTempCircleControlList.Add(roundControl);
						}
						int radius = int.Parse(circleItem.Attribute("radius"));		//半径
						int centerX = int.Parse(circleItem.Attribute("centerPTx"));
						int centerY = int.Parse(circleItem.Attribute("centerPTy"));
						int direction = int.Parse(circleItem.Attribute("direction")) == 0 ? 1 : -1;
						float roundSpeed = int.Parse(circleItem.Attribute("RoundSpeed"));   //原型速度
						int roundTimes = int.Parse(circleItem.Attribute("RoundTimes"));	//圆周次数
						float leaveSpeed = int.Parse(circleItem.Attribute("LeaveSpeed")) * 0.01f;   //出圆随后退出的速度
						Vector3 centerPoint = ScreenPointToRealPoint(centerX, centerY);
						Vector3 beginDirect = Vector3.left;

						int tmpCount = circleItem.Children.Count;
						float angle = 360f / tmpCount;

						for (int j = _yuzhenTempIndexJ3; j < tmpCount; j++)
						{
							SecurityElement fishItem = circleItem.Children[j] as SecurityElement;
							CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
							fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
							fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
							fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
							fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
							fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
							fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

							Vector3 newDirect = Quaternion.AngleAxis(angle * j, Vector3.forward) * beginDirect;

							Vector3 tmp = newDirect * radius * (ResolutionHeightHalf / 450f);
							Vector3 point1 = tmp + centerPoint;

							tmp = newDirect * (radius + 10) * (ResolutionHeightHalf / 450f);
							Vector3 point2 = tmp + centerPoint;
							List<FishPoint> fishPointList = new List<FishPoint>();
							FishPoint fishPoint1 = new FishPoint();
							fishPoint1.MovePoint = point1;
							FishPoint fishPoint2 = new FishPoint();
							fishPoint2.MovePoint = point2;
							fishPointList.Add(fishPoint1);
							fishPointList.Add(fishPoint2);
							// The last control in the list belongs to the circle being filled.
							Fish_40000112 tmp1 = YuanXingYuZhenTrue(_yuzhenTempCircleControlList[_yuzhenTempCircleControlList.Count - 1].gameObject, _yuzhenTempCircleFishList, direction, newDirect, fishTraceData, fishPointList);
							if (tmp1 != null)
							{
								tmp1.YuZhenUnReady();
							}
						}
						if (roundControl != null)
						{
							roundControl.transform.localPosition = centerPoint;
							roundControl.InitDataOnly(roundTimes, roundSpeed, leaveSpeed, m_GameUIManager.Parent_FirstUI.TransformDirection(Vector3.forward) * direction);
						}

						_yuzhenTempIndexJ3 = 0;
					}
				}
				// Every circle's fish are released and every control is started in the same frame,
				// so all circles begin moving together.
				count = _yuzhenTempCircleControlList.Count;
				for (int n = 0; n < count; n++)
				{
					RoundFishControl_40000112 roundControl = _yuzhenTempCircleControlList[n];
					List<Fish_40000112> circleFishList = roundControl.MyFishList;
					int tmpCount = circleFishList.Count;
					for (int m = 0; m < tmpCount; m++)
					{
						circleFishList[m].YuZhenReady();
					}
					roundControl.CanStartMove = true;
				}
				_yuzhenXMLData3 = null;
				_yuzhenTempCircleFishList = null;
				_yuzhenTempCircleControlList = null;
			}
		}

		/// <summary>
		/// 直接线形鱼阵专用
		/// </summary>
		/// <param name="fishTraceData"></param>
		/// <param name="fishPointList"></param>
		/// <returns></returns>
		private Fish_40000112 DianJuZhen2(CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList)
		{
			GameObject childFish = null;
			childFish = m_GameUIManager.CreateFish(fishTraceData, SetFishMovePointList(fishPointList), m_GameUIManager.GetYuZhenFishDepthByFishKind(fishTraceData.btFishKind),true, true, true);
			Fish_40000112 tmpFish = null;
			if (childFish)
			{
				tmpFish = childFish.GetComponent<Fish_40000112>();
				tmpFish.MyChildObj.SetActive(true);
			}
			return tmpFish;
		}

		/// <summary>
		/// 点聚阵  OK
		/// </summary>
		/// <param name="StartLoadTimes"></param>
		/// <param name="fishTraceData"></param>
		/// <returns></returns>
		private IEnumerator DianJuZhen(float StartLoadTimes, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList, float waitTime = 0)
		{
			yield return new WaitForSeconds(StartLoadTimes);

			if (!isReconnectInYuZhen)
            {
				GameObject childFish = null;
				childFish = m_GameUIManager.CreateFish(fishTraceData, SetFishMovePointList(fishPointList), m_GameUIManager.GetYuZhenFishDepthByFishKind(fishTraceData.btFishKind),true, true, true);
				if (childFish)
				{
					Fish_40000112 tmpFish = childFish.GetComponent<Fish_40000112>();
					tmpFish.MyChildObj.SetActive(true);
					if (StartLoadTimes > 0)
					{
						StartCoroutine(tmpFish.YuZhenStartWait(waitTime));
					}
				}
			}

		}

		/// <summary>
		///圆形鱼阵  OK
		/// </summary>
		/// <param name="StartLoadTimes"></param>
		/// <param name="roundControlObj"></param>
		/// <param name="circleFishList"></param>
		/// <param name="direction"></param>
		/// <param name="newDirect"></param>
		/// <param name="fishTraceData"></param>
		/// <param name="fishPointList"></param>
		private IEnumerator YuanXingYuZhen(float StartLoadTimes, GameObject roundControlObj, List<Fish_40000112> circleFishList, int direction, Vector3 newDirect, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList)
		{
			yield return new WaitForSeconds(StartLoadTimes);

			if (!isReconnectInYuZhen)
			{
				YuanXingYuZhenTrue(roundControlObj, circleFishList, direction, newDirect, fishTraceData, fishPointList);
			}
		}


		private Fish_40000112 YuanXingYuZhenTrue(GameObject roundControlObj, List<Fish_40000112> circleFishList, int direction, Vector3 newDirect, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList)
		{
			// The fish is parented under the circle's control object so the control's rotation
			// carries it.
			GameObject childFish = m_GameUIManager.CreateFish(fishTraceData, SetFishMovePointList(fishPointList), m_GameUIManager.GetYuZhenFishDepthByFishKind(fishTraceData.btFishKind), false, true, true);
			if (childFish != null)
			{
				childFish.transform.parent = roundControlObj.transform;

				Fish_40000112 fishControl = childFish.GetComponent<Fish_40000112>();
				fishControl.MyChildObj.SetActive(true);

				// The heading is the radial direction turned 90 degrees times the spin direction,
				// so each fish faces along the circle.
				Vector3 tmp = Quaternion.AngleAxis(direction * 90, Vector3.forward) * newDirect;
				float tmpRotate = fishControl.GetFishRotateAngle(tmp, m_GameUIManager.Parent_FirstUI);

				childFish.transform.localEulerAngles = new Vector3(tmpRotate, 90, 0);
				circleFishList.Add(fishControl);

				return fishControl;
			}
			return null;
		}

		/// <summary>
		///进入游戏场景信息  OK
		/// </summary>
		/// <param name="mainData"></param>
		/// <returns></returns>
		private IEnumerator LoadGameScene(byte[] mainData)
		{
			UpdateProgress(7);
			CMD_S_GameScene msg = DataParse.BytesToStruct<CMD_S_GameScene>(mainData);
			yield return StartCoroutine(m_GameUIManager.DownLoadBackgroundIMG(msg.btCureSeaSceneKind));


			// The numeric status is parsed as a GameState; a number that is not a defined member
			// still yields that numeric value.
			CurrentGameState = (GameState)(int)Enum.Parse(typeof(GameState), msg.btStatus.ToString());   //当前场景状态

			HasReceiveSenceData = true;


			if (CurrentGameState == GameState.GameState_FishZhen)
			{
				m_GameUIManager.IsYuZhenNote = true;
				m_GameUIManager.Obj_YuZhenNote.SetActive(true);
			}
			// Shooting is enabled and the loading screens are hidden only after the background has
			// loaded.
			GameUIManager_40000112.Instance.IsCanShoop = true;

			UpdateProgress(10);

			//UI显示
			GameBase_HideGameLoadingScene();
			m_GameUIManager.HideLoading();
			m_GameUIManager.InitInputManager();
			Debug.Log("@@@@@ 获取场景信息  btCureSeaSceneKind:" + msg.btCureSeaSceneKind + "  btStatus:" + msg.btStatus);
		}

		/// <summary>
		/// Clears both queues, destroys every fish object still alive (already-destroyed entries
		/// are skipped), then empties the UI fish list.
		/// </summary>
		public void DestroyAllFish()
		{
			FishByteDataList.Clear();
			SpecailFishByteDataList.Clear();
			for (int i = 0, imax = m_GameUIManager.FishList.Count; i < imax; i++)
			{
				if (m_GameUIManager.FishList[i])
				{
					Destroy(m_GameUIManager.FishList[i].gameObject);
				}
			}
			m_GameUIManager.FishList.Clear();
		}

		/// <summary>
		/// 获取起始点数据集合  OK
		/// </summary>
		/// <param name="tracePointItem"></param>
		/// <param name="startPtPyDis"></param>
		/// <returns></returns>
		private List<FishPoint> GetStartFishPointList(SecurityElement tracePointItem, int startPtPyDis, bool needScreenPointToRealPoint)
		{
			List<FishPoint> fishPointTempList = new List<FishPoint>();
			if (tracePointItem.Children.Count < 2)
				return fishPointTempList;

			SecurityElement firstPointItem = tracePointItem.Children[0] as SecurityElement;
			SecurityElement secondPointItem = tracePointItem.Children[1] as SecurityElement;

			Vector3 firstPoint = new Vector3(int.Parse(firstPointItem.Attribute("x")), int.Parse(firstPointItem.Attribute("y")), 0);
			Vector3 secondPoint = new Vector3(int.Parse(secondPointItem.Attribute("x")), int.Parse(secondPointItem.Attribute("y")), 0);

			Vector3 directPoint = Vector3.Normalize(firstPoint - secondPoint) * startPtPyDis + firstPoint;

			for (int j = 0; j < tracePointItem.Children.Count; j++)
			{
				FishPoint fishPoint = new FishPoint();
				SecurityElement pointItem = tracePointItem.Children[j] as SecurityElement;


				if (j == 0)
				{
					fishPoint.MovePoint = directPoint;
				}
				else
				{
					int pointX = int.Parse(pointItem.Attribute("x"));
					int pointY = int.Parse(pointItem.Attribute("y"));
					fishPoint.MovePoint = new Vector3(pointX, pointY, 0);
				}
				if (needScreenPointToRealPoint)
				{
					fishPoint.MovePoint = ScreenPointToRealPoint(fishPoint.MovePoint.x, fishPoint.MovePoint.y);
				}
				// Speed and stop time are read for every point, including the shifted first one.
				fishPoint.MoveSpeed = (float)(int.Parse(pointItem.Attribute("v")) * 0.01);
				fishPoint.StopTime = int.Parse(pointItem.Attribute("stopTime"));

				fishPointTempList.Add(fishPoint);
			}


			return fishPointTempList;
		}

		/// <summary>
		/// 将轨迹从屏幕点转化成真实点
		/// </summary>
		/// <param name="xPoint"></param>
		/// <param name="yPoint"></param>
		/// <returns></returns>
		public Vector3 ScreenPointToRealPoint(float xPoint, float yPoint)
		{
			// Uses depth 500 and applies the seat flip.
			return ScreenPointToRealPoint(xPoint, yPoint, 500, true);
		}
		
		/// <summary>
		/// Inverse of ScreenPointToRealPoint: the point is shifted from the centre to the corner,
		/// flipped for desk stations above 2, then scaled to the 1440x900 grid, so (0,0) becomes
		/// (640,360) and then (720,450).
		/// </summary>
		public void RealPointToScreenPoint(ref float xPoint, ref float yPoint)
		{
			xPoint = xPoint + ResolutionWidth / 2;
			yPoint = yPoint + ResolutionHeight / 2;
			if (MyUserInfo.iDeskStation > 2)
			{
				xPoint = ResolutionWidth - xPoint;
				yPoint = ResolutionHeight - yPoint;
			}
			xPoint = xPoint * (1440f / ResolutionWidth);
			yPoint = yPoint * (900f / ResolutionHeight);
		}

		public Vector3 ScreenPointToRealPoint(float xPoint, float yPoint, float zPoint, bool isIgnore)
		{
			xPoint = xPoint * (ResolutionWidth / 1440f);
			yPoint = yPoint * (ResolutionHeight / 900f);
			// Desk stations above 2 see the table turned 180 degrees: a server x of 0 becomes
			// 1280, then 640 after centring.
			if (isIgnore && (MyUserInfo.iDeskStation > 2))
			{
				xPoint = ResolutionWidth - xPoint;
				yPoint = ResolutionHeight - yPoint;
			}
			return new Vector3(xPoint - ResolutionWidth / 2f, yPoint - ResolutionHeight / 2f, zPoint);
		}

		public Vector3 ScreenPointToRealPoint2(float xPoint, float yPoint, float zPoint)
		{
			// Scales by the device screen size instead of the server grid: with Screen.width 1920,
			// an x of 960 becomes 640, then 0.
			xPoint = (ResolutionWidth / Screen.width) * xPoint;
			yPoint = (ResolutionHeight / Screen.height) * yPoint;
			return new Vector3(xPoint - ResolutionWidth / 2f, yPoint - ResolutionHeight / 2f, zPoint);
		}

		/// <summary>
		/// 金币不足，退出游戏
		/// </summary>
		public override void Action_NO_MONEY_NOTI_GAME()
		{
			// The player is told first, and the game quits only from the message box callback.
			ShowBoxMsg("你身上的游戏币不足！", delegate
			{
				GameBase_QuitGame();
			});
		}

		/// <summary>
		/// 金币不足桌子解散
		/// </summary>
		public override void Action_NoMoneyTickRoom()
		{
			GameBase_QuitGame();
		}

		/// <summary>
		/// 用户离开 OK
		/// </summary>
		/// <param name="userInfo"></param>
		public override void Action_UserLeft(SUserBaseInfo userInfo)
		{
			// The seat is hidden and its user record cleared.
			int direction = GetFishPlayerDirection(userInfo.iDeskStation);
			m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(false);
			UserInfos[direction] = null;
		}

		public override void Action_LeftGame()
		{
			GameBase_QuitGame();
		}

		/// <summary>
		/// 设置背景音乐的大小  OK
		/// </summary>
		public override void Action_ResetBGVolume()
		{
			if (GameUIManager_40000112.Instance != null)
			{
				GameUIManager_40000112.Instance.Audio_GameBG.volume = GameSet.BGMusicVolume;
			}
		}

		/// <summary>
		/// 收到聊天信息 OK 
		/// </summary>
		/// <param name="talkMsg"></param>
		public void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
		{
		}

		/// <summary>
		/// 玩家坐下  OK
		/// </summary>
		/// <param name="userInfo"></param>
		public override void Action_UserSit(SUserBaseInfo userInfo)
		{
			// Stores the user in their seat. When it is this client, it requests the config, marks
			// its own seat, sends ready unless the room seats automatically, marks a reconnect and
			// clears every fish before showing the seat.
			int direction = GetFishPlayerDirection(userInfo.iDeskStation);
			Debug.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction + "  userInfo.iDeskStation:" + userInfo.iDeskStation);
			UserInfos[direction] = userInfo;
			bool bMysel = false;
			if (userInfo.uiUserID == MyUserInfo.uiUserID)    //当前客户端断线
			{
				Debug.Log("玩家坐下！！！！ 2222222222");
				bMysel = true;
				SendGameData(150, 1);    //请求游戏配置
				m_GameUIManager.MyPlayerGroup = m_GameUIManager.PlayerGroups[direction];

				m_GameUIManager.InitInputManager();
				if (!CommonManager.IsAutoSit((uint)GameManager.Instance.CurrentRoomInfo.dwRoomRule))
				{
					SendGameData(180, 1);    //准备
				}

				// Formation fish created in the meantime are suppressed until the next scene
				// change clears this flag.
				isReconnectInYuZhen = true;
				DestroyAllFish();
			}
			m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(true);
			m_GameUIManager.PlayerGroups[direction].ShowUserInfo(userInfo, bMysel);
		}

		/// <summary>
		/// 玩家进入游戏    OK
		/// </summary>
		/// <param name="msgpaa"></param>
		/// <param name="DeskUsers"></param>
		public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
		{
			// Rejected when the result is negative or the user ID is zero.
			if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
			{
				Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
				return;
			}
			MyUserInfo = TSingleton<User>.Instance.UserInfo;
			MyUserInfo.uiUserID = (int)msgpaa.m_unUin;                         //玩家的ID
			MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;						 //桌子的ID
			MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;					 //玩家的坐位的ID
			MyUserInfo.iRoomID = msgpaa.m_usRoomID;

			int myDirection = GetFishPlayerDirection(msgpaa.m_usDeskStation);
			// A direction outside 0 to 6 falls back to the raw desk station.
			if (myDirection < 0 || myDirection > 6)
			{
				myDirection = msgpaa.m_usDeskStation;
			}

			if (UserInfos[myDirection] == null)
			{
				UserInfos[myDirection] = new SUserBaseInfo();
			}

			UserInfos[myDirection].uiUserID = (int)msgpaa.m_unUin;
			UserInfos[myDirection].iDeskNO = msgpaa.m_usDeskIndex;
			UserInfos[myDirection].iDeskStation = msgpaa.m_usDeskStation;
			UserInfos[myDirection].iRoomID = msgpaa.m_usRoomID;
			UserInfos[myDirection].iMoney = TSingleton<User>.Instance.UserInfo.iMoney;
			UserInfos[myDirection].szNickName = TSingleton<User>.Instance.UserInfo.szNickName;


			bool isMe = UserInfos[myDirection].uiUserID == MyUserInfo.uiUserID;

			// Seated users are copied into their seats by direction; null entries are skipped.
			if (DeskUsers != null)
			{
				for (int i = 0; i < DeskUsers.Length; i++)
				{
					if (DeskUsers[i] != null)
					{
						int direction = GetFishPlayerDirection(DeskUsers[i].iDeskStation);
						if (UserInfos[direction] == null)
						{
							UserInfos[direction] = new SUserBaseInfo();
						}
						UserInfos[direction].uiUserID = DeskUsers[i].uiUserID;
						UserInfos[direction].iDeskNO = DeskUsers[i].iDeskNO;
						UserInfos[direction].iDeskStation = DeskUsers[i].iDeskStation;
						UserInfos[direction].iRoomID = DeskUsers[i].iRoomID;
						UserInfos[direction].iMoney = DeskUsers[i].iMoney;
						UserInfos[direction].szNickName = DeskUsers[i].szNickName;
					}
				}
			}
			StartCoroutine(DelayRequestGameConfig(msgpaa, myDirection, isMe));
		}

		/// <summary>
		/// Waits until assets load, then does this client's own setup and shows every occupied
		/// seat.
		/// </summary>
		private IEnumerator DelayRequestGameConfig(CRspEnterGameMsgPara msgpaa, int direction, bool bMysel)
		{
			while (!isAssetLoadComplete)
			{
				yield return new WaitForSeconds(0.5f);
			}
			if (msgpaa.m_unUin == MyUserInfo.uiUserID)    //本房间玩家  
			{
				SendGameData(150, 1);    //请求游戏配置
				m_GameUIManager.MyPlayerGroup = m_GameUIManager.PlayerGroups[direction];

				m_GameUIManager.InitInputManager();
				isReconnectInYuZhen = true;
				DestroyAllFish();
			}

			for (int i = 0; i < UserInfos.Length; i++)
			{
				if (UserInfos[i] != null)
				{
					m_GameUIManager.PlayerGroups[i].gameObject.SetActive(true);
					m_GameUIManager.PlayerGroups[i].ShowUserInfo(UserInfos[i], UserInfos[i].uiUserID == MyUserInfo.uiUserID);
				}
			}
		}

		/// <summary>
		/// 其他玩家进入游戏房间   OK
		/// </summary>
		/// <param name="msgpaa"></param>
		public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
		{
			// A negative flag rejects the message; money is converted to client units and the
			// nickname bytes are decoded before the delayed display.
			if (msgpaa.m_unFlag < 0)
			{
				Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
				return;
			}
			int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);
			// A direction outside 0 to 6 is logged and the message dropped.
			if (direction < 0 || direction > 6)
			{
				direction = msgpaa.m_usDeskStation;
				Debug.LogError("其它用户离开，坐位错误......" + direction.ToString());
				return;
			}
			if (UserInfos[direction] == null)
			{
				UserInfos[direction] = new SUserBaseInfo();
			}
			UserInfos[direction].uiUserID = msgpaa.m_unUin;
			UserInfos[direction].iRoomID = msgpaa.m_usRoomID;
			UserInfos[direction].iDeskNO = msgpaa.m_usDeskIndex;
			UserInfos[direction].iDeskStation = msgpaa.m_usDeskStation;
			UserInfos[direction].iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
			UserInfos[direction].szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);

			StartCoroutine(DelayShowOtherPlayer(direction));
		}

		private IEnumerator DelayShowOtherPlayer(int direction)
		{
			while (!isAssetLoadComplete)
			{
				yield return new WaitForSeconds(0.5f);
			}
			bool bMysel = UserInfos[direction].uiUserID == MyUserInfo.uiUserID;
			m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(true);
			m_GameUIManager.PlayerGroups[direction].ShowUserInfo(UserInfos[direction], bMysel);
		}

		/// <summary>
		/// 其他玩家离开游戏房间   OK
		/// </summary>
		/// <param name="msgpaa"></param>
		public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
		{
			// Same direction rule as entering; a valid seat is cleared and hidden.
			if (msgpaa.m_unFlag < 0)
			{
				Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
				return;
			}
			int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);
			if (direction < 0 || direction > 6)
			{
				direction = msgpaa.m_usDeskStation;
				Debug.LogError("其他用户离开，坐位错误......" + direction.ToString());
				return;
			}
			UserInfos[direction] = null;
			m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(false);
		}

		public override void Action_UserCut(int deskStation)
		{
			Debug.Log("玩家断线了！！");
		}

		/// <summary>
		/// UIManager，方便别的类调用
		/// </summary>
		private GameUIManager_40000112 m_GameUIManager
		{
			// Every access goes through the UI manager singleton, so nothing is cached on this
			// object.
			get { return GameUIManager_40000112.Instance; }
		}
		#endregion


		#region 实现ICSingleton

		private static GameManager_40000112 myInstance;

		/// <summary>
		/// Falls back to FindObjectOfType when Start has not stored the instance yet; returns null
		/// when no such component exists.
		/// </summary>
		public static GameManager_40000112 Instance
		{
			get
			{
				if (myInstance == null)
				{
					myInstance = FindObjectOfType(typeof(GameManager_40000112)) as GameManager_40000112;
				}
				return myInstance;
			}
		}
		#endregion

		#region 销毁后清空变量

		void OnDestroy()
		{
			// Clearing the static reference makes the next Instance access search again instead of
			// returning a destroyed object.
			myInstance = null;
		}

		#endregion

		#region double hit
		private void DoubleHitBreak()
		{
			double_hit_count = 0;
			last_kill_fish_time = 0;
		}
		/// <summary>
		/// Counts this client's own kills that come less than 1 s apart: kills at 0, 0.5 and 1.2 s
		/// give counts 1, 2 and 3, showing 2 and then 3. A gap of 1 s or more resets, and the combo
		/// is shown at 10 and then resets.
		/// </summary>
		private void CheckDoubleHit(CMD_S_HitFish hitFishMsg)
		{
			if (hitFishMsg.wChairID != m_GameUIManager.MyPlayerGroup.UserInfo.iDeskStation)
				return;
			if (last_kill_fish_time == 0)
			{
				double_hit_count = 1;
				last_kill_fish_time = Time.realtimeSinceStartup;

			}
			else
			{
				// 计算时间
				if (Time.realtimeSinceStartup - last_kill_fish_time < 1.0f)
				{
					double_hit_count++;
					last_kill_fish_time = Time.realtimeSinceStartup;
					m_GameUIManager.DoubleHit(double_hit_count);
					if (double_hit_count >= 10)
						DoubleHitBreak();
				}
				else
                {
					DoubleHitBreak();
				}
			}

		}
		/// <summary>
		/// A value of 0 means no combo is in progress; the next own kill starts a new one at count
		/// 1.
		/// </summary>
		float last_kill_fish_time;
		int double_hit_count;
        #endregion

        #region UI界面

        private void UpdateProgress(int _step)
		{
		}

		#endregion
		/// <summary>
		/// Auto-shooting is turned off through the button manager.
		/// </summary>
		public override void CloseAutoShot()
		{
			FishGameButtonManager.Instance.AutoChangeHandler(false);
		}


	}
}
