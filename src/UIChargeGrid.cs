/*
 * A charge cell for one PayItem. SetGridData stores the item and writes its title, price and gold
 * amount. SetIconName picks an icon sprite by position, with a fallback.
 */
using UnityEngine;
public class UIChargeGrid : BaseUIGrid
{
	public PayItem mPayItem {get;set;}
	protected UILabel mLabel_RMB;
	protected UILabel mLabel_Gold;
	protected UILabel mLabel_Title;
	protected UISprite mSprite_Icon;

    public bool isSnap = false;

	protected override void InitUI()
	{
		base.InitUI();
		mLabel_RMB = mTran.FindChild("Label_RMB").GetComponent<UILabel>();
		mLabel_Gold = mTran.FindChild("Label_GoldNum").GetComponent<UILabel>();
		mLabel_Title = mTran.FindChild("Label_top").GetComponent<UILabel>();
		mSprite_Icon = mTran.FindChild("Sprite_icon").GetComponent<UISprite>();
	}

	public override void SetGridData(object obj)
	{
		PayItem item = (PayItem)obj;
		mPayItem = item;
		mLabel_Title.text = item.Title;
		// Price is the Wallet value shown after a currency sign.
		mLabel_RMB.text = "￥" + item.Wallet + string.Empty;
		mLabel_Gold.text = (item.Value + item.GiveGold) + string.Empty;
	}

	public virtual void SetIconName(int index)
	{
		if (mSprite_Icon == null)
			return;
		// Icon names count from 0 while index counts from 1, so index 3 asks for CZ_icon2. Any
		// name missing from the atlas, such as CZ_icon-1 for index 0, falls back to CZ_icon5.
		string name = "CZ_icon" + (index-1);
		UIAtlas atlas = mSprite_Icon.atlas;
		if (atlas.GetSprite(name) == null)
			name = "CZ_icon5";
		mSprite_Icon.spriteName = name;
	    // With isSnap the icon is resized to its atlas size; otherwise the widget keeps its set
	    // size.
	    if (isSnap)
	    {
            mSprite_Icon.MakePixelPerfect();
	    }
	}
}
