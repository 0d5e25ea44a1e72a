/*
 * Defines a friend grid whose highlight only turns its background sprite's object on or off.
 */
using UnityEngine;


public class UIFriendGrid_113 : UIFriendGrid
{
    public override void SetHighLight(bool isHigh)
    {
        mSprite_Bg.gameObject.SetActive(isHigh);
    }
}
