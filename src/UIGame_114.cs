/*
 * Builds the left-hand game menu from GameManager's game list, creating one grid item per entry
 * and stacking the items downward. A focus marker is moved under the chosen item. When
 * IsAutoChooseGame is set, the marker follows the first installed item or a finished download;
 * otherwise it follows room-panel choices through RoomChoosedCallback. DownLoadComplete refreshes
 * the item of a game once its download ends.
 */
using System.Collections.Generic;
using Ionic.Zlib;
using UnityEngine;

public class UIGame_114 : UIGame_Base {

    /// <summary>
    /// 左侧按钮容器
    /// </summary>
    public Transform ParentLeft;

    /// <summary>
    /// 左侧面板
    /// </summary>
    public UIPanel PanelLeft;

    /// <summary>
    /// 选中标记
    /// </summary>
    public Transform TranFocus;

    /// <summary>
    /// 是否是自动选择游戏
    /// </summary>
    protected bool IsAutoChooseGame = false;

    /// <summary>
    /// 菜单间距
    /// </summary>
    public int ItemDistanceY = 110;

    /// <summary>
    /// 初始化UI
    /// </summary>
    protected override void InitUI() {
        if (GameManager.Instance) {
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++) {
                var item = new GameInfo();
                // SortIndex keeps each game's position in GameManager's list.
                item.SortIndex = i;
                item.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(item);
            }
        }
        UIGameItem_GameList = new List<UIGameItem_Base>();
        ShowGameListInfo();
    }


    public override void ShowPanel(System.Action action = null) {
        base.ShowPanel(action);
        if (PanelLeft != null) {
            // The left menu panel is kept five depths above this panel.
            PanelLeft.depth = Depth + 5;
        }
        if (UIGameItem_GameList != null && UIGameItem_GameList.Count > 0)
            if (UIGameItem_GameList[0] != null)
                if (UIGameItem_GameList[0].IsInstallGame && IsAutoChooseGame) {
                    SetFocusTag(UIGameItem_GameList[0].gameObject);
                    ShowFocusTag();
                    UIGameItem_114 test = UIGameItem_GameList[0] as UIGameItem_114;
                    if (test != null) {
                        test.OnClick();
                    }
                }
        if (IsAutoChooseGame == false) {
            UIRoom_114 test = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Room, false) as UIRoom_114;
            if (test != null) {
                // Without auto choice, the room panel reports chosen games back so that the focus
                // marker can follow them.
                test.RoomChoosedCallback = OnRoomChoosedCallback;
            }
        }
    }

    /// <summary>
    /// 返回大厅回调设置
    /// </summary>
    /// <param name="obj"></param>
    private void OnRoomChoosedCallback(uint obj) {
        // An item whose type is not UIGameItem_114, or a missing game id, gives null, and then the
        // focus does not move.
        UIGameItem_114 item = UIGameItem_GameList.Find(c => c.GameInfo.GameStruct.GameID == obj) as UIGameItem_114;

        if (item != null) {
            SetFocusTag(item.gameObject);
            ShowFocusTag();
        }
    }

    /// <summary>
    /// 显示游戏列表信息
    /// </summary>
    private void ShowGameListInfo() {
        // The scroll position and item list are reset before building, so a rebuild starts from
        // the top with an empty list.
        ResetPanel(PanelLeft);
        ResetData();
        int dataCount = GameInfoList.Count;
        int renderIndex = 0;
        for (int i = 0; i < dataCount; i++) {
            GameInfo item = GameInfoList[i];
            if (item != null) {
                GameObject itemObj = TSingleton<UIManager>.Instance.CreateUI("/Prefabs/Grid/UI_GameGrid.u3d", false, ParentLeft);
                if (itemObj != null) {
                    // Position uses renderIndex, which advances only when an object was created,
                    // so failed entries leave no gaps. For example, if entry 1 fails, entry 2 sits
                    // at y = -110 but keeps Index 2.
                    itemObj.transform.localPosition = new Vector3(0, -1 * renderIndex * ItemDistanceY, 0);
                    UIGameItem_114 temp = itemObj.GetComponent<UIGameItem_Base>() as UIGameItem_114;
                    if (temp != null) {
                        temp.GameInfo = item;
                        temp.Index = i;
                        temp.UIGameManager = this;
                        // Passing renderIndex makes the backgrounds alternate row by row.
                        temp.RandomSwitchBg(renderIndex);
                        temp.ShowInfo(false);
                        UIGameItem_GameList.Add(temp);
                    }
                    else {
                        Debuger.LogError(" UIGameItem_Base is Missing!");
                    }

                    renderIndex++;//记录上一个渲染的条目

                }
                else {
                    Debuger.LogError("游戏 对象为空 gameId=" + item.GameStruct.GameID);
                }
            }
        }
    }

    /// <summary>
    /// 下载完成操作
    /// </summary>
    /// <param name="gameId"></param>
    public override void DownLoadComplete(uint gameId) {
        if (UIGameItem_GameList == null) {
            Debuger.LogError("UIGameItem_GameList is null");
            return;
        }
        Debuger.LogTip("下载完成操作，重新刷新界面" + gameId);
        //重新进行刷新界面
        for (int i = 0; i < UIGameItem_GameList.Count; i++) {
            UIGameItem_114 item = UIGameItem_GameList[i] as UIGameItem_114;
            if (item != null) {
                GameInfo temp = item.GameInfo;
                if (temp != null && temp.GameStruct.GameID == gameId) {
                    item.ShowInfo(true);
                    //强制选择游戏
                    if (IsAutoChooseGame) {
                        SetFocusTag(item.gameObject);
                        ShowFocusTag();
                        item.OnClick();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    protected void ResetData() {
        if (UIGameItem_GameList != null) {
            UIGameItem_GameList.Clear();
        }
        // The marker is hidden whenever the list is cleared, since its old parent item may be
        // gone.
        HideFocusTag();
    }

    /// <summary>
    /// 重置面板
    /// </summary>
    /// <param name="pnl">重置面板对象</param>
    protected void ResetPanel(UIPanel pnl) {
        if (pnl) {
            pnl.transform.localPosition = Vector3.zero;
            // The clip offset goes back to zero along with the position, so the panel shows its
            // first rows again.
            pnl.clipOffset = Vector3.zero;
        }
    }


    #region 标记项

    /// <summary>
    /// 设置标记
    /// </summary>
    /// <param name="item">对象</param>
    public void SetFocusTag(GameObject item) {
        if (item == null) {
            Debuger.LogError("item is null");
            return;
        }
        if (TranFocus != null) {
            // The marker is reparented under the item with zero offset and unit scale. It stays
            // hidden until ShowFocusTag is called.
            TranFocus.parent = item.transform;
            TranFocus.localPosition = Vector3.zero;
            TranFocus.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 显示标记
    /// </summary>
    public void ShowFocusTag() {
        if (TranFocus != null) {
            TranFocus.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 隐藏标记
    /// </summary>
    public void HideFocusTag() {
        if (TranFocus != null) {
            TranFocus.gameObject.SetActive(false);
        }
    }

    #endregion

}
