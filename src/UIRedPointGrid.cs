/*
 * A red badge made of a sprite and a count label, which widens so the count fits. Init records the
 * atlas sprite's native size as the minimum size; a second call does nothing. SetGridData formats
 * the count and resizes the sprite from the label's rendered width.
 */
using UnityEngine;

public class UIRedPointGrid : BaseUIGrid
{
    protected UILabel       mLabel_Count;
    protected UISprite      mSprite_RedPoint;
    private bool            mIsInit;
    protected int           mSprite_baseWidth;
    protected int           mSprite_baseHeight;

    protected override void InitUI()
    {
        base.InitUI();

        Init();
    }

    /// <summary>
    /// Public and guarded by mIsInit, so it can be called before InitUI without running twice.
    /// </summary>
    public void Init()
    {
        if (!mIsInit)
        {
            mIsInit = true;
            mSprite_RedPoint = transform.FindChild("Sprite_RedPoint").GetComponent<UISprite>();
            mLabel_Count = transform.FindChild("Label_Count").GetComponent<UILabel>();
            UISpriteData data = mSprite_RedPoint.GetAtlasSprite();
            mSprite_baseWidth = data.width;
            mSprite_baseHeight = data.height;

            SetPivot(UIWidget.Pivot.Center);
        }
    }

    public override void SetGridData(object obj)
    {
        int count = (int)obj;
        // Counts above 99 are shown as "99+".
        string strCount = count > 99 ? "99+" : string.Format("{0}", count);
        mLabel_Count.text = strCount;
        int width = mLabel_Count.width;
        int space = 16;
        if (strCount.Length > 0)
        {
            // Adds padding equal to the base width minus the width of one character. For example,
            // with a base width of 30 and "99+" rendered 24 wide, 24/3 = 8, space = |30 - 8| = 22,
            // and the width becomes 46.
            space = Mathf.Abs(mSprite_baseWidth - width / strCount.Length);
        }

        width += space;
        // The badge is never narrower than its atlas sprite.
        width = Mathf.Max(mSprite_baseWidth, width);
        SetDimensions(width, mSprite_baseHeight);
    }

    public void SetDimensions(int width, int heigh, bool isForce = false)
    {
        if (isForce)
        {
            // isForce switches the sprite to Simple before sizing.
            mSprite_RedPoint.type = UIBasicSprite.Type.Simple;
        }
        mSprite_RedPoint.SetDimensions(width, heigh);
    }

    public void SetDepth(int depth)
    {
        mSprite_RedPoint.depth = depth;
        // The label sits one depth above the sprite so the count draws on top.
        mLabel_Count.depth = depth + 1;
    }

    public void SetPivot(UIWidget.Pivot pivot)
    {
        mSprite_RedPoint.pivot = pivot;
        mLabel_Count.pivot = pivot;
    }
}
