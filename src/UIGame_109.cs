/*
 * Builds the horizontally scrolling game list in the hall. InitUI makes a hidden grid template and
 * wraps each entry of GameManager.GameItemInfoList in a GameInfo that carries its sort index.
 * ShowInfo clones one tile per entry at 500-unit spacing, attaches a wrapping grid and hooks the
 * scroll view's drag end to recentering. The left and right buttons start a coroutine that springs
 * the panel by one step and waits until MoveTimeLeft, which Update counts down, reaches zero.
 * IsMoveByButton blocks overlapping button moves, and each move ends with a recenter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 游戏大厅
/// </summary>
public class UIGame_109 : UIGame_Base
{
    private Transform mUIGrid_Game;
    private UIPanel mPanel_Game;
    private GameObject mPreGameGrid;
    private UIButton UIBtn_Left;
    private UIButton UIBtn_Right;

    /// <summary>
    /// Holds the seconds left in the current button move. Update lowers it each frame, and MoveLeft
    /// and MoveRight refuse to start while it is above zero.
    /// </summary>
    private float MoveTimeLeft;
    private UIWrapContentGrid mWrapContentGrid;
    private UICenterOnTransform mOnCenterTran;

    /// <summary>
    /// This is set on the first Update, so the list is recentered once after the first frame as
    /// well as on each enable.
    /// </summary>
    private bool mIsRunOne;

    #region 私有数据
    /// <summary>
    /// With a start of -250 and a step of 500, tiles sit at x = -250, 250, 750 and so on.
    /// </summary>
    private float mGameGridStartX = -250f;
    private float mGameGridStepX = 500f;
    #endregion

    protected override void InitUI()
    {
        base.InitUI();
        mUIGrid_Game = mTran.FindChild("Content/GamePanel/Grid");
        mPanel_Game = mTran.FindChild("Content/GamePanel").GetComponent<UIPanel>();
        UIBtn_Left = mTran.FindChild("Content/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/Button_Right").GetComponent<UIButton>();

        mPreGameGrid = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.GameGrid), false, mTran);
        // The template stays inactive, and CreateGameItem activates each clone.
        mPreGameGrid.SetActive(false);

        // Without a GameManager instance, no game entries are added here.
        if(GameManager.Instance)
        {
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++)
            {
                GameInfo gameInfo = new GameInfo();
                gameInfo.SortIndex = i;
                gameInfo.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(gameInfo);
            }
        }       

        EventDelegate.Set(UIBtn_Left.onClick, OnBtnMoveLeft);
        EventDelegate.Set(UIBtn_Right.onClick, OnBtnMoveRight);
        ShowGameList();
    }

    protected override void OnUIEnable()
    {
        base.OnUIEnable();
        CenterOnTransform();
    }

    /// <summary>
    /// 显示面板
    /// </summary>
    public override void ShowPanel(System.Action action = null)
    {
        //设置层级
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        int panelDepth = this.Depth;
        // The game scroll panel is kept one depth above this panel.
        mPanel_Game.depth = panelDepth + 1;
        base.ShowPanel(action);
		
        return;
    }

    /// <summary>
    /// 显示游戏列表
    /// </summary>
    public void ShowGameList()
    {
        ShowInfo();
        return;
    }

    public void ShowInfo()
    {
        // The capacity matches the number of games, and CreateGameItem appends each tile in order.
        UIGameItem_GameList = new List<UIGameItem_Base>(GameInfoList.Count);
        for (int i = 0; i < GameInfoList.Count; i++)
        {
            CreateGameItem(GameInfoList[i], i);
        }

        mWrapContentGrid = mUIGrid_Game.GetComponent<UIWrapContentGrid>();
        if (mWrapContentGrid == null)
        {
            mWrapContentGrid = mUIGrid_Game.gameObject.AddComponent<UIWrapContentGrid>();
        }
        if (mWrapContentGrid != null)
        {
            // The wrap grid's item size equals the 500-unit step used to place tiles.
            mWrapContentGrid.itemSize = (int)mGameGridStepX;
            mWrapContentGrid.Init();
            mWrapContentGrid.cullContent = true;
        }

        UIScrollView sv = mPanel_Game.GetComponent<UIScrollView>();
        // Assigning this replaces any earlier drag-finished handler, so each drag end recenters
        // the list.
        sv.onDragFinished = CenterOnTransform;
    }

    /// <summary>
    /// 居中中转
    /// </summary>
    void CenterOnTransform()
    {
        // The centering component is found or added once, then reused. Its step matches the tile
        // spacing.
        if (mOnCenterTran == null)
        {
            mOnCenterTran = mUIGrid_Game.GetComponent<UICenterOnTransform>();
            if (mOnCenterTran == null)
            {
                mOnCenterTran = mUIGrid_Game.gameObject.AddComponent<UICenterOnTransform>();
            }
            mOnCenterTran.mSizeItemStep = new Vector3(mGameGridStepX, 0, 0);
        }

        mOnCenterTran.Recenter();
    }

    /// <summary>
    /// 创建游戏Item
    /// </summary>
    /// <param name="gameInfo"></param>
    private void CreateGameItem(GameInfo gameInfo, int index)
    {
        GameObject ui = (GameObject)Instantiate(mPreGameGrid);
        ui.SetActive(true);

        ui.transform.parent = mUIGrid_Game;
        // A tile at index 2 lands at -250 + 2 * 500 = 750.
        ui.transform.localPosition = new Vector3(mGameGridStartX + index * mGameGridStepX, 0f, 0f);
        ui.transform.localScale = new Vector3(1f, 1f, 1f);
        // The tile is named after its index as text, for example "2".
        ui.name = index + string.Empty;

        UIGameItem_Base gameItem = ui.GetComponent<UIGameItem_Base>();
        gameItem.GameInfo = gameInfo;
        gameItem.Index = index;
        gameItem.UIGameManager = this;
        gameItem.ShowInfo(false);

        UIGameItem_GameList.Add(gameItem);
    }

    void Update()
    {
        if (!mIsRunOne)
        {
            mIsRunOne = true;
            CenterOnTransform();
        }
        if (MoveTimeLeft > 0f)
        {
            MoveTimeLeft -= Time.deltaTime;
        }
    }

    private void OnBtnMoveLeft()
    {
        // The flag clears only when the move coroutine finishes, so clicks during a move are
        // ignored.
        if (!IsMoveByButton)
        {
            IsMoveByButton = true;
            SoundManager.Instance.PlaySound("ButtonClick");
            StartCoroutine(IEOnBtnMoveLeft());
        }
    }
    private IEnumerator IEOnBtnMoveLeft()
    {
        // The coroutine waits for the whole timed move before it unlocks the buttons and snaps to
        // center.
        yield return StartCoroutine(MoveLeft(SlowMoveTime));
        IsMoveByButton = false;
        mOnCenterTran.Recenter();
    }
    private void OnBtnMoveRight()
    {
        if (!IsMoveByButton)
        {
            IsMoveByButton = true;
            SoundManager.Instance.PlaySound("ButtonClick");
            StartCoroutine(IEOnBtnMoveRight());
        }
    }
    private IEnumerator IEOnBtnMoveRight()
    {
        yield return StartCoroutine(MoveRight(SlowMoveTime));
        IsMoveByButton = false;
        mOnCenterTran.Recenter();
    }
    private void PanelMove(float distance)
    {
        SpringPanel springPanel = mPanel_Game.GetComponent<SpringPanel>();
        if (springPanel == null)
        {
            springPanel = mPanel_Game.gameObject.AddComponent<SpringPanel>();
        }

        Vector3 pos = mPanel_Game.transform.localPosition;
        // The spring target is the current x plus the distance, which is one tile step per press.
        springPanel.target = new Vector3(pos.x + distance, pos.y, pos.z);
        springPanel.enabled = true;
    }
    public override IEnumerator MoveLeft(float moveTime)
    {
        // If an earlier move is still timing out, the coroutine ends at once without moving.
        if (MoveTimeLeft <= 0)
        {
            MoveTimeLeft = moveTime;
            PanelMove(-mGameGridStepX);
            // The loop waits frame by frame until Update has counted MoveTimeLeft down to zero.
            while (MoveTimeLeft > 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }
    public override IEnumerator MoveRight(float moveTime)
    {
        if (MoveTimeLeft <= 0)
        {
            MoveTimeLeft = moveTime;
            PanelMove(mGameGridStepX);
            while (MoveTimeLeft > 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
