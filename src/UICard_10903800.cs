/*
 * Card face. CardData packs a suit in its high nibble and a rank in its low nibble, and
 * SetCardSprite turns them into a "suit_rank" sprite name, with 0 giving the back. When IsCanHit
 * is set, a click toggles the card between CardStartYPosition and 18 units above it.
 */
using UnityEngine;

//用来正确牌显示的背面
[RequireComponent(typeof(UISprite))]
public class UICard_10903800 : MonoBehaviour 
{
    public byte CardData = 0;

	[HideInInspector]
	public float CardStartYPosition;//一开始扑克的y轴的坐标

	[HideInInspector]
	public bool CardIsUp = false;//是否往上提

	[HideInInspector]
	public bool IsCanHit = false;//是否能够击打牌

	void Start () 
	{
	
	}
	/// <summary>
	/// 鼠标点击扑克到往上弹出
	/// </summary>
	void OnClick()
	{
		if(IsCanHit)
		{
			if(CardIsUp)
			{
				ResetCardYPosition();
			}
			else
			{
				SetCardUp();
			}
		}
	}
	/// <summary>
	/// 设置背面的扑克牌
	/// </summary>
	public void SetBackCardSprite()
	{
		GetComponent<UISprite>().spriteName = "0_0";
	}
	/// <summary>
	/// 设置扑克
	/// </summary>
	public void SetCardSprite()
	{
		CardIsUp = false;
		// CardData is a byte, so this is only true for 0.
		if(CardData <= 0)
		{
			GetComponent<UISprite>().spriteName = "0_0";
		}
		else
		{
			int color = CardData & 0xF0;
			int value = CardData & 0x0F;
			
			// Example: 0x2C gives color 0x20/0x10+1 = 3 and value 12+1 = 13, so the sprite is
			// "3_13".
			color = (color / 0x10)+1;
			value = value +1;
			
			// Low nibble 13 becomes 14 after the +1 and is shown as 1.
			if(value == 14)
			{
				value = 1;
			}
			// For the fifth group the value is shifted down by 14: 0x4E gives color 5 and value
			// 15, stored as "5_1".
			if(color == 5)
			{
				value -= 14;
			}
			
			GetComponent<UISprite>().spriteName = color + "_" + value;
		}
	}
	/// <summary>
	/// 扑克往上升
	/// </summary>
	public void SetCardUp()
	{
		CardIsUp = true;
		// Always measured from the stored start Y, so repeated calls never stack the offset.
		transform.localPosition = new Vector3(transform.localPosition.x,CardStartYPosition + 18f,transform.localPosition.z);
	}
	/// <summary>
	/// 扑克恢复y轴的位置
	/// </summary>
	public void ResetCardYPosition()
	{
		CardIsUp = false;
		transform.localPosition = new Vector3(transform.localPosition.x,CardStartYPosition,transform.localPosition.z);
	}
}
