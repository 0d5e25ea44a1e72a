/*
 * A table cell that shows only a desk texture. InitUI clears and hides the game-name label, and
 * SetGridInfo sets just the texture, so that label stays empty and hidden.
 */
using UnityEngine;

public class UIDeskItem_6_Phone_Ani : BaseUIGrid
{
	UILabel mLabel_GameName;
	UITexture mTexture_Desk;
	#region Init
	protected override void InitUI()
	{
		base.InitUI();
		mLabel_GameName = mTran.FindChild("Lab_GameName").GetComponent<UILabel>();
		mTexture_Desk = mTran.FindChild("TableBox").GetComponent<UITexture>();
		mLabel_GameName.text = string.Empty;
		mLabel_GameName.gameObject.SetActive (false);
	}
	public void SetGridInfo(string name, Texture tex)
	{
		mTexture_Desk.mainTexture = tex;
	}
	#endregion
}
