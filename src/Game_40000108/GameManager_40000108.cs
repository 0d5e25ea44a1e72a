/*
 * Drives one fish-shooting game table on the client. It decodes binary server messages into
 * structs, converts server money values with CommonManager.GoldRateSToC, and passes the results to
 * the GameUIManager_40000108 singleton, which owns the fish, the player seats and the UI. Normal
 * fish traces can arrive several to a message; they are converted from a 1440x900 server grid into
 * centred local coordinates and queued in FishByteDataList. A coroutine started in Awake takes
 * them off the queue, smooths them with a spline and spawns them. Formation waves are read from an
 * XML trace file named by the scene-change message and spawned by delayed coroutines. Seat events
 * map desk stations to UI directions through GetFishPlayerDirection and wait for
 * isAssetLoadComplete before showing players.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Text;
using Mono.Xml;
using UnityEngine;
using Game_Fish;
using CMD_S_CONFIG_INFO = Game_40000112.CMD_S_CONFIG_INFO;
using CMD_S_FishTrace = Game_40000112.CMD_S_FishTrace;
using CMD_S_HitFish = Game_40000112.CMD_S_HitFish;
using CMD_S_PartBombKilledList = Game_40000112.CMD_S_PartBombKilledList;
using CMD_S_RobotShoot = Game_40000112.CMD_S_RobotShoot;

namespace Game_40000108
{
	public class GameManager_40000108 : GameBase
	{
		/// <summary>
		/// Room configuration from the server. Its nCannonLevelValList is converted to client money
		/// units when it arrives, and the shoot handlers index both lists with the cannon level
		/// index carried in each shot.
		/// </summary>
		[NonSerialized]
		public CMD_S_CONFIG_INFO ConfigData;

		[NonSerialized]
		public byte MyGunLevel;

		/// <summary>
		/// Byte size of CMD_S_FishTrace, cached in Awake. ParseFishTrace uses it to split each
		/// trace header from the points that follow it.
		/// </summary>
		private int TraceLength;

		/// <summary>
		/// Byte size of one FishTracePoint. Multiplied by a header's nInitCount, it gives the
		/// length of that record's point block.
		/// </summary>
		private int PointLength;

		/// <summary>
		/// Byte size of the CMD_S_FishSpecialTrace1 header that starts each queued special-trace
		/// payload.
		/// </summary>
		private int SpecialTraceLength;

		[HideInInspector]
		public bool IsLoadingFinish;

		[HideInInspector]
		public bool IsGameBegin;

		private bool IsQuitGame;

		/// <summary>
		/// Becomes true once a configuration message is decoded; nothing in this class sets it back
		/// to false.
		/// </summary>
		[HideInInspector]
		public bool HasReceiveConfigData;

		/// <summary>
		/// Set by LoadGameScene only after the background download has finished and the state has
		/// been applied.
		/// </summary>
		[HideInInspector]
		public bool HasReceiveSenceData;

		public MSG_PaoDian_Config PaoDian_Config;

		public MSG_PaoDian_UserData PaoDian_UserData;

		[HideInInspector]
		public float PaoDianLeftTime;

		/// <summary>
		/// DelayRequestGameConfig and DelayShowOtherPlayer poll this every 0.5 s and show no seats
		/// until it is true.
		/// </summary>
		[HideInInspector]
		public bool isAssetLoadComplete;

		/// <summary>
		/// Time.realtimeSinceStartup of the local player's last hit in the current streak; 0 means
		/// no streak is running.
		/// </summary>
		private float last_kill_fish_time;

		/// <summary>
		/// Number of hits in the current streak, kept by CheckDoubleHit and zeroed by
		/// DoubleHitBreak.
		/// </summary>
		private int double_hit_count;

		/// <summary>
		/// Set in Awake, cleared in OnDestroy, and looked up lazily by Instance when it is null.
		/// </summary>
		private static GameManager_40000108 myInstance;

		/// <summary>
		/// The scene message sets this from btStatus, the scene-change message sets it to Jiesuan,
		/// and trace messages move it to FishQun unless it is still Init.
		/// </summary>
		[NonSerialized]
		public Game_Fish.GameState CurrentGameState = Game_Fish.GameState.GameState_Init;

		[NonSerialized]
		public ushort BulletIDControl = 1;

		/// <summary>
		/// First-in, first-out queue of parsed normal fish traces. ParseFishTrace appends to it,
		/// IEParseFishData removes index 0, and scene changes and DestroyAllFish empty it.
		/// </summary>
		public List<GameManager_40000108.FishDataS> FishByteDataList = new List<GameManager_40000108.FishDataS>();

		/// <summary>
		/// Raw special-trace payloads kept unparsed until IEParseFishData takes them one per tick.
		/// </summary>
		public List<byte[]> SpecailFishByteDataList = new List<byte[]>();

		/// <summary>
		/// Relative name of the XML trace file that LoadFishXml reads. The scene-change message
		/// replaces it, and IsRelativeConfigName checks it before any path is built from it.
		/// </summary>
		private string FishTraceXmlFile = "Temp.xml";

		/// <summary>
		/// Must equal the version attribute of the XML root element; on a mismatch LoadFishXml logs
		/// an error and spawns nothing.
		/// </summary>
		private int FileVersion = 1;

		/// <summary>
		/// Recomputed on every configuration message; true only when the player's money is strictly
		/// above iClientLessMoneyTip.
		/// </summary>
		[HideInInspector]
		public bool IsEnoughMoneyOnStart = true;

		/// <summary>
		/// Design size that the 1440x900 server grid is scaled into. Half of each dimension is
		/// subtracted so that the screen centre becomes the origin.
		/// </summary>
		public float ResolutionWidth = 1136f;

		public float ResolutionHeigth = 640f;

		/// <summary>
		/// The struct sizes must be cached here, before any trace message reaches ParseFishTrace or
		/// ParseSpecialFishTrace. The queue-draining coroutine then runs for the lifetime of this
		/// component.
		/// </summary>
		private void Awake()
		{
			GameManager_40000108.myInstance = this;
			this.TraceLength = DataParse.GetStructLength<CMD_S_FishTrace>();
			this.PointLength = DataParse.GetStructLength<FishTracePoint>();
			this.SpecialTraceLength = DataParse.GetStructLength<CMD_S_FishSpecialTrace1>();
			base.StartCoroutine(this.IEParseFishData());
		}

		/// <summary>
		/// Only logs the current state when the assistant ID is 1; other IDs and the payload itself
		/// are ignored.
		/// </summary>
		public void HandlePaoDian(NetMessageHead headStruct, byte[] mainData)
		{
			uint dwAssistantID = headStruct.dwAssistantID;
			if (dwAssistantID == 1U)
			{
				Debug.Log(string.Concat(new object[] { "@@@@@@@@  PaoDianLeftTime:", this.PaoDianLeftTime, " dwHandleCode:", headStruct.dwHandleCode, "  iCurAwardMoney:", this.PaoDian_UserData.iCurAwardMoney }));
			}
		}

		/// <summary>
		/// Dispatches on dwAssistantID. Each case decodes mainData into its struct with DataParse
		/// and updates this class or the UI manager; IDs with no case are dropped silently.
		/// </summary>
		public override void HandleData(NetMessageHead headStruct, byte[] mainData)
		{
			uint dwAssistantID = headStruct.dwAssistantID;
			switch (dwAssistantID)
			{
			// Handled in a coroutine because the background image must finish downloading before
			// the game state is applied.
			case 2U:
				base.StartCoroutine(this.LoadGameScene(mainData));
				return;
			// Converts the cannon values, then sets every visible seat's gun label to the first
			// (lowest-index) level. It shows the two-barrel model when nCannonShowNumList[0] is 2
			// and the three-barrel model otherwise.
			case 536870918U:
			{
				Debug.LogError("房间配置信息 ");
				this.ConfigData = DataParse.BytesToStruct<CMD_S_CONFIG_INFO>(mainData, null);
				this.HasReceiveConfigData = true;
				int num6 = this.ConfigData.nCannonLevelValList.Length;
				for (int i = 0; i < num6; i++)
				{
					// Converted in place, so later shoot handlers read client units directly from
					// ConfigData.
					this.ConfigData.nCannonLevelValList[i] = CommonManager.GoldRateSToC(this.ConfigData.nCannonLevelValList[i]);
				}
				// The comparison is strict: money exactly equal to the threshold gives false.
				this.IsEnoughMoneyOnStart = this.ConfigData.iClientLessMoneyTip < this.MyUserInfo.iMoney;
				for (int j = 0; j < this.m_GameUIManager.PlayerGroups.Length; j++)
				{
					bool flag4 = this.m_GameUIManager.PlayerGroups[j].gameObject.activeInHierarchy;
					if (flag4)
					{
						this.m_GameUIManager.PlayerGroups[j].UILbl_GunLevel.text = this.ConfigData.nCannonLevelValList[0].ToString();
						bool flag5 = this.ConfigData.nCannonShowNumList[0] == 2;
						if (flag5)
						{
							this.m_GameUIManager.PlayerGroups[j].Obj_Gun_Two.SetActive(true);
							this.m_GameUIManager.PlayerGroups[j].Obj_Gun_Three.SetActive(false);
						}
						else
						{
							this.m_GameUIManager.PlayerGroups[j].Obj_Gun_Three.SetActive(true);
							this.m_GameUIManager.PlayerGroups[j].Obj_Gun_Two.SetActive(false);
						}
						this.m_GameUIManager.PlayerGroups[j].ShowExpInfo();
						this.m_GameUIManager.PlayerGroups[j].UpDateUserInfo();
					}
				}
				Debug.Log(string.Concat(new object[]
				{
					"@@@@@ 获取游戏配置信息 time:",
					Time.realtimeSinceStartup,
					"  dateTime:",
					DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
					" nCannonLevelValSize:",
					this.ConfigData.nCannonLevelValSize,
					" nBulletCountInSereen:",
					this.ConfigData.nBulletCountInSereen,
					" iClientLessMoneyTip:",
					this.ConfigData.iClientLessMoneyTip,
					" iClientExitTimes:",
					this.ConfigData.iClientExitTimes
				}));
				return;
			}
			// Marks the state and stores the new trace-file name and version for LoadFishXml. It
			// then empties both queues, destroys only the fish that are not IsCanSeen, clears
			// every seat's lock, and starts the UI scene transition.
			case 536870919U:
			{
				Debug.Log("@@@ 切换场景");
				CMD_S_ChangeScene cmd_S_ChangeScene = DataParse.BytesToStruct<CMD_S_ChangeScene>(mainData, null);
				this.CurrentGameState = Game_Fish.GameState.GameState_Jiesuan;
				// Trim(new char[1]) strips the '\0' padding of the fixed-size byte field before
				// whitespace is trimmed; the bytes are decoded with Encoding.Default.
				string text = Encoding.Default.GetString(cmd_S_ChangeScene.szTraceFile).Trim(new char[1]).Trim();
				this.FileVersion = (int)cmd_S_ChangeScene.szFileVersion;
				this.FishByteDataList.Clear();
				this.SpecailFishByteDataList.Clear();
				for (int k = 0; k < this.m_GameUIManager.FishList.Count; k++)
				{
					bool flag6 = !this.m_GameUIManager.FishList[k].IsCanSeen;
					if (flag6)
					{
						this.m_GameUIManager.DestroyFish(this.m_GameUIManager.FishList[k], 0f);
					}
				}
				for (byte b = 0; b < (byte)this.m_GameUIManager.PlayerGroups.Length; b += 1)
				{
					bool flag7 = this.m_GameUIManager.PlayerGroups[(int)b].gameObject.activeInHierarchy && this.m_GameUIManager.PlayerGroups[(int)b].FollowTargetFish != null;
					if (flag7)
					{
						this.m_GameUIManager.PlayerGroups[(int)b].SetLockFish(null);
					}
				}
				base.StartCoroutine(this.m_GameUIManager.ChangeSence(cmd_S_ChangeScene.CureSeaSceneKind));
				Debug.Log(string.Concat(new object[]
				{
					"  fileName:",
					text,
					"  fileVersion:",
					this.FileVersion,
					"  indexLength",
					text.IndexOf('.'),
					" CureSeaSceneKind:",
					cmd_S_ChangeScene.CureSeaSceneKind
				}));
				this.FishTraceXmlFile = text;
				return;
			}
			// Accepts directions 0 to 5. After updating an active seat, it copies the local
			// player's seat money into CommonBase._MyUserInfo, whichever chair the notice was for.
			case 536870917U:
			{
				CMD_S_MONEY_NOTIFY cmd_S_MONEY_NOTIFY = DataParse.BytesToStruct<CMD_S_MONEY_NOTIFY>(mainData, null);
				int fishPlayerDirection5 = this.GetFishPlayerDirection((int)cmd_S_MONEY_NOTIFY.wChairID);
				bool flag15 = 0 <= fishPlayerDirection5 && fishPlayerDirection5 <= 5;
				if (flag15)
				{
					bool activeInHierarchy = this.m_GameUIManager.PlayerGroups[fishPlayerDirection5].gameObject.activeInHierarchy;
					if (activeInHierarchy)
					{
						this.m_GameUIManager.PlayerGroups[fishPlayerDirection5].UserInfo.iMoney = CommonManager.GoldRateSToC(cmd_S_MONEY_NOTIFY.iMoney);
						this.m_GameUIManager.PlayerGroups[fishPlayerDirection5].UpDateUserInfo();
					}
					else
					{
						Debug.LogError("玩家信息没有显示出来");
					}
					CommonBase._MyUserInfo.iMoney = GameUIManager_40000108.Instance.MyPlayerGroup.UserInfo.iMoney;
					return;
				}
				Debug.Log("错误！！！   direction:" + fishPlayerDirection5);
				return;
			}
			// A trace message moves the state and hides the formation note first; then every
			// record in the payload is parsed, except those whose kind or FishKindGroup1 is 50.
			case 536870920U:
				this.ResetGameState();
				this.ParseFishTrace(mainData, 50);
				return;
			// Stored raw and parsed later by IEParseFishData, which also paces these spawns.
			case 536870922U:
				this.ResetGameState();
				this.SpecailFishByteDataList.Add(mainData);
				return;
			case 536870923U:
			{
				CMD_S_FishSpecialTrace2 cmd_S_FishSpecialTrace = DataParse.BytesToStruct<CMD_S_FishSpecialTrace2>(mainData, null);
				base.StartCoroutine(this.m_GameUIManager.CreateCircleFish(cmd_S_FishSpecialTrace, 65));
				return;
			}
			// byCannonLevelIndex selects both the two-barrel flag and the shot value from
			// ConfigData, and fAngle is divided by 10 before use. The chair's direction is not
			// range-checked here.
			case 536870913U:
			{
				CMD_S_UserShoot cmd_S_UserShoot = DataParse.BytesToStruct<CMD_S_UserShoot>(mainData, null);
				int fishPlayerDirection = this.GetFishPlayerDirection((int)cmd_S_UserShoot.wChairID);
				this.m_GameUIManager.PlayerGroups[fishPlayerDirection].ShotGun(this.ConfigData.nCannonShowNumList[(int)cmd_S_UserShoot.byCannonLevelIndex] == 2, cmd_S_UserShoot.dwBulletID, this.ConfigData.nCannonLevelValList[(int)cmd_S_UserShoot.byCannonLevelIndex], cmd_S_UserShoot.fAngle / 10f, false, 0);
				return;
			}
			// The payload is a CMD_S_HitFish header, followed by HitSubFishItem entries when
			// nFloatFishCount is above zero. All scores are converted before the UI handles the
			// hit and the combo counter runs.
			case 536870914U:
			{
				int structLength = DataParse.GetStructLength<CMD_S_HitFish>();
				byte[] array = new byte[structLength];
				Array.Copy(mainData, array, structLength);
				CMD_S_HitFish cmd_S_HitFish = DataParse.BytesToStruct<CMD_S_HitFish>(array, null);
				cmd_S_HitFish.iFishScore = CommonManager.GoldRateSToC(cmd_S_HitFish.iFishScore);
				List<HitSubFishItem> list = new List<HitSubFishItem>();
				bool flag12 = cmd_S_HitFish.nFloatFishCount > 0;
				if (flag12)
				{
					// The number of sub-items comes from the length of the bytes after the header,
					// not from nFloatFishCount.
					byte[] array2 = new byte[mainData.Length - structLength];
					Array.Copy(mainData, structLength, array2, 0, mainData.Length - structLength);
					list = DataParse.ByteListToStructList<HitSubFishItem>(array2);
					int count = list.Count;
					for (int i = 0; i < count; i++)
					{
						HitSubFishItem hitSubFishItem = list[i];
						hitSubFishItem.iFishScore = CommonManager.GoldRateSToC(hitSubFishItem.iFishScore);
						// HitSubFishItem is written back by index because the modified copy must
						// replace the list entry.
						list[i] = hitSubFishItem;
					}
				}
				this.m_GameUIManager.HandleHitFish(cmd_S_HitFish, list);
				this.CheckDoubleHit(cmd_S_HitFish);
				return;
			}
			case 536870924U:
			{
				CMD_S_CannonEnergyAndZhongli cmd_S_CannonEnergyAndZhongli = DataParse.BytesToStruct<CMD_S_CannonEnergyAndZhongli>(mainData, null);
				int fishPlayerDirection3 = this.GetFishPlayerDirection((int)cmd_S_CannonEnergyAndZhongli.wChairID);
				bool flag11 = fishPlayerDirection3 >= 0 && fishPlayerDirection3 <= 5;
				if (flag11)
				{
					this.m_GameUIManager.PlayerGroups[fishPlayerDirection3].SetPower(cmd_S_CannonEnergyAndZhongli.btFlag);
				}
				return;
			}
			// The payload is a CMD_S_CptrFishInfo header followed by CMD_S_CptrFishItem entries. A
			// payload no longer than the header is logged and dropped.
			case 536870915U:
			{
				Debug.Log("@@@@ 获取捕获鱼个数等分数信息 Time:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				int structLength2 = DataParse.GetStructLength<CMD_S_CptrFishInfo>();
				bool flag14 = mainData.Length <= structLength2;
				if (flag14)
				{
					Debug.LogError(" mainData.Length <= fishInfoLength");
					return;
				}
				byte[] array3 = new byte[structLength2];
				byte[] array4 = new byte[mainData.Length - structLength2];
				Array.Copy(mainData, array3, structLength2);
				Array.Copy(mainData, structLength2, array4, 0, array4.Length);
				CMD_S_CptrFishInfo cmd_S_CptrFishInfo = DataParse.BytesToStruct<CMD_S_CptrFishInfo>(array3, null);
				cmd_S_CptrFishInfo.iWinMoney = CommonManager.GoldRateSToC(cmd_S_CptrFishInfo.iWinMoney);
				List<CMD_S_CptrFishItem> list2 = DataParse.ByteListToStructList<CMD_S_CptrFishItem>(array4);
				// The per-kind counts are stored at btFishKind - 1, so kinds 1 to 31 fill slots 0
				// to 30; for example, kind 3 with wFishCount 7 gives array5[2] = 7. Kinds without
				// an item stay 0.
				uint[] array5 = new uint[31];
				for (int i = 0; i < list2.Count; i++)
				{
					CMD_S_CptrFishItem cmd_S_CptrFishItem = list2[i];
					array5[(int)(cmd_S_CptrFishItem.btFishKind - 1)] = (uint)cmd_S_CptrFishItem.wFishCount;
				}
				this.m_GameUIManager.UI_Settlement.ShowInfo(cmd_S_CptrFishInfo.iWinMoney, this.m_GameUIManager.MyPlayerGroup.UserInfo.iMoney, array5);
				return;
			}
			// A btLock of 1 locks the first fish in FishList whose dwFishID matches, and the lock
			// is left unchanged if no fish matches; any other btLock clears the lock.
			case 536870921U:
			{
				CMD_S_LockFish cmd_S_LockFish = DataParse.BytesToStruct<CMD_S_LockFish>(mainData, null);
				int fishPlayerDirection2 = this.GetFishPlayerDirection((int)cmd_S_LockFish.wChairID);
				bool flag8 = 0 <= fishPlayerDirection2 && fishPlayerDirection2 <= 5;
				if (flag8)
				{
					bool flag9 = cmd_S_LockFish.btLock == 1;
					if (flag9)
					{
						for (int l = 0; l < this.m_GameUIManager.FishList.Count; l++)
						{
							bool flag10 = cmd_S_LockFish.dwFishID == this.m_GameUIManager.FishList[l].FishData.dwFishID;
							if (flag10)
							{
								this.m_GameUIManager.PlayerGroups[fishPlayerDirection2].SetLockFish(this.m_GameUIManager.FishList[l]);
								break;
							}
						}
					}
					else
					{
						this.m_GameUIManager.PlayerGroups[fishPlayerDirection2].SetLockFish(null);
					}
				}
				return;
			}
			// Records btProcUserChairID on the robot's seat, then fires with the robot flag set
			// and the robot's chair passed through.
			case 536870931U:
			{
				CMD_S_RobotShoot cmd_S_RobotShoot = DataParse.BytesToStruct<CMD_S_RobotShoot>(mainData, null);
				int fishPlayerDirection4 = this.GetFishPlayerDirection((int)cmd_S_RobotShoot.btRobotChairID);
				this.m_GameUIManager.PlayerGroups[fishPlayerDirection4].HelJiQiRen_ID = (int)cmd_S_RobotShoot.btProcUserChairID;
				this.m_GameUIManager.PlayerGroups[fishPlayerDirection4].ShotGun(this.ConfigData.nCannonShowNumList[(int)cmd_S_RobotShoot.btCannonLevelIndex] == 2, cmd_S_RobotShoot.dwBulletID, this.ConfigData.nCannonLevelValList[(int)cmd_S_RobotShoot.btCannonLevelIndex], cmd_S_RobotShoot.fAngle / 10f, true, (int)cmd_S_RobotShoot.btRobotChairID);
				return;
			}
			case 536870925U:
				this.SUB_S_SEND_PARTBOMB_KILLED_LT(mainData);
				return;
			// Converts the local player's cannon centre and the world origin into Parent_GameUI
			// space with InverseTransformVector, then passes them to the button manager with the
			// raw payload.
			case 553648129U:
			{
				Transform parent_GameUI = this.m_GameUIManager.Parent_GameUI;
				Vector3 vector = parent_GameUI.InverseTransformVector(this.m_GameUIManager.MyPlayerGroup.Trans_Center.position);
				Vector3 vector2 = parent_GameUI.InverseTransformVector(Vector3.zero);
				FishGameButtonManager.Instance.LuckBoomResponseHandler(mainData, parent_GameUI, vector, vector2);
				return;
			}
			}
		}

		/// <summary>
		/// Waits for the background download, then applies the state. btStatus goes through
		/// Enum.Parse as a numeric string, so its byte value becomes the enum value with that
		/// number.
		/// </summary>
		private IEnumerator LoadGameScene(byte[] mainData)
		{
			CMD_S_GameScene msg = DataParse.BytesToStruct<CMD_S_GameScene>(mainData, null);
			yield return base.StartCoroutine(this.m_GameUIManager.DownLoadBackgroundIMG(msg.btCureSeaSceneKind));
			this.CurrentGameState = (Game_Fish.GameState)Enum.Parse(typeof(Game_Fish.GameState), msg.btStatus.ToString());
			this.HasReceiveSenceData = true;
			// Entering while a formation is running shows the formation note and removes all fish
			// and queued traces.
			bool flag = this.CurrentGameState == Game_Fish.GameState.GameState_FishZhen;
			if (flag)
			{
				this.m_GameUIManager.IsYuZhenNote = true;
				this.m_GameUIManager.Obj_YuZhenNote.SetActive(true);
				this.DestroyAllFish();
			}
			// Hides the loading screens and starts input only now, after the scene data has been
			// applied.
			base.GameBase_HideGameLoadingScene();
			this.m_GameUIManager.HideLoading();
			this.m_GameUIManager.InitInputManager();
			Debug.Log(string.Concat(new object[] { "@@@@@ 获取场景信息  btCureSeaSceneKind:", msg.btCureSeaSceneKind, "  btStatus:", msg.btStatus }));
			yield break;
		}

		/// <summary>
		/// Splits the payload into a CMD_S_PartBombKilledList header and a tail of 4-byte fish IDs.
		/// It then builds a CMD_S_HitFish with btFishKind 99 so that the normal HandleHitFish path
		/// can animate the bomb kill.
		/// </summary>
		private void SUB_S_SEND_PARTBOMB_KILLED_LT(byte[] mainData)
		{
			Debug.Log("局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹");
			int structLength = DataParse.GetStructLength<CMD_S_PartBombKilledList>();
			byte[] array = new byte[structLength];
			byte[] array2 = new byte[mainData.Length - structLength];
			for (int i = 0; i < mainData.Length; i++)
			{
				bool flag = i < structLength;
				if (flag)
				{
					array[i] = mainData[i];
				}
				else
				{
					array2[i - structLength] = mainData[i];
				}
			}
			CMD_S_PartBombKilledList cmd_S_PartBombKilledList = DataParse.BytesToStruct<CMD_S_PartBombKilledList>(array, null);
			cmd_S_PartBombKilledList.iFishScore = CommonManager.GoldRateSToC(cmd_S_PartBombKilledList.iFishScore);
			uint[] array3 = new uint[(int)cmd_S_PartBombKilledList.nListCount];
			CMD_S_HitFish cmd_S_HitFish = new CMD_S_HitFish();
			cmd_S_HitFish.btFishKind = 99;
			cmd_S_HitFish.byCannonLevelIndex = cmd_S_PartBombKilledList.byCannonLevelIndex;
			cmd_S_HitFish.dwBulletID = cmd_S_PartBombKilledList.dwBulletID;
			cmd_S_HitFish.dwFishID = cmd_S_PartBombKilledList.dwBombFishID;
			cmd_S_HitFish.wChairID = (byte)cmd_S_PartBombKilledList.btChairID;
			cmd_S_HitFish.iFishScore = cmd_S_PartBombKilledList.iFishScore;
			cmd_S_HitFish.nCaptureNetX = cmd_S_PartBombKilledList.nCaptureNetX;
			cmd_S_HitFish.nCaptureNetY = cmd_S_PartBombKilledList.nCaptureNetY;
			// nFloatFishCount is copied from nListCount, but the list passed to the UI is built
			// from the tail length.
			cmd_S_HitFish.nFloatFishCount = cmd_S_PartBombKilledList.nListCount;
			cmd_S_HitFish.FishKindGroup1 = cmd_S_PartBombKilledList.btFishKind;
			List<HitSubFishItem> list = new List<HitSubFishItem>();
			byte[] array4 = new byte[8];
			// Any trailing bytes that do not fill a whole 4-byte entry are skipped by the integer
			// division.
			for (int j = 0; j < array2.Length / 4; j++)
			{
				HitSubFishItem hitSubFishItem = new HitSubFishItem();
				// The 4 bytes go into the upper half of an 8-byte buffer. On a little-endian host,
				// the 64-bit byte swap moves them into the low 32 bits in big-endian order, and
				// the uint cast keeps those bits; for example, 00 00 01 02 gives ID 258.
				Array.Copy(array2, j * 4, array4, 4, 4);
				hitSubFishItem.dwFishID = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt64(array4, 0));
				list.Add(hitSubFishItem);
			}
			this.m_GameUIManager.HandleHitFish(cmd_S_HitFish, list);
		}

		public override void CloseAutoShot()
		{
			FishGameButtonManager.Instance.AutoChangeHandler(false);
		}

		/// <summary>
		/// Runs UpdateExpLevel on the first active seat whose user ID matches. Both IDs are widened
		/// to ulong for the comparison, and if no seat matches, nothing happens.
		/// </summary>
		public override void Action_UpateExpLevel(MSG_GR_UpdateLevel updateExpLevelInfo)
		{
			for (int i = 0; i < this.m_GameUIManager.PlayerGroups.Length; i++)
			{
				bool flag = this.m_GameUIManager.PlayerGroups[i].gameObject.activeInHierarchy && this.m_GameUIManager.PlayerGroups[i].UserInfo != null && (ulong)this.m_GameUIManager.PlayerGroups[i].UserInfo.uiUserID == (ulong)((long)updateExpLevelInfo.iUserID);
				if (flag)
				{
					base.StartCoroutine(this.m_GameUIManager.PlayerGroups[i].UpdateExpLevel(updateExpLevelInfo));
					break;
				}
			}
		}

		/// <summary>
		/// Called on every normal or special trace message. It moves the state to FishQun unless it
		/// is still Init, and hides the formation note if it is showing.
		/// </summary>
		private void ResetGameState()
		{
			bool flag = this.CurrentGameState != Game_Fish.GameState.GameState_Init;
			if (flag)
			{
				this.CurrentGameState = Game_Fish.GameState.GameState_FishQun;
			}
			bool isYuZhenNote = this.m_GameUIManager.IsYuZhenNote;
			if (isYuZhenNote)
			{
				this.m_GameUIManager.IsYuZhenNote = false;
				this.m_GameUIManager.Obj_YuZhenNote.SetActive(false);
			}
		}

		/// <summary>
		/// Loops forever, checking every 0.1 s. While the UI's FishStopTime is positive, nothing is
		/// taken off the queues, so spawns pause and traces build up.
		/// </summary>
		private IEnumerator IEParseFishData()
		{
			for (;;)
			{
				bool flag = this.m_GameUIManager.FishStopTime <= 0f;
				if (flag)
				{
					// At most one normal trace per tick, so at most ten per second.
					bool flag2 = this.FishByteDataList.Count > 0;
					if (flag2)
					{
						GameManager_40000108.FishDataS FishDa = this.FishByteDataList[0];
						this.FishByteDataList.RemoveAt(0);
						this.ReadAFishOn(FishDa);
					}
					bool flag3 = this.SpecailFishByteDataList.Count > 0 && this.SpecailFishByteDataList.Count > 0;
					if (flag3)
					{
						byte[] mainData = this.SpecailFishByteDataList[0];
						this.SpecailFishByteDataList.RemoveAt(0);
						this.ParseSpecialFishTrace(mainData);
					}
				}
				yield return new WaitForSeconds(0.1f);
			}
		}

		/// <summary>
		/// Smooths the stored points only now, at spawn time, and uses the depth for the fish's
		/// kind.
		/// </summary>
		private void ReadAFishOn(GameManager_40000108.FishDataS FishDa)
		{
			this.m_GameUIManager.CreateFish(FishDa.tempMsg, this.SetFishMovePointList(FishDa.FishPoint), this.m_GameUIManager.GetFishDepthByFishKind(FishDa.tempMsg.btFishKind), true, true);
		}

		/// <summary>
		/// The payload is a CMD_S_FishSpecialTrace1 header followed by FishTracePoint entries. Each
		/// point is converted to local coordinates with nSpead scaled by 0.01 (250 becomes 2.5),
		/// and the whole path is smoothed before CreateSpecialFish.
		/// </summary>
		private void ParseSpecialFishTrace(byte[] mainData)
		{
			byte[] array = new byte[this.SpecialTraceLength];
			byte[] array2 = new byte[mainData.Length - this.SpecialTraceLength];
			for (int i = 0; i < mainData.Length; i++)
			{
				bool flag = i >= 0 && i < array.Length;
				if (flag)
				{
					array[i] = mainData[i];
				}
				else
				{
					array2[i - array.Length] = mainData[i];
				}
			}
			CMD_S_FishSpecialTrace1 cmd_S_FishSpecialTrace = DataParse.BytesToStruct<CMD_S_FishSpecialTrace1>(array, null);
			List<FishTracePoint> list = DataParse.ByteListToStructList<FishTracePoint>(array2);
			List<Game_Fish.FishPoint> list2 = new List<Game_Fish.FishPoint>();
			for (int j = 0; j < list.Count; j++)
			{
				Game_Fish.FishPoint fishPoint = new Game_Fish.FishPoint();
				fishPoint.MovePoint = this.ScreenPointToRealPoint((float)list[j].nInitX, (float)list[j].nInitY);
				fishPoint.MoveSpeed = (float)((double)list[j].nSpead * 0.01);
				list2.Add(fishPoint);
			}
			list2 = this.SetFishMovePointList(list2);
			this.m_GameUIManager.CreateSpecialFish(cmd_S_FishSpecialTrace, list2, this.m_GameUIManager.GetFishDepthByFishKind(cmd_S_FishSpecialTrace.btFishKind));
		}

		/// <summary>
		/// One payload can hold several records back to back, each a header plus nInitCount points.
		/// This method parses the first record and then calls itself on the rest, so the recursion
		/// depth equals the record count. For example, with a 20-byte header, 8-byte points and
		/// nInitCount 3, the points fill bytes 20 to 43 and the next record starts at byte 44.
		/// </summary>
		private void ParseFishTrace(byte[] mainData, int exceptFishKind)
		{
			// A payload, or remaining tail, shorter than a header plus two points is logged and
			// parsing stops there.
			bool flag = mainData.Length < this.TraceLength + 2 * this.PointLength;
			if (flag)
			{
				Debug.LogError(" ParseFishTrace  解析鱼的轨迹时收到的数据不对");
			}
			else
			{
				byte[] array = new byte[this.TraceLength];
				for (int i = 0; i < array.Length; i++)
				{
					array[i] = mainData[i];
				}
				CMD_S_FishTrace fishTraceMSG = DataParse.BytesToStruct<CMD_S_FishTrace>(array, null);
				int num = (int)fishTraceMSG.nInitCount * this.PointLength;
				int num2 = this.TraceLength + num;
				// A header whose nInitCount claims more points than the bytes present is logged,
				// and the rest of the payload is dropped.
				bool flag2 = num2 > mainData.Length;
				if (flag2)
				{
					Debug.LogError(" ParseFishTrace  解析鱼的轨迹时收到的数据不对 totalLength > mainData.Length");
				}
				else
				{
					byte[] array2 = new byte[num];
					byte[] array3 = new byte[mainData.Length - num2];
					for (int j = this.TraceLength; j < mainData.Length; j++)
					{
						bool flag3 = j < num2;
						if (flag3)
						{
							array2[j - this.TraceLength] = mainData[j];
						}
						else
						{
							bool flag4 = j >= num2 && j < mainData.Length;
							if (flag4)
							{
								array3[j - num2] = mainData[j];
							}
						}
					}
					// Records of the excluded kind are not queued, but the tail is still parsed.
					bool flag5 = (int)fishTraceMSG.btFishKind != exceptFishKind && (int)fishTraceMSG.FishKindGroup1 != exceptFishKind;
					if (flag5)
					{
						List<FishTracePoint> list = DataParse.ByteListToStructList<FishTracePoint>(array2);
						List<Game_Fish.FishPoint> list2 = new List<Game_Fish.FishPoint>();
						for (int k = 0; k < list.Count; k++)
						{
							Game_Fish.FishPoint fishPoint = new Game_Fish.FishPoint();
							fishPoint.MovePoint = this.ScreenPointToRealPoint((float)list[k].nInitX, (float)list[k].nInitY);
							fishPoint.MoveSpeed = (float)((double)list[k].nSpead * 0.01);
							list2.Add(fishPoint);
						}
						GameManager_40000108.FishDataS fishDataS;
						fishDataS.tempMsg = fishTraceMSG;
						fishDataS.FishPoint = list2;
						// Any queued entry with the same dwFishID is removed first, so the latest
						// trace for a fish is the one that gets spawned.
						for (int l = 0; l < this.FishByteDataList.Count; l++)
						{
							GameManager_40000108.FishDataS fishDataS2 = this.FishByteDataList[l];
							bool flag7 = fishDataS2.tempMsg.dwFishID == fishTraceMSG.dwFishID;
							if (flag7)
							{
								this.FishByteDataList.Remove(this.FishByteDataList[l]);
							}
						}
						this.FishByteDataList.Add(fishDataS);
					}
					bool flag8 = array3.Length != 0;
					if (flag8)
					{
						this.ParseFishTrace(array3, exceptFishKind);
					}
				}
			}
		}

		/// <summary>
		/// Lists of two or fewer points are returned unchanged. Longer lists are truncated to
		/// integer coordinates and fed to Spline, which samples up to 500 points. Every sample
		/// takes the z value of the first input point.
		/// </summary>
		public List<Game_Fish.FishPoint> SetFishMovePointList(List<Game_Fish.FishPoint> fishPointList)
		{
			int count = fishPointList.Count;
			bool flag = count > 2;
			List<Game_Fish.FishPoint> list;
			if (flag)
			{
				List<Game_Fish.FishPoint> list2 = new List<Game_Fish.FishPoint>();
				try
				{
					POINT[] array = new POINT[count];
					for (int i = 0; i < count; i++)
					{
						array[i].x = (int)fishPointList[i].MovePoint.x;
						array[i].y = (int)fishPointList[i].MovePoint.y;
					}
					Spline spline = new Spline(array, count);
					spline.Generate();
					// GetCurve writes at most 500 samples into these buffers and reports the count
					// through num.
					float[] array2 = new float[500];
					float[] array3 = new float[500];
					int num = 0;
					spline.GetCurve(array2, array3, ref num);
					float num2 = fishPointList[0].StopTime;
					float moveSpeed = fishPointList[0].MoveSpeed;
					int num3 = 1;
					// Each sample takes the speed of the most recent control point it passed. A
					// control point's stop time is applied only to the first sample that reaches
					// it, then reset to 0, so a fish pauses once per stop.
					for (int j = 0; j < num; j++)
					{
						Game_Fish.FishPoint fishPoint = new Game_Fish.FishPoint();
						Vector3 vector = new Vector3(array2[j], array3[j], fishPointList[0].MovePoint.z);
						bool hasPrevious = list2.Count > 0;
						if (hasPrevious)
						{
							// A sample identical to the previous one gives a zero normalized
							// difference and is skipped.
							bool flag2 = (vector - list2[list2.Count - 1].MovePoint).normalized.Equals(Vector3.zero);
							if (flag2)
							{
								continue;
							}
						}
						fishPoint.MovePoint = vector;
						// Control points are matched in order. The next one counts as reached only
						// when a sample comes within 2 units of it, so later points are not
						// checked until the current one is reached.
						bool flag3 = num3 <= count - 1;
						if (flag3)
						{
							bool flag4 = (fishPoint.MovePoint - fishPointList[num3].MovePoint).magnitude < 2f;
							if (flag4)
							{
								num2 = fishPointList[num3].StopTime;
								moveSpeed = fishPointList[num3].MoveSpeed;
								num3 += 1;
							}
						}
						fishPoint.MoveSpeed = moveSpeed;
						fishPoint.StopTime = num2;
						bool flag5 = num2 > 0f;
						if (flag5)
						{
							num2 = 0f;
						}
						list2.Add(fishPoint);
					}
				}
				catch
				{
				}
				bool flag6 = list2.Count > 0;
				if (flag6)
				{
					list = list2;
				}
				else
				{
					list = fishPointList;
				}
			}
			else
			{
				list = fishPointList;
			}
			return list;
		}

		/// <summary>
		/// Runs as a coroutine once per trace file. The file name is checked first, then the file
		/// is loaded from the room's Common/Config bundle folder. The root tag must be "config",
		/// with a version equal to FileVersion. Each Trace child is handled by its typeid (1 to 5),
		/// and other typeids are ignored.
		/// </summary>
		public IEnumerator LoadFishXml()
		{
			SecurityParser sp = new SecurityParser();
			if (!GameManager_40000108.IsRelativeConfigName(this.FishTraceXmlFile))
			{
				Debug.LogError("   invalid trace file name:" + this.FishTraceXmlFile);
				yield break;
			}
			string xmlPath = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID + "/Common/Config/" + this.FishTraceXmlFile;
			Debug.Log("   xmlPath:" + xmlPath);
			sp.LoadXml(CommonManager.GetFileData(xmlPath));
			SecurityElement se = sp.ToXml();
			bool flag = se.Tag.Equals("config");
			if (flag)
			{
				int version = int.Parse(se.Attribute("version").Trim());
				bool flag2 = version != this.FileVersion;
				if (flag2)
				{
					Debug.LogError(string.Concat(new object[] { "  version!=fileVersion  version:", version, "  fileVersion:", this.FileVersion }));
				}
				else
				{
					foreach (object obj in se.Children)
					{
						SecurityElement traceItem = (SecurityElement)obj;
						bool flag3 = traceItem.Tag.Equals("Trace");
						if (flag3)
						{
							string typeid = traceItem.Attribute("typeid");
							int StartLoadTimes = 0;
							bool flag4 = typeid.Equals("1");
							if (flag4)
							{
								List<Game_Fish.FishPoint> startFishPointList = new List<Game_Fish.FishPoint>();
								foreach (object obj2 in traceItem.Children)
								{
									SecurityElement tracePointItem = (SecurityElement)obj2;
									bool flag5 = tracePointItem.Tag.Equals("TracePoint");
									if (flag5)
									{
										// TracePoint must come before PMFishCfg, because it
										// supplies the shared path. Its points are left in
										// server-grid units here so that they can be offset per
										// fish before conversion.
										startFishPointList = this.GetStartFishPointList(tracePointItem, int.Parse(tracePointItem.Attribute("StartPtPyDis")), false);
										StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
									}
									else
									{
										bool flag6 = tracePointItem.Tag.Equals("PMFishCfg");
										if (flag6)
										{
											int startInitX = 0;
											int startInitY = 0;
											int i = 0;
											while (i < tracePointItem.Children.Count)
											{
												SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;
												CMD_S_FishTrace fishTraceData = default(CMD_S_FishTrace);
												fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
												fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
												fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
												fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
												fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
												fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));
												List<Game_Fish.FishPoint> fishPointList = new List<Game_Fish.FishPoint>();
												int j = 0;
												while (j < startFishPointList.Count)
												{
													Game_Fish.FishPoint fishPoint = new Game_Fish.FishPoint();
													fishPoint.MovePoint = startFishPointList[j].MovePoint;
													fishPoint.MoveSpeed = startFishPointList[j].MoveSpeed;
													fishPoint.StopTime = startFishPointList[j].StopTime;
													fishPointList.Add(fishPoint);
													j++;
												}
												// The first fish's InitX and InitY are the
												// reference, and that fish uses the path unshifted.
												// Each later fish shifts every point by its offset
												// from the reference; for example, InitX 160 against
												// 100 moves the path by +60 before conversion.
												bool flag7 = i == 0;
												if (flag7)
												{
													startInitX = int.Parse(fishItem.Attribute("InitX"));
													startInitY = int.Parse(fishItem.Attribute("InitY"));
													int k = 0;
													while (k < fishPointList.Count)
													{
														fishPointList[k].MovePoint = this.ScreenPointToRealPoint(fishPointList[k].MovePoint.x, fishPointList[k].MovePoint.y);
														k++;
													}
												}
												else
												{
													int initX = int.Parse(fishItem.Attribute("InitX"));
													int initY = int.Parse(fishItem.Attribute("InitY"));
													int k = 0;
													while (k < fishPointList.Count)
													{
														fishPointList[k].MovePoint = this.ScreenPointToRealPoint(fishPointList[k].MovePoint.x + (float)(initX - startInitX), fishPointList[k].MovePoint.y + (float)(initY - startInitY));
														k++;
													}
												}
												base.StartCoroutine(this.DianJuZhen(StartLoadTimes, fishTraceData, this.SetFishMovePointList(fishPointList)));
												i++;
											}
										}
									}
								}
							}
							else
							{
								bool flag11 = typeid.Equals("2");
								if (flag11)
								{
									List<Game_Fish.FishPoint> startFishPointList = new List<Game_Fish.FishPoint>();
									Vector3 direction = Vector3.zero;
									int IsBuildOneByOne = 0;
									foreach (object obj3 in traceItem.Children)
									{
										SecurityElement tracePointItem2 = (SecurityElement)obj3;
										bool flag12 = tracePointItem2.Tag.Equals("TracePoint");
										if (flag12)
										{
											startFishPointList = this.GetStartFishPointList(tracePointItem2, int.Parse(tracePointItem2.Attribute("StartPtPyDis")), false);
											IsBuildOneByOne = int.Parse(tracePointItem2.Attribute("IsBuildOneByOne"));
											// The spacing direction points from the second start
											// point towards the first, so it needs at least two
											// start points.
											Vector3 vector = startFishPointList[0].MovePoint - startFishPointList[1].MovePoint;
											direction = vector.normalized;
											StartLoadTimes = int.Parse(tracePointItem2.Attribute("StartLoadTimes"));
										}
										else
										{
											bool flag13 = tracePointItem2.Tag.Equals("LMFishCfg");
											if (flag13)
											{
												float totalDistance = 0f;
												Vector3 startPoint = startFishPointList[0].MovePoint;
												int i = 0;
												while (i < tracePointItem2.Children.Count)
												{
													SecurityElement fishItem2 = tracePointItem2.Children[i] as SecurityElement;
													CMD_S_FishTrace fishTraceData2 = default(CMD_S_FishTrace);
													fishTraceData2.btFishKind = byte.Parse(fishItem2.Attribute("kind"));
													fishTraceData2.dwFishID = uint.Parse(fishItem2.Attribute("id"));
													fishTraceData2.FishKindGroup1 = byte.Parse(fishItem2.Attribute("kindGroup1"));
													fishTraceData2.FishKindGroup2 = byte.Parse(fishItem2.Attribute("kindGroup2"));
													fishTraceData2.FishKindGroup3 = byte.Parse(fishItem2.Attribute("kindGroup3"));
													fishTraceData2.FishKindGroup4 = byte.Parse(fishItem2.Attribute("kindGroup4"));
													int distance = int.Parse(fishItem2.Attribute("Distance"));
													totalDistance += (float)distance;
													// With IsBuildOneByOne 0, each fish starts further
													// along the direction by the running total of
													// Distance, and all fish spawn after StartLoadTimes.
													// For example, Distances 50 and 50 give offsets of
													// 50 and 100.
													bool flag14 = IsBuildOneByOne == 0;
													if (flag14)
													{
														// startPoint is still in server-grid units here; it
														// is converted into local coordinates further down.
														startPoint = direction * totalDistance + startFishPointList[0].MovePoint;
													}
													List<Game_Fish.FishPoint> fishPointList2 = new List<Game_Fish.FishPoint>();
													int j = 0;
													while (j < startFishPointList.Count)
													{
														Game_Fish.FishPoint fishPoint2 = new Game_Fish.FishPoint();
														fishPoint2.MovePoint = this.ScreenPointToRealPoint(startFishPointList[j].MovePoint.x, startFishPointList[j].MovePoint.y);
														fishPoint2.MoveSpeed = startFishPointList[j].MoveSpeed;
														fishPoint2.StopTime = startFishPointList[j].StopTime;
														fishPointList2.Add(fishPoint2);
														j++;
													}
													fishPointList2[0].MovePoint = this.ScreenPointToRealPoint(startPoint.x, startPoint.y);
													// With IsBuildOneByOne 1, every fish shares the
													// first start point and waits an extra
													// totalDistance/100 seconds. For example,
													// StartLoadTimes 3 with Distances 50 and 50 gives
													// delays of 3.5 s and 4.0 s.
													bool flag16 = IsBuildOneByOne == 1 && totalDistance != 0f;
													if (flag16)
													{
														base.StartCoroutine(this.DianJuZhen((float)StartLoadTimes + totalDistance / 100f, fishTraceData2, this.SetFishMovePointList(fishPointList2)));
													}
													else
													{
														base.StartCoroutine(this.DianJuZhen((float)StartLoadTimes, fishTraceData2, this.SetFishMovePointList(fishPointList2)));
													}
													i++;
												}
											}
										}
									}
								}
								else
								{
									bool flag19 = typeid.Equals("3");
									if (flag19)
									{
										int i = 0;
										while (i < traceItem.Children.Count)
										{
											SecurityElement circleItem = traceItem.Children[i] as SecurityElement;
											bool flag20 = circleItem.Tag.Equals("TraceData");
											if (flag20)
											{
												StartLoadTimes = int.Parse(circleItem.Attribute("StartLoadTimes"));
											}
											else
											{
												bool flag21 = circleItem.Tag.Equals("Circle");
												if (flag21)
												{
													int radius = int.Parse(circleItem.Attribute("radius"));
													int centerX = int.Parse(circleItem.Attribute("centerPTx"));
													int centerY = int.Parse(circleItem.Attribute("centerPTy"));
													// A direction attribute of 0 gives +1, and any other
													// value gives -1. This sign sets the ring's spin
													// axis and the way each fish faces.
													int direction2 = (int.Parse(circleItem.Attribute("direction")) != 0) ? (-1) : 1;
													float roundSpeed = (float)int.Parse(circleItem.Attribute("RoundSpeed"));
													int roundTimes = int.Parse(circleItem.Attribute("RoundTimes"));
													float leaveSpeed = (float)int.Parse(circleItem.Attribute("LeaveSpeed")) * 0.01f;
													Vector3 centerPoint = this.ScreenPointToRealPoint((float)centerX, (float)centerY);
													List<Fish_40000108> circleFishList = new List<Fish_40000108>();
													// The control object sits at the circle centre under
													// Parent_FirstUI. Fish are parented to it later, so
													// that RoundFishControl_40000108 can move the whole
													// ring.
													GameObject roundControlObj = new GameObject(i + "_Circle");
													roundControlObj.transform.parent = this.m_GameUIManager.Parent_FirstUI;
													roundControlObj.transform.localPosition = centerPoint;
													roundControlObj.transform.localScale = Vector3.one;
													roundControlObj.transform.localEulerAngles = Vector3.zero;
													bool flag24 = circleItem.Children.Count > 0;
													if (flag24)
													{
														Vector3 beginDirect = Vector3.left;
														// Fish are spread evenly around the ring, starting
														// from Vector3.left. For example, 4 fish sit at 0,
														// 90, 180 and 270 degrees. Each fish gets a
														// two-point path: one point on the ring and one 10
														// units further out on the same ray.
														float angle = 360f / (float)circleItem.Children.Count;
														int k = 0;
														while (k < circleItem.Children.Count)
														{
															SecurityElement fishItem3 = circleItem.Children[k] as SecurityElement;
															CMD_S_FishTrace fishTraceData3 = default(CMD_S_FishTrace);
															fishTraceData3.btFishKind = byte.Parse(fishItem3.Attribute("kind"));
															fishTraceData3.dwFishID = uint.Parse(fishItem3.Attribute("id"));
															fishTraceData3.FishKindGroup1 = byte.Parse(fishItem3.Attribute("kindGroup1"));
															fishTraceData3.FishKindGroup2 = byte.Parse(fishItem3.Attribute("kindGroup2"));
															fishTraceData3.FishKindGroup3 = byte.Parse(fishItem3.Attribute("kindGroup3"));
															fishTraceData3.FishKindGroup4 = byte.Parse(fishItem3.Attribute("kindGroup4"));
															Vector3 newDirect = Quaternion.AngleAxis(angle * (float)k, Vector3.forward) * beginDirect;
															// radius is applied in local units after the centre
															// has been converted, so it is not scaled from the
															// 1440x900 grid.
															Vector3 point = newDirect * (float)radius + centerPoint;
															Vector3 point2 = newDirect * (float)(radius + 10) + centerPoint;
															List<Game_Fish.FishPoint> fishPointList3 = new List<Game_Fish.FishPoint>();
															Game_Fish.FishPoint fishPoint3 = new Game_Fish.FishPoint();
															fishPoint3.MovePoint = point;
															Game_Fish.FishPoint fishPoint4 = new Game_Fish.FishPoint();
															fishPoint4.MovePoint = point2;
															fishPointList3.Add(fishPoint3);
															fishPointList3.Add(fishPoint4);
															base.StartCoroutine(this.YuanXingYuZhen(StartLoadTimes, roundControlObj, circleFishList, direction2, newDirect, fishTraceData3, fishPointList3));
															k++;
														}
													}
													// The control gets the shared list straight away.
													// The list stays empty until each YuanXingYuZhen
													// coroutine finishes its StartLoadTimes wait and
													// adds its fish.
													RoundFishControl_40000108 roundControl = roundControlObj.AddComponent<RoundFishControl_40000108>();
													roundControl.MyFishList = circleFishList;
													roundControl.InitData(roundTimes, roundSpeed, leaveSpeed, this.m_GameUIManager.Parent_FirstUI.TransformDirection(Vector3.forward) * (float)direction2);
												}
											}
											i++;
										}
									}
									else
									{
										bool flag26 = typeid.Equals("4");
										if (flag26)
										{
											foreach (object obj4 in traceItem.Children)
											{
												SecurityElement tracePointItem3 = (SecurityElement)obj4;
												bool flag27 = tracePointItem3.Tag.Equals("TraceData");
												if (flag27)
												{
													StartLoadTimes = int.Parse(tracePointItem3.Attribute("StartLoadTimes"));
												}
												else
												{
													bool flag28 = tracePointItem3.Tag.Equals("PFish");
													if (flag28)
													{
														CMD_S_FishTrace fishTraceData4 = default(CMD_S_FishTrace);
														fishTraceData4.btFishKind = byte.Parse(tracePointItem3.Attribute("kind"));
														fishTraceData4.dwFishID = uint.Parse(tracePointItem3.Attribute("id"));
														fishTraceData4.FishKindGroup1 = byte.Parse(tracePointItem3.Attribute("kindGroup1"));
														fishTraceData4.FishKindGroup2 = byte.Parse(tracePointItem3.Attribute("kindGroup2"));
														fishTraceData4.FishKindGroup3 = byte.Parse(tracePointItem3.Attribute("kindGroup3"));
														fishTraceData4.FishKindGroup4 = byte.Parse(tracePointItem3.Attribute("kindGroup4"));
														int startPyPyDis = int.Parse(tracePointItem3.Attribute("StartPtPyDis"));
														// A PFish element needs at least two child points.
														// GetStartFishPointList builds the path in local
														// coordinates with the first point pushed back by
														// StartPtPyDis, and the loop below appends further
														// points starting from child index 2.
														bool flag29 = tracePointItem3.Children.Count >= 2;
														if (flag29)
														{
															List<Game_Fish.FishPoint> fishPointList4 = this.GetStartFishPointList(tracePointItem3, startPyPyDis, true);
															int i = 2;
															while (i < tracePointItem3.Children.Count)
															{
																Game_Fish.FishPoint fishPoint5 = new Game_Fish.FishPoint();
																SecurityElement pointItem = tracePointItem3.Children[i] as SecurityElement;
																int pointX = int.Parse(pointItem.Attribute("x"));
																int pointY = int.Parse(pointItem.Attribute("y"));
																fishPoint5.MovePoint = this.ScreenPointToRealPoint((float)pointX, (float)pointY);
																fishPoint5.MoveSpeed = (float)(int.Parse(pointItem.Attribute("v")) * 0.01);
																fishPoint5.StopTime = (float)int.Parse(pointItem.Attribute("stopTime"));
																fishPointList4.Add(fishPoint5);
																i++;
															}
															base.StartCoroutine(this.DianJuZhen(StartLoadTimes, fishTraceData4, this.SetFishMovePointList(fishPointList4)));
														}
													}
												}
											}
										}
										else
										{
											bool flag31 = typeid.Equals("5");
											if (flag31)
											{
												short centerX2 = 0;
												short centerY2 = 0;
												// Used only if no TraceData element comes before a
												// FocusCle: a 5-second gap and a speed of 50.
												int EverySpaceTimes = 5;
												short Spead = 50;
												int i = 0;
												while (i < traceItem.Children.Count)
												{
													SecurityElement circleItem2 = traceItem.Children[i] as SecurityElement;
													bool flag32 = circleItem2.Tag.Equals("TraceData");
													if (flag32)
													{
														StartLoadTimes = int.Parse(circleItem2.Attribute("StartLoadTimes"));
														centerX2 = short.Parse(circleItem2.Attribute("centerPTx"));
														centerY2 = short.Parse(circleItem2.Attribute("centerPTy"));
														Spead = short.Parse(circleItem2.Attribute("Spead"));
														EverySpaceTimes = int.Parse(circleItem2.Attribute("EverySpaceTimes"));
													}
													else
													{
														bool flag33 = circleItem2.Tag.Equals("FocusCle");
														if (flag33)
														{
															bool flag34 = circleItem2.Children.Count > 0;
															if (flag34)
															{
																List<uint> FishID = new List<uint>();
																float angle2 = 360f / (float)circleItem2.Children.Count;
																// Builds one single-circle message per FocusCle,
																// with dwRedFishID 0. btFishKind is overwritten for
																// each child, so the last child's kind is sent,
																// while the IDs are collected in child order.
																CMD_S_FishSpecialTrace2 msg = default(CMD_S_FishSpecialTrace2);
																msg.nFishCountEveryCircle = (short)circleItem2.Children.Count;
																msg.dwRedFishID = 0U;
																msg.nSpead = Spead;
																msg.nCenterPX = centerX2;
																msg.nCenterPY = centerY2;
																msg.btTotalCircleCount = 1;
																bool flag35 = msg.nFishCountEveryCircle == 0;
																if (flag35)
																{
																	Debug.LogError("鱼数量为 0");
																}
																int j = 0;
																while (j < circleItem2.Children.Count)
																{
																	SecurityElement fishItem4 = circleItem2.Children[j] as SecurityElement;
																	msg.btFishKind = byte.Parse(fishItem4.Attribute("kind"));
																	FishID.Add(uint.Parse(fishItem4.Attribute("id")));
																	j++;
																}
																base.StartCoroutine(this.m_GameUIManager.CreaterCircleFish_YuZhen(msg, 65, FishID));
															}
															// This wait runs inside the loader coroutine, even
															// for an empty FocusCle, so it also delays any Trace
															// elements that come after it.
															yield return new WaitForSeconds((float)EverySpaceTimes);
														}
													}
													i++;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			yield return new WaitForSeconds(0.1f);
			yield break;
		}

		/// <summary>
		/// Rejects null, a leading slash or backslash, any colon, and any path segment that trims
		/// to "..". For example, "a/b.xml" passes, while "../x.xml" and "C:x.xml" fail.
		/// </summary>
		private static bool IsRelativeConfigName(string fileName)
		{
			if (fileName == null || fileName.StartsWith("/") || fileName.StartsWith("\\") || fileName.IndexOf(':') >= 0)
			{
				return false;
			}
			foreach (string part in fileName.Split(new char[] { '/', '\\' }))
			{
				if (part.Trim() == "..")
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Waits the given seconds, spawns the fish at its formation depth along the smoothed path,
		/// and activates MyChildObj only if CreateFish returned an object.
		/// </summary>
		private IEnumerator DianJuZhen(float StartLoadTimes, CMD_S_FishTrace fishTraceData, List<Game_Fish.FishPoint> fishPointList)
		{
			yield return new WaitForSeconds(StartLoadTimes);
			GameObject fishGO = this.m_GameUIManager.CreateFish(fishTraceData, this.SetFishMovePointList(fishPointList), this.m_GameUIManager.GetYuZhenFishDepthByFishKind(fishTraceData.btFishKind), true, true);
			bool flag3 = fishGO != null;
			if (flag3)
			{
				Fish_40000108 fish = fishGO.GetComponent<Fish_40000108>();
				fish.MyChildObj.SetActive(true);
			}
			yield break;
		}

		/// <summary>
		/// Spawns one ring fish with CreateFish's fourth argument false, parents it to the ring
		/// control, and adds it to the list the control drives.
		/// </summary>
		private IEnumerator YuanXingYuZhen(int StartLoadTimes, GameObject roundControlObj, List<Fish_40000108> circleFishList, int direction, Vector3 newDirect, CMD_S_FishTrace fishTraceData, List<Game_Fish.FishPoint> fishPointList)
		{
			yield return new WaitForSeconds((float)StartLoadTimes);
			GameObject go = this.m_GameUIManager.CreateFish(fishTraceData, this.SetFishMovePointList(fishPointList), this.m_GameUIManager.GetYuZhenFishDepthByFishKind(fishTraceData.btFishKind), false, true);
			bool flag3 = go != null;
			if (flag3)
			{
				go.transform.parent = roundControlObj.transform;
				Fish_40000108 fish = go.GetComponent<Fish_40000108>();
				fish.MyChildObj.SetActive(true);
				// Rotating the radial direction by direction*90 degrees about the forward axis
				// gives the tangent the fish faces. For example, radial (-1,0,0) with direction 1
				// becomes (0,-1,0).
				Vector3 forwordDirect = Quaternion.AngleAxis((float)(direction * 90), Vector3.forward) * newDirect;
				float fishAngle = fish.GetFishRotateAngle(forwordDirect, this.m_GameUIManager.Parent_FirstUI);
				fish.transform.localEulerAngles = new Vector3(fishAngle, 90f, 0f);
				circleFishList.Add(fish);
			}
			yield break;
		}

		/// <summary>
		/// Emptying both queues first means no pending trace can spawn a fish after the wipe. Each
		/// fish is destroyed directly, and FishList is emptied without going through the UI's
		/// DestroyFish.
		/// </summary>
		public void DestroyAllFish()
		{
			this.FishByteDataList.Clear();
			this.SpecailFishByteDataList.Clear();
			for (int i = 0; i < this.m_GameUIManager.FishList.Count; i++)
			{
				UnityEngine.Object.Destroy(this.m_GameUIManager.FishList[i].gameObject);
			}
			this.m_GameUIManager.FishList.Clear();
		}

		/// <summary>
		/// Returns an empty list when there are fewer than two children. Otherwise, the first point
		/// is pushed away from the second by startPtPyDis. For example, p0 (100,0), p1 (200,0) and
		/// a distance of 50 put the start at (50,0). Speeds are "v" times 0.01, and stop times are
		/// used as given.
		/// </summary>
		private List<Game_Fish.FishPoint> GetStartFishPointList(SecurityElement tracePointItem, int startPtPyDis, bool needScreenPointToRealPoint)
		{
			List<Game_Fish.FishPoint> list = new List<Game_Fish.FishPoint>();
			bool flag = tracePointItem.Children.Count < 2;
			List<Game_Fish.FishPoint> list2;
			if (flag)
			{
				list2 = list;
			}
			else
			{
				SecurityElement securityElement = tracePointItem.Children[0] as SecurityElement;
				SecurityElement securityElement2 = tracePointItem.Children[1] as SecurityElement;
				Vector3 vector = new Vector3((float)int.Parse(securityElement.Attribute("x")), (float)int.Parse(securityElement.Attribute("y")), 0f);
				Vector3 vector2 = new Vector3((float)int.Parse(securityElement2.Attribute("x")), (float)int.Parse(securityElement2.Attribute("y")), 0f);
				Vector3 vector3 = (vector - vector2).normalized * (float)startPtPyDis + vector;
				for (int i = 0; i < tracePointItem.Children.Count; i++)
				{
					Game_Fish.FishPoint fishPoint = new Game_Fish.FishPoint();
					SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;
					bool flag2 = i == 0;
					if (flag2)
					{
						fishPoint.MovePoint = vector3;
					}
					else
					{
						int num = int.Parse(fishItem.Attribute("x"));
						int num2 = int.Parse(fishItem.Attribute("y"));
						fishPoint.MovePoint = new Vector3((float)num, (float)num2, 0f);
					}
					bool flag3 = needScreenPointToRealPoint;
					if (flag3)
					{
						fishPoint.MovePoint = this.ScreenPointToRealPoint(fishPoint.MovePoint.x, fishPoint.MovePoint.y);
					}
					fishPoint.MoveSpeed = (float)(int.Parse(fishItem.Attribute("v")) * 0.01);
					fishPoint.StopTime = (float)int.Parse(fishItem.Attribute("stopTime"));
					list.Add(fishPoint);
				}
				list2 = list;
			}
			return list2;
		}

		/// <summary>
		/// Uses z 500 and allows the seat-based flip.
		/// </summary>
		public Vector3 ScreenPointToRealPoint(float xPoint, float yPoint)
		{
			return this.ScreenPointToRealPoint(xPoint, yPoint, 500f, true);
		}

		/// <summary>
		/// Reverses ScreenPointToRealPoint: it moves the origin back to the corner, mirrors both
		/// axes for desk stations above 2, and rescales to the 1440x900 grid.
		/// </summary>
		public void RealPointToScreenPoint(ref float xPoint, ref float yPoint)
		{
			xPoint += this.ResolutionWidth / 2f;
			yPoint += this.ResolutionHeigth / 2f;
			bool flag = (long)this.MyUserInfo.iDeskStation > 2L;
			if (flag)
			{
				xPoint = this.ResolutionWidth - xPoint;
				yPoint = this.ResolutionHeigth - yPoint;
			}
			xPoint *= 1440f / this.ResolutionWidth;
			yPoint *= 900f / this.ResolutionHeigth;
		}

		/// <summary>
		/// Scales from the 1440x900 grid into the design resolution. When isIgnore is set and the
		/// local desk station is above 2, both axes are mirrored, and the origin is then moved to
		/// the centre. With 1136x640, (720,450) maps to (0,0); with station 3, (0,0) maps to
		/// (568,320).
		/// </summary>
		public Vector3 ScreenPointToRealPoint(float xPoint, float yPoint, float zPoint, bool isIgnore)
		{
			xPoint = xPoint / 1440f * this.ResolutionWidth;
			yPoint = yPoint / 900f * this.ResolutionHeigth;
			bool flag = isIgnore && (long)this.MyUserInfo.iDeskStation > 2L;
			if (flag)
			{
				xPoint = this.ResolutionWidth - xPoint;
				yPoint = this.ResolutionHeigth - yPoint;
			}
			return new Vector3(xPoint - this.ResolutionWidth / 2f, yPoint - this.ResolutionHeigth / 2f, zPoint);
		}

		/// <summary>
		/// Scales raw screen pixels into the design resolution and centres them, without the seat
		/// flip.
		/// </summary>
		public Vector3 ScreenPointToRealPoint2(float xPoint, float yPoint, float zPoint)
		{
			xPoint = this.ResolutionWidth / (float)Screen.width * xPoint;
			yPoint = this.ResolutionHeigth / (float)Screen.height * yPoint;
			return new Vector3(xPoint - this.ResolutionWidth / 2f, yPoint - this.ResolutionHeigth / 2f, zPoint);
		}

		/// <summary>
		/// Stores the user at their direction. If it is the local player, the seat becomes
		/// MyPlayerGroup, the game data messages are sent, and all fish are cleared. The 180
		/// message is sent only when the room rule is not auto-sit.
		/// </summary>
		public override void Action_UserSit(SUserBaseInfo userInfo)
		{
			int fishPlayerDirection = this.GetFishPlayerDirection(userInfo.iDeskStation);
			Debug.Log(string.Concat(new object[]
			{
				"玩家坐下！！！！ szNickName:",
				userInfo.szNickName,
				"  uiUserID:",
				userInfo.uiUserID,
				"  direction:",
				fishPlayerDirection,
				"  userInfo.iDeskStation:",
				userInfo.iDeskStation
			}));
			this.UserInfos[fishPlayerDirection] = userInfo;
			bool flag = false;
			bool flag2 = (ulong)userInfo.uiUserID == (ulong)((long)this.MyUserInfo.uiUserID);
			if (flag2)
			{
				Debug.Log("玩家坐下！！！！ 2222222222");
				flag = true;
				this.SendGameData(150, 1);
				this.m_GameUIManager.MyPlayerGroup = this.m_GameUIManager.PlayerGroups[fishPlayerDirection];
				bool flag3 = !CommonManager.IsAutoSit(GameManager.Instance.CurrentRoomInfo.dwRoomRule);
				if (flag3)
				{
					this.SendGameData(180, 1);
				}
				this.DestroyAllFish();
			}
			this.m_GameUIManager.PlayerGroups[fishPlayerDirection].gameObject.SetActive(true);
			this.m_GameUIManager.PlayerGroups[fishPlayerDirection].ShowUserInfo(userInfo, flag);
		}

		/// <summary>
		/// Rejects a negative result or a zero uin. Otherwise it records the local player's seat,
		/// merges every non-null desk user into UserInfos by direction, and defers showing them
		/// until assets are loaded.
		/// </summary>
		public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
		{
			bool flag = msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0U;
			if (flag)
			{
				Debug.LogError(string.Concat(new object[]
				{
					"登录失败！！！ Result=",
					msgpaa.m_sResult,
					" msgpaa.m_unUin=",
					msgpaa.m_unUin
				}));
			}
			else
			{
				this.MyUserInfo = TSingleton<User>.Instance.UserInfo;
				this.MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
				this.MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
				this.MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
				this.MyUserInfo.iRoomID = msgpaa.m_usRoomID;
				int fishPlayerDirection = this.GetFishPlayerDirection(msgpaa.m_usDeskStation);
				// A direction outside 0 to 6 falls back to the raw desk station as the index.
				bool flag2 = fishPlayerDirection < 0 || 6 < fishPlayerDirection;
				if (flag2)
				{
					fishPlayerDirection = msgpaa.m_usDeskStation;
				}
				bool flag3 = this.UserInfos[fishPlayerDirection] == null;
				if (flag3)
				{
					this.UserInfos[fishPlayerDirection] = new SUserBaseInfo();
				}
				this.UserInfos[fishPlayerDirection].uiUserID = (int)msgpaa.m_unUin;
				this.UserInfos[fishPlayerDirection].iDeskNO = msgpaa.m_usDeskIndex;
				this.UserInfos[fishPlayerDirection].iDeskStation = msgpaa.m_usDeskStation;
				this.UserInfos[fishPlayerDirection].iRoomID = msgpaa.m_usRoomID;
				this.UserInfos[fishPlayerDirection].iMoney = TSingleton<User>.Instance.UserInfo.iMoney;
				this.UserInfos[fishPlayerDirection].szNickName = TSingleton<User>.Instance.UserInfo.szNickName;
				bool bMysel = this.UserInfos[fishPlayerDirection].uiUserID == this.MyUserInfo.uiUserID;
				bool flag4 = DeskUsers != null;
				if (flag4)
				{
					for (int i = 0; i < DeskUsers.Length; i++)
					{
						SUserBaseInfo deskUserInfo = DeskUsers[i];
						bool flag5 = deskUserInfo != null;
						if (flag5)
						{
							int fishPlayerDirection2 = this.GetFishPlayerDirection(deskUserInfo.iDeskStation);
							bool flag6 = this.UserInfos[fishPlayerDirection2] == null;
							if (flag6)
							{
								this.UserInfos[fishPlayerDirection2] = new SUserBaseInfo();
							}
							this.UserInfos[fishPlayerDirection2].uiUserID = deskUserInfo.uiUserID;
							this.UserInfos[fishPlayerDirection2].iDeskNO = deskUserInfo.iDeskNO;
							this.UserInfos[fishPlayerDirection2].iDeskStation = deskUserInfo.iDeskStation;
							this.UserInfos[fishPlayerDirection2].iRoomID = deskUserInfo.iRoomID;
							this.UserInfos[fishPlayerDirection2].iMoney = deskUserInfo.iMoney;
							this.UserInfos[fishPlayerDirection2].szNickName = deskUserInfo.szNickName;
						}
					}
				}
				base.StartCoroutine(this.DelayRequestGameConfig(msgpaa, fishPlayerDirection, bMysel));
			}
		}

		/// <summary>
		/// Polls every 0.5 s until assets are loaded. If the entering user is the local player, it
		/// binds the seat, sends 150,1 and clears the fish, then shows every occupied seat.
		/// </summary>
		private IEnumerator DelayRequestGameConfig(CRspEnterGameMsgPara msgpaa, int direction, bool bMysel)
		{
			while (!this.isAssetLoadComplete)
			{
				yield return new WaitForSeconds(0.5f);
			}
			bool flag = (long)((ulong)msgpaa.m_unUin) == (long)this.MyUserInfo.uiUserID;
			if (flag)
			{
				this.m_GameUIManager.MyPlayerGroup = this.m_GameUIManager.PlayerGroups[direction];
				this.SendGameData(150, 1);
				this.DestroyAllFish();
			}
			int n = 0;
			while (n < this.UserInfos.Length)
			{
				bool flag4 = this.UserInfos[n] != null;
				if (flag4)
				{
					this.m_GameUIManager.PlayerGroups[n].gameObject.SetActive(true);
					this.m_GameUIManager.PlayerGroups[n].ShowUserInfo(this.UserInfos[n], this.UserInfos[n].uiUserID == this.MyUserInfo.uiUserID);
				}
				n++;
			}
			yield break;
		}

		/// <summary>
		/// A negative flag is logged; a direction outside 0 to 6 is logged and the player is
		/// ignored. Otherwise the money is converted, the nickname is decoded from bytes, and the
		/// seat is shown once assets are loaded.
		/// </summary>
		public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
		{
			bool flag = msgpaa.m_unFlag < 0;
			if (flag)
			{
				Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
			}
			else
			{
				int fishPlayerDirection = this.GetFishPlayerDirection(msgpaa.m_usDeskStation);
				bool flag2 = fishPlayerDirection < 0 || 6 < fishPlayerDirection;
				if (flag2)
				{
					fishPlayerDirection = (int)msgpaa.m_usDeskStation;
					Debug.LogError("其它用户离开，坐位错误......" + fishPlayerDirection.ToString());
				}
				else
				{
					bool flag3 = this.UserInfos[fishPlayerDirection] == null;
					if (flag3)
					{
						this.UserInfos[fishPlayerDirection] = new SUserBaseInfo();
					}
					this.UserInfos[fishPlayerDirection].uiUserID = (int)msgpaa.m_unUin;
					this.UserInfos[fishPlayerDirection].iRoomID = (int)msgpaa.m_usRoomID;
					this.UserInfos[fishPlayerDirection].iDeskNO = (int)msgpaa.m_usDeskIndex;
					this.UserInfos[fishPlayerDirection].iDeskStation = (int)msgpaa.m_usDeskStation;
					this.UserInfos[fishPlayerDirection].iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
					this.UserInfos[fishPlayerDirection].szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
					base.StartCoroutine(this.DelayShowOtherPlayer(fishPlayerDirection));
				}
			}
		}

		private IEnumerator DelayShowOtherPlayer(int direction)
		{
			while (!this.isAssetLoadComplete)
			{
				yield return new WaitForSeconds(0.5f);
			}
			bool bMysel = this.UserInfos[direction].uiUserID == this.MyUserInfo.uiUserID;
			this.m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(true);
			this.m_GameUIManager.PlayerGroups[direction].ShowUserInfo(this.UserInfos[direction], bMysel);
			yield break;
		}

		/// <summary>
		/// Clears the seat slot and hides the seat, unless the flag is negative or the direction is
		/// outside 0 to 6.
		/// </summary>
		public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
		{
			bool flag = msgpaa.m_unFlag < 0;
			if (flag)
			{
				Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
			}
			else
			{
				int fishPlayerDirection = this.GetFishPlayerDirection(msgpaa.m_usDeskStation);
				bool flag2 = fishPlayerDirection < 0 || 6 < fishPlayerDirection;
				if (flag2)
				{
					fishPlayerDirection = (int)msgpaa.m_usDeskStation;
					Debug.LogError("其他用户离开，坐位错误......" + fishPlayerDirection.ToString());
				}
				else
				{
					this.UserInfos[fishPlayerDirection] = null;
					this.m_GameUIManager.PlayerGroups[fishPlayerDirection].gameObject.SetActive(false);
				}
			}
		}

		public override void Action_UserCut(int deskStation)
		{
			Debug.Log("玩家断线了！！");
		}

		public override void Action_RefleshUserInfo(SUserBaseInfo msg)
		{
		}

		public override void Action_ResetBGVolume()
		{
			bool flag = GameUIManager_40000108.Instance != null;
			if (flag)
			{
				GameUIManager_40000108.Instance.Audio_GameBG.volume = GameSet.BGMusicVolume;
			}
		}

		/// <summary>
		/// Copies money and bank from MyUserInfo into the local seat, and the bullet label then
		/// shows the money value.
		/// </summary>
		public override void Action_ShowUserInfo()
		{
			Debug.LogError("更新用户的金币！");
			this.m_GameUIManager.MyPlayerGroup.UserInfo.iMoney = this.MyUserInfo.iMoney;
			this.m_GameUIManager.MyPlayerGroup.UserInfo.iBank = this.MyUserInfo.iBank;
			this.m_GameUIManager.MyPlayerGroup.UILbl_LeftBullet.text = this.m_GameUIManager.MyPlayerGroup.UserInfo.iMoney.ToString();
		}

		public override void Action_NO_MONEY_NOTI_GAME()
		{
			// The game quits only when the message box callback runs.
			this.ShowBoxMsg("你身上的游戏币不足！", delegate
			{
				base.GameBase_QuitGame();
			});
		}

		public override void Action_NoMoneyTickRoom()
		{
			base.GameBase_QuitGame();
		}

		public override void Action_UserLeft(SUserBaseInfo userInfo)
		{
			int fishPlayerDirection = this.GetFishPlayerDirection(userInfo.iDeskStation);
			this.m_GameUIManager.PlayerGroups[fishPlayerDirection].gameObject.SetActive(false);
			this.UserInfos[fishPlayerDirection] = null;
		}

		public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
		{
			Debug.Log(string.Concat(new object[] { "游戏同意, DeskNO: ", msg.bDeskNO, " DeskStation: ", msg.bDeskStation, " AgreeGame: ", msg.bAgreeGame }));
		}

		public override void Action_Join_Queue()
		{
		}

		public override void Action_Requeue()
		{
		}

		/// <summary>
		/// Every access goes through GameUIManager_40000108.Instance, so nothing is cached in this
		/// class.
		/// </summary>
		private GameUIManager_40000108 m_GameUIManager
		{
			get
			{
				return GameUIManager_40000108.Instance;
			}
		}

		private void OnDestroy()
		{
			GameManager_40000108.myInstance = null;
		}

		private void DoubleHitBreak()
		{
			this.double_hit_count = 0;
			this.last_kill_fish_time = 0f;
		}

		/// <summary>
		/// Counts only hits whose wChairID matches the local player's desk station. The first hit
		/// starts a streak at 1 without showing anything; each hit within 1 s increments it and
		/// calls DoubleHit; reaching 10 ends the streak. A gap of 1 s or more only resets the
		/// streak, so the next hit starts again at 1. For example, hits at 0.0, 0.5 and 0.9 s show
		/// DoubleHit(2) and DoubleHit(3).
		/// </summary>
		private void CheckDoubleHit(CMD_S_HitFish hitFishMsg)
		{
			bool flag = (long)hitFishMsg.wChairID != (long)this.m_GameUIManager.MyPlayerGroup.UserInfo.iDeskStation;
			if (!flag)
			{
				bool flag2 = this.last_kill_fish_time == 0f;
				if (flag2)
				{
					this.double_hit_count = 1;
					this.last_kill_fish_time = Time.realtimeSinceStartup;
				}
				else
				{
					bool flag3 = Time.realtimeSinceStartup - this.last_kill_fish_time < 1f;
					if (flag3)
					{
						this.double_hit_count++;
						this.last_kill_fish_time = Time.realtimeSinceStartup;
						this.m_GameUIManager.DoubleHit(this.double_hit_count);
						bool flag4 = this.double_hit_count >= 10;
						if (flag4)
						{
							this.DoubleHitBreak();
						}
					}
					else
					{
						this.DoubleHitBreak();
					}
				}
			}
		}

		/// <summary>
		/// Falls back to FindObjectOfType when the cached instance is null, such as before Awake or
		/// after OnDestroy.
		/// </summary>
		public static GameManager_40000108 Instance
		{
			get
			{
				bool flag = GameManager_40000108.myInstance == null;
				if (flag)
				{
					GameManager_40000108.myInstance = (UnityEngine.Object.FindObjectOfType(typeof(GameManager_40000108)) as GameManager_40000108);
				}
				return GameManager_40000108.myInstance;
			}
		}

		/// <summary>
		/// A queued normal fish: its trace header paired with its points, already converted to
		/// local coordinates but not yet smoothed.
		/// </summary>
		public struct FishDataS
		{
			public CMD_S_FishTrace tempMsg;

			public List<Game_Fish.FishPoint> FishPoint;
		}
	}
}
