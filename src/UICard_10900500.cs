/*
 * Shows one playing card as either its face or its back. When IsCanHit is set, clicking it toggles
 * it raised by 18 units above CardStartYPosition or back down to that position. The face sprite
 * name is decoded from CardData: the high nibble gives the first number and the low nibble the
 * second.
 */
using UnityEngine;
using Game_10900500;

/// <summary>
/// 这是游戏界面显示扑克牌的类，用来控制显示的正反（显示牌是数据还是牌背）和用来点击的效果
/// </summary>
[RequireComponent(typeof(UISprite))]
public class UICard_10900500 : MonoBehaviour
{
    public byte CardData; //比如：方块3   0x11
    [HideInInspector]
    public float CardStartYPosition;
    [HideInInspector]
    public bool CardIsUp;
    [HideInInspector]
    public bool IsCanHit;

    void Start()
    {

    }

    // 单击牌的时候的效果
    private void OnClick()
    {
        if (IsCanHit)
        {
            if (CardIsUp)
            {
                ResetCardYPosition();
            }
            else
            {
                SetCardUp();
            }
        }
    }

    // 设置这张牌背面朝上
    public void SetBackCardSprite()
    {
        this.GetComponent<UISprite>().spriteName = "0_0";
    }

    // 设置这张牌显示数字和图片
    public void SetCardSprite()
    {
        // Only the flag is cleared here and the position is not moved, so a raised card keeps its
        // height until ResetCardYPosition runs.
        CardIsUp = false;   //不管怎么样，先把牌扣下去
        if (CardData <= 0)
        {
            this.GetComponent<UISprite>().spriteName = "0_0";
        }
        else
        {
            // Worked example: 0x2D gives 0x20 / 16 + 1 = 3 and 13 + 1 = 14, and 14 becomes 1, so
            // the sprite name is "3_1". A value of 0 shows the same sprite as SetBackCardSprite.
            int huase = CardData & 0xF0;
            int shuzi = CardData & 0x0F;
            huase = huase / 16 + 1;
            shuzi = shuzi + 1;
            if (shuzi == 14)    // 按照UI图片的规则 14换成1
            {
                shuzi = 1;
            }
            this.GetComponent<UISprite>().spriteName = huase + "_" + shuzi;
        }
    }

    // 牌正面朝上
    public void SetCardUp()
    {
        CardIsUp = true;
        this.transform.localPosition = new Vector3(this.transform.localPosition.x, CardStartYPosition + 18, this.transform.localPosition.z);
    }

    // 牌回到初始位置
    public void ResetCardYPosition()
    {
        CardIsUp = false;
        this.transform.localPosition = new Vector3(this.transform.localPosition.x, CardStartYPosition,this.transform.localPosition.z);
    }
}
