/*
 * Shows the large face of a gamble card. SetCardData stores the byte and immediately redraws it,
 * and SetBackCardSprite shows the card back instead. SetCardSprite draws jokers as a full
 * background picture. For other cards it decodes suit and rank into corner numbers, corner suits,
 * pip images and a J/Q/K picture. SetDepth puts the card sprite at a given depth and every child
 * sprite one above it.
 */
using UnityEngine;


using TorriZa_10003100;


namespace _10003100
{
    [RequireComponent(typeof(UISprite))]
    public class UIGambleCard_10003100 : MonoBehaviour
    {
        public byte CardData;  //卡牌值

        //记录卡牌的数字
        public UISprite mSpriteCardNumberUp; //上部数字
        /// <summary>
        /// The upper and lower rank sprites always receive the same sprite name.
        /// </summary>
        public UISprite mSpriteCardNumberDown; //下部数字
        public UISprite mSpriteCardColorUp; //上部的花色
        public UISprite mSpriteCardNColorDown;  //下部的花色
        public UISprite mSpriteCardBackground; //演示数字的背景J Q K 小王 大王的背景
        public UISprite mSpriteAnimKingX; //王拿出背后发光的
        /// <summary>
        /// Starts as an empty array, so the pip loops do nothing when no images are assigned.
        /// </summary>
        public UISprite[] mSpriteColorImageList=new UISprite[0];


        #region Event
        /// <summary>
        /// 设置背景的一面的纹理
        /// </summary>
        public void SetBackCardSprite()
        {
            // Only swaps the root sprite to the back image "0_0"; child sprites keep their active
            // state.
            UISprite sprite = this.GetComponent<UISprite>();
            sprite.spriteName = "0_0";
        }

        /// <summary>
        /// 卡牌写入值转换到可以显示的值 0x01 不能显示出来 0x11花色
        /// </summary>
        public void SetCardSprite()
        {
            // Index order matters: the suit index from the high nibble picks the name, so high
            // nibble 0 is diamonds and 2 is hearts.
            string[] szCardNameList=new string[]{"diamonds", "meihua", "hearts", "spade"};
            UISprite sprite = this.GetComponent<UISprite>();
            sprite.spriteName = "car_dapai";

            // 78 and 79 are 0x4E and 0x4F, the jokers. They return before any rank or suit sprite
            // is set.
            if (this.CardData == 78)			//小王
            {
                this.mSpriteCardBackground.spriteName = "card_xiaowan";
                this.mSpriteCardBackground.gameObject.SetActive(true);
                this.mSpriteAnimKingX.gameObject.SetActive(true);
                return;
            }
            if (this.CardData == 79)			//大王
            {
                this.mSpriteCardBackground.spriteName = "card_dawan";
                this.mSpriteCardBackground.gameObject.SetActive(true);
                this.mSpriteAnimKingX.gameObject.SetActive(true);

                return;
            }


            //黑 0x00 方块 0x10 梅花 0x20 红心 0x30
            //数值 2--A：2-14
            int cbSpadeColor = ((this.CardData & 0xF0) / 16);
            // Unlike UICard_10003100, the suit has no +1 here because it is used directly as an
            // array index. For 0x2B the suit index is 2 (hearts) and the rank is 11 + 1 = 12, a
            // queen.
            int cbCardValue = ((this.CardData & 0x0F) % 14) + 1;

            //A值是1
            if ((this.CardData & 0x0F) == 13)
            {
                cbCardValue = 1;
            }

            //制作数字
            //方片红色
            string strColor = "hei";
            // The even indices, 0 (diamonds) and 2 (hearts), get red digits.
            if (cbSpadeColor % 2 == 0)
            {
                strColor = "red";
            }
            // Rank 12 in red builds "num_red_big_12_12", and an ace in black builds
            // "num_hei_big_1_01".
            string strNumber = cbCardValue.ToString();

            //需要保证01 ,02,03 这样的
            if (cbCardValue < 10)
            {
                strNumber = "0" + cbCardValue.ToString();
            }

            //上部数字
            this.mSpriteCardNumberUp.spriteName ="num_" + strColor + "_big_" + cbCardValue + "_" + strNumber;
            //下部数字
            this.mSpriteCardNumberDown.spriteName =this.mSpriteCardNumberUp.spriteName;
            this.mSpriteCardNumberUp.gameObject.SetActive(true);
            this.mSpriteCardNumberDown.gameObject.SetActive(true);

            //花色
            this.mSpriteCardColorUp.spriteName = "card_big_" + szCardNameList[cbSpadeColor] + "_02";
            this.mSpriteCardNColorDown.spriteName =this.mSpriteCardColorUp.spriteName;

            // The pips use the "_01" variant of the suit image, while the corner suits use "_02".
            string strPreSpriteName = "card_big_" + szCardNameList[cbSpadeColor] + "_01";

            for (int i = 0; i < mSpriteColorImageList.Length; i++)
            {
                mSpriteColorImageList[i].spriteName = strPreSpriteName;
            }

            // Only ranks 11, 12 and 13 turn the background on here; other ranks leave its active
            // state as it was.
            if (cbCardValue == 11)		//杰 j
            {
                this.mSpriteCardBackground.spriteName = "card_j";
                this.mSpriteCardBackground.gameObject.SetActive(true);
            }
            else if (cbCardValue == 12)	//Q
            {
                this.mSpriteCardBackground.spriteName = "card_q";
                this.mSpriteCardBackground.gameObject.SetActive(true);
            }
            else if (cbCardValue == 13)	//K
            {
                this.mSpriteCardBackground.spriteName = "card_k";
                this.mSpriteCardBackground.gameObject.SetActive(true);
            }

            // Logs the byte, decoded rank, sprite name and whether the lower number is visible.
            Debug.Log("card=" + CardData + " num=" + cbCardValue + " " + mSpriteCardNumberUp.spriteName + " " + mSpriteCardNumberDown.gameObject.activeInHierarchy);

        }

        /// <summary>
        /// 设置卡牌数据
        /// </summary>
        public void SetCardData(byte byCardValue)
        {
            this.CardData = byCardValue;

            // Storing and redrawing in one call keeps the sprites in step with CardData.
            this.SetCardSprite();

        }

        /// <summary>
        /// 有可能存在问题，卡牌层不会重新layout刷新。这里提取出来刷新。而不是每次都重新layout
        /// </summary>
        /// <param name="nDepth"></param>
        public void SetDepth(int nDepth)
        {
            // A base depth of 20 puts the card sprite at 20 and every child sprite, including the
            // joker glow and pips, at 21.
            this.GetComponent<UISprite>().depth = nDepth;
            nDepth += 1;

            //记录卡牌的数字
            if (this.mSpriteCardNumberUp)
            {
                this.mSpriteCardNumberUp.depth = nDepth;
            }
            if (this.mSpriteCardNumberDown)
            {
                this.mSpriteCardNumberDown.depth = nDepth;
            }
            if (this.mSpriteCardColorUp)
            {
                this.mSpriteCardColorUp.depth = nDepth;
            }
            if (this.mSpriteCardNColorDown)
            {
                this.mSpriteCardNColorDown.depth = nDepth;
            }

            // 卡牌背景图片
            if (this.mSpriteCardBackground)
            {
                this.mSpriteCardBackground.depth = nDepth;
            }
            // 颜色图片
            for (int i = 0; i < mSpriteColorImageList.Length; i++)
            {
                mSpriteColorImageList[i].depth = nDepth;
            }

            if (this.mSpriteAnimKingX)
            {
                this.mSpriteAnimKingX.depth = nDepth;
            }
        }

        #endregion
    }
}
