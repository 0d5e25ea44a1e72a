/*
 * Builds the horizontal game-selection list. InitUI wraps each entry of
 * GameManager.Instance.GameItemInfoList in a GameInfo and wires the left, right and back buttons.
 * ShowInfo then creates one page toggle per five games and one item per game, 260 units apart,
 * under a UIWrapContentGrid. Arrow buttons scroll by three item widths through that grid; page
 * toggles call ShowPage, which works out single steps and runs them through MovePage. MoveLeft and
 * MoveRight share MoveTimeLeft, which Update counts down, so only one spring move runs at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

public class UIGame_102 : UIGame_Base
{
    #region Member  
    
    /// <summary>
    /// Direction of a page move. MovePage answers MOVE_LEFT with MoveRight steps and MOVE_RIGHT
    /// with MoveLeft steps.
    /// </summary>
    enum MOVEDIRECTION
    {
        MOVE_LEFT,
        MOVE_RIGHT,
    }
    
    private Transform Parent_GameItem;
    
    private UIButton UIBtn_Left;                               //向左的按钮
    private UIButton UIBtn_Right;                              //向右的按钮
    private UIButton UIBtn_Back;

    private GameObject Pre_GameItem;
    
    /// <summary>
    /// Button moves are ignored when GameItemInfoList holds this many games or fewer.
    /// </summary>
    protected int ItemShowNum = 3;

    private float MoveTimeLeft = 0;                            //移动动画的剩余的时间
    private MOVEDIRECTION MoveDirection = MOVEDIRECTION.MOVE_LEFT;
    /// <summary>
    /// Set by ShowPage and read by MovePage to choose the step direction.
    /// </summary>
    private MOVEDIRECTION PageMoveDirection = MOVEDIRECTION.MOVE_LEFT;
    /// <summary>
    /// Steps still to run in MovePage. CreateGameItem only ticks page toggles while this is zero or
    /// less.
    /// </summary>
    private int MoveNum = 0;
    /// <summary>
    /// SortIndex of the item a page move aims at; MovePage shifts it by one per step.
    /// </summary>
    private int CurrentGameIndex = 0;

    GameObject mGO_Effect;
    ParticleSystem mEffect_Light;
    Transform m_GameGridParent;
    UIPanel m_GamePanel;
    UICenterOnChild mOnCenter;
    UIWrapContentGrid ContentGrid;
    #endregion

    #region Interface  
    protected override void InitUI()
    {
        base.InitUI();
        Parent_GameItem = mTran.FindChild("Content");
        UIBtn_Left = mTran.FindChild("Content/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/Button_Right").GetComponent<UIButton>();
        UIBtn_Back = mTran.FindChild("Content/Button_Back").GetComponent<UIButton>();

        Parent_Page = mTran.FindChild("Content/Grid").transform;
        Pre_Page = mTran.FindChild("Content/Grid/Item_Toggle").gameObject;
        mEffect_Light = mTran.FindChild("Content/Effects/light_03_f").GetComponent<ParticleSystem>();
        mGO_Effect = mTran.FindChild("Content/Effects").gameObject;
        m_GameGridParent = mTran.FindChild("Content/GameList/Panel/UIGrid");
        m_GamePanel = mTran.FindChild("Content/GameList/Panel").GetComponent<UIPanel>();
        mOnCenter = m_GameGridParent.GetComponent<UICenterOnChild>();
        // The grid item prefab is created once under Content and kept hidden; CreateGameItem
        // clones it for each game.
        Pre_GameItem = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.GameGrid), false, Parent_GameItem);
        Pre_GameItem.SetActive(false);
        mGO_Effect.SetActive(false);

        // GameInfoList is only filled when a GameManager exists. SortIndex keeps each game's
        // position in GameItemInfoList.
        if (GameManager.Instance)
        {
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++)
            {
                GameInfo newInfo = new GameInfo();
                newInfo.SortIndex = i;
                newInfo.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(newInfo);
            }
        }
      

        // The left arrow shifts the list in the positive direction and the right arrow in the
        // negative, each by three item widths.
        EventDelegate.Set(UIBtn_Left.onClick, MovePositive);
        EventDelegate.Set(UIBtn_Right.onClick, MoveNegative);
        EventDelegate.Set(UIBtn_Back.onClick, OnBtnExit);

        ShowGameList();
    }

    void Update()
    {
        // Counts down the shared move timer that MoveLeft and MoveRight wait on. It may dip below
        // zero, which both treat as idle.
        if (MoveTimeLeft > 0)
        {
            MoveTimeLeft -= Time.deltaTime;
        }
    }
    #endregion

    #region GameItem List  
    public void ShowGameList()
    {
        ShowInfo();
    }

    /// <summary>
    /// Turns hover off on each created item before the panel hides; the items themselves are not
    /// destroyed.
    /// </summary>
    void DestroyGameObjs()
    {
        if (UIGameItem_GameList != null)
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
    
    /// <summary>  
    /// 显示游戏的选择界面  
    /// </summary>  
    public void ShowInfo()
    {
        // Page toggles only exist for more than five games, with five games per page. For 12
        // games, 12 / 5 = 2, plus one for the remainder, gives 3 pages. Each toggle reports back
        // through ShowPage.
        if (GameInfoList.Count > 5)
        {
            int PageCount = GameInfoList.Count / 5;
            if ((GameInfoList.Count % 5) > 0)
            {
                PageCount++;
            }
            for (int i = 0; i < PageCount; i++)
            {
                GameObject GO_Page = (GameObject)GameObject.Instantiate(Pre_Page);
                GO_Page.name = "item" + i;
                GO_Page.transform.parent = Parent_Page;
                GO_Page.transform.localPosition = Vector3.zero;
                GO_Page.transform.localScale = Vector3.one;
                GO_Page.SetActive(true);
                UIPage uiPage = GO_Page.GetComponent<UIPage>();
                uiPage.PageIndex = i;
                uiPage.ShowPage_CallBack = ShowPage;
                UIPageList.Add(uiPage);
            }
            // Asks the toggle grid to lay the new pages out again.
            Parent_Page.GetComponent<UIGrid>().repositionNow = true;
        }

        // Builds a fresh list with one slot per game. The null placeholder must be added before
        // CreateGameItem, which writes into that slot by index.
        UIGameItem_GameList = new List<UIGameItem_Base>(GameInfoList.Count);
        for (int i = 0; i < GameInfoList.Count; i++)
        {
            UIGameItem_GameList.Add(null);
            CreateGameItem(GameInfoList[i], i);
        }
        ContentGrid = m_GameGridParent.GetComponent<UIWrapContentGrid>();
        if (ContentGrid == null)
        {
            ContentGrid = m_GameGridParent.gameObject.AddComponent<UIWrapContentGrid>();
        }
        if (ContentGrid != null)
        {
            // An item size of 260 matches the spacing CreateGameItem uses, and the arrow buttons
            // jump three of these, 780 units.
            ContentGrid.itemSize = 260;
            // OnItemFinish is passed so the list recenters on a child when the grid calls back.
            ContentGrid.Init(null, OnItemFinish);
            ContentGrid.cullContent = true;
        }
    }

    void OnItemFinish()
    {
        if (mOnCenter)
        {
            mOnCenter.Recenter();           
        }        
    }

    public override void DownLoadComplete(uint gameID)
    {
        // Logs and returns if the list was never built. Otherwise every item showing the finished
        // game redraws its install state through ShowInfo.
        if (UIGameItem_GameList == null)
        {
            Debug.LogError("UIGameItem_GameList==null");
            return;
        }
        Debug.Log("下载完成操作，重新刷新界面" + gameID);
        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            if (UIGameItem_GameList[i] != null && UIGameItem_GameList[i].GameInfo != null && UIGameItem_GameList[i].GameInfo.GameStruct.GameID == gameID)
            {
                UIGameItem_GameList[i].ShowInfo(true);
            }
        }
    }

    private void CreateGameItem(GameInfo gameInfo, int index)
    {
        GameObject GO_GameItem = (GameObject)GameObject.Instantiate(Pre_GameItem);
        GO_GameItem.SetActive(true);
        GO_GameItem.transform.parent = m_GameGridParent;
        // Items sit 260 units apart along x, so index 3 starts at x = 780. The object is named
        // after its index.
        GO_GameItem.transform.localPosition = new Vector3(index * 260, 0, 0);
        GO_GameItem.transform.localScale = new Vector3(1, 1, 1);
        GO_GameItem.name = index + string.Empty;
        UIGameItem_Base cell = GO_GameItem.GetComponent<UIGameItem_Base>();
        cell.GameInfo = gameInfo;
        cell.Index = index;
        cell.UIGameManager = this;
        cell.ShowInfo(false);
        UIGameItem_GameList[index] = cell;
        // While no page move is pending, ticks the toggle of the page holding this game. The page
        // number is the ceiling of (SortIndex + 1) / 5. SortIndex 4 gives 5 / 5 = 1 with no
        // remainder, so page 1 and toggle 0. SortIndex 5 gives 6 / 5 = 1 plus 1, so page 2 and
        // toggle 1.
        if ((MoveNum <= 0) && (UIPageList.Count > 0))
        {
            int PageIndex = (gameInfo.SortIndex + 1) / 5;
            if ((gameInfo.SortIndex + 1) % 5 > 0)
            {
                PageIndex++;
            }
            UIPageList[PageIndex - 1].MyToggle.value = true;
        }
    }
    
    /// <summary>  
    /// 按钮开始向左移动  
    /// </summary>  
    private void OnBtnMoveLeft()
    {
        // Ignored when every game fits in view or a button move is already running. The coroutine
        // clears IsMoveByButton once the move ends.
        if (GameManager.Instance.GameItemInfoList.Count <= ItemShowNum)
        {
            return;
        }
        if (!IsMoveByButton)
        {
            IsMoveByButton = true;
            SoundManager.Instance.PlaySound("ButtonClick");
            StartCoroutine(IEOnBtnMoveLeft());
        }
    }

    IEnumerator IEOnBtnMoveLeft()
    {
        // Waits for the whole move before clearing IsMoveByButton, so ShowPage and further clicks
        // stay blocked meanwhile. It then snaps to the nearest child.
        yield return StartCoroutine(MoveLeft(SlowMoveTime));
        IsMoveByButton = false;
        if (mOnCenter)
        {
            mOnCenter.Recenter();
        }
    }

    /// <summary>  
    /// 按钮开始向右移动  
    /// </summary>  
    private void OnBtnMoveRight()
    {
        // Same guards as OnBtnMoveLeft, for the opposite move.
        if (GameManager.Instance.GameItemInfoList.Count <= ItemShowNum)
        {
            return;
        }
        if (!IsMoveByButton)
        {
            IsMoveByButton = true;
            SoundManager.Instance.PlaySound("ButtonClick");
            StartCoroutine(IEOnBtnMoveRight());
        }
    }

    IEnumerator IEOnBtnMoveRight()
    {
        // Clears the flag and recenters only after MoveRight has finished.
        yield return StartCoroutine(MoveRight(SlowMoveTime));
        IsMoveByButton = false;
        if (mOnCenter)
        {
            mOnCenter.Recenter();
        }
    }


    /// <summary>
    /// 按钮向右移
    /// </summary>
    private void MoveNegative()
    {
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
        // Logs and stops if the grid or panel is missing. The target is the panel's x, truncated
        // to int, minus three item widths: with x = 100 and item size 260 it moves from 100 to
        // -680.
        int from = (int)m_GamePanel.transform.localPosition.x;
        int to = from - ContentGrid.itemSize * 3;
        ContentGrid.Move(from, to);
    }
    /// <summary>
    /// 按钮向左移
    /// </summary>
    private void MovePositive()
    {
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
        // Mirror of MoveNegative: with x = 100 the move goes from 100 to 880.
        int from = (int)m_GamePanel.transform.localPosition.x;
        int to = from + ContentGrid.itemSize * 3;
        ContentGrid.Move(from, to);
    }

    void PanelMove(float distance)
    {
        // Reuses or adds a SpringPanel and targets the current position shifted by distance on x;
        // enabling it starts the spring.
        SpringPanel spPanel = m_GamePanel.GetComponent<SpringPanel>();
        if (spPanel == null)
        {
            spPanel = m_GamePanel.gameObject.AddComponent<SpringPanel>();
        }
        var startPosition = m_GamePanel.transform.localPosition;
        spPanel.target = new Vector3(startPosition.x + distance, startPosition.y, startPosition.z);
        spPanel.enabled = true;
    }
    /// <summary> 
    /// 开始向左移动  
    /// </summary>  
    public override IEnumerator MoveLeft(float moveTime)
    {
        // Starts only when the shared timer is idle; otherwise the coroutine ends at once without
        // moving. It then waits frame by frame until Update has drained moveTime, so callers
        // yielding on it resume after the move.
        if (MoveTimeLeft <= 0)
        {
            MoveTimeLeft = moveTime;
            PanelMove(-675f);
            while (MoveTimeLeft > 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }

    /// <summary>  
    /// 开始向右移动  
    /// </summary>  
    public override IEnumerator MoveRight(float moveTime)
    {
        // Same as MoveLeft, but the panel shifts by +675.
        if (MoveTimeLeft <= 0)
        {
            MoveTimeLeft = moveTime;
            PanelMove(675f);
            while (MoveTimeLeft > 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }
    #endregion

    #region Function Button    

    private void OnBtnExit()
    {
        // Back hides every panel and returns to the login panel.
        TSingleton<UIManager>.Instance.HidePanelAll();
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Login);
    }

    public void ShowPage(int pageIndex)
    {
        // Distance in pages from the current page; zero means nothing to do. CurrentPageIndex is
        // updated even while a button move runs, but no scrolling starts then.
        int MoveLen = pageIndex - CurrentPageIndex;
        if (MoveLen == 0)
            return;
        CurrentPageIndex = pageIndex;
        if (IsMoveByButton)
        {
            return;
        }
        List<int> DestItemList = new List<int>();
        // Picks the five SortIndexes the page should show, clamping the last page to the final
        // five. With 12 games, page 2 gives 15 > 12, so indexes 7 to 11; page 1 gives 5 to 9.
        if (pageIndex * 5 + 5 > GameInfoList.Count)
        {
            for (int i = 5; i > 0; i--)
            {
                DestItemList.Add(GameInfoList.Count - i);
            }
        }
        else
        {
            for (int i = pageIndex * 5; i < pageIndex * 5 + 5; i++)
            {
                DestItemList.Add(i);
            }
        }

        // Counts how many target indexes belong to created items; five matches means nothing
        // moves.
        int Match = 0;
        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            for (int j = 0; j < DestItemList.Count; j++)
            {
                if (UIGameItem_GameList[i].GameInfo.SortIndex == DestItemList[j])
                {
                    Match++;
                }
            }
        }

        if (Match == 5)
        {
            return;
        }
        // A partial match only counts if the edge item on the moving side is among the targets:
        // the last item when moving forward, the first when moving back. Otherwise every target
        // step is taken.
        if (Match > 0)
        {
            if (MoveLen > 0)
            {
                if (DestItemList.Contains(UIGameItem_GameList[UIGameItem_GameList.Count - 1].GameInfo.SortIndex) == false)
                {
                    Match = 0;
                }
            }
            else
            {
                if (DestItemList.Contains(UIGameItem_GameList[0].GameInfo.SortIndex) == false)
                {
                    Match = 0;
                }
            }
        }
        // Steps to run are the unmatched targets, and CurrentGameIndex starts at the first
        // unmatched target from the moving side. Moving forward with Match 2 gives MoveNum 3 and
        // DestItemList[2].
        MoveNum = DestItemList.Count - Match;
        if (MoveLen > 0)
        {
            PageMoveDirection = MOVEDIRECTION.MOVE_RIGHT;
            CurrentGameIndex = DestItemList[0 + Match];
        }
        else
        {
            PageMoveDirection = MOVEDIRECTION.MOVE_LEFT;
            CurrentGameIndex = DestItemList[DestItemList.Count - 1 - Match];
        }
        StartCoroutine(MovePage());
    }
    IEnumerator MovePage()
    {
        // Splits SlowMoveTime evenly over the original step count, so 3 steps take a third each.
        // Paging left scrolls the panel right one step at a time, and vice versa.
        int moveSteps = MoveNum;
        while (MoveNum > 0)
        {
            if (PageMoveDirection == MOVEDIRECTION.MOVE_LEFT)
            {
                yield return StartCoroutine(MoveRight(SlowMoveTime / moveSteps));
                CurrentGameIndex--;
            }
            else
            {
                yield return StartCoroutine(MoveLeft(SlowMoveTime / moveSteps));
                CurrentGameIndex++;
            }
            MoveNum--;
        }
    }
    #endregion

    public override void ShowPanel(Action action = null)
    {
        // Resets Hall_New's depth, then puts the game list one level above this panel. The light
        // effect gets this panel's starting render queue.
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        m_GamePanel.depth = Depth+1;
        mEffect_Light.renderer.material.renderQueue = GetComponent<UIPanel>().startingRenderQueue;
        base.ShowPanel(action);
    }

    public override void HidePanel(Action action = null)
    {
        // Hover state is cleared before the base hide runs.
        DestroyGameObjs();
        base.HidePanel(action);
    }

    public void BackButtonShowOrHide(bool val)
    {
        UIBtn_Back.gameObject.SetActive(val);
    }

    public void SetEffectVisible(bool val)
    {
        
    }
}
