/*
 * Shows a playing card from one byte and lets the player raise or lower it by clicking. The high
 * nibble picks the suit image (1–4) and the low nibble plus one picks the rank. Clicks do nothing
 * unless IsCanHit is set.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UICard_10900200 : MonoBehaviour
{

    //扑克牌对应的数据
    public byte CardData;

    [HideInInspector]
    public float CardStartYPosition;

    [HideInInspector]
    public bool CardIsUp = false;

    [HideInInspector]
    public bool IsCanHit;

    void Start()
    {
    }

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

    //设置卡牌反面
    public void SetBackCardSprite()
    {
        this.GetComponent<UISprite>().spriteName = "0_0";
    }

    //设置卡牌正面
    public void SetCardSprite()
    {
        CardIsUp = false;
        // A byte cannot be negative, so this branch only handles zero, which shows the card back
        // "0_0".
        if (CardData <= 0)
        {
            this.GetComponent<UISprite>().spriteName = "0_0";
        }
        else
        {
            // For example, 0x2C gives suit 0x20/16+1 = 3 and rank 12+1 = 13, so "3_13". A low
            // nibble of 0x0D gives 14, which is turned into 1, so 0x0D shows "1_1".
            int hua = CardData & 0xF0;
            int dian = CardData & 0x0F;

            hua = hua / 16 + 1;  //0-3 变成 1-4
            dian = dian + 1; //0-12 变成 1-13
            if (dian == 14) //如果是14(A) 变成 1,这样好找图片
            {
                dian = 1;
            }
            this.GetComponent<UISprite>().spriteName = hua + "_" + dian;
        }
    }


    //使Card往上
    public void SetCardUp()
    {
        CardIsUp = true;
        // The card is raised relative to CardStartYPosition, not its current y, so calling this
        // twice still leaves it only 18 units up.
        this.transform.localPosition = new Vector3(
            this.transform.localPosition.x,
            CardStartYPosition + 18,
            this.transform.localPosition.z
            );
    }

    //设置Card原来的位置
    public void ResetCardYPosition()
    {
        CardIsUp = false;
        this.transform.localPosition = new Vector3(
             this.transform.localPosition.x,
             CardStartYPosition,
             this.transform.localPosition.z
            );
    }


}
