/*
 * Sets mail rows to start at Y 130, 78 apart, before base setup.
 */
using UnityEngine;

public class UIMailPanel_111 : UIMailPanel
{
    protected override void InitUI()
    {
        //基础位置
        mMailPosY = 130;
        mMailStepY = 78;       
        base.InitUI();
    }
}
