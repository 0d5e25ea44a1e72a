/*
 * Lays the recharge items out as horizontal pages of a scrolling panel, with a row of page dots
 * that shows and selects the current page. RePositionUICharge rebuilds the dots and page holders
 * from mUIChargeList and puts each item into its page's grid. It then adds a centering component
 * whose callback, PointHighLight, lights the dot of the page that snaps to the center. Clicking a
 * dot goes through OnButton_UIPoint, which centers the matching page. Dots and pages are matched
 * by index in mPointList and mGroupList, so both lists are filled in the same loop.
 */
using System.Collections.Generic;
using System.Security.Policy;
using UnityEngine;


public class ReChargePanel_113 : ReChargePanel
{
    protected GameObject mUI_PointGrid;
    protected Transform mUIGrid_Point;
    /// <summary>
    /// Two rows of three make six items a page; mRowChargeCount is used as the number of columns
    /// per row.
    /// </summary>
    protected int mLineChargeCount = 2;
    protected int mRowChargeCount = 3;
    /// <summary>
    /// These are the defaults for the top-left item slot and the spacing between slots inside a
    /// page.
    /// </summary>
    protected float mStartPosX = -260f;
    protected float mStartPoxY = 108f;
    protected float mStepX = 268f;
    protected float mStepY = 184f;

    /// <summary>
    /// Page size, replaced at init by the recharge panel's clip size and used both for page spacing
    /// and for the drag collider size.
    /// </summary>
    protected float mClipWidth = 820f;
    protected float mClipHeight = 408f;

    List<UIPointGrid> mPointList = new List<UIPointGrid>();
    List<GameObject> mGroupList = new List<GameObject>();
	protected override void InitUI ()
	{
        base.InitUI();
        mUI_PointGrid = mTran.FindChild("Item/UI_PointGrid").gameObject;
        mUIGrid_Point =  mObj_RechargeMain.transform.FindChild("ChargeScroll/PointGroup");

        // In NGUI's baseClipRegion, z and w hold the clip width and height.
        mClipWidth = mPanel_Recharge.baseClipRegion.z;
        mClipHeight = mPanel_Recharge.baseClipRegion.w;
	}

    protected override void RePositionUICharge()
    {
        int totalCount = mUIChargeList.Count;
        int perCount = mRowChargeCount*mLineChargeCount;
        // The page count rounds up: 7 items at 6 a page give 2 pages, 12 give 2, and 13 give 3.
        int groupCount = totalCount%perCount == 0 ? totalCount/perCount : totalCount/perCount + 1;

        // Old page holders are only dropped from the list, while old dots are destroyed before new
        // ones are made.
        mGroupList.Clear();
        for (int i = 0;i < mPointList.Count;i++)
        {
            if (mPointList[i] != null) Destroy(mPointList[i].gameObject);
        }
        mPointList.Clear();

        float stepUIPoint = 20f;
        float startPosX = 0;
        // The dot row is centered on x 0 with 20 between dots. Two pages give a start of -10 and
        // dots at -10 and 10. Three pages give a start of -20 and dots at -20, 0 and 20, because
        // groupCount/2 is integer division.
        float startX = (groupCount%2 == 0) ? groupCount/2*stepUIPoint - stepUIPoint/2f : groupCount/2*stepUIPoint;
        startX = startPosX - startX;

        for (int i = 0;i < groupCount;i++)
        {
            GameObject obj = (GameObject) GameObject.Instantiate(mUI_PointGrid);
            obj.transform.parent = mUIGrid_Point;
            obj.transform.localScale = Vector3.one;
            obj.transform.localEulerAngles = Vector3.zero;
            obj.transform.localPosition = new Vector3(startX + stepUIPoint*i, 0, 0);
            UIEventListener.Get(obj).onClick = OnButton_UIPoint;
            UIPointGrid uiPoint = obj.GetComponent<UIPointGrid>();
            mPointList.Add(uiPoint);

            // Each page holder sits one clip width to the right of the previous one, so one page
            // fills the view.
            GameObject objGroup = new GameObject("ChargeGroup_" + (i + 1));
            objGroup.transform.parent = mUIChargeGrid;
            objGroup.transform.localScale = Vector3.one;
            objGroup.transform.localEulerAngles = Vector3.zero;
            objGroup.transform.localPosition = new Vector3(mClipWidth*i, 0, 0);
            objGroup.AddComponent<UIWidget>();
            mGroupList.Add(objGroup);
        }

        int indexG = 0;
        int itemPos = 0;
        int indexH = 0;
        int indexGrid = 0;
        for (int i = 0;i < mUIChargeList.Count;i++)
        {
            // The index is split into page, row and column. With 6 per page and 3 columns, item 7
            // lands on page 1, row 0, column 1, at (8, 108).
            indexG = i/perCount;
            itemPos = i%perCount;
            indexH = itemPos/mRowChargeCount;
            indexGrid = itemPos%mRowChargeCount;

            mUIChargeList[i].transform.parent = mGroupList[indexG].transform;
            mUIChargeList[i].transform.localScale = Vector3.one;
            mUIChargeList[i].transform.localPosition = new Vector3(mStartPosX + mStepX*indexGrid, mStartPoxY - mStepY*indexH, 0);
        }

        for (int i = 0;i < mGroupList.Count;i++)
        {
            // A page-sized collider plus UIDragScrollView lets a drag anywhere on a page scroll
            // the panel.
            BoxCollider collider = mGroupList[i].AddComponent<BoxCollider>();
            collider.center = Vector3.zero;
            collider.size = new Vector3(mClipWidth, mClipHeight, 0);

            GameObject obj = mGroupList[i];
            obj.AddComponent<UIDragScrollView>();
        }

        if (mProgressBar != null)
        {
            // The scroll bar is reset to the start, and the scroll view is made to follow it.
            mProgressBar.value = 0;
            mPanel_Recharge.GetComponent<UIScrollView>().OnScrollBar();
        }

        // Centering snaps to a page after a drag, and each snap calls PointHighLight.
        UICenterOnChild centerOnChild = mUIChargeGrid.gameObject.AddComponent<UICenterOnChild>();
        centerOnChild.onCenter = PointHighLight;
    }

    void PointHighLight(GameObject go)
    {   
        // If the centered object is not one of the pages, the index stays 0 and the first dot
        // lights.
        int hightIndex = 0;
        for (int i = 0;i < mGroupList.Count;i++)
        {
            Transform tran = mGroupList[i].transform;
            if (tran == go.transform)
            {
                hightIndex = i;
                break;
            }
        }

        // Exactly one dot is lit, and every other dot is turned off.
        for (int i = 0;i < mPointList.Count;i++)
        {
            if (i == hightIndex)
            {
                mPointList[i].SetHighLight(true);
            }
            else
            {
                mPointList[i].SetHighLight(false);
            }
        }
    }

    void OnButton_UIPoint(GameObject go)
    {
        UIPointGrid pointGrid = go.GetComponent<UIPointGrid>();
        // A click on anything not in mPointList leaves the index at -1 and is ignored.
        int indexT = -1;
        for (int i = 0;i < mPointList.Count;i++)
        {
            if (pointGrid == mPointList[i])
            {
                indexT = i;
                break;
            }
        }

        if (indexT < 0)
        {
            return;
        }

        // The dot index equals the page index, so the clicked dot centers its own page.
        UICenterOnChild center = mUIChargeGrid.GetComponent<UICenterOnChild>();
        center.CenterOn(mGroupList[indexT].transform);
    }
}
