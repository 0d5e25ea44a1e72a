/*
 * Mail row that sets its selected and deselected background sprite names before the base setup,
 * and recounts new mail after every read-state change.
 */
using UnityEngine;

public class UIMailGrid_106: UIMailGrid
{
    protected override void InitUI()
    {
        mSelectMailBg = "bt_Mail_xingxi_bg_01";
        mDeSelectMailBg = "bt_Mail_xingxi_bg_00";

        base.InitUI();
    }

    public override void MailReadState(bool state)
    {
        base.MailReadState(state); 
        TSingleton<MailManager>.Instance.GetNewMailCount();
    }
}
