/*
 * Shows one card face on its sprite and reads the byte the same way as UICard_10901800; a zero
 * byte only logs an error and leaves the sprite as it is.
 */
using UnityEngine;

/// <summary>
/// 搓牌牌组件
/// </summary>
public class UIFlop_10901800 : MonoBehaviour
{
    public UISprite Sprite_Card;

    void Start()
    {

    }
    /// <summary>
    /// 显示相应的图片
    /// </summary>
    public void SetCardSprite(byte data)
    {
        if (data <= 0)
        {
            Debug.LogError("搓牌错误！！！，没有数据！ data:" + data);
        }
        else
        {
            int high = data & 0xF0;
            int low = data & 0x0F;

            high = high / 16 + 1; //如果花色为黑桃16/ 既定义为1 依次类推；
            low += 1;
            if (low == 14)//14为特殊牌数据 ， 实际为 1  
            {
                low = 1;
            }

            Sprite_Card.spriteName = high + "_" + low;
        }
    }

}
