/*
 * Mail list row that shows a localized read or unread label and uses its background sprite as the
 * highlight.
 */
using UnityEngine;

public class UIMailGrid_110 : UIMailGrid 
{
	private UILabel mLabel_Read = null;

	protected override void InitUI ()
	{
		mLabel_Read = mTran.FindChild("Label_Read").GetComponent<UILabel>();
		base.InitUI ();
	}

	public override void MailReadState(bool state)
	{
		string str = state ? "Have_Read" : "No_Read";
        mLabel_Read.text = TextManager.GetTextByKey(str);
	}

    public override void SetHighLight(bool isHigh)
    {
        mSprite_Bg.gameObject.SetActive(isHigh);
    }
}
