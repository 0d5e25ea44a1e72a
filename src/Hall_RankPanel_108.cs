/*
 * Sets this variant's rank list layout, with a start Y of 208 and a step of 96, before the base
 * setup runs.
 */
using UnityEngine;

/// <summary>
/// 大厅排行榜面板
/// </summary>
public class Hall_RankPanel_108 : UIRankPanel
{

    protected override void InitUI()
    {
        mRankStartY = 208;
        mRankStepY = 96;
        base.InitUI();
    }
}
