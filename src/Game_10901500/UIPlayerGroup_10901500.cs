/*
 * Drives one seat's widgets on the game screen: nickname, money, head, ready and rob-banker
 * markers, the bet chip, the hand cards, the hand-type badge with its animations, and chat bubbles
 * with voice clips. ResetPlayerGroup binds a SUserBaseInfo and redraws the seat. Later calls such
 * as ShowOrHideQiangZhuangTishi, PlayKaiPaiSound and ShowChat read its bBoy flag to pick the man
 * or wom voice folder. Card slots are filled by InitCards, optionally raised by SetCardNtUp, and
 * then revealed by KaiPai or ShowOrHideAllCards. PlayChouMaAnimation and PlayHumanSound keep
 * loaded clips in the shared AudioClipMap on GameUIManager_10901500, so repeat plays skip loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ChatDataManager_10901500 = Game_10900200.ChatDataManager_10900200;

namespace Game_10901500
{

    public class UIPlayerGroup_10901500 : MonoBehaviour
    {
        /*
     * 该类作用：游戏界面中，每个玩家组件管理类（包括牌，抢庄状态，玩家头像，昵称，玩家准备等）
     * 
     */

        public GameObject[] CardGroup;
        public UILabel Label_NickName;
        public UILabel Label_Money;
        public UILabel Label_WinLostScore;
        public UISprite Sprite_QiangZhuangTishi;
        public UISprite Sprite_Ready;
        public UISpriteAnimation SpriteAni_HuoLu;
        public UISpriteAnimation SpriteAni_SiZha;
        public UISpriteAnimation SpriteAni_WuXiaoNiu;
        public UITexture Texture_Head;
        public GameObject Obj_NiuNiuTishi;
        public GameObject Obj_BetChouMa;
        //庄家标志
        public GameObject Obj_Zhuang;
        public UIChatBox_10901500 ChatBox;
        private GameManager_10901500 m_GameManager;
        public AudioSource Audio_HumamSound;
        /// <summary>
        /// True for the local player's seat. It widens card spacing in Start and makes KaiPai lock
        /// the cards against clicks.
        /// </summary>
        [SerializeField]
        public bool IsMyselfGroup;
        /// <summary>
        /// 扑克牌开始显示的X坐标
        /// </summary>
        public float StartCardPositionX;
        /// <summary>
        /// 扑克牌起始Y坐标
        /// </summary>
        public float StartCardPositionY;
        /// <summary>
        /// 扑克牌X坐标的位移，用以实现扑克牌显示重叠（横屏）
        /// </summary>
        float AddXValue;
        /// <summary>
        /// 筹码飞行坐标
        /// </summary>
        public Vector3 ChouMaTargetPos;
        Vector3 ChouMaOriginPos;
        /// <summary>
        /// 玩家信息
        /// </summary>
        public SUserBaseInfo UserInfo;

        // Use this for initialization
        void Start()
        {
            m_GameManager = GameManager_10901500.Instance;
            // The own seat gets 124 units between card slots and other seats get 34, so opponents'
            // hands overlap more; e.g. slot 2 sits 248 units right of StartCardPositionX for the
            // own seat and 68 units right for others.
            if (IsMyselfGroup)
            {
                AddXValue = 124;
            }
            else
            {
                AddXValue = 34;
            }
            ChouMaOriginPos = Obj_BetChouMa.transform.localPosition;
            // Every seat widget starts hidden; ResetPlayerGroup or later game events turn parts
            // back on.
            HideAllUI();
        }

        /// <summary>
        /// Hides every per-round widget, including chat and cards, but leaves nickname, money and
        /// head as they are, so ResetPlayerGroup redraws those after calling this.
        /// </summary>
        private void HideAllUI()
        {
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
            ShowOrHideAllCards(false);
        }

        /// <summary>
        /// 隐藏或显示牌
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideAllCards(bool isShow)
        {
            // Toggles every slot in CardGroup, no matter how many of them InitCards filled.
            for (int i = 0; i < CardGroup.Length; i++)
            {
                CardGroup[i].SetActive(isShow);
            }
        }

        /// <summary>
        /// 初始化玩家牌组件
        /// </summary>
        /// <param name="userInfo"></param>
        public void ResetPlayerGroup(SUserBaseInfo userInfo)
        {
            // UserInfo must be assigned before the voice methods run, since they read bBoy; of
            // those, only PlayKaiPaiSound checks it for null.
            UserInfo = userInfo;
            HideAllUI();
            ShowNickNameOrMoney();
            Debug.Log("显示头像");
            // bBoy picks between the two head textures held by GameUIManager_10901500.
            if (UserInfo.bBoy)
            {
                Texture_Head.mainTexture = GameUIManager_10901500.Instance.Head1_0;
            }
            else
            {
                Texture_Head.mainTexture = GameUIManager_10901500.Instance.Head0_0;
            }
        }

        /// <summary>
        /// 下注游戏筹码飞翔动画并恢复原本筹码UI位置
        /// </summary>
        public void PlayChouMaAnimation(int ChouMa)
        {
            // Restores the neutral chip style first, because ChangeChouMa may have recolored the
            // chip in the previous round.
            ChouMaReset();
            Obj_BetChouMa.SetActive(true);
            TweenPosition tweenPosition = Obj_BetChouMa.GetComponent<TweenPosition>();
            tweenPosition.enabled = true;
            // Calling ResetToBeginning before PlayForward restarts the flight from the tween's
            // start point, even after an earlier flight finished or ShowChouMa disabled the tween.
            tweenPosition.ResetToBeginning();
            tweenPosition.PlayForward();
            Obj_BetChouMa.transform.FindChild("Label").GetComponent<UILabel>().text = ChouMa.ToString();
            string audioPath = "/Audio/Game/Effect/xiazhu.u3d";
            #region
            // The clip is loaded from the asset bundle once and then kept in AudioClipMap under
            // its path, so repeat bets play it from the cache.
            if (GameUIManager_10901500.Instance.AudioClipMap.ContainsKey(audioPath))
            {
                GameUIManager_10901500.Instance.Audio_Game.volume = GameSet.GameMusicVolume;
                GameUIManager_10901500.Instance.Audio_Game.clip = GameUIManager_10901500.Instance.AudioClipMap[audioPath];
                GameUIManager_10901500.Instance.Audio_Game.PlayOneShot(GameUIManager_10901500.Instance.AudioClipMap[audioPath]);
                GameUIManager_10901500.Instance.Audio_Game.Play();
            }
            else
            {
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, (audioClip_) =>
                {
                    GameUIManager_10901500.Instance.Audio_Game.volume = GameSet.GameMusicVolume;
                    GameUIManager_10901500.Instance.Audio_Game.clip = audioClip_;
                    GameUIManager_10901500.Instance.Audio_Game.PlayOneShot(audioClip_);
                    GameUIManager_10901500.Instance.Audio_Game.Play();
                    GameUIManager_10901500.Instance.AudioClipMap.Add(audioPath, audioClip_);
                }, (uint)255);
            }
            #endregion
        }

        /// <summary>
        /// 直接显示筹码
        /// </summary>
        /// <param name="ChouMa"></param>
        public void ShowChouMa(int ChouMa)
        {
            Debug.LogWarning("显示押注筹码");
            Obj_BetChouMa.SetActive(true);
            TweenPosition tweenPosition = Obj_BetChouMa.GetComponent<TweenPosition>();
            // Disabling the tween and snapping to its 'to' point shows the chip at its landed
            // position with no animation.
            tweenPosition.enabled = false;
            Obj_BetChouMa.transform.localPosition = tweenPosition.to;
            Obj_BetChouMa.transform.FindChild("Label").GetComponent<UILabel>().text = ChouMa.ToString();
        }

        /// <summary>
        /// 押注筹码输赢变色
        /// </summary>
        /// <param name="isWin"></param>
        public void ChangeChouMa(bool isWin, int WinMoney)
        {
            // A win uses sprite UI_Game_ChouMa_2 with yellow text and a dark red outline; a loss
            // uses UI_Game_ChouMa_0 with white text and a grey outline.
            UISprite Sprite = Obj_BetChouMa.transform.FindChild("Sprite").GetComponent<UISprite>();
            UILabel Label = Obj_BetChouMa.transform.FindChild("Label").GetComponent<UILabel>();
            if (isWin)
            {
                if (Sprite != null)
                {
                    Sprite.spriteName = "UI_Game_ChouMa_2";
                }
                if (Label != null)
                {
                    Label.color = new Color(0.99215686f, 0.98039216f, 0.007843138f);
                    Label.effectColor = new Color(0.68235296f, 0, 0.003921569f);
                }
            }
            else
            {
                if (Sprite != null)
                {
                    Sprite.spriteName = "UI_Game_ChouMa_0";
                }
                if (Label != null)
                {
                    Label.color = new Color(1f, 1f, 1f);
                    Label.effectColor = new Color(0.3019608f, 0.3019608f, 0.3019608f);
                }
                if (Label != null)
                {
                    Label.text = "-" + Label.text;
                }
            }

            // Runs for a win and a loss alike, so the label ends as WinMoney's own string, e.g.
            // -30 for a loss of 30.
            if (Label != null)
            {
                Label.text = WinMoney.ToString();
            }
        }

        /// <summary>
        /// Puts the chip back to the betting look (sprite UI_Game_ChouMa_1, yellow text, red
        /// outline); position and visibility stay unchanged.
        /// </summary>
        public void ChouMaReset()
        {
            UISprite Sprite = Obj_BetChouMa.transform.FindChild("Sprite").GetComponent<UISprite>();
            UILabel Label = Obj_BetChouMa.transform.FindChild("Label").GetComponent<UILabel>();
            if (Sprite != null)
            {
                Sprite.spriteName = "UI_Game_ChouMa_1";
            }
            if (Label != null)
            {
                Label.color = new Color(0.99215686f, 0.98039216f, 0.007843138f);
                Label.effectColor = new Color(0.95686275f, 0.050980393f, 0.05490196f);
            }
        }

        /// <summary>
        /// 玩家准备后，恢复UI状态（隐藏胜负分数，庄标志,隐藏牌等）
        /// </summary>
        public void ResetReadyPlayerGroup()
        {
            // Clears last round's result widgets but keeps nickname, money, head and the ready
            // marker.
            Label_WinLostScore.gameObject.SetActive(false);
            Obj_Zhuang.SetActive(false);
            ShowOrHideAllCards(false);
            Obj_NiuNiuTishi.SetActive(false);
            Obj_BetChouMa.SetActive(false);
            ChouMaReset();
        }

        /// <summary>
        /// 刷新玩家昵称
        /// </summary>
        public void ShowNickNameOrMoney()
        {
            Label_NickName.text = GlobleConst.GetUserNickNameUnique(UserInfo.szNickName);
            // Money comes from the cached UserInfo, so the label is only current if RefreshMoney
            // updated that value.
            Label_Money.text = UserInfo.iMoney.ToString();
        }


        /// <summary>
        /// 刷新玩家筹码数
        /// </summary>
        /// <param name="money"></param>
        public void RefreshMoney(long money)
        {
            // Also writes UserInfo, so a later ShowNickNameOrMoney does not put the old amount
            // back on the label.
            UserInfo.iMoney = money;
            Label_Money.text = UserInfo.iMoney.ToString();
        }

        public void ShowOrHideReadyTishi(bool isVisible)
        {
            Sprite_Ready.gameObject.SetActive(isVisible);
        }

        /// <summary>
        /// 初始化玩家手牌组件
        /// </summary>
        /// <param name="cardData">牌数据</param>
        public void InitCards(byte[] cardData)
        {
            // Lays the cards out from slot 0, starting at StartCardPositionX.
            InitCards(cardData, 0, StartCardPositionX);
        }


        /// <summary>
        /// 设定手牌是否可以点击
        /// </summary>
        /// <param name="isCanHit"></param>
        public void SetIsCanHit(bool isCanHit)
        {
            for (int i = 0; i < CardGroup.Length; i++)
            {
                // Every slot is switched, whether it is shown or not.
                CardGroup[i].GetComponent<UICard_10901500>().IsCanHit = isCanHit;
            }
        }
        /// <summary>
        /// 显示玩家聊天
        /// </summary>
        /// <param name="msg"></param>
        public void ShowChat(string msg)
        {
            ChatBox.gameObject.SetActive(true);
            // Cancelling a pending HideChat restarts the 3-second timer, so a new message stays up
            // for the full time.
            if (IsInvoking("HideChat"))
            {
                CancelInvoke("HideChat");
            }
            // A 5-character text that begins with "#:" is treated as an emote code and shown in
            // the emote label.
            if (msg.Length == 5 && msg.IndexOf("#:") == 0)
            {//显示文字表情
                ChatBox.UILbl_BiaoQing.text = msg;
                ChatBox.UILbl_Chat.text = string.Empty;
            }
            else
            {//显示文字聊天
                ChatBox.UILbl_BiaoQing.text = string.Empty;
                // A 2-character message is treated as a quick-chat key: its voice clip, if it has
                // one, plays from the man or wom folder chosen by bBoy, and the key is then
                // replaced by its text.
                if (msg.Length == 2)
                {
                    string yuyinPath = ChatDataManager_10901500.Instance.GetChatYuyinPathByKey(msg);
                    if (!string.IsNullOrEmpty(yuyinPath))
                    {
                        if (UserInfo.bBoy)
                        {
                            yuyinPath = "/Audio/Game/man/" + yuyinPath + ".u3d";
                        }
                        else
                        {
                            yuyinPath = "/Audio/Game/wom/" + yuyinPath + ".u3d";
                        }
                        StartCoroutine(PlayHumanSound(yuyinPath));
                    }
                    msg = ChatDataManager_10901500.Instance.GetChatMessageByKey(msg, UserInfo.bBoy);
                }
                // Long text is cut to 16 characters plus "...", e.g. a 20-character line shows
                // only its first 16.
                if (msg.Length > 16)
                {
                    msg = msg.Substring(0, 16) + "...";
                }
                ChatBox.UILbl_Chat.text = msg;
            }
            // HideChat is scheduled by its string name, so renaming that method silently stops the
            // bubble from hiding.
            Invoke("HideChat", 3);
        }

        private void HideChat()
        {
            ChatBox.gameObject.SetActive(false);
        }

        /// <summary>
        /// Fills slots startIndex through startIndex+cardData.Length-1 with cardData in order, so
        /// CardGroup needs at least that many slots. X uses the absolute slot index: with
        /// startIndex 3 and AddXValue 124, the first card sits at startPosition+372. Each card's Y
        /// is reset to StartCardPositionY, which drops any raise from SetCardNtUp.
        /// </summary>
        public void InitCards(byte[] cardData, int startIndex, float startPosition)
        {
            for (int i = startIndex; i < cardData.Length + startIndex; i++)
            {
                CardGroup[i].transform.localPosition = new Vector3(startPosition + i * AddXValue, CardGroup[i].transform.localPosition.y, CardGroup[i].transform.localPosition.z);
                UICard_10901500 card = CardGroup[i].GetComponent<UICard_10901500>();
                // i-startIndex maps each slot back to data index 0 onward.
                card.CardData = cardData[i - startIndex];
                card.SetCardSprite();
                card.CardStartYPosition = StartCardPositionY;
                card.ResetCardYPosition();
            }
        }

        /// <summary>
        /// Returns the byte last stored in that slot by InitCards.
        /// </summary>
        public byte GetCardData(int cardIndex)
        {
            return CardGroup[cardIndex].GetComponent<UICard_10901500>().CardData;
        }

        /// <summary>
        /// 隐藏手牌
        /// </summary>
        /// <param name="cardIndex"></param>
        public void HideCards(int cardIndex)
        {
            CardGroup[cardIndex].SetActive(false);
        }

        /// <summary>
        /// 显示手牌
        /// </summary>
        /// <param name="cardIndex"></param>
        /// <param name="isBackCard"></param>
        public void ShowCards(int cardIndex, bool isBackCard)
        {
            // Refreshes the sprite from whatever CardData the slot currently holds.
            CardGroup[cardIndex].SetActive(true);
            CardGroup[cardIndex].GetComponent<UICard_10901500>().SetCardSprite();
        }

        /// <summary>
        /// Lowers every card, then raises one card for each byte in bCardUps whose CardData matches
        /// it. A matched card leaves the candidate list, so duplicate bytes raise distinct cards;
        /// e.g. {5,5} raises the first two slots holding 5. Bytes with no match are skipped. Null
        /// or empty input returns before the lowering, so earlier raises stay in place.
        /// </summary>
        public void SetCardNtUp(byte[] bCardUps)
        {
            if (bCardUps == null || bCardUps.Length <= 0)
            {
                return;
            }
            // Works on a copy, so removing matched cards never changes CardGroup itself.
            List<GameObject> AllCardsObj = new List<GameObject>(CardGroup);
            for (int i = 0; i < AllCardsObj.Count; i++)
            {
                UICard_10901500 uiCard = AllCardsObj[i].GetComponent<UICard_10901500>();
                uiCard.ResetCardYPosition();
            }
            for (int i = 0; i < bCardUps.Length; i++)
            {
                byte nitCardUp = bCardUps[i];
                GameObject RemoveObj = null;
                for (int j = 0; j < AllCardsObj.Count; j++)
                {
                    UICard_10901500 uiCard = AllCardsObj[j].GetComponent<UICard_10901500>();
                    if (uiCard.CardData == nitCardUp)
                    {
                        RemoveObj = AllCardsObj[j];
                        uiCard.SetCardUp();
                        break;
                    }
                }
                if (RemoveObj != null)
                {
                    AllCardsObj.Remove(RemoveObj);
                }
            }
        }

        /// <summary>
        /// A voice line plays only for a defined type other than NO_POINT and ERROR_POINT whose
        /// value is at least BULL_SEVEN, from path "nn" + value + ".u3d" in the gender folder;
        /// lower types stay silent. Undefined values are logged and the method returns.
        /// </summary>
        public void PlayKaiPaiSound(int cardType)
        {
            if (UserInfo == null)
            {
                Debug.LogError("UserInfo还没有初始化就访问了，跳过");
                return;
            }
            string audioPath;
            if (UserInfo.bBoy)
            {
                audioPath = "/Audio/Game/man/";
            }
            else
            {
                audioPath = "/Audio/Game/wom/";
            }
            bool isNiu = false;
            if (System.Enum.IsDefined(typeof(NiuCardTypes), cardType))
            {
                if (cardType == (int)NiuCardTypes.NO_POINT || cardType == (int)NiuCardTypes.ERROR_POINT)
                {
                }
                else
                {
                    if (cardType >= (int)NiuCardTypes.BULL_SEVEN)
                    {
                        audioPath += "nn" + cardType + ".u3d";
                        isNiu = true;
                    }
                }
            }
            else
            {
                Debug.LogError("开牌相应数据错误！  cardType:" + cardType);
                return;
            }
            if (isNiu)
            {
                StartCoroutine(PlayHumanSound(audioPath));
            }
        }

        /// <summary>
        /// Sets the hand-type badge to UI_Game_Niu plus the type value (UI_Game_Niu0 for NO_POINT
        /// or ERROR_POINT). For HULU, SIZHA or WUXIAONIU it also starts that animation for 2
        /// seconds. It then lays out and reveals the cards. An undefined cardType is logged and
        /// returns before any widget changes.
        /// </summary>
        public void KaiPai(byte[] bCardNt, byte[] bCardPoint, byte[] bCard, int cardType)
        {
            string SpritePaixingName = "UI_Game_Meiniu";
            int hidePaiXingTime = 0;
            if (System.Enum.IsDefined(typeof(NiuCardTypes), cardType))
            {
                if (cardType == (int)NiuCardTypes.NO_POINT || cardType == (int)NiuCardTypes.ERROR_POINT)
                {
                    SpritePaixingName = "UI_Game_Niu0";
                }
                else
                {
                    SpritePaixingName = "UI_Game_Niu" + cardType;
                }
                if (cardType == (int)NiuCardTypes.BULL_HULU)
                {
                    SpriteAni_HuoLu.gameObject.SetActive(true);
                    SpriteAni_HuoLu.ResetToBeginning();
                    hidePaiXingTime = 2;
                }
                else if (cardType == (int)NiuCardTypes.BULL_SIZHA)
                {
                    SpriteAni_SiZha.gameObject.SetActive(true);
                    SpriteAni_SiZha.ResetToBeginning();
                    hidePaiXingTime = 2;
                }
                else if (cardType == (int)NiuCardTypes.BULL_WUXIAONIU)
                {
                    SpriteAni_WuXiaoNiu.gameObject.SetActive(true);
                    SpriteAni_WuXiaoNiu.ResetToBeginning();
                    hidePaiXingTime = 2;
                }
            }
            else
            {
                Debug.LogError("开牌相应数据错误！  cardType:" + cardType);
                return;
            }

            if (hidePaiXingTime > 0)
            {
                // Invoked by name; InvokeHidePaiXingAni hides all three animations at once.
                Invoke("InvokeHidePaiXingAni", hidePaiXingTime);
            }
            Obj_NiuNiuTishi.SetActive(true);
            (Obj_NiuNiuTishi.transform.FindChild("NiuNiu").GetComponent("UISprite") as UISprite).spriteName = SpritePaixingName;
            // These types show bCard as one run from slot 0. Every other type splits the hand:
            // bCardNt from slot 0 and bCardPoint from slot 3, shifted 14 extra units right to open
            // a visible gap.
            if (cardType == (int)NiuCardTypes.NO_POINT || cardType == (int)NiuCardTypes.ERROR_POINT || cardType == (int)NiuCardTypes.BULL_WUHUANIU
                || cardType == (int)NiuCardTypes.BULL_WUXIAONIU || cardType == (int)NiuCardTypes.BULL_SIZHA
                || cardType == (int)NiuCardTypes.BULL_HULU)
            {
                InitCards(bCard);
            }
            else
            {
                InitCards(bCardNt, 0, StartCardPositionX);
                float startTousPosition = StartCardPositionX + 14;
                InitCards(bCardPoint, 3, startTousPosition);
            }
            ShowOrHideAllCards(true);
            // The own seat's cards are locked against clicks once they are revealed.
            if (IsMyselfGroup)
            {
                SetIsCanHit(false);
            }
        }

        /// <summary>
        /// Sets the badge only: it uses the same sprite naming as KaiPai but does not validate
        /// cardType, play animations or move cards.
        /// </summary>
        public void ShowNiuPai(int cardType)
        {
            string SpritePaixingName = "UI_Game_Meiniu";
            if (cardType == (int)NiuCardTypes.NO_POINT || cardType == (int)NiuCardTypes.ERROR_POINT)
            {
                SpritePaixingName = "UI_Game_Niu0";
            }
            else
            {
                SpritePaixingName = "UI_Game_Niu" + cardType;
            }
            Obj_NiuNiuTishi.SetActive(true);
            (Obj_NiuNiuTishi.transform.FindChild("NiuNiu").GetComponent("UISprite") as UISprite).spriteName = SpritePaixingName;
        }

        private void InvokeHidePaiXingAni()
        {
            SpriteAni_HuoLu.gameObject.SetActive(false);
            SpriteAni_SiZha.gameObject.SetActive(false);
            SpriteAni_WuXiaoNiu.gameObject.SetActive(false);
        }

        /// <summary>
        /// Zero counts as a win. If the chip is hidden, e.g. because no bet flight played this
        /// round, it is shown directly at the tween's end point with the amount.
        /// </summary>
        public void ShowWinLost(int walletMoney)
        {
            if (walletMoney >= 0)
            {
                ChangeChouMa(true, walletMoney);
            }
            else
            {
                ChangeChouMa(false, walletMoney);
            }
            if (!Obj_BetChouMa.activeSelf)
            {
                Obj_BetChouMa.SetActive(true);
                TweenPosition tweenPosition = (Obj_BetChouMa.transform).GetComponent<TweenPosition>();
                if (tweenPosition != null)
                {
                    Obj_BetChouMa.transform.localPosition = tweenPosition.to;
                    tweenPosition.enabled = false;
                }
                Obj_BetChouMa.transform.FindChild("Label").GetComponent<UILabel>().text = walletMoney.ToString();
            }
        }

        /// <summary>
        /// Hiding plays no sound. Showing sets the rob or no-rob sprite and plays the matching
        /// voice, which reads UserInfo.bBoy.
        /// </summary>
        public void ShowOrHideQiangZhuangTishi(bool isShow, bool isQiang)
        {
            Sprite_QiangZhuangTishi.gameObject.SetActive(isShow);
            if (isShow)
            {
                Sprite_QiangZhuangTishi.spriteName = isQiang ? "UI_Game_Qiangzhuang" : "UI_Game_Buqiang";
                string audioPath;
                if (UserInfo.bBoy)
                {
                    audioPath = "/Audio/Game/man/";
                }
                else
                {
                    audioPath = "/Audio/Game/wom/";
                }
                if (isQiang)
                {
                    audioPath += "qiangzhuang.u3d";
                }
                else
                {
                    audioPath += "buqiang.u3d";
                }
                StartCoroutine(PlayHumanSound(audioPath));
            }
        }

        /// <summary>
        /// On a cache hit the clip plays at once. On a miss it loads through CommonManager, plays
        /// in the callback and is stored under its path. Volume follows GameSet.GameMusicVolume at
        /// play time.
        /// </summary>
        public IEnumerator PlayHumanSound(string audioPath)
        {
            if (GameUIManager_10901500.Instance.AudioClipMap.ContainsKey(audioPath))
            {
                Audio_HumamSound.volume = GameSet.GameMusicVolume;
                Audio_HumamSound.clip = GameUIManager_10901500.Instance.AudioClipMap[audioPath];
                Audio_HumamSound.PlayOneShot(GameUIManager_10901500.Instance.AudioClipMap[audioPath]);
            }
            else
            {
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, (audioClip_) =>
                {
                    Audio_HumamSound.volume = GameSet.GameMusicVolume;
                    Audio_HumamSound.clip = audioClip_;
                    Audio_HumamSound.PlayOneShot(audioClip_);
                    GameUIManager_10901500.Instance.AudioClipMap.Add(audioPath, audioClip_);
                }, (uint)255);
            }
            yield return new WaitForSeconds(0.1f);
        }

        public void ShowOrHideZhuangTishi(bool isShow)
        {
            Obj_Zhuang.SetActive(isShow);
        }

        /// <summary>
        /// Loads through CommonManager on every call and neither reads nor fills AudioClipMap.
        /// </summary>
        public void PlayMyZhuangAudio()
        {
            string audioPath;
            if (UserInfo.bBoy)
            {
                audioPath = "/Audio/Game/man/myzhuang.u3d";
            }
            else
            {
                audioPath = "/Audio/Game/wom/myzhuang.u3d";
            }

            Debug.LogWarning(111);
            CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, (audioClip_) =>
            {
                Audio_HumamSound.volume = GameSet.GameMusicVolume;
                Audio_HumamSound.clip = audioClip_;
                Audio_HumamSound.PlayOneShot(audioClip_);
            }, (uint)255);
        }
    }
}
