/*
 * A card view: CardData's high nibble picks the suit and its low nibble the value in the sprite
 * name, and while IsCanHit is set a click raises or lowers the card.
 */
using UnityEngine;
[RequireComponent( typeof(UISprite))]

public class UICard_10301800 : MonoBehaviour {
    //牌的数据
    public int CardData;

    //牌开始的Y方向位置
    [HideInInspector]
    public float CardStartYPosition;

    //牌是否点出
    [HideInInspector]
    public bool CardIsUp;

    /// <summary>
    /// 可以移动（被选中）
    /// </summary>
    [HideInInspector]
    public bool IsCanHit;
    

	// Use this for initialization
	void Start () {
        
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

    public void SetBackCardSprite()
    {
        GetComponent<UISprite>().spriteName = "0_0";
    }
    public void SetCardSprite()
    {
        CardIsUp = false;
        if (CardData <= 0)
        {
            GetComponent<UISprite>().spriteName = "0_0";
            return;
        }
        // Example: 0x2E gives suit 2 and value 14, which becomes 1, so the sprite is 2_1; data of
        // zero or less shows 0_0, the same sprite SetBackCardSprite uses.
        int flag = CardData & 0xF0;//牌的花色

        int value = CardData & 0x0F;//牌的值

        flag = flag / 16;
        if (value == 14) value = 1;

        GetComponent<UISprite>().spriteName = flag + "_" + value;
    }
    public void SetCardUp()
    {
        CardIsUp  = true;
        // The raised height is always 18 above CardStartYPosition, so that field must hold the
        // resting height before any click.
        transform.localPosition = new Vector3(transform.localPosition.x, CardStartYPosition+18,transform.localPosition.z);
    }

    public void ResetCardYPosition()
    {
        CardIsUp  = false;
        transform.localPosition = new Vector3(transform.localPosition.x, CardStartYPosition, transform.localPosition.z);
    }

 
}
