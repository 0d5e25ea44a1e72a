/*
 * After the base setup, sets the centre, right and left box positions, all at y -142; right uses x
 * -155 and left uses x 155.
 */
using UnityEngine;
/// <summary>
/// nov11
/// </summary>
public class UIShowBox_104 : UIShowBox
{
    protected override void InitUI()
    {
        base.InitUI();

        mVec_Center = new Vector3(0f, -142f, 0f);
        mVec_Right = new Vector3(-155f, -142f, 0f);
        mVec_Left = new Vector3(155f, -142f, 0f);
    }
}
