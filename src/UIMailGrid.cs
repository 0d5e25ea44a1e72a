/*
 * One mail summary row showing the title, the date and an icon chosen by the mail's status, with a
 * background that switches when the row is highlighted. SetGridData keeps the summary for
 * UserMailDetail, and InitUI starts the row unhighlighted.
 */
using UnityEngine;
using System;

/// <summary>
/// 邮件控件
/// </summary>
public class UIMailGrid : BaseUIGrid
{
    private UILabel mLabel_MailTitle;
    private UILabel mLabel_Time;
    protected UISprite mSprite_Bg;
    private UISprite mSprite_Mail;
    private TUserEmailSummary mTUserEmailSummary;

    /// <summary>
    /// Protected so that a subclass can supply other background sprites.
    /// </summary>
    protected string mSelectMailBg = "UI_Friend_Highlight";
    protected string mDeSelectMailBg = "UI_Friend_Box";

    public TUserEmailSummary UserMailDetail { get { return mTUserEmailSummary; } }


    protected override void InitUI()
    {
        base.InitUI();

        mLabel_MailTitle = mTran.FindChild("Label_MessageTitle").GetComponent<UILabel>();
        mLabel_Time = mTran.FindChild("Label_Time").GetComponent<UILabel>();
        mSprite_Bg = mTran.FindChild("Sprite_Bg").GetComponent<UISprite>();
        mSprite_Mail = mTran.FindChild("Sprite_Mail").GetComponent<UISprite>();

        // Runs only after Sprite_Bg is found, since SetHighLight writes to it.
        SetHighLight(false);
    }

    public override void SetGridData(object obj)
    {
        TUserEmailSummary item = (TUserEmailSummary)obj;

        mTUserEmailSummary = item;

        mLabel_MailTitle.text = item.m_szTitle;
        // Only status 1 passes true and gets the "_1" icon; any other value gets "_0".
        MailReadState(item.m_ucEmailStatus == 1);

        DateTime timeTmp = CommonManager.TimeUnitToDateTime(item.m_unTime);
        // The year is padded to four digits and the month and day to two, so month 3 and day 9
        // show as "03" and "09", joined with hyphens.
        mLabel_Time.text = timeTmp.Year.ToString("D4") + "-" + timeTmp.Month.ToString("D2") + "-" + timeTmp.Day.ToString("D2");
    }

    /// <summary>
    /// /作用：给左侧邮件列表中的邮件设置已读未读图片
    /// </summary>
    /// <param name="state"></param>
    public virtual void MailReadState(bool state)
    {
        mSprite_Mail.spriteName = state ? "TC_mail_icon_1" : "TC_mail_icon_0";
    }

    public override void SetHighLight(bool isHigh)
    {
        base.SetHighLight(isHigh);

        mSprite_Bg.spriteName = isHigh ? mSelectMailBg : mDeSelectMailBg;
    }

    protected override void OnClick()
    {
        base.OnClick();
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
    }

    public override void AniIn(EventDelegate.Callback callBack)
    {
    }

    public override void AniOut(EventDelegate.Callback callBack)
    {
    }
}
