/*
 * Hall CJ variant that turns off the roll sound and shows RayEffect only while the CJ is open. It
 * hides the effect on start and after the rotation ends, ignores drags, and relabels the title
 * when the language changes.
 */
using UnityEngine;

public class UIHallCJ_111 : UIHallCJ
{
    public Transform RayEffect;
    public UILabel LblTitle;

    protected override void OnStart()
    {
        base.OnStart();
        UpdateRayEffect(false);
        IsPlayRollSound = false;
    }

    /// <summary>
    /// Left empty, so a drag triggers nothing and base handling is skipped.
    /// </summary>
    protected override void OnOpenDrag(GameObject go, Vector2 delta)
    {
        
    }

    protected override void PlayStart()
    {
        // Never calls base; it only cancels a pending Invoke of PlayStart.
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
