/*
 * Friend entry whose background swaps between two sprite names with its toggle state, finding the
 * "Sprite_Bg" child when no sprite is assigned.
 */
using UnityEngine;

using LitJson;

public class UIFriendInfoGrid_104 : UIFriendInfoGrid
{
	public UISprite SpriteBg;
	protected override void InitUI ()
	{
		base.InitUI ();
		if (SpriteBg == null) {
			Transform tf = mTran.FindChild ("Sprite_Bg");
			if (tf) {
				SpriteBg = tf.GetComponent<UISprite> ();
			}
		}
	}

	public override void ShowToggleSelect (bool val)
	{
		base.ShowToggleSelect (val);
		if (SpriteBg) {
			SpriteBg.spriteName = val ? "pic_haoyou_txl_bg_2" : "pic_haoyou_txl_bg";
		}
	}
}
