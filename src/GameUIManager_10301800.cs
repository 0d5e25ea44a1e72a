/*
 * Runs the on-screen table for a betting round. It reads round state from the GameManager_10301800
 * singleton and turns it into chip buttons, bet areas, labels, lists, sounds and timers, and it
 * sends bet and banker requests back through that manager's SendGameData. Start plays the
 * background music, tells the manager to start listening for data, then wires the buttons and
 * resets the table. The selected chip is whichever UIBets entry has its check object active, and
 * both OnTeamsBtnPress and CreateChouMaObject read it. Several steps run later through Invoke by
 * method name, so those method names must not change.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameUIManager_10301800 : MonoBehaviour
{
    /// <summary>
    /// Signature of the optional callback passed to PlayGameSound; it is stored in AudioTimeEvent
    /// and fired by AudioTimeEnd.
    /// </summary>
    public delegate void TimeOutEvent();
    /// <summary>
    /// Each loaded clip overwrites this, even with null, so only the callback of the most recently
    /// loaded sound can fire.
    /// </summary>
    private TimeOutEvent AudioTimeEvent;
    /// <summary>
    /// A single source for effects: each new clip replaces the previous one, so overlapping sounds
    /// cut each other off.
    /// </summary>
    public AudioSource Audio_Game;
    public AudioSource Audio_GameBG;

    public UIButton UIBtn_GameSet;
    public UIButton UIBtn_GameExit;


    //座位按钮
    public UIButton UIBtn_ShangZhuang;
    public UIButton UIBtn_XiaZhuang;
    public UIButton UIBtn_GameBank;//银行

    public UIButton UIBtn_YunShi;   //云视

    /// <summary>
    /// Chip selector buttons; IsOnUIBets accepts only indexes 0 to 4, and RefreshChouMaNum reads
    /// ChouMa[i] for every entry, so ChouMa must be at least this long.
    /// </summary>
    public UIBet_10301800[] UIBets; //下注区域

    /// <summary>
    /// Index matches the area type used by GetTeamByType (0 to 6) and the indexes of TotalBetNums
    /// and m_XiaZhu; each area needs children named Check_Win, LabelAll_0 and LabelMe_0, found by
    /// name, and clicked areas also need XiaZhu_Check.
    /// </summary>
    public Transform[] XiaZhuTeams; //下注队伍

    //显示信息相关
    public UILabel UILbl_ZhuangNickName;   //庄家昵称
    public UILabel UILbl_ZhuangWalletMoney;    //庄家金钱
    public UILabel UILbl_ZhuangWinMoney;       //庄家赢钱
    public UILabel UILbl_ZhuangCount;      //庄家局数
    public UILabel UILbl_MyNickName;       //昵称
    public UILabel UILbl_MyWalletMoney;    //金钱
    public UISprite UISpr_NoteTime;        //注释时间

    public UIClock_10301800 UI_Clock; //时钟
    public Transform Parent_Second; //二级窗口parent
    //----------------
    public Transform Parent_ShangZhuangList;  //庄家列表
    public Transform Parent_LuZiList; //路子列表
    //预置体相关
    public GameObject Pre_ShangZhuangItem;    //申请上庄item
    public GameObject Pre_LuZiItem;           //路子item
    public GameObject Pre_Z01Item;            //Z01item
    //其它
    public GameObject Obj_TishiNote;          //提示
    public GameObject Obj_YunShiNote;          //云视
    public UIBP_Box BP_Box;                  //结算信息面板
    public GameObject Obj_CMXia;           //筹码下飞行的筹码图片
    public GameObject Obj_CMYing;          //筹码赢飞行的筹码图片
    private GameObject Obj_Ani;            //动画
    public GameObject XP_Animations;        //喜钱动画
    public GameObject Scroll_View_LZ;     //路子列表ScrollView
    public UIJS_10301800 UI_JS;             //结算

    /// <summary>
    /// Chip templates paired by index with m_GameManager.ChouMa in InitChouMaGameObject.
    /// </summary>
    public GameObject[] ChouMaObjects;
    /// <summary>
    /// Rows currently shown in the banker queue; they are destroyed and rebuilt on each refresh.
    /// </summary>
    private System.Collections.Generic.List<GameObject> ShangZhuangItemList = new List<GameObject>();
    private System.Collections.Generic.List<GameObject> LuZiItemList = new List<GameObject>();
    /// <summary>
    /// Every chip clone made by CreateChouMaObject, kept so ClearChouMaObj can destroy them
    /// together.
    /// </summary>
    private System.Collections.Generic.List<GameObject> ChouMaObjList = new List<GameObject>();
    /// <summary>
    /// Reset to 1 by HideXiaZhuTeams and raised by one per chip up to 450; each chip sprite takes
    /// this depth and its number label one more, so later chips draw over earlier ones.
    /// </summary>
    private int ChouMaSpriteDepth;

    /// <summary>
    /// Keyed by the chip value's decimal text, so a ChouMa value of 100 gives the key "100";
    /// CreateChouMaObject looks up its prefabName here, and an unknown name throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<string, GameObject> ChouMaDic;

    private byte[] Cm_Num_list = { 1, 5, 10, 50, 100 };

    private static GameUIManager_10301800 myInstance;
    /// <summary>
    /// Reads the manager singleton on every access instead of caching it.
    /// </summary>
    private GameManager_10301800 m_GameManager
    {
        get { return GameManager_10301800.Instance; }
    }

    /// <summary>
    /// Finds the component once on first access and caches it; OnDestroy clears the cache so the
    /// next access searches the scene again, and the result is null if none is loaded.
    /// </summary>
    public static GameUIManager_10301800 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameUIManager_10301800)) as GameUIManager_10301800;
            }

            return myInstance;
        }
    }

    void Awake()
    {

    }
    /// <summary>
    /// Music starts from the GameSet volume, the manager starts listening for game data, and
    /// BAKStart then wires and resets the UI.
    /// </summary>
    void Start()
    {
        //音乐
        Audio_GameBG.volume = GameSet.BGMusicVolume;
        Audio_GameBG.loop = true;
        Audio_GameBG.Play();
        GameManager_10301800.Instance.GameBase_StartListenData();
        BAKStart();
    }
    /// <summary>
    /// InitEvent adds a component to each bet area, so this setup belongs to the one Start call per
    /// scene load.
    /// </summary>
    private void BAKStart()
    {
        UpdateProgress(10);

        InitEvent();

        InitGameStart();

        //音乐
        Audio_GameBG.volume = GameSet.BGMusicVolume;
        Audio_GameBG.loop = true;
        Audio_GameBG.Play();

        // Disabling every chip also clears its selection, so no chip is chosen until
        // SetChouMaBetButtonIsEnable turns some on.
        for (int i = 0; i < UIBets.Length; i++)
        {
            IsOnUIBets(i, false);
        }
        UI_Clock.gameObject.SetActive(false);
        Obj_TishiNote.SetActive(false);

    }
    /// <summary>
    /// Rebuilds the lookup each call, pairing ChouMaObjects[i] with ChouMa[i]; ChouMa must have at
    /// least as many entries, and two equal values make Dictionary.Add throw ArgumentException. It
    /// must run before any CreateChouMaObject call.
    /// </summary>
    public void InitChouMaGameObject()
    {
        int Length = ChouMaObjects.Length;
        ChouMaDic = new Dictionary<string, GameObject>();
        for (int i = 0; i < Length; i++)
        {
            ChouMaDic.Add(m_GameManager.ChouMa[i].ToString(), ChouMaObjects[i]);
        }
    }

    /// <summary>
    /// Resets the table between rounds: hides the result panel if one is assigned and the
    /// settlement box, empties every bet area and disables every chip.
    /// </summary>
    public void InitGameStart()
    {
        if (UI_JS)
        {
            UI_JS.gameObject.SetActive(false);
        }
        BP_Box.HideBox();
        HideXiaZhuTeams();
        for (int i = 0; i < UIBets.Length; i++)
        {
            IsOnUIBets(i, false);
        }
    }
    /// <summary>
    /// EventDelegate.Set replaces any handlers already on each onClick, so running this again would
    /// not stack duplicate click handlers.
    /// </summary>
    private void InitEvent()
    {
        EventDelegate.Set(UIBtn_GameSet.onClick, OnBtnGameSetPress);
        EventDelegate.Set(UIBtn_GameExit.onClick, OnBtnGameExitPress);

        EventDelegate.Set(UIBtn_ShangZhuang.onClick, OnBtnShangZhuangPress);
        EventDelegate.Set(UIBtn_XiaZhuang.onClick, OnBtnXiaZhuangPress);
        EventDelegate.Set(UIBtn_GameBank.onClick, OnBtnGameBankPress);
        // The bank button stays hidden; PlayGameEndChipAction still reads its Background child's
        // position as the target for flying chips.
        UIBtn_GameBank.gameObject.SetActive(false);
        EventDelegate.Set(UIBtn_YunShi.onClick, OnBtnYunShiPress);

        for (int i = 0; i < XiaZhuTeams.Length; i++)
        {
            // Adds a UIXiaZhu_10301800 component to each area; a second run would add another copy
            // per area.
            XiaZhuTeams[i].gameObject.AddComponent<UIXiaZhu_10301800>();
        }
        // Obj_YunShiNote must carry a Game_YSZX_10301800 component, or GetComponent returns null
        // and this call throws.
        Obj_YunShiNote.GetComponent<Game_YSZX_10301800>().CreateRoadImg();
    }

    #region 设置使用

    /// <summary>
    /// Resetting the depth counter here makes the next round's chips start at depth 2 again.
    /// </summary>
    public void HideXiaZhuTeams()
    {
        ChouMaSpriteDepth = 1;
        for (int i = 0; i < XiaZhuTeams.Length; i++)
        {
            XiaZhuTeams[i].gameObject.SetActive(false);
            XiaZhuTeams[i].FindChild("Check_Win").gameObject.SetActive(false);//造型控制在这个下面
            XiaZhuTeams[i].FindChild("LabelAll_0").GetComponent<UILabel>().text = String.Empty;
            XiaZhuTeams[i].FindChild("LabelMe_0").GetComponent<UILabel>().text = String.Empty;
        }
    }
    #endregion


    #region 操作相关
    /// <summary>
    /// Maps the clicked area's object name to a win area, checks the selected chip against the
    /// player's money and the area limit, then sends the bet. No chip is drawn here; only the
    /// request is sent.
    /// </summary>
    public void OnTeamsBtnPress(GameObject obj)
    {
        UIBet_10301800 betOn = GetOnBet();
        Debug.Log("开始押注！！！");
        if (betOn)
        {
            // _win_area_err acts as a sentinel: a name that matches no case leaves it set, and the
            // press is then ignored apart from the log above.
            Game_10301800.eWinArea _noteType = Game_10301800.eWinArea._win_area_err;
            switch (obj.name)
            {
                case "Team_Zhuang":
                    _noteType = Game_10301800.eWinArea._win_area_banker;//庄
                    break;
                case "Team_Xiao":
                    _noteType = Game_10301800.eWinArea._win_area_small;//小
                    break;
                case "Team_ZhuangDui":
                    _noteType = Game_10301800.eWinArea._win_area_banker_double;//庄对子
                    break;
                case "Team_Xian":
                    _noteType = Game_10301800.eWinArea._win_area_player;//闲
                    break;
                case "Team_DA":
                    _noteType = Game_10301800.eWinArea._win_area_big;//大
                    break;
                case "Team_XianDui":
                    _noteType = Game_10301800.eWinArea._win_area_player_double;//闲对子
                    break;
                case "Team_HE":
                    _noteType = Game_10301800.eWinArea._win_area_peace;
                    break;
            }

            if (_noteType != Game_10301800.eWinArea._win_area_err)
            {
                // The check object is switched off and on so the alpha tween restarts from its
                // start value even while an earlier flash is still running; the finish callback
                // hides it again.
                obj.transform.FindChild("XiaZhu_Check").gameObject.SetActive(false);
                GameObject Obj_aniCheck = obj.transform.FindChild("XiaZhu_Check").gameObject;

                Obj_aniCheck.SetActive(true);
                Obj_aniCheck.GetComponent<TweenAlpha>().ResetToBeginning();
                Obj_aniCheck.GetComponent<TweenAlpha>().Play(true);
                Obj_aniCheck.GetComponent<TweenAlpha>().SetOnFinished(delegate()
                {
                    obj.transform.FindChild("XiaZhu_Check").gameObject.SetActive(false);
                });

                // Compares the raw chip value from the UI with iMoney; the value is converted with
                // GoldRateCToS only when it goes into smg.money.
                if (GameManager_10301800.Instance.MyUserInfo.iMoney >= betOn.BetNum)//界面上的Betnum
                {
                    Debug.Log("_noteType:" + (int)_noteType + " OnBet.BetNum:" + betOn.BetNum + "  m_iMaxZhu[(int)_noteType]:" + m_GameManager.m_iMaxZhu[(int)_noteType]);
                    // The test is strictly less-than, so a chip of 100 against an m_iMaxZhu entry
                    // of 100 is refused and only logged; m_iMaxZhu is indexed by the area's enum
                    // value.
                    if (betOn.BetNum < m_GameManager.m_iMaxZhu[(int)_noteType])
                    {
                        // The bet carries the player's desk station, the converted amount and the
                        // area as a byte, and it goes out under MDM_GM_GAME_NOTIFY with
                        // ASS_XIA_ZHU.
                        Game_10301800.tagXiaZhu smg = new Game_10301800.tagXiaZhu(0);
                        smg.station = GameManager_10301800.Instance.MyUserInfo.iDeskStation;
                        smg.money = CommonManager.GoldRateCToS(betOn.BetNum);
                        smg.type = (byte)_noteType;
                        m_GameManager.SendGameData<Game_10301800.tagXiaZhu>(smg, (byte)MAIN_MSG_TYPE.MDM_GM_GAME_NOTIFY, (byte)Game_10301800.GAME_MSG_TYPE.ASS_XIA_ZHU);

                    }
                    else
                    {
                        Debug.Log("筹码超出此区域最大压注");
                    }

                }
                else
                {
                    Debug.Log("金币不足");
                }
            }
        }
        else
        {
            Debug.Log("未选中筹码");
        }
    }

    /// <summary>
    /// Returns the first chip in array order whose check object is active, skips null entries, and
    /// returns null when no chip is selected.
    /// </summary>
    private UIBet_10301800 GetOnBet()
    {
        for (int i = 0; i < UIBets.Length; i++)
        {
            if (UIBets[i] && UIBets[i].Obj_IsCheck.activeSelf)
            {
                return UIBets[i];
            }
        }
        return null;
    }
    private void OnBtnYunShiPress()
    {
        Obj_YunShiNote.SetActive(true);
    }
    #endregion
    #region 清理使用
    /// <summary>
    /// Only indexes 0 to 4 are accepted, and any other index is logged. A chip stays selected only
    /// if it was already selected and is being enabled, so disabling always deselects and enabling
    /// never selects.
    /// </summary>
    public void IsOnUIBets(int type, bool IsEnaled)
    {
        if (type >= 0 && type <= 4)
        {
            UIBets[type].UIBtn_Bet.isEnabled = IsEnaled;
            UIBets[type].Obj_IsCheck.SetActive(UIBets[type].Obj_IsCheck.activeSelf && IsEnaled);

        }
        else
        {
            Debug.LogError("IsOnUIBets      参数出错     ==     " + type);
        }

    }
    /// <summary>
    /// Restarts the non-looping sprite animation from frame XP_01. The pending hide is cancelled
    /// first, so HideXP_Animations runs iDiscardTime seconds after the latest call instead of once
    /// per call.
    /// </summary>
    public void PlayerXP_Animations()
    {
        Debug.Log("PlayerXP_Animations");
        XP_Animations.SetActive(true);
        XP_Animations.GetComponent<UISprite>().spriteName = "XP_01";
        XP_Animations.GetComponent<UISpriteAnimation>().loop = false;
        XP_Animations.GetComponent<UISpriteAnimation>().Play();
        if (IsInvoking("HideXP_Animations"))
        {
            CancelInvoke("HideXP_Animations");
        }
        Invoke("HideXP_Animations", GameManager_10301800.Instance.BeginDataMsg.iDiscardTime);
    }
    /// <summary>
    /// Runs through Invoke by name. It starts the betting clock without a callback, enables chips
    /// only for a non-banker when a banker exists, shows the bet areas and banker info, and hides
    /// the animation.
    /// </summary>
    public void HideXP_Animations()
    {
        if (GameManager_10301800.Instance.BeginDataMsg.m_iXiaZhuTime > 0)
        {
            StartClock(GameManager_10301800.Instance.BeginDataMsg.m_iXiaZhuTime, null);
        }
        //隐藏所有不符合下注条件的下注按钮。
        long m_iMaxZhu = 0;
        for (int i = 0; i < GameManager_10301800.Instance.BeginDataMsg.m_iMaxZhu.Length; i++)
        {
            if (m_iMaxZhu < GameManager_10301800.Instance.BeginDataMsg.m_iMaxZhu[i])
            {
                m_iMaxZhu = GameManager_10301800.Instance.BeginDataMsg.m_iMaxZhu[i];
            }

        }
        // Sum of the player's own bets across all areas, taken from the manager's m_XiaZhu.
        long myBetMoney = 0;
        for (int i = 0; i < GameManager_10301800.Instance.m_XiaZhu.Length; i++)
        {
            myBetMoney += GameManager_10301800.Instance.m_XiaZhu[i];
        }
        // With no banker, or when the player is the banker, the chip buttons keep their current
        // state, which InitGameStart left disabled.
        if (GameManager_10301800.Instance.ZhuangUser != null && GameManager_10301800.Instance.ZhuangUser.uiUserID != GameManager_10301800.Instance.MyUserInfo.uiUserID)
        {
            Instance.SetChouMaBetButtonIsEnable(myBetMoney, GameManager_10301800.Instance.MyUserInfo.iMoney, m_iMaxZhu);
        }
        Instance.ShowAllHideTeam(true);//显示显示的下注icon
        Instance.ShowZhuangInfo();//显示庄家信息
        XP_Animations.SetActive(false);
    }
    /// <summary>
    /// Shows the area and sets its win marker. On a win, a non-banker's own "m" chips are sent
    /// flying; on a loss, the banker's view sends the others' "q" chips. Both amounts passed are 0,
    /// and PlayGameEndChipAction moves chips only when the matching amount is above 0.
    /// </summary>
    private void IsCheckWin(GameObject obj, bool IsCheck)
    {
        obj.gameObject.SetActive(true);
        GameObject Check_Win = obj.transform.FindChild("Check_Win").gameObject;
        Check_Win.SetActive(IsCheck);

        if (Check_Win.activeSelf)
        {
            if ((GameManager_10301800.Instance.ZhuangUser != null) && (CommonBase._MyUserInfo.uiUserID != GameManager_10301800.Instance.ZhuangUser.uiUserID))
            {
                //筹码飞到银行图标处
                PlayGameEndChipAction(obj.gameObject, "m", 0, 0);
            }
        }
        else
        {
            if ((GameManager_10301800.Instance.ZhuangUser != null) && (CommonBase._MyUserInfo.uiUserID == GameManager_10301800.Instance.ZhuangUser.uiUserID))
            {
                PlayGameEndChipAction(obj.gameObject, "q", 0, 0);
            }
        }
    }
    /// <summary>
    /// Picks the area's children whose name starts with BiJiaoStr and tweens each one over 2
    /// seconds to the bank button's Background position, then hides it. The banker's view moves
    /// chips only when zhuangFen is above 0, everyone else's only when userFen is above 0.
    /// ZhuangUser is read without a null check, so callers must make sure a banker exists.
    /// </summary>
    private void PlayGameEndChipAction(GameObject obj, string BiJiaoStr, long zhuangFen, long userFen)
    {
        //增加动画效果
        bool moveChipFlag = false;//表示筹码只飞过去一次的判断
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);

            // Compares only the first character, ignoring case: "m" against "m100" gives 0, while
            // "q100", "LabelMe_0" and "Check_Win" give non-zero, so only chips with the matching
            // prefix are picked.
            int flag = String.Compare(BiJiaoStr, 0, child.name, 0, 1, true);
            if (flag == 0)
            {
                if (((m_GameManager.MyUserInfo.uiUserID == m_GameManager.ZhuangUser.uiUserID) && (zhuangFen > 0)) || ((m_GameManager.MyUserInfo.uiUserID != m_GameManager.ZhuangUser.uiUserID) && (userFen > 0)))
                {

                    child.gameObject.AddComponent<TweenPosition>();
                    TweenPosition CM_toYwP = child.GetComponent<TweenPosition>();
                    CM_toYwP.from = child.transform.localPosition;
                    //将银行background坐标坐标系下的坐标转换为Check中的坐标系，且更改中心坐标系
                    Vector3 worldPos = UIBtn_GameBank.transform.FindChild("Background").transform.position;
                    Vector3 localEndPos = obj.transform.InverseTransformPoint(worldPos);
                    CM_toYwP.to = localEndPos;
                    CM_toYwP.ResetToBeginning();
                    CM_toYwP.gameObject.SetActive(true);
                    CM_toYwP.enabled = true;
                    CM_toYwP.duration = 2f;
                    if (!moveChipFlag)
                    {
                        moveChipFlag = true;
                    }
                    // When the flight ends the tween is stopped and the chip hidden, but the chip
                    // stays in ChouMaObjList until ClearChouMaObj runs.
                    CM_toYwP.SetOnFinished(delegate()
                    {
                        CM_toYwP.enabled = false;
                        CM_toYwP.gameObject.SetActive(false);
                    });
                }
            }

        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, and clearing the list right away stops later
    /// calls from touching the destroyed chips.
    /// </summary>
    public void ClearChouMaObj()
    {
        for (int i = 0; i < ChouMaObjList.Count; i++)
        {
            Destroy(ChouMaObjList[i]);
        }
        ChouMaObjList.Clear();
    }

    /// <summary>
    /// 创建筹码的物体
    /// </summary>
    /// <param name="prefabName">筹码名称</param>
    /// <param name="type">所在区域</param>
    /// <param name="IsMy">是自己还是其他人</param>
    public void CreateChouMaObject(string prefabName, int type, bool IsMy = false, bool IsMoveAction = false)
    {
        // Builds two objects: a flying sprite cloned from Obj_CMXia, and the chip itself cloned
        // from ChouMaDic[prefabName] under the bet area. prefabName must be a ChouMaDic key and
        // must parse as a long. When IsMoveAction and IsMy are set and a chip is selected, the
        // sprite flies from that chip button to the area before the chip appears; otherwise the
        // sprite is destroyed and the chip is placed at once.
        Quaternion obj_quaternion;
        obj_quaternion = new Quaternion();
        obj_quaternion.eulerAngles = Vector3.zero;
        // type has to be 0 to 6 and within XiaZhuTeams, because GetTeamByType returns null outside
        // that range.
        Transform BtnTeam = GetTeamByType(type).transform;
        if (BtnTeam)
        {
            // Created at x = 1000, then parented to this manager and moved to the area's
            // localPosition.
            GameObject Obj_CMAction = (GameObject)Instantiate(Obj_CMXia, new Vector3(1000, 0, 0), obj_quaternion);
            Obj_CMAction.transform.parent = transform;
            Obj_CMAction.transform.localPosition = BtnTeam.localPosition;
            GameObject Obj_CM = (GameObject)Instantiate(ChouMaDic[prefabName]);
            UISprite uispr = Obj_CM.GetComponent<UISprite>();
            Obj_CM.AddComponent<AssignDefaultFont>();
            UILabel UILbl_CMAction_Num = Obj_CM.transform.FindChild("BetNum").GetComponent<UILabel>();
            // The label uses the short form from GetChouMaStr, so prefab "5000" shows "5千".
            UILbl_CMAction_Num.text = GetChouMaStr(long.Parse(prefabName));
            Obj_CM.transform.parent = BtnTeam;
            // The "m" prefix marks the player's own chips and "q" everyone else's;
            // PlayGameEndChipAction chooses chips by this first letter.
            Obj_CM.name = IsMy ? "m" + prefabName : "q" + prefabName;
            // After 449 chips the counter holds at 450, so later chips share depth 450 with labels
            // at 451.
            if (ChouMaSpriteDepth < 450)
            {
                ChouMaSpriteDepth++;
            }
            if (uispr != null)
            {
                uispr.depth = ChouMaSpriteDepth;
                uispr.MakePixelPerfect();
            }
            UILbl_CMAction_Num.depth = ChouMaSpriteDepth + 1;
            ChouMaObjList.Add(Obj_CM);
            // Kept hidden until it is placed, so it never shows at the template's position.
            Obj_CM.SetActive(false);
            // A chip equal to ChouMa[4], the fifth value, plays sound100w and any other chip plays
            // dachouma, so ChouMa needs at least five entries.
            if (prefabName == m_GameManager.ChouMa[4].ToString())//100
            {
                PlayGameSound((int)Game_10301800.GameSound.Sound_MAN_sound100w);
            }
            else
            {
                PlayGameSound((int)Game_10301800.GameSound.Sound_MAN_dachouma);
            }

            Obj_CMAction.GetComponent<UISprite>().spriteName = uispr.spriteName;
            if (IsMoveAction && IsMy && GetOnBet())
            {
                TweenPosition CM_toYwP = Obj_CMAction.GetComponent<TweenPosition>();
                // The flight starts at the selected chip button; GetOnBet is read again here, so
                // the selection must not change between the check above and this line.
                CM_toYwP.from = GetOnBet().transform.localPosition;
                CM_toYwP.to = BtnTeam.localPosition;
                CM_toYwP.ResetToBeginning();
                Obj_CMAction.transform.parent = null;
                Obj_CMAction.GetComponent<UISprite>().enabled = true;
                CM_toYwP.enabled = true;
                // The rest of the placement waits for this finish callback: the flying sprite is
                // destroyed, and the chip is resized, scattered, shown and its area labels
                // refreshed from the manager's values at that moment.
                CM_toYwP.SetOnFinished(delegate()
                {
                    CM_toYwP.enabled = false;
                    CM_toYwP.gameObject.SetActive(false);
                    Destroy(CM_toYwP.gameObject);

                    Obj_CM.transform.localScale = Vector3.one * 0.5f;//reSize
                    // Random.Range(int, int) excludes its maximum, so x lands in -119..120 and y
                    // in -39..40 around the area centre, at half scale.
                    Vector3 radomPos = new Vector3(120 - UnityEngine.Random.Range(0, 240), 40 - UnityEngine.Random.Range(0, 80), 0);
                    Obj_CM.transform.localPosition = radomPos;//reset position
                    Obj_CM.SetActive(true);
                    //-----------改变对应筹码数字
                    if (GameManager_10301800.Instance.TotalBetNums[type] > 0)
                    {
                        BtnTeam.FindChild("LabelAll_0").gameObject.SetActive(true);
                        BtnTeam.FindChild("LabelAll_0").GetComponent<UILabel>().text = GameManager_10301800.Instance.TotalBetNums[type].ToString();
                    }
                    if (GameManager_10301800.Instance.m_XiaZhu[type] > 0)
                    {
                        BtnTeam.FindChild("LabelMe_0").gameObject.SetActive(true);
                        BtnTeam.FindChild("LabelMe_0").GetComponent<UILabel>().text = GameManager_10301800.Instance.m_XiaZhu[type].ToString();
                    }

                });
            }
            else
            {
                // Without a flight the sprite is discarded at once and the chip gets the same
                // scattered half-scale placement straight away.
                Destroy(Obj_CMAction);
                Obj_CM.SetActive(true);
                Vector3 radomPos = new Vector3(120 - UnityEngine.Random.Range(0, 240), 40 - UnityEngine.Random.Range(0, 80), 0);
                Obj_CM.transform.localPosition = radomPos;
                Obj_CM.transform.localScale = Vector3.one * 0.5f;//reSize
                //-----------改变对应筹码数字
                if (GameManager_10301800.Instance.TotalBetNums[type] > 0)
                {
                    BtnTeam.FindChild("LabelAll_0").gameObject.SetActive(true);
                    BtnTeam.FindChild("LabelAll_0").GetComponent<UILabel>().text = GameManager_10301800.Instance.TotalBetNums[type].ToString();
                }
                if (GameManager_10301800.Instance.m_XiaZhu[type] > 0)
                {
                    BtnTeam.FindChild("LabelMe_0").gameObject.SetActive(true);
                    BtnTeam.FindChild("LabelMe_0").GetComponent<UILabel>().text = GameManager_10301800.Instance.m_XiaZhu[type].ToString();
                }
            }
        }
    }
    /// <summary>
    /// 展示结算结果
    /// </summary>
    /// <param name="zhuangWinLost"></param>
    /// <param name="myWinLost"></param>
    public void ShowGameResult(long zhuangWinLost, long myWinLost)
    {
        // A result of 0 or more goes to the win label with "+", so 0 shows "+0"; -300 goes to the
        // lost label as "-300" and clears the win label. Each call schedules its own close 5
        // seconds later, with no cancel.
        UI_JS.gameObject.SetActive(true);
        if (zhuangWinLost >= 0)
        {
            UI_JS.UILbl_ZhuangWin.text = "+" + zhuangWinLost;
            UI_JS.UILbl_ZhuangLost.text = string.Empty;
        }
        else
        {
            UI_JS.UILbl_ZhuangLost.text = zhuangWinLost.ToString();
            UI_JS.UILbl_ZhuangWin.text = string.Empty;
        }
        if (myWinLost >= 0)
        {
            UI_JS.UILbl_MyWin.text = "+" + myWinLost;
            UI_JS.UILbl_MyLost.text = string.Empty;
        }
        else
        {
            UI_JS.UILbl_MyWin.text = string.Empty;
            UI_JS.UILbl_MyLost.text = myWinLost.ToString();
        }
        Invoke("HideGameResult", 5);//5秒后消失
    }
    /// <summary>
    /// Invoked by name; it closes the panel through UI_JS's own close handler instead of just
    /// deactivating it.
    /// </summary>
    private void HideGameResult()
    {
        if (UI_JS != null)
        {
            UI_JS.OnBtnClosePress();
        }
    }
    /// <summary>
    /// 展示提示
    /// </summary>
    public void ShowTishiNote(string noteMsg)
    {
        // Cancelling the pending hide gives each new message a full 3 seconds on screen; the text
        // goes to the Label_Note child.
        if (IsInvoking("InvokeHideTishiNote"))
        {
            CancelInvoke("InvokeHideTishiNote");
        }
        Obj_TishiNote.SetActive(true);
        Obj_TishiNote.transform.Find("Label_Note").GetComponent<UILabel>().text = noteMsg;
        Invoke("InvokeHideTishiNote", 3);
    }
    private void InvokeHideTishiNote()
    {
        Obj_TishiNote.SetActive(false);
    }
    /// <summary>
    /// 根据区域获取下注队伍
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public GameObject GetTeamByType(int type)
    {
        // Returns the XiaZhuTeams object for types 0 to 6 and null for anything else, so
        // XiaZhuTeams needs at least seven entries.
        switch (type)
        {
            case 0:
                return XiaZhuTeams[0].gameObject;

            case 1:
                return XiaZhuTeams[1].gameObject;

            case 2:
                return XiaZhuTeams[2].gameObject;

            case 3:
                return XiaZhuTeams[3].gameObject;

            case 4:
                return XiaZhuTeams[4].gameObject;

            case 5:
                return XiaZhuTeams[5].gameObject;

            case 6:
                return XiaZhuTeams[6].gameObject;
        }
        return null;
    }
    #endregion

    #region 上下庄相关

    /// <summary>
    /// 展示上下庄信息
    /// </summary>
    /// <param name="isShowShangZhuang"></param>
    public void ShowShangXiaZhuang(bool isShowShangZhuang)
    {
        // The apply button is enabled only when money is strictly greater than
        // CanShangZhuangMoney, so equal money leaves it disabled; false shows the step-down button
        // instead.
        if (isShowShangZhuang)
        {
            UIBtn_XiaZhuang.gameObject.SetActive(false);
            UIBtn_ShangZhuang.gameObject.SetActive(true);
            UIBtn_ShangZhuang.isEnabled = GameManager_10301800.Instance.MyUserInfo.iMoney > GameManager_10301800.Instance.CanShangZhuangMoney;
        }
        else
        {
            UIBtn_XiaZhuang.gameObject.SetActive(true);
            UIBtn_ShangZhuang.gameObject.SetActive(false);
        }
    }
    #endregion
    #region 申请上庄列表相关
    /// <summary>
    ///刷新上庄列表
    /// </summary>
    public void RefleshShangZhuangList()
    {
        // Old rows are destroyed before rebuilding from the first WaitZhuangNum queue stations,
        // bounded by the array length. A station with no user is logged and skipped, and rows keep
        // the name "item" + i, so the numbering can have gaps.
        for (int i = 0; i < ShangZhuangItemList.Count; i++)
        {
            Destroy(ShangZhuangItemList[i]);
        }
        ShangZhuangItemList.Clear();
        for (int i = 0; i < m_GameManager.WaitZhuangStations.Length && i < m_GameManager.WaitZhuangNum; i++)
        {
            SUserBaseInfo _userBaseInfo = m_GameManager.GetUserByStation(m_GameManager.WaitZhuangStations[i]);
            if (_userBaseInfo == null)
            {
                Debug.LogError("找不到庄家！！ Station:" + m_GameManager.WaitZhuangStations[i]);
                continue;
            }
            GameObject goEquipt = (GameObject)Instantiate(Pre_ShangZhuangItem);
            goEquipt.AddComponent<AssignDefaultFont>();
            goEquipt.name = "item" + i;
            goEquipt.transform.parent = Parent_ShangZhuangList;
            goEquipt.transform.localPosition = Vector3.zero;
            goEquipt.transform.localScale = Vector3.one;
            goEquipt.SetActive(true);
            ShangZhuangItemList.Add(goEquipt);

            goEquipt.transform.FindChild("Label_Name").GetComponent<UILabel>().text = GlobleConst.GetUserNickNameUnique(_userBaseInfo.szNickName);
            goEquipt.transform.FindChild("Label_Money").GetComponent<UILabel>().text = _userBaseInfo.iMoney.ToString();
        }

        // Rows are created at the origin; repositionNow makes the UIGrid lay them out on its next
        // update.
        Parent_ShangZhuangList.GetComponent<UIGrid>().repositionNow = true;

        //检测是否是庄家
        bool _isZhuang = false;
        // Banker status is checked by desk station here, while other methods compare uiUserID.
        if (m_GameManager.ZhuangUser != null && m_GameManager.MyUserInfo.iDeskStation == m_GameManager.ZhuangUser.iDeskStation)
        {
            _isZhuang = true;
        }
        // A player who is banker or already queued gets the step-down button, and everyone else
        // gets the apply button.
        if (!_isZhuang)
        {
            //检测是否是排列
            for (int i = 0; i < m_GameManager.WaitZhuangStations.Length && i < m_GameManager.WaitZhuangNum; i++)
            {
                if (m_GameManager.WaitZhuangStations[i] == m_GameManager.MyUserInfo.iDeskStation)
                {
                    _isZhuang = true;
                    break;
                }
            }
        }
        if (_isZhuang)
        {
            ShowShangXiaZhuang(false);
        }
        else
        {
            ShowShangXiaZhuang(true);
        }
    }

    #endregion

    #region 路子相关

    /// <summary>
    /// 刷新路子列表
    /// </summary>
    public void RefleshLuZiList(Game_10301800.tagGameStatisInfo Info)
    {
        // The big-road indices are reset and a fresh 56 by 56 grid is allocated before the history
        // is replayed through AddRet2BigRoad, one result at a time. Each result also gets a list
        // item.
        Debug.LogError("刷新路子列表");
        //为了确保大路图正确加载
        m_GameManager.m_iIndexBRX = 0;
        m_GameManager.m_iIndexBRY = 0;
        for (int i = 0; i < LuZiItemList.Count; i++)
        {
            Destroy(LuZiItemList[i]);
        }
        LuZiItemList.Clear();
        m_GameManager.m_arryBigRoadInfo = new int[56 * 56];
        for (int i = 0; i < m_GameManager.m_iResultInfoArea.Length; i++)
        {
            // Valid results are 1 to 3, and the first value outside that range ends the history:
            // {1, 3, 2, 0, …} builds three items.
            if (m_GameManager.m_iResultInfoArea[i] <= 0 || m_GameManager.m_iResultInfoArea[i] > 3)
            {
                
                
                break;
            }
            
            m_GameManager.AddRet2BigRoad(m_GameManager.m_iResultInfoArea[i]);

            UILuZiItem_10301800 _uILuZiItem = null;

            GameObject goEquipt = (GameObject)Instantiate(Pre_LuZiItem);
            goEquipt.name = "item" + i;
            goEquipt.transform.parent = Parent_LuZiList;
            goEquipt.transform.localPosition = Vector3.zero;
            goEquipt.transform.localScale = Vector3.one;
            goEquipt.SetActive(true);
            _uILuZiItem = goEquipt.GetComponent<UILuZiItem_10301800>();

            LuZiItemList.Add(goEquipt);
            int winner = m_GameManager.m_iResultInfoArea[i];
            // Each item has three sprites. Result 1 lights slot 0, result 3 lights slot 1 and
            // result 2 lights slot 2, and the rest show Lose, so result 2 gives Lose, Lose, Win.
            for (int j = 0; j < 3; j++)
            {

                if ((j == 0 && winner == 1) || (winner == 2 && j == 2) || (winner == 3 && j == 1))
                {
                    _uILuZiItem.UISprite_LuZi[j].spriteName = "UI_Game_LD_Win";
                }
                else
                {
                    _uILuZiItem.UISprite_LuZi[j].spriteName = "UI_Game_LD_Lose";
                }
            }

        }
        // The YunShi panel gets the statistics and shows its road after the big-road grid is
        // rebuilt above.
        Obj_YunShiNote.GetComponent<Game_YSZX_10301800>().ShowGameStaticInfo(Info);
        Obj_YunShiNote.GetComponent<Game_YSZX_10301800>().ShowRoadInfo(true);
        Parent_LuZiList.GetComponent<UIGrid>().repositionNow = true;
        // The view is reset to its start; with 7 or more items, ScrollMove runs a second later and
        // drags it fully along x so the newest items are in view.
        Scroll_View_LZ.GetComponent<UIScrollView>().ResetPosition();
        if (LuZiItemList.Count >= 7)
        {
            Invoke("ScrollMove", 1);
        }
    }

    private void ScrollMove()
    {
        Scroll_View_LZ.GetComponent<UIScrollView>().SetDragAmount(1, 0, false);
    }

    #endregion



    #region 显示每个时期的Note提示
    /// <summary>
    /// Only the clock's Sprite_Target picture changes; GS_PLAY_GAME and any state not listed leave
    /// it as it was.
    /// </summary>
    public void ShowTimeNoteByGameState(Game_10301800.GAME_STATE currentGameState)
    {
        switch (currentGameState)
        {
            case Game_10301800.GAME_STATE.GS_SEND_CARD:
            case Game_10301800.GAME_STATE.GS_WAIT_AGREE:
            case Game_10301800.GAME_STATE.GS_WAIT_SETGAME:
                UI_Clock.transform.FindChild("Sprite_Target").GetComponent<UISprite>().spriteName = "UI_Game_Time_QXZ";
                break;
            case Game_10301800.GAME_STATE.GS_PLAY_GAME:
                break;
            case Game_10301800.GAME_STATE.GS_WAIT_NEXT:
                UI_Clock.transform.FindChild("Sprite_Target").GetComponent<UISprite>().spriteName = "UI_Game_Time_KX";
                break;
        }
    }
    #endregion
    /// <summary>
    /// remaining = money − my bets, capped at maxXiaZhuNum. With money 1000, bets 300 and a cap of
    /// 500, remaining is 500, so chips of 100 and 500 pass while 1000 fails. A chip is enabled only
    /// if it also passes the table limit test and its index is at least DisEnableChouMaCount; a
    /// count of 2 disables indexes 0 and 1.
    /// </summary>
    public void SetChouMaBetButtonIsEnable(long myBetMoney, long myMoney, long maxXiaZhuNum)
    {
        long xiaZhuRemainLong = myMoney - myBetMoney;
        long myremainXiaZhuLong = (long)Mathf.Min(xiaZhuRemainLong, maxXiaZhuNum);
        for (int i = 0; i < UIBets.Length; i++)
        {
            // A negative m_iMaxNote means no table limit; otherwise m_iMaxNote minus m_iMaxZhu[7]
            // must exceed the chip value.
            bool IsOn = (((m_GameManager.m_iMaxNote < 0) || (m_GameManager.m_iMaxNote - m_GameManager.m_iMaxZhu[7] > UIBets[i].BetNum)) &&  //满足总体和个人的下注限注要求
                        (UIBets[i].BetNum > 0 && UIBets[i].BetNum <= myremainXiaZhuLong) && //并且不超过剩余下注金额
                        (i > m_GameManager.DisEnableChouMaCount - 1));//满足不禁筹要求
            IsOnUIBets(i, IsOn);

        }
    }
    /// <summary>
    /// true shows every area and hides all of its children, including chips, labels and markers;
    /// false hides the areas and leaves the children's state alone.
    /// </summary>
    public void ShowAllHideTeam(bool isBo)
    {
        for (int i = 0; i < XiaZhuTeams.Length; i++)
        {
            XiaZhuTeams[i].gameObject.SetActive(isBo);
            if (isBo)
            {
                for (int j = 0; j < XiaZhuTeams[i].transform.childCount; j++)
                {
                    if (XiaZhuTeams[i].transform.GetChild(j))
                    {
                        XiaZhuTeams[i].transform.GetChild(j).gameObject.SetActive(false);
                    }
                }

            }
        }
    }
    /// <summary>
    /// Unlike IsOnUIBets, this has no index range check and always clears the selection.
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
    /// 刷新筹码价值
    /// </summary>
    public void RefreshChouMaNum()
    {
        // BetNum is what OnTeamsBtnPress and SetChouMaBetButtonIsEnable compare against, so this
        // must run whenever the manager's ChouMa values change.
        long[] ChouMa = m_GameManager.ChouMa;
        for (int i = 0; i < UIBets.Length; i++)
        {
            UIBets[i].mUILbl_BetNum.text = GetChouMaStr(ChouMa[i]);
            UIBets[i].BetNum = (int)ChouMa[i];
        }
    }

    /// <summary>
    /// 展示庄家信息
    /// </summary>
    public void ShowZhuangInfo()
    {
        // The count label shows m_iNTju + 1, so a stored 0 shows "1"; with no banker all four
        // labels are cleared.
        if (m_GameManager.ZhuangUser != null)
        {
            UILbl_ZhuangNickName.text = GlobleConst.GetUserNickNameUnique(m_GameManager.ZhuangUser.szNickName);
            UILbl_ZhuangWalletMoney.text = m_GameManager.ZhuangUser.iMoney.ToString();
            UILbl_ZhuangWinMoney.text = m_GameManager.m_iNTwin.ToString();
            UILbl_ZhuangCount.text = (m_GameManager.m_iNTju + 1).ToString();
        }
        else
        {
            UILbl_ZhuangNickName.text = string.Empty; ;
            UILbl_ZhuangWalletMoney.text = string.Empty;
            UILbl_ZhuangWinMoney.text = string.Empty;
            UILbl_ZhuangCount.text = string.Empty;
        }
    }

    /// <summary>
    /// 开奖
    /// </summary>
    public void ShowEffectOfWin(int[] WinQuYu, long zhuangFen, long userFen)
    {

        // Only areas that exist, are active and have a positive WinQuYu entry get the win marker;
        // indexes past 6 give null from GetTeamByType and are skipped.
        for (int i = 0; i < WinQuYu.Length; i++)
        {
            if ((GetTeamByType(i)) && ((GetTeamByType(i).gameObject).activeSelf == true) && WinQuYu[i] > 0)
            {
                GetTeamByType(i).transform.FindChild("Check_Win").gameObject.SetActive(true);
                // A non-banker animates their own "m" chips. The banker animates others' "q"
                // chips; with no banker no chip is animated. PlayGameEndChipAction then reads
                // ZhuangUser without a null check.
                if ((GameManager_10301800.Instance.ZhuangUser != null) && (CommonBase._MyUserInfo.uiUserID != GameManager_10301800.Instance.ZhuangUser.uiUserID))
                {
                    PlayGameEndChipAction(GetTeamByType(i).gameObject, "m", zhuangFen, userFen);
                }
                else if (GameManager_10301800.Instance.ZhuangUser != null)
                {
                    PlayGameEndChipAction(GetTeamByType(i).gameObject, "q", zhuangFen, userFen);
                }
            }
            else
            { }
        }
    }

    #region 声音播放相关

    /// <summary>
    /// 播放游戏声音
    /// </summary>
    /// <param name="type"></param>
    public void PlayGameSound(int type, float ft = 0, TimeOutEvent timeOutEvent = null)
    {
        // Loads "/" + path + ".u3d" and, on success, replaces both the clip and the stored
        // callback and applies the current GameSet volume. The callback is scheduled after ft
        // seconds, 0 by default, only when one is given. An unknown type yields the path "Audio/"
        // alone; if no clip comes back, the error is logged and nothing plays.
        CommonManager.CreateAudioFromAssetsBundleImmediate(true, "/" + GetGameSound(type) + ".u3d", delegate(AudioClip audioClip_)
        {
            if (null == audioClip_)
            {
                Debug.LogError(GetGameSound(type) + " error!");
                return;
            }
            AudioTimeEvent = timeOutEvent;
            Audio_Game.clip = audioClip_;
            Audio_Game.volume = GameSet.GameMusicVolume;
            Audio_Game.Play();

            //取消以前设置
            CancelInvoke("ReduceTime");
            if (timeOutEvent != null)
            {
                Invoke("AudioTimeEnd", ft);
            }
        }, 255);
    }


    /// <summary>
    /// Fires whatever callback is stored when the timer ends; a sound loaded in between with no
    /// callback sets it to null, so the earlier timer does nothing.
    /// </summary>
    private void AudioTimeEnd()
    {
        if (AudioTimeEvent != null)
        {
            AudioTimeEvent();
        }
    }

    /// <summary>
    /// 获取游戏音乐资源
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetGameSound(int type)
    {
        // Maps a sound id to a path under "Audio/". Case labels must be distinct constants, so no
        // GameSound value can equal 0, 200 or another listed value; an unlisted id returns
        // "Audio/" alone.
        string r_soundName = "Audio/";

        switch (type)
        {

            case 0:
                r_soundName += "movebutton";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_TongDianHe:
                r_soundName += "putong/man/paixing/tongdianhe";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_He:
                r_soundName += "putong/man/paixing/he";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_HeJu:
                r_soundName += "putong/man/paixing/heju";
                break;

            case (int)Game_10301800.GameSound.Sound_MAN_ZTianWang:
                r_soundName += "putong/man/paixing/zhuangtianwang";
                break;

            case (int)Game_10301800.GameSound.Sound_MAN_ZDuiZi:
                r_soundName += "putong/man/paixing/zhuangduizi";
                break;

            case (int)Game_10301800.GameSound.Sound_MAN_ZYing:
                r_soundName += "putong/man/paixing/zhuangyin";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XTianWang:
                r_soundName += "putong/man/paixing/xiantianwang";
                break;

            case (int)Game_10301800.GameSound.Sound_MAN_XDuiZi:
                r_soundName += "putong/man/paixing/xianduizi";
                break;

            case (int)Game_10301800.GameSound.Sound_MAN_XYing:
                r_soundName += "putong/man/paixing/xianyin";
                break;

            case (int)Game_10301800.GameSound.Sound_MAN_ZZero:
                r_soundName += "putong/man/dianshu/zhuang0";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_ZOne:
                r_soundName += "putong/man/dianshu/zhuang1";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_ZTwo:
                r_soundName += "putong/man/dianshu/zhuang2";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_ZThree:
                r_soundName += "putong/man/dianshu/zhuang3";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_ZFour:
                r_soundName += "putong/man/dianshu/zhuang4";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_ZFive:
                r_soundName += "putong/man/dianshu/zhuang5";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_ZSix:
                r_soundName += "putong/man/dianshu/zhuang6";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_ZSeven:
                r_soundName += "putong/man/dianshu/zhuang7";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_ZEight:
                r_soundName += "putong/man/dianshu/zhuang8";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_ZNine:
                r_soundName += "putong/man/dianshu/zhuang9";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XZero:
                r_soundName += "putong/man/dianshu/xian0";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XOne:
                r_soundName += "putong/man/dianshu/xian1";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XTwo:
                r_soundName += "putong/man/dianshu/xian2";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XThree:
                r_soundName += "putong/man/dianshu/xian3";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XFour:
                r_soundName += "putong/man/dianshu/xian4";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XFive:
                r_soundName += "putong/man/dianshu/xian5";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XSix:
                r_soundName += "putong/man/dianshu/xian6";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XSeven:
                r_soundName += "putong/man/dianshu/xian7";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XEight:
                r_soundName += "putong/man/dianshu/xian8";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_XNine:
                r_soundName += "putong/man/dianshu/xian9";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_begingame:
                r_soundName += "putong/man/begingame";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_chou500w:

                r_soundName += "putong/man/chao500w";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_chouma:

                r_soundName += "putong/man/chouma";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_dachouma:

                r_soundName += "putong/man/dachouma";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_gamebegin:

                r_soundName += "putong/man/gamebegin";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_gameover:

                r_soundName += "putong/man/gameover";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_he:

                r_soundName += "putong/man/he";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_lost:

                r_soundName += "putong/man/lost";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_movebutton:

                r_soundName += "putong/man/movebutton";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_sendcard:

                r_soundName += "putong/man/sendcard";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_sound100w:

                r_soundName += "putong/man/sound100w";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_sound500w:

                r_soundName += "putong/man/sound500w";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_warning:

                r_soundName += "putong/man/warning";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_win:

                r_soundName += "putong/man/win";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_xiazhubeijing:

                r_soundName += "putong/man/xiazhubeijing";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_xiazhujieshu:

                r_soundName += "putong/man/xiazhujieshu";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_huanhu1:

                // The three cheer ids are numbered one higher than their files: huanhu1 loads
                // huanhu0, and likewise up to huanhu3 loading huanhu2.
                r_soundName += "putong/man/huanhu0";
                break;
            case (int)Game_10301800.GameSound.Sound_MAN_huanhu2:

                r_soundName += "putong/man/huanhu1";
                break;

            case (int)Game_10301800.GameSound.Sound_MAN_huanhu3:

                r_soundName += "putong/man/huanhu2";
                break;
            case 200://背景
                r_soundName += "backaudio/xiazhubeijing";
                break;
        }

        return r_soundName;

    }
    #endregion


    #region 时钟相关
    /// <summary>
    /// 开始时钟
    /// </summary>
    /// <param name="timeOut"></param>
    /// <param name="timeOutEvent"></param>
    public void StartClock(int timeOut, UIClock_10301800.TimeOutEvent timeOutEvent)
    {
        // A timeout of 0 or less is ignored, leaving the clock as it was.
        if (timeOut > 0)
        {
            UI_Clock.gameObject.SetActive(true);
            UI_Clock.StartClock(timeOut, timeOutEvent);
        }
    }
    /// <summary>
    /// 重置时间结束事件
    /// </summary>
    public void ResetClockTimeOutEvent()
    {
        // The callback is reset only while the clock is active in the hierarchy; a hidden clock
        // keeps its callback.
        if (UI_Clock.gameObject.activeInHierarchy)
        {
            UI_Clock.ResetTimeOutEvent();
        }
    }
    #endregion


    //顶部功能按钮

    #region 退出游戏相关

    private void OnQuitBtnPress()
    {
        // During a round the banker cannot leave, and neither can anyone with a bet above 0 in any
        // area; everyone else must confirm before GameBase_QuitGame runs. Outside a round it quits
        // at once.
        if (GameManager_10301800.Instance.IsGameBegin)
        {
            if (m_GameManager.ZhuangUser != null && m_GameManager.ZhuangUser.uiUserID == m_GameManager.MyUserInfo.uiUserID)
            {
                //坐庄游戏过程中，不允许退出
                TSingleton<UIManager>.Instance.ShowNoteMessage("坐庄时，无法退出", 0.5f);
                return;
            }
            long[] m_XiaZhu = m_GameManager.m_XiaZhu;
            long myBetMoney = 0;
            for (int i = 0; i < m_XiaZhu.Length; i++)
            {
                myBetMoney += m_XiaZhu[i];
            }
            if (myBetMoney > 0)
            {
                //已下注，不允许退出
                TSingleton<UIManager>.Instance.ShowNoteMessage("已下注，无法退出", 0.5f);
                return;
            }
            TSingleton<UIManager>.Instance.ShowNotifyMessage("你正在游戏中，确定要退出来吗？", delegate()
            {
                GameManager_10301800.Instance.GameBase_QuitGame();
            }, false, false, false);

        }
        else
        {
            GameManager_10301800.Instance.GameBase_QuitGame();
        }

    }

    /// <summary>
    /// Wired to the exit button in InitEvent.
    /// </summary>
    public void OnBtnGameExitPress()
    {
        OnQuitBtnPress();
    }

    #endregion
    private void OnBtnLuZiPress()
    {
        Debug.Log("点击了路子");

    }
    #region 聊天室相关
    private void OnBtnChatPress()
    {
        Debug.Log("点击了聊天室");
        // The loaded window is parented under Parent_Second with its local position and scale
        // reset, so it opens centred in the secondary window layer; the settings and bank buttons
        // do the same.
        CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Prefab/Game/Game_Chat.u3d", delegate(GameObject go_)
        {
            go_.transform.parent = Parent_Second;
            go_.transform.localPosition = Vector3.zero;
            go_.transform.localScale = Vector3.one;
        }, GameManager.Instance.CurrentRoomInfo.uNameID, true);
    }
    #endregion
    #region 游戏设置相关
    private void OnBtnGameSetPress()
    {
        Debug.Log("点击了设置");
        CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Prefab/NGUI/Game_Set.u3d", delegate(GameObject go_)
        {
            go_.transform.parent = Parent_Second;
            go_.transform.localPosition = Vector3.zero;
            go_.transform.localScale = Vector3.one;
        }, GameManager.Instance.CurrentRoomInfo.uNameID, true);
    }
    #endregion


    private void OnBtnGameBankPress()
    {
        Debug.Log("点击了银行");
        CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Prefab/Game/Game_Bank.u3d", delegate(GameObject go_)
        {
            go_.transform.parent = Parent_Second;
            go_.transform.localPosition = Vector3.zero;
            go_.transform.localScale = Vector3.one;
        }, GameManager.Instance.CurrentRoomInfo.uNameID, true);
    }
    #region 申请上下庄
    /// <summary>
    /// 申请上庄
    /// </summary>
    private void OnBtnShangZhuangPress()
    {
        Debug.Log("点击了申请上庄");
        // shang = 1 asks to join the banker queue; the reply comes back through the manager, not
        // here.
        Game_10301800.tagShangZhuang req = new Game_10301800.tagShangZhuang(0);
        req.station = m_GameManager.MyUserInfo.iDeskStation;
        req.shang = 1;
        m_GameManager.SendGameData<Game_10301800.tagShangZhuang>(req, (byte)MAIN_MSG_TYPE.MDM_GM_GAME_NOTIFY, (byte)Game_10301800.GAME_MSG_TYPE.ASS_SHANG_ZHUANG);


    }
    /// <summary>
    ///  申请下庄
    /// </summary>
    private void OnBtnXiaZhuangPress()
    {
        // The current banker may always ask to step down; anyone else must already be in the
        // queue, otherwise the error is logged and nothing is sent. The request uses shang = 0.
        Debug.Log("点击了申请下庄");
        if (m_GameManager.ZhuangUser == null)
        {
            Debug.LogError(" m_GameManager.ZhuangUser == null!");
        }
        else
        {
            Debug.LogError(" ZhuangUser.uiUserID:" + m_GameManager.ZhuangUser.uiUserID + " uiUserID:" + m_GameManager.MyUserInfo.uiUserID + " ZhuangPlayCount:" + m_GameManager.m_iNTju + " LeastNtPlay:" + m_GameManager.LeastNtPlay);
        }

        if (m_GameManager.ZhuangUser != null && (m_GameManager.ZhuangUser.uiUserID == m_GameManager.MyUserInfo.uiUserID))
        {
            //本轮一定能下庄
        }
        else
        {
            bool _isWaitZhuang = false;
            //检测是否是排列
            for (int i = 0; i < m_GameManager.WaitZhuangStations.Length && i < m_GameManager.WaitZhuangNum; i++)
            {
                if (m_GameManager.WaitZhuangStations[i] == m_GameManager.MyUserInfo.iDeskStation)
                {
                    _isWaitZhuang = true;
                    break;
                }
            }

            if (!_isWaitZhuang)
            {
                Debug.LogError("申请下庄出错！！");
                return;
            }

            //等待下庄
        }

        Game_10301800.tagShangZhuang req = new Game_10301800.tagShangZhuang(0);
        req.station = m_GameManager.MyUserInfo.iDeskStation;
        req.shang = 0;
        req.zhuangstation = new short[181];

        m_GameManager.SendGameData<Game_10301800.tagShangZhuang>(req, (byte)MAIN_MSG_TYPE.MDM_GM_GAME_NOTIFY, (byte)Game_10301800.GAME_MSG_TYPE.ASS_SHANG_ZHUANG);
    }

    #endregion
    private void UpdateProgress(int _step)
    {

    }

    #region 额外

    //筹码数值信息

    public string GetChouMaStr(long chouMa)
    {
        // Integer division drops remainders: 15000 gives "1万", 2500 gives "2千", 999 gives "9百",
        // and 50 or any negative value gives the plain number.
        string UILbl_Num = string.Empty;
        if (chouMa >= 10000)
        {
            UILbl_Num = chouMa / 10000 + "万";
        }
        else if (chouMa >= 1000 && chouMa < 10000)
        {
            UILbl_Num = (chouMa / 1000) + "千";
        }
        else if (chouMa >= 100 && chouMa < 1000)
        {
            UILbl_Num = (chouMa / 100) + "百";
        }
        else
        {
            UILbl_Num = chouMa.ToString();
        }
        return UILbl_Num;
    }



    /// <summary>
    /// Clearing the cache makes Instance search again after a scene reload instead of returning the
    /// destroyed component.
    /// </summary>
    void OnDestroy()
    {
        myInstance = null;
    }
    #endregion
}
