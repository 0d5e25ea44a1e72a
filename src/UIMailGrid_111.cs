/*
 * Mail row variant that finds its read label before base setup. On each read-state change, it
 * shows read or unread text and recounts new mail.
 */
using UnityEngine;

public class UIMailGrid_111 : UIMailGrid
{
	private UILabel mLabel_Read;
	
	protected override void InitUI ()
	{
		////邮件,已读或未读
		mLabel_Read = mTran.FindChild("Label_Read").GetComponent<UILabel>();
		base.InitUI();
	}
	public override void MailReadState(bool state)
	{
		string readStr = state? "Have_Read" : "No_Read";
		mLabel_Read.text = TextManager.GetTextByKey (readStr);
        //更新邮件红点数量
		TSingleton<MailManager>.Instance.GetNewMailCount ();
	}
}
