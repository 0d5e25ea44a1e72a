/*
 * Shows the room list for the current game as a horizontal row of pooled UIRoomGrid cells.
 * ShowPanel sets the depth, rebuilds the list with ShowInfo, hides player info on the group panel
 * and, at the end of the frame, centers the row. ShowInfo recycles old cells and components, adds
 * a centering component chosen by room count, creates cells from CurrentRoomIndex onward, and adds
 * a wrapping grid once all rooms are known and they overflow the clip width. Dragging near the
 * right end requests the next page of 10 rooms, and ShowRoomList appends cells from
 * CurrentRoomIndex.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 房间界面
/// </summary>
public class UIRoom_109 : UIRoom_Base
{
    #region 私有数据
    /// <summary>
    /// Cells sit at x = -437 + 264 * n, so the first three are at -437, -173 and 91.
    /// </summary>
    public float mRoomStartX = -437f;
    public float mRoomStepX = 264f;
    #endregion

    protected Transform mUIGrid_Room;
    protected UIPanel mPanel_Room;

    protected GameObject mUIRoomGrid;
    private UIProgressBar mBar_RoomList;

    private UICenterOnTransform mCenterOnTransform;
    private UICenterOnChild mCenterOnChild;

    /// <summary>
    /// Holds the placed cells in order. Their count sets the position of each new cell and picks
    /// the centering case.
    /// </summary>
    private List<UIRoomGrid> mRoomGridList = new List<UIRoomGrid>();

    protected override void InitUI()
    {
        mPanel_Room = mTran.FindChild("Content/RoomPanel").GetComponent<UIPanel>();
        mUIGrid_Room = mTran.FindChild("Content/RoomPanel/Grid");
        mUIRoomGrid = mTran.FindChild("Content/Item/UI_RoomGrid").gameObject;
        // The template's parent is hidden so the template never shows. Clones are parented to the
        // grid instead.
        mTran.FindChild("Content/Item").gameObject.SetActive(false);

        UIScrollView sv = mPanel_Room.GetComponent<UIScrollView>();
        sv.onDragFinished = OnDragRoomFinish;
        mBar_RoomList = sv.horizontalScrollBar;
    }
    /// <summary>
    /// 显示面板
    /// </summary>
    public override void ShowPanel(System.Action action = null)
    {
        // Depth is set and the list is rebuilt before the base ShowPanel runs. Centering is left
        // to a coroutine.
        mPanel_Room.depth = this.Depth + 1;
        ShowInfo();
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        Hall_GroupPanel ui = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        ui.HidePlay_Info(false);
        base.ShowPanel(action);

        StartCoroutine(OnCenterOnRoom());
        return;
    }

    private IEnumerator OnCenterOnRoom()
    {
        // Waiting until the end of the frame lets the new cells be laid out before the scroll bar
        // is reset and the row is centered.
        yield return new WaitForEndOfFrame();
        if (mBar_RoomList != null)
        {
            // Setting the scroll bar to 0 and applying it moves the view to its start.
            mBar_RoomList.value = 0;
            mPanel_Room.GetComponent<UIScrollView>().OnScrollBar();
        }
        //两个角度摆放需要使用CenterOn，因为CeterOnChild会跳到
        int roomCount = mRoomGridList.Count;
        // For 2 or 4 cells, the target is the midpoint between the two middle cells. With cells at
        // -437 and -173, the target is -305.
        if (roomCount == 2 || roomCount == 4)
        {
            if (mCenterOnTransform != null)
            {
                Vector3 targetPos = Vector3.zero;

                if(roomCount == 2)
                {
                    targetPos = mRoomGridList[0].transform.localPosition + mRoomGridList[1].transform.localPosition;
                }
                else
                {
                    targetPos = mRoomGridList[1].transform.localPosition + mRoomGridList[2].transform.localPosition;
                }

                mCenterOnTransform.CenterOn(targetPos / 2f);
            }
        }
        else
        {
            // For other counts, the target is a cell: the only one for 1 cell, the second for 3,
            // and the third otherwise.
            if (mCenterOnChild != null)
            {
                Transform target = null;

                if(roomCount == 1)
                {
                    target = mRoomGridList[0].transform;
                }
                else if(roomCount == 3)
                {
                    target = mRoomGridList[1].transform;
                }
                else
                {
                    target = mRoomGridList[2].transform;
                }

                if(target != null)
                {
                    mCenterOnChild.CenterOn(target);
                }
            }
        }

    }

    public override void OnBtnReturnHall()
    {
        // Returns to the game list by showing it, hiding this panel and restoring player info on
        // the group panel.
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(this.PanelID);
        Hall_GroupPanel ui = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        ui.HidePlay_Info(true);
    }

    public void ShowInfo(int index = 0)
    {
        // This resets movement and the start index, then rebuilds the list. Old cells and
        // components are removed before new ones are added.
        IsCanMove = true;
        CurrentRoomIndex = index;
        RecycleAllRoom();
        //创建房间列表
        AddCenterOn();
        CreateRoomList();
        AddLoopWrap();
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
    }

    private void AddLoopWrap()
    {
        if (IsGetAllRoom)
        {
            // With a clip width of 1000 and a step of 264, maxCount is (int)3.78 = 3, so a fourth
            // cell turns on wrapping.
            float clipLength = mPanel_Room.baseClipRegion.z;
            int maxCount = (int)(clipLength / mRoomStepX);

            if(mRoomGridList.Count > (maxCount))
            {
                UIWrapContentGrid mWrapContentGrid = mUIGrid_Room.GetComponent<UIWrapContentGrid>();
                if (mWrapContentGrid == null)
                {
                    mWrapContentGrid = mUIGrid_Room.gameObject.AddComponent<UIWrapContentGrid>();
                }
                if (mWrapContentGrid != null)
                {
                    mWrapContentGrid.itemSize = (int)mRoomStepX;
                    mWrapContentGrid.Init();
                    mWrapContentGrid.cullContent = true;
                }
            }
        }
    }

    /// <summary>
    /// 添加居中
    /// </summary>
    private void AddCenterOn()
    {
        // The centering choice uses the total rooms held by GameManager, not the cells built so
        // far.
        int roomCount = GameManager.Instance.DicGameRoomList.Count;
        if (roomCount == 2 || roomCount == 4)
        {
            // Two or four rooms use transform-based centering with the room step. Other counts
            // center on a child cell.
            mCenterOnTransform = mUIGrid_Room.gameObject.AddComponent<UICenterOnTransform>();
            mCenterOnTransform.mSizeItemStep = new Vector3(mRoomStepX, 0, 0);
            mCenterOnTransform.Recenter();
        }
        else
        {
            mCenterOnChild = mUIGrid_Room.gameObject.AddComponent<UICenterOnChild>();
            mCenterOnChild.Recenter();
        }
    }

    private void RemoveCenterOn()
    {
        if (mCenterOnChild != null)
        {
            Destroy(mCenterOnChild);
        }
        if (mCenterOnTransform != null)
        {
            Destroy(mCenterOnTransform);
        }
    }

    private void RemoveLoopWrap()
    {
        UIWrapContentGrid mWrapContentGrid = mUIGrid_Room.GetComponent<UIWrapContentGrid>();
        if (mWrapContentGrid != null)
        {
            // This is destroyed immediately, unlike the centering components, which Destroy
            // removes at the end of the frame.
            DestroyImmediate(mWrapContentGrid);
        }
    }

    /// <summary>
    /// 重置所有房间
    /// </summary>
    private void RecycleAllRoom()
    {
        RemoveLoopWrap();
        RemoveCenterOn();
        for (int i = 0; i < mRoomGridList.Count; i++)
        {
            // Cells go back to the pool rather than being destroyed. The list is then emptied, so
            // new positions restart at the first slot.
            PoolObjectManager.Instance.PoolObject(mRoomGridList[i].gameObject);
        }
        mRoomGridList.Clear();
    }

    /// <summary>
    /// 创建房间列表
    /// </summary>
    private void CreateRoomList()
    {
        List<RoomInfo> tempRoomList = new List<RoomInfo>(GameManager.Instance.DicGameRoomList.Values);
        // Creation starts at CurrentRoomIndex, so a later page adds only the new rooms. With 10
        // cells built and 20 rooms known, indices 10 to 19 are created and placed after the
        // existing cells.
        for (int i = CurrentRoomIndex; i < tempRoomList.Count; ++i)
        {
            this.CreateSingleRoom(tempRoomList[i]);
        }
    }

    private void CreateSingleRoom(RoomInfo roomInfo)
    {
        string name = "UI_RoomGrid";
        // A pooled cell is reused when one is available. Otherwise the template is cloned under
        // the grid.
        GameObject ui = PoolObjectManager.Instance.GetObject(name, mUIGrid_Room);
        if (ui == null)
        {
            ui = (GameObject)Instantiate(mUIRoomGrid, Vector3.zero, Quaternion.identity);
            ui.transform.parent = mUIGrid_Room;
        }
        // Toggling the cell off and then on makes its disable and enable callbacks run, even when
        // a pooled object was already active.
        ui.SetActive(false);
        ui.SetActive(true);
        ui.name = name;
        ui.transform.localScale = Vector3.one;
        ui.transform.localPosition = new Vector3(mRoomStartX + mRoomStepX * mRoomGridList.Count, 0, 0);
        // The assignment replaces any click handler left on a reused cell.
        UIEventListener.Get(ui).onClick = OnButtonSelectRoom;
        UIRoomGrid uiRoom = ui.GetComponent<UIRoomGrid>();
        uiRoom.SetGridData(roomInfo);
        mRoomGridList.Add(uiRoom);
    }

    /// <summary>
    /// 显示房间列表
    /// 追加有数据的格子,这里需要根据情况请求服务器数据了
    /// </summary>
    public override void ShowRoomList()
    {
        base.ShowRoomList();
        //如果所有房间都在了
        if (!(IsGetAllRoom && CurrentRoomIndex == 0))
        {
            CreateRoomList();
        }
        AddLoopWrap();
    }

    private void OnDragRoomFinish()
    {
        // Dragging past 90% of the scroll bar while not all rooms are known runs the next-page
        // logic.
        if (mBar_RoomList != null && mBar_RoomList.value >= 0.9f && !IsGetAllRoom)
        {
            OnRightCal();
        }
    }
    protected override bool OnRightCal()
    {
        //加载不到房间即请求数据
        int length = mRoomGridList.Count;    //已加载游戏房间条数
        int roomCount = GameManager.Instance.DicGameRoomList.Count;      //游戏房间拥有的条数
        if (length == roomCount)
        {
            if (length % 10 != 0)       //10作为最大得值
            {
                length = 0;
            }
            else
            {
                if (IsGetAllRoom)
                {
                    length = 0;
                }
                else
                {
                    if (!IsReqRooming)
                    {
                        NetController.Instance.ReqRoomList(GameManager.Instance.mEnterGameInfo.m_usGameID, 10, length);
                        IsCanMove = false;
                        IsReqRooming = true;
                    }
                    return false;
                }
            }
        }
        else if (length > roomCount)
        {
            return false;
        }

        CurrentRoomIndex = length;
        Debug.Log("当前房间索引：" + CurrentRoomIndex);
        return true;
    }

    protected void OnButtonSelectRoom(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // The clicked cell's room info decides which room is entered.
        UIRoomGrid uiRoom = go.GetComponent<UIRoomGrid>();
        EnterGameRoom(uiRoom.mRoomInfo);
    }
}
