/*
 * Music option row that sets its selected and deselected sprite names before the base setup, and
 * swaps between them on highlight.
 */
using UnityEngine;

public class UIMusicGrid_106: UIMusicGrid
{
    protected override void InitUI()
    {
        mSelectSprite = "bt_set_music_02";
        mDesSelectSprite = "bt_set_music_00";

        base.InitUI();
    }

    public override void SetHighLight(bool isHigh)
    {
        string imageName = isHigh ? mSelectSprite : mDesSelectSprite;
        mSprite_Music.spriteName = imageName;
    }
}
