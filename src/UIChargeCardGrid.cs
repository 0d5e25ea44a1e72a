/*
 * A point-card charge cell that shows one localized caption. InitUI caches the optional
 * DianKa/Label child, and OnLanguageChanged rewrites it from the Point_Card_Pay key when that
 * label exists.
 */
using UnityEngine;
using LitJson;
public class UIChargeCardGrid : BaseUIGrid 
{
	private UILabel mLabel_ButtonName;
	protected override void InitUI()
	{
		base.InitUI();
		if(mTran.FindChild("DianKa/Label"))
		{
			mLabel_ButtonName = mTran.FindChild("DianKa/Label").GetComponent<UILabel>();
		}
	}
	public override void OnLanguageChanged ()
	{
		base.OnLanguageChanged ();
		if(mLabel_ButtonName)
		{
			mLabel_ButtonName.text = TextManager.GetTextByKey("Point_Card_Pay");
		}
	}
}
