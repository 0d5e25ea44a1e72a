/*
 * One card in the hand. It maps CardData to a sprite name, and when IsCanHit is set a click raises
 * the card or puts it back.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UICard_10901500 : MonoBehaviour {
	public byte CardData;
	/// <summary>
	/// 牌的Y原始位置
	/// </summary>
	[HideInInspector]
	public float CardStartYPosition;
	/// <summary>
	/// 牌是否是上面
	/// </summary>
	[HideInInspector]
	public bool CardIsUp;
	/// <summary>
	/// 牌是否可以点击事件
	/// </summary>
	[HideInInspector]
	public	bool IsCanHit;
	void Start () {

	}
	/// <summary>
	/// 牌被点击
	/// </summary>
	void OnClick()
	{
		if(IsCanHit)
		{
			if(CardIsUp)
			{
				ResetCardYPosition();
			}
			else{
				SetCardUp ();
			}
		}
	}


	/// <summary>
	/// 设置背面牌图片
	/// </summary>
	public void SetBackCardSprite()
	{
		// "0_0" is also used for empty card data in SetCardSprite.
		GetComponent<UISprite>().spriteName = "0_0";
	}
	/// <summary>
	/// 设置牌正面图片
	/// </summary>
	public void SetCardSprite()
	{
		CardIsUp=false;
		if (CardData <= 0) {
			GetComponent<UISprite> ().spriteName = "0_0";
		} else {
			// High nibble gives the first number and low nibble the second, e.g. 0x1C gives
			// "2_13". 0x0D gives 14, which is changed to 1, so "1_1".
			int ColData = CardData & 0xF0;
			int Value = CardData & 0x0F;
			ColData = (ColData / 16) + 1;
			
			Value = Value + 1;
			// Value为14时 代表为A
			if (Value == 14)
			{
				//更改A为1
				Value = 1;
			}
			GetComponent<UISprite> ().spriteName = ColData + "_" + Value;
		}
	}
	/// <summary>
	/// 设置卡牌向上凸起
	/// </summary>
	public void SetCardUp()
	{
		CardIsUp = true;
		// Raises the card 18 units above CardStartYPosition. That value must be set before clicks
		// are allowed.
		transform.localPosition=new Vector3(transform.localPosition.x,CardStartYPosition+18,transform.localPosition.z);
	}
	/// <summary>
	/// 重置卡牌Y轴位置，未点击状态
	/// </summary>
	public  void ResetCardYPosition()
	{
		CardIsUp = false;
		transform.localPosition=new Vector3(transform.localPosition.x,CardStartYPosition,transform.localPosition.z);
	}
}
