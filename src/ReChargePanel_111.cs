/*
 * Lays out recharge items as horizontal pages of a grid, with a row of dot indicators, one dot per
 * page. RePositionUICharge first works out the page count and destroys the old dots. It then
 * creates one group object per page, each offset by the clip width, and parents every item into
 * its page group at a grid cell. Each group gets a clip-sized collider and a drag component, and a
 * center-on-child script is attached to the grid. When a page is centered, PointHighLight lights
 * the matching dot; clicking a dot calls OnButton_UIPoint, which centers the matching page. Dots
 * and groups are added in the same loop, so dot i always refers to page i.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReChargePanel_111 : ReChargePanel
{
    protected GameObject mUI_PointGrid;
    protected Transform mUIGrid_Point;

    /// <summary>
    /// Rows per page; mRowChargeCount is the items per row, giving 2 x 3 = 6 items per page.
    /// </summary>
    protected int mLineChargeCount = 2;
    protected int mRowChargeCount = 3;

    /// <summary>
    /// Local position of the top-left cell in a page group; later cells step right by mStepX and
    /// down by mStepY.
    /// </summary>
    protected float mStartPosX = -260f;
    protected float mStartPoxY = 130f;

    protected float mStepX = 260f;
    protected float mStepY = 180f;

    /// <summary>
    /// Page size; InitUI replaces these defaults with the recharge panel's clip size, which sets
    /// both the page spacing and the collider size.
    /// </summary>
    protected float mClipWidth = 808f;
    protected float mClipHeight = 360f;

    private List<UIPointGrid> mPointList = new List<UIPointGrid>();
    private List<GameObject> mGroupList = new List<GameObject>();

    protected override void InitUI()
    {
        base.InitUI();
        mUI_PointGrid = mTran.FindChild("Item/UI_PointGrid").gameObject;
        mUIGrid_Point = mObj_RechargeMain.transform.FindChild("ChargeScroll/PointGroup");
        // The z and w of baseClipRegion hold the panel's clip width and height.
        mClipWidth = mPanel_Recharge.baseClipRegion.z;
        mClipHeight = mPanel_Recharge.baseClipRegion.w;
    }

    protected override void RePositionUICharge()
    {
        int pageCount = mUIChargeList.Count;
        int maxCount = mRowChargeCount * mLineChargeCount;
        // Ceiling division: 7 items at 6 per page give 2 pages, 12 give 2, and 0 give 0.
        int page = pageCount % maxCount == 0 ? pageCount / maxCount : (pageCount / maxCount) + 1;

        mGroupList.Clear();
        // Dots from a previous layout are destroyed so that only one dot per current page remains.
        for (int i = 0; i < mPointList.Count; i++)
        {
            if (mPointList[i] != null) Destroy(mPointList[i].gameObject);
        }
        mPointList.Clear();

        float itemDistance = 20f;
        float startX = 0;
        // Centers the dots around x = 0 with 20 units between them: 2 pages give targetX -10 and
        // dots at -10 and 10; 3 pages give dots at -20, 0 and 20.
        float targetX = page % 2 == 0 ? (page / 2) * itemDistance - itemDistance / 2 : (page / 2) * itemDistance;
        targetX = startX - targetX;
        for (int i = 0; i < page; i++)
        {
            GameObject temp = Instantiate(mUI_PointGrid) as GameObject;
            temp.transform.parent = mUIGrid_Point;
            temp.transform.localScale = Vector3.one;
            temp.transform.localEulerAngles = Vector3.zero;
            temp.transform.localPosition = new Vector3(targetX + itemDistance * i, 0, 0);
            UIEventListener.Get(temp).onClick = OnButton_UIPoint;
            UIPointGrid tempGrid = temp.GetComponent<UIPointGrid>();
            mPointList.Add(tempGrid);

            // Page i gets an empty group at x = mClipWidth * i, so each page sits one clip width
            // to the right of the one before.
            GameObject tempGroup = new GameObject("ChargeGroup_" + (i + 1));
            tempGroup.transform.parent = mUIChargeGrid;
            tempGroup.transform.localScale = Vector3.one;
            tempGroup.transform.localEulerAngles = Vector3.zero;
            tempGroup.transform.localPosition = new Vector3(mClipWidth * i, 0, 0);
            tempGroup.AddComponent<UIWidget>();
            mGroupList.Add(tempGroup);
        }

        int curGroupRank;
        int curModRow;
        int curXFactor;
        int curYFactor;

        for (int i = 0; i < mUIChargeList.Count; i++)
        {
            // Item i goes to page i / 6; the remainder picks row (remainder / 3) and column
            // (remainder % 3). For i = 10 that is page 1, remainder 4, row 1, column 1, at local
            // position (0, -50).
            curGroupRank = i / maxCount;
            curModRow = i % maxCount;
            curXFactor = (curModRow) / mRowChargeCount;
            curYFactor = (curModRow) % mRowChargeCount;
            mUIChargeList[i].transform.parent = mGroupList[curGroupRank].transform;

            mUIChargeList[i].transform.localScale = Vector3.one;
            mUIChargeList[i].transform.localPosition = new Vector3(mStartPosX + mStepX * curYFactor, mStartPoxY - mStepY * curXFactor, 0);
        }

        for (int i = 0; i < mGroupList.Count; i++)
        {
            // A clip-sized collider plus UIDragScrollView lets a drag anywhere on a page scroll
            // the panel, not only a drag that starts on an item.
            BoxCollider tempCol = mGroupList[i].AddComponent<BoxCollider>();
            tempCol.center = Vector3.zero;
            tempCol.size = new Vector3(mClipWidth, mClipHeight, 0);
            mGroupList[i].AddComponent<UIDragScrollView>();
        }

        if (mProgressBar != null)
        {
            // Resets the progress bar and has the scroll view follow it, which returns the view to
            // the start.
            mProgressBar.value = 0;
            mPanel_Recharge.GetComponent<UIScrollView>().OnScrollBar();
        }

        // The centering script reports each page group that comes to the center through
        // PointHighLight.
        UICenterOnChild centerScript = mUIChargeGrid.gameObject.AddComponent<UICenterOnChild>();
        centerScript.onCenter = PointHighLight;

    }

    /// <summary>
    /// Highlights the dot whose index matches the centered group; if go is not one of the groups,
    /// the first dot is highlighted.
    /// </summary>
    private void PointHighLight(GameObject go)
    {

        int targetIndex = 0;
        for (int i = 0; i < mGroupList.Count; i++)
        {
            Transform groupTran = mGroupList[i].transform;
            if (groupTran == go.transform)
            {
                targetIndex = i;
                break;
            }
        }

        for (int i = 0; i < mPointList.Count; i++)
        {
            if (i == targetIndex)
            {
                mPointList[i].SetHighLight(true);

            }
            else
            {
                mPointList[i].SetHighLight(false);
            }
        }

    }

    /// <summary>
    /// Finds the clicked dot's index and centers the page group with the same index; a click on an
    /// object that is not in the list is ignored. It relies on the UICenterOnChild that
    /// RePositionUICharge adds to the grid.
    /// </summary>
    private void OnButton_UIPoint(GameObject go)
    {
        UIPointGrid tempGrid = go.GetComponent<UIPointGrid>();
        int targetIndex = -1;
        for (int i = 0; i < mPointList.Count; i++)
        {
            if (tempGrid == mPointList[i])
            {
                targetIndex = i;
                break;
            }
        }

        if (targetIndex < 0)
        {
            return;
        }


        UICenterOnChild centerScript = mUIChargeGrid.GetComponent<UICenterOnChild>();
        centerScript.CenterOn(mGroupList[targetIndex].transform);

    }

}
