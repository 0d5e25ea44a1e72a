public class Hall_RankPanel_107 : UIRankPanel
{
    protected override void InitUI()
    {
        // Rows start at (-3, 4) and step 86 apart, so the second row is at y = -82.
        mRankStartX = -3;
        mRankStartY = 4;
        mRankStepY = 86;

        base.InitUI();
    }
}
