/*
 * Game-side controller for a Unity table game. It defines the structs the game exchanges and a
 * singleton `GameBase` subclass. `HandleData` receives server messages, picks a handler by
 * assistant ID, parses the bytes into structs and converts money fields from server to client
 * units. It then passes each result to the `GameUIManager_10905800` singleton. Seat events fill or
 * clear `UserInfos` slots, indexed by desk station, before each UI player refresh. `EnterGame`
 * records the local user and then waits in a coroutine until `isCanStart` is set to true before
 * sending its requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;

namespace Game_10905800
{
#region 数据结构

//桑巴传奇结果
public struct SLWHResultIterm
{
    public string stBase;       //桑巴传奇基础结果，也是点击图片的转轮结果
    public int nZHXType;        //生肖类型
    public int nAnimalType;     //动物类型
    public int nColorType;      //颜色类型
    public int nAnimalLight;    //动物光
    public int nColorLight;     //颜色光

    /// <summary>
    /// Assigns all six fields, as a C# struct constructor must before it returns.
    /// </summary>
    public SLWHResultIterm(string stBase,int nZHXType,int nAnimalType,int nColorType,int nAnimalLight,int nColorLight)
    {
        this.stBase = stBase;
        this.nZHXType = nZHXType;
        this.nAnimalType = nAnimalType;
        this.nColorType = nColorType;
        this.nAnimalLight = nAnimalLight;
        this.nColorLight = nColorLight;
    }

    /// <summary>
    /// Refills an existing value with the same six assignments as the constructor. When it is
    /// called on a copy, such as one read from a list indexer, only that copy changes.
    /// </summary>
    public void Init(string stBase, int nZHXType, int nAnimalType, int nColorType, int nAnimalLight, int nColorLight)
    {
        this.stBase = stBase;
        this.nZHXType = nZHXType;
        this.nAnimalType = nAnimalType;
        this.nColorType = nColorType;
        this.nAnimalLight = nAnimalLight;
        this.nColorLight = nColorLight;
    }
}


//用户下注
public struct UserBetIterm
{
    public int mUserID;                 //用户ID
    public int mDeskStation;            //座位号
    public int mUserMoney;             //用户金额
    public int mWinMoney;              //赢得金额
    /// <summary>
    /// The attribute value 15 matches the length the private constructor allocates for `mUserBet`.
    /// </summary>
    [MyType(15)]
    public int[] mUserBet;              //玩家下注
    /// <summary>
    /// This constructor is private, so outside code gets `new UserBetIterm()` or `default`, which
    /// leaves `mUserBet` null and every int at zero.
    /// </summary>
    private UserBetIterm(int a)
    {
        mUserID = 0;
        mDeskStation = 0;
        mUserMoney = 0;
        mWinMoney = 0;
        mUserBet = new int[15];
    }
}

public struct ControlInfo
{
    public int mPrize;                 //最大奖项设置【不设置-1，骷髅，地精，骸骨骑士，恶魔，幽灵】
    public int mRrp;                   //概率设置【不设置-1， 50，70，90， 100】
    public int mCY;
    public int mDSY;
    public int mDSX;
    /// <summary>
    /// `default(ControlInfo)` gives 0 for `mPrize` and `mRrp`, not the -1 "unset" value that this
    /// private constructor sets.
    /// </summary>
    private ControlInfo(int a)
    {
        mPrize = -1;
        mRrp = -1;
        mCY = 0;
        mDSY = 0;
        mDSX = 0;
    }
}

public struct MSG_LEVEL_REWARDITEM
{
    public int iLevel;			    //等级
    public int iRewardType;			//奖励类型
    public int iProID;				//奖励道具ID
    public int iRewardCount;		//奖励道具的数量
    [MyType(16)]
    public byte[] szPropName;              //道具名称
    /// <summary>
    /// `: this()` zeroes every field first, so only the 16-byte name buffer needs setting here.
    /// That length matches `MyType(16)`.
    /// </summary>
    public MSG_LEVEL_REWARDITEM(int a) : this()
    {
        szPropName = new byte[16];
    }
}
#endregion


public class GameManager_10905800 : GameBase
{

    #region 关卡引导相关
    /// <summary>
    /// These lists are static, so they are shared by every instance and kept after one is
    /// destroyed. `OnDestroy` clears only `myInstance`.
    /// </summary>
    public static List<MSG_LEVEL_ITEM> LevelItemList = new List<MSG_LEVEL_ITEM>();
    public static List<MSG_LEVEL_REWARDITEM> LevelRewardItemList = new List<MSG_LEVEL_REWARDITEM>();
    public static List<MSG_LEVEL_RELATE_GRADE_ITEM> LevelGradeItemList = new List<MSG_LEVEL_RELATE_GRADE_ITEM>();
    /// <summary>
    /// Seventeen grade names followed by one empty entry, 18 elements in all.
    /// </summary>
    private string[] gradeName = new string[] { "贫农", "富农", "商贩", "商人", "富商", "村长", "乡长", "镇长", "局长", "县长", "市长", "州长", "参议员", "议会长", "国务卿", "副总统", "总统", "" };
    #endregion

    /// <summary>
    /// Makes sure the loading scene is hidden only once. Either case 2 with station 20 or the first
    /// case 52 message sets it.
    /// </summary>
    private bool isDestroyLoadingFlag = false;
    /// <summary>
    /// Only `DelayEnterGame` reads this gate. Other code can only write it, through `isCanStart`.
    /// </summary>
    private bool _isCanStart = false;
    public bool isCanStart { set { _isCanStart = value; } }

    private static GameManager_10905800 myInstance;
    /// <summary>
    /// Reads the UI singleton on every access instead of caching it, so it follows whatever
    /// instance is current.
    /// </summary>
    private GameUIManager_10905800 m_GameUIManager
    {
        get
        {
            return GameUIManager_10905800.Instance;
        }
    }

    /// <summary>
    /// Searches the scene on first use and caches the result until `OnDestroy` clears it. If no
    /// such component exists, it returns null.
    /// </summary>
    public static GameManager_10905800 Instance
    {
        get {
            if (myInstance == null)
                myInstance = FindObjectOfType(typeof(GameManager_10905800)) as GameManager_10905800;
            return myInstance;
        }
    }

    #region MYFUNCTION
    void Awake()
    {
        // Runs in `Awake`, so the base initialisation happens before any `Start` in the scene.
        GameBase_Init();
    }

    // Use this for initialization
    void Start()
    {
        gameObject.AddComponent<AssignDefaultFont>();
    }

    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
    }

    // 退出游戏函数
    public void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Assistant IDs with no case, and ID 51, are ignored. Each handled case parses `mainData` into
    /// the struct its handler needs.
    /// </summary>
    public override void HandleData(NetMessageHead headStruct,Byte[] mainData)
    {
        switch (headStruct.dwAssistantID)
        {
            //游戏场景
            case 2:
                {
                    // The UI gets the raw station bytes first; byte 0 is then read as the station
                    // value. Station 20 hides loading at once. Any other value keeps the loading
                    // panel up and sets its showing time to 60 seconds.
                    GameUIManager_10905800.Instance.SetGameStation(mainData);
                    if (mainData[0] == 20)//20状态开奖，会立即进入等待开始状态
                    {
                        if (!isDestroyLoadingFlag)
                        {
                            isDestroyLoadingFlag = true;
                            Instance.GameBase_HideGameLoadingScene();
                        }
                    }
                    else//非开奖状态，会进入等待下一局开始的状态，但是多了一个倒计时 于是叠加起来显示
                    {
                        GameLoading loading = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.GameLoading, true) as GameLoading;
                        loading.SetShowingTime(60.0f);
                    }
                }
                break;

            //查询结果
            case 51:
                break;

            //用户下注
            case 52:
                // A bet notification also ends loading if station 20 has not done so yet.
                if (!isDestroyLoadingFlag)
                {
                    isDestroyLoadingFlag = true;
                    Instance.GameBase_HideGameLoadingScene();
                }
                NoteUserBet result = DataParse.BytesToStruct<NoteUserBet>(mainData, null);
                // Chip values go through the server-to-client conversion before the UI sees the
                // struct.
                CommonManager.GoldRateSToCArray(result.Chips);
                GameUIManager_10905800.Instance.NotyfyUserBet(result);
                break;

            //用户下注返回
            case 56:
                UserChangeBet userchange = DataParse.BytesToStruct<UserChangeBet>(mainData, null);
                GameUIManager_10905800.Instance.UpdateUserBetRsp(userchange);
                break;

                //开奖
            case 57:
                OpenPrise openPrize = DataParse.BytesToStruct<OpenPrise>(mainData, null);
                GameUIManager_10905800.Instance.GameOpenPrize(openPrize);
                break;

                //结算
            case 58:
                GameAccounts gameAccounts = DataParse.BytesToStruct<GameAccounts>(mainData, null);
                // The conversion returns a new value, so each of the three money fields is
                // reassigned before the UI gets the struct.
                gameAccounts.nUserMoney = CommonManager.GoldRateSToC(gameAccounts.nUserMoney);
                gameAccounts.nUserWinMoney = CommonManager.GoldRateSToC(gameAccounts.nUserWinMoney);
                gameAccounts.nPoint = CommonManager.GoldRateSToC(gameAccounts.nPoint);
                GameUIManager_10905800.Instance.GameAccounts(gameAccounts);
                break;

                //不在线玩家请求
            case 61:
                GameUIManager_10905800.Instance.OnUserNotInfo(mainData);
                break;

                //上庄请求
            case 60:
                GameUIManager_10905800.Instance.OnSupperApply(mainData);
                break;

                //用户下注请求
            case 62:
                GameUIManager_10905800.Instance.OnUsersBet(mainData);
                break;

                //胜率请求
            case 80:
                GameStatistics gameStatistics = DataParse.BytesToStruct<GameStatistics>(mainData, null);
                GameUIManager_10905800.Instance.InserGameStatistics(gameStatistics);
                break;
        }
    }

    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        base.Action_UserSit(userInfo);
        // The seat is keyed by desk station, so a newer occupant replaces any earlier entry in
        // that slot.
        UserInfos[userInfo.iDeskStation] = userInfo;

        //如果是自己请求场景服上座
        if (userInfo.uiUserID == CommonBase._MyUserInfo.uiUserID)
        {
            // When the seated user is the local one, this sends the same two requests that
            // `DelayEnterGame` sends. `SendGameInfo` logs the 180/1 pair as a game-state request.
            SendGameData(150, 1);
            SendGameData(180, 1);
        }
        GameUIManager_10905800.Instance.UpdateUIPlayer(true, userInfo.iDeskNO, userInfo.iDeskStation);
    }


    //进入游戏
    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
        // A negative result or a non-positive user ID aborts before `MyUserInfo` is touched, and
        // no coroutine starts.
        if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
        {
            UnityEngine.Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
            return;
        }
        MyUserInfo = TSingleton<User>.Instance.UserInfo;
        MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
        MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
        MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
        MyUserInfo.iRoomID = msgpaa.m_usRoomID;
        StartCoroutine(DelayEnterGame(DeskUsers));
    }

    /// <summary>
    /// Yielding a float is not a Unity wait instruction, so the loop rechecks `_isCanStart` every
    /// frame.
    /// </summary>
    private IEnumerator DelayEnterGame(SUserBaseInfo[] DeskUsers)
    {
        while (!_isCanStart)
        {
            yield return 0.5f;
        }
        SendGameData(150, 1);
        SendGameData(180, 1);
        // The local entry is written first. A `DeskUsers` entry with the same desk station then
        // overwrites it.
        UserInfos[MyUserInfo.iDeskStation] = MyUserInfo;
        if (DeskUsers != null)
        {
            for (int i = 0; i < DeskUsers.Length; i++)
            {
                if (DeskUsers[i] != null)
                {
                    //玩家数据
                    SUserBaseInfo det = new SUserBaseInfo();
                    det.uiUserID = DeskUsers[i].uiUserID;
                    det.iDeskNO = DeskUsers[i].iDeskNO;
                    det.iDeskStation = DeskUsers[i].iDeskStation;
                    det.iRoomID = DeskUsers[i].iRoomID;
                    det.iMoney = DeskUsers[i].iMoney;
                    det.szNickName = DeskUsers[i].szNickName;
                    det.bBoy = DeskUsers[i].bBoy;
                    UserInfos[det.iDeskStation] = det;
                }
            }
        }
        GameUIManager_10905800.Instance.UpdateUIPlayer();
    }

    /// <summary>
    /// 用户进入
    /// </summary>
    /// <param name="msgpaa"></param>
    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // A negative flag is logged and nothing changes, so the UI is not refreshed.
        if (msgpaa.m_unFlag < 0)
        {
            UnityEngine.Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
            return;
        }
        SUserBaseInfo det = new SUserBaseInfo();
        det.uiUserID = msgpaa.m_unUin;
        det.iRoomID = msgpaa.m_usRoomID;
        det.iDeskNO = msgpaa.m_usDeskIndex;
        det.iDeskStation = msgpaa.m_usDeskStation;
        // The money is converted from server to client units and the nickname bytes are turned
        // into a string.
        det.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
        det.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        // Only a sex value of 1 gives true; any other value gives false.
        det.bBoy = (msgpaa.m_usSex == 1 ? true : false);
        UserInfos[det.iDeskStation] = det;

        GameUIManager_10905800.Instance.UpdateUIPlayer();

    }

    /// <summary>
    /// 用户离开
    /// </summary>
    /// <param name="msgpaa"></param>
    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {
        if (msgpaa.m_unFlag < 0)
        {
            UnityEngine.Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }
        // The slot is cleared by the desk station the message carries.
        UserInfos[msgpaa.m_usDeskStation] = null;
        GameUIManager_10905800.Instance.UpdateUIPlayer();
    }

    public override void Action_UserLeft(SUserBaseInfo userInfo)
    {
        base.Action_UserLeft(userInfo);
        // Clears the slot after the base handler runs. The UI then gets the desk number and
        // station so it can remove that player.
        UserInfos[userInfo.iDeskStation] = null;
        GameUIManager_10905800.Instance.UpdateUIPlayer(false, userInfo.iDeskNO, userInfo.iDeskStation);
    }


    public override void Action_LeftGame()
    {
        // Logged as an error so it shows at error level, then the base quit path runs.
        UnityEngine.Debug.LogError("Action_LeftGame");
        GameBase_QuitGame();
    }


    public override void Action_UserCut(int deskStation)
    {
        base.Action_UserCut(deskStation);
    }

    public override void Action_RefleshUserInfo(SUserBaseInfo userInfo)
    {
        base.Action_RefleshUserInfo(userInfo);
        // Copies six balance and experience fields into `MyUserInfo` and then asks the UI to
        // refresh.
        MyUserInfo.iExperience = userInfo.iExperience;
        MyUserInfo.iMoney = userInfo.iMoney;
        MyUserInfo.iBank = userInfo.iBank;
        MyUserInfo.iTreasure = userInfo.iTreasure;
        MyUserInfo.iMatchTicket = userInfo.iMatchTicket;
        MyUserInfo.iExchangeBill = userInfo.iExchangeBill;
        m_GameUIManager.RefreshUserInfo();
    }

    #endregion

    #region 网络请求
    void SendGameInfo()
    {
        UnityEngine.Debug.Log("@@@@请求游戏状态   time:" + Time.realtimeSinceStartup + "  dateTime:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        // Same 180/1 pair that seating and entry send.
        SendGameData(180, 1);
    }

	public void Action_UserLeave(int userID){
		Debug.Log(" @@@@@@@  用户离开 " + userID);
	}
    //用户下注请求
    public void OnUserBet(int nIndex, int nMoney)
    {
        // Builds the request from the local desk station, the bet index and the amount converted
        // from client to server units. It is sent with IDs 180 and 53.
        UserBetReq data = new UserBetReq();
        data.nDeskStation = MyUserInfo.iDeskStation;
        data.nBetIndex = nIndex;
        data.nMoney = CommonManager.GoldRateCToS(nMoney);
        SendGameData(data, 180, 53);
    }
    #endregion

    #region 音乐

    public override void Action_ResetBGVolume()
    {
        // A Unity object tests false when it is null or destroyed, so the volume update is skipped
        // while no UI manager exists.
        if (m_GameUIManager)
        {
            m_GameUIManager.UpdateVolume();
        }
    }


    #endregion
    void OnDestroy()
    {
        // Clearing the cache makes the next `Instance` read search the scene again instead of
        // returning a destroyed object.
        myInstance = null;
    }
}
}
