/*
 * Drives one player's seat on the table: hand cards, played cards, the shared status tag, the
 * alarm and the head icon. Hand and played cards are fixed pools of GameObjects that are filled
 * from byte card data, shown or hidden, and then relaid out through their NGUI grids. For the
 * local player, Update raycasts under the pointer each frame, records the first and latest touched
 * hand slots in ClickCardIndex, and highlights that range Yellow while pressed. On release each
 * card in the range toggles itself through OnSelectCard, then an event is raised and
 * GameManager_10003100 is notified. Head status sprites are derived by string replacement on the
 * current sprite name, and timed resets go through Invoke by method name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;
using TorriZa_10003100;

namespace _10003100
{
    public class UIPlayerGroup_10003100 : MonoBehaviour
    {
        /// <summary>
        /// The Description of each member is the sprite name SetTagStatus and SetTagPass assign to
        /// TagStatus; Rate0 and Pass carry the same sprite name.
        /// </summary>
        public enum ETagStatus : byte
        {
            [Description("promptbox_pass_00")]
            Rate0 = 0,
            [Description("promptbox_pass_01")]
            Rate1,
            [Description("promptbox_pass_02")]
            Rate2,
            [Description("promptbox_pass_00")]
            Pass,
        }

        /// <summary>
        /// Description holds the head sprite name SetIconHead assigns; Max is treated by
        /// SetIconHead as "no icon" and hides the head instead of setting a sprite.
        /// </summary>
        public enum HeadIconName : byte
        {
            [Description("pic_boy3_00")]
            Role00 = 0,
            [Description("pic_boy4_00")]
            Role01,
            [Description("pic_girl1_00")]
            Role02,
            [Description("pic_girl2_00")]
            Role03,
            Role04,//自己
            Max = 255,
        }

        /// <summary>
        /// Fixed pool of hand card slots, one per position; slots past the current card count are
        /// kept hidden. Several loops call GetComponent on every entry without a null check, so
        /// each slot must hold an object.
        /// </summary>
        public GameObject[] HandCards = new GameObject[0]; //手牌
        /// <summary>
        /// Substring of the current head sprite name that GetIconHeadName replaces with a
        /// HeadIconStatus suffix.
        /// </summary>
        private string _tagNameReplace = "_0";
        public UIGrid GridPutCard; //出牌Grid
        public UIGrid GirdHandCard; //牌Grid
        public UICamera Camera;
        public GameObject TagAlarm;
        public UISprite TagStatus;
        public UISprite IconHead;
        [HideInInspector] public bool isAlarmed = false;
        
        public GameObject[] PutCards = new GameObject[0];//打出的牌

        public SUserBaseInfo UserInfo = new SUserBaseInfo();
        
        /// <summary>
        /// Seconds a non-normal head status stays before reverting, also added to the tween
        /// duration before the head animation callback runs; being static, it is shared by every
        /// player group.
        /// </summary>
        public static float TimeIconNameChange = 2.0f;

        [HideInInspector]
        public HeadIconName IconName = HeadIconName.Role04;

        /// <summary>
        /// Callback stored by SetIconHead and run by InvokeOnFinishAnimHeadMove after the delay; a
        /// later animated SetIconHead call replaces it.
        /// </summary>
        private EventDelegate.Callback _onFinishAnimHead;

        /// <summary>
        /// Description is the suffix that GetIconHeadName puts in place of "_0" in the head sprite
        /// name.
        /// </summary>
        public enum HeadIconStatus : int
        {
            [Description("_00")] Normal = 0,
            [Description("_03")] Fail,
            [Description("_02")] Success,
            [Description("_04")] Burn,
            [Description("_01")] UpgradeToLandlord,
            [Description("_05")] Suprise,
        }

        /// <summary>
        /// 共享一份Array可能会出现各种各样的问题，所以用到它的时候需要Clear或者新建
        /// </summary>
        [HideInInspector]
        public List<int> ClickCardIndex = new List<int>();//当前玩家手牌滑动选中的index列表（多次滑动）

        /// <summary>
        /// Decides whether Update handles pointer input, where the status tag is moved, and which
        /// variant UpdateCardStatus renders for each card.
        /// </summary>
        [SerializeField]//是否是自己
        private bool _isSelf = false;

        /// <summary>
        /// Cards are set down before being hidden so a later refill starts with none raised; the
        /// hit flag is restored last from _isSelf.
        /// </summary>
        public void ResetUI()
        {
            SetHandCardsDown();
            HideHandCards();
            HidePutCards();
            UpdateTagAlarm(false);
            UpdateTagStatus(false);
            UpdateIconHead(false);
            UpdateTagPass(false);
            ClickCardIndex.Clear();
            UpdateHandCardHitStatus(_isSelf);
        }

        public bool GetIsSelf()
        {
            return _isSelf;
        }
        /// <summary>
        /// The whole batch is rejected when cardData or the slot pool is shorter than cardNum;
        /// cardNum 0 passes and only clears the hand. Example: 17 cards into 20 slots fills slots 0
        /// to 16 and leaves 17 to 19 hidden by HideHandCards.
        /// </summary>
        public void UpdateHandCardDatas(byte[] cardData, int cardNum, UICard_10003100.CardStatus cardStatus)
        {
            if (cardData == null || cardData.Length < cardNum || HandCards.Length < cardNum)
            {
                Debug.LogError("批量设置手牌数据！");
                return;
            }
            SetHandCardsDown();
            HideHandCards();
            for (int i = 0; i < cardNum; i++)
            {
                UpdateHandCardData(i, cardData[i], cardStatus);
            }
            SnapHandCard();
        }

        /// <summary>
        /// Writes the value, refreshes the sprite, then applies the status through UpdateHandCard,
        /// which also activates the slot.
        /// </summary>
        private void UpdateHandCardData(int cardIndex, byte cardData, UICard_10003100.CardStatus cardStatus)
        {
            if (HandCards == null || HandCards.Length <= cardIndex)
            {
                Debug.Log("设置卡牌数据失败 cardIndex=" + cardIndex);
                return;
            }
            UICard_10003100 card = HandCards[cardIndex].GetComponent<UICard_10003100>();
            if (card)
            {
                card.SetCardData(cardData);
                card.SetCardSprite();
                UpdateHandCard(cardIndex, cardStatus);
            }
        }

        //设置当前玩家是否可以点击
        public void UpdateHandCardHitStatus(bool isCanHit)
        {
            for (int i = 0; i < HandCards.Length; i++)
            {
                UICard_10003100 card = HandCards[i].GetComponent<UICard_10003100>();
                if (card)//设置自己是否可以点击
                {
                    card.IsCanHit = isCanHit;
                }
            }
        }

        //设置某一个卡牌是否显示
        public void UpdateHandCardActiveStatus(bool isActive, int cardIndex)
        {
            UICommonHelp_10003100.SetActiveStatus(isActive, HandCards[cardIndex]);
            SnapHandCard();
        }

        //设置某一个卡牌的状态
        public void UpdateHandCard(int cardIndex, UICard_10003100.CardStatus cardStatus)
        {
            UICommonHelp_10003100.SetActiveStatus(true, HandCards[cardIndex]);
            UICard_10003100 card = HandCards[cardIndex].GetComponent<UICard_10003100>();
            if (card)
            {
                card.UpdateCardStatus(cardStatus, _isSelf);
            }
        }

        //设置某一个卡牌的状态
        public void UpdateHandCard(byte cardData, UICard_10003100.CardStatus cardStatus)
        {
            int cardIndex = -1;
            for (int i = 0; i < HandCards.Length; i++)
            {
                GameObject handCard = HandCards[i];
                if (handCard)
                {
                    UICard_10003100 card = handCard.GetComponent<UICard_10003100>();
                    if (card)
                    {
                        byte myData = card.GetCardData();
                        if (myData == cardData)
                        {
                            cardIndex = i;
                            break;
                        }
                    }
                }
            }
            if (cardIndex < 0 || cardIndex >= HandCards.Length)
            {
                return;
            }
            UpdateHandCard(cardIndex, cardStatus);
        }

        /// <summary>
        /// Same first-match search as the UpdateHandCard overload, returning the slot object or
        /// null when no card holds that value.
        /// </summary>
        public GameObject GetHandCardByCardData(byte cardData)
        {
            int cardIndex = -1;
            for (int i = 0; i < HandCards.Length; i++)
            {
                GameObject handCard = HandCards[i];
                if (handCard)
                {
                    UICard_10003100 card = handCard.GetComponent<UICard_10003100>();
                    if (card)
                    {
                        byte myData = card.GetCardData();
                        if (myData == cardData)
                        {
                            cardIndex = i;
                            break;
                        }
                    }
                }
            }
            if (cardIndex < 0 || cardIndex >= HandCards.Length)
            {
                return null;
            }
            return HandCards[cardIndex];
        }

        /// <summary>
        /// Covers every slot from the smaller to the larger of the first and last recorded index,
        /// so the drag direction does not matter. Example: ClickCardIndex [7, 3] updates slots 3 to
        /// 7, five cards.
        /// </summary>
        private void UpdateSelectHandCardsStatus(UICard_10003100.CardStatus state)
        {
            if (ClickCardIndex.Count <= 0)
            {
                return;
            }
            int startIndex = ClickCardIndex[0];
            int endIndex = ClickCardIndex[ClickCardIndex.Count - 1];
            if (startIndex > endIndex)
            {//反转索引
                int temp = endIndex;
                endIndex = startIndex;
                startIndex = temp;
            }
            for (int i = startIndex; i <= endIndex; i++)
            {
                UpdateHandCard(i, state);
            }
        }

        //手牌向下
        public void SetHandCardsDown()
        {
            for (int i = 0; i < HandCards.Length; i++)
            {
                if (HandCards[i] != null)
                {
                    UICard_10003100 card = HandCards[i].GetComponent<UICard_10003100>();
                    if (card)
                    {
                        card.SetCardDown();
                    }
                }
            }
        }

        //设置对应cardData的手牌向上
        public void SetHandCardUp(params byte[] cardData)
        {
            for (int i = 0; i < cardData.Length; i++)
            {
                for (int j = 0; j < HandCards.Length; j++)
                {
                    if (HandCards[j] != null)
                    {
                        UICard_10003100 card = HandCards[j].GetComponent<UICard_10003100>();
                        if (card)
                        {
                            byte cardDt = card.GetCardData();
                            if (cardDt != 0 && cardDt == cardData[i])
                            {
                                card.SetCardUp();
                                break;
                            }
                        }
                    }
                }
            }
        }
        //手牌中向上的牌
        public List<byte> GetHandCardUp()
        {
            List<byte> outCards = new List<byte>();
            for (int i = 0; i < HandCards.Length; i++)
            {
                if (HandCards[i] != null)
                {
                    UICard_10003100 card = HandCards[i].GetComponent<UICard_10003100>();
                    if (card && card.CardIsUp)
                    {
                        byte cardDt = card.GetCardData();
                        if (cardDt != 0)
                        {
                            outCards.Add(cardDt);
                        }
                    }
                }
            }
            return outCards;
        }

        //隐藏手牌
        public void HideHandCards()
        {
            for (int i = 0; i < HandCards.Length; i++)
            {
                UpdateHandCardData(i, 0, UICard_10003100.CardStatus.CoverBlue);
            }
            UICommonHelp_10003100.SetActiveStatus(false, HandCards);
        }

        //更改所有提示类的牌的显示
        public void ChangeHandCardStatus(UICard_10003100.CardStatus cardStatus)
        {
            for (int i = 0; i < HandCards.Length; i++)
            {
                UICard_10003100 card = HandCards[i].GetComponent<UICard_10003100>();
                if (card && card.TempCardStatus != UICard_10003100.CardStatus.Normal
                    && card.TempCardStatus != UICard_10003100.CardStatus.Yellow)
                {
                    card.UpdateCardStatus(cardStatus, _isSelf);
                }
            }
        }

        /// <summary>
        /// Unlike the hand version, cardNum 0 or less is rejected before HidePutCards, so an empty
        /// batch leaves the previous played cards on screen.
        /// </summary>
        public void UpdatePutCardDatas(byte[] cardData, int cardNum)
        {
            if (cardData == null || cardNum <= 0 || cardData.Length < cardNum || PutCards.Length < cardNum)
            {
                Debug.LogError("批量设置出牌数据！");
                return;
            }
            HidePutCards();
            for (int i = 0; i < cardNum; i++)
            {
                UpdatePutCardData(i, cardData[i]);
                UICommonHelp_10003100.SetActiveStatus(true, PutCards[i]);
            }
            SnapPutCard();
        }

        //隐藏出牌
        public void HidePutCards()
        {
            UICommonHelp_10003100.SetActiveStatus(false, PutCards);
            for (int i = 0; i < PutCards.Length; i++)
            {
                UpdatePutCardData(i, 0);
            }
        }

        //设置某张出牌的数据
        private void UpdatePutCardData(int cardIndex, byte cardData)
        {
            if (PutCards == null || PutCards.Length <= cardIndex)
            {
                Debug.Log("设置卡牌数据失败 cardIndex=" + cardIndex);
                return;
            }
            UICard_10003100 card = PutCards[cardIndex].GetComponent<UICard_10003100>();
            if (card)
            {
                card.SetCardData(cardData);
                card.SetCardSprite();
            }
        }

        //设置是否显示闹钟
        public void UpdateTagAlarm(bool isShow)
        {
            UICommonHelp_10003100.SetActiveStatus(isShow, TagAlarm);
        }

        /// <summary>
        /// Playing restarts the alarm animation from its first frame in a loop; stopping only
        /// disables the component and keeps the current frame. Visibility is handled separately by
        /// UpdateTagAlarm.
        /// </summary>
        public void SetAlarmStatus(bool isPlay)
        {
            UISpriteAnimation anim = TagAlarm.GetComponent<UISpriteAnimation>();
            if (anim)
            {
                if (isPlay)
                {
                    anim.enabled = true;
                    PlaySpriteAnimation(anim, true);
                }
                else
                {
                    anim.enabled = false;
                }
            }
        }
                
        //设置是否显示大牌提示
        public void UpdateTagStatus(bool isShow)
        {
            UICommonHelp_10003100.SetIconActiveStatus(isShow, TagStatus);
            if (_isSelf && isShow)
            {
                Vector3 pos = TagStatus.transform.localPosition;
                pos.x = -456;
                pos.y = -208;
                TagStatus.transform.localPosition = pos;
            }
        }
        /// <summary>
        /// Converts rate to an ETagStatus through CommonHelp_10003100.GetEnumTypeByIndex, uses its
        /// Description as the sprite name, then resizes the sprite to its native size.
        /// </summary>
        public void SetTagStatus(byte rate = 0)
        {
            ETagStatus eTagStatus = CommonHelp_10003100.GetEnumTypeByIndex<ETagStatus>(rate);
            TagStatus.spriteName = eTagStatus.GetEnumDescription();
            TagStatus.MakePixelPerfect();
        }

        //设置是否显示要不起
        public void UpdateTagPass(bool isShow)
        {
            UICommonHelp_10003100.SetIconActiveStatus(isShow, TagStatus);
            if (_isSelf && isShow)
            {
                Vector3 pos = TagStatus.transform.localPosition;
                pos.x = 0;
                pos.y = -208;
                TagStatus.transform.localPosition = pos;
            }
        }
        
        /// <summary>
        /// Sets the pass sprite without MakePixelPerfect, so the tag keeps its current size.
        /// </summary>
        public void SetTagPass()
        {
            TagStatus.spriteName = ETagStatus.Pass.GetEnumDescription();
        }

        //设置头像
        public void SetIconHead(HeadIconName iconName, bool isAnim, EventDelegate.Callback onFinishAnimHead = null)
        {
            if (iconName == HeadIconName.Max)//有可能的情况是空的名称
            {
                UpdateIconHead(false);
                return;
            }
            IconName = iconName;
            UpdateIconHead(true);
            UICommonHelp_10003100.SetIcon(IconHead, iconName.GetEnumDescription(), true);
            if(!IconHead) return;
            TweenPosition move = IconHead.GetComponent<TweenPosition>();
            if (!move) return;
            if (isAnim)
            {
                move.enabled = true;
                move.PlayForward();
                EventDelegate.Set(move.onFinished, OnFinishIconHeadAnim);
                _onFinishAnimHead = onFinishAnimHead;
                Invoke("InvokeOnFinishAnimHeadMove", move.duration + TimeIconNameChange);
            }
            else
            {
                move.enabled = false;
            }
        }

        //头像移动完成后显示头像状态
        void OnFinishIconHeadAnim()
        {
            if (!IconHead) return;
            TweenPosition move = IconHead.GetComponent<TweenPosition>();
            if (!move) return;
            move.enabled = false;
            SetIconHeadStatus(HeadIconStatus.Success);
        }
        /// <summary>
        /// The TweenPosition is destroyed here, so later SetIconHead calls find no tween and return
        /// before animating. The stored callback is not cleared after running.
        /// </summary>
        void InvokeOnFinishAnimHeadMove()
        {
            if(IsInvoking("InvokeOnFinishAnimHeadMove")) CancelInvoke("InvokeOnFinishAnimHeadMove");
            var move = IconHead.GetComponent<TweenPosition>();
            if(move != null) Destroy(move);
            //播放头像状态动画
            if (_onFinishAnimHead != null)
            {
                _onFinishAnimHead();
            }
        }

        //设置头像的状态
        public void SetIconHeadStatus(HeadIconStatus status)
        {
            if (IconHead)
            {
                UpdateIconHead(true);
                if (status != HeadIconStatus.Normal)
                {
                    if (IsInvoking("InvokeChangeIconBack"))
                    {
                        CancelInvoke("InvokeChangeIconBack");
                    }
                    UICommonHelp_10003100.SetIcon(IconHead, GetIconHeadName(status), true);
                    Invoke("InvokeChangeIconBack", TimeIconNameChange);
                }
                else
                {
                    InvokeChangeIconBack();
                }
            }
        }

        /// <summary>
        /// Derives the Normal sprite name from whatever sprite is currently shown, relying on
        /// GetIconHeadName's replace-and-trim.
        /// </summary>
        void InvokeChangeIconBack()
        {
            UICommonHelp_10003100.SetIcon(IconHead, GetIconHeadName(HeadIconStatus.Normal), true);
        }

        //设置是否显示头像
        private void UpdateIconHead(bool isShow)
        {
            UICommonHelp_10003100.SetIconActiveStatus(isShow, IconHead);
        }

        /// <summary>
        /// Replaces "_0" in the current name with the status suffix and drops the last character.
        /// Example: "pic_boy3_00" with Fail ("_03") becomes "pic_boy3_030", then "pic_boy3_03";
        /// back to Normal gives "pic_boy3_003", then "pic_boy3_00". An empty sprite name yields an
        /// empty string.
        /// </summary>
        private string GetIconHeadName(HeadIconStatus status)
        {
            string oldName = IconHead.spriteName;
            string newName = oldName.Replace(_tagNameReplace, status.GetEnumDescription());
            if (string.IsNullOrEmpty(newName))
            {
                return string.Empty;
            }
            newName = newName.Substring(0, newName.Length - 1);
            return newName;
        }

        //根据用户消息更新用户信息
        public void UpdateUserInfo(MSG_GP_USER_REFLASH userInfo)
        {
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
        }

        /// <summary>
        /// An empty namePrefix keeps the prefix already set on the animation; playback always
        /// restarts from the first frame.
        /// </summary>
        void PlaySpriteAnimation(UISpriteAnimation anim, bool isLoop = false, string namePrefix = "")
        {
            if (anim)
            {
                anim.enabled = true;
                anim.loop = isLoop;
                if (!string.IsNullOrEmpty(namePrefix))
                {
                    anim.namePrefix = namePrefix;
                }
                anim.ResetToBeginning();
            }
        }

        public void PlayAnimation(Animation animation)
        {
            if (animation)
            {
                animation.enabled = true;
                animation.Play();
            }
        }

        //重新布置手牌
        public void SnapHandCard()
        {
            if (GirdHandCard != null)
            {
                GirdHandCard.enabled = true;
                GirdHandCard.repositionNow = true;
            }
        }

        //重新布置出牌
        public void SnapPutCard()
        {
            if (GridPutCard != null)
            {
                GridPutCard.enabled = true;
                GridPutCard.repositionNow = true;
            }
        }

        /// <summary>
        /// Runs only for the local player with a camera assigned. Every exit path that does not
        /// land on a hittable hand card resets the highlighted range to Normal and clears
        /// ClickCardIndex.
        /// </summary>
        void Update()
        {
            //非自己不需要刷新
            if (!_isSelf || null == Camera)
            {
                return;
            }
            //鼠标指针释放（鼠标指针没有点击），或者触摸点数小于一个
            if (Input.touchCount <= 0)
            {
                UpdateSelectHandCardsStatus(UICard_10003100.CardStatus.Normal);
                ClickCardIndex.Clear();
                return;
            }

            // The ray is cast from the Unity Camera on the same object as the UICamera field,
            // through Input.mousePosition, and reaches 5 units.
            Ray ray = Camera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            RaycastHit[] hits;
            hits = Physics.RaycastAll(ray, 5f);
            if (hits.Length <= 0)//点击的地方没有碰撞体
            {
                UpdateSelectHandCardsStatus(UICard_10003100.CardStatus.Normal);
                ClickCardIndex.Clear();
                return;
            }
            //穿透点击的最前面的碰撞体
            int hitIndex = 0;
            // Among hits tagged "MyCard", keep the one whose sprite has the highest NGUI depth, so
            // a press on overlapping cards picks the one drawn on top. Index 0 is only the
            // starting guess and is replaced by the first tagged hit; the check after the loop
            // catches the case where no hit is tagged.
            for (int i = 0; i < hits.Length; i++)
            {
                if (!hits[i].collider.gameObject.tag.Equals("MyCard"))
                {
                    continue;
                }
                UISprite uiCard = hits[hitIndex].collider.gameObject.GetComponent<UISprite>();
                UISprite uiHit = hits[i].collider.gameObject.GetComponent<UISprite>();
                if (!hits[hitIndex].collider.gameObject.tag.Equals("MyCard")
                    || (uiCard != null && uiHit != null && uiCard.depth < uiHit.depth))
                {
                    hitIndex = i;
                }
            }
            if (!hits[hitIndex].collider.gameObject.tag.Equals("MyCard"))
            {
                UpdateSelectHandCardsStatus(UICard_10003100.CardStatus.Normal);
                ClickCardIndex.Clear();
                return;
            }
            // The chosen hit must carry a UISprite, the component the depth comparison above
            // relies on.
            if (null == hits[hitIndex].collider.gameObject.GetComponent<UISprite>())//UISprite
            {
                UpdateSelectHandCardsStatus(UICard_10003100.CardStatus.Normal);
                ClickCardIndex.Clear();
                return;
            }
            // IsCanHit is set for every slot by UpdateHandCardHitStatus from _isSelf.
            UICard_10003100 card = hits[hitIndex].collider.gameObject.GetComponent<UICard_10003100>();//UICard_10003100脚本
            if (null == card || !card.IsCanHit)//不是发牌的牌
            {
                UpdateSelectHandCardsStatus(UICard_10003100.CardStatus.Normal);
                ClickCardIndex.Clear();
                return;
            }
            // While held, the hand slot whose value equals the hit card's value is recorded: the
            // first frames add entries, later ones overwrite the last, so the first entry stays
            // where the press began. The range is then highlighted Yellow.
            if (Input.GetMouseButton(0)
                || Input.GetMouseButtonDown(0)
                || Input.GetTouch(0).phase == TouchPhase.Began
                || Input.GetTouch(0).phase == TouchPhase.Moved
                || Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                for (int i = 0; i < HandCards.Length; i++)
                {
                    UICard_10003100 cardTemp = HandCards[i].GetComponent<UICard_10003100>();
                    var byCardData = cardTemp.GetCardData();
                    var byCardData1 = card.GetCardData();
                    if (byCardData == byCardData1)
                    {//手牌里的卡牌和射线检测到得卡牌牌值相等
                        if (ClickCardIndex.Count <= 1)
                        {
                            ClickCardIndex.Add(i);//保存索引
                        }
                        else
                        {
                            ClickCardIndex[ClickCardIndex.Count - 1] = i;//修改索引
                        }
                    }
                }
                UpdateSelectHandCardsStatus(UICard_10003100.CardStatus.Yellow);//刷新卡牌
            }
            // On release, each card in the range that is Yellow or Normal toggles through
            // OnSelectCard and is shown Yellow or Normal by its result; any other status sets isOk
            // to false. isOk keeps only the last card's outcome: for range 3 to 5, a false from
            // slot 5 cancels the event even if 3 and 4 succeeded.
            if (Input.GetMouseButtonUp(0) || Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (ClickCardIndex.Count <= 0)
                {
                    return;
                }
                int startIndex = ClickCardIndex[0];
                int endIndex = ClickCardIndex[ClickCardIndex.Count - 1];
                if (startIndex > endIndex)
                {//反转索引
                    int temp = endIndex;
                    endIndex = startIndex;
                    startIndex = temp;
                }
                bool isOk = true;
                for (int i = startIndex; i <= endIndex; i++)
                {//索引范围内的所有牌进行处理
                    UICard_10003100 cardTemp = HandCards[i].GetComponent<UICard_10003100>();
                    if (cardTemp)
                    {
                        if (cardTemp.TempCardStatus == UICard_10003100.CardStatus.Yellow
                            || cardTemp.TempCardStatus == UICard_10003100.CardStatus.Normal)
                        {
                            isOk = cardTemp.OnSelectCard();//如果手牌索引范围内值等于被点击的卡牌的值，则刷新这几张牌的状态
                            if (isOk)
                            {
                                cardTemp.UpdateCardStatus(UICard_10003100.CardStatus.Yellow, _isSelf);
                            }
                            else
                            {
                                cardTemp.UpdateCardStatus(UICard_10003100.CardStatus.Normal, _isSelf);
                            }
                        }
                        else
                        {
                            isOk = false;
                        }
                    }
                }

                if (isOk)
                {
                    // Event 1015 carries whether the range held exactly one card.
                    bool isOnesCanHits = (startIndex == endIndex);//单牌
                    EventManager_10003100.Instance.Excute(1015u, new AIClickTipCardsParam_10003100(){ IsPlayerClickedSingleCards = isOnesCanHits}, null); 
                }
                // GameManager is notified whatever isOk is, and the recorded range is then cleared
                // for the next press.
                GameManager_10003100.Instance.OnUILClkMyCard();
                ClickCardIndex.Clear();
            }
        }
    }
}
