/*
 * Builds and runs the desk-selection panel. ShowInfo reads the current room from GameManager,
 * picks one of four grid parents by seats per desk, and fills DeskNumList and DicDeskItem through
 * ShowDeskList and FlushSitInfo. It also creates one page toggle per screenful of desks. Paging
 * moves Trans_UIScroll left while moving UIPanel_Clip's clip offset right by the same amount:
 * StartMove sets the targets and a duration, and Update animates them while CanButtonMove is true,
 * so arrows, swipes and toggles are refused until the move ends. Seat events reach desks through
 * Action_UserSit and Action_UserLeave, which map a user to a key of DicDeskItem. RenewDeskList
 * appends desks fetched after OnBtnRight asks for more, and HidePanel hands desk objects back to
 * the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// 桌子界面
/// </summary>
public class UIDesk_Base : BaseUIPanel
{
    /// <summary>
    /// 房间名字
    /// </summary>
    public UILabel UILbl_RoomName;

    /// <summary>
    /// 返回按钮
    /// </summary>
    public UIButton UIBtn_Return;

    /// <summary>
    /// DeskItem父
    /// </summary>
    public Transform Parent_DeskItem1;

    /// <summary>
    /// DeskItem父
    /// </summary>
    public Transform Parent_DeskItem4;

    /// <summary>
    /// DeskItem父
    /// </summary>
    public Transform Parent_DeskItem6;

    /// <summary>
    /// DeskItem父
    /// </summary>
    public Transform Parent_DeskItem8;

    /// <summary>
    /// DeskItem的反向容器
    /// </summary>
    public Transform Trans_UIScroll;

    /// <summary>
    /// 裁剪Widget
    /// </summary>
    public UIPanel UIPanel_Clip;

    /// <summary>
    /// 按钮Panel
    /// </summary>
    public UIPanel UIPanel_Button;

    /// <summary>
    /// 左按钮
    /// </summary>
    public UIButton UIBtn_Left;

    /// <summary>
    /// 右按钮
    /// </summary>
    public UIButton UIBtn_Right;

    /// <summary>
    /// 目标localPosition
    /// </summary>
    private Vector3 TargetLocalPos = Vector3.zero;

    /// <summary>
    /// 目标ClipOffset
    /// </summary>
    private Vector2 TargetClipOffset = Vector3.zero;

    /// <summary>
    /// 当前的UIGrid
    /// </summary>
    private UIGrid CurrentUIGrid;

    /// <summary>
    /// 移动速度
    /// </summary>
    private float MoveSpeed;

    /// <summary>
    /// 单屏桌子数量
    /// </summary>
    private int DeskNumInScreen = 1;

    /// <summary>
    /// 是否是百家乐显示系桌子类型
    /// </summary>
    [NonSerialized]
    public bool IsBJLVirtualDeskType = false;

    /// <summary>
    /// 按钮是否可以移动滚动桌子
    /// </summary>
    [NonSerialized]
    public bool CanButtonMove = false;

    /// <summary>
    /// 桌子背景
    /// </summary>
    [NonSerialized]
    public Texture Texture_Table_GameID;

    /// <summary>
    /// 桌子背景
    /// </summary>
    [NonSerialized]
    public Texture Texture_Table_GameID_Me;

    /// <summary>
    /// 全屏宽度
    /// </summary>
    private float FullScreenWidth;

    /// <summary>
    /// 整屏移动剩余时间
    /// </summary>
    private float TimeLeft;

    /// <summary>
    /// Page对象父
    /// </summary>
    public Transform Parent_Page;

    /// <summary>
    /// 页码预制体
    /// </summary>
    public GameObject Pre_Page;

    /// <summary>
    /// UIPage列表
    /// </summary>
    [NonSerialized]
    public List<UIPage> UIPageList = new List<UIPage>();

    /// <summary>
    /// 桌子列表
    /// </summary>
    public List<int> DeskNumList = new List<int>();

    /// <summary>
    /// 桌子列表
    /// </summary>
    private Dictionary<int, UIDeskItem> DicDeskItem = new Dictionary<int, UIDeskItem>();

    /// <summary>
    /// 当前页索引
    /// </summary>
    protected int CurrentPageIndex;

    /// <summary>
    /// 鼠标点击位置
    /// </summary>
    private Vector3 MouseClick = Vector3.zero;
    /// <summary>
    /// 单例实例
    /// </summary>
    public static UIDesk_Base Instance;

    /// <summary>
    /// 是否初始化桌布资源
    /// </summary>
    public static bool IsInitAssets = true;

    /// <summary>
    /// 是否可以滚动桌子
    /// </summary>
    public static bool IsCanMove = true;

    /// <summary>
    /// 保存了当前页面
    /// </summary>
    private int m_iSavePage = 0;

    /// <summary>
    /// 当前桌子的父节点
    /// </summary>
    private Transform parentTrans;

    /// <summary>
    /// 每桌人数
    /// </summary>
    private int deskPeopleCount;

    /// <summary>
    /// 是否按下了鼠标
    /// </summary>
    private bool ISOnClick;

    /// <summary>
    /// 鼠标拖动量
    /// </summary>
    private float MouseDrow_;

    /// <summary>
    /// InitUI
    /// </summary>
    protected override void InitUI()
    {
        // Instance always points at the panel that ran InitUI last; a later call replaces it.
        base.InitUI();
        Instance = this;

        // Child paths are fixed; FindChild returns null for a missing path, and the GetComponent
        // call on it would then throw.
        UILbl_RoomName = mTran.FindChild("Content/RoomNameBox/Label_Name").GetComponent<UILabel>();
        UIBtn_Return = mTran.FindChild("Content/Button_Back").GetComponent<UIButton>();
        // Each grid holds desk items of one seat count, and ShowInfo picks one by uDeskPeople;
        // Grid1_8p is the one used for eight-seat desks.
        this.Parent_DeskItem1 = mTran.FindChild("Content/Scroll View/Grid1");
        this.Parent_DeskItem6 = mTran.FindChild("Content/Scroll View/Grid6");
        this.Parent_DeskItem4 = mTran.FindChild("Content/Scroll View/Grid4");
        this.Parent_DeskItem8 = mTran.FindChild("Content/Scroll View/Grid1_8p");
        Trans_UIScroll = mTran.FindChild("Content/Scroll View");
        UIBtn_Left = mTran.FindChild("Content/Panel2/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/Panel2/Button_Right").GetComponent<UIButton>();
        Parent_Page = mTran.FindChild("Content/Grid");
        Pre_Page = mTran.FindChild("Content/Grid/Item_Toggle").gameObject;
        // The scroll view is both the moved container and the clipping panel, so its position and
        // clip offset must always move together.
        UIPanel_Clip = mTran.FindChild("Content/Scroll View").GetComponent<UIPanel>();
        UIPanel_Button = mTran.FindChild("Content/Panel2").GetComponent<UIPanel>();

        // EventDelegate.Set replaces the handler list, so running InitUI again does not stack
        // duplicate handlers.
        EventDelegate.Set(UIBtn_Return.onClick, OnBtnReturn);
        EventDelegate.Set(UIBtn_Left.onClick, OnBtnLeft);
        EventDelegate.Set(UIBtn_Right.onClick, OnBtnRight);
    }

    /// <summary>
    /// 刷新桌子信息
    /// </summary>
    public virtual void ShowInfo()
    {
        IsCanMove = true;
        // Both arrow sprites go back to the from-alpha of the TweenAlpha on their button.
        UIBtn_Left.tweenTarget.GetComponent<UISprite>().alpha = UIBtn_Left.gameObject.GetComponent<TweenAlpha>().from;
        UIBtn_Right.tweenTarget.GetComponent<UISprite>().alpha = UIBtn_Right.gameObject.GetComponent<TweenAlpha>().from;
        // Find returns null when no game matches CurrentGameID, and the label line below would
        // then throw.
        GameItemInfo gameInfo = GameManager.Instance.GameItemInfoList.Find(item => item.GameID == GameManager.Instance.CurrentGameID);
        RoomInfo roomInfo = GameManager.Instance.CurrentRoomInfo;
        string room = GameManager.Instance.GetRoomName(roomInfo);
        // The label reads game name, ">>", room name, ">>", then the localized Room text followed
        // by the room ID.
        UILbl_RoomName.text = gameInfo.GameName + ">>" + room + ">>" + TextManager.GetTextByKey("Room") + roomInfo.uRoomID;

        // New collections are made rather than cleared; old desk objects are expected to have gone
        // back to the pool already through DestroyDeskObjs in HidePanel.
        DeskNumList = new List<int>();
        DicDeskItem = new Dictionary<int, UIDeskItem>();
        TargetLocalPos = Vector3.zero;
        TargetClipOffset = Vector3.zero;
        // With CanButtonMove false, the arrows act and Update reads swipes again.
        MoveSpeed = 0;
        CanButtonMove = false;
        // Seats per desk pick the grid and how many desks one screen shows: 1 seat gives 8 per
        // screen, 4 or 6 give 2, and 8 gives 1.
        int count = (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople;
        deskPeopleCount = count;
        parentTrans = null;
        if (count == 1)
        {
            parentTrans = Parent_DeskItem1;
            DeskNumInScreen = 8;
        }
        else if (count == 6)
        {
            parentTrans = Parent_DeskItem6;
            DeskNumInScreen = 2;
        }
        else if (count == 4)
        {
            parentTrans = Parent_DeskItem4;
            DeskNumInScreen = 2;
        }
        else if (count == 8)
        {
            parentTrans = Parent_DeskItem8;
            DeskNumInScreen = 1;
        }
        // Any other seat count logs an error and returns before desks are built or old page
        // toggles are removed.
        if (parentTrans == null)
        {
            Debug.LogError("房间人数不正确！ uDeskPeople:" + count);
            return;
        }
        this.CurrentUIGrid = parentTrans.GetComponent<UIGrid>();
        // Example: 2 desks per screen with cellWidth 500 gives FullScreenWidth 1000, the distance
        // one page moves.
        FullScreenWidth = DeskNumInScreen * CurrentUIGrid.cellWidth;
        // Scroll x and clip offset return to zero so the first page is in view before the desks
        // are built.
        Trans_UIScroll.localPosition = new Vector3(0, Trans_UIScroll.localPosition.y, Trans_UIScroll.localPosition.z);
        UIPanel_Clip.clipOffset = new Vector2(0, 0);
        ShowDeskList();


        // Ceiling division: 5 desks at 2 per screen gives 2 pages plus 1 for the remainder, so 3.
        int pageCount = DeskNumList.Count / DeskNumInScreen;
        if ((DeskNumList.Count % DeskNumInScreen) > 0)
        {
            pageCount++;
        }

        CurrentPageIndex = 0;
        // Old toggles are destroyed so their count matches the new desk list.
        for (int i = 0; i < UIPageList.Count; i++)
        {
            GameObject.Destroy(UIPageList[i].gameObject);
        }
        UIPageList.Clear();
        // A single page gets no toggles, leaving UIPageList empty; ShowPage checks Count > 1
        // before it touches toggles.
        if (pageCount > 1)
        {
            for (int i = 0; i < pageCount; i++)
            {
                // Each copy of the template toggle is parented to Parent_Page and given zero
                // position and unit scale, so the grid lays it out like the template.
                GameObject mObj_desk = Instantiate(Pre_Page) as GameObject;
                mObj_desk.name = "item" + i;
                mObj_desk.transform.parent = Parent_Page;
                mObj_desk.transform.localPosition = Vector3.zero;
                mObj_desk.transform.localScale = Vector3.one;
                mObj_desk.SetActive(true);
                UIPage uiPage = mObj_desk.GetComponent<UIPage>();
                uiPage.PageIndex = i;
                // Clicking a toggle calls ShowPage with that toggle's PageIndex.
                uiPage.ShowPage_CallBack = ShowPage;
                UIPageList.Add(uiPage);
            }
            // repositionNow makes the UIGrid lay out the new toggles on its next update.
            Parent_Page.GetComponent<UIGrid>().repositionNow = true;
            UIPageList[CurrentPageIndex].MyToggle.value = true;
        } 
        CommonManager.PrintTime("加载桌子完成");
    }

    /// <summary>
    /// 刷新桌子列表
    /// </summary>
    public virtual void RenewDeskList()
    {
        // count is how many desks are already built; only keys past it get new items, so the new
        // key list must list the old desks first and in the same order.
        int count = DeskNumList.Count;
        DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);
        string objName = "/Prefabs/Grid/DeskItem_" + deskPeopleCount + "_Phone.u3d";
        Debug.Log("objName:" + objName);
        for (int i = count; i < DeskNumList.Count; i++)
        {
            GameObject deskItem = PoolObjectManager.Instance.GetObject("DeskItem_" + deskPeopleCount + "_Phone");
            DeskInfo deskInfo = GameManager.Instance.DicDeskList[DeskNumList[i]];
            if (deskItem == null)
            {
                deskItem = TSingleton<UIManager>.Instance.CreateUI(objName, false, parentTrans);
            }
            deskItem.transform.parent = parentTrans;
            deskItem.transform.localPosition = Vector3.zero;
            deskItem.transform.localScale = Vector3.one;
            deskItem.name = "DeskItem_" + deskPeopleCount + "_Phone";
            deskItem.SetActive(true);
            UIDeskItem deskItemScr = deskItem.GetComponent<UIDeskItem>();
            deskItemScr.DeskIndex = DeskNumList[i];
            deskItemScr.Init();
            deskItemScr.ShowInfo(deskInfo);
            // In BJL virtual mode, seats are read from desk 0's DeskUsers in blocks of
            // iDeskPeopleCount, the same way FlushSitInfo does.
            if (IsBJLVirtualDeskType)
            {
                deskInfo = GameManager.Instance.DicDeskList[0];
                for (int k = 0; k < GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount; k++)
                {
                    if (deskInfo.DeskUsers[i * GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount + k] != null)
                    {
                        deskItemScr.Action_UserSit(deskInfo.DeskUsers[i * GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount + k]);
                    }
                }
            }
            else
            {
                deskInfo = GameManager.Instance.DicDeskList[DeskNumList[i]];
                for (int j = 0; j < deskInfo.DeskUsers.Length; j++)
                {
                    if (deskInfo.DeskUsers[j] != null)
                    {
                        deskItemScr.Action_UserSit(deskInfo.DeskUsers[j]);
                    }
                }
            }
            // Add throws if the key is already in the map.
            DicDeskItem.Add(DeskNumList[i], deskItemScr);
        }

        // Ceiling division, as in ShowInfo, so a trailing partial page gets a toggle of its own.
        int pageCount = GetTotalPage();
        // OnBtnRight saves the index one past the last page into m_iSavePage; when that was the
        // old last page, this loop adds toggles only for the new pages.
        for (int i = m_iSavePage; i < pageCount; i++)
        {
            GameObject mObj_desk = Instantiate(Pre_Page) as GameObject;
            mObj_desk.name = "item" + i;
            mObj_desk.transform.parent = Parent_Page;
            mObj_desk.transform.localPosition = Vector3.zero;
            mObj_desk.transform.localScale = Vector3.one;
            mObj_desk.SetActive(true);
            UIPage uiPage = mObj_desk.GetComponent<UIPage>();
            uiPage.PageIndex = i;
            uiPage.ShowPage_CallBack = ShowPage;
            UIPageList.Add(uiPage);
        }
        Parent_Page.GetComponent<UIGrid>().repositionNow = true;
        // Re-selects the toggle of the page still in view.
        UIPageList[CurrentPageIndex].MyToggle.value = true;
        parentTrans.GetComponent<UIGrid>().repositionNow = true;
        CanButtonMove = true;
        // Moves to m_iSavePage, the page OnBtnRight was trying to reach when it asked for more
        // desks.
        ShowPage(m_iSavePage);
    }

    /// <summary>
    /// 显示某页
    /// </summary>
    /// <param name="pageIndex"></param>
    public virtual void ShowPage(int pageIndex)
    {
        // While a move runs, the request is refused and the current page's toggle is selected
        // again, undoing a click on another toggle.
        if (TimeLeft > 0)
        {
            if (UIPageList.Count > 1)
            {
                UIPageList[CurrentPageIndex].MyToggle.value = true;
            }
            return;
        }
        if (pageIndex == CurrentPageIndex)
        {
            return;
        }
        CurrentPageIndex = pageIndex;
        if (UIPageList.Count > 1)
        {
            UIPageList[CurrentPageIndex].MyToggle.value = true;
        }

        // The target x is page times screen width, negated, then clamped so the last page fills
        // the screen. Example: 5 desks, cellWidth 500, 2 per screen gives FullScreenWidth 1000 and
        // maxWidth 1500; page 2 asks for -2000, is clamped to -1500, and desks 4 and 5 fill the
        // view.
        float targetClipX = -pageIndex * FullScreenWidth;
        float maxWidth = CurrentUIGrid.cellWidth * DeskNumList.Count - FullScreenWidth;
        if (maxWidth < 0)
        {
            maxWidth = 0;
        }

        if (targetClipX < -maxWidth)
        {
            targetClipX = -maxWidth;
        }

        if (targetClipX > 0)
        {
            targetClipX = 0;
        }
        // The container moves to targetClipX while the clip offset moves to its absolute value, so
        // the clip window stays over the desks it should show.
        StartMove(new Vector3(targetClipX, Trans_UIScroll.localPosition.y, Trans_UIScroll.localPosition.z), new Vector2(Mathf.Abs(targetClipX), 0));
    }

    /// <summary>
    /// 获取每桌游戏人数
    /// </summary>
    /// <returns></returns>
    public virtual int GetDeskPeopleCount()
    {
        // In BJL virtual mode, returns the configured seats per virtual desk; otherwise returns a
        // fixed 6.
        RoomInfo roomInfo = GameManager.Instance.CurrentRoomInfo;
        if (CommonManager.IsBJLVirtualDeskType(roomInfo.dwRoomRule, GameManager.Instance.BJLVirtualDeskCfg))
        {
            return GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;
        }
        return 6;
    }

    /// <summary>
    /// Every desk item goes back to the pool and the map is emptied; Init resets seats when
    /// FlushSitInfo or RenewDeskList take an item out again.
    /// </summary>
    public virtual void DestroyDeskObjs()
    {
        List<UIDeskItem> items = new List<UIDeskItem>(DicDeskItem.Values);
        for (int i = 0; i < items.Count; i++)
        {
            PoolObjectManager.Instance.PoolObject(items[i].gameObject);
        }
        DicDeskItem.Clear();
    }

    /// <summary>
    /// 初始化桌布资源
    /// </summary>
    public virtual void InitTableAssets()
    {
        // Loads the table texture for the room's uNameID; UIDeskItem.ShowInfo reads
        // Texture_Table_GameID, so desks built before this finishes keep their old texture.
        CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Image/Table/Table_" + GameManager.Instance.CurrentRoomInfo.uNameID + ".u3d", (Texture tx_) =>
        {
            Texture_Table_GameID = tx_;
        });
    }

    /// <summary>
    /// 显示桌子列表
    /// </summary>
    private void ShowDeskList()
    {
        Debug.Log("deskPeopleCount:" + deskPeopleCount);
        // In BJL virtual mode, the desk list is 0 to N-1, where N is the smaller of uDeskPeople
        // divided by seats per virtual desk and the configured virtual desk count. Example: 8
        // seats, 4 per desk and 3 configured gives min(2, 3) = 2, so desks 0 and 1.
        if (IsBJLVirtualDeskType)
        {
            int deskIndex = 0;
            int clientDeskCount = (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople / GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;
            int serverDeskCount = GameManager.Instance.BJLVirtualDeskCfg.iVirtualDeskCount;
            if (clientDeskCount < serverDeskCount)
            {
                deskIndex = clientDeskCount;
            }
            else
            {
                deskIndex = serverDeskCount;
            }
            DeskNumList = new List<int>();
            for (int i = 0; i < deskIndex; i++)
            {
                DeskNumList.Add(i);
            }
        }
        else
        {
            DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);
        }

        FlushSitInfo();
    }

    /// <summary>
    /// 创建桌子并刷新坐下的玩家
    /// </summary>
    public void FlushSitInfo()
    {
        // For each desk key, this takes a pooled item of this seat count's prefab or loads it,
        // resets it, shows the desk, seats its current users, and records it in DicDeskItem.
        string prefabPath = "/Prefabs/Grid/DeskItem_" + deskPeopleCount + "_Phone.u3d";
        for (int index = 0; index < DeskNumList.Count; index++)
        {
            GameObject itemObj = PoolObjectManager.Instance.GetObject("DeskItem_" + deskPeopleCount + "_Phone");
            // DicDeskList must hold every key in DeskNumList, or the indexer throws; in virtual
            // mode these keys are looked up too, even though seats come from desk 0.
            DeskInfo info = GameManager.Instance.DicDeskList[DeskNumList[index]];
            if (itemObj == null)
            {
                // parentTrans is passed to CreateUI, yet parent, position and scale are set again
                // below, so pooled and newly loaded items end up the same.
                itemObj = TSingleton<UIManager>.Instance.CreateUI(prefabPath, false, parentTrans);
            }
            itemObj.transform.parent = parentTrans;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localScale = Vector3.one;
            itemObj.name = "DeskItem_" + deskPeopleCount + "_Phone";
            itemObj.SetActive(true);

            UIDeskItem item = itemObj.GetComponent<UIDeskItem>();
            item.DeskIndex = DeskNumList[index];
            item.Init();
            item.ShowInfo(info);

            if (IsBJLVirtualDeskType)
            {
                // Virtual desk index takes entries index×n to index×n+n-1 of desk 0's DeskUsers,
                // where n is iDeskPeopleCount; with n = 4, desk 2 reads entries 8 to 11.
                info = GameManager.Instance.DicDeskList[0];
                int peopleCount = GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;
                for (int seat = 0; seat < peopleCount; seat++)
                {
                    SUserBaseInfo user = info.DeskUsers[index * peopleCount + seat];
                    if (user != null)
                    {
                        item.Action_UserSit(user);
                    }
                }
            }
            else
            {
                for (int seat = 0; seat < info.DeskUsers.Length; seat++)
                {
                    if (info.DeskUsers[seat] != null)
                    {
                        item.Action_UserSit(info.DeskUsers[seat]);
                    }
                }
            }
            // Add throws on a duplicate key, so DicDeskItem must be empty first, as ShowInfo
            // leaves it.
            DicDeskItem.Add(DeskNumList[index], item);
        }
        parentTrans.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// 更新坐下玩家
    /// </summary>
    /// <param name="deskIndex">桌子索引</param>
    /// <param name="user">用户信息</param>
    public virtual void UpdateSitDown(int deskIndex, SUserBaseInfo user)
    {
        // The indexer throws KeyNotFoundException for a desk that was never built; Action_UserSit
        // checks for the key first instead.
        UIDeskItem desk = DicDeskItem[deskIndex];
        desk.Action_UserSit(user);
    }

    /// <summary>
    /// 更新起立玩家
    /// </summary>
    /// <param name="deskIndes">桌子索引</param>
    /// <param name="userID">起立玩家ID</param>
    /// <param name="deskStation">桌子位置</param>
    public virtual void UpdateSitUp(int deskIndes, int userID, int deskStation)
    {
        UIDeskItem desk = DicDeskItem[deskIndes];
        desk.Action_UserLeave(userID, deskStation);
    }

    /// <summary>
    /// 玩家坐下
    /// </summary>
    /// <param name="userInfo"></param>
    public void Action_UserSit(SUserBaseInfo userInfo)
    {
        // In virtual mode the desk comes from the station: station 9 with 4 seats per desk is
        // virtual desk 2. UIDeskItem works out the seat inside it.
        int deskNo = 0;
        if (IsBJLVirtualDeskType)
        {
            deskNo = userInfo.iDeskStation / GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;//虚拟桌号
        }
        else
        {
            deskNo = userInfo.iDeskNO;
        }

        // Events for desks with no built item are logged and dropped.
        if (!DicDeskItem.ContainsKey(deskNo))
        {
            Debug.LogError("!DicDeskItem.ContainsKey(" + deskNo + ")");
            return;
        }
        DicDeskItem[deskNo].Action_UserSit(userInfo);
    }

    /// <summary>
    /// 玩家离开
    /// </summary>
    /// <param name="deskNO">桌号</param>
    /// <param name="deskStation">位置号</param>
    public void Action_UserLeave(int userID, int deskNO, int deskStation)
    {
        // Virtual mode ignores deskNO and splits the station instead: station 9 with 4 seats per
        // desk gives desk 2, seat 1.
        if (IsBJLVirtualDeskType)
        {
            deskNO = deskStation / GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;
            deskStation = deskStation % GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;
        }
        if (!DicDeskItem.ContainsKey(deskNO))
        {
            Debug.LogError("!DicDeskItem.ContainsKey(" + deskNO + ")");
            return;
        }
        DicDeskItem[deskNO].Action_UserLeave(userID, deskStation);
    }

    /// <summary>
    /// Update
    /// </summary>
    void Update()
    {
        // While a move runs, scroll and clip step toward their targets at MoveSpeed units per
        // second. Input is not read while CanButtonMove is true, even if no time is left.
        if (CanButtonMove)
        {
            if (TimeLeft > 0)
            {
                Trans_UIScroll.localPosition = Vector3.MoveTowards(Trans_UIScroll.localPosition, TargetLocalPos, Time.deltaTime * MoveSpeed);
                UIPanel_Clip.clipOffset = Vector2.MoveTowards(UIPanel_Clip.clipOffset, TargetClipOffset, Time.deltaTime * MoveSpeed);
                TimeLeft -= Time.deltaTime;
                if (TimeLeft <= 0)
                {
                    // Snapping covers whatever distance is left when TimeLeft runs out; at 3533
                    // units per second, 0.3 s moves about 1060 units, enough for a 1000-wide page.
                    Trans_UIScroll.localPosition = TargetLocalPos;
                    UIPanel_Clip.clipOffset = TargetClipOffset;
                    CanButtonMove = false;
                    // Drag state is cleared so a press begun before the move does not page on
                    // release.
                    ISOnClick = false;
                    MouseDrow_ = 0;
                }
            }
            return;
        }
        if (IsCanMove)
        {
            // A swipe is measured in this panel's local space, from left-button press to release.
            if (Input.GetMouseButtonDown(0))
            {
                MouseClick = transform.InverseTransformPoint(Input.mousePosition);
                ISOnClick = true;
            }
            if (Input.GetMouseButtonUp(0) && ISOnClick)
            {
                ISOnClick = false;
                Vector3 mouseUp = transform.InverseTransformPoint(Input.mousePosition);
                // The x distance is scaled by 0.002, so a swipe pages only past 80 / 0.002 = 40000
                // local units. Dragging right goes a page left, and dragging left goes a page
                // right.
                MouseDrow_ = (mouseUp.x - MouseClick.x) * 0.002f;
                if (MouseDrow_ > 80f)
                {
                    OnBtnLeft();
                }
                else if (MouseDrow_ < -80f)
                {
                    OnBtnRight();
                }
            }
        }
        else if(ISOnClick)
        {
            // If scrolling is turned off during a press, the press is dropped so a later release
            // cannot page.
            ISOnClick = false;
        }
    }

    /// <summary>
    /// 开始移动Scroll和反向容器
    /// </summary>
    /// <param name="targetLocalPos"></param>
    /// <param name="targetClipOffset"></param>
    private void StartMove(Vector3 targetLocalPos, Vector2 targetClipOffset)
    {
        this.TargetLocalPos = targetLocalPos;
        this.TargetClipOffset = targetClipOffset;
        float distance = (targetLocalPos - Trans_UIScroll.localPosition).magnitude;
        
        // Duration depends on desks per screen, 0.3 s for two and 0.7 s otherwise, while speed is
        // fixed at 3533 units per second.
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
        MoveSpeed = 3533;
        Debug.Log("TimeLeft:" + TimeLeft + "//// distance == " + distance + "/// MoveSpeed == " + MoveSpeed);

        // Setting CanButtonMove hands control to Update, which blocks arrows and swipes until it
        // clears the flag.
        CanButtonMove = true;
    }

    /// <summary>
    /// 点击了左按钮
    /// </summary>
    protected virtual void OnBtnLeft()
    {
        if (CanButtonMove)
        {
            return;
        }
        // Going left from page 0 wraps to the last page; with 5 desks at 2 per screen, that is
        // page 2.
        int pageIndex = CurrentPageIndex - 1;
        if (pageIndex < 0)
        {
            pageIndex = GetTotalPage() -1;
        }
        ShowPage(pageIndex);
    }

    /// <summary>
    /// 点击了右按钮
    /// </summary>
    protected virtual void OnBtnRight()
    {
        Debug.Log("@@@@@@ CanButtonMove " + CanButtonMove + " rand:" + UnityEngine.Random.Range(1,999));
        if (CanButtonMove)
        {
            return;
        }
        int totalPage = GetTotalPage();
        int pageIndex = CurrentPageIndex + 1;
        Debug.Log("@@@@@@  totalPage " + totalPage + " pageIndex:" + pageIndex);
        // Past the last page, a desk count that is not a multiple of 10 wraps to page 0. Otherwise
        // a network message shows, the room panel is asked for desks starting at the current
        // count, and the wanted page is saved for RenewDeskList. Example: 23 desks wrap; 20 desks
        // request from 20.
        if (pageIndex >= totalPage)
        {
            if (DeskNumList.Count % 10 != 0)
            {
                pageIndex = 0;
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Pull_List_Table"), 2f, TextManager.GetTextByKey("Request_Failure_Check_Network"));
                CanButtonMove = false;
                Debug.Log("拉去桌子索引：" + DeskNumList.Count);
                UIRoom_Base uiRoom = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Room, true) as UIRoom_Base;
                uiRoom.RequsetDeskList(DeskNumList.Count);
                m_iSavePage = pageIndex;
                return;
            }
        }
        ShowPage(pageIndex);
    }

    /// <summary>
    /// 获取总页数
    /// </summary>
    /// <returns></returns>
    public virtual int GetTotalPage()
    {
        // Ceiling division, the same count ShowInfo computes; 0 desks gives 0 pages.
        int totalPage = 0;
        if ((DeskNumList.Count % DeskNumInScreen) == 0)
        {
            totalPage = DeskNumList.Count / DeskNumInScreen;
        }
        else
        {
            totalPage = (DeskNumList.Count / DeskNumInScreen) + 1;
        }

        return totalPage;
    }

    /// <summary>
    /// 点击了返回按钮
    /// </summary>
    public virtual void OnBtnReturn()
    {
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Room);
    }

    #region 重写父类方法

    /// <summary>
    /// 界面显示
    /// </summary>
    public override void ShowPanel(System.Action action = null)
    {
        // The clip panel sits one above the panel's depth and the button panel two above, so the
        // arrows draw over the desks.
        int depth = Depth;
        UIPanel_Clip.depth = depth + 1;
        UIPanel_Button.depth = depth + 2;

        // ShowInfo rebuilds desks and toggles every time, before the base ShowPanel runs.
        ShowInfo();
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        base.ShowPanel(action);
        
    }

    /// <summary>
    /// 界面隐藏
    /// </summary>
    public override void HidePanel(System.Action action = null)
    {
        // Desk items go back to the pool on hide; ShowInfo builds new ones on the next show.
        DestroyDeskObjs();
        base.HidePanel(action);
    }

    #endregion

    public void BackButtonShowOrHide(bool val)
    {
        UIBtn_Return.gameObject.SetActive(val);
    }

    #region 皮肤共用
    /// <summary>
    /// 是否已拉取全部桌子
    /// </summary>
    public bool IsGetAllDesk;

    /// <summary>
    /// 是否正在请求桌子
    /// </summary>
    public bool IsReqDesking;

    /// <summary>
    /// 刷新桌子上的玩家
    /// </summary>
    public virtual void ReflushPlayerData()
    {
        // Refreshing rebuilds the whole panel through ShowInfo, which makes desk items again from
        // DicDeskList.
        ShowInfo();
    }

    /// <summary>
    /// 退出游戏回到桌子界面后执行
    /// </summary>
    public virtual void OnQuitGameBackAction()
    {
    }

    /// <summary>
    /// 左翻页计算，返回是否翻页
    /// </summary>
    protected virtual bool OnLeftCal(ref int curPageIndex)
    {
        // Same wrap as OnBtnLeft, but it only computes the index and always returns true.
        int pageIndex = CurrentPageIndex - 1;
        if (pageIndex < 0)
        {
            pageIndex = GetTotalPage() - 1;
        }
        curPageIndex = pageIndex;
        return true;
    }

    /// <summary>
    /// 右翻页计算，返回是否翻页；未拉取完时请求后面的桌子
    /// </summary>
    protected virtual bool OnRightCal(ref int curPageIndex)
    {
        // Past the last page with not all desks fetched, at most one request goes out while
        // IsReqDesking stays true, and false is returned without paging. Another request is sent
        // only after IsReqDesking is set back to false. Once all desks are fetched, it wraps to
        // page 0.
        int pageIndex = CurrentPageIndex + 1;
        if (pageIndex >= GetTotalPage())
        {
            if (!IsGetAllDesk)
            {
                if (!IsReqDesking)
                {
                    TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Pull_List_Table"), 2f, TextManager.GetTextByKey("Request_Failure_Check_Network"));
                    UIRoom_Base uiRoom = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Room, true) as UIRoom_Base;
                    uiRoom.RequsetDeskList(DeskNumList.Count);
                    IsReqDesking = true;
                }
                return false;
            }
            pageIndex = 0;
        }
        curPageIndex = pageIndex;
        return true;
    }

    /// <summary>
    /// 快速游戏：由服务器撮桌
    /// </summary>
    public void OnQuickGame()
    {
        // The loading display starts first, then the server is asked to seat the user; desk and
        // station go out as 0, sex as 1 or 0 from bBoy, and money through GoldRateCToS.
        StartCoroutine(GameManager.Instance.ShowGameLoading());
        int userID = TSingleton<User>.Instance.UserInfo.uiUserID;
        ushort dstFE = GameManager.Instance.CurrentRoomInfo.bDstFE;
        ushort roomID = (ushort)GameManager.Instance.CurrentRoomInfo.uRoomID;
        ushort isBoy = TSingleton<User>.Instance.UserInfo.bBoy ? (ushort)1 : (ushort)0;
        int msgID = CommonManager.GetMessageID(dstFE, EnterGameMsgType.RubbingTable);
        NetController.Instance.ReqChooseDeskEnterGame(userID, dstFE, roomID, 0, 0, CommonManager.GoldRateCToS(TSingleton<User>.Instance.UserInfo.iMoney), 0, TSingleton<User>.Instance.UserInfo.szNickName, isBoy, dstFE, msgID);
    }

    /// <summary>
    /// 桌子某位置上的玩家，无人为null
    /// </summary>
    public SUserBaseInfo GetUserOnStation(int deskNo, int deskStation)
    {
        // Scans DeskUsers for a non-null user whose iDeskStation matches. If several match, the
        // last one wins, and null comes back when none do. DicDeskList must hold deskNo.
        SUserBaseInfo userInfo = null;
        DeskInfo deskInfo = GameManager.Instance.DicDeskList[deskNo];
        for (int i = 0; i < deskInfo.DeskUsers.Length; i++)
        {
            if (deskInfo.DeskUsers[i] != null && deskInfo.DeskUsers[i].iDeskStation == deskStation)
            {
                userInfo = deskInfo.DeskUsers[i];
            }
        }
        return userInfo;
    }
    #endregion
}
