/*
 * Maps a packed card byte to a sprite name on Sprite_Card for the card-flip view.
 */
using UnityEngine;

public class UIFlop_10306600 : MonoBehaviour 
{
    public UISprite Sprite_Card;

	void Start () 
    {
	    
	}

    public void SetCardSprite(byte data)
    {
        if (data <= 0)
        {
            Debug.LogError("搓牌错误！！！，没有数据！ data:" + data);
            return;
        }
        int cardValue = data & 0xF0;
        int cardNumber = data & 0x0F;

        cardValue = (cardValue / 0x10) + 1;
        // Unlike UICard_10306600 there is no %14 here: a low nibble of 13 becomes 14 and wraps to
        // 1, so 0x2D gives "3_1".
        cardNumber = cardNumber + 1;
        if (cardNumber == 14)
        {
            cardNumber = 1;
        }

        Sprite_Card.spriteName = (cardValue + "_" + cardNumber);
    }
}
