/*
 * Shows a friend row's selected state by swapping its background sprite between two names.
 */
using UnityEngine;

public class UIFriendGrid_106 : UIFriendGrid
{
	//--重写设置选中状态
	public override void SetHighLight( bool isHigh)
	{
		mSprite_Bg.spriteName = isHigh ? "pic_haoyou_bg1" : "pic_paihang4";
	}
}
