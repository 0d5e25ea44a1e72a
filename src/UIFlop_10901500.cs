/*
 * Shows the card being peeled, choosing its sprite from the same nibble mapping that UICard uses.
 */
using UnityEngine;

public class UIFlop_10901500 : MonoBehaviour {
	/// <summary>
	/// 显示搓牌的牌的image
	/// </summary>
	public UISprite Sprite_Card;
	void Start () {

	}
	/// <summary>
	/// 显示发的牌图片
	/// </summary>
	/// <param name="data">牌数据</param>
	public void SetCardSprite(byte data)
	{
		// A zero byte only logs an error and leaves the sprite unchanged.
		if (data <= 0) {
			Debug.LogError("搓牌错误！！！，没有数据！ data:"+data);
		} 
		else
		{
			int ColData = data & 0xF0;
			int Value = data & 0x0F;
			ColData = (ColData / 16) + 1;
			
			Value = Value + 1;
			// Value为14时 代表为A
			if (Value == 14)
			{
				//更改A为1
				Value = 1;
			}
			Sprite_Card.spriteName = ColData + "_" + Value;
		}
	}
}
