/*
 * Variant of UIHallCJ that ignores drag-to-open, stops repeated PlayStart calls, shows RayEffect
 * only from opening until the pan rotation ends, and sets LblTitle from the text table on language
 * change.
 */
using UnityEngine;
/// <summary>
/// Description:108 收金蛋版本
/// 1、拖动收金蛋不响应 解决名字点击和滑动的冲突
/// 2、转盘停止时更新光特效的显示隐藏 
/// </summary>
public class UIHallCJ_108 : UIHallCJ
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
        //do nothing
    }

    protected override void PlayStart()
    {
        // Does none of the base work; it only cancels any further scheduled PlayStart calls.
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

    private void UpdateRayEffect(bool isActive)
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
