/*
 * Mail panel that sets the list start Y and row step before the base setup. On a language change
 * it refills the title, warning and delete-all labels without calling the base.
 */
using UnityEngine;

public class UIMailPanel_106:UIMailPanel
{
    protected override void InitUI()
    {
        mMailPosY = 137;
        mMailStepY = 70;

        base.InitUI();
    }

    public override void OnLanguageChanged()
    {
        mLabel_Title.text = TextManager.GetTextByKey("Mail");
        mLabel_Warn.text = TextManager.GetTextByKey("Mail_Keep_Day");
        mGO_DeleteAll.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Delete_All");
    }
}
