/*
 * Drives one seat's panel in a three-card betting game: name, money, stake counter, cards,
 * hand-type badge, action bubble, chat, countdown clock and compare button. Start hides everything
 * through HideAllUI and HideAllCards, ResetPlayerGroup binds a SUserBaseInfo, and updataLayerData
 * reacts to result messages for this seat by updating the badge, bubble, running stake and table
 * total and playing sounds. Displayed money is UserInfo.iMoney minus pCountXiaZhuNum, so both must
 * be current before ShowNickNameOrMoney runs. Much of the work is delegated to the
 * GameUIManager_10306600 and GameManager_10306600 singletons, and many child objects are looked up
 * by name.
 */
using UnityEngine;
using System;
using System.Collections;
using Game_10306600;

/// <summary>
/// UI玩家框
/// </summary>
public class UIPlayerGroup_10306600 : MonoBehaviour
{
    /// <summary>
    /// HideAllCards, isCards and SetIsCanHit walk every entry, while ShowCard fills indices 0 to 2,
    /// so at least three slots are needed, each with a UISprite and a UICard_10306600 component.
    /// </summary>
    public GameObject[] CardGroup;               /// 牌

    /// <summary>
    /// Must have children named BaoZi, ShunJin, JinHua, ShunZi, DuiZi, TeShu and SanPai;
    /// hidePaiXingTarget and ShowCard find them by name.
    /// </summary>
    public GameObject PaiXingTarget;//牌型目标

    public UILabel Label_NickName;               /// 昵称
    public UILabel Label_Money;                  /// 金钱
    public UITexture Texture_Head;               /// 头像

    /// <summary>
    /// ChatBox shows chat for 3 seconds; ChatBox2 shows the action bubble for 1 second and is
    /// optional because every use null-checks it.
    /// </summary>
    public UIChatBox_10306600 ChatBox;                     /// 聊天
    public UIChatBox_10306600 ChatBox2;                    /// 聊天2
    /// <summary>
    /// Ready, Zhuang and XZLX are used without null checks; XZLX needs a child named "Lable_zhu"
    /// for the stake amount.
    /// </summary>
    public UISprite Ready;                       /// 已准备
    public UISprite Zhuang;                      /// 庄
    public UISprite XZLX;                        /// 下注类型
    /// <summary>
    /// Optional; fold handling and ShowCard check it before use.
    /// </summary>
    public UISprite QiPai;

    public GameObject Ying_Anim;

    /// <summary>
    /// Must carry a UIClock_10306600; StartClock, StopClock and ResetClockTimeOutEvent drive it.
    /// </summary>
    public GameObject TimeCount;                         /// 玩家倒计时  
    /// <summary>
    /// Needs a child named "Label" that shows pCountXiaZhuNum.
    /// </summary>
    public GameObject XiaZhu;                         /// 玩家下注
    /// <summary>
    /// Set in Start and read only by UpdateHappyReward.
    /// </summary>
    GameManager_10306600  m_GameManager;
    public  UnityEngine.AudioSource Audio_HumamSound;    //说话声

    public UICamera Camera;

    public UIButton BtnBP;//比牌按钮

    #region 个人信息

    /// <summary>
    /// Starts non-null; ResetPlayerGroup replaces it, and for the own panel it may be swapped for
    /// CommonBase._MyUserInfo.
    /// </summary>
    public SUserBaseInfo UserInfo = new SUserBaseInfo();     //玩家信息

    /// <summary>
    /// Reports true when UserInfo is null.
    /// </summary>
    public bool UserSex { get { return UserInfo == null ? true : UserInfo.bBoy; } }   /// 玩家性别 true为男 false为女

    #endregion

    /// <summary>
    /// 是否为自己的牌群
    /// </summary>
    [SerializeField] bool IsMyselfGroup;
 
    /// <summary>
    /// 玩家下注个数
    /// </summary>
    public int pCountXiaZhuNum = 0;
 
    /// <summary>
    /// 玩家是否弃牌
    /// </summary>
    public bool isQiPai; 

    /// <summary>
    /// 牌是否已移动
    /// </summary>
    bool isMoveToCard;

    /// <summary>
    /// 玩家是否看牌
    /// </summary>
    public bool isKanPai;

    /// <summary>
    /// 玩家视角提示图标
    /// </summary>
    GameObject _tipIcon;

    /// <summary>
    /// 查找提示图标
    /// </summary>
    void Awake()
    {
        // Looked up once so that ShowOrHideTipIcon can skip seats with no TipIcon child.
        if(transform.Find("TipIcon"))
        {
            _tipIcon = transform.Find("TipIcon").gameObject;
        }
    }
    void Start()
    {
        // Only the panel flagged IsMyselfGroup makes its cards clickable; other panels leave the
        // card component's setting alone.
        m_GameManager = GameManager_10306600.Instance;
        HideAllUI();
        HideAllCards();
        if (IsMyselfGroup)
        {
            SetIsCanHit(true);
        }
       
    }

    /// <summary>
    /// Also clears isQiPai, and moveToCard(false) returns isMoveToCard and isKanPai to their
    /// resting values when they were set.
    /// </summary>
    void HideAllUI()
    {
        isQiPai = false;
        if (QiPai)
        {
            QiPai.gameObject.SetActive(false);
        }
        if (ChatBox2)
        {
            ChatBox2.gameObject.SetActive(false);
        }
        
        TimeCount.SetActive(false);
        ChatBox.gameObject.SetActive(false);
        Ying_Anim.SetActive(false);
        Zhuang.gameObject.SetActive(false);

        hidePaiXingTarget();

        if (BtnBP)
        {
            // EventDelegate.Set replaces the click list instead of appending, so calling HideAllUI
            // on every reset does not stack handlers.
            EventDelegate.Set(BtnBP.onClick, OnQuitBtnBP);
            BtnBP.gameObject.SetActive(false);
        }

        XZLX.gameObject.SetActive(false);
        moveToCard(false);
        Ready.gameObject.SetActive(false);
        ShowOrHideTipIcon(false);

    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void UpdataPlayer()
    {
        // Clears the stake counter; the money label is not redrawn here, so callers such as
        // ResetPlayerGroup follow with ShowNickNameOrMoney.
        HideAllUI();
        pCountXiaZhuNum = 0;
        XiaZhu.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = pCountXiaZhuNum.ToString();
    }


    public void updataLayerData(EZP_Game_ChectResult msg)
    {
        // Messages are broadcast to every panel; only the one whose seat matches byCurDesktion
        // acts.
        if (msg.byCurDesktion != UserInfo.iDeskStation)
            return;
        
        // Badge and bubble come first, then the seat stake (which also redraws money), then the
        // table total. Example: stake 10, iXiaZhuNum 5 gives 15, and money reads iMoney minus 15.
        ShowUiByHandle(msg);
        addXiaZhuNum(msg.iXiaZhuNum);
        GameUIManager_10306600.Instance.iCountXiaZhuNum += msg.iXiaZhuNum;
        GameUIManager_10306600.Instance.UpdataCountXiaZhuNum();
        switch (msg.iFlag)
        {
            // A fold disables all four game buttons when this seat is the local player; cards are
            // hidden only when a QiPai sprite exists.
            case (int)PlayType.QiPai:// 类型
                GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.TYPE_GIVE_UP);
                isQiPai = true;
                if (this.UserInfo.iDeskStation == GameManager_10306600.Instance.MyUserInfo.iDeskStation)
                {
                    GameUIManager_10306600.Instance.isGameBtn(false,false,false,false);
                }
                if (QiPai)
                {
                    QiPai.gameObject.SetActive(true);
                    HideAllCards();
                }
                if(BtnBP)
                {
                    BtnBP.gameObject.SetActive(false);
                }
                ShowOrHideTipIcon(false);
                break;
            case (int)PlayType.XiaZhu:// 类型
                GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.TYPE_NOTE);
                GameUIManager_10306600.Instance.PlayXiaZhuAction(msg.byCurDesktion, msg.iXiaZhuNum);
                break;
            case (int)PlayType.JiaZhu:// 类型
                GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.TYPE_ADD);
                GameUIManager_10306600.Instance.PlayXiaZhuAction(msg.byCurDesktion, msg.iXiaZhuNum);
                break;
            case (int)PlayType.GenZhu:// 类型
                GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.TYPE_FOLLOW);
                GameUIManager_10306600.Instance.PlayXiaZhuAction(msg.byCurDesktion, msg.iXiaZhuNum);
                break;
            case (int)PlayType.FaPai:// 类型
                //发牌
                break;
            // For the local seat the cards are drawn into PlayerGroups[0], which this code treats
            // as the local panel; other seats only flip their look state and show the tip icon.
            case (int)PlayType.KaiPai:// 类型
                if (this.UserInfo.iDeskStation == GameManager_10306600.Instance.MyUserInfo.iDeskStation)
                {
                    GameManager_10306600.Instance.isKanPai = true;
                    GameUIManager_10306600.Instance.PlayerGroups[0].ShowCard( msg.byCard);
                    
                    GameUIManager_10306600.Instance.ShowXiaZhu(true);
                }
                else
                {
                    moveToCard(true);
                    ShowOrHideTipIcon(true);
                }       
                break;
            // BiPaiFail plays the compare sound plus the bet animation; ZhaPai only plays a sound,
            // and FaPai does nothing here.
            case (int)PlayType.BiPaiFail:// 类型
                GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.TYPE_BIPAI);
                GameUIManager_10306600.Instance.PlayXiaZhuAction(msg.byCurDesktion, msg.iXiaZhuNum);
              break ;
            case (int)PlayType.ZhaPai:// 类型
                GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.TYPE_ZHAPAI);
                break;
         
        }
    }


    /// <summary>
    /// 显示或者隐藏玩家视角TipIcon
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowOrHideTipIcon(bool isShow)
    {
        if(_tipIcon)
        {
            _tipIcon.SetActive(isShow);
        }
    }


    /// <summary>
    /// 下注,弃牌玩家操作
    /// </summary>
    /// <param name="msg"></param>
    public void ShowUiByHandle(EZP_Game_ChectResult msg)
    {
        // Maps iFlag to a sprite, an amount label and a bubble child. FaPai shows the
        // "UI_Game_KaiPai" sprite; any other flag not listed hides the badge and passes an empty
        // name, so ChatBox2 opens with no bubble visible.
        XZLX.gameObject.SetActive(true);
        string PaoPaoName = string.Empty;
        switch (msg.iFlag)
        {
            case (int)PlayType.QiPai:// 类型  
                XZLX.spriteName = "UI_Game_QiPai";
                XZLX.transform.FindChild("Lable_zhu").gameObject.SetActive(false);
                PaoPaoName = "Popo_Qi";
                break;
            case (int)PlayType.XiaZhu:// 类型
                XZLX.spriteName = "UI_Game_XiaZhu";
                XZLX.transform.FindChild("Lable_zhu").gameObject.SetActive(true);
                XZLX.transform.FindChild("Lable_zhu").GetComponent<UILabel>().text = msg.iXiaZhuNum.ToString();
                PaoPaoName = "Popo_Xia";
                break;
            case (int)PlayType.JiaZhu:// 类型
                XZLX.spriteName = "UI_Game_JiaZhu";
                XZLX.transform.FindChild("Lable_zhu").gameObject.SetActive(true);
                XZLX.transform.FindChild("Lable_zhu").GetComponent<UILabel>().text = msg.iXiaZhuNum.ToString();
                PaoPaoName = "Popo_Jia";
                break;
            case (int)PlayType.GenZhu:// 类型
                XZLX.spriteName = "UI_Game_GenZhu";
                XZLX.transform.FindChild("Lable_zhu").gameObject.SetActive(true);
                XZLX.transform.FindChild("Lable_zhu").GetComponent<UILabel>().text = msg.iXiaZhuNum.ToString();
                PaoPaoName = "Popo_Gen";
                break;
            case (int)PlayType.FaPai:// 类型
                XZLX.spriteName = "UI_Game_KaiPai";
                XZLX.transform.FindChild("Lable_zhu").gameObject.SetActive(false);
                PaoPaoName = "Popo_Kai";
                break;
            default :
                XZLX.gameObject.SetActive(false);
                break;
        }
        showChatBox2(PaoPaoName);
    }

    /// <summary>
    /// 下注,弃牌玩家操作气泡提示的显示
    /// </summary>
    /// <param name="str"></param>
    public void showChatBox2(string str)
    {
        // All five bubble children are switched off first, so at most one shows; a name with no
        // matching child leaves them all off. Each call schedules its own hide one second later.
        if (ChatBox2)
        {
            ChatBox2.gameObject.SetActive(true);
            ChatBox2.transform.FindChild("Popo_Gen").gameObject.SetActive(false);
            ChatBox2.transform.FindChild("Popo_Jia").gameObject.SetActive(false);
            ChatBox2.transform.FindChild("Popo_Kai").gameObject.SetActive(false);
            ChatBox2.transform.FindChild("Popo_Qi").gameObject.SetActive(false);
            ChatBox2.transform.FindChild("Popo_Xia").gameObject.SetActive(false);
            if (ChatBox2.transform.FindChild(str))
            {
                ChatBox2.transform.FindChild(str).gameObject.SetActive(true);
            }
            Invoke("hideChatBox2", 1.0f);
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks showChatBox2.
    /// </summary>
    public void hideChatBox2()
    {
        ChatBox2.gameObject.SetActive(false);
    }

    /// <summary>
    /// 添加下注的数量
    /// </summary>
    /// <param name="num"></param>
    public void addXiaZhuNum(int num)
    {
        // Redrawing money here matters because the money label subtracts this running stake.
        pCountXiaZhuNum += num;
        XiaZhu.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = pCountXiaZhuNum.ToString();
        ShowNickNameOrMoney();
    }

    /// <summary>
    /// 玩家的牌移动到中间
    /// </summary>
    /// <param name="isLook"></param>
    public void moveToCard(bool isLook)
    {
     
        // A call with the state already held changes nothing; a change flips isMoveToCard and
        // isKanPai together.
        int  idrction  = 1; //1向下 -1向上
        if(isMoveToCard == true)
        {
            idrction = -1;
        }
        if (isLook != isMoveToCard)
        {
            isMoveToCard = !isMoveToCard;
            isKanPai = !isKanPai;
        }
    }

    /// <summary>
    /// Resets every card sprite to "0_0" and clears the hand-type badge, unlike isCards, which only
    /// toggles visibility.
    /// </summary>
    public void HideAllCards()
    {
        hidePaiXingTarget();
         for (int i = 0; i < CardGroup.Length; i++)
         {  
             CardGroup[i].SetActive(false);
             CardGroup[i].GetComponent<UISprite>().spriteName = "0_0";
         }        
    }

    public void isCards(bool isb)
    {
        for (int i = 0; i < CardGroup.Length; i++)
        {
            CardGroup[i].SetActive(isb);
        }
    }

    /// <summary>
    /// 玩家进来  更新玩家信息
    /// </summary>
    public void ResetPlayerGroup(SUserBaseInfo userInfo)
    {
        // On the own panel already bound to a user, a different incoming id is replaced by the
        // local user's info. Example: bound id 100, incoming 200, so CommonBase._MyUserInfo is
        // used and an error is logged.
        if (IsMyselfGroup && UserInfo.uiUserID > 0 && UserInfo.uiUserID != userInfo.uiUserID)
        {
            userInfo = CommonBase._MyUserInfo;
            Debug.LogError("用户信息有问题！");
        }
        // UpdataPlayer zeroes the stake before the money is drawn, so a freshly seated player
        // shows full iMoney.
        UserInfo = userInfo;
        UpdataPlayer();
        ShowNickNameOrMoney();

        //贴图
        if(UserInfo.bBoy)
        {
            Texture_Head.mainTexture = GameUIManager_10306600.Instance.Head1_0;
        }
        else
        {
            Texture_Head.mainTexture = GameUIManager_10306600.Instance.Head0_0;
        }
    }

    /// <summary>
    /// 玩家刷新数据
    /// </summary>
    public void ReflashUserInfo(MSG_GP_USER_REFLASH userInfo)
    {
        // Ignores updates with a non-positive id or for another user; money is then redrawn minus
        // the current stake.
        if (userInfo.dwUserID <= 0 || userInfo.dwUserID != UserInfo.uiUserID)
        {
            return;
        }

        UserInfo.iBank = userInfo.dwBank;
        UserInfo.iMoney = userInfo.dwMoney;
        UserInfo.iTreasure = userInfo.dwTreasure;
        UserInfo.iExperience = userInfo.iExperience;
        UserInfo.iExchangeBill = userInfo.iExchangeBill;
        UserInfo.iMaxExpVal = userInfo.iMaxExpVal;
        UserInfo.iGameLevel = userInfo.iLevel;

        UserInfo.iVipLevel = userInfo.iVipLevel;
        UserInfo.iVipFace = userInfo.iVipFace;
        UserInfo.iVipAnimation = userInfo.iVipAnimation;

        ShowNickNameOrMoney();
    }

    /// <summary>
    /// 玩家退出  重置玩家信息
    /// </summary>
    public void ResetReadyPlayerGroup()
    {
        HideAllCards();
        UpdataPlayer();
    }
    /// <summary>
    /// 显示显示并更新昵称和金币数
    /// </summary>
    public void ShowNickNameOrMoney(bool bTrue=false)
    {
        // The own panel resyncs to the local user's info whenever the ids differ.
        if (IsMyselfGroup && CommonBase._MyUserInfo.uiUserID != UserInfo.uiUserID)
        {
            UserInfo = CommonBase._MyUserInfo;
        }
        Label_NickName.text = GlobleConst.GetUserNickNameUnique(UserInfo.szNickName);
        
        if(!bTrue)
        {
            // The [ffff00]…[-] markup colours the text yellow. Example: iMoney 500, stake 30 gives
            // "470"; with bTrue the raw 500 is shown.
            Label_Money.text = "[ffff00]"+((UserInfo.iMoney-pCountXiaZhuNum)).ToString()+"[-]";
        }
        else
        {
            Label_Money.text = "[ffff00]" + (UserInfo.iMoney ).ToString() + "[-]";
        }
        Debug.Log("@@reShowNickOrMoney   " + UserInfo.szNickName + ":Id " + UserInfo.uiUserID + "  UserInfo.iMoney:" + UserInfo.iMoney);
    }
    /// <summary>
    /// 刷新玩家金额
    /// </summary>
    /// <param name="money"></param>
    public void RefreshUserMoney(long money)
    {
        // Writes raw money without subtracting the stake, unlike the default path of
        // ShowNickNameOrMoney.
        UserInfo.iMoney = money;
        Label_Money.text = "[ffff00]" + UserInfo.iMoney .ToString()+ "[-]";
    }

    /// <summary>
    /// 设定进入准备
    /// </summary>
    /// <param name="isPre"></param>
    public void preIsVisible(bool isPre)
    {
        Ready.gameObject.SetActive(isPre);
    }

    /// <summary>
    /// 设置牌是否可以点击
    /// </summary>
    /// <param name="isCanHit"></param>
    public void SetIsCanHit(bool isCanHit)
    {
        for (int i = 0; i < CardGroup.Length; i++)
        {
            // Every card slot must carry UICard_10306600.
            CardGroup[i].GetComponent<UICard_10306600>().IsCanHit = isCanHit;
        }
    }

    /// <summary>
    /// 开始玩家计时
    /// </summary>
    public void StartClock(int timeOut, UIClock_10306600.TimeOutEvent timeOutEvent, bool isPos = false)
    {
        Debug.Log("开启计时器  timeOut:" + timeOut + "    弃牌     " + this.isQiPai);
        // Folded players get no clock. When not folded, the compare backdrop is hidden and isBiPai
        // is cleared even when timeOut is zero, but the clock only starts for a positive timeOut.
        if (!this.isQiPai)
        {
            GameUIManager_10306600.Instance.BiPaiBack.gameObject.SetActive(false);
            GameUIManager_10306600.Instance.isBiPai = false;
            if (timeOut > 0)
            {
                // Only the local seat repositions the clock: x becomes 0 when isPos is true,
                // otherwise 210, and y and z are kept.
                if (UserInfo.iDeskStation == GameManager_10306600.Instance.MyUserInfo.iDeskStation)
                {
                    if (isPos)
                    {
                        TimeCount.transform.localPosition = new Vector3(0, TimeCount.transform.localPosition.y, TimeCount.transform.localPosition.z);
                    }
                    else
                    {
                        TimeCount.transform.localPosition = new Vector3(210, TimeCount.transform.localPosition.y, TimeCount.transform.localPosition.z);
                    }

                }
                TimeCount.SetActive(true);
                TimeCount.GetComponent<UIClock_10306600>().StartClock(timeOut, timeOutEvent);
            }
        }
    }

    /// <summary>
    /// 关闭玩家计时
    /// </summary>    
    public void StopClock()
    {
        // The check uses activeInHierarchy, so a clock under an inactive parent is neither stopped
        // nor hidden.
        if (TimeCount.activeInHierarchy)
        {
            TimeCount.GetComponent<UIClock_10306600>().StopClock();
            TimeCount.SetActive(false);
            Debug.Log("关闭计时器  timeOut:");
        }
    }

    /// <summary>
    /// 重置计时器结束事件
    /// </summary>
    public void ResetClockTimeOutEvent()
    {
        if (TimeCount.activeInHierarchy)
        {
            TimeCount.GetComponent<UIClock_10306600>().ResetTimeOutEvent();
        }
    }

    /// <summary>
    /// 玩家显示说话
    /// </summary>
    public void ShowChat(string msg)
    {
        ChatBox.gameObject.SetActive(true);
        // Cancelling the pending hide gives every new message the full 3 seconds.
        if (IsInvoking("HideChat"))
        {
            CancelInvoke("HideChat");
        }

        // Five-character strings starting with "#:" go to the emoticon label. Two-character
        // strings are quick-chat keys: the voice clip is looked up, placed under the man or wom
        // folder by gender and played, then the key is replaced by its text.
        if (msg.Length == 5 && msg.IndexOf("#:") == 0)
        {
            ChatBox.UILbl_BiaoQing.text = msg;
            ChatBox.UILbl_Chat.text = string.Empty;
        }
        else
        {
            ChatBox.UILbl_BiaoQing.text = string.Empty;
            if (msg.Length == 2)
            {
                //查找语音
                string audioPath = ChatDataManager_10306600.Instance.GetChatYuyinPathByKey(msg);
                if (!string.IsNullOrEmpty(audioPath))
                {
                    if (UserInfo.bBoy)
                    {//男
                        //音乐
                        audioPath = "/Audio/chat/man/" + audioPath;
                    }
                    else
                    {//女
                        audioPath = "/Audio/chat/wom/" + audioPath;
                    }
                    StartCoroutine(PlayHumanSound(audioPath));
                }
                //文字
                msg = ChatDataManager_10306600.Instance.GetChatMessageByKey(msg, UserInfo.bBoy);
            }
            // Example: a 20-character message becomes its first 16 characters plus "...".
            // Truncation runs after the key lookup, so it applies to resolved quick-chat text too.
            if (msg.Length > 16)
            {
                msg = msg.Substring(0, 16) + "...";
            }
            ChatBox.UILbl_Chat.text = msg;
        }
        Invoke("HideChat", 3.0f);
    }

    /// <summary>
    /// Called by name through Invoke in ShowChat.
    /// </summary>
    void HideChat()
    {
        ChatBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// 玩家游戏结束积累的总金额
    /// </summary>
    /// <param name="walletMoney"></param>
    public void ShowWinLost(int walletMoney)
    { 
    }

    /// <summary>
    /// 下限活力宝箱
    /// </summary>
    /// <param name="msg"></param>
    public void UpdateHappyReward(MSG_HARRP_REWARD msg)
    {
        // Type 2 adds the amount both to this panel's UserInfo and to the game manager's
        // MyUserInfo; type 3 only shows a note, and other types are ignored.
        if (msg.iRewardType == 1)
        {
            ShowWinLost(msg.iRewardAmount);
            TSingleton<UIManager>.Instance.ShowNoteMessage("打开活力宝箱，获得" + msg.iRewardAmount + CommonManager.GetMoneyName(), 0.5f);
        }
        else if (msg.iRewardType == 2)
        {
            UserInfo.iExchangeBill += msg.iRewardAmount;
            m_GameManager.MyUserInfo.iExchangeBill += msg.iRewardAmount;
            TSingleton<UIManager>.Instance.ShowNoteMessage("打开活力宝箱，获得" + msg.iRewardAmount + "礼券", 0.5f);
        }
        else if (msg.iRewardType == 3)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("打开活力宝箱，获得" + msg.iRewardAmount + "个道具", 0.5f);
        }
    }


    //播放语音
    public IEnumerator PlayHumanSound(string audioPath)
    {
        // A clip already playing blocks the new one. Cached clips come from AudioClipMap;
        // otherwise the ".u3d" bundle is loaded, played on success and cached under the path, and
        // a null clip logs the path and stops.
        if (!Audio_HumamSound.isPlaying)
        {
            if (GameUIManager_10306600.Instance.AudioClipMap.ContainsKey(audioPath))
            {
                Audio_HumamSound.volume = GameSet.GameMusicVolume;
                Audio_HumamSound.clip = GameUIManager_10306600.Instance.AudioClipMap[audioPath];
                Audio_HumamSound.Play();
            }
            else
            {
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath + ".u3d", (audioClip_) =>
                {
                    if (null == audioClip_)
                    {
                        Debug.LogError(audioPath);

                        return;
                    }
                    Audio_HumamSound.volume = GameSet.GameMusicVolume;
                    Audio_HumamSound.clip = audioClip_;
                    Audio_HumamSound.Play();
                    GameUIManager_10306600.Instance.AudioClipMap.Add(audioPath, audioClip_);

                }, 255);
            }
        }
        // The short wait only gives the coroutine a yield point.
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// 重置所有牌型
    /// </summary>
    public void hidePaiXingTarget()
    {
        // Each child is found by name; a missing one throws.
        PaiXingTarget.transform.FindChild("BaoZi").gameObject.SetActive(false);
        PaiXingTarget.transform.FindChild("ShunJin").gameObject.SetActive(false);
        PaiXingTarget.transform.FindChild("JinHua").gameObject.SetActive(false);
        PaiXingTarget.transform.FindChild("ShunZi").gameObject.SetActive(false);
        PaiXingTarget.transform.FindChild("DuiZi").gameObject.SetActive(false);
        PaiXingTarget.transform.FindChild("TeShu").gameObject.SetActive(false);
        PaiXingTarget.transform.FindChild("SanPai").gameObject.SetActive(false);
    }

    /// <summary>
    /// 通过打牌名显示牌
    /// </summary>
    /// <param name="byCard"></param>
    public void ShowCard( byte[] byCard)
    {
        // Showing cards clears the fold state and tip icon. byCard goes through sortCard before
        // indices 0 to 2 are read, so it needs at least three entries.
        if (QiPai)
        {
            QiPai.gameObject.SetActive(false);
        }
        isQiPai = false;
        ShowOrHideTipIcon(false);
        GameManager_10306600.Instance.sortCard(byCard);
        for (int i = 0; i < 3; i++)
        {
            if (CardGroup[i])
            {
                CardGroup[i].GetComponent<UICard_10306600>().SetCardSprite(byCard[i]);
            }
            CardGroup[i].SetActive(true);
        }
        hidePaiXingTarget();
        // The badge follows GetCardShape; PTYPE_ERROR leaves every badge hidden.
        Game_10306600.Game_Pai_Type type = GameManager_10306600.Instance.GetCardShape(byCard);
        switch (type)
        {
            case Game_Pai_Type.PTYPE_ERROR://错误牌型
                break;
            case Game_Pai_Type.PTYPE_THREE://豹子
                PaiXingTarget.transform.FindChild("BaoZi").gameObject.SetActive(true);
                break;
            case Game_Pai_Type.PTYPE_SAME_HUA_CONTINUE://顺金
                PaiXingTarget.transform.FindChild("ShunJin").gameObject.SetActive(true);
                break;
            case Game_Pai_Type.PTYPE_SAME_HUA://金花
                PaiXingTarget.transform.FindChild("JinHua").gameObject.SetActive(true);
                break;
            case Game_Pai_Type.PTYPE_CONTINUE://顺子
                PaiXingTarget.transform.FindChild("ShunZi").gameObject.SetActive(true);
                break;
            case Game_Pai_Type.PTYPE_DOUBLE://对子
                PaiXingTarget.transform.FindChild("DuiZi").gameObject.SetActive(true);
                break;
            case Game_Pai_Type.PTYPE_SPECIAL://特殊牌
                PaiXingTarget.transform.FindChild("TeShu").gameObject.SetActive(true);
                break;
            case Game_Pai_Type.PTYPE_OTHER://散牌
                PaiXingTarget.transform.FindChild("SanPai").gameObject.SetActive(true);
                break;
        }
    }


    /// <summary>
    /// 点击比牌按钮，与该玩家比牌
    /// </summary>
    public void OnQuitBtnBP()
    {
        // Acts only while the button is visible. It sends a BiPaiFail result carrying the local
        // seat and the stake of PlayerGroups[0], then a compare request with the local seat first
        // and this panel's seat second, both cast to byte.
        if (BtnBP && BtnBP.gameObject.activeSelf)
        {
            EZP_Game_ChectResult msg = new EZP_Game_ChectResult(0);
            msg.iFlag = (int)PlayType.BiPaiFail;
            msg.byCurDesktion = GameManager_10306600.Instance.MyUserInfo.iDeskStation;
            msg.iXiaZhuNum = GameUIManager_10306600.Instance.PlayerGroups[0].pCountXiaZhuNum;
            GameManager_10306600.Instance.SendGameData<EZP_Game_ChectResult>(msg, (int)sendAndRecvCard.GAME_CHECKRESULT);
            EZP_Game_BiPai biPaiMsg = new EZP_Game_BiPai(0);
            biPaiMsg.byFirstPlayer = (byte)GameManager_10306600.Instance.MyUserInfo.iDeskStation;
            biPaiMsg.bySencondPlayer = (byte)UserInfo.iDeskStation;
            GameManager_10306600.Instance.SendGameData<EZP_Game_BiPai>(biPaiMsg, (int)sendAndRecvCard.BIPAI);
        }


    }

}
