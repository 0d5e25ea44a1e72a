/*
 * Shows the desks of the current room as a vertical list of clickable items and keeps them in step
 * with the desk dictionary held by GameManager. ShowInfo rebuilds the whole list. RenewDeskList
 * appends items for desks added after a paged request. ReflushPlayerData and the sit-down and
 * sit-up handlers update items that are already shown. Dragging the scroll view near its end asks
 * the room panel for more desks, and clicking an item checks the experience-room rule and a free
 * seat before it sends the choose-desk request for the first empty seat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UIDesk_114 : UIDesk_Base {

    /// <summary>
    /// 返回按钮
    /// </summary>
    public UIButton BtnBack;

    /// <summary>
    /// 桌子Item预制件
    /// </summary>
    public GameObject ItemPrefab;

    /// <summary>
    /// 桌子Item根节点
    /// </summary>
    public Transform ItemFather;

    /// <summary>
    /// 面板对象
    /// </summary>
    public UIPanel PnlShow;

    /// <summary>
    /// 滚动视图
    /// </summary>
    protected UIScrollView ScrollView;

    protected UIScrollBar ScrollBar;

    /// <summary>
    /// 桌子移动Y距离
    /// </summary>
    public int ItemDistanceY = 200;


    /// <summary>
    /// Holds the DeskItem_114 components of the created items. Lookups by DeskIndex use this list,
    /// and DestroyDeskObjs destroys its objects and empties it.
    /// </summary>
    protected readonly List<DeskItem_114> _deskItems = new List<DeskItem_114>(); //桌子数据

    /// <summary>
    /// ShowInfo writes the room name here. The text is left alone when this field is not assigned.
    /// </summary>
    public UILabel LblName;

    /// <summary>
    /// 初始化UI
    /// </summary>
    protected override void InitUI() {
        // A missing back button is only logged, and the scroll view is still wired up below.
        if (BtnBack) {
            EventDelegate.Set(BtnBack.onClick, OnBtnReturnCallback);
        }
        else {
            Debuger.LogError("BtnBack is NULL!");
        }
        if (PnlShow != null) {
            // ScrollView is taken from PnlShow, so without PnlShow or the component the
            // drag-to-load handler is never attached.
            ScrollView = PnlShow.GetComponent<UIScrollView>();
            if (ScrollView != null) {
                ScrollView.onDragFinished += OnDragScrollViewFinishCallback;
            }
        }
    }

    /// <summary>
    /// 滚动视图拖动界面
    /// </summary>
    private void OnDragScrollViewFinishCallback() {

        if (ScrollView != null && ScrollView.verticalScrollBar != null) {
            // A value of 0.9 or more means the list was dragged close to the end opposite the
            // start, which ResetToPageStart sets to 0.
            if (ScrollView.verticalScrollBar.value >= 0.9f) {
                // Nothing is requested once all desks are known or while a request is pending.
                // IsReqDesking is set before sending, so later drags are ignored until it is
                // cleared.
                if (!IsGetAllDesk && !IsReqDesking) {
                    Debuger.LogTip("============RequsetDeskList=============");
                    IsReqDesking = true;
                    var test = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Room) as UIRoom_Base;
                    if (test) {
                        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Pull_List_Table"), 2,
                                               TextManager.GetTextByKey("Request_Failure_Check_Network"));
                        // The number of desk keys already held is passed to RequsetDeskList.
                        test.RequsetDeskList(DeskNumList.Count); //请求桌子列表
                    }
                }
            }
        }
    }


    /// <summary>
    /// 返回按钮
    /// </summary>
    public virtual void OnBtnReturnCallback() {
        // Only plays the click sound and sends the leave-room request with the user, game and room
        // ids. No panel is hidden or shown here.
        SoundManager.Instance.PlaySound("ButtonClick");

        //通知服务端离开房间
        NetController.Instance.ReqLogoutRoom(TSingleton<User>.Instance.UserInfo.uiUserID,
            (short)GameManager.Instance.mEnterGameInfo.m_usGameID, (short)GameManager.Instance.mEnterGameInfo.m_usRoomID);
    }

    public override void OnQuitGameBackAction() {
        // Hides the game list and new-hall panels. OnBtnReturn shows the same two panels again,
        // and ShowInfo hides them.
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_New);
    }

    /// <summary>
    /// 返回按钮
    /// </summary>
    public override void OnBtnReturn() {
        base.OnBtnReturn();
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_New);
    }

    public override void ShowPanel(Action action = null) {
        base.ShowPanel(action);
        if (PnlShow) {
            // Keeps the scrolled panel one depth above this panel, so the desk items draw above
            // this panel's widgets.
            PnlShow.depth = Depth + 1;
        }
    }


    /// <summary>
    /// 设置页面初始状态
    /// </summary>
    private void ResetToPageStart() {
        if (ScrollView != null && ScrollView.verticalScrollBar != null) {
            // Zero puts the list back at its start before items are rebuilt.
            ScrollView.verticalScrollBar.value = 0;
        }
    }

    /// <summary>
    /// 显示桌子列表信息
    /// </summary>
    public override void ShowInfo() {
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_New);
        if (PnlShow) {
            PnlShow.depth = Depth + 1;
        }

        // When there is no current room nothing is rebuilt, and the old items stay.
        RoomInfo info = GameManager.Instance.CurrentRoomInfo;

        if (info != null) {
            CurrentPageIndex = 0;

            if (LblName) {
                LblName.text = info.szGameRoomName;
            }
            // Old items are destroyed before new ones are created, so _deskItems holds only the
            // current desks.
            DestroyDeskObjs();

            ResetToPageStart();
            if (DeskNumList == null) {
                DeskNumList = new List<int>();
            }
            DeskNumList.Clear();
            // The key order of DicDeskList sets the display order, and each key is also used to
            // look up that desk's info.
            foreach (var deskItemInfo in GameManager.Instance.DicDeskList.Keys) {
                DeskNumList.Add(deskItemInfo);
            }
            int deskCount = DeskNumList.Count;
            for (int i = 0; i < deskCount; i++) {
                GameObject obj = Instantiate(ItemPrefab) as GameObject;
                if (obj) {
                    UIEventListener lisenter = UIEventListener.Get(obj);
                    var deskInfo = GameManager.Instance.DicDeskList[DeskNumList[i]];
                    // The desk index is stored on the listener so that OnBtnEnterDesk can read it
                    // back from the clicked object.
                    lisenter.parameter = deskInfo.DeskIndex;
                    lisenter.onClick = OnBtnEnterDesk;
                    Vector3 temp = Vector3.zero;
                    // Items stack downward. With ItemDistanceY 200, the fourth desk (i = 3) sits
                    // at y = -600.
                    temp.y = i * ItemDistanceY * -1;
                    obj.transform.parent = ItemFather;
                    obj.transform.localPosition = temp;
                    obj.transform.localScale = Vector3.one;
                    // Only objects with a DeskItem_114 component are filled in and added to
                    // _deskItems, and later lookups and DestroyDeskObjs work on that list.
                    var item = obj.GetComponent<DeskItem_114>();
                    if (item != null) {
                        item.InitItem(deskInfo);
                        _deskItems.Add(item);
                    }
                }
            }

            // Clears the paging flags so that drag-to-end requests can start again for the new
            // list.
            ResetPageInitData();//重置翻页数据
        }
    }

    /// <summary>
    /// 判断体验场--处理
    /// </summary>
    /// <param name="go"></param>
    protected void OnBtnEnterDesk(GameObject go) {
        LevelStruct struct_ = new LevelStruct();
        // The room level indexes the level table, and a flag of 1 marks an experience room.
        struct_ = GameManager.Instance.m_GameLevelInfo[GameManager.Instance.CurrentRoomInfo.iRoomLevel];
        //进行体验场的判断
        if (struct_.m_nFlag == 1) {
            GameManager.Instance.isExperienceGame = true;
            // When there is not enough experience time, a notice is shown and no request is sent.
            if (GameManager.Instance.CanEnterExperienceGame() == false) {
                TSingleton<UIManager>.Instance.ShowNotifyMessage("你的体验时间不足，无法进行游戏",
                    () => { }, true);
                return;
            }
        }
        // Reads back the DeskIndex stored on the listener in ShowInfo or RenewDeskList and uses it
        // as the DicDeskList key.
        int deskIndex = (int)UIEventListener.Get(go).parameter;
        var deskItemInfo = GameManager.Instance.DicDeskList[deskIndex];
        if (deskItemInfo != null) {
            var pair = GetEmptyDeskInfo(deskItemInfo);
            // A full desk gives seat -1, so the room-full note is shown and nothing is sent.
            if (pair.Key <= -1 || pair.Value <= -1) {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("RoomFull"), 0.5f);
                return;
            }
            StartCoroutine(GameManager.Instance.ShowGameLoading());
            int selfUserId = TSingleton<User>.Instance.UserInfo.uiUserID;
            ushort gameId = GameManager.Instance.CurrentRoomInfo.bDstFE;
            ushort roomId = (ushort)GameManager.Instance.CurrentRoomInfo.uRoomID;
            // Sex is sent as 1 for a boy and 0 otherwise.
            ushort userSex = (TSingleton<User>.Instance.UserInfo.bBoy) ? (ushort)1 : (ushort)0;
            // The message id is derived from the game id and the GET_GAME_INFO type.
            int msgId = CommonManager.GetMessageID(gameId, EnterGameMsgType.GET_GAME_INFO);
            // After the check above, the desk and seat are both 0 or more, so narrowing them to
            // ushort keeps their values.
            NetController.Instance.ReqChooseDeskEnterGame(selfUserId, gameId, roomId, (ushort)(pair.Key), (ushort)(pair.Value),
                TSingleton<User>.Instance.UserInfo.iMoney, 0, TSingleton<User>.Instance.UserInfo.szNickName,
                userSex, gameId, msgId);
            SUserBaseInfo userInfo = GetUserOnStation((int)pair.Key, (int)pair.Value);
            if (userInfo != null) {
                Debuger.LogTip("UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey(Not_And_I_Togethre));");
            }
        }
    }

    /// <summary>
    /// 返回桌子空位置信息
    /// </summary>
    /// <param name="info">桌子信息</param>
    /// <returns></returns>
    private KeyValuePair<int, int> GetEmptyDeskInfo(DeskInfo info) {
        // Starts with seat -1 and takes the first null entry in DeskUsers. For example, seats
        // [user, null, null] give (DeskIndex, 1), and all seats taken give (DeskIndex, -1).
        var pair = new KeyValuePair<int, int>(info.DeskIndex, -1);
        for (int i = 0; i < info.DeskUsers.Length; i++) {
            if (info.DeskUsers[i] == null) {
                pair = new KeyValuePair<int, int>(info.DeskIndex, i);
                break;
            }
        }
        return pair;
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public override void ReflushPlayerData() {

        // With no items yet, a full build through ShowInfo runs instead of an update.
        if (_deskItems == null || _deskItems.Count == 0) {
            ShowInfo();
            return;
        }

        if (DeskNumList == null) {
            DeskNumList = new List<int>();
        }
        DeskNumList.Clear();
        foreach (var deskItemInfo in GameManager.Instance.DicDeskList.Keys) {
            DeskNumList.Add(deskItemInfo);
        }

        int deskCount = DeskNumList.Count;
        for (int i = 0; i < deskCount; i++) {
            var item = GameManager.Instance.DicDeskList[DeskNumList[i]];
            // Each desk key is matched to an item by DeskIndex, and a desk with no item is
            // skipped. Only ShowInfo and RenewDeskList create items.
            DeskItem_114 deskItem =
    _deskItems.Find(c => c.DeskIndex == DeskNumList[i]);
            if (deskItem) {
                deskItem.InitItem(item);
            }
        }
    }

    /// <summary>
    /// 续新桌子列表
    /// </summary>
    public override void RenewDeskList() {
        // The old count is taken before the key list is rebuilt, so keys past it are treated as
        // new.
        int deskCountOld = DeskNumList.Count;
        if (DeskNumList == null) {
            DeskNumList = new List<int>();
        }
        DeskNumList.Clear();
        foreach (var deskItemInfo in GameManager.Instance.DicDeskList.Keys) {
            DeskNumList.Add(deskItemInfo);
        }

        int deskCountNew = DeskNumList.Count;
        Debuger.LogTip("deskCountOld=" + deskCountOld + "=deskCountNew=" + deskCountNew);
        // Only positions from the old count onward get new items, placed below the existing ones.
        // For example, going from 10 to 15 keys creates items 10 to 14 at y -2000 to -2800 with
        // spacing 200.
        for (int i = deskCountOld; i < deskCountNew; i++) {
            GameObject obj = Instantiate(ItemPrefab) as GameObject;
            if (obj) {
                UIEventListener lisenter = UIEventListener.Get(obj);
                var deskInfo = GameManager.Instance.DicDeskList[DeskNumList[i]];
                lisenter.parameter = deskInfo.DeskIndex;
                lisenter.onClick = OnBtnEnterDesk;
                Vector3 temp = Vector3.zero;
                temp.y = i * ItemDistanceY * -1;
                obj.transform.parent = ItemFather;
                obj.transform.localPosition = temp;
                obj.transform.localScale = Vector3.one;
                var item = obj.GetComponent<DeskItem_114>();
                if (item != null) {
                    item.InitItem(deskInfo);
                    _deskItems.Add(item);
                }
            }
        }

        // IsCanMove is set to true once the new items are placed.
        UIDesk_Base.IsCanMove = true;
    }

    /// <summary>
    /// 清空桌子
    /// </summary>
    public override void DestroyDeskObjs() {
        // Walks backward and uses DestroyImmediate, so the objects are gone before the list is
        // cleared and new items are created in the same call.
        for (int i = _deskItems.Count - 1; i >= 0; i--) {
            DeskItem_114 item = _deskItems[i];
            if (item) {
                DestroyImmediate(item.gameObject);
            }
        }
        _deskItems.Clear();
    }

    /// <summary>
    /// 玩家坐下
    /// </summary>
    /// <param name="deskIndex">桌号</param>
    /// <param name="user">玩家位置</param>
    /// <returns></returns>
    public override void UpdateSitDown(int deskIndex, SUserBaseInfo user) {
        Debug.Log("玩家坐下 deskIndex=" + deskIndex);
        // Only the desk index picks the item, and Add receives no user detail. When no item
        // matches, the event is ignored.
        DeskItem_114 item = _deskItems.Find(c => c.DeskIndex == deskIndex);
        if (item) {
            item.Add();
        }
    }

    /// <summary>
    /// 玩家起身
    /// </summary>
    /// <param name="deskIndex">玩家起身的桌子号</param>
    public override void UpdateSitUp(int deskIndex, int userID, int deskStation) {
        Debug.Log("玩家起身  deskIndex=" + deskIndex + " deskStation=" + deskStation);
        // As with sitting down, the item is found by desk index alone, and Remove is called
        // without the user or seat.
        DeskItem_114 item =
            _deskItems.Find(c => c.DeskIndex == deskIndex);
        if (item) {
            item.Remove();
        }
    }

    /// <summary>
    /// 重置翻页数据
    /// </summary>
    public void ResetPageInitData() {
        // Setting IsGetAllDesk to false lets OnDragScrollViewFinishCallback request desks again.
        // IsCanMove and CanButtonMove are turned off as well.
        IsCanMove = false;
        CanButtonMove = false;
        IsGetAllDesk = false;
    }

}
