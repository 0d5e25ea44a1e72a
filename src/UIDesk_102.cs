/*
 * Builds and maintains a scrolling desk list and a detail view of one selected desk for this
 * room's lobby. ShowInfo creates one row per entry in GameManager.Instance.DicDeskList. Each row
 * is named by its desk number and keyed by that number in m_ListItem, while DeskNumList keeps the
 * same numbers in list order. InitDeskInfo turns a position in DeskNumList into a freshly loaded
 * seat prefab under m_TranParent. Row clicks, sit and leave updates and the drag handler all work
 * through desk numbers, so m_ListItem and DeskNumList must stay in step with DicDeskList. InitUI
 * must run first, because every other method uses the transforms it finds.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDesk_102 : UIDesk_Base {
    #region UIMemberShip
    UILabel m_LabChooseTable;
    UILabel m_LabTable;
    UILabel m_LabGamePlaying;
    UILabel m_LabGameState;
    UILabel m_LabBtnName;
    UnityEngine.Transform m_ParentTable_8;
    UnityEngine.GameObject mBtn_EnterRoom;
    UnityEngine.GameObject m_Item;
    UnityEngine.Transform m_ItemParent;
    Transform m_TranParent;
    UISprite mSprite_DeskInfo;
    Dictionary<int, GameObject> m_ListItem = new Dictionary<int, GameObject>();
    UIDeskItem mUIDeskItem;
    Texture mTexture;
    UIProgressBar mBar_Table;
    /// <summary>
    /// Vertical gap between rows: row i is placed at y = -mTableStepY * i, so with 80 the third row
    /// (i = 2) sits at -160 until the UIGrid repositions the rows.
    /// </summary>
    protected float mTableStepY = 80;         //桌子列表间距
    #endregion

    protected override void InitUI()  {
        base.InitUI();
        UILbl_RoomName = mTran.FindChild("Content/DeskInfo/Label_Name").GetComponent<UILabel>();
        // ResizeFreely lets the label's width follow its text, which ShowDeskTitleInfo reads to
        // size the background sprite.
        UILbl_RoomName.overflowMethod = UILabel.Overflow.ResizeFreely;
        mSprite_DeskInfo = mTran.FindChild("Content/DeskInfo/Sprite_InfoBG").GetComponent<UISprite>();
        m_TranParent = transform.FindChild("Content/Table/Seat");
        m_ParentTable_8 = transform.FindChild("Content/Table/Desk_8");
        m_LabChooseTable = transform.FindChild("Content/Table_List/Label_ChooseTable").GetComponent<UILabel>();
        m_LabTable = transform.FindChild("Content/Table_List/Label_Table").GetComponent<UILabel>();
        m_LabGamePlaying = transform.FindChild("Content/Table_List/Label_PlayerCount").GetComponent<UILabel>();
        m_LabGameState = transform.FindChild("Content/Table_List/Label_GameState").GetComponent<UILabel>();
        m_LabBtnName = transform.FindChild("Content/Table_List/Sprite_btn/Label").GetComponent<UILabel>();
        mBtn_EnterRoom = transform.FindChild("Content/Table_List/Sprite_btn").gameObject;
        m_ItemParent = transform.FindChild("Content/Table_List/ScrollView/Grid");
        m_Item = transform.FindChild("Content/Table_List/Item").gameObject;
        UIPanel_Clip = transform.FindChild("Content/Table_List/ScrollView").GetComponent<UIPanel>();
        // The template row stays hidden; ShowInfo and RenewDeskList clone it once for each desk.
        m_Item.SetActive(false);
        UIEventListener.Get(mBtn_EnterRoom).onClick = EnterGame;

        UIScrollView _ScrollView = UIPanel_Clip.GetComponent<UIScrollView>();
        mBar_Table = _ScrollView.verticalScrollBar;
        // When a drag of the list ends, OnDragScrollViewTable runs and may request more desks.
        _ScrollView.onDragFinished = OnDragScrollViewTable;
    }
   
    public override void ShowInfo()
    {
        // Old rows and seats are released and both desk collections are emptied before rebuilding,
        // since m_ListItem.Add throws on a desk number that is already present.
        DestroyDeskObjs();
        DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);
        for (int i = 0; i < DeskNumList.Count; i++) {
            DeskInfo deskInfo = GameManager.Instance.DicDeskList[DeskNumList[i]];
            GameObject go = Instantiate(m_Item) as GameObject;
            go.transform.parent = m_ItemParent;
            go.SetActive(true);
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localRotation = Quaternion.identity;
            go.transform.localPosition = new Vector3(0, -mTableStepY * i, 0);
            DeskItem_102 item = go.GetComponent<DeskItem_102>();
            item.InitItem(deskInfo);
            // The row is named by its desk number so ShowRoomInfo can parse it back with
            // int.Parse, and SetDeskItemFocusByName compares rows by this name.
            go.name = DeskNumList[i] + "";
            UIEventListener.Get(go).onClick = ShowRoomInfo;

            m_ListItem.Add(DeskNumList[i], go);
        }
        m_ItemParent.GetComponent<UIGrid>().repositionNow = true;
        // The detail view shows the seats of the desk at position 0 of DeskNumList.
        InitDeskInfo(0);

        if (m_ListItem != null && m_ListItem.Count > 0) {
            // Looks up the row of the first desk number, the same desk that InitDeskInfo(0) shows.
            SetDeskItemFocusByName(m_ListItem[DeskNumList[0]]);
        }

        mBar_Table.value = 0;
    }

    public override void ReflushPlayerData() {
        // With no rows built yet there is nothing to refresh, so the full build runs instead.
        if (m_ListItem == null || m_ListItem.Count == 0) {
            ShowInfo();
            return;
        }
        // Existing rows are reused by desk number, so every key now in DicDeskList must already
        // have a row in m_ListItem; new desks get their rows from RenewDeskList.
        DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);
        for (int i = 0; i < DeskNumList.Count; i++) {
            DeskInfo deskInfo = GameManager.Instance.DicDeskList[DeskNumList[i]];
            GameObject go = m_ListItem[DeskNumList[i]];
            DeskItem_102 item = go.GetComponent<DeskItem_102>();
            item.InitItem(deskInfo);
            go.name = DeskNumList[i] + "";
            UIEventListener.Get(go).onClick = ShowRoomInfo;
        }
        // The detail view is rebuilt for the first desk, so a refresh moves the selection back to
        // the top of the list.
        InitDeskInfo(0);
        if (m_ListItem != null && m_ListItem.Count > 0) {
            SetDeskItemFocusByName(m_ListItem[DeskNumList[0]]);
        }
    }

    //进入游戏
    public void EnterGame(GameObject obj) {
        // The quick-game button ignores the clicked object and hands off to OnQuickGame.
        OnQuickGame();
    }
    
    #region 快速游戏

    /// <summary>
    /// Click handler for list rows, attached in ShowInfo, ReflushPlayerData and RenewDeskList; the
    /// row's name carries its desk number.
    /// </summary>
    public void ShowRoomInfo(GameObject obj) {
        int deskIndex = int.Parse(obj.name);
        // InitDeskInfo takes a list position, not a desk number, so the desk number is mapped to
        // its position first.
        InitDeskInfo(DeskNumList.IndexOf(deskIndex));
        SetDeskItemFocusByName(obj);
    }

    /// <summary>
    /// 设置指定item被选中
    /// </summary>
    void SetDeskItemFocusByName(GameObject desk) {
        // Highlights the row whose name equals desk.name and clears every other row; when desk is
        // null, no row changes.
        if (m_ListItem != null) {
            foreach (KeyValuePair<int, GameObject> item in m_ListItem) {
                GameObject go = item.Value;
                if (go != null && go.name != null) {
                    DeskItem_102 deskItem = go.GetComponent<DeskItem_102>();
                    if (deskItem != null && desk != null)
                        deskItem.SetItemStatus(item.Value.name == desk.name ? true : false);
                }
            }
        }
    }
    public void InitDeskInfo(int index) {
        // Seats of the previously shown desk are removed. Unity's Destroy takes effect at the end
        // of the frame, so childCount stays fixed while this loop runs.
        for (int i = 0; i < m_TranParent.childCount; i++) {
            Destroy(m_TranParent.GetChild(i).gameObject);
        }
        DeskInfo deskInfo = GameManager.Instance.DicDeskList[DeskNumList[index]];
        int pepleCount = (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople;
        // The seat prefab is chosen by the room's seat count per desk: for example, uDeskPeople 6
        // loads /Prefabs/Grid/DeskItem_6_Phone.u3d.
        string path = "/Prefabs/Grid/DeskItem_" + pepleCount + "_Phone.u3d";
        GameObject Item = TSingleton<UIManager>.Instance.CreateUI(path, false, m_TranParent);
        Item.transform.parent = m_TranParent;
        Item.transform.localPosition = Vector3.zero;
        Item.transform.localScale = Vector3.one;
        Item.name = "DeskItem_" + pepleCount + "_Phone";
        Item.SetActive(true);
        mUIDeskItem = Item.GetComponent<UIDeskItem>();
        // DeskIndex holds the desk number, not the list position; UpdateSitDown and UpdateSitUp
        // compare incoming desk numbers against it.
        mUIDeskItem.DeskIndex = DeskNumList[index];
        mUIDeskItem.Init();
        mUIDeskItem.ShowInfo(deskInfo);
        // Users who are already seated are placed one by one; empty seats are null in DeskUsers
        // and are skipped.
        for (int j = 0; j < deskInfo.DeskUsers.Length; j++) {
            if(deskInfo.DeskUsers[j]!=null)
            mUIDeskItem.Action_UserSit(deskInfo.DeskUsers[j]);
        }
        ShowDeskTitleInfo();
    }

    /// <summary>
    /// 更新列表  增加桌子时候
    /// </summary>
    public override void RenewDeskList()
    {
        // counse is the number of rows already built, so only desks past that position get new
        // rows: with 20 existing rows and 30 desks now known, i runs from 20 to 29.
        int counse = DeskNumList.Count;
        DeskNumList = new List<int>(GameManager.Instance.DicDeskList.Keys);
        for (int i = counse; i < DeskNumList.Count; i++)
        {
            DeskInfo deskInfo = GameManager.Instance.DicDeskList[DeskNumList[i]];
            GameObject go = Instantiate(m_Item) as GameObject;
            go.transform.parent = m_ItemParent;
            go.SetActive(true);
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localRotation = Quaternion.identity;
            go.transform.localPosition = new Vector3(0, -mTableStepY * i, 0);

            DeskItem_102 item = go.GetComponent<DeskItem_102>();
            item.InitItem(deskInfo);
            go.name = DeskNumList[i] + "";
            UIEventListener.Get(go).onClick = ShowRoomInfo;

            m_ListItem.Add(DeskNumList[i], go);
        }
        m_ItemParent.GetComponent<UIGrid>().repositionNow = true;
        // The detail view switches to the first newly added desk, which sits at position counse.
        InitDeskInfo(counse);
    }
    #endregion

    public override void ShowPage(int pageIndex)
    {
       
    }

    public override void DestroyDeskObjs()
    {
        // Both collections are emptied before the null check, so they are reset even when the seat
        // parent was never found.
        DeskNumList.Clear();
        m_ListItem.Clear();
        if (m_TranParent == null) {
            return;
        }
        for (int i = 0; i < m_TranParent.transform.childCount; i++) {     //移除座位
            Destroy(m_TranParent.transform.GetChild(i).gameObject);
        }
        // The deferred Destroy leaves childCount unchanged during the loop, so the index reaches
        // every row.
        for (int j = 0; j < m_ItemParent.transform.childCount; j++)       //释放桌子
        {
            Destroy(m_ItemParent.transform.GetChild(j).gameObject);
        }
    }
    
    public override void InitTableAssets()
    {
        // The Desk_8 table object is hidden; the seats shown come from the prefab loaded in
        // InitDeskInfo.
        m_ParentTable_8.gameObject.SetActive(false);
        // The texture path is built from the room's uNameID, and the callback stores the loaded
        // texture both in mTexture and in Texture_Table_GameID.
        CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Image/Table/Table_" + GameManager.Instance.CurrentRoomInfo.uNameID + ".u3d", tx_ => {
            mTexture = tx_;
            Texture_Table_GameID = mTexture;
        });
    }

    public override void UpdateSitDown(int deskIndex, SUserBaseInfo user)
    {
        // Only the desk shown in the detail view gets a seated avatar, but that desk's row is
        // updated in every case, so deskIndex must be a key of m_ListItem.
        if (deskIndex == mUIDeskItem.DeskIndex) {
            mUIDeskItem.Action_UserSit(user);
        }
        GameObject go = m_ListItem[deskIndex];
        DeskItem_102 deskItem = go.GetComponent<DeskItem_102>();
        deskItem.Add();
    }

    /// <summary>
    /// 用户离开
    /// </summary>
    public override void UpdateSitUp(int deskIndes, int userID, int deskStation)
    {
        if (deskIndes == mUIDeskItem.DeskIndex) {
            // If the detail view already shows this seat as empty, the method returns early and
            // also skips the row's Leaver call.
            bool flag = mUIDeskItem.UIDeskSeatArrays[deskStation].UISprite_Player.gameObject.activeSelf;
            if (!flag) {
                return;
            }
            mUIDeskItem.Action_UserLeave(userID, deskStation);
        }

        GameObject go = m_ListItem[deskIndes];
        DeskItem_102 deskItem = go.GetComponent<DeskItem_102>();
        deskItem.Leaver();
    }
      
    /// <summary>
    /// 拉取新桌子数据
    /// </summary>
    protected void OnDragScrollViewTable()
    {
        //是否获取完毕
        if (mBar_Table != null) {
            // Acts only when the drag ends near the bottom of the list, with the scroll bar value
            // at 0.9 or above.
            if (mBar_Table.value >= 0.9f) {
                if (!IsGetAllDesk) {
                    // A request is sent only when the desk count is a multiple of 10 and no
                    // request is pending: with 20 desks it asks from index 20, with 23 desks it
                    // asks for nothing.
                    if (DeskNumList.Count % 10 == 0 && !IsReqDesking) {
                        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Pull_List_Table"), 2, TextManager.GetTextByKey("Request_Failure_Check_Network"));
                        Debug.Log("拉去桌子索引：" + DeskNumList.Count);
                        UIRoom_Base uiRoom = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Room) as UIRoom_Base;
                        uiRoom.RequsetDeskList(DeskNumList.Count);
                        IsReqDesking = true;
                    }
                }
            }
        }
    }
    public override void OnLanguageChanged() {
        base.OnLanguageChanged();
        m_LabChooseTable.text = TextManager.GetTextByKey("Desk_Choose");
        m_LabTable.text = TextManager.GetTextByKey("Desk");
        m_LabGamePlaying.text = TextManager.GetTextByKey("Player");
        m_LabGameState.text = TextManager.GetTextByKey("State");
        m_LabBtnName.text = TextManager.GetTextByKey("Quick_Game");
    }

    private void ShowDeskTitleInfo() {

        uint gameID = GameManager.Instance.CurrentGameID;
        GameItemInfo gameItemInfo = GameManager.Instance.GameItemInfoList.Find(item => {
            return item.GameID == gameID;
        });
        RoomInfo roomInfo = GameManager.Instance.CurrentRoomInfo;
        string roomName = GameManager.Instance.GetRoomName(roomInfo);
        bool isYaFenGame = UIGameDefine.IsGameTypeYaFen(gameID);
        if (isYaFenGame) {
            // When IsGameTypeYaFen is true, the title also shows the desk number plus one, e.g.
            // DeskIndex 4 shows as 5 before the desk text.
            roomName += ">>" + (mUIDeskItem.DeskIndex + 1).ToString() + TextManager.GetTextByKey("Tip_Game_Desk");
        }
        UILbl_RoomName.text = gameItemInfo.GameName + ">>" + roomName ;
        int width = UILbl_RoomName.width;
        // The background is kept 50 units wider than the resized label, so a 200-wide title gets a
        // 250-wide sprite.
        mSprite_DeskInfo.width = width + 50;
    }
}	
