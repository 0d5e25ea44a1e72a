/*
 * Lays out the recharge list again: it re-enables the grid and asks it to reposition, then resets
 * the scroll view to its start position.
 */
using UnityEngine;

/// <summary>
/// nov11.
/// </summary>
public class ReChargePanel_105 : ReChargePanel
{
    protected override void RePositionUICharge()
    {
        UIGrid _UIGrid = mUIChargeGrid.GetComponent<UIGrid>();
        if ((bool)_UIGrid)
        {
            _UIGrid.enabled = true;
            _UIGrid.repositionNow = true;
        }

        //充值数据链表ScrollView
        UIScrollView _UIScrollView = mPanel_Recharge.GetComponent<UIScrollView>();
        if ((bool)_UIScrollView)
        {
            _UIScrollView.ResetPosition();
        }
    }
}
