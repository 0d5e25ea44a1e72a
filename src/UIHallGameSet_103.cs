/*
 * Sets this layout's skin grid origin and spacing before the base setup runs.
 */
using UnityEngine;

public class UIHallGameSet_103 : UIHallGameSet {

    protected override void InitUI()
    {
        // These must be set before base.InitUI, which uses them.
        mSkinStartX = -231f;
        mSkinStepX = 230f;
        mSkinStartY = 1f;
        base.InitUI();
    }
}
