/*
 * Stores the orientation, the item count and the per-item update and click callbacks set by Init,
 * UpdateListItem and SetDelegate; each call replaces the earlier value.
 */
using UnityEngine;

public class LoopScrollView_ZX : MonoBehaviour
{
    /// <summary>
    /// Receives the item's GameObject and its index.
    /// </summary>
    public delegate void OnItemDelegate(GameObject go, int index);

    private bool mIsVertical;
    private int mItemCount;
    private OnItemDelegate mOnItemUpdate;
    private OnItemDelegate mOnItemClick;

    public void Init(bool isVertical)
    {
        mIsVertical = isVertical;
    }

    public void UpdateListItem(int count)
    {
        mItemCount = count;
    }

    public void SetDelegate(OnItemDelegate onItemUpdate, OnItemDelegate onItemClick)
    {
        mOnItemUpdate = onItemUpdate;
        mOnItemClick = onItemClick;
    }
}
