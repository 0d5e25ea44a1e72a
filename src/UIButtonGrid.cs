/*
 * A grid cell that renders a hall button from a HallUILayout record. InitUI caches the cell's
 * UIButton and its Background and Label children. SetGridData applies the layout's sprite, depth
 * and optional label styling, then adds a widget collider so the button can be clicked.
 */
using UnityEngine;

public class UIButtonGrid : BaseUIGrid
{

    #region Init
    protected UISprite mSprite_Button;
    protected UIButton mButton_Grid;
    protected UILabel mLabel_Button;

    protected override void InitUI()
    {
        base.InitUI();
		mButton_Grid=GetComponent<UIButton>();
        mSprite_Button = mTran.FindChild("Background").GetComponent<UISprite>();
        mLabel_Button = mTran.FindChild("Label").GetComponent<UILabel>();
    }

    public override void SetGridData(object obj)
    {
        // obj must be a HallUILayout; any other type throws here.
        HallUILayout layout = (HallUILayout)obj;
		string sprites=layout.spritesName;
		// Setting normalSprite along with spriteName keeps the UIButton from restoring an older
		// sprite when its state changes.
		mButton_Grid.normalSprite=sprites;
        mSprite_Button.spriteName = sprites;
		// Resizes the sprite to its atlas size, so layouts with different sprites give different
		// button sizes.
		mSprite_Button.MakePixelPerfect();
		mSprite_Button.depth=layout.mDepth;
        // An empty buttonName only blanks the text and skips all styling, so font, color and
        // effect from earlier data stay in place.
        if (string.IsNullOrEmpty(layout.buttonName) == false)
        {
            mLabel_Button.text = TextManager.GetTextByKey(layout.buttonName);
            mLabel_Button.transform.localPosition = layout.buttonNamePosition;
            mLabel_Button.fontSize = layout.buttonLabelSize;
            mLabel_Button.color = layout.buttonLabelColor;
			bool isGradient=layout.isGradient;
			mLabel_Button.applyGradient=isGradient;
			if(isGradient)
			{
				mLabel_Button.gradientTop=layout.mTopGradient;
				mLabel_Button.gradientBottom=layout.mBottomGradient;
			}
			// Both spacings come from the one mSpacingX vector, x for horizontal and y for
			// vertical, truncated toward zero; (2.7, -1.5) gives 2 and -1.
			mLabel_Button.spacingX = (int)layout.mSpacingX.x;
			mLabel_Button.spacingY = (int)layout.mSpacingX.y;
            mLabel_Button.effectStyle = layout.effectType;
			// With Effect.None the effect color and distance are not written and keep their old
			// values.
			if(layout.effectType != UILabel.Effect.None)
			{
				mLabel_Button.effectColor = layout.effectColor;
				mLabel_Button.effectDistance = layout.effectSpacing;
			}
		}
		else mLabel_Button.text = string.Empty;
		// Runs after sizing for every data set, label or not, so the collider fits the final
		// sprite.
		NGUITools.AddWidgetCollider(gameObject,true);
    }

    #endregion
}
