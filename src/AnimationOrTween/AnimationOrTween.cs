/*
 * Enumerations for playing a tween or animation: which way it runs, when its target is disabled
 * afterwards, how a disabled target is treated and which input event starts it.
 */
namespace AnimationOrTween
{
    public enum Direction : int
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum DisableCondition : int
    {
        /// <summary>
        /// Uses the same -1 and 1 as Direction.Reverse and Direction.Forward, so a direction's
        /// integer matches the disable condition named after it.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    public enum EnableCondition : int
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }

    public enum Trigger : int
    {
        OnClick = 0,
        OnHover = 1,
        OnPress = 2,
        OnHoverTrue = 3,
        OnHoverFalse = 4,
        OnPressTrue = 5,
        OnPressFalse = 6,
        OnActivate = 7,
        OnActivateTrue = 8,
        OnActivateFalse = 9,
        OnDoubleClick = 10,
        OnSelect = 11,
        OnSelectTrue = 12,
        OnSelectFalse = 13,
    }
}
