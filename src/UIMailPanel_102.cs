/*
 * Sets mail rows to start at y 135, 65 units apart, before base setup runs.
 */
using UnityEngine;
using LitJson;

public class UIMailPanel_102 : UIMailPanel
{
    #region Interface  
    protected override void InitUI()
    {
        mMailPosY = 135;
        mMailStepY = 65;
        base.InitUI();
       
    }

    #endregion
}
