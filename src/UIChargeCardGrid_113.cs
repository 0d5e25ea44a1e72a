/*
 * Extends the charge card grid to also look up a child name label at init. The label's text is set
 * from the ReCharge_CardSelf key whenever the language changes.
 */
using UnityEngine;


public class UIChargeCardGrid_113 : UIChargeCardGrid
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
