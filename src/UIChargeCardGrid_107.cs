/*
 * Adds a card name label to the charge card grid. It is found by child path after the base setup,
 * and its text is refilled from the text table on each language change.
 */
using UnityEngine;

public class UIChargeCardGrid_107 : UIChargeCardGrid
{
    private UILabel mLabel_CardName; //卡片类别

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
