/*
 * Draws a card on the attached UISprite by turning a card byte into a sprite name, and keeps the
 * raw byte for GetCardValue.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UICardItem : MonoBehaviour 
{
    //显示的牌的值，不包括暗牌
    private byte mCardValue;

	// Use this for initialization
	void Start () 
    {
	
	}
	

    public void SetCardValue(byte bCardValue)
    {
        this.GetComponent<UISprite>().spriteName = GetCardName(bCardValue);
        mCardValue = bCardValue;
    }

    public byte GetCardValue()
    {
        return mCardValue;
    }

    string GetCardName(byte bCardValue)
    {
        if (bCardValue == 0x4e)
        {
            return "5_" + "1";
        }

        if (bCardValue == 0x4f)
        {
            return "5_" + "2";
        }

        if (bCardValue == 0)
        {
            //补牌为黑色
            return "0_" + "0";
        }

        // For other values, the high nibble plus one gives the first part and the low nibble gives
        // the second; 0x0D becomes 1 and any other value goes up by one, so 0x21 gives 3_2 and
        // 0x0D gives 1_1.
        byte uiColor = (byte)((bCardValue & 0xF0) >> 4);
        byte uiValue = (byte)(bCardValue & 0x0F);
        uiColor = (byte)(uiColor + 1);
        if (uiValue == 0x0D)
        {
            uiValue = 1;
        }
        else
        {
            uiValue++;
        }

        return uiColor + "_" + uiValue;
    }
}
