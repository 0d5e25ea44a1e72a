/*
 * Friend entry that shows highlight by swapping its background sprite, and logs an error when that
 * sprite is missing.
 */
using UnityEngine;

public class UIFriendGrid_111 : UIFriendGrid
{
    public override void SetHighLight(bool isHigh)
    {
        if (mSprite_Bg != null)
        {
            mSprite_Bg.spriteName = isHigh ? "UI_Friend_FriendBox0" : "UI_Friend_FriendBox1";
        }
        else
        {
            Debuger.LogError(" mSprite_Bg is null");
        }
    }
}
