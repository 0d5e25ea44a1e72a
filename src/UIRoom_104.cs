/*
 * Builds the room panel as a horizontally paged grid of room items and handles paging.
 * ShowRoomList destroys the old items, places one item per room at two per row and PageSize per
 * page, and computes the page count. ShowPage sets a target panel offset, and Update slides toward
 * it for 0.3 seconds. After a slide, Update turns a wide enough horizontal mouse drag into the
 * previous or next page. Paging past the last page either wraps to page 0 or requests more rooms
 * through NetController.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// nov 11.
/// </summary>
public class UIRoom_104 : UIRoom_Base
{
    #region 属性 /Properties

    /// <summary>
    /// This is the gap between the two columns. A page is two columns wide, so each page is offset
    /// by twice this value, which is 1224 by default.
    /// </summary>
    public int ItemDistanceX = 612;
    public int ItemDistanceY = 200;
    //针对nov 11游戏房间 分页属性
    public int PageSize = 6;
    /// <summary>
    /// Every instantiated room item and filler is kept here so DestroyDeskObjs can remove them
    /// before the list is rebuilt.
    /// </summary>
    readonly List<GameObject> _itemsTemp = new List<GameObject>();
    //Room UI Item prefab
    public GameObject ItemPrefab;
    public GameObject ItemPrefabEmpty;
    public Transform ItemFather;
    public UIPanel PnlShow;
    private Vector3 TargetLocalPos = Vector3.zero;
    /// <summary>
    /// This holds the positive mirror of TargetLocalPos.x, so the clip window shifts opposite to
    /// the panel movement.
    /// </summary>
    private Vector2 TargetClipOffset = Vector3.zero;
    private Vector3 MouseClick = Vector3.zero;
    public UILabel LblName;
    /// <summary>
    /// 页码控件
    /// </summary>
    public UIPageIndex_104 PageIndex104;
    /// <summary>
    /// 返回按钮 Button Return
    /// </summary>
    public UIButton BtnBack;
    /// <summary>
    /// 一共多少页 all page number
    /// </summary>
    protected int PageCount = 0;
    /// <summary>
    /// 停顿时间 delta time move
    /// </summary>
    float TimeLeft = 0f;
    /// <summary>
    /// 移动速度 Speed move
    /// </summary>
    float MoveSpeed = 0f;

    /// <summary>
    /// 是否开始点击或拖动 Click Drag bool
    /// </summary>
    bool ISOnClick = false;
    /// <summary>
    /// 单击移动距离
    /// </summary>
    float MouseDrow_ = 0;
    /// <summary>
    /// 是否可移动（按钮点击按钮移动） moveItem CanMove
    /// </summary>
    bool CanButtonMove = false;
    /// <summary>
    /// 是否可移动Item IsCanMoveItem
    /// </summary>
    private bool IsCanMoveItem = false;
    /// <summary>
    /// 当前页码 CurrentPageIndex
    /// </summary>
    protected int CurrentPageIndex = 0;

    #endregion

    protected override void InitUI()
    {
        base.InitUI();
        if ((bool)BtnBack)
        {
            EventDelegate.Set(BtnBack.onClick, OnBtnReturnHall);
        }
        else
        {
            Debuger.LogError("BtnBack is NULL!");
        }
    }

    /// <summary>
    /// 点击返回
    /// </summary>
    public override void OnBtnReturnHall()
    {
        //返回房间
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(PanelID);

        Hall_GroupPanel mHallpanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;

        mHallpanel.HidePlay_Info(true);
        SoundManager.Instance.PlaySound("ButtonClick");
    }

    /// <summary>
    /// 显示界面 Show Panel
    /// </summary>
    public override void ShowPanel(System.Action action = null)
    {
        // The title shows the name of the game whose ID matches the current game ID. If no game
        // matches or no label is assigned, the title is left as it is.
        GameItemInfo CurGameItem = GameManager.Instance.GameItemInfoList.Find(item => item.GameID == GameManager.Instance.CurrentGameID);
        if (CurGameItem != null && LblName != null)
        {
            LblName.text = CurGameItem.GameName;
        }
        if ((bool)PnlShow)
        {
            PnlShow.depth = Depth + 1;
        }

        //显示房间列表
        ShowRoomList();

        //隐藏之前界面
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_New);

        base.ShowPanel(action);
    }

    public override void HidePanel(System.Action action = null)
    {
        base.HidePanel(action);

        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_New);

        ResetToPageStart();
    }

    protected void ResetToPageStart()
    {
        if ((bool)PnlShow)
        {
            PnlShow.transform.localPosition = Vector3.zero;
            PnlShow.clipOffset = Vector3.zero;
        }
    }

    public override void ShowRoomList()
    {
        // With no rooms, m_RoomInfo keeps its previous value, the old items are still destroyed,
        // and PageCount becomes 0.
        int count = GameManager.Instance.DicGameRoomList.Count;

        if (count > 0)
        {
            m_RoomInfo = GameManager.Instance.DicGameRoomList[0];
        }
        else
        {
            Debuger.LogError("GameManager.Instance.DicGameRoomList.Count=" + GameManager.Instance.DicGameRoomList.Count);
        }

        DestroyDeskObjs();

        //一页显示6个
        for (int i = 0; i < count; i++)
        {
            RoomInfo tempRoomInfo = GameManager.Instance.DicGameRoomList[i];

            //房间按钮方位控制
            GameObject tempRoomItem = Instantiate(ItemPrefab) as GameObject;
            if (tempRoomItem)
            {
                UIEventListener tempListener = UIEventListener.Get(tempRoomItem);
                tempListener.parameter = tempRoomInfo;
                tempListener.onClick = OnBtnEnterRoom;

                // Odd indexes go to the right column, the row is (i mod PageSize) / 2 going down
                // by ItemDistanceY, and each page adds two column widths. With the defaults, i = 7
                // is on page 1, right column, row 0, so x = 612 + 1224 = 1836 and y = 0. For i =
                // 4, x = 0 and y = -400.
                Vector3 tempPos = Vector3.zero;
                if (i % 2 != 0)
                {
                    tempPos.x += ItemDistanceX;
                }

                if (i / 2 > 0)
                {
                    int _NumberDivision = i % PageSize;
                    tempPos.y += (_NumberDivision / 2) * (ItemDistanceY) * -1;
                }

                if (i / PageSize > 0)
                {
                    tempPos.x += ((i / PageSize) * ItemDistanceX * 2);
                }

                tempRoomItem.transform.parent = ItemFather;
                tempRoomItem.transform.localPosition = tempPos;
                tempRoomItem.transform.localScale = Vector3.one;
                _itemsTemp.Add(tempRoomItem);

                //不足2个预留房间
                if (count % PageSize == 1)
                {
                    //房间按钮方位控制
                    if (i == count - 1)
                    {
                        // When the rooms leave exactly one item on the last page, an empty filler
                        // is placed beside that last item in the right column. For example, with 7
                        // rooms the last index, 6, sits at x 1224, so the filler goes to x 1836.
                        GameObject tempRoomItemEmpty = Instantiate(ItemPrefabEmpty) as GameObject;
                        if (tempRoomItemEmpty)
                        {
                            tempRoomItemEmpty.transform.parent = ItemFather;
                            tempPos.x += ItemDistanceX;
                            tempRoomItemEmpty.transform.localPosition = tempPos;
                            tempRoomItemEmpty.transform.localScale = Vector3.one;
                            _itemsTemp.Add(tempRoomItemEmpty);
                        }
                    }
                }


                // Each label is looked up by child name and filled only if present. The money
                // label shows the minimum money for the room's level; when that level is missing,
                // an error is logged and the label keeps its prefab text.
                Transform _TransLeve = tempRoomItem.transform.FindChild("Label_Level");
                if ((bool)_TransLeve)
                {
                    UILabel _RoomName = _TransLeve.GetComponent<UILabel>();
                    if ((bool)_RoomName && tempRoomInfo != null)
                    {
                        _RoomName.text = tempRoomInfo.szGameRoomName;
                    }
                }

                Transform _TransEnter = tempRoomItem.transform.FindChild("Label_Enter");
                if ((bool)_TransEnter)
                {
                    UILabel _Enter = _TransEnter.GetComponent<UILabel>();
                    if ((bool)_Enter)
                    {
                        _Enter.text = TextManager.GetTextByKey("Titie_Enter_Desk") + " :";
                    }
                  
                }

                Transform _TransMoney = tempRoomItem.transform.FindChild("Label");
                if ((bool)_TransMoney)
                {
                    UILabel _RoomMoney = _TransMoney.GetComponent<UILabel>();
                    if ((bool)_RoomMoney && tempRoomInfo != null)
                    {
                        if (GameManager.Instance.m_GameLevelInfo.ContainsKey(tempRoomInfo.iRoomLevel))
                        {
                            LevelStruct temp = GameManager.Instance.m_GameLevelInfo[tempRoomInfo.iRoomLevel];

                            if (temp != null)
                            {
                                _RoomMoney.text = temp.m_unMinMoney.ToString();
                            }
                        }
                        else
                        {
                            Debuger.LogError("not GameManager.Instance.m_GameLevelInfo.ContainsKey(tempRoomInfo.iRoomLevel)" + tempRoomInfo.iRoomLevel);
                        }
                    }

                }

            }
        }

        // The page count rounds up: 7 rooms with a PageSize of 6 give 2 pages, 12 rooms give 2,
        // and 13 give 3. Drag paging is turned on only when there are more rooms than fit on one
        // page.
        PageCount = count % PageSize == 0 ? count / PageSize : count / PageSize + 1;
        IsCanMoveItem = count > PageSize;

        //非移动的情况下，跳转到第一页
        if (CurrentRoomIndex == 0)
        {
            // ResetPageInitData also clears the IsCanMoveItem value set just above, but Update
            // sets it again when the slide started by ShowPage finishes. When CurrentRoomIndex is
            // not 0, the current page is kept and shown again.
            ResetPageInitData();
        }
        ShowPage(CurrentPageIndex);
    }

    /// <summary>
    /// 按钮点击进入房间 OnClic Item EnterRoom
    /// </summary>
    private void OnBtnEnterRoom(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        m_RoomInfo = UIEventListener.Get(go).parameter as RoomInfo;
        EnterGameRoom(m_RoomInfo);
    }

    public void DestroyDeskObjs()
    {
        int tempCount = _itemsTemp.Count;
        // Items are destroyed from the end backwards with DestroyImmediate, skipping any that are
        // already destroyed, and then the list is emptied.
        for (int i = tempCount - 1; i >= 0; i--)
        {
            GameObject item = _itemsTemp[i];
            if (item)
            {
                DestroyImmediate(item);
            }
        }
        _itemsTemp.Clear();
    }

    public void ResetPageInitData()
    {
        TargetLocalPos = Vector3.zero;
        TargetClipOffset = Vector3.zero;
        MoveSpeed = 0;
        CurrentPageIndex = 0;
        TimeLeft = 0;
        MouseClick = Vector3.zero;
        ISOnClick = false;
        MouseDrow_ = 0;
        CanButtonMove = false;
        IsCanMoveItem = false;
    }

    public void ShowPage(int pageIndex)
    {
        CurrentPageIndex = pageIndex;

        if ((bool)PageIndex104)
        {
            //更新页码控件
            PageIndex104.UpdatePageIndex(true, CurrentPageIndex, PageCount);
        }
        else
        {
            Debuger.LogError("PageIndex104 is NULL");
        }

        // The target x is minus two column widths per page, capped at 0 on the right and at minus
        // PageCount page widths on the left. For example, page 2 with the defaults gives x = -2448
        // and a clip offset of 2448.
        float x = (-CurrentPageIndex) * ItemDistanceX * 2;
        if (x > 0.0f) x = 0.0f;
        if (x < -PageCount * ItemDistanceX * 2)
        {
            x = -PageCount * ItemDistanceX * 2;
        }

        TargetLocalPos = new Vector3(x, 0, 0);
        TargetClipOffset = new Vector2(Mathf.Abs(x), 0);

        // Over 0.3 s at 3000 units per second the panel moves up to 900 units, and Update then
        // sets the exact target when the time is used up.
        TimeLeft = 0.3f;
        MoveSpeed = 3000f;
        CanButtonMove = true;
    }

    void Update()
    {
        // While a slide runs, drag input is ignored and IsCanMoveItem is held false. When the
        // slide ends, the panel is snapped to the target, any pending press is dropped, and
        // dragging is allowed again. On page 0, the panel is also reset to the zero origin.
        if (CanButtonMove)
        {
            IsCanMoveItem = false;
            if (TimeLeft > 0.0f)
            {
                float tempSpeed = Time.deltaTime * MoveSpeed;

                PnlShow.transform.localPosition = Vector3.MoveTowards(PnlShow.transform.localPosition, TargetLocalPos,
                    tempSpeed);
                PnlShow.clipOffset = Vector2.MoveTowards(PnlShow.clipOffset, TargetClipOffset, tempSpeed);
                TimeLeft -= Time.deltaTime;

                if (TimeLeft <= 0.0f)
                {
                    IsCanMoveItem = true;
                    CanButtonMove = false;
                    PnlShow.transform.localPosition = TargetLocalPos;
                    PnlShow.clipOffset = TargetClipOffset;
                    //消除Item点击
                    ISOnClick = false;
                    MouseDrow_ = 0;

                    if (CurrentPageIndex == 0)
                    {
                        //重置到原始状态(0,0,0)
                        ResetToPageStart();
                    }
                }
            }
        }
        else
        {
            if (IsCanMoveItem)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    MouseClick = transform.InverseTransformPoint(Input.mousePosition);
                    ISOnClick = true;
                }

                if (Input.GetMouseButtonUp(0))
                {
                    if (ISOnClick)
                    {
                        ISOnClick = false;

                        //MouseMove ing   0.002
                        Vector3 tempMouseDown = transform.InverseTransformPoint(Input.mousePosition);
                        // The x difference between press and release is scaled by 0.002 and must
                        // pass 80 in either direction. A positive, rightward drag goes back a
                        // page, a negative drag goes forward, and anything smaller slides back to
                        // the current page.
                        MouseDrow_ = (tempMouseDown.x - MouseClick.x) * 0.002f;

                        if (MouseDrow_ > 80f)
                        {
                            int curPageIndex;
                            if (PrvePageCal(out curPageIndex))
                            {
                                ShowPage(curPageIndex);
                            }
                        }
                        else if (MouseDrow_ < -80f)
                        {
                            int curPageIndex;
                            if (NextPageCal(out curPageIndex))
                            {
                                ShowPage(curPageIndex);
                            }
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
                // When drag paging is off, for example with a single page or while more rooms are
                // being requested, any recorded press is dropped.
                if (ISOnClick)
                {
                    ISOnClick = false;
                }
            }
        }
    }

    /// <summary>
    /// 向前翻页 Prev
    /// </summary>
    private bool PrvePageCal(out int curPageIndex)
    {
        //向前翻页
        int curPageIndex_0 = CurrentPageIndex - 1;
        // The previous page is clamped to the range 0 to PageCount-1, and the method always
        // returns true, so dragging back on page 0 slides back to page 0.
        if (curPageIndex_0 < 0)
        {
            curPageIndex_0 = 0;
        }
        else if (curPageIndex_0 >= PageCount)
        {
            curPageIndex_0 = PageCount - 1;
        }

        curPageIndex = curPageIndex_0;
        return true;
    }

    /// <summary>
    /// 继续翻页NextPage
    /// </summary>
    private bool NextPageCal(out int curPageIndex)
    {
        int count = GameManager.Instance.DicGameRoomList.Count;

        //新的页码 next
        int curPageIndex_0 = CurrentPageIndex + 1;
        // Past the last page, if all rooms are loaded, the method shows page 0 itself and returns
        // false. Otherwise, if no request is pending and m_RoomInfo is set, it disables dragging
        // and calls ReqRoomList with 10 and the current room count. In that case it stays on the
        // current page and returns false.
        if (curPageIndex_0 >= PageCount)
        {
            if (IsGetAllRoom)
            {
                CurrentPageIndex = 0;
                curPageIndex = 0;
                ShowPage(CurrentPageIndex);
                return false;
            }
            else
            {
                if (!IsReqRooming)
                {
                    if (m_RoomInfo != null)
                    {
                        //继续查询房间信息
                        IsCanMoveItem = false;
                        IsReqRooming = true;
                        NetController.Instance.ReqRoomList(m_RoomInfo.bDstFE, 10, count);
                    }
                }
                curPageIndex = CurrentPageIndex;
                return false;
            }
        }
        curPageIndex = curPageIndex_0;
        return true;
    }
}
