/*
 * 此文件定义了一个猜颜色开牌的UI面板 
 */
using UnityEngine;
using System.Collections.Generic;



namespace Game_12101100{
    public class UIColorCard : MonoBehaviour { 
        
        #region 数据成员定义
        public UIButton UIBtn_Xiao;
        public UIButton UIBtn_Ping;
        public UIButton UIBtn_Da;
        public UIButton UIBtn_Get;
        public UIButton UIBtn_Exit;
        
        public UILabel UILb_TotalScore;

        // GameObject
        public UIGrid		GridUI;
        public GameObject	Obj_RecordIterm;
        public GameObject Obj_KaiPai;

        public GameObject Go_ColorCard;
        public GameObject Go_Collider_ColorCard;
        public GameObject GO_ColorCard_Win;

        /// <summary>
        /// Set to CARD_TYPE.CARD_MAX when a reveal wins nothing; NextGuessCard treats that value as
        /// the signal to end the guessing round.
        /// </summary>
        private CARD_TYPE mSelectColor;

        /// <summary>  赢得的钱 </summary>
        private long mColorCardMoney;
        /// <summary>
        /// Card byte from the server: the value divided by 16 picks the sprite prefix, and the
        /// value modulo 16 picks the rank, as decoded in RotationCard and SetHistoryCardValue.
        /// </summary>
        private byte mCard;
        /// <summary>
        /// Copy of the server mState for the current reveal; a value of 2 makes NextGuessCard close
        /// the panel after the reveal.
        /// </summary>
        private byte mGuessCardOver;

        /// <summary>
        /// Pool of history item objects under GridUI, reused across refreshes; list position equals
        /// the slot index.
        /// </summary>
        List<GameObject>	mlistRecord = new List<GameObject>();
        #endregion
        
        #region Unity方法


        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start () {
            
            // The four guess buttons share one handler, and OnCardColor tells them apart by
            // UIButton.current.
            EventDelegate.Set(UIBtn_Xiao.onClick, OnCardColor);
            EventDelegate.Set(UIBtn_Ping.onClick, OnCardColor);
            EventDelegate.Set(UIBtn_Da.onClick, OnCardColor);
            EventDelegate.Set(UIBtn_Get.onClick, OnCardColor);
            ShowColorCardHistory();
        }
        
        public void ActiveGuessColor()
        {
            Go_Collider_ColorCard.SetActive(false);
        }

        /// <summary>
        /// Showing the panel resets the card sprite, the win effect and the total label to Money,
        /// and clears the collider so a guess can be made. Hiding it goes through
        /// OverGuessColorCard, which passes the current total to the main win label.
        /// </summary>
        public void ShowColorCard(long Money, bool bShow = true)
        {
            gameObject.SetActive(bShow);
            if (bShow)
            {
                Go_Collider_ColorCard.SetActive(false); 
                InitColorPage(Money);
            }
            else
            {
                OverGuessColorCard(); 
            }
        }

        #endregion

        /// <summary>
        /// Handles the server reply to a guess. For a normal reveal it plays the win or lose
        /// open-card animation, swaps in the real card face halfway through, and runs RotationOver
        /// just after the clip ends.
        /// </summary>
        public void SetColorCardData(GuessColorCard Result)
        { 
            mColorCardMoney = 0;
            
            // States 1 and 3 close the panel at once without a reveal. For state 3 the total label
            // ends up holding mWinMoney2 when that is positive and 0 otherwise, and
            // OverGuessColorCard then copies that value to the main win label.
            if (Result.mState == 1 || Result.mState == 3)
            { 
                if (Result.mState == 3)
                {
                    if (0L < Result.mWinMoney2)
                    { 
                        mColorCardMoney = Result.mWinMoney2;
                    }
                    long TotalScore = long.Parse(UILb_TotalScore.text);
                    TotalScore = mColorCardMoney;
                    UILb_TotalScore.text = TotalScore.ToString();
                }
                
                ShowColorCard(0, false);
                return;
            }
            if (0L < Result.mWinMoney2)
            { 
                mColorCardMoney = Result.mWinMoney2;
            }

            // A reveal with no positive mWinMoney2 keeps the CARD_MAX sentinel, which is how
            // RotationOver and NextGuessCard recognise a loss.
            mSelectColor = CARD_TYPE.CARD_MAX;
            if (0L < Result.mWinMoney2)
            {
                mSelectColor = (CARD_TYPE)Result.mSelectColor;
            }
            mCard = Result.mCard;
            mGuessCardOver = Result.mState; 

            // The default of 1 is always replaced by the length of the clip that is played.
            // Example: a 1.2 s clip calls RotationCard at 0.6 s and RotationOver at 1.3 s.
            float nDelay = 1;
            
            if (0L < Result.mWinMoney2)
            {
                Obj_KaiPai.animation.Play("Kaipai_Win");
                nDelay = Obj_KaiPai.animation.GetClip("Kaipai_Win").length;
            }
            else
            {
                Obj_KaiPai.animation.Play("Kaipai_Lose");
                nDelay = Obj_KaiPai.animation.GetClip("Kaipai_Lose").length;
            }

            // Rewinds every child sprite animation so that a repeated reveal starts from its first
            // frame.
            UISpriteAnimation[] BnnWinAniList = Obj_KaiPai.GetComponentsInChildren<UISpriteAnimation>();
            for (int i = 0; i < BnnWinAniList.Length; i ++){
                if (null != BnnWinAniList[i])
                    BnnWinAniList[i].ResetToBeginning();
            }
            
            Invoke("RotationCard", nDelay/2.0f);
            Invoke("RotationOver", nDelay+0.1f);
        }





        /// <summary>
        /// Selection codes sent to the server: Xiao 0, Da 1, Ping 2, and Get 3. The codes do not
        /// follow button order, so keep them in step with what the server expects.
        /// </summary>
        void OnCardColor()
        {
            
            if (UIButton.current == UIBtn_Xiao)
            {
                SendColorCardToServer(0);
            }
            else if (UIButton.current == UIBtn_Ping)
            {
                SendColorCardToServer(2);
            }
            else if (UIButton.current == UIBtn_Da)
            {
                SendColorCardToServer(1);
            }
            else if (UIButton.current == UIBtn_Get)
            {
                // Get ends the round on the client straight away and passes the current total to
                // the main win label without waiting for a reply.
                SendColorCardToServer(3);
                OverGuessColorCard();
            }

        }
        
        void SendColorCardToServer(byte bSelect)
        {
            GuessColorCard guessColorCard;
            guessColorCard = new GuessColorCard();
            
            guessColorCard.mSelectColor = bSelect;
            Debug.Log ("SendColorCardToServer ");
            GameUIManager_12101100.Instance.SendMessageToServer<GuessColorCard>(guessColorCard,ASS_MSG_TYPE.ASS_GUESSCARDCOLOR);
            // Activates the collider object after each send; ActiveGuessColor, ShowColorCard and
            // NextGuessCard turn it off again.
            Go_Collider_ColorCard.SetActive(true);
        }
        

        
        void InitColorPage(long WinMoney)
        {
            UILb_TotalScore.text = WinMoney.ToString();
            // Resets the card sprite to "0_0", the same name that RotationBackCard sets after a
            // win.
            Go_ColorCard.GetComponent<UISprite>().spriteName = "0_0";
            GO_ColorCard_Win.SetActive(false);
            
            ShowColorCardHistory();
        }
        
        void AddColorCard(byte bCardValue)
        {
            // Removes the oldest entries until fewer than 20 remain, so the shared history never
            // holds more than 20 cards after the add.
            while (20 <= GameUIManager_12101100.Instance.mColorHistory.Count)
            {
                GameUIManager_12101100.Instance.mColorHistory.RemoveAt(0);
            }
            GameUIManager_12101100.Instance.mColorHistory.Add(bCardValue);
        }
        

        
        void SetHistoryCardValue(GameObject Obj, byte CardValue)
        {
            // Only the low nibble is the rank. Rank 13 shows "A"; any other rank is shown as
            // rank+1, with 11, 12 and 13 becoming J, Q and K. Example: byte 37 gives 37%16=5,
            // shown as "6"; byte 26 gives 10, shown as "J".
            CardValue %= 16;
            string strValue = CardValue.ToString();
            if (13 == CardValue)
            {
                strValue = "A"; 
            }
            else
            {
                CardValue++;
                if (11 == CardValue)
                {
                    strValue = "J";
                }
                else if (12 == CardValue)
                {
                    strValue = "Q";
                }
                else if (13 == CardValue)
                {
                    strValue = "K";
                }
                else
                {
                    strValue = CardValue.ToString();
                }
            }
			
            UILabel LabelUI = Obj.GetComponent<UILabel>();
            LabelUI.text = strValue;
        }
        
        /// <summary>
        /// Returns the pooled item at nIndex or creates a new one under GridUI. Callers ask for
        /// indices in ascending order from 0, so a new item always lands at list position nIndex.
        /// </summary>
        GameObject GetRecordIterm(int nIndex)
        {
            if (nIndex < mlistRecord.Count)
            {
                return mlistRecord[nIndex];
            }
			
            GameObject newGameObject = Instantiate(Obj_RecordIterm) as GameObject;
            newGameObject.name = "iterm " + nIndex.ToString();
            newGameObject.transform.parent = GridUI.gameObject.transform;
            newGameObject.transform.localPosition = Vector3.zero;
            newGameObject.transform.localScale = Vector3.one;
			
            newGameObject.SetActive(true);
			
            mlistRecord.Add(newGameObject);
            GridUI.Reposition();
			
            return newGameObject;
		}
        
        /// <summary>
        /// Walks the history from newest to oldest, so slot 0 shows the latest card. Example: with
        /// 3 cards, slot 0 shows entry 2 and slot 2 shows entry 0. Pooled slots beyond the history
        /// count are hidden.
        /// </summary>
        void ShowColorCardHistory()
        {
            int nIndex = GameUIManager_12101100.Instance.mColorHistory.Count-1;
            for (int i = nIndex; 0 <= i; i--)
            {
                GameObject Obj = GetRecordIterm(nIndex-i);
                SetHistoryCardValue(Obj, GameUIManager_12101100.Instance.mColorHistory[i]);
            }
            
            for (int i = GameUIManager_12101100.Instance.mColorHistory.Count; i < mlistRecord.Count; i++)
            {
                GetRecordIterm(i).SetActive(false);
            }
            
            GridUI.Reposition();
        }
        
        /// <summary>
        /// Hides the panel, copies the running total into the main win label, and then resets the
        /// panel to a total of 0.
        /// </summary>
        public void OverGuessColorCard()
        {
            gameObject.SetActive(false);
            GameUIManager_12101100.Instance.UILb_WinMoney.text = UILb_TotalScore.text;
            
            InitColorPage(0);
        }

        
        void RotationCard()
        {
            // Sprite name is "prefix_rank". The prefix is the card byte divided by 16, plus 1.
            // Rank 13 maps to 1 and any other rank to rank+1. Example: byte 44 gives "3_13", and
            // byte 13 gives "1_1".
            int nPre = mCard / 16 + 1;
            int nBan = mCard % 16;
            if (13 == nBan)
            {
                nBan = 1;
            }
            else
            {
                nBan++;
            }
            UISprite Spr_Card = Go_ColorCard.GetComponent<UISprite>();
            Spr_Card.spriteName = nPre + "_" + nBan;
        }
        
        void RotationOver()
        {
            Debug.Log("RotationOver"); 
            Obj_KaiPai.animation.Rewind();
            // The card enters the history only once the reveal has finished, so the list updates
            // after the flip.
            AddColorCard(mCard);
            ShowColorCardHistory();
            // A win adds mColorCardMoney to the parsed total, which works because this panel only
            // ever writes whole numbers to the label. It then plays the win effect and moves on
            // after 2 s; a loss sets the total to 0 and moves on after 1 s.
            if (0 < mColorCardMoney)
            {
                long TotalScore = long.Parse(UILb_TotalScore.text);
                TotalScore += mColorCardMoney;
                UILb_TotalScore.text = TotalScore.ToString();
                 
                GO_ColorCard_Win.SetActive(true);
                Animation GO_ColorCard_WinAni = GO_ColorCard_Win.GetComponent<Animation>();
                GO_ColorCard_WinAni.Play();
                
                Invoke("DelayColorCard", 2);
                GameUIManager_12101100.Instance.PlayMusic(MusicKind.MUSIC_CARDCOLOR_WIN, false);
            }
            else
            {
                UILb_TotalScore.text = "0"; 
                Invoke("NextGuessCard", 1);
                GameUIManager_12101100.Instance.PlayMusic(MusicKind.MUSIC_CARDCOLOR_LOSE, false);
            }
        }
        
        /// <summary>
        /// Starts a 0.4 s rotation tween, sets the card sprite back to "0_0" at 0.25 s so it
        /// changes mid-turn, and calls NextGuessCard at 0.5 s.
        /// </summary>
        void DelayColorCard()
        {
            Invoke("NextGuessCard", 0.5f);
            TweenRotation Go_ColorCardEnd2 = Go_ColorCard.GetComponent<TweenRotation>();
            Go_ColorCardEnd2.enabled = true;
            Go_ColorCardEnd2.duration = 0.4f;
            Go_ColorCardEnd2.ResetToBeginning();
            Go_ColorCardEnd2.PlayForward();
            
            Invoke("RotationBackCard", 0.25f);
        }
        
        void RotationBackCard()
        {
            Go_ColorCard.GetComponent<UISprite>().spriteName = "0_0";
        }
        
        void NextGuessCard()
        {
            
            
            // A loss (the CARD_MAX sentinel) sets the main win label to 0, and state 2 puts the
            // total there instead; either case then closes the panel. Otherwise the collider and
            // win effect are cleared so the player can guess again.
            if (mSelectColor == CARD_TYPE.CARD_MAX || mGuessCardOver == 2)
            {
                GameUIManager_12101100.Instance.UILb_WinMoney.text = "0";
                if (mGuessCardOver == 2)
                {
                    GameUIManager_12101100.Instance.UILb_WinMoney.text = UILb_TotalScore.text;
                }
                OverGuessColorCard();
            }
            else
            {
                Go_Collider_ColorCard.SetActive(false);
                GO_ColorCard_Win.SetActive(false);
            }
        }      
    }
}
