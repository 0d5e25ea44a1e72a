/*
 * Sets the rank list start Y and row step, then runs base InitUI.
 */
using UnityEngine;

public class Hall_RankPanel_102 : UIRankPanel {

    protected override void InitUI()
    {
        mRankStartY = 175f;
        mRankStepY = 85f;
        base.InitUI();
    }
}
