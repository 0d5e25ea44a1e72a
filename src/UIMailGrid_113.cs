/*
 * Adapts the mail row to use its own selected and unselected background sprites and to show a read
 * or unread label.
 */
using UnityEngine;


public class UIMailGrid_113 : UIMailGrid
{
    private UILabel mLabel_Read;
    protected override void InitUI()
    {
        mSelectMailBg = "UI_MailBG1";
        mDeSelectMailBg = "UI_MailBG0";
        // The background names and the read label are set before base.InitUI.
        mLabel_Read = mTran.FindChild("Label_Read").GetComponent<UILabel>();
        base.InitUI();
    }

    public override void MailReadState(bool state)
    {
        string str = state ? "Have_Read" : "No_Read";
        mLabel_Read.text = TextManager.GetTextByKey(str);
        // Each state change also calls MailManager's new mail count.
        TSingleton<MailManager>.Instance.GetNewMailCount();
    }
}
