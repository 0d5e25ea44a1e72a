/*
 * Shows the notify panel only while NotifyManager is notifying and the current scene is not Login.
 */
using UnityEngine;

public class UINotifyPanel_108 : UINotifyPanel
{
    public void UpdatePanelVisible()
    {
        SetVisible(TSingleton<NotifyManager>.Instance.mIsNotifying && TSingleton<UIManager>.Instance.SceneType != UIPanelDefine.SceneType.Login);
    }
}
