/*
 * Picks a recharge option's icon sprite from its index, and falls back to a fixed sprite when the
 * atlas lacks the computed name.
 */
using UnityEngine;

public class UIChargeGrid_106 : UIChargeGrid
{
	//--重写设置图片
	public override void SetIconName( int index)
	{
		if( mSprite_Icon == null )
			return;
		// Index 1 gives "pic_cz_gold_00" and index 3 gives "pic_cz_gold_02".
		string spName = "pic_cz_gold_0" + (index -1);
		UIAtlas atlas = mSprite_Icon.atlas;
		if( atlas.GetSprite( spName ) == null)
		{
			spName = "pic_cz_gold_04";
		}
		mSprite_Icon.spriteName = spName ;
		if( isSnap)
			mSprite_Icon.MakePixelPerfect();
	}
}
