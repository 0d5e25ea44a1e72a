/*
 * Lays out the recharge options of the base panel into horizontal pages of up to six items, with a
 * row of page-indicator points under them. InitUI reads the panel's clip size, and
 * RePositionUICharge uses it to rebuild the points and page groups from mUIChargeList, so InitUI
 * must run first. Swiping to a page makes UICenterOnChild call PointHighLight. Tapping a point
 * calls OnButton_UIPoint to center its page. Both map between pages and points through the shared
 * index of mGroupList and mPointList.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReChargePanel_106 : ReChargePanel {

    //--点选择--//
    protected GameObject mUI_PointGrid;
    protected Transform mUIGrid_Point;

    /// <summary>
    /// mLineChargeCount is the number of rows per page and mRowChargeCount the number of items in
    /// each row, giving 2 x 3 = 6 items per page.
    /// </summary>
    protected int mLineChargeCount = 2;
    protected int mRowChargeCount = 3;


    /// <summary>
    /// Local position of the first item in a page, plus column and row spacing; the item at row r,
    /// column c sits at (-255 + 259c, 111 - 170r).
    /// </summary>
    protected float mStartPosX = -255;
    protected float mStartPoxY = 111;
    protected float mStepX = 259;
    protected float mStepY = 170;
    /// <summary>
    /// Defaults only; InitUI replaces them with the panel's clip size, which sets both the page
    /// spacing and the drag collider size.
    /// </summary>
    protected float mClipWidth = 810;
    protected float mClipHeight = 400;

    /// <summary>
    /// Parallel lists: entry i of each belongs to page i.
    /// </summary>
    List<UIPointGrid> mPointList = new List<UIPointGrid>();
    List<GameObject> mGroupList = new List<GameObject>();

    protected override void InitUI() {

        base.InitUI();
        mUI_PointGrid = mTran.FindChild("Item/UI_PointGrid").gameObject;

        mUIGrid_Point = mObj_RechargeMain.transform.FindChild("ChargeScroll/PointGroup");
        // baseClipRegion holds the center in x and y and the size in z and w, so these are the
        // clip width and height.
        mClipWidth = mPanel_Recharge.baseClipRegion.z;
        mClipHeight = mPanel_Recharge.baseClipRegion.w;
    }

    protected override void ShowPanelOtherHandle() {
        if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game) {
            //--充值界面的深度按照游戏界面算=10.
            Depth = 10;
        }
    }

    protected override void RePositionUICharge() {
        int count = mUIChargeList.Count;
        int pageCount = mRowChargeCount * mLineChargeCount;
        // Ceiling division: 7 options at 6 per page give 7 / 6 + 1 = 2 pages, and 12 give exactly
        // 2.
        int PageNum = count % pageCount == 0 ? count / pageCount : count / pageCount + 1;
        mGroupList.Clear();
        // Points from an earlier layout are destroyed so repeated calls do not stack indicators.
        for (int i = 0; i < mPointList.Count; i++) {
            if (mPointList[i] != null) Destroy(mPointList[i].gameObject);
        }
        mPointList.Clear();
        //--初始化
        float mStepPointX = 20;
        float mStartPointX = 0;
        // Start offset that centers the points on x = 0 with 20 units between them: 3 pages give 3
        // / 2 * 20 = 20, so points at -20, 0, 20; 2 pages give 20 - 10 = 10, so points at -10, 10.
        float mSumPointX = PageNum % 2 == 0 ? PageNum / 2 * mStepPointX - mStepPointX / 2 : PageNum / 2 * mStepPointX;
        mSumPointX = mStartPointX - mSumPointX;
        //--创建
        for (int i = 0; i < PageNum; i++) {
            //--instance
           GameObject go_Point =  GameObject.Instantiate(mUI_PointGrid) as GameObject;
            go_Point.transform.parent = this.mUIGrid_Point;
            go_Point.transform.localScale = Vector3.one;
            go_Point.transform.localEulerAngles = Vector3.zero;
            go_Point.transform.localPosition = new Vector3(mSumPointX + mStepPointX * i, 0, 0);

            UIEventListener.Get(go_Point).onClick = OnButton_UIPoint;
            UIPointGrid point_Grid = go_Point.GetComponent<UIPointGrid>();

            mPointList.Add(point_Grid);
        }


        //--一页2行(UIGrid)--//

        //--创建Grid
        for (int i = 0; i < PageNum; i++) {
            GameObject go = new GameObject("ChargeGroup_" + (i + 1));
            go.transform.parent = mUIChargeGrid;
            go.transform.localScale = Vector3.one;
            go.transform.localEulerAngles = Vector3.zero;
            // Each page group is one clip width right of the previous, so centering one page fills
            // the visible area.
            go.transform.localPosition = new Vector3(mClipWidth * i, 0, 0);
            go.AddComponent<UIWidget>();
            mGroupList.Add(go);
        }
        //--把充值选项分配的Grid中
        int index1 = 0; //--第几个Grid
        int index2 = 0;
        int rowIndex = 0;
        int colIndex = 0;
        for (int i = 0; i < mUIChargeList.Count; i++) {
            // Example with 6 per page: option 7 goes to page 1, slot 1, which is row 0, column 1.
            index1 = i / pageCount;
            index2 = i % pageCount;
            rowIndex = index2 / mRowChargeCount;
            colIndex = index2 % mRowChargeCount;
            mUIChargeList[i].transform.parent = mGroupList[index1].transform;
            mUIChargeList[i].transform.localScale = Vector3.one;
            mUIChargeList[i].transform.localPosition = new Vector3(mStartPosX + mStepX * colIndex, mStartPoxY - mStepY * rowIndex, 0);
        }

        //--设置碰撞器
        for (int i = 0; i < mGroupList.Count; i++) {
            // A collider spanning the whole page plus UIDragScrollView lets drags that start
            // between options still scroll the panel.
            BoxCollider boxCollider = mGroupList[i].AddComponent<BoxCollider>();
            boxCollider.center = Vector3.zero;
            boxCollider.size = new Vector3(mClipWidth, mClipHeight, 0);
            mGroupList[i].AddComponent<UIDragScrollView>();
        }

        //--进度条设置--//
        if (mProgressBar != null) {
            // Resets the bar to its start and has the scroll view follow it.
            mProgressBar.value = 0;
            mPanel_Recharge.GetComponent<UIScrollView>().OnScrollBar();
        }
        //--获取格子的控制器。
        UICenterOnChild cent = mUIChargeGrid.gameObject.AddComponent<UICenterOnChild>();
        // OnButton_UIPoint fetches this component later, so point taps only work after this method
        // has run.
        cent.onCenter = PointHighLight;  //--当点击发电子吃一个Grid(充值选项)的时候触发函数。

    }

    //--已经点击选中高亮。
    void PointHighLight(GameObject go) {
        //--确认是第几个Grid(充值选项)
        int index = 0;
        // If go is not one of the page groups, index stays 0 and the first point is lit.
        for (int i = 0; i < mGroupList.Count; i++) {
            Transform _tran = mGroupList[i].transform;
            if (_tran == go.transform) {
                index = i;
                break;
            }
        }
        //--选中相应的point (高亮)
        for (int i = 0; i < mPointList.Count; i++) {
            if (i == index) {
                mPointList[i].SetHighLight(true);
            }
            else
                mPointList[i].SetHighLight(false);
        }
    }


    //--获取点击的是那个点---//
    private   void OnButton_UIPoint(GameObject go) {
        UIPointGrid point_grid = go.GetComponent< UIPointGrid>();
        // Stays -1 when the tapped object's UIPointGrid is not in mPointList, which ends the
        // method without moving.
        int index = -1;        //--索引
        for (int i = 0; i < mPointList.Count; i++) {
            if (point_grid == mPointList[i]) {
                index = i;
                break;
            }
        }
        if (index < 0) {
            //--[UI]索引值无效
            return;
        }
        UICenterOnChild cent = mUIChargeGrid.GetComponent<UICenterOnChild>();
        cent.CenterOn(mGroupList[index].transform);
    }


}
