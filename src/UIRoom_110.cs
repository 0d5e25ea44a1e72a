/*
 * Room selection panel for the current game. ShowPanel rebuilds a horizontal row of room cells
 * from GameManager's room dictionary, loads a per-game background, and after a frame centers on
 * the second cell. Cells come from PoolObjectManager or are cloned from per-key prefabs cached in
 * mRoomGridDic, and they return to the pool when the list is rebuilt. A wrapping grid is added
 * only when all rooms are known and they exceed the visible width. Dragging to the right end asks
 * for more rooms in pages of 10. Clicking a cell enters its room.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

/// <summary>
/// 房间界面
/// </summary>
public class UIRoom_110 : UIRoom_Base 
{
    //界面
    protected Transform mUIGrid_Room;
    protected UIPanel mPanel_Room;
    protected UITexture mTex_RoomBG;
    
    protected UIProgressBar mBar_RoomList = null; //箭头条件
    protected UICenterOnChild mCenterOnChild = null; //滚动相关

    /// <summary>
    /// Cell x = mRoomStartX + mRoomStepX * cellCount, so cells sit at -360, 0, 360 and so on. The
    /// step also sets the wrap item size and divides the panel width in AddLoopWrap.
    /// </summary>
    public float mRoomStartX = -360.0f;
    public float mRoomStepX = 360f;

    //房间列表相关
    List<UIRoomGrid> mRoomGridList = new List<UIRoomGrid>();
    /// <summary>
    /// Prefab templates keyed by room key. Each is loaded once under this panel and kept inactive.
    /// </summary>
    Dictionary<string, GameObject> mRoomGridDic = new Dictionary<string, GameObject>();
	 
    protected override void InitUI()
    {
        //界面
        mPanel_Room = mTran.FindChild("Content/RoomPanel").GetComponent<UIPanel>();
        mUIGrid_Room = mTran.FindChild("Content/RoomPanel/Grid");
        
        //滚动相关
        mCenterOnChild = mUIGrid_Room.GetComponent<UICenterOnChild>();
        if (mCenterOnChild == null)
        {
            mCenterOnChild = mUIGrid_Room.gameObject.AddComponent<UICenterOnChild>();
        }
        mCenterOnChild.Recenter();

        UIScrollView mUIScrollView = mPanel_Room.GetComponent<UIScrollView>();
        // The end of a drag triggers the check for loading more rooms.
        mUIScrollView.onDragFinished = OnDragRoomFinish;
        mBar_RoomList = mUIScrollView.horizontalScrollBar;

        mTex_RoomBG = mTran.FindChild("Content/Texture_RoomBG").GetComponent<UITexture>();
    }

    #region 房间面板
    /// <summary>
    /// 显示界面
    /// </summary>
    public override void ShowPanel(Action action = null)
    {
        // The room panel is placed one depth above this panel before the list is built.
        mPanel_Room.depth = this.Depth + 1;
        ShowInfo(0);
        
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        Hall_GroupPanel mHall = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        // HidePlay_Info is called with false here and with true in OnBtnReturnHall.
        mHall.HidePlay_Info(false);
        base.ShowPanel(action);
        //定位
        StartCoroutine(OnCenterOnRoom());
    }

	private IEnumerator OnCenterOnRoom()
	{
		// Waiting until the end of the frame lets the cells created this frame exist in the scroll
		// view before the bar is reset to 0 and the view is recentred.
		yield return new WaitForEndOfFrame();
		if (mBar_RoomList != null)
		{
			mBar_RoomList.value = 0f;
			mPanel_Room.GetComponent<UIScrollView>().OnScrollBar();
        }
        if (mRoomGridList.Count == 0)
            yield break;
        // With one cell the view centers on it; with more, it centers on the second.
        Transform target = mRoomGridList.Count == 1 ? mRoomGridList[0].transform : mRoomGridList[1].transform;
		mCenterOnChild.CenterOn (target);
	}
   
    /// <summary>
    /// 回到大厅游戏列表
    /// </summary>
    public override void OnBtnReturnHall()
    {
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(this.PanelID);

        Hall_GroupPanel mHall = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        mHall.HidePlay_Info(true);
    }

    /// <summary>
    /// 显示当前游戏的房间
    /// </summary>
    public void ShowInfo(int index = 0)
    {
        // The order matters. Recycling removes the old wrap grid and pools the old cells, new
        // cells are then created from CurrentRoomIndex, and only after that is a wrap grid added.
        IsCanMove = true;
        //请求
        CurrentRoomIndex = index; //从第一个房间开始
        //背景
        BindRoomTexture();
        //清理
        RecycleAllRoom();
        //详情
        CreateRoomList();

        //左右滚动
        AddLoopWrap();

        //刷新房间列表
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);

    }

    /// <summary>
    /// 加载房间背景图
    /// </summary>
    private void BindRoomTexture()
    {
        uint gameId = GameManager.Instance.CurrentGameID;
        string bgKey = string.Empty;
        bool isFish = UIGameDefine.IsGameTypeFish(GameManager.Instance.CurrentGameID);
        if (isFish)
        {
            bgKey = "UI_Room_BG_Fish";
        }
        else
        {
            // Non-fish keys become "UI_Room_BG_<gameId>"; game 10900500 uses 10901800's key.
            bgKey = gameId.ToString();
            //德州扑克和德州对决使用一样的背景
            if (gameId == 10900500)
                bgKey = "10901800";

            bgKey = "UI_Room_BG_" + bgKey;
        }
        if (!string.IsNullOrEmpty(bgKey))
        {
            System.Action<Texture> bgAction = tex =>
            {
                mTex_RoomBG.mainTexture = tex;
            };
            TSingleton<DynamicUILoad>.Instance.GetTexture(bgKey, bgAction);
        }
    }

    #region 滑动处理~~
    private void RecycleAllRoom()
    {
        // DestroyImmediate removes the component at once rather than at the end of the frame, so
        // AddLoopWrap later in the same ShowInfo call does not find the old grid.
        RemoveLoopWrap();
        for (int i = 0; i < mRoomGridList.Count; i++)
        {
            PoolObjectManager.Instance.PoolObject(mRoomGridList[i].gameObject);
        }
        mRoomGridList.Clear();
    }

    /// <summary>
    /// 房间信息
    /// </summary>
    private void CreateRoomList()
    {
        // Room order is the dictionary's Values order. Cells are created from CurrentRoomIndex to
        // the end and appended to mRoomGridList.
        List<RoomInfo> mRoomInfoList = new List<RoomInfo>(GameManager.Instance.DicGameRoomList.Values);
		Debug.LogError("房间总个数 " + mRoomInfoList.Count);
        //0为初始标记
        for (int i = CurrentRoomIndex; i < mRoomInfoList.Count; i++)
        {
            CreateSingleRoom(mRoomInfoList[i]);
        }
        
    }

    /// <summary>
    /// 创建一个房间
    /// </summary>
    /// <param name="roomInfo">房间数据</param>
    private void CreateSingleRoom(RoomInfo roomInfo)
    {
        uint gameId = GameManager.Instance.CurrentGameID;
        bool isFish = UIGameDefine.IsGameTypeFish(gameId);
        //资源加载
        string roomKey = string.Empty;
        if (isFish)
        {
            roomKey = "UI_RoomGrid_Fish";
        }
        else
        {
            string TempStr = gameId + "";
            //德州扑克和德州对决使用一样的图标
            if (gameId == 10900500)
                TempStr = "10901800";

            roomKey = "UI_RoomGrid_" + TempStr;
        }
        // A pooled object with this key is reused if available; otherwise the cached prefab for
        // the key is cloned under the grid.
        GameObject RoomObj = PoolObjectManager.Instance.GetObject(roomKey, mUIGrid_Room);
        if (RoomObj == null)
        {
            GameObject roomPrefab = GetRoomGrid(roomKey, gameId);
            RoomObj = (GameObject)GameObject.Instantiate(roomPrefab, Vector3.zero, Quaternion.identity);
            RoomObj.transform.parent = mUIGrid_Room;
        }
        //激活对象
		RoomObj.SetActive(false);
        RoomObj.SetActive(true);
        RoomObj.name = roomKey;
        RoomObj.transform.localScale = Vector3.one;
        // Each cell's position comes from how many cells already exist, so appended cells continue
        // the row.
        RoomObj.transform.localPosition = new Vector3(mRoomStartX + mRoomStepX * mRoomGridList.Count, 0f, 0f);
        UIEventListener.Get(RoomObj).onClick = OnButtonSelectRoom;

        UIRoomGrid RoomGrid = RoomObj.GetComponent<UIRoomGrid>();
        RoomGrid.Init();
        RoomGrid.SetGridData(roomInfo);

        mRoomGridList.Add(RoomGrid);
    }

    /// <summary>
    /// 获取房间格子预制体
    /// </summary>
    /// <returns>The room grid.</returns>
    private GameObject GetRoomGrid(string roomKey, uint gameId)
    {
        GameObject go = null;
        if (mRoomGridDic.ContainsKey(roomKey))
        {
            go = mRoomGridDic[roomKey];
        }
        else
        {
            string path = "/Prefabs/Grid/" + roomKey + ".u3d";
            go = TSingleton<UIManager>.Instance.CreateUI(path, false, mTran);
            go.SetActive(false);
            mRoomGridDic[roomKey] = go;
        }
        
        // The template's UIDragScrollView.scrollView is cleared before it is returned, so each
        // clone starts with it null.
        go.GetComponent<UIDragScrollView>().scrollView = null;
        return go;
    }
    //房间列表返回回调
	public override void ShowRoomList()
	{
		base.ShowRoomList();
		if(IsGetAllRoom && CurrentRoomIndex == 0)
		{
		}
		else
		{
			// Cells are created unless all rooms are known and the list starts at index 0. In both
			// cases the wrap grid is then checked.
			CreateRoomList();
		}
		AddLoopWrap();
	}

    private void AddLoopWrap()
    {
        if (IsGetAllRoom)
        {
            // The visible count is the clip width divided by the step, truncated. For example,
            // width 1000 / 360 gives 2, so wrapping starts at 3 cells.
            float PanelWith = mPanel_Room.baseClipRegion.z;
            int count = (int)(PanelWith / mRoomStepX);
            if (mRoomGridList.Count > count) //房间数量超过可见数量 进行循环
            {
                UIWrapContentGrid roomWrapGrid = mUIGrid_Room.GetComponent<UIWrapContentGrid>();
                if (roomWrapGrid == null)
                {
                    roomWrapGrid = mUIGrid_Room.gameObject.AddComponent<UIWrapContentGrid>();
                }
                if (roomWrapGrid != null)
                {
                    roomWrapGrid.itemSize = (int)mRoomStepX; //房间显示间隔
                    roomWrapGrid.Init();
                    roomWrapGrid.cullContent = true;
                }
            }
        }
    }

    private void RemoveLoopWrap()
    {
        UIWrapContentGrid roomWrapGrid = mUIGrid_Room.GetComponent<UIWrapContentGrid>();
        if (roomWrapGrid != null)
        {
           UnityEngine.Object.DestroyImmediate(roomWrapGrid);
        }
    }    
    #endregion

    void OnDragRoomFinish()
    {
        if (mBar_RoomList != null)
        {
            // More rooms are requested only when the scroll bar is at 0.9 or beyond and not all
            // rooms have been received.
            if (mBar_RoomList.value >= 0.9f && !IsGetAllRoom) //请求更多 不足10没有返回 不请求
            {
                OnRightCal();
            }
        }
    }

    protected override bool OnRightCal()
    {
        int curIndex = mRoomGridList.Count;
        int TotalIndex = GameManager.Instance.DicGameRoomList.Count;
        // When every known room has a cell: a count that is not a multiple of 10 (a short last
        // page) or IsGetAllRoom resets the index to 0 and returns true. Otherwise the next 10
        // rooms are requested from that offset and false is returned. For example, 20 cells of 20
        // rooms requests offset 20, while 23 of 23 sets index 0.
        if (curIndex == TotalIndex) //已经到最右边 拖拽最右边 进行请求
        {
            if (curIndex % 10 != 0) //请求一次就不够一个包 需要从0开始
            {
                curIndex = 0;
            }
            else if (IsGetAllRoom)
            {
                curIndex = 0;
            }
            else
            {
                // IsReqRooming blocks a second request until the current one is answered, and
                // IsCanMove is cleared meanwhile.
                if (!IsReqRooming)
                {
                    NetController.Instance.ReqRoomList(GameManager.Instance.mEnterGameInfo.m_usGameID, 10, curIndex); //数量确定只能发生轻微扰动 不然列表 会抖动~~
                    IsCanMove = false;
                    IsReqRooming = true;
                }
                return false;
            }
        }
        else if (curIndex > TotalIndex)
        {
            // More cells than known rooms gives false and leaves CurrentRoomIndex unchanged. Fewer
            // cells sets CurrentRoomIndex to the cell count.
            return false;
        }
        //开始请求指定 标记
        CurrentRoomIndex = curIndex;
        Debug.Log("当前房间索引：" + CurrentRoomIndex);
        return true;
    }

    /// <summary>
    /// 进入某个房间
    /// </summary>
    protected void OnButtonSelectRoom(GameObject go)
    {
        //声音处理~~
        SoundManager.Instance.PlaySound("ButtonClick");

        UIRoomGrid RoomGrid = go.GetComponent<UIRoomGrid>();
        // The room to enter is read from the clicked cell's stored RoomInfo.
        EnterGameRoom(RoomGrid.mRoomInfo);
    }
    #endregion
}
