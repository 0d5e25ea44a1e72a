/*
 * Customizes the hall lottery panel. The ray effect is hidden on start, shown when the lottery
 * opens and hidden again when the wheel rotation ends. The roll sound is turned off, dragging to
 * open does nothing, and PlayStart only cancels pending invokes of itself.
 */
using UnityEngine;

/// <summary>
/// 大厅抽奖界面
/// </summary>
public class UIHallCJ_109 : UIHallCJ
{
    public Transform RayEffect;
    public UILabel LblTitle;

    protected override void OnStart()
    {
        base.OnStart();
        UpdateRayEffect(false);
        IsPlayRollSound = false;
    }

    protected override void OnOpenDrag(GameObject go, Vector2 delta)
    {

    }

    protected override void PlayStart()
    {
        if(IsInvoking("PlayStart"))
        {
            CancelInvoke("PlayStart");
        }
    }

    protected override void OnCjOpen()
    {
        base.OnCjOpen();
        UpdateRayEffect(true);
    }

    protected override void PanRotationEnd()
    {
        base.PanRotationEnd();
        UpdateRayEffect(false);
    }

    private void UpdateRayEffect(bool isActive)
    {
        // RayEffect and LblTitle may be unset, so each is checked before use.
        if(RayEffect)
        {
            RayEffect.gameObject.SetActive(isActive);
        }
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        if(LblTitle)
        {
            LblTitle.text = TextManager.GetTextByKey("HallCJTitle");
        }
    }
}
