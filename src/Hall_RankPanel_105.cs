/*
 * Sets the rank list start Y to 162 and the row step to 85, then runs the base setup.
 */
using UnityEngine;

/// <summary>
/// nov 11.
/// </summary>
public class Hall_RankPanel_105 : UIRankPanel
{
    protected override void InitUI()
    {
        //重置排名属性
        mRankStartY = 162;
        mRankStepY = 85;

        base.InitUI();
    }
}
