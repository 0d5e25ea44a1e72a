/*
 * Shows one playing card on an NGUI sprite. A packed card byte is decoded into suit and rank child
 * sprites, with a separate animated layout for jokers. UpdateCardStatus swaps the card face
 * between normal, highlighted and coloured cover sprites. It names each sprite from the enum's
 * Description text and takes the base depth from the GameObject's numeric name. The card rises or
 * drops on selection, and NGUI hover and drag-out messages tint it. RotateCardByScale squashes the
 * card to zero width, shifts it and restores the normal face; ResetCardByPostion tweens it back by
 * the same distance.
 */
using System.ComponentModel;


using UnityEngine;


using TorriZa_10003100;


namespace _10003100
{
    [RequireComponent(typeof(UISprite))]
    public class UICard_10003100 : MonoBehaviour
    {
        /// <summary>
        /// A packed card byte: the high nibble selects suit or joker and the low nibble the rank. A
        /// value of 0 means no card, and SetCardSprite then hides the object.
        /// </summary>
        private byte _cardData;
        /// <summary>
        /// Toggled only through SetCardUp and SetCardDown; OnDragOut reads it to decide whether to
        /// reset the face.
        /// </summary>
        [HideInInspector]
        public bool CardIsUp = false;
        /// <summary>
        /// When false, OnSelectCard leaves the card where it is.
        /// </summary>
        [HideInInspector]
        public bool IsCanHit = false;
        /// <summary>
        /// Chooses the cover sprite prefix and size in UpdateCardStatus, which also overwrites it
        /// with its isSelf argument.
        /// </summary>
        public bool IsSelfCard;

        protected State mState;
        /// <summary>
        /// The resting local y; SetCardUp adds CardUpDistance to it, so 0 and the default 60 give a
        /// raised y of 60.
        /// </summary>
        public int CardNormalDistance;

        public Color ColorHover = new Color(1f, 1f, 1f, 1f);
        public Color ColorDefault = new Color(1f, 1f, 1f, 1f);
        public float ChangeColorTime = 0.2f;
        public int CardUpDistance = 60;

        /// <summary>
        /// Local positions for the rank sprite and the two suit sprites of a normal card.
        /// </summary>
        public Vector3 NumPosition = new Vector3(-54f, 74f, 0);
        public Vector3 HuaSe00Position = new Vector3(-55f, 27f, 0);
        public Vector3 HuaSe01Position = new Vector3(20f, -46f, 0f);

        /// <summary>
        /// Local positions for the rank sprite and the centred suit sprite of a joker.
        /// </summary>
        public Vector3 WangNumPosition = new Vector3(-2f, 72f, 0f);
        public Vector3 WangHuaSePosition = new Vector3(0f, -17f, 0f);

        /// <summary>
        /// Records the last status passed to UpdateCardStatus after the depth check succeeded.
        /// </summary>
        public CardStatus TempCardStatus = CardStatus.Normal;
        /// <summary>
        /// Filled by SetCardSprite with the decoded suit, rank and raw byte as text.
        /// </summary>
        public string TempTestData;

        /// <summary>
        /// Each Description string is read by GetEnumDescription as the sprite name. For the three
        /// Cover values, UpdateCardStatus wraps it in a card back prefix.
        /// </summary>
        public enum CardStatus
        {
            /// <summary>
            /// 正常状态
            /// </summary>
            [Description("card_01")]
            Normal,
            /// <summary>
            /// 选择中状态
            /// </summary>
            [Description("pic_card_xuangzhong02")]
            Yellow,
            /// <summary>
            /// 已选择2状态，覆盖选择中状态
            /// </summary>
            [Description("blue_01")]
            CoverBlue,
            /// <summary>
            /// 已选择1状态，覆盖选择中状态
            /// </summary>
            [Description("red_01")]
            CoverRed,
            /// <summary>
            /// 已选择1状态，覆盖选择中状态
            /// </summary>
            [Description("yellow_01")]
            CoverYellow,
        }
        public enum State
        {
            /// <summary>
            /// 正常状态
            /// </summary>
            Normal,
            /// <summary>
            /// 鼠标悬浮的状态
            /// </summary>
            Hover,
            /// <summary>
            /// 鼠标按下的状态
            /// </summary>
            Pressed,
            Disabled
        }

        /// <summary>
        /// Both default colours are opaque white, so hovering shows no change unless the inspector
        /// sets ColorHover differently.
        /// </summary>
        protected virtual void OnHover(bool isOver)
        {
            SetState(isOver ? State.Hover : State.Normal);
        }


        /// <summary>
        /// Clears the hover tint, then restores the Normal face only for a card that is not raised.
        /// </summary>
        protected virtual void OnDragOut()
        {
            SetState(State.Normal);
            if (!CardIsUp)
            {
                //在欠顺序执行的情况下。卡牌会变为正常值 。 层次会有问题
                UpdateCardStatus(CardStatus.Normal, IsSelfCard);
            }
        }

        /// <summary>
        /// The state check stops repeated hover messages from restarting the colour tween. Every
        /// state except Hover tweens back to ColorDefault.
        /// </summary>
        private void SetState(State state)
        {
            if (mState != state)
            {
                mState = state;
                switch (state)
                {
                    case State.Hover:
                        TweenColor.Begin(gameObject, ChangeColorTime, ColorHover);
                        break;
                    default:
                        TweenColor.Begin(gameObject, ChangeColorTime, ColorDefault);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the up state after the toggle, or the current state unchanged when IsCanHit is
        /// false.
        /// </summary>
        public bool OnSelectCard()
        {
            if (IsCanHit)
            {
                if (CardIsUp)
                {
                    SetCardDown();
                }
                else
                {
                    SetCardUp();
                }
            }
            return CardIsUp;
        }

        /// <summary>
        /// Does nothing for an inactive object. Otherwise the object's name is the base depth, e.g.
        /// a card named "12". Normal or Yellow gives depth 12. CoverBlue gives depth 15 with sprite
        /// "card_paibei_blue_01" at 160×210 for the player's own card, or
        /// "card_paibei_left_blue_01" at 164×220 otherwise.
        /// </summary>
        public void UpdateCardStatus(CardStatus cardColor, bool isSelf)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            int depth = 0;
            // A name that is not an integer returns before anything changes, including IsSelfCard.
            if (!int.TryParse(gameObject.name, out depth))
            {
                Debug.Log("卡牌名称 定义的depth 被修改！ 请还原！");
                return;
            }
            IsSelfCard = isSelf;
            UISprite sp = gameObject.GetComponent<UISprite>();
            // Resetting the scale to one also undoes the zero width left by RotateCardByScale.
            gameObject.transform.localScale = Vector3.one;

            if ((bool)sp)
            {
                string strSpriteName = CommonHelp_10003100.GetEnumDescription(cardColor);

                TempCardStatus = cardColor;
                switch (cardColor)
                {
                    case CardStatus.Normal:
                    case CardStatus.Yellow:
                        sp.depth = depth;
                        UICommonHelp_10003100.SetIcon(sp, strSpriteName);
                        break;
                    case CardStatus.CoverBlue:
                    case CardStatus.CoverRed:
                    case CardStatus.CoverYellow:
                        // Raising the depth by 3 puts the cover sprite above the base depth used
                        // by the Normal and Yellow faces.
                        sp.depth = depth + 3;

                        if (IsSelfCard)
                        {
                            strSpriteName = string.Format("card_paibei_{0}",    strSpriteName);
                            sp.width = 160;
                            sp.height = 210;
                        }
                        else
                        {
                            strSpriteName = string.Format("card_paibei_left_{0}",    strSpriteName);
                            sp.width = 164;
                            sp.height = 220;
                        }
                        UICommonHelp_10003100.SetIcon(sp, strSpriteName, false);
                        break;
                }
            }
        }



        /// <summary>
        /// 设置卡牌数据
        /// </summary>
        public void SetCardData(byte byCardValue)
        {
            // Only stores the byte; SetCardSprite must be called afterwards to redraw.
            this._cardData = byCardValue;
        }

        /// <summary>
        /// 获取卡牌数据
        /// </summary>
        /// <returns></returns>
        public byte GetCardData()
        {
            return this._cardData;
        }

        /// <summary>
        /// 设置卡牌的显示
        /// </summary>
        public void SetCardSprite()
        {
            // A byte cannot be negative, so only 0 takes this branch; it deactivates the card.
            if (_cardData <= 0)
            {
                UICommonHelp_10003100.SetActiveStatus(false, this.gameObject);
                return;
            }
            //设置图片
            //黑 0x00 方块 0x10 梅花 0x20 红心 0x30
            //数值 2--A：2-14    小大王：0x4E,0x4F
            int cbSpadeColor = ((_cardData & 0xF0) / 16) + 1;
            // The suit is the high nibble plus 1 and the rank the low nibble mod 14 plus 1. For
            // example, 0x1C gives suit 2 and rank 13, and 0x1D gives rank 14, which becomes 1
            // below. Jokers 0x4E and 0x4F give suit 5 with ranks 1 and 2.
            int cbCardValue = ((_cardData & 0x0F) % 14) + 1;
            TempTestData = string.Format("{0},{1}={2}", cbSpadeColor, cbCardValue, _cardData);
            // Rank 14, from low nibble 13, is drawn as 1, the ace.
            if (cbCardValue == 14)
            {
                cbCardValue = 1;
            }
            UICommonHelp_10003100.SetActiveStatus(true, this.gameObject);
            //设置Num
            Transform transNum = UICommonHelp_10003100.GetChildByName(this.transform, "Num");

            UISpriteAnimation spAnimationNum = transNum.GetComponent<UISpriteAnimation>();

            // Suit 5 or above means a high nibble of 4 or more, the joker range. Here the rank
            // sprite becomes a looping animation instead of a fixed image.
            if (cbSpadeColor >= 5)//王
            {
                if (spAnimationNum == null)
                    spAnimationNum = transNum.gameObject.AddComponent<UISpriteAnimation>();
                spAnimationNum.enabled = true;
                // Six frames per second cycle the sprites whose names begin with
                // "anm_card_joker_".
                spAnimationNum.framesPerSecond = 6;//小王颜色发光时间
                spAnimationNum.namePrefix = "anm_card_joker_";
                spAnimationNum.loop = true;
                SetCardKing(cbCardValue);
            }
            else
            {
                // A card reused after showing a joker must stop that animation, or it would keep
                // replacing the rank sprite.
                if (spAnimationNum != null)
                    spAnimationNum.enabled = false;
                SetCardNormal(cbSpadeColor, cbCardValue);
            }
        }

        /// <summary>
        /// Hides the corner suit and centres huase01 with the joker picture. num is the decoded
        /// rank, 1 or 2.
        /// </summary>
        private void SetCardKing(int num)
        {
            Transform transTemp = UICommonHelp_10003100.GetChildByName(this.transform, "huase00");
            Transform transHuaSe1 = UICommonHelp_10003100.GetChildByName(this.transform, "huase01");

            if (transTemp)
            {
                UICommonHelp_10003100.SetActiveStatus(false, transTemp.gameObject);
            }

            if (transHuaSe1)
            {
                UICommonHelp_10003100.SetActiveStatus(true, transHuaSe1.gameObject);
                UISprite spHuase1 = transHuaSe1.GetComponent<UISprite>();
                if (spHuase1)
                {
                    spHuase1.transform.localPosition = this.WangHuaSePosition;
                }
                // Rank 2, from 0x4F, selects the "dawan" image, and rank 1, from 0x4E, the
                // "xiaowan" image.
                if (num > 1)
                {
                    UICommonHelp_10003100.SetIcon(spHuase1, "pic_card_dawan", false);
                }
                else
                {
                    UICommonHelp_10003100.SetIcon(spHuase1, "pic_card_xiaowan", false);

                }
            }

            //设置Num
            Transform transNum = UICommonHelp_10003100.GetChildByName(this.transform, "Num");
            if (transNum)
            {
                UICommonHelp_10003100.SetActiveStatus(true, transNum.gameObject);
                transNum.transform.localPosition = this.WangNumPosition;
            }
        }
        /// <summary>
        /// Suits 1 to 4 map to diamonds, meihua, hearts and spade; diamonds and hearts use red rank
        /// digits. Both suit children get the same image at different positions.
        /// </summary>
        private void SetCardNormal(int color, int num)
        {
            Transform transTemp = UICommonHelp_10003100.GetChildByName(this.transform, "huase00");
            Transform transHuaSe1 = UICommonHelp_10003100.GetChildByName(this.transform, "huase01");

            string strHuaSe = string.Empty;
            bool isRedCard = false;
            switch (color)
            {
                case 1:
                    strHuaSe = "card_big_diamonds";
                    isRedCard = true;
                    break;
                case 2:
                    strHuaSe = "card_big_meihua";
                    isRedCard = false;
                    break;
                case 3:
                    strHuaSe = "card_big_hearts";
                    isRedCard = true;
                    break;
                case 4:
                    strHuaSe = "card_big_spade";
                    isRedCard = false;
                    break;
                default:
                    break;
            }

            if (transTemp)
            {
                UICommonHelp_10003100.SetActiveStatus(true, transTemp.gameObject);
                UISprite spHuase1 = transTemp.GetComponent<UISprite>();
                if (spHuase1)
                {
                    UICommonHelp_10003100.SetIcon(spHuase1, strHuaSe, false);
                    spHuase1.transform.localPosition = this.HuaSe00Position;
                }
            }

            if (transHuaSe1)
            {
                UICommonHelp_10003100.SetActiveStatus(true, transHuaSe1.gameObject);

                UISprite spHuase1 = transHuaSe1.GetComponent<UISprite>();

                UICommonHelp_10003100.SetIcon(spHuase1, strHuaSe, false);
                if (spHuase1)
                {
                    spHuase1.transform.localPosition = this.HuaSe01Position;
                }
            }

            //设置Num
            Transform transNum = UICommonHelp_10003100.GetChildByName(this.transform, "Num");
            if (transNum)
            {
                UICommonHelp_10003100.SetActiveStatus(true, transNum.gameObject);

                UISprite spHuase1 = transNum.GetComponent<UISprite>();
                // The rank appears twice, the second time padded to two digits. Red suit with rank
                // 12 gives "num_red_12_12", and black with rank 1 gives "num_hei_1_01".
                string strTemp = string.Format("num_{0}_{1}_{2:d2}", isRedCard ? "red" : "hei", num, num);
                if (spHuase1)
                {
                    UICommonHelp_10003100.SetIcon(spHuase1, strTemp);
                    spHuase1.transform.localPosition = this.NumPosition;
                }
            }
        }

        /// <summary>
        /// 卡牌弹起
        /// </summary>
        public void SetCardUp()
        {
            CardIsUp = true;
            // Only y changes, to CardNormalDistance + CardUpDistance; x and z keep their current
            // values.
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.CardNormalDistance + this.CardUpDistance, this.transform.localPosition.z);
        }

        /// <summary>
        /// 卡牌收回
        /// </summary>
        public void SetCardDown()
        {
            CardIsUp = false;
            // Returns y to CardNormalDistance, which holds no matter how far the card was raised.
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.CardNormalDistance, this.transform.localPosition.z);
        }

        /// <summary>
        /// 缩放卡牌
        /// </summary>
        public void RotateCardByScale(int moveDistance = 160, float timeTweenScaleDelay = 0.1f, float timeTweenScale = 0.2f)
        {
            // After timeTweenScaleDelay, squashes the x scale from its current value to 0 over
            // timeTweenScale. When finished, it shifts the card right by moveDistance and restores
            // the Normal face. With the defaults, that is a 0.1 s wait, a 0.2 s squash and a 160
            // unit shift.
            TweenScale tweenScale = this.gameObject.GetComponent<TweenScale>();
            if (tweenScale == null)
            {
                tweenScale = this.gameObject.AddComponent<TweenScale>();
            }

            Vector3 v3ScaleNew = this.gameObject.transform.localScale;

            tweenScale.enabled = true;
            tweenScale.duration = timeTweenScale;
            tweenScale.from = v3ScaleNew;
            tweenScale.delay = timeTweenScaleDelay;


            v3ScaleNew.x = 0f;
            tweenScale.to = v3ScaleNew;

            tweenScale.PlayForward();
            // EventDelegate.Set replaces earlier handlers, so repeated calls do not stack finish
            // callbacks.
            EventDelegate.Set(tweenScale.onFinished, delegate()
            {
                //移动位置
                //向正前方移动
                GameObject.DestroyImmediate(tweenScale);
                // The tween is destroyed before the move, so the next call adds a fresh
                // TweenScale. The x shift then uses the position the card has once the squash
                // ends.
                Vector3 v3Pos = this.gameObject.transform.localPosition;
                v3Pos.x = v3Pos.x + moveDistance;


                this.gameObject.transform.localPosition = v3Pos;


                // Full width returns only through the scale reset inside UpdateCardStatus. If that
                // method returns early, the card stays at zero width.
                UpdateCardStatus(CardStatus.Normal, IsSelfCard);
            }
             );


        }

        /// <summary>
        /// 设置卡牌的位置，让卡牌返回缩放时候的出事位置
        /// </summary>
        public void ResetCardByPostion(int moveDistance = 160, float timeTweenScaleDelay = 0.1f, float timeTweenPostion = 0.2f)
        {
            // Tweens from the current position to x minus moveDistance after the delay, which
            // reverses the shift made by RotateCardByScale when both use the same distance.
            TweenPosition tweenPostion = this.gameObject.GetComponent<TweenPosition>();
            if (tweenPostion == null)
            {
                tweenPostion = this.gameObject.AddComponent<TweenPosition>();
            }

            Vector3 v3Pos = this.gameObject.transform.localPosition;

            tweenPostion.enabled = true;
            tweenPostion.from = v3Pos;
            tweenPostion.delay = timeTweenScaleDelay;
            tweenPostion.duration = timeTweenPostion;

            v3Pos.x = v3Pos.x - moveDistance;
            tweenPostion.to = v3Pos;

            tweenPostion.PlayForward();
        }
    }
}
