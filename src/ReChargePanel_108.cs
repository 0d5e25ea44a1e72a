/*
 * Lays out the recharge items as horizontal pages in a scrolling panel, with a row of
 * page-indicator points underneath. InitUI takes the point template, the point container and the
 * clip size from the panel. RePositionUICharge then rebuilds the points and one group object per
 * page, moves each charge item into its page grid, and adds colliders, drag forwarding and a
 * UICenterOnChild. Centering on a page lights its point through PointHighLight, and clicking a
 * point centers its page through OnButton_UIPoint, so mPointList and mGroupList must stay
 * index-aligned. ShowPanel also shows the Hall_New panel outside the Game scene and hides it
 * inside.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Description:充值界面对象
/// </summary>
public class ReChargePanel_108 : ReChargePanel
{

    //控制总显示的行数
    protected int mLineChargeCount = 1;
    //控制每行显示的列的个数
    protected int mRowChargeCount = 3;

    //起始的偏移值，从左至右，从上到下
    protected float mStartPosX = -257f;
    /// <summary>
    /// Row spacing and start Y stay 0 unless set elsewhere; with one line per page only row 0 is
    /// ever used, so at the defaults they have no effect.
    /// </summary>
    protected float mStartPoxY;
    protected float mStepX = 242f;
    protected float mStepY;

    //限制大小
    protected float mClipWidth = 780;
    protected float mClipHeight = 488;

    protected GameObject mUI_PointGrid;
    protected Transform mUIGrid_Point;

    private List<UIPointGrid> mPointList = new List<UIPointGrid>();
    private List<GameObject> mGroupList = new List<GameObject>();

    protected override void InitUI()
    {
        base.InitUI();
        mUI_PointGrid = mTran.FindChild("Item/UI_PointGrid").gameObject;
        mUIGrid_Point = mObj_RechargeMain.transform.FindChild("ChargeScroll/PointGroup");

        // The clip size is read from the panel's base clip region (z is width, w is height) and
        // replaces the defaults; pages are spaced by this width, so each page fills exactly one
        // view.
        mClipWidth = mPanel_Recharge.baseClipRegion.z;
        mClipHeight = mPanel_Recharge.baseClipRegion.w;
    }

    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);

        if (TSingleton<UIManager>.Instance.SceneType != UIPanelDefine.SceneType.Game)
        {
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_New);
        }
        else
        {
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_New);
        }
    }

    protected override void RePositionUICharge()
    {
        int totalShowCount = mUIChargeList.Count;
        // Must be positive; with the defaults a page holds 1 × 3 = 3 items.
        int mNumPerGroup = mRowChargeCount * mLineChargeCount;

        // Ceiling division: 7 items at 3 per page gives 2 full pages plus 1, so 3 pages; 0 items
        // gives 0 pages and no points.
        int totalGroupCount = (totalShowCount % mNumPerGroup == 0) ? totalShowCount / mNumPerGroup : (totalShowCount / mNumPerGroup + 1);

        mGroupList.Clear();
        for (int i = 0; i < mPointList.Count; i++)
        {
            if (mPointList[i] != null) Destroy(mPointList[i].gameObject);
        }
        mPointList.Clear();

        // 底部选择点对象
        float stepOffset = 20f;
        float startOffset = 0;
        // Centers the points around x = 0 at 20 units apart: 3 pages give virtualWidth 20, so -20,
        // 0, 20; 4 pages give 4/2*20 - 10 = 30, so -30, -10, 10, 30.
        float virtualWidth = (totalGroupCount % 2 == 0) ? totalGroupCount / 2 * stepOffset - stepOffset / 2f : (totalGroupCount / 2 * stepOffset);
        startOffset = startOffset - virtualWidth;

        for (int i = 0; i < totalGroupCount; i++)
        {
            GameObject obj = Object.Instantiate(mUI_PointGrid) as GameObject;
            obj.transform.parent = mUIGrid_Point;
            obj.transform.localScale = Vector3.one;
            obj.transform.localEulerAngles = Vector3.zero;
            obj.transform.localPosition = new Vector3(startOffset + stepOffset * i, 0f, 0f);
            UIEventListener.Get(obj).onClick = OnButton_UIPoint;
            UIPointGrid point = obj.GetComponent<UIPointGrid>();
            mPointList.Add(point);

            GameObject group = new GameObject("ChargeGroup_" + (i + 1));
            group.transform.parent = mUIChargeGrid;
            group.transform.localScale = Vector3.one;
            group.transform.localEulerAngles = Vector3.zero;
            // Page i sits one clip width to the right of page i-1, so centering on the next page
            // scrolls by exactly one view.
            group.transform.localPosition = new Vector3(mClipWidth * i, 0f, 0f);
            group.AddComponent<UIWidget>();
            mGroupList.Add(group);
        }

        int groupIndex = 0;
        int x = 0;
        int y = 0;
        for (int i = 0; i < mUIChargeList.Count; i++)
        {
            // 当前属于第几组
            groupIndex = i / mNumPerGroup;

            // 当前属于某组的第几位 从0开始
            int tempIndex = i % mNumPerGroup;
            // 当前行
            y = tempIndex / mRowChargeCount;
            // 当前列
            x = tempIndex % mRowChargeCount;

            mUIChargeList[i].transform.parent = mGroupList[groupIndex].transform;
            mUIChargeList[i].transform.localScale = Vector3.one;
            // Example: item 4 at 3 per page lands on page 1, column 1, row 0, at x = -257 + 242 =
            // -15 inside that page.
            mUIChargeList[i].transform.localPosition = new Vector3(mStartPosX + mStepX * x, mStartPoxY - mStepY * y, 0f);
        }

        //添加碰撞盒
        for (int i = 0; i < mGroupList.Count; i++)
        {
            // The collider covers the whole page, so a drag anywhere on it is caught and passed to
            // the scroll view by UIDragScrollView.
            BoxCollider collider = mGroupList[i].AddComponent<BoxCollider>();

            collider.center = Vector3.zero;
            collider.size = new Vector3(mClipWidth, mClipHeight, 0);

            //添加可以拖拽脚本
            mGroupList[i].AddComponent<UIDragScrollView>();
        }

        // 重置归零
        if (mProgressBar != null)
        {
            // Moves the bar to the start and makes the scroll view follow it, so the first page is
            // shown after each relayout.
            mProgressBar.value = 0f;
            mPanel_Recharge.GetComponent<UIScrollView>().OnScrollBar();
        }

        //添加鼠标滑动翻页效果
        UICenterOnChild onCenter = mUIChargeGrid.gameObject.AddComponent<UICenterOnChild>();
        // Each time the view snaps to a page, PointHighLight lights the point with the same index.
        onCenter.onCenter = PointHighLight;
    }

    /// <summary>
    /// 当前选项卡居中选中回调
    /// </summary>
    /// <param name="go"></param>
    private void PointHighLight(GameObject go)
    {
        // Falls back to the first point when the centered object is not one of the pages.
        int index = 0;
        for (int i = 0; i < mGroupList.Count; i++)
        {
            Transform tran = mGroupList[i].transform;
            if (tran == go.transform)
            {
                index = i;
                break;
            }
        }

        for (int i = 0; i < mPointList.Count; i++)
        {
            if (i == index)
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
        UIPointGrid point = go.GetComponent<UIPointGrid>();
        int index = -1;

        for (int i = 0; i < mPointList.Count; i++)
        {
            if (point == mPointList[i])
            {
                index = i;
                break;
            }
        }

        // A click on an object that is not one of the current points does nothing.
        if (index < 0)
            return;

        UICenterOnChild onCenter = mUIChargeGrid.GetComponent<UICenterOnChild>();
        onCenter.CenterOn(mGroupList[index].transform);
    }

}
