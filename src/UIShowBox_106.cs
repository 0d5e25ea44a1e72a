/*
 * Overrides the box's center, right and left positions after the base setup, all at y -142.
 */
using UnityEngine;

public class UIShowBox_106 : UIShowBox
{
    protected override void InitUI()
    {
        base.InitUI();

        mVec_Center = new Vector3(0, -142, 0);
        mVec_Right = new Vector3(-168, -142, 0);
        mVec_Left = new Vector3(168, -142, 0);
    }
}
