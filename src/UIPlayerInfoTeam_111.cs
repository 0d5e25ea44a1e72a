/*
 * Team info variant with an item X start of -255, a step of 102, and its own show step.
 */
using UnityEngine;

public class UIPlayerInfoTeam_111 : UIPlayerInfoTeam
{
    protected override void InitUI()
    {
        base.InitUI();
        mPosX = -255;
        mStepX = 102;       
    }

    public override void ShowPanel(System.Action action = null)
    {
        // Base ShowPanel is not called. Both head portrait panels go above this panel's depth,
        // portraits are hidden and the callback runs. Hall_New is then shown outside the Game
        // scene and hidden inside it.
        int depth = Depth;
        mPanel_HeadPortait.depth = depth + 1;
        mPanel_View_HeadPoarait.depth = depth + 2;

        SetHeadPortaitVisibile(false);
        SetVisible(true);
        if (action != null)
            action();
        if (TSingleton<UIManager>.Instance.SceneType != UIPanelDefine.SceneType.Game)
        {
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_New);
        }
        else
        {
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_New);
        }

    }

}
