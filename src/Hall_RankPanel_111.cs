/*
 * Rank panel variant: rows start at Y 185, spaced 88 apart.
 */
using UnityEngine;

// 排行榜
public class Hall_RankPanel_111 : UIRankPanel 
{
	protected override void InitUI ()
	{
		//Logic数据变量初始化
        mRankStartY = 185f;
        mRankStepY = 88f;
		base.InitUI ();
	}
}
