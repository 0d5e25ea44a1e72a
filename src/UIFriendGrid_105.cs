/*
 * Highlighting a friend row only turns its background sprite on or off.
 */
using UnityEngine;

/// <summary>
/// nov 11.
/// </summary>
public class UIFriendGrid_105 : UIFriendGrid
{
    public override void SetHighLight(bool isHigh)
    {
        //重写：移除动画组件
        mSprite_Bg.gameObject.SetActive(isHigh);
    }
}
