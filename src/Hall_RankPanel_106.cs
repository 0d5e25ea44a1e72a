/*
 * Sets the rank list start height and row step before the base setup runs.
 */
using UnityEngine;

public class Hall_RankPanel_106 : UIRankPanel
{
    protected override void InitUI()
	{
        mRankStartY = 170f;
        mRankStepY = 85f;

		base.InitUI();
	}
}
