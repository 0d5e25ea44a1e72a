/*
 * Room list panel that hides the Hall_Game panel on each show and shows it again on hide. On each
 * show it also rebuilds one clickable item per entry in GameManager's room list. With more than
 * ItemShowNum rooms it adds a wrap grid and centering so the arrows page through them; with fewer
 * it centres the items using SnapItemsX. Clicking an item stores its RoomInfo in m_RoomInfo and
 * enters that room, and _itemsTemp keeps the items so the next rebuild can destroy them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRoom_111 : UIRoom_Base
{
	#region Public Veribles
	public UIButton BtnLeft;
    public UIButton BtnRight;
    public GameObject ItemPrefab;
    public Transform ItemFather;
    public UIPanel PanelArraw;
    public UIPanel PanelGameItems;
    #endregion
    #region Private Veribles

	/// <summary>
	/// ShowRoomList adds these afresh only when the rooms exceed ItemShowNum; paging returns early
	/// whenever they do not.
	/// </summary>
	protected UIWrapContentGrid ContentGrid;
    protected UICenterOnChild CenterOnChild;
    /// <summary>
    /// Holds the items made by the last ShowRoomList, which are destroyed before the next one
    /// builds.
    /// </summary>
    protected readonly List<GameObject> _itemsTemp = new List<GameObject>();
    public int ItemShowNum = 4;
    /// <summary>
    /// Spacing between items for both the wrap grid and the centred layout.
    /// </summary>
    protected int ItemWidth = 315;
    #endregion
	
	protected override void InitUI ()
	{
        // BtnLeft is bound to OnBtnRight, which targets a panel x one page higher, and BtnRight is
        // bound to OnBtnLeft.
        EventDelegate.Set(BtnLeft.onClick, OnBtnRight);
        EventDelegate.Set(BtnRight.onClick, OnBtnLeft);
	}
	
	public override void ShowPanel(System.Action action = null)
    {
        //房间资源与游戏资源互斥
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);

        // The item list draws one above this panel and the arrows five above it.
        if (PanelGameItems)
        {
            PanelGameItems.depth = Depth + 1;
        }
        if (PanelArraw)
        {
            PanelArraw.depth = Depth + 5;
        }
		base.ShowPanel (action);
		ShowRoomList ();
	}
	
	public override void HidePanel(System.Action action = null)
	{
        ResetToPageStart();

        //房间资源与游戏资源互斥
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
        base.HidePanel (action);
	}

    /// <summary>
    /// 重置到初始位置
    /// </summary>
    protected void ResetToPageStart()
    {
        // Any SpringPanel is aimed at the origin and enabled, and the position and clip offset are
        // also zeroed directly, so a spring still running ends at the start.
        SpringPanel springPanel= PanelGameItems.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            springPanel.target = Vector3.zero;
            springPanel.enabled = true;

        }
        if (PanelGameItems)
        {
            PanelGameItems.transform.localPosition = Vector3.zero;
            PanelGameItems.clipOffset = Vector3.zero;
        }
    }

    public override void ShowRoomList()
	{
	    // Old items and both layout components are removed first. DestroyImmediate is used because
	    // Unity's Destroy waits until the end of the frame, and the components are added again
	    // later in this same call.
	    ResetToPageStart();
        DestroyCachePrefabs();

        UIWrapContentGrid content = ItemFather.GetComponent<UIWrapContentGrid>();
	    if (content != null)
	    {
	        DestroyImmediate(content);
	    }

        UICenterOnChild center = ItemFather.GetComponent<UICenterOnChild>();
        if (center != null)
        {
            DestroyImmediate(center);
        }

		int roomObjCount = GameManager.Instance.DicGameRoomList.Count;
        BetterList<int> snapItems = null;
        Vector3 offset = Vector3.zero;
        // With more than ItemShowNum rooms, ItemFather moves to x -630 and gets a fresh centering
        // component and a wrap grid sized by ItemWidth.
        if (roomObjCount > ItemShowNum)//大于4个使用滚动效果
        {
            offset.x = -630;
            CenterOnChild = ItemFather.gameObject.AddComponent<UICenterOnChild>();
            ContentGrid = ItemFather.gameObject.AddComponent<UIWrapContentGrid>();
            ContentGrid.itemSize = ItemWidth;
            ContentGrid.Init(null, () =>
            {
                if (CenterOnChild)
                {
                    CenterOnChild.Recenter();
                }
            });
            ContentGrid.cullContent = true;
            
        }
        else//4个及以下使用居中摆放
        {
            // With ItemShowNum rooms or fewer, ItemFather moves to x -157 and the items take
            // positions from SnapItemsX.
            offset.x = -157;
            snapItems = SnapItemsX(roomObjCount, ItemWidth);
        }

        ItemFather.localPosition = offset;

        // The first room is the default selection; with no rooms, only an error is logged.
        if (roomObjCount > 0)
		{
			m_RoomInfo = GameManager.Instance.DicGameRoomList[0];
		}
		else
		{
            Debuger.LogError("GameManager.Instance.DicGameRoomList.Count=" + GameManager.Instance.DicGameRoomList.Count);
		}
        for (int i = 0; i < roomObjCount; i++)
        {
            var obj = Instantiate(ItemPrefab) as GameObject;
            if (obj)
            {
				UIEventListener listener = UIEventListener.Get(obj);
				RoomInfo info = GameManager.Instance.DicGameRoomList[i];
                // The click handler reads the RoomInfo back from the clicked object's listener
                // instead of the loop variable, then stores it and enters that room.
                listener.parameter = info;//绑定数据
                listener.onClick = goParam => {
                    SoundManager.Instance.PlaySound("ButtonClick");
					m_RoomInfo = UIEventListener.Get(goParam).parameter as RoomInfo;
                    EnterGameRoom(m_RoomInfo);
                };
                obj.transform.parent = ItemFather;
                Vector3 pos = Vector3.zero;
                // The default x is the index times ItemWidth, for example 630 for index 2; in the
                // centred layout, the SnapItemsX value replaces it.
                pos.x = (i*ItemWidth);
                if (roomObjCount <= ItemShowNum)//使用列表定位布局
                {
                   if (snapItems != null)
                   {
                       pos.x = snapItems[i];
                   }
                }
                obj.transform.localPosition = pos;
                obj.transform.localScale = Vector3.one;
                _itemsTemp.Add(obj);

                // Each label is optional; a missing child or component leaves that text unset.
                Transform tnName = obj.transform.FindChild("Label_Name");
                if (tnName)
                {
                    UILabel roomName = tnName.GetComponent<UILabel>();
                    if (roomName && info != null)
                    {
                        roomName.text = info.szGameRoomName;
                    }
                }

                Transform tnTitle = obj.transform.FindChild("Label_Title");
                if (tnTitle)
                {
                    UILabel title = tnTitle.GetComponent<UILabel>();
                    if (title)
                    {
                        title.text = TextManager.GetTextByKey("Titie_Enter_Desk") + " :";
                    }
                }

                Transform tnCoin = obj.transform.FindChild("Label_Coin");
                if (tnCoin)
                {
                    UILabel coin = tnCoin.GetComponent<UILabel>();
                    if (coin && info != null)
                    {
                        // Shows the minimum money of the room's level; an unknown level logs an
                        // error and leaves the label as it is.
                        if (GameManager.Instance.m_GameLevelInfo.ContainsKey(info.iRoomLevel))
                        {
                            LevelStruct temp = GameManager.Instance.m_GameLevelInfo[info.iRoomLevel];
                            if (temp != null)
                            {
                                coin.text = temp.m_unMinMoney.ToString();
                            }
                        }
                        else
                        {
                            Debuger.LogError("not GameManager.Instance.m_GameLevelInfo.ContainsKey(tempRoomInfo.iRoomLevel)" + info.iRoomLevel);
                        }
                    }
                }


            }
        }
    }

    /// <summary>
    /// With the panel at x 0, itemSize 315 and 4 items per page, the target x is -1260; nothing
    /// happens with 4 or fewer rooms.
    /// </summary>
    protected override void OnBtnLeft()
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        if (GameManager.Instance.DicGameRoomList.Count <= ItemShowNum) return;
        if (ContentGrid == null)
        {
            Debuger.LogError("ContentGrid is null!");
            return;
        }
        if (PanelGameItems == null)
        {
            Debuger.LogError("PanelGameItems is null!");
            return;
        }
        int panelX = (int)PanelGameItems.transform.localPosition.x;
        int newPanelX = panelX - ContentGrid.itemSize * ItemShowNum;
        ContentGrid.Move(panelX, newPanelX);
    }

    /// <summary>
    /// Mirror of OnBtnLeft that adds a page, so x 0 targets 1260.
    /// </summary>
    protected override void OnBtnRight()
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        if (GameManager.Instance.DicGameRoomList.Count <= ItemShowNum) return;
        if (ContentGrid == null)
        {
            Debuger.LogError("ContentGrid is null!");
            return;
        }
        if (PanelGameItems == null)
        {
            Debuger.LogError("PanelGameItems is null!");
            return;
        }
        int panelX = (int)PanelGameItems.transform.localPosition.x;
        int newPanelX = panelX + ContentGrid.itemSize * ItemShowNum;
       
        ContentGrid.Move(panelX, newPanelX);
    }

    /// <summary>
    /// Walks backwards, skipping entries already destroyed, then empties the list.
    /// </summary>
    protected void DestroyCachePrefabs()
    {
        //销毁item 对象
        for (int i = _itemsTemp.Count - 1; i >= 0; i--)
        {
            GameObject temp = _itemsTemp[i];

            if (temp)
            {
                DestroyImmediate(temp);
            }
        }
        _itemsTemp.Clear();
    }

    /// <summary>
    /// Returns positions symmetric around 0, sorted ascending, with the half span halved in
    /// integers. With offset 315, count 3 gives 630 halved to 315 plus a middle 0, so [-315, 0,
    /// 315]. Count 4 gives 945 halved to 472, then the pairs ±472 and ±157, so [-472, -157, 157,
    /// 472]. Count 1 gives [0].
    /// </summary>
    protected BetterList<int> SnapItemsX(int count,int offset)
    {
        BetterList<int> result = new BetterList<int>();

        if (count > 0)
        {
            int total = (count - 1)*offset;
            int difference = -1;
            if (count % 2 == 0)
            {
                difference = count;
            }
            else
            {
                difference = count - 1;
                result.Add(0);
            }
            total /= 2;
            for (int i = 0; i < difference/2; i++)
            {
                if (total - offset / 2 >= 0)
                {
                    int x = total;
                    result.Add(x);//正数边
                    int y = -total;
                    result.Add(y);//负数边

                    total -= offset;
                }
            }
        }

       result.Sort((a, b) => a.CompareTo(b));

        return result;
    }
}
