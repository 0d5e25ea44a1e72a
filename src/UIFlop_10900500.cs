/*
 * Shows the face of the card being peeked at, decoded the same way as in UICard, with the high
 * nibble and low nibble each plus 1 and 14 turned into 1. A data value of 0 logs an error and
 * leaves the sprite unchanged.
 */
using UnityEngine;
using Game_10900500;

/// <summary>
/// 这个类是控制牌面搓牌的牌
/// </summary>
public class UIFlop_10900500 : MonoBehaviour
{
    public UISprite Sprite_Card;

    void Start()
    {

    }

    public void SetCardSprite(byte data)
    {
        if (data <= 0)
        {
            Debug.LogError("搓牌错误！！！，没有数据！ data:" + data);
        }
        else
        {
            int huase = data & 0xF0;
            int shuzi = data & 0x0F;
            huase = huase / 16 + 1;
            shuzi = shuzi + 1;
            if (shuzi == 14)    // 按照UI图片的规则 14换成1
            {
                shuzi = 1;
            }
            Sprite_Card.spriteName = huase + "_" + shuzi;
        }
    }
}
