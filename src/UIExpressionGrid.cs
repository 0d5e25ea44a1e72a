/*
 * An expression cell whose own UISprite shows the sprite named by the string passed to
 * SetGridData; the name is also kept in mEPSprite.
 */
using UnityEngine;
using LitJson;

public class UIExpressionGrid : BaseUIGrid
{
	UISprite mSprite_Icon;
	public string mEPSprite;
	protected override void InitUI()
	{
		base.InitUI();
		mSprite_Icon = GetComponent<UISprite>();
	}
	
	public override void SetGridData(object obj)
	{
		string content = (string)obj;
		mEPSprite = content;
		mSprite_Icon.spriteName = content;
	}
}
