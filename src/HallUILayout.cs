/*
 * Layout record for one hall UI element: visibility, sprite, position and depth, the function and
 * button label it binds, label size and colour, an optional top and bottom gradient, spacing and a
 * label effect.
 */
using UnityEngine;

/// <summary>
/// 大厅界面布局
/// </summary>
public class HallUILayout
{
    public bool isShow;
    public string uiName;
    public string spritesName;
    public Vector3 mVector3;
    public int mDepth;
    public string functionName;
    public string buttonName;
    public Vector3 buttonNamePosition;
    public int buttonLabelSize;
    public Color buttonLabelColor;
    public bool isTop;
    public bool isGradient;
    public Color mTopGradient;
    public Color mBottomGradient;
    /// <summary>
    /// Without assignment an element has no effect, a black effect colour and zero spacing.
    /// </summary>
    public Vector2 mSpacingX = Vector2.zero;
    public UILabel.Effect effectType = UILabel.Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectSpacing = Vector2.zero;
}
