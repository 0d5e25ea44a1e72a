/*
 * Builds a paged, horizontally sliding list of desk items for the current room and keeps each
 * desk's seated players in step with server data. ShowInfo reads the room's seats-per-desk count
 * to pick one of four grids and how many desks fit on a page. It then calls ShowDeskList, which
 * fills DeskNumList and hands off to FlushSitInfo; that method takes desk items from the object
 * pool or creates them, and stores each one in DicDeskItem by desk number. ShowInfo then builds
 * the page toggles. RenewDeskList adds items and toggles when more desks arrive. ShowPage works
 * out a target scroll position, StartMove stores it, and Update eases the panel toward it each
 * frame, also turning mouse swipes into page changes. Seat events reach the right desk item
 * through DicDeskItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 桌子状态按钮界面，可以加入游戏的界面
/// </summary>
public class UIDesk_101 : UIDesk_Base
{
    /// <summary>
    /// Set only when a Content/Button_Quick child exists, which is why OnLanguageChanged checks it
    /// before changing its label.
    /// </summary>
    protected UIButton mGO_QuickGame;
    #region 拉去桌子时处理
    /// <summary>
    /// Maps a desk number (a DeskNumList entry) to its item. Seat updates, the title text and
    /// DestroyDeskObjs all work through this map. Empty padding items in the one-person layout are
    /// never added here; they go to ItemEmptyCache instead.
    /// </summary>
    System.Collections.Generic.Dictionary<int, UIDeskItem> DicDeskItem = new System.Collections.Generic.Dictionary<int, UIDeskItem>();
    /// <summary>
    /// The UIGrid on parentTrans. Its cellWidth sets the spacing of manually placed one-person
    /// items and the right-hand scroll limit in ShowPage.
    /// </summary>
    UIGrid CurrentUIGrid;
    /// <summary>
    /// Units per second that Update passes to MoveTowards; StartMove sets it.
    /// </summary>
    float MoveSpeed;
    /// <summary>
    /// Width of one page, and the distance the panel travels per page index in ShowPage.
    /// </summary>
    float FullScreenWidth;
    /// <summary>
    /// Seconds left in the current slide. While it is above zero, ShowPage ignores requests.
    /// </summary>
    float TimeLeft;
    /// <summary>
    /// The grid that holds the current layout's items, picked in ShowInfo. It stays null when the
    /// seat count has no matching layout.
    /// </summary>
    UnityEngine.Transform parentTrans;
    /// <summary>
    /// Where StartMove tells Update to move Trans_UIScroll.
    /// </summary>
    UnityEngine.Vector3 TargetLocalPos = UnityEngine.Vector3.zero;
    /// <summary>
    /// The clipOffset that goes with TargetLocalPos. Its x is the absolute value of the target
    /// position's x.
    /// </summary>
    UnityEngine.Vector2 TargetClipOffset = UnityEngine.Vector3.zero;
    /// <summary>
    /// Desks per page and the divisor in every page-count calculation. It starts at 1, so division
    /// is valid before ShowInfo sets it to 10, 2 or 1.
    /// </summary>
    int DeskNumInScreen = 1;
    /// <summary>
    /// Seats per desk, cached from room info by ShowInfo. It picks the grid and the prefab and pool
    /// names, and it switches between the one-person code paths and the rest.
    /// </summary>
    int deskPeopleCount;

    /// <summary>
    /// 用于桌子排比货超出屏幕Item缓存
    /// </summary>
    protected readonly List<UnityEngine.GameObject> ItemEmptyCache = new List<UnityEngine.GameObject>();

    #endregion

    /// <summary>
    /// Found in InitUI and set to momentum dragging.
    /// </summary>
    protected UIScrollView ItemScorllView;

    /// <summary>
    /// 是否单击鼠标
    /// </summary>
    private bool ISOnClick = false;

    /// <summary>
    /// 滑动距离
    /// </summary>
    private float MouseDrow_;
    //鼠标第1次点击的位置
    UnityEngine.Vector3 MouseClick = UnityEngine.Vector3.zero;


    /// <summary>
    /// 初始化处理
    /// </summary>
    protected override void InitUI()
    {
        // The lookups below use fixed child paths under mTran. FindChild returns null for a
        // missing path, so GetComponent would then throw, which means the prefab hierarchy has to
        // match these paths.
        base.InitUI();
        #region 对游戏中各个部件状态进行变量保存
        UILbl_RoomName = mTran.FindChild("Content/RoomNameBox/Label_Name").GetComponent<UILabel>();

        UIBtn_Return = mTran.FindChild("Content/Button_Back").GetComponent<UIButton>();

        // One grid per layout. ShowInfo picks one, and seat counts 2 to 5 all share Grid4.
        Parent_DeskItem1 = mTran.FindChild("Content/Scroll View/Grid1");
        Parent_DeskItem6 = mTran.FindChild("Content/Scroll View/Grid6");
        Parent_DeskItem4 = mTran.FindChild("Content/Scroll View/Grid4");
        Parent_DeskItem8 = mTran.FindChild("Content/Scroll View/Grid1_8p");
        Trans_UIScroll = mTran.FindChild("Content/Scroll View");

        UIBtn_Left = mTran.FindChild("Content/Panel2/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/Panel2/Button_Right").GetComponent<UIButton>();

        Parent_Page = mTran.FindChild("Content/Grid");
        Pre_Page = mTran.FindChild("Content/Grid/Item_Toggle").gameObject;

        // UIPanel_Clip sits on the same node as Trans_UIScroll. Update moves its clipOffset
        // together with that node's localPosition.
        UIPanel_Clip = mTran.FindChild("Content/Scroll View").GetComponent<UIPanel>();
        UIPanel_Button = mTran.FindChild("Content/Panel2").GetComponent<UIPanel>();

        //增加scrollview 的处理
        if (ItemScorllView == null)
        {
            Transform tranScrollView = mTran.FindChild("Content/Scroll View");
            if (tranScrollView != null)
            {
                UIScrollView ScrollView = tranScrollView.GetComponent<UIScrollView>();
                if (ScrollView != null)
                {
                    ItemScorllView = ScrollView;
                    if (ItemScorllView)
                    {
                        ItemScorllView.dragEffect = UIScrollView.DragEffect.Momentum;
                    }
                }
            }
        }
        #endregion

        #region 注册需要用到的事件
        // EventDelegate.Set replaces any handlers already on the list, so running InitUI again
        // does not stack duplicate callbacks.
        EventDelegate.Set(UIBtn_Return.onClick, OnBtnReturn);
        EventDelegate.Set(UIBtn_Left.onClick, OnBtnLeft);
        EventDelegate.Set(UIBtn_Right.onClick, OnBtnRight);
        // The quick-game button is optional; without it no handler is registered.
        Transform QuiGame = mTran.FindChild("Content/Button_Quick");
        if (QuiGame != null)
        {
            mGO_QuickGame = QuiGame.GetComponent<UIButton>();
            EventDelegate.Set(mGO_QuickGame.onClick, OnQuickGame);
        }
        #endregion

        //禁用设置页面可滚动的组件
        if (Parent_DeskItem1)
        {
            // Grid1's UIGrid is switched off because FlushSitInfo places one-person items itself.
            // ShowInfo still reads and writes its cellWidth field.
            UIGrid grid = Parent_DeskItem1.GetComponent<UIGrid>();
            if (grid)
            {
                grid.enabled = false;
            }
        }
    }

    /// <summary>
    /// 显示桌子信息
    /// </summary>
    public override void ShowInfo()
    {
        //先清空item
        CommonManager.DestoryChilden(Parent_DeskItem1.gameObject);
        // All four grids are emptied, because the previous room may have used a different layout.
        CommonManager.DestoryChilden(Parent_DeskItem4.gameObject);
        CommonManager.DestoryChilden(Parent_DeskItem6.gameObject);
        CommonManager.DestoryChilden(Parent_DeskItem8.gameObject);

        //最开始进入的时候可以滑动
        IsCanMove = true;
        // Resets each arrow sprite's alpha to the start value of its TweenAlpha.
        UIBtn_Left.tweenTarget.GetComponent<UISprite>().alpha = UIBtn_Left.gameObject.GetComponent<TweenAlpha>().from;
        UIBtn_Right.tweenTarget.GetComponent<UISprite>().alpha = UIBtn_Right.gameObject.GetComponent<TweenAlpha>().from;
        DeskNumList = new List<int>();
        #region 拉去桌子信息时需要初始化变量
        // A new map is made instead of clearing the old one. The items it pointed to were
        // destroyed just above.
        DicDeskItem = new System.Collections.Generic.Dictionary<int, UIDeskItem>();
        TargetLocalPos = UnityEngine.Vector3.zero;
        TargetClipOffset = UnityEngine.Vector3.zero;
        MoveSpeed = 0;
        CanButtonMove = false;
        #endregion

        // Picks a layout from the seat count. For example, 1 gives Grid1 with 10 per page; 2 to 5
        // give Grid4 with 2; 6 gives Grid6 with 2; 8 gives Grid1_8p with 1. Any other value, such
        // as 7, leaves parentTrans null, so the method logs and returns before any desk or toggle
        // is built.
        deskPeopleCount = (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople;
        parentTrans = null;
        if (deskPeopleCount == 1)
        {
            parentTrans = Parent_DeskItem1;
            DeskNumInScreen = 10;
        }
        else if (deskPeopleCount == 2)
        {
            parentTrans = Parent_DeskItem4;
            DeskNumInScreen = 2;
        }
        else if (deskPeopleCount == 3)
        {
            parentTrans = Parent_DeskItem4;
            DeskNumInScreen = 2;
        }
        else if (deskPeopleCount == 4)
        {
            parentTrans = Parent_DeskItem4;
            DeskNumInScreen = 2;
        }
        else if (deskPeopleCount == 5)
        {
            parentTrans = Parent_DeskItem4;
            DeskNumInScreen = 2;
        }
        else if (deskPeopleCount == 6)
        {
            parentTrans = Parent_DeskItem6;
            DeskNumInScreen = 2;
        }
        else if (deskPeopleCount == 8)
        {
            parentTrans = Parent_DeskItem8;
            DeskNumInScreen = 1;
        }
        if (parentTrans == null)
        {
            UnityEngine.Debug.LogError("房间人数不正确！ uDeskPeople:" + deskPeopleCount);
            return;
        }
        CurrentUIGrid = parentTrans.GetComponent<UIGrid>();

        if (deskPeopleCount == 1)
        {
            // In the one-person layout a page is as wide as the clip panel's view, and each cell
            // is a tenth of that minus 10. For example, a 1000-wide view gives cells 90 wide, and
            // slot j of page i sits at i*1000 + j*90.
            FullScreenWidth = UIPanel_Clip.GetViewSize().x;
            CurrentUIGrid.cellWidth = FullScreenWidth / DeskNumInScreen - 10;

            Vector3 temp = Parent_DeskItem1.localPosition;
            temp.x = -533;
            Parent_DeskItem1.localPosition = temp;
        }
        else
        {
            // In the other layouts a page is as wide as its cells. For example, 2 desks per page
            // with 400-wide cells gives 800.
            FullScreenWidth = DeskNumInScreen * CurrentUIGrid.cellWidth;
        }


        // Moves the view back to page 0 by resetting both the position and the clip offset, so
        // they stay matched.
        Trans_UIScroll.localPosition = new UnityEngine.Vector3(0, Trans_UIScroll.localPosition.y, Trans_UIScroll.localPosition.z);
        UIPanel_Clip.clipOffset = new UnityEngine.Vector2(0, 0);
        // This must come after parentTrans, CurrentUIGrid and FullScreenWidth are set, because
        // FlushSitInfo uses all three to place items.
        ShowDeskList();

        // Pages are found by rounding up. For example, 13 desks at 10 per page gives 2 pages, and
        // 0 desks gives 0 pages, in which case no toggles are made. GetTotalPage uses the same
        // formula.
        int deskCount = DeskNumList.Count;
        int deskPageCount = 0;
        if (deskCount % DeskNumInScreen == 0)
        {
            deskPageCount = deskCount / DeskNumInScreen;
        }
        else
        {
            deskPageCount = deskCount / DeskNumInScreen + 1;
        }

        #region 拉去桌子时需要初始化变量
        CurrentPageIndex = 0;
        //删除原来的页
        for (int i = 0; i < UIPageList.Count; ++i)
        {
            // Toggles from the previous list are destroyed before the new set is made.
            Destroy(UIPageList[i].gameObject);
        }
        UIPageList.Clear();
        #endregion

        if (deskPageCount >= 1)
        {
            for (int i = 0; i < deskPageCount; i++)
            {
                GameObject pageToggle = Instantiate(Pre_Page) as GameObject;
                pageToggle.name = "item" + i;
                pageToggle.transform.parent = Parent_Page;
                pageToggle.transform.localPosition = Vector3.zero;
                pageToggle.transform.localScale = Vector3.one;
                pageToggle.SetActive(true);
                UIPage page = pageToggle.GetComponent<UIPage>();
                page.PageIndex = i;
                // Clicking a toggle calls ShowPage with that toggle's PageIndex.
                page.ShowPage_CallBack = new UIPage.Event_ShowPage(ShowPage);
                UIPageList.Add(page);
            }
            //重排
            Parent_Page.GetComponent<UIGrid>().repositionNow = true;

            // CurrentPageIndex was just reset to 0, so this turns on the first toggle.
            UIPageList[CurrentPageIndex].MyToggle.value = true;
        }

        //对游戏桌游戏信息的描述
        ShowDeskTitleInfo();
        CommonManager.PrintTime("加载桌子完成");
    }
    /// <summary>
    /// 重设刷新桌子状态
    /// </summary>
    public override void ReflushPlayerData()
    {
        // If no items exist yet, the whole view is rebuilt first, and the loop below then
        // refreshes the new items.
        if (DicDeskItem == null || DicDeskItem.Count == 0)
        {
            ShowInfo();
        }

        //清空桌子
        DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);
        for (int i = 0; i < DeskNumList.Count; i++)
        {
            DeskInfo deskinfo = GameManager.Instance.DicDeskList[DeskNumList[i]];

            // A desk is refreshed only if its number is below the item count. For example, with
            // items for desks 0 to 9 (a count of 10), desk 10 is logged and skipped.
            if (DicDeskItem != null && DeskNumList[i] < DicDeskItem.Count)
            {
                #region 能拉取桌子上的信息处理
                // The existing item is reused. It is reinitialised, shown again, and then
                // re-seated from DeskUsers, skipping empty (null) seats.
                UIDeskItem DeskItem = DicDeskItem[DeskNumList[i]];
                DeskItem.DeskIndex = DeskNumList[i];
                DeskItem.Init();
                DeskItem.ShowInfo(deskinfo);

                //显示上面的人
                for (int j = 0; j < deskinfo.DeskUsers.Length; j++)
                {
                    if (deskinfo.DeskUsers[j] != null)
                    {
                        DeskItem.Action_UserSit(deskinfo.DeskUsers[j]);
                    }
                }
                #endregion
            }
            else
            {
                #region 拉去桌子中存在报错的地方用于记录
                // Records the desk number and item count so a mismatch can be traced.
                string debugStr = "DeskNumList[i] =" + DeskNumList[i];
                if (DicDeskItem != null)
                {
                    debugStr += " DicDeskItem.Count=" + DicDeskItem.Count;
                }
                Debuger.LogError(debugStr);
                #endregion
            }
        }
    }

    /// <summary>
    /// 刷新桌子信息
    /// </summary>
    public override void RenewDeskList()
    {
        // Both counts are taken before DeskNumList is replaced. New toggles start at the old page
        // count, and outside the one-person layout new items start at the old desk count.
        int index = GetTotalPage();
        int destroyDeskCount = DeskNumList.Count;
        DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);
        // The prefab path and the pool key share the name DeskItem_<seats>_Phone.
        string sPath = "/Prefabs/Grid/DeskItem_" + deskPeopleCount + "_Phone.u3d";
        #region 重新创建所有桌子
        if (deskPeopleCount == 1)
        {
            // One-person layout: every item goes back to the pool and the padding is destroyed,
            // then the whole grid is rebuilt. This lets real desks take the slots that padding
            // filled before.
            DestroyDeskObjs();
            // Rounds the slot count up to whole pages. For example, 13 desks at 10 per page gives
            // 20 slots on 2 pages, with the last 7 slots empty.
            int needCount = DeskNumList.Count % DeskNumInScreen == 0 ? DeskNumList.Count : DeskNumInScreen * (DeskNumList.Count / DeskNumInScreen + 1);
            int curCount = 0;
            int pageCount = needCount / DeskNumInScreen;
            int inScreenCount = DeskNumInScreen;
            for (int i = 0; i < pageCount; i++)
            {
                for (int j = 0; j < inScreenCount; j++)
                {
                    GameObject item = PoolObjectManager.Instance.GetObject("DeskItem_" + deskPeopleCount + "_Phone");
                    if (item == null)
                    {
                        item = TSingleton<UIManager>.Instance.CreateUI(sPath, false, parentTrans);
                    }
                    //挂在父对象下面
                    item.transform.parent = parentTrans;
                    // x is the page offset plus the slot offset, the same as in FlushSitInfo.
                    item.transform.localPosition = new Vector3(i * FullScreenWidth + CurrentUIGrid.cellWidth * j, 0, 0);
                    item.transform.localScale = Vector3.one;
                    item.SetActive(true);
                    //如果需要创建桌子
                    if (curCount < DeskNumList.Count)
                    {
                        DeskInfo deskinfo = GameManager.Instance.DicDeskList[DeskNumList[curCount]];
                        UIDeskItem DeskItem = item.GetComponent<UIDeskItem>();

                        DeskItem.DeskIndex = DeskNumList[curCount];
                        DeskItem.Init();
                        DeskItem.ShowInfo(deskinfo);

                        #region 调大desk作为dragscrollview的触控面
                        // Seat colliders are given a fixed larger size, as the region note says.
                        if (DeskItem.UIDeskSeatArrays != null)
                        {
                            for (int m = 0; m < DeskItem.UIDeskSeatArrays.Length; ++m)
                            {
                                UIDeskSeat dSeat = DeskItem.UIDeskSeatArrays[m];
                                if (dSeat)
                                {
                                    BoxCollider box = dSeat.gameObject.GetComponent<BoxCollider>();
                                    if (box)
                                    {
                                        box.size = new Vector3(120, 344, 0);
                                    }
                                }
                            }
                        }
                        #endregion
                        //显示上面的人
                        for (int k = 0; k < deskinfo.DeskUsers.Length; k++)
                        {
                            if (deskinfo.DeskUsers[k] != null)
                            {
                                DeskItem.Action_UserSit(deskinfo.DeskUsers[k]);
                            }
                        }
                        //将DeskItem加到字典中去
                        DicDeskItem.Add(DeskNumList[curCount], DeskItem);
                        curCount++;
                    }
                    else
                    {
                        //显示空的桌子
                        Transform temptrans = item.transform.FindChild("DeskItem_1");
                        if (temptrans)
                        {
                            temptrans.gameObject.SetActive(false);
                        }
                        Transform emptyTrans = item.transform.FindChild("empty");
                        if (emptyTrans)
                        {
                            emptyTrans.gameObject.SetActive(true);
                        }
                        // Padding items are kept here rather than pooled, so that DestoryItemEmpty
                        // can destroy them later.
                        ItemEmptyCache.Add(item);
                    }
                }
            }
        }
        else
        {

            // Other layouts keep their existing items and create only the desks past the old
            // count. The grid repositions everything further down.
            for (int i = destroyDeskCount; i < DeskNumList.Count; i++)
            {
                GameObject Item = PoolObjectManager.Instance.GetObject("DeskItem_" + deskPeopleCount + "_Phone");
                DeskInfo deskinfo = GameManager.Instance.DicDeskList[DeskNumList[i]];
                if (Item == null)
                {
                    Item = TSingleton<UIManager>.Instance.CreateUI(sPath, false, parentTrans);
                }
                //挂在父对象下面
                Item.transform.parent = parentTrans;
                Item.transform.localPosition = UnityEngine.Vector3.zero;
                Item.transform.localScale = UnityEngine.Vector3.one;
                Item.name = "DeskItem_" + deskPeopleCount + "_Phone";
                Item.SetActive(true);
                UIDeskItem DeskItem = Item.GetComponent<UIDeskItem>();

                DeskItem.DeskIndex = DeskNumList[i];

                DeskItem.Init();
                DeskItem.ShowInfo(deskinfo);
                //显示上面的人
                if (IsBJLVirtualDeskType)
                {
                    // For virtual desks, every user comes from desk 0's DeskUsers, in blocks of
                    // iDeskPeopleCount. For example, with 4 per desk, desk 2 reads seats 8 to 11.
                    deskinfo = GameManager.Instance.DicDeskList[0];
                    for (int u = 0; u < GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount; u++)
                    {
                        if (deskinfo.DeskUsers[i * GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount + u] != null)
                        {
                            DeskItem.Action_UserSit(deskinfo.DeskUsers[i * GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount + u]);
                        }

                    }
                }
                else
                {
                    deskinfo = GameManager.Instance.DicDeskList[DeskNumList[i]];
                    //显示上面的人
                    for (int j = 0; j < deskinfo.DeskUsers.Length; j++)
                    {
                        if (deskinfo.DeskUsers[j] != null)
                        {
                            DeskItem.Action_UserSit(deskinfo.DeskUsers[j]);
                        }

                    }
                }
                //将DeskItem加到字典中去
                DicDeskItem.Add(DeskNumList[i], DeskItem);
            }
        }
        // The page count is recomputed with the same rounding up as GetTotalPage.
        int deskCount = DeskNumList.Count;
        int deskPageCount = 0;
        if (deskCount % DeskNumInScreen == 0)
        {
            deskPageCount = deskCount / DeskNumInScreen;
        }
        else
        {
            deskPageCount = deskCount / DeskNumInScreen + 1;
        }

        // Only pages at or after the old count get new toggles.
        for (int i = index; i < deskPageCount; i++)
        {
            GameObject pageToggle = Instantiate(Pre_Page) as GameObject;
            pageToggle.name = "item" + i;
            pageToggle.transform.parent = Parent_Page;
            pageToggle.transform.localPosition = Vector3.zero;
            pageToggle.transform.localScale = Vector3.one;
            pageToggle.SetActive(true);
            UIPage page = pageToggle.GetComponent<UIPage>();
            page.PageIndex = i;
            page.ShowPage_CallBack = new UIPage.Event_ShowPage(ShowPage);
            UIPageList.Add(page);
        }
        //重排
        Parent_Page.GetComponent<UIGrid>().repositionNow = true;

        // Re-selects the current page's toggle after the new toggles are added.
        UIPageList[CurrentPageIndex].MyToggle.value = true;
        #endregion

        //如果不是1人桌子,重排Grid
        if (deskPeopleCount != 1)
        {
            // Non-one-person items sit at the origin until the grid repositions them.
            parentTrans.GetComponent<UIGrid>().repositionNow = true;
        }
        //刷新界面
        ShowPage(CurrentPageIndex);
    }
    /// <summary>
    /// 显示页面
    /// </summary>
    /// <param name="pageIndex"></param>
    public override void ShowPage(int pageIndex)
    {
        // A page index past the last page wraps around to 0.
        int DeskTotalPage = GetTotalPage();
        //超出处理
        if (pageIndex >= DeskTotalPage)
        {
            pageIndex = 0;
        }
        Debuger.LogTip("@@@ pageIndex:" + pageIndex + "  TimeLeft:" + TimeLeft + " CurrentPageIndex:" + CurrentPageIndex);

        // While a slide is running, the request is dropped and the current toggle is turned back
        // on, so a toggle clicked mid-slide does not stay selected.
        if (TimeLeft > 0)
        {
            if (UIPageList.Count > 1)
            {
                UIPageList[CurrentPageIndex].MyToggle.value = true;
            }
            return;
        }
        if (pageIndex == CurrentPageIndex)
            return;
        CurrentPageIndex = pageIndex;
        if (UIPageList.Count > 1)
        {
            UIPageList[CurrentPageIndex].MyToggle.value = true;
        }

        // The target x is minus the page index times the page width. Other layouts also stop at
        // the end of the content. For example, 5 desks in 400-wide cells at 800 per page gives a
        // limit of 1200, so page 2's -1600 is clamped to -1200. The one-person layout is not
        // clamped.
        float posX = -pageIndex * FullScreenWidth;//移动到指定位置

        //限制不能超出左右
        float offset = CurrentUIGrid.cellWidth * DeskNumList.Count - FullScreenWidth;
        if (offset < 0) offset = 0; //少于一桌
        if (deskPeopleCount != 1)//不是1人桌的特殊处理
        {
            //右边界限制
            if (posX < -offset)
            {
                posX = -offset;
            }
        }
        //左边界
        if (posX > 0)
        {
            posX = 0;
        }
        // Moves the node left and the clip offset right by the same amount.
        StartMove(new Vector3(posX, Trans_UIScroll.localPosition.y, Trans_UIScroll.localPosition.z), new Vector2(Mathf.Abs(posX), 0));
        //对游戏桌游戏信息的描述
        ShowDeskTitleInfo();
    }

    /// <summary>
    /// 获得桌子的人数
    /// </summary>
    /// <returns></returns>
    public override int GetDeskPeopleCount()
    {
        // Reads the live room value rather than the cached deskPeopleCount.
        return (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople;
    }

    /// <summary>
    /// 销毁桌子对象
    /// </summary>
    public override void DestroyDeskObjs()
    {
        // The values are copied first because the map is cleared after the loop. ShowFont(false)
        // runs on each item before it goes back to the pool.
        List<UIDeskItem> DicDeskItemList = new List<UIDeskItem>(DicDeskItem.Values);
        for (int i = 0; i < DicDeskItemList.Count; i++)
        {
            DicDeskItemList[i].ShowFont(false);
            PoolObjectManager.Instance.PoolObject(DicDeskItemList[i].gameObject);
        }
        DicDeskItem.Clear();
        DestoryItemEmpty();
    }
    void DestoryItemEmpty()
    {
        if (ItemEmptyCache == null)
        {
            Debuger.LogError("ItemEmptyCache is null");
            return;
        }
        // Padding items are destroyed at once, not pooled. Entries that Unity has already
        // destroyed are skipped.
        for (int i = ItemEmptyCache.Count - 1; i >= 0; --i)
        {
            UnityEngine.GameObject go = ItemEmptyCache[i];
            if (go)
            {
                UnityEngine.GameObject.DestroyImmediate(go);
            }
        }
        ItemEmptyCache.Clear();
    }

    /// <summary>
    /// 拉取桌子时需要初始化桌子背景图
    /// </summary>
    public override void InitTableAssets()
    {
        // The texture arrives through the callback and is stored in Texture_Table_GameID. The path
        // is chosen by the room's uNameID.
        CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Image/Table/Table_" + GameManager.Instance.CurrentRoomInfo.uNameID + ".u3d", delegate(Texture tx_)
        {
            Texture_Table_GameID = tx_;
        });
    }

    /// <summary>
    /// 显示桌子列表
    /// </summary>
    private void ShowDeskList()
    {
        UnityEngine.Debug.Log("deskPeopleCount:" + deskPeopleCount);

        // Virtual desks: the count is the room's seats divided by seats per virtual desk, capped
        // at iVirtualDeskCount. For example, 20 seats at 4 per desk gives 5, and a cap of 3 cuts
        // it to 3. Desks are numbered from 0.
        if (IsBJLVirtualDeskType)
        {
            int realDeskCount = 0;
            int count = (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople / GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;
            int deskcount = GameManager.Instance.BJLVirtualDeskCfg.iVirtualDeskCount;
            if (count < deskcount)
            {
                realDeskCount = count;
            }
            else
            {
                realDeskCount = deskcount;
            }
            DeskNumList = new List<int>();
            for (int i = 0; i < realDeskCount; i++)
            {
                DeskNumList.Add(i);
            }
        }
        else
        {
            // Otherwise the desks are exactly the keys of DicDeskList.
            DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);
        }

        FlushSitInfo();
    }

    /// <summary>
    /// 显示椅子信息
    /// </summary>
    public void FlushSitInfo()
    {
        // Only the map is cleared here. When this runs from ShowInfo, the old objects were already
        // destroyed.
        DicDeskItem.Clear();
        string sPath = "/Prefabs/Grid/DeskItem_" + deskPeopleCount + "_Phone.u3d";

        #region 1人桌子处理
        if (deskPeopleCount == 1)
        {
            // The same slot rounding as in RenewDeskList. The padding fills the last page so that
            // each page holds exactly DeskNumInScreen slots.
            int needCount = DeskNumList.Count % DeskNumInScreen == 0 ? DeskNumList.Count : DeskNumInScreen * (DeskNumList.Count / DeskNumInScreen + 1);
            int curCount = 0;
            int pageCount = needCount / DeskNumInScreen;
            int inScreenCount = DeskNumInScreen;
            for (int i = 0; i < pageCount; i++)
            {
                for (int j = 0; j < inScreenCount; j++)
                {
                    GameObject item = PoolObjectManager.Instance.GetObject("DeskItem_" + deskPeopleCount + "_Phone");
                    if (item == null)
                    {
                        item = TSingleton<UIManager>.Instance.CreateUI(sPath, false, parentTrans);
                    }
                    //挂在父对象下面
                    item.transform.parent = parentTrans;
                    item.transform.localPosition = new Vector3(i * FullScreenWidth + CurrentUIGrid.cellWidth * j, 0, 0);
                    item.transform.localScale = Vector3.one;
                    item.SetActive(true);
                    //如果需要创建桌子
                    if (curCount < DeskNumList.Count)
                    {
                        // Desks in DeskNumList are used in order. curCount moves to the next one
                        // only when a real desk fills a slot.
                        DeskInfo deskinfo = GameManager.Instance.DicDeskList[DeskNumList[curCount]];
                        UIDeskItem DeskItem = item.GetComponent<UIDeskItem>();

                        DeskItem.DeskIndex = DeskNumList[curCount];
                        DeskItem.Init();
                        DeskItem.ShowInfo(deskinfo);

                        #region 调大desk作为dragscrollview的触控面
                        if (DeskItem.UIDeskSeatArrays != null)
                        {
                            for (int m = 0; m < DeskItem.UIDeskSeatArrays.Length; ++m)
                            {
                                UIDeskSeat dSeat = DeskItem.UIDeskSeatArrays[m];
                                if (dSeat)
                                {
                                    BoxCollider box = dSeat.gameObject.GetComponent<BoxCollider>();
                                    if (box)
                                    {
                                        box.size = new Vector3(120, 344, 0);
                                    }
                                }
                            }
                        }
                        #endregion

                        //显示上面的人
                        for (int k = 0; k < deskinfo.DeskUsers.Length; k++)
                        {
                            if (deskinfo.DeskUsers[k] != null)
                            {
                                DeskItem.Action_UserSit(deskinfo.DeskUsers[k]);
                            }
                        }
                        //将DeskItem加到字典中去
                        DicDeskItem.Add(DeskNumList[curCount], DeskItem);
                        curCount++;
                    }
                    else
                    {
                        //显示空的桌子
                        Transform temptrans = item.transform.FindChild("DeskItem_1");
                        if (temptrans)
                        {
                            temptrans.gameObject.SetActive(false);
                        }
                        Transform emptyTrans = item.transform.FindChild("empty");
                        if (emptyTrans)
                        {
                            emptyTrans.gameObject.SetActive(true);
                        }
                        ItemEmptyCache.Add(item);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < DeskNumList.Count; i++)
            {
                GameObject Item = PoolObjectManager.Instance.GetObject("DeskItem_" + deskPeopleCount + "_Phone");
                // Every desk number must be a key in DicDeskList, or this lookup throws. That
                // includes the virtual numbers 0 to n-1.
                DeskInfo deskinfo = GameManager.Instance.DicDeskList[DeskNumList[i]];
                if (Item == null)
                {
                    Item = TSingleton<UIManager>.Instance.CreateUI(sPath, false, parentTrans);
                }
                //挂在父对象下面
                Item.transform.parent = parentTrans;
                Item.transform.localPosition = UnityEngine.Vector3.zero;
                Item.transform.localScale = UnityEngine.Vector3.one;
                Item.name = "DeskItem_" + deskPeopleCount + "_Phone";
                Item.SetActive(true);
                UIDeskItem DeskItem = Item.GetComponent<UIDeskItem>();

                DeskItem.DeskIndex = DeskNumList[i];

                DeskItem.Init();
                DeskItem.ShowInfo(deskinfo);
                //显示上面的人
                if (IsBJLVirtualDeskType)
                {
                    // The same virtual-desk seat mapping as in RenewDeskList. User u of desk i is
                    // at i*iDeskPeopleCount + u in desk 0's list.
                    deskinfo = GameManager.Instance.DicDeskList[0];
                    for (int u = 0; u < GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount; u++)
                    {
                        if (deskinfo.DeskUsers[i * GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount + u] != null)
                        {
                            DeskItem.Action_UserSit(deskinfo.DeskUsers[i * GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount + u]);
                        }
                    }
                }
                else
                {
                    //显示上面的人
                    for (int j = 0; j < deskinfo.DeskUsers.Length; j++)
                    {
                        if (deskinfo.DeskUsers[j] != null)
                        {
                            DeskItem.Action_UserSit(deskinfo.DeskUsers[j]);
                        }
                    }
                }
                //将DeskItem加到字典中去
                DicDeskItem.Add(DeskNumList[i], DeskItem);
            }
            // Asks the grid to place the items, which were all added at the origin.
            parentTrans.GetComponent<UIGrid>().repositionNow = true;//重排
        }
        #endregion
    }

    /// <summary>
    /// 响应游戏刷新椅子Item信息
    /// </summary>
    public override void UpdateSitDown(int deskIndex, SUserBaseInfo user)
    {
        // Seat events for desks that have no item are ignored without a message.
        if (DicDeskItem.ContainsKey(deskIndex))
        {
            UIDeskItem deskitem = DicDeskItem[deskIndex];
            deskitem.Action_UserSit(user);
        }
    }

    /// <summary>
    /// 玩家离座
    /// </summary>
    /// <param name="deskIndex"></param>
    /// <param name="userID"></param>
    /// <param name="deskStation"></param>
    public override void UpdateSitUp(int deskIndex, int userID, int deskStation)
    {
        // Leave events for desks that have no item are likewise ignored.
        if (DicDeskItem.ContainsKey(deskIndex))
        {
            UIDeskItem deskitem = DicDeskItem[deskIndex];
            deskitem.Action_UserLeave(userID, deskStation);
        }
    }

    /// <summary>
    /// 进入游戏房间，玩家入座
    /// </summary>
    /// <param name="userInfo"></param>
    public void Action_UserSit(SUserBaseInfo userInfo)
    {
        // The desk is found from the user's data.
        int deskIndex = 0;

        if (IsBJLVirtualDeskType)
        {
            // For virtual desks, the desk is the station number divided by the seats per desk. For
            // example, station 9 at 4 per desk gives desk 2.
            deskIndex = userInfo.iDeskStation / GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;
        }
        else
        {
            deskIndex = userInfo.iDeskNO;
        }

        // Unlike UpdateSitDown, an unknown desk here is logged as an error.
        if (!DicDeskItem.ContainsKey(deskIndex))
        {
            UnityEngine.Debug.LogError("!DicDeskItem.ContainsKey(" + deskIndex + ")");
            return;
        }
        DicDeskItem[deskIndex].Action_UserSit(userInfo);
    }

    /// <summary>
    /// 玩家离开
    /// </summary>
    /// <param name="userID"></param>
    public void Action_UserLeave(int userID, int deskNO, int deskStation)
    {
        // Turns a flat station number into a desk and a seat. For example, station 9 at 4 per desk
        // becomes desk 2, seat 1.
        if (IsBJLVirtualDeskType)
        {
            deskNO = deskStation / GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;
            deskStation = deskStation % GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;
        }
        if (!DicDeskItem.ContainsKey(deskNO))
        {
            UnityEngine.Debug.LogError("!DicDeskItem.ContainsKey(" + deskNO + ")");
            return;
        }
        DicDeskItem[deskNO].Action_UserLeave(userID, deskStation);
    }

    /// <summary>
    /// Each frame does one of three things: runs a slide started by StartMove, reads swipes when
    /// sliding is allowed, or drops a pending press otherwise.
    /// </summary>
    private void Update()
    {
        if (CanButtonMove)
        {
            if (TimeLeft > 0)
            {
                // Both values move by the same amount each frame at the same speed, so the node
                // and the clip region stay in step.
                Trans_UIScroll.localPosition = UnityEngine.Vector3.MoveTowards(Trans_UIScroll.localPosition, TargetLocalPos, UnityEngine.Time.deltaTime * MoveSpeed);
                UIPanel_Clip.clipOffset = UnityEngine.Vector2.MoveTowards(UIPanel_Clip.clipOffset, TargetClipOffset, UnityEngine.Time.deltaTime * MoveSpeed);
                TimeLeft -= UnityEngine.Time.deltaTime;
                // When the time is up, both values snap exactly to the target, which covers any
                // distance MoveTowards had not finished. The swipe state is cleared and page
                // clicks work again.
                if (TimeLeft <= 0)
                {
                    Trans_UIScroll.localPosition = TargetLocalPos;
                    UIPanel_Clip.clipOffset = TargetClipOffset;
                    CanButtonMove = false;
                    ISOnClick = false;
                    MouseDrow_ = 0;
                }
            }
        }
        else if (IsCanMove)
        {
            //按下鼠标
            if (Input.GetMouseButtonDown(0))
            {
                //得到该点屏幕坐标
                MouseClick = transform.InverseTransformPoint(Input.mousePosition);
                ISOnClick = true;
            }
            //抬起鼠标
            if (Input.GetMouseButtonUp(0))
            {
                if (ISOnClick)
                {
                    ISOnClick = false;
                    //计算出鼠标滑了多少距离
                    UnityEngine.Vector3 v = transform.InverseTransformPoint(Input.mousePosition);
                    // The horizontal difference is scaled by 0.002, so getting past 80 either way
                    // needs a raw difference of more than 40000 local units. A positive value
                    // calls OnBtnLeft and a negative one calls OnBtnRight.
                    MouseDrow_ = (v.x - MouseClick.x) * 0.002f;
                    if (MouseDrow_ > 80)
                    {
                        OnBtnLeft();
                    }
                    else if (MouseDrow_ < -80)
                    {
                        OnBtnRight();
                    }
                }
            }
        }
        else
        {

            // A press that began outside the swipe mode is discarded.
            if (ISOnClick)
            {
                ISOnClick = false;
            }
        }
    }


    /// <summary>
    /// Starts a slide. CanButtonMove makes the arrow buttons ignore clicks and Update animate until
    /// TimeLeft runs out.
    /// </summary>
    private void StartMove(UnityEngine.Vector3 targetLocalPos, UnityEngine.Vector2 targetClipOffset)
    {
        TargetLocalPos = targetLocalPos;
        TargetClipOffset = targetClipOffset;
        // The slide takes 0.3 s when two desks fit per page, and 0.7 s otherwise, which includes
        // the 10-per-page one-person layout.
        if (DeskNumInScreen == 1)
        {
            TimeLeft = 0.7f;
        }
        else if (DeskNumInScreen == 2)
        {
            TimeLeft = 0.3f;
        }
        else
        {
            TimeLeft = 0.7f;
        }
        // At this speed, a 0.3 s slide covers about 1060 units before the final snap.
        MoveSpeed = 3533;
        CanButtonMove = true;
    }

    protected override void OnBtnLeft()
    {
        //动画过程不能点
        if (CanButtonMove) return;

        SoundManager.Instance.PlaySound("ButtonClick");
        int index = 0;
        // OnLeftCal comes from the base class. The page changes only when it returns true.
        if (OnLeftCal(ref index))
        {
            ShowPage(index);
        }
    }

    protected override void OnBtnRight()
    {
        if (CanButtonMove) return;

        SoundManager.Instance.PlaySound("ButtonClick");
        int curIndex = 0;
        // The page changes only when OnRightCal allows it.
        if (OnRightCal(ref curIndex))
            this.ShowPage(curIndex);
    }


    /// <summary>
    /// 右移计算 是否处于获取桌子完成时
    /// </summary>
    /// <param name="curPageIndex"></param>
    /// <returns></returns>
    protected override bool OnRightCal(ref int curPageIndex)
    {
        #region MySelf
        // Only the one-person layout has its own rule here; every other seat count uses the base
        // class.
        if (deskPeopleCount == 1)
        {
            int pageTotal = GetTotalPage();
            int pageIndex = CurrentPageIndex + 1;
            // Going past the last page wraps to 0 once all desks are known. If not, and no request
            // is in progress, the user is told, more desks are requested starting at the current
            // count, and false is returned. If a request is already in progress, pageTotal is
            // returned, which ShowPage wraps to 0.
            if (pageIndex > pageTotal - 1) //如果全部拉取完成 index 置零
            {
                if (IsGetAllDesk) //如果桌子已经拉取过就
                {
                    pageIndex = 0;
                }
                else
                {
                    //如果桌子不是在请求当中
                    if (!IsReqDesking)
                    {
                        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Pull_List_Table"), 2.0f, TextManager.GetTextByKey("Request_Failure_Check_Network"));
                        UnityEngine.Debug.Log("拉去桌子索引：" + DeskNumList.Count);
                        UIRoom_Base room = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Room) as UIRoom_Base;
                        room.RequsetDeskList(DeskNumList.Count);
                        IsReqDesking = true;
                        return false;
                    }
                }
            }
            curPageIndex = pageIndex;
            return true;
        }
        return base.OnRightCal(ref curPageIndex);
        #endregion
    }

    /// <summary>
    /// Rounds up: 13 desks at 10 per page gives 2 pages. It relies on DeskNumInScreen never being
    /// 0.
    /// </summary>
    public override int GetTotalPage()
    {
        int deskCount = DeskNumList.Count;
        int deskPageCount = 0;
        if (deskCount % DeskNumInScreen == 0)
        {
            deskPageCount = deskCount / DeskNumInScreen;
        }
        else
        {
            deskPageCount = deskCount / DeskNumInScreen + 1;
        }
        return deskPageCount;
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        if (mGO_QuickGame)
        {
            // Relabels the quick-game button's Label child in the new language.
            mGO_QuickGame.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Quick_Game");
        }
    }

    /// <summary>
    /// 显示 游戏类型+房间名+游戏桌编号
    /// </summary>
    private void ShowDeskTitleInfo()
    {
        // The current game must be in GameItemInfoList, or gameInfo is null and the last line
        // throws.
        uint ActiveGameID = GameManager.Instance.CurrentGameID;
        GameItemInfo gameInfo = GameManager.Instance.GameItemInfoList.Find(delegate(GameItemInfo item) { return item.GameID == ActiveGameID; });
        RoomInfo room = GameManager.Instance.CurrentRoomInfo;
        string titleName = GameManager.Instance.GetRoomName(room);
        bool isYafen = UIGameDefine.IsGameTypeYaFen(ActiveGameID);
        if (isYafen)
        {
            // For YaFen-type games, walks the map's keys in enumeration order to position
            // CurrentPageIndex*DeskNumInScreen, and appends that desk's DeskIndex plus 1. For
            // example, page 1 at 2 per page picks the third key. If the position is out of range,
            // nothing is appended.
            int count = CurrentPageIndex * DeskNumInScreen;
            int indexBegin = 0;
            foreach (int deskID in DicDeskItem.Keys)
            {
                if (indexBegin == count)
                {
                    titleName += ">>" + (DicDeskItem[deskID].DeskIndex + 1) + TextManager.GetTextByKey("Tip_Game_Desk");
                    break;
                }
                indexBegin++;
            }
        }
        // The label reads game name, ">>", and then the room title.
        UILbl_RoomName.text = gameInfo.GameName + ">>" + titleName;
    }
}
