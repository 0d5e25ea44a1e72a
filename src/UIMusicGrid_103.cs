/*
 * Gives the music cell its selected and unselected sprite names before base setup.
 */
using UnityEngine;

public class UIMusicGrid_103 : UIMusicGrid {
    protected override void InitUI()
    {
        mSelectSprite = "Music_1";
        mDesSelectSprite = "Music_0";
        base.InitUI();
    }
}
