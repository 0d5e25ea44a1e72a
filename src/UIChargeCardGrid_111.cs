/*
 * Card grid that also fills a name label, found in InitUI, with localized text whenever the
 * language changes.
 */
using UnityEngine;

public class UIChargeCardGrid_111 : UIChargeCardGrid
{
    private UILabel mLabel_CardName;

    protected override void InitUI()
    {
        base.InitUI();
        mLabel_CardName = mTran.FindChild("Label_Name").GetComponent<UILabel>();
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        mLabel_CardName.text = TextManager.GetTextByKey("ReCharge_CardSelf");
    }


}
