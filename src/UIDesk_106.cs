/*
 * Shows the desk panel as UIDesk_104 does, then hides the hall's game list and group panels behind
 * it.
 */
using UnityEngine;

public class UIDesk_106 : UIDesk_104 {
    public UIDesk_106() { }

    /// <summary>
    /// HidePanels runs after base.ShowPanel, so the hall panels are hidden only once the desk panel
    /// is shown.
    /// </summary>
    public override void ShowPanel(System.Action action = null) {
        base.ShowPanel(action);
        HidePanels();
    }

    /// <summary>
    /// Each panel is hidden only if it is found and has the expected type; a failed as-cast yields
    /// null, which the check skips.
    /// </summary>
    private void HidePanels() {
        UIGame_106 _gamePanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Game, true) as UIGame_106;
        if (_gamePanel) {
            _gamePanel.gameObject.SetActive(false);
        }

        var _groupPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        if (_groupPanel) {
            _groupPanel.gameObject.SetActive(false);

            // The group panel is also dropped from the manager's mShowUIPanel map, so it no longer
            // counts as a shown panel.
            if (TSingleton<UIManager>.Instance.mShowUIPanel.ContainsKey(UIPanelDefine.PanelID.Hall_New)) {
                TSingleton<UIManager>.Instance.mShowUIPanel.Remove(UIPanelDefine.PanelID.Hall_New);
            }
        }
    }

    private void ShowPanels() {
        UIGame_106 _gamePanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Game, true) as UIGame_106;
        if (_gamePanel) {
            _gamePanel.gameObject.SetActive(true);
        }

        Hall_GroupPanel _groupPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        if (_groupPanel) {
            _groupPanel.gameObject.SetActive(true);


            if (!TSingleton<UIManager>.Instance.mShowUIPanel.ContainsKey(UIPanelDefine.PanelID.Hall_New)) {
                TSingleton<UIManager>.Instance.mShowUIPanel.Add(UIPanelDefine.PanelID.Hall_New, _groupPanel);
            }

            if (TSingleton<User>.Instance != null && TSingleton<User>.Instance.UserInfo != null) {
                NetController.Instance.ReqGetUserMoney(TSingleton<User>.Instance.UserInfo.uiUserID);
            }
        }
    }
}
