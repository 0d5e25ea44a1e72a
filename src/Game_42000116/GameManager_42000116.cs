/*
 * Turns server messages for a four-seat fish-shooting table into game state, queued fish spawns
 * and UI updates. HandleData dispatches on the assistant ID, but only after DelayRequestGameConfig
 * has seen the assets finish loading and set _isCanHandleData. Trace messages are parsed into
 * FishDataS or FishDataBoss records and put in queues; IEParseFishData takes at most one entry
 * from each queue every 0.1 s. Formation layouts come from versioned XML files: LoadFishXml
 * schedules delayed coroutines, while LoadFishXml2 stages fish that CreateYuZhenFishAhead builds
 * one per call and CreateYuZhenFishRestAndStart finishes. File coordinates reach local UI space
 * through ScreenPointToRealPoint, which mirrors them for seats 2 and 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Net;
using System.Text;
using System.Security;
using Mono.Xml;
using Game_Fish;
// The scene kind (CureSeaSceneKind) that the scene methods take as an int.
using CureSeaScene = System.Int32;

namespace Game_42000116
{
	/// <summary>
	/// 捕鱼游戏的
	/// </summary>
	public class GameManager_42000116 : GameBase
	{
		/// <summary>
		/// One queued normal-fish trace: the server header plus its points, already converted to
		/// local coordinates by ParseFishTrace. ReadAFishOn smooths the points when the entry is
		/// finally spawned.
		/// </summary>
		public struct FishDataS
		{
			public CMD_S_FishTrace tempMsg;
			public List<FishPoint> FishPoint;
		}

		/// <summary>
		/// One queued boss trace. These are kept in FishBossDataList keyed by fish ID, so a later
		/// trace for the same ID replaces an earlier one that is still waiting.
		/// </summary>
		public struct FishDataBoss
		{
			public CMD_S_SPECIAL_BossFishTrace tempMsg;
			public List<FishPoint> FishPoint;
		}

		/// <summary>
		/// 比赛鱼的种类(类场)
		/// </summary>
		public const int COMPETITION_FISH_NUM = 98;

		/// <summary>
		/// Default btFishKind that SUB_S_SEND_PARTBOMB_KILLED_LT writes into the synthetic hit
		/// message, unless the bomb kind is 29 or 30.
		/// </summary>
		public const int COMPEIION_LITTLE_BOSS_FISH = 99;

		public const int COMPEIION_BIG_BOSS_FISH = 100;

		/// <summary>
		/// Set from server status bytes by Enum.Parse in LoadGameScene and in the boss-change
		/// message. ResetGameState and the competition-over message force it to FishQun, and the
		/// competition scene-change callback sets it to Jiesuan. SUB_S_FISH_BOSS_TRACE reads it.
		/// </summary>
		[NonSerialized] public GameState_42000116 CurrentGameState = GameState_42000116.GameState_Init;

		/// <summary>
		/// 游戏各种配置
		/// </summary>
		[NonSerialized] public CMD_S_CONFIG_INFO ConfigData;
		[NonSerialized] public byte MyGunLevel;
		[NonSerialized] public ushort BulletIDControl = 1;

		/// <summary>
		/// 解析出来的轨迹数据
		/// </summary>
		public List<FishDataS> FishByteDataList = new List<FishDataS> ();
		/// <summary>
		/// Raw SUB_S_FISH_SPECIAL2 payloads kept unparsed, in arrival order. IEParseFishData passes
		/// one per tick to ParseSpecialFishTrace.
		/// </summary>
		public List<byte[]> SpecailFishByteDataList = new List<byte[]> ();

		/// <summary>
		/// Boss traces waiting to spawn, keyed by dwFishID. ParseFishBossTrace fills it;
		/// IEParseFishData spawns one entry per tick and removes it.
		/// </summary>
		public Dictionary<uint, FishDataBoss> FishBossDataList = new Dictionary<uint, FishDataBoss> ();

		/// <summary>
		/// File name of the formation XML under the room's Common/Config folder. Scene-change and
		/// competition messages set it, and LoadFishXml2(index) sets it to "Trace{index}.xml". Both
		/// loaders append ".xml" when the name lacks it.
		/// </summary>
		private string FishTraceXmlFile = "Temp.xml";

		/// <summary>
		/// Must equal the root "version" attribute of the formation XML; on a mismatch both loaders
		/// log and stop without creating anything.
		/// </summary>
		private int FileVersion = 1;

		[HideInInspector] public bool IsEnoughMoneyOnStart = true;

		private Dictionary<uint,float> _getFishTimeDic = new Dictionary<uint, float>();

		/// <summary>
		/// Design canvas size. XML and server coordinates are authored for a 1440x900 space and are
		/// scaled into this size by ScreenPointToRealPoint.
		/// </summary>
		public float ResolutionWidth = 1136.0f;
		public float ResolutionHeight = 640.0f;

		/// <summary>
		/// Half extents bound the visible area around the centred origin, e.g. ±568 by ±320 for
		/// 1136x640. IsInScreen tests against them.
		/// </summary>
		public float ResolutionWidthHalf
		{
			get { return ResolutionWidth / 2.0f; }
		}

		public float ResolutionHeightHalf
		{
			get { return ResolutionHeight / 2.0f; }
		}

		//紧缩数据长度
		private int TraceLength;
		/// <summary>
		/// Byte sizes of the fixed message headers and of one trace point. Start caches them, and
		/// the trace parsers use them to slice payloads, so Start must run before any trace message
		/// is parsed.
		/// </summary>
		private int PointLength;
		private int SpecialTraceLength;
		private int BossTraceLength;


		[HideInInspector] public bool IsLoadingFinish = false;
		private  bool IsQuitGame = false;

		/// <summary>
		/// HasReceiveConfigData turns true when the config message arrives. HasReceiveSenceData
		/// turns true in LoadGameScene once the background download finishes; neither is reset
		/// here.
		/// </summary>
		[HideInInspector] public bool HasReceiveConfigData = false;
		[HideInInspector] public bool HasReceiveSenceData = false;

		public MSG_PaoDian_Config PaoDian_Config;

		public MSG_PaoDian_UserData PaoDian_UserData;

		[HideInInspector] public float PaoDianLeftTime;

		/// <summary>
		/// Set true on the local player's sit or entry, the reconnect path. While true, delayed
		/// formation coroutines skip creating fish, CreateYuZhenFishAhead does nothing, and boss
		/// traces are dropped during the FishZhen state. Scene-change and competition-change
		/// messages set it back to false.
		/// </summary>
		[HideInInspector] public bool isReconnectInYuZhen;

		/// <summary>
		/// Polled every 0.5 s by DelayRequestGameConfig and DelayShowOtherPlayer, which hold their
		/// work until it is true.
		/// </summary>
		[HideInInspector] public bool isAssetLoadComplete;

		/// <summary>
		/// Stays false until DelayRequestGameConfig sees the assets loaded. Until then HandleData
		/// discards messages rather than buffering them.
		/// </summary>
		private bool _isCanHandleData;

		/// <summary>
		/// Registers the singleton and caches the header and point sizes the trace parsers depend
		/// on.
		/// </summary>
		private void Start()
		{
			myInstance = this;
			TraceLength = DataParse.GetStructLength<CMD_S_FishTrace>();
			PointLength = DataParse.GetStructLength<FishTracePoint>();
			SpecialTraceLength = DataParse.GetStructLength<CMD_S_FishSpecialTrace1>();
			BossTraceLength = DataParse.GetStructLength<CMD_S_SPECIAL_BossFishTrace>();
		}

		#region 数据接收处理模块

		/// <summary>
		/// Starts the IEParseFishData loop. It runs until this component's coroutines stop, for
		/// example when its GameObject is destroyed.
		/// </summary>
		public void StartParseFishData()
		{
			StartCoroutine(IEParseFishData());
		}

		#region 礼葵吃鱼任务

		/// <summary>
		/// True only when the last eat-fish config enables the task and names this client's seat;
		/// every config message recomputes it.
		/// </summary>
		private bool _isEatFishTask;

		public bool isEatFishTask
		{
			get { return _isEatFishTask; }
		}

		private CMD_S_LIKUI_EATFISH_CONFIG _liKuiEatConfig;

		public CMD_S_LIKUI_EATFISH_CONFIG liKuiEatConfig
		{
			get { return _liKuiEatConfig; }
		}

		#endregion	

		/// <summary>
		/// Turns auto shooting off through the shared button manager by passing false to its auto
		/// toggle.
		/// </summary>
		public override void CloseAutoShot()
		{
			FishGameButtonManager.Instance.AutoChangeHandler (false);
		}

		/// <summary>
		/// Neither handled ID changes state; the left-time case only logs PaoDianLeftTime and the
		/// current award. PaoDian_Config and PaoDian_UserData are not filled here.
		/// </summary>
		public void HandlePaoDian(NetMessageHead headStruct, byte[] mainData)
		{
			switch (headStruct.dwAssistantID)
			{
				case (uint)NetFishGames.SP_PAODIAN_CONFIG:
					break;
				case (uint)NetFishGames.SC_UPDATE_LEFTTIME:
					//handle left time
					Debug.Log("@@@@@@@@  PaoDianLeftTime:"+PaoDianLeftTime+" dwHandleCode:"+headStruct.dwHandleCode+"  iCurAwardMoney:"+PaoDian_UserData.iCurAwardMoney);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 处理后台传过来的数据
		/// </summary>
		/// <param name="headStruct">Head struct.</param>
		/// <param name="mainData">Main data.</param>
		public override void HandleData(NetMessageHead headStruct, byte[] mainData)
		{
			// Messages that arrive before assets finish loading are dropped here and never
			// replayed.
			if (!_isCanHandleData)
			{
				return;
			}

			switch (headStruct.dwAssistantID)
			{
				case (uint)(NetFishGames.SP_GameScene):
					// Handled in a coroutine so LoadGameScene can wait for the background image
					// download before hiding the loading screen.
					StartCoroutine(LoadGameScene(mainData));
					break;
				case (uint)(NetFishGames.SUB_S_CONFIG_INFO):
					ConfigData = DataParse.BytesToStruct<CMD_S_CONFIG_INFO>(mainData);
					HasReceiveConfigData = true;
					// Converts each cannon level value in place from server gold units to client
					// units. Shots read these converted values through nCannonLevelValList.
					for (int i = 0,count = ConfigData.nCannonLevelValList.Length; i < count; i++)
					{
						ConfigData.nCannonLevelValList[i] = CommonManager.GoldRateSToC(ConfigData.nCannonLevelValList[i]);
					}

                    // Below the tip threshold the player is flagged as short of money at start; at
                    // or above it the flag is reset to true.
                    if (MyUserInfo.iMoney < ConfigData.iClientLessMoneyTip)
                    {
                        IsEnoughMoneyOnStart = false;
                    }
                    else
                    {
                        IsEnoughMoneyOnStart = true;
                    }

					// Every seat that is active in the hierarchy is reset to show level index 0
					// and gun status 0, then refreshes its experience and coin display.
					for (int i = 0; i < m_GameUIManager.PlayerGroups.Length; i++)
					{
						if (m_GameUIManager.PlayerGroups[i].gameObject.activeInHierarchy)
						{
							m_GameUIManager.PlayerGroups[i].UILbl_GunLevel.text = ConfigData.nCannonLevelValList[0].ToString();
							m_GameUIManager.PlayerGroups[i].ChangeGunStatus(0);
							m_GameUIManager.PlayerGroups[i].ShowExpInfo();
							//更新显示金币数
							m_GameUIManager.PlayerGroups[i].UpDateUserInfo();
						}
					}
					Debug.Log ("@@@@@ 获取游戏配置信息 time:"+Time.realtimeSinceStartup+"  dateTime:"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+" nCannonLevelValSize:"+ConfigData.nCannonLevelValSize+" nBulletCountInSereen:"+ConfigData.nBulletCountInSereen+" iClientLessMoneyTip:"+ConfigData.iClientLessMoneyTip+" iClientExitTimes:"+ConfigData.iClientExitTimes);

					break;
				case (uint)(NetFishGames.SUB_S_CHANGE_SCENE):
					Debug.Log("@@@ 切换场景");
					CMD_S_ChangeScene pCange = DataParse.BytesToStruct<CMD_S_ChangeScene>(mainData);

					// szTraceFile is a fixed byte array: it is decoded with the platform default
					// encoding, then trailing NULs and whitespace are trimmed to get the XML name.
					string traceFile = Encoding.Default.GetString(pCange.szTraceFile).Trim(new char[] { '\0' }).Trim();
					FileVersion = pCange.szFileVersion;

					// Queues are cleared and off-screen fish destroyed before the new XML is
					// staged, so no fish from the old scene is spawned after the switch.
					ChangeSceneClearData();
					Debug.Log("  fileName:" + traceFile + "  fileVersion:" + FileVersion + "  indexLength"+traceFile.IndexOf('.')+" CureSeaSceneKind:"+pCange.CureSeaSceneKind);
					FishTraceXmlFile = traceFile;

					isReconnectInYuZhen = false;
					// Stages the new formation first, then starts the scene transition, the boss
					// preload and the background load for the same scene kind.
					LoadFishXml2();
					StartCoroutine(m_GameUIManager.ChangeSence((CureSeaScene)pCange.CureSeaSceneKind));
					HW2Loading_42000116.Instance.LoadBossFishByScene((CureSeaScene)pCange.CureSeaSceneKind, false, 1f, 10f);
					StartCoroutine(GameUIManager_42000116.Instance.changeSceneControl.LoadSceneBG((CureSeaScene)pCange.CureSeaSceneKind));
					break;
				case (uint)(NetFishGames.SUB_S_MONEY_NOTIFY):
                    CMD_S_MONEY_NOTIFY mMsg = DataParse.BytesToStruct<CMD_S_MONEY_NOTIFY>(mainData);
					// Maps the server chair to a local seat; a result outside 0..3 is only logged.
					// Note that the local user's cached money is refreshed from MyPlayerGroup
					// whichever seat changed.
					int mDirection = GetFishPlayerDirection(mMsg.wChairID);
					if (IsValidDirection(mDirection))
					{
						if (m_GameUIManager.PlayerGroups[mDirection].gameObject.activeInHierarchy)
						{
							m_GameUIManager.PlayerGroups[mDirection].UserInfo.iMoney = CommonManager.GoldRateSToC(mMsg.iMoney);
							m_GameUIManager.PlayerGroups[mDirection].UpDateUserInfo();
						}
						else
						{
							Debug.LogError("玩家信息没有显示出来");
						}

						CommonBase._MyUserInfo.iMoney = GameUIManager_42000116.Instance.MyPlayerGroup.UserInfo.iMoney;
					}
					else
					{
						Debug.Log("错误！！！   direction:" + mDirection);
					}


					break;
				case (uint)(NetFishGames.SUB_S_FISH_SPECIAL1):
					// Receiving special fish ends any formation state and hides its notice. Traces
					// whose kind or FishKindGroup1 equals 50 are skipped by ParseFishTrace.
					ResetGameState();
					ParseFishTrace(mainData, 50);
					break;
				case (uint)(NetFishGames.SUB_S_FISH_SPECIAL2):
					ResetGameState();
					// Kept raw; parsing is deferred to the drain loop so that a burst of special
					// fish is spread over ticks.
					SpecailFishByteDataList.Add(mainData);
					break;
				case (uint)(NetFishGames.SUB_S_FISH_SPECIAL3):
					CMD_S_FishSpecialTrace2 fishSpecialC = DataParse.BytesToStruct<CMD_S_FishSpecialTrace2>(mainData);
					// Circle fish are built directly by the UI manager rather than queued; 65 is
					// passed through as given.
					StartCoroutine(m_GameUIManager.CreateCircleFish(fishSpecialC, 65));
					break;
				case (uint)(NetFishGames.SUB_S_DIAN_PAO):
					CMD_S_UserShoot userShoot = DataParse.BytesToStruct<CMD_S_UserShoot>(mainData);
					int direction = GetFishPlayerDirection(userShoot.wChairID);
					// The cannon level index selects both the shown number and the converted value
					// from the config. The angle arrives as ten times its value, e.g. 455 becomes
					// 45.5. The seat is not range-checked here.
					m_GameUIManager.PlayerGroups[direction].ShotGun(ConfigData.nCannonShowNumList[userShoot.byCannonLevelIndex], userShoot.dwBulletID, ConfigData.nCannonLevelValList[userShoot.byCannonLevelIndex], userShoot.fAngle / 10.0f,false,0,userShoot.btCurCannonType);
					break;
				case (uint)(NetFishGames.SUB_S_HIT_FISH):
					// The payload is a fixed CMD_S_HitFish header, followed by HitSubFishItem
					// records for the extra fish caught with it.
					int mainLength = DataParse.GetStructLength<CMD_S_HitFish>();

					byte[] copyMainData = new byte[mainLength];
					Array.Copy(mainData, copyMainData, mainLength);

					CMD_S_HitFish hitFishMsg = DataParse.BytesToStruct<CMD_S_HitFish>(copyMainData);
                    hitFishMsg.iFishScore = CommonManager.GoldRateSToC(hitFishMsg.iFishScore);

					//解析次级鱼
					List<HitSubFishItem> subFishItemList = new List<HitSubFishItem>();
					// The tail is parsed only when the header reports extra fish; the record count
					// then comes from the tail length, not from nFloatFishCount.
					if (hitFishMsg.nFloatFishCount > 0)
					{
						byte[] subFishByteData = new byte[mainData.Length - mainLength];
						Array.Copy(mainData, mainLength, subFishByteData, 0, mainData.Length - mainLength);
						subFishItemList = DataParse.ByteListToStructList<HitSubFishItem>(subFishByteData);
						for (int i = 0,count = subFishItemList.Count; i < count; i++)
						{
							HitSubFishItem item = subFishItemList[i];
                            // HitSubFishItem is copied out of the list as a struct, so the
                            // converted score has to be written back to the same index.
                            item.iFishScore = CommonManager.GoldRateSToC(item.iFishScore);
							subFishItemList[i] = item;
						}
					}

					FishManager_42000116.Instance.HandleHitFish(hitFishMsg, subFishItemList);

					// Feeds the combo counter, which only counts hits from the local seat.
					CheckDoubleHit(hitFishMsg);

					break;
				case (uint)(NetFishGames.SUB_S_SET_ENERGY):
					CMD_S_CannonEnergyAndZhongli energyMsg = DataParse.BytesToStruct<CMD_S_CannonEnergyAndZhongli>(mainData);
					int energyDirection = GetFishPlayerDirection(energyMsg.wChairID);


					if (IsValidDirection(energyDirection))
					{
						// btFlag from the energy message is passed straight through as the gun
						// status.
						m_GameUIManager.PlayerGroups[energyDirection].ChangeGunStatus(energyMsg.btFlag);
					}

					break;
				case (uint)(NetFishGames.SUB_S_CAICHOU_OVER):
					Debug.Log("@@@@ 获取捕获鱼个数等分数信息 Time:"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					int fishInfoLength = DataParse.GetStructLength<CMD_S_CptrFishInfo>();
					// At least one byte of fish-item data must follow the header; otherwise the
					// whole HandleData call returns.
					if (mainData.Length <= fishInfoLength)
					{
						Debug.LogError(" mainData.Length <= fishInfoLength");
						return;
					}

					byte[] copyFishInfoData = new byte[fishInfoLength];
					byte[] copyFishItemData = new byte[mainData.Length - fishInfoLength];

					Array.Copy(mainData, copyFishInfoData, fishInfoLength);
					Array.Copy(mainData, fishInfoLength, copyFishItemData, 0, copyFishItemData.Length);

					CMD_S_CptrFishInfo fishInfo = DataParse.BytesToStruct<CMD_S_CptrFishInfo>(copyFishInfoData);
					fishInfo.iWinMoney = CommonManager.GoldRateSToC(fishInfo.iWinMoney);
					List<CMD_S_CptrFishItem> fishItemList = DataParse.ByteListToStructList<CMD_S_CptrFishItem>(copyFishItemData);
					// Counts are indexed by fish kind minus one, so btFishKind is expected to be
					// 1..31 (kind 1 goes to slot 0, kind 31 to slot 30). A repeated kind
					// overwrites the earlier count.
					uint[] FishNumArray = new uint[31];
					for (int i = 0,count = fishItemList.Count; i < count; i++)
					{
						CMD_S_CptrFishItem item = fishItemList[i];
						FishNumArray[item.btFishKind - 1] = item.wFishCount;
					}
					m_GameUIManager.UI_Settlement.ShowInfo(fishInfo.iWinMoney, m_GameUIManager.MyPlayerGroup.UserInfo.iMoney,FishNumArray);
					break;
				case (uint)(NetFishGames.SUB_S_FISH_TRACE):
					CMD_S_LockFish lockMsg = DataParse.BytesToStruct<CMD_S_LockFish>(mainData);
					int lockDirection = GetFishPlayerDirection(lockMsg.wChairID);
					if (IsValidDirection(lockDirection))
					{
						// btLock 1 searches the live fish for the locked ID and stops at the first
						// match; if none matches, the seat's lock is left unchanged. Any other
						// value clears the lock.
						if (lockMsg.btLock == 1)
						{
							Dictionary<uint, Fish_42000116> dic = FishManager_42000116.Instance.FishList;
							foreach (Fish_42000116 temp in dic.Values)
							{
								if (lockMsg.dwFishID == temp.FishData.dwFishID)
								{
									m_GameUIManager.PlayerGroups[lockDirection].SetLockFish(temp);
									break;
								}
							}
						}
						else
						{
							m_GameUIManager.PlayerGroups[lockDirection].SetLockFish(null);
						}
					}
					break;
				// Robot shot: the robot's seat fires, HelJiQiRen_ID records which user chair
				// processes it, and ShotGun gets true plus the robot chair.
				case 536870931: //机器人开炮
					CMD_S_RobotShoot robotShoot = DataParse.BytesToStruct<CMD_S_RobotShoot>(mainData);
					int robotDirection = GetFishPlayerDirection(robotShoot.btRobotChairID);
					m_GameUIManager.PlayerGroups[robotDirection].HelJiQiRen_ID = robotShoot.btProcUserChairID;
					m_GameUIManager.PlayerGroups[robotDirection].ShotGun(ConfigData.nCannonShowNumList[robotShoot.btCannonLevelIndex], robotShoot.dwBulletID, ConfigData.nCannonLevelValList[robotShoot.btCannonLevelIndex], robotShoot.fAngle / 10.0f, true, robotShoot.btRobotChairID,robotShoot.btCurCannonType);
					break;
				case (uint)(NetFishGames.SUB_S_SEND_PARTBOMB_KILLED_LT):
					SUB_S_SEND_PARTBOMB_KILLED_LT(mainData);
					break;
				case (uint)(NetFishGames.SUB_S_EATFISH_TIAOJIAN):
					CMD_S_LIKUI_EATFISH_CONFIG likuiEatConfig = DataParse.BytesToStruct<CMD_S_LIKUI_EATFISH_CONFIG>(mainData);
					_liKuiEatConfig = likuiEatConfig;
					// The task is active only when the server enables it and the chair it names is
					// this client's desk station.
					if (_liKuiEatConfig.bEnableEatFish != 0 && MyUserInfo.iDeskStation == _liKuiEatConfig.btProcEatChairID)
					{
						_isEatFishTask = true;
					}
					else
					{
						_isEatFishTask = false;
					}
					break;
				case (uint)(NetFishGames.SUB_S_EATFISH_SPECIAL):
					CMD_S_LIKUI_EATFISH_BROADCAST likuiEatBrocast = DataParse.BytesToStruct<CMD_S_LIKUI_EATFISH_BROADCAST>(mainData);
					FishManager_42000116.Instance.LiKuiEatFish(likuiEatBrocast);
					break;
				case (uint)(NetFishGames.SUB_S_FISH_BOSS_TRACE):
					// Boss traces are parsed unless the client is reconnecting during a formation;
					// kind 50 is excluded here as well.
					if (!isReconnectInYuZhen || CurrentGameState != GameState_42000116.GameState_FishZhen)
					{
						ParseFishBossTrace(mainData, 50);
					}
					break;
				case (uint)(NetFishGames.SUB_S_FISH_7_ATTACH):
					// 旋风鱼子鱼
					int childTraceLength = DataParse.GetStructLength<CMD_S_DLX_ChildFishTrace>();
					byte[] copyChildMainData = new byte[childTraceLength];
					Array.Copy(mainData, copyChildMainData, childTraceLength);
					CMD_S_DLX_ChildFishTrace childParentMsg = DataParse.BytesToStruct<CMD_S_DLX_ChildFishTrace>(copyChildMainData);

					int childPointLength = DataParse.GetStructLength<stDlxChildTracePoint>() * childParentMsg.nChildCount;
					byte[] copyChildData = new byte[childPointLength];
					Array.Copy(mainData, childTraceLength, copyChildData, 0, childPointLength);
					List<stDlxChildTracePoint> childList = DataParse.ByteListToStructList<stDlxChildTracePoint>(copyChildData);

					// Groups the child points by btBelongCount so that each parent group gets its
					// own list, in arrival order.
					Dictionary<int, List<stDlxChildTracePoint>> dicChild = new Dictionary<int, List<stDlxChildTracePoint>>();
					for(int i = 0,count = childList.Count;i < count;i++)
					{
						stDlxChildTracePoint child = childList[i];
						if(!dicChild.ContainsKey(child.btBelongCount))
						{
							dicChild.Add(child.btBelongCount,new List<stDlxChildTracePoint>());
						}
						List<stDlxChildTracePoint> myChildList = dicChild[child.btBelongCount];
						myChildList.Add(child);
					}
					FishManager_42000116.Instance.SetBoss25AttachFish07(dicChild);

					break;
				case (uint)(NetFishGames.SUB_S_FISH_28_CHANGE):
					CMD_S_ChangeBoss bossChange = DataParse.BytesToStruct<CMD_S_ChangeBoss>(mainData);
					// The status byte is parsed through its decimal string, so a value of 3 maps
					// to the enum member whose value is 3.
					CurrentGameState = (GameState_42000116)Enum.Parse(typeof(GameState_42000116), bossChange.btStatus.ToString());

					// Clears queued and off-screen fish, switches the boss scene, tells
					// FishManager about the change, preloads the boss, then plays music 4.
					ChangeSceneClearData();

					GameUIManager_42000116.Instance.changeSceneControl.ChangeSceneBoss((CureSeaScene)bossChange.btCureSeaSceneKind);
					FishManager_42000116.Instance.ChangeSceneFishHandler(true);

					HW2Loading_42000116.Instance.LoadBossFishByScene((CureSeaScene)bossChange.btCureSeaSceneKind, true, 1f, 0f);

					AudioManager_42000116.Instance.PlayBGMusic(4);
					break;
				case (uint)(NetFishGames.SUB_S_FISH_INVALID):
					CMD_S_NotifyFishInvalid fishInvalidMsg = DataParse.BytesToStruct<CMD_S_NotifyFishInvalid>(mainData);
					FishManager_42000116.Instance.Fish24AutoDestroy(fishInvalidMsg);
					break;
				case (uint)(NetFishGames.SUB_S_SWITCH_CANNON):
					CMD_S_CannonChangedNotify mSwitchCanon = DataParse.BytesToStruct<CMD_S_CannonChangedNotify>(mainData);
					int mCanonDirection = GetFishPlayerDirection(mSwitchCanon.btChairID);
					if (IsValidDirection(mCanonDirection))
					{
						int tmpMode = mSwitchCanon.btCurCannonType;
						// Every cannon type other than 1 is shown as status 0.
						tmpMode = tmpMode != 1 ? 0 : tmpMode;
						m_GameUIManager.PlayerGroups[mCanonDirection].ChangeGunStatus(tmpMode);
					}
					break;
				case (uint)(NetFishGames.SUB_S_LASER_TURRET_END):
					CMD_S_LYFB_EndShootNotify lyfbEndNotify = DataParse.BytesToStruct<CMD_S_LYFB_EndShootNotify>(mainData);
					int lyfbDirection = GetFishPlayerDirection(lyfbEndNotify.btChairID);
					if (IsValidDirection(lyfbDirection))
					{
						// Shows the converted total score together with the current rate for that
						// seat's laser turret control.
						m_GameUIManager.PlayerGroups[lyfbDirection].lyfbControl.ShowTotalScore(CommonManager.GoldRateSToC(lyfbEndNotify.iFishScore), (int)lyfbEndNotify.btCurRate);
					}
					break;
				case (uint)(NetFishGames.SUB_S_FIFHT_CAPTURETFISH)://闪电鱼
					CMD_S_SDLS_CaptureFishNotify sdslMsg = DataParse.BytesToStruct<CMD_S_SDLS_CaptureFishNotify>(mainData);
                    Debug.Log ("============闪电鱼返回:" + sdslMsg.btIsEnd+","+sdslMsg.btChairID);
					// The score is converted before JudgeShanDian reads it. The coroutine runs on
					// FishManager, so it lives as long as that component does.
					sdslMsg.iFishScore = CommonManager.GoldRateSToC(sdslMsg.iFishScore);

					int sdslDirection = GetFishPlayerDirection(sdslMsg.btChairID);
					if (IsValidDirection(sdslDirection))
					{
						FishManager_42000116.Instance.StartCoroutine(FishManager_42000116.Instance.JudgeShanDian(sdslMsg));
					}
					break;
				case (uint)(NetFishGames.SUB_S_NOTIFY_SEND_ZTP_TIMEOUT):
					CMD_S_ZTP_EndShootNotify ztpMsg = DataParse.BytesToStruct<CMD_S_ZTP_EndShootNotify> (mainData);
					int ztpDirection = GetFishPlayerDirection (ztpMsg.btChairID);
					if (IsValidDirection (ztpDirection)) {
						GameUIManager_42000116.Instance.PlayerGroups [ztpDirection].ChangeZTPToBombStatus ();
					}
					break;
                case (uint)(NetFishGames.SUB_S_SEND_LHZDX_PRIZE)://打開激光獎勵
					// Laser prize: a CMD_S_HitLhzdxFish header followed by nBombCount
					// stLhzdxZhenItem records.
					int lhMainLength = DataParse.GetStructLength<CMD_S_HitLhzdxFish>();

					byte[] lhCopyMainData = new byte[lhMainLength];
					Array.Copy(mainData, lhCopyMainData, lhMainLength);

					CMD_S_HitLhzdxFish lhMsg = DataParse.BytesToStruct<CMD_S_HitLhzdxFish>(lhCopyMainData);
					lhMsg.iFishScore = CommonManager.GoldRateSToC(lhMsg.iFishScore);

					int zhenItemLength = DataParse.GetStructLength<stLhzdxZhenItem>() * lhMsg.nBombCount;
					byte[] lhZhenData = new byte[zhenItemLength];
					Array.Copy(mainData, lhMainLength, lhZhenData, 0, zhenItemLength);
					List<stLhzdxZhenItem> zhenList = DataParse.ByteListToStructList<stLhzdxZhenItem>(lhZhenData);

					int lhzdxDirection = Instance.GetFishPlayerDirection(lhMsg.btChairID);

					// An unknown seat returns from HandleData before the effect and the sound.
					if (!IsValidDirection(lhzdxDirection))
					{
						return;
					}
					
					GameUIManager_42000116.Instance.PlayerGroups[lhzdxDirection].tipEffectControl
						.ShowZDXDeadEffectTip(lhMsg, zhenList);
			
					// For the local seat, automatic score refresh is paused for 5·(bombs+1); for
					// example, 3 bombs gives 20.
					if (lhMsg.btChairID == Instance.MyUserInfo.iDeskStation)
					{
						GameUIManager_42000116.Instance.DisableAutoUpdateScore(5 * (lhMsg.nBombCount + 1));
					}

					AudioManager_42000116.Instance.PlayHitFishById(28);
					break;
				case (uint)(NetFishGames.SUB_S_FISH_SPECIAL4): //花矩阵
					// Flower matrix: a CMD_S_FishSpecialTrace3 header followed by nInitCount trace
					// points.
					int fish3Length = DataParse.GetStructLength<CMD_S_FishSpecialTrace3>();

					byte[] copyMainData3 = new byte[fish3Length];
					Array.Copy(mainData, copyMainData3, fish3Length);

					CMD_S_FishSpecialTrace3 fishMsg3 = DataParse.BytesToStruct<CMD_S_FishSpecialTrace3>(copyMainData3);

					int fishPointLength2 = DataParse.GetStructLength<Game_Fish.FishTracePoint>() * fishMsg3.nInitCount;
					byte[] fishPointData2 = new byte[fishPointLength2];
					Array.Copy(mainData, fish3Length, fishPointData2, 0, fishPointLength2);
					List<Game_Fish.FishTracePoint> pointList2 = DataParse.ByteListToStructList<Game_Fish.FishTracePoint>(fishPointData2);

					List<FishPoint> fishPointList2 = new List<FishPoint>();
					for (int i = 0; i < pointList2.Count; i++)
					{
						FishPoint fhp2 = new FishPoint();
						fhp2.MovePoint = ScreenPointToRealPoint((float)pointList2[i].nInitX, pointList2[i].nInitY);
						// nSpead is stored as hundredths, e.g. 250 becomes a move speed of 2.5.
						fhp2.MoveSpeed = (float)(pointList2[i].nSpead * 0.01);
						fishPointList2.Add(fhp2);
					}

					CreateSpecialTracePlaneModel(fishMsg3, fishPointList2);
					break;
				case (uint)(NetFishGames.SUB_S_FISH_SPECIAL5): //矩阵圆圈式
					// Circle line formation: a CMD_S_FishSpecialTrace4 header followed by
					// sInitCount trace points, handled like the flower matrix but built by
					// CreateSpecialTraceLineCircle.
					int fish4Length = DataParse.GetStructLength<CMD_S_FishSpecialTrace4>();

					byte[] copyMainData4 = new byte[fish4Length];
					Array.Copy(mainData, copyMainData4, fish4Length);

					CMD_S_FishSpecialTrace4 fishMsg4 = DataParse.BytesToStruct<CMD_S_FishSpecialTrace4>(copyMainData4);

					int fishPointLength3 = DataParse.GetStructLength<Game_Fish.FishTracePoint>() * fishMsg4.sInitCount;
					byte[] fishPointData3 = new byte[fishPointLength3];
					Array.Copy(mainData, fish4Length, fishPointData3, 0, fishPointLength3);
					List<Game_Fish.FishTracePoint> pointList3 = DataParse.ByteListToStructList<Game_Fish.FishTracePoint>(fishPointData3);

					List<FishPoint> fishPointList3 = new List<FishPoint>();
					for (int i = 0; i < pointList3.Count; i++)
					{
						FishPoint fhp3 = new FishPoint();
						fhp3.MovePoint = ScreenPointToRealPoint((float)pointList3[i].nInitX, pointList3[i].nInitY);
						fhp3.MoveSpeed = (float)(pointList3[i].nSpead * 0.01);
						fishPointList3.Add(fhp3);
					}

					CreateSpecialTraceLineCircle(fishMsg4, fishPointList3);
					break;
				case (uint)(NetFishGames.SUB_S_CHANGE_COMPETITION): //广播切换到比赛场景
					Debug.Log("@@@ 切换到比赛场景:" + mainData.Length);
					CMD_S_ChangeCompetition cMsg = DataParse.BytesToStruct<CMD_S_ChangeCompetition>(mainData);
					// Marks the scene-change target as the competition and starts the countdown,
					// then stages that match's formation XML as a normal scene change does.
					m_GameUIManager.ChangeSceneOverState = GameState_42000116.GameState_FishCompetition;
					m_GameUIManager.SetCompetitionStartCountDown(cMsg.delay_time);
					string cGameXmlFile = Encoding.Default.GetString(cMsg.szTraceFile).Trim(new char[] { '\0' }).Trim();
					FileVersion = cMsg.szFileVersion;

					isReconnectInYuZhen = false;

					FishTraceXmlFile = cGameXmlFile;
					LoadFishXml2();

					// When the transition finishes, the callback sets the waiting state and clears
					// fish, so fish from before the change survive until then.
					StartCoroutine(m_GameUIManager.ChangeSence((CureSeaScene)cMsg.CureSeaSceneKind,
						() =>
						{
							CurrentGameState = GameState_42000116.GameState_Jiesuan;	//等待捕鱼大赛倒计时
							ChangeSceneClearData();
						}));
					Debug.Log("  fileName:" + cGameXmlFile + "  fileVersion:" + FileVersion + "  indexLength" + cGameXmlFile.IndexOf('.') + " CureSeaSceneKind:" + cMsg.CureSeaSceneKind);
					break;
				case (uint)(NetFishGames.SUB_S_COMPETITION_GAMEOVER):
					// Reads exactly six award records back to back; the payload must hold at least
					// six times the record size.
					int indexCompetition = DataParse.GetStructLength<One_AwardCompetition>();
					List<One_AwardCompetition> listComeptitionAward = new List<One_AwardCompetition>();

					string strResult=string.Empty;
					for (int i = 0; i < 6; i++)
					{
						byte[] tempByte = new byte[indexCompetition];
						Array.Copy(mainData, indexCompetition * i, tempByte, 0, indexCompetition);
						One_AwardCompetition oneAwardCompetition = DataParse.BytesToStruct<One_AwardCompetition>(tempByte);
						listComeptitionAward.Add(oneAwardCompetition);

						strResult += string.Format("id:{0} rank:{1}  ", oneAwardCompetition.userID, oneAwardCompetition.rank);
					}

					Debug.Log("比赛结束奖励结算:" + strResult);

					// Leaving the competition returns the state to FishQun before the result UI is
					// shown.
					CurrentGameState = GameState_42000116.GameState_FishQun;
					//添加比赛场的游戏结算
					m_GameUIManager.CompetitionOver(listComeptitionAward);
					break;
				case (uint)(NetFishGames.SUB_S_COMEPTITION_GETSCORE):
					CMD_S_CompetitionScores scMsg = DataParse.BytesToStruct<CMD_S_CompetitionScores>(mainData);
					m_GameUIManager.RefreshCompetitionScore(scMsg);
					break;
				case (uint)(NetFishGames.SUB_S_COMPETITION_RULE): //比赛规则
					CMD_S_CompetitionRule ruleMsg = DataParse.BytesToStruct<CMD_S_CompetitionRule>(mainData);

					m_GameUIManager.CompetitionRule(ruleMsg);
					Debug.Log("收到比赛规则");
					break;
				case (uint)(NetFishGames.SUB_GR_COMPETITIONGAME_STATE): //捕鱼状态信息

					CMD_S_GameState gsMsg = DataParse.BytesToStruct<CMD_S_GameState>(mainData);
					m_GameUIManager.ReceiveGameState(gsMsg);
					Debug.Log("收到玩家在比赛中按下home键处理");
					break;
				case (uint)(NetFishGames.SUB_S_FISH_LUCK_BOMB_RESPONSE):
					Transform effParent = m_GameUIManager.Parent_GameUI;
					// InverseTransformVector ignores the parent's position and only applies its
					// rotation and scale, so both values are direction-like offsets and
					// Vector3.zero always maps to zero.
					Vector3 oldPos = effParent.InverseTransformVector(m_GameUIManager.MyPlayerGroup.Trans_Center.position);
					Vector3 newPos = effParent.InverseTransformVector(Vector3.zero);
					FishGameButtonManager.Instance.LuckBoomResponseHandler(mainData, effParent, oldPos, newPos);
					break;    

				default:
					break;

			}
		}

		/// <summary>
		/// Builds a synthetic CMD_S_HitFish from a partial-bomb message and routes it to the bomb
		/// or hit handler. The payload is a CMD_S_PartBombKilledList header followed by 4-byte fish
		/// IDs.
		/// </summary>
		private void SUB_S_SEND_PARTBOMB_KILLED_LT(byte[] mainData)
		{
			Debug.Log("局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹");
			int mainLength = DataParse.GetStructLength<CMD_S_PartBombKilledList>();

			byte[] copyMainData = new byte[mainLength];
			byte[] copySubData = new byte[mainData.Length - mainLength];
			// Splits the payload into header bytes and tail bytes in one pass.
			for (int i = 0; i < mainData.Length; i++)
			{
				if (i < mainLength)
				{
					copyMainData[i] = mainData[i];
				}
				else
				{
					copySubData[i - mainLength] = mainData[i];
				}
			}
			CMD_S_PartBombKilledList partBombMsg = DataParse.BytesToStruct<CMD_S_PartBombKilledList>(copyMainData);
            partBombMsg.iFishScore = CommonManager.GoldRateSToC(partBombMsg.iFishScore);
			int fishListCount = partBombMsg.nListCount;
			uint[] arrayFishItemData = new uint[fishListCount];
			CMD_S_HitFish hitFish;
			hitFish = new CMD_S_HitFish();

			// Starts from the little-boss kind; bomb kinds 29 and 30 replace it before
			// HandleBombFish is called.
			hitFish.btFishKind = COMPEIION_LITTLE_BOSS_FISH;
			hitFish.byCannonLevelIndex = partBombMsg.byCannonLevelIndex;
			hitFish.dwBulletID = partBombMsg.dwBulletID;
			hitFish.dwFishID = partBombMsg.dwBombFishID;
			hitFish.wChairID = (byte)partBombMsg.btChairID;
			hitFish.iFishScore = partBombMsg.iFishScore;
			hitFish.nCaptureNetX = partBombMsg.nCaptureNetX;
			hitFish.nCaptureNetY = partBombMsg.nCaptureNetY;
			hitFish.nFloatFishCount = partBombMsg.nListCount;
			hitFish.FishKindGroup1 = (byte)partBombMsg.btFishKind;
			hitFish.btPropMark = (byte)partBombMsg.btPropMark;



			List<HitSubFishItem> subFishItemList = new List<HitSubFishItem>();
			byte[] tmpLonger = new byte[8];
			// Each 4-byte ID goes into bytes 4..7 of an 8-byte buffer whose first four bytes are
			// never written and stay zero. On a little-endian host, NetworkToHostOrder then swaps
			// the whole long and the cast keeps the low half, so the four bytes are read
			// most-significant first. For example, 00 00 01 02 gives 258. Trailing bytes beyond a
			// multiple of 4 are ignored.
			for (int ii = 0; ii < (int)copySubData.Length / 4; ii++)
			{
				HitSubFishItem sub;
				sub = new HitSubFishItem();
				Array.Copy(copySubData, ii * 4, tmpLonger, 4, 4);
				//一个鱼ID十六进制 0xaabbccdd (从小至大)
				sub.dwFishID = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt64(tmpLonger, 0));

				subFishItemList.Add(sub);
			}

			// Bomb kinds 29 and 30 take their own handler; every other kind is treated as a normal
			// hit with extra fish.
			if (partBombMsg.btFishKind == 29 || partBombMsg.btFishKind == 30)
			{
				hitFish.btFishKind = partBombMsg.btFishKind;
				FishManager_42000116.Instance.HandleBombFish(hitFish, subFishItemList);
			}
			else
			{
				FishManager_42000116.Instance.HandleHitFish(hitFish, subFishItemList);
			}
		}

		#endregion

		#region 自定义方法

		/// <summary>
		/// Returns the RoomLevelNames member name when the level is defined in that enum, and the
		/// fixed fallback text otherwise.
		/// </summary>
		private string GetRoomLevelName(int level)
		{
			if (Enum.IsDefined(typeof(RoomLevelNames), level))
			{
				RoomLevelNames enumType = (RoomLevelNames)Enum.Parse(typeof(RoomLevelNames), level.ToString());
				return enumType.ToString();
			}
			else
			{
				return "捕鱼";
			}
		}

		/// <summary>
		/// Any state other than Init falls back to FishQun when special fish arrive. The
		/// formation notice is also hidden.
		/// </summary>
		private void ResetGameState()
		{
			// Init is left alone so that special fish arriving before the first scene do not
			// change the starting state.
			if (CurrentGameState != GameState_42000116.GameState_Init)
			{
				CurrentGameState = GameState_42000116.GameState_FishQun;
			}

			if (m_GameUIManager.IsYuZhenNote)
			{
				m_GameUIManager.IsYuZhenNote = false;
				m_GameUIManager.Obj_YuZhenNote.SetActive(false);
			}
		}

		/// <summary>
		/// 开启线程 解析来的鱼的数据    防止丢帧太严重
		/// </summary>
		/// <returns>The parse fish data.</returns>
		private IEnumerator IEParseFishData()
		{
			// Each 0.1 s tick spawns at most one normal fish, one special group and one boss. An
			// exception is logged and the loop continues; the failing item has already been
			// removed, so it is dropped.
			while (true)
			{
				try
				{
					// While FishStopTime is positive, nothing is taken from the queues; entries
					// wait rather than being discarded.
					if (m_GameUIManager.FishStopTime <= 0)
					{
						if (FishByteDataList.Count > 0)
						{
							FishDataS FishDa = FishByteDataList[0];
							FishByteDataList.RemoveAt(0);
							ReadAFishOn(FishDa);
						}

						if ((SpecailFishByteDataList.Count > 0) && (SpecailFishByteDataList.Count > 0))
						{
							byte[] mainData = SpecailFishByteDataList[0];
							SpecailFishByteDataList.RemoveAt(0);
							ParseSpecialFishTrace(mainData);
						}

						if (FishBossDataList.Count > 0)
						{
							uint tmpId = 0;
							// Takes whichever boss entry the dictionary enumerates first, then
							// removes it by its ID after the loop.
							foreach(FishDataBoss bossFish in FishBossDataList.Values)
							{
								FishManager_42000116.Instance.CreateBossFish(bossFish.tempMsg, bossFish.FishPoint);
								tmpId = bossFish.tempMsg.dwFishID;
								break;
							}
							
							if(FishBossDataList.ContainsKey(tmpId))
							{
								FishBossDataList.Remove(tmpId);
							}
						}


					}
				}
				catch (Exception err)
				{
					Debug.LogError("生成一条鱼出错了！！！" + err.Message + "\n" + err.StackTrace);
				}
				yield return new WaitForSeconds(0.1f);
			}
		}

		/// <summary>
		/// 读取一条鱼
		/// </summary>
		private void ReadAFishOn(FishDataS FishDa)
		{
			// Smooths the queued points into a curve and creates the fish; the flag set differs
			// from formation fish, whose third flag is true.
			FishManager_42000116.Instance.CreateFish(FishDa.tempMsg, SetFishMovePointList(FishDa.FishPoint), 0, true, true, false, false);
		}

		/// <summary>
		/// Splits a special-fish payload into a CMD_S_FishSpecialTrace1 header and its trace
		/// points, converts and smooths the points, then hands them to the UI manager. A payload
		/// shorter than the header makes the tail allocation throw, and the drain loop's catch logs
		/// it.
		/// </summary>
		private void ParseSpecialFishTrace(byte[] mainData)
		{
			byte[] copyMainData = new byte[SpecialTraceLength];
			byte[] tailData = new byte[mainData.Length - SpecialTraceLength];
			for (int i = 0; i < mainData.Length; i++)
			{
				if (i >= 0 && i < copyMainData.Length)
				{
					copyMainData[i] = mainData[i];
				}
				else
				{
					tailData[i - copyMainData.Length] = mainData[i];
				}
			}

			CMD_S_FishSpecialTrace1 fishMsg = DataParse.BytesToStruct<CMD_S_FishSpecialTrace1>(copyMainData);
			List<Game_Fish.FishTracePoint> pointList = DataParse.ByteListToStructList<Game_Fish.FishTracePoint>(tailData);

			List<FishPoint> fishPointList = new List<FishPoint>();
			for (int i = 0; i < pointList.Count; i++)
			{
				FishPoint fishPoint = new FishPoint();
				fishPoint.MovePoint = ScreenPointToRealPoint((float)pointList[i].nInitX, pointList[i].nInitY);
				fishPoint.MoveSpeed = (float)(pointList[i].nSpead * 0.01);
				fishPointList.Add(fishPoint);
			}
			fishPointList = SetFishMovePointList(fishPointList);
			m_GameUIManager.CreateSpecialFish(fishMsg, fishPointList, 0);
		}

		/// <summary>
		/// Parses the fish trace.
		/// </summary>
		/// <param name="mainData">Main data.</param>
		/// <param name="exceptFishKind">Except fish kind.</param>
		private void ParseFishTrace(byte[] mainData, int exceptFishKind)
		{
			// One payload may carry several traces back to back, each a header plus nInitCount
			// points; the remainder is parsed recursively. For example, with a 40-byte header,
			// 8-byte points and 3 points, one trace uses 64 bytes, and a 128-byte payload leaves a
			// 64-byte tail for the next call. Each trace needs room for the header and two points.
			if (mainData.Length < TraceLength + 2 * PointLength)
			{
				Debug.LogError(" ParseFishTrace  解析鱼的轨迹时收到的数据不对");
				return;
			}

			byte[] copyTraceData = new byte[TraceLength];
			for (int i = 0; i < copyTraceData.Length; i++)
			{
				copyTraceData[i] = mainData[i];
			}
			CMD_S_FishTrace traceMsg = DataParse.BytesToStruct<CMD_S_FishTrace>(copyTraceData);
			int pointLength = traceMsg.nInitCount * PointLength;

			int totalLength = TraceLength + pointLength;

			// Stops when the declared point count runs past the payload, so a truncated trace and
			// everything after it is dropped.
			if (totalLength > mainData.Length)
			{
				Debug.LogError(" ParseFishTrace  解析鱼的轨迹时收到的数据不对 totalLength > mainData.Length " + " totalLength:" + totalLength + "   mainData.Length:" + mainData.Length +
				"  TraceLength:"+TraceLength+"  PointLength:"+PointLength + "  nInitCount:" + traceMsg.nInitCount);
				return;
			}

			byte[] mainPointData = new byte[pointLength];
			byte[] tailData = new byte[mainData.Length - totalLength];

			for (int i = TraceLength; i < mainData.Length; i++)
			{
				if (i >= TraceLength && i < totalLength)
				{
					mainPointData[i - TraceLength] = mainData[i];
				}
				else if (i >= totalLength && i < mainData.Length)
				{
					tailData[i - totalLength] = mainData[i];
				}
			}

			// A trace is skipped when either its kind or FishKindGroup1 equals exceptFishKind, but
			// its tail is still parsed.
			if (traceMsg.btFishKind != exceptFishKind && traceMsg.FishKindGroup1 != exceptFishKind)
			{
				List<Game_Fish.FishTracePoint> pointList = DataParse.ByteListToStructList<Game_Fish.FishTracePoint>(mainPointData);
				List<FishPoint> fishPointList = new List<FishPoint>();
				for (int i = 0; i < pointList.Count; i++)
				{
					FishPoint fishPoint = new FishPoint();
					fishPoint.MovePoint = ScreenPointToRealPoint(pointList[i].nInitX, (float)pointList[i].nInitY);
					fishPoint.MoveSpeed = (float)(pointList[i].nSpead * 0.01);
					fishPointList.Add(fishPoint);
				}

				FishDataS FishData;
				FishData = new FishDataS();
				FishData.tempMsg = traceMsg;
				FishData.FishPoint = fishPointList;

				// A newer trace replaces a still-queued one with the same fish ID, except for
				// entries whose FishKindGroup2 marks competition fish, which are left in place.
				for (int i = 0; i < FishByteDataList.Count; i++)
				{
					FishDataS tempFishDataS = FishByteDataList[i];
				    if (tempFishDataS.tempMsg.FishKindGroup2 == COMPETITION_FISH_NUM)
                    {
                        continue;
                    }

					if (FishByteDataList[i].tempMsg.dwFishID == traceMsg.dwFishID)
					{
						FishByteDataList.Remove(FishByteDataList[i]);
					}
				}
				// Appended at the end, so the replacement waits behind everything already queued.
				FishByteDataList.Add(FishData);
			}

			if (tailData.Length > 0)
			{
				ParseFishTrace(tailData, exceptFishKind);
			}
		}

		/// <summary>
		/// 解析BOSS鱼的轨迹
		/// </summary>
		/// <param name="mainData">Main data.</param>
		/// <param name="exceptFishKind">Except fish kind.</param>
		private void ParseFishBossTrace(byte[] mainData, int exceptFishKind)
		{
			// Same layout and recursion as ParseFishTrace but with the boss header; results go
			// into FishBossDataList keyed by fish ID.
			if (mainData.Length < BossTraceLength + 2 * PointLength)
			{
				Debug.LogError(" ParseFishBossTrace  解析鱼的轨迹时收到的数据不对");
				return;
			}

			byte[] copyTraceData = new byte[BossTraceLength];
			for (int i = 0; i < copyTraceData.Length; i++)
			{
				copyTraceData[i] = mainData[i];
			}
			CMD_S_SPECIAL_BossFishTrace traceMsg = DataParse.BytesToStruct<CMD_S_SPECIAL_BossFishTrace>(copyTraceData);
			int pointLength = traceMsg.nInitCount * PointLength;

			int totalLength = BossTraceLength + pointLength;

			if (totalLength > mainData.Length)
			{
				Debug.LogError(" ParseFishBossTrace  解析鱼的轨迹时收到的数据不对 totalLength > mainData.Length " + " totalLength:" + totalLength + "   mainData.Length:" + mainData.Length +
				"  BossTraceLength:"+BossTraceLength+"  PointLength:"+PointLength + "  nInitCount:" + traceMsg.nInitCount);
				return;
			}

			byte[] mainPointData = new byte[pointLength];
			byte[] tailData = new byte[mainData.Length - totalLength];

			for (int i = BossTraceLength; i < mainData.Length; i++)
			{
				if (i >= BossTraceLength && i < totalLength)
				{
					mainPointData[i - BossTraceLength] = mainData[i];
				}
				else if (i >= totalLength && i < mainData.Length)
				{
					tailData[i - totalLength] = mainData[i];
				}
			}

			if (traceMsg.btFishKind != exceptFishKind && traceMsg.FishKindGroup1 != exceptFishKind)
			{
				List<Game_Fish.FishTracePoint> pointList = DataParse.ByteListToStructList<Game_Fish.FishTracePoint>(mainPointData);
				List<FishPoint> fishPointList = new List<FishPoint>();
				for (int i = 0; i < pointList.Count; i++)
				{
					FishPoint fishPoint = new FishPoint();

					// Kind 22 keeps its raw point values unscaled and unmirrored; every other kind
					// is converted through ScreenPointToRealPoint.
					if(traceMsg.btFishKind == 22)
					{
						fishPoint.MovePoint = new Vector3(pointList[i].nInitX, pointList[i].nInitY);
					}
					else
					{
                        fishPoint.MovePoint = ScreenPointToRealPoint(pointList[i].nInitX, (float)pointList[i].nInitY);
					}

					fishPoint.MoveSpeed = (float)(pointList[i].nSpead * 0.01);
					fishPointList.Add(fishPoint);
				}

				FishDataBoss FishData;
				FishData = new FishDataBoss();
				FishData.tempMsg = traceMsg;
				FishData.FishPoint = fishPointList;

				// Removing first lets a repeated trace replace the waiting entry instead of making
				// Add throw on a duplicate key.
				if (FishBossDataList.ContainsKey(traceMsg.dwFishID))
				{
					FishBossDataList.Remove(traceMsg.dwFishID);
				}

				FishBossDataList.Add(traceMsg.dwFishID, FishData);
			}

			if (tailData.Length > 0)
			{
				ParseFishBossTrace(tailData, exceptFishKind);
			}
		}

		/// <summary>
		/// With more than two points, fits a spline through the points, truncated to integers, and
		/// samples up to 500 positions. Samples identical to the previous one are skipped. Speed
		/// and stop time switch to the next control point's values when a sample comes within 2
		/// units of it. If the spline step throws or yields nothing, the input list is returned
		/// unchanged, as it is for two or fewer points.
		/// </summary>
		public List<FishPoint> SetFishMovePointList(List<FishPoint> fishPointList)
		{
			int pointCount = fishPointList.Count;
			//拉平坐标点
			if (pointCount > 2)
			{
               List<FishPoint> backFishPointList = new List<FishPoint>();//保存计算好的数据
                try
                {
                    // Spline works on integer points, so fractional positions are truncated before
                    // fitting.
                    POINT[] P = new POINT[pointCount];

                    //移动坐标保存到临时变量中
                    for (int i = 0; i < pointCount; ++i)
                    {
                        P[i].x = (int)fishPointList[i].MovePoint.x;
                        P[i].y = (int)fishPointList[i].MovePoint.y;
                    }
                    Spline M = new Spline(P, pointCount);
                    M.Generate();

                    float[] arrayX = new float[500];
                    float[] arrayY = new float[500];
                    int count = 0;

                    M.GetCurve(arrayX, arrayY, ref count);

                    float curStopTime = fishPointList[0].StopTime;
                    float curSpeed = fishPointList[0].MoveSpeed;
                    int rifNum = 1;

                    for (int i = 0; i < count; i++)
                    {
                        FishPoint newFishPoint = new FishPoint();
                        // Every sample takes the z of the first input point.
                        Vector3 tempPos = new Vector3(arrayX[i], arrayY[i], fishPointList[0].MovePoint.z);

                        if (backFishPointList.Count > 0)
                        {
                            // normalized of a zero vector is zero, so this detects a sample at
                            // exactly the previous position.
                            if ((tempPos - backFishPointList[backFishPointList.Count - 1].MovePoint).normalized.Equals(Vector3.zero))
                            {
                                continue;
                            }
                        }

                        newFishPoint.MovePoint = tempPos;

                        // 是否需要更改移动速度和停顿时间
                        if (rifNum <= pointCount - 1)
                        {
                            // rifNum walks the control points in order: for example, once a sample
                            // lands within 2 units of point 1, later samples use point 1's speed
                            // and stop time until point 2 is reached.
                            if ((newFishPoint.MovePoint - fishPointList[rifNum].MovePoint).magnitude < 2)
                            {
                                curStopTime = fishPointList[rifNum].StopTime;
                                curSpeed = fishPointList[rifNum].MoveSpeed;
                                rifNum++;
                            }
                        }

                        newFishPoint.MoveSpeed = curSpeed;
                        newFishPoint.StopTime = curStopTime;
                        // The stop time is written to only one sample, so the fish pauses once per
                        // control point rather than at every following sample.
                        if (curStopTime > 0)
                            curStopTime = 0;

                        backFishPointList.Add(newFishPoint);
                    }
                }
                catch { }
                if (backFishPointList.Count > 0)
                {
                    return backFishPointList;
                }

                return fishPointList;
            }
            else
            {
                return fishPointList;
            }
        }

        /// <summary>
        /// 解析XML 加载鱼阵
        /// </summary>
        /// <returns>The fish xml.</returns>
        public IEnumerator LoadFishXml(float firstAheadTime = 0)
        {
            // Coroutine variant of the formation loader: it parses the versioned XML and schedules
            // each fish through delayed coroutines, adding firstAheadTime to every StartLoadTimes.
            // Trace typeid values 1 to 5 select the layout; other values are ignored. The same
            // file-name check and version check as LoadFishXml2 apply.
            if (FishTraceXmlFile.Contains(".xml") == false)
            {
                FishTraceXmlFile += ".xml";
            }

            Debug.Log("    LoadFishXml pathFile:" + FishTraceXmlFile + "  fileVersion:" + FileVersion);
            // Names with a segment of two or more dots or spaces are refused before any path is
            // built.
            if (!IsTraceFileNameInConfigDir(FishTraceXmlFile))
            {
                Debug.LogError("  invalid trace file name:" + FishTraceXmlFile);
                yield return new WaitForSeconds(0.1f);
                yield break;
            }
            SecurityParser sp = new SecurityParser();
            string xmlPath = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID + "/Common/Config/" + FishTraceXmlFile;
            Debug.Log("   xmlPath:" + xmlPath);
            sp.LoadXml(CommonManager.GetFileData(xmlPath));
            SecurityElement se = sp.ToXml();


            if (se.Tag.Equals("config"))
            {
                string tmpVersion = se.Attribute("version").Trim();
                int version = int.Parse(tmpVersion);

                if (version != FileVersion)
                {
                    Debug.LogError("  version!=fileVersion  version:" + version + "  fileVersion:" + FileVersion);
                    yield return new WaitForSeconds(0.1f);
                    yield break;
                }

                foreach (SecurityElement traceItem in se.Children)
                {
                    if (traceItem.Tag.Equals("Trace"))
                    {
                        string pathType = traceItem.Attribute("typeid");
                        float StartLoadTimes = 0;
                        // Type 1: TracePoint defines the shared path and start time, and PMFishCfg
                        // lists fish that follow it from offset start positions. Entries whose
                        // StartLoadTimes is 0 are skipped here, because LoadFishXml2 stages those.
                        if (pathType.Equals("1"))
                        {
                            //直线鱼
                            List<FishPoint> startFishPointList = new List<FishPoint>();
                            foreach (SecurityElement tracePointItem in traceItem.Children)
                            {
                                if (tracePointItem.Tag.Equals("TracePoint"))
                                {
                                    // Points stay in file space here (false) so that each fish's
                                    // offset can be added before conversion.
                                    startFishPointList = GetStartFishPointList(tracePointItem, int.Parse(tracePointItem.Attribute("StartPtPyDis")), false);
                                    StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
									StartLoadTimes += firstAheadTime;
                                }
                                else if (tracePointItem.Tag.Equals("PMFishCfg"))
                                {
                                    if (StartLoadTimes == 0)
                                    {
                                        continue;
                                    }

                                    int startInitX = 0;
                                    int startInitY = 0;
                                    int tmpCount = tracePointItem.Children.Count;
                                    float waitCount = 0;
                                    for (int i = 0; i < tmpCount; i++)
                                    {
                                        SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;

                                        CMD_S_FishTrace fishTraceData;
                                        fishTraceData = new CMD_S_FishTrace();
                                        fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
                                        fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
                                        fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
                                        fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
                                        fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
                                        fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

                                        List<FishPoint> fishPointList = new List<FishPoint>();
                                        for (int j = 0; j < startFishPointList.Count; j++)
                                        {
                                            FishPoint fishPoint = new FishPoint();
                                            fishPoint.MovePoint = startFishPointList[j].MovePoint;
                                            fishPoint.MoveSpeed = startFishPointList[j].MoveSpeed;
                                            fishPoint.StopTime = startFishPointList[j].StopTime;
                                            fishPointList.Add(fishPoint);
                                        }

                                        // The first fish sets the reference InitX/InitY; every
                                        // other fish shifts the whole path by its difference. For
                                        // example, a first InitX of 100 and a fish with InitX 160
                                        // moves every x by 60 before conversion.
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

                                        // Spreads creation: each later fish is created 0.05 s
                                        // sooner and gets that offset as waitTime. With
                                        // StartLoadTimes 3, fish 0 waits 3 s with 0, fish 1 waits
                                        // 2.95 s with 0.05, and fish 2 waits 2.9 s with 0.1.
                                        // Growth stops once less than 0.1 s would remain.
                                        float tmpWait = StartLoadTimes > 0 ? StartLoadTimes - waitCount : StartLoadTimes;
                                        StartCoroutine(DianJuZhen(tmpWait, fishTraceData, SetFishMovePointList(fishPointList), waitCount));
                                        if ((StartLoadTimes > 0) && (StartLoadTimes - (waitCount + 0.05f)) > 0.1f)
                                        {
                                            waitCount += 0.05f;
                                        }
                                    }
                                }
                            }
                        }
                        else if (pathType.Equals("2"))
                        {
                            //带有转折的直线
                            List<FishPoint> startFishPointList = new List<FishPoint>();
                            Vector3 direction = Vector3.zero;
                            int IsBuildOneByOne = 0;
                            foreach (SecurityElement tracePointItem in traceItem.Children)
                            {
                                if (tracePointItem.Tag.Equals("TracePoint"))
                                {
                                    startFishPointList = GetStartFishPointList(tracePointItem, int.Parse(tracePointItem.Attribute("StartPtPyDis")), true);
                                    IsBuildOneByOne = int.Parse(tracePointItem.Attribute("IsBuildOneByOne"));
                                    // The TracePoint needs at least two children; with fewer,
                                    // GetStartFishPointList returns an empty list and this index
                                    // throws.
                                    direction = (startFishPointList[0].MovePoint - startFishPointList[1].MovePoint).normalized;
                                    StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
									StartLoadTimes += firstAheadTime;
                                }
                                else if (tracePointItem.Tag.Equals("LMFishCfg"))
                                {
                                    float totalDistance = 0;
                                    Vector3 startPoint = startFishPointList[0].MovePoint;
                                    for (int i = 0; i < tracePointItem.Children.Count; i++)
                                    {
                                        SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;

                                        CMD_S_FishTrace fishTraceData;
                                        fishTraceData = new CMD_S_FishTrace();
                                        fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
                                        fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
                                        fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
                                        fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
                                        fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
                                        fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

                                        int distance = int.Parse(fishItem.Attribute("Distance"));
                                        totalDistance += distance;
                                        float delayTime = 0;
                                        // When IsBuildOneByOne is 0, the delay is the running
                                        // distance divided by speed·510. For example, a total of
                                        // 200 at v 200 (speed 2) gives 200/1020, about 0.2 s.
                                        if (IsBuildOneByOne == 0)
                                        {
                                            delayTime = totalDistance / (startFishPointList[0].MoveSpeed * 510f);
                                        }

                                        List<FishPoint> fishPointList = new List<FishPoint>();
                                        for (int j = 0; j < startFishPointList.Count; j++)
                                        {
                                            FishPoint fishPoint = new FishPoint();
                                            fishPoint.MovePoint = startFishPointList[j].MovePoint;
                                            fishPoint.MoveSpeed = startFishPointList[j].MoveSpeed;
                                            fishPoint.StopTime = startFishPointList[j].StopTime;
                                            fishPointList.Add(fishPoint);
                                        }

                                        fishPointList[0].MovePoint = startPoint;

                                        // When IsBuildOneByOne is 1, the delay is the running
                                        // distance divided by 100, e.g. 200 gives 2 s. A running
                                        // total of 0 falls to the other branch, where delayTime
                                        // stayed 0.
                                        if ((IsBuildOneByOne == 1) && (totalDistance != 0))
                                        {
                                            StartCoroutine(DianJuZhen(StartLoadTimes + totalDistance / 100.0f, fishTraceData, SetFishMovePointList(fishPointList)));
                                        }
                                        else
                                        {
                                            StartCoroutine(DianJuZhen(StartLoadTimes + delayTime, fishTraceData, SetFishMovePointList(fishPointList)));
                                        }
                                    }
                                }
                            }
                        }
                        else if (pathType.Equals("3"))
                        {
                            //循环圆形
                            for (int i = 0; i < traceItem.Children.Count; i++)
                            {
                                SecurityElement circleItem = traceItem.Children[i] as SecurityElement;
                                if (circleItem.Tag.Equals("TraceData"))
                                {
                                    StartLoadTimes = int.Parse(circleItem.Attribute("StartLoadTimes"));
									StartLoadTimes += firstAheadTime;
                                }
                                else if (circleItem.Tag.Equals("Circle"))
                                {
                                    if (StartLoadTimes == 0)
                                    {
                                        continue;
                                    }

                                    int radius = int.Parse(circleItem.Attribute("radius"));
                                    int centerX = int.Parse(circleItem.Attribute("centerPTx"));
                                    int centerY = int.Parse(circleItem.Attribute("centerPTy"));
                                    // Direction 0 becomes +1 and any other value becomes -1; the
                                    // sign sets both the rotation axis given to the control and
                                    // the fish facing.
                                    int direction = int.Parse(circleItem.Attribute("direction")) == 0 ? 1 : -1;
                                    float roundSpeed = int.Parse(circleItem.Attribute("RoundSpeed"));
                                    int roundTimes = int.Parse(circleItem.Attribute("RoundTimes"));
                                    float leaveSpeed = int.Parse(circleItem.Attribute("LeaveSpeed")) * 0.01f;
                                    // IsNotScale 1 turns scaling off for both the centre and the
                                    // radius.
                                    bool isScale = int.Parse(circleItem.Attribute("IsNotScale")) == 1 ? false : true;

                                    Vector3 centerPoint = ScreenPointToRealPoint(centerX, centerY, isScale);

                                    List<Fish_42000116> circleFishList = new List<Fish_42000116>();

                                    GameObject roundControlObj = new GameObject(i + "_Circle");
                                    roundControlObj.transform.parent = this.m_GameUIManager.Parent_FirstUI;
                                    roundControlObj.transform.localPosition = centerPoint;
                                    roundControlObj.transform.localScale = Vector3.one;
                                    roundControlObj.transform.localEulerAngles = Vector3.zero;
                                    int tmpCount = circleItem.Children.Count;
                                    if (tmpCount > 0)
                                    {
                                        // CreateIndex 0 places the first fish to the left of the
                                        // centre; any other value places it down-left along (-0.7,
                                        // -0.7).
                                        Vector3 beginDirect = int.Parse(circleItem.Attribute("CreateIndex")) == 0 ? Vector3.left : new Vector3(-0.7f, -0.7f, 0);
                                        float angle = 360.0f / (float)tmpCount;
                                        for (int j = 0; j < tmpCount; j++)
                                        {
                                            SecurityElement fishItem = circleItem.Children[j] as SecurityElement;

                                            CMD_S_FishTrace fishTraceData;
                                            fishTraceData = new CMD_S_FishTrace();
                                            fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
                                            fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
                                            fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
                                            fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
                                            fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
                                            fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

                                            // Fish j is rotated by j·360/count about z; for
                                            // example, 4 fish sit at 0, 90, 180 and 270 degrees
                                            // from the start direction.
                                            Vector3 newDirect = Quaternion.AngleAxis(
                                                                    angle * j, Vector3.forward) * beginDirect;

											Vector3 tmp = newDirect * (float)(radius);
											Vector3 tmp2 = newDirect * (float)(radius + 10);
                                            // With scaling on, the radius is multiplied by half
                                            // the design height over 450, e.g. 320/450 ≈ 0.71 at a
                                            // height of 640. The second point sits 10 units
                                            // further out, so the path gives each fish an outward
                                            // heading.
                                            if (isScale)
                                            {
												tmp *= ResolutionHeightHalf /450.0f;
												tmp2 *= ResolutionHeightHalf / 450.0f;
                                            }

                                            Vector3 point1 = tmp + centerPoint;
											Vector3 point2 = tmp2 + centerPoint;

                                            List<FishPoint> fishPointList = new List<FishPoint>();
                                            FishPoint fishPoint1 = new FishPoint();
                                            fishPoint1.MovePoint = point1;
                                            FishPoint fishPoint2 = new FishPoint();
                                            fishPoint2.MovePoint = point2;

                                            fishPointList.Add(fishPoint1);
                                            fishPointList.Add(fishPoint2);

                                            StartCoroutine(YuanXingYuZhen(StartLoadTimes, roundControlObj, circleFishList, direction, newDirect, fishTraceData, fishPointList,
                                                                          int.Parse(circleItem.Attribute("Towards"))));
                                        }

                                        // The control is built immediately but gets circleFishList
                                        // by reference; the delayed YuanXingYuZhen coroutines fill
                                        // that list later.
                                        RoundFishControl_42000116 roundControl = roundControlObj.AddComponent<RoundFishControl_42000116>();
                                        roundControl.MyFishList = circleFishList;
                                        roundControl.InitData
                                        (
                                            roundTimes,
                                            roundSpeed,
                                            leaveSpeed,
											m_GameUIManager.Parent_FirstUI.TransformDirection(Vector3.forward) * direction,
                                            int.Parse(circleItem.Attribute("StartIndex")),
                                            tmpCount,
                                            int.Parse(circleItem.Attribute("LeaveIndex"))
                                        );
                                    }
                                }
                            }
                        }
                        else if (pathType.Equals("4"))
                        {
                            //直线鱼
                            foreach (SecurityElement tracePointItem in traceItem.Children)
                            {
                                if (tracePointItem.Tag.Equals("TraceData"))
                                {
                                    StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
									StartLoadTimes += firstAheadTime;
                                }
                                else if (tracePointItem.Tag.Equals("PFish"))
                                {
                                    CMD_S_FishTrace fishTraceData;
                                    fishTraceData = new CMD_S_FishTrace();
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
                                            fishPoint.MoveSpeed = (float)(int.Parse(pointItem.Attribute("v")) * 0.01);
                                            fishPoint.StopTime = int.Parse(pointItem.Attribute("stopTime"));
                                            fishPointList.Add(fishPoint);
                                        }

                                        StartCoroutine(DianJuZhen(StartLoadTimes, fishTraceData, SetFishMovePointList(fishPointList)));
                                    }
                                }
                            }
                        }
                        else if (pathType.Equals("5")) //循环圆形分批次
                        {
                            // Type 5 runs as its own coroutine because its circles are released in
                            // timed batches.
                            StartCoroutine(YuZhen5Create(traceItem));
                        }
                    }
                }
            }
            yield return new WaitForSeconds(0.1f);
        }

		/// <summary>
		/// Releases circles one batch at a time. Each TraceData element waits its start time and
		/// sets the centre, speed, spacing and rotation step for the FocusCle elements that follow
		/// it. Each FocusCle becomes one CircleFish message that carries all its fish IDs.
		/// </summary>
		IEnumerator YuZhen5Create(SecurityElement traceItem)
		{
			// Yielding once delays all work to the next frame, after LoadFishXml's parsing call
			// has returned.
			yield return null;

			short centerX = 0;
			short centerY = 0;

			float EverySpaceTimes = 5;//每组之间间隔
			short Spead = 50;

            //实时偏移时间
            float aheadTime = 0;

			int StartLoadTimes = 0;

			//圆数量
            int traceCount = traceItem.Children.Count;
            //实际旋转角度
            int rotateAngleTrue = 0;
            //XML当前设置的旋转角度
            int rotateAngle = 0;

			for (int i = 0; i < traceCount; i++)
			{
				SecurityElement circleItem = traceItem.Children[i] as SecurityElement;
				if (circleItem.Tag.Equals("TraceData"))
				{
					//开始时间
					StartLoadTimes = int.Parse(circleItem.Attribute("StartLoadTimes"));
									
					// Because this is a coroutine, the start time is waited here instead of being
					// handed to each fish.
					if (StartLoadTimes > 0)
					{
						yield return new WaitForSeconds(StartLoadTimes);
					}

					centerX = short.Parse(circleItem.Attribute("centerPTx"));
					centerY = short.Parse(circleItem.Attribute("centerPTy"));
					Spead = short.Parse(circleItem.Attribute("Spead"));
					int tmpEST = int.Parse(circleItem.Attribute("EverySpaceTimes"));
					// Values of 50 or more are read as milliseconds and smaller values as seconds:
					// 1500 gives 1.5 s, 3 gives 3 s.
					if (tmpEST>=50)
					{
						EverySpaceTimes = tmpEST / 1000.0f;
					}
					else
					{
						EverySpaceTimes = tmpEST;
					}

                    rotateAngle = int.Parse(circleItem.Attribute("RotateAngle"));
				}
				else if (circleItem.Tag.Equals("FocusCle"))
				{
					int tmpCount = circleItem.Children.Count;

					if (tmpCount > 0)
					{
						List<uint> FishID = new List<uint> ();
						float angle = 360 / (float)tmpCount;

						CMD_S_FishSpecialTrace2 msg;
						msg = new CMD_S_FishSpecialTrace2();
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

						// The message holds a single kind, so it ends up with the kind of the last
						// fish child.
						for (int j = 0; j < tmpCount; j++)
						{
							SecurityElement fishItem = circleItem.Children[j] as SecurityElement;
							msg.btFishKind = byte.Parse(fishItem.Attribute("kind"));

							FishID.Add (uint.Parse (fishItem.Attribute ("id")));
						}

						StartCoroutine(m_GameUIManager.CreaterCircleFish_YuZhen(msg, 65,FishID,rotateAngleTrue,aheadTime));


                        // The angle given to each circle grows by RotateAngle: the first circle
                        // gets 0, the second RotateAngle, the third twice that.
                        rotateAngleTrue += rotateAngle;

						//根据鱼个数计算出实际便宜时间
						if (aheadTime > 0)
						{
							yield return new WaitForSeconds(aheadTime);
						}
					}

					//计算偏移时间
					if (i + 1 < traceCount)
					{
						// The next element's fish count times 0.05 s is given to the next circle
						// as a head start. For example, 20 fish give 1 s, which is subtracted from
						// this spacing wait.
						aheadTime = (float)(traceItem.Children[i + 1] as SecurityElement).Children.Count * 0.05f;
					}

					// With spacing under 1 s no head start is used.
					if (EverySpaceTimes<1)
					{
						aheadTime = 0;
					}
						

					float tmpWaitTime = EverySpaceTimes - aheadTime;
					// The wait never drops below 0.1 s, and the head start shrinks to fit. For
					// example, spacing 1 with a 1.2 s head start becomes a 0.1 s wait with 0.9 s
					// of head start.
					if (tmpWaitTime < 0.1)
					{
						tmpWaitTime = 0.1f;
						aheadTime = EverySpaceTimes - tmpWaitTime;
					}
									
					yield return new WaitForSeconds(tmpWaitTime);
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index">-1 实时加载 不是-1 提前加载 加载第几个</param>
		public void LoadFishXml2 (int index = -1)
		{
			// Stages a formation for gradual building instead of scheduling it. Only fish meant to
			// appear at once are kept: type 1 groups whose StartLoadTimes is 0, and type 3 traces
			// whose first TraceData has StartLoadTimes 0. Index -1 keeps the current file name;
			// any other index loads "Trace{index}.xml". Each successful load resets the list
			// staging.
			if (index != -1)
			{
				FishTraceXmlFile = "Trace" + index + ".xml";
			}

			if (FishTraceXmlFile.Contains (".xml") == false) 
			{
				FishTraceXmlFile += ".xml";
			}

			Debug.Log ("    LoadFishXml pathFile:" + FishTraceXmlFile + "  fileVersion:" + FileVersion);
			if (!IsTraceFileNameInConfigDir(FishTraceXmlFile))
			{
				Debug.LogError("  invalid trace file name:" + FishTraceXmlFile);
				return;
			}
			SecurityParser sp = new SecurityParser ();
			string xmlPath = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID + "/Common/Config/" + FishTraceXmlFile;
			Debug.Log("   xmlPath:"+xmlPath);
			sp.LoadXml(CommonManager.GetFileData(xmlPath));
			SecurityElement se = sp.ToXml();

			if (se.Tag.Equals ("config")) 
			{
				string tmpVersion = se.Attribute("version").Trim();
				int version = int.Parse(tmpVersion);

				if (version != FileVersion)
				{
					Debug.LogError("  version!=fileVersion  version:" + version + "  fileVersion:" + FileVersion);
					return;
				}

				_yuzhenTempFishDataList = new List<CMD_S_FishTrace>();
				_yuzhenTempFishPointDataList = new List<List<FishPoint>> ();
				_yuzhenTempFishList = new List<Fish_42000116>();
				_yuzhenTempIndex = 0;
				_yuzhenTempCreateTime = 0;

				foreach (SecurityElement traceItem in se.Children) 
				{
					if (traceItem.Tag.Equals ("Trace")) 
					{
						string pathType = traceItem.Attribute ("typeid");

						if (pathType.Equals ("1")) 
						{
							//直线鱼
							float StartLoadTimes = 0;
							List<FishPoint> startFishPointList = new List<FishPoint> ();
							foreach (SecurityElement tracePointItem in traceItem.Children) 
							{
								if (tracePointItem.Tag.Equals ("TracePoint")) 
								{
									startFishPointList = GetStartFishPointList (tracePointItem, int.Parse (tracePointItem.Attribute ("StartPtPyDis")), false);
									StartLoadTimes = int.Parse (tracePointItem.Attribute ("StartLoadTimes"));
								} 
								else if (tracePointItem.Tag.Equals ("PMFishCfg")) 
								{
									// This is the inverse of LoadFishXml, which skips start time
									// 0, so between them each type 1 group is handled by exactly
									// one loader.
									if (StartLoadTimes > 0)
									{
										continue;
									}

									int startInitX = 0;
									int startInitY = 0;
									int tmpCount = tracePointItem.Children.Count;
									for (int i = 0; i < tmpCount; i++) 
									{
										SecurityElement fishItem = tracePointItem.Children [i] as SecurityElement;

										CMD_S_FishTrace fishTraceData;
										fishTraceData = new CMD_S_FishTrace ();
										fishTraceData.btFishKind = byte.Parse (fishItem.Attribute ("kind"));
										fishTraceData.dwFishID = uint.Parse (fishItem.Attribute ("id"));
										fishTraceData.FishKindGroup1 = byte.Parse (fishItem.Attribute ("kindGroup1"));
										fishTraceData.FishKindGroup2 = byte.Parse (fishItem.Attribute ("kindGroup2"));
										fishTraceData.FishKindGroup3 = byte.Parse (fishItem.Attribute ("kindGroup3"));
										fishTraceData.FishKindGroup4 = byte.Parse (fishItem.Attribute ("kindGroup4"));

										List<FishPoint> fishPointList = new List<FishPoint> ();
										for (int j = 0; j < startFishPointList.Count; j++) 
										{
											FishPoint fishPoint = new FishPoint ();
											fishPoint.MovePoint = startFishPointList [j].MovePoint;
											fishPoint.MoveSpeed = startFishPointList [j].MoveSpeed;
											fishPoint.StopTime = startFishPointList [j].StopTime;
											fishPointList.Add (fishPoint);
										}

										if (i == 0) 
										{
											startInitX = int.Parse (fishItem.Attribute ("InitX"));
											startInitY = int.Parse (fishItem.Attribute ("InitY"));
											for (int j = 0; j < fishPointList.Count; j++) 
											{
												fishPointList [j].MovePoint = ScreenPointToRealPoint (fishPointList [j].MovePoint.x, fishPointList [j].MovePoint.y);
											}
										}
										else 
										{
											int initX = int.Parse (fishItem.Attribute ("InitX"));
											int initY = int.Parse (fishItem.Attribute ("InitY"));
											for (int j = 0; j < fishPointList.Count; j++) 
											{
												fishPointList [j].MovePoint = ScreenPointToRealPoint (fishPointList [j].MovePoint.x + (initX - startInitX), fishPointList [j].MovePoint.y + (initY - startInitY));
											}
										}

										_yuzhenTempFishDataList.Add(fishTraceData);
										_yuzhenTempFishPointDataList.Add(SetFishMovePointList (fishPointList));
									}
								}
							}
						} 
						else if (pathType.Equals ("3"))
						{
							//循环圆形
							float StartLoadTimes = 0;
							for (int i = 0; i < traceItem.Children.Count; i++) 
							{
								SecurityElement circleItem = traceItem.Children [i] as SecurityElement;
								if (circleItem.Tag.Equals ("TraceData")) 
								{
									StartLoadTimes = int.Parse (circleItem.Attribute ("StartLoadTimes"));
									break;
								} 
							}

							// Only the last qualifying type 3 trace is kept, because each one
							// overwrites _yuzhenXMLData3 and its indices.
							if (StartLoadTimes == 0)
							{
								_yuzhenXMLData3 = traceItem;
								// Starting I3 at 0 with J3 at -1 makes the first
								// CreateYuZhenFishAhead call open a control and move straight to
								// child 1, so child 0 is never built as a circle.
								_yuzhenTempIndexI3 = 0;
								_yuzhenTempIndexJ3 = -1;

								_yuzhenTempCircleControlList = new List<RoundFishControl_42000116> ();
							}
						}
					}
				}
			} 
		}

		/// <summary>
		/// Splits the name on both slash kinds and rejects null or empty names, plus any segment of
		/// two or more characters made only of dots and spaces, such as ".." or ". .". "Trace1.xml"
		/// and a lone "." pass.
		/// </summary>
		private bool IsTraceFileNameInConfigDir(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return false;
			}

			string[] segments = fileName.Split(new char[] { '/', '\\' });
			for (int i = 0; i < segments.Length; i++)
			{
				string segment = segments[i].Trim();
				if (segment.Length >= 2 && segment.TrimEnd('.', ' ').Length == 0)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Staging state shared by LoadFishXml2, CreateYuZhenFishAhead and
		/// CreateYuZhenFishRestAndStart. The list fish use _yuzhenTempIndex into parallel data and
		/// point lists; the circle fish use I3 as child index and J3 as fish index within that
		/// child.
		/// </summary>
		private float _yuzhenTempCreateTime;
		private int _yuzhenTempIndexI3 = 1;
		private int _yuzhenTempIndexJ3 = -1;
		private SecurityElement _yuzhenXMLData3;
		private List<CMD_S_FishTrace> _yuzhenTempFishDataList;
		private List<List<FishPoint>> _yuzhenTempFishPointDataList;
		private List<Fish_42000116> _yuzhenTempFishList;
		private int _yuzhenTempIndex;
		private List<Fish_42000116> _yuzhenTempCircleFishList;
		private List<RoundFishControl_42000116> _yuzhenTempCircleControlList;

		/// <summary>
		/// Each call builds at most one staged list fish and one staged circle fish, so callers can
		/// spread a formation over many calls. Fish built here are held unready until
		/// CreateYuZhenFishRestAndStart.
		/// </summary>
		public void CreateYuZhenFishAhead()
		{
			if (isReconnectInYuZhen)
			{
				return;
			}

			if (_yuzhenTempFishDataList != null)
			{
				if (_yuzhenTempIndex < _yuzhenTempFishDataList.Count) 
				{
					Fish_42000116 fish = DianJuZhen2 (_yuzhenTempFishDataList [_yuzhenTempIndex], _yuzhenTempFishPointDataList [_yuzhenTempIndex]);
					if (fish != null)
					{
						fish.YuZhenUnReady ();

						_yuzhenTempFishList.Add (fish);
					}

					_yuzhenTempIndex++;
					_yuzhenTempCreateTime = Time.time;
				}
			}

			if (_yuzhenXMLData3 != null)
			{
				if (_yuzhenTempIndexI3 < _yuzhenXMLData3.Children.Count)
				{
					SecurityElement circleItem = _yuzhenXMLData3.Children [_yuzhenTempIndexI3] as SecurityElement;

					RoundFishControl_42000116 roundControl = null;
					// A new control opens on the first call and whenever the current circle's fish
					// are used up; I3 then advances and J3 restarts at 0.
					if (_yuzhenTempIndexJ3 == -1 || _yuzhenTempIndexJ3 >= circleItem.Children.Count)
					{
						GameObject roundControlObj = new GameObject (_yuzhenTempIndexI3 + "_Circle");
						roundControlObj.transform.parent = this.m_GameUIManager.Parent_FirstUI;
						roundControlObj.transform.localScale = Vector3.one;
						roundControlObj.transform.localEulerAngles = Vector3.zero;

						roundControl = roundControlObj.AddComponent<RoundFishControl_42000116>();

						_yuzhenTempCircleFishList = new List<Fish_42000116> ();
						roundControl.MyFishList = _yuzhenTempCircleFishList;

						_yuzhenTempCircleControlList.Add (roundControl);

						_yuzhenTempIndexI3 ++;
						_yuzhenTempIndexJ3 = 0;
					}

					if (_yuzhenTempIndexI3 < _yuzhenXMLData3.Children.Count)
					{
						circleItem = _yuzhenXMLData3.Children [_yuzhenTempIndexI3] as SecurityElement;
						
						int radius = int.Parse (circleItem.Attribute ("radius"));
						int centerX = int.Parse (circleItem.Attribute ("centerPTx"));
						int centerY = int.Parse (circleItem.Attribute ("centerPTy"));
						int direction = int.Parse (circleItem.Attribute ("direction")) == 0 ? 1 : -1;
						float roundSpeed = int.Parse (circleItem.Attribute ("RoundSpeed"));
						int roundTimes = int.Parse (circleItem.Attribute ("RoundTimes"));
						float leaveSpeed = int.Parse (circleItem.Attribute ("LeaveSpeed")) * 0.01f;
						bool isScale = int.Parse (circleItem.Attribute ("IsNotScale")) == 1 ? false : true;

						Vector3 centerPoint = ScreenPointToRealPoint (centerX, centerY, isScale);
						// The control is positioned and initialized only on the call that opened
						// it; later calls for the same circle leave roundControl null.
						if (roundControl != null)
						{
							roundControl.transform.localPosition = centerPoint;
							roundControl.InitDataOnly
							(
								roundTimes,
								roundSpeed,
								leaveSpeed,
								m_GameUIManager.Parent_FirstUI.TransformDirection (Vector3.forward) * direction,
								int.Parse (circleItem.Attribute ("StartIndex")),
								int.Parse (circleItem.Attribute ("LeaveIndex"))
							);
						}
						

						Vector3 beginDirect = int.Parse (circleItem.Attribute ("CreateIndex")) == 0 ? Vector3.left : new Vector3 (-0.7f, -0.7f, 0);
						float angle = 360.0f / (float)circleItem.Children.Count;
						SecurityElement fishItem = circleItem.Children [_yuzhenTempIndexJ3] as SecurityElement;

						CMD_S_FishTrace fishTraceData;
						fishTraceData = new CMD_S_FishTrace ();
						fishTraceData.btFishKind = byte.Parse (fishItem.Attribute ("kind"));
						fishTraceData.dwFishID = uint.Parse (fishItem.Attribute ("id"));
						fishTraceData.FishKindGroup1 = byte.Parse (fishItem.Attribute ("kindGroup1"));
						fishTraceData.FishKindGroup2 = byte.Parse (fishItem.Attribute ("kindGroup2"));
						fishTraceData.FishKindGroup3 = byte.Parse (fishItem.Attribute ("kindGroup3"));
						fishTraceData.FishKindGroup4 = byte.Parse (fishItem.Attribute ("kindGroup4"));

						Vector3 newDirect = Quaternion.AngleAxis (
							angle * _yuzhenTempIndexJ3, Vector3.forward) * beginDirect;
						Vector3 tmp = newDirect * (float)(radius);
						Vector3 tmp2 = newDirect * (float)(radius + 10);
						if (isScale) {
							tmp *= ResolutionHeightHalf / 450.0f;
							tmp2 *= ResolutionHeightHalf / 450.0f;
						}

						Vector3 point1 = tmp + centerPoint;
						Vector3 point2 = tmp2 + centerPoint;

						List<FishPoint> fishPointList = new List<FishPoint> ();
						FishPoint fishPoint1 = new FishPoint ();
						fishPoint1.MovePoint = point1;
						FishPoint fishPoint2 = new FishPoint ();
						fishPoint2.MovePoint = point2;

						fishPointList.Add (fishPoint1);
						fishPointList.Add (fishPoint2);

						// Controls are added one per opened circle starting at child 1, so circle
						// I3 uses entry I3-1.
						YuanXingYuZhenTrue(_yuzhenTempCircleControlList[_yuzhenTempIndexI3-1].gameObject, _yuzhenTempCircleFishList, direction, newDirect, fishTraceData, fishPointList,
							int.Parse(circleItem.Attribute("Towards")));

						_yuzhenTempIndexJ3++;
					}
				}
			}
		}

		/// <summary>
		/// Finishes a staged formation: it builds every fish CreateYuZhenFishAhead has not reached,
		/// marks the ahead-built list fish ready, starts every circle control, and clears the
		/// staging. When reconnecting, it only discards the circle staging and destroys its
		/// controls.
		/// </summary>
		public void CreateYuZhenFishRestAndStart()
		{
			if (isReconnectInYuZhen)
			{
				_yuzhenXMLData3 = null;
				_yuzhenTempCircleFishList = null;

				if (_yuzhenTempCircleControlList != null)
				{
					for (int i = 0,count = _yuzhenTempCircleControlList.Count; i < count; i++)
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
					for (int i = _yuzhenTempIndex; i < count; i++)
					{
						// Fish created here skip YuZhenUnReady and are not added to
						// _yuzhenTempFishList, so the ready loop below covers only the fish built
						// ahead.
						DianJuZhen2 (_yuzhenTempFishDataList [i], _yuzhenTempFishPointDataList [i]);
					}
				}

				count = _yuzhenTempFishList.Count;
				for (int i = 0; i < count; i++) 
				{
					_yuzhenTempFishList [i].YuZhenReady ();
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
				if (_yuzhenTempIndexI3 < count) 
				{
					// Resumes at circle I3 and fish J3. A circle whose fish are all built resets
					// J3 and moves on, and a circle started from fish 0 gets a new control.
					for (int a = _yuzhenTempIndexI3; a < count; a++)
					{
						_yuzhenTempIndexI3 = a;
						SecurityElement circleItem = _yuzhenXMLData3.Children [_yuzhenTempIndexI3] as SecurityElement;
					
						if (_yuzhenTempIndexJ3 >= circleItem.Children.Count)
						{
							_yuzhenTempIndexJ3 = 0;
							continue;
						}

						RoundFishControl_42000116 roundControl = null;
						if (_yuzhenTempIndexJ3 == 0)
						{
							GameObject roundControlObj = new GameObject (_yuzhenTempIndexI3 + "_Circle");
							roundControlObj.transform.parent = this.m_GameUIManager.Parent_FirstUI;
							roundControlObj.transform.localScale = Vector3.one;
							roundControlObj.transform.localEulerAngles = Vector3.zero;

							roundControl = roundControlObj.AddComponent<RoundFishControl_42000116>();

							_yuzhenTempCircleFishList = new List<Fish_42000116> ();
							roundControl.MyFishList = _yuzhenTempCircleFishList;

							_yuzhenTempCircleControlList.Add (roundControl);
						}
							

						int radius = int.Parse (circleItem.Attribute ("radius"));
						int centerX = int.Parse (circleItem.Attribute ("centerPTx"));
						int centerY = int.Parse (circleItem.Attribute ("centerPTy"));
						int direction = int.Parse (circleItem.Attribute ("direction")) == 0 ? 1 : -1;
						float roundSpeed = int.Parse (circleItem.Attribute ("RoundSpeed"));
						int roundTimes = int.Parse (circleItem.Attribute ("RoundTimes"));
						float leaveSpeed = int.Parse (circleItem.Attribute ("LeaveSpeed")) * 0.01f;
						bool isScale = int.Parse (circleItem.Attribute ("IsNotScale")) == 1 ? false : true;

						Vector3 centerPoint = ScreenPointToRealPoint (centerX, centerY, isScale);
						if (roundControl != null)
						{
							roundControl.transform.localPosition = centerPoint;
							roundControl.InitDataOnly
							(
								roundTimes,
								roundSpeed,
								leaveSpeed,
								m_GameUIManager.Parent_FirstUI.TransformDirection (Vector3.forward) * direction,
								int.Parse (circleItem.Attribute ("StartIndex")),
								int.Parse (circleItem.Attribute ("LeaveIndex"))
							);
						}


						Vector3 beginDirect = int.Parse (circleItem.Attribute ("CreateIndex")) == 0 ? Vector3.left : new Vector3 (-0.7f, -0.7f, 0);
						int tmpCount = circleItem.Children.Count;
						float angle = 360.0f / (float)tmpCount;

						for (int i = _yuzhenTempIndexJ3; i < tmpCount; i++)
						{
							SecurityElement fishItem = circleItem.Children [i] as SecurityElement;

							CMD_S_FishTrace fishTraceData;
							fishTraceData = new CMD_S_FishTrace ();
							fishTraceData.btFishKind = byte.Parse (fishItem.Attribute ("kind"));
							fishTraceData.dwFishID = uint.Parse (fishItem.Attribute ("id"));
							fishTraceData.FishKindGroup1 = byte.Parse (fishItem.Attribute ("kindGroup1"));
							fishTraceData.FishKindGroup2 = byte.Parse (fishItem.Attribute ("kindGroup2"));
							fishTraceData.FishKindGroup3 = byte.Parse (fishItem.Attribute ("kindGroup3"));
							fishTraceData.FishKindGroup4 = byte.Parse (fishItem.Attribute ("kindGroup4"));

							Vector3 newDirect = Quaternion.AngleAxis (
								angle * i, Vector3.forward) * beginDirect;
							
							Vector3 tmp = newDirect * (float)(radius);
							Vector3 tmp2 = newDirect * (float)(radius + 10);
							if (isScale)
							{
								tmp *= ResolutionHeightHalf / 450.0f;
								tmp2 *= ResolutionHeightHalf / 450.0f;
							}

							Vector3 point1 = tmp + centerPoint;
							Vector3 point2 = tmp2 + centerPoint;

							List<FishPoint> fishPointList = new List<FishPoint> ();
							FishPoint fishPoint1 = new FishPoint ();
							fishPoint1.MovePoint = point1;
							FishPoint fishPoint2 = new FishPoint ();
							fishPoint2.MovePoint = point2;

							fishPointList.Add (fishPoint1);
							fishPointList.Add (fishPoint2);

							// The same I3-1 offset as in CreateYuZhenFishAhead selects the control
							// for this circle.
							YuanXingYuZhenTrue(_yuzhenTempCircleControlList[_yuzhenTempIndexI3-1].gameObject, _yuzhenTempCircleFishList, direction, newDirect, fishTraceData, fishPointList,
								int.Parse(circleItem.Attribute("Towards")));
						}

						_yuzhenTempIndexJ3 = 0;
					}
				}

				count = _yuzhenTempCircleControlList.Count;
				for (int i = 0; i < count; i++)
				{
					RoundFishControl_42000116 roundFish = _yuzhenTempCircleControlList [i];
					// Controls are started only after every circle has all its fish, so all
					// circles begin together.
					roundFish.MakeStart ();
				}

				_yuzhenXMLData3 = null;
				_yuzhenTempCircleFishList = null;
				_yuzhenTempCircleControlList = null;
			}
		}
			

		/// <summary>
		/// Immediate formation spawn with the points smoothed; returns the fish so the caller can
		/// hold it unready.
		/// </summary>
		private Fish_42000116 DianJuZhen2(CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList)
		{
			
			Fish_42000116 fish =
				FishManager_42000116.Instance.CreateFish(fishTraceData, SetFishMovePointList(fishPointList), 0, true, true, true, false);

			return fish;
		}

		/// <summary>
		/// Waits, then creates the fish unless a reconnect started meanwhile. YuZhenStartWait gets
		/// the stagger offset only for delayed fish.
		/// </summary>
		private IEnumerator DianJuZhen(float StartLoadTimes, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList,
			float waitTime = 0)
		{
			yield return new WaitForSeconds(StartLoadTimes);
			if (!isReconnectInYuZhen)
			{
				Fish_42000116 fish =
					FishManager_42000116.Instance.CreateFish(fishTraceData, SetFishMovePointList(fishPointList), 0, true, true, true, false);
				if (fish && StartLoadTimes > 0)
				{
					StartCoroutine(fish.YuZhenStartWait(waitTime));
				}
			}
		}

		/// <summary>
		/// Delayed wrapper around YuanXingYuZhenTrue that is skipped when a reconnect started
		/// during the wait.
		/// </summary>
		private IEnumerator YuanXingYuZhen(float StartLoadTimes, GameObject roundControlObj, List<Fish_42000116> circleFishList, int direction,
											  Vector3 newDirect, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList, int towards)
		{
			yield return new WaitForSeconds(StartLoadTimes);
            if (!isReconnectInYuZhen)
			{ 
				YuanXingYuZhenTrue(roundControlObj, circleFishList, direction, newDirect, fishTraceData, fishPointList, towards);
			}
		}

		/// <summary>
		/// Creates a fish on the circle, parents it to the circle control and sets its facing.
		/// Towards 0 turns the outward direction 90° (direction·90), giving a tangent. Towards 1
		/// turns it 180°, pointing toward the centre: for example, an outward Vector3.left then
		/// faces right.
		/// </summary>
		private Fish_42000116 YuanXingYuZhenTrue(GameObject roundControlObj, List<Fish_42000116> circleFishList, int direction,
			Vector3 newDirect, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList, int towards)
		{
			Fish_42000116 fish =
				FishManager_42000116.Instance.CreateFish(fishTraceData, SetFishMovePointList(fishPointList), 0, false, true, true, false);
			if (fish != null)
			{
				fish.transform.parent = roundControlObj.transform;

				int addAngel = 90;
				if (towards == 1)
				{
					addAngel = 180;
				}

				Vector3 realDirect = Quaternion.AngleAxis(direction * addAngel, Vector3.forward) * newDirect;

				float roundAngle = fish.GetFishRotateAngle(realDirect, m_GameUIManager.Parent_FirstUI);
				fish.transform.localEulerAngles = new Vector3(roundAngle, 90.0f, 0);

				circleFishList.Add(fish);

				fish.YuZhenUnReady();

				return fish;
			}

			return null;
		}

		private IEnumerator LoadGameScene(byte[] mainData)
		{
			CMD_S_GameScene msg = DataParse.BytesToStruct<CMD_S_GameScene>(mainData);
			// The status byte is parsed into the enum before the download, so the boss flag
			// reflects the state of this message.
			CurrentGameState = (GameState_42000116)Enum.Parse(typeof(GameState_42000116), msg.btStatus.ToString());
			bool isBoss = CurrentGameState == GameState_42000116.GameState_Boss;
			// The rest runs only after the background download coroutine finishes.
			yield return StartCoroutine(m_GameUIManager.DownLoadBackgroundIMG(msg.btCureSeaSceneKind));

			//切换场景后捕鱼状态处理
			HasReceiveSenceData = true;

			//判断是不是鱼阵
			if (CurrentGameState == GameState_42000116.GameState_FishZhen)
			{
				m_GameUIManager.IsYuZhenNote = true;
				m_GameUIManager.Obj_YuZhenNote.SetActive(true);
			}
			GameUIManager_42000116.Instance.IsCanShoop = true;
			GameBase_HideGameLoadingScene();
			HW2Loading_42000116.Instance.HideLoading();
			FishGameButtonManager.Instance.ShowOrHideButtonUI(true);
			AudioManager_42000116.Instance.PlayBGMusic(msg.btCureSeaSceneKind);
			//加载Boss鱼
			HW2Loading_42000116.Instance.LoadBossFishByScene((CureSeaScene)msg.btCureSeaSceneKind, isBoss, 0f, 0f);
			// 设置系统输入管理
			m_GameUIManager.InitInputManager();

			Debug.Log("@@@@@ 获取场景信息  btCureSeaSceneKind:" + msg.btCureSeaSceneKind + "  btStatus:" + msg.btStatus);
		}

		/// <summary>
		/// Clears all three queues and destroys every live fish GameObject directly, then empties
		/// FishList without going through FishManager's destroy path.
		/// </summary>
		public void DestroyAllFish()
		{
			FishByteDataList.Clear();
            FishBossDataList.Clear();
            SpecailFishByteDataList.Clear();
			Dictionary<uint, Fish_42000116> temp = FishManager_42000116.Instance.FishList;
			foreach (Fish_42000116 fish in temp.Values)
			{
				if (fish)
				{
					Destroy(fish.gameObject);
				}
			}
			FishManager_42000116.Instance.FishList.Clear();
		}

		/// <summary>
		/// </summary>
		/// <returns>The start fish point list.</returns>
		/// <param name="tracePointItem">Trace point item.</param>
		/// <param name="startPtPyDis">Start pt py dis.</param>
		/// <param name="needScreenPointToRealPoint">If set to <c>true</c> need screen point to real point.</param>
		private List<FishPoint> GetStartFishPointList(SecurityElement tracePointItem, int startPtPyDis, bool needScreenPointToRealPoint)
		{
			// Needs at least two children; otherwise it returns an empty list. The first point is
			// pushed back along the line from child 1 to child 0 by startPtPyDis. For example,
			// (0,0) and (100,0) with 50 put the start at (-50,0). Speeds are hundredths and stop
			// times are used raw.
			List<FishPoint> startFishPointList = new List<FishPoint>();

			if (tracePointItem.Children.Count >= 2)
			{
				SecurityElement pointItem0 = tracePointItem.Children[0] as SecurityElement;
				SecurityElement pointItem1 = tracePointItem.Children[1] as SecurityElement;

				Vector3 point0 = new Vector3(int.Parse(pointItem0.Attribute("x")),
											 int.Parse(pointItem0.Attribute("y")), 0);
				Vector3 point1 = new Vector3(int.Parse(pointItem1.Attribute("x")),
											 int.Parse(pointItem1.Attribute("y")), 0);

				Vector3 tmpCalPoint = (point0 - point1).normalized * startPtPyDis + point0;
				for (int i = 0; i < tracePointItem.Children.Count; i++)
				{
					FishPoint fishPoint = new FishPoint();
					SecurityElement pointItem = tracePointItem.Children[i] as SecurityElement;
					if (i == 0)
					{
						fishPoint.MovePoint = tmpCalPoint;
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

					fishPoint.MoveSpeed = (float)(int.Parse(pointItem.Attribute("v")) * 0.01);
					fishPoint.StopTime = int.Parse(pointItem.Attribute("stopTime"));
					startFishPointList.Add(fishPoint);
				}
			}

			return startFishPointList;
		}

		/// <summary>
		/// 将坐标点转换为真实坐标
		/// </summary>
		/// <returns>The point.</returns>
		/// <param name="xPoint">X point.</param>
		/// <param name="yPoint">Y point.</param>
		/// <param name="isScale">If set to <c>true</c> scale the point.</param>
		public Vector3 ScreenPointToRealPoint(float xPoint, float yPoint, bool isScale = true)
		{
            // Shorthand with z 500 and seat mirroring turned on.
            return ScreenPointToRealPoint(xPoint, yPoint, 500, true, isScale);
		}

        /// <summary>
        /// 将文件坐标系原点转坐标转换为屏幕坐标系原点坐标
        /// </summary>
        public void RealPointToScreenPoint(ref float xPoint, ref float yPoint)
        {
            //由左上原点移到中心点坐标
            xPoint = xPoint + ResolutionWidth / 2;
            // Inverse of ScreenPointToRealPoint: it moves the origin from the centre back to the
            // corner, mirrors for seats 2 and 3, and rescales to 1440x900. For example, (0,0) at
            // 1136x640 for seat 0 becomes (720,450).
            yPoint = yPoint + ResolutionHeight / 2;

            //反向
            if (IsUpDirection(MyUserInfo.iDeskStation))
            {
                xPoint = ResolutionWidth - xPoint;
                yPoint = ResolutionHeight - yPoint;
            }
            xPoint = xPoint * (1440.0f / ResolutionWidth);
            yPoint = yPoint * (900.0f / ResolutionHeight);
        }

        /// <summary>
        /// Scales 1440x900 file space to the design size when isScale is set, mirrors both axes for
        /// upper seats when isIgnore is set, then moves the origin to the centre. At 1136x640,
        /// (720,450) maps to (0,0); for seat 0, (0,0) maps to (-568,-320), and for seat 2 it maps
        /// to (568,320).
        /// </summary>
        public Vector3 ScreenPointToRealPoint(float xPoint, float yPoint, float zPoint,bool isIgnore, bool isScale = true)
        {
			if(isScale)
			{
            	xPoint *= ResolutionWidth / 1440.0f;
            	yPoint *= ResolutionHeight / 900.0f;
			}

            //反向
            if (isIgnore && IsUpDirection(MyUserInfo.iDeskStation))
            {
                xPoint = ResolutionWidth - xPoint;
                yPoint = ResolutionHeight - yPoint;
            }

            return new Vector3(xPoint - ResolutionWidth / 2, yPoint - ResolutionHeight / 2, zPoint);
        }

		/// <summary>
		/// 屏幕坐标转换成世界坐标 不做缩放
		/// </summary>
		/// <param name="xPoint"></param>
		/// <param name="yPoint"></param>
		/// <param name="zPoint"></param>
		/// <returns></returns>
		public Vector3 ScreenPointToRealPoint2(float xPoint, float yPoint, float zPoint)
		{
			// Scales device pixels to the design size without mirroring. For example, on a
			// 2272-pixel-wide screen x 2272 becomes 1136, then 568 after centring.
			xPoint = ResolutionWidth / UnityEngine.Screen.width * xPoint;
			yPoint = ResolutionHeight / UnityEngine.Screen.height * yPoint;

			return new Vector3(xPoint - ResolutionWidth / 2, yPoint - ResolutionHeight / 2, zPoint);
		}

		#endregion

		#region 以下是父类中要实现的方法

		/// <summary>
		/// Shows the message box and quits only when its callback runs.
		/// </summary>
		public override void Action_NO_MONEY_NOTI_GAME()
		{
			ShowBoxMsg("你身上的游戏币不足！", () => 
			{
				GameBase_QuitGame();
			});
		}

		public override void Action_NoMoneyTickRoom()
		{
			GameBase_QuitGame();
		}

		/// <summary>
		/// Hides the seat and clears its user slot; the mapped seat is not range-checked here.
		/// </summary>
		public override void Action_UserLeft(SUserBaseInfo userInfo)
		{
			//用户离开游戏中回调，这里添加处理：界面显示更新，显示隐藏控制等。
			int direction = GetFishPlayerDirection(userInfo.iDeskStation);
			m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(false);
			UserInfos[direction] = null;
		}

		public override void Action_LeftGame()
		{
			//请求离开游戏成功回调，这里添加处理：释放资源，离开游戏等
			GameBase_QuitGame();
		}

		public override void Action_ResetBGVolume()
		{
			if (AudioManager_42000116.Instance)
			{
				AudioManager_42000116.Instance.ChangeBGMusicVolume(GameSet.BGMusicVolume);
			}
		}

        /// <summary>
        /// Empty handler; normal chat has no effect in this game.
        /// </summary>
        public void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
        {
        }

		/// <summary>
		/// 处理游戏用户坐下
		/// </summary>
		public override void Action_UserSit(SUserBaseInfo userInfo)
		{
			// For the local user, this treats sitting as a reconnect. It sends the setup requests,
			// sets the reconnect flag, clears all fish and resets every seat, the UI and
			// FishManager. Any user's seat is then reset, shown and filled.
			int direction = GetFishPlayerDirection(userInfo.iDeskStation);

			Debug.Log("玩家坐下！！！！ szNickName:"+userInfo.szNickName+"  uiUserID:"+userInfo.uiUserID+"  direction:"+direction+"  userInfo.iDeskStation:"+userInfo.iDeskStation);
			UserInfos[direction] = userInfo;
			bool isMyself = false;
			if (userInfo.uiUserID == MyUserInfo.uiUserID)
			{
				Debug.Log("玩家坐下！！！！ 2222222222");
				isMyself = true;
				
				SendGameData(150, 1);
				m_GameUIManager.MyPlayerGroup = m_GameUIManager.PlayerGroups[direction];
				// 设置系统输入管理
				m_GameUIManager.InitInputManager();
				// 礼葵额外添加验证信息
				if (!CommonManager.IsAutoSit (GameManager.Instance.CurrentRoomInfo.dwRoomRule)) 
				{
					SendGameData (180, 1);
				}

				isReconnectInYuZhen = true;

				//重连玩家bug
				m_GameUIManager.CompetitionBreakLine();

				//请求在场景中设置比赛规则
				GetCompetitionRule();

				DestroyAllFish();

				UIPlayerGroup_42000116[] tmpPlayerGroups = m_GameUIManager.PlayerGroups;
				int tmpCount = tmpPlayerGroups.Length;
				for (int i = 0; i < tmpCount; i++)
				{
					tmpPlayerGroups[i].ReconnectInit();
				}

				GameUIManager_42000116.Instance.ReconnectInit();
				FishManager_42000116.Instance.ReconnectInit();
			}
			else
			{
				m_GameUIManager.CompetitionOtherBreakLine(userInfo.uiUserID);
			}

			m_GameUIManager.PlayerGroups[direction].ReconnectInit();
			m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(true);
			m_GameUIManager.PlayerGroups[direction].ShowUserInfo(userInfo,isMyself);
		}

		/// <summary>
		/// 处理“自己”进入游戏房间
		/// </summary>
		public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
		{
			// Rejected when the result is negative or the user ID is not positive. Otherwise it
			// records the local user and the desk's users in UserInfos and defers showing them to
			// DelayRequestGameConfig.
			if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
			{
				Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
				return;
			}

			MyUserInfo = TSingleton<User>.Instance.UserInfo;

			MyUserInfo.uiUserID = (int) msgpaa.m_unUin;
			MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
			MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
			MyUserInfo.iRoomID = msgpaa.m_usRoomID;
			int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);

			// A mapped seat outside 0..6 falls back to the raw desk station.
			if (direction < 0 || direction > 6)
			{
				direction = msgpaa.m_usDeskStation;
			}

			if (UserInfos[direction] == null)
			{
				UserInfos[direction] = new SUserBaseInfo();
			}

			UserInfos[direction].uiUserID = (int)msgpaa.m_unUin;
			UserInfos[direction].iDeskNO = msgpaa.m_usDeskIndex;
			UserInfos[direction].iDeskStation = msgpaa.m_usDeskStation;
			UserInfos[direction].iRoomID = msgpaa.m_usRoomID;
			UserInfos[direction].iMoney = TSingleton<User>.Instance.UserInfo.iMoney;
			UserInfos[direction].szNickName = TSingleton<User>.Instance.UserInfo.szNickName;

			bool isMyself = UserInfos[direction].uiUserID == MyUserInfo.uiUserID;

			if (DeskUsers != null)
			{
				for (int i = 0; i < DeskUsers.Length; i++)
				{
					SUserBaseInfo tmpUser = DeskUsers[i];
					if (tmpUser != null)
					{
						int tmpDirection = GetFishPlayerDirection(tmpUser.iDeskStation);
						if (UserInfos[tmpDirection] == null)
						{
							UserInfos[tmpDirection] = new SUserBaseInfo();
						}

						UserInfos[tmpDirection].uiUserID = tmpUser.uiUserID;
						UserInfos[tmpDirection].iDeskNO = tmpUser.iDeskNO;
						UserInfos[tmpDirection].iDeskStation = tmpUser.iDeskStation;
						UserInfos[tmpDirection].iRoomID = tmpUser.iRoomID;
						UserInfos[tmpDirection].iMoney = tmpUser.iMoney;
						UserInfos[tmpDirection].szNickName = tmpUser.szNickName;
					}
				}
			}

			StartCoroutine (DelayRequestGameConfig (msgpaa, direction, isMyself));

			//临时处理进入初始化进度 150帧前显示
			GameLoading uiLoadingPanel = TSingleton<UIManager>.Instance.GetUIPanel (UIPanelDefine.PanelID.GameLoading, true) as GameLoading;
			// Sets the loading panel's showing time to 60 while the deferred setup runs.
			uiLoadingPanel.SetShowingTime (60);
		}

		/// <summary>
		/// Waits for assets, then enables HandleData. For the local user it runs the same reconnect
		/// reset as Action_UserSit, then shows every seat that has a user.
		/// </summary>
		private IEnumerator DelayRequestGameConfig (CRspEnterGameMsgPara msgpaa, int direction, bool bMysel)
		{
			while (!isAssetLoadComplete)
			{
				yield return new WaitForSeconds (0.5f);
			}

			_isCanHandleData = true;
			if (msgpaa.m_unUin == MyUserInfo.uiUserID)
			{
				m_GameUIManager.MyPlayerGroup = m_GameUIManager.PlayerGroups[direction];

				SendGameData(150, 1);
				DestroyAllFish();

				isReconnectInYuZhen = true;

				//重连玩家bug
				m_GameUIManager.CompetitionBreakLine();

				//请求在场景中设置比赛规则
				GetCompetitionRule();

				UIPlayerGroup_42000116[] tmpPlayerGroups = m_GameUIManager.PlayerGroups;
				int tmpCount = tmpPlayerGroups.Length;
				for (int i = 0; i < tmpCount; i++)
				{
					tmpPlayerGroups[i].ReconnectInit();
				}

				GameUIManager_42000116.Instance.ReconnectInit();
				FishManager_42000116.Instance.ReconnectInit();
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
		/// 处理“别人”进入游戏房间
		/// </summary>
		public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
		{
			// A negative flag is only logged. Otherwise the user is stored with converted money
			// and a decoded nickname, and showing the seat is deferred until assets load. Seats
			// outside 0..6 are logged and not stored.
			if (msgpaa.m_unFlag < 0)
			{
				Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
			}
			else
			{
				int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);

				if (direction < 0 || direction > 6)
				{
					direction = msgpaa.m_usDeskStation;
					Debug.LogError("其它用户离开，坐位错误......" + direction.ToString());
				}
				else
				{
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
			}
		}

		/// <summary>
		/// Waits for assets before resetting and showing the seat, so the UI objects exist when it
		/// runs.
		/// </summary>
		private IEnumerator DelayShowOtherPlayer(int direction)
		{
			while (!isAssetLoadComplete)
			{
				yield return new WaitForSeconds (0.5f);
			}

			m_GameUIManager.CompetitionOtherBreakLine(UserInfos [direction].uiUserID);

			m_GameUIManager.PlayerGroups[direction].ReconnectInit();
			m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(true);
			m_GameUIManager.PlayerGroups[direction].ShowUserInfo(UserInfos [direction], UserInfos[direction].uiUserID == MyUserInfo.uiUserID);
		}

		/// <summary>
		/// A negative flag or an out-of-range seat is only logged; otherwise the seat's user slot
		/// is cleared and the seat hidden.
		/// </summary>
		public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
		{
			if (msgpaa.m_unFlag < 0)
			{
				Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
			}
			else
			{
				int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);

				if (direction < 0 || direction > 6)
				{
					direction = msgpaa.m_usDeskStation;
					Debug.LogError("其他用户离开，坐位错误......" + direction.ToString());
				}
				else
				{
					UserInfos[direction] = null;
					m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// 处理用户断线GameInfo
		/// </summary>
		/// <param name="deskStation">Desk station.</param>
		public override void Action_UserCut(int deskStation)
		{
			// Disconnects are only logged; the seat stays as it is.
			Debug.Log("玩家断线了！！");
		}

        #endregion

        #region 场景切换初始化

        /// <summary>
        /// Clears every queue and destroys fish whose IsCanSeen is false; visible fish stay for the
        /// transition. Every active seat that has a lock target has it cleared.
        /// </summary>
        private void ChangeSceneClearData()
		{
			FishByteDataList.Clear();
			FishBossDataList.Clear();
            SpecailFishByteDataList.Clear();

			Dictionary<uint, Fish_42000116> temp = FishManager_42000116.Instance.FishList;
			// Fish are gathered first, so no destroy call is made while FishList is being
			// enumerated.
			List<Fish_42000116> removeFishList = new List<Fish_42000116> ();
			foreach (Fish_42000116 fish in temp.Values)
			{
				if (!fish.IsCanSeen)
				{
					removeFishList.Add(fish);
				}
			}

            for (int i = 0, count = removeFishList.Count; i < count; i++)
			{
				if (removeFishList[i])
				{
					FishManager_42000116.Instance.DestroyFish(removeFishList[i], 0f);
				}
			}

			for (byte i = 0; i < m_GameUIManager.PlayerGroups.Length; i++)
			{
				if (m_GameUIManager.PlayerGroups[i].gameObject.activeInHierarchy)
				{
					if (m_GameUIManager.PlayerGroups[i].FollowTargetFish != null)
					{
						m_GameUIManager.PlayerGroups[i].SetLockFish(null);
					}
				}
			}
        }

		/// <summary>
		/// 鱼2的方式
		/// </summary>
		/// <param name="fishSpecialTraceData"></param>
		/// <param name="pointList"></param>
		private void CreateSpecialTracePlaneModel(CMD_S_FishSpecialTrace3 fishSpecialTraceData,List<FishPoint> pointList)
		{
			// Builds a block of 14 fish under one parent: columns 0, 3, 4 and 5 keep only the
			// middle row, and columns 1 and 2 keep all five rows. Column i sits at x = -40·i and
			// row j at y = -60·(j-2), i.e. from 120 down to -120. IDs count up from dwStartFishID.
			// The fish whose ID equals dwXfyFishID becomes kind 26 with the real kind in
			// FishKindGroup1.
			GameObject obj = new GameObject("PlaneModel");
			obj.transform.parent = GameUIManager_42000116.Instance.Parent_FirstUI;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.transform.localEulerAngles = Vector3.zero;
			int index = 0;
			for (int i = 0; i < 6; i++)
			{
				for (int j = 0; j < 5; j++)
				{
					if ((i == 0 || i == 3 || i == 4 || i == 5) && j != 2)
					{
						continue;
					}

					CMD_S_FishTrace traceMsg;
					traceMsg = new CMD_S_FishTrace();
					traceMsg.dwFishID = fishSpecialTraceData.dwStartFishID + (uint)index;
					if (traceMsg.dwFishID == fishSpecialTraceData.dwXfyFishID)
					{
						traceMsg.btFishKind = 26;
						traceMsg.FishKindGroup1 = fishSpecialTraceData.btFishKind;
					}
					else
					{
						traceMsg.btFishKind = fishSpecialTraceData.btFishKind;
					}
					traceMsg.nInitCount = fishSpecialTraceData.nInitCount;

					Vector3 point11 = new Vector3(i * -40.0f, (j - 2) * -60.0f, 0);
					// The second point, 10 units to the right, gives each fish a heading; the
					// parent object does the actual moving.
					Vector3 point12 = new Vector3(i * -40.0f + 10, (j - 2) * -60.0f, 0);

					List<FishPoint> tempFishPointList1 = new List<FishPoint>();
					FishPoint fishPoint11 = new FishPoint();
					fishPoint11.MovePoint = point11;
					FishPoint fishPoint12 = new FishPoint();
					fishPoint12.MovePoint = point12;
					tempFishPointList1.Add(fishPoint11);
					tempFishPointList1.Add(fishPoint12);
					Fish_42000116 fish11 = FishManager_42000116.Instance.CreateFish(traceMsg, tempFishPointList1, 0, false, true, false, false);
					fish11.transform.parent = obj.transform;
					index++;
				}
			}

			// The parent starts at the first received point and FishPlaneModelMove drives it along
			// the list, so pointList must not be empty.
			obj.transform.localPosition = pointList[0].MovePoint;

			FishPlaneModelMove_42000116 planeMove = obj.AddComponent<FishPlaneModelMove_42000116>();
			planeMove.SetMovePoint(pointList);
		}

		/// <summary>
		/// 循环线圆专属
		/// </summary>
		/// <param name="localPos"></param>
		/// <returns></returns>
		public bool IsInScreen(Vector3 localPos, float offset = 0)
		{
			// Inside means within the half extents grown by offset on every side. For example, at
			// a width of 1136, x 600 is inside only when offset is at least 32.
			if (localPos.x <= Instance.ResolutionWidthHalf + offset && localPos.x >= -(Instance.ResolutionWidthHalf + offset)
			    && localPos.y <= Instance.ResolutionHeightHalf + offset && localPos.y >= -(Instance.ResolutionHeightHalf + offset))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// True for seats 2 and 3, where coordinates are mirrored.
		/// </summary>
		public bool IsInversePos
		{
			get { return IsUpDirection(this.MyUserInfo.iDeskStation); }
		}

		/// <summary>
		/// 鱼3的方式
		/// </summary>
		/// <param name="fishSpecialTraceData"></param>
		/// <param name="pointList"></param>
		private void CreateSpecialTraceLineCircle(CMD_S_FishSpecialTrace4 fishSpecialTraceData, List<FishPoint> pointList)
		{
			// The first point is the line's anchor and the second gives the direction; fish i
			// starts sFishDistance·i along the direction from the second point to the first. The
			// last received point gets a stop time and a point at the origin is appended, so
			// nInitCount becomes sInitCount+1, e.g. 3 points give 4. The fish are then handed to a
			// control placed at ptRoundCenter.
			Vector3 center = pointList[0].MovePoint;
			Vector3 direction = pointList[1].MovePoint;
			List<Fish_42000116> fishList = new List<Fish_42000116>();
			int num = fishSpecialTraceData.sFishCount;
			int index = 0;
			for (int i = 0; i < num; i++)
			{
				CMD_S_FishTrace traceMsg;
				traceMsg = new CMD_S_FishTrace();
				traceMsg.dwFishID = fishSpecialTraceData.dwStartFishID + (uint)index;
				if (traceMsg.dwFishID == fishSpecialTraceData.dwXfyFishID)
				{
					traceMsg.btFishKind = 26;
					traceMsg.FishKindGroup1 = fishSpecialTraceData.btFishKind;
				}
				else
				{
					traceMsg.btFishKind = fishSpecialTraceData.btFishKind;
				}
				int count = fishSpecialTraceData.sInitCount;

				Vector3 newDir = (center - direction).normalized;

				Vector3 newCenter = newDir * (float)fishSpecialTraceData.sFishDistance * i + center;
				List<FishPoint> fpList = new List<FishPoint>(pointList);
				fpList[0].MovePoint = newCenter;
				fpList[count - 1].StopTime = 1000; //停顿20秒,未找到服务器设置的地方

				//最后一个死翻
				FishPoint fp = new FishPoint();
				fp.MovePoint = Vector3.zero;
				fpList.Add(fp);
				traceMsg.nInitCount = (short)(count + 1);
				Fish_42000116 tempFish = FishManager_42000116.Instance.CreateFish(traceMsg, fpList, 0, true, true, false, false);
				fishList.Add(tempFish);
				index++;
			}

			GameObject obj = new GameObject("LineCircleLine");
			obj.transform.parent = m_GameUIManager.Parent_FirstUI;
			obj.transform.localScale = Vector3.one;
			obj.transform.localEulerAngles = Vector3.zero;
			obj.transform.localPosition = ScreenPointToRealPoint((float)fishSpecialTraceData.ptRoundCenter.nInitX,
				(float)fishSpecialTraceData.ptRoundCenter.nInitY, true);
			FishLineCircleModelControl_42000116 lineControl = obj.AddComponent<FishLineCircleModelControl_42000116>();
			lineControl.InitData(fishList, fishSpecialTraceData.btTurnDirect == 0 ? 1 : -1, fishSpecialTraceData.ptRoundCenter.nSpead, fishSpecialTraceData.sRoundAgent);
		}

		#endregion

		/// <summary>
		/// 捕鱼大赛 设置当前比赛规则
		/// </summary>
		private void GetCompetitionRule()
		{
			// Requests the competition rule; the reply arrives as SUB_S_COMPETITION_RULE.
			Debug.Log("请求捕鱼大赛规则");
			SendGameData (180, 268435587);
		}

		/// <summary>
		/// 用来是捕鱼的游戏又切回来就不走了 退出游戏会有严重错误
		/// </summary>
		/// <param name="_is_focus"></param>
		private void OnApplicationFocus(bool _is_focus)
		{
			// On regaining focus while the scene-change target is the competition, a request is
			// sent to the server again.
			if (_is_focus)
			{
				// 捕鱼大赛 屏蔽ipad调出输入框bug
				if (m_GameUIManager.ChangeSceneOverState == GameState_42000116.GameState_FishCompetition)
				{
					SendGameData (180, 268435588);
				}
			}
		}

		// 计算连杀数判断
		private float last_kill_fish_time = 0;
		/// <summary>
		/// Combo state: last_kill_fish_time of 0 means no chain is active.
		/// </summary>
		private int double_hit_count = 0;
		
		private void DoubleHitBreak()
		{
			double_hit_count = 0;
			last_kill_fish_time = 0;
		}
		
		/// <summary>
		/// Counts the local seat's kills that come less than 1 s apart. The first kill sets the
		/// count to 1 without showing it; each quick kill after that increases and shows the count,
		/// and reaching 10 ends the chain. A gap of 1 s or more ends the chain, and that kill is
		/// not counted, so the next kill starts again at 1.
		/// </summary>
		private void CheckDoubleHit(CMD_S_HitFish hitFishMsg) 
		{	
			if (hitFishMsg.wChairID != m_GameUIManager.MyPlayerGroup.UserInfo.iDeskStation) 
			{
			    return;
			}

			if (last_kill_fish_time == 0) 
			{
				double_hit_count = 1;
				last_kill_fish_time = Time.realtimeSinceStartup;
			}
			else if (Time.realtimeSinceStartup - last_kill_fish_time < 1.0f)
			{
				double_hit_count ++;
				last_kill_fish_time = Time.realtimeSinceStartup;
				m_GameUIManager.DoubleHit(double_hit_count);
				if (double_hit_count >= 10) 
				{
					DoubleHitBreak();
				}
			}
			else 
			{
				DoubleHitBreak();
			}
		}

		/// <summary>
		/// Returns -1 before login. When the local desk station is 2 or more, seats are rotated by
		/// two so the local player's side becomes 0..1: for desk station 2, seat 2 maps to 0 and
		/// seat 0 to 2. Otherwise the seat is returned unchanged.
		/// </summary>
		public int GetFishPlayerDirection(int deskIndex)
		{
			if (MyUserInfo.uiUserID <= 0)
			{
				return -1;
			}

			if (MyUserInfo.iDeskStation >= 2)
			{
				if (deskIndex >= 2)
				{
					return deskIndex - 2;
				}
				else
				{
					return deskIndex + 2;
				}
			}
			else
			{
				return deskIndex;
			}
		}

		public bool IsUpDirection(int direction)
		{
			return direction >= 2;
		}

		/// <summary>
		/// Only seats 0..3 index PlayerGroups safely.
		/// </summary>
		public bool IsValidDirection(int direction)
		{
			return direction >= 0 && direction <= 3;
		}

		//私有变量
		private GameUIManager_42000116 m_GameUIManager
		{
			// Always reads the UI singleton, so it follows that instance if it changes.
			get
			{
				return GameUIManager_42000116.Instance;
			}
		}

		/// <summary>
		/// Clears the static reference so that Instance does not return a destroyed object.
		/// </summary>
		void OnDestroy()
		{
			myInstance = null;
		}

		private static GameManager_42000116 myInstance;

		/// <summary>
		/// Returns the instance registered in Start, or finds one in the scene when none is
		/// registered; the result is null if none exists.
		/// </summary>
		public static GameManager_42000116 Instance
		{
			get
			{
				if (myInstance == null)
				{
					myInstance = GameObject.FindObjectOfType(typeof(GameManager_42000116)) as GameManager_42000116;
				}

				return myInstance;
			}
		}
	}
}
