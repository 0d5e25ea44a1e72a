/*
 * Sets the rank list start y to 122 and the row step to 90 before the base rank panel builds its
 * UI.
 */
using UnityEngine;

/// <summary>
/// 新的排行榜界面
/// </summary>
public class Hall_RankPanel_114 : UIRankPanel
{

    protected override void InitUI()
    {
        mRankStartY = 122f;
        mRankStepY = 90f;
        base.InitUI();
    }
}
