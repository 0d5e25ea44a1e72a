/*
 * Sets rank rows to start at y 189, 74 units apart, before base setup runs.
 */
using UnityEngine;
using LitJson;

public class Hall_RankPanel_103 : UIRankPanel
{
    #region Interface  

    protected override void InitUI()
    {
        mRankStartY = 189;
        mRankStepY = 74;
        base.InitUI();
    }
    #endregion
}
