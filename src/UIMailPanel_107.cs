/*
 * Mail list layout for this variant: the first row sits at Y 100, with 72 between rows, set before
 * the base setup.
 */
using UnityEngine;

public class UIMailPanel_107 : UIMailPanel
{
    protected override void InitUI()
    {
        mMailPosY = 100;
        mMailStepY = 72;
        base.InitUI();
    }
}
