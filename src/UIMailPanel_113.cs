/*
 * Sets the mail list start y to 138 and the row step to 82 before the base builds it.
 */
using UnityEngine;
/// <summary>
/// 邮件界面
/// </summary>
public class UIMailPanel_113 : UIMailPanel
{
    protected override void InitUI()
    {
        mMailPosY = 138f;
        mMailStepY = 82f;
        base.InitUI();
    }
}
