/*
 * Sets the mail list's starting Y and row spacing for this layout.
 */
using UnityEngine;

public class UIMailPanel_103 : UIMailPanel {

    protected override void InitUI()
    {
        // With these values, row n sits at 196 - n*52 if the base class steps downward.
        mMailPosY = 196f;
        mMailStepY = 52f;
        base.InitUI();

    }
}
