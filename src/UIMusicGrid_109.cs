/*
 * A music cell whose music sprite shows only while the cell is highlighted.
 */
using UnityEngine;

/// <summary>
/// 音乐格子信息
/// </summary>
public class UIMusicGrid_109 : UIMusicGrid
{
    public override void SetHighLight(bool isHigh)
    {
        base.SetHighLight(isHigh);
        mSprite_Music.gameObject.SetActive(isHigh);
    }
}
