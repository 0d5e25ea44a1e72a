/*
 * Shows the login panel, then asks the notify panel to refresh its visibility when one of the _108
 * type is found.
 */
using UnityEngine;
using System;

public class Login_108 : Login
{
    public override void ShowPanel(Action action = null)
    {
        base.ShowPanel(action);
        UINotifyPanel_108 notify = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Notify, false) as UINotifyPanel_108;
        if(notify)
        {
            notify.UpdatePanelVisible();
        }
    }
}
