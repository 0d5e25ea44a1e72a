/*
 * A mail list cell that sets its selected and unselected background sprite names and finds its
 * read label before the base init. It then shows localized read or unread text.
 */
using UnityEngine;

/// <summary>
/// 邮件格子类
/// </summary>
public class UIMailGrid_109 : UIMailGrid
{
    private UILabel mLabel_Read;

    protected override void InitUI()
    {
        mSelectMailBg = "BK_In_1";
        mDeSelectMailBg = "BK_In";
        mLabel_Read = mTran.FindChild("Label_Read").GetComponent<UILabel>();
        base.InitUI();
    }
    /// <summary>
    /// 邮件读取状态
    /// </summary>
    /// <param name="state"></param>
    public override void MailReadState(bool state)
    {
        string keyWord = state ? "Have_Read" : "No_Read";
        mLabel_Read.text = TextManager.GetTextByKey(keyWord);
    }
}
