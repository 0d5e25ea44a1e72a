/*
 * Shows a card face on Sprite_Card using the same nibble decoding as UICard_10900200. For example,
 * 0x2C becomes "3_13". A zero byte logs an error and leaves the sprite unchanged.
 */
using UnityEngine;
using Game_10900200;

public class UIFlop_10900200 : MonoBehaviour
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
            int hua = data & 0xF0;
            int dian = data & 0x0F;

            hua = hua / 16 + 1;  //0-3 变成 1-4
            dian = dian + 1; //0-12 变成 1-13
            if (dian == 14) //如果是14(A) 变成 1,这样好找图片
            {
                dian = 1;
            }
            Sprite_Card.spriteName = hua + "_" + dian;
        }
    }
}
