/*
 * Sets the rubbed card's sprite from a card byte, raising both suit and value by one. Example:
 * 0x0C gives 1_13 and 0x0D gives 1_1; a zero byte is logged and the sprite is left unchanged.
 */
using UnityEngine;

public class UIFlop_10301800 : MonoBehaviour {
    public UISprite Sprite_Card;

	// Use this for initialization
	void Start () {
	
	}
	
    public void SetCardSprite(byte data)
    {
        if (data <=0)
        {
            Debug.LogError("搓牌错误！！！，没有数据！ data:" + data);
            return;
        }
        int flag = data & 0xF0;//牌的花色
        int value = data & 0x0F;//牌的值

        flag = flag / 16;

        flag++;
        value++;
        if (value == 14)
            value = 1;

        Sprite_Card.spriteName = flag + "_" + value;
    }
}
