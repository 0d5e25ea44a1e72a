/*
 * Drives one cell of a bonus grid, which shows a start marker, a gold amount, a bomb or an empty
 * slot. SetItemProperty first hides every child visual, then re-enables only the ones for the new
 * property and sets the matching background. SetItemProperty_Gold also writes the amount into the
 * label. ChangeItemProperty reveals the cell: gold plays its label tween and turns the cell empty,
 * while a bomb plays its explosion and stays a bomb. The current property lives in mItemProperty,
 * which the delayed PlayGoldAnimation and ChangeItemProperty both read.
 */
using System;


using UnityEngine;

using TorriZa_10003100;


namespace _10003100
{
    public class UIBonusPositionItem_10003100 : MonoBehaviour
    {
        #region 变量
        public UISprite mSpriteBackground;  //背景

        public UILabel mLabelItemGold;  //显示的金币数

        public UISpriteAnimation mAnimItemGold;  //金币奖励动画
        public UISpriteAnimation mAnimItemBomb;  //炸弹爆炸动画

        public UISprite mSpriteUIBomb;  //炸弹显示

        /// <summary>
        /// Holds the property set most recently; ChangeItemProperty decides what to reveal from it,
        /// and PlayGoldAnimation checks it after its delay.
        /// </summary>
        private BONUS_ITEM_PROPERTY mItemProperty = BONUS_ITEM_PROPERTY.ITEM_PROPERTY_START; //开始属性

        private bool mbAnimGoldUpdate = false;
        private int mnMoveSpeed = 10;
        #endregion

        #region Event

        void update()
        {
            if (mbAnimGoldUpdate)
            {

            }
        }

        #endregion

        /// <summary>
        /// item背景状态设计
        /// </summary>
        public enum BONUS_ITEM_BG_STATUS
        {
            ITEM_STATUS_START, //开始状态 红的状态
            ITEM_STATUS_NORMAL, //金币正常状态,绿的状态
            ITEM_STATUS_BOMING, //金币爆炸状态
            ITEM_STATUS_EMPTY, //空格状态,暗的
        }
        /// <summary>
        /// The child named "green" is hidden first and shown again only for ITEM_STATUS_EMPTY, so
        /// START, NORMAL and BOMING all end with it hidden.
        /// </summary>
        public void SetItemBackgroundStatus(BONUS_ITEM_BG_STATUS bgStatus)
        {
            //绿色的
            Transform transSpriteBG = UICommonHelp_10003100.GetChildByName(this.transform, "green");

            // If the cell has no "green" child, every status leaves the background unchanged.
            if (transSpriteBG != null)
            {
                //隐藏掉,以便于判断是否是空格状态
                UICommonHelp_10003100.SetActiveStatus(false, transSpriteBG.gameObject);

            }

            switch (bgStatus)
            {
                case BONUS_ITEM_BG_STATUS.ITEM_STATUS_START:
                    break;
                case BONUS_ITEM_BG_STATUS.ITEM_STATUS_NORMAL:
                case BONUS_ITEM_BG_STATUS.ITEM_STATUS_BOMING:
                    break;
                case BONUS_ITEM_BG_STATUS.ITEM_STATUS_EMPTY:

                    if (transSpriteBG != null)
                    {
                        UICommonHelp_10003100.SetActiveStatus(true, transSpriteBG.gameObject);


                    }

                    break;
            }
        }

        /// <summary>
        /// bonusItem属性枚举
        /// </summary>
        public enum BONUS_ITEM_PROPERTY
        {
            ITEM_PROPERTY_START, //红色的机会时间
            ITEM_PROPERTY_GOLD, //金币属性
            ITEM_PROPERTY_BOMB,  //炸弹属性
            ITEM_PROPERTY_EMPTY, //空格属性
        }
        /// <summary>
        /// Hiding all four visuals before the switch means no visual from the previous property
        /// stays on; each case turns back on only what it needs.
        /// </summary>
        public void SetItemProperty(BONUS_ITEM_PROPERTY itemProperty)
        {
            mItemProperty = itemProperty;

            // The bool cast uses Unity's object check, so a missing or destroyed reference is
            // skipped instead of throwing.
            if ((bool)this.mLabelItemGold)
            {
            
                this.mLabelItemGold.gameObject.SetActive(false);
            }

            if ((bool)this.mAnimItemGold)
            {
                this.mAnimItemGold.gameObject.SetActive(false);
            }

            if ((bool)this.mAnimItemBomb)
            {
                this.mAnimItemBomb.gameObject.SetActive(false);
            }

            if ((bool)this.mSpriteUIBomb)
            {
                this.mSpriteUIBomb.gameObject.SetActive(false);
            }

            switch (itemProperty)
            {
                case BONUS_ITEM_PROPERTY.ITEM_PROPERTY_START:
                    SetItemBackgroundStatus(BONUS_ITEM_BG_STATUS.ITEM_STATUS_START);
                    break;
                case BONUS_ITEM_PROPERTY.ITEM_PROPERTY_GOLD:
                    {
                        if ((bool)this.mLabelItemGold)
                        {
                            this.mLabelItemGold.gameObject.SetActive(true);
                        }
                        if ((bool)this.mAnimItemGold)
                        {
                            this.mAnimItemGold.gameObject.SetActive(true);

                            this.mAnimItemGold.ResetToBeginning();

                            // The integer Random.Range excludes its maximum, so the value is 10 to
                            // 59 and the delay 0.10 to 0.59 seconds; a draw of 37 waits 0.37 s.
                            // This staggers the gold animations across cells.
                            int nRandomValue=UnityEngine.Random.Range(10,60);
                            float fTimeEffectDelay=nRandomValue/100.0f;

                            // Invoke looks the method up by its name string, so renaming
                            // PlayGoldAnimation silently stops the animation.
                            Invoke("PlayGoldAnimation",fTimeEffectDelay);

                        }

                        SetItemBackgroundStatus(BONUS_ITEM_BG_STATUS.ITEM_STATUS_NORMAL);
                    }
                    break;
                case BONUS_ITEM_PROPERTY.ITEM_PROPERTY_BOMB:
                    {
                        //默认的炸弹显示
                        if ((bool)this.mSpriteUIBomb)
                        {
                            this.mSpriteUIBomb.gameObject.SetActive(true);
                        }

                        // A bomb cell uses the same NORMAL background as a gold cell; only
                        // mSpriteUIBomb tells them apart until the reveal.
                        SetItemBackgroundStatus(BONUS_ITEM_BG_STATUS.ITEM_STATUS_NORMAL);
                    }
                    break;
                case BONUS_ITEM_PROPERTY.ITEM_PROPERTY_EMPTY:
                    {
                        SetItemBackgroundStatus(BONUS_ITEM_BG_STATUS.ITEM_STATUS_EMPTY);

                    }
                    break;
            }
        }

        public void PlayGoldAnimation()
        {
            // The property may have changed during the random delay. If the cell has meanwhile
            // become empty or a bomb, the queued call does nothing.
            if (this.mItemProperty == BONUS_ITEM_PROPERTY.ITEM_PROPERTY_GOLD)
            {
                if ((bool)this.mAnimItemGold)
                {
                    this.mAnimItemGold.ResetToBeginning();
                    this.mAnimItemGold.Play();

                }
            }
        }


        /// <summary>
        /// SetItemProperty must run first, because it hides and reactivates the label; the text is
        /// written afterwards.
        /// </summary>
        public void SetItemProperty_Gold(int nGold)
        {
            SetItemProperty(BONUS_ITEM_PROPERTY.ITEM_PROPERTY_GOLD);

            if ((bool)this.mLabelItemGold)
            {
                this.mLabelItemGold.text = nGold.ToString();
            }


        }

        /// <summary>
        /// Returns the property the cell had before the call. Gold becomes EMPTY, and bomb stays
        /// BOMB, so a second call replays the explosion. START and EMPTY cells come back unchanged,
        /// with no visual change.
        /// </summary>
        public BONUS_ITEM_PROPERTY ChangeItemProperty()
        {
            BONUS_ITEM_PROPERTY itemProperty=this.mItemProperty;

            if (this.mItemProperty == BONUS_ITEM_PROPERTY.ITEM_PROPERTY_GOLD)
            {
                if ((bool)this.mLabelItemGold)
                {

                    TweenPosition tweenPos = this.mLabelItemGold.GetComponent<TweenPosition>();

                    // With a TweenPosition, the label stays active and is animated away; without
                    // one, it is hidden at once.
                    if ((bool)tweenPos)
                    {
                        tweenPos.enabled = true;
                        tweenPos.PlayForward();

                    }
                    else
                    {
                        this.mLabelItemGold.gameObject.SetActive(false);
                    }
                }

                SetItemBackgroundStatus(BONUS_ITEM_BG_STATUS.ITEM_STATUS_EMPTY);

                // Setting EMPTY here means a later ChangeItemProperty on this cell does nothing
                // and returns EMPTY.
                mItemProperty = BONUS_ITEM_PROPERTY.ITEM_PROPERTY_EMPTY;
            }
            else if (this.mItemProperty == BONUS_ITEM_PROPERTY.ITEM_PROPERTY_BOMB)
            {
                //炸弹爆炸的
                if ((bool)this.mAnimItemBomb)
                {

                    this.mAnimItemBomb.gameObject.SetActive(true);

                    this.mAnimItemBomb.ResetToBeginning();
                    this.mAnimItemBomb.Play();


                }
                //默认的炸弹显示
                if ((bool)this.mSpriteUIBomb)
                {
                    this.mSpriteUIBomb.gameObject.SetActive(false);
                }

                SetItemBackgroundStatus(BONUS_ITEM_BG_STATUS.ITEM_STATUS_BOMING);

                mItemProperty = BONUS_ITEM_PROPERTY.ITEM_PROPERTY_BOMB;
                
            }

            return itemProperty;
        }

    }
}
