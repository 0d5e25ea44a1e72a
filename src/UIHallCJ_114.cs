/*
 * Adjusts the lottery panel. A ray effect is visible from opening until the wheel stops turning,
 * dragging does nothing, the roll sound is turned off, and PlayStart only cancels a pending invoke
 * of itself without calling the base version.
 */
using UnityEngine;

public class UIHallCJ_114 : UIHallCJ {

    /// <summary>
    /// 光线特效
    /// </summary>
    public Transform RayEffect;

    public UILabel LblTitle;

    protected override void OnStart() {
        base.OnStart();
        UpdateRayEffect(false);
        IsPlayRollSound = false;
    }

    protected override void OnOpenDrag(GameObject go, Vector2 delta) {

    }

    /// <summary>
    /// 开始抽奖
    /// </summary>
    protected override void PlayStart() {
        // Cancels a scheduled PlayStart so that it does not fire again.
        if (IsInvoking("PlayStart")) {
            CancelInvoke("PlayStart");
        }
    }

    protected override void OnCjOpen() {
        base.OnCjOpen();
        UpdateRayEffect(true);
    }

    protected override void PanRotationEnd() {
        base.PanRotationEnd();
        UpdateRayEffect(false);
    }

    private void UpdateRayEffect(bool isActive) {
        if (RayEffect) {
            RayEffect.gameObject.SetActive(isActive);
        }
    }

    public override void OnLanguageChanged() {
        base.OnLanguageChanged();
        if (LblTitle) {
            // The title text is set only when the label is assigned.
            LblTitle.text = TextManager.GetTextByKey("HallCJTitle");
        }
    }
}
