/*
 * Sets the selected and unselected box sprite names for the music setting entry before the base
 * setup runs.
 */
using UnityEngine;

/// <summary>
/// 设置面板：背景音乐与背景音乐背景Grid
/// </summary>
public class UIMusicGrid_107 : UIMusicGrid
{
    protected override void InitUI()
    {
        mSelectSprite = "UI_Set_MusicBox1";
        mDesSelectSprite = "UI_Set_MusicBox0";

        base.InitUI();

    }
}
