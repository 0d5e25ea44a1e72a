/*
 * Springs an NGUI scroll view so a chosen child sits at the panel's center, then reports the
 * centered object through onCenter. The public CenterOn finds the panel center in world space and
 * hands it to the private overload, which works out the offset and starts SpringPanel.
 */
using UnityEngine;

public class UIChildCenterOnScroll : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public OnCenterCallback onCenter;
    public SpringPanel.OnFinished onFinished;

    /// <summary>
    /// Reference to the target scroll view.
    /// </summary>
    public UIScrollView mScrollView;

    GameObject mCenteredObject;

    /// <summary>
    /// Spring strength used by the scroll view.
    /// </summary>
    public float springStrength = 8f;

    void Start() { }

    void Update() { }

    void CenterOn(Transform target, Vector3 panelCenter)
    {
        if (target != null && mScrollView != null && mScrollView.panel != null)
        {
            Transform panelTrans = mScrollView.panel.cachedTransform;
            mCenteredObject = target.gameObject;

            // Figure out the difference between the chosen child and the panel's center in local coordinates
            Vector3 cv = panelTrans.InverseTransformPoint(target.position);
            Vector3 pv = panelTrans.InverseTransformPoint(panelCenter);
            // Offset is measured in the panel's local space.
            Vector3 offset = cv - pv;

            // Axes the view cannot scroll along are zeroed so centering never moves it there; z is
            // always dropped.
            if (!mScrollView.canMoveHorizontally) offset.x = 0f;
            if (!mScrollView.canMoveVertically) offset.y = 0f;
            offset.z = 0f;

            // Spring the panel to this calculated position
            SpringPanel.Begin(mScrollView.panel.cachedGameObject, panelTrans.localPosition - offset, springStrength).onFinished = onFinished;
        }
        else mCenteredObject = null;

        // Notify the listeners
        if (onCenter != null) onCenter(mCenteredObject);
    }

    /// <summary>
    /// Center the scroll view on the specified target.
    /// </summary>

    public void CenterOn(Transform target)
    {
        if (mScrollView != null && mScrollView.panel != null)
        {
            Vector3[] corners = mScrollView.panel.worldCorners;
            // worldCorners 0 and 2 are opposite corners, so their midpoint is the center. Example:
            // (0,0,0) and (4,2,0) give (2,1,0).
            Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
            CenterOn(target, panelCenter);
        }
    }
}
