/*
 * Sets the music row to use Music_1 when selected and Music_0 when not, before base init.
 */
using UnityEngine;

/// <summary>
/// 点击音乐界面
/// </summary>
public class UIMusicGrid_113 : UIMusicGrid
{
    protected override void InitUI()
    {
        mSelectSprite = "Music_1";
        mDesSelectSprite = "Music_0";
        base.InitUI();
    }
}
