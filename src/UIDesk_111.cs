/*
 * Builds a horizontally paged list of desks for the current room. ShowInfo picks a parent grid and
 * desks per screen from the seats per desk, places pooled or newly created desk items page by
 * page, and records them in DicDeskItem. Buttons and mouse swipes go through OnLeftCal or
 * OnRightCal to ShowPage, which only sets a target; Update then moves the scroll view for TimeLeft
 * seconds and snaps with ResetToPage. Paging past the last page wraps to page 0 once all desks are
 * loaded; otherwise it requests more from the room panel, and RenewDeskList rebuilds the list from
 * the old last page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class UIDesk_111 : UIDesk_Base
{
    /// <summary>
    /// This button is not looked up in InitUI, so it must already be assigned when InitUI binds its
    /// click handler.
    /// </summary>
    public UIButton BtnQuickGame;

    protected UIScrollView ItemScorllView;
    protected Transform ParentTran;
    protected Transform Parent_DeskItem5;

    protected int DeskNumInScreen = 1;      //屏幕中显示桌子个数
    protected int DeskPeopleCount;

    protected float FullScreenWidth;
    /// <summary>
    /// Horizontal spacing between desks on one page, set by InitItemFatherDatas.
    /// </summary>
    protected int ItemWidth;

    /// <summary>
    /// Desk items keyed by desk number, used to route sit and leave updates. UpdateDeskInfo adds
    /// entries with Dictionary.Add, so a desk number must be removed before its item is built
    /// again.
    /// </summary>
    protected Dictionary<int, UIDeskItem> DicDeskItem = new Dictionary<int, UIDeskItem>();

    /// <summary>
    /// Mouse position at button press, in this transform's local space, compared with the release
    /// position to detect a swipe.
    /// </summary>
    Vector3 _mouseClick = Vector3.zero;
    /// <summary>
    /// Scroll view position and clip offset that the current page animation moves toward; the
    /// offset is always the negated position.
    /// </summary>
    protected Vector3 TargetLocalPos = Vector3.zero;
    protected Vector2 TargetClipOffset = Vector3.zero;

    /// <summary>
    /// Scale for desks in the layouts that show several desks per screen.
    /// </summary>
    protected Vector3 ItemV3 = new Vector3(0.75f, 0.75f, 0.75f);
    /// <summary>
    /// Units per second for the page animation; ShowInfo sets it to 3500.
    /// </summary>
    protected float MoveSpeed;
    /// <summary>
    /// Length of a page animation in seconds; _tempTimeLeft counts it down each frame.
    /// </summary>
    protected float TimeLeft;
    float _tempTimeLeft;

    /// <summary>
    /// 页码
    /// </summary>
    public UIPageIndex_104 PageIndex104;
    protected int PageSize; //=== DeskNumInScreen
    protected int PageCount;

    /// <summary>
    /// True from a mouse press until its release while swiping is allowed.
    /// </summary>
    bool _isOnClick = false;

    float _mouseDrow = 0;

    protected override void InitUI()
    {
        base.InitUI();
        UILbl_RoomName = mTran.FindChild("Content/Label_Name").GetComponent<UILabel>();

        UIPanel_Button = mTran.FindChild("Content/Panel2").GetComponent<UIPanel>();
        UIBtn_Left = mTran.FindChild("Content/Panel2/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/Panel2/Button_Right").GetComponent<UIButton>();

        Trans_UIScroll = mTran.FindChild("Content/Scroll View");
        UIPanel_Clip = mTran.FindChild("Content/Scroll View").GetComponent<UIPanel>();
        // One parent grid per desk layout; InitItemFatherDatas picks which one receives the desk
        // items, and DestroyDeskObjs empties all five.
        Parent_DeskItem1 = mTran.FindChild("Content/Scroll View/Grid1");
        Parent_DeskItem4 = mTran.FindChild("Content/Scroll View/Grid4");
        Parent_DeskItem5 = mTran.FindChild("Content/Scroll View/Grid5");
        Parent_DeskItem6 = mTran.FindChild("Content/Scroll View/Grid6");
        Parent_DeskItem8 = mTran.FindChild("Content/Scroll View/Grid1_8p");

        EventDelegate.Set(UIBtn_Left.onClick, OnBtnLeft);
        EventDelegate.Set(UIBtn_Right.onClick, OnBtnRight);
        EventDelegate.Set(BtnQuickGame.onClick, OnQuickGame);
    }

    public override void ShowPanel(Action action = null)
    {
        base.ShowPanel(action);
        // The desk list replaces the game and room panels while it is shown; hiding it brings the
        // room panel back.
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Room);
    }
    public override void HidePanel(Action action = null)
    {
        base.HidePanel(action);
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Room);
    }

    /// <summary>
    /// 初始化桌子列表
    /// </summary>
    public override void ShowInfo()
    {
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Room);
        RoomInfo CurrentRoomInfo = GameManager.Instance.CurrentRoomInfo;

        if (CurrentRoomInfo != null)
        {
            // A rebuild always starts on page 0, with all previous desk objects removed.
            CurrentPageIndex = 0;

            DestroyDeskObjs();

            //开始显示
            UIBtn_Left.tweenTarget.GetComponent<UISprite>().alpha = UIBtn_Left.gameObject.GetComponent<TweenAlpha>().from;
            UIBtn_Right.tweenTarget.GetComponent<UISprite>().alpha = UIBtn_Right.gameObject.GetComponent<TweenAlpha>().from;

            DeskNumList.Clear();
            DicDeskItem.Clear();

            DeskPeopleCount = GetDeskPeopleCount();
            ParentTran = null;
            TimeLeft = 0.7f;
            DeskNumInScreen = 3;    //默认ID时的屏幕默认显示个数
            FullScreenWidth = UIPanel_Clip.GetViewSize().x;

            // Overwrites ParentTran, DeskNumInScreen, TimeLeft and ItemWidth according to the
            // seats per desk.
            InitItemFatherDatas(DeskPeopleCount, out ParentTran, out DeskNumInScreen, out TimeLeft, out ItemWidth);
            InitTableAssets();

            // Puts the scroll view at page 0 at once, without animation.
            ResetToPage(CurrentPageIndex);

            string roomName = GameManager.Instance.GetRoomName(CurrentRoomInfo);
            UILbl_RoomName.text = roomName;
            Debuger.LogTip("UILbl_RoomName=" + UILbl_RoomName + " deskPeopleCount=" + DeskPeopleCount);
            // Desk numbers are the keys of GameManager's desk dictionary; a desk's list position
            // decides its page and slot, and its object is named after that position.
            DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);
            // A centering script left on the parent is removed at once and is only added again
            // when there are more than 3 desks with more than one seat each.
            UICenterOnChild uiCenter = ParentTran.GetComponent<UICenterOnChild>();
            if (uiCenter != null)
                DestroyImmediate(uiCenter);
            if (DeskNumList.Count > 3 && DeskPeopleCount > 1)
            {
                uiCenter = ParentTran.gameObject.AddComponent<UICenterOnChild>();
                uiCenter.Recenter();
            }
            DicDeskItem.Clear();

            //新分页功能
            PageCount = GetTotalPage();//总页面 = 桌子总数量/一页图标数量
            PageSize = DeskNumInScreen;
            //实例化桌子

            //: 桌子数小于页面时数量时,这些特殊情况单独处理
            if (DeskNumList.Count < PageSize && PageSize == 3)
            {
                Vector3 tempVec3Pos = ParentTran.localPosition;
                tempVec3Pos.x = 0;
                ParentTran.localPosition = tempVec3Pos;

                var temp = SnapItemsX(DeskNumList.Count, ItemWidth);
                for (int i = 0; i < DeskNumList.Count; i++)
                {
                    GameObject objDeskItem = UpdateDeskInfo(DeskPeopleCount, DeskNumList[i]);
                    Vector3 tmpPos = Vector3.zero;
                    tmpPos.x = temp[i];
                    objDeskItem.transform.localPosition = tmpPos;
                    objDeskItem.name = "" + i;
                    objDeskItem.transform.localScale = ItemV3;
                }
            }
            else
            {
                // List position index goes to page i, slot j, at x = i * FullScreenWidth +
                // ItemWidth * j. With 3 per page and spacing 400, position 4 is on page 1, slot 1,
                // at FullScreenWidth + 400.
                int index = 0;
                for (int i = 0; i < PageCount; ++i)
                {
                    for (int j = 0; j < PageSize; ++j)
                    {
                        if (index < DeskNumList.Count)
                        {
                            GameObject objDeskItem = UpdateDeskInfo(DeskPeopleCount, DeskNumList[index]);
                            Vector3 tmpPos = Vector3.zero;
                            tmpPos.x = i * FullScreenWidth + ItemWidth * j;
                            objDeskItem.transform.localPosition = tmpPos;
                            objDeskItem.name = "" + index;
                            index++;
                            // One-seat desks keep the unit scale set in UpdateDeskInfo; the
                            // one-per-screen layout uses 0.9 and the other layouts use ItemV3.
                            if (DeskPeopleCount != 1)
                            {
                                if (DeskNumInScreen == 1)
                                {
                                    objDeskItem.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                                }
                                else
                                {
                                    objDeskItem.transform.localScale = ItemV3;
                                }
                            }
                        }
                    }
                }
            }

            MoveSpeed = 3500f;
            TargetLocalPos = Vector3.zero;
            TargetClipOffset = Vector3.zero;
            // CanButtonMove false means no page animation is running; swiping is enabled only when
            // the desks fill more than one page.
            CanButtonMove = false;
            IsCanMove = DeskNumList.Count > PageSize;

            ShowPage(CurrentPageIndex);

        }
        else
        {
            Debuger.LogError("mCurRoomInfo is NULL!");
        }
    }

    /// <summary>
    /// Maps seats per desk to a parent grid and desks per screen: 1 seat uses Grid1 with 10, 2, 3
    /// and 5 use Grid4 with 3, 4 and 6 use Grid6 with 3, and 8 uses Grid1_8p with 1. Any other
    /// count logs an error and returns with parentTran null, 3 per screen, 0.7 seconds and the view
    /// width as spacing.
    /// </summary>
    private void InitItemFatherDatas(int deskPeopleCount, out Transform parentTran, out int deskNumInScreen, out float timeLeft, out int itemDistance)
    {
        //仅显示最近桌子的间距
        itemDistance = (int)UIPanel_Clip.GetViewSize().x;
        parentTran = null;
        deskNumInScreen = 3;
        timeLeft = 0.7f;
        Vector3 tempPos = Vector3.zero;
        if (deskPeopleCount == 1)
        {
            parentTran = Parent_DeskItem1;
            deskNumInScreen = 10;
        }
        else if (deskPeopleCount == 2)
        {
            parentTran = Parent_DeskItem4;
            deskNumInScreen = 3;
        }
        else if (deskPeopleCount == 3)
        {
            parentTran = Parent_DeskItem4;
            deskNumInScreen = 3;
        }
        else if (deskPeopleCount == 4)
        {
            parentTran = Parent_DeskItem6;
            deskNumInScreen = 3;
        }
        else if (deskPeopleCount == 5)
        {
            parentTran = Parent_DeskItem4;
            deskNumInScreen = 3;
        }
        else if (deskPeopleCount == 6)
        {
            parentTran = Parent_DeskItem6;
            deskNumInScreen = 3;
        }
        else if (deskPeopleCount == 8)
        {
            parentTran = Parent_DeskItem8;
            deskNumInScreen = 1;
        }

        if (parentTran == null)
        {
            Debuger.LogError("房间人数不正确！ uDeskPeople:" + deskPeopleCount);
            return;
        }

        // The desks per screen then set the parent's start x, the animation time and the spacing.
        // For 10 desks the spacing is a tenth of the view width minus 10, so a 1280-wide view
        // gives 118.
        switch (deskNumInScreen)
        {
            case 10:
                timeLeft = 0.7f;
                tempPos.x = -533;
                parentTran.localPosition = tempPos;
                itemDistance = itemDistance / deskNumInScreen - 10;
                break;
            case 3:
                timeLeft = 0.3f;
                tempPos.x = -400;
                parentTran.localPosition = tempPos;
                itemDistance = 400;
                break;
            case 1:
                timeLeft = 0.3f;
                tempPos.x = 0;
                parentTran.localPosition = tempPos;
                break;
            default:
                timeLeft = 0.7f;
                tempPos.x = 0;
                parentTran.localPosition = tempPos;
                break;
        }
    }

    /// <summary>
    /// Rebuilds everything first when no desk items exist, then initializes each built item again
    /// with the latest desk info and seats its users. Only desk numbers smaller than the number of
    /// built items are refreshed; the rest are logged.
    /// </summary>
    public override void ReflushPlayerData()
    {
        if (DicDeskItem == null || DicDeskItem.Count == 0)
        {
            ShowInfo();
        }
        DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);

        for (int i = 0; i < DeskNumList.Count; ++i)
        {
            DeskInfo info = GameManager.Instance.DicDeskList[DeskNumList[i]];
            if (DicDeskItem != null && DeskNumList[i] < DicDeskItem.Count)
            {
                UIDeskItem item = DicDeskItem[DeskNumList[i]];
                item.DeskIndex = DeskNumList[i];
                item.Init();
                item.ShowInfo(info);
                for (int j = 0; j < info.DeskUsers.Length; j++)
                {
                    if (info.DeskUsers[j] != null)
                    {
                        item.Action_UserSit(info.DeskUsers[j]);
                    }
                }
            }
            else
            {
                Debuger.LogError("" + string.Format("DeskNumList[i] ={0} ,DicDeskItem.Count={1}", DeskNumList[i], DicDeskItem.Count));
            }
        }
    }

    /// <summary>
    /// Rebuilds the list from the old last page onward and keeps the earlier pages. With 3 per page
    /// and 7 old desks, the page count is 3 and p = 6; object "6" is destroyed, and with 10 desks
    /// positions 6 to 9 are rebuilt on pages 2 and 3.
    /// </summary>
    public override void RenewDeskList()
    {
        //先把最后一页在再刷新一次
        int pageCountOld = DeskNumList.Count;//旧的桌子数量
        int pageCount = GetTotalPage();//总页数
        int p = (pageCount - 1) * PageSize;
        // Finds objects by the position names given when they were created; only objects that
        // exist are destroyed and removed from DicDeskItem.
        for (int i = pageCount * PageSize, j = p; j < i; j++)
        {
            Transform t = ParentTran.FindChild("" + j);
            if (t != null && p < pageCountOld)
            {
                DestroyImmediate(t.gameObject);
                DicDeskItem.Remove(DeskNumList[j]);
            }
        }
        DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);//桌子数量

        int pageCountNew = DeskNumList.Count;//新的数量
        PageCount = GetTotalPage();
        PageSize = DeskNumInScreen;

        int index = p;
        //实例化桌子
        for (int i = pageCount - 1; i < PageCount; ++i)
        {
            for (int j = 0; j < PageSize; ++j)
            {
                if (index < pageCountNew)
                {
                    GameObject objDeskItem = UpdateDeskInfo(DeskPeopleCount, DeskNumList[index]);
                    Vector3 tmpPos = Vector3.zero;
                    tmpPos.x = i * FullScreenWidth + ItemWidth * j;
                    objDeskItem.transform.localPosition = tmpPos;
                    objDeskItem.name = "" + index;
                    index++;
                    if (DeskPeopleCount != 1)
                    {
                        if (DeskNumInScreen == 1)
                        {
                            objDeskItem.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                        }
                        else
                        {
                            objDeskItem.transform.localScale = ItemV3;
                        }
                    }
                }
            }
        }
        IsCanMove = pageCountNew > PageSize;
        Debuger.LogTip("pageCountOld=" + pageCount);
        // Animates to the old last page, so the added desks are reached by paging right.
        ShowPage(pageCount - 1);
    }

    protected override void OnBtnLeft()
    {
        // Ignored while a page animation is running (CanButtonMove true).
        if (!CanButtonMove)
        {
            //音效
            SoundManager.Instance.PlaySound("ButtonClick");


            int page = 0;
            if (OnLeftCal(ref page))
            {
                ShowPage(page);
            }
        }
    }

    protected override void OnBtnRight()
    {
        if (!CanButtonMove)
        {
            //音效
            SoundManager.Instance.PlaySound("ButtonClick");

            int page = 0;
            // OnRightCal may wrap to page 0 or request more desks instead of returning a page, and
            // returns false in those cases.
            if (OnRightCal(ref page))
            {
                ShowPage(page);
            }
        }
    }

    public override void ShowPage(int pageIndex)
    {
        // The page index changes even when PageIndex104 is missing, but then no target is set and
        // nothing moves.
        CurrentPageIndex = pageIndex;
        if (PageIndex104)
        {
            PageIndex104.UpdatePageIndex(true, CurrentPageIndex, PageCount);
        }
        else
        {
            Debuger.LogError("PageIndex104 is NULL");
            return;
        }

        // The target x is minus the page times the view width, kept between -PageCount *
        // FullScreenWidth and 0. Page 2 in a 1280-wide view gives position -2560 and clip offset
        // 2560, so the clip window follows the content it shows.
        float posX = -CurrentPageIndex * FullScreenWidth;
        if (posX > 0)
        {
            posX = 0;
        }

        if (posX < -PageCount * FullScreenWidth)
        {
            posX = -PageCount * FullScreenWidth;
        }


        TargetLocalPos = new Vector3(posX, 0, 0);

        posX *= -1;
        TargetClipOffset = new Vector2(posX, 0);

        CanButtonMove = true;
        _tempTimeLeft = TimeLeft;
    }

    /// <summary>
    /// Each frame runs one of three modes: animating toward the target page, watching for a swipe
    /// when paging is allowed, or dropping a pending press.
    /// </summary>
    void Update()
    {
        //按钮自动运动
        if (CanButtonMove)
        {
            if (_tempTimeLeft > 0)
            {
                // Each frame moves at most MoveSpeed * deltaTime, so at 3500 units per second over
                // 0.3 seconds about 1050 units are covered before the snap below.
                Trans_UIScroll.localPosition = Vector3.MoveTowards(Trans_UIScroll.localPosition, TargetLocalPos, Time.deltaTime * MoveSpeed);
                UIPanel_Clip.clipOffset = Vector2.MoveTowards(UIPanel_Clip.clipOffset, TargetClipOffset, Time.deltaTime * MoveSpeed);
                _tempTimeLeft -= Time.deltaTime;    //运动中计时
                if (_tempTimeLeft <= 0)
                {
                    // The snap makes sure the target is reached even when the timer runs out
                    // first; IsCanMove is then set true whatever it was before.
                    Trans_UIScroll.localPosition = TargetLocalPos;
                    UIPanel_Clip.clipOffset = TargetClipOffset;
                    CanButtonMove = false;
                    _isOnClick = false;
                    _mouseDrow = 0;
                    IsCanMove = true;
                    ResetToPage(CurrentPageIndex);
                }
            }
        }
        else if (IsCanMove)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // The screen position is converted into this transform's local space.
                _mouseClick = transform.InverseTransformPoint(Input.mousePosition);
                _isOnClick = true;
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (_isOnClick)
                {
                    _isOnClick = false;
                    Vector3 tmp = transform.InverseTransformPoint(Input.mousePosition);
                    // A scaled difference above 80 (a drag to the right) shows the previous page,
                    // one below -80 shows the next page, and anything in between shows the current
                    // page again.
                    _mouseDrow = (tmp.x - _mouseClick.x) * 0.002f;
                    if (_mouseDrow > 80)
                    {
                        int curPageIndex = 0;
                        if (OnLeftCal(ref curPageIndex))
                            ShowPage(curPageIndex);
                    }
                    else if (_mouseDrow < -80)
                    {
                        int curPageIndex = 0;
                        if (OnRightCal(ref curPageIndex))
                            ShowPage(curPageIndex);
                    }
                    else
                    {
                        ShowPage(CurrentPageIndex);
                    }
                }
            }
        }
        else
        {
            // Outside both modes a pending press is dropped, so a later release is not read as a
            // swipe.
            if (_isOnClick)
            {
                _isOnClick = false;

            }
        }
    }

    /// <summary>
    /// Always returns true, with the previous page kept between 0 and PageCount - 1; on page 0 the
    /// result is 0, so ShowPage shows the first page again.
    /// </summary>
    protected override bool OnLeftCal(ref int curPageIndex)
    {
        int temp = CurrentPageIndex - 1;
        if (temp < 0) temp = 0;
        else if (temp >= PageCount) temp = PageCount - 1;
        Debuger.LogTip("@@@@@@  PageCount " + PageCount + " pageIndex:" + temp);
        curPageIndex = temp;
        return true;
    }

    protected override bool OnRightCal(ref int curPageIndex)
    {
        int temp = CurrentPageIndex + 1;
        // Past the last page: when all desks are loaded, it wraps to page 0 by calling ShowPage
        // itself and returns false so the caller does not page again. Otherwise, only when no
        // request is marked pending, it disables swiping, shows a network message and passes the
        // current desk count to the room panel.
        if (temp >= PageCount)
        {
            if (IsGetAllDesk)
            {
                CurrentPageIndex = 0;
                ShowPage(CurrentPageIndex);
                return false;
            }
            else
            {
                if (!IsReqDesking)
                {
                    //设置桌子列表
                    IsCanMove = false;
                    IsReqDesking = true;
                    TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Pull_List_Table"), 2, TextManager.GetTextByKey("Request_Failure_Check_Network"));
                    UIRoom_Base uiRoom = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Room, true) as UIRoom_Base;
                    if (uiRoom != null)
                    {
                        Debuger.LogTip("请求前桌子数：" + DeskNumList.Count);
                        uiRoom.RequsetDeskList(DeskNumList.Count);
                    }
                }
                return false;
            }

        }
        curPageIndex = temp;
        return true;

    }

    public override void UpdateSitDown(int deskIndex, SUserBaseInfo user)
    {
        UIDeskItem item = null;
        // Updates for desk numbers that have no built item are ignored.
        if (DicDeskItem.TryGetValue(deskIndex, out item))
        {
            item.Action_UserSit(user);
        }
    }

    public override void UpdateSitUp(int deskIndex, int userID, int deskStation)
    {
        UIDeskItem item = null;
        if (DicDeskItem.TryGetValue(deskIndex, out item))
        {
            item.Action_UserLeave(userID, deskStation);
        }
    }

    public override int GetTotalPage()
    {
        int pageCount;
        // Ceiling division of desks by desks per screen: 7 desks at 3 per screen give 3 pages, 6
        // give 2, and none give 0.
        if (DeskNumList.Count % DeskNumInScreen == 0)
        {
            pageCount = DeskNumList.Count / DeskNumInScreen;
        }
        else
        {
            pageCount = DeskNumList.Count / DeskNumInScreen + 1;
        }
        return pageCount;
    }

    /// <summary>
    /// Applies the same clamped position as ShowPage at once, without animation, using a page count
    /// recomputed from DeskNumList. UIPanel_Clip is on the same scroll view object that Update
    /// moves.
    /// </summary>
    private void ResetToPage(int pageIndex)
    {
        float posX = -pageIndex * FullScreenWidth;
        int PageCount = GetTotalPage();
        if (posX > 0)
        {
            posX = 0;
        }
        if (posX < -PageCount * FullScreenWidth)
        {
            posX = -PageCount * FullScreenWidth;
        }
        if (UIPanel_Clip)
        {
            UIPanel_Clip.transform.localPosition = new Vector3(posX, 0, 0);
            posX *= -1;
            UIPanel_Clip.clipOffset = new Vector2(posX, 0);
        }
    }

    public override void OnQuitGameBackAction()
    {
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Room);
    }

    /// <summary>
    /// Takes a desk item from the pool by its seat-count name, or creates it from the matching
    /// prefab path, then parents it to ParentTran and shows the desk and its seated users. The desk
    /// number must exist in GameManager's desk dictionary and must not already be in DicDeskItem,
    /// since Dictionary.Add throws on a duplicate key.
    /// </summary>
    GameObject UpdateDeskInfo(int deskPeopleCount, int deskIndex)
    {
        DeskInfo deskInfo = GameManager.Instance.DicDeskList[deskIndex];
        string itemPath = @"/Prefabs/Grid/DeskItem_" + deskPeopleCount + "_Phone.u3d";

        GameObject objDeskItem = PoolObjectManager.Instance.GetObject("DeskItem_" + deskPeopleCount + "_Phone");
        if (objDeskItem == null)
        {
            objDeskItem = TSingleton<UIManager>.Instance.CreateUI(itemPath, false, ParentTran);
        }
        objDeskItem.transform.parent = ParentTran;
        objDeskItem.transform.localScale = Vector3.one;
        objDeskItem.SetActive(true);

        UIDeskItem item = objDeskItem.GetComponent<UIDeskItem>();
        item.DeskIndex = deskIndex;
        item.Init();
        item.ShowInfo(deskInfo);

        for (int j = 0; j < deskInfo.DeskUsers.Length; j++)
        {
            if (deskInfo.DeskUsers[j] != null)
            {
                item.Action_UserSit(deskInfo.DeskUsers[j]);
            }
        }

        DicDeskItem.Add(deskIndex, item);
        return objDeskItem;
    }

    /// <summary>
    /// Returns count x positions centered on 0 with offset spacing, sorted ascending. An odd count
    /// adds 0 first, then ±curX pairs are added moving inward: 3 items at 400 give [-400, 0, 400],
    /// 2 give [-200, 200], and 0 gives an empty list.
    /// </summary>
    BetterList<int> SnapItemsX(int count, int offset)
    {
        BetterList<int> mListX = new BetterList<int>();
        if (count > 0)
        {
            int curX = (count - 1) * offset;

            int temp = -1;
            if (count % 2 == 0)
            {
                temp = count;
            }
            else
            {
                temp = count - 1;
                mListX.Add(0);
            }
            curX /= 2;
            //相对其实位置和间距
            for (int j = 0; j < temp / 2; ++j)
            {
                if ((curX - offset / 2) >= 0)
                {
                    int curXX = curX;
                    mListX.Add(curXX);
                    int curXX1 = -curX;
                    mListX.Add(curXX1);
                    curX -= offset;
                }
            }
        }
        mListX.Sort(delegate(int a, int b)
        {
            return a.CompareTo(b); // 升序 
        });
        return mListX;
    }

    public override void InitTableAssets()
    {
        // Loads the table texture named after the room's name id; the callback stores it in
        // Texture_Table_GameID.
        CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Image/Table/Table_" + GameManager.Instance.CurrentRoomInfo.uNameID + ".u3d", (tx) =>
        {
            Texture_Table_GameID = tx;
        });
    }
    public override void DestroyDeskObjs()
    {
        // Empties all five desk parents, whichever layout was in use.
        CommonManager.DestoryChilden(Parent_DeskItem1.gameObject);
        CommonManager.DestoryChilden(Parent_DeskItem4.gameObject);
        CommonManager.DestoryChilden(Parent_DeskItem5.gameObject);
        CommonManager.DestoryChilden(Parent_DeskItem6.gameObject);
        CommonManager.DestoryChilden(Parent_DeskItem8.gameObject);
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        if (BtnQuickGame)
        {
            BtnQuickGame.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Quick_Game");
        }
    }



}
