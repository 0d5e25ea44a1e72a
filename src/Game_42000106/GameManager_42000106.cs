/*
 * Receives game messages from the server for a fish-shooting table, decodes their byte payloads
 * into structs and passes the results to GameUIManager_42000106, which drives the seats' cannons,
 * the fish, the settlement panel and the competition panels. Normal and special fish traces are
 * not spawned when they arrive: they are queued in FishByteDataList and SpecailFishByteDataList,
 * and the IEParseFishData coroutine started in Awake takes from those queues every 0.1 s,
 * smoothing each path through a spline in SetFishMovePointList. Formation scenes are read instead
 * from an XML file named by a scene-change or competition message. LoadFishXml turns that file
 * into delayed fish-creation coroutines, and LoadFishXml2 only counts the fish in it by kind. Seat
 * messages map desk stations to PlayerGroups indexes through GetFishPlayerDirection and fill
 * UserInfos, and the seats are shown only after isAssetLoadComplete turns true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Mono.Xml;
using System.Security;
using Game_Fish;
using System.Text;

namespace  Game_42000106
{
    /// <summary>
    /// Unity component that owns the game-side message handling for this table. Instance returns
    /// the copy stored in Awake, so other scripts reach it without a direct reference.
    /// </summary>
    public class GameManager_42000106 : GameBase
    {
        /******** 公用属性 ********/

        /// <summary>
        /// 当前游戏状态
        /// </summary>
        [NonSerialized]
        public GameState_42000106 CurrentGameState = GameState_42000106.GameState_Init;

        /// <summary>
        /// 服务器配置文件
        /// </summary>
        [NonSerialized]
        public CMD_S_CONFIG_INFO ConfigData;

        [NonSerialized]
        public ushort BulletIDControl = 1;

        [NonSerialized]
        public byte MyGunLevel = 0;


        /// <summary>
        /// 鱼轨迹解析
        /// </summary>
        private int TraceLength;
        /// <summary>
        /// Byte sizes of CMD_S_FishTrace, FishTracePoint and CMD_S_FishSpecialTrace1, together with
        /// TraceLength above. All three are cached in Awake, and the trace parsers split packets by
        /// them, so every size is zero until Awake has run.
        /// </summary>
        private int PointLength;
        private int SpecialTraceLength;
        /// <summary>
        /// 解析后的鱼数据列表，用于生成鱼
        /// </summary>
        public List<FishDataS> FishByteDataList = new List<FishDataS>();
        /// <summary>
        /// This list and FishByteDataList above form the two first-in, first-out spawn queues. This
        /// one holds raw SUB_S_SPECIAL_FISH_CON1 payloads that have not been parsed yet.
        /// IEParseFishData removes one entry per tick and hands it to ParseSpecialFishTrace. Scene
        /// changes and DestroyAllFish empty both queues.
        /// </summary>
        public List<byte[]> SpecailFishByteDataList = new List<byte[]>();

        /// <summary>
        /// 加载完成之后开始
        /// </summary>
        [HideInInspector]
        public bool IsLoadingFinish = false;

        [HideInInspector]
        public bool IsGameBegin = false;
        private bool IsQuitGame = false;
        /// <summary>
        /// Set to true once a SUB_S_CONFIG_INFO payload has been decoded into ConfigData. The fire
        /// and robot-fire handlers index ConfigData's cannon lists by level index, so ConfigData is
        /// expected to be filled before those messages arrive.
        /// </summary>
        [HideInInspector]
        public bool HasReceiveConfigData = false;
        /// <summary>
        /// Set by LoadGameScene only after the background image download has finished and the game
        /// state has been read from the scene message.
        /// </summary>
        [HideInInspector]
        public bool HasReceiveSenceData = false;

        /// <summary>
        /// These PaoDian structures, and PaoDianLeftTime below, are only read, for a log line in
        /// HandlePaoDian. This class never assigns them.
        /// </summary>
        public MSG_PaoDian_Config PaoDian_Config = new MSG_PaoDian_Config();
        public MSG_PaoDian_UserData PaoDian_UserData = new MSG_PaoDian_UserData();

        [HideInInspector]
        public float PaoDianLeftTime = 0;

        // fish_trace_2 所读取的xml文件名称
        private string FishTraceXmlFile = "Temp.xml";
        /// <summary>
        /// Version that the root 'version' attribute of the trace XML must equal. It is set,
        /// together with FishTraceXmlFile above, by SUB_S_CHANGE_SCENE and
        /// SUB_S_CHANGE_COMPETITION. If the file's value differs, LoadFishXml and LoadFishXml2 log
        /// the mismatch and read no traces.
        /// </summary>
        private int FileVersion = 1;

        //进入游戏时余额不足标识（true,余额充足；false,余额不足）
        [HideInInspector]
        public bool IsEnoughMoneyOnStart = true;

        /// <summary>
        /// 窗口分辨率宽度
        /// </summary>
        public float ResolutionWidth = 1136;
        /// <summary>
        /// 窗口分辨率高度
        /// </summary>
        public float ResolutionHeigth = 640;

        /// <summary>
        /// DelayRequestGameConfig and DelayShowOtherPlayer check this flag every 0.5 s and show
        /// seats only once it is true. This class only reads it.
        /// </summary>
        [HideInInspector]
        public bool isAssetLoadComplete = false;

        /// <summary>
        /// UI总管理类
        /// </summary>
        private GameUIManager_42000106 m_GameUIManager
        {
            get
            {
                // Looks up the UI singleton on every access instead of caching it, so it always
                // returns the current GameUIManager_42000106.Instance.
                return GameUIManager_42000106.Instance;
            }
        }

        /// <summary>
        /// Half of the design resolution. Local coordinates have their origin at the centre of the
        /// screen, so a width of 1136 spans -568 to 568. The circle formation in LoadFishXml also
        /// scales radii by ResolutionHeightHalf.
        /// </summary>
        public float ResolutionWidthHalf
        {
            get
            {
                return ResolutionWidth / 2;
            }

        }
        public float ResolutionHeightHalf
        {
            get
            {
                return ResolutionHeigth / 2;
            }
        }

        #region 比赛场鱼
        /// <summary>
        /// FishKindGroup2 value that ParseFishTrace checks. A queued fish with the same dwFishID is
        /// kept, instead of being replaced, when its FishKindGroup2 equals this value.
        /// </summary>
        public const int COMPETITION_FISH_NUM = 98;
        public const int COMPEIION_LITTLE_BOSS_FISH = 99;
        public const int COMPEIION_BIG_BOSS_FISH = 100;


        /// <summary>
        /// Count of fish per kind listed in the current competition XML. LoadFishXml2 clears it and
        /// rebuilds it through AddFishToDic. FishZhenDic exposes the same dictionary object, not a
        /// copy.
        /// </summary>
        private Dictionary<int, int> fish_zhen_dic = new Dictionary<int, int>();
        public Dictionary<int, int> FishZhenDic
        {
            get { return fish_zhen_dic; }
        }
        #endregion

        /// <summary>
        /// One queued fish: the decoded trace header and its points, already converted to local
        /// coordinates but not yet spline-smoothed. ReadAFishOn does the smoothing when the fish is
        /// spawned.
        /// </summary>
        public struct FishDataS
        {
            public CMD_S_FishTrace tempMsg;
            public List<FishPoint> FishPoint;
        }
        /// <summary>
        /// Only MSG_PAODIAN_USERINFO has an effect, and that effect is a log line.
        /// MSG_PAODIAN_CONFIG and all other assistant ids do nothing.
        /// </summary>
        public void HandlePaoDian(NetMessageHead headStruct, byte[] mainData)
        {
            switch (headStruct.dwAssistantID)
            {
                case GameMessageDefine.MSG_PAODIAN_CONFIG:
                    break;
                case GameMessageDefine.MSG_PAODIAN_USERINFO:
                    #region
                    UnityEngine.Debug.Log("@@@@@@@@  PaoDianLeftTime:" +PaoDianLeftTime+ " dwHandleCode:" + headStruct.dwHandleCode+"  iCurAwardMoney:"+PaoDian_UserData.iCurAwardMoney);
                    #endregion
                    break;
            }
        }
        /// <summary>
        /// 游戏自己处理数据
        /// </summary>
        /// <param name="headStruct"></param>
        /// <param name="mainData"></param>
        public override void HandleData(NetMessageHead headStruct, byte[] mainData)
        {
            // Dispatches on the assistant id alone; the main id in headStruct is not checked here.
            // Ids that have no case are ignored.
            switch (headStruct.dwAssistantID)
            {
                case GameMessageDefine.MDM_GM_GAME_FRAME_SCENE_INFO:
                    #region
                    // Handled in a coroutine because LoadGameScene has to wait for the background
                    // image download before it sets the state and hides the loading screen.
                    StartCoroutine(LoadGameScene(mainData));
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_CONFIG_INFO:
                    #region
                    UnityEngine.Debug.LogError("房间配置信息 ");
                    // The payload is decoded as one CMD_S_CONFIG_INFO. Every cannon level value is
                    // then converted in place from server to client gold units, so every later
                    // reader sees client values: the fire handlers, the robot-fire handler and the
                    // gun labels.
                    ConfigData = DataParse.BytesToStruct<CMD_S_CONFIG_INFO>(mainData);
                    HasReceiveConfigData = true;
                    {
                        int length = ConfigData.nCannonLevelValList.Length;
                        for (int i=0;i<length;i++)
                        {
                            ConfigData.nCannonLevelValList[i] = CommonManager.GoldRateSToC(ConfigData.nCannonLevelValList[i]);
                        }
                    }

                    // Checked on every config message, not only the first: money below
                    // iClientLessMoneyTip clears IsEnoughMoneyOnStart, and any other amount sets
                    // it again.
                    if (MyUserInfo.iMoney < ConfigData.iClientLessMoneyTip)
                    {
                        IsEnoughMoneyOnStart = false;
                    }
                    else
                    {
                        IsEnoughMoneyOnStart = true;
                    }
                    // Each seat already active in the hierarchy starts at cannon level index 0.
                    // Its label shows nCannonLevelValList[0], and nCannonShowNumList[0] picks
                    // Obj_Gun_Two when it equals 2 and Obj_Gun_Three for any other value. Inactive
                    // seats are skipped.
                    for (int i=0;i<m_GameUIManager.PlayerGroups.Length;i++)
                    {
                        if(m_GameUIManager.PlayerGroups[i].gameObject.activeInHierarchy)
                        {
                            //当用户数==playgroups 数组的长度的时候
                            m_GameUIManager.PlayerGroups[i].UILbl_GunLevel.text = ConfigData.nCannonLevelValList[0].ToString();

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

                    UnityEngine.Debug.Log("@@@@@ 获取游戏配置信息 time:" + UnityEngine.Time.realtimeSinceStartup + "  dateTime:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                        " nCannonLevelValSize:" + ConfigData.nCannonLevelValSize + " nBulletCountInSereen:" + ConfigData.nBulletCountInSereen +
                        " iClientLessMoneyTip:" + ConfigData.iClientLessMoneyTip+" iClientExitTimes:"+ConfigData.iClientExitTimes);
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_CHANGE_SCENE://修改场景
                    #region 修改场景
                    UnityEngine.Debug.Log("@@@ 切换场景");
                    // The order matters here. The state moves to GameState_Jiesuan and both spawn
                    // queues are emptied before the switch starts, so fish queued for the previous
                    // scene are not spawned after it.
                    CMD_S_ChangeScene pMsgChange = DataParse.BytesToStruct<CMD_S_ChangeScene>(mainData);
                    CurrentGameState = GameState_42000106.GameState_Jiesuan;
                    // The trace file name arrives as a fixed-size byte buffer. It is decoded with
                    // Encoding.Default, then trailing NUL characters and whitespace are trimmed,
                    // so a buffer holding "a.xml" followed by NULs gives "a.xml".
                    string fileName = System.Text.Encoding.Default.GetString(pMsgChange.szTraceFile).Trim('\0').Trim();
                    FileVersion = pMsgChange.szFileVersion;

                    FishByteDataList.Clear();
                    SpecailFishByteDataList.Clear();
                    // Fish whose IsCanSeen is false only have their component disabled; they are
                    // not destroyed. Fish with IsCanSeen true are left as they are.
                    for (int i=0;i<m_GameUIManager.FishList.Count;i++)
                   {
                        if(!m_GameUIManager.FishList[i].IsCanSeen)
                        {                            
                            m_GameUIManager.FishList[i].enabled = false;
                        }
                   }

                    // Each active seat that is following a fish has its lock cleared, so no seat
                    // keeps a target across the scene switch.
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
                     // ChangeSence runs as a coroutine, so the lines after this one run before the
                     // switch has finished.
                     StartCoroutine(m_GameUIManager.ChangeSence(pMsgChange.CureSeaSceneKind));
                    UnityEngine.Debug.Log("  fileName:" + fileName + "  fileVersion:" + FileVersion + "  indexLength" + fileName.IndexOf('.') + " CureSeaSceneKind:" + pMsgChange.CureSeaSceneKind);
                    // The new file name is stored only after the switch has been started. Both XML
                    // loaders read it later through GetFishTraceXmlPath.
                    FishTraceXmlFile = fileName;
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_MONEY_NOTIFY://玩家余额
                    #region 玩家余额
                    CMD_S_MONEY_NOTIFY msgMoney = DataParse.BytesToStruct<CMD_S_MONEY_NOTIFY>(mainData);
                    // Only seat directions 0 to 5 are used. Any other result from
                    // GetFishPlayerDirection, including a negative one, is only logged.
                    int direction = GetFishPlayerDirection(msgMoney.wChairID);
                    if (direction >= 0 && direction <= 5)
                    {
                        if (m_GameUIManager.PlayerGroups[direction].gameObject.activeInHierarchy)
                        {
                            // The seat's money is replaced by the converted server value and its
                            // display is refreshed. A seat that is not active is only logged.
                            m_GameUIManager.PlayerGroups[direction].UserInfo.iMoney = CommonManager.GoldRateSToC(msgMoney.iMoney);
                            m_GameUIManager.PlayerGroups[direction].UpDateUserInfo();
                        }
                        else
                        {
                            UnityEngine.Debug.LogError("玩家信息没有显示出来");
                        }

                        // After any in-range notice, the global iMoney is copied from
                        // MyPlayerGroup's money, whichever seat the notice was for.
                        CommonBase._MyUserInfo.iMoney = GameUIManager_42000106.Instance.MyPlayerGroup.UserInfo.iMoney;
                    }
                    else
                    {
                        UnityEngine.Debug.Log("错误！！！   direction:" + direction);
                    }
                    #endregion
                    break;


                case GameMessageDefine.SUB_S_FISH_TRACE://获取鱼轨迹
                    #region
                    // ResetGameState moves any state other than GameState_Init to
                    // GameState_FishQun and hides the formation note before the trace is queued.
                    ResetGameState();
                    // Kind 50 is passed as the excluded kind. A trace whose btFishKind or
                    // FishKindGroup1 equals 50 is still read past but is not queued.
                    ParseFishTrace(mainData, 50);
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_SPECIAL_FISH_CON1://同时冲击轨迹
                    #region
                    ResetGameState();
                    // The special trace is queued as raw bytes; parsing is left to IEParseFishData
                    // when it takes the entry off the queue.
                    SpecailFishByteDataList.Add(mainData);
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_SPECIAL_FISH_CON2://同时冲击的鱼 同时产生
                    #region
                    CMD_S_FishSpecialTrace2 specialMsg = DataParse.BytesToStruct<CMD_S_FishSpecialTrace2>(mainData);
                    // The circle formation skips the 0.1 s queues: a UI coroutine creates it as
                    // soon as the message arrives.
                    StartCoroutine(m_GameUIManager.CreateCircleFish(specialMsg, 65));
                    #endregion
                    break;

                case GameMessageDefine.SUB_S_USER_FIRE://玩家开炮
                    #region
                    CMD_S_UserShoot pFire = DataParse.BytesToStruct<CMD_S_UserShoot>(mainData);
                    int fireIndex = GetFishPlayerDirection(pFire.wChairID);

                    // The cannon level index selects both the barrel model (2 picks the two-barrel
                    // gun, as in the config handler) and the converted bet value. The angle
                    // arrives in tenths, so 452 becomes 45.2. The last two arguments, false and 0,
                    // mark the shot as a player's shot, not a robot's.
                    m_GameUIManager.PlayerGroups[fireIndex].ShotGun(ConfigData.nCannonShowNumList[(int)pFire.byCannonLevelIndex] == 2, pFire.dwBulletID, ConfigData.nCannonLevelValList[(int)pFire.byCannonLevelIndex], (pFire.fAngle / 10f),false,0);
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_HIT_FISH://玩家打鱼
                    #region
                    // The payload is one CMD_S_HitFish, followed by HitSubFishItem records when
                    // nFloatFishCount is above 0. For example, with a 40-byte header and a
                    // 100-byte payload, the last 60 bytes are decoded as sub-items.
                    int signleLenth = DataParse.GetStructLength<CMD_S_HitFish>();
                    byte[] structByte = new byte[signleLenth];

                    Array.Copy(mainData, structByte, signleLenth);
                    CMD_S_HitFish hitFishMsg = DataParse.BytesToStruct<CMD_S_HitFish>(structByte);
                    hitFishMsg.iFishScore = CommonManager.GoldRateSToC(hitFishMsg.iFishScore);
                    List<HitSubFishItem> hitFishInfo = new List<HitSubFishItem>();
                    if (hitFishMsg.nFloatFishCount > 0)
                    {
                        byte[] fishInfoBytes = new byte[mainData.Length - signleLenth];

                        Array.Copy(mainData, signleLenth, fishInfoBytes, 0, mainData.Length - signleLenth);
  
                        hitFishInfo = DataParse.ByteListToStructList<HitSubFishItem>(fishInfoBytes);
                        int length = hitFishInfo.Count;
                        // Each sub-item is read, its score is converted to client units and the
                        // item is stored back at the same index.
                        for (int i=0;i<length;i++)
                        {
                            HitSubFishItem data = hitFishInfo[i];
                            data.iFishScore = CommonManager.GoldRateSToC(data.iFishScore);
                            hitFishInfo[i] = data;
                        }
                    }


                    // The UI handles the hit before CheckDoubleHit runs, and CheckDoubleHit counts
                    // only hits on the local player's chair.
                    m_GameUIManager.HandleHitFish(hitFishMsg, hitFishInfo);
                    CheckDoubleHit(hitFishMsg);
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_OTHERS_POWER://左上角气体显示
                    {
                        #region
                        // btFlag is passed to SetPower for seats 0 to 5; any other direction is
                        // dropped without a log line.
                        CMD_S_CannonEnergyAndZhongli msgPower = DataParse.BytesToStruct<CMD_S_CannonEnergyAndZhongli>(mainData);
                        int popDirection = GetFishPlayerDirection(msgPower.wChairID);
                        if (popDirection >= 0 && popDirection <= 5)
                        {
                            m_GameUIManager.PlayerGroups[popDirection].SetPower(msgPower.btFlag);
                        }
                        #endregion
                        break;
                    }
                case GameMessageDefine.SUB_S_SCORE_NUM://获取玩家捕获得鱼信息
                    #region
                    UnityEngine.Debug.Log("@@@@ 获取捕获鱼个数等分数信息 Time:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    int fishInfoLength = DataParse.GetStructLength<CMD_S_CptrFishInfo>();
                    // The payload must be longer than one CMD_S_CptrFishInfo header. A payload of
                    // exactly that length, or shorter, is logged and the whole HandleData call
                    // returns.
                    if (mainData.Length <= fishInfoLength)
                    {
                        UnityEngine.Debug.LogError(" mainData.Length <= fishInfoLength");
                        return;
                    }
                    byte[] fishInfoByte = new byte[fishInfoLength];
                    byte[] fishItemInfo = new byte[mainData.Length - fishInfoLength];
                    Array.Copy(mainData, fishInfoByte, fishInfoLength);
                    // The header and the trailing item list are copied into separate arrays,
                    // because each decoder takes a whole buffer.
                    Array.Copy(mainData, fishInfoLength, fishItemInfo, 0, fishItemInfo.Length);

               
                    CMD_S_CptrFishInfo fishInfo = DataParse.BytesToStruct<CMD_S_CptrFishInfo>(fishInfoByte);
                    fishInfo.iWinMoney = CommonManager.GoldRateSToC(fishInfo.iWinMoney);
                    List<CMD_S_CptrFishItem> fishInfoList = DataParse.ByteListToStructList<CMD_S_CptrFishItem>(fishItemInfo);
                    // Counts are stored at index kind minus 1 in a 31-slot array, so kind 1 goes
                    // to slot 0 and kind 31 to slot 30. If a kind appears twice, the later count
                    // overwrites the earlier one.
                    uint[] killFishNum = new uint[31];
                    for (int i = 0; i < fishInfoList.Count; i++)
                    {
                        CMD_S_CptrFishItem itemInfo = fishInfoList[i];
                        killFishNum[itemInfo.btFishKind - 1] = itemInfo.wFishCount;
                    }
                    // The settlement panel gets the converted win amount and the local seat's
                    // current money.
                    m_GameUIManager.UI_Settlement.ShowInfo(fishInfo.iWinMoney, m_GameUIManager.MyPlayerGroup.UserInfo.iMoney, killFishNum);
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_LOCK_FISH:
                    #region
                    CMD_S_LockFish lockFishMsg = DataParse.BytesToStruct<CMD_S_LockFish>(mainData);
                    int lockIndex = GetFishPlayerDirection(lockFishMsg.wChairID);
                    if (lockIndex >= 0 && lockIndex <= 5)
                    {
                        // When btLock is 1, FishList is searched for the matching dwFishID and the
                        // first match is locked. If no fish matches, the seat keeps its current
                        // lock. Any other btLock value clears the lock.
                        if (lockFishMsg.btLock == (byte)1)
                        {
                            for (int i = 0; i < m_GameUIManager.FishList.Count; i++)
                            {
                                if (lockFishMsg.dwFishID == m_GameUIManager.FishList[i].FishData.dwFishID)
                                {
                                    m_GameUIManager.PlayerGroups[lockIndex].SetLockFish(m_GameUIManager.FishList[i]);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            m_GameUIManager.PlayerGroups[lockIndex].SetLockFish(null);
                        }
                    }
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_RCANNON://接受炮台炮弹的消息
                    #region
                    CMD_S_RobotShoot robotMsg = DataParse.BytesToStruct<CMD_S_RobotShoot>(mainData);
                    int robotIndex = GetFishPlayerDirection(robotMsg.btRobotChairID);
                    // The robot's own chair (btRobotChairID) fires the shot, and HelJiQiRen_ID
                    // stores btProcUserChairID. The seat index is compared with
                    // PlayerGroups.Length before it is used.
                    if(robotIndex < m_GameUIManager.PlayerGroups.Length)
                    {
                        m_GameUIManager.PlayerGroups[robotIndex].HelJiQiRen_ID = robotMsg.btProcUserChairID;
                        // Decoded the same way as SUB_S_USER_FIRE, but true and the robot's chair
                        // id are passed as the last two arguments.
                        m_GameUIManager.PlayerGroups[robotIndex].ShotGun(ConfigData.nCannonShowNumList[(int)robotMsg.btCannonLevelIndex] == 2, robotMsg.dwBulletID, ConfigData.nCannonLevelValList[(int)robotMsg.btCannonLevelIndex], (robotMsg.fAngle / 10f),true, robotMsg.btRobotChairID);
                    }
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_CHANGE_COMPETITION: //切换到比赛场
                    #region
                    UnityEngine.Debug.Log("@@@ 切换到比赛场景:"+mainData.Length);
                    CMD_S_ChangeCompetition pCompetition = DataParse.BytesToStruct<CMD_S_ChangeCompetition>(mainData);
                    // ChangeSceneOverState is set before the switch starts. OnApplicationFocus
                    // checks this value to decide whether to ask the server for the game state.
                    m_GameUIManager.ChangeSceneOverState = GameState_42000106.GameState_FishCompetition;
                    m_GameUIManager.SetCompetitionStartCountDown(pCompetition.delay_time);
                    string competitionName = System.Text.Encoding.Default.GetString(pCompetition.szTraceFile).Trim('\0').Trim();
                    FileVersion = pCompetition.szFileVersion;
                    FishTraceXmlFile = competitionName;

                    // Unlike a plain scene change, the file name and version are stored first and
                    // LoadFishXml2 counts the competition fish kinds right away, before
                    // ChangeSence is started.
                    LoadFishXml2();

                    // The state change, queue clearing, fish disabling and lock clearing from
                    // SUB_S_CHANGE_SCENE run here inside the callback passed to ChangeSence, not
                    // before the switch.
                    StartCoroutine(m_GameUIManager.ChangeSence(pCompetition.CureSeaSceneKind, () =>
                    {
                        CurrentGameState = GameState_42000106.GameState_Jiesuan;
                        FishByteDataList.Clear();
                        SpecailFishByteDataList.Clear();
                        for (int i = 0; i < m_GameUIManager.FishList.Count; i++)
                        {
                            if (!m_GameUIManager.FishList[i].IsCanSeen)
                            {
                                m_GameUIManager.FishList[i].enabled = false;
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
                     } ));
                    UnityEngine.Debug.Log("  fileName:" + competitionName + "  fileVersion:" + FileVersion + "  indexLength" + competitionName.IndexOf('.') + " CureSeaSceneKind:" + pCompetition.CureSeaSceneKind);
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_COMPETITION_AWARD://比赛获得奖励
                    #region
                    // The payload is read as exactly six consecutive One_AwardCompetition records,
                    // where record i starts at awardLength*i. With 24-byte records, for example,
                    // the third record starts at byte 48. Both money fields of each record are
                    // converted to client units.
                    int awardLength = DataParse.GetStructLength<One_AwardCompetition>();
                    List<One_AwardCompetition> aCompetitionList = new List<One_AwardCompetition>();
                    string msgStr = string.Empty;
                    for(int i=0;i<6;i++)
                    {
                        byte[] awardByte = new byte[awardLength];
                        Array.Copy(mainData, awardLength*i, awardByte,0, awardLength);
                        One_AwardCompetition pAward = DataParse.BytesToStruct<One_AwardCompetition>(awardByte);
                        pAward.returnBeas = CommonManager.GoldRateSToC(pAward.returnBeas);
                        pAward.award = CommonManager.GoldRateSToC(pAward.award);
                        aCompetitionList.Add(pAward);

                        msgStr += string.Format("id:{0} rank:{1}  ", pAward.userID, pAward.rank);

                    }
                    UnityEngine.Debug.Log("比赛结束奖励结算:" + msgStr);

                    //比赛结束   函列场   比赛结束，游戏状态应该为:GameState_FishQun
                    CurrentGameState = GameState_42000106.GameState_FishQun;
                    // The state is set to GameState_FishQun before the UI shows the competition
                    // results.
                    m_GameUIManager.CompetitionOver(aCompetitionList);
                    #endregion

                    break;
                case GameMessageDefine.SUB_S_COMPEYITION_SCORES://玩家比赛分数推送
                    #region
                    CMD_S_CompetitionScores competitionScoreMsg = DataParse.BytesToStruct<CMD_S_CompetitionScores>(mainData);
                    // The score is converted to client units before the UI refreshes the display.
                    competitionScoreMsg.iScores = CommonManager.GoldRateSToC(competitionScoreMsg.iScores);
                    m_GameUIManager.RefreshCompetitionScore(competitionScoreMsg);
                    #endregion
                    break;
                case GameMessageDefine.SUB_S_COMPEYITION_RULE://比赛规则
                    CMD_S_CompetitionRule msgG2CCompetitionRule = DataParse.BytesToStruct<CMD_S_CompetitionRule>(mainData);
                    m_GameUIManager.CompetitionRule(msgG2CCompetitionRule);
                    UnityEngine.Debug.Log("收到比赛规则");
                    break;
                case GameMessageDefine.SUB_S_GAME_STATE://玩家比赛中按下home键后，处理消息
                    CMD_S_GameState msgG2CGameState = DataParse.BytesToStruct<CMD_S_GameState>(mainData);
                    m_GameUIManager.ReceiveGameState(msgG2CGameState);
                    UnityEngine.Debug.Log("收到玩家在比赛中按下home键处理");
                    break;
                case GameMessageDefine.SUB_S_LUCK_FISH_BOOM:  //爆鱼
                    {
                        Transform mTransGameUI = m_GameUIManager.Parent_GameUI;
                        // The boom position is the local seat's Trans_Center and the start
                        // position is the world origin. Both go through InverseTransformVector of
                        // Parent_GameUI, which applies the parent's rotation and scale but not its
                        // position.
                        Vector3 boomPos = mTransGameUI.InverseTransformVector(this.m_GameUIManager.MyPlayerGroup.Trans_Center.position);
                        Vector3 beginPos = mTransGameUI.InverseTransformVector(Vector3.zero);
                        FishGameButtonManager.Instance.LuckBoomResponseHandler(mainData, mTransGameUI, boomPos, beginPos);
                        break;
                    }
            }
        }

        /// <summary>
        /// Started from the scene-info message. It decodes CMD_S_GameScene and waits for the
        /// background download. It then sets the state by parsing btStatus's number through
        /// Enum.Parse, so status 3 maps to the enum value 3.
        /// </summary>
        IEnumerator LoadGameScene(byte[] mainData)
        {
            UpdateProgress(7);
            CMD_S_GameScene msg = DataParse.BytesToStruct<CMD_S_GameScene>(mainData);


            yield return StartCoroutine(m_GameUIManager.DownLoadBackgroundIMG(msg.btCureSeaSceneKind));
            CurrentGameState = (GameState_42000106)Enum.Parse(typeof(GameState_42000106), msg.btStatus.ToString());
            HasReceiveSenceData = true;
            // In the formation or competition state, all queued and live fish are destroyed and
            // IsYuZhenNote is raised. Only the formation state also shows Obj_YuZhenNote. The next
            // normal or special trace clears both through ResetGameState.
            if (CurrentGameState == GameState_42000106.GameState_FishZhen)
            {
                m_GameUIManager.IsYuZhenNote = true;
                m_GameUIManager.Obj_YuZhenNote.SetActive(true);
                DestroyAllFish();
            }
            else if (CurrentGameState == GameState_42000106.GameState_FishCompetition)
            {
                m_GameUIManager.IsYuZhenNote = true;
                DestroyAllFish();
            }
            UpdateProgress(10);

            // The loading screens are hidden and input is initialised only after the state is
            // known.
            GameBase_HideGameLoadingScene();
            m_GameUIManager.HideLoading();
            m_GameUIManager.InitInputManager();

            UnityEngine.Debug.Log("@@@@@ 获取场景信息  btCureSeaSceneKind:" + msg.btCureSeaSceneKind + "  btStatus:" + msg.btStatus);
        }

        void UpdateProgress(int _progress)
        {
        }

        public override void CloseAutoShot()
        {
            FishGameButtonManager.Instance.AutoChangeHandler(false);
        }

        /// <summary>
        /// 处理经验等级
        /// </summary>
        /// <param name="updateExpLevelInfo"></param>
        public override void Action_UpateExpLevel(MSG_GR_UpdateLevel updateExpLevelInfo)
        {
            // Finds the first active seat that has a UserInfo whose uiUserID matches the update
            // and starts that seat's level-up coroutine. If no seat matches, nothing happens.
            for (int i = 0; i < m_GameUIManager.PlayerGroups.Length; i++)
            {
                if (m_GameUIManager.PlayerGroups[i].gameObject.activeInHierarchy)
                {
                    if (m_GameUIManager.PlayerGroups[i].UserInfo != null)
                    {
                        if (m_GameUIManager.PlayerGroups[i].UserInfo.uiUserID == updateExpLevelInfo.iUserID)
                        {
                            StartCoroutine(m_GameUIManager.PlayerGroups[i].UpdateExpLevel(updateExpLevelInfo));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 重新设置背景音量
        /// </summary>
        public override void Action_ResetBGVolume()
        {
            // Does nothing when no UI manager exists, so the volume change is lost in that case.
            if (GameUIManager_42000106.Instance != null)
                GameUIManager_42000106.Instance.Audio_GameBG.volume = GameSet.BGMusicVolume;
        }
        /// <summary>
        /// Called before each normal or special trace is handled. GameState_Init is left unchanged,
        /// and any other state becomes GameState_FishQun. The formation and competition notes are
        /// hidden only when IsYuZhenNote is set.
        /// </summary>
        void ResetGameState()
        {
            if (CurrentGameState != GameState_42000106.GameState_Init)
            {
                CurrentGameState = GameState_42000106.GameState_FishQun;
            }
            if (m_GameUIManager.IsYuZhenNote)
            {
                m_GameUIManager.IsYuZhenNote = false;
                m_GameUIManager.Obj_YuZhenNote.SetActive(false);
                m_GameUIManager.SetCompetitionNote(false);
            }
        }
        /// <summary>
        /// 解析鱼的轨迹运动，控制鱼的生成
        /// </summary>
        /// <returns></returns>
        IEnumerator IEParseFishData()
        {
            // Started once in Awake and never stops on its own. Every 0.1 s, unless the UI's
            // FishStopTime is above 0, it spawns at most one normal fish and one special fish, so
            // a burst of 20 normal traces takes about 2 s to appear. An exception is logged and
            // only the entry that failed is lost.
            while (true)
            {
                try
                {
                    if (m_GameUIManager.FishStopTime <= 0)
                    {
                        if (FishByteDataList.Count > 0)
                        {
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
                    UnityEngine.Debug.LogError("生成一条鱼出错了！！！" + e.Message);
                }

                yield return new WaitForSeconds(0.1f);
            }
        }

        void ReadAFishOn(FishDataS FishDa)
        {
            // The queued points are smoothed at spawn time and the depth is chosen by fish kind.
            // The two true flags match what DianJuZhen passes; YuanXingYuZhen passes false for the
            // first one.
            m_GameUIManager.CreateFish(FishDa.tempMsg, SetFishMovePointList(FishDa.FishPoint), m_GameUIManager.GetFishDepthByFishKind(FishDa.tempMsg.btFishKind), true, true);
        }

        /// <summary>
        /// Splits the raw payload at SpecialTraceLength: the head becomes CMD_S_FishSpecialTrace1
        /// and the tail becomes a list of FishTracePoint. A payload shorter than SpecialTraceLength
        /// gives a negative array size, which throws inside IEParseFishData's try block.
        /// </summary>
        void ParseSpecialFishTrace(byte[] mainData)
        {
            byte[] structByte = new byte[SpecialTraceLength];
            byte[] pointsByte = new byte[mainData.Length - SpecialTraceLength];
            for (int i = 0; i < mainData.Length; i++)
            {
                if (i >= 0 && i < structByte.Length)
                {
                    structByte[i] = mainData[i];
                }
                else
                {
                    pointsByte[i - structByte.Length] = mainData[i];
                }
            }

            CMD_S_FishSpecialTrace1 msg = DataParse.BytesToStruct<CMD_S_FishSpecialTrace1>(structByte);
            List<FishTracePoint> pointList = DataParse.ByteListToStructList<FishTracePoint>(pointsByte);
            List<FishPoint> fishPointList = new List<FishPoint>();

            for (int i = 0; i < pointList.Count; i++)
            {
                FishPoint data = new FishPoint();
                data.MovePoint = ScreenPointToRealPoint(pointList[i].nInitX, pointList[i].nInitY);
                // Speeds arrive in hundredths, so an nSpead of 250 gives a MoveSpeed of 2.5.
                // ParseFishTrace and the XML readers use the same scale.
                data.MoveSpeed = (float)(pointList[i].nSpead * 0.01);

                fishPointList.Add(data);
            }
            fishPointList = SetFishMovePointList(fishPointList);

            m_GameUIManager.CreateSpecialFish(msg, fishPointList, m_GameUIManager.GetFishDepthByFishKind(msg.btFishKind));
        }

        /// <summary>
        /// Parses one or more traces packed back to back. Each trace is a CMD_S_FishTrace header
        /// followed by nInitCount FishTracePoint records, and the method calls itself on whatever
        /// bytes follow. For example, with a 20-byte header, 8-byte points and nInitCount 3, the
        /// first trace uses 44 bytes and the rest of the buffer is parsed again.
        /// </summary>
        void ParseFishTrace(byte[] mainData, int exceptFishKind)
        {
            // A buffer must hold at least a header and two points. Anything shorter, including a
            // short leftover after a recursive call, stops the parsing with a logged error.
            if (mainData.Length < TraceLength + 2 * PointLength)
            {
                UnityEngine.Debug.LogError(" ParseFishTrace  解析鱼的轨迹时收到的数据不对");
                return;
            }
            byte[] traceByte = new byte[TraceLength];
            for (int i = 0; i < traceByte.Length; i++)
            {
                traceByte[i] = mainData[i];
            }
            CMD_S_FishTrace tFishTrace = DataParse.BytesToStruct<CMD_S_FishTrace>(traceByte);

            int pointLength = tFishTrace.nInitCount * PointLength;
            int totalLength = TraceLength + pointLength;
            // If the point count would run past the end of the buffer, this trace and everything
            // after it are dropped.
            if (totalLength > mainData.Length)
            {
                UnityEngine.Debug.LogError(" ParseFishTrace  解析鱼的轨迹时收到的数据不对 totalLength > mainData.Length");
                return;
            }
            byte[] pointsByte = new byte[pointLength];
            byte[] leftByte = new byte[mainData.Length - totalLength];
            for (int i = TraceLength; i < mainData.Length; i++)
            {
                if (i < totalLength)
                {
                    pointsByte[i - TraceLength] = mainData[i];
                }
                else if (i >= totalLength && i < mainData.Length)
                {
                    leftByte[i - totalLength] = mainData[i];
                }
            }

            // A trace whose kind or FishKindGroup1 equals exceptFishKind is not queued, but its
            // bytes are still consumed, so the traces after it in the same packet are still
            // parsed.
            if (tFishTrace.btFishKind != exceptFishKind
                    && tFishTrace.FishKindGroup1 != exceptFishKind)
            {
                List<FishTracePoint> pointList = DataParse.ByteListToStructList<FishTracePoint>(pointsByte);
                List<FishPoint> fishPointList = new List<FishPoint>();

                for (int i = 0; i < pointList.Count; i++)
                {
                    FishPoint data = new FishPoint();
                    data.MovePoint = ScreenPointToRealPoint(pointList[i].nInitX, pointList[i].nInitY);
                    data.MoveSpeed = (float)(pointList[i].nSpead * 0.01);

                    fishPointList.Add(data);
                }

                FishDataS mFishDa = new FishDataS();
                mFishDa.tempMsg = tFishTrace;
                mFishDa.FishPoint = fishPointList;

                // A queued fish with the same dwFishID that has not been spawned yet is removed in
                // favour of the new trace. If its FishKindGroup2 equals COMPETITION_FISH_NUM, it
                // stays and both entries remain queued.
                for (int i=0;i<FishByteDataList.Count; i++)
                {
                    if(FishByteDataList[i].tempMsg.dwFishID == tFishTrace.dwFishID)
                    {
                        if(FishByteDataList[i].tempMsg.FishKindGroup2 == COMPETITION_FISH_NUM)
                        {
                            continue;
                        }
                        else
                        {
                            FishByteDataList.Remove(FishByteDataList[i]);
                        }
                    }
                }
                // New traces go to the end of the queue, and IEParseFishData takes from the front,
                // so fish appear in the order they arrived.
                FishByteDataList.Add(mFishDa);
            }
            if (leftByte.Length > 0)
            {
                ParseFishTrace(leftByte, exceptFishKind);
            }
        }

        /// <summary>
        /// 设定停止点
        /// </summary>
        /// <param name="fishPointList"></param>
        public List<FishPoint> SetFishMovePointList(List<FishPoint> fishPointList)
        {
            // Lists with two or fewer points are returned unchanged. Longer lists are cut to
            // integer coordinates and fed to Spline, and the curve it samples into 500-slot
            // buffers replaces the original points. Every sample keeps the first point's z value.
            int pointLength = fishPointList.Count;

            if (pointLength > 2)
            {
                List<FishPoint> tempFishPointList = new List<FishPoint>();
                try
                {
                    POINT[] pointArray = new POINT[pointLength];
                    for (int i = 0; i < pointLength; i++)
                    {
                        pointArray[i].x = (int)fishPointList[i].MovePoint.x;
                        pointArray[i].y = (int)fishPointList[i].MovePoint.y;
                    }

                    Spline spline = new Spline(pointArray, pointLength);
                    spline.Generate();

                    float[] xArray = new float[500];
                    float[] yArray = new float[500];
                    int xyLength = 0;
                    spline.GetCurve(xArray, yArray, ref xyLength);

                    float tempStopTime = fishPointList[0].StopTime;
                    float tempSpeed = fishPointList[0].MoveSpeed;
                    int tempIndex = 1;
                    for (int i = 0; i < xyLength; i++)
                    {
                        FishPoint data = new FishPoint();
                        Vector3 point = new Vector3(xArray[i], yArray[i], fishPointList[0].MovePoint.z);

                        if (tempFishPointList.Count > 0)
                        {
                            // A sample at the same position as the previous kept sample is
                            // dropped; the normalized difference between equal points is
                            // Vector3.zero.
                            if ((point - tempFishPointList[tempFishPointList.Count - 1].MovePoint).normalized.Equals(Vector3.zero))
                            {
                                continue;
                            }

                        }

                        data.MovePoint = point;

                        // The original points after the first are matched in order, each to the
                        // first sample within 2 units of it. From that sample on, speed and stop
                        // time come from that original point. For example, with A at speed 1 and B
                        // at speed 3, samples keep speed 1 until one lies within 2 units of B,
                        // then switch to 3.
                        if (tempIndex <= pointLength - 1)
                        {
                            if ((data.MovePoint - fishPointList[tempIndex].MovePoint).magnitude < 2)
                            {
                                tempStopTime = fishPointList[tempIndex].StopTime;
                                tempSpeed = fishPointList[tempIndex].MoveSpeed;
                                tempIndex++;
                            }
                        }
                        data.MoveSpeed = tempSpeed;
                        data.StopTime = tempStopTime;
                        // A stop time is applied only to the sample where it was picked up. Later
                        // samples get 0 until the next original point is matched.
                        if (tempStopTime > 0)
                        {
                            tempStopTime = 0;
                        }
                        tempFishPointList.Add(data);
                    }
                }
                catch { }
                // Exceptions during smoothing are swallowed. If no samples were kept, the input
                // list is returned; otherwise whatever samples were built before the exception are
                // returned.
                if (tempFishPointList.Count > 0)
                {
                    return tempFishPointList;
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

        private string GetFishTraceXmlPath()
        {
            // The config folder is built from the asset bundle path and the current room's
            // uNameID. Both the folder and the file path are then expanded to full paths and
            // compared. A name that resolves outside the folder, or to the folder itself, gives
            // null: "../x.xml" is rejected and "a.xml" is accepted.
            string configDir = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID + "/Common/Config/";
            string xmlPath = configDir + FishTraceXmlFile;
            string fullDir = System.IO.Path.GetFullPath(configDir);
            string fullPath = System.IO.Path.GetFullPath(xmlPath);
            if (!fullPath.StartsWith(fullDir, StringComparison.Ordinal) || fullPath.Length == fullDir.Length)
            {
                UnityEngine.Debug.LogError("   xml file not in config folder:" + FishTraceXmlFile);
                return null;
            }
            return xmlPath;
        }

        /// <summary>
        /// Reads the trace XML with Mono's SecurityParser. The root must be tagged "config" and its
        /// version must equal FileVersion; otherwise nothing is created. Each Trace child is
        /// handled by its typeid. Most fish are scheduled through DianJuZhen or YuanXingYuZhen
        /// coroutines that wait StartLoadTimes seconds, so the method returns quickly, except for
        /// type 5, which waits between rings.
        /// </summary>
        public IEnumerator LoadFishXml()
        {
            SecurityParser sp = new SecurityParser();
            string xmlPath = GetFishTraceXmlPath();
            if (xmlPath == null)
            {
                yield break;
            }
            UnityEngine.Debug.Log("   xmlPath:" + xmlPath);
            sp.LoadXml(CommonManager.GetFileData(xmlPath));
            SecurityElement se = sp.ToXml();

            if (se.Tag.Equals("config"))
            {
                // A missing or non-numeric version attribute throws here and ends the coroutine.
                // The same happens with any attribute parsed further down.
                int version = int.Parse(se.Attribute("version").Trim());
                if (version != FileVersion)
                {
                    UnityEngine.Debug.LogError("  version!=fileVersion  version:" + version + "  fileVersion:" + FileVersion);
                    yield break;
                }

                foreach (SecurityElement traceItem in se.Children)
                {
                    if (traceItem.Tag.Equals("Trace"))
                    {
                        string typeid = traceItem.Attribute("typeid");
                        int StartLoadTimes = 0;

                        // Type 1: the TracePoint child supplies the shared path in raw XML
                        // coordinates and the start delay. Each fish in PMFishCfg gets a copy
                        // shifted by its InitX/InitY offset from the first fish, then converted to
                        // local space. With the first fish at (100,200), a fish at (130,180) has
                        // its path moved by (+30,-20). TracePoint must come before PMFishCfg,
                        // because the copies are taken from startFishPointList as it is at that
                        // moment.
                        if (typeid.Equals("1"))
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
                                    int startInitX = 0;
                                    int startInitY = 0;

                                    for (int i = 0; i < tracePointItem.Children.Count; i++)
                                    {
                                        SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;
                                        CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                                        fishTraceData.btFishKind = Byte.Parse(fishItem.Attribute("kind"));
                                        fishTraceData.dwFishID = UInt32.Parse(fishItem.Attribute("id"));
                                        fishTraceData.FishKindGroup1 = Byte.Parse(fishItem.Attribute("kindGroup1"));
                                        fishTraceData.FishKindGroup2 = Byte.Parse(fishItem.Attribute("kindGroup2"));
                                        fishTraceData.FishKindGroup3 = Byte.Parse(fishItem.Attribute("kindGroup3"));
                                        fishTraceData.FishKindGroup4 = Byte.Parse(fishItem.Attribute("kindGroup4"));

                                        List<FishPoint> fishPointList = new List<FishPoint>();

                                        for (int j = 0; j < startFishPointList.Count; j++)
                                        {
                                            // FishPoint is a reference type (the list elements are
                                            // changed in place below), so each fish gets new
                                            // objects. Reusing the objects in startFishPointList
                                            // would shift the shared path for every later fish.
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
                                        StartCoroutine(DianJuZhen(StartLoadTimes, fishTraceData, SetFishMovePointList(fishPointList)));
                                    }
                                }
                            }

                        }
                        else if (typeid.Equals("2"))
                        {
                            // Type 2: direction points from the second path point back to the
                            // first. With IsBuildOneByOne 0, each fish's first point is pushed
                            // back along it by the running total of Distance, and all fish start
                            // together. With 1, they share the start point and each fish waits an
                            // extra totalDistance/100 seconds, so Distances of 50 and 50 add 0.5 s
                            // and 1 s.
                            List<FishPoint> startFishPointList = new List<FishPoint>();
                            Vector3 direction = Vector3.zero;
                            int IsBuildOneByOne = 0;
                            foreach (SecurityElement tracePointItem in traceItem.Children)
                            {
                                if (tracePointItem.Tag.Equals("TracePoint"))
                                {
                                    startFishPointList = GetStartFishPointList(tracePointItem, int.Parse(tracePointItem.Attribute("StartPtPyDis")), false);
                                    IsBuildOneByOne = int.Parse(tracePointItem.Attribute("IsBuildOneByOne"));
                                    // The path needs at least two points here.
                                    // GetStartFishPointList returns an empty list for fewer than
                                    // two, and indexing that list throws.
                                    Vector3 temps = startFishPointList[0].MovePoint - startFishPointList[1].MovePoint;
                                    direction = temps.normalized;
                                    StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
                                }
                                else if (tracePointItem.Tag.Equals("LMFishCfg"))
                                {
                                    float totalDistance = 0;
                                    Vector3 startPoint = startFishPointList[0].MovePoint;
                                    for (int i = 0; i < tracePointItem.Children.Count; i++)
                                    {
                                        SecurityElement fishItem = tracePointItem.Children[i] as SecurityElement;
                                        CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                                        fishTraceData.btFishKind = Byte.Parse(fishItem.Attribute("kind"));
                                        fishTraceData.dwFishID = UInt32.Parse(fishItem.Attribute("id"));
                                        fishTraceData.FishKindGroup1 = Byte.Parse(fishItem.Attribute("kindGroup1"));
                                        fishTraceData.FishKindGroup2 = Byte.Parse(fishItem.Attribute("kindGroup2"));
                                        fishTraceData.FishKindGroup3 = Byte.Parse(fishItem.Attribute("kindGroup3"));
                                        fishTraceData.FishKindGroup4 = Byte.Parse(fishItem.Attribute("kindGroup4"));
                                        int distance = int.Parse(fishItem.Attribute("Distance"));

                                        totalDistance += distance;
                                        if (IsBuildOneByOne == 0)
                                        {
                                            startPoint = direction * totalDistance + startFishPointList[0].MovePoint;
                                        }

                                        List<FishPoint> fishPointList = new List<FishPoint>();

                                        for (int j = 0; j < startFishPointList.Count; j++)
                                        {
                                            FishPoint fishPoint = new FishPoint();
                                            fishPoint.MovePoint = ScreenPointToRealPoint(startFishPointList[j].MovePoint.x, startFishPointList[j].MovePoint.y);
                                            fishPoint.MoveSpeed = startFishPointList[j].MoveSpeed;
                                            fishPoint.StopTime = startFishPointList[j].StopTime;

                                            fishPointList.Add(fishPoint);
                                        }
                                        // Only the first point is replaced by this fish's own
                                        // start. The other points are the shared path converted to
                                        // local space.
                                        fishPointList[0].MovePoint = ScreenPointToRealPoint(startPoint.x, startPoint.y);

                                        if (IsBuildOneByOne == 1 && totalDistance != 0)
                                        {
                                            StartCoroutine(DianJuZhen(StartLoadTimes + totalDistance / 100f, fishTraceData, SetFishMovePointList(fishPointList)));
                                        }
                                        else
                                        {
                                            StartCoroutine(DianJuZhen(StartLoadTimes, fishTraceData, SetFishMovePointList(fishPointList)));
                                        }
                                    }
                                }
                            }
                        }
                        else if (typeid.Equals("3"))
                        {
                            // Type 3: each Circle gets an empty object at its centre under
                            // Parent_FirstUI. Its fish are spread at equal angles starting from
                            // Vector3.left, so 4 fish sit at 0, 90, 180 and 270 degrees. Radii are
                            // scaled by ResolutionHeightHalf/450, so with a height of 640 a radius
                            // of 450 becomes 320.
                            for (int i = 0; i < traceItem.Children.Count; i++)
                            {
                                SecurityElement circleItem = traceItem.Children[i] as SecurityElement;
                                if (circleItem.Tag.Equals("TraceData"))
                                {
                                    StartLoadTimes = int.Parse(circleItem.Attribute("StartLoadTimes"));
                                }
                                else if (circleItem.Tag.Equals("Circle"))
                                {
                                    int radius = int.Parse(circleItem.Attribute("radius"));
                                    int centerX = int.Parse(circleItem.Attribute("centerPTx"));
                                    int centerY = int.Parse(circleItem.Attribute("centerPTy"));
                                    // A direction of 0 maps to +1 and any other value to -1. The
                                    // result signs both the fishes' 90-degree facing turn and the
                                    // axis passed to InitData.
                                    int direction = int.Parse(circleItem.Attribute("direction")) == 0 ? 1 : -1;

                                    float roundSpeed = int.Parse(circleItem.Attribute("RoundSpeed"));
                                    int roundTimes = int.Parse(circleItem.Attribute("RoundTimes"));
                                    float leaveSpeed = int.Parse(circleItem.Attribute("LeaveSpeed")) * 0.01f;
                                    Vector3 centerPoint = ScreenPointToRealPoint(centerX, centerY);

                                    List<Fish_42000106> circleFishList = new List<Fish_42000106>();

                                    GameObject roundControlObj = new GameObject(i + "_Circle");
                                    roundControlObj.transform.parent = m_GameUIManager.Parent_FirstUI;
                                    roundControlObj.transform.localPosition = centerPoint;
                                    roundControlObj.transform.localScale = Vector3.one;
                                    roundControlObj.transform.localEulerAngles = Vector3.zero;

                                    if (circleItem.Children.Count > 0)
                                    {
                                        Vector3 beginDirect = Vector3.left;
                                        float angle = 360f / circleItem.Children.Count;
                                        for (int j = 0; j < circleItem.Children.Count; j++)
                                        {
                                            SecurityElement fishItem = circleItem.Children[j] as SecurityElement;

                                            CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                                            fishTraceData.btFishKind = Byte.Parse(fishItem.Attribute("kind"));
                                            fishTraceData.dwFishID = UInt32.Parse(fishItem.Attribute("id"));
                                            fishTraceData.FishKindGroup1 = Byte.Parse(fishItem.Attribute("kindGroup1"));
                                            fishTraceData.FishKindGroup2 = Byte.Parse(fishItem.Attribute("kindGroup2"));
                                            fishTraceData.FishKindGroup3 = Byte.Parse(fishItem.Attribute("kindGroup3"));
                                            fishTraceData.FishKindGroup4 = Byte.Parse(fishItem.Attribute("kindGroup4"));

                                            Vector3 newDirect = Quaternion.AngleAxis(angle * (j), Vector3.forward) * beginDirect;
                                            Vector3 point1 = newDirect * radius * (ResolutionHeightHalf / 450) + centerPoint;
                                            // Each circle fish gets a two-point path: a point on
                                            // the circle and a second point 10 radius units
                                            // further out on the same ray.
                                            Vector3 point2 = newDirect * (radius + 10) * (ResolutionHeightHalf / 450) + centerPoint;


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
                                    // The control component gets circleFishList straight away,
                                    // while YuanXingYuZhen adds the fish to that same list only
                                    // after StartLoadTimes. The list therefore starts empty and
                                    // fills in over time.
                                    RoundFishControl_42000106 roundControl = roundControlObj.AddComponent<RoundFishControl_42000106>();
                                    roundControl.MyFishList = circleFishList;
                                    roundControl.InitData(roundTimes, roundSpeed, leaveSpeed, m_GameUIManager.Parent_FirstUI.TransformDirection(Vector3.forward) * direction);
                                    m_GameUIManager.SetRoundFishControlTime(roundControl);

                                }
                            }
                        }
                        else if (typeid.Equals("4"))
                        {
                            // Type 4: each PFish carries its own path. GetStartFishPointList
                            // converts every child point and replaces the first one with the start
                            // pushed back by StartPtPyDis. The loop after it then appends points
                            // read from the third child onward. A PFish with fewer than two
                            // children is skipped.
                            foreach (SecurityElement tracePointItem in traceItem.Children)
                            {
                                if (tracePointItem.Tag.Equals("TraceData"))
                                {
                                    StartLoadTimes = int.Parse(tracePointItem.Attribute("StartLoadTimes"));
                                }
                                else if (tracePointItem.Tag.Equals("PFish"))
                                {
                                    CMD_S_FishTrace fishTraceData = new CMD_S_FishTrace();
                                    fishTraceData.btFishKind = Byte.Parse(tracePointItem.Attribute("kind"));
                                    fishTraceData.dwFishID = UInt32.Parse(tracePointItem.Attribute("id"));
                                    fishTraceData.FishKindGroup1 = Byte.Parse(tracePointItem.Attribute("kindGroup1"));
                                    fishTraceData.FishKindGroup2 = Byte.Parse(tracePointItem.Attribute("kindGroup2"));
                                    fishTraceData.FishKindGroup3 = Byte.Parse(tracePointItem.Attribute("kindGroup3"));
                                    fishTraceData.FishKindGroup4 = Byte.Parse(tracePointItem.Attribute("kindGroup4"));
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
                                            fishPoint.MoveSpeed = (float)((int.Parse(pointItem.Attribute("v"))) * 0.01);
                                            fishPoint.StopTime = int.Parse(pointItem.Attribute("stopTime"));
                                            fishPointList.Add(fishPoint);
                                        }
                                        StartCoroutine(DianJuZhen(StartLoadTimes, fishTraceData, SetFishMovePointList(fishPointList)));
                                    }
                                }
                            }
                        }
                        else if (typeid.Equals("5"))
                        {
                            // Type 5: TraceData sets the centre, the speed and the wait between
                            // rings, so it has to come before the FocusCle entries. Each FocusCle
                            // becomes one CMD_S_FishSpecialTrace2 with one circle whose fish count
                            // equals its number of children. btFishKind ends up as the last
                            // child's kind, and all the ids are passed alongside.
                            short centerX = 0;
                            short centerY = 0;
                            int EverySpaceTimes = 5;
                            short Spead = 50;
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
                                    if (circleItem.Children.Count > 0)
                                    {
                                        List<uint> FishID = new List<uint>();
                                        //蜂鱼对应的鱼种类，并不构成成员。也就是说如果有100条蜂鱼，并不会有100中蜂鱼
                                        float angle = 360 / circleItem.Children.Count;
                                        CMD_S_FishSpecialTrace2 msg = new CMD_S_FishSpecialTrace2();
                                        msg.nFishCountEveryCircle = (short)(circleItem.Children.Count);  
                                        msg.dwRedFishID = 0;
                                        msg.nSpead = Spead;
                                        msg.nCenterPX = centerX;
                                        msg.nCenterPY = centerY;
                                        msg.btTotalCircleCount = 1;
                                        if (msg.nFishCountEveryCircle == 0)
                                        {
                                            UnityEngine.Debug.LogError("鱼数量为 0");
                                        }
                                        for (int j = 0; j < circleItem.Children.Count; j++)
                                        {
                                            SecurityElement fishItem = circleItem.Children[j] as SecurityElement;
                                            msg.btFishKind = Byte.Parse(fishItem.Attribute("kind"));
                                            FishID.Add(UInt32.Parse(fishItem.Attribute("id")));
                                        }
                                        StartCoroutine(m_GameUIManager.CreaterCircleFish_YuZhen(msg, 65, FishID));
                                    }
                                    // Each FocusCle is followed by a wait of EverySpaceTimes
                                    // seconds, even an empty one. With 3 rings and a wait of 5,
                                    // the last ring starts 10 s after the first.
                                    yield return new WaitForSeconds(EverySpaceTimes);
                                }
                            }
                        }
                    }
                }
            }
            yield return new WaitForSeconds(0.1f);

        }

        /// <summary>
        /// Waits the delay, then spawns the fish at the formation depth for its kind and turns on
        /// MyChildObj. Callers pass lists that are already smoothed, and they go through
        /// SetFishMovePointList once more here. A null result from CreateFish is skipped.
        /// </summary>
        IEnumerator DianJuZhen(float StartLoadTimes, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList)
        {
            yield return new WaitForSeconds(StartLoadTimes);
            GameObject fishGO = m_GameUIManager.CreateFish(fishTraceData, SetFishMovePointList(fishPointList), m_GameUIManager.GetYuZhenFishDepthByFishKind(fishTraceData.btFishKind), true, true);
            if (fishGO != null)
            {
                Fish_42000106 fish = fishGO.GetComponent<Fish_42000106>();
                fish.MyChildObj.SetActive(true);
            }
        }
        /// <summary>
        /// Spawns one circle fish after the delay, makes it a child of the circle's control object,
        /// and points it 90 degrees from its radial direction, signed by direction. For example, a
        /// radial of Vector3.left with direction 1 gives Vector3.down. The fish is added to the
        /// list that the circle's control object holds.
        /// </summary>
        IEnumerator YuanXingYuZhen(int StartLoadTimes, GameObject roundControlObj, List<Fish_42000106> circleFishList, int direction, Vector3 newDirect, CMD_S_FishTrace fishTraceData, List<FishPoint> fishPointList)
        {
            yield return new WaitForSeconds(StartLoadTimes);
            GameObject go = m_GameUIManager.CreateFish(fishTraceData, SetFishMovePointList(fishPointList), m_GameUIManager.GetYuZhenFishDepthByFishKind(fishTraceData.btFishKind), false, true);

            if (go != null)
            {
                go.transform.parent = roundControlObj.transform;

                Fish_42000106 fish = go.GetComponent<Fish_42000106>();

                fish.MyChildObj.SetActive(true);

                Vector3 forwordDirect = Quaternion.AngleAxis(direction * 90, Vector3.forward) * newDirect;
                float fishAngle = fish.GetFishRotateAngle(forwordDirect, m_GameUIManager.Parent_FirstUI);
                fish.transform.localEulerAngles = new Vector3(fishAngle, 90, 0);

                circleFishList.Add(fish);
            }
        }

        /// <summary>
        /// Empties both spawn queues, destroys every live fish's GameObject and clears FishList.
        /// Unity destroys the objects at the end of the frame, so they still exist until then.
        /// </summary>
        public void DestroyAllFish()
        {
            FishByteDataList.Clear();
            SpecailFishByteDataList.Clear();
            for (int i = 0; i < m_GameUIManager.FishList.Count; i++)
            {
                Destroy(m_GameUIManager.FishList[i].gameObject);
            }
            m_GameUIManager.FishList.Clear();
        }

        /// <summary>
        /// Fewer than two children gives an empty list. The first point is moved startPtPyDis units
        /// back along the line from the second child to the first, so points (100,0) and (200,0)
        /// with a distance of 50 give a start of (50,0). Speeds are read in hundredths, and points
        /// are converted to local space only when needScreenPointToRealPoint is set.
        /// </summary>
        List<FishPoint> GetStartFishPointList(SecurityElement tracePointItem, int startPtPyDis, bool needScreenPointToRealPoint)
        {
            List<FishPoint> fishPointList = new List<FishPoint>();
            if (tracePointItem.Children.Count < 2)
            {
                return fishPointList;
            }
            SecurityElement tSP1 = tracePointItem.Children[0] as SecurityElement;
            SecurityElement tSP2 = tracePointItem.Children[1] as SecurityElement;
            Vector3 point1 = new Vector3(int.Parse(tSP1.Attribute("x")), int.Parse(tSP1.Attribute("y")), 0);
            Vector3 point2 = new Vector3(int.Parse(tSP2.Attribute("x")), int.Parse(tSP2.Attribute("y")), 0);
            Vector3 dir = (point1 - point2).normalized;
            Vector3 startPoint = dir * startPtPyDis + point1;
            for (int i = 0; i < tracePointItem.Children.Count; i++)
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
                fishPoint.MoveSpeed = (float)((int.Parse(pointItem.Attribute("v"))) * 0.01);
                fishPoint.StopTime = int.Parse(pointItem.Attribute("stopTime"));
                fishPointList.Add(fishPoint);
            }
            return fishPointList;
        }

        public Vector3 ScreenPointToRealPoint(float xPoint, float yPoint)
        {
            // Uses z = 500 and applies the seat mirroring.
            return ScreenPointToRealPoint(xPoint, yPoint, 500, true);
        }

        /// <summary>
        /// Reverses ScreenPointToRealPoint. It moves the origin from the centre back to a corner,
        /// mirrors the point for desk stations above 2, then scales it into the 1440 by 900 space.
        /// With 1136x640, local (0,0) becomes (720,450).
        /// </summary>
        public void RealPointToScreenPoint(ref float xPoint, ref float yPoint)
        {
            xPoint += ResolutionWidth / 2f;
            yPoint += ResolutionHeigth / 2f;

            if (MyUserInfo.iDeskStation > 2)
            {
                xPoint = ResolutionWidth - xPoint;
                yPoint = ResolutionHeigth - yPoint;
            }

            xPoint = xPoint * (1440f / ResolutionWidth);
            yPoint = yPoint * (900f / ResolutionHeigth);
        }



        /// <summary>
        /// Scales a point from the 1440 by 900 space to the design resolution, mirrors it through
        /// the centre for desk stations above 2 when isIgnore is true, then moves the origin to the
        /// centre. With 1136x640, (360,225) becomes (284,160) and then (-284,-160); for station 3
        /// the mirrored (852,480) gives (284,160).
        /// </summary>
        public Vector3 ScreenPointToRealPoint(float xPoint, float yPoint, float zPoint, bool isIgnore)
        {
            xPoint = xPoint / 1440 * ResolutionWidth;
            yPoint = yPoint / 900 * ResolutionHeigth;

            if (isIgnore)
            {
                if (MyUserInfo.iDeskStation > 2)
                {
                    xPoint = ResolutionWidth - xPoint;
                    yPoint = ResolutionHeigth - yPoint;
                }
            }

            Vector3 point = new Vector3(xPoint - ResolutionWidth / 2, yPoint - ResolutionHeigth / 2, zPoint);
            return point;
        }


        /// <summary>
        /// Maps real screen pixels from Screen.width and Screen.height to the design resolution and
        /// centres them, with no seat mirroring. On a 2272-pixel-wide screen, x 1136 becomes 568
        /// and then 0.
        /// </summary>
        public Vector3 ScreenPointToRealPoint2(float xPoint, float yPoint, float zPoint)
        {
            xPoint = ((ResolutionWidth)) / Screen.width * xPoint;
            yPoint = ((ResolutionHeigth)) / Screen.height * yPoint;
            Vector3 point = new Vector3(xPoint - ResolutionWidth / 2.0f, yPoint - ResolutionHeigth / 2.0f, zPoint);
            return point;
        }
        /// <summary>
        /// A direction at or past PlayerGroups.Length is rejected before UserInfos is touched. For
        /// the local player it sends 150/0x0001 and makes this seat MyPlayerGroup. It sends
        /// C2G_ZHUN_BEI unless the room rule is auto-sit, then requests the competition rules and
        /// clears all fish. Any other user triggers CompetitionOtherBreakLine.
        /// </summary>
        public override void Action_UserSit(SUserBaseInfo userInfo)
        {
            int direction = GetFishPlayerDirection(userInfo.iDeskStation);
            if (direction >= m_GameUIManager.PlayerGroups.Length)
            {
                UnityEngine.Debug.LogError("位置超过数组长度：" + direction+"  length:"+ m_GameUIManager.PlayerGroups.Length);
                return;
            }
            UnityEngine.Debug.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction+"  userInfo.iDeskStation:"+ userInfo.iDeskStation);
                UserInfos[direction] = userInfo;
                bool bMysel = false;
                if (userInfo.uiUserID == MyUserInfo.uiUserID)
                {
                    UnityEngine.Debug.Log("玩家坐下！！！！ 2222222222");
                    bMysel = true;
                    SendGameData(150, 0x0001);                  

                    m_GameUIManager.MyPlayerGroup = m_GameUIManager.PlayerGroups[direction];
                    m_GameUIManager.InitInputManager();

                    if (!CommonManager.IsAutoSit(GameManager.Instance.CurrentRoomInfo.dwRoomRule))
                    {
                        SendGameData(GameMessageDefine.MDM_GM_GAME_NOTIFY, GameMessageDefine.C2G_ZHUN_BEI);
                    }
                    m_GameUIManager.CompetitionBreakLine();
                    GetCompetitionRule();
                    DestroyAllFish();
                }
                else
                {
                    m_GameUIManager.CompetitionOtherBreakLine(userInfo.uiUserID);
                }
                m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(true);
                m_GameUIManager.PlayerGroups[direction].ShowUserInfo(userInfo,bMysel);
        }

        public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
        {
            // The entry is rejected when m_sResult is negative or m_unUin is zero; in that case no
            // seat data is written.
            if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
            {
                UnityEngine.Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
                return;
            }
            MyUserInfo = User.Instance.UserInfo;
            MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
            MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
            MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
            MyUserInfo.iRoomID = msgpaa.m_usRoomID;

            int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);
            // A direction outside 0 to 6 falls back to the raw desk station as the slot index.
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
            UserInfos[direction].iMoney = User.Instance.UserInfo.iMoney;
            UserInfos[direction].szNickName = User.Instance.UserInfo.szNickName;

            bool bMysel = UserInfos[direction].uiUserID == MyUserInfo.uiUserID;
            // Each non-null desk user fills the slot for its own direction. Nothing is shown yet:
            // DelayRequestGameConfig shows the seats once assets are loaded.
            if (DeskUsers != null)
            {
                for (int i = 0; i < DeskUsers.Length; i++)
                {

                    if (DeskUsers[i] != null)
                    {
                        int tDirection = GetFishPlayerDirection(DeskUsers[i].iDeskStation);
                        if (UserInfos[tDirection] == null)
                        {
                            UserInfos[tDirection] = new SUserBaseInfo();
                        }
                        UserInfos[tDirection].uiUserID = (int)DeskUsers[i].uiUserID;
                        UserInfos[tDirection].iDeskNO = DeskUsers[i].iDeskNO;
                        UserInfos[tDirection].iDeskStation = DeskUsers[i].iDeskStation;
                        UserInfos[tDirection].iRoomID = DeskUsers[i].iRoomID;
                        UserInfos[tDirection].iMoney = DeskUsers[i].iMoney;
                        UserInfos[tDirection].szNickName = DeskUsers[i].szNickName;
                    }
                }
            }
            StartCoroutine(DelayRequestGameConfig(msgpaa,direction,bMysel));
        }

        /// <summary>
        /// Checks isAssetLoadComplete every 0.5 s. Once it is true, and the entering user is the
        /// local player, it sends 150/0x0001, sets MyPlayerGroup, runs the competition recovery,
        /// requests the rules and clears all fish. It then shows every filled UserInfos slot.
        /// </summary>
        IEnumerator DelayRequestGameConfig(CRspEnterGameMsgPara msgpaa, int direction, bool bMysel)
        {
            while (!isAssetLoadComplete)
            {
                yield return new WaitForSeconds(0.5f);
            }
            if (msgpaa.m_unUin == MyUserInfo.uiUserID)
            {
                SendGameData(150, 0x0001);
                m_GameUIManager.MyPlayerGroup = m_GameUIManager.PlayerGroups[direction];

                m_GameUIManager.CompetitionBreakLine();
                GetCompetitionRule();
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

        public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
        {
            // A negative m_unFlag, or a direction outside 0 to 6, is logged and ignored. Otherwise
            // the slot is filled with converted money and the decoded nickname, and the seat is
            // shown once assets are loaded.
            if (msgpaa.m_unFlag < 0)
            {
                UnityEngine.Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
                return;
            }

            int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);

            if (direction < 0 || direction > 6)
            {
                direction = msgpaa.m_usDeskStation;
                UnityEngine.Debug.LogError("其它用户离开，坐位错误......" + direction);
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

        IEnumerator DelayShowOtherPlayer(int direction)
        {
            while (!isAssetLoadComplete)
            {
                yield return new WaitForSeconds(0.5f);
            }
            bool bMysel = UserInfos[direction].uiUserID == MyUserInfo.uiUserID;
            m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(true);
            m_GameUIManager.PlayerGroups[direction].ShowUserInfo(UserInfos[direction], bMysel);
        }

        public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)//玩家离开游戏
        {
            // Uses the same flag and direction checks as PlayerEnterRoom, then clears the slot and
            // hides the seat.
            if (msgpaa.m_unFlag < 0)
            {
                UnityEngine.Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
                return;
            }

            int direction = GetFishPlayerDirection(msgpaa.m_usDeskStation);

            if (direction < 0 || direction > 6)
            {
                direction = msgpaa.m_usDeskStation;
                UnityEngine.Debug.LogError("其他用户离开，坐位错误......" + direction);
                return;
            }

            UserInfos[direction] = null;
            m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(false);
        }

        public override void Action_UserCut(int deskStation)//玩家断线
        {
            UnityEngine.Debug.Log("玩家断线了！！");
        }

        /// <summary>
        /// Writes the local money and bank values into PlayerGroups[0] and shows the money in that
        /// seat's UILbl_LeftBullet label.
        /// </summary>
        public void ShowUserInfo()
        {
            m_GameUIManager.PlayerGroups[0].UserInfo.iMoney = MyUserInfo.iMoney;
            m_GameUIManager.PlayerGroups[0].UserInfo.iBank = MyUserInfo.iBank;
            m_GameUIManager.PlayerGroups[0].UILbl_LeftBullet.text = m_GameUIManager.PlayerGroups[0].UserInfo.iMoney.ToString();
        }

        public override void Action_NO_MONEY_NOTI_GAME()
        {
            // Quits from the message box's callback, while Action_NoMoneyTickRoom below quits
            // immediately.
            ShowBoxMsg("你身上的游戏币不足！", () =>
            {
                GameBase_QuitGame();
            });
        }

        public override void Action_NoMoneyTickRoom()
        {
            GameBase_QuitGame();
        }


        public override void Action_UserLeft(SUserBaseInfo userInfo)
        {
            // Hides the seat and clears its slot using the direction mapped from the user's desk
            // station.
            int direction = GetFishPlayerDirection(userInfo.iDeskStation);
            m_GameUIManager.PlayerGroups[direction].gameObject.SetActive(false);

            UserInfos[direction] = null;
        }

        public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
        {
            UnityEngine.Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame);
        }

        public override void Action_Join_Queue()
        {

        }

        public override void Action_Requeue()
        {

        }

        /// <summary>
        /// Invoked by name from Start with a 0.7 s delay, and called again whenever the local
        /// player sits. Renaming it would stop the Invoke call from finding it.
        /// </summary>
        private void GetCompetitionRule()
        {
            SendGameData(GameMessageDefine.MDM_GM_COMPETITION_REQ, GameMessageDefine.C2G_COMPETITION_RULE);//向服务器索取比赛规则
        }

        void OnApplicationFocus(bool _is_focus)
        {
           
            if (_is_focus) {
                // Only acts when focus comes back while ChangeSceneOverState says a competition is
                // running; losing focus sends nothing.
                if (m_GameUIManager.ChangeSceneOverState == GameState_42000106.GameState_FishCompetition)
                {
                    //在比赛中的时候，会继续计时，
                    SendGameData(GameMessageDefine.MDM_GM_COMPETITION_REQ, GameMessageDefine.C2S_GAME_STATE);
                }
            }
        }

            #region 比赛解析鱼
            /// <summary>
            /// Uses the same path resolution, version check and typeid walk as LoadFishXml, but
            /// only counts fish by kind into fish_zhen_dic, which is cleared first. It runs
            /// synchronously and spawns nothing. If the path is rejected or the version differs,
            /// the dictionary stays empty.
            /// </summary>
            public void LoadFishXml2()
        {
            fish_zhen_dic.Clear();
            SecurityParser sp = new SecurityParser();
            string xmlPath = GetFishTraceXmlPath();
            if (xmlPath == null)
            {
                return;
            }
            UnityEngine.Debug.Log("   xmlPath:" + xmlPath);
            sp.LoadXml(CommonManager.GetFileData(xmlPath));
            SecurityElement se = sp.ToXml();

            if (se.Tag.Equals("config"))
            {
                int version = int.Parse(se.Attribute("version").Trim());
                if (version != FileVersion)
                {
                    UnityEngine.Debug.LogError("  version!=fileVersion  version:" + version + "  fileVersion:" + FileVersion);
                    return;
                }

                foreach (SecurityElement traceItem in se.Children)
                {
                    if (traceItem.Tag.Equals("Trace"))
                    {
                        string typeid = traceItem.Attribute("typeid");
                        int start_load_times = 0;

                        if (typeid.Equals("1"))
                        {
                            foreach (SecurityElement trace_point_item in traceItem.Children)
                            {
                                if (trace_point_item.Tag.Equals("PMFishCfg"))
                                {
                                    for (int i = 0; i < trace_point_item.Children.Count; i++)
                                    {
                                        SecurityElement fish_item = trace_point_item.Children[i] as SecurityElement;
                                        CMD_S_FishTrace fish_trace_data = new CMD_S_FishTrace();
                                        byte fish_kind = Byte.Parse(fish_item.Attribute("kind"));
                                        AddFishToDic(fish_kind);
                                    }
                                }
                            }

                        }
                        else if (typeid.Equals("2"))
                        {
                            foreach (SecurityElement trace_point_item in traceItem.Children)
                            {
                                if (trace_point_item.Tag.Equals("LMFishCfg"))
                                {
                                    for (int i = 0; i < trace_point_item.Children.Count; i++)
                                    {
                                        SecurityElement fish_item = trace_point_item.Children[i] as SecurityElement;
                                        byte fish_kind = Byte.Parse(fish_item.Attribute("kind"));
                                        AddFishToDic(fish_kind);
                                    }
                                }
                            }
                        }
                        else if (typeid.Equals("3"))
                        {
                            for (int i = 0; i < traceItem.Children.Count; i++)
                            {
                                SecurityElement circleItem = traceItem.Children[i] as SecurityElement;
                                if (circleItem.Tag.Equals("Circle"))
                                {
                                    if (circleItem.Children.Count > 0)
                                    {
                                        for (int j = 0; j < circleItem.Children.Count; j++)
                                        {
                                            SecurityElement fish_item = circleItem.Children[j] as SecurityElement;
                                            byte fish_kind = Byte.Parse(fish_item.Attribute("kind"));
                                            AddFishToDic(fish_kind);
                                        }
                                    }
                                }
                            }
                        }
                        else if (typeid.Equals("4"))
                        {
                            foreach (SecurityElement trace_point_item in traceItem.Children)
                            {
                                if (trace_point_item.Tag.Equals("PFish"))
                                {
                                    CMD_S_FishTrace fish_trace_data = new CMD_S_FishTrace();
                                    byte fish_kind = Byte.Parse(trace_point_item.Attribute("kind"));
                                    AddFishToDic(fish_kind);
                                }
                            }
                        }
                        else if (typeid.Equals("5"))
                        {
                            for (int i = 0; i < traceItem.Children.Count; i++)
                            {
                                SecurityElement circleItem = traceItem.Children[i] as SecurityElement;
                                if (circleItem.Tag.Equals("FocusCle"))
                                {
                                    if (circleItem.Children.Count > 0)
                                    {                                      
                                        for (int j = 0; j < circleItem.Children.Count; j++)
                                        {
                                            SecurityElement fish_item = circleItem.Children[j] as SecurityElement;
                                            byte fish_kind = Byte.Parse(fish_item.Attribute("kind"));
                                            AddFishToDic(fish_kind);                           
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Adds the key with a count of 1 the first time, then increments it. Callers pass a fish
        /// kind, not an id.
        /// </summary>
        private void AddFishToDic(int dwFishID)
        {
            if (fish_zhen_dic.ContainsKey(dwFishID))
            {
                fish_zhen_dic[dwFishID]++;
            }
            else
            {
                fish_zhen_dic.Add(dwFishID, 1);
            }
        }
#endregion
        #region double hit
        /// <summary>
        /// Time of the last counted kill, and the running combo count. A last_kill_fish_time of 0
        /// means no combo is in progress.
        /// </summary>
        private float last_kill_fish_time;
        private int double_hit_count;
        private void DoubleHitBreak()
        {
            double_hit_count = 0;
            last_kill_fish_time = 0;
        }
        /// <summary>
        /// Only hits on the local player's chair count. The first hit starts a combo at 1 without
        /// notifying the UI. Each later hit within 1 s of the previous one raises the count and
        /// calls DoubleHit, so hits at 0, 0.5 and 0.9 s show 2 then 3. Reaching 10 resets the
        /// combo; a gap of 1 s or more also resets it without counting that hit.
        /// </summary>
        private void CheckDoubleHit(CMD_S_HitFish hitFishMsg)
        {
            if(hitFishMsg.wChairID !=m_GameUIManager.MyPlayerGroup.UserInfo.iDeskStation)
            {
                return;
            }            
            if (last_kill_fish_time == 0)
            {
                double_hit_count = 1;
                last_kill_fish_time = Time.realtimeSinceStartup;
            }
            else
            {
                if (Time.realtimeSinceStartup - last_kill_fish_time < 1)
                {
                    double_hit_count++;
                    last_kill_fish_time = Time.realtimeSinceStartup;
                
                    m_GameUIManager.DoubleHit( double_hit_count);
                    if(double_hit_count >= 10)
                    {
                        DoubleHitBreak();
                    }
                }
                else
                {
                    DoubleHitBreak();
                }
            }
        }
        #endregion

        private static GameManager_42000106 myInstance;

    void OnDestroy()
        {
            myInstance = null;
        }
        /// <summary>
        /// Returns the copy stored in Awake. When that is null, before Awake or after OnDestroy, it
        /// searches the scene with FindObjectOfType, which gives null if no such component exists.
        /// </summary>
        public static GameManager_42000106 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(GameManager_42000106)) as GameManager_42000106;
                }
                return myInstance;
            }

        }

        /// <summary>
        /// The order matters here. The struct sizes are cached before IEParseFishData starts,
        /// because ParseSpecialFishTrace, which it calls, splits payloads by SpecialTraceLength.
        /// ParseFishTrace, called from HandleData, splits packets by TraceLength and PointLength.
        /// </summary>
        void Awake()
        {
            myInstance = this;
            TraceLength = DataParse.GetStructLength<CMD_S_FishTrace>();
            PointLength = DataParse.GetStructLength<FishTracePoint>();
            SpecialTraceLength = DataParse.GetStructLength<CMD_S_FishSpecialTrace1>();
            StartCoroutine(IEParseFishData());
        }

        void Start()
        {
           // The first competition rule request is delayed by 0.7 s through a call by name.
           Invoke("GetCompetitionRule", 0.7f);
        }

    }
}
