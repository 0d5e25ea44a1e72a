/*
 * InitUI sets the mail list start Y to 153 and the step to 82 before the base initialization.
 */
using UnityEngine;

public class UIMailPanel_114 : UIMailPanel {

    /// <summary>
    /// 初始化界面UI
    /// </summary>
    protected override void InitUI() {
        mMailPosY = 153f;
        mMailStepY = 82f;
        base.InitUI();
    }
}
