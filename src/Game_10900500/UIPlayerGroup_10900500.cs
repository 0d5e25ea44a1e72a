/*
 * Drives one seat's UI at the table: nickname, money, head texture, VIP label, ready and banker
 * markers, bet chip, card row, hand-type sprite and animations, chat bubble and voice clips. Start
 * caches the game manager, picks the card spacing and hides everything. ResetPlayerGroup then
 * binds a SUserBaseInfo, and several later calls read that UserInfo to build gender-specific audio
 * paths. Cards are placed by InitCards, lifted by SetCardNtUp and revealed by KaiPai. The bet chip
 * goes through a reset, a tween and a win or loss recolouring. Voice and effect clips are cached
 * by path in the shared AudioClipMap of GameUIManager_10900500, which is filled when a clip is
 * first loaded from an asset bundle.
 */
using UnityEngine;
using System.Collections;
using ChatDataManager_10900500 = Game_10900200.ChatDataManager_10900200;

namespace Game_10900500
{
    //玩家节点
    public class UIPlayerGroup_10900500 : MonoBehaviour
    {
        //卡牌数组
        public GameObject[] CardGroup;
        //昵称
        public UILabel Label_NickName;
        //金钱
        public UILabel Label_Money;
        //输赢
        public UILabel Label_WinLostScore;
        //VIP
        public UILabel Label_VIP;
        //抢庄提示
        public UISprite Sprite_QiangZhuangTishi;
        //准备提示
        public UISprite Sprite_Ready;
        //活路动画
        public UISpriteAnimation SpriteAni_HuoLu;
        //四炸动画
        public UISpriteAnimation SpriteAni_SiZha;
        //五小牛动画
        public UISpriteAnimation SpriteAni_WuXiaoNiu;
        //头像
        public UITexture Texture_Head;
        //牛牛提示
        public GameObject Obj_NiuNiuTishi;
        //下注筹码组合
        public GameObject Obj_BetChouMa;
        //庄家提示
        public GameObject Obj_Zhuang;
        //聊天气泡
        public UIChatBox_10900500 ChatBox;

        //玩家管理器
        private GameManager_10900500 m_GameManager;
        //音乐播放器
        public AudioSource Audio_HumamSound;
        //是否是自己的PlayerGroup
        [SerializeField]
        public bool IsMyselfGroup = false;
        //开始发牌位置
        public float StartCardPositionX = 0;
        /// <summary>
        /// Handed to every card as CardStartYPosition in InitCards; StartCardPositionX is the
        /// default X of slot 0.
        /// </summary>
        public float StartCardPositionY = 0;
        //增加X值
        private float AddXValue = 0;
        //筹码目标位置
        public Vector3 ChouMaTargetPos = Vector3.zero;
        //筹码起始位置
        private Vector3 ChouMaOriginPos;
        //玩家信息
        public SUserBaseInfo UserInfo;

        /// <summary>
        /// Must run before cards are placed: AddXValue stays 0 until here, so an earlier InitCards
        /// would stack every card at the start X.
        /// </summary>
        void Start()
        {
            m_GameManager = GameManager_10900500.Instance;

            //设置X值
            if (IsMyselfGroup)
            {
                // The own seat spaces cards 106 units apart and other seats 30; e.g. slot 4 of the
                // own seat sits at StartCardPositionX + 424.
                AddXValue = 106;
            }
            else
            {
                AddXValue = 30;
            }
            // Records the chip's layout position before any tween has moved it.
            ChouMaOriginPos = Obj_BetChouMa.transform.localPosition;
            //隐藏不该存在的UI
            HideAllUI();
        }

        //隐藏所有组件
        private void HideAllUI()
        {
            // Shared by Start and ResetPlayerGroup, so a reused seat shows none of the previous
            // occupant's round state.
            Label_WinLostScore.gameObject.SetActive(false);
            Obj_NiuNiuTishi.SetActive(false);
            Obj_Zhuang.gameObject.SetActive(false);
            Sprite_Ready.gameObject.SetActive(false);
            Sprite_QiangZhuangTishi.gameObject.SetActive(false);
            Obj_BetChouMa.SetActive(false);
            SpriteAni_HuoLu.gameObject.SetActive(false);
            SpriteAni_SiZha.gameObject.SetActive(false);
            SpriteAni_WuXiaoNiu.gameObject.SetActive(false);
            ChatBox.gameObject.SetActive(false);
            //隐藏VIP
            if (Label_VIP != null)
            {
                // Label_VIP is optional in the prefab, so it is only hidden when assigned.
                Label_VIP.gameObject.SetActive(false);
            }
            //隐藏所有卡片
            ShowOrHideAllCards(false);
        }

        //隐藏或者显示所有卡牌
        public void ShowOrHideAllCards(bool isShow)
        {
            // Toggles every slot in CardGroup, regardless of how many of them InitCards filled.
            for (int i = 0; i < CardGroup.Length; i++)
            {
                CardGroup[i].SetActive(isShow);
            }
        }
        /// <summary>
        /// 重置玩家节点，仅用于服务器发送改玩家信息后调用
        /// </summary>
        public void ResetPlayerGroup(SUserBaseInfo userInfo)
        {
            // The new info replaces the old one before anything is redrawn; userInfo must not be
            // null, because ShowNickNameOrMoney and the bBoy check below dereference it.
            UserInfo = userInfo;
            //重置UI状态
            HideAllUI();
            //重置VIP
            if (IsMyselfGroup && UserInfo!=null && UserInfo.iVipLevel > 0)
            {
                // Only the own seat shows the label, and only for levels above 0; e.g. level 3
                // shows "VIP3". Other seats keep it hidden from HideAllUI.
                Label_VIP.gameObject.SetActive(true);
                Label_VIP.text = "VIP" + UserInfo.iVipLevel;
            }
            //设置昵称和金钱
            ShowNickNameOrMoney();
            //显示头像
            Debug.Log("显示头像");
            // The head texture depends only on gender: bBoy true uses Head1_0 and false uses
            // Head0_0.
            if (UserInfo.bBoy)
            {
                Texture_Head.mainTexture = GameUIManager_10900500.Instance.Head1_0;
            }
            else
            {
                Texture_Head.mainTexture = GameUIManager_10900500.Instance.Head0_0;
            }
        }

        //播放筹码动画
        public void PlayChouMaAnimation(int ChouMa)
        {
            // Restores the default chip sprite and label colour left over from an earlier win or
            // loss display.
            ChouMaReset();
            //显示筹码
            Obj_BetChouMa.SetActive(true);
            //移动
            TweenPosition tp = Obj_BetChouMa.GetComponent<TweenPosition>();
            tp.enabled = true;
            // Rewinding before PlayForward makes the chip fly from the tween start to its end on
            // every bet, not only on the first one.
            tp.ResetToBeginning();
            tp.PlayForward();
            //设置分数
            Obj_BetChouMa.transform.FindChild("Label").GetComponent<UILabel>().text = ChouMa.ToString();
            //播放筹码声音
            string audioPath_ = "/Audio/Game/Effect/xiazhu.u3d";
            // On a cache miss the clip is loaded from the asset bundle and added to the map in the
            // callback, so later bets take this branch.
            if (GameUIManager_10900500.Instance.AudioClipMap.ContainsKey(audioPath_))
            {
                GameUIManager_10900500.Instance.Audio_Game.volume = GameSet.GameMusicVolume;
                GameUIManager_10900500.Instance.Audio_Game.clip = GameUIManager_10900500.Instance.AudioClipMap[audioPath_];
                GameUIManager_10900500.Instance.Audio_Game.PlayOneShot(GameUIManager_10900500.Instance.AudioClipMap[audioPath_]);
                GameUIManager_10900500.Instance.Audio_Game.Play();
            }
            else
            {
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath_, delegate(AudioClip audioClip_)
                {
                    GameUIManager_10900500.Instance.Audio_Game.volume = GameSet.GameMusicVolume;
                    GameUIManager_10900500.Instance.Audio_Game.clip = audioClip_;
                    GameUIManager_10900500.Instance.Audio_Game.PlayOneShot(audioClip_);
                    GameUIManager_10900500.Instance.Audio_Game.Play();

                    GameUIManager_10900500.Instance.AudioClipMap.Add(audioPath_, audioClip_);
                }, 255u);
            }
            
        }
        //显示押注筹码
        public void ShowChouMa(int ChouMa)
        {
            Debug.LogWarning("显示押注筹码");
            //显示筹码
            Obj_BetChouMa.SetActive(true);
            //移动
            TweenPosition tp = Obj_BetChouMa.GetComponent<TweenPosition>();
            // Disabling the tween and snapping to its end shows the chip already at the bet spot,
            // without the flight.
            tp.enabled = false;
            Obj_BetChouMa.transform.localPosition = tp.to;
            //设置分数
            Obj_BetChouMa.transform.FindChild("Label").GetComponent<UILabel>().text = ChouMa.ToString();
        }

        //改动筹码
        public void ChangeChouMa(bool isWin, int WinMoney)
        {
            UISprite sp = Obj_BetChouMa.transform.FindChild("Sprite").GetComponent<UISprite>();
            UILabel lb = Obj_BetChouMa.transform.FindChild("Label").GetComponent<UILabel>();

            // A win, which includes a result of 0, shows sprite UI_Game_ChouMa_2 with a red label;
            // a loss shows UI_Game_ChouMa_0 with a grey label.
            if (isWin)
            {
                if (sp != null)
                {
                    sp.spriteName = "UI_Game_ChouMa_2";
                }
                if (lb != null)
                {
                    lb.color = Color.red;
                }
            }
            else
            {
                if (sp != null)
                {
                    sp.spriteName = "UI_Game_ChouMa_0";
                }
                if (lb != null)
                {
                    lb.color = Color.gray;
                }
                if (lb != null)
                {
                    lb.text = "-" + lb.text;
                }
            }
            if (lb != null)
            {
                // The label ends up as WinMoney itself, so the sign comes from the value:
                // ShowWinLost(-50) shows "-50".
                lb.text = WinMoney.ToString();
            }
        }

        //重置筹码
        public void ChouMaReset()
        {
            UISprite sp = Obj_BetChouMa.transform.FindChild("Sprite").GetComponent<UISprite>();
            UILabel lb = Obj_BetChouMa.transform.FindChild("Label").GetComponent<UILabel>();
            if (sp != null)
            {
                // Undoes ChangeChouMa by setting sprite UI_Game_ChouMa_1 and a dark label colour;
                // called before each bet animation and on a round reset.
                sp.spriteName = "UI_Game_ChouMa_1";
            }
            if (lb != null)
            {
                lb.color = new Color(0.2f, 0.0196f, 0f);
            }
        }

        /// <summary>
        /// 重置玩家节点，用于玩家已经存在的节点
        /// </summary>
        public void ResetReadyPlayerGroup()
        {
            //隐藏输赢结果
            Label_WinLostScore.gameObject.SetActive(false);
            //隐藏庄家提示
            Obj_Zhuang.SetActive(false);
            //隐藏所有卡片
            ShowOrHideAllCards(false);
            //隐藏牌型提示
            Obj_NiuNiuTishi.SetActive(false);
            //隐藏筹码
            Obj_BetChouMa.SetActive(false);
            //还原颜色
            ChouMaReset();
        }

        /// <summary>
        /// 显示玩家昵称和金钱
        /// </summary>
        public void ShowNickNameOrMoney()
        {
            //设置昵称
            Label_NickName.text = GlobleConst.GetUserNickNameUnique(UserInfo.szNickName);

            //设置钱
            Label_Money.text = UserInfo.iMoney.ToString();
        }

        //刷新金钱
        public void RefreshMoney(long money)
        {
            //设置新的钱
            UserInfo.iMoney = money;
            // The amount is stored in UserInfo first, so a later ShowNickNameOrMoney shows the
            // same value.
            Label_Money.text = UserInfo.iMoney.ToString();
        }

        /// <summary>
        /// 显示或隐藏准备图片提示
        /// </summary>
        /// <param name="isVisible"></param>
        public void ShowOrHideReadyTishi(bool isVisible)
        {
            Sprite_Ready.gameObject.SetActive(isVisible);
        }

        /// <summary>
        /// 生成卡牌
        /// </summary>
        /// <param name="cardData"></param>
        public void InitCards(byte[] cardData)
        {
            // Fills slots from 0 onward at the default start X; cardData must fit within
            // CardGroup.
            InitCards(cardData, 0, StartCardPositionX);
        }

        /// <summary>
        /// 设置是否是提示时的可点击状态
        /// </summary>
        public void SetIsCanHit(bool isCanHit)
        {
            for (int i = 0; i < CardGroup.Length; i++)
            {
                // Each card object must carry a UICard_10900500 component, because GetComponent is
                // used here without a null check.
                CardGroup[i].GetComponent<UICard_10900500>().IsCanHit = isCanHit;
            }
        }

        /// <summary>
        /// 显示聊天信息
        /// </summary>
        public void ShowChat(string msg)
        {
            ChatBox.gameObject.SetActive(true);
            // Cancelling a pending HideChat restarts the 3-second timer, so a new message stays up
            // for its full time and is not hidden by the previous message's timer.
            if (IsInvoking("HideChat"))
            {
                CancelInvoke("HideChat");
            }
            // A five-character message that starts with "#:" goes to the emote label and clears
            // the text label; any other message clears the emote label.
            if (msg.Length == 5 && msg.IndexOf("#:") == 0)
            {
                ChatBox.UILbl_BiaoQing.text = msg;
                ChatBox.UILbl_Chat.text = string.Empty;
            }
            else
            {
                ChatBox.UILbl_BiaoQing.text = string.Empty;
                // A two-character message is treated as a quick-chat key. Its voice path, if one
                // exists, is played from the man or wom folder according to gender, and the key is
                // then replaced by the stored text.
                if (msg.Length == 2)
                {
                    string msgAudioPath = ChatDataManager_10900500.Instance.GetChatYuyinPathByKey(msg);

                    if (!string.IsNullOrEmpty(msgAudioPath))
                    {
                        if (UserInfo.bBoy)
                        {
                            msgAudioPath = "/Audio/Game/man/"+msgAudioPath + ".u3d";
                        }
                        else
                        {
                            msgAudioPath = "/Audio/Game/wom/" + msgAudioPath + ".u3d";
                        }
                        StartCoroutine(PlayHumanSound(msgAudioPath));
                    }
                    msg = ChatDataManager_10900500.Instance.GetChatMessageByKey(msg, UserInfo.bBoy);
                }
                // Longer text is cut to 16 characters plus "..."; a 20-character message shows its
                // first 16 characters followed by the dots.
                if (msg.Length > 16)
                {
                    msg = msg.Substring(0, 16) + "...";
                }
                ChatBox.UILbl_Chat.text = msg;
            }
            Invoke("HideChat", 3f);
        }

        /// <summary>
        /// Reached only by name through Invoke and CancelInvoke in ShowChat, so renaming it breaks
        /// the timed hide.
        /// </summary>
        void HideChat()
        {
            ChatBox.gameObject.SetActive(false);
        }

        /// <summary>
        /// 生成卡牌
        /// </summary>
        public void InitCards(byte[] cardData,int startIndex,float startPosition)
        {
            // The slot index runs from startIndex to startIndex + length - 1, while data is read
            // from cardData[i - startIndex]. X uses the absolute slot index: with startIndex 3,
            // startPosition StartCardPositionX + 11 and spacing 106, slot 3 lands at
            // StartCardPositionX + 329.
            for (int i = startIndex; i < cardData.Length+startIndex; i++)
            {
                CardGroup[i].transform.localPosition = new Vector3(startPosition + i * AddXValue, CardGroup[i].transform.localPosition.y, CardGroup[i].transform.localPosition.z);
                UICard_10900500 uicard = CardGroup[i].GetComponent<UICard_10900500>();
                uicard.CardData = cardData[i - startIndex];
                // The sprite is set from the new data first; ResetCardYPosition then puts the card
                // back at the given start Y, clearing any earlier lift.
                uicard.SetCardSprite();
                uicard.CardStartYPosition = StartCardPositionY;
                uicard.ResetCardYPosition();
            }
        }

        /// <summary>
        /// 获取该牌的数据
        /// </summary>
        /// <param name="cardIndex"></param>
        /// <returns></returns>
        public byte GetCardData(int cardIndex)
        {
            // cardIndex must be a valid CardGroup index; the returned byte is whatever InitCards
            // last stored in that slot.
            return CardGroup[cardIndex].GetComponent<UICard_10900500>().CardData;
        }

        /// <summary>
        /// 隐藏特定卡牌
        /// </summary>
        /// <param name="cardIndex"></param>
        public void HideCards(int cardIndex)
        {
            CardGroup[cardIndex].SetActive(false);
        }

        /// <summary>
        /// 显示牌背
        /// </summary>
        /// <param name="cardIndex"></param>
        /// <param name="isBackCard"></param>
        public void ShowCards(int cardIndex, bool isBackCard)
        {
            // Reapplies the sprite from the slot's stored CardData when the slot becomes visible.
            CardGroup[cardIndex].SetActive(true);
            CardGroup[cardIndex].GetComponent<UICard_10900500>().SetCardSprite();
        }

        /// <summary>
        /// 设置牌中哪些牌抬起
        /// </summary>
        /// <param name="bCardUps"></param>
        public void SetCardNtUp(byte[] bCardUps)
        {
            // A null or empty list returns before the reset below, so cards lifted earlier stay
            // lifted.
            if (bCardUps == null || bCardUps.Length <= 0)
            {
                return;
            }
            // Working on a copy lets matched cards be removed, so repeated values in bCardUps lift
            // distinct cards rather than the same card twice, and CardGroup itself is left
            // untouched.
            System.Collections.Generic.List<GameObject> tmpCardGroup = new System.Collections.Generic.List<GameObject>(CardGroup);

            //先将所有牌设为未抬起
            for (int i = 0; i < tmpCardGroup.Count; i++)
            {
                UICard_10900500 tmpUICard = tmpCardGroup[i].GetComponent<UICard_10900500>();
                tmpUICard.ResetCardYPosition();
            }

            for (int i = 0; i < bCardUps.Length; i++)
            {
                byte tmpCardData = bCardUps[i];

                GameObject tmpGameObject = null;
                // Only the first remaining card with the matching value is lifted; a value with no
                // match lifts nothing.
                for (int j = 0; j < tmpCardGroup.Count; j++)
                {
                    UICard_10900500 tmpUICard = tmpCardGroup[j].GetComponent<UICard_10900500>();

                    //是否是配对的牌
                    if (tmpUICard.CardData == tmpCardData)
                    {
                        tmpGameObject = tmpCardGroup[j];
                        tmpUICard.SetCardUp();
                        break;
                    }
                }
                if (tmpGameObject != null)
                {
                    tmpCardGroup.Remove(tmpGameObject);
                }
            }
        }

        /// <summary>
        /// 播放得到牛牛的声音
        /// </summary>
        /// <param name="cardType"></param>
        public void PlayKaiPaiSound(int cardType)
        {

            // Logs and returns if no player has been bound yet.
            if (UserInfo == null)
            {
                Debug.LogError("UserInfo还没有初始化就访问了，跳过");
                return;
            }
            string audioPath = string.Empty;

            //计算出声音路径
            if (UserInfo.bBoy)
            {
                audioPath = "/Audio/Game/man/";
            }
            else
            {
                audioPath = "/Audio/Game/wom/";
            }

            bool isPlaySound = false;
            // Undefined values are logged and dropped. Defined values below 7, and NO_POINT and
            // ERROR_POINT, play nothing. E.g. a male player with cardType 9 plays
            // "/Audio/Game/man/nn9.u3d".
            if (System.Enum.IsDefined(typeof(NiuCardTypes), cardType))
            {
                if (cardType != (int)NiuCardTypes.NO_POINT && cardType != (int)NiuCardTypes.ERROR_POINT)
                {
                    if (cardType >= 7)
                    {
                        audioPath += "nn" + cardType + ".u3d";
                        isPlaySound = true;
                    }
                }
            }
            else
            {
                //如果是数据错误
                Debug.LogError("开牌相应数据错误！  cardType:" + cardType);
                return;
            }

            //播放声音
            if (isPlaySound)
            {
                StartCoroutine(PlayHumanSound(audioPath));
            }
        }
        /// <summary>
        /// 开牌
        /// </summary>
        /// <param name="cardType"></param>
        public void KaiPai(byte[] bCardNt, byte[] bCardPoint, byte[] bCard, int cardType)
        {
            //添加牌型图片
            string cardShapeName = "UI_Game_Meiniu";
            float delayHideAni = 0;
            // A defined type names the sprite "UI_Game_Niu" + cardType, so 8 gives UI_Game_Niu8;
            // NO_POINT and ERROR_POINT use UI_Game_Niu0. Undefined values log and return before
            // anything is shown.
            if (System.Enum.IsDefined(typeof(NiuCardTypes), cardType))
            {
                if (cardType != (int)NiuCardTypes.NO_POINT && cardType != (int)NiuCardTypes.ERROR_POINT)
                {
                    cardShapeName = "UI_Game_Niu" + cardType;
                }
                else
                {
                    cardShapeName = "UI_Game_Niu0";
                }
                //如果是活路
                if (cardType == (int)NiuCardTypes.BULL_HULU)
                {
                    // BULL_HULU, BULL_SIZHA and BULL_WUXIAONIU each restart their animation from
                    // the beginning and set a 2-second delay before it is hidden.
                    SpriteAni_HuoLu.gameObject.SetActive(true);
                    SpriteAni_HuoLu.ResetToBeginning();
                    delayHideAni = 2;
                }
                else if (cardType == (int)NiuCardTypes.BULL_SIZHA)
                {
                    SpriteAni_SiZha.gameObject.SetActive(true);
                    SpriteAni_SiZha.ResetToBeginning();
                    delayHideAni = 2;
                }
                else if (cardType == (int)NiuCardTypes.BULL_WUXIAONIU)
                {
                    SpriteAni_WuXiaoNiu.gameObject.SetActive(true);
                    SpriteAni_WuXiaoNiu.ResetToBeginning();
                    delayHideAni = 2;
                }
            }
            else
            {
                //如果是数据错误
                Debug.LogError("开牌相应数据错误！  cardType:" + cardType);
                return;
            }

            if (delayHideAni > 0)
            {
                // InvokeHidePaiXingAni is called by name and hides all three animations, not only
                // the one started here.
                Invoke("InvokeHidePaiXingAni", delayHideAni);
            }
            //设置牌型提示
            Obj_NiuNiuTishi.SetActive(true);
            // MakePixelPerfect resizes the sprite to the native size of the newly assigned image.
            Obj_NiuNiuTishi.transform.FindChild("NiuNiu").GetComponent<UISprite>().spriteName = cardShapeName;
            Obj_NiuNiuTishi.transform.FindChild("NiuNiu").GetComponent<UISprite>().MakePixelPerfect();
            //指定的卡牌进行翻转
            //如果是没牛或特殊牌型，按原顺序显示所有牌
            if (cardType == (int)NiuCardTypes.NO_POINT 
                || cardType == (int)NiuCardTypes.ERROR_POINT
                || cardType == 11
                || cardType == (int)NiuCardTypes.BULL_WUXIAONIU
                || cardType == (int)NiuCardTypes.BULL_SIZHA
                || cardType == (int)NiuCardTypes.BULL_HULU)
            {
                // These types show bCard in its given order from slot 0; bCardNt and bCardPoint
                // are ignored.
                InitCards(bCard);
            }
            //如果是牛，先翻牛牛3张位置
            else
            {
                // bCardNt fills slots from 0 and bCardPoint starts at slot 3, so bCardNt is
                // expected to hold three cards; the extra 11 added to the start X opens a small
                // gap between the two groups.
                InitCards(bCardNt, 0, StartCardPositionX);

                //计算牌位置偏移值
                float shapeCardStartPosition = StartCardPositionX + 11;
                InitCards(bCardPoint, 3, shapeCardStartPosition);
            }

            //显示卡牌
            ShowOrHideAllCards(true);

            //如果是自己的开牌
            if (IsMyselfGroup)
            {
                //设置所有牌不可点击
                SetIsCanHit(false);
            }
        }
        //就是显示牛牛
        public void ShowNiuPai(int cardType)
        {
            //添加牌型图片
            string cardShapeName = "UI_Game_Meiniu";
            // Uses the same sprite naming as KaiPai, but does not check that cardType is defined
            // and does not touch the cards or the animations.
            if (cardType != (int)NiuCardTypes.NO_POINT && cardType != (int)NiuCardTypes.ERROR_POINT)
            {
                cardShapeName = "UI_Game_Niu" + cardType;
            }
            else
            {
                cardShapeName = "UI_Game_Niu0";
            }

            //设置牌型提示
            Obj_NiuNiuTishi.SetActive(true);
            Obj_NiuNiuTishi.transform.FindChild("NiuNiu").GetComponent<UISprite>().spriteName = cardShapeName;
            Obj_NiuNiuTishi.transform.FindChild("NiuNiu").GetComponent<UISprite>().MakePixelPerfect();
        }

        //牌型动画消失
        void InvokeHidePaiXingAni()
        {
            // Runs once per Invoke from KaiPai; deactivating animations that are already hidden
            // has no effect.
            SpriteAni_HuoLu.gameObject.SetActive(false);
            SpriteAni_SiZha.gameObject.SetActive(false);
            SpriteAni_WuXiaoNiu.gameObject.SetActive(false);
        }

        //显示输赢结果
        public void ShowWinLost(int walletMoney)
        {
            // Zero counts as a win, so a result of 0 gets the red winning chip.
            if (walletMoney >= 0)
            {
                ChangeChouMa(true, walletMoney);
            }
            else
            {
                ChangeChouMa(false, walletMoney);
            }
            //显示筹码
            if (!Obj_BetChouMa.activeSelf)
            {
                // If no chip was shown this round, it appears directly at the tween end with the
                // result as its label, without animating.
                Obj_BetChouMa.SetActive(true);
                //移动
                TweenPosition figoret = Obj_BetChouMa.transform.GetComponent<TweenPosition>();
                if (figoret!=null)
                {
                    Obj_BetChouMa.transform.localPosition = figoret.to;
                    figoret.enabled = false;
                }
                Obj_BetChouMa.transform.FindChild("Label").GetComponent<UILabel>().text = walletMoney.ToString();
            }
        }


        /// <summary>
        /// 显示或者隐藏抢庄提示
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideQiangZhuangTishi(bool isShow, bool isQiang)
        {
            // Hiding plays no sound. Showing picks the grab or decline sprite and the matching
            // voice clip; e.g. a female player declining plays "/Audio/Game/wom/buqiang.u3d".
            Sprite_QiangZhuangTishi.gameObject.SetActive(isShow);

            if (isShow)
            {
                Sprite_QiangZhuangTishi.spriteName = isQiang ? "UI_Game_Qiangzhuang" : "UI_Game_Buqiang";
                string audioPath = string.Empty;
                if (UserInfo.bBoy)
                {
                    audioPath = "/Audio/Game/man/";
                }
                else
                {
                    audioPath = "/Audio/Game/wom/";
                }
                //播放声音
                if (isQiang)
                {
                    audioPath += "qiangzhuang.u3d";
                }
                else
                {
                    audioPath += "buqiang.u3d";
                }
                //播放声音
                StartCoroutine(PlayHumanSound(audioPath));
            }
        }

        /// <summary>
        /// 播放语音
        /// </summary>
        /// <param name="audioPath"></param>
        /// <returns></returns>
        public IEnumerator PlayHumanSound(string audioPath)
        {
            // Runs only through StartCoroutine. The clip plays on the first step, either from the
            // shared cache or after loading, which also caches it; the coroutine then waits 0.1
            // seconds and ends.
            if (GameUIManager_10900500.Instance.AudioClipMap.ContainsKey(audioPath))
            {
                Audio_HumamSound.volume = GameSet.GameMusicVolume;
                Audio_HumamSound.clip = GameUIManager_10900500.Instance.AudioClipMap[audioPath];
                Audio_HumamSound.PlayOneShot(GameUIManager_10900500.Instance.AudioClipMap[audioPath]);
            }
            else
            {
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, delegate(AudioClip audioClip_)
                {
                    Audio_HumamSound.volume = GameSet.GameMusicVolume;
                    Audio_HumamSound.clip = audioClip_;
                    Audio_HumamSound.PlayOneShot(audioClip_);
                    GameUIManager_10900500.Instance.AudioClipMap.Add(audioPath, audioClip_);
                }, 255u);
            }
            yield return new WaitForSeconds(0.1f);
        }

        /// <summary>
        /// 显示或者隐藏庄家提示
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideZhuangTishi(bool isShow)
        {
            Obj_Zhuang.SetActive(isShow);
        }

        //播放我成为庄的语音
        public void PlayMyZhuangAudio()
        {
            string audioPath = string.Empty;
            if (UserInfo.bBoy)
            {
                audioPath = "/Audio/Game/man/myzhuang.u3d";
            }
            else
            {
                audioPath = "/Audio/Game/wom/myzhuang.u3d";
            }
            //播放声音
            Debug.LogWarning(111);
            // Loads from the asset bundle on every call and neither reads nor fills AudioClipMap.
            CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, delegate(AudioClip audioClip_)
            {
                Audio_HumamSound.volume = GameSet.GameMusicVolume;
                Audio_HumamSound.clip = audioClip_;
                Audio_HumamSound.PlayOneShot(audioClip_);
            }, 255u);
        }

    }
}
