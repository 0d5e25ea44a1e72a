/*
 * Runs the table screen of a banker-and-betting card game. It binds the buttons, loads sounds and
 * prefabs from asset bundles, and redraws the banker, wait list, history, chip, clock and result
 * widgets from state held by GameManager_10901800. Start binds events, resets the widgets and
 * indexes the prefab lists, then runs InitAssets; only after the bundle loads does InitAssets
 * start data listening and mark assets as loaded. The public Show, Reflesh and Play methods read
 * the game manager through m_GameManager and share the Parent_Second layer, the Audio_Game source
 * and the single Obj_Ani slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class GameUIManager_10901800 : MonoBehaviour
{

    #region  编辑器公有变量

    public AudioSource Audio_Game;
    public AudioSource Audio_GameBG;

    /// <summary> 聊天按钮控件 </summary>
    public UIButton UIBtn_Chat;

    /// <summary> 设置按钮控件 </summary>
    public UIButton UIBtn_GameSet;

    /// <summary>游戏退出按钮控件 </summary>
    public UIButton UIBtn_GameExit;

    /// <summary>游戏上庄按钮控件 </summary>
    public UIButton UIBtn_ShangZhuang;

    /// <summary>游戏下庄按钮控件 </summary>
    public UIButton UIBtn_XiaZhuang;

    /// <summary>游戏银行按钮控件 </summary>
    public UIButton UIBtn_GameBank;

    /// <summary>游戏取消游戏按钮控件 </summary>
    public UIButton UIBtn_CancelJoin;

    /// <summary>下注按钮集合 </summary>
    public UIBet_10901800[] UIBets;

    /// <summary> 玩家信息集合控件 </summary>
    public UIPlayerGroup_10901800[] UIPlayerGroups;

    /// <summary> 庄家昵称控件 </summary>
    public UILabel UILbl_ZhuangNickName;

    /// <summary>庄家金额控件 </summary>
    public UILabel UILbl_ZhuangWalletMoney;

    /// <summary>庄家输赢控件 </summary>
    public UILabel UILbl_ZhuangWinMoney;

    /// <summary>做庄局数控件 </summary>
    public UILabel UILbl_ZhuangCount;

    /// <summary>玩家昵称控件 </summary>
    public UILabel UILbl_MyNickName;

    /// <summary>玩家钱包控件 </summary>
    public UILabel UILbl_MyWalletMoney;

    /// <summary>
    /// Holds the phase caption set by ShowTimeNoteByGameState; Start blanks it until the first
    /// state arrives.
    /// </summary>
    public UILabel UILbl_NoteTime;

    /// <summary>游戏状态计时器控件 </summary>
    public UIClock_10901800 UI_Clock;
    


    /// <summary>最上层显示框 </summary>
    public Transform Parent_Second;

    /// <summary>上部分显示框 </summary>
    public Transform Parent_ShangZhuangList;

    /// <summary>
    /// Must carry a UIGrid, because RefleshLuZiList sets repositionNow on it after rebuilding its
    /// children.
    /// </summary>
    public Transform Parent_LuZiList;

    public GameObject Pre_ShangZhuangItem;
    public GameObject Pre_LuZiItem;


    /// <summary>
    /// Must have children named "Card" and "CardStart" and animation clips "SendCard0" to
    /// "SendCard5", all looked up by name in PlaySendCardAnimation.
    /// </summary>
    public GameObject Obj_SendCard;

    #endregion

    #region 私有变量

    /// <summary>
    /// Wait-list rows created by RefleshShangZhuangList; each refresh destroys them all before it
    /// builds new ones.
    /// </summary>
    private List<GameObject> ShangZhuangItemList = new List<GameObject>();
    /// <summary>
    /// History columns created by RefleshLuZiList and destroyed wholesale on each refresh.
    /// </summary>
    private List<GameObject> LuZiItemList = new List<GameObject>();

    public List<GameObject> Pre_ChouMaList = new List<GameObject>();
    /// <summary>
    /// Filled in Start from Pre_ChouMaList keyed by list index, so key 0 is the first prefab in the
    /// list.
    /// </summary>
    public Dictionary<int, GameObject> Dic_PreChouMaList = new Dictionary<int, GameObject>();

    public List<GameObject> Pre_NiuKaiPaiList = new List<GameObject>();
    /// <summary>
    /// Keyed by prefab name in Start; when two prefabs share a name, only the first is kept.
    /// </summary>
    public Dictionary<string, GameObject> Dic_NiuPreKaiPaiList = new Dictionary<string, GameObject>();

    /// <summary>
    /// Filled by InitAssets with clips "nn0" to "nn9" and "nn12"; the loop skips 10 and 11.
    /// </summary>
    public Dictionary<string, AudioClip> Dic_AudioClip = new Dictionary<string, AudioClip>();

    /// <summary>
    /// Holds one animation at a time, shared by the waiting and betting animations, so creating
    /// either one destroys whichever is shown.
    /// </summary>
    private GameObject Obj_Ani;

    /// <summary>
    /// The open result panel, if any; ShowGameResult closes it before opening a new one.
    /// </summary>
    private UIJS_10901800 UI_JS;

    #endregion

    #region 公有变量

    /// <summary>
    /// These clips stay null until InitAssets loads them, so every Play method checks for null
    /// first.
    /// </summary>
    [System.NonSerialized] public AudioClip AudioClip_CountDown;
    [System.NonSerialized] public AudioClip AudioClip_Chouma;
    [System.NonSerialized] public AudioClip AudioClip_GameBegin;
    [System.NonSerialized] public AudioClip AudioClip_SendCard;
    [System.NonSerialized] public AudioClip AudioClip_XiaZhu;

    [System.NonSerialized] public Object Res_GameBank;
    [System.NonSerialized] public Object Res_GameJS;
    [System.NonSerialized] public Object Res_GameSet;
    [System.NonSerialized] public Object Res_ShowBox;
    [System.NonSerialized] public Object Res_Waiting_Ani;
    [System.NonSerialized] public Object Res_XiaZhu_Ani;
    #endregion

    #region 单例

    /// <summary>
    /// Cached by Instance on first access; it stays null until a component of this type exists in
    /// the scene.
    /// </summary>
    private static GameUIManager_10901800 myInstance = null;

    public static GameUIManager_10901800 Instance
    {

        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameUIManager_10901800)) as GameUIManager_10901800;
            }
            return myInstance;
        }

    }
    #endregion

    #region Unity回调函数

    // Use this for initialization
    void Start ()
	{
        // Events are bound first so the buttons respond even while the assets are still loading.
        InitEvent();


        

        // The background music loops from the start at the volume saved in GameSet.
        Audio_GameBG.volume = GameSet.BGMusicVolume;
        Audio_GameBG.loop = true;
        Audio_GameBG.Play();

        for (int i = 0; i < UIPlayerGroups.Length; i++)
        {
            UIPlayerGroups[i].InitAllUI();
        }

        for (int i = 0; i < UIBets.Length; i++)
        {
            UIBets[i].gameObject.SetActive(false);
        }

        UI_Clock.gameObject.SetActive(false);
        UILbl_NoteTime.text = string.Empty;

        // The ContainsKey guards keep Add from throwing if Start runs against dictionaries that
        // already hold these keys.
        for (int i = 0; i < Pre_ChouMaList.Count; i++)
        {
            if (!Dic_PreChouMaList.ContainsKey(i))
            {
                Dic_PreChouMaList.Add(i, Pre_ChouMaList[i]);
            }
        }

        for (int i = 0; i < Pre_NiuKaiPaiList.Count; i++)
        {
            if (!Dic_NiuPreKaiPaiList.ContainsKey(Pre_NiuKaiPaiList[i].name))
            {
                Dic_NiuPreKaiPaiList.Add(Pre_NiuKaiPaiList[i].name, Pre_NiuKaiPaiList[i]);
            }
        }

        // The resource fields used by the Create, Show and Play methods stay null until this
        // coroutine has run.
        StartCoroutine(InitAssets());

    }

    void Update()
    {
        // Escape goes through the same checks as the exit button, so it can't leave while you are
        // banker or have a bet placed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBtnGameExitPress();
        }
    }

    /// <summary>
    /// Makes three bundle loads in a row, keyed by the current room's uNameID. Data listening and
    /// IsAssetLoadComplete come only after all three calls return, so incoming messages don't find
    /// the sound and prefab fields unset.
    /// </summary>
    IEnumerator InitAssets()
    {
        CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Audio/Game.u3d", (AssetBundle assets) =>
        {
            AudioClip_CountDown = assets.Load("countdown") as AudioClip;
            AudioClip_Chouma = assets.Load("chouma") as AudioClip;
            AudioClip_GameBegin = assets.Load("gamebegin") as AudioClip;
            AudioClip_SendCard = assets.Load("sendcard") as AudioClip;
            AudioClip_XiaZhu = assets.Load("xiazhu") as AudioClip;

            // Loads the numbered clips "nn0" to "nn9" and "nn12" into Dic_AudioClip; Add would
            // throw if the same key were loaded twice.
            for (int i = 0; i <= 12; i++)
            {
                if (i != 10 && i != 11)
                {
                    var key = "nn" + i;
                    var clip = assets.Load(key) as AudioClip;
                    Dic_AudioClip.Add(key, clip);
                }
            }
        }, GameManager.Instance.CurrentRoomInfo.uNameID, true);

        CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Prefab/Ani.u3d", (AssetBundle assets) =>
        {
            Res_Waiting_Ani = assets.Load("Game_Waiting_Ani");
            Res_XiaZhu_Ani = assets.Load("Game_Xiazhu_Ani");

        }, GameManager.Instance.CurrentRoomInfo.uNameID, true);

        CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Prefab/NGUI.u3d", (AssetBundle assets) =>
        {
            Res_GameJS = assets.Load("Game_JS");
            Res_GameSet = assets.Load("Game_Set");
            Res_ShowBox = assets.Load("ShowMsgBox");

        }, GameManager.Instance.CurrentRoomInfo.uNameID, true);
        Debug.Log("初始化资源完成!!!!");
        GameManager_10901800.Instance.GameBase_StartListenData();
        GameManager_10901800.Instance.IsAssetLoadComplete = true;

        yield return new WaitForEndOfFrame();
    }

    #endregion

    #region Game回调函数

    /// <summary>
    /// 初始化控件事件
    /// </summary>
    void InitEvent()
    {
        EventDelegate.Set(UIBtn_Chat.onClick, OnBtnChatPress);
        EventDelegate.Set(UIBtn_GameSet.onClick, OnBtnGameSetPress);
        EventDelegate.Set(UIBtn_GameExit.onClick, OnBtnGameExitPress);
        EventDelegate.Set(UIBtn_ShangZhuang.onClick, OnBtnShangZhuangPress);
        EventDelegate.Set(UIBtn_XiaZhuang.onClick, OnBtnXiaZhuangPress);
        EventDelegate.Set(UIBtn_GameBank.onClick, OnBtnGameBankPress);
        // Hides the bank button when UIConfigMgr turns banking off.
        if (UIBtn_GameBank && !TSingleton<UIConfigMgr>.Instance.IsShowBank)
        {
            UIBtn_GameBank.gameObject.SetActive(false);
        }

        UIBtn_GameBank.gameObject.SetActive(false);

        if (UIBtn_CancelJoin != null)
        {
            EventDelegate.Set(UIBtn_CancelJoin.onClick, OnQuitBtnPress);
        }
    }

    #endregion

    #region 控件响应函数

    /// <summary>
    /// 显示游戏即算结果界面
    /// </summary>
    /// <param name="zhuangWinLost">庄家输赢金额</param>
    /// <param name="myWinLost">自己输赢金额</param>
    public void ShowGameResult(int zhuangWinLost,int myWinLost)
    {
        if (UI_JS != null)
        {
            UI_JS.OnBtnClosePress();
        }
        // Each result is a fresh Res_GameJS instance placed under Parent_Second at zero position
        // and unit scale.
        GameObject obj = Instantiate(Res_GameJS) as GameObject;
        obj.transform.parent = Parent_Second;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        UI_JS = obj.GetComponent<UIJS_10901800>();

        // The sign picks the label. For example, zhuangWinLost = -300 puts "-300" in the loss
        // label and blanks the win label, while 0 counts as a win and shows "0".
        if (zhuangWinLost >= 0)
        {
            UI_JS.UILbl_ZhuangWin.text = zhuangWinLost.ToString();
            UI_JS.UILbl_ZhuangLost.text = string.Empty;
        }
        else
        {
            UI_JS.UILbl_ZhuangLost.text = zhuangWinLost.ToString();
            UI_JS.UILbl_ZhuangWin.text = string.Empty;
        }

        if (myWinLost >= 0)
        {
            UI_JS.UILbl_MyWin.text = myWinLost.ToString();
            UI_JS.UILbl_MyLost.text = string.Empty;
        }
        else
        {
            UI_JS.UILbl_MyWin.text = string.Empty;
            UI_JS.UILbl_MyLost.text = myWinLost.ToString();
        }

        // Closes whichever panel UI_JS holds after five seconds; if a newer result opened in the
        // meantime, that newer one is the panel closed.
        Invoke("HideGameResult", 5.0f);
    }

    /// <summary>隐藏游戏结算界面 </summary>
    void HideGameResult()
    {
        if (UI_JS != null)
        {
            UI_JS.OnBtnClosePress();
        }
    }

    /// <summary>创建等待动画(等待下局开始) </summary>
    public void CreateWaitingAnimation()
    {
        if (Obj_Ani != null)
        {
            Destroy(Obj_Ani);
        }

        // Unlike the betting animation, no timer removes this one; it stays until the next Create
        // call replaces it.
        Obj_Ani = Instantiate(Res_Waiting_Ani) as GameObject;
        Obj_Ani.transform.parent = Parent_Second;
        Obj_Ani.transform.localPosition = Vector3.zero;
        Obj_Ani.transform.localScale = Vector3.one;
    }

    /// <summary>创建下注动画 </summary>
    public void CreateXiaZhuAnimation()
    {
        if (Obj_Ani != null)
        {
            Destroy(Obj_Ani);
        }

        Obj_Ani = Instantiate(Res_XiaZhu_Ani) as GameObject;
        Obj_Ani.transform.parent = Parent_Second;
        Obj_Ani.transform.localPosition = Vector3.zero;
        Obj_Ani.transform.localScale = Vector3.one;
        // Removes the betting animation after three seconds through DestroyAni.
        Invoke("DestroyAni", 3.0f);
    }

    void DestroyAni()
    {
        if (Obj_Ani != null)
        {
            Destroy(Obj_Ani);
            // Unloading runs only after something was destroyed, so it frees assets the removed
            // animation held.
            Resources.UnloadUnusedAssets();
        }
    }

    public void ShowTishiNote(string noteMsg)
    {
        TSingleton<UIManager>.Instance.ShowNoteMessage(noteMsg, 0.5f);
    }

    public void ShowShangXiaZhuang(bool isShowShangZhuang)
    {
        if (isShowShangZhuang)
        {
            UIBtn_XiaZhuang.gameObject.SetActive(false);
            UIBtn_ShangZhuang.gameObject.SetActive(true);
            // Even when shown, the apply button is clickable only while the game manager's
            // IsCanShangZhuang flag is set.
            UIBtn_ShangZhuang.isEnabled = m_GameManager.IsCanShangZhuang;
        }
        else
        {
            UIBtn_XiaZhuang.gameObject.SetActive(true);
            UIBtn_ShangZhuang.gameObject.SetActive(false);
        }
    }



    #endregion

    /// <summary>
    /// 刷新庄家等待列表
    /// </summary>
    public void RefleshShangZhuangList()
    {
        for (int i = 0; i < ShangZhuangItemList.Count; i++)
        {
            Destroy(ShangZhuangItemList[i]);
        }
        ShangZhuangItemList.Clear();

        // Walks only the first WaitZhuangNum stations and never past the array length. A station
        // with no matching user is logged and skipped, so the row names ("item" + i) can have
        // gaps.
        for (int i = 0; i < m_GameManager.WaitZhuangStations.Length && i < m_GameManager.WaitZhuangNum; i++)
        {
            SUserBaseInfo user = m_GameManager.GetUserByStation(m_GameManager.WaitZhuangStations[i]);
            if (user == null)
            {
                Debug.LogError("找不到庄家！！ Station:" + m_GameManager.WaitZhuangStations[i]);
                continue;
            }
            GameObject obj = Instantiate(Pre_ShangZhuangItem) as GameObject;
            obj.name = "item" + i;
            obj.transform.parent = Parent_ShangZhuangList;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            ShangZhuangItemList.Add(obj);
            obj.transform.FindChild("Label_Name").GetComponent<UILabel>().text
                = GlobleConst.GetUserNickNameUnique(user.szNickName);
            obj.transform.FindChild("Label_Money").GetComponent<UILabel>().text
                = user.iMoney.ToString();
        }

        Parent_ShangZhuangList.GetComponent<UIGrid>().repositionNow = true;

        // The player counts as involved when they are the current banker or sit in the wait list.
        // Involved players get the resign button; everyone else gets the apply button.
        bool isZhuang = (m_GameManager.ZhuangUser != null &&
                        m_GameManager.MyUserInfo.iDeskStation == m_GameManager.ZhuangUser.iDeskStation);

        if (!isZhuang)
        {
            for (int i = 0; i < m_GameManager.WaitZhuangStations.Length && i < m_GameManager.WaitZhuangNum; i++)
            {
                if (m_GameManager.WaitZhuangStations[i] == m_GameManager.MyUserInfo.iDeskStation)
                {
                    isZhuang = true;
                    break;
                }
            }
        }

        if (isZhuang == true)
        {
            ShowShangXiaZhuang(false);
        }
        else
        {
            ShowShangXiaZhuang(true);
        }
    }

    /// <summary>
    /// 刷新路子列表
    /// </summary>
    public void RefleshLuZiList()
    {
        for (int i = 0; i < LuZiItemList.Count; i++)
        {
            Destroy(LuZiItemList[i]);
        }
        LuZiItemList.Clear();

        // Always shows at least 8 columns and at most 72. For example, LuZiCount = 3 gives 8
        // columns, where columns 3 to 7 are blank placeholders; LuZiCount = 100 stops at 72.
        int count = m_GameManager.LuZiCount < 8 ? 8 : m_GameManager.LuZiCount;

        for (int i = 0; i < 72 && i < count; i++)
        {
            GameObject obj = Instantiate(Pre_LuZiItem) as GameObject;
            obj.name = "item" + i;
            obj.transform.parent = Parent_LuZiList;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            UILuZiItem_10901800 uiLuZiItem = obj.GetComponent<UILuZiItem_10901800>();
            LuZiItemList.Add(obj);

            // Columns past the real history count only occur when there are fewer than 8 entries;
            // they hide all four sprites instead of reading MyLuZi.
            if (m_GameManager.LuZiCount < 8 && i >= m_GameManager.LuZiCount)
            {
                for (int j = 0; j < 4; j++)
                {
                    uiLuZiItem.UISprite_LuZi[j].gameObject.SetActive(false);
                }
            }

            else
            {
                for (int j = 0; j < 4; j++)
                {
                    // Each column holds four results stored flat: result j of column i sits at
                    // index i * 4 + j. For example, column 2, slot 3 reads index 11 of both MyLuZi
                    // and LuZiIsWin.
                    bool isNiu = m_GameManager.MyLuZi[i * 4 + j] == 1;
                    if (isNiu)
                    {
                        // MyLuZi picks the sprite set (suffix 0 when it is 1, otherwise 1), and
                        // LuZiIsWin picks V or X within that set.
                        bool isWin = m_GameManager.LuZiIsWin[i * 4 + j] == 1;
                        uiLuZiItem.UISprite_LuZi[j].spriteName = isWin ? "UI_Game_LZ_V_0" : "UI_Game_LZ_X_0";
                    }
                    else
                    {
                        bool isWin = m_GameManager.LuZiIsWin[i * 4 + j] == 1;
                        uiLuZiItem.UISprite_LuZi[j].spriteName = isWin ? "UI_Game_LZ_V_1" : "UI_Game_LZ_X_1";
                    }
                }
            }
        }

        Parent_LuZiList.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// 根据游戏状态设置时间显示文本
    /// </summary>
    public void ShowTimeNoteByGameState(Game_10901800.GAME_STATE currentGameState)
    {
        // States not listed leave the caption unchanged.
        switch (currentGameState)
        {
            case Game_10901800.GAME_STATE.GS_WAIT_NEXT:
            case Game_10901800.GAME_STATE.GS_WAIT_SETGAME:
            case Game_10901800.GAME_STATE.GS_WAIT_ARGEE:
                UILbl_NoteTime.text = "空闲时间"; break;
            case Game_10901800.GAME_STATE.GS_XIAZHU:
                UILbl_NoteTime.text = "下注时间"; break;
            case Game_10901800.GAME_STATE.GS_FAPAI:
                UILbl_NoteTime.text = "发牌时间"; break;
            case Game_10901800.GAME_STATE.GS_KAIPAI:
                UILbl_NoteTime.text = "开牌时间"; break;
            default:
                break;
        }
    }

    /// <summary>
    /// 显示下注按钮
    /// </summary>
    public void ShowChouMaBetButton()
    {
        //默认显示前五个下注按钮
        int chouMaNum = m_GameManager.ChouMa.Length;
        // Caps the shown chips at five even when the manager defines more.
        if (chouMaNum > 5)
        {
            chouMaNum = 5;
        }
        ShowChouMaBetButton(m_GameManager.ChouMa, chouMaNum);

    }
    public void ShowChouMaBetButton(int[] chouMa, int chouMaNum)
    {
        // Stops at the shortest of the chip array, the button array and chipNum. Chips of zero or
        // less leave their button as it was, which after Start means hidden.
        for (int i = 0; i < chouMa.Length && i < UIBets.Length && i < chouMaNum; i++)
        {
            Debug.Log("  chouMa[" + i + "]:" + chouMa[i]);
            if (chouMa[i] > 0)
            {
                UIBets[i].mUILbl_BetNum.text = GetChouMaStr(chouMa[i]);
                UIBets[i].gameObject.SetActive(true);
                UIBets[i].BetNum = chouMa[i];
            }
        }

        // Buttons come out disabled and unchecked here; only SetChouMaBetButtonIsEnable can later
        // enable them.
        SetChouMaBetButtonIsDisable();
    }

    /// <summary>
    /// 获取带单位的筹码字符串
    /// </summary>
    /// <param name="chouMa">筹码数额</param>
    /// <returns></returns>
    public string GetChouMaStr(int chouMa)
    {
        string chouMaStr = string.Empty;
        // Integer division drops the remainder, so 25000 shows "2万", 1500 shows "1千", 250 shows
        // "2百", and 50 shows "50".
        if (chouMa >= 10000)
        {
            chouMaStr = chouMa / 10000 + "万";
        }
        else if (chouMa >= 1000 && chouMa < 10000)
        {
            chouMaStr = chouMa / 1000 + "千";
        }
        else if (chouMa >= 100 && chouMa < 1000)
        {
            chouMaStr = chouMa / 100 + "百";
        }
        else
        {
            chouMaStr = chouMa.ToString();
        }

        return chouMaStr;
    }

    /// <summary>
    /// 设置下注按钮可点击
    /// </summary>
    /// <param name="zhuangMoney"></param>
    /// <param name="totalBetNum"></param>
    /// <param name="myBetMoney"></param>
    /// <param name="myMoney"></param>
    /// <param name="maxXiaZhuNum"></param>
    public void SetChouMaBetButtonIsEnable(long zhuangMoney,  int totalBetNum, int myBetMoney, long myMoney, long maxXiaZhuNum)
    {
        // Each bound is money left after the existing stake is multiplied by ten, then divided by
        // ten. For example, zhuangMoney 100000 with totalBetNum 2000 gives 8000; myMoney 50000
        // with myBetMoney 1000 gives 4000; with maxXiaZhuNum 6000 the limit becomes 4000.
        long zhuangNum = (zhuangMoney - totalBetNum*10 ) / 10;
        long myNum = (myMoney - myBetMoney*10) / 10;

        long betNum = (long)Mathf.Min(zhuangNum, myNum, maxXiaZhuNum);

        for (int i = 0; i < UIBets.Length; i++)
        {
            // A button is enabled only if its chip fits the limit and its index is at least
            // DisEnableChouMaCount. For example, a count of 2 keeps buttons 0 and 1 disabled
            // whatever their value.
            bool isEnable = UIBets[i].BetNum <= betNum && i > m_GameManager.DisEnableChouMaCount-1;
            UIBets[i].UIBtn_Bet.isEnabled = isEnable;
            if (!isEnable)
            {
                //不可点击则取消点击状态
                UIBets[i].Obj_IsCheck.SetActive(false);
            }

        }
    }

    /// <summary>
    /// 设置下注按钮不可点
    /// </summary>
    public void SetChouMaBetButtonIsDisable()
    {
        for (int i = 0; i < UIBets.Length; i++)
        {
            UIBets[i].UIBtn_Bet.isEnabled = false;
            UIBets[i].Obj_IsCheck.SetActive(false);
        }
    }



    /// <summary>
    /// 更新庄家信息
    /// </summary>
    public void ShowZhuangInfo()
    {
        Debug.Log("更新庄家信息:" + m_GameManager.ZhuangUser);
        // With no banker, all four banker labels are blanked rather than left showing the previous
        // banker.
        if (m_GameManager.ZhuangUser != null)
        {
            UILbl_ZhuangNickName.text = GlobleConst.GetUserNickNameUnique(m_GameManager.ZhuangUser.szNickName);
            UILbl_ZhuangWalletMoney.text = m_GameManager.ZhuangUser.iMoney.ToString();
            UILbl_ZhuangWinMoney.text = m_GameManager.ZhuangWinLostMoney.ToString();
            UILbl_ZhuangCount.text = m_GameManager.ZhuangPlayCount.ToString();
        }
        else
        {
            UILbl_ZhuangNickName.text = string.Empty;
            UILbl_ZhuangWalletMoney.text = string.Empty;
            UILbl_ZhuangWinMoney.text = string.Empty;
            UILbl_ZhuangCount.text = string.Empty;
        }

    }

    /// <summary>
    /// 播放游戏开始音效
    /// </summary>
    public void PlayGameBeginSound()
    {
        if (AudioClip_GameBegin != null)
        {
            Audio_Game.clip = AudioClip_GameBegin;
            Audio_Game.volume = GameSet.GameMusicVolume;
            Audio_Game.Play();
        }

    }

    /// <summary>
    /// 播放下注音效
    /// </summary>
    public void PlayXiaZhuSound()
    {
        if (AudioClip_XiaZhu != null)
        {
            Audio_Game.clip = AudioClip_XiaZhu;
            Audio_Game.volume = GameSet.GameMusicVolume;
            Audio_Game.Play();
        }

    }

    /// <summary>
    /// 播放倒计时音效
    /// </summary>
    public void PlayCountdownSound()
    {
        if (AudioClip_CountDown != null)
        {
            Audio_Game.clip = AudioClip_CountDown;
            Audio_Game.volume = GameSet.GameMusicVolume;
            // PlayOneShot lets the countdown overlap whatever Audio_Game is playing, unlike the
            // Play calls in the other sound methods, which restart the source.
            Audio_Game.PlayOneShot(AudioClip_CountDown);
        }
    }

    /// <summary>
    /// 播放发牌动画
    /// </summary>
    /// <param name="firstSendCard"></param>
    /// <returns></returns>
    public IEnumerator PlaySendCardAnimation(int firstSendCard, byte firstCardData)
    {
        // Coroutine: it must be started with StartCoroutine, and it keeps running across frames
        // while it waits for each clip.
        string animationNameHead = "SendCard";
        GameObject obj_Card = Obj_SendCard.transform.FindChild("Card").gameObject;
        GameObject obj_FirstCard = Obj_SendCard.transform.FindChild("CardStart").gameObject;
        obj_Card.SetActive(true);

        if (AudioClip_SendCard != null)
        {
            Audio_Game.clip = AudioClip_SendCard;
            Audio_Game.volume = GameSet.GameMusicVolume;
            Audio_Game.PlayOneShot(AudioClip_SendCard);
        }

        // The "CardStart" card shows firstCardData during the opening clip and is hidden once that
        // clip's 1.5-second wait ends.
        UICard_10901800 firstCard = obj_FirstCard.GetComponent<UICard_10901800>();
        firstCard.CardData = firstCardData;
        firstCard.SetCardSprite();

        Obj_SendCard.animation.Play(animationNameHead + 5);

        yield return new WaitForSeconds(1.5f);

        obj_FirstCard.SetActive(false);
        // Deals five rounds of five seats. Round i is the card index passed to ShowCards, and only
        // the last round (i == 4) passes true.
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                // Wraps the seat index into 0..4 with a single subtraction, so firstSendCard must
                // itself be 0..4. For example, firstSendCard = 3 deals seats 3, 4, 0, 1, 2.
                var tempJ = j + firstSendCard;
                if (tempJ >= 5)
                {
                    tempJ -= 5;
                }
                string animationName = animationNameHead + tempJ;
                Obj_SendCard.animation.Play(animationName);

                Audio_Game.volume = GameSet.GameMusicVolume;
                if (AudioClip_SendCard != null)
                {
                    Audio_Game.PlayOneShot(AudioClip_SendCard);
                }

                // Each deal waits the full clip length, then 0.1 seconds more after revealing the
                // card, so deals never overlap.
                float waitTime = Obj_SendCard.animation[animationName].clip.length;
                obj_Card.SetActive(true);
                yield return new WaitForSeconds(waitTime);

                obj_Card.SetActive(false);
                if (i == 4)
                {
                    UIPlayerGroups[tempJ].ShowCards(i, true);
                }
                else
                {
                    UIPlayerGroups[tempJ].ShowCards(i, false);
                }
                yield return new WaitForSeconds(0.1f);
            }


        }

        obj_Card.SetActive(false);
        // Cuts off any deal sound still playing once the last card is shown.
        if (Audio_Game.isPlaying)
        {
            Audio_Game.Stop();
        }
    }

    /// <summary>
    /// 开启计时器
    /// </summary>
    /// <param name="timeOut"></param>
    /// <param name="timeOutEvent"></param>
    public void StartClock(int timeOut, UIClock_10901800.TimeOutEvent timeOutEvent)
    {
        Debug.Log("开启计时器  timeOut:" + timeOut);
        // A timeout of zero or less leaves the clock in whatever state it was, including hidden.
        if (timeOut > 0)
        {
            UI_Clock.gameObject.SetActive(true);

            UI_Clock.StartClock(timeOut, timeOutEvent);
        }
    }

    /// <summary>
    /// 充值计时器的时间结束事件（防止计时器再切换时间事件时被触发）
    /// </summary>
    public void ResetClockTimeOutEvent()
    {
        // Only an active clock is reset; a hidden clock's event is left as it is.
        if (UI_Clock.gameObject.activeInHierarchy)
        {
            UI_Clock.ResetTimeOutEvent();
        }
    }
    private void OnBtnChatPress()
    {
        Debug.Log("点击了聊天室");
    }

    private void OnBtnGameSetPress()
    {
        Debug.Log("点击了设置");
        GameObject obj = Instantiate(Res_GameSet) as GameObject;
        obj.transform.parent = Parent_Second;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
    }
    private void OnBtnLuZiPress()
    {
        Debug.Log("点击了路子");
    }

    #region 退出游戏

    private void OnBtnGameExitPress()
    {
        Debug.Log("点击了退出游戏");
        // Exit is refused while the player is banker or has any positive bet slot; otherwise a
        // confirmation box runs GameBase_QuitGame if the player accepts.
        if (m_GameManager.ZhuangUser != null && m_GameManager.ZhuangUser.uiUserID == m_GameManager.MyUserInfo.uiUserID)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("坐庄时无法退出游戏", 0.5f);
            return;
        }

        int[] arr = m_GameManager.MyBetNums;
        for (int i = 0, length = arr.Length; i < length; i++)
        {
            if (arr[i] > 0)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("已下注，无法退出", 0.5f);
                return;
            }
        }

        TSingleton<UIManager>.Instance.ShowNotifyMessage("确定要退出游戏吗？", m_GameManager.GameBase_QuitGame, false, false, false);
    }

    /// <summary>
    /// 退出按钮点击
    /// </summary>
    void OnQuitBtnPress()
    {
        // This button skips the banker and bet checks and only asks for confirmation while
        // IsGameBegin is set; otherwise it quits at once.
        if (m_GameManager.IsGameBegin)
        {
            m_GameManager.ShowBoxMsg("你正在游戏中，确定要退出来吗？", () =>
            {
                m_GameManager.GameBase_QuitGame();
            });
        }
        else
        {
            m_GameManager.GameBase_QuitGame();
        }
    }

    #endregion

    private void OnBtnGameBankPress()
    {
        Debug.Log("点击了银行");
        GameManager.Instance.GameShowRank();
    }

    private void OnBtnShangZhuangPress()
    {
        Debug.Log("点击了申请上庄");
        // Apply and resign send the same message type, differing only in shang (1 here, 0 in
        // resign), with a 180-element zhuangstation array and the fixed arguments 180 and 104.
        Game_10901800.GameShangZhuang request = new Game_10901800.GameShangZhuang();
        request.station = m_GameManager.MyUserInfo.iDeskStation;
        request.shang = 1;
        request.zhuangstation = new int[180];
        m_GameManager.SendGameData(request, 180, 104);
    }
    private void OnBtnXiaZhuangPress()
    {
        Debug.Log("点击了申请下庄");
        if (m_GameManager.ZhuangUser == null)
        {
            Debug.LogError(" m_GameManager.ZhuangUser == null!");
        }
        else
        {
            Debug.LogError(" ZhuangUser.uiUserID:" 
                +m_GameManager.ZhuangUser.uiUserID + 
                " uiUserID:" +m_GameManager.MyUserInfo.uiUserID 
                + " ZhuangPlayCount:" + m_GameManager.ZhuangPlayCount
                + " LeastNtPlay:" + m_GameManager.LeastNtPlay);
        }
        // A banker may resign only after LeastNtPlay rounds. For example, LeastNtPlay 5 with
        // ZhuangPlayCount 3 shows "还有2局…" and sends nothing.
        if (m_GameManager.ZhuangUser != null && m_GameManager.ZhuangUser.uiUserID == m_GameManager.MyUserInfo.uiUserID)
        {
            if (m_GameManager.ZhuangPlayCount < m_GameManager.LeastNtPlay)
            {
                ShowTishiNote("还有" + (m_GameManager.LeastNtPlay - m_GameManager.ZhuangPlayCount) + "局才可以申请下庄！");
                return;
            }
        }
        else
        {
            // A non-banker may only withdraw if their station is in the wait list; otherwise the
            // error is logged and nothing is sent.
            bool isFind = false;
            for (int i = 0; i < m_GameManager.WaitZhuangStations.Length && i < m_GameManager.WaitZhuangNum; i++)
            {
                if (m_GameManager.WaitZhuangStations[i] == m_GameManager.MyUserInfo.iDeskStation)
                {
                    isFind = true;
                    break;
                }
            }

            if (isFind == false)
            {
                Debug.LogError("申请下庄出错！！");
                return;
            }
        }

        Game_10901800.GameShangZhuang request = new Game_10901800.GameShangZhuang();
        request.station = m_GameManager.MyUserInfo.iDeskStation;
        request.shang = 0;
        request.zhuangstation = new int[180];
        m_GameManager.SendGameData(request, 180, 104);
    }
    
    #region tool

    /// <summary>
    /// Shorthand for the game manager singleton; every read goes through its Instance lookup.
    /// </summary>
    GameManager_10901800 m_GameManager
    {
        get { return GameManager_10901800.Instance; }
    }
    #endregion
}
