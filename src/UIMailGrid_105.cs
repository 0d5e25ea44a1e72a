/*
 * Styles a mail list row: both background states use the same sprite, unselected rows are tinted
 * grey, and a label shows read or unread text.
 */
using UnityEngine;

public class UIMailGrid_105 : UIMailGrid
{

	protected UILabel UILbl_Read;
	
	protected override void InitUI()
	{
		mSelectMailBg = "UI_Highline_1";
		mDeSelectMailBg = "UI_Highline_1";

        base.InitUI();
		
		UILbl_Read = transform.FindChild("Label_Read").GetComponent<UILabel>();
	}
	
	public override void SetHighLight(bool isHigh)
	{
		base.SetHighLight(isHigh);
		mSprite_Bg.spriteName = isHigh ? mSelectMailBg : mDeSelectMailBg;
		
		if (!isHigh)
		{
			// Each channel is 180 out of 255; the alpha stays at the Color default of 1.
			mSprite_Bg.color = new Color(180f / 255, 180f / 255, 180f / 255);
		}
		else
		{
			mSprite_Bg.color = Color.white;
		}
	}
	
	public override void MailReadState(bool state)
	{
		base.MailReadState(state);
		if (state)
		{
			UILbl_Read.text = TextManager.GetTextByKey("Have_Read");
		}
		else
		{
			UILbl_Read.text = TextManager.GetTextByKey("No_Read");
		}
	}
}
