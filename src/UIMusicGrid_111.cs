/*
 * Sets the selected and unselected box sprite names before base setup.
 */
using UnityEngine;

public class UIMusicGrid_111 : UIMusicGrid 
{
	protected override void InitUI()
	{
		mSelectSprite = "UI_Set_MusicBox1";
		mDesSelectSprite = "UI_Set_MusicBox0";
		base.InitUI();
	}
	
}
