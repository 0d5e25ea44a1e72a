/// <summary>
/// 大厅 - 试玩游戏面板
/// </summary>
using UnityEngine;
using System.Collections.Generic;

public class UIGame_111 : UIGame_Base
{
    private UIButton UIBtn_Left;
    private UIButton UIBtn_Right;
    private Transform m_GameGridParent;
    private UIPanel m_GamePanel;
    public UIPanel ArrawPanel;
    private UIWrapContentGrid ContentGrid;
    private UICenterOnChild mOnCenter;
    /// <summary>
    /// Items per page: paging moves by itemSize times this value and is skipped when the game count
    /// is at most this value.
    /// </summary>
    protected int ItemShowNum = 4;
    /// <summary>
    /// Finds the arrows, list panel and grid, then adds one GameInfo per GameManager entry with
    /// SortIndex set to its position. It then binds the arrows and builds the list.
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();
        UIBtn_Left = mTran.FindChild("Content/PanelArraw/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/PanelArraw/Button_Right").GetComponent<UIButton>();
        m_GameGridParent = mTran.FindChild("Content/GameList/Panel/UIGrid");
        m_GamePanel = mTran.FindChild("Content/GameList/Panel").GetComponent<UIPanel>();
        mOnCenter = m_GameGridParent.GetComponent<UICenterOnChild>();
        ContentGrid = m_GameGridParent.GetComponent<UIWrapContentGrid>();

        // Without a GameManager instance, no entries are added here.
        if(GameManager.Instance)
        {
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++)
            {
                var gameInfo = new GameInfo();
                gameInfo.SortIndex = i;
                gameInfo.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(gameInfo);
            }
        }     

        EventDelegate.Set(UIBtn_Left.onClick, MoveNegative);
        EventDelegate.Set(UIBtn_Right.onClick, MovePositive);
        ShowGameList();
    }

    /// <summary>
    /// 创建游戏列表
    /// </summary>
    public void ShowGameList() {    
        // Scrolling restarts at the first page before the grid is initialised and the items are
        // created.
        ResetToPageStart();
        if (ContentGrid != null) {
            // The grid's second callback recenters the list when a UICenterOnChild is present.
            ContentGrid.Init(null,()=>{
                if (mOnCenter) {
                    mOnCenter.Recenter();
                }
            });
            ContentGrid.cullContent = true;
        } else {
            Debuger.LogError("ContentGrid is NULL!");
        }
        
        // The list is filled with nulls first so that CreateGameItem can store each item at its
        // index. An item that fails to load leaves a null slot, which DownLoadComplete and
        // DestroyGameObjs skip.
        UIGameItem_GameList = new List<UIGameItem_Base>(GameInfoList.Count);
        for (int i = 0; i < GameInfoList.Count; ++i) {
            UIGameItem_GameList.Add(null);
            CreateGameItem(GameInfoList[i],i);
        }
    }

    protected void ResetToPageStart()
    {
        // Both the position and the clip offset are zeroed, so the panel returns to its starting
        // scroll position.
        if (m_GamePanel)
        {
            m_GamePanel.transform.localPosition = Vector3.zero;
            m_GamePanel.clipOffset = Vector3.zero;
        }
    }

    /// <summary>
    /// 下载完成操作（让新安装的游戏图标亮起来）
    /// </summary>
    /// <param name="gameID"></param>
    public override void DownLoadComplete(uint gameID)
    {
        // Returns early if this is called before ShowGameList has built the list.
        if(UIGameItem_GameList == null) {
            Debug.LogError("UIGameItem_GameList==null");
            return;
        }
        
        Debug.Log("下载完成操作，重新刷新界面" + gameID);
        // Every item whose game matches the finished ID is refreshed through ShowInfo(true).
        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            if (UIGameItem_GameList[i] != null &&
                UIGameItem_GameList[i].GameInfo != null &&
                    UIGameItem_GameList[i].GameInfo.GameStruct.GameID == gameID)
            {
                UIGameItem_GameList[i].ShowInfo(true);
            }
        }
    }

    /// <summary>
    /// 创建游戏item
    /// </summary>
    /// <param name="gameInfo">游戏信息</param>
    /// <param name="index">排序号码</param>
    private void CreateGameItem(GameInfo gameInfo, int index)
    {
        // Reuses a pooled object named by the game ID, or else loads
        // /Prefabs/Grid/UI_GameGrid_{id}.u3d under the grid. If both fail, the slot stays null.
        uint gameId = gameInfo.GameStruct.GameID;

        string uiName = gameId + "";
        GameObject gameItemObj = PoolObjectManager.Instance.GetObject("" + uiName);
        
        if (gameItemObj == null) {
            string path = "/Prefabs/Grid/UI_GameGrid_" + gameId + ".u3d";         
            gameItemObj = TSingleton<UIManager>.Instance.CreateUI(path, false, m_GameGridParent);
            if (gameItemObj == null) {
                Debuger.LogError("游戏预设对象为空 gameId=" +gameId );
                return;
            }
        }
        if (!gameItemObj.activeInHierarchy) {
            gameItemObj.SetActive(true);
        }

        // The item is reparented in every case, so a pooled object also ends up under the grid.
        gameItemObj.transform.parent = m_GameGridParent;
        //内容
        int itemSize = 315;
        if (ContentGrid != null) {
            itemSize = ContentGrid.itemSize;
        }
        gameItemObj.transform.localPosition = new Vector3(index * itemSize, 0, 0);
        gameItemObj.transform.localScale = new Vector3(1, 1, 1);
        // The item is renamed to its index and wired to this panel before ShowInfo(false) fills
        // it.
        gameItemObj.name = index + "";

        UIGameItem_Base gameItem = gameItemObj.GetComponent<UIGameItem_Base>();
        gameItem.GameInfo = gameInfo;
        gameItem.Index = index;
        gameItem.UIGameManager = this;
        gameItem.ShowInfo(false);
        UIGameItem_GameList[index] = gameItem;
    }

    /// <summary>
    /// Pages one screen back: with the panel at x 0, itemSize 315 and 4 items per page, the target
    /// moves from 0 to -1260. Nothing happens when GameManager lists 4 or fewer games.
    /// </summary>
    void MoveNegative()
    {      
        SoundManager.Instance.PlaySound("ButtonClick");

        if (GameManager.Instance.GameItemInfoList.Count <= ItemShowNum) return;

        if (ContentGrid == null)
        {
            Debuger.LogError("ContentGrid is null!");
            return;
        }
        if (m_GamePanel == null)
        {
            Debuger.LogError("m_GamePanel is null!");
            return;
        }

        int panelX = (int)m_GamePanel.transform.localPosition.x;
        int newPanelX = panelX - ContentGrid.itemSize * ItemShowNum;
        ContentGrid.Move(panelX, newPanelX);
    }

    /// <summary>
    /// Same as MoveNegative but adds a page, so in that example x 0 targets 1260.
    /// </summary>
    void MovePositive()
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        if (GameManager.Instance.GameItemInfoList.Count <= ItemShowNum) return;

        if (ContentGrid == null)
        {
            Debuger.LogError("ContentGrid is null!");
            return;
        }
        if (m_GamePanel == null)
        {
            Debuger.LogError("m_GamePanel is null!");
            return;
        }
        int panelX = (int)m_GamePanel.transform.localPosition.x;
        int newPanelX = panelX + ContentGrid.itemSize * ItemShowNum;
        ContentGrid.Move(panelX, newPanelX);
    }

    public override void ShowPanel(System.Action action = null) 
    {
        // Panel depths are reset first. The list is then put one above this panel's depth and the
        // arrows five above, so both draw over it.
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        m_GamePanel.depth = Depth + 1;
        if(ArrawPanel)
            ArrawPanel.depth = Depth + 5;
        base.ShowPanel(action);
    }

    public override void HidePanel(System.Action action = null)
    {        
        // The scroll position returns to the start on hide, before the items lose their hover
        // state.
        ResetToPageStart();

        //销毁
        DestroyGameObjs();
        //隐藏
        base.HidePanel(action);
    }

    /// <summary>
    /// Only calls OnItemHover(false) on each created item; no object is destroyed here.
    /// </summary>
    void DestroyGameObjs()
    {
        if(UIGameItem_GameList != null)
        {
            for (int i = 0; i < UIGameItem_GameList.Count; i++)
            {
                if (UIGameItem_GameList[i] != null)
                {
                    UIGameItem_GameList[i].OnItemHover(false);
                }
            }
        }
    }
}
