/*
 * Sets rank rows to start at Y 126, 63 apart, before base setup.
 */
using UnityEngine;

public class Hall_RankPanel_112 : UIRankPanel 
{
    protected override void InitUI()
    {
        mRankStartY = 126;
        mRankStepY = 63;
        base.InitUI();
    }
}
