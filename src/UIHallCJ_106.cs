/*
 * Hall CJ panel variant that shows its ray effect only from OnCjOpen until the rotation ends, and
 * hides it at start. Roll sound is turned off, and dragging does nothing.
 */
using UnityEngine;

public class UIHallCJ_106 : UIHallCJ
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
    { }

    /// <summary>
    /// Only cancels any pending invoke of PlayStart itself, so a delayed start scheduled elsewhere
    /// ends up doing nothing here.
    /// </summary>
    protected override void PlayStart()
    {
        if (IsInvoking("PlayStart"))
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

    void UpdateRayEffect(bool isActive)
    {
        if (RayEffect)
        {
            RayEffect.gameObject.SetActive(isActive);
        }
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();

        if (LblTitle)
        {
            LblTitle.text = TextManager.GetTextByKey("HallCJTitle");
        }
    }
}
