/*
 * Sets the mail row start Y and spacing before the base layout.
 */
using UnityEngine;

/// <summary>
/// 游戏公告面板
/// </summary>
public class UIMailPanel_109 : UIMailPanel
{
    protected override void InitUI()
    {
        mMailPosY = 146;
        mMailStepY = 100;
        base.InitUI();
    }
}
