/*
 * Drives one seat's table UI in a card game: hand cards (CardGroup), played cards (PutCardGroup),
 * name and money labels, status sprites, chat bubble and head icon. For the local seat
 * (IsMyselfGroup), Update raycasts each touch frame to mark a dragged range of hand cards as
 * Hover. On release it toggles each card's selection and notifies GameManager_100003300.
 * UpdateUserCard and UpdateUserPutCard write card values into the fixed slot arrays, centring them
 * where needed, then call SnapGrid so the grids lay them out again. UserInfo is the shared state
 * read by the labels, the sex-based head icons and the voice paths.
 */
using UnityEngine;
using System.Collections.Generic;
using TorriZa;
using _10003300;
using System.Text;
using Object = UnityEngine.Object;
public class UIPlayerGroup_100003300 : MonoBehaviour
{
    /// <summary>
    /// Width budget for SubStringName, where a character for which CommonHelp.IsChineseChat returns
    /// true counts 2 and any other character counts 1.
    /// </summary>
    public const int MaxNameLen = 12;
    /// <summary>
    /// Depth given back to a card's "cover" child sprite when SetCardCoverStatus hides the cover.
    /// </summary>
    public const int DefaultCardCoverDepth = 5;
    /// <summary>
    /// Depth step between neighbouring slots in SetDepthCard, so slot i+1 draws above slot i; a
    /// first depth of 10 gives 12, 14, 16 and so on.
    /// </summary>
    public const int CardDepthDistance = 2;

    /// <summary>
    /// Hand card slots in display order; the drag range in Update is a pair of indexes into this
    /// array. Most methods call GetComponent&lt;UICard_100003300&gt;() on every slot without null
    /// checks, so each slot must be assigned and carry that component.
    /// </summary>
    public GameObject[] CardGroup = new GameObject[0];
    /// <summary>
    /// 牌的高度
    /// </summary>
    public float hight = 0.22f;
    /// <summary>
    /// 出牌组
    /// </summary>
    public GameObject[] PutCardGroup;
    /// <summary>
    /// 玩家名称
    /// </summary>
    public UILabel Label_NickName;
    /// <summary>
    /// 玩家金钱
    /// </summary>
    public UILabel Label_Money;
    /// <summary>
    /// 警报
    /// </summary>
    public GameObject Obj_Alarm;
    /// <summary>
    /// 牌的张数
    /// </summary>
    public GameObject Obj_CardNum;
    /// <summary>
    /// 准备提示
    /// </summary>
    public UISprite Sprite_Ready;
    /// <summary>
    /// 叫地主倍数提示
    /// </summary>
    public UISprite Sprite_JiaoDizhu;
    /// <summary>
    /// 不叫提示
    /// </summary>
    public UISprite Sprite_BuJiao;
    /// <summary>
    /// 加分提示
    /// </summary>
    public UISprite Sprite_Double;
    /// <summary>
    /// 托管标识
    /// </summary>
    public UISprite Sprite_Tuoguang;

    /// <summary>
    /// 玩家基本信息
    /// </summary>
    public SUserBaseInfo UserInfo = new SUserBaseInfo();

    /// <summary>
    /// 头像
    /// </summary>
    public UISprite IconHead;

    /// <summary>
    /// 聊天模块
    /// </summary>
    public UIChatBox_10003300 ChatBox;
    private GameManager_100003300 m_GameManager;


    /// <summary>
    /// 聊天声音
    /// </summary>
    public AudioSource Audio_HumamSound;

    public UICamera Camera;
    [SerializeField]
    private bool IsMyselfGroup = false;

    /// <summary>
    /// Drag range for the local seat: index 0 is the slot where the press started and the last
    /// entry is the slot under the finger now. Update never grows it past two entries.
    /// </summary>
    public List<int> ClickCardIndex = new List<int>();


    /// <summary>
    /// 出牌起点位置
    /// </summary>
    public Vector3 CardCenterPos;

    public UIGrid GridPutCard;
    public UIGrid GirdMyCard;

    public UISprite CoverIcon;

    [HideInInspector]
	public bool isAlarmed = false;

    /// <summary>
    /// 缓存数据，已播放过的音效
    /// </summary>
    private Dictionary<string, AudioClip> audioClip_dic = new Dictionary<string, AudioClip>();

    public Animation AnimationCardPut;

    /// <summary>
    /// Enabling each grid and setting repositionNow makes it arrange its active children again on
    /// its next update, so hidden slots leave no gaps.
    /// </summary>
    public void SnapGrid()
    {
        if (GridPutCard != null)
        {
            GridPutCard.enabled = true;
            GridPutCard.repositionNow = true;
        }
        if (GirdMyCard != null)
        {
            GirdMyCard.enabled = true;
            GirdMyCard.repositionNow = true;
        }
    }

    /// <summary>
    /// Hides every status element and card at startup. Only the local seat's cards are made
    /// hittable; the other seats get their depth chain so overlapping cards draw in slot order.
    /// </summary>
    void Start()
    {
        m_GameManager = GameManager_100003300.Instance;
        HideAllUI();
        ShowOrHideAllCards(false);
        if (IsMyselfGroup)
        {
            SetIsCanHit(true);
        }
        else
        {
            UpdateCardDepth();
        }
    }

    void Update()
    {
        // Card picking runs only for the local seat and only when a UICamera is assigned.
        if (IsMyselfGroup == false || null == Camera)
            return;

        // With no touch present, every card returns to Normal and the drag range is cleared, so a
        // drag ends as soon as the finger lifts without a release frame.
        if (Input.touchCount <= 0)
        {
            UpdateSelectCard(UICard_100003300.State.Normal);
            ClickCardIndex.Clear();
            return;
        }

        //射线通过相机前面的两个物体
        Ray ray = Camera.camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit[] hits = Physics.RaycastAll(ray, 6f);
        if (hits.Length <= 0)
        {
            UpdateSelectCard(UICard_100003300.State.Normal);
            ClickCardIndex.Clear();
            return;
        }
        int nextIndex = 0;
        // A ray can hit several overlapping cards. This keeps the MyCard hit with the highest
        // sprite depth, which is the card drawn on top. Non-card hits are skipped, and a starting
        // candidate that is not a card is replaced by the first card hit.
        for (int i = 0; i < hits.Length; ++i)
        {
            if (hits[i].collider.gameObject.tag.Equals("MyCard") == false)
                continue;
            UISprite frontSprite = hits[nextIndex].collider.gameObject.GetComponent<UISprite>();
            UISprite backSprite = hits[i].collider.gameObject.GetComponent<UISprite>();
            if (backSprite != null && (frontSprite == null
                || hits[nextIndex].collider.gameObject.tag.Equals("MyCard") == false
                || frontSprite.depth < backSprite.depth))
            {
                nextIndex = i;
            }
        }

        // If no hit was tagged MyCard, nextIndex still points at a non-card, so the selection is
        // reset instead.
        if (hits[nextIndex].collider.gameObject.tag.Equals("MyCard") == false
            || null == hits[nextIndex].collider.gameObject.GetComponent<UISprite>())
        {
            UpdateSelectCard(UICard_100003300.State.Normal);
            ClickCardIndex.Clear();
            return;
        }
        UICard_100003300 card = hits[nextIndex].collider.gameObject.GetComponent<UICard_100003300>();
        // A card whose IsCanHit is false cancels the whole drag, not just that card.
        if (null == card || !card.IsCanHit)
        {
            UpdateSelectCard(UICard_100003300.State.Normal);
            ClickCardIndex.Clear();
            return;
        }
        // While pressed, the hit card's slot is found by matching CardData. The first frames add
        // entries until there are two, then the last entry is overwritten. Pressing slot 3 gives
        // [3], staying there gives [3,3], and dragging to 5 then 7 gives [3,5] then [3,7].
        if (Input.GetMouseButton(0) || Input.GetMouseButtonDown(0) ||
            Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Moved ||
            Input.GetTouch(0).phase == TouchPhase.Stationary)
        {
            for (int i = 0; i < CardGroup.Length; i++)
            {
                if (CardGroup[i].GetComponent<UICard_100003300>().CardData == card.CardData)
                {
                    if (ClickCardIndex.Count <= 1)
                    {
                        ClickCardIndex.Add(i);
                    }
                    else
                    {
                        ClickCardIndex[ClickCardIndex.Count - 1] = i;
                    }
                }
            }
            UpdateSelectCard(UICard_100003300.State.Hover, true);
        }

        // On release the range is put in ascending order, and OnSelectCard toggles each card in it
        // before the card goes back to Normal. GetTouch(0) is reachable here only because the
        // early return above guarantees at least one touch.
        if (Input.GetMouseButtonUp(0) || Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            if (ClickCardIndex.Count <= 0)
            {
                return;
            }
            int start = ClickCardIndex[0];
            int end = ClickCardIndex[ClickCardIndex.Count - 1];
            if (start > end)
            {
                int temp = end;
                end = start;
                start = temp;
            }
            bool isAllCardOpen = true;
            for (int i = start; i <= end; ++i)
            {
                bool isOpen = CardGroup[i].GetComponent<UICard_100003300>().OnSelectCard();
                if (false == isOpen)
                {
                    isAllCardOpen = false;
                }
                CardGroup[i].GetComponent<UICard_100003300>().SetState(UICard_100003300.State.Normal);
            }

            // The hint call runs only when every card in the range reported true from
            // OnSelectCard, and it passes true when the range is a single slot. OnUILClkMyCard is
            // called after every release that had a range.
            if (isAllCardOpen)
            {
                bool isLongClick = start == end ? true : false;
                GameManager_100003300.Instance.ArtificialIntelligenceTipCards_(isLongClick);
            }
            GameManager_100003300.Instance.OnUILClkMyCard();
            ClickCardIndex.Clear();
        }
    }

    /// <summary>
    /// 更新卡牌的选择状态
    /// </summary>
    /// <param name="State"></param>
    public void UpdateSelectCard(UICard_100003300.State State, bool isPlaySound = false)
    {
        // With an empty range every slot goes back to Normal, with null checks. Otherwise the
        // given state, and the sound flag, are applied to every slot between the first and last
        // indexes, whichever way the drag went.
        if (ClickCardIndex.Count <= 0)
        {
            if (CardGroup != null && CardGroup.Length > 0)
            {
                for (int i = 0; i < CardGroup.Length; ++i)
                {
                    GameObject cardObj = CardGroup[i];
                    if (cardObj != null)
                    {
                        UICard_100003300 cardScript = cardObj.GetComponent<UICard_100003300>();
                        if (cardScript != null)
                        {
                            cardScript.SetState(UICard_100003300.State.Normal);
                        }
                    }
                }
            }
            return;
        }
        int start = ClickCardIndex[0];
        int end = ClickCardIndex[ClickCardIndex.Count - 1];
        if (start > end)
        {
            int temp = end;
            end = start;
            start = temp;
        }
        for (int i = start; i <= end; ++i)
        {
            CardGroup[i].GetComponent<UICard_100003300>().SetState(State, isPlaySound);
        }
    }

    /// <summary>
    /// 隐藏所有UI界面
    /// </summary>
    void HideAllUI()
    {
        // Used by Start and ResetPlayerGroup. It hides the call, pass, ready, double and trustee
        // sprites, the chat box, the played cards and the alarm, but not the hand cards.
        Sprite_JiaoDizhu.gameObject.SetActive(false);
        Sprite_BuJiao.gameObject.SetActive(false);
        Sprite_Ready.gameObject.SetActive(false);
        ChatBox.gameObject.SetActive(false);
        Sprite_Double.gameObject.SetActive(false);
        UpdateTuoguanFlag(false);
        ShowOrHideAllPutCards(false);
        ShowOrHideDoubleSign(false);
        UpdateAlarm(false);
    }

    public bool UserSex
    {
        get
        {
            // Falls back to true when no UserInfo is set.
            if (UserInfo != null)
                return UserInfo.bBoy;
            return true;
        }
    }

    /// <summary>
    /// 显示或隐藏所有卡片
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowOrHideAllCards(bool isShow)
    {
        // No null checks here, so an unassigned slot would throw.
        for (int i = 0; i < CardGroup.Length; ++i)
        {
            CardGroup[i].SetActive(isShow);
        }
    }

    public void ShowOrHideAllPutCards(bool isShow)
    {
        for (int i = 0; i < PutCardGroup.Length; ++i)
        {
            if (PutCardGroup[i] != null)
            {
                PutCardGroup[i].SetActive(isShow);
            }
        }
    }

    /// <summary>
    /// 显示或隐藏加倍标识
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowOrHideDoubleSign(bool isShow)
    {
        Sprite_Double.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 显示或隐藏叫地主或不叫标识
    /// </summary>
    /// <param name="isShow"></param>
    /// <param name="strName"></param>
    public void ShowOrHideActiveSign(bool isShow, string strName, float timeOut = 0f)
    {
        // The helper sets the sprite's active state first. When showing, the sprite name is
        // swapped and the sprite resized to its new image. A positive timeOut schedules
        // HideActiveSign by its method name, so that method must keep this exact name.
        UICommonHelp.SetIconActiveStatus(isShow, Sprite_JiaoDizhu);

        if (isShow)
        {
            if (Sprite_JiaoDizhu != null)
            {
                Sprite_JiaoDizhu.spriteName = strName;
                Sprite_JiaoDizhu.MakePixelPerfect();
            }
            if (timeOut > 0f)
            {
                Invoke("HideActiveSign", timeOut);
            }
        }
    }

    public void HideActiveSign()
    {
        Sprite_JiaoDizhu.gameObject.SetActive(false);
    }

    /// <summary>
    /// 恢复用户信息(新局时)
    /// </summary>
    /// <param name="userInfo"></param>
    public void ResetPlayerGroup(SUserBaseInfo userInfo)
    {
        // For the local seat, an incoming user id that differs from the id already held is
        // replaced with CommonBase._MyUserInfo and logged, so this seat never shows another
        // player. The head icon then starts as the non-landlord variant.
        if (IsMyselfGroup && UserInfo.uiUserID > 0 && UserInfo.uiUserID != userInfo.uiUserID)
        {
            userInfo = CommonBase._MyUserInfo;
            Debuger.LogError("用户信息有问题！");
        }
        UserInfo = userInfo;
        HideAllUI();
        ShowNickNameOrMoney();
        SetDiZhuHeadTag(false);
    }

    /// <summary>
    /// 更新用户信息
    /// </summary>
    /// <param name="userInfo"></param>
    public void ReflashUserInfo(Define_100003300.MSG_GP_USER_REFLASH userInfo)
    {
        // Updates are ignored unless the id is positive and matches the seat's current user. Only
        // balances and levels are copied; the nickname is kept.
        if (userInfo.dwUserID <= 0 || userInfo.dwUserID != UserInfo.uiUserID)
            return;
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
    /// 设置准备界面状态
    /// </summary>
    public void ResetReadyPlayerGroup()
    {
        // Clears both card groups, resets the count label to 0 and hides the head cover so the
        // seat shows only its ready state.
        ShowOrHideAllCards(false);
        ShowOrHideAllPutCards(false);
        UpdateUserCardNum(0);
        HideHeadCover();
    }

    /// <summary>
    /// 显示昵称或者金钱
    /// </summary>
    public void ShowNickNameOrMoney()
    {
        // The local seat always displays CommonBase._MyUserInfo, replacing UserInfo when the ids
        // differ. Names are shortened by SubStringName, and money is formatted by FormatNumToWan,
        // with the local seat showing 'w' in place of '万'.
        if (IsMyselfGroup && CommonBase._MyUserInfo.uiUserID != UserInfo.uiUserID)
        {
            UserInfo = CommonBase._MyUserInfo;
        }
        Label_NickName.text = SubStringName(GlobleConst.GetUserNickNameUnique(UserInfo.szNickName));
        string strMoney = CommonHelp.FormatNumToWan(UserInfo.iMoney);
        if (IsMyselfGroup)
        {
            strMoney = strMoney.Replace('万', 'w');
        }
        Label_Money.text = strMoney;
    }

    /// <summary>
    /// 改变账户余额
    /// </summary>
    /// <param name="money"></param>
    public void ChangeMoney(long money)
    {
        if (UserInfo != null)
        {
            // Adds a signed delta to the stored balance; 1000 with a delta of -200 is stored and
            // shown as 800 through ShowMoney.
            ShowMoney(UserInfo.iMoney + money);
        }
    }

    /// <summary>
    /// 显示资金
    /// </summary>
    /// <param name="money"></param>
    public void ShowMoney(long money)
    {
        if (UserInfo == null)
            return;

        // Overwrites the stored balance, not just the label, so later ChangeMoney calls add to
        // this value.
        UserInfo.iMoney = money;
        string strMoney = CommonHelp.FormatNumToWan(UserInfo.iMoney);
        if (IsMyselfGroup)
        {
            strMoney = strMoney.Replace('万', 'w');
        }
        Label_Money.text = strMoney;

        Debuger.Log("##@@##reShowNickOrMoney   " + UserInfo.szNickName + ":Id " + UserInfo.uiUserID + "  UserInfo.iMoney:" + UserInfo.iMoney);
    }

    /// <summary>
    /// 显示或隐藏准备提示
    /// </summary>
    /// <param name="isVisible"></param>
    public void ShowOrHideReadyTishi(bool isVisible)
    {
        Debuger.Log("准备");
        Sprite_Ready.gameObject.SetActive(isVisible);
    }

    /// <summary>
    /// 设置是否可以点击
    /// </summary>
    /// <param name="isCanHit"></param>
    public void SetIsCanHit(bool isCanHit)
    {
        for (int i = 0; i < CardGroup.Length; i++)
        {
            CardGroup[i].GetComponent<UICard_100003300>().IsCanHit = isCanHit;
        }

    }

    /// <summary>
    /// 显示聊天
    /// </summary>
    /// <param name="msg">不为空</param>
    public void ShowChat(string msg)
    {
        // msg must not be null. Any pending HideChat is cancelled first, so each new message stays
        // visible for a full 3 seconds.
        ChatBox.gameObject.SetActive(true);

        if (IsInvoking("HideChat"))
        {
            CancelInvoke("HideChat");
        }
        // A five-character message starting with "#:" goes to the expression label and clears the
        // text label.
        if ((msg.Length == 5) && (msg.IndexOf("#:") == 0))
        {
            ChatBox.UILbl_BiaoQing.text = msg;
            ChatBox.UILbl_Chat.text = string.Empty;
        }
        else
        {
            ChatBox.UILbl_BiaoQing.text = string.Empty;
            // A two-character message is treated as a quick-chat key. If a voice path exists, it
            // is prefixed with the man or wom folder by UserInfo.bBoy and played, then the key is
            // replaced by its text.
            if (msg.Length == 2)
            {
                string audioPath = ChatDataManager_10003300.Instance.GetChatYuyinPathByKey(msg);
                if (!string.IsNullOrEmpty(audioPath))
                {
                    if (UserInfo.bBoy)
                    {
                        audioPath = "Audio/Game/man/" + audioPath;
                    }
                    else
                    {
                        audioPath = "Audio/Game/wom/" + audioPath;
                    }

                    PlayHumanSound(audioPath);
                }
                msg = ChatDataManager_10003300.Instance.GetChatMessageByKey(msg, UserInfo.bBoy);
            }

            // Text longer than 16 characters is cut to 16 and followed by "...".
            if (msg.Length > 16)
            {
                msg = msg.Substring(0, 16)+"...";
            }
            ChatBox.UILbl_Chat.text = msg;
        }
        // Scheduled by method name, so HideChat must keep this exact name.
        Invoke("HideChat", 3.0f);
    }

    private void HideChat()
    {
        ChatBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新牌
    /// </summary>
    /// <param name="cardData"></param>
    /// <param name="nCardNum"></param>
    public void UpdateUserCard(byte[] cardData, int nCardNum, bool bShow)
    {
        // Null data or a count of 0 or less hides every slot. Data shorter than the count only
        // toggles visibility and leaves the stored card values as they were. More cards than slots
        // hides everything and logs an error.
        if (cardData == null || nCardNum <= 0)
        {
            // 显示或隐藏牌
            ShowOrHideAllCards(false);
            return;
        }
        else if (cardData.Length < nCardNum)
        {
            ShowOrHideAllCards(bShow);
            return;
        }
        int rest = CardGroup.Length - nCardNum;
        if (rest < 0)
        {
            ShowOrHideAllCards(false);
            Debuger.LogError("牌的数据越界！");
            return;
        }

        // The local hand is centred: rest / 2 empty slots come first. With 20 slots and 17 cards,
        // rest is 3 and count is 1, so slots 1 to 17 get cardData[0..16] while slots 0, 18 and 19
        // are cleared and hidden.
        if (IsMyselfGroup)
        {
            int count = rest / 2;
            for (int i = 0; i < CardGroup.Length; i++)
            {
                if (i < count || i >= count + nCardNum)
                {
                    UICard_100003300 cardRotate = CardGroup[i].GetComponent<UICard_100003300>();
                    cardRotate.CardData = 0;
                    cardRotate.SetCardSprite();
                    CardGroup[i].SetActive(false);
                }
                else
                {
                    UICard_100003300 cardRotate = CardGroup[i].GetComponent<UICard_100003300>();
                    cardRotate.CardData = cardData[i - count];
                    // A card value of 0 inside the range is logged and its slot hidden instead of
                    // drawn.
                    if (cardRotate.CardData == 0)
                    {
                        Debuger.LogError("user card error!");
                        CardGroup[i].SetActive(false);
                    }
                    else
                    {
                        cardRotate.SetCardSprite();
                        CardGroup[i].SetActive(bShow);
                    }
                }
            }
        }
        else
        {
            // Other seats show the count object only while their cards are hidden. Their cards
            // fill from slot 0 with no centring.
            UICommonHelp.SetActiveStatus(!bShow, Obj_CardNum);
            for (int i = 0; i < CardGroup.Length; i++)
            {
                if (i < nCardNum)
                {
                    UICard_100003300 cardRotate = CardGroup[i].GetComponent<UICard_100003300>();
                    cardRotate.CardData = cardData[i];
                    cardRotate.SetCardSprite();
                    CardGroup[i].SetActive(bShow);
                }
                else
                {
                    UICard_100003300 cardRotate = CardGroup[i].GetComponent<UICard_100003300>();
                    cardRotate.CardData = 0;
                    cardRotate.SetCardSprite();
                    CardGroup[i].SetActive(false);
                }

            }
        }
        // Relayout runs after every successful fill so the active slots close up.
        SnapGrid();

    }

    /// <summary>
    /// 更新出牌
    /// </summary>
    /// <param name="cardData"></param>
    /// <param name="bShow"></param>
    public void UpdateUserPutCard(byte[] cardData, bool bShow)
    {
        // Uses the whole array as the card count; a null array counts as 0 and hides the played
        // cards.
        UpdateUserPutCard(cardData, cardData == null ? 0 : cardData.Length, bShow);
    }

    public void UpdateUserPutCard(byte[] cardData, int nCardNum, bool bShow)
    {
        if (cardData == null || nCardNum <= 0)
        {
            // 显示或隐藏牌
            ShowOrHideAllPutCards(false);
            return;
        }
        else if (cardData.Length < nCardNum)
        {
            ShowOrHideAllPutCards(bShow);
            return;
        }
        // Played cards use the same centring as the local hand: with 20 slots and 3 cards, rest is
        // 17 and count is 8, so slots 8 to 10 are filled.
        int rest = PutCardGroup.Length - nCardNum;
        if (rest < 0)
        {
            ShowOrHideAllPutCards(false);
            Debuger.LogError("牌的数据越界！");
            return;
        }
        int count = rest / 2;
        for (int i = 0; i < PutCardGroup.Length; i++)
        {
            if (i < count || i >= count + nCardNum)
            {
                UICard_100003300 cardRotate = PutCardGroup[i].GetComponent<UICard_100003300>();
                cardRotate.CardData = 0;
                cardRotate.SetCardSprite();
                PutCardGroup[i].SetActive(false);
            }
            else
            {
                UICard_100003300 cardRotate = PutCardGroup[i].GetComponent<UICard_100003300>();
                cardRotate.CardData = cardData[i - count];
                if (cardRotate.CardData == 0)
                {
                    Debuger.LogError("user card error!");
                    PutCardGroup[i].SetActive(false);
                }
                else
                {
                    cardRotate.SetCardSprite();
                    PutCardGroup[i].SetActive(bShow);
                }
            }
        }
        SnapGrid();

        // The put animation plays only after a successful fill, not on the early returns above.
        PlayAnimationCardPut();
    }


    public void PlayAnimationCardPut()
    {
        if (AnimationCardPut == null)
        {
            Debuger.Log("PlayAnimationCardPut is null!");
            return;
        }
        AnimationCardPut.enabled = true;
        AnimationCardPut.Play();
    }

    /// <summary>
    /// 要求出牌
    /// </summary>
    /// <param name="Pos"></param>
    /// <param name="bUp"></param>
    public void GetCenterCardPosition(ref Vector3 Pos, bool bUp = true)
    {
        // Copies CardCenterPos into the caller's vector component by component.
        Pos.x = CardCenterPos.x;
        Pos.y = CardCenterPos.y;
        Pos.z = CardCenterPos.z;
    }
    /// <summary>
    /// 设置地主头像标志
    /// </summary>
    /// <param name="isDiZhu"></param>
    public void SetDiZhuHeadTag(bool isDiZhu)
    {
        // isDiZhu picks the DiZhu sprite and otherwise the NongMing one, each in a Nan or Nv form
        // chosen by UserInfo.bBoy. The sprite name is the enum's description, and the icon is
        // moved to (0, -7, 0).
        string sprite = string.Empty;
        if (isDiZhu)
        {
            if (UserInfo.bBoy)
            {
                sprite = GameUIManager.IdentityType.DiZhuNan.GetEnumDescription();
            }
            else
            {
                sprite = GameUIManager.IdentityType.DiZhuNv.GetEnumDescription();
            }
        }
        else
        {
			if (UserInfo.bBoy)
			{
				sprite = GameUIManager.IdentityType.NongMingNan.GetEnumDescription();
			}
			else
			{
				sprite = GameUIManager.IdentityType.NongMingNv.GetEnumDescription();
			}
        }
        IconHead.transform.localPosition = new Vector3(0f, -7f, 0f);
        IconHead.spriteName = sprite;
        IconHead.MakePixelPerfect();

    }

    /// <summary>
    /// 设置默认头像
    /// </summary>
    public void SetNormalHeadIcon()
    {
        // Moves the icon back to the origin that SetDiZhuHeadTag shifted; the overload taking
        // isBoy below changes only the sprite, not the position.
        string sprite = string.Empty;
        if (UserInfo.bBoy)
        {
            sprite = GameUIManager.IdentityType.NormalNan.GetEnumDescription();
        }
        else
        {
            sprite = GameUIManager.IdentityType.NormalNv.GetEnumDescription();
        }
        IconHead.transform.localPosition = Vector3.zero;
        IconHead.spriteName = sprite;
        IconHead.MakePixelPerfect();
    }

    public void SetNormalHeadIcon(bool isBoy)
    {
        string sprite = string.Empty;
        if (isBoy)
        {
            sprite = GameUIManager.IdentityType.NormalNan.GetEnumDescription();
        }
        else
        {
            sprite = GameUIManager.IdentityType.NormalNv.GetEnumDescription();
        }
        IconHead.spriteName = sprite;
        IconHead.MakePixelPerfect();
    }
    /// <summary>
    /// 更新牌的张数显示图
    /// </summary>
    /// <param name="nNum"></param>
    public void UpdateUserCardNum(int nNum)
    {
        // Writes the count to the first UILabel under Obj_CardNum, and does nothing when
        // Obj_CardNum is unset.
        if (null == Obj_CardNum)
            return;
        UILabel label = Obj_CardNum.GetComponentInChildren<UILabel>();
        if (null != label)
        {
            label.text = nNum.ToString();
        }
    }

    /// <summary>
    /// 更新托管状态
    /// </summary>
    /// <param name="bShow"></param>
    public void UpdateTuoguanFlag(bool bShow)
    {
        UICommonHelp.SetIconActiveStatus(bShow, Sprite_Tuoguang);
    }

    /// <summary>
    /// 更新警报状态
    /// </summary>
    /// <param name="bShow"></param>
    /// <param name="iCardNum"></param>
    public void UpdateAlarm(bool bShow, int iCardNum = 0)
    {
        // The alarm shows only when requested and the count is 1 to 3; a request with 4 cards, or
        // with the default 0, hides it. Showing it also updates the count label and restarts the
        // sprite animation.
        bShow = bShow && (iCardNum > 0) && (iCardNum <= 3);
        Obj_Alarm.SetActive(bShow);
        if (bShow)
        {
            UpdateUserCardNum(iCardNum);
            Obj_Alarm.GetComponent<UISpriteAnimation>().ResetToBeginning();
        }
    }


    /// <summary>
    /// 得到对应牌的位置的牌的值
    /// </summary>
    /// <param name="cardIndex">牌的位置</param>
    /// <returns></returns>
    public byte GetCardData(int cardIndex)
    {
        // No bounds check; cardIndex must be a valid slot index.
        return CardGroup[cardIndex].GetComponent<UICard_100003300>().CardData;
    }

    public void HideCards(int cardIndex)
    {
        CardGroup[cardIndex].SetActive(false);
    }

    public void ShowCards(int cardIndex, bool isBackCard)
    {
        // Activates the slot, then draws either the card back or the face for its stored CardData.
        CardGroup[cardIndex].SetActive(true);
        if (isBackCard)
        {
            CardGroup[cardIndex].GetComponent<UICard_100003300>().SetBackCardSprite();
        }
        else
        {
            CardGroup[cardIndex].GetComponent<UICard_100003300>().SetCardSprite();
        }
    }

    public void SetCardUp(byte[] cardData)
    {
        // Lowers every card first. Then, for each value, it raises the first slot holding that
        // nonzero value, so a value listed twice raises the same slot twice rather than two slots.
        for (int i = 0; i < CardGroup.Length; ++i)
        {
            if (CardGroup[i] != null)
            {
                CardGroup[i].GetComponent<UICard_100003300>().ResetCardYPosition();
            }
        }

        for (int i = 0; i < cardData.Length; ++i)
        {
            for (int j = 0; j < CardGroup.Length; ++j)
            {
                if (CardGroup[j] != null)
                {
                    UICard_100003300 card = CardGroup[j].GetComponent<UICard_100003300>();
                    if (card.CardData != 0 && card.CardData == cardData[i])
                    {
                        card.SetCardUp();
                        break;
                    }
                }
            }
        }
    }

    public void SetCardNtUp(byte[] bCardUps)
    {
        // Null or empty input returns before anything is lowered, so the current raised cards stay
        // up.
        if (bCardUps == null || bCardUps.Length <= 0)
            return;
        // Each raised card is removed from the working list, so a repeated value raises the next
        // matching slot: [5, 5] with two slots holding 5 raises both.
        List<GameObject> tempCardList = new List<GameObject>(CardGroup);
        for (int i = 0; i < tempCardList.Count; i++)
        {
            UICard_100003300 card = tempCardList[i].GetComponent<UICard_100003300>();
            card.ResetCardYPosition();
        }

        for (int i = 0; i < bCardUps.Length; i++)
        {
            byte temp = bCardUps[i];
            GameObject finder = null;
            for (int j = 0; j < tempCardList.Count; j++)
            {
                UICard_100003300 card = tempCardList[j].GetComponent<UICard_100003300>();
                if (card.CardData == temp)
                {
                    finder = tempCardList[j];
                    card.SetCardUp();
                    break;
                }
            }
            if (finder != null)
                tempCardList.Remove(finder);
        }
    }

    public void ResetAllCardYPosition()
    {
        for (int i = 0; i < CardGroup.Length; ++i)
        {
            if (CardGroup[i] != null)
            {
                CardGroup[i].GetComponent<UICard_100003300>().ResetCardYPosition();
            }
        }
    }
    public int GetUpCardList(byte[] cardData)
    {
        // Writes the values of raised, nonzero cards in slot order into the caller's array, which
        // must be large enough, and returns how many were written. With slots 2 and 6 raised,
        // their two values fill cardData[0] and cardData[1] and the method returns 2.
        int cardNum = 0;
        if (CardGroup.Length <= 0)
            return 0;
        for (int i = 0; i < CardGroup.Length; i++)
        {
            if (CardGroup[i] != null)
            {
                UICard_100003300 card = CardGroup[i].GetComponent<UICard_100003300>();
                if (card.CardIsUp && card.CardData != 0)
                {
                    cardData[cardNum++] = card.CardData;
                }
            }
        }
        return cardNum;
    }

    /// <summary>
    /// 中奖提示
    /// </summary>
    /// <param name="walletMoney"></param>
    public void ShowWinLost(int walletMoney)
    {
    }

    /// <summary>
    /// 更新欢乐时光奖励
    /// </summary>
    /// <param name="msg"></param>
    public void UpdateHappyReward(GameDefine_100003300.MSG_HARRP_REWARD msg)
    {
        // Reward type 1 shows a money note and type 2 adds the amount to both this seat's and
        // GameManager's exchange bill. Type 3 only shows a note, and any other type does nothing.
        if (msg.iRewardType == 1)
        {
            ShowWinLost(msg.iRewardAmount);
            Loading_100003300.Instance.ShowNoteMsg("打开活力宝箱，获得" + msg.iRewardAmount + CommonManager.GetMoneyName());
        }
        else if (msg.iRewardType == 2)
        {
            UserInfo.iExchangeBill += msg.iRewardAmount;
            m_GameManager.MyUserInfo.iExchangeBill += msg.iRewardAmount;
            Loading_100003300.Instance.ShowNoteMsg("打开活力宝箱，获得" + msg.iRewardAmount + "礼券");
        }
        else if (msg.iRewardType == 3)
        {
            Loading_100003300.Instance.ShowNoteMsg("打开活力宝箱，获得" + msg.iRewardAmount + "个道具");
        }
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="audioPath"></param>
    public void PlayHumanSound(string audioPath)
    {
        // The path is wrapped as "/" + path + ".u3d". The loop body runs at most once because of
        // the break, so it acts as a check that nothing is playing; a line arriving while another
        // plays is dropped.
        audioPath = "/" + audioPath + ".u3d";
        while (!Audio_HumamSound.isPlaying)
        {
            if (audioClip_dic.ContainsKey(audioPath))
            {
                AudioClip audioClip = audioClip_dic[audioPath];
                if (null != audioClip)
                {
                    Audio_HumamSound.volume = GameSet.GameMusicVolume;
                    Audio_HumamSound.PlayOneShot(audioClip);
                    Debuger.Log("10003300audioClip444===" + audioClip + " ///GameSet.GameMusicVolume===" + GameSet.GameMusicVolume);
                }
            }
            else
            {
                // On a cache miss, the clip is loaded from the asset bundle. The callback plays it
                // at GameMusicVolume and stores it under the same key.
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, (AudioClip audioClip_) =>
                {
                    Audio_HumamSound.volume = GameSet.GameMusicVolume;
                    Audio_HumamSound.PlayOneShot(audioClip_);
                    audioClip_dic.Add(audioPath, audioClip_);
                    Debuger.Log("10003300audioClip444===" + audioClip_ + " ///GameSet.GameMusicVolume===" + GameSet.GameMusicVolume);
                }, 255u);
            }
            break;
        }
    }

    public string SubStringName(string nickName)
    {
        string result = string.Empty;
        if (string.IsNullOrEmpty(nickName))
            return result;
        char[] nameArray = nickName.ToCharArray(0, nickName.Length);
        int counter = 0;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < nameArray.Length; ++i)
        {
            char c = nameArray[i];
            // The width is checked before a character is added, so the last character kept can
            // push counter past MaxNameLen; the loop stops on the next character.
            if (counter <= MaxNameLen)
            {
                if (CommonHelp.IsChineseChat(c + string.Empty))
                {
                    counter += 2;
                }
                else
                {
                    counter += 1;
                }
                sb.Append(c);
            }
            else
            {
                break;
            }
        }
        // When the width ran over, the last kept character is dropped and "..." appended. Fourteen
        // one-width characters give 13 kept, counter 13, so 12 plus "..." result. Seven width-2
        // characters give 7 kept, counter 14, so 6 plus "..." result. Six width-2 characters reach
        // exactly 12 and are kept whole.
        if (counter > MaxNameLen)
        {
            result = string.Format("{0}...", sb.ToString().Substring(0, sb.Length - 1));
        }
        else
        {
            result = sb.ToString();
        }
        return result;
    }
    #region Head
    public void HideHeadCover()
    {
        UICommonHelp.SetIconActiveStatus(false, CoverIcon);
    }

    public void ShowHeadCover()
    {
        UICommonHelp.SetIconActiveStatus(true, CoverIcon);
    }

    public void SetUserHandCardCoverStatus(bool isCoverCard)
    {
        // Hand covers are shown only when isCoverCard is true and at least one played card is
        // active in the hierarchy.
        bool isShow = false;
        for (int i = 0; i < PutCardGroup.Length; i++)
        {
            GameObject tempCard = PutCardGroup[i];
            if (tempCard != null && tempCard.activeInHierarchy)
            {
                isShow = true;
                break;
            }
        }
        SetPlayerHandCardCoverStatus(isShow && isCoverCard);
    }

    public void SetPlayerHandCardCoverStatus(bool isShow)
    {
        // Only active hand slots are changed; inactive slots keep their current cover depth.
        for (int i = 0; i < CardGroup.Length; i++)
        {
            GameObject tempCard = CardGroup[i];
            if (tempCard != null && tempCard.activeInHierarchy)
            {
                SetCardCoverStatus(i, isShow);
            }
        }
    }

    private void SetCardCoverStatus(int index, bool isShow)
    {
        // Returns without change for an out-of-range index, a null slot, or a slot lacking a
        // "cover" child with a UISprite.
        if (index >= CardGroup.Length || index < 0)
            return;
        GameObject tempCard = CardGroup[index];
        if (tempCard == null)
            return;
        UISprite cardSprite = tempCard.GetComponent<UISprite>();
        Transform coverTf = tempCard.transform.GetChildByName("cover");
        if (coverTf == null || cardSprite == null)
            return;
        UISprite coverSprite = coverTf.GetComponent<UISprite>();
        if (coverSprite == null)
            return;
        if (isShow)
        {
            // One above the card's own depth draws the cover over it. Because SetDepthCard spaces
            // slots 2 apart, the cover still stays under the next card.
            coverSprite.depth = cardSprite.depth + 1;
        }
        else
        {
            coverSprite.depth = DefaultCardCoverDepth;
        }
    }

    public void UpdateCardDepth()
    {
        SetDepthCard(CardGroup);
        SetDepthCard(PutCardGroup);
    }

    private void SetDepthCard(GameObject[] cardGroup)
    {
        // Chains depths from the first slot: each slot gets its predecessor's depth plus
        // CardDepthDistance. A null slot skips that pair, so the chain restarts from whatever
        // depth the following slot already has. Every assigned slot needs a UISprite.
        for (int i = 0; i < cardGroup.Length; i++)
        {
            GameObject headCard = cardGroup[i];
            if (headCard)
            {
                int tempIndex = i + 1;
                if (tempIndex >= cardGroup.Length)
                    break;
                GameObject tailCard = cardGroup[i + 1];
                if (tailCard)
                {
                    UISprite headSprite = headCard.GetComponent<UISprite>();
                    UISprite tailSprite = tailCard.GetComponent<UISprite>();
                    tailSprite.depth = headSprite.depth + CardDepthDistance;
                }
            }
        }
    }

    public bool IsShowPutCard()
    {
        // True when any played card slot is active in the hierarchy.
        bool isShow = false;
        for (int i = 0; i < PutCardGroup.Length; i++)
        {
            GameObject tempCard = PutCardGroup[i];
            if (tempCard != null && tempCard.activeInHierarchy)
            {
                isShow = true;
                break;
            }
        }
        return isShow;
    }
    #endregion
}
