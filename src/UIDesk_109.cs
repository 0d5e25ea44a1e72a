// Stand-in for the missing desk skin 109 that UIDesk_110 builds on: the desk panel of UIDesk_101, its quick game button kept as mButton_QuickGame.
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
