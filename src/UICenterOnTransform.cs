/*
 * Springs an NGUI scroll view so that a chosen point of this object's content ends up at the
 * panel's center. Start calls Recenter, which picks the active child nearest a point derived from
 * the panel center and the scroll view's current momentum, then targets whichever edge of that
 * child, half of mSizeItemStep to either side, is nearer. The public CenterOn takes a local point
 * directly. Both entry points find the parent UIScrollView lazily, cache it, and disable this
 * component if none exists. The private CenterOn turns the point into an offset from the panel
 * center and starts a SpringPanel that reports to onFinished.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Attaching this script to a panel will make the panel center on the specified target.
/// Panel must be scrollable -- so it should have a UIScrollView attached.
/// </summary>
public class UICenterOnTransform : MonoBehaviour
{
    /// <summary>
    /// Each SpringPanel started by CenterOn gets this callback, so it fires when the spring reaches
    /// its target.
    /// </summary>
    public SpringPanel.OnFinished onFinished;


    // How strong is the spring
    public float springStrength = 8f;

    // Reference to the scrollview
    UIScrollView mScrollView;

    /// <summary>
    /// Size of one item in local units. Recenter adds and subtracts half of it from the picked
    /// child's position to get the child's two edges, and at zero both edges equal the child's
    /// center.
    /// </summary>
    public Vector3 mSizeItemStep = Vector2.zero;
        
    void Start() { Recenter(); }

    /// <summary>
    /// Center the panel on the specified local position.
    /// </summary>
    void CenterOn(Vector3 targetPos, Vector3 panelCenter)
    {
        if (mScrollView != null && mScrollView.panel != null)
        {
            // targetPos arrives in this object's local space; moving it to world space puts it and
            // the world-space panelCenter in one frame before both go into panel space.
            targetPos = transform.TransformPoint(targetPos);

            Transform panelTrans = mScrollView.panel.cachedTransform;
            // Figure out the difference between the chosen child and the panel's center in local coordinates
            Vector3 cp = panelTrans.InverseTransformPoint(targetPos);
            Vector3 cc = panelTrans.InverseTransformPoint(panelCenter);
            // Example: a target at panel-local (120, 0) and a center at (20, 0) give an offset of
            // (100, 0), so the panel springs to localPosition minus 100 on x and the target lands
            // on the center.
            Vector3 localOffset = cp - cc;

            // The spring never moves the panel along an axis the scroll view locks, and z is
            // always cleared so depth stays put.
            if (!mScrollView.canMoveHorizontally) localOffset.x = 0f;
            if (!mScrollView.canMoveVertically) localOffset.y = 0f;

            localOffset.z = 0f;

            // Spring the panel to this calculated position
            SpringPanel.Begin(mScrollView.panel.cachedGameObject, panelTrans.localPosition - localOffset, springStrength).onFinished = this.onFinished;
        }
    }
    /// <summary>
    /// Entry point for a caller-chosen local point, with no nearest-child search and no edge
    /// snapping.
    /// </summary>
    public void CenterOn(Vector3 targetPos)
    {
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);

            if (mScrollView == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
                enabled = false;
                return;
            }
        }
        if (mScrollView != null && mScrollView.panel != null)
        {
            Vector3[] corners = mScrollView.panel.worldCorners;
            // Corners 0 and 2 are opposite corners, so their midpoint is the panel's world center.
            Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;

            CenterOn(targetPos, panelCenter);
        }
    }
    /// <summary>
    /// Center the panel on its current target.
    /// </summary>
    public void Recenter()
    {
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);

            if (mScrollView == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
                enabled = false;
                return;
            }
        }

        if (mScrollView.panel == null) return;

        // Calculate the panel's center in world coordinates
        Transform parentPanel = transform;
        // With no children there is nothing to pick.
        if (parentPanel.childCount == 0) return;

        Vector3[] corners = mScrollView.panel.worldCorners;
        Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;

        // The current momentum is damped with NGUIMath.SpringDampen, and pickNearPos is the panel
        // center moved back by 1% of the resulting travel, so the pick leans toward where a drag
        // is heading.
        Vector3 pickPos = mScrollView.currentMomentum * mScrollView.momentumAmount;
        Vector3 offset = NGUIMath.SpringDampen(ref pickPos, 9f, 2f);
        Vector3 pickNearPos = panelCenter - offset * 0.01f;

        // Starting at MaxValue lets the first active child always win the first comparison.
        float pickDisNear = float.MaxValue;
        Transform pickNearChild = null;
        int childPos = 0;
        int indexEnableChildPos = 0;

        // Get Child List in UIGird
        UIGrid trGrid = this.GetComponent<UIGrid>();
        List<Transform> childList = null;
        // With a UIGrid the scan uses its GetChildList order; otherwise it uses this transform's
        // child order. Both scans skip inactive children and compare squared distances, which
        // keeps the same nearest child without square roots.
        if (trGrid != null)
        {
            childList = trGrid.GetChildList();
            int childPosIndex = 0;
            int lenChild = childList.Count;

            int indexActivePos = 0;

            for (; childPosIndex < lenChild; childPosIndex++)
            {
                Transform child = childList[childPosIndex];
                if (!child.gameObject.activeInHierarchy)
                    continue;

                float sqrDis = Vector3.SqrMagnitude(child.position - pickNearPos);
                // A strict comparison means that on a tie the earlier child in scan order is kept.
                if (sqrDis < pickDisNear)
                {
                    pickDisNear = sqrDis;
                    pickNearChild = child;
                    childPos = childPosIndex;
                    indexEnableChildPos = indexActivePos;
                }

                indexActivePos ++;
            }
        }
        else
        {
            int indexChildPos = 0;
            int indexActiveChild = 0;

            int lenChild = parentPanel.childCount;
            for (; indexChildPos < lenChild; indexChildPos++)
            {
                Transform child = parentPanel.GetChild(indexChildPos);
                if (!child.gameObject.activeInHierarchy)
                    continue;

                float sqrDis = Vector3.SqrMagnitude(child.position - pickNearPos);
                if (sqrDis < pickDisNear)
                {
                    pickDisNear = sqrDis;
                    pickNearChild = child;
                    childPos = indexChildPos;
                    indexEnableChildPos = indexActiveChild;
                }

                indexActiveChild++;
            }

        }

        // Reached when every child is inactive.
        if (pickNearChild == null) return;

        // Example: a child at local (200, 0) with mSizeItemStep (100, 0) gives edges at (150, 0)
        // and (250, 0); the edge whose world point is nearer pickNearPos is centered.
        Vector3 beginPosItem = pickNearChild.localPosition - mSizeItemStep / 2;
        Vector3 endPosItem = pickNearChild.localPosition + mSizeItemStep / 2;

        Vector3 posBeginWorldItem = parentPanel.TransformPoint(beginPosItem);
        Vector3 posEndWorldItem = parentPanel.TransformPoint(endPosItem);

        float disBeginPos = Vector3.SqrMagnitude(posBeginWorldItem - pickNearPos);
        float disEndPos = Vector3.SqrMagnitude(posEndWorldItem - pickNearPos);

        // The local point is passed because CenterOn converts it to world space itself.
        Vector3 pickPosByBorder = disBeginPos < disEndPos ? beginPosItem : endPosItem;
 
        // Center the panel on this position
        CenterOn(pickPosByBorder, panelCenter);
    
    }
}
