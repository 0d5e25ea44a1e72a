/*
 * One page indicator dot that shows PointG when highlighted and PointF otherwise.
 */
using UnityEngine;

public class UIPointGrid : BaseUIGrid
{
    private UISprite mSprite_Foreground;

    protected string PointG = "UI_CB_Point_G";
    protected string PointF = "UI_CB_Point_F";

    protected override void InitUI()
    {
        base.InitUI();

        // Must be found before SetHighLight is called, since it writes to this sprite.
        mSprite_Foreground = mTran.FindChild("Sprite_Foreground").GetComponent<UISprite>();
    }

    public override void SetHighLight(bool isHigh)
    {
        base.SetHighLight(isHigh);

        mSprite_Foreground.spriteName = isHigh ? PointG : PointF;
    }
}
