/*
 * Highlights a friend row by showing or hiding its background sprite, without running the base
 * highlight.
 */
using UnityEngine;

public class UIFriendGrid_107 : UIFriendGrid
{
    public override void SetHighLight(bool isHigh)
    {
        mSprite_Bg.gameObject.SetActive(isHigh);
    }
}
