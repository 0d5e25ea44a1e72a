/*
 * Adapts the prize wheel by adding a ray effect that is shown from opening until the spin ends.
 * The roll sound is turned off, open drags are ignored and the title comes from the HallCJTitle
 * key.
 */
using UnityEngine;


public class UIHallCJ_113 : UIHallCJ
{
    //高光特效
    public Transform RayEffect;
    public UILabel LblTitle;

    protected override void OnStart()
    {
        base.OnStart();
        UpdateRayEffect(false);
        IsPlayRollSound = false;
    }

    /// <summary>
    /// An empty body means dragging does nothing here.
    /// </summary>
    protected override void OnOpenDrag(GameObject go, Vector2 delta)
    {
        
    }


    /// <summary>
    /// 去掉音效
    /// </summary>
    protected override void PlayStart()
    {
        // Instead of the base start, this only cancels any pending Invoke of PlayStart.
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

    private void UpdateRayEffect(bool  isActive)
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
