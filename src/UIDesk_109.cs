/*
 * Desk panel that, after the UIDesk_101 setup, also keeps mGO_QuickGame as its quick game button.
 */
using UnityEngine;

public class UIDesk_109 : UIDesk_101
{
    protected UIButton mButton_QuickGame;

    protected override void InitUI()
    {
        base.InitUI();
        mButton_QuickGame = mGO_QuickGame;
    }
}
