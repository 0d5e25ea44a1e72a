/*
 * Rubbed-card face: turns a packed card byte into a "suit_rank" sprite name, with high nibble /16
 * + 1 as the suit and low nibble + 1 as the rank.
 */
using UnityEngine;

//翻牌的脚本
public class UIFlop_10903800 : MonoBehaviour 
{
    public UISprite Sprite_Card;//牌子的精灵


	void Start () {
	
	}
	/// <summary>
    /// 设置普通扑克牌的显示
    /// </summary>
    /// <param name="data"></param>
    public void SetCardSprite(byte data)
    {
        if (data <= 0)
        {
            Debug.LogError("搓牌错误！！！，没有数据！ data:" + data);
        }
        else
        {
            // Example: 0x0C gives suit 1 and rank 13, "1_13". Unlike UICard there is no special
            // case for the fifth suit.
            int color = data & 0xF0;
            int value = data & 0x0F;

            color = (color / 0x10) + 1;
            value = value + 1;

            if (value == 14)
            {
                value = 1;
            }

            Sprite_Card.spriteName = color + "_" + value;
        }
    }
}
