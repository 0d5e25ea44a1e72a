/*
 * Lays out recharge items in pages of three columns by two rows, with a row of dot indicators
 * showing the pages. RePositionUICharge destroys old dots, builds one dot and one page group per
 * page, and parents each item into its page. It then gives each page a clip-sized collider and
 * drag view and adds UICenterOnChild so the view snaps to a page. Centering a page highlights its
 * dot in PointHighLight, and clicking a dot centers its page in OnButton_UIPoint. mPointList and
 * mGroupList share index order, so dot i belongs to page i.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReChargePanel_102 : ReChargePanel {

    protected GameObject mUI_PointGrid;
    protected Transform mUIGrid_Point;

    protected int mLineChargeCount = 2;
    protected int mRowChargeCount = 3;
    /// <summary>
    /// 起始位置
    /// </summary>
    protected float mStartPosX = -255;
    protected float mStartPoxY = 111;
    /// <summary>
    /// 步幅
    /// </summary>
    protected float mStepX = 259;
    protected float mStepY = 170;

    /// <summary>
    /// Scroll每页宽度
    /// </summary>
    protected float mClipWidth = 780;
    protected float mClipHeight = 410;

    List<UIPointGrid> mPointList = new List<UIPointGrid>();
    List<GameObject> mGroupList = new List<GameObject>();

    protected override void InitUI()
    {
        base.InitUI();
        mUI_PointGrid = mTran.FindChild("Item/UI_PointGrid").gameObject;
        mUIGrid_Point = mObj_RechargeMain.transform.FindChild("ChargeScroll/PointGroup");

        // The clip region's z and w are the panel's clip width and height, and they replace the
        // 780 by 410 defaults.
        mClipWidth = mPanel_Recharge.baseClipRegion.z;
        mClipHeight = mPanel_Recharge.baseClipRegion.w;
    }

    protected override void RePositionUICharge()
    {
        int tempCount = mUIChargeList.Count;
        int linePerPage = mRowChargeCount * mLineChargeCount;
        // This rounds up: 7 items give 2 pages, 6 items give 1 page, and 0 items give no pages.
        int pageCount = tempCount % linePerPage == 0 ? (tempCount / linePerPage) : (tempCount / linePerPage) + 1;

        mGroupList.Clear();

        for (int i = 0; i < mPointList.Count; i++)
        {
            if (mPointList[i] != null) Destroy(mPointList[i].gameObject);
        }
        mPointList.Clear();
        float itemStepX = 20;
        float centerX = 0;
        // This centers the dots on x = 0 with a 20 spacing. For 3 pages the start is -20, giving
        // dots at -20, 0 and 20. For 4 pages it is -30, giving dots at -30, -10, 10 and 30.
        float startPointX = pageCount % 2 == 0 ? (pageCount / 2 * itemStepX - itemStepX / 2) : (pageCount / 2 * itemStepX);

        startPointX = centerX - startPointX;
        //进度条
        for (int i = 0; i < pageCount; i++)
        {
            GameObject tempGrid = Instantiate(mUI_PointGrid) as GameObject;
            tempGrid.transform.parent = mUIGrid_Point;
            tempGrid.transform.localScale = Vector3.one;
            tempGrid.transform.localEulerAngles = Vector3.zero;
            tempGrid.transform.localPosition = new Vector3(startPointX + itemStepX * i, 0, 0);

            UIEventListener.Get(tempGrid).onClick = OnButton_UIPoint;

            UIPointGrid tempPoint = tempGrid.GetComponent<UIPointGrid>();
            mPointList.Add(tempPoint);

            GameObject tempObj = new GameObject("ChargeGroup_" + (i + 1));
            tempObj.transform.parent = mUIChargeGrid;
            tempObj.transform.localScale = Vector3.one;
            tempObj.transform.localEulerAngles = Vector3.zero;
            // Each page is offset by one clip width, so exactly one page fills the visible area.
            tempObj.transform.localPosition = new Vector3(mClipWidth * i, 0, 0);
            tempObj.AddComponent<UIWidget>();

            mGroupList.Add(tempObj);
        }

        int pageIndex = 0;
        int lineIndex = 0;

        int LinePerGrop = 0;
        int tempIndex = 0;
        //充值界面
        for (int i = 0; i < mUIChargeList.Count; i++)
        {
            // For example, item 7 lands on page 1, row 0, column 1, at position (4, 111).
            pageIndex = i / linePerPage;
            lineIndex = i % linePerPage;

            tempIndex = lineIndex / mRowChargeCount;
            LinePerGrop = lineIndex % mRowChargeCount;
            mUIChargeList[i].transform.parent = mGroupList[pageIndex].transform;
            mUIChargeList[i].transform.localScale = Vector3.one;
            mUIChargeList[i].transform.localPosition = new Vector3(mStartPosX + mStepX * LinePerGrop, mStartPoxY - mStepY * tempIndex, 0);
        }

        for (int i = 0; i < mGroupList.Count; i++)
        {
            // A collider the size of the whole clip lets drags anywhere on a page, including empty
            // space, move the scroll view.
            BoxCollider tempBox = mGroupList[i].AddComponent<BoxCollider>();
            tempBox.center = Vector3.zero;
            tempBox.size = new Vector3(mClipWidth, mClipHeight, 0);
            mGroupList[i].AddComponent<UIDragScrollView>();
        }

        if (mProgressBar != null)
        {
            // Setting the bar to 0 and applying it moves the scroll view to its start.
            mProgressBar.value = 0;
            mPanel_Recharge.GetComponent<UIScrollView>().OnScrollBar();
        }

        UICenterOnChild mUICenter = mUIChargeGrid.gameObject.AddComponent<UICenterOnChild>();
        // Pages are children of mUIChargeGrid, so the view snaps to a page and then reports which
        // one was centered.
        mUICenter.onCenter = PointHighLight;
    }

    private void PointHighLight(GameObject go)
    {
        // If go matches no page, the index stays 0 and the first dot is highlighted.
        int mTempIndex = 0;
        for (int i = 0; i < mGroupList.Count; i++)
        {
            Transform groupTransform = mGroupList[i].transform;
            if (groupTransform == go.transform)
            {
                mTempIndex = i;
                break;
            }
        }
        for (int i = 0; i < mPointList.Count; i++)
        {
            if (i == mTempIndex)
            {
                mPointList[i].SetHighLight(true);
            }
            else
            {
                mPointList[i].SetHighLight(false);
            }
        }
    }

    private void OnButton_UIPoint(GameObject go)
    {
        UIPointGrid tempGrid = go.GetComponent<UIPointGrid>();
        // -1 means the clicked object is not one of the current dots, and the method returns
        // without scrolling.
        int mIndex = -1;
        for (int i = 0; i < mPointList.Count; i++)
        {
            if (tempGrid == mPointList[i])
            {
                mIndex = i;
                break;
            }
        }
        if (mIndex < 0)
        {
            return;
        }
        UICenterOnChild mUICenter = mUIChargeGrid.GetComponent<UICenterOnChild>();
        // This relies on mPointList and mGroupList sharing index order.
        mUICenter.CenterOn(mGroupList[mIndex].transform);
    }
}
