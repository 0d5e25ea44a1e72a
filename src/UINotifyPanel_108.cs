// Stand-in for the missing notice banner of skin 108 (Login_108): the banner shows only while a notice plays outside the login scene.
using UnityEngine;

public class UINotifyPanel_108 : UINotifyPanel
{
    public void UpdatePanelVisible()
    {
        SetVisible(TSingleton<NotifyManager>.Instance.mIsNotifying && TSingleton<UIManager>.Instance.SceneType != UIPanelDefine.SceneType.Login);
    }
}
