/*
 * Mail list entry for this variant. It sets the selected and unselected background sprite names
 * before the base setup, and shows localized read or unread text for the mail state.
 */
using UnityEngine;

public class UIMailGrid_107 : UIMailGrid
{
    private UILabel mLabel_Read;
    protected override void InitUI()
    {
        mSelectMailBg = "UI_MailBG1";
        mDeSelectMailBg = "UI_MailBG0";

        mLabel_Read = mTran.FindChild("Label_Read").GetComponent<UILabel>();

        base.InitUI();
    }

    public override void MailReadState(bool state)
    {
        string key = state ? "Have_Read" : "No_Read";
        mLabel_Read.text = TextManager.GetTextByKey(key);
    }
}
