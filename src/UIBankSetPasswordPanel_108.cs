/*
 * After the base panel opens, shows the Hall_New panel when the scene type is not Game, and hides
 * it when it is.
 */
using UnityEngine;
using System;

public class UIBankSetPasswordPanel_108 : UIBankSetPasswordPanel 
{
    #region BasePanel methods

    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);

        if (TSingleton<UIManager>.Instance.SceneType != UIPanelDefine.SceneType.Game)
        {
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_New);
        }
        else
        {
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_New);
        }
    }

    #endregion
}
