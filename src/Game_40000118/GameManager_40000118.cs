/*
 * Receives the fishing table's server messages, decodes their byte payloads into structs, converts
 * gold values to client units and passes the results to the GameUIManager_40000118 and
 * FishManager_40000118 singletons. HandleData drops every message until DelayRequestGameConfig
 * sees isAssetLoadComplete and opens the _isCanHandleData gate. Plain fish traces are split into
 * FishByteDataList and raw special payloads go into SpecailFishByteDataList. The IEParseFishData
 * loop drains both queues every 0.1 s. Formation traces come from XML files, which are either
 * scheduled as delayed coroutines (LoadFishXml) or staged by LoadFishXml2 and then built by
 * CreateYuZhenFishAhead and CreateYuZhenFishRestAndStart. All server coordinates pass through
 * ScreenPointToRealPoint, which scales a 1440x900 space to the design resolution and mirrors it
 * for seats 2 and above.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Net;
using Mono.Xml;
using System.Security;
using Game_Fish;

namespace Game_40000118
{
    public class GameManager_40000118 : GameBase
    {
        /// <summary>
        /// When ParseFishTrace removes queued duplicates by fish ID, it skips any queued entry
        /// whose FishKindGroup2 equals this value, so those entries are never replaced.
        /// </summary>
        public const int COMPETITION_FISH_NUM = 98;
        /// <summary>
        /// SUB_S_SEND_PARTBOMB_KILLED_LT uses this as the default btFishKind of the hit message it
        /// builds; fish kinds 28 and 30–33 overwrite it.
        /// </summary>
        public const int COMPEIION_LITTLE_BOSS_FISH = 99;
        public const int COMPEIION_BIG_BOSS_FISH = 100;

        //所有状态结构
        [System.NonSerialized]
        public CMD_S_CONFIG_INFO ConfigData;
        [System.NonSerialized]
        public byte MyGunLevel = 0;

        /// <summary>
        /// Set from the server status byte in LoadGameScene. ResetGameState moves it to
        /// GameState_FishQun unless it is still GameState_Init. The competition flow sets
        /// GameState_Jiesuan after the scene change and GameState_FishQun after the results.
        /// </summary>
        [System.NonSerialized]
        public GameState_40000118 CurrentGameState = GameState_40000118.GameState_Init;

        //控制一个屏幕中子弹的数量
        [System.NonSerialized]
        public ushort BulletIDControl = 1;

        //鱼的列表
        public List<FishDataS> FishByteDataList = new List<FishDataS>();

        /// <summary>
        /// One queued fish: the trace header plus its points already mapped into local coordinates.
        /// Spline smoothing is applied later, when ReadAFishOn takes the fish off the queue.
        /// </summary>
        public struct FishDataS
        {
            /// <summary>
            /// Trace header; its dwFishID drives the duplicate removal in ParseFishTrace.
            /// </summary>
            public CMD_S_FishTrace tempMsg;
            public List<FishPoint> FishPoint;
        }

        // 鱼队严重
        public List<byte[]> SpecailFishByteDataList = new List<byte[]>();

        //鱼队严重
        public Dictionary<uint,FishDataBoss> FishBossDataList = new Dictionary<uint,FishDataBoss>();

        public struct FishDataBoss
        {
            public CMD_S_SPECIAL_BossFishTrace tempMsg;
            public List<FishPoint> FishPoint;
        }

        /// <summary>
        /// Trace file name only, without folders. The loaders append ".xml" when it is missing and
        /// reject the name if IsTraceFileName finds a path separator.
        /// </summary>
        private string FishTraceXmlFile = "Temp.xml";

        /// <summary>
        /// 文件版本
        /// </summary>
        private int FileVersion = 1;
       
       
        /// <summary>
        /// Marshalled byte size of CMD_S_FishTrace, computed in Start. ParseFishTrace uses it to
        /// find where the point records of each fish begin.
        /// </summary>
        private int TraceLength;
        /// <summary>
        /// Byte size of one FishTracePoint record. A fish's point block is nInitCount times this.
        /// </summary>
        private int PointLength;
        /// <summary>
        /// Header size used by ParseSpecialFishTrace; every byte after it is read as trace points.
        /// </summary>
        private int SpecialTraceLength;
        private int BossTraceLength;    //鱼队boss头部长度
        [HideInInspector]
        public bool IsLoadingFinish = false;


        private bool IsQuitGame = false;


        [HideInInspector]
        public bool IsEnoughMoneyOnStart = true;
        [HideInInspector]
        public bool HasReceiveConfigData = false;
        [HideInInspector]
        public bool HasReceiveSenceData = false;

        [HideInInspector]
        public bool isReconnectInYuZhen = false;
        [HideInInspector]
        public bool isAssetLoadComplete = false;
        /// <summary>
        /// Gate for HandleData. It becomes true only inside DelayRequestGameConfig, so messages
        /// that arrive before the assets finish loading are dropped rather than buffered.
        /// </summary>
        private bool _isCanHandleData = false;

        private Dictionary<uint, float> _getFishTimeDic = new Dictionary<uint, float>();

        /// <summary>
        /// 设计分辨率
        /// </summary>
        public float ResolutionWidth = 1136;
        public float ResolutionHeight = 640;
        public float ResolutionWidthHalf { get { return ResolutionWidth / 2; } }
        public float ResolutionHeightHalf { get { return ResolutionHeight / 2; } }

        /// <summary>
        /// 炮点数据
        /// </summary>
        public MSG_PaoDian_Config PaoDian_Config;
        /// <summary>
        /// Read here only by the log line in HandlePaoDian.
        /// </summary>
        public MSG_PaoDian_UserData PaoDian_UserData;
        /// <summary>
        /// 100%    弹出等待0s   间隔:0.3s
        /// 80%系列 弹出等待1s   间隔:0.5s
        /// 60%系列 弹出等待2s   间隔0.8s
        /// </summary>
        [HideInInspector]
        public float PaoDianLeftTime = 0f;

        /// <summary>
        /// True only when the last SUB_S_LIKUI_EATFISH_CONFIG enabled eating and named this
        /// client's seat as the processing chair.
        /// </summary>
        private bool _isEatFishTask=false;
		public bool isEatFishTask {
			get {
				return _isEatFishTask;
			}
		}

        /// <summary>
        /// Last eat configuration received, kept whatever its flags were.
        /// </summary>
        private CMD_S_LIKUI_EATFISH_CONFIG _liKuiEatConfig;
		public CMD_S_LIKUI_EATFISH_CONFIG liKuiEatConfig {
			get {
				return _liKuiEatConfig;
			}
		}

        #region Monobehavior function

        // Use this for initialization
        void Start()
        {
            // Set before anything reads Instance, so the getter does not have to search the scene.
            myInstance = this;

            // Marshalled sizes used to slice packets. They stay zero until Start runs, and trace
            // parsing before that point would slice the bytes wrongly.
            TraceLength = DataParse.GetStructLength<CMD_S_FishTrace>();
            PointLength = DataParse.GetStructLength<FishTracePoint>();
            SpecialTraceLength = DataParse.GetStructLength<CMD_S_FishSpecialTrace1>();
            BossTraceLength = DataParse.GetStructLength<CMD_S_SPECIAL_BossFishTrace>();
        }

        void OnDestroy()
        {
            // Clears the static reference so Instance does not return a destroyed component.
            myInstance = null;
        }


        /// <summary>
        /// 解析鱼的数据包
        /// </summary>
        public void StartParseFishData()
        {
            // Starts the endless 0.1 s drain loop over both fish queues. Each call starts another
            // independent loop, so calling it twice doubles the drain rate.
            StartCoroutine(IEParseFishData());

            // Invoked by name after 0.7 s; GetCompetitionRule sends the competition rule request.
            Invoke("GetCompetitionRule", 0.7f);
        }

       
        /// <summary>
        /// 由于收到捕砸鱼个数和分数信息，自动关闭发射
        /// </summary>
        public override void CloseAutoShot()
        {
            // Turns auto fire off through the shared button manager.
            FishGameButtonManager.Instance.AutoChangeHandler(false);
        }
        /// <summary>
        /// 炮点
        /// </summary>
        /// <param name="headStruct"></param>
        /// <param name="mainData"></param>
        public void HandlePaoDian(NetMessageHead headStruct, byte[] mainData)
        {
            // The config case takes no action here. The award case only logs the remaining time,
            // the handle code and the current award money.
            switch (headStruct.dwAssistantID)
            {
                case (uint)NotifyTypeCode.SUB_S_PAODIAN_CONFIG: //炮点配置
                    break;
                case (uint)NotifyTypeCode.SUB_S_PAODIAN_AWARD://炮点未中奖时
                    Debug.Log("@@@@@@@@  PaoDianLeftTime:" + PaoDianLeftTime + " dwHandleCode:" + headStruct.dwHandleCode + "  iCurAwardMoney:" + PaoDian_UserData.iCurAwardMoney);
                    break;
            }
        }

        #endregion // MonoBehavior function

        /// <summary>
        /// 这个函数是核心函数，承载了几乎所有的数据接受处理
        /// </summary>
        public override void HandleData(NetMessageHead headStruct, byte[] mainData)
        {
            // Drops the message while the gate is closed. DelayRequestGameConfig opens it once the
            // assets have loaded.
            if (!_isCanHandleData)
            {
                return;
            }

            switch (headStruct.dwAssistantID)
            {
                #region public part
                // Runs LoadGameScene as a coroutine, so this case returns before the background
                // download finishes.
                case (uint)NotifyTypeCode.GAME_STATUS_PLAY:
                    StartCoroutine(LoadGameScene(mainData));
                    break;
                #endregion //public part

                #region 海底世界 510001
                case (uint)NotifyTypeCode.ASS_GAME_CONFIG:
                    // Replaces the whole configuration; any earlier conversion of the cannon
                    // values is discarded with it.
                    ConfigData = DataParse.BytesToStruct<CMD_S_CONFIG_INFO>(mainData);
                    HasReceiveConfigData = true;
                    // Converts every cannon value from server to client gold units in place. Shoot
                    // handlers later read these converted values.
                    for (int i = 0, count = ConfigData.nCannonLevelValList.Length; i < count; i++)
                        ConfigData.nCannonLevelValList[i] = CommonManager.GoldRateSToC(ConfigData.nCannonLevelValList[i]);
                    // Compares the balance with the minimum set in the config. Both branches
                    // assign the flag, so a later config can clear a low-money state.
                    if (MyUserInfo.iMoney < ConfigData.iClientLessMoneyTip)
                    {
                        IsEnoughMoneyOnStart = false;
                    }
                    else
                    {
                        IsEnoughMoneyOnStart = true;//补充,解决该提示后台有时会不能关闭游戏；
                    }

                    // Every visible seat is reset to cannon level index 0, with normal gun status,
                    // experience and refreshed balance.
                    for (int i = 0; i < m_GameUIManager.PlayerGroups.Length; i++)
                    {
                        if (m_GameUIManager.PlayerGroups[i].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager.PlayerGroups[i].UILbl_GunLevel.text = ConfigData.nCannonLevelValList[0].ToString();
                            m_GameUIManager.PlayerGroups[i].ShowLevelGunByLevel(ConfigData.nCannonShowNumList[0]);
                            m_GameUIManager.PlayerGroups[i].ChangeGunStatus(0);
                            m_GameUIManager.PlayerGroups[i].ShowExpInfo();
                            m_GameUIManager.PlayerGroups[i].UpDateUserInfo();   //设置解决炸弹时玩家余额不实时同步
                        }
                    }
                    Debug.Log("@@@@@ 获取游戏配置信息 time:" + Time.realtimeSinceStartup + "  dateTime:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " nCannonLevelValSize:" + ConfigData.nCannonLevelValSize
                        + " nBulletCountInSereen:" + ConfigData.nBulletCountInSereen + " iClientLessMoneyTip:" + ConfigData.iClientLessMoneyTip + " iClientExitTimes:" + ConfigData.iClientExitTimes);
                    break;
                // Order matters: queued fish and hidden fish are cleared, the new file name and
                // version are stored, the reconnect flag is cleared, and then LoadFishXml2 stages
                // the file's formations before the UI scene switch starts.
                case (uint)NotifyTypeCode.ASS_CHANGE_SCENE:
                    Debug.Log("@@@ 切换场景");
                    CMD_S_ChangeScene msgc = DataParse.BytesToStruct<CMD_S_ChangeScene>(mainData);
                    // szTraceFile is a fixed-size byte array, so trailing NUL padding and
                    // whitespace are trimmed before the text is used as a file name.
                    string fileName = System.Text.Encoding.Default.GetString(msgc.szTraceFile).Trim('\0').Trim();
                    FileVersion = msgc.szFileVersion;
                    ChangeSceneClearData();
                    Debug.Log("  fileName:" + fileName + "  fileVersion:" + FileVersion + "  indexLength" + fileName.IndexOf('.') + " CureSeaSceneKind:"+ msgc.CureSeaSceneKind);
                    FishTraceXmlFile = fileName;
                    isReconnectInYuZhen=false;
                    // Passing -1 keeps the file name stored just above instead of building one
                    // from an index.
                    LoadFishXml2(-1);
                    StartCoroutine(m_GameUIManager.ChangeSence(msgc.CureSeaSceneKind, null));
                    break;
                // Updates a seat's balance only if the settlement panel exists, automatic score
                // updating is allowed, or the message is for another seat. Otherwise the local
                // player's shown balance is left alone.
                case (uint)NotifyTypeCode.ASS_GAME_MONEY_NOTIFY:    //刷新余额
                    CMD_S_MONEY_NOTIFY moneyMsg = DataParse.BytesToStruct<CMD_S_MONEY_NOTIFY>(mainData);
                    //由于断线重连的原因
                    if (GameUIManager_40000118.Instance.UI_Settlement || GameUIManager_40000118.Instance.IsCanAutoUpdateScore || MyUserInfo.iDeskStation != moneyMsg.wChairID)
                    {
                        // Maps the server chair to a UI slot; IsValidDirection then rejects slots
                        // outside 0–3, including the -1 returned before login.
                        int direction = GetFishPlayerDirection(moneyMsg.wChairID);
                        if (IsValidDirection(direction))
                        {
                            if (m_GameUIManager.PlayerGroups[direction].gameObject.activeInHierarchy)
                            {
                                m_GameUIManager.PlayerGroups[direction].UserInfo.iMoney = CommonManager.GoldRateSToC(moneyMsg.iMoney);
                                m_GameUIManager.PlayerGroups[direction].UpDateUserInfo();
                            }
                            else
                            {
                                Debug.LogError("玩家信息没有显示出来");
                            }
                            // Copies the local player's shown balance into the shared user info,
                            // whichever seat this message updated.
                            CommonBase._MyUserInfo.iMoney = GameUIManager_40000118.Instance.MyPlayerGroup.UserInfo.iMoney;
                        }
                        else
                        {
                            Debug.Log("错误！！！   direction:" + direction);
                        }
                    }
                    break;
                // Leaves formation mode, then parses a payload that may hold several fish back to
                // back. Fish whose kind or FishKindGroup1 equals 50 are skipped.
                case (uint)NotifyTypeCode.ASS_GAME_SCENE:
                    //普通鱼的trace数据
                    ResetGameState();
                    //mainData是含有多条鱼的数据,解析
                    ParseFishTrace(mainData, 50);
                    break;
                // Only queued here; ParseSpecialFishTrace decodes it when IEParseFishData takes it
                // off the queue.
                case (uint)NotifyTypeCode.ASS_GAME_SCENE_SPECIAL://根据ID判断那个特殊鱼类,接收到20万鱼就关闭发射,烟花的鱼除外（烟花的鱼在ASS_FISH_CCEATE创建）
                    ResetGameState();
                    SpecailFishByteDataList.Add(mainData);
                    break;
                case (uint)NotifyTypeCode.ASS_SPECIAL_TRACE1:
                    CMD_S_FishSpecialTrace2 msg = DataParse.BytesToStruct<CMD_S_FishSpecialTrace2>(mainData);
                    StartCoroutine(m_GameUIManager.CreateCircleFish(msg, (int)FishKindType.FishKind_LKKC));
                    break;
                // The payload is a CMD_S_HitFish header followed by zero or more HitSubFishItem
                // records. The header is copied out first so BytesToStruct sees exactly its size.
                case (uint)NotifyTypeCode.ASS_HIT_FISH_RESULT:
                    int hitFishLength = DataParse.GetStructLength<CMD_S_HitFish>();
                    byte[] hitFishData = new byte[hitFishLength];
                    Array.Copy(mainData, hitFishData, hitFishLength);
                    CMD_S_HitFish hitFishMsg = DataParse.BytesToStruct<CMD_S_HitFish>(hitFishData);
                    hitFishMsg.iFishScore = CommonManager.GoldRateSToC(hitFishMsg.iFishScore);
                    List<HitSubFishItem> subFishList = new List<HitSubFishItem>();
                    // Every byte after the header is parsed as sub-fish records, and each score is
                    // converted to client units. The list is copied back element by element
                    // because HitSubFishItem is a struct.
                    if (hitFishMsg.nFloatFishCount > 0)
                    {
                        byte[] subFishData = new byte[mainData.Length - hitFishLength];
                        Array.Copy(mainData, hitFishLength, subFishData, 0, mainData.Length - hitFishLength);
                        subFishList = DataParse.ByteListToStructList<HitSubFishItem>(subFishData);
                        for (int i = 0, count = subFishList.Count; i < count; i++)
                        {
                            HitSubFishItem subFish = subFishList[i];
                            subFish.iFishScore = CommonManager.GoldRateSToC(subFish.iFishScore);
                            subFishList[i] = subFish;
                        }
                    }
                    FishManager_40000118.Instance.HandleHitFish(hitFishMsg, subFishList);
                    // Called after FishManager has handled the hit, and counts the hit toward the
                    // local player's combo.
                    CheckDoubleHit(hitFishMsg);
                    break;
                case (uint)NotifyTypeCode.ASS_USER_SHOOT:
                    //获取玩家方向，进而让玩家发射
                    CMD_S_UserShoot userShootMsg = DataParse.BytesToStruct<CMD_S_UserShoot>(mainData);
                    int direUser = GetFishPlayerDirection(userShootMsg.wChairID);
                    if (userShootMsg.btCurCannonType != (byte)RoomLevelCannorType.Broder_CoolDown)
                    {
                        // The level index from the message selects both the displayed cannon and
                        // its converted value. This seat's direction is not range-checked here.
                        m_GameUIManager.PlayerGroups[direUser].ShotGun(ConfigData.nCannonShowNumList[userShootMsg.byCannonLevelIndex], userShootMsg.dwBulletID, ConfigData.nCannonLevelValList[userShootMsg.byCannonLevelIndex], userShootMsg.fAngle / 10f, false, 0, userShootMsg.btCurCannonType);
                    }
                    break;
                case (uint)NotifyTypeCode.ASS_CHANGE_ENEMGY:
                    // Applies the flag byte from the message directly as the new gun status of
                    // that seat.
                    CMD_S_CannonEnergyAndZhongli hitzero_cange = DataParse.BytesToStruct<CMD_S_CannonEnergyAndZhongli>(mainData);
                    int diction = GetFishPlayerDirection(hitzero_cange.wChairID);
                    if (IsValidDirection(diction))
                    {
                        m_GameUIManager.PlayerGroups[diction].ChangeGunStatus(hitzero_cange.btFlag);
                    }
                    break;

                #endregion //海底世界

                #region *** 捕获鱼个数和分数 ***
                case (uint)NotifyTypeCode.ASS_CATCHED_FISH_INFO:
                    Debug.Log("@@@@ 获取捕获鱼个数等分数信息 Time:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The payload must be longer than its CMD_S_CptrFishInfo header, which
                    // guarantees at least one trailing byte for item records.
                    int fishInfoLength = DataParse.GetStructLength<CMD_S_CptrFishInfo>();
                    if (mainData.Length <= fishInfoLength)
                    {
                        Debug.LogError(" mainData.Length <= fishInfoLength");
                        return;
                    }

                    byte[] oneFishData = new byte[fishInfoLength];
                    byte[] twoFishData = new byte[mainData.Length - fishInfoLength];
                    Array.Copy(mainData, oneFishData, fishInfoLength);
                    Array.Copy(mainData, fishInfoLength, twoFishData, 0, twoFishData.Length);

                    CMD_S_CptrFishInfo myFishInfo = DataParse.BytesToStruct<CMD_S_CptrFishInfo>(oneFishData);
                    myFishInfo.iWinMoney = CommonManager.GoldRateSToC(myFishInfo.iWinMoney);
                    List<CMD_S_CptrFishItem> fishItemList = DataParse.ByteListToStructList<CMD_S_CptrFishItem>(twoFishData);
                    // Counts per fish kind, indexed by kind minus one: kind 1 goes to slot 0 and
                    // kind 33 to slot 32.
                    uint[] catchedFishTypes = new uint[33];
                    for (int i = 0; i < fishItemList.Count; i++)
                    {
                        CMD_S_CptrFishItem item = fishItemList[i];
                        catchedFishTypes[item.btFishKind - 1] = item.wFishCount;
                    }
                    // Shows the settlement panel with the converted win amount, the local player's
                    // displayed balance and the per-kind counts.
                    m_GameUIManager.UI_Settlement.ShowInfo(myFishInfo.iWinMoney, m_GameUIManager.MyPlayerGroup.UserInfo.iMoney, catchedFishTypes);
                    break;
                #endregion //*** 捕获鱼个数和分数 ***

                case (uint)NotifyTypeCode.ASS_GAME_LOCK_NOTIFY:
                    CMD_S_LockFish lockFishMsg = DataParse.BytesToStruct<CMD_S_LockFish>(mainData);
                    int directionLock = GetFishPlayerDirection(lockFishMsg.wChairID);
                    if (IsValidDirection(directionLock))
                    {
                        // A lock value of 1 locks onto the fish only if its ID is still in
                        // FishManager's list; any other value clears the lock.
                        if (lockFishMsg.btLock == 1)
                        {
                            Dictionary<uint, Fish_40000118> dic = FishManager_40000118.Instance.FishList;
                            Fish_40000118 lockFish = null;
                            if (dic.TryGetValue(lockFishMsg.dwFishID, out lockFish))
                            {
                                m_GameUIManager.PlayerGroups[directionLock].SetLockFish(lockFish);
                            }
                        }
                        else
                        {
                            m_GameUIManager.PlayerGroups[directionLock].SetLockFish(null);
                        }
                    }
                    break;

                case (uint)NotifyTypeCode.SUB_S_ROBOT_USER_SHOOT:
                    CMD_S_RobotShoot robotShootMsg = DataParse.BytesToStruct<CMD_S_RobotShoot>(mainData);
                    // Robots are mapped by their own chair. The processing user's chair is stored
                    // on that seat before the shot is drawn.
                    int directionRobot = GetFishPlayerDirection(robotShootMsg.btRobotChairID);

                    //发射人为对方AI，用对方赢钱最大的玩家的缩放倍数
                    m_GameUIManager.PlayerGroups[directionRobot].HelJiQiRen_ID = robotShootMsg.btProcUserChairID;

                    if (robotShootMsg.btCurCannonType != (byte)RoomLevelCannorType.Broder_CoolDown)
                    {
                        // The shot is drawn like a player shot, but flagged as a robot and passed
                        // the robot's chair; the angle is again in tenths of a degree.
                        m_GameUIManager.PlayerGroups[directionRobot].ShotGun(ConfigData.nCannonShowNumList[robotShootMsg.btCannonLevelIndex], robotShootMsg.dwBulletID, ConfigData.nCannonLevelValList[robotShootMsg.btCannonLevelIndex], robotShootMsg.fAngle / 10f, true, robotShootMsg.btRobotChairID, robotShootMsg.btCurCannonType);
                    }
                    break;
                #region 炸死其他鱼
                case (uint)NotifyTypeCode.SUB_S_SEND_PARTBOMB_KILLED_LT:
                    SUB_S_SEND_PARTBOMB_KILLED_LT(mainData);
                    break;
                #endregion
                #region 礼券鱼参数
                case (uint)NotifyTypeCode.SUB_S_LIKUI_EATFISH_CONFIG:
                    // The configuration is always kept. The eat-task flag is set only when eating
                    // is enabled and the processing chair is this client's seat.
                    CMD_S_LIKUI_EATFISH_CONFIG msg_eat = DataParse.BytesToStruct<CMD_S_LIKUI_EATFISH_CONFIG>(mainData);
                    _liKuiEatConfig = msg_eat;
                    if( 
						   msg_eat.bEnableEatFish != 0
						&& MyUserInfo.iDeskStation == msg_eat.btProcEatChairID)
						{
							_isEatFishTask = true;
						}
						else 
						{
							_isEatFishTask = false;
						}
                break;
                #endregion
                #region 转换
                case (uint)NotifyTypeCode.SUB_S_CHANGEGUNKIND:
                    //切换成功，后台修改炮台
                    CMD_S_CannonChangedNotify cannonChangeData = DataParse.BytesToStruct<CMD_S_CannonChangedNotify>(mainData);
                    int direction_yz = GetFishPlayerDirection(cannonChangeData.btChairID);
                    if (IsValidDirection(direction_yz))
                    {
                        // Any cannon type other than Broder_LI_KUI is shown as Broder_NORMAL.
                        int gunGType = cannonChangeData.btCurCannonType;
                        gunGType = gunGType != (byte)RoomLevelCannorType.Broder_LI_KUI ? (int)RoomLevelCannorType.Broder_NORMAL : gunGType;//服务器现在只返回3种炮的类型：0=普通子弹,1=礼券子弹,2=cd中

                        m_GameUIManager.PlayerGroups[direction_yz].ChangeGunStatus(gunGType);
                    }
                    break;
                #endregion //转换
                #region 比赛大赛结束并关闭发射
                case (uint)NotifyTypeCode.SUB_S_ZTP_ENDSHOOT_NOTIFY:
                    CMD_S_ZTP_EndShootNotify finalFireData = DataParse.BytesToStruct<CMD_S_ZTP_EndShootNotify>(mainData);
                    int direction_zz = GetFishPlayerDirection(finalFireData.btChairID);
                    // Only the chair's validity is checked; the bomb-status switch applies to
                    // FishManager as a whole, not to that seat.
                    if (IsValidDirection(direction_zz))
                    {
                        FishManager_40000118.Instance.ChangeZTPToBombStatus();
                    }
                    break;
                #endregion //比赛大赛结束并关闭发射
                #region 鱼城模式鱼群
                case (uint)NotifyTypeCode.ASS_GAME_SCENE_RAND:
                    //鱼的轨迹信息
                    int param_detail_frist_length = DataParse.GetStructLength<CMD_S_FishSpecialTrace3>();
                    byte[] param_detail_frist = new byte[param_detail_frist_length];
                    Array.Copy(mainData, param_detail_frist, param_detail_frist_length);
                    CMD_S_FishSpecialTrace3 FishLineData = DataParse.BytesToStruct<CMD_S_FishSpecialTrace3>(param_detail_frist);

                    int param_data_length = DataParse.GetStructLength<FishTracePoint>() * FishLineData.nInitCount;
                    byte[] fish_trace_data = new byte[param_data_length];
                    Array.Copy(mainData, param_detail_frist_length, fish_trace_data, 0, param_data_length);
                    List<FishTracePoint> allDataPoint = DataParse.ByteListToStructList<FishTracePoint>(fish_trace_data);           
                    List<FishPoint> fishPointList_Mulit = new List<FishPoint>();            
                    for (int i = 0; i < allDataPoint.Count; i++)
                    {
                        FishPoint tempFish = new FishPoint();
                        // Each point is mapped to local coordinates, and nSpead is scaled by 0.01,
                        // so 250 becomes a speed of 2.5.
                        tempFish.MovePoint = this.ScreenPointToRealPoint(allDataPoint[i].nInitX, allDataPoint[i].nInitY);
                        tempFish.MoveSpeed = allDataPoint[i].nSpead * 0.01f;
                        fishPointList_Mulit.Add(tempFish);
                    }
                   
                    // The first converted point becomes the start position of the whole fish
                    // block.
                    CreateSpecialTracePlaneModel(FishLineData, fishPointList_Mulit);
                    break;
                #endregion //随机鱼队
                #region 鱼城模式,圆形鱼群
                case (uint)NotifyTypeCode.ASS_GAME_SCENE_CIRCLE:
                    // Same layout as the random formation, but the point count comes from
                    // sInitCount of CMD_S_FishSpecialTrace4.
                    int param_CIRCLE_frist_length = DataParse.GetStructLength<CMD_S_FishSpecialTrace4>();
                    byte[] param_CIRCLE_frist = new byte[param_CIRCLE_frist_length];
                    Array.Copy(mainData, param_CIRCLE_frist, param_CIRCLE_frist_length);
                    CMD_S_FishSpecialTrace4 CircleLineData = DataParse.BytesToStruct<CMD_S_FishSpecialTrace4>(param_CIRCLE_frist);

                    int param_data_Clicri_length = DataParse.GetStructLength<FishTracePoint>() * CircleLineData.sInitCount;
                    byte[] fish_trace_data_clicrle = new byte[param_data_Clicri_length];
                    Array.Copy(mainData, param_CIRCLE_frist_length, fish_trace_data_clicrle, 0, param_data_Clicri_length);
                    List<FishTracePoint> allDataPoint_circle = DataParse.ByteListToStructList<FishTracePoint>(fish_trace_data_clicrle);

                    List<FishPoint> fishPointList_frist = new List<FishPoint>();
                    for (int i = 0; i < allDataPoint_circle.Count; i++)
                    {
                        FishPoint tempFish = new FishPoint();
                        tempFish.MovePoint = this.ScreenPointToRealPoint(allDataPoint_circle[i].nInitX, allDataPoint_circle[i].nInitY);
                        tempFish.MoveSpeed = allDataPoint_circle[i].nSpead *0.01f;
                        fishPointList_frist.Add(tempFish);
                    }

                    // The first two converted points set the line along which the fish are spaced
                    // before they start circling.
                    CreateSpecialTraceLineCircle(CircleLineData, fishPointList_frist);
                    break;
                #endregion//2轮圆形鱼群
                #region 诸葛神灯死亡 60060
                case (uint)NotifyTypeCode.SUB_S_KILL_FISK60060_START:
                    CMD_S_KillFishGU_Ntf fishkillm60060 = DataParse.BytesToStruct<CMD_S_KillFishGU_Ntf>(mainData);
                    // The kill score nested inside commmonFishKill is converted before FishManager
                    // starts the death sequence.
                    fishkillm60060.commmonFishKill.iFishScore = CommonManager.GoldRateSToC(fishkillm60060.commmonFishKill.iFishScore);
                    FishManager_40000118.Instance.HandlerFish26DeadStart(fishkillm60060);
                    break;
                case (uint)NotifyTypeCode.SUB_S_KILL_FISK60060_CREATEGOLD:
                    CMD_S_PaiGuNtf fishkillm_60060 = DataParse.BytesToStruct<CMD_S_PaiGuNtf>(mainData);
                    // The running score of the gold step is converted before it is passed on.
                    fishkillm_60060.nFinalScore = CommonManager.GoldRateSToC(fishkillm_60060.nFinalScore);
                    FishManager_40000118.Instance.HandlerFish26CreateGold(fishkillm_60060);
                    break;
                case (uint)NotifyTypeCode.SUB_S_KILL_FISK60060_END:
                    CMD_S_PaiGuEndNtf fishkillmend_60060 = DataParse.BytesToStruct<CMD_S_PaiGuEndNtf>(mainData);
                    // Both the final and the extra score are converted, since FishManager receives
                    // them together.
                    fishkillmend_60060.nFinalScore = CommonManager.GoldRateSToC(fishkillmend_60060.nFinalScore);
                    fishkillmend_60060.nExtraScore = CommonManager.GoldRateSToC(fishkillmend_60060.nExtraScore);
                    FishManager_40000118.Instance.HandlerFish26DeadEnd(fishkillmend_60060);
                    break;

                #endregion // 诸葛神灯死亡
                #region 金蟾衔花鱼 60061
                case (uint)NotifyTypeCode.SUB_S_KILL_FISK60061_START:
                    CMD_S_KillFish_EYU_Ntf yumsg = DataParse.BytesToStruct<CMD_S_KillFish_EYU_Ntf>(mainData);
                    // The kill score is converted before HandlerFish27DeadStart.
                    yumsg.commmonFishKill.iFishScore = CommonManager.GoldRateSToC(yumsg.commmonFishKill.iFishScore);
                    FishManager_40000118.Instance.HandlerFish27DeadStart(yumsg);
                    break;
                case (uint)NotifyTypeCode.SUB_S_KILL_FISK60061_END:
                    CMD_S_EYuEatFishNtf endEatMsg = DataParse.BytesToStruct<CMD_S_EYuEatFishNtf>(mainData);
                    // Both the current and the total score of the eating step are converted.
                    endEatMsg.nCurScore = CommonManager.GoldRateSToC(endEatMsg.nCurScore);
                    endEatMsg.nTotalScore = CommonManager.GoldRateSToC(endEatMsg.nTotalScore);
                    FishManager_40000118.Instance.HandlerFish27DeadEnd(endEatMsg);
                    break;
                #endregion // 金蟾衔花鱼
                #region 8宝龙鱼死亡 20062
                case (uint)NotifyTypeCode.SUB_S_KILL_FISK60062_START://龙鱼死亡开始
                    CMD_S_KillFish_HJLP_Ntf hjlp_Death = DataParse.BytesToStruct<CMD_S_KillFish_HJLP_Ntf>(mainData);
                    // The kill score is converted before HandlerFish30DeadStart.
                    hjlp_Death.commmonFishKill.iFishScore = CommonManager.GoldRateSToC(hjlp_Death.commmonFishKill.iFishScore);
                    FishManager_40000118.Instance.HandlerFish30DeadStart(hjlp_Death);
                    break;
                #endregion // 8宝龙死亡
                #region 幸运子弹 60064
                case (uint)NotifyTypeCode.SUB_S_KILL_FISK60064:
                    CMD_S_KillFish_LuckSeat_Ntf luckmsg = DataParse.BytesToStruct<CMD_S_KillFish_LuckSeat_Ntf>(mainData);
                    luckmsg.nAwardScore = CommonManager.GoldRateSToC(luckmsg.nAwardScore);
                    // A fresh prefab instance is placed at the origin of Parent_FirstUI with unit
                    // scale and then starts its own handling of the message.
                    Transform LuckObj = GameObject.Instantiate(GamePoolManager_40000118.Instance.LuckChairControlPrefab) as Transform;
                    LuckObj.parent = GameUIManager_40000118.Instance.Parent_FirstUI;
                    LuckObj.localPosition = Vector3.zero;
                    LuckObj.localScale = Vector3.one;
                    LuckObj.GetComponent<LuckChairControl_40000118>().StartHandler(luckmsg);
                    break;

                #endregion // 幸运子弹
                #region 大财进死亡 20065
                case (uint)NotifyTypeCode.SUB_S_KILL_FISK60065_SORECHG://大财进死亡开始
                    // Only the current score is converted; FishManager updates the displayed score
                    // of this fish with it.
                    CMD_S_DaCaiJinScoreChg_Ntf dacaijinchang = DataParse.BytesToStruct<CMD_S_DaCaiJinScoreChg_Ntf>(mainData);
                    dacaijinchang.nCurScore = CommonManager.GoldRateSToC(dacaijinchang.nCurScore);
                    FishManager_40000118.Instance.ChangeFish29Score(dacaijinchang);
                    break;
                case (uint)NotifyTypeCode.SUB_S_KILL_FISK60065:
                    CMD_S_KillFish_DaCaiJin_Ntf dacaijin = DataParse.BytesToStruct<CMD_S_KillFish_DaCaiJin_Ntf>(mainData);
                    // The kill score and the extra score are converted separately before the death
                    // is handled.
                    dacaijin.commmonFishKill.iFishScore = CommonManager.GoldRateSToC(dacaijin.commmonFishKill.iFishScore);
                    dacaijin.iExtraScore = CommonManager.GoldRateSToC(dacaijin.iExtraScore);
                    FishManager_40000118.Instance.HandlerFish29Dead(dacaijin);
                    break;
                #endregion // 大财进死亡
                #region 比赛切换场景
                case (uint)NotifyTypeCode.SUB_S_CHANGSCENE_COMPETITION:
                    Debug.Log("@@@ 切换到比赛场景:" + mainData.Length);
                    CMD_S_ChangeCompetition msgChangeCompetition = DataParse.BytesToStruct<CMD_S_ChangeCompetition>(mainData);
                    // Unlike ASS_CHANGE_SCENE, the state change and the data clearing wait for the
                    // callback run when ChangeSence finishes. The trace file is staged
                    // immediately.
                    m_GameUIManager.ChangeSceneOverState = GameState_40000118.GameState_FishCompetition;
                    m_GameUIManager.SetCompetitionStartCountDown(msgChangeCompetition.delay_time);
                    string fileNameOfcompetition = System.Text.Encoding.Default.GetString(msgChangeCompetition.szTraceFile).Trim('\0').Trim();
                    FileVersion = msgChangeCompetition.szFileVersion;
                    isReconnectInYuZhen=false;
                    FishTraceXmlFile = fileNameOfcompetition;
                    LoadFishXml2(-1);
                    StartCoroutine(m_GameUIManager.ChangeSence(msgChangeCompetition.CureSeaSceneKind, delegate(){
                        CurrentGameState = GameState_40000118.GameState_Jiesuan;
                        ChangeSceneClearData();
                    }));
                    Debug.Log("  fileName:" + fileNameOfcompetition + "  fileVersion:" + FileVersion + "  indexLength" + fileNameOfcompetition.IndexOf('.') + " CureSeaSceneKind:" + msgChangeCompetition.CureSeaSceneKind);
                    break;
                #endregion // 比赛切换场景
                #region 比赛结算
                case (uint)NotifyTypeCode.SUB_S_GAMING_RESULT:
                    // Reads exactly six One_AwardCompetition records packed back to back; record i
                    // starts at awardLength × i.
                    int awardLength = DataParse.GetStructLength<One_AwardCompetition>();
                    List<One_AwardCompetition> awards = new List<One_AwardCompetition>();
                    string log = string.Empty;
                    for (int i = 0; i < 6; i++)
                    {
                        byte[] awardData = new byte[awardLength];
                        Array.Copy(mainData, awardLength * i, awardData, 0, awardLength);
                        One_AwardCompetition award = DataParse.BytesToStruct<One_AwardCompetition>(awardData);
                        // Each record's return and award amounts are converted before they go into
                        // the list shown by CompetitionOver.
                        award.returnBeas = CommonManager.GoldRateSToC(award.returnBeas);
                        award.award = CommonManager.GoldRateSToC(award.award);
                        awards.Add(award);
                        log += string.Format("id:{0} rank:{1}  ", award.userID, award.rank);
                    }
                    Debug.Log("比赛结束奖励结算:"+log);
                    CurrentGameState = GameState_40000118.GameState_FishQun;
                    m_GameUIManager.CompetitionOver(awards);
                    break;
                #endregion // 比赛结算
                #region 实时刷新积分
                case (uint)NotifyTypeCode.SUB_S_REFRESH_INTEGRAL:
                    // The score is converted before the competition scoreboard is refreshed.
                    CMD_S_CompetitionScores intergral = DataParse.BytesToStruct<CMD_S_CompetitionScores>(mainData);
                    intergral.iScores = CommonManager.GoldRateSToC(intergral.iScores);
                    m_GameUIManager.RefreshCompetitionScore(intergral);
                    break;
                #endregion // 实时刷新积分
                #region 比赛规则
                case (uint)NotifyTypeCode.SUB_S_COMPETITION_RULES:
                    // The rule struct goes to the UI unchanged.
                    CMD_S_CompetitionRule rule = DataParse.BytesToStruct<CMD_S_CompetitionRule>(mainData);
                    m_GameUIManager.CompetitionRule(rule);
                    Debug.Log("收到比赛规则");
                    break;
                #endregion // 比赛规则
                #region 玩家状态
                case (uint)NotifyTypeCode.SUB_S_GAME_STATE:
                    // The state struct goes to the UI unchanged.
                    CMD_S_GameState state = DataParse.BytesToStruct<CMD_S_GameState>(mainData);
                    m_GameUIManager.ReceiveGameState(state);
                    Debug.Log("收到玩家在比赛中按下home键处理");
                    break;
                #endregion // 玩家状态
                #region 大福袋刷分
                case (uint)NotifyTypeCode.SUB_S_USEWPPRIZEEX:
                // Both positions are converted into directions relative to Parent_GameUI: the
                // local player's centre and the world origin. The button manager receives them
                // with the raw payload.
                Transform UIRoot = this.m_GameUIManager.Parent_GameUI;
				Vector3 downWZ = UIRoot.InverseTransformVector(m_GameUIManager.MyPlayerGroup.Trans_Center.position);
				Vector3 upWZ = UIRoot.InverseTransformVector(new Vector3(0, 0));

                FishGameButtonManager.Instance.LuckBoomResponseHandler(mainData, UIRoot, downWZ, upWZ);
                break;
                #endregion 大福袋 
                default:
                    break;
            }
        }

        /// <summary>
		/// 局部炸弹数据返回
		/// </summary>
		/// <param name="mainData"></param>
		private void SUB_S_SEND_PARTBOMB_KILLED_LT( byte[] mainData){
            // Runs when HandleData receives SUB_S_SEND_PARTBOMB_KILLED_LT. The payload is a
            // CMD_S_PartBombKilledList header followed by 4-byte fish IDs, copied byte by byte
            // into the two buffers.
            Debug.Log("局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹-局部炸弹");
            int param_LengthMain = DataParse.GetStructLength<CMD_S_PartBombKilledList>();//数据体的长度
            byte[] mainDataShell = new byte[param_LengthMain];
            byte[] dataMore = new byte[mainData.Length - param_LengthMain];//被炸死鱼ID
            for (int i = 0; i < mainData.Length; i++)
            {//只会有一个炸弹
                if (i < param_LengthMain)
                {
                    mainDataShell[i] = mainData[i];
                }
                else
                {
                    dataMore[i - param_LengthMain] = mainData[i];
                }
            }

            // The bomb header is turned into a CMD_S_HitFish so the existing hit handlers can
            // process it; the number of killed fish comes from nListCount.
            CMD_S_PartBombKilledList bomToNullData = DataParse.BytesToStruct<CMD_S_PartBombKilledList>(mainDataShell);
            bomToNullData.iFishScore = CommonManager.GoldRateSToC(bomToNullData.iFishScore);
            CMD_S_HitFish MoniterHitData;
            MoniterHitData = new CMD_S_HitFish();
            MoniterHitData.btFishKind = COMPEIION_LITTLE_BOSS_FISH;
            MoniterHitData.byCannonLevelIndex = bomToNullData.byCannonLevelIndex;
            MoniterHitData.dwBulletID = bomToNullData.dwBulletID;
            MoniterHitData.dwFishID = bomToNullData.dwBombFishID;
            MoniterHitData.wChairID = bomToNullData.btChairID;
            MoniterHitData.iFishScore = bomToNullData.iFishScore;
            MoniterHitData.nCaptureNetX = bomToNullData.nCaptureNetX;
            MoniterHitData.nCaptureNetY = bomToNullData.nCaptureNetY;
            MoniterHitData.nFloatFishCount = bomToNullData.nListCount;
            MoniterHitData.FishKindGroup1 = bomToNullData.btFishKind;
            MoniterHitData.btPropMark = bomToNullData.btPropMark;

            List<HitSubFishItem> hitSubFishInfor = new List<HitSubFishItem>();
            // Eight-byte scratch buffer. Only bytes 4–7 are ever written, so bytes 0–3 stay zero
            // for every ID.
            byte[] outCome = new byte[8];
            for (int i = 0; i < dataMore.Length / 4; i++)
            {
                HitSubFishItem tempItemTempScore;//浮动分数
                tempItemTempScore = new HitSubFishItem();
                // On a little-endian host, ToInt64 followed by NetworkToHostOrder and the cast to
                // uint reads the 4 bytes as a big-endian ID. For example, bytes 00 00 01 02 give
                // 258.
                Array.Copy(dataMore, i * 4, outCome, 4, 4);
                tempItemTempScore.dwFishID = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt64(outCome, 0));
                hitSubFishInfor.Add(tempItemTempScore);
            }

            Debug.LogError("炮弹ID：" + bomToNullData.btFishKind + "," + bomToNullData.dwBombFishID + "鱼的数量：" + hitSubFishInfor.Count);
            // Kinds 28 and 30 go to HandleBombFish and kinds 31–33 to HandleRedFishDead, each
            // keeping its real kind. Any other kind goes through HandleHitFish with kind
            // COMPEIION_LITTLE_BOSS_FISH.
            if (bomToNullData.btFishKind == 28 || bomToNullData.btFishKind == 30)
            {
                MoniterHitData.btFishKind = bomToNullData.btFishKind;
                FishManager_40000118.Instance.HandleBombFish(MoniterHitData, hitSubFishInfor);
            }
            else if (bomToNullData.btFishKind == 31 || bomToNullData.btFishKind == 32 || bomToNullData.btFishKind == 33)
            {
                MoniterHitData.btFishKind = bomToNullData.btFishKind;
                FishManager_40000118.Instance.HandleRedFishDead(MoniterHitData, hitSubFishInfor);
            }
            else
            {
                FishManager_40000118.Instance.HandleHitFish(MoniterHitData, hitSubFishInfor);
            }
        }
        /// <summary>
        /// Called before fish packets are queued. Any state other than GameState_Init becomes
        /// GameState_FishQun, and a visible formation notice is hidden together with the
        /// competition note.
        /// </summary>
        private void ResetGameState()
        {
            if (CurrentGameState != GameState_40000118.GameState_Init)
            {
                CurrentGameState = GameState_40000118.GameState_FishQun;
            }
            if (m_GameUIManager.IsYuZhenNote)
            {
                m_GameUIManager.IsYuZhenNote = false;
                m_GameUIManager.Obj_YuZhenNote.SetActive(false);
                m_GameUIManager.SetCompetitionNote(false);
            }
        }


        /// <summary>
        /// Returns the RoomLevelNames member name when the number is defined in that enum, and a
        /// fixed fallback name otherwise.
        /// </summary>
        private string GetRoomLevelName(int level)
        {
            if (Enum.IsDefined(typeof(RoomLevelNames), level))
            {
                RoomLevelNames level1 = (RoomLevelNames)Enum.Parse(typeof(RoomLevelNames), level.ToString());
                return level1.ToString();
            }
            return "捕鱼";
        }
        #region Private Method

        #region 按照固定频率生成鱼儿,检查是否有鱼儿需要生成
        /// <summary>
        /// 按照固定频率生成鱼儿
        /// </summary>
        /// <returns></returns>
        IEnumerator IEParseFishData()
        {
            // Runs for the lifetime of the component. Each pass handles at most one plain fish and
            // one special payload, so each queue drains at about ten items per second. Nothing is
            // taken while the UI's FishStopTime is above zero.
            while (true)
            {
                //检查是否有鱼儿需要生成
                try
                {
                    if (m_GameUIManager.FishStopTime <= 0f)
                    {

                        if (FishByteDataList.Count > 0)
                        {
                            // Takes the oldest fish first, so fish appear in the order their
                            // packets arrived.
                            FishDataS FishDa = FishByteDataList[0];
                            FishByteDataList.RemoveAt(0);
                            ReadAFishOn(FishDa);
                        }

                        if (SpecailFishByteDataList.Count > 0)
                        {
                            if (SpecailFishByteDataList.Count > 0)
                            {
                                byte[] mainData = SpecailFishByteDataList[0];
                                SpecailFishByteDataList.RemoveAt(0);

                                ParseSpecialFishTrace(mainData);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure is only logged. The item was already removed, so it is dropped and
                    // the loop continues.
                    Debug.LogError("生成一条鱼出错了！！！" + e.Message + "\n" + e.StackTrace);
                }
                yield return new WaitForSeconds(0.1f);
               
            }
        }
        #endregion // #region 按照固定频率生成鱼儿

        #region 创建一条鱼的 根据FishKind
        /// <summary>
        /// 创建一条鱼的
        /// 根据FishKind
        /// </summary>
        /// <param name="FishDa"></param>
        private void ReadAFishOn(FishDataS FishDa)
        {
            // Smooths the stored points into a spline path at the moment of creation, then creates
            // the fish with the fixed flags used for plain traces.
            FishManager_40000118.Instance.CreateFish(FishDa.tempMsg, SetFishMovePointList(FishDa.FishPoint), 0, true, true, false, false);
        }
        #endregion // 创建一条鱼的 根据FishKind


        #region 解析特殊的轨迹
        private void ParseSpecialFishTrace(byte[] mainData)
        {
            // Everything after the header is read as FishTracePoint records. Unlike
            // ParseFishTrace, a special payload holds only one trace.
            byte[] temp1 = new byte[SpecialTraceLength];
            byte[] temp2 = new byte[mainData.Length - SpecialTraceLength];
            for (int i = 0; i < mainData.Length; ++i)
            {
                if ((i >= 0) && (i < temp1.Length))
                {
                    temp1[i] = mainData[i];
                }
                else
                {
                    temp2[i - temp1.Length] = mainData[i];
                }

            }

            CMD_S_FishSpecialTrace1 msg = DataParse.BytesToStruct<CMD_S_FishSpecialTrace1>(temp1);
            List<FishTracePoint> tempPointList = DataParse.ByteListToStructList<FishTracePoint>(temp2);
            List<FishPoint> fishPointList = new List<FishPoint>();
            for (int i = 0; i < tempPointList.Count; i++)
            {
                FishPoint tempFish = new FishPoint();
                tempFish.MovePoint = ScreenPointToRealPoint(tempPointList[i].nInitX, tempPointList[i].nInitY);
                tempFish.MoveSpeed = tempPointList[i].nSpead * 0.01f;
                fishPointList.Add(tempFish);
            }
            // Smoothing runs before the special fish is created, so CreateSpecialFish receives the
            // interpolated path.
            fishPointList = SetFishMovePointList(fishPointList);
            m_GameUIManager.CreateSpecialFish(msg, fishPointList, 0);
        }
        #endregion // 解析特殊的轨迹

        #region 解析鱼的轨迹
        /// <summary>
        /// 解析鱼的轨迹
        /// </summary>
        /// <param name="mainData"></param>
        /// <returns></returns>
        private void ParseFishTrace(byte[] mainData, int exceptFishKind)
        {
            // Each record is a CMD_S_FishTrace header followed by nInitCount points, and records
            // follow each other. A payload must hold at least one header and two points.
            if (mainData.Length < TraceLength + 2 * PointLength)   //至少有两个轨迹点，这样才能构成一条鱼的运动轨迹
            {
                Debug.LogError(" ParseFishTrace  解析鱼的轨迹时收到的数据不对");
                return;
            }

            byte[] oneFishData = new byte[TraceLength];
            for (int i = 0; i < oneFishData.Length; i++)
            {
                oneFishData[i] = mainData[i];
            }
            CMD_S_FishTrace tempMsg = DataParse.BytesToStruct<CMD_S_FishTrace>(oneFishData);
            // Example: with a TraceLength of 40, a PointLength of 8 and an nInitCount of 3, one
            // record takes 64 bytes. A 150-byte payload leaves 86 bytes for the recursive call.
            int tempFishLength = tempMsg.nInitCount * PointLength;
            int sumLength = TraceLength + tempFishLength;
            if (sumLength > mainData.Length)
            {
                Debug.LogError(" ParseFishTrace  解析鱼的轨迹时收到的数据不对 totalLength > mainData.Length  totalLength:" + sumLength + "   mainData.Length:" + mainData.Length + "  TraceLength:" + TraceLength + "  PointLength:" + PointLength+" "+" nInitCount:"+tempMsg.nInitCount);
                return;
            }
            byte[] temp1 = new byte[tempFishLength];
            byte[] temp2 = new byte[mainData.Length - sumLength];

            for (int i = TraceLength; i < mainData.Length; ++i)
            {
                if (i < sumLength)
                {
                    temp1[i - TraceLength] = mainData[i];
                }
                else if (i >= sumLength && i < mainData.Length)
                {
                    temp2[i - sumLength] = mainData[i];
                }

            }
            // A fish is dropped when either its kind or its FishKindGroup1 equals the excluded
            // kind. The remaining bytes are still parsed.
            if (tempMsg.btFishKind != exceptFishKind && tempMsg.FishKindGroup1 != exceptFishKind)
            {
                //一条鱼数据
                List<FishTracePoint> tempPointList = DataParse.ByteListToStructList<FishTracePoint>(temp1);
                List<FishPoint> fishPointList = new List<FishPoint>();
                for (int i = 0; i < tempPointList.Count; i++)
                {
                    FishPoint tempFish = new FishPoint();
                    tempFish.MovePoint = ScreenPointToRealPoint(tempPointList[i].nInitX, tempPointList[i].nInitY);
                    tempFish.MoveSpeed = tempPointList[i].nSpead * 0.01f;
                    fishPointList.Add(tempFish);
                }
                FishDataS fishData;
                fishData = new FishDataS();
                fishData.tempMsg = tempMsg;
                fishData.FishPoint = fishPointList;

                //删除鱼队
                for (int i = 0; i < FishByteDataList.Count; i++)
                {
                    if(FishByteDataList[i].tempMsg.FishKindGroup2 == COMPETITION_FISH_NUM){
                        continue;
                    }
                    if (FishByteDataList[i].tempMsg.dwFishID == tempMsg.dwFishID)
                    {
                        FishByteDataList.Remove(FishByteDataList[i]);
                    }
                }

                FishByteDataList.Add(fishData);
            }
            // Recurses once per remaining fish, so the recursion depth equals the number of fish
            // in the payload.
            if (temp2.Length > 0)
            {
                ParseFishTrace(temp2, exceptFishKind);
            }
        }
        #endregion //解析鱼的轨迹

        #region 解析鱼的轨迹
        /// <summary>
        /// 解析鱼的轨迹
        /// </summary>
        /// <param name="mainData"></param>
        /// <returns></returns>
        private void ParseFishBossTrace(byte[] mainData, int exceptFishKind)
        {
            // Same record walk as ParseFishTrace, but with the CMD_S_SPECIAL_BossFishTrace header.
            // Results go into FishBossDataList instead of the queue.
            if (mainData.Length < BossTraceLength + 2 * PointLength)   //至少有两个轨迹点，这样才能构成一条鱼的运动轨迹
            {
                Debug.LogError(" ParseFishBossTrace  解析鱼的轨迹时收到的数据不对");
                return;
            }

            byte[] oneFishData = new byte[BossTraceLength];
            for (int i = 0; i < oneFishData.Length; i++)
            {
                oneFishData[i] = mainData[i];
            }
            CMD_S_SPECIAL_BossFishTrace tempMsg = DataParse.BytesToStruct<CMD_S_SPECIAL_BossFishTrace>(oneFishData);
            int tempFishLength = tempMsg.nInitCount * PointLength;
            int sumLength = BossTraceLength + tempFishLength;
            if (sumLength > mainData.Length)
            {
                Debug.LogError(" ParseFishBossTrace  解析鱼的轨迹时收到的数据不对 totalLength > mainData.Length  totalLength:" + sumLength + "   mainData.Length:" + mainData.Length + "  BossTraceLength:" + BossTraceLength + "  PointLength:" + PointLength + " " + " nInitCount:" + tempMsg.nInitCount);
                return;
            }
            byte[] temp1 = new byte[tempFishLength];
            byte[] temp2 = new byte[mainData.Length - sumLength];

            for (int i = BossTraceLength; i < mainData.Length; ++i)
            {
                if (i < sumLength)
                {
                    temp1[i - BossTraceLength] = mainData[i];
                }
                else if (i >= sumLength && i < mainData.Length)
                {
                    temp2[i - sumLength] = mainData[i];
                }

            }
            if (tempMsg.btFishKind != exceptFishKind && tempMsg.FishKindGroup1 != exceptFishKind)
            {
                //一条鱼数据
                List<FishTracePoint> tempPointList = DataParse.ByteListToStructList<FishTracePoint>(temp1);
                List<FishPoint> fishPointList = new List<FishPoint>();
                for (int i = 0; i < tempPointList.Count; i++)
                {
                    FishPoint tempFish = new FishPoint();
                    // Turret points are used as given, without the 1440x900 scaling, seat
                    // mirroring or centring that ScreenPointToRealPoint applies to other kinds.
                    if (tempMsg.btFishKind == (byte)FishKindType.FishKind_Turret)
                    {
                        tempFish.MovePoint = new Vector3(tempPointList[i].nInitX, tempPointList[i].nInitY);
                    }
                    else
                    {
                        tempFish.MovePoint = ScreenPointToRealPoint(tempPointList[i].nInitX, tempPointList[i].nInitY);
                    }

                    tempFish.MoveSpeed = tempPointList[i].nSpead * 0.01f;
                    fishPointList.Add(tempFish);
                }
                FishDataBoss fishData;
                fishData = new FishDataBoss();
                fishData.tempMsg = tempMsg;
                fishData.FishPoint = fishPointList;
                // A trace whose ID is already stored replaces the stored one.
                if (FishBossDataList.ContainsKey(tempMsg.dwFishID))
                {
                    FishBossDataList.Remove(tempMsg.dwFishID);
                }
                FishBossDataList.Add(tempMsg.dwFishID, fishData);
            }
            if (temp2.Length > 0)
            {
                ParseFishBossTrace(temp2, exceptFishKind);
            }
        }
        #endregion //解析鱼的轨迹


        #region 两点之间插值打完之后等于到达目标点之后等速运动
        /// <summary>
        /// 通过两点之间插值打完之后等于到达目标点之后等速运动
        /// </summary>
        /// <param name="fishPointList"></param>
        /// <returns></returns>
        public List<FishPoint> SetFishMovePointList(List<FishPoint> fishPointList)
        {
            // Only lists with at least three points are interpolated. Shorter lists, a failed
            // spline or an empty result return the input list unchanged.
            int length = fishPointList.Count;
            if (length > 2)    //至少三个点，起点，控制点，终点
            {
                List<FishPoint> tempList = new List<FishPoint>();
                try
                {
                    // Points are cut to integers for the spline, so sub-pixel positions are lost
                    // before interpolation.
                    POINT[] tempMovePoint = new POINT[length];
                    for (int i = 0; i < length; i++)
                    {
                        tempMovePoint[i].x = (int)fishPointList[i].MovePoint.x;
                        tempMovePoint[i].y = (int)fishPointList[i].MovePoint.y;
                    }
                    Spline spline = new Spline(tempMovePoint, length);
                    spline.Generate();

                    // GetCurve writes at most into these 500-entry buffers; count tells how many
                    // samples are valid.
                    float[] inPointX = new float[500];
                    float[] inPointY = new float[500];
                    int count = 0;

                    spline.GetCurve(inPointX, inPointY, ref count);
                    float tempStopTime = fishPointList[0].StopTime;
                    float tempMoveSpeed = fishPointList[0].MoveSpeed;
                    int tempIndex = 1;
                    for (int i = 0; i < count; i++)
                    {
                        FishPoint tempFish = new FishPoint();
                        Vector3 port = new Vector3(inPointX[i], inPointY[i], fishPointList[0].MovePoint.z);
                        if (tempList.Count > 0)
                        {
                            // A sample equal to the previous kept one normalizes to zero and is
                            // skipped, so the path never repeats a position.
                            if ((port - tempList[tempList.Count - 1].MovePoint).normalized.Equals(Vector3.zero))
                            {
                                continue;
                            }
                        }
                        tempFish.MovePoint = port;
                        #region 小于两个像素寻找下一个
                        // Speed and stop time stay those of the last control point reached. A
                        // sample within 2 units of the next control point switches to that point's
                        // values. For example, with control points A (speed 1) and B (speed 2),
                        // samples keep speed 1 until one lands within 2 units of B.
                        if (tempIndex <= length - 1)
                        {
                            if ((tempFish.MovePoint - fishPointList[tempIndex].MovePoint).magnitude < 2)
                            {
                                tempStopTime = fishPointList[tempIndex].StopTime;
                                tempMoveSpeed = fishPointList[tempIndex].MoveSpeed;
                                tempIndex++;
                            }
                        }
                        #endregion // 小于两个像素寻找下一个
                        tempFish.MoveSpeed = tempMoveSpeed;
                        tempFish.StopTime = tempStopTime;
                        // A stop time is kept only on the first sample that picks it up, so the
                        // fish pauses once rather than on every later sample.
                        if (tempStopTime > 0)
                        {
                            tempStopTime = 0;
                        }
                        tempList.Add(tempFish);
                    }
                }
                catch { }
                if (tempList.Count > 0)
                {
                    return tempList;
                }
                else
                {
                    return fishPointList;
                }
            }
            return fishPointList;
        }
        #endregion // 两点之间插值打完之后等于到达目标点之后等速运动


        #region 加载鱼的轨迹文件，启动鱼
        /// <summary>
        /// 加载鱼的轨迹文件，启动鱼
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadFishXml(float firstAheadTime = 0)
        {
            // Coroutine variant that schedules every formation as delayed coroutines.
            // firstAheadTime is added to each formation's StartLoadTimes.
            if (!FishTraceXmlFile.Contains(".xml"))
            {
                FishTraceXmlFile += ".xml";
            }
            Debug.Log("    LoadFishXml pathFile:" + FishTraceXmlFile + "  fileVersion:" + FileVersion);
            if (!IsTraceFileName(FishTraceXmlFile))
            {
                Debug.LogError("  LoadFishXml invalid file name:" + FishTraceXmlFile);
                yield break;
            }
            //加载鱼的轨迹XML文件
            SecurityParser sp = new SecurityParser();
            // The file is looked up under the asset bundle path, in the current room's config
            // folder, by the name checked above.
            string xmlPath = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID + "/Common/Config/" + FishTraceXmlFile;
            Debug.Log("   xmlPath:" + xmlPath);
            sp.LoadXml(CommonManager.GetFileData(xmlPath)); //跨平台时IO的读取必须使用协程方式
            SecurityElement se = sp.ToXml();

            if (se.Tag.Equals("config"))
            {
                // The root must be "config". A version other than FileVersion is logged and the
                // file's traces are ignored.
                int version = int.Parse(se.Attribute("version").Trim());
                if (version != FileVersion)
                {
                    Debug.LogError("  version!=fileVersion  version:" + version + "  fileVersion:" + FileVersion);
                }
                else
                {
                    foreach (SecurityElement traceItem in se.Children) //trace层
                    {
                        if (traceItem.Tag.Equals("Trace"))
                        {
                            string typeid = traceItem.Attribute("typeid");

                            float StartLoadTimes = 0;
                            // Type 1: a TracePoint element gives the shared path, and each
                            // PMFishCfg child is one fish offset from the first fish by its
                            // InitX/InitY difference.
                            if (typeid.Equals("1")) //点聚阵
                            {
                                List<FishPoint> startFishPointList = new List<FishPoint>(); //获取开始轨迹点集
                                foreach (SecurityElement tracePointItem in traceItem.Children) //TracePoint层
                                {
                                    if (tracePointItem.Tag.Equals("TracePoint"))
                                    {
                                        // Passing false leaves the template in raw coordinates;
                                        // the per-fish code below adds the offset before
                                        // converting.
                                        startFishPointList = GetStartFishPointList(tracePointItem, int.Parse(tracePointItem.Attribute("StartPtPyDis")), false);
                                        StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
                                        StartLoadTimes += firstAheadTime;
                                    }
                                    else if (tracePointItem.Tag.Equals("PMFishCfg")) //PMFishCfg
                                    {
                                        // Formations with a zero start time are skipped here;
                                        // LoadFishXml2 stages exactly those.
                                        if (StartLoadTimes == 0)
                                        {
                                            continue;
                                        }
                                        int startInitX = 0;
                                        int startInitY = 0;
                                        int tmpCount = tracePointItem.Children.Count;

                                        float waitCount = 0f;

                                        for (int i = 0; i < tmpCount; i++)  //PMFishCfg下的每一条鱼
                                        {
                                            SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;
                                            //根据数据生成一条鱼
                                            CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                                            fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
                                            fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
                                            fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
                                            fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
                                            fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
                                            fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

                                            List<FishPoint> fishPointList = new List<FishPoint>(); //每一条鱼的轨迹点集

                                            #region 构造点
                                            for (int j = 0; j < startFishPointList.Count; j++)
                                            {
                                                FishPoint fishPoint = new FishPoint();
                                                fishPoint.MovePoint = startFishPointList[j].MovePoint;
                                                fishPoint.MoveSpeed = startFishPointList[j].MoveSpeed;
                                                fishPoint.StopTime = startFishPointList[j].StopTime;
                                                fishPointList.Add(fishPoint);
                                            }
                                            #endregion // 构造点
                                            if (i == 0) //第一条鱼注意
                                            {
                                                startInitX = int.Parse(fishItem.Attribute("InitX"));
                                                startInitY = int.Parse(fishItem.Attribute("InitY"));
                                                for (int j = 0; j < fishPointList.Count; j++)
                                                {
                                                    fishPointList[j].MovePoint = ScreenPointToRealPoint(fishPointList[j].MovePoint.x, fishPointList[j].MovePoint.y, true);
                                                }
                                            }
                                            else
                                            {
                                                int initX = int.Parse(fishItem.Attribute("InitX"));
                                                int initY = int.Parse(fishItem.Attribute("InitY"));
                                                for (int j = 0; j < fishPointList.Count; j++)
                                                {
                                                    fishPointList[j].MovePoint = ScreenPointToRealPoint(fishPointList[j].MovePoint.x + (initX - startInitX), fishPointList[j].MovePoint.y + (initY - startInitY), true);
                                                }
                                            }
                                            // Each later fish is scheduled 0.05 s earlier than the
                                            // one before and is given that offset as its wait
                                            // time. For example, with a start time of 3, the first
                                            // fish is scheduled at 3 with wait 0 and the second at
                                            // 2.95 with wait 0.05.
                                            float tmpWait = StartLoadTimes > 0 ? StartLoadTimes - waitCount : StartLoadTimes; //tmpWait>=0
                                            StartCoroutine(DianJuZhen(tmpWait, fishTraceData, SetFishMovePointList(fishPointList), waitCount));
                                            // The offset stops growing once it would leave less
                                            // than 0.1 s before the formation start.
                                            if (StartLoadTimes > 0 && StartLoadTimes - (waitCount + 0.05f) > 0.1f)
                                            {
                                                waitCount += 0.05f;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (typeid.Equals("2")) //线阵
                            {
                                List<FishPoint> startFishPointList = new List<FishPoint>(); //获取开始轨迹点集
                                Vector3 direction = Vector3.zero;
                                int IsBuildOneByOne = 0;
                                foreach (SecurityElement tracePointItem in traceItem.Children) //TracePoint层
                                {
                                    if (tracePointItem.Tag.Equals("TracePoint"))
                                    {
                                        startFishPointList = GetStartFishPointList(tracePointItem, int.Parse(tracePointItem.Attribute("StartPtPyDis")), true);
                                        IsBuildOneByOne = int.Parse(tracePointItem.Attribute("IsBuildOneByOne"));
                                        Vector3 tmp = startFishPointList[0].MovePoint - startFishPointList[1].MovePoint;
                                        direction = tmp.normalized;
                                        StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
                                        StartLoadTimes += firstAheadTime;
                                    }
                                    else if (tracePointItem.Tag.Equals("LMFishCfg")) //LMFishCfg
                                    {
                                        float totalDistance = 0f;
                                        Vector3 startPoint = startFishPointList[0].MovePoint;
                                        for (int i = 0; i < tracePointItem.Children.Count; i++)  //LMFishCfg下的每一条鱼
                                        {
                                            SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;
                                            //根据数据生成一条鱼
                                            CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                                            fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
                                            fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
                                            fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
                                            fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
                                            fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
                                            fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

                                            int distance = int.Parse(fishItem.Attribute("Distance"));
                                            totalDistance += distance;
                                            float delayTime = 0f;
                                            if (IsBuildOneByOne == 0)
                                            {
                                                // When fish are not built one by one, the delay is
                                                // totalDistance / (speed × 510). For example, a
                                                // total of 102 at speed 1 gives 0.2 s.
                                                delayTime = totalDistance / (startFishPointList[0].MoveSpeed * 510);
                                            }

                                            List<FishPoint> fishPointList = new List<FishPoint>(); //每一条鱼的轨迹点集
                                            #region 构造点
                                            for (int j = 0; j < startFishPointList.Count; j++)
                                            {
                                                FishPoint fishPoint = new FishPoint();
                                                fishPoint.MovePoint = startFishPointList[j].MovePoint;
                                                fishPoint.MoveSpeed = startFishPointList[j].MoveSpeed;
                                                fishPoint.StopTime = startFishPointList[j].StopTime;
                                                fishPointList.Add(fishPoint);
                                            }
                                            #endregion // 构造点
                                            fishPointList[0].MovePoint = startPoint;
                                            // When built one by one, the delay is totalDistance /
                                            // 100, so distances of 50 and 50 give delays of 0.5 s
                                            // and 1.0 s.
                                            if (IsBuildOneByOne == 1 && totalDistance != 0)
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
                            else if (typeid.Equals("3")) //圆形鱼阵
                            {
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
                                        // An XML direction of 0 maps to 1 and anything else to -1.
                                        // The sign multiplies the rotation axis and the facing
                                        // turn.
                                        int direction = (int.Parse(circleItem.Attribute("direction")) == 0) ? 1 : -1; //方向1=逆时针 0 = 顺时针
                                        float roundSpeed = int.Parse(circleItem.Attribute("RoundSpeed"));
                                        int roundTimes = int.Parse(circleItem.Attribute("RoundTimes"));
                                        float leaveSpeed = int.Parse(circleItem.Attribute("LeaveSpeed")) * 0.01f;
                                        bool isScale = (int.Parse(circleItem.Attribute("IsNotScale")) == 1) ? false : true; //如果IsNotScale节点有且值为1 则不进行缩放服务器已经处理好了坐标系统

                                        Vector3 centerPoint = ScreenPointToRealPoint(centerX, centerY, isScale);
                                        List<Fish_40000118> circleFishList = new List<Fish_40000118>();
                                        GameObject roundControlObj = new GameObject(i + "_Circle");
                                        roundControlObj.transform.parent = m_GameUIManager.Parent_Fish;
                                        roundControlObj.transform.localPosition = centerPoint;
                                        roundControlObj.transform.localScale = Vector3.one;
                                        roundControlObj.transform.localEulerAngles = Vector3.zero;
                                        int tmpCount = circleItem.Children.Count;
                                        if (tmpCount > 0)
                                        {
                                            // CreateIndex 0 starts at the left; any other value
                                            // starts diagonally down-left. Each further fish is
                                            // rotated by 360/n degrees.
                                            Vector3 beginDirect = (int.Parse(circleItem.Attribute("CreateIndex")) == 0) ? Vector3.left : new Vector3(-0.7f, -0.7f, 0);//这样方式取决于前端的数值2 4 6 8个
                                            float angle = 360.0f / tmpCount;
                                            // The first fish of a circle is scheduled earliest and
                                            // each next one 0.05 s later. With 4 fish and a start
                                            // time of 5, the waits are 4.8, 4.85, 4.9 and 4.95,
                                            // never below 0.1.
                                            float waitCount = tmpCount * 0.05f;
                                            for (int j = 0; j < tmpCount; j++)
                                            {
                                                SecurityElement fishItem = circleItem.Children[j] as SecurityElement;
                                                //根据数据生成一条鱼
                                                CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                                                fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
                                                fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
                                                fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
                                                fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
                                                fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
                                                fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));
                                                Vector3 newDirect = Quaternion.AngleAxis(angle * j, Vector3.forward) * beginDirect;
                                                Vector3 tmp = newDirect * radius;
                                                // The second point sits 10 units further out than
                                                // the first, which gives the fish a short radial
                                                // path before the controller takes over.
                                                Vector3 tmp2 = newDirect * (radius + 10);
                                                if (isScale)
                                                {
                                                    // When scaling is on, the radius is scaled by
                                                    // ResolutionHeightHalf / 450, about 0.71 at a height
                                                    // of 640.
                                                    tmp *= ResolutionHeightHalf / 450f;
                                                    tmp2 *= ResolutionHeightHalf / 450f;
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
                                                float tmpWait = 0;
                                                if (StartLoadTimes > 0)
                                                {
                                                    float tmppp = StartLoadTimes - waitCount;
                                                    tmpWait = tmppp < 0.1f ? 0.1f : tmppp;
                                                }
                                                StartCoroutine(YuanXingYuZhen(tmpWait, roundControlObj, circleFishList, direction, newDirect, fishTraceData, fishPointList, int.Parse(circleItem.Attribute("Towards"))));
                                                if (StartLoadTimes > 0)
                                                {
                                                    waitCount -= 0.05f;
                                                }
                                            }
                                            // The controller is created at once with the shared
                                            // list. The delayed coroutines add fish to that list
                                            // later, so the controller starts before its fish
                                            // exist.
                                            RoundFishControl_40000118 roundControl = roundControlObj.AddComponent<RoundFishControl_40000118>();
                                            roundControl.MyFishList = circleFishList;
                                            roundControl.InitData(roundTimes, roundSpeed, leaveSpeed, m_GameUIManager.Parent_FirstUI.TransformDirection(Vector3.forward) * direction, int.Parse(circleItem.Attribute("StartIndex")), tmpCount, int.Parse(circleItem.Attribute("LeaveIndex")));
                                            m_GameUIManager.SetRoundFishControlTime(roundControl);
                                        }
                                    }
                                }
                            }
                            else if (typeid.Equals("4")) //自由点阵
                            {
                                //生成自由点阵鱼队
                                foreach (SecurityElement tracePointItem in traceItem.Children) //TracePoint层
                                {
                                    if (tracePointItem.Tag.Equals("TraceData"))
                                    {
                                        StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
                                        StartLoadTimes += firstAheadTime;
                                    }
                                    else if (tracePointItem.Tag.Equals("PFish")) //PFish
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
                                            for (int j = 2; j < tracePointItem.Children.Count; j++)
                                            {
                                                FishPoint fishPoint = new FishPoint();
                                                SecurityElement pointItem = tracePointItem.Children[j] as SecurityElement;
                                                int pointX = int.Parse(pointItem.Attribute("x"));
                                                int pointY = int.Parse(pointItem.Attribute("y"));
                                                fishPoint.MovePoint = ScreenPointToRealPoint(pointX, pointY);
                                                fishPoint.MoveSpeed = int.Parse(pointItem.Attribute("v")) * 0.01f;
                                                fishPoint.StopTime = int.Parse(pointItem.Attribute("stopTime"));
                                                fishPointList.Add(fishPoint);
                                            }
                                            StartCoroutine(DianJuZhen(StartLoadTimes, fishTraceData, SetFishMovePointList(fishPointList)));
                                        }
                                    }
                                }
                            }
                            else if (typeid.Equals("5")) //圆形连锁
                            {
                                // Type 5 runs its own coroutine, which waits and spaces its
                                // circles itself.
                                StartCoroutine(YuZhen5Create(traceItem));
                            }
                        }
                    }
                }
            }
            // Yields a final 0.1 s wait after all formations have been scheduled.
            yield return new WaitForSeconds(0.1f);
        }

        /// <summary>
        /// Builds the circle chain of type 5 one FocusCle element at a time, waiting between
        /// circles.
        /// </summary>
        private IEnumerator YuZhen5Create(SecurityElement traceItem)
        {
            yield return null;
            short centerX = 0;
            short centerY = 0;
            float EverySpaceTimes = 5f; //每一大轮隔几秒之后生产下一轮
            short Spead = 50;//鱼儿在圆周上的下一个点的速度
            float aheadTime = 0;
            int StartLoadTimes = 0;
            int traceCount = traceItem.Children.Count;//大小轮数量
            int rotateAngleTrue = 0;
            int rotateAngle = 0;
            for (int i = 0; i < traceCount; i++)
            {
                SecurityElement circleItem = traceItem.Children[i] as SecurityElement;
                if (circleItem.Tag.Equals("TraceData"))
                {
                    // The start time is awaited before the centre, speed and spacing of this
                    // TraceData are read.
                    StartLoadTimes = int.Parse(circleItem.Attribute("StartLoadTimes"));
                    if (StartLoadTimes > 0)
                    {
                        yield return new WaitForSeconds(StartLoadTimes);
                    }
                    centerX = short.Parse(circleItem.Attribute("centerPTx"));
                    centerY = short.Parse(circleItem.Attribute("centerPTy"));
                    Spead = short.Parse(circleItem.Attribute("Spead"));

                    int tmpEST = int.Parse(circleItem.Attribute("EverySpaceTimes"));
                    // Values of 50 and above are taken as milliseconds and smaller ones as
                    // seconds, so 2000 and 2 both mean 2 s.
                    if (tmpEST >= 50)
                    {
                        EverySpaceTimes = tmpEST / 1000f;//毫秒转为秒
                    }
                    else
                    {
                        EverySpaceTimes = tmpEST; //每一大轮隔几秒之后生产下一轮
                    }

                    rotateAngle = int.Parse(circleItem.Attribute("RotateAngle"));
                }
                //生成圆形鱼队
                else if (circleItem.Tag.Equals("FocusCle"))
                {
                    int tmpCount = circleItem.Children.Count;
                    if (tmpCount > 0)
                    {
                        List<uint> FishID = new List<uint>();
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
                        //取每泡内鱼的数据
                        for (int j = 0; j < tmpCount; j++)
                        {
                            SecurityElement fishItem = circleItem.Children[j] as SecurityElement;
                            // Every fish of a circle gets one kind, that of its last child, while
                            // each ID is kept in order.
                            msg.btFishKind = byte.Parse(fishItem.Attribute("kind"));
                            FishID.Add(uint.Parse(fishItem.Attribute("id")));
                        }
                        StartCoroutine(m_GameUIManager.CreaterCircleFish_YuZhen(msg, (int)FishKindType.FishKind_LKKC, FishID, rotateAngleTrue, aheadTime));

                        // Each circle is rotated RotateAngle further than the previous one.
                        rotateAngleTrue += rotateAngle;
                        if (aheadTime > 0)
                        {
                             yield return new WaitForSeconds(aheadTime);
                        }
                    }
                    if (i + 1 < traceCount)
                    {
                        SecurityElement FocusCle = traceItem.Children[i + 1] as SecurityElement;
                        // The lead time for the next circle is 0.05 s per fish in the next child
                        // element, read before this circle's wait is computed.
                        aheadTime = FocusCle.Children.Count * 0.05f;
                    }
                    if (EverySpaceTimes < 1)
                    {
                        aheadTime = 0;
                    }
                    // Example: with 5 s spacing and 10 fish in the next circle, the lead time is
                    // 0.5 s. This circle waits 4.5 s, and the next waits 0.5 s after it starts,
                    // keeping a 5 s period. Waits are held at least 0.1 s.
                    float tmpWaitTime = EverySpaceTimes - aheadTime;
                    if (tmpWaitTime < 0.1)
                    {
                        tmpWaitTime = 0.1f;
                        aheadTime = EverySpaceTimes - tmpWaitTime;
                    }
                    yield return new WaitForSeconds(tmpWaitTime);
                }
            }
        }
        #endregion // 加载鱼的轨迹文件，启动鱼


        #region 断线前备战
        /// <summary>
        /// Headers of the staged scattered formation fish, in file order, matched by index with the
        /// point lists below.
        /// </summary>
        private List<CMD_S_FishTrace> _yuzhenTempFishDataList;
        private List<List<FishPoint>> _yuzhenTempFishPointDataList;
        /// <summary>
        /// Fish already created ahead but held not ready. CreateYuZhenFishRestAndStart releases
        /// them.
        /// </summary>
        private List<Fish_40000118> _yuzhenTempFishList;
        /// <summary>
        /// Next staged scattered fish to create.
        /// </summary>
        private int _yuzhenTempIndex=0;
        private float _yuzhenTempCreateTime=0;
        
        //第三个分组
        private SecurityElement _yuzhenXMLData3;
        /// <summary>
        /// Index of the child element of the staged circle trace. After a controller is created it
        /// points at the circle being filled, and that circle's controller is at index minus one.
        /// </summary>
        private int _yuzhenTempIndexI3 = 1;
        /// <summary>
        /// Next fish index within the current circle. -1 means no circle has been started yet.
        /// </summary>
        private int _yuzhenTempIndexJ3 = -1;
        private List<Fish_40000118> _yuzhenTempCircleFishList;
        private List<RoundFishControl_40000118> _yuzhenTempCircleControlList;

        /// <summary>
        /// 加载鱼的轨迹文件，准备鱼队
        /// </summary>
        public void LoadFishXml2(int index = -1)
        {
            // Synchronous staging pass. A non-negative index switches the file to
            // Trace{index}.xml. Only formations with a zero start time are staged; LoadFishXml
            // schedules the others.
            if (index != -1)
            {
                FishTraceXmlFile = "Trace" + index + ".xml";
            }
            if (!FishTraceXmlFile.Contains(".xml"))
            {
                FishTraceXmlFile += ".xml";
            }
            Debug.Log("    LoadFishXml pathFile:" + FishTraceXmlFile + "  fileVersion:" + FileVersion);
            if (!IsTraceFileName(FishTraceXmlFile))
            {
                Debug.LogError("  LoadFishXml2 invalid file name:" + FishTraceXmlFile);
                return;
            }
            //加载鱼的轨迹XML文件
            SecurityParser sp = new SecurityParser();
            string xmlPath = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID + "/Common/Config/" + FishTraceXmlFile;
            Debug.Log("   xmlPath:" + xmlPath);
            sp.LoadXml(CommonManager.GetFileData(xmlPath)); //跨平台时IO的读取必须使用协程方式
            SecurityElement se = sp.ToXml();

            if (se.Tag.Equals("config"))
            {
                int version = int.Parse(se.Attribute("version").Trim());
                // On a version mismatch it returns before the staging lists are reset.
                if (version != FileVersion)
                {
                    Debug.LogError("  version!=fileVersion  version:" + version + "  fileVersion:" + FileVersion);
                    return;
                }
                 _yuzhenTempFishDataList = new List<CMD_S_FishTrace>();
                 _yuzhenTempFishPointDataList = new List<List<FishPoint>>();
                 _yuzhenTempFishList=new List<Fish_40000118>();
                 _yuzhenTempIndex = 0;
                 _yuzhenTempCreateTime = 0f;
                foreach (SecurityElement traceItem in se.Children) //trace层
                {
                    if (traceItem.Tag.Equals("Trace"))
                    {
                        string typeid = traceItem.Attribute("typeid");

                        if (typeid.Equals("1")) //点聚阵
                        {
                            float StartLoadTimes = 0;
                            List<FishPoint> startFishPointList = new List<FishPoint>(); //获取开始轨迹点集
                            foreach (SecurityElement tracePointItem in traceItem.Children) //TracePoint层
                            {
                                if (tracePointItem.Tag.Equals("TracePoint"))
                                {
                                    startFishPointList = GetStartFishPointList(tracePointItem, int.Parse(tracePointItem.Attribute("StartPtPyDis")), false);
                                    StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
                                }
                                else if (tracePointItem.Tag.Equals("PMFishCfg")) //PMFishCfg
                                {
                                    // Type 1 groups with a positive start time are skipped; only
                                    // immediate formations are staged.
                                    if (StartLoadTimes>0)
                                    {
                                        continue;
                                    }
                                    int startInitX = 0;
                                    int startInitY = 0;
                                    
                                    for (int i = 0, count = tracePointItem.Children.Count; i < count; i++)  //PMFishCfg下的每一条鱼
                                    {
                                        SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;
                                        //根据数据生成一条鱼
                                        CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                                        fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
                                        fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
                                        fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
                                        fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
                                        fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
                                        fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));

                                        List<FishPoint> fishPointList = new List<FishPoint>(); //每一条鱼的轨迹点集

                                        #region 构造点
                                        for (int j = 0; j < startFishPointList.Count; j++)
                                        {
                                            FishPoint fishPoint = new FishPoint();
                                            fishPoint.MovePoint = startFishPointList[j].MovePoint;
                                            fishPoint.MoveSpeed = startFishPointList[j].MoveSpeed;
                                            fishPoint.StopTime = startFishPointList[j].StopTime;
                                            fishPointList.Add(fishPoint);
                                        }
                                        #endregion // 构造点
                                        if (i == 0) //第一条鱼注意
                                        {
                                            startInitX = int.Parse(fishItem.Attribute("InitX"));
                                            startInitY = int.Parse(fishItem.Attribute("InitY"));
                                            for (int j = 0; j < fishPointList.Count; j++)
                                            {
                                                fishPointList[j].MovePoint = ScreenPointToRealPoint(fishPointList[j].MovePoint.x, fishPointList[j].MovePoint.y, true);
                                            }
                                        }
                                        else
                                        {
                                            int initX = int.Parse(fishItem.Attribute("InitX"));
                                            int initY = int.Parse(fishItem.Attribute("InitY"));
                                            for (int j = 0; j < fishPointList.Count; j++)
                                            {
                                                fishPointList[j].MovePoint = ScreenPointToRealPoint(fishPointList[j].MovePoint.x + (initX - startInitX), fishPointList[j].MovePoint.y + (initY - startInitY), true);
                                            }
                                        }
                                       _yuzhenTempFishDataList.Add(fishTraceData);
                                       // Points are converted, offset and smoothed now, so
                                       // creating the fish later needs no more parsing.
                                       _yuzhenTempFishPointDataList.Add(SetFishMovePointList(fishPointList));
                                    }
                                }
                            }
                        }
                        else if(typeid.Equals("3")) //圆形鱼阵
                        {
                            float StartLoadTimes = 0;
                            for (int i = 0; i < traceItem.Children.Count; i++)
                            {
                                SecurityElement circleItem = traceItem.Children[i] as SecurityElement;
                                if (circleItem.Tag.Equals("TraceData"))
                                {
                                    StartLoadTimes = int.Parse(circleItem.Attribute("StartLoadTimes"));
                                    break;
                                }
                            }
                            // Only the Trace element and fresh counters are stored; circle fish
                            // are built later, one per call.
                            if (StartLoadTimes == 0)//圆形分组设置
                            {
                                _yuzhenXMLData3 = traceItem;
                                _yuzhenTempIndexI3 = 0;
                                _yuzhenTempIndexJ3 = -1;
                                _yuzhenTempCircleControlList = new List<RoundFishControl_40000118>();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each call creates at most one staged scattered fish and one circle fish, so calling it
        /// repeatedly spreads creation over time. Created fish are held not ready.
        /// </summary>
        public void CreateYuZhenFishAhead() //调整鱼队发射频率
        {
            if (isReconnectInYuZhen)
            {
                return;
            }
            if (_yuzhenTempFishDataList!=null)//散鱼
            {
                if (_yuzhenTempIndex < _yuzhenTempFishDataList.Count)
                {
                    // DianJuZhen2 may return null; the index still advances, so a failed fish is
                    // not retried.
                    Fish_40000118 tempFish = DianJuZhen2(_yuzhenTempFishDataList[_yuzhenTempIndex],_yuzhenTempFishPointDataList[_yuzhenTempIndex]);
                    if (tempFish != null)
                    {
                        tempFish.YuZhenUnReady();
                        _yuzhenTempFishList.Add(tempFish);
                    }
                    _yuzhenTempIndex++;
                    _yuzhenTempCreateTime = Time.time;
                }
            }
            if(_yuzhenXMLData3!=null){//围鱼
                if (_yuzhenTempIndexI3 < _yuzhenXMLData3.Children.Count)
                {
                    SecurityElement circleItem = _yuzhenXMLData3.Children[_yuzhenTempIndexI3] as SecurityElement;
                    RoundFishControl_40000118 roundControl = null;
                    // When no circle is active, or the current one is full, a new controller is
                    // created for the next child and the fish index starts at 0.
                    if (_yuzhenTempIndexJ3 == -1 || _yuzhenTempIndexJ3 >= circleItem.Children.Count)
                    { //大循环0=进入1-2
                        GameObject roundControlObj = new GameObject(_yuzhenTempIndexI3 + "_Circle");
                        roundControlObj.transform.parent = m_GameUIManager.Parent_Fish;
                        roundControlObj.transform.localScale = Vector3.one;
                        roundControlObj.transform.localEulerAngles = Vector3.zero;
                        roundControl = roundControlObj.AddComponent<RoundFishControl_40000118>();
                        _yuzhenTempCircleFishList = new List<Fish_40000118>();
                        roundControl.MyFishList = _yuzhenTempCircleFishList;
                        _yuzhenTempCircleControlList.Add(roundControl);
                        _yuzhenTempIndexI3++;
                        _yuzhenTempIndexJ3 = 0;
                    }
                   
                    if (_yuzhenTempIndexI3 < _yuzhenXMLData3.Children.Count)
                    {
                        circleItem = _yuzhenXMLData3.Children[_yuzhenTempIndexI3] as SecurityElement;

                        int radius = int.Parse(circleItem.Attribute("radius"));
                        int centerX = int.Parse(circleItem.Attribute("centerPTx"));
                        int centerY = int.Parse(circleItem.Attribute("centerPTy"));
                        int direction = (int.Parse(circleItem.Attribute("direction")) == 0) ? 1 : -1; //方向1=逆时针 0 = 顺时针
                        float roundSpeed = int.Parse(circleItem.Attribute("RoundSpeed"));
                        int roundTimes = int.Parse(circleItem.Attribute("RoundTimes"));
                        float leaveSpeed = int.Parse(circleItem.Attribute("LeaveSpeed")) * 0.01f;
                        bool isScale = (int.Parse(circleItem.Attribute("IsNotScale")) == 1) ? false : true; //如果IsNotScale节点有且值为1 则不进行缩放服务器已经处理好了坐标系统

                        Vector3 centerPoint = ScreenPointToRealPoint(centerX, centerY, isScale);
                        

                        // Only a newly created controller is positioned and initialised; later
                        // fish of the same circle reuse the one already set up.
                        if (roundControl!=null)
                        {
                             roundControl.transform.localPosition = centerPoint;
                             roundControl.InitDataOnly(roundTimes, roundSpeed, leaveSpeed, m_GameUIManager.Parent_FirstUI.TransformDirection(Vector3.forward) * direction, int.Parse(circleItem.Attribute("StartIndex")), int.Parse(circleItem.Attribute("LeaveIndex")));
                        }
                     
                        Vector3 beginDirect = (int.Parse(circleItem.Attribute("CreateIndex")) == 0) ? Vector3.left : new Vector3(-0.7f, -0.7f, 0);//这样方式取决于前端的数值2 4 6 8个
                        
                        float angle = 360.0f / circleItem.Children.Count;
                            SecurityElement fishItem = circleItem.Children[_yuzhenTempIndexJ3] as SecurityElement;
                            //根据数据生成一条鱼
                            CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                            fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
                            fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
                            fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
                            fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
                            fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
                            fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));
                            Vector3 newDirect = Quaternion.AngleAxis(angle * _yuzhenTempIndexJ3, Vector3.forward) * beginDirect;
                            Vector3 tmp = newDirect * radius;
                            Vector3 tmp2 = newDirect * (radius + 10);
                            if (isScale)
                            {
                                tmp *= ResolutionHeightHalf / 450f;
                                tmp2 *= ResolutionHeightHalf / 450f;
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
                          // The fish is parented under the controller at index I3 - 1, the one
                          // created for the current child element.
                          Fish_40000118 _ShuYuZhen = YuanXingYuZhenTrue(_yuzhenTempCircleControlList[_yuzhenTempIndexI3 - 1].gameObject, _yuzhenTempCircleFishList, direction, newDirect, fishTraceData, fishPointList, int.Parse(circleItem.Attribute("Towards")));
                            _yuzhenTempIndexJ3++;
                    }
                }
            }
           
        }

        /// <summary>
        /// Finishes staging: on a reconnect it only discards the staged circles. Otherwise it
        /// creates every remaining scattered and circle fish, marks the pre-created scattered fish
        /// ready and starts all circle controllers.
        /// </summary>
        public void CreateYuZhenFishRestAndStart() //重建未处理完的鱼队
        {
            if(isReconnectInYuZhen){
                _yuzhenXMLData3 = null;
                _yuzhenTempCircleFishList = null;
                if (_yuzhenTempCircleControlList!=null)
                {
                    int tempCount = _yuzhenTempCircleControlList.Count;
                    for (int i = 0; i < tempCount; i++)
                    {
                        // Destroying the controller objects also destroys the circle fish already
                        // parented under them.
                        GameObject.Destroy(_yuzhenTempCircleControlList[i].gameObject);
                    }
                }
                _yuzhenTempCircleControlList = null;
                return;
            }
            // 散开鱼队
            if (_yuzhenTempFishDataList != null)
            {
                int _YuanchengAllCount = _yuzhenTempFishDataList.Count;
                if (_yuzhenTempIndex < _YuanchengAllCount)
                {
                    // Remaining scattered fish are created directly and are not added to
                    // _yuzhenTempFishList, so YuZhenReady is not called for them.
                    for (int i = _yuzhenTempIndex; i < _YuanchengAllCount; i++)
                    {
                        Fish_40000118 tempFish = DianJuZhen2(_yuzhenTempFishDataList[i], _yuzhenTempFishPointDataList[i]);
                    }
                }
                int Tempcount = _yuzhenTempFishList.Count;
                for (int i = 0; i < Tempcount; i++)
                {
                    _yuzhenTempFishList[i].YuZhenReady();
                }
                _yuzhenTempFishDataList = null;
                _yuzhenTempFishPointDataList = null;
                _yuzhenTempFishList = null;
                _yuzhenTempIndex = 0;
                _yuzhenTempCreateTime = 0f;
            }

             if(_yuzhenXMLData3!=null){//围鱼
                 int allCount = _yuzhenXMLData3.Children.Count;
                if (_yuzhenTempIndexI3 < allCount)
                {
                    for (int j = _yuzhenTempIndexI3; j < allCount; j++)
                    {
                        SecurityElement circleItem = _yuzhenXMLData3.Children[j] as SecurityElement;
                        // A circle that was never started (index -1) or that is already full
                        // resets the fish index to 0 and skips to the next child. When nothing was
                        // started, this skips child 0.
                        if (_yuzhenTempIndexJ3 == -1 || _yuzhenTempIndexJ3 >= circleItem.Children.Count)
                        { _yuzhenTempIndexJ3 = 0; continue; }
                        RoundFishControl_40000118 roundControl = null;
                        // A controller is created only when the circle starts from its first fish;
                        // a partly filled circle keeps the controller made in
                        // CreateYuZhenFishAhead.
                        if (_yuzhenTempIndexJ3==0)
                        {//第一个创建自己的控制类
                            GameObject roundControlObj = new GameObject(j + "_Circle");
                            roundControlObj.transform.parent = m_GameUIManager.Parent_Fish;
                            roundControlObj.transform.localScale = Vector3.one;
                            roundControlObj.transform.localEulerAngles = Vector3.zero;
                            roundControl = roundControlObj.AddComponent<RoundFishControl_40000118>();
                            _yuzhenTempCircleFishList = new List<Fish_40000118>();
                            roundControl.MyFishList = _yuzhenTempCircleFishList;
                            _yuzhenTempCircleControlList.Add(roundControl);
                        }
                       
                        
                        #region 数据

                        int radius = int.Parse(circleItem.Attribute("radius"));
                        int centerX = int.Parse(circleItem.Attribute("centerPTx"));
                        int centerY = int.Parse(circleItem.Attribute("centerPTy"));
                        int direction = (int.Parse(circleItem.Attribute("direction")) == 0) ? 1 : -1; //方向1=逆时针 0 = 顺时针
                        float roundSpeed = int.Parse(circleItem.Attribute("RoundSpeed"));
                        int roundTimes = int.Parse(circleItem.Attribute("RoundTimes"));
                        float leaveSpeed = int.Parse(circleItem.Attribute("LeaveSpeed")) * 0.01f;
                        bool isScale = (int.Parse(circleItem.Attribute("IsNotScale")) == 1) ? false : true; //如果IsNotScale节点有且值为1 则不进行缩放服务器已经处理好了坐标系统

                        Vector3 centerPoint = ScreenPointToRealPoint(centerX, centerY, isScale);
                        if (roundControl!=null)
                        {//第一次
                          roundControl.transform.localPosition = centerPoint;
                          roundControl.InitDataOnly(roundTimes, roundSpeed, leaveSpeed, m_GameUIManager.Parent_FirstUI.TransformDirection(Vector3.forward) * direction, int.Parse(circleItem.Attribute("StartIndex")), int.Parse(circleItem.Attribute("LeaveIndex")));
                        }
                      
                        #endregion //数据


                      
                            Vector3 beginDirect = (int.Parse(circleItem.Attribute("CreateIndex")) == 0) ? Vector3.left : new Vector3(-0.7f, -0.7f, 0);//这样方式取决于前端的数值2 4 6 8个
                            //start create
                            int tmpCount = circleItem.Children.Count;
                            float angle = 360.0f / tmpCount;
                        
                        // Continues from the saved fish index and then resets it to 0, so
                        // following circles are built in full.
                        for (int z = _yuzhenTempIndexJ3; z < tmpCount; z++)
                            {
                                SecurityElement fishItem = circleItem.Children[z] as SecurityElement;
                                //根据数据生成一条鱼
                                CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                                fishTraceData.btFishKind = byte.Parse(fishItem.Attribute("kind"));
                                fishTraceData.dwFishID = uint.Parse(fishItem.Attribute("id"));
                                fishTraceData.FishKindGroup1 = byte.Parse(fishItem.Attribute("kindGroup1"));
                                fishTraceData.FishKindGroup2 = byte.Parse(fishItem.Attribute("kindGroup2"));
                                fishTraceData.FishKindGroup3 = byte.Parse(fishItem.Attribute("kindGroup3"));
                                fishTraceData.FishKindGroup4 = byte.Parse(fishItem.Attribute("kindGroup4"));
                                Vector3 newDirect = Quaternion.AngleAxis(angle * z, Vector3.forward) * beginDirect;
                                Vector3 tmp = newDirect * radius;
                                Vector3 tmp2 = newDirect * (radius + 10);
                                if (isScale)
                                {
                                    tmp *= ResolutionHeightHalf / 450f;
                                    tmp2 *= ResolutionHeightHalf / 450f;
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
                                Fish_40000118 _ShuYuZhen = YuanXingYuZhenTrue(_yuzhenTempCircleControlList[j - 1].gameObject, _yuzhenTempCircleFishList, direction, newDirect, fishTraceData, fishPointList, int.Parse(circleItem.Attribute("Towards")));
                            }
                            _yuzhenTempIndexJ3 = 0;
                     }
                   }
                  //启动流程
                int allAllCount=_yuzhenTempCircleControlList.Count;
                 // All controllers start together once every circle fish exists.
                 for (int i = 0; i < allAllCount; i++)
                    {
                        RoundFishControl_40000118 tempControler = _yuzhenTempCircleControlList[i];
                        tempControler.MakeStart();
                    }
               _yuzhenXMLData3 = null;
               _yuzhenTempCircleFishList = null;
               _yuzhenTempCircleControlList = null;
         }
            
         
        }

        /// <summary>
        /// 轨迹文件名只能是配置目录下的文件名，不能包含目录
        /// </summary>
        private static bool IsTraceFileName(string fileName)
        {
            // Accepts only a bare name: null, '/' or '\' anywhere makes it fail, so the path
            // cannot leave the config folder.
            return fileName != null && fileName.IndexOfAny(new char[] { '/', '\\' }) < 0;
        }

        /// <summary>
        /// Creates a formation fish at once with the same flags as DianJuZhen, returning it or
        /// null.
        /// </summary>
        private Fish_40000118 DianJuZhen2(CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList)
        {
           Fish_40000118 _ShuYuZhen=FishManager_40000118.Instance.CreateFish(fishTraceData, SetFishMovePointList(fishPointList),0,true,true,true,false);
        return _ShuYuZhen;
        }

        /// <summary>
        /// Waits, then creates the fish unless a reconnect began in the meantime. A fish with a
        /// positive delay also gets waitTime passed to YuZhenStartWait.
        /// </summary>
        private IEnumerator DianJuZhen(float StartLoadTimes, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList, float waitTime = 0)
        {
            yield return new WaitForSeconds(StartLoadTimes);
            if (!isReconnectInYuZhen)
            {
                Fish_40000118 fish = FishManager_40000118.Instance.CreateFish(fishTraceData, SetFishMovePointList(fishPointList),0,true,true,true,false);
                if (fish)
                {
                    if (StartLoadTimes > 0)
                    {
                        StartCoroutine(fish.YuZhenStartWait(waitTime));
                    }
                }
            }
        }

        /// <summary>
        /// 圆形鱼阵
        /// </summary>
        private IEnumerator YuanXingYuZhen(float StartLoadTimes, GameObject roundControlObj, List<Fish_40000118> circleFishList, int direction, Vector3 newDirect, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList, int towards)
        {
            // Delayed wrapper: after the wait it builds the circle fish unless a reconnect began.
            yield return new WaitForSeconds(StartLoadTimes);
            if (!isReconnectInYuZhen)
            {
                YuanXingYuZhenTrue(roundControlObj, circleFishList,  direction,  newDirect,  fishTraceData,  fishPointList,  towards);
            }
        }

           /// <summary>
        /// 圆形鱼阵
        /// </summary>
        private Fish_40000118 YuanXingYuZhenTrue(GameObject roundControlObj, List<Fish_40000118> circleFishList, int direction, Vector3 newDirect, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList, int towards)
        {
            // Parents the fish under the circle controller and turns it tangent to the circle.
            // Example: with newDirect (-1,0), direction 1 and towards 0, a 90° turn about z gives
            // (0,-1). A towards value of 1 turns by 180° instead.
            Fish_40000118 _ShuYuZhen = FishManager_40000118.Instance.CreateFish(fishTraceData, SetFishMovePointList(fishPointList), 0, false, true, true, false);
            if (_ShuYuZhen)
            {
                _ShuYuZhen.transform.parent = roundControlObj.transform;
                int TrueAngle = 90;//0-1默认逆时针
                if (towards == 1)
                {//顺时针反方向
                    TrueAngle = 180;
                }
                Vector3 rotateDirect = Quaternion.AngleAxis(direction * TrueAngle, Vector3.forward) * newDirect;

                float angle = _ShuYuZhen.GetFishRotateAngle(rotateDirect, m_GameUIManager.Parent_FirstUI);
                _ShuYuZhen.transform.localEulerAngles = new Vector3(angle, 90, 0);
                circleFishList.Add(_ShuYuZhen);
           
                // The fish is held not ready so the circle controller, not its own path, moves it.
                _ShuYuZhen.YuZhenUnReady();
                return _ShuYuZhen;
            }
            return null;
        }
        #endregion //断线前备战

        //进入房间开始加载场景信息
        private IEnumerator LoadGameScene(byte[] mainData)
        {
            // The numeric status is parsed as text; Enum.Parse accepts a digit string even when
            // that value is not a named state.
            CMD_S_GameScene msg = DataParse.BytesToStruct<CMD_S_GameScene>(mainData);
            CurrentGameState = (GameState_40000118)Enum.Parse(typeof(GameState_40000118), msg.btStatus.ToString());
            // The background download finishes before the scene data is marked received and the
            // loading screen is hidden.
            yield return StartCoroutine(m_GameUIManager.DownLoadBackgroundIMG(msg.btCureSeaSceneKind));
            HasReceiveSenceData = true;
            // In formation state the formation notice is shown; in competition state the notice
            // flag is set and all fish are removed.
            if(CurrentGameState==GameState_40000118.GameState_FishZhen){
                m_GameUIManager.IsYuZhenNote = true;
                m_GameUIManager.Obj_YuZhenNote.SetActive(true);
            }else if(CurrentGameState==GameState_40000118.GameState_FishCompetition){
                //比赛开始请求清除鱼
                m_GameUIManager.IsYuZhenNote = true;
                DestroyAllFish();
            }
            GameUIManager_40000118.Instance.IsCanShoop = true;

            GameBase_HideGameLoadingScene();// hide loading scene
            HJLPLoading_40000118.Instance.HideLoading();
            FishGameButtonManager.Instance.ShowOrHideButtonUI(true);
            AudioManager_40000118.Instance.PlayBGMusic(false);
            m_GameUIManager.InitInputManager();
            Debug.Log("@@@@@ 获取场景信息  btCureSeaSceneKind:" + msg.btCureSeaSceneKind + "  btStatus:" + msg.btStatus);
        }

        /// <summary>
        /// 销毁所有鱼
        /// </summary>
        public void DestroyAllFish()
        {
            // Both packet queues are emptied first so IEParseFishData cannot recreate fish that
            // were just destroyed. Entries already destroyed are skipped by Unity's null check.
            FishByteDataList.Clear();
            SpecailFishByteDataList.Clear();
            Dictionary<uint, Fish_40000118> dic = FishManager_40000118.Instance.FishList;
            foreach (Fish_40000118 item in dic.Values)
            {
                if (item)
                {
                    GameObject.Destroy(item.gameObject);
                }
            }
            FishManager_40000118.Instance.FishList.Clear();
        }

        /// <summary>
        /// Needs at least two children and returns an empty list otherwise. The first point is
        /// pushed back from the first child along the direction from the second child to the first.
        /// For example, (100,0) and (200,0) with distance 50 give a start of (50,0).
        /// </summary>
        private List<FishPoint> GetStartFishPointList(SecurityElement tracePointItem, int startPtPyDis, bool needScreenPointToRealPoint)
        {
            List<FishPoint> startFishPointList = new List<FishPoint>();
            if (tracePointItem.Children.Count < 2)
            {
                return startFishPointList;
            }
            SecurityElement cfg1 = tracePointItem.Children[0] as SecurityElement;
            SecurityElement cfg2 = tracePointItem.Children[1] as SecurityElement;
            Vector3 cfg1Vector = new Vector3(int.Parse(cfg1.Attribute("x")), int.Parse(cfg1.Attribute("y")), 0);
            Vector3 cfg2Vector = new Vector3(int.Parse(cfg2.Attribute("x")), int.Parse(cfg2.Attribute("y")), 0);

            Vector3 startPoint = (cfg1Vector - cfg2Vector).normalized * startPtPyDis + cfg1Vector;
            for (int i = 0; i < tracePointItem.Children.Count; i++)  //每条鱼构建静态点集
            {
                FishPoint fishPoint = new FishPoint();
                SecurityElement pointItem = tracePointItem.Children[i] as SecurityElement;
                if (i == 0)
                {
                    fishPoint.MovePoint = startPoint;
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
                // Every child must carry "v" and "stopTime"; the speed is v × 0.01 and the stop
                // time is used as given.
                fishPoint.MoveSpeed = int.Parse(pointItem.Attribute("v")) * 0.01f;
                fishPoint.StopTime = int.Parse(pointItem.Attribute("stopTime"));
                startFishPointList.Add(fishPoint);
            }
            return startFishPointList;
        }



        /// <summary>
        /// 把一般的鱼的移动坐标转化为本客户端的坐标
        /// </summary>
        /// <param name="xPoint"></param>
        /// <param name="yPoint"></param>
        /// <param name="isScale"></param>
        public Vector3 ScreenPointToRealPoint(float xPoint, float yPoint, bool isScale = true)
        {
            // Short form with z = 500 and seat mirroring on; isScale picks whether 1440x900
            // scaling is applied.
            return ScreenPointToRealPoint(xPoint, yPoint, 500f, true,isScale);
        }


        /// <summary>
        /// 根据原始轨迹上的点获取到实际当前分辨率下的坐标
        /// </summary>
        /// <param name="xPoint"></param>
        /// <param name="yPoint"></param>
        public void RealPointToScreenPoint(ref float xPoint, ref float yPoint)
        {
            // Inverse of the scaled mapping. At a width of 1136 and a seat below 2, x = 0 becomes
            // 568 and then 720.
            xPoint = xPoint + ResolutionWidth / 2.0f;
            yPoint = yPoint + ResolutionHeight / 2.0f;
            if (MyUserInfo.iDeskStation >= 2)
            {
                xPoint = ResolutionWidth - xPoint;
                yPoint = ResolutionHeight - yPoint;
            }
            xPoint = xPoint * (1440.0f / ResolutionWidth);
            yPoint = yPoint * (900.0f / ResolutionHeight);
        }

        /// <summary>
        /// Scales from 1440x900, mirrors both axes for seats 2 and above when isIgnore is set, then
        /// centres. Example at 1136x640: (720,450) becomes (568,320) and then (0,0); for a seat of
        /// 2 or more, (1440,900) becomes (0,0) after mirroring and then (-568,-320).
        /// </summary>
        public Vector3 ScreenPointToRealPoint(float xPoint, float yPoint, float zPoint, bool isIgnore,bool isScale=true)
        {
            if (isScale){
                xPoint = xPoint * (ResolutionWidth / 1440.0f);
                yPoint = yPoint * (ResolutionHeight / 900.0f);
            }
            if (isIgnore && MyUserInfo.iDeskStation >= 2)
            {
                xPoint = ResolutionWidth - xPoint;
                yPoint = ResolutionHeight - yPoint;
            }
            return new Vector3(xPoint - ResolutionWidth / 2.0f, yPoint - ResolutionHeight / 2.0f, zPoint);
        }
        /// <summary>
        /// Maps device pixels to centred design coordinates using the current Screen size, with no
        /// mirroring.
        /// </summary>
        public Vector3 ScreenPointToRealPoint2(float xPoint, float yPoint, float zPoint)
        {
            xPoint = ResolutionWidth / Screen.width * xPoint;
            yPoint = ResolutionHeight / Screen.height * yPoint;
            return new Vector3(xPoint - ResolutionWidth / 2.0f, yPoint - ResolutionHeight / 2.0f, zPoint);
        }

        /// <summary>
        /// 钱不够,游戏币不足
        /// </summary>
        public override void Action_NO_MONEY_NOTI_GAME()
        {
            // Shows the message box; the game quits only when its button is pressed.
            ShowBoxMsg("你身上的游戏币不足！", new NGUIButtonEvent.ButtonEvent(() =>
            {
                GameBase_QuitGame();
            }));
        }
        /// <summary>
        /// 钱不够，大厅踢出游戏
        /// </summary>
        public override void Action_NoMoneyTickRoom()
        {
            // Leaves immediately, without a prompt.
            GameBase_QuitGame();
        }

        /// <summary>
        /// Hides the leaving player's seat and clears its user slot. Only the upper index bound is
        /// checked.
        /// </summary>
        public override void Action_UserLeft(SUserBaseInfo userInfo)
        {
            int direction = GetFishPlayerDirection(userInfo.iDeskStation);
            if (direction >= m_GameUIManager.PlayerGroups.Length)
            {
                Debug.LogError("direction:" + direction + "    m_GameUIManager.PlayerGroups:" + m_GameUIManager.PlayerGroups);
                return;
            }
            m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(false);
            UserInfos[direction] = null;
        }

        public override void Action_LeftGame()
        {
            GameBase_QuitGame();
        }

        /// <summary>
        /// The instance check avoids a missing audio manager while the scene is being torn down.
        /// </summary>
        public override void Action_ResetBGVolume()
        {
            if (AudioManager_40000118.Instance)
            {
                AudioManager_40000118.Instance.ChangeBGMusicVolume(GameSet.BGMusicVolume);
            }
        }

        /// <summary>
        /// Normal chat messages are accepted and ignored.
        /// </summary>
        public void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
        {
        }

        /// <summary>
        /// For the local player it reinitialises everything after a reconnect: it clears fish,
        /// resets every seat and sets isReconnectInYuZhen so pending formation fish are not
        /// created. For other players it only updates the competition UI.
        /// </summary>
        public override void Action_UserSit(SUserBaseInfo userInfo)
        {
            int direction = GetFishPlayerDirection(userInfo.iDeskStation);
            Debug.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction + "  userInfo.iDeskStation:" + userInfo.iDeskStation);
            UserInfos[direction] = userInfo;
            bool bMyself = false;
            if (userInfo.uiUserID == MyUserInfo.uiUserID)
            {
                Debug.Log("玩家坐下！！！！ 2222222222");
                bMyself = true;

                SendGameData(150, 1);//发送完成信息 触发 “Action_GameInfoChange  150  1”
                m_GameUIManager.MyPlayerGroup = m_GameUIManager.PlayerGroups[direction];
                m_GameUIManager.InitInputManager();

                // The extra request is sent only in rooms whose rule is not auto-sit.
                if (!CommonManager.IsAutoSit(GameManager.Instance.CurrentRoomInfo.dwRoomRule))
                {
                    SendGameData(180, 1);
                }
                isReconnectInYuZhen=true;
                m_GameUIManager.CompetitionBreakLine();
                GetCompetitionRule();
                DestroyAllFish();
                foreach (UIPlayerGroup_40000118 group in m_GameUIManager.PlayerGroups)
                {
                    group.ReconnectInit();
                }
                GameUIManager_40000118.Instance.ReconnectInit();
                FishManager_40000118.Instance.ReconnectInit();
            }else{
                m_GameUIManager.CompetitionOtherBreakLine(userInfo.uiUserID);
            }
            // Both branches finish by resetting, showing and filling the seated player's slot.
            m_GameUIManager.PlayerGroups[direction].ReconnectInit();
            m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(true);
            m_GameUIManager.PlayerGroups[direction].ShowUserInfo(userInfo, bMyself);
        }
        /// <summary>
        /// 进入房间
        /// </summary>
        /// <param name="msgpaa"></param>
        public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
        {
            // A negative result or a zero user ID ends entry before any state is written.
            if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
            {
                Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
                return;
            }
            MyUserInfo = TSingleton<User>.Instance.UserInfo;

            MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
            MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
            MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
            MyUserInfo.iRoomID = msgpaa.m_usRoomID;
            int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);
            // A direction outside 0–6, such as -1 before login, falls back to the raw desk
            // station.
            if (direction < 0 || direction > 6)
            {
                direction = msgpaa.m_usDeskStation;
            }
            if (UserInfos[direction] == null)
            {
                UserInfos[direction] = new SUserBaseInfo();
            }
            UserInfos[direction].uiUserID = (int)(msgpaa.m_unUin);
            UserInfos[direction].iDeskNO = msgpaa.m_usDeskIndex;
            UserInfos[direction].iDeskStation = msgpaa.m_usDeskStation;
            UserInfos[direction].iRoomID = msgpaa.m_usRoomID;
            UserInfos[direction].iMoney = TSingleton<User>.Instance.UserInfo.iMoney;
            UserInfos[direction].szNickName = TSingleton<User>.Instance.UserInfo.szNickName;
            bool bMysel = UserInfos[direction].uiUserID == MyUserInfo.uiUserID;


            // Every non-null desk user is copied into the slot for its mapped direction,
            // overwriting the fields of any existing entry.
            if (DeskUsers != null)
            {
                for (int i = 0; i < DeskUsers.Length; i++)
                {
                    if (DeskUsers[i] != null)
                    {
                        int direction2 = GetFishPlayerDirection(DeskUsers[i].iDeskStation);
                        if (UserInfos[direction2] == null)
                        {
                            UserInfos[direction2] = new SUserBaseInfo();
                        }
                        UserInfos[direction2].uiUserID = DeskUsers[i].uiUserID;
                        UserInfos[direction2].iDeskNO = DeskUsers[i].iDeskNO;
                        UserInfos[direction2].iDeskStation = DeskUsers[i].iDeskStation;
                        UserInfos[direction2].iRoomID = DeskUsers[i].iRoomID;
                        UserInfos[direction2].iMoney = DeskUsers[i].iMoney;
                        UserInfos[direction2].szNickName = DeskUsers[i].szNickName;
                    }
                }
            }
            // The rest of the setup waits in the coroutine for the assets; the loading panel is
            // given 60 s meanwhile.
            StartCoroutine(DelayRequestGameConfig(msgpaa, direction, bMysel));
            GameLoading loading = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.GameLoading, true) as GameLoading;
            loading.SetShowingTime(60f);
        }

        /// <summary>
        /// Waits in 0.5 s steps for the assets, then opens HandleData. Only after that does it set
        /// up the local seat and show everyone already seated.
        /// </summary>
        private IEnumerator DelayRequestGameConfig(CRspEnterGameMsgPara msgpaa, int direction, bool bMysel)
        {
            while (!isAssetLoadComplete)
            {
                yield return new WaitForSeconds(0.5f);
            }
            _isCanHandleData = true;
            if (msgpaa.m_unUin == MyUserInfo.uiUserID)
            {
                m_GameUIManager.MyPlayerGroup = m_GameUIManager.PlayerGroups[direction];
                SendGameData(150, 1);

                DestroyAllFish();
                // Entry counts as a reconnect, so delayed formation fish from before are
                // suppressed until a new trace file loads.
                isReconnectInYuZhen = true;//断线重连的情况下
                m_GameUIManager.CompetitionBreakLine();
                GetCompetitionRule();
                foreach (UIPlayerGroup_40000118 group in m_GameUIManager.PlayerGroups)
                {
                    group.ReconnectInit();
                }
                GameUIManager_40000118.Instance.ReconnectInit();
                FishManager_40000118.Instance.ReconnectInit();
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

        //其它玩家进来了
        public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
        {
            // A negative flag or a direction outside 0–6 rejects the player without touching any
            // slot.
            if (msgpaa.m_unFlag < 0)
            {
                Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
                return;
            }
            int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);
            if (direction < 0 || direction > 6)
            {
                direction = msgpaa.m_usDeskStation;
                Debug.LogError("其它用户离开，坐位错误......" + direction);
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
            // The server money is converted to client units and the nickname bytes are turned into
            // text before display.
            UserInfos[direction].iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
            UserInfos[direction].szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);

            StartCoroutine(DelayShowOtherPlayer(direction));
        }

        /// <summary>
        /// Waits for the assets like DelayRequestGameConfig, then resets and shows the seat.
        /// </summary>
        private IEnumerator DelayShowOtherPlayer(int direction)
        {
            while (!isAssetLoadComplete)
            {
                yield return new WaitForSeconds(0.5f);
            }
            bool bMysel = UserInfos[direction].uiUserID == MyUserInfo.uiUserID;
            m_GameUIManager.PlayerGroups[direction].ReconnectInit();
            m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(true);
            m_GameUIManager.PlayerGroups[direction].ShowUserInfo(UserInfos[direction], bMysel);
        }

        //桌子上的其它玩家离开了
        public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
        {
            // Same checks as PlayerEnterRoom; the slot is then cleared and hidden at once.
            if (msgpaa.m_unFlag < 0)
            {
                Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
                return;
            }
            int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);
            if (direction < 0 || direction > 6)
            {
                direction = msgpaa.m_usDeskStation;
               Debug.LogError("其他用户离开，坐位错误......" + direction);
                return;
            }
            UserInfos[direction] = null;
            m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(false);
        }

        /// <summary>
        /// 断线
        /// </summary>
        /// <param name="deskStation"></param>
        public override void Action_UserCut(int deskStation)
        {
            // A disconnect is only logged; seat data stays as it is.
            Debug.Log("玩家断线了！！");
        }

        /// <summary>
        /// 切换场景的时候清楚数据鱼
        /// </summary>
        private void ChangeSceneClearData()
        {
            // Empties the queues and destroys only fish whose IsCanSeen is false, so visible fish
            // finish their paths. Every seat's lock is then cleared.
            FishByteDataList.Clear();
            SpecailFishByteDataList.Clear();
            Dictionary<uint, Fish_40000118> dic = FishManager_40000118.Instance.FishList;
            List<Fish_40000118> tempFishArray = new List<Fish_40000118>();
            foreach (Fish_40000118 item in dic.Values)
            {
                if (!item.IsCanSeen)
                {
                    tempFishArray.Add(item);
                }
            }
            int num = tempFishArray.Count;
            for (int i = 0; i < num; ++i)
            {
                if (tempFishArray[i])
                {
                    FishManager_40000118.Instance.DestroyFish(tempFishArray[i], 0);
                }
            }
            for (byte m = 0; m < m_GameUIManager.PlayerGroups.Length; m++)
            {
                //切换场景清除子弹目标
                if (m_GameUIManager.PlayerGroups[m].gameObject.activeInHierarchy)
                {
                    if (m_GameUIManager.PlayerGroups[m].FollowTargetFish != null)
                    {
                        m_GameUIManager.PlayerGroups[m].SetLockFish(null);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a block of fish under one parent that moves along pointList. Columns 1 and 2 keep
        /// all five rows and the other columns keep only row 2, giving 14 fish.
        /// </summary>
        private void CreateSpecialTracePlaneModel(CMD_S_FishSpecialTrace3 fishSpecialTraceData, List<FishPoint> pointList)
        {

            GameObject planeModel = new GameObject("PlaneModel");
            planeModel.transform.parent = GameUIManager_40000118.Instance.Parent_FirstUI;
            planeModel.transform.localPosition = Vector3.zero;
            planeModel.transform.localScale = Vector3.one;
            planeModel.transform.localEulerAngles = Vector3.zero;
            int tempCount = 0;
            for (int xIndex = 0; xIndex < 6; xIndex++)
            {
                for (int yIndex = 0; yIndex < 5; yIndex++)
                {
                    if ((xIndex == 0 || xIndex == 3 || xIndex == 4 || xIndex == 5) && (yIndex != 2))
                    {
                        continue;
                    }
                    CMD_S_FishTrace fishTrace = new CMD_S_FishTrace();
                    // IDs count up from dwStartFishID. The one equal to dwXfyFishID becomes
                    // FishKind_EX_XINGFU and keeps the original kind in FishKindGroup1.
                    fishTrace.dwFishID = fishSpecialTraceData.dwStartFishID + (uint)tempCount;
                    if (fishTrace.dwFishID == fishSpecialTraceData.dwXfyFishID)
                    {
                        fishTrace.btFishKind = (byte)FishKindType.FishKind_EX_XINGFU;
                        fishTrace.FishKindGroup1 = fishSpecialTraceData.btFishKind;
                    }
                    else
                    {
                        fishTrace.btFishKind = fishSpecialTraceData.btFishKind;
                    }
                    fishTrace.nInitCount = fishSpecialTraceData.nInitCount;

                    // Columns are spaced -40 apart on x and rows -60 apart on y around row 2; each
                    // fish's second point is 10 units further along x.
                    Vector3 startPoint = new Vector3(xIndex * -40, (yIndex - 2) * -60, 0);
                    Vector3 endPoint = new Vector3(xIndex * -40 + 10, (yIndex - 2) * -60, 0);
                    List<FishPoint> pointList2 = new List<FishPoint>();
                    FishPoint fpStart = new FishPoint();
                    fpStart.MovePoint = startPoint;
                    FishPoint fpEnd = new FishPoint();
                    fpEnd.MovePoint = endPoint;
                    pointList2.Add(fpStart);
                    pointList2.Add(fpEnd);

                    Fish_40000118 fish = FishManager_40000118.Instance.CreateFish(fishTrace, pointList2,0,false,true,false,false);
                    fish.transform.parent = planeModel.transform;
                    tempCount++;
                }
            }

            // The block is moved to the first path point only after all fish are parented, so
            // their local offsets stay relative to it.
            planeModel.transform.localPosition = pointList[0].MovePoint;
            FishPlaneModelMove_40000118 planeModelMove = planeModel.AddComponent<FishPlaneModelMove_40000118>();
            planeModelMove.SetMovePoint(pointList);
        }

        /// <summary>
        /// 判断本地坐标系中，坐标是否处于屏幕范围之内
        /// </summary>
        /// <param name="localPos"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public bool IsInScreen(Vector3 localPos, float offset = 0)
        {
            // Inclusive bounds grown by offset on every side, read through Instance. At 1136 wide
            // with an offset of 50, x must lie within ±618.
            if (localPos.x <= Instance.ResolutionWidthHalf + offset && localPos.x >= -(Instance.ResolutionWidthHalf + offset) && localPos.y <= Instance.ResolutionHeightHalf + offset && localPos.y >= -(Instance.ResolutionHeightHalf + offset))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据服务器给的位置的值 获取玩家的方向客户端修改过处理方向的过程不改变服装UIPlayerGroups[deskIndex]的结构
        /// </summary>
        /// <param name="deskIndex"></param>
        /// <returns></returns>
        public int GetFishPlayerDirection(int deskIndex)
        {
            // Returns -1 before login. Players in seats 2 and above see the table rotated, so
            // station 3 maps to slot 1 and station 0 to slot 2; other players keep the station as
            // the slot.
            if (MyUserInfo.uiUserID <= 0) //玩家还没登录
            {
                return -1;
            }
            if (MyUserInfo.iDeskStation >= 2)  //自己是上边的玩家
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

        /// <summary>
        /// 是否是上边的朝向
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public bool IsUpDirection(int direction)
        {
            // Slots 2 and above are drawn on the top side.
            return direction >= 2;
        }

        /// <summary>
        /// Only the four player slots 0–3 count as valid.
        /// </summary>
        public bool IsValidDirection(int direction)
        {
            return (direction >= 0 && direction <= 3);
        }

        /// <summary>
        /// True when the local player sits in seat 2 or above, the same test ScreenPointToRealPoint
        /// uses to mirror coordinates.
        /// </summary>
        public bool IsInversePos
        {
            get
            {
                return MyUserInfo.iDeskStation >= 2;
            }
        }

        /// <summary>
        /// 播放带有循环的特殊鱼群
        /// </summary>
        private void CreateSpecialTraceLineCircle(CMD_S_FishSpecialTrace4 fishSpecialTraceData, List<FishPoint> pointList)
        {
            // Spaces the fish behind the start point by sFishDistance each, along the direction
            // from the second point to the first. Each fish gets a 1000 stop time on point
            // sInitCount - 1 and a final point at the origin.
            Vector3 startPoint = pointList[0].MovePoint;
            Vector3 endPoint = pointList[1].MovePoint;
            List<Fish_40000118> fishs = new List<Fish_40000118>();
            int tempFishCount = fishSpecialTraceData.sFishCount;
            int tempCount = 0;
            for (int index = 0; index < tempFishCount; index++)
            {
                CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                fishTraceData.dwFishID = fishSpecialTraceData.dwStartFishID + (uint)tempCount;
                if (fishTraceData.dwFishID == fishSpecialTraceData.dwXfyFishID)
                {
                    fishTraceData.btFishKind = (byte)FishKindType.FishKind_EX_XINGFU;
                    fishTraceData.FishKindGroup1 = fishSpecialTraceData.btFishKind;
                }
                else
                {
                    fishTraceData.btFishKind = fishSpecialTraceData.btFishKind;
                }
                int tempInitCount = fishSpecialTraceData.sInitCount;
                Vector3 tempStartPoint = (startPoint - endPoint).normalized;
                Vector3 currentPoint = tempStartPoint * fishSpecialTraceData.sFishDistance * index + startPoint;
                // The copied list holds the same FishPoint objects as pointList, so the start
                // position and stop time are written into the shared objects on every pass.
                List<FishPoint> tempPoints = new List<FishPoint>(pointList);
                tempPoints[0].MovePoint = currentPoint;
                tempPoints[tempInitCount - 1].StopTime = 1000f;
                FishPoint targetPoint = new FishPoint();
                targetPoint.MovePoint = Vector3.zero;
                tempPoints.Add(targetPoint);
                fishTraceData.nInitCount = (short)(tempInitCount + 1);
                Fish_40000118 fish = FishManager_40000118.Instance.CreateFish(fishTraceData, tempPoints,0,true,true,false,false);
                fishs.Add(fish);
                tempCount++;
            }
            GameObject roundObject = new GameObject("LineCircleLine");
            roundObject.transform.parent = m_GameUIManager.Parent_FirstUI;
            roundObject.transform.localScale = Vector3.one;
            roundObject.transform.localEulerAngles = Vector3.zero;
            roundObject.transform.localPosition = ScreenPointToRealPoint(fishSpecialTraceData.ptRoundCenter.nInitX, fishSpecialTraceData.ptRoundCenter.nInitY, true);
            FishLineCircleModelControl_40000118 lineCircle = roundObject.AddComponent<FishLineCircleModelControl_40000118>();
            // A turn value of 0 maps to 1 and any other value to -1; the centre speed and angle
            // come from the message.
            lineCircle.InitData(fishs, fishSpecialTraceData.btTurnDirect == 0 ? 1 : -1, fishSpecialTraceData.ptRoundCenter.nSpead, fishSpecialTraceData.sRoundAgent);
        }

        #endregion // Private Method

        #region 2.1.1 比赛功能
        /// <summary>
        /// 获取比赛规则
        /// </summary>
        private void GetCompetitionRule()
        {
            // Sent from StartParseFishData, Action_UserSit and DelayRequestGameConfig; the reply
            // arrives as SUB_S_COMPETITION_RULES.
            Debug.Log("请求捕鱼大赛规则");
            SendGameData(180, (int)NotifyTypeCode.SUB_C_COMPETITION_RULES);
        }
        /// <summary>
        /// 切屏
        /// </summary>
        /// <param name="_is_focus"></param>
        private void OnApplicationFocus(bool _is_focus){
            // When focus returns during a competition scene, the current game state is requested
            // again.
            if (_is_focus&&m_GameUIManager.ChangeSceneOverState==GameState_40000118.GameState_FishCompetition)
            {
                SendGameData(180, (int)NotifyTypeCode.SUB_C_GAME_STATE_RQ);
            }
        }
        #endregion // 2.1.1 比赛功能

        /// <summary>
        /// Resets the combo, so the next hit by the local player starts again at 1.
        /// </summary>
        private void DoubleHitBreak()
        {
            double_hit_count = 0;
            last_kill_fish_time = 0;
        }
        private void CheckDoubleHit(CMD_S_HitFish hitFishMsg)
        {
            // Only hits by the local player's chair count toward the combo.
            if (hitFishMsg.wChairID != m_GameUIManager.MyPlayerGroup.UserInfo.iDeskStation)
            {
                return;
            }
            if (last_kill_fish_time == 0)
            {
                double_hit_count = 1;
                last_kill_fish_time = Time.realtimeSinceStartup;
            }
            else if (Time.realtimeSinceStartup - last_kill_fish_time < 1)
            {
                // Hits less than 1 s apart raise the count and show it. Example: hits at 0, 0.5
                // and 0.9 s give 1, 2 and 3, and the UI shows 2 and 3. The count resets after
                // reaching 10, or on a gap of 1 s or more.
                double_hit_count++;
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
        /// Always reads the UI singleton, so there is no cached reference to go stale.
        /// </summary>
        private GameUIManager_40000118 m_GameUIManager { get { return GameUIManager_40000118.Instance; } }
        private float last_kill_fish_time = 0;
        private int double_hit_count = 0;

        private static GameManager_40000118 myInstance;
        /// <summary>
        /// Falls back to a scene search when Start has not run yet or after OnDestroy cleared the
        /// reference.
        /// </summary>
        public static GameManager_40000118 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(GameManager_40000118)) as GameManager_40000118;
                }
                return myInstance;
            }
        }
    }
}
