/*
 * Shows highlight state by swapping the background sprite between two fixed sprite names.
 */
using UnityEngine;

public class UIFriendGrid_108 : UIFriendGrid
{
    public override void SetHighLight(bool isHigh)
    {
        mSprite_Bg.spriteName = isHigh ? "UI_Highline_1" : "UI_Highline_0";
    }
}
