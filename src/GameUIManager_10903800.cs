/*
 * Runs the table screen of a betting game built on NGUI. It binds button clicks, shows the clock,
 * chips, animations, dealing, the wait list, the result panel and the history strip, and sends bet
 * and ShangZhuang requests through GameManager_10903800. Awake binds handlers and resets the
 * table. Start then loads two asset bundles from memory, and only after the textures are in PX_Obj
 * does it tell the game manager to start listening for data. Game state lives in the game manager,
 * reached through m_GameManager; this class keeps only UI state: instantiated rows, cached audio
 * clips and loaded bundles. The static Instance finds the scene object lazily, and OnDestroy
 * clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 功能：游戏界面管理
/// </summary>
public class GameUIManager_10903800 : MonoBehaviour
{
    // 音效.
    public AudioSource Audio_Game;
    /// <summary>
    /// Looping background track started in Awake at GameSet.BGMusicVolume. Audio_Game above carries
    /// one-shot effects, and its isPlaying flag decides whether PlaySound plays anything.
    /// </summary>
    public AudioSource Audio_GameBG;

    public UIButton UIBtn_GameSet;
    public UIButton UIBtn_GameExit;
    public UIButton UIBtn_ShangZhuang;
    public UIButton UIBtn_XiaZhuang;
    public UIButton UIBtn_GameBank;
    public UIButton UIBtn_CancelJoin;

    /// <summary>
    /// Chip buttons. IsOnUIBets accepts only indices 0 to 4, matching the five entries of
    /// Cm_Num_list, and ShowChouMaBetButton reads one ChouMa value per entry.
    /// </summary>
    public UIBet_10903800[] UIBets;
    /// <summary>
    /// Betting areas, indexed 0 to 5 by GetUIBtn_Team and ShowTeams. Their children Check_Win,
    /// Check_Lose and XiaZhu_Check are looked up by name, and children whose names start with m or
    /// q are moved by PlayGameEndChipAction.
    /// </summary>
    public UIButton[] UIBtn_Teams;
    /// <summary>
    /// Card groups indexed 0 to 3 by PlaySendCardAnimation; each one is reset in InitGameStart.
    /// </summary>
    public UIPlayerGroup_10903800[] UIPlayerGroups;

    public UILabel UILbl_ZhuangNickName;
    public UILabel UILbl_ZhuangWalletMoney;
    public UILabel UILbl_ZhuangWinMoney;
    public UILabel UILbl_ZhuangCount;
    public UILabel UILbl_MyNickName;
    public UILabel UILbl_MyWalletMoney;
    /// <summary>
    /// Phase caption set by ShowTimeNoteByGameState and cleared in Awake.
    /// </summary>
    public UILabel UILbl_NoteTime;
    public UIClock_10903800 UI_Clock;

    public Transform Parent_Second;
    public Transform Parent_ShangZhuangList;
    public Transform Parent_LuZiList;
    /// <summary>
    /// Scrolled to its horizontal end by ScrollMove once the history has seven or more rows.
    /// </summary>
    public GameObject Scroll_View_LZ;
    public GameObject Pre_ShangZhuangItem;
    public GameObject Pre_LuZiItem;
    /// <summary>
    /// Holds the Card and CardStart children and the SendCard animation clips used by
    /// PlaySendCardAnimation.
    /// </summary>
    public GameObject Obj_SendCard;
    public GameObject Obj_TishiNote;
    public GameObject Obj_CMXia;
    public GameObject Obj_CMYing;
    GameObject Obj_Ani;

    public UIJS_10903800 UI_JS;

    public GameObject GameBank;
    public GameObject Game_Animation;
    public GameObject TS_Animation;
    public GameObject TP_Animation;


    /// <summary>
    /// Instantiated under Parent_Second by the button handlers; GameSet_obj is the main asset of
    /// the Game_Set bundle loaded in InitAssets.
    /// </summary>
    private Object chat_obj, GameSet_obj, Game_Bank_obj;
    //筹码的size数组.
    private byte[] Cm_Num_list = { 1, 5, 10, 50, 100 };
    /// <summary>
    /// Paired by index with m_GameManager.ChouMa in InitChouMaGameObject, so index i holds the
    /// object for chip value ChouMa[i].
    /// </summary>
    public GameObject[] ChouMaObjects;

    /// <summary>
    /// Keyed by chip value as a decimal string, so a ChouMa of 100 gives the key "100". It stays
    /// null until InitChouMaGameObject runs.
    /// </summary>
    public Dictionary<string, GameObject> ChouMaDic;

    // AssetBundle.
    AssetBundle _abGameSet;
    /// <summary>
    /// The bundles are kept loaded so the textures in PX_Obj stay usable. OnDestroy unloads both
    /// with Unload(true), which also destroys the assets loaded from them.
    /// </summary>
    AssetBundle _abUIPX;
    /// <summary>
    /// Twenty textures from the UI_PX bundle, keyed by their asset names such as "UI_PX_NN"; filled
    /// once in InitAssets.
    /// </summary>
    public Dictionary<string, Texture> PX_Obj = new Dictionary<string, Texture>();

    // 声音缓存.
    private Dictionary<string, AudioClip> audioClip_dic = new Dictionary<string, AudioClip>();

    // 路子.
    private List<GameObject> ShangZhuangItemList = new List<GameObject>();
    /// <summary>
    /// Rows created by RefleshShangZhuangList and RefleshLuZiList are tracked here so they can be
    /// destroyed before a rebuild or when the history is trimmed.
    /// </summary>
    private List<GameObject> LuZiItemList = new List<GameObject>();
    #region 初始化
    /// <summary>
    /// InitEvent runs before InitGameStart, so handlers are bound before the table is reset to its
    /// idle look.
    /// </summary>
    void Awake()
    {
        // 初始化事件.
        InitEvent();
        // 游戏开始时调用.
        InitGameStart();
        // The volume is read from GameSet once here; later changes to that setting do not reach
        // this source unless it is set again.
        Audio_GameBG.volume = GameSet.BGMusicVolume;
        Audio_GameBG.loop = true;
        Audio_GameBG.Play();
        // The clock stays hidden until StartClock is called with a positive timeout.
        UI_Clock.gameObject.SetActive(false);
        UILbl_NoteTime.text = string.Empty;
        Obj_TishiNote.SetActive(false);
    }

    #region 加载AssetBundle
    /// <summary>
    /// Asset loading runs in Start, after this object's Awake, so handlers and the reset table
    /// exist before the game manager is told to start listening.
    /// </summary>
    void Start()
    {
        InitAssets();
    }
    void InitAssets()
    {
        // CommonManager.UnPackFile returns the bundle bytes, and CreateFromMemoryImmediate builds
        // the bundle synchronously, so its main asset can be read on the next line.
        byte[] bys_tempABgameSet = CommonManager.UnPackFile(10903800u, true, "/Prefab/Game/Game_Set.u3d");
        _abGameSet = AssetBundle.CreateFromMemoryImmediate(bys_tempABgameSet);
        GameSet_obj = _abGameSet.mainAsset;

        byte[] bys_tempABuiPx = CommonManager.UnPackFile(10903800u, true, "/Images/UI_PX.u3d");
        _abUIPX = AssetBundle.CreateFromMemoryImmediate(bys_tempABuiPx);
        // 设置像素贴图.
        string key = "UI_PX_BD";
        // Each key is both the asset name to load and the PX_Obj key. Dictionary.Add throws on a
        // repeated key, so InitAssets can run only once per instance.
        Texture tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_BS";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_DG";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_DM";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_DZ";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_ED";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_HBD";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_HD";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_HSD";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_JD";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_LD";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_NN";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_QD";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_SD";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_SiD";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_TG";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_TJW";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_TZ";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_WD";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);

        key = "UI_PX_YD";
        tex = _abUIPX.Load(key) as Texture;
        PX_Obj.Add(key, tex);


        // Listening starts only after all twenty textures are in PX_Obj, and only then is the load
        // flag raised.
        m_GameManager.GameBase_StartListenData();
        m_GameManager.isAssetLoadComplete = true;
    }
    #endregion
    void Update()
    {
        // The Escape key takes the same path as the exit button, including its refusals.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBtnGameExitPress();
        }
    }
    /// <summary>
    /// 初始化各类事件
    /// </summary>
    void InitEvent()
    {
        // EventDelegate.Set replaces any handler already on each onClick list instead of adding
        // another one.
        EventDelegate.Set(UIBtn_GameSet.onClick, OnBtnGameSetPress);
        EventDelegate.Set(UIBtn_GameExit.onClick, OnBtnGameExitPress);
        EventDelegate.Set(UIBtn_ShangZhuang.onClick, OnBtnShangZhuangPress);
        EventDelegate.Set(UIBtn_XiaZhuang.onClick, OnBtnXiaZhuangPress);
        EventDelegate.Set(UIBtn_GameBank.onClick, OnBtnGameBankPress);
        // The bank button starts hidden; it is also used as the target position for the
        // end-of-round chip motion.
        UIBtn_GameBank.gameObject.SetActive(false);
        for (int i = 0; i < UIBtn_Teams.Length; i++)
        {
            // Each team button receives a UIXiaZhu_10903800 component here; calling InitEvent
            // again would add a second one.
            UIBtn_Teams[i].gameObject.AddComponent<UIXiaZhu_10903800>();
        }

    }
    #endregion
    /// <summary>
    /// 播放游戏动画
    /// </summary>
    public void PlayGameAnimation(GameDefine_10903800.GameAnimationType Type)
    {
        // Every call first pauses and hides all three animation objects, so at most one animation
        // shows at a time.
        HideGameAnimation();

        // Waiting loops and sets no hide timer. It stays until the next call or HideGameAnimation,
        // although a hide already scheduled by an earlier XiaZhu, TongSha or TongPei call still
        // fires and hides it.
        if (Type == GameDefine_10903800.GameAnimationType.Anim_Waiting)
        {
            Game_Animation.SetActive(true);
            Game_Animation.GetComponent<UISprite>().spriteName = "Waiting_01";
            Game_Animation.GetComponent<UISpriteAnimation>().namePrefix = "Waiting_";
            Game_Animation.GetComponent<UISpriteAnimation>().loop = true;
            Game_Animation.GetComponent<UISpriteAnimation>().Play();
        }
        else if (Type == GameDefine_10903800.GameAnimationType.Anim_XiaZhu)
        {
            Game_Animation.SetActive(true);
            Game_Animation.GetComponent<UISprite>().spriteName = "Xiazhu_01";
            Game_Animation.GetComponent<UISpriteAnimation>().namePrefix = "Xiazhu_";
            Game_Animation.GetComponent<UISpriteAnimation>().loop = true;
            Game_Animation.GetComponent<UISpriteAnimation>().Play();
            // The pending hide is cancelled first, so the new 1.5 second timer is the only one.
            // Without this, an older timer could cut the new animation short.
            if (IsInvoking("HideGameAnimation"))
            {
                CancelInvoke("HideGameAnimation");
            }
            Invoke("HideGameAnimation", 1.5f);
        }
        else if (Type == GameDefine_10903800.GameAnimationType.Anim_TongSha)
        {
            // 通杀动画.
            TS_Animation.SetActive(true);
            TS_Animation.GetComponent<UISprite>().spriteName = "TS_01";
            TS_Animation.GetComponent<UISpriteAnimation>().namePrefix = "TS_";
            // Plays once (loop false) and is hidden 2.5 seconds later; TongPei below follows the
            // same pattern.
            TS_Animation.GetComponent<UISpriteAnimation>().loop = false;
            TS_Animation.GetComponent<UISpriteAnimation>().Play();
            if (IsInvoking("HideGameAnimation"))
            {
                CancelInvoke("HideGameAnimation");
            }
            Invoke("HideGameAnimation", 2.5f);
        }
        else if (Type == GameDefine_10903800.GameAnimationType.Anim_TongPei)
        {
            // 通赔动画.
            TP_Animation.SetActive(true);
            TP_Animation.GetComponent<UISprite>().spriteName = "TP_01";
            TP_Animation.GetComponent<UISpriteAnimation>().namePrefix = "TP_";
            TP_Animation.GetComponent<UISpriteAnimation>().loop = false;
            TP_Animation.GetComponent<UISpriteAnimation>().Play();
            if (IsInvoking("HideGameAnimation"))
            {
                CancelInvoke("HideGameAnimation");
            }
            Invoke("HideGameAnimation", 2.5f);
        }
    }

    // 隐藏动画.
    public void HideGameAnimation()
    {
        // Each animation is paused before it is deactivated, so a later SetActive(true) followed
        // by Play restarts it from the given first sprite.
        Game_Animation.GetComponent<UISpriteAnimation>().Pause();
        Game_Animation.SetActive(false);

        TS_Animation.GetComponent<UISpriteAnimation>().Pause();
        TS_Animation.SetActive(false);

        TP_Animation.GetComponent<UISpriteAnimation>().Pause();
        TP_Animation.SetActive(false);
    }
    // 游戏开始.
    public void InitGameStart()
    {
        // Resets the table for a new round: hides the dealing object, resets every player group,
        // hides the result panel, disables the chips and hides the betting areas.
        Obj_SendCard.SetActive(false);

        for (int i = 0; i < UIPlayerGroups.Length; i++)
        {
            UIPlayerGroups[i].ResetPlayerGroup();
        }

        // Unity's implicit bool test is false for both null and destroyed objects, so a missing
        // result panel is skipped.
        if (UI_JS)
        {
            UI_JS.gameObject.SetActive(false);
        }
        for (int i = 0; i < UIBets.Length; i++)
        {
            // All five chips start disabled. IsOnUIBets logs an error for any UIBets index beyond
            // 4.
            IsOnUIBets(i, false);
        }
        for (int i = 0; i < UIBtn_Teams.Length; i++)
        {
            UIBtn_Teams[i].gameObject.SetActive(false);
        }
    }
    //隐藏关闸框
    public void ShowAllHideTeam(bool isBo = true)
    {
        // Shows or hides every betting area at once.
        for (int i = 0; i < UIBtn_Teams.Length; i++)
        {
            UIBtn_Teams[i].gameObject.SetActive(isBo);
            if (isBo)
            {
                // When the areas are shown, every child is deactivated, which clears the
                // Check_Win, Check_Lose and XiaZhu_Check markers and any chip children left from
                // the previous round.
                for (int j = 0; j < UIBtn_Teams[i].transform.childCount; j++)
                {
                    if (UIBtn_Teams[i].transform.GetChild(j))
                    {
                        UIBtn_Teams[i].transform.GetChild(j).gameObject.SetActive(false);
                    }
                }
            }

        }
    }

    //筹码的状态变化
    public void IsOnUIBets(int type, bool IsEnaled)
    {
        // Only indices 0 to 4 are accepted because Cm_Num_list has five sizes.
        if (type >= 0 && type <= 4)
        {
            UIBets[type].gameObject.GetComponent<UIButton>().isEnabled = IsEnaled;
            // Sprite names end in 0 when disabled and 1 when enabled: index 2 enabled gives
            // "UI_Game_Cm_10w_1", and disabled gives "UI_Game_Cm_10w_0".
            string spName = "UI_Game_Cm_" + Cm_Num_list[type].ToString() + "w_" + 0;
            if (IsEnaled)
                spName = "UI_Game_Cm_" + Cm_Num_list[type].ToString() + "w_" + 1;
            UIBets[type].transform.FindChild("Background").GetComponent<UISprite>().spriteName = spName;
            // The selection marker stays on only if it was already on and the chip is enabled.
            // Disabling a chip therefore also deselects it, and enabling never selects one.
            UIBets[type].Obj_IsCheck.SetActive(UIBets[type].Obj_IsCheck.activeSelf && IsEnaled);
        }
        else
        {
            Debug.LogError("IsOnUIBets      参数出错     ==     " + type);
        }

    }
    // 显示游戏奖励.
    public void ShowGameResult(long zhuangWinLost, long myWinLost)
    {
        // Each side shows its amount in exactly one of its two labels and blanks the other.
        UI_JS.gameObject.SetActive(true);

        // Zero counts as a win: 0 shows "+0" and, for the local player, plays the win sound.
        // Negative values already carry their minus sign from ToString, so -300 shows "-300".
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
            PlayGameSound(GameDefine_10903800.GameSound.Sound_ShengLi);
        }
        else
        {
            UI_JS.UILbl_MyWin.text = string.Empty;
            UI_JS.UILbl_MyLost.text = myWinLost.ToString();
            PlayGameSound(GameDefine_10903800.GameSound.Sound_ShiBai);
        }
        // Five seconds later, HideGameResult clears the area highlights and closes the panel.
        Invoke("HideGameResult", 5);
    }
    void HideGameResult()
    {
        // Hiding all areas here also removes the win and lose markers that ShowEffectOfWin set.
        ShowAllHideTeam(false);
        if (UI_JS != null)
        {
            UI_JS.OnBtnClosePress();
        }
    }
    /// <summary>
    /// 初始化一个动画
    /// </summary>
    public void CreateWaitingAnimation()
    {
    }
    /// <summary>
    /// 初始化押注动画
    /// </summary>
    public void CreateXiaZhuAnimation()
    {
    }

    void DestroyAni()
    {
        // Destroys Obj_Ani if it is set, then asks Unity to unload assets that are no longer
        // referenced.
        if (Obj_Ani != null)
        {
            GameObject.Destroy(Obj_Ani);
            Resources.UnloadUnusedAssets();
        }
    }
    /// <summary>
    /// 显示提醒文字
    /// </summary>
    public void ShowTishiNote(string noteMsg)
    {
        // Cancelling the pending hide gives each new message its full three seconds. Otherwise a
        // hide scheduled by an earlier message could close the new one early.
        if (IsInvoking("InvokeHideTishiNote"))
        {
            CancelInvoke("InvokeHideTishiNote");
        }
        Obj_TishiNote.SetActive(true);
        Obj_TishiNote.transform.Find("Label_Note").GetComponent<UILabel>().text = noteMsg;
        Invoke("InvokeHideTishiNote", 3);
    }
    void InvokeHideTishiNote()
    {
        Obj_TishiNote.SetActive(false);
    }
    /// <summary>
    /// 显示上下庄按钮
    /// </summary>
    /// <param name="isShowShangZhuang">If set to <c>true</c> is show shang zhuang.</param>
    public void ShowShangXiaZhuang(bool isShowShangZhuang)
    {
        // Exactly one of the two buttons is visible. The apply button is also greyed out when the
        // game manager reports IsCanShangZhuang as false.
        if (isShowShangZhuang)
        {
            UIBtn_XiaZhuang.gameObject.SetActive(false);
            UIBtn_ShangZhuang.gameObject.SetActive(true);
            UIBtn_ShangZhuang.isEnabled = m_GameManager.IsCanShangZhuang;
        }
        else
        {
            UIBtn_XiaZhuang.gameObject.SetActive(true);
            UIBtn_ShangZhuang.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 刷新上庄列表
    /// </summary>
    public void RefleshShangZhuangList()
    {
        // The list is rebuilt from scratch: old rows are destroyed, then one row is created per
        // queued station.
        for (int i = 0; i < ShangZhuangItemList.Count; i++)
        {
            GameObject.Destroy(ShangZhuangItemList[i]);
        }
        ShangZhuangItemList.Clear();
        // The loop is bounded by both the array length and WaitZhuangNum. For example, an array of
        // 10 with WaitZhuangNum 3 gives three rows, and a count larger than the array stops at its
        // end.
        for (int i = 0; i < m_GameManager.WaitZhuangStations.Length && i < m_GameManager.WaitZhuangNum; i++)
        {
            SUserBaseInfo userInfo = m_GameManager.GetUserByStation(m_GameManager.WaitZhuangStations[i]);
            // A station with no known user is logged and skipped, so row names can have gaps, such
            // as item0 followed by item2.
            if (userInfo == null)
            {
                Debug.LogError("找不到庄家！！ Station:" + m_GameManager.WaitZhuangStations[i]);
                continue;
            }
            GameObject tempObj = (GameObject)Instantiate(Pre_ShangZhuangItem);
            tempObj.AddComponent<AssignDefaultFont>();
            tempObj.name = "item" + i;
            // Assigning transform.parent keeps the world position, so local position and scale are
            // reset to place the row under the list.
            tempObj.transform.parent = Parent_ShangZhuangList;
            tempObj.transform.localPosition = Vector3.zero;
            tempObj.transform.localScale = Vector3.one;
            tempObj.SetActive(true);
            ShangZhuangItemList.Add(tempObj);
            tempObj.transform.FindChild("Label_Name").GetComponent<UILabel>().text = GlobleConst.GetUserNickNameUnique(userInfo.szNickName);
            tempObj.transform.FindChild("Label_Money").GetComponent<UILabel>().text = userInfo.iMoney.ToString();
        }
        // The grid lays out the new rows on its next update.
        Parent_ShangZhuangList.GetComponent<UIGrid>().repositionNow = true;
        // The leave button is shown when the local player is the current Zhuang user or already
        // appears in the wait list; otherwise the apply button is shown.
        bool isShowXiaZhung = m_GameManager.ZhuangUser != null && m_GameManager.MyUserInfo.iDeskStation == m_GameManager.ZhuangUser.iDeskStation;
        if (!isShowXiaZhung)
        {
            for (int i = 0; i < m_GameManager.WaitZhuangStations.Length && i < m_GameManager.WaitZhuangNum; i++)
            {
                if (m_GameManager.WaitZhuangStations[i] == m_GameManager.MyUserInfo.iDeskStation)
                {
                    isShowXiaZhung = true;
                    break;
                }
            }
        }
        if (isShowXiaZhung)
        {
            ShowShangXiaZhuang(false);
        }
        else
        {
            ShowShangXiaZhuang(true);
        }
    }
    public void SetLuZhiCardString(UISprite sprite, int CardNum, bool IsRed)
    {
        // The high nibble selects the suit and the low nibble the rank. For example, 0x2C gives
        // suit 0x20/16+1 = 3 and rank 12+1 = 13. Suit 3 forces red, so the sprite is "UI_LD_R_13"
        // even when IsRed was passed false.
        int CardHuaSe = CardNum & 0xF0;  //得到花色  
        int CardDianShu = CardNum & 0x0F;   //得到点数
        string str = string.Empty;
        CardHuaSe = CardHuaSe / 16 + 1;
        CardDianShu = CardDianShu + 1;
        // A raw rank of 13 becomes 14 and is folded to 1, so a low nibble of 0x0D shows as "1".
        if (CardDianShu == 14)
        {
            CardDianShu = 1;
        }
        str = CardDianShu.ToString();
        // Suit 5 (high nibble 0x40) always uses the text KING and red, whatever its rank.
        if (CardHuaSe == 5)
        {
            CardDianShu -= 14;
            str = "KING";
            IsRed = true;
        }
        if (CardHuaSe == 3)
        {
            IsRed = true;
        }
        if (IsRed)
        {
            sprite.spriteName = "UI_LD_R_" + str;
        }
        else
        {
            sprite.spriteName = "UI_LD_B_" + str;
        }
    }
    public void RefleshLuZiList(byte[] bCard, byte[] bIsWin, bool isClear = false)
    {
        // isClear drops every existing row before the new ones are added, for a full reload.
        if (isClear)
        {
            for (int i = 0; i < LuZiItemList.Count; i++)
            {
                GameObject.Destroy(LuZiItemList[i]);
            }
            LuZiItemList.Clear();
        }
        // When 20 or more rows exist, only the single oldest row is removed before this call adds
        // its rows.
        if (LuZiItemList.Count >= 20)
        {
            GameObject.Destroy(LuZiItemList[0]);
            LuZiItemList.RemoveAt(0);
        }

        // Each record takes 8 card bytes: 4 areas with 2 cards each. bIsWin holds one flag per
        // area at i*4+j. A 40-byte bCard gives 5 records, and integer division ignores any
        // trailing partial record.
        int itemNum = bCard.Length / (4 * 2);
        for (int i = 0; i < itemNum; i++)
        {
            // A record whose first card byte is 0 ends the list, and no rows are made for later
            // records.
            if (bCard[i * 4 * 2] == 0)
            {
                Debug.Log("路单结束，index：" + i);
                break;
            }
            GameObject tempObj = (GameObject)Instantiate(Pre_LuZiItem);
            tempObj.name = "item" + i;
            tempObj.transform.parent = Parent_LuZiList;
            tempObj.transform.localPosition = Vector3.zero;
            tempObj.transform.localScale = Vector3.one;
            tempObj.SetActive(true);
            UILuZiItem_10903800 UILZItem = tempObj.GetComponent<UILuZiItem_10903800>();
            LuZiItemList.Add(tempObj);

            for (int j = 0; j < 4; j++)
            {
                // A win flag of exactly 1 paints both cards of that area red. For record 1, area
                // 2, the code reads bIsWin[6] and cards bCard[12] and bCard[13].
                bool IsRed = bIsWin[i * 4 + j] == 1;
                for (int k = 0; k < 2; k++)
                {
                    byte card = bCard[i * 4 * 2 + j * 2 + k];
                    SetLuZhiCardString(UILZItem.UISprite_LuZi[j * 2 + k], card, IsRed);
                }
            }
        }
        Parent_LuZiList.GetComponent<UIGrid>().repositionNow = true;
        // Once seven or more rows exist, the view is scrolled one second later, by which point the
        // grid has had frames to apply repositionNow.
        if (LuZiItemList.Count >= 7)
        {
            Invoke("ScrollMove", 1);

        }
    }
    void ScrollMove()
    {
        // A drag amount of 1 on x and 0 on y moves the scroll view to its horizontal far end, with
        // no spring animation.
        Scroll_View_LZ.GetComponent<UIScrollView>().SetDragAmount(1.0f, 0f, false);
    }

    /// <summary>
    /// 显示赢的效果
    /// </summary>
    /// <param name="msg"></param>
    public void ShowEffectOfWin(GameDefine_10903800.GameEndMsg msg, bool bShow = true)
    {
        // The checks run in order, and each ShowTeams call rewrites all six areas, so the last
        // matching case decides the highlight. For example, bIsWin[0]=1, [2]=1, [3]=0 first
        // matches the single cases, then the [0]&[2] case marks areas 0, 1 and 2 as won. Only
        // indices 0, 2 and 3 are read, and only when bShow is true.
        if (msg.bIsWin[0] == 1 && bShow)
        {
            ShowTeams(true, false, false, false, false, false);
        }
        if (msg.bIsWin[2] == 1 && bShow)
        {
            ShowTeams(false, false, true, false, false, false);
        }
        if (msg.bIsWin[3] == 1 && bShow)
        {
            ShowTeams(false, false, false, false, true, false);
        }
        if (msg.bIsWin[0] == 1 && msg.bIsWin[2] == 1 && bShow)
        {
            ShowTeams(true, true, true, false, false, false);
        }
        if (msg.bIsWin[0] == 1 && msg.bIsWin[3] == 1 && bShow)
        {
            ShowTeams(true, false, false, true, true, false);
        }
        if (msg.bIsWin[2] == 1 && msg.bIsWin[3] == 1 && bShow)
        {
            ShowTeams(false, false, true, false, true, true);
        }
        // All three flags are 1: every area is marked won, and the TongPei sound and animation
        // play.
        if (msg.bIsWin[0] == 1 && msg.bIsWin[2] == 1 && msg.bIsWin[3] == 1 && bShow)
        {
            ShowTeams(true, true, true, true, true, true);
            PlayGameSound(GameDefine_10903800.GameSound.Sound_TongPei);
            Instance.PlayGameAnimation(GameDefine_10903800.GameAnimationType.Anim_TongPei);
        }
        // All three flags are 255: every area is marked lost, with the TongChi sound and the
        // TongSha animation.
        if (msg.bIsWin[0] == 255 && msg.bIsWin[2] == 255 && msg.bIsWin[3] == 255 && bShow)
        {
            ShowTeams(false, false, false, false, false, false);
            PlayGameSound(GameDefine_10903800.GameSound.Sound_TongChi);
            Instance.PlayGameAnimation(GameDefine_10903800.GameAnimationType.Anim_TongSha);
        }

        //循环执行每个框框的输赢表现
        for (int i = 0; i < UIBtn_Teams.Length; i++)
        {
            // Only visible areas animate. In won areas, children starting with m move only when a
            // Zhuang user exists and it is not the local player. In lost areas, children starting
            // with q move only when the local player is the Zhuang user.
            if (UIBtn_Teams[i].gameObject.activeSelf)
            {
                if (UIBtn_Teams[i].transform.FindChild("Check_Win").gameObject.activeSelf)
                {
                    //如果自己是庄家,筹码不动
                    if (GameManager_10903800.Instance.ZhuangUser != null && CommonBase._MyUserInfo.uiUserID != GameManager_10903800.Instance.ZhuangUser.uiUserID)
                    {
                        PlayGameEndChipAction(UIBtn_Teams[i].gameObject, "m");
                    }
                }
                else if (UIBtn_Teams[i].transform.FindChild("Check_Lose").gameObject.activeSelf)
                {
                    if (GameManager_10903800.Instance.ZhuangUser != null && CommonBase._MyUserInfo.uiUserID == GameManager_10903800.Instance.ZhuangUser.uiUserID)
                    {
                        PlayGameEndChipAction(UIBtn_Teams[i].gameObject, "q");
                    }
                }
            }
        }
    }
    /// <summary>
    /// 显示对应的底板
    /// </summary>
    /// <param name="IsShun"></param>
    /// <param name="IsQiao"></param>
    /// <param name="IsDao"></param>
    /// <param name="IsZJiao"></param>
    /// <param name="IsTian"></param>
    /// <param name="IsYJiao"></param>
    void ShowTeams(bool IsShun, bool IsQiao, bool IsDao, bool IsZJiao, bool IsTian, bool IsYJiao)
    {
        // Argument order does not follow array order: IsZJiao goes to index 4 and IsTian to index
        // 3, so callers pass flags by parameter meaning, not by index.
        IsCheckWin(UIBtn_Teams[0].gameObject, IsShun);  //顺门
        IsCheckWin(UIBtn_Teams[1].gameObject, IsQiao);
        IsCheckWin(UIBtn_Teams[2].gameObject, IsDao);
        IsCheckWin(UIBtn_Teams[4].gameObject, IsZJiao);
        IsCheckWin(UIBtn_Teams[3].gameObject, IsTian);
        IsCheckWin(UIBtn_Teams[5].gameObject, IsYJiao);
    }
    void IsCheckWin(GameObject obj, bool IsCheck)
    {
        // Each area shows exactly one of its two markers.
        obj.transform.FindChild("Check_Win").gameObject.SetActive(IsCheck);
        obj.transform.FindChild("Check_Lose").gameObject.SetActive(!IsCheck);
    }
    //播放结束时筹码效果
    void PlayGameEndChipAction(GameObject obj, string BiJiaoStr)
    {
        bool isPlayGameHaveChipSound = false;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform tempTrans = obj.transform.GetChild(i);
            // string.Compare with length 1 and ignoreCase compares only the first character of
            // each string, so "m" matches children named "m100" or "M_1".
            int temp = string.Compare(BiJiaoStr, 0, tempTrans.name, 0, 1, true);
            if (temp == 0)
            {
                // A TweenPosition is added on every call, and GetComponent returns the first one
                // on the object, so a repeated call reuses that first tween.
                tempTrans.gameObject.AddComponent<TweenPosition>(); //添加移动组件
                TweenPosition CM_toYwP = tempTrans.GetComponent<TweenPosition>();
                CM_toYwP.from = tempTrans.transform.localPosition;//为当前位置
                // The target is the world position of the bank button's Background, converted into
                // this area's local space. That is the same space as the child's localPosition
                // used as the start.
                Vector3 globalTo = UIBtn_GameBank.transform.FindChild("Background").transform.position;
                Vector3 resultVec3 = obj.transform.InverseTransformPoint(globalTo); //转换为本地坐标
                CM_toYwP.to = resultVec3;
                // The tween is reset and enabled with a 2 second duration. The chip sound plays
                // once per call, however many children move.
                CM_toYwP.ResetToBeginning();
                CM_toYwP.gameObject.SetActive(true);
                CM_toYwP.enabled = true;
                CM_toYwP.duration = 2;
                if (!isPlayGameHaveChipSound)
                {
                    PlayGameSound(GameDefine_10903800.GameSound.Sound_HaveChip);
                    isPlayGameHaveChipSound = true;
                }
                // When the tween finishes, it is disabled and the child hidden, so the chip does
                // not stay at the bank button.
                CM_toYwP.SetOnFinished(() =>
                {
                    CM_toYwP.enabled = false;
                    CM_toYwP.gameObject.SetActive(false);
                });
            }
        }
    }
    public void ShowTimeNoteByGameState(GameDefine_10903800.GAME_STATE currentGameState)
    {
        // The clock is stopped on every state change, and states not listed leave the caption as
        // it was.
        UI_Clock.StopClock();
        switch (currentGameState)
        {
            case GameDefine_10903800.GAME_STATE.GS_WAIT_NEXT:
            case GameDefine_10903800.GAME_STATE.GS_WAIT_SETGAME:
            case GameDefine_10903800.GAME_STATE.GS_WAIT_ARGEE:
                UILbl_NoteTime.text = "空闲时间";
                break;
            case GameDefine_10903800.GAME_STATE.GS_XIAZHU:
                UILbl_NoteTime.text = "下注时间";
                
                break;
            case GameDefine_10903800.GAME_STATE.GS_FAPAI:
                UILbl_NoteTime.text = "发牌时间";
                // The deal and open phases also hide any running animation.
                HideGameAnimation();
                break;
            case GameDefine_10903800.GAME_STATE.GS_KAIPAI:
                UILbl_NoteTime.text = "开牌时间";
                HideGameAnimation();
                break;
        }
    }
    /// <summary>
    /// 获得UI楼层上的框框
    /// </summary>
    /// <returns>The U I btn team.</returns>
    /// <param name="type">Type.</param>
    public UIButton GetUIBtn_Team(int type)
    {
        // Values 0 to 5 return the area at that index; any other value returns null, so callers
        // must check the result.
        UIButton btn = null;
        switch (type)
        {
            case 0:
                btn = UIBtn_Teams[0];
                break;
            case 1:
                btn = UIBtn_Teams[1];
                break;
            case 2:
                btn = UIBtn_Teams[2];
                break;
            case 3:
                btn = UIBtn_Teams[3];
                break;
            case 4:
                btn = UIBtn_Teams[4];
                break;
            case 5:
                btn = UIBtn_Teams[5];
                break;
        }
        return btn;
    }

    public void InitChouMaGameObject()
    {
        // Requires m_GameManager.ChouMa to have at least ChouMaObjects.Length entries with
        // distinct values, since a repeated value makes Dictionary.Add throw. Each call replaces
        // the dictionary.
        var count = ChouMaObjects.Length;
        ChouMaDic = new Dictionary<string, GameObject>();
        for (var i = 0; i < count; i++)
        {
            ChouMaDic.Add(m_GameManager.ChouMa[i].ToString(), ChouMaObjects[i]);
        }
    }

    /// <summary>
    /// 显示可以下注的钱.
    /// </summary>
    public void ShowChouMaBetButton()
    {
        // Labels come from GetChouMaStr, and BetNum keeps the raw value cast to int. ChouMa needs
        // at least UIBets.Length entries. All buttons are then disabled until
        // SetChouMaBetButtonIsEnable runs.
        long[] chouMas = m_GameManager.ChouMa;
        for (int i = 0; i < UIBets.Length; i++)
        {
            UIBets[i].mUILbl_BetNum.text = GetChouMaStr(chouMas[i]);
            UIBets[i].BetNum = (int)chouMas[i];
        }
        SetChouMaBetButtonIsDisable();
    }

    public void SetChouMaBetButtonIsEnable(long zhuangMoney, long totalBetNum, long myBetMoney, long myMoney, long maxXiaZhuNum, long _iCanNote)
    {
        // The allowed bet is the smallest of four limits. Example: Zhuang money 1000 and table
        // total 200 give 300; my money 500 less my bets 100 gives 400; a maximum of 1000 less 100
        // gives 900; with _iCanNote 250, the result is 250.
        long zhuangWallerLimit = zhuangMoney / 2 - totalBetNum;// 庄家容纳余钱	
        long myBetLimit = myMoney - myBetMoney; // 我的余钱
        // Mathf.Min takes floats, so the four longs pass through float before the result is cast
        // back to long.
        long myCanBetMoney = (long)Mathf.Min(zhuangWallerLimit, myBetLimit, maxXiaZhuNum - myBetMoney, _iCanNote);
        for (int i = 0; i < UIBets.Length; i++)
        {
            // A chip is enabled when its value fits the limit and its index is past the first
            // DisEnableChouMaCount. With DisEnableChouMaCount 2, indices 0 and 1 stay disabled
            // whatever their value.
            bool isEnaled = UIBets[i].BetNum <= myCanBetMoney && i > m_GameManager.DisEnableChouMaCount - 1;
            IsOnUIBets(i, isEnaled);
        }
    }
    public void SetChouMaBetButtonIsDisable()
    {
        for (int i = 0; i < UIBets.Length; i++)
        {
            IsOnUIBets(i, false);
        }
    }
    public void ShowZhuangInfo()
    {
        // With no Zhuang user, all four labels are blanked instead of keeping the previous user's
        // values.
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
    /// 播放游戏开始音效。
    /// </summary>
    public void PlayGameBeginSound()
    {
        // Fixed paths go straight to PlaySound, which caches the loaded clip per path.
        string strFilePath = "/Audio/Game/gamebegin.u3d";
        PlaySound(strFilePath);
    }
    public void PlayXiaZhuSound()
    {
        string strFilePath = "/Audio/Game/xiazhu.u3d";
        PlaySound(strFilePath);
    }
    /// <summary>
    /// 播放游戏音效。
    /// </summary>
    /// <param name="type">类型。</param>
    public void PlayGameSound(GameDefine_10903800.GameSound type)
    {
        // GetGameSound returns a path with no leading slash or extension. Sound_FaPai gives
        // "Audio/common/fapai", which is played as "/Audio/common/fapai.u3d".
        string strFilePath = "/" + GetGameSound(type) + ".u3d";
        PlaySound(strFilePath);
    }


    /// <summary>
    /// 根据路径播放
    /// </summary>
    public void PlaySound(string strPath)
    {
        // A cached clip is played directly. A sound requested while Audio_Game is already playing
        // is dropped, not queued, both here and in the load callback.
        if (audioClip_dic.ContainsKey(strPath))
        {
            AudioClip clip = audioClip_dic[strPath];
            if (!Audio_Game.isPlaying)
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.PlayOneShot(clip);
            }
            return;
        }
        // On first use, the clip is loaded through CommonManager and added to the cache inside the
        // callback, so later calls for the same path skip loading.
        CommonManager.CreateAudioFromAssetsBundleImmediate(true, strPath, (AudioClip audioClip_) =>
        {
            if (!Audio_Game.isPlaying)
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.PlayOneShot(audioClip_);
            }
            audioClip_dic.Add(strPath, audioClip_);
        }, 255u);
    }
    /// <summary>
    /// 把声音选择成路径
    /// </summary>
    /// <returns>The game sound.</returns>
    /// <param name="type">Type.</param>
    string GetGameSound(GameDefine_10903800.GameSound type)
    {
        // A type not listed falls through to default and returns only the folder prefix.
        string fileName = "Audio/common/";
        switch (type)
        {
            case GameDefine_10903800.GameSound.Sound_MoveButton:
                fileName += "movebutton";
                break;
            case GameDefine_10903800.GameSound.Sound_TiXing:
                fileName += "tixing";
                break;
            case GameDefine_10903800.GameSound.Sound_Time1:
                fileName += "daojishi1";
                break;
            case GameDefine_10903800.GameSound.Sound_Time5:
                fileName += "daojishi5";
                break;
            case GameDefine_10903800.GameSound.Sound_TwoWangNiu:
                fileName += "shuangwanniu";
                break;
            case GameDefine_10903800.GameSound.Sound_FaPai:
                fileName += "fapai";
                break;
            case GameDefine_10903800.GameSound.Sound_ShiBai:
                fileName += "shibai";
                break;
            case GameDefine_10903800.GameSound.Sound_MiPai:
                fileName += "zhuangjiamipai";
                break;
            case GameDefine_10903800.GameSound.Sound_TongChi:
                fileName += "zhuangjiatongchi";
                break;
            case GameDefine_10903800.GameSound.Sound_TongPei:
                fileName += "zhuangjiatongpei";
                break;
            case GameDefine_10903800.GameSound.Sound_Start:
                fileName += "kaishiyingxiao";
                break;
            case GameDefine_10903800.GameSound.Sound_TuoGuan:
                fileName += "tuogua";
                break;
            case GameDefine_10903800.GameSound.Sound_QueDin:
                fileName += "quedinganniu";
                break;
            case GameDefine_10903800.GameSound.Sound_Chip:
                fileName += "chouma";
                break;
            case GameDefine_10903800.GameSound.Sound_ShengLi:
                fileName += "shengli";
                break;
            case GameDefine_10903800.GameSound.Sound_HaveChip:
                fileName += "yinglechouma";
                break;
            case GameDefine_10903800.GameSound.Sound_OnBtn:
                fileName += "xuanzheanniu";
                break;
            default:
                break;
        }
        return fileName;
    }
    /// <summary>
    /// 倒计时声音.
    /// </summary>
    public void PlayCountdownSound()
    {
        // The countdown uses the Sound_Time5 clip; Sound_Time1 is not used here.
        PlayGameSound(GameDefine_10903800.GameSound.Sound_Time5);
    }
    /// <summary>
    /// 播放发牌动画
    /// </summary>
    /// <param name="_firstSendCard">First send card.</param>
    /// <param name="firstCardData">First card data.</param>
    public IEnumerator PlaySendCardAnimation(int _firstSendCard, byte firstCardData)
    {
        // This is a coroutine and runs only when started with StartCoroutine. It first shows the
        // face-up start card with clip SendCard5, then waits that clip's length plus one second.
        string animationNameHead = "SendCard";
        Obj_SendCard.SetActive(true);
        GameObject obj_Card = (GameObject)Obj_SendCard.transform.FindChild("Card").gameObject;
        GameObject obj_FirstCard = (GameObject)Obj_SendCard.transform.FindChild("CardStart").gameObject;
        obj_Card.SetActive(true);
        obj_FirstCard.SetActive(true);
        PlayGameSound(GameDefine_10903800.GameSound.Sound_FaPai);
        UICard_10903800 firstCard = obj_FirstCard.GetComponent<UICard_10903800>();
        firstCard.CardData = firstCardData;
        firstCard.SetCardSprite();
        Obj_SendCard.animation.Play(animationNameHead + 5);
        float firstWaitTime = Obj_SendCard.animation[animationNameHead + 5].clip.length;
        yield return new WaitForSeconds(firstWaitTime + 1);
        obj_FirstCard.SetActive(false);

        // Groups are visited in the order 0, 3, 2, 1 with clips SendCard3, SendCard0, SendCard1,
        // SendCard2. For i = 1, tempJ = 4-1 = 3 and tempJ2 = 0; for i = 0, tempJ wraps from 4 to 0
        // and tempJ2 from -1 to 3.
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 2; j++)
            {

                int tempJ = 4 - i;
                int tempJ2 = i - 1;
                if (tempJ >= 4)
                {
                    tempJ -= 4;
                }
                if (tempJ2 < 0)
                {
                    tempJ2 = 3;
                }
                string animationName = animationNameHead + tempJ2;
                //检查是否发牌
                if (!UIPlayerGroups[tempJ].CardGroup[1].gameObject.activeSelf)
                {
                    Obj_SendCard.animation.Play(animationName);
                    PlayGameSound(GameDefine_10903800.GameSound.Sound_FaPai);
                    float waitTime = Obj_SendCard.animation[animationName].clip.length;
                    obj_Card.SetActive(true);
                    yield return new WaitForSeconds(waitTime);
                    obj_Card.SetActive(false);
                    // ShowCards gets true for the second card (j == 1) and false for the first.
                    if (j == 1)
                    {
                        UIPlayerGroups[tempJ].ShowCards(j, true);
                    }
                    else
                    {
                        UIPlayerGroups[tempJ].ShowCards(j, false);
                    }
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }
        obj_Card.SetActive(false);
        // The flying card is put back at its start position for the next deal.
        obj_Card.transform.localPosition = new Vector3(-15, 21, 0);
        Obj_SendCard.SetActive(false);
        // Any effect still playing, such as the last deal sound, is cut off when dealing ends.
        if (Audio_Game.isPlaying)
        {
            Audio_Game.Stop();
        }
    }

    /// <summary>
    /// 开启倒计时
    /// </summary>
    public void StartClock(int timeOut, UIClock_10903800.TimeOutEvent timeOutEvent = null)
    {
        // Any previous clock is always stopped. A timeout of zero or less leaves it stopped and
        // does not show it.
        UI_Clock.StopClock();
        Debug.Log("开启计时器  timeOut:" + timeOut);
        if (timeOut > 0)
        {
            UI_Clock.gameObject.SetActive(true);
            UI_Clock.StartClock(timeOut, timeOutEvent);
        }
    }
    /// <summary>
    /// 重置倒计时调用的方法。
    /// </summary>
    public void ResetClockTimeOutEvent()
    {
        // Only a clock that is active in the hierarchy has its timeout event reset.
        if (UI_Clock.gameObject.activeInHierarchy)
        {
            UI_Clock.ResetTimeOutEvent();
        }
    }
    /// <summary>
    /// 点击下注区域时下注
    /// </summary>
    /// <param name="obj"></param>
    public void OnTeamsBtnPress(GameObject obj)
    {
        // Betting needs a selected chip; with none selected, the press only logs.
        UIBet_10903800 bet = GetOnBet();

        Debug.Log("开始押注！！！");
        if (bet)
        {
            GameDefine_10903800.eNoteType noteType = GameDefine_10903800.eNoteType.note_error;
            // The area is identified by its GameObject name. A name not listed leaves note_error,
            // and nothing more happens.
            switch (obj.name)
            {
                case "Team_ShunMen":
                    noteType = GameDefine_10903800.eNoteType.note_shun;
                    break;
                case "Team_Qiao":
                    noteType = GameDefine_10903800.eNoteType.note_qiao;
                    break;
                case "Team_TianMen":
                    noteType = GameDefine_10903800.eNoteType.note_tian;
                    break;
                case "Team_DaoMen":
                    noteType = GameDefine_10903800.eNoteType.note_dao;
                    break;
                case "Team_RightJiao":
                    noteType = GameDefine_10903800.eNoteType.note_youjiao;
                    break;
                case "Team_LeftJiao":
                    noteType = GameDefine_10903800.eNoteType.note_zuojiao;
                    break;
            }
            if (noteType != GameDefine_10903800.eNoteType.note_error)
            {
                // Deactivating, reactivating and resetting the TweenAlpha restarts the flash even
                // when it is mid-play; it hides itself when finished.
                obj.transform.FindChild("XiaZhu_Check").gameObject.SetActive(false);
                obj.transform.FindChild("XiaZhu_Check").gameObject.SetActive(true);
                obj.transform.FindChild("XiaZhu_Check").GetComponent<TweenAlpha>().ResetToBeginning();
                obj.transform.FindChild("XiaZhu_Check").GetComponent<TweenAlpha>().Play(true);
                obj.transform.FindChild("XiaZhu_Check").GetComponent<TweenAlpha>().SetOnFinished(() =>
                {
                    obj.transform.FindChild("XiaZhu_Check").gameObject.SetActive(false);
                });
                // The local money check compares against BetNum as shown on the chip. The amount
                // sent is first converted by CommonManager.GoldRateCToS.
                if (GameManager_10903800.Instance.MyUserInfo.iMoney >= bet.BetNum)
                {
                    GameDefine_10903800.GameXiaZhuRsp gameXiaZhu = new GameDefine_10903800.GameXiaZhuRsp(0);
                    gameXiaZhu.bDeskStation = (byte)GameManager_10903800.Instance.MyUserInfo.iDeskStation;
                    gameXiaZhu.iNum = CommonManager.GoldRateCToS(bet.BetNum);
                    gameXiaZhu.itype = (byte)noteType;

                    m_GameManager.SendGameData(gameXiaZhu, 180, 106);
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
    /// 获取选中的筹码
    /// </summary>
    /// <returns>The on bet.</returns>
    UIBet_10903800 GetOnBet()
    {
        // Returns the first chip whose selection marker is active, or null when none is selected.
        for (int i = 0; i < UIBets.Length; i++)
        {
            if (UIBets[i] && UIBets[i].Obj_IsCheck.activeSelf)
            {
                return UIBets[i];
            }
        }
        return null;
    }

    void OnBtnChatPress()
    {
        Debug.Log("点击了聊天室");
        GameObject temp = (GameObject)Instantiate(chat_obj);
        temp.transform.parent = Parent_Second;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
    }

    void OnBtnGameSetPress()
    {
        Debug.Log("点击了设置");
        // Each press instantiates a new settings panel under Parent_Second, reset to local zero
        // and unit scale.
        GameObject temp = (GameObject)Instantiate(GameSet_obj);
        temp.transform.parent = Parent_Second;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
    }

    void OnBtnLuZiPress()
    {
        Debug.Log("点击了路子");
    }

    void OnBtnGameExitPress()
    {
        Debug.Log("点击了退出游戏");
        // Leaving is refused while the local player is the Zhuang user, or while any entry of
        // MyBetNums is nonzero in total. Otherwise a confirmation box runs GameBase_QuitGame.
        if (m_GameManager.ZhuangUser != null && m_GameManager.ZhuangUser.uiUserID == m_GameManager.MyUserInfo.uiUserID)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("坐庄时无法退出", 0.5f);
            return;
        }
        long totalBetNum = 0;
        for (int i = 0; i < m_GameManager.MyBetNums.Length; i++)
        {
            totalBetNum += m_GameManager.MyBetNums[i];
        }
        if (totalBetNum > 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("已下注，无法退出", 0.5f);
            return;
        }
        m_GameManager.ShowBoxMsg("确定要退出游戏吗？", m_GameManager.GameBase_QuitGame, false);
    }
    void OnQuitBtnPress()
    {
        // During a game the quit is confirmed first; otherwise it happens at once.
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
    void OnBtnGameBankPress()
    {
        Debug.Log("点击了银行");
        // Each press creates a new bank panel under Parent_Second and activates it.
        GameObject game_bank = (GameObject)Instantiate(Game_Bank_obj);
        game_bank.transform.parent = Parent_Second;
        game_bank.transform.localPosition = Vector3.zero;
        game_bank.transform.localScale = Vector3.one;

        game_bank.SetActive(true);
    }
    void OnBtnShangZhuangPress()
    {
        Debug.Log("点击了申请上庄");
        // A request with shang 1 applies and one with shang 0 leaves. Both send the player's desk
        // station, a zhuangstation array of 180 zeros and bIsRobot 0 through SendGameData with the
        // same arguments.
        GameDefine_10903800.GameShangZhuang sdzRequest = new GameDefine_10903800.GameShangZhuang();
        sdzRequest.station = m_GameManager.MyUserInfo.iDeskStation;
        sdzRequest.shang = 1;
        sdzRequest.zhuangstation = new int[180];
        sdzRequest.bIsRobot = 0;
        m_GameManager.SendGameData(sdzRequest, 180, 104);

    }
    void OnBtnXiaZhuangPress()
    {
        Debug.Log("点击了申请下庄");
        if (m_GameManager.ZhuangUser == null)
        {
            Debug.LogError(" m_GameManager.ZhuangUser == null!");
        }
        else
        {
            Debug.LogError(" ZhuangUser.uiUserID:" + m_GameManager.ZhuangUser.uiUserID + " uiUserID:" + m_GameManager.MyUserInfo.uiUserID + " ZhuangPlayCount:" + m_GameManager.ZhuangPlayCount + " LeastNtPlay:" + m_GameManager.LeastNtPlay);
        }

        // The Zhuang user may leave only after LeastNtPlay rounds: with LeastNtPlay 5 and
        // ZhuangPlayCount 3, the note says 2 rounds remain and nothing is sent.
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
            // Anyone else must already be in the wait list, or nothing is sent.
            bool checkIsIn = false;
            for (int i = 0; i < m_GameManager.WaitZhuangStations.Length && i < m_GameManager.WaitZhuangNum; i++)
            {
                if (m_GameManager.WaitZhuangStations[i] == m_GameManager.MyUserInfo.iDeskStation)
                {
                    checkIsIn = true;
                    break;
                }
            }
            if (!checkIsIn)
            {
                Debug.LogError("申请下庄出错！！");
                return;
            }
        }
        GameDefine_10903800.GameShangZhuang sdzRequest = new GameDefine_10903800.GameShangZhuang();
        sdzRequest.station = m_GameManager.MyUserInfo.iDeskStation;
        sdzRequest.shang = 0;
        sdzRequest.zhuangstation = new int[180];
        sdzRequest.bIsRobot = 0;
        m_GameManager.SendGameData(sdzRequest, 180, 104);

    }
    public string GetChouMaStr(long chouMa)
    {
        string chouMaStr = string.Empty;
        // Values are shortened with integer division, which truncates: 25000 gives "2万", 1500
        // gives "1千", 250 gives "2百", and 99 stays "99".
        if (chouMa >= (10000))
        {
            chouMaStr = (chouMa / (10000)) + "万";
        }
        else if (chouMa >= (1000) && chouMa < (10000))
        {
            chouMaStr = (chouMa / (1000)) + "千";
        }
        else if (chouMa >= (100) && chouMa < (1000))
        {
            chouMaStr = (chouMa / (100)) + "百";
        }
        else
        {
            chouMaStr = chouMa.ToString();
        }
        return chouMaStr;
    }


    void OnDestroy()
    {
        // 销毁AssetBundle.
        if (_abGameSet)
        {
            // Unload(true) also destroys the textures and prefab loaded from the bundle, so PX_Obj
            // entries cannot be used after this.
            _abGameSet.Unload(true);
        }
        _abGameSet = null;

        if (_abUIPX)
        {
            _abUIPX.Unload(true);
        }
        _abUIPX = null;
        // Clearing the static lets Instance look up a new object the next time it is read.
        myInstance = null;
    }

    static GameUIManager_10903800 myInstance;
    /// <summary>
    /// Every game-state read and send in this class goes through the game manager's singleton.
    /// </summary>
    GameManager_10903800 m_GameManager
    {
        get
        {
            return GameManager_10903800.Instance;
        }
    }
    public static GameUIManager_10903800 Instance
    {
        get
        {
            if (myInstance == null)
            {
                // The scene search runs only while the cached reference is null, so the search
                // happens once per object.
                myInstance = FindObjectOfType(typeof(GameUIManager_10903800)) as GameUIManager_10903800;
            }
            return myInstance;
        }
    }
}
