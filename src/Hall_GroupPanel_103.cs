/*
 * Hall panel layout for this skin with fixed top and bottom button positions and an 86-unit button
 * step. Its back action clears a selected game on the Hall_Game panel first, and only falls
 * through to the base login-back when nothing is selected.
 */
using UnityEngine;
using LitJson;


public class Hall_GroupPanel_103 : Hall_GroupPanel
{
    #region Member  
    #endregion

    #region Function
    
    protected override void InitUI()
    {
        mTopStartX = 512;
        mTopStartY = 252;
        mDownStartX = 190;
        mDownStartY = -271;
        mTopButtonStepX = 86;
        mDownButtonStepX = 86;
        base.InitUI();
    }

 

    public override void HidePlay_Info(bool IsShow)
    {

    }

    protected override void LoginBack()
    {
        var gamePanel = (TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Game, true) as UIGame_Base);
        if (gamePanel != null)
        {
            // If no Hall_Game panel of type UIGame_Base comes back, the back action does nothing.
            bool IsShow = gamePanel.IsSelectGame();
            if (IsShow)
            {
                gamePanel.SetSelectGame(false);
            }
            else
            {
                base.LoginBack();
            }
        }
    }
    #endregion
}
