/*
 * Shows one card's face or back on its UISprite, and lets a click toggle the card between its
 * resting height and a height 18 units higher. CardData keeps the suit in the high nibble and the
 * rank in the low nibble, and SetCardSprite turns the two into a sprite name. The raise and reset
 * both measure from CardStartYPosition, so it must be set before either is used.
 */
using UnityEngine;

/// <summary>
/// 搓牌牌组件
/// </summary>

[RequireComponent(typeof(UISprite))]
public class UICard_10901800: MonoBehaviour
{
    public byte CardData;
    [HideInInspector]
    public float CardStartYPosition;
    [HideInInspector]
    public bool CardIsUp;
    /// <summary>
    /// 可以弹起放下
    /// </summary>
    [HideInInspector]
    public bool IsCanHit;

    void Start()
    {
    }

    /// <summary>
    /// Clicks do nothing unless IsCanHit is set; otherwise each click flips the card between raised
    /// and resting.
    /// </summary>
    void OnClick()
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

    /// <summary>
    /// 初始化搓牌位图
    /// </summary>
    public void SetBackCardSprite()
    {
        GetComponent<UISprite>().spriteName = "0_0";
    }
    /// <summary>
    /// 显示相应的图片
    /// </summary>
    public void SetCardSprite()
    {
        CardIsUp = false;
        // A byte is never negative, so this branch only catches 0, which gets the same sprite as
        // the card back.
        if (CardData <= 0)
        {
            GetComponent<UISprite>().spriteName = "0_0";
        }
        else
        {
            // Example: 0x1C gives high 0x10, so 2, and low 12, so 13, making "2_13"; 0x0D gives
            // "1_1" because 13 plus 1 is 14, which wraps to 1.
            int high = CardData & 0xF0;
            int low = CardData & 0x0F;

            high = high / 16 + 1; //如果花色为黑桃16/ 既定义为1 依次类推；
            low += 1;
            if (low == 14)//14为特殊牌数据 ， 实际为 1  
            {
                low = 1;
            }

            GetComponent<UISprite>().spriteName = high+"_"+low;
        }
    }

    /// <summary>
    /// 牌图片弹起
    /// </summary>
    public void SetCardUp()
    {
        CardIsUp = true;
        transform.localPosition = new Vector3(transform.localPosition.x, CardStartYPosition + 18, transform.localPosition.z);
    }
    /// <summary>
    /// 重置牌图片位置
    /// </summary>
    public void ResetCardYPosition()
    {
        CardIsUp = false;
        transform.localPosition = new Vector3(transform.localPosition.x, CardStartYPosition, transform.localPosition.z);
    }
}
