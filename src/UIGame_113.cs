/*
 * Builds the hall game list as two columns: games in the BuYu type list go under ParentLeft and
 * all others go under ParentRight. InitUI wraps each entry of GameManager's game list in a
 * GameInfo with its sort index. ShowGameListInfo then resets the scroll panels, reuses or loads
 * one grid per game, stacks each grid in its column and binds a UIGameItem_113 to it. Showing and
 * hiding the panel raise both column panels above it and switch the hall background's state.
 * DownLoadComplete refreshes the items of a finished game.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 游戏界面类
/// </summary>
public class UIGame_113 : UIGame_Base
{
    /// <summary>
    /// These are the column containers and their scroll panels; the panels are null-checked
    /// wherever they are used.
    /// </summary>
    public Transform ParentLeft;
    public UIPanel PanelLeft;
    public Transform ParentRight;
    public UIPanel PanelRight;

    /// <summary>
    /// Holds the IDs of the BuYu type, used to choose each game's column.
    /// </summary>
    List<uint> _buYuListTag = new List<uint>();
    /// <summary>
    /// Vertical spacing between entries in one column.
    /// </summary>
    public int ItemDistanceY = 125;
    protected override void InitUI()
    {
        UIGameItem_GameList = new List<UIGameItem_Base>();
        if (GameManager.Instance)
        {
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++)
            {
                GameInfo gameinfo = new GameInfo();
                // GameManager's list order becomes each game's SortIndex.
                gameinfo.SortIndex = i;
                gameinfo.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(gameinfo);
            }
        }
        _buYuListTag = UIGameDefine.GetGameListByType(UIGameDefine.PlatformGameType.TYPE_BuYu);
        ShowGameListInfo();
    }

    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);

        // Depth + 5 draws the scrolling columns above this panel.
        if (PanelLeft != null)
            PanelLeft.depth = Depth + 5;
        if (PanelRight != null)
            PanelRight.depth = Depth + 5;

        // When the background panel is the Hall_BGPanel_113 variant, its state is set to true on
        // show and to false on hide.
        Hall_BGPanel_113 bgPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Bg, true) as Hall_BGPanel_113;
        if (bgPanel)
        {
            bgPanel.UpdateBGMMStatus(true);
        }
    }

    public override void HidePanel(System.Action action = null)
    {
        base.HidePanel(action);
        Hall_BGPanel_113 bgPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Bg, true) as Hall_BGPanel_113;
        if (bgPanel)
        {
            bgPanel.UpdateBGMMStatus(false);
        }
    }

    void ShowGameListInfo()
    {
        // The scroll panels go back to their origin and the item list is cleared before
        // rebuilding.
        ResetUI();
        ResetData();

        int gameCount = GameInfoList.Count;
        int iBuYuIndex = 0;
        int iOther = 0;
        int offIndex = 0;
        for (int i = 0; i < gameCount; i++)
        {
            GameInfo gameInfo = GameInfoList[i];
            if (gameInfo != null)
            {
                // List<uint>.Find returns 0 when nothing matches, so a game goes left only if its
                // ID is in the list and is non-zero.
                var tmpBuyuId = _buYuListTag.Find(c => c == gameInfo.GameStruct.GameID);
                Transform parent;
                if (tmpBuyuId > 0)
                {
                    // Each column keeps its own counter, so positions restart at the top of each
                    // column.
                    offIndex = iBuYuIndex++;
                    parent = ParentLeft;
                }
                else
                {
                    offIndex = iOther++;
                    parent = ParentRight;
                }
                GameObject gameObj = CreateGameItem(gameInfo.GameStruct.GameID, parent);
                if (gameObj != null)
                {
                    // Entries step down by ItemDistanceY, so the third entry in a column sits at y
                    // -250.
                    gameObj.transform.localPosition = new Vector3(0, -1 * offIndex * ItemDistanceY);
                    UIGameItem_113 uiGameItem = gameObj.GetComponent<UIGameItem_Base>() as UIGameItem_113;
                    if (uiGameItem != null)
                    {
                        uiGameItem.GameInfo = gameInfo;
                        // The item keeps its index in the full list, not its row in the column.
                        uiGameItem.Index = i;
                        uiGameItem.UIGameManager = this;
                        uiGameItem.ShowInfo(false);
                        UIGameItem_GameList.Add(uiGameItem);
                    }
                    else
                    {
                        Debuger.LogError(" UIGameItem_Base is Missing!");
                    }

                }
                else
                {
                    Debuger.LogError("游戏 对象为空 gameId=" + gameInfo.GameStruct.GameID);
                }
            }
        }
    }

    GameObject CreateGameItem(uint gameId, Transform parent)
    {
        GameObject item = null;
        string strGridName = string.Format("UI_GameGrid_{0}", gameId);
            // An existing child named UI_GameGrid_<id> is reused; otherwise the prefab of that
            // name is loaded under the parent.
            Transform tmp = parent.FindChild(strGridName);
            if (tmp == null)
            {
                item = TSingleton<UIManager>.Instance.CreateUI(@"/Prefabs/Grid/" + strGridName + ".u3d", false, parent);
            }
            else
            {
                item = tmp.gameObject;
            }
        return item;
    }

    /// <summary>
    /// 下载完成刷新数据
    /// </summary>
    public override void DownLoadComplete(uint gameId)
    {
        if(UIGameItem_GameList == null)
        {
            Debuger.LogError("UIGameItem_GameList is null");
            return;
        }
        Debug.Log("下载完成操作，重新刷新界面" + gameId);
        // Only items whose game ID matches are refreshed. ShowInfo then re-reads the install state
        // and hides the bar once the game is installed.
        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            UIGameItem_113 UIGameItem = UIGameItem_GameList[i] as UIGameItem_113;
            if (UIGameItem != null)
            {
                GameInfo gameinfo = UIGameItem.GameInfo;
                if (gameinfo != null && gameinfo.GameStruct.GameID == gameId)
                {
                    UIGameItem.ShowInfo(true);
                }
            }
        }
    }
    protected void ResetUI()
    {
        ResetPanel(PanelLeft);
        ResetPanel(PanelRight);
    }

    protected void ResetData()
    {
        if (UIGameItem_GameList != null)
        {
            UIGameItem_GameList.Clear();
        }
    }

    protected void CollectGameObject()
    {
    }

    protected void ResetPanel(UIPanel pnl)
    {
        if (pnl)
        {
            // Moving the panel back to zero and clearing its clip offset together scroll it back
            // to the start.
            pnl.transform.localPosition = Vector3.zero;
            pnl.clipOffset = Vector3.zero;
        }
    }

}
