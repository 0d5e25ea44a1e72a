/*
 * Drives the main screen of a round-based betting game and turns server messages into UI, sound
 * and network replies. Start hands the view to the GameStart singleton, and ResLoadAndInit then
 * binds scene objects and loads audio. After that, HandleData routes each server message by
 * assistant ID, chiefly to OnSetGameStation for a full state snapshot and to OnUpdateGameStation
 * for live state changes. Round data lives in the GameMainMgr_12200100 singleton (Station, Base,
 * MyXiaChip, ResultList, WinLoseMoney); these methods fill it and the label refresh methods read
 * it back. Seats are shown or hidden through GameFacade notifications carrying a PlayerTable, and
 * only seats in the local player's block of eight stations (same station / 8) are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game_12200100;
using TorriZa_ShuiHu;
using UIGameHelp = Game_12101100.UIGameHelp;
using UserBetIterm = Game_10905800.UserBetIterm;

///主视图
public class GameMainView_12200100 : GameBase
{
    /// <summary>
    /// Parent of the prize icons; CommonTool finds icons under it by index, and the blink and light
    /// helpers act on its children.
    /// </summary>
    public Transform Icon_Team;
    [HideInInspector]
    public BlinkController Blink_Controll;//点亮控制
    /// <summary>
    /// These four buttons and the chip switcher are reassigned in ResLoadAndInit from the pad or
    /// phone control layout, replacing any inspector value.
    /// </summary>
    public UIButton UIBtn_Auto;//自动投注按钮
    public UIButton UIBtn_AutoCancel;//手动投注按钮
    public UIButton UIBtn_Xuya;//续压按钮
    public UIButton UIBtn_Clear;//清空按钮
    public UIChangeChip UIChange_Chip;//切换筹码
    public GameObject Xiazhu_Collider;//控制区

    public GameObject History_Team;//所有的历史队伍
    public GameObject Pre_Game_KJ;//开奖界面预制件
    /// <summary>
    /// Index i of this and the label lists below is bet area i; the UIXiaZhu added at load stores
    /// that index, and the extra areas picked by a result's ZXH type sit from index 12 on.
    /// </summary>
    public List<UIButton> XiaZhuBtnList;//下注按钮
    public List<UILabel> XiaZhuBaseList;// 底分List
    public List<UILabel> XiaZhuChipList;//已下筹码
    public List<UILabel> XiaZhuBtnZYList;//下注按钮中央Label列表
    /// <summary>
    /// May be shorter than the button list; buttons past its end get a null odds label.
    /// </summary>
    public List<UILabel> XiaZhuBtnGLList;//赔率label
    public UILabel Total_Chips;//总下注数量
    public UILabel Win_Chips;//赢分
    public UISprite Win_Chips_Bg;//赢分背景
    public UIResult UI_Result;
    public UIClock UI_Clock;//时钟
    public UIClock UI_Clock_Controller;//控制区的时钟
    /// <summary>
    /// Has Left and Right children that ShowPrizeInCenter fills with identical content before
    /// activating it.
    /// </summary>
    public GameObject GO_CenterPrize;//中付开奖结果类
    public GameObject Obj_Head;//显示用户昵称界面
    [HideInInspector]
    public GameObject Panel_Second;
    private UIRewardSelect UI_Select;//彩金选择
    /// <summary>
    /// Holds only the win from the last bonus selection, for ShowSelectPrize's message; the round
    /// total is kept in GameMainMgr_12200100.Instance.WinLoseMoney.
    /// </summary>
    int WinLoseMoney;
    public UIButton UIBtn_Zhankai;
    public UIButton UIBtn_shouqi;
    /// <summary>
    /// Receives the collider, expand and collapse calls made on each state change.
    /// </summary>
    private UIXiaZhuController xiaZhuController;
    /// <summary>
    /// Shown when the reveal state begins once loading is over, and hidden again at settlement.
    /// </summary>
    public GameObject Pannel;
    /// <summary>
    /// Recreated on each reveal message and filled with the first four bytes of its mSpecial array.
    /// </summary>
    public byte[] mSpecialList;

    /// <summary>
    /// Mediator registry and notification bus; every seat, effect and result notification in this
    /// class goes through it.
    /// </summary>
    private GameFacade gameFacade = GameFacade.Instance as GameFacade;
    /// <summary>
    /// Each entry's mUserBet is indexed by bet area; OnUpdateTableInfo replaces or extends the list
    /// and CheckEffect reads it at settlement.
    /// </summary>
    public List<UserBetIterm> userNoteInfoList = new List<UserBetIterm>();
    
    /// <summary>
    /// Set from the snapshot's ShowHead byte; while false the user-list handlers return without
    /// sending seat notifications.
    /// </summary>
    bool mShowHead = true;

    /// <summary>
    /// Turns true the first time a betting-state handler hides the loading scene; until then
    /// PlayEffect stays silent and the reveal Pannel is not shown.
    /// </summary>
    bool isDestroyLoadingFlag = false;

    /// <summary>
    /// Template instance loaded inactive during init and destroyed in OnDestroy.
    /// </summary>
    public GameObject History_pre;

    /// <summary>
    /// Order matters: LoadingAudioList stores each clip at the same index as its name, and
    /// GetAudioIndex maps a name back to that index.
    /// </summary>
    private string[] BGMListStr = new string[] { "bg", "CAIJIN_BG", "DSYDSX_BG", "FanBei_BG", "loading" };
    /// <summary>
    /// Same index pairing with EffectList; Card_0 to Card_11 are chosen by prize index in
    /// PlayCardPrizeEffectAudio.
    /// </summary>
    private string[] EffectListStr = new string[] { "auto", "bank1", "bank2", "bet", "bomb", "bonus1_00_10", "bonus2", "Card_0", "Card_1", "Card_2", "Card_3", "Card_4", "Card_5", "Card_6", "Card_7", "Card_8", "Card_9", "Card_10", "Card_11", "click", "countdown", "empty", "end", "loopbw", "repeat", "result", "start", "switch", "win", "yanhua", "ZHX0", "ZHX1", "ZHX2"};
    /// <summary>
    /// Same index pairing with LoopList.
    /// </summary>
    private string[] LoopStr = new string[] {"loop", "loopbw" };

    /// <summary>
    /// 退出按钮
    /// </summary>
    UIButton UIBtn_Exit;
    public Transform PannelFirst_Game_Group;
    public Transform PannelSecond_Game_Group;
    public Transform PannelFirst_Xiazhu_Control;
    public AudioClip[] BGMList;
    public AudioClip[] EffectList;
    public AudioClip[] LoopList;

    /// <summary>
    /// _isInit is set at the end of ResLoadAndInit and _isStart when the first game-state message
    /// arrives; DelayShowUser waits for both.
    /// </summary>
    bool _isInit = false;
    bool _isStart = false;

    float _forbidUseBankRestTime = 0;//上庄后不能随便用银行 1秒

    /// <summary>
    /// Running total for the win count-up in UpdateWinMoneyByInc, reset to 0 before each count
    /// starts.
    /// </summary>
    int _incWinMoney = 0;
   
    /// <summary>
    /// Positive for about one second after betting opens, counting down in Update.
    /// </summary>
    public float forbidUseBankRestTime { get { return _forbidUseBankRestTime; } }

    /// <summary>
    /// 获取音效索引
    /// </summary>
    public int GetAudioIndex(string name, string[] Strlist)
    {
        // Linear search with ordinal string equality; returns the first matching index or -1.
        // PlayBGM, PlayEffect and PlayLoopAudio index their clip arrays directly with the result,
        // so callers must pass a name from the matching list.
        for (int i = 0; i < Strlist.Length; i++)
        {
            if (name.Equals(Strlist[i]))
            {
                return i;
            }
        }
        return -1;
    }


	#region Unity Method

    private void Awake()
    {
        // Base GameBase setup runs in Awake so it is in place before Start hands this view to
        // GameStart.
        GameBase_Init();
    }

    /// <summary>
    /// Backing field for Instance; filled lazily with FindObjectOfType, so it only points at a view
    /// present in the scene.
    /// </summary>
    private static GameMainView_12200100 myInstance;

	private void Update()
	{
		// Unity also reports the Android back key as Escape, so both open the same exit prompt as
		// the exit button.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBtn_Exit();
		}

        // Counts the bank lock-out down by frame time; it may end slightly below zero, which the >
        // 0 checks treat as expired.
        if (_forbidUseBankRestTime > 0)
            _forbidUseBankRestTime -= Time.deltaTime;
	}

    /// <summary>
    /// 检查送银行的金币
    /// </summary>
    /// <param name="money"></param>
    public override void CheckBankMoney(int money)
    {
        // Adds the banked amount to the locally tracked money (a negative amount lowers it) and
        // redraws the user panel with the result.
        UseInfoView.Instance.GameTempMoney += money;
        UseInfoView.Instance.OnUpdateUserInfo(_MyUserInfo);
    }

    public override void Action_ResetBGVolume()
    {
        AudioManager.ChangeMusicVolume();
    }

    /// <summary>
    /// Loads every clip named in the three name arrays, in order, from packed bundles of the
    /// current room's game. Each bundle is built from unpacked bytes and awaited by yielding the
    /// request, and its mainAsset is taken. The bundle is then unloaded with false, so the clip
    /// already taken stays usable. The clip arrays are sized from the name arrays first, so slot i
    /// always matches name i.
    /// </summary>
    public System.Collections.IEnumerator LoadingAudioList()
    {
        BGMList = new AudioClip[BGMListStr.Length];
        EffectList = new AudioClip[EffectListStr.Length];
        LoopList = new AudioClip[LoopStr.Length];

        for (int i =0;i<BGMListStr.Length;i++)
        {
            // Background music comes from /Audio/BGM, effects from /Audio/Game/Effect and loops
            // from /Audio/Game/Loop, each file named after its list entry plus .u3d.
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/BGM/" + BGMListStr[i] + ".u3d"));
            yield return assets;
            BGMList[i] = assets.assetBundle.mainAsset as AudioClip;
            assets.assetBundle.Unload(false);
        }

        for (int i = 0; i < EffectListStr.Length; i++)
        {
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/Effect/" + EffectListStr[i] + ".u3d"));
            yield return assets;
            EffectList[i] = assets.assetBundle.mainAsset as AudioClip;
            assets.assetBundle.Unload(false);
        }

        for (int i = 0; i < LoopStr.Length; i++)
        {
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/Loop/" + LoopStr[i] + ".u3d"));
            yield return assets;
            LoopList[i] = assets.assetBundle.mainAsset as AudioClip;
            assets.assetBundle.Unload(false);
        }
    }
    /// <summary>
    /// 加载预制体和初始化数据 
    /// </summary>
    public System.Collections.IEnumerator ResLoadAndInit()
    {
        ///注册主视图监听器
        gameFacade.RegisterMediator(new GameMainViewMediator(this));

        // Picks the pad or phone variant of the bet control object; every child path below is
        // built from this prefix, so both layouts must share the same child names.
        string Str_Xiazhu_Control = ConfigInfo.IsPad ? "Xiazhu_Control_Pad" : "Xiazhu_Control";

        //加载投注按钮
        UIBtn_Auto = PannelSecond_Game_Group.FindChild(Str_Xiazhu_Control + "/Button_Auto").gameObject.GetComponent<UIButton>();
        UIBtn_AutoCancel = PannelSecond_Game_Group.transform.FindChild(Str_Xiazhu_Control + "/Button_AutoCancel").gameObject.GetComponent<UIButton>();
        UIBtn_Xuya = PannelSecond_Game_Group.transform.FindChild(Str_Xiazhu_Control + "/Button_Xuya").gameObject.GetComponent<UIButton>();
        UIBtn_Clear = PannelSecond_Game_Group.transform.FindChild(Str_Xiazhu_Control + "/Button_Clear").gameObject.GetComponent<UIButton>();
        UIChange_Chip = PannelSecond_Game_Group.transform.FindChild(Str_Xiazhu_Control + "/CM").gameObject.GetComponent<UIChangeChip>();
        // The label lists are taken from the UIXiaZhuController on the control object when it has
        // one; otherwise the inspector-assigned lists stay in use.
        UIXiaZhuController xiazhu = PannelSecond_Game_Group.transform.FindChild(Str_Xiazhu_Control).gameObject.GetComponent<UIXiaZhuController>();
        if (xiazhu != null)
        {
            XiaZhuBtnList = xiazhu.XiaZhuBtnList;
            XiaZhuBaseList = xiazhu.XiaZhuBaseList;
            XiaZhuChipList = xiazhu.XiaZhuChipList;
            XiaZhuBtnZYList = xiazhu.XiaZhuBtnZYList;
            XiaZhuBtnGLList = xiazhu.XiaZhuBtnGLList;
        }
        UIBtn_Zhankai = PannelFirst_Game_Group.FindChild("Game_Group/Button_Zhankai").gameObject.GetComponent<UIButton>();
        if (UIBtn_Zhankai == null)
        {
            Debug.LogError("加载Button_Zhankai资源失败");
        }
        if (UIBtn_shouqi == null)
        {
            Debug.LogError("加载Shouqi_btn资源失败");
        }

        // A scene-wide lookup by the same control name; this instance receives ShowCollider,
        // OnZhanKai and OnShouqi during state changes.
        xiaZhuController = GameObject.Find(Str_Xiazhu_Control).GetComponent<UIXiaZhuController>();
        if (xiaZhuController == null)
        {
            Debug.LogError("初始化UIXiaZhuController资源失败");
        }
        Total_Chips = PannelSecond_Game_Group.transform.FindChild(Str_Xiazhu_Control + "/Total_Team/Label_All").gameObject.GetComponent<UILabel>();
        // GameObject.Find only sees active objects, so Icon_Team and PanelSecond must be active
        // when this runs.
        Blink_Controll = GameObject.Find("Icon_Team").GetComponent<BlinkController>();

        Panel_Second = GameObject.Find("PanelSecond").gameObject;

        //退出按钮
        UIBtn_Exit = PannelFirst_Game_Group.FindChild("Game_Group/Button_Exit").gameObject.GetComponent<UIButton>();
        if (UIBtn_Exit != null)
        {
            // EventDelegate.Set replaces any existing handlers on the click list instead of adding
            // to them.
            EventDelegate.Set(UIBtn_Exit.onClick, OnBtn_Exit);
        }

        // Blink support is added to every icon first, then all lights are switched off so the
        // board starts dark.
        CommonTool.AddBlinkAllIcon(Icon_Team);
        CommonTool.CloseAllIconLight(Icon_Team);

        EventDelegate.Set(UIBtn_Auto.onClick, OnAutoBetBtnPress);
        EventDelegate.Set(UIBtn_AutoCancel.onClick, OnAutoCancelBtnPress);
        EventDelegate.Set(UIBtn_Xuya.onClick, OnContinueBetBtnPress);
        EventDelegate.Set(UIBtn_Clear.onClick, OnCancelBetBtnPress);
        EventDelegate.Set(UIBtn_Zhankai.onClick, OnZhankaiPress);
        EventDelegate.Set(UIBtn_shouqi.onClick, OnShouqiPress);

        // Each bet button gets a UIXiaZhu with its area index, this view and its labels. The base,
        // chip and centre label lists must be at least as long as the button list; the odds list
        // may be shorter.
        for (int i = 0; i < XiaZhuBtnList.Count; i++)
        {

            UIXiaZhu xiaZhuCar = XiaZhuBtnList[i].gameObject.AddComponent<UIXiaZhu>();
            xiaZhuCar.Index = i;
            xiaZhuCar.MainVeiw = this;
            xiaZhuCar.LabelBase = XiaZhuBaseList[i];
            xiaZhuCar.LabelChip = XiaZhuChipList[i];
            xiaZhuCar.LabelChipZY = XiaZhuBtnZYList[i];

            if (i < XiaZhuBtnGLList.Count)
            {
                xiaZhuCar.LabelChipGL = XiaZhuBtnGLList[i];
            }
            else
            {
                xiaZhuCar.LabelChipGL = null;
            }
        }

        //初始化区域下注筹码
        for (int i = 0; i < XiaZhuChipList.Count; i++)
        {
            // All four label sets show "0" until the first state snapshot fills them.
            XiaZhuChipList[i].text = "0";
        }
        for (int i = 0; i < XiaZhuBaseList.Count; i++)
        {
            XiaZhuBaseList[i].text = "0";
        }
        for (int i = 0; i < XiaZhuBtnZYList.Count; i++)
        {
            XiaZhuBtnZYList[i].text = "0";
        }
        for (int i = 0; i < XiaZhuBtnGLList.Count; i++)
        {
            XiaZhuBtnGLList[i].text = "0";
        }

        // The chip switcher is set up here and again at the end of every state snapshot.
        UIChange_Chip.initNoteChip();

        ///异步加载历史记录
        CommonManager.CreateGameObjectFromAssetBundleImmediate(false, "/Prefab/Game/Item_History.u3d", (GameObject go_) =>
        {
            // The history item prefab from the room's bundle is kept inactive as a template.
            History_pre = go_;
            go_.SetActive(false);
            Debug.LogError("实例化资源  " + go_.name);
        }, GameManager.Instance.CurrentRoomInfo.uNameID);

        // Init is marked done only after all audio has loaded, so the clip arrays are filled by
        // the time _isInit turns true.
        yield return StartCoroutine(LoadingAudioList());

        UseInfoView infoView = Instance.PannelFirst_Game_Group.FindChild("Game_Group").GetComponent<UseInfoView>();
        infoView.ResLoad();
        // Releases DelayShowUser, which polls this flag every half second.
        _isInit = true;
    }

    private void OnBtn_NULL()
    { }

	private void OnBtn_Exit()
	{
        // While any stake is on the table, exit is refused with a notice whose button does
        // nothing; otherwise a confirm dialog calls GameBase_QuitGame when accepted.
        if (GameMainMgr_12200100.Instance.AllNoteMoney > 0)
        {
            TSingleton<UIManager>.Instance.ShowNotifyMessage("您已经下注！请等待开奖后再退出！", new NGUIButtonEvent.ButtonEvent(() =>
            {
                OnBtn_NULL();
            }));
        }
        else
        {
            TSingleton<UIManager>.Instance.ShowNotifyMessage("是否退出游戏？", new NGUIButtonEvent.ButtonEvent(() =>
            {
                GameBase_QuitGame();

            }), false);
        }
	}

    IEnumerator Start()
    {
        // Hands this view to the GameStart singleton and adds AssignDefaultFont; the one-second
        // wait at the end holds back nothing after it.
        Singleton<GameStart>.Instance.FuckStart(this);

        gameObject.AddComponent<AssignDefaultFont>();

        yield return new WaitForSeconds(1.0f);
    }

	#endregion

	#region Layer2 - Utility
    public new void SendGameData(int mainID,int assitID)
    {
        // Sends a message with only main and assistant IDs and no body; the new modifier hides the
        // base version with the same signature.
        NetController.Instance.SendData(mainID, assitID);
    }
    /// <summary>
    /// 玩家积分发生变化
    /// </summary>
    public override void Action_RefleshUserInfo(SUserBaseInfo userInfo)
    {
        // The server value replaces GameTempMoney outright, discarding local adjustments for bets
        // or wins made since.
        base.Action_RefleshUserInfo(userInfo);
        UseInfoView.Instance.GameTempMoney = userInfo.iMoney;
        UseInfoView.Instance.OnUpdateUserInfo(userInfo);
    }

    /// <summary>
    /// 用户进来
    /// </summary>
    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        // When the seated user is the local one, two requests go out: main 150 and main 180, each
        // with assistant 1.
        if (userInfo.uiUserID == _MyUserInfo.uiUserID)
        {
            Debug.Log("玩家坐下！！！！"+userInfo.uiUserID);
            SendGameData(150, 1);
            SendGameData(180, 1);
        }

        int nDeskNO = userInfo.iDeskNO;
        int nDeskStation = userInfo.iDeskStation;
        // Nothing is shown before the local identity is known; EnterGame sets uiUserID.
        if (_MyUserInfo.uiUserID <= 0)
        {
            Debug.Log("Action_UserSit uiUserID=" + _MyUserInfo.uiUserID);
            return;
        }


        int iMyDeskNO = _MyUserInfo.iDeskNO;

        int iMyDeskIndex = _MyUserInfo.iDeskStation;

        // Users at another desk or in another block of eight are rejected. For example, local
        // station 3 (block 0) ignores a user at station 11 (block 1).
        if (nDeskNO != iMyDeskNO || iMyDeskIndex / 8 != nDeskStation / 8)
        {
            Debug.LogError("+++++++++---不能更新用户信息！！！ nDeskNO=" + nDeskNO + " iMyDeskNO=" + iMyDeskNO + " iMyDeskIndex=" + iMyDeskIndex + " nDeskStation=" + nDeskStation);
            return;
        }

        Game_12200100.PlayerTable table = new Game_12200100.PlayerTable();
        table.bBoy = userInfo.bBoy;
        table.iNick = userInfo.szNickName;
        // The slot is the station within its block, e.g. station 14 goes to slot 6.
        table.Index = userInfo.iDeskStation % 8;

        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);

        List<SUserBaseInfo> DeskUsers = new List<SUserBaseInfo>();
        for (int ii = 0; ii < DeskUsers.Count; ii++)
        {
            SUserBaseInfo rusMgr = DeskUsers[ii];

            if (rusMgr != null && iMyDeskNO == rusMgr.iDeskNO)
            {
                if (nDeskStation == rusMgr.iDeskStation)
                {
                    table.bBoy = rusMgr.bBoy;
                    table.iNick = rusMgr.szNickName;
                    table.Index = rusMgr.iDeskStation % 8;
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
                }
                else if (iMyDeskIndex < 8 && rusMgr.iDeskStation < 8)
                {
                    table.bBoy = rusMgr.bBoy;
                    table.iNick = rusMgr.szNickName;
                    table.Index = rusMgr.iDeskStation;
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
                }
                else if (iMyDeskIndex / 8 == rusMgr.iDeskStation / 8)
                {
                    table.bBoy = rusMgr.bBoy;
                    table.iNick = rusMgr.szNickName;
                    table.Index = rusMgr.iDeskStation % 8;
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
                }
                else
                {

                }
                Debug.LogError("-------index=" + ii + " nDeskNO=" + rusMgr.iDeskNO + " iMyDeskNO=" + iMyDeskNO + " iMyDeskIndex=" + iMyDeskIndex + " nDeskStation=" + rusMgr.iDeskStation + "  nick=" + rusMgr.szNickName);
            }
        }
    }

    /// <summary>
    /// 用户进入游戏房间
    /// </summary>
    /// <param name="msgpaa"></param>
    /// <param name="DeskUsers"></param>
    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
        // A negative result code or a uin of zero means entry failed, and no user state is
        // changed.
        if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
        {
            Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
            return;
        }

        // The server-assigned id, desk, station and room are stored on the shared user info, which
        // the seat filters elsewhere read as _MyUserInfo or MyUserInfo.
        MyUserInfo = TSingleton<User>.Instance.UserInfo;
        MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
        MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
        MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
        MyUserInfo.iRoomID = msgpaa.m_usRoomID;

        // Seat display is deferred to a coroutine because it needs both the loaded UI and the
        // first game state.
        StartCoroutine(DelayShowUser(DeskUsers));
    }

    /// <summary>
    /// Polls every 0.5 s until ResLoadAndInit has finished, sends main 150 / assistant 1, then
    /// polls until HandleData has seen the first game-state message. Only then is the local seat
    /// shown, followed by each non-null desk user in the same block of eight at slot station % 8.
    /// One PlayerTable instance is reused for every notification, so receivers must read it when
    /// notified rather than keep it.
    /// </summary>
    IEnumerator DelayShowUser(SUserBaseInfo[] DeskUsers)
    {
        while (!_isInit)
        {
            yield return new WaitForSeconds(0.5f);
        }

        SendGameData(150, 1);

        while (!_isStart)
        {
            yield return new WaitForSeconds(0.5f);
        }
        Game_12200100.PlayerTable table = new Game_12200100.PlayerTable();
        table.bBoy = MyUserInfo.bBoy;
        table.iNick = MyUserInfo.szNickName;
        table.Index = MyUserInfo.iDeskStation % 8;
        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);

        int iMyDeskNO = MyUserInfo.iDeskNO;

        int iMyDeskIndex = MyUserInfo.iDeskStation;

        for (int ii = 0; ii < DeskUsers.Length; ii++)
        {
            SUserBaseInfo rusMgr = DeskUsers[ii];
            //用户不为空，并且同一组座位
            if ((rusMgr != null) && (iMyDeskIndex / 8 == rusMgr.iDeskStation / 8))
            {
                table.bBoy = rusMgr.bBoy;
                table.iNick = rusMgr.szNickName;
                table.Index = rusMgr.iDeskStation % 8;
                gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
            }
        }
    }

    /// <summary>
    /// 玩家用户进来房间
    /// </summary>
    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // A negative flag marks a failed sit-down and is only logged. Otherwise the newcomer is
        // shown when in the local block of eight; m_usSex 1 is read as male, and the nickname is
        // decoded from its byte buffer.
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
            return;
        }

        if (MyUserInfo.iDeskStation / 8 == msgpaa.m_usDeskStation / 8)
        {
            Game_12200100.PlayerTable table = new Game_12200100.PlayerTable();
            table.bBoy = msgpaa.m_usSex == 1 ? true : false;
            table.iNick = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
            table.Index = msgpaa.m_usDeskStation % 8;
            gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
        }

    }

    /// <summary>
    /// 某用户离开
    /// </summary>
    public override void Action_UserLeft(SUserBaseInfo userInfo)
    {
        // Base handling runs first; the seat is then hidden only for a user at the local desk and
        // in the local block of eight.
        base.Action_UserLeft(userInfo);

        Debug.LogError("Action_UserLeft"+ userInfo.uiUserID);

        if (_MyUserInfo.uiUserID <= 0)
        {
            Debug.LogError("Action_UserLeft uiUserID=" + _MyUserInfo.uiUserID);
            return;
        }

        int nDeskNO = userInfo.iDeskNO;
        int nDeskStation = userInfo.iDeskStation;

        //玩家已不在座位上  不处理
        if (nDeskNO == 255 & nDeskStation == 255)
        {
            // The single & evaluates both sides, and the early return needs both desk and station
            // to be 255.
            Debug.LogError("Action_UserLeft uiUserID=" + _MyUserInfo.uiUserID); 
            return;
        }

        int iMyDeskNO = _MyUserInfo.iDeskNO;
        int iMyDeskIndex = _MyUserInfo.iDeskStation;

        if (nDeskNO != iMyDeskNO || iMyDeskIndex / 8 != nDeskStation / 8)
        {
            Debug.LogError("Action_UserLeft 不能更新用户信息！！！ nDeskNO=" + nDeskNO + " iMyDeskNO=" + iMyDeskNO + " iMyDeskIndex=" + iMyDeskIndex + " nDeskStation=" + nDeskStation);
            return;
        }

        Game_12200100.PlayerTable table = new Game_12200100.PlayerTable();
        table.bBoy = userInfo.bBoy;
        table.iNick = userInfo.szNickName;
        table.Index = userInfo.iDeskStation % 8;
        gameFacade.GameFacade_SendNotification("PLAYER_INFO_HIDETABLE", table);

        Debug.LogError("------++-Action_UserLeft 用户离开！！！ nDeskNO=" + nDeskNO + " iMyDeskNO=" + iMyDeskNO + " iMyDeskIndex=" + iMyDeskIndex + " nDeskStation=" + nDeskStation + " " + userInfo.szNickName);
        List<SUserBaseInfo> DeskUsers = new List<SUserBaseInfo>();
        for (int ii = 0; ii < DeskUsers.Count; ii++)
        {
            SUserBaseInfo rusMgr = DeskUsers[ii];

            if (rusMgr != null && iMyDeskNO == rusMgr.iDeskNO)
            {
                if (nDeskStation == rusMgr.iDeskStation)
                {
                    Debug.LogError("---------Action_UserLeft 用户离开！！！ nDeskNO=" + rusMgr.iDeskNO + " iMyDeskNO=" + iMyDeskNO + " iMyDeskIndex=" + iMyDeskIndex + " nDeskStation=" + rusMgr.iDeskStation + " " + rusMgr.szNickName);

                    table.bBoy = userInfo.bBoy;
                    table.iNick = userInfo.szNickName;
                    table.Index = userInfo.iDeskStation % 8;
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_HIDETABLE", table);
                }
                else if (iMyDeskIndex < 8 && rusMgr.iDeskStation < 8)
                {
                    table.bBoy = rusMgr.bBoy;
                    table.iNick = rusMgr.szNickName;
                    table.Index = rusMgr.iDeskStation;
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
                }
                else if (iMyDeskIndex / 8 == rusMgr.iDeskStation / 8)
                {
                    table.bBoy = rusMgr.bBoy;
                    table.iNick = rusMgr.szNickName;
                    table.Index = rusMgr.iDeskStation % 8;
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
                }

            }
        }
    }

    /// <summary>
    /// 玩家用户离开房间
    /// </summary>
    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {
        // Mirrors PlayerEnterRoom but sends PLAYER_INFO_HIDETABLE; failed leaves with a negative
        // flag are only logged.
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }

        if (MyUserInfo.iDeskStation / 8 == msgpaa.m_usDeskStation / 8)
        {
            Game_12200100.PlayerTable table = new Game_12200100.PlayerTable();
            table.bBoy = msgpaa.m_ussex == 1 ? true : false;
            table.iNick = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
            table.Index = msgpaa.m_usDeskStation % 8;
            gameFacade.GameFacade_SendNotification("PLAYER_INFO_HIDETABLE", table);
        }
    }

    void RefreshUserList(List<SUserBaseInfo> RoomUserList)
    {
        // Shows each seated user in the list (desk and station not 255) who is the local user or
        // at the local desk in the same block of eight, each at slot station % 8.
        if (!mShowHead)
        {
            Debug.LogError("RefreshUserList 不能显示头像！");
            return;
        }

        uint uid = (uint)_MyUserInfo.uiUserID;

        if (uid <= 0)
        {
            Debug.LogError("UserID=" + uid);
            return;
        }

        int curDesk = _MyUserInfo.iDeskNO;
        int curStation = _MyUserInfo.iDeskStation;

        for (int i = 0; i < RoomUserList.Count; i++)
        {
            if (RoomUserList[i].iDeskNO == 255 || RoomUserList[i].iDeskStation == 255)
            {
                continue;
            }

            Game_12200100.PlayerTable table = new Game_12200100.PlayerTable();
            table.bBoy = RoomUserList[i].bBoy;
            table.iNick = RoomUserList[i].szNickName;
            table.Index = RoomUserList[i].iDeskStation % 8;

            if (uid == RoomUserList[i].uiUserID)
            {
                gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
            }

            //同桌或者同桌同游戏桌子
            if (curDesk == RoomUserList[i].iDeskNO)
            {
                if (curStation < 8 && RoomUserList[i].iDeskStation < 8)
                {
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
                }
                else if (curStation / 8 == RoomUserList[i].iDeskStation / 8)
                {
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
                }
            }
        }
    }

    void UserInfoMgr_OnRefreshUser(List<GameUser> obj)
    {
        // Uses the same filter as RefreshUserList, but the local-user and same-desk branches
        // exclude each other, so each entry is sent at most once. bBoy arrives as a byte where 1
        // means male, and one PlayerTable is reused across the loop.
        if (!mShowHead)
        {
            Debug.LogError("UserInfoMgr_OnRefreshUser 不能显示头像！");
            return;
        }

        uint uid = (uint)_MyUserInfo.uiUserID;
        if (uid <= 0)
        {
            Debug.LogError("UserInfoMgr_OnRefreshUser UserID=0！");
            return;
        }

        int curDesk = _MyUserInfo.iDeskNO;
        int curStation = _MyUserInfo.iDeskStation;

        Game_12200100.PlayerTable table = new Game_12200100.PlayerTable();
        foreach (GameUser info in obj)
        {
            if (info.iDeskNO == 255 || info.iDeskStation == 255)
            {
                continue;
            }

            table.bBoy = (info.bBoy == 1) ? true : false;
            table.iNick = info.szNickName;
            table.Index = info.iDeskStation % 8;

            if (uid == info.uiUserID)
            {
                gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
            }
            else if (curDesk == info.iDeskNO)
            {
                if (curStation < 8 && info.iDeskStation < 8)
                {
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
                }
                else if (curStation / 8 == info.iDeskStation / 8)
                {
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
                }
            }
        }
    }

    void UserInfoMgr_OnUserSitDown(SUserBaseInfo obj)
    {
        // Shows a user who sat down if they are the local user or share the local desk and block
        // of eight; a desk or station of 255 is logged and ignored.
        if (!mShowHead)
        {
            Debug.Log("UserInfoMgr_OnUserSitDown 不能显示头像！");
            return;
        }

        if (obj.iDeskNO == 255 || obj.iDeskStation == 255)
        {
            Debug.LogError("UserInfoMgr_OnUserSitDown 用户坐下错误：  " + obj.szNickName + " 坐位 (" + obj.iDeskNO + "," + obj.iDeskStation + ")");
            return;
        }

        Game_12200100.PlayerTable table = new Game_12200100.PlayerTable();
        table.bBoy = obj.bBoy ;
        table.iNick = obj.szNickName;
        table.Index = obj.iDeskStation % 8;

        uint uid = (uint)_MyUserInfo.uiUserID;

        int curDesk = _MyUserInfo.iDeskNO;
        int curStation = _MyUserInfo.iDeskStation;

        if (uid == obj.uiUserID)
        {
            gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
        }
        //只显示同一组座位的人
        else if (curDesk == obj.iDeskNO)
        {
            if (curStation < 8 && obj.iDeskStation < 8)
            {
                gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
            }
            else if (curStation / 8 == obj.iDeskStation / 8)
            {
                gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWTABLE", table);
            }
        }
    }

    void UserInfoMgr_OnUserStandUp(SUserBaseInfo obj)
    {
        // Hides a user who stood up when they were at the local desk in the local block. There is
        // no separate local-user branch here, and nothing is sent before the local id is known.
        if (!mShowHead)
        {
            return;
        }
        
        Game_12200100.PlayerTable table = new Game_12200100.PlayerTable();
        table.bBoy = obj.bBoy;
        table.iNick = obj.szNickName;
        table.Index = obj.iDeskStation % 8;

        Debug.LogError("玩家起来：桌子 (" + obj.iDeskNO + " ，" + obj.iDeskStation + ") 性别：" + table.bBoy + " 昵称是：" + table.iNick);

        uint uid = (uint)_MyUserInfo.uiUserID;
        if (uid <= 0)
        {
            return;
        }

        int curDesk = _MyUserInfo.iDeskNO;
        int curStation = _MyUserInfo.iDeskStation;
        if (curDesk == obj.iDeskNO)
        {
            if (curStation < 8 && obj.iDeskStation < 8)
            {
                gameFacade.GameFacade_SendNotification("PLAYER_INFO_HIDETABLE", table);
            }
            else if (curStation / 8 == obj.iDeskStation / 8)
            {
                gameFacade.GameFacade_SendNotification("PLAYER_INFO_HIDETABLE", table);
            }
        }
    }

    //刷新游戏状态
    public void OnSetGameStation(object data)
    {
        // Applies a full state snapshot (assistant 2). The head gives the state and the head flag,
        // and the same bytes are then read again as the state-specific struct. Money fields arrive
        // in server units and go through GoldRateSToC. Chip and SelfAreaNotes are converted in
        // place by ChangeMoneyBase before being copied into the manager, while Base is copied as
        // received. Each branch rebuilds ResultList from the packed history, and all labels are
        // redrawn at the end.
        byte[] mainData = data as byte[];
        if (mainData == null || mainData.Length <= 0)
        {
            return;
        }

        GameStation_Head head = DataParse.BytesToStruct<GameStation_Head>(mainData);

        // Station must be set before the branches below; AutoContinueNote and the clear-bets
        // handler only send while it is 1.
        GameMainMgr_12200100.Instance.Station = head.bStation;

        mShowHead = (head.ShowHead == 1);

        if (mShowHead)
        {
            Obj_Head.SetActive(mShowHead);
            RefreshUserList(new List<SUserBaseInfo>());
        }

        GameMainMgr_12200100.Instance.IsReceiveData = true;

        Logger.Info(LoggerType.LOG_CLIENT, "开始游戏 Station = " + GameMainMgr_12200100.Instance.Station);
        // The round win is cleared before the branches; the reveal and settlement branches set it
        // again from the snapshot.
        GameMainMgr_12200100.Instance.WinLoseMoney = 0;
        UseInfoView.Instance.GameTempMoney = _MyUserInfo.iMoney;
        UseInfoView.Instance.OnUpdateUserInfo();
        //初始转换
        if (GameMainMgr_12200100.Instance.Station == 1)
        {
            gameFacade.GameFacade_SendNotification("UI_HIDE_SPRIZE", null);
            xiaZhuController.ShowCollider(false);
            xiaZhuController.OnZhanKai();
            PlayBGM("bg");
            GameStateData_Note msg = DataParse.BytesToStruct<GameStateData_Note>(mainData);

            msg.SelfTotalNotes = CommonManager.GoldRateSToC(msg.SelfTotalNotes);

            Array.Copy(msg.Base, 0, GameMainMgr_12200100.Instance.Base, 0, GameMainMgr_12200100.Instance.Base.Length);
            ChangeMoneyBase(msg.Chip);
            Array.Copy(msg.Chip, 0, GameMainMgr_12200100.Instance.ChipTypes, 0, GameMainMgr_12200100.Instance.ChipTypes.Length);
            ChangeMoneyBase(msg.SelfAreaNotes);

            Array.Copy(msg.SelfAreaNotes, 0, GameMainMgr_12200100.Instance.MyXiaChip, 0, GameMainMgr_12200100.Instance.MyXiaChip.Length);
            // iLeftTick is in milliseconds. For example, 25300 rounds to 25 s, and auto repeat-bet
            // then fires after 25 - 18 = 7 s; with less than 18 s left it fires after 0.1 s
            // instead.
            int time = Mathf.RoundToInt((float)msg.iLeftTick * 0.001f);
            StartClock(time, () => { });
            float bLastTime = (time - 18) < 0 ? 0.1f : (time - 18);
            Invoke("AutoContinueNote", bLastTime);
            
            // AllNoteMoney also decides whether OnBtn_Exit allows leaving.
            GameMainMgr_12200100.Instance.AllNoteMoney = msg.SelfTotalNotes;
            // Bets already placed this round are taken off the displayed money so it matches what
            // the player still holds.
            UseInfoView.Instance.GameTempMoney -= msg.SelfTotalNotes;
            UseInfoView.Instance.OnUpdateUserInfo(_MyUserInfo.iMoney);

            AddResultList(msg.ResultCount, msg.ResultList);
            UI_Result.UpdateResultList(GameMainMgr_12200100.Instance.ResultList);
            Debug.LogWarning("更新历史记录");

            // The loading scene is hidden only once, by whichever betting-state handler runs
            // first.
            if (!isDestroyLoadingFlag)
            {
                isDestroyLoadingFlag = true;
                GameBase_HideGameLoadingScene();//已进入游戏界面
            }

            gameFacade.GameFacade_SendNotification("PLAYER_INFO_ALLHIDE", null);
            gameFacade.GameFacade_SendNotification("UI_HIDE_SPRIZE", null);
            gameFacade.GameFacade_SendNotification("UI_CLREARESULTLIST", null);
            gameFacade.GameFacade_SendNotification("GAMEEFFECT_SHOWFISH", null);
        }
        else if (GameMainMgr_12200100.Instance.Station == 2)//开奖动画
        {
            // State 2 is the prize reveal: the collider blocks betting, and a snapshot starts no
            // spin animation.
            gameFacade.GameFacade_SendNotification("UI_HIDE_SPRIZE", null);

            GameStateData_OpenPrize msg = DataParse.BytesToStruct<GameStateData_OpenPrize>(mainData);

            msg.WinMoney = CommonManager.GoldRateSToC(msg.WinMoney);
            msg.SelfTotalNotes = CommonManager.GoldRateSToC(msg.SelfTotalNotes);

            if (msg.PrizeSpecial == 1 || msg.PrizeSpecial == 3)
            {
                // For PrizeSpecial 1 or 3 the prize index is replaced by the first byte of
                // mSpecial.
                msg.PrizeIndex = msg.mSpecial[0];
            }

            Debug.LogWarning("GAME_STATE.STATE_OPENPRIZE");


            xiaZhuController.ShowCollider(true);

            Debug.LogError("GameMainMgr.Instance.Base.Length:"+GameMainMgr_12200100.Instance.Base.Length+
                "      msg.Base:"+msg.Base.Length+
                "data.legth:"+ mainData.Length);
            Array.Copy(msg.Base, 0, GameMainMgr_12200100.Instance.Base, 0, GameMainMgr_12200100.Instance.Base.Length);
            ChangeMoneyBase(msg.Chip);
            Array.Copy(msg.Chip, 0, GameMainMgr_12200100.Instance.ChipTypes, 0, GameMainMgr_12200100.Instance.ChipTypes.Length);

            ChangeMoneyBase(msg.SelfAreaNotes);
            Array.Copy(msg.SelfAreaNotes, 0, GameMainMgr_12200100.Instance.MyXiaChip, 0, GameMainMgr_12200100.Instance.MyXiaChip.Length);

            GameMainMgr_12200100.Instance.AllNoteMoney = msg.SelfTotalNotes;
            GameMainMgr_12200100.Instance.WinLoseMoney = msg.WinMoney;

            UseInfoView.Instance.GameTempMoney -= msg.SelfTotalNotes;
            UseInfoView.Instance.OnUpdateUserInfo(_MyUserInfo.iMoney);

            Debug.LogWarning("开奖索引：" + msg.PrizeIndex);
            Debug.LogWarning("庄闲和：" + msg.PrizeZXH);
            Debug.LogWarning("特殊奖：" + msg.PrizeSpecial);
            Debug.LogWarning("车子路点索引：" + msg.PrizeRoadIndex);

            mSpecialList = new byte[4];
            // mSpecial must hold at least four bytes for this copy.
            System.Array.Copy(msg.mSpecial, 0, mSpecialList, 0, 4);

            AddResultList(msg.ResultCount, msg.ResultList);
            if (UI_Result != null)
            {
                UI_Result.UpdateResultList(GameMainMgr_12200100.Instance.ResultList);
            }
            
            Debug.LogWarning("游戏启动 更新历史记录");
            Logger.Info(LoggerType.LOG_CLIENT, "收到历史记录长度 =  " + msg.ResultCount);
        }
        else if (GameMainMgr_12200100.Instance.Station == 3)
        {
            GameStateData_Account msg = DataParse.BytesToStruct<GameStateData_Account>(mainData);

            msg.WinMoney = CommonManager.GoldRateSToC(msg.WinMoney);
            msg.SelfTotalNotes = CommonManager.GoldRateSToC(msg.SelfTotalNotes);

            // These copies sit in try/catch, so an array length mismatch is logged and the rest of
            // the settlement snapshot still applies.
            try
            {
                Array.Copy(msg.Base, 0, GameMainMgr_12200100.Instance.Base, 0, GameMainMgr_12200100.Instance.Base.Length);
                ChangeMoneyBase(msg.Chip);
                Array.Copy(msg.Chip, 0, GameMainMgr_12200100.Instance.ChipTypes, 0, GameMainMgr_12200100.Instance.ChipTypes.Length);
                ChangeMoneyBase(msg.SelfAreaNotes);

                Array.Copy(msg.SelfAreaNotes, 0, GameMainMgr_12200100.Instance.MyXiaChip, 0, GameMainMgr_12200100.Instance.MyXiaChip.Length);
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }

            GameMainMgr_12200100.Instance.AllNoteMoney = msg.SelfTotalNotes;
            GameMainMgr_12200100.Instance.WinLoseMoney = msg.WinMoney;

            Debug.LogWarning("开奖索引：" + msg.PrizeIndex);
            Debug.LogWarning("庄闲和：" + msg.PrizeZXH);
            Debug.LogWarning("特殊奖：" + msg.PrizeSpecial);
            Debug.LogWarning("车子路点索引：" + msg.PrizeRoadIndex);
            AddResultList(msg.ResultCount, msg.ResultList);
            if (UI_Result != null)
            {
                UI_Result.UpdateResultList(GameMainMgr_12200100.Instance.ResultList);
            }
            Debug.LogWarning("更新历史记录");
            Logger.Info(LoggerType.LOG_CLIENT, "收到历史记录长度 =  " + msg.ResultCount);
        }
        else
        {
            // Any other state counts as waiting: music stops and both clocks are set to zero.
            AudioManager.StopBGM();
            GameStateData_Wait msg = DataParse.BytesToStruct<GameStateData_Wait>(mainData);
            try
            {
                Array.Copy(msg.Base, 0, GameMainMgr_12200100.Instance.Base, 0, GameMainMgr_12200100.Instance.Base.Length);
                ChangeMoneyBase(msg.Chip);
                Array.Copy(msg.Chip, 0, GameMainMgr_12200100.Instance.ChipTypes, 0, GameMainMgr_12200100.Instance.ChipTypes.Length);
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
            StartClock(0, () => { });

            AddResultList(msg.ResultCount, msg.ResultList);
            UI_Result.UpdateResultList(GameMainMgr_12200100.Instance.ResultList);

            Debug.LogWarning("更新历史记录");

            Logger.Info(LoggerType.LOG_CLIENT, "收到历史记录长度 =  " + msg.ResultCount);
        }
        // Redraws bases, per-area stakes, total stake and win from the manager values just filled.
        RefreshBase();
        UpdateBet();
        UpdateTotalChips();
        UpdateWinLoseMoney();

        if (UIChange_Chip != null)
        {
            UIChange_Chip.initNoteChip();
        }
    }



    void ChangeMoneyBase(int[] chipArray)
    {
        // Converts each entry from server to client money units in place, so the caller's array
        // changes. Callers convert before copying into the manager, so the stored values end up in
        // client units.
        int count = chipArray.Length;
        for (int i = 0; i < count; i++)
        {
            chipArray[i] = CommonManager.GoldRateSToC(chipArray[i]);
        }
    }

    public void Action_NO_MONEY_NOTI_GAME()
    {
    }

    //退出游戏
    public void OnQuitGame()
    {
        Debug.LogError("暂时注释，需要修复");
    }
    //接受数据
    public override void HandleData(NetMessageHead headStruct, byte[] dataMsg)
    {
        // Base handling runs first. The log text names the assistant IDs: 2 game station snapshot,
        // 53 state update, 56 player bet, 57 repeat bet, 59 cancel bets, 62 bonus selection
        // result, 75 per-player bet table and 80 statistics. Other IDs are ignored.
        base.HandleData(headStruct, dataMsg);
        Debug.LogWarning("   " + headStruct + "   " + headStruct.dwAssistantID);
        switch (headStruct.dwAssistantID)
        {
            case 2://游戏状态
                Debug.Log("开始游戏" + headStruct.dwAssistantID);
                // _isStart must be set here so DelayShowUser can finish showing seats; the loading
                // panel is then given 60 s of showing time.
                _isStart = true;
                OnSetGameStation(dataMsg);
                GameLoading loading = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.GameLoading, true) as GameLoading;
                loading.SetShowingTime(60.0f);

                Logger.Info(LoggerType.LOG_CLIENT, "收到服务器协议ASS_GM_GAME_STATION  ID= " + headStruct.dwAssistantID);

                break;
            case 53:
                Debug.Log("!!!!!!!!!!游戏状态更新");
                // State updates run inside try/catch: an exception is logged, the rest of that
                // update is skipped, and later messages are still handled.
                try
                {
                    OnUpdateGameStation(dataMsg);
                }
                catch(System.Exception ex)
                {
                    Debug.Log("fuck!  "+ ex.Message+"  :"+ex.StackTrace);
                }
                Logger.Info(LoggerType.LOG_CLIENT, "收到服务器协议ASS_GAMESTATE_UPDATE  ID= " + headStruct.dwAssistantID);
                break;
            case 56:
                GameMainMgr_12200100.Instance.NoteMoney(dataMsg);
                Logger.Info(LoggerType.LOG_CLIENT, "收到服务器协议ASS_PLAYER_NOTE  ID= " + headStruct.dwAssistantID);
                break;
            case 57:
                GameMainMgr_12200100.Instance.ContinueNote(dataMsg);
                Logger.Info(LoggerType.LOG_CLIENT, "收到服务器协议ASS_PLAYER_CONTINUE_NOTE  ID= " + headStruct.dwAssistantID);
                break;
            case 59:
                GameMainMgr_12200100.Instance.CancelAllNote(dataMsg);
                Logger.Info(LoggerType.LOG_CLIENT, "收到服务器协议ASS_PLAYER_CANCEL_NOTE  ID= " + headStruct.dwAssistantID);
                break;
            case 62://选择彩金触发奖
                if (Instance != null)
                {
                    Instance.OnSelectPrize(dataMsg);
                    Logger.Info(LoggerType.LOG_CLIENT, "收到服务器协议ASS_SECOND_PRIZE  ID= " + headStruct.dwAssistantID);
                }
                break;
            case 75://用户信息

                if (Instance != null)
                {
                    // dwHandleCode tells OnUpdateTableInfo whether this packet starts a new list
                    // (0) or continues one.
                    Instance.OnUpdateTableInfo(dataMsg, headStruct.dwHandleCode);
                }
                break;
            case 80:
                Debug.LogError("-----------统计信息");
                GameMainMgr_12200100.Instance.NoteMoneyStatistics(dataMsg);
                break;
            default:
                break;
        }
    }

    public void PlayBGM(string name)
    {
        // Looks up the clip by its name's index in BGMListStr and passes both to AudioManager.
        AudioClip clip = BGMList[GetAudioIndex(name, BGMListStr)];
        AudioManager.PlayBGM(name, clip);
    }
    public void PlayEffect(string name)
    {
        // Effects stay silent until the loading scene has been hidden for the first time.
        if (!isDestroyLoadingFlag)
        {
            return;
        }
        AudioClip clip = EffectList[GetAudioIndex(name, EffectListStr)];
        AudioManager.PlayEffectAudio(name, clip);
    }
    public void PlayLoopAudio(string name)
    {
        AudioClip clip = LoopList[GetAudioIndex(name, LoopStr)];
        AudioManager.PlayLoopAudio(name, clip);
    }
    /// <summary>
    /// 播放开奖音效
    /// </summary>
    /// <param name="Index"></param>
    public void PlayCardPrizeEffectAudio(byte Index)
    {
        // Indices 0 to 11 play Card_0 to Card_11; larger values are ignored, and a byte cannot be
        // negative.
        if (Index >= 12)
        {
            return;
        }

        Instance.PlayEffect("Card_" + Index);
    }
    //游戏状态更新
    public void OnUpdateGameStation(byte[] mainData)
    {
        // Handles a live state change (assistant 53). The head struct gives the new state, and the
        // same bytes are then reread as the state-specific struct. State 1 resets the round and
        // opens betting, state 2 starts the reveal, and state 3 settles and shows the result
        // panel.
        if (mainData == null || mainData.Length <= 0)
        {
            return;
        }
        
        Debug.LogError(" tester  GameStateUpdate.Length:" + DataParse.GetStructLength<GameStateUpdate>() + "     mainData.Length:" + mainData.Length);
        GameStateUpdate state = DataParse.BytesToStruct<GameStateUpdate>(mainData);

        GameMainMgr_12200100.Instance.Station = state.iState;
        Debug.Log("[" + DateTime.Now + "]状态切换" + GameMainMgr_12200100.Instance.Station);
        if (GameMainMgr_12200100.Instance.Station == 1)
        {
            // Displayed money returns to the server balance, dropping the previous round's local
            // adjustments.
            UseInfoView.Instance.GameTempMoney = _MyUserInfo.iMoney;

            PlayBGM("bg");
            StopAllAnimation(true);
            xiaZhuController.ShowCollider(false);
            // Station is already 1, so this clear-bets call passes its state check, sends a cancel
            // request and plays its empty sound.
            OnCancelBetBtnPress();

            GameStateUpdate_Note msg = DataParse.BytesToStruct<GameStateUpdate_Note>(mainData);
            Array.Copy(msg.Base, 0, GameMainMgr_12200100.Instance.Base, 0, GameMainMgr_12200100.Instance.Base.Length);
            RefreshBase();
            // Tick is in milliseconds and is rounded to whole seconds for both clocks; auto
            // repeat-bet follows half a second later.
            int time = Mathf.RoundToInt((float)msg.Tick * 0.001f);
            StartClock(time, () => { });
            Invoke("AutoContinueNote", 0.5f);
            // Own and all-player stakes are zeroed before UpdateBet so every stake label starts
            // the round at 0.
            Array.Clear(GameMainMgr_12200100.Instance.MyXiaChip, 0, GameMainMgr_12200100.Instance.MyXiaChip.Length);
            Array.Clear(GameMainMgr_12200100.Instance.AllAreaNoteChip, 0, GameMainMgr_12200100.Instance.AllAreaNoteChip.Length);
            UpdateBet();
            // Starts the one-second bank lock counted down in Update.
            _forbidUseBankRestTime = 1f;
            GameMainMgr_12200100.Instance.AllNoteMoney = 0;
            GameMainMgr_12200100.Instance.AllNoteChip = 0;
            UpdateTotalChips();

            GameMainMgr_12200100.Instance.WinLoseMoney = 0;
            ShowWinMoneyBg(false);
            UpdateWinLoseMoney();

            if (!isDestroyLoadingFlag)
            {
                isDestroyLoadingFlag = true;
                GameBase_HideGameLoadingScene();//已进入游戏界面
            }

            gameFacade.GameFacade_SendNotification("PLAYER_INFO_ALLHIDE", null);
            gameFacade.GameFacade_SendNotification("UI_HIDE_SPRIZE", null);
            gameFacade.GameFacade_SendNotification("UI_CLREARESULTLIST", null);
            gameFacade.GameFacade_SendNotification("GAMEEFFECT_SHOWFISH", null);

            xiaZhuController.OnZhanKai();
        }
        else if (GameMainMgr_12200100.Instance.Station == 2)//开奖动画
        {
            if (UI_Clock_Controller != null)
            {
                // Betting is over, so the control-area clock is forced to its end.
                UI_Clock_Controller.SetTimeOver();
                
            }
            
            AudioManager.StopBGM();


            GameStateUpdate_OpenPrize msg = DataParse.BytesToStruct<GameStateUpdate_OpenPrize>(mainData);

            msg.WinLoseMoney = CommonManager.GoldRateSToC(msg.WinLoseMoney);

            if (isDestroyLoadingFlag)
            {
                // Pannel is only shown once loading is over.
                Pannel.SetActive(true);
            }

            xiaZhuController.ShowCollider(true);
            // During the reveal the collider blocks betting and the control collapses.
            xiaZhuController.OnShouqi();

            mSpecialList = new byte[4];
            Blink_Controll.InitCarTeam();
            System.Array.Copy(msg.mSpecial, 0, mSpecialList, 0, 4);

            if (msg.PrizeSpecial == 1 || msg.PrizeSpecial == 3)
            {
                msg.PrizeIndex = msg.mSpecial[0];
            }

            // The history is redrawn before the new result is added below, so it shows past rounds
            // while the spin runs; OnAnimationComplete redraws it with the new entry.
            UI_Result.UpdateResultList(GameMainMgr_12200100.Instance.ResultList);
            Debug.LogWarning("更新历史记录");
            // Runs as a coroutine because some specials wait 10 s before spinning.
            StartCoroutine(PlayOpenPrizeAnimation(msg.PrizeIndex, msg.PrizeZXH, msg.PrizeSpecial, msg.PrizePoint));
            GameMainMgr_12200100.Instance.WinLoseMoney = msg.WinLoseMoney;
            // The server's prize index is mapped to a result index before it is stored; this new
            // entry is what settlement and CheckEffect read as the last result.
            int actIndex = CommonTool.GetResultIndexBySprizeIndex(msg.PrizeIndex);
            GameMainMgr_12200100.Instance.NoteMoneyStatisticsCount(actIndex, msg.PrizeSpecial, msg.mSpecial);
            GameMainMgr_12200100.Instance.ResultList.Add(new ResultIterm(msg.PrizeZXH, actIndex, msg.PrizeSpecial));

            Debug.LogWarning("开奖路点索引：" + msg.PrizeIndex);
            Debug.LogWarning("庄闲和：" + msg.PrizeZXH);
            Debug.LogWarning("特殊奖：" + msg.PrizeSpecial);
            Debug.LogWarning("彩金：" + msg.PrizePoint);
            Debug.LogWarning("玩家输赢钱：" + msg.WinLoseMoney);

            // Each special type starts its own full-screen effect; CARD_SPECIAL_PRIZE also passes
            // the prize points.
            switch ((PRIZE_SPECIAL_TYPE)msg.PrizeSpecial)
            {
                case PRIZE_SPECIAL_TYPE.CARD_SPECIAL_PRIZE:
                    //彩金烟花动画
					gameFacade.GameFacade_SendNotification("GAMEEFFECT_CAIJIN", msg.PrizePoint);
					break;
				case PRIZE_SPECIAL_TYPE.CARD_SPECIAL_AIRPLANE:
					gameFacade.GameFacade_SendNotification("GAMEEFFECT_DSY", null);
					break;
				case PRIZE_SPECIAL_TYPE.CARD_SPECIAL_DOUBLE:
					gameFacade.GameFacade_SendNotification("GAMEEFFECT_DOUBLE", null);
					break;
				case PRIZE_SPECIAL_TYPE.CARD_SPECIAL_BOMB:
					gameFacade.GameFacade_SendNotification("GAMEEFFECT_DSX", null);
					break;
				case PRIZE_SPECIAL_TYPE.CARD_SPECIAL_MAX:
					break;
				default:
					break;
			}
            gameFacade.GameFacade_SendNotification("GAMEEFFECT_HIDEFISH", null);
            gameFacade.GameFacade_SendNotification("UI_HIDE_SPRIZE", null);

            // Any open settings, bank, help or message dialog is found by name and closed so that
            // none stays over the reveal.
            GameObject gc = GameObject.Find("Game_Set");
            if (gc != null)
            {
                gc.GetComponent<YaFenGameSet>().Close_GameSet();
            }

            GameObject bc = GameObject.Find("Game_Bank");
            if (bc != null)
            {
                bc.GetComponent<UIBank>().OnBtnClosePress();
            }

            GameObject help = GameObject.Find("Game_Help");
            if (help != null)
            {
                help.GetComponent<UIGameHelp>().OnBtnCancelPress();
            }

            //关闭提示框
            GameObject showmsgbox = GameObject.Find("ShowMsgBox");
            if (showmsgbox != null)
            {
                showmsgbox.GetComponent<UIShowBox>().OnBtnClosePress();
            }
        }
        else if (GameMainMgr_12200100.Instance.Station == 3)
        {
            if (gameFacade != null)
            {
                gameFacade.GameFacade_SendNotification("UI_CLREARESULTLIST", null);
            }

            // Settlement is built from the latest ResultList entry, added during the reveal, so
            // the list must not be empty here.
            ResultIterm lastIndex = null;
            if (GameMainMgr_12200100.Instance.ResultList.Count > 0)
            {
                lastIndex = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 1];
            }


            SprizeResult prize = new SprizeResult();
            int car1;
            

            // bySpecailIndex picks the payout shape. Entries without a special keep the -1 set by
            // AddResultList and take the default branch. For case 3, result 7 gives car1 = 1 and
            // types 1, 4, 7 and 10 with their bases.
            switch (lastIndex.bySpecailIndex)
            {
                //彩金
                case 0:
                    // The prize points from Blink_Controll are added to the base of the hit area.
                    prize.BetCar1 = GameMainMgr_12200100.Instance.Base[lastIndex.byResultIndex] + Blink_Controll.GetPrizePoints();
                    prize.type1 = (CAR_TYPE)((int)lastIndex.byResultIndex % 12);
                    break;
                //大三元
                case 1:
                    // GetDaSanYuan returns the first of three consecutive types; for example,
                    // result 7 gives 6, so the types are 6, 7 and 8.
                    int car = GetDaSanYuan(lastIndex.byResultIndex);

                    prize.type1 = (CAR_TYPE)car;
                    prize.type2 = (CAR_TYPE)(car + 1);
                    prize.type3 = (CAR_TYPE)(car + 2);

                    prize.BetCar1 = GameMainMgr_12200100.Instance.Base[(int)prize.type1];
                    prize.BetCar2 = GameMainMgr_12200100.Instance.Base[(int)prize.type2];
                    prize.BetCar3 = GameMainMgr_12200100.Instance.Base[(int)prize.type3];
                    break;
                //大对了
                case 2:
                    // The double special pays twice the base of the hit area.
                    prize.BetCar1 = GameMainMgr_12200100.Instance.Base[lastIndex.byResultIndex] * 2;
                    prize.type1 = (CAR_TYPE)((int)lastIndex.byResultIndex % 12);
                    break;
                //大四喜
                case 3:
                    car1 = lastIndex.byResultIndex % 3;

                    prize.type1 = (CAR_TYPE)car1;
                    prize.type2 = (CAR_TYPE)(car1 + 3);
                    prize.type3 = (CAR_TYPE)(car1 + 6);
                    prize.type4 = (CAR_TYPE)(car1 + 9);

                    prize.BetCar1 = GameMainMgr_12200100.Instance.Base[car1];
                    prize.BetCar2 = GameMainMgr_12200100.Instance.Base[car1 + 3];
                    prize.BetCar3 = GameMainMgr_12200100.Instance.Base[car1 + 6];
                    prize.BetCar4 = GameMainMgr_12200100.Instance.Base[car1 + 9];
                    break;
                default:
                    prize.BetCar1 = GameMainMgr_12200100.Instance.Base[lastIndex.byResultIndex];
                    prize.type1 = (CAR_TYPE)((int)lastIndex.byResultIndex % 12);
                    break;
            }

            prize.PrizeSpecial = lastIndex.bySpecailIndex;
            prize.rrp = (RRP_TYPE)lastIndex.byZXHType;
            // ZXH types 0 and 2 pay 2; any other type pays 8.
            if (lastIndex.byZXHType == 0 || lastIndex.byZXHType == 2)
            {
                prize.BetRRp = 2;
            }
            else
            {
                prize.BetRRp = 8;
            }

            prize.PlayerScore = GameMainMgr_12200100.Instance.WinLoseMoney;
            // The round win is added to the displayed money, and a fresh balance is then requested
            // from the server.
            UseInfoView.Instance.GameTempMoney += GameMainMgr_12200100.Instance.WinLoseMoney;
            UseInfoView.Instance.OnUpdateUserInfo(_MyUserInfo);

            GameManager.Instance.RequestGetUserMoney();

            // Seat highlights are sent before the result panel appears.
            CheckEffect();
            gameFacade.GameFacade_SendNotification("UI_SHOW_SPRIZE", prize);
            // Pannel, shown at reveal start, is hidden for settlement, and both clocks drop to
            // zero.
            Pannel.SetActive(false);
            StartClock(0, () => { });
        }
    }

    /// <summary>
    /// 获取大三元索引
    /// </summary>
    /// <param name="byResultIndex"></param>
    /// <returns></returns>
    public int GetDaSanYuan(int byResultIndex)
    {
        // Rounds a result index down to the first of its group of three. A quotient of 0 to 3
        // gives 0, 3, 6 or 9; for example, 10 / 3 = 3 gives 9. Any other quotient leaves 0.
        int res = 0;

        int index = byResultIndex / 3;

        if (index == 0)
        {
            res = 0;
        }

        if (index == 1)
        {
            res = 3;
        }

        if (index == 2)
        {
            res = 6;
        }

        if (index == 3)
        {
            res = 9;
        }

        return res;
    }

    //----选择彩金后得到的奖励
    public void OnSelectPrize(object data)
    {
        // Applies the server's reply to a bonus choice. The won amount, converted to client units,
        // is added to both the displayed money and the round win. The chosen slot on the open
        // Game_KJ panel shows its base, and two seconds later ShowSelectPrize announces the
        // result.
        byte[] pData = data as byte[];
        if (pData == null || pData.Length <= 0)
        {
            return;
        }

        SelectPrizeResultTag result = DataParse.BytesToStruct<SelectPrizeResultTag>(pData);
        result.winLoseMoney = CommonManager.GoldRateSToC(result.winLoseMoney);
        UseInfoView.Instance.GameTempMoney += result.winLoseMoney;
        GameMainMgr_12200100.Instance.WinLoseMoney += result.winLoseMoney;

        GameObject kjObj = GameObject.Find("Game_KJ");
        UIRewardSelect mUI = kjObj != null ? kjObj.GetComponent<UIRewardSelect>() : null;
        if (mUI)
        {
            mUI.UpdateRewardBase(GameMainMgr_12200100.Instance.SelectPrizeIndex, result.nBase);
        }

        // Kept for ShowSelectPrize, which runs after the delay.
        WinLoseMoney = result.winLoseMoney;
        //2秒后出选择结果
        Invoke("ShowSelectPrize", 2.0f);
    }

    void ShowSelectPrize()
    {
        // Plays bonus2 and redraws the user panel, congratulates only on a positive win, then
        // closes the Game_KJ panel.
        Instance.PlayEffect("bonus2");
        UseInfoView.Instance.OnUpdateUserInfo(_MyUserInfo);
        if (WinLoseMoney > 0)
        {
            CommonMonoMgr.Instance.ShowBoxMsg("恭喜你中了" + WinLoseMoney + "游戏币", null, false, 2);
        }
        UpdateWinLoseMoney();
        CloseSelectPrizePanel();
    }

    /// <summary>
    /// 更新玩家的投注信息
    /// </summary>
    public void OnUpdateTableInfo(object data, uint uCode)
    {
        // The packet is a UserBetInfo header followed by packed UserBetIterm records; a packet
        // shorter than the header is dropped.
        byte[] pData = data as byte[];
        if (pData == null || pData.Length <= 0)
        {
            return;
        }

        int structSize = DataParse.GetStructLength<UserBetInfo>();
        if (pData.Length < structSize)
        {
            Debug.Log("获取游戏房间数据包错误！");
            return;
        }
        
        //得到玩家的信息
        byte[] head = new byte[structSize];
        DataParse.MemCpy(head, pData, 0, 0, structSize);
        UserBetInfo userBetInfo = DataParse.BytesToStruct<UserBetInfo>(head);

        int structSize1 = pData.Length - structSize;
        byte[] data1 = new byte[structSize1];
        DataParse.MemCpy(data1, pData, 0, structSize, (int)structSize1);

        // A zero handle code starts a new list and checks its count against the header's nCount,
        // only logging a mismatch. A non-zero code appends, so a list can arrive over several
        // packets.
        if (uCode <= 0)
        {
            userNoteInfoList.Clear();
            userNoteInfoList = DataParse.ByteListToStructList<UserBetIterm>(data1);
            if (userNoteInfoList.Count != userBetInfo.nCount)
            {
                Debug.LogError("解析的数据包不对");
            }
        }
        else
        {
            List<UserBetIterm>  userNoteInfoList1 = DataParse.ByteListToStructList<UserBetIterm>(data1);
            userNoteInfoList.AddRange(userNoteInfoList1);
        }
    }

    /// <summary>
    /// 中奖播放动画
    /// </summary>
    void CheckEffect()
    {
        // Lights the seat of each player in userNoteInfoList who bet on a winning area of the
        // latest result: x is its result index, y its ZXH type (area 12 + y) and z its special
        // type. A winner is highlighted if they are the local user, or if both stations share a
        // block of eight. A player can receive several highlight notifications in one pass.
        int uid = CommonBase._MyUserInfo.uiUserID;
        int curDesk = CommonBase._MyUserInfo.iDeskNO;
        int curStation = CommonBase._MyUserInfo.iDeskStation;


        if (userNoteInfoList.Count == 0)
        {
            Debug.LogError("userNoteInfoList 数据为空");
            return;
        }
        //增加头像点亮闪烁

        for (int i = 0; i < userNoteInfoList.Count; i++)
        {
            // The last result is read again for each player, so ResultList must not be empty here.
            int x = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 1].byResultIndex;
            int y = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 1].byZXHType;
            int z = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 1].bySpecailIndex;

            //中庄和闲
            if (userNoteInfoList[i].mUserBet[12 + y] > 0)
            {
                Debug.LogError("中庄和闲");
                if (uid == userNoteInfoList[i].mUserID)
                {
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                            new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                }
                else
                {
                    if (curStation < 8 && userNoteInfoList[i].mDeskStation < 8)
                    {
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                    else if (curStation / 8 == userNoteInfoList[i].mDeskStation / 8)
                    {
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                }
            }

            //中普通动物
            if (userNoteInfoList[i].mUserBet[x] > 0)
            {
                Debug.LogError("中普通动物");
                if (uid == userNoteInfoList[i].mUserID)
                {
                    gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                            new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                }
                else
                {
                    if (curStation < 8 && userNoteInfoList[i].mDeskStation < 8)
                    {
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                    else if (curStation / 8 == userNoteInfoList[i].mDeskStation / 8)
                    {
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                }
            }

            // Special-win effects are shown only for players in the local seat block.
            if (curStation / 8 != userNoteInfoList[i].mDeskStation / 8)
            {
                continue;
            }

            switch ((PRIZE_SPECIAL_TYPE)z)
            { //彩金
                case PRIZE_SPECIAL_TYPE.CARD_SPECIAL_PRIZE:
                    break;
                //大三元
                case PRIZE_SPECIAL_TYPE.CARD_SPECIAL_AIRPLANE:
                    // Airplane adds the three areas of x's group, x / 3 * 3 to x / 3 * 3 + 2; for
                    // example, x = 7 gives areas 6, 7 and 8.
                    if (userNoteInfoList[i].mUserBet[x / 3 * 3] > 0)
                    {
                        Debug.LogError("中大三元");
                        // Here the slot index is the station within its block of 8.
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                    if (userNoteInfoList[i].mUserBet[x / 3 * 3 + 1] > 0)
                    {
                        Debug.LogError("中大三元");
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                    if (userNoteInfoList[i].mUserBet[x / 3 * 3 + 2] > 0)
                    {
                        Debug.LogError("中大三元");
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                    break;
                //大对了
                case PRIZE_SPECIAL_TYPE.CARD_SPECIAL_DOUBLE:
                    break;
                //大四喜
                case PRIZE_SPECIAL_TYPE.CARD_SPECIAL_BOMB:
                    // Bomb adds the four areas sharing x % 3; for example, x = 7 gives areas 1, 4,
                    // 7 and 10.
                    if (userNoteInfoList[i].mUserBet[x % 3] > 0)
                    {
                        Debug.LogError("中大四喜");
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                    if (userNoteInfoList[i].mUserBet[x % 3 + 3] > 0)
                    {
                        Debug.LogError("中大四喜");
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                    if (userNoteInfoList[i].mUserBet[x % 3 + 6] > 0)
                    {
                        Debug.LogError("中大四喜");
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                    if (userNoteInfoList[i].mUserBet[x % 3 + 9] > 0)
                    {
                        Debug.LogError("中大四喜");
                        gameFacade.GameFacade_SendNotification("PLAYER_INFO_SHOWEFFECT",
                                                                new PlayerTable() { Index = userNoteInfoList[i].mDeskStation % 8 });
                    }
                    break;
                default:
                    break;
            }
        }
    }

    //====按照 EventID 和 闪烁次数（默认-1，无限闪烁）控制车子闪烁
    public void PlayIconBlinksByIndex(int index, int count = -1, float time = 0.1f)
    {
        // The icon must carry BlinkCarIcon, which AddBlinkAllIcon adds at load; the last argument
        // 0 is passed through to PlayIconBlink.
        Transform iconblink = CommonTool.GetIconByIndex(Icon_Team, index);
        BlinkCarIcon iconBlink = iconblink.GetComponent<BlinkCarIcon>();
        iconBlink.PlayIconBlink(count, time, 0);
    }


    /// <summary>
    /// 闪烁多个车子
    /// </summary>
    /// <param name="indexs">索引数组</param>
    /// <param name="count">闪烁次数</param>
    /// <param name="time">闪烁时间</param>
    public void PlayIconBlinksByIndex(int[] indexs, int count = -1, float time = 0.1f)
    {
        // Applies the same blink to each index in turn, so every listed icon must exist under
        // Icon_Team.
        for (int i = 0; i < indexs.Length; i++)
        {
            Transform iconblink = CommonTool.GetIconByIndex(Icon_Team, indexs[i]);
            BlinkCarIcon iconBlink = iconblink.GetComponent<BlinkCarIcon>();
            iconBlink.PlayIconBlink(count, time, 0);
        }
    }
    public void StopIconBlinksByIndex(int index)
    {
        Transform iconblink = CommonTool.GetIconByIndex(Icon_Team, index);

        BlinkCarIcon iconBlink = iconblink.GetComponent<BlinkCarIcon>();
        iconBlink.StopIconBlink();
    }

    //启动计时器
    public void StartClock(int timeOut, UIClock.TimeOutEvent timeOutEvent, bool isAddZero = true)
    {
        // Both clocks start from the same time; the control-area clock gets an extra false
        // argument before isAddZero. A time of 0 is used to zero both clocks.
        UI_Clock.StartClock(timeOut, timeOutEvent, isAddZero);
        UI_Clock_Controller.StartClock(timeOut, timeOutEvent,false, isAddZero);
    }

    //刷新两个 底分
    public void RefreshBase()
    {
        // Writes Base[i] into base label i; Base must be at least as long as the label list, and
        // null labels are skipped.
        for (int i = 0; i < XiaZhuBaseList.Count; i++)
        {
            if (XiaZhuBaseList[i] != null)
            {
                XiaZhuBaseList[i].text = GameMainMgr_12200100.Instance.Base[i].ToString();
                
            }
        }
    }

    //刷新自己和所有玩家的下注额 s
    public void UpdateBet(object data = null)
    {
        //刷新玩家自己的下注额
        for (int i = 0; i < XiaZhuChipList.Count; i++)
        {
            // MyXiaChip feeds the player's own stake labels and AllAreaNoteChip the centre labels
            // for all players' stakes; each array must cover its label list.
            if (XiaZhuChipList[i] != null)
            {
                XiaZhuChipList[i].text = GameMainMgr_12200100.Instance.MyXiaChip[i].ToString();
            }
        }

        //刷新所有玩家的下注额
        for (int i = 0; i < XiaZhuBtnZYList.Count; i++)
        {
            if (XiaZhuBtnZYList[i] != null)
            {
                XiaZhuBtnZYList[i].text = GameMainMgr_12200100.Instance.AllAreaNoteChip[i].ToString();
            }
        }
    }

    //更新赔率
    public void UpdateGL()
    {
        // Odds labels show m_PrizesCount by area, with the same length requirement.
        for (int i = 0; i < XiaZhuBtnGLList.Count; i++)
        {
            if (XiaZhuBtnGLList[i] != null)
            {
                XiaZhuBtnGLList[i].text = GameMainMgr_12200100.Instance.m_PrizesCount[i].ToString();
            }
        }
    }

    //通过服务器的返回结果，计算游戏轮数据
    void AddResultList(int count, int[] results)
    {
        // Rebuilds ResultList from packed history values: the low 8 bits hold the prize index and
        // the bits above hold the ZXH type. A type of 3 or more is not a round of its own; it
        // marks the previous entry with special index type - 3. For example, 0x0205 adds index 5
        // with type 2, and a following 0x0400 sets that entry's special to 1. A marker with no
        // entry before it is dropped.
        const int prizeIndexMask = 0xff;
        const int prizeIndexOffset = 8;

        const int m = 3;
        GameMainMgr_12200100.Instance.ResultList.Clear();
        string tmep = string.Empty;

        for (int i = 0; i < count; i++)
        {
            int prizeIndex = (results[i] & prizeIndexMask);
            int prizeZXH = (results[i] >> prizeIndexOffset);
            tmep += "|----";
            //大于等于3的prizeZXH都是特殊奖
            if (prizeZXH >= m)
            {
                //特殊奖记录到上一个结果中
                if (GameMainMgr_12200100.Instance.ResultList.Count > 0)
                {
                    GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 1].bySpecailIndex = prizeZXH - m;
                }
            }
            else
            {
                GameMainMgr_12200100.Instance.ResultList.Add(new ResultIterm(prizeZXH, prizeIndex, -1));
            }

            tmep += "prizeZXH:" + prizeZXH + "-prizeIndex:" + prizeIndex;
        }
    }

    public void UpdateWinLoseMoney()
    {
    }

    //刷新玩家总下注额
    public void UpdateTotalChips(object data = null)
    {
        if (Total_Chips != null)
        {
            // AllNoteMoney is already in client units, converted before it is stored.
            Total_Chips.text = GameMainMgr_12200100.Instance.AllNoteMoney.ToString();
        }
    }

    public void StopAllAnimation(bool isBlink = false)
    {
        // Turns off all icon lights, optionally blinks out the last winner, closes the bonus panel
        // and stops area blinking; betting start calls it with true.
        CommonTool.StopAllIconLight(Icon_Team);
        //点灭中奖车子
        if (isBlink)
        {
            Blink_Controll.BinkLastPrize();
        }
        //关闭彩金选择界面
        CloseSelectPrizePanel();
        //停掉下注区的闪烁
        StopAllNoteAreaBlink();
    }

    void FirstPlayOpenPrizeAnimation(int PrizeIndex, int PrizeZXH, int PrizeSpecial, int leftTime)
    {
        Logger.Info(LoggerType.LOG_CLIENT, "断线重连开奖结果PrizeIndex=  " + PrizeIndex + "PrizeZXH= " + PrizeZXH + "PrizeSpecial= " + PrizeSpecial + "leftTime=" + leftTime);

        StartClock(0, () => { });

        if (PrizeZXH >= 3)
        {
            Debug.Log("庄闲和开奖结果错误PrizeZXH = " + PrizeZXH);
            PrizeZXH = 0;
        }

        if (leftTime >= 10)
        {
            Blink_Controll.PlayOpenPrizeAnimation(PrizeIndex, PrizeSpecial, PrizeZXH, OnAnimationComplete);
        }
        else//没时间了，直接显示最终结果
        {
            Blink_Controll.PlayOpenPrizeResult(PrizeIndex, PrizeSpecial, PrizeZXH);
            OnAnimationComplete(PrizeSpecial, 0);
        }
    }

    void PlayAccountAnimation(int PrizeIndex, int PrizeZXH, int PrizeSpecial, int PrizeSelect)
    {
        StartClock(0, () => { });
        Blink_Controll.PlayOpenPrizeResult(PrizeIndex, PrizeSpecial, PrizeZXH);

        History_Team.transform.localPosition = new Vector3(History_Team.transform.localPosition.x, 0, History_Team.transform.localPosition.z);
        if (GameMainMgr_12200100.Instance.ResultList.Count < 1) return;

        int resultIndex = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 1].byResultIndex;
        int resultZXHIbdex = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 1].byZXHType;

        if (resultZXHIbdex >= 3)
        {
            resultIndex = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 2].byResultIndex;
            resultZXHIbdex = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 2].byZXHType;
        }

        //根据特殊奖的索引   计算应该闪烁的下注区
        List<int> actBlinkList = CommonTool.GetBlinkListBySpecialIndex(PrizeSpecial, resultIndex);

        bool ishasZhu = false;

        for (int i = 0; i < actBlinkList.Count; i++)
        {
            UIXiaZhu xiaZhuCar = XiaZhuBtnList[actBlinkList[i]].GetComponent<UIXiaZhu>();

            Debug.LogWarning("已注释：if (xiaZhuCar) xiaZhuCar.PlayNoteAreaBlink();");

            //没押注的话,不弹出领取界面
            if (int.Parse(xiaZhuCar.LabelChip.text) > 0)
            {
                ishasZhu = true;
            }
        }



        //彩金界面
        if (PrizeSelect == 1 && ishasZhu)
        {
            CancelInvoke("ShowSelectPrizePanel");
            Invoke("ShowSelectPrizePanel", 0.5f);
        }

        UIXiaZhu xiaZhuCar1 = XiaZhuBtnList[resultZXHIbdex + 12].GetComponent<UIXiaZhu>();
        Debug.LogWarning("已注释：if (xiaZhuCar) xiaZhuCar.PlayNoteAreaBlink();");
    }

    //播放开奖动画,包括转的转位置动画，闪动动画
    IEnumerator PlayOpenPrizeAnimation(int PrizeIndex, int PrizeZXH, int PrizeSpecial, int prizePoints)
    {
        // Runs the reveal spin. For the prize, airplane and bomb specials it first waits 10 s
        // while the special effect notified in the same update plays. The board is then reset, and
        // Blink_Controll spins to the result and calls OnAnimationComplete when done.
        Logger.Info(LoggerType.LOG_CLIENT, "开奖结果PrizeIndex=  " + PrizeIndex + "PrizeZXH= " + PrizeZXH + "PrizeSpecial= " + PrizeSpecial);

        StartClock(0, () => { });

        Debug.Log("开奖结果PrizeIndex=" + PrizeIndex + "PrizeZXH=" + PrizeZXH + "PrizeSpecial=" + PrizeSpecial);

        if (PrizeSpecial == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_PRIZE
            || PrizeSpecial == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_AIRPLANE
            || PrizeSpecial == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_BOMB)
        {
            yield return new WaitForSeconds(10.0f);
        }

        Blink_Controll.InitCarTeam();

        Blink_Controll.PlayOpenPrizeAnimation(PrizeIndex, PrizeSpecial, PrizeZXH, OnAnimationComplete, prizePoints);


        if (PrizeZXH >= 3) Debug.Log("庄闲和开奖结果错误PrizeZXH = " + PrizeZXH);
    }

    //开奖动画播放完成后调用
    void OnAnimationComplete(int PrizeSpecial, int PrizePoint = 0)
    {
        //停掉下注区的闪烁
        StopAllNoteAreaBlink();

        // Runs when the spin ends. The history is redrawn with the new result and the win count-up
        // is scheduled one second later. The areas from GetBlinkListBySpecialIndex blink, and so
        // does the ZXH area (12 + type). The result is then announced with UI_ADDRESULT, and the
        // matching Card_ sound plays.
        UI_Result.UpdateResultList(GameMainMgr_12200100.Instance.ResultList);

        History_Team.transform.localPosition = new Vector3(History_Team.transform.localPosition.x, 0, History_Team.transform.localPosition.z);
        Invoke("DelayUpdateWinLoseMoney", 1.0f);
        if (GameMainMgr_12200100.Instance.ResultList.Count < 1) return;

        int resultIndex = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 1].byResultIndex;
        int resultZXHIbdex = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 1].byZXHType;

        if (resultZXHIbdex >= 3)
        {
            resultIndex = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 2].byResultIndex;
            resultZXHIbdex = GameMainMgr_12200100.Instance.ResultList[GameMainMgr_12200100.Instance.ResultList.Count - 2].byZXHType;
        }

        //根据特殊奖的索引   计算应该闪烁的下注区
        List<int> actBlinkList = CommonTool.GetBlinkListBySpecialIndex(PrizeSpecial, resultIndex);

        bool ishasZhu = false;

        for (int i = 0; i < actBlinkList.Count; i++)
        {
            UIXiaZhu xiaZhuCar = XiaZhuBtnList[actBlinkList[i]].GetComponent<UIXiaZhu>();

            if (xiaZhuCar)
            {
                xiaZhuCar.PlayNoteAreaBlink(-1, 0.2f);

                //没押注的话,不打开领取界面
                if (int.Parse(xiaZhuCar.LabelChip.text) > 0)
                {
                    ishasZhu = true;
                }
            }
        }



        //彩金
        if (PrizeSpecial == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_PRIZE && ishasZhu)
        {
            // CancelInvoke comes first so two completions in a row cannot open two panels.
            CancelInvoke("ShowSelectPrizePanel");
            Invoke("ShowSelectPrizePanel", 0.5f);
        }

        Debug.Log("OnAnimationComplete resultZXHIbdex=" + resultZXHIbdex);

        UIXiaZhu xiaZhuCar1 = XiaZhuBtnList[resultZXHIbdex + 12].GetComponent<UIXiaZhu>();
        if (xiaZhuCar1)
        {
            xiaZhuCar1.PlayNoteAreaBlink(-1, 0.2f);
        }

        //播放最终奖音效
        Debug.LogWarning("resultIndex" + resultIndex);
        int PrizeCount = GameMainMgr_12200100.Instance.Base[resultIndex];

        if (PrizeSpecial == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_DOUBLE)
        {
            PrizeCount = GameMainMgr_12200100.Instance.Base[resultIndex] * 2;
        }
        else if (PrizeSpecial == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_PRIZE)
        {
            PrizeCount = GameMainMgr_12200100.Instance.Base[resultIndex] + PrizePoint;
        }

        gameFacade.GameFacade_SendNotification("UI_ADDRESULT", resultIndex);
        // The byte cast keeps values from 0 to 255, and PlayCardPrizeEffectAudio ignores 12 and
        // above.
        Instance.PlayCardPrizeEffectAudio((byte)resultIndex);
    }

    public void PlayAllNoteAreaBlink()
    {
        for (int i = 0; i < XiaZhuBtnList.Count; i++)
        {
            UIXiaZhu xiaZhuCar = XiaZhuBtnList[i].GetComponent<UIXiaZhu>();
            if (xiaZhuCar)
            {
                // A count of -1 blinks without end, switching every 0.2 s, until
                // StopAllNoteAreaBlink runs.
                xiaZhuCar.PlayNoteAreaBlink(-1, 0.2f);
            }
        }
    }
    public void StopAllNoteAreaBlink()
    {
        for (int i = 0; i < XiaZhuBtnList.Count; i++)
        {
            UIXiaZhu xiaZhuCar = XiaZhuBtnList[i].GetComponent<UIXiaZhu>();
            if (xiaZhuCar)
            {
                xiaZhuCar.StopNoteAreaBlink();
            }
        }
    }


    //延迟更新剩余身上钱
    void DelayUpdateWinLoseMoney()
    {
        // The win sound and count-up start only for a positive round result; a loss or zero leaves
        // the display unchanged.
        if (GameMainMgr_12200100.Instance.WinLoseMoney > 0)
        {
            Instance.PlayEffect("win");
            _incWinMoney = 0;
            Invoke("UpdateWinMoneyByInc", 0.1f);
            ShowWinMoneyBg();
        }
    }
    //增长获得的钱数
    void UpdateWinMoneyByInc()
    {
        // Counts up in steps of a tenth of the win (at least 1) every 0.1 s until it reaches the
        // win. For example, 250 rises 25 at a time over ten steps, and a win of 5 takes five steps
        // of 1.
        int deltaMoney = Mathf.Max(1, GameMainMgr_12200100.Instance.WinLoseMoney / 10);
        _incWinMoney += deltaMoney;
        if (_incWinMoney >= GameMainMgr_12200100.Instance.WinLoseMoney)
        {
        }
        else
        {
            Invoke("UpdateWinMoneyByInc", 0.1f);
        }
    }
    void ShowWinMoneyBg(bool bShow = true)
    {
    }

    /// <summary>
    /// 显示开奖界面
    /// </summary>
    /// <param name="ObjVar"></param>
    /// <param name="Prize"></param>
    /// <param name="Points"></param>
    /// <param name="bSpecial"></param>
    void ShowPrize(GameObject ObjVar, byte Prize, int Points, bool bSpecial = false)
    {
        // Fills one side of the centre prize display; a positive Points value shows '*' followed
        // by it, otherwise the label is hidden.
        UILabel label_base = ObjVar.transform.FindChild("Label_Base").gameObject.GetComponent<UILabel>();

        if (Points > 0)
        {
            label_base.gameObject.SetActive(true);
            label_base.text = "*" + Points;
        }
        else
        {
            label_base.gameObject.SetActive(false);
        }

        UISprite icon_left = ObjVar.transform.FindChild("Icon_Left").transform.FindChild("Benz").gameObject.GetComponent<UISprite>();
        UISprite box_left = ObjVar.transform.FindChild("Icon_Left").gameObject.GetComponent<UISprite>();

        // For specials, Prize is a PRIZE_SPECIAL_TYPE value with its own icon and frame. Otherwise
        // Prize / 3 picks the type name and Prize % 3 the frame colour; for example, 7 gives type
        // 2 and colour 1.
        if (bSpecial)
        {
            if (Prize == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_PRIZE)
            {
                icon_left.spriteName = "UI_Game_Font_CJ";
                box_left.spriteName = "";
            }
            else if (Prize == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_AIRPLANE)
            {
                icon_left.spriteName = "UI_Game_Icon_Plane";
                box_left.spriteName = "UI_Game_IconBox_GoldGreen_O";
            }
            else if (Prize == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_DOUBLE)
            {
                icon_left.spriteName = "UI_Game_Icon_Coin2";
                box_left.spriteName = "UI_Game_IconBox_GoldRed";
            }
            else if (Prize == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_BOMB)
            {
                icon_left.spriteName = "UI_Game_Icon_Boom";
                box_left.spriteName = "UI_Game_IconBox_GoldPink_O";
            }
        }
        else
        {
            icon_left.spriteName = "UI_Game_Icon_" + GameMainMgr_12200100.Instance.strCarType[Prize / 3];
            box_left.spriteName = "UI_Game_IconBox_" + GameMainMgr_12200100.Instance.strColor[Prize % 3] + "_O";
        }
        icon_left.MakePixelPerfect();

        // The prize-points special clears the frame sprite name, so the frame is resized only when
        // a name is set.
        if (box_left.spriteName.Length > 0)
        {
            box_left.MakePixelPerfect();
        }
    }
    //======= 根据中奖的结果显示开奖界面 ==========
    public void ShowPrizeInCenter(byte Prize, int Points, bool bSpecial)
    {
        // Prize values of 12 or more are logged and rejected; the left and right sides get
        // identical content.
        if (Prize >= 12)
        {
            Debug.LogError("ShowPrizeInCenter  Prize=" + Prize);
            return;
        }

        GameObject left = GO_CenterPrize.transform.FindChild("Left").gameObject;
        ShowPrize(left, Prize, Points, bSpecial);

        GameObject right = GO_CenterPrize.transform.FindChild("Right").gameObject;
        ShowPrize(right, Prize, Points, bSpecial);

        GO_CenterPrize.SetActive(true);
    }


    //加载选择彩金界面
    void ShowSelectPrizePanel()
    {
        // Creates the bonus panel under Panel_Second and names it Game_KJ, the name OnSelectPrize
        // and CloseSelectPrizePanel use to find it.
        GameObject ui = Instantiate(Pre_Game_KJ) as GameObject;
        ui.name = "Game_KJ";
        ui.transform.parent = Panel_Second.transform;
        ui.transform.localScale = Vector3.one;
    }
    private void CloseSelectPrizePanel()
    {
        GameObject ui = GameObject.Find("Game_KJ");
        if (ui != null)
        {
            // Resources.UnloadUnusedAssets follows the destroy to release what only the panel
            // used.
            UnityEngine.Object.Destroy(ui);
            Resources.UnloadUnusedAssets();
        }
    }

    //自动投注按钮
    public void OnAutoBetBtnPress()
    {
        // A right mouse release is ignored. Turning auto on swaps the auto button for the cancel
        // button, and the cancel handler swaps them back.
        if (Input.GetMouseButtonUp(1))
        { return; }

        Instance.PlayEffect("auto");
        if (!GameMainMgr_12200100.Instance.IsAuto)
        {
            GameMainMgr_12200100.Instance.IsAuto = true;
            UIBtn_Auto.gameObject.SetActive(false);
            UIBtn_AutoCancel.gameObject.SetActive(true);
        }
    }

    public void OnAutoCancelBtnPress()
    {
        if (Input.GetMouseButtonUp(1))
        { return; }

        Instance.PlayEffect("auto");
        if (GameMainMgr_12200100.Instance.IsAuto)
        {
            GameMainMgr_12200100.Instance.IsAuto = false;
            UIBtn_Auto.gameObject.SetActive(true);
            UIBtn_AutoCancel.gameObject.SetActive(false);
        }
    }

    void AutoContinueNote()
    {
        // Sends a repeat-bet request (main 180, assistant 57) only while auto mode is on and
        // betting is open.
        if (GameMainMgr_12200100.Instance.IsAuto)
        {
            if (GameMainMgr_12200100.Instance.Station != 1)
            {
                return;
            }
            NetController.Instance.SendData(180, 57);
        }
    }

    void OnContinueBetBtnPress()
    {
        // A manual repeat bet sends the same request without a state check; the server's reply
        // arrives as assistant 57 and goes to ContinueNote.
        NetController.Instance.SendData(180, 57);
    }

    //点击清空按钮回调
    void OnCancelBetBtnPress()
    {
        // The empty sound plays in any state, but the cancel request (assistant 59) is sent only
        // while Station is 1.
        if (Input.GetMouseButtonUp(1))
        { return; }

        Instance.PlayEffect("empty");
        if (GameMainMgr_12200100.Instance.Station != 1)
        {
            return;
        }

        NetController.Instance.SendData(180, 59);
    }
    public void RequestXiaZhu(int index,int flag = 1)
    {
        // Sends a one-chip bet change for area index: flag 1 adds a chip, any other value removes
        // one. NoteMoney carries only +1 or -1, and NoteKind carries the index of the selected
        // chip. Adding is refused with a notice when displayed money is below the selected chip
        // value, while removal is sent without a local check.
        int damage = int.Parse(XiaZhuChipList[index].text);
        int chip = CommonTool.GetCurXiaZhuChip();
        damage = (flag == 1) ? (damage + CommonTool.GetCurXiaZhuChip()) : (damage - CommonTool.GetCurXiaZhuChip());
        damage = Mathf.Max(0, damage);

        if (flag == 1 && UseInfoView.Instance.GameTempMoney<chip)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("身上金币不足！", 0.5f);
            return;
        }

        NoteMoneyData noteData = new NoteMoneyData();
        noteData.nDeskStation = CommonBase._MyUserInfo.iDeskStation;
        noteData.AreaIndex = index;
        noteData.NoteKind = CommonTool.GetCurXiaZhuChipIndex();
        noteData.NoteMoney = (flag == 1) ? 1 : -1;
        SendGameData(noteData, 180, 56);

        Debug.LogWarning("下注按钮触发并且发送消息  noteData.AreaIndex:"+noteData.AreaIndex+ "   MAIN_MSG_TYPE.IPC_MAIN_GAMEMASSAGE:" + 180
            + "  (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE:" + 56);
    }

    public void OnZhankaiPress()
    {
        xiaZhuController.OnZhanKai();
    }

    public void OnShouqiPress()
    {
        xiaZhuController.OnShouqi();
    }




    /// <summary>
    /// 彩金选择（包括小玛丽和彩金庄选择）
    /// </summary>
    /// <param name="data"></param>
    public void SelectPrizeReward(object data)
    {
        // data must be a boxed int. The chosen slot is sent to the server (assistant 62) and
        // stored in SelectPrizeIndex, so OnSelectPrize can label that slot when the reply arrives;
        // the countdown label is then hidden.
        int index = (int)data;

        SelectPrizeResult result = new SelectPrizeResult();
        result.nDeskStation = (byte)CommonBase._MyUserInfo.iDeskStation;
        result.mIndex = (byte)index;

        GameMainMgr_12200100.Instance.SelectPrizeIndex = index;

        NetController.Instance.SendData(result, 180, 62);

        GameObject go_timedown = GameObject.Find("Label_TimeConut");
        if (go_timedown)
        {
            go_timedown.SetActive(false);
        }
    }
    #endregion


    #region OnDestory
    public static GameMainView_12200100 Instance
    {
        get
        {
            // The first access searches the scene and caches the result; while no view exists it
            // returns null, which HandleData checks for assistants 62 and 75.
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameMainView_12200100)) as GameMainView_12200100;
            }
            return myInstance;
        }
    }

    void OnDestroy()
    {
        // Clears the manager singleton and removes the mediator registered during init. It then
        // stops all sounds and coroutines and destroys the GameStart object and the history
        // template.
        GameMainMgr_12200100.Clear();
        gameFacade.RemoveMediator("GameMainViewMediator");

        Game_12200100._AudioManager.StopAllSound();
        AudioManager.StopBGM();
        StopAllCoroutines();

        GameObject gameStart = GameObject.Find("Game_12200100.GameStart");
        if (gameStart != null)
        {
            GameObject.DestroyObject(gameStart);
        }
        
        UnityEngine.Object.Destroy(History_pre);
    }



    #endregion
}
