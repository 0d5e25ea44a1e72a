/*
 * Sets the rank row start Y of 205 and a spacing of 98 before the base layout.
 */
using UnityEngine;

/// <summary>
/// 排行榜面板
/// </summary>
public class UIRankPanel_109 : UIRankPanel
{
    protected override void InitUI()
    {
        mRankStartY = 205f;
        mRankStepY = 98f;
        base.InitUI();
    }
}
