/*
 * Runs the base quit-back behaviour, then opens the Notify panel.
 */
using UnityEngine;

public class UIDesk_108 : UIDesk_104
{
    public override void OnQuitGameBackAction()
    {
        base.OnQuitGameBackAction();
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Notify);
    }
}
