/*
 * Sets the rank row start Y and spacing before the base layout runs.
 */
using UnityEngine;

/// <summary>
/// 大厅排行
/// </summary>
public class Hall_RankPanel_110 : UIRankPanel
{
    protected override void InitUI()
    {
        mRankStartY = 126f;
        mRankStepY = 63f;
        base.InitUI();
    }
}
