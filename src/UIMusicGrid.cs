/*
 * One music list entry whose highlight marks the selected track by swapping its background sprite.
 */
using UnityEngine;

public class UIMusicGrid : BaseUIGrid
{
    protected UIButton mButton_Music;
    protected UISprite mSprite_Music;

    protected string mSelectSprite = "UI_Friend_Highlight";
    protected string mDesSelectSprite = "UI_Friend_Box";

    protected override void InitUI()
    {
        base.InitUI();

        mButton_Music = GetComponent<UIButton>();
        mSprite_Music = mTran.FindChild("Background").GetComponent<UISprite>();

        SetHighLight(false);
    }

    public override void SetHighLight(bool isHigh)
    {
        base.SetHighLight(isHigh);

        //这里的高亮代表选中状态
        string spriteName = isHigh ? mSelectSprite : mDesSelectSprite;
        // UIButton falls back to normalSprite when a hover or press ends, so both values are set;
        // otherwise the selected look would be lost.
        mButton_Music.normalSprite = spriteName;
        mSprite_Music.spriteName = spriteName;
    }
}
