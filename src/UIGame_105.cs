/*
 * Drives a carousel of up to five game icons with paging dots. InitUI records the position, scale
 * and depth of five template slots, builds GameInfoList from the game manager, and fills the slots
 * through ShowInfo and CreateGameItem. Arrow presses, swipes and page dots run MoveLeft or
 * MoveRight, which start every icon moving by one slot. Update counts the timers down and, when
 * the half timer expires, shifts UIGameItem_GameList by one and creates the incoming icon at the
 * free end, wrapping around GameInfoList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGame_105 : UIGame_Base
{
    private Transform Parent_GameItem;		//游戏图标父节点

    private UIButton UIBtn_Left;			//向左移动的按钮
    private UIButton UIBtn_Right;			//向右移动的按钮

    //移动的动画
    private float MoveTimeLeft;				//还剩移动的时间
    /// <summary>
    /// When this reaches zero in Update, the slot list is shifted and the incoming icon is created:
    /// halfway through a left move, five eighths of the way through a right move.
    /// </summary>
    private float MoveTimeHalfLeft;			//到达半段路程还剩的时间
    /// <summary>
    /// Read by Update to decide which way to shift the slot list.
    /// </summary>
    private MOVEDIRECTION MoveDirection;	//移动的方向
    /// <summary>
    /// Set by ShowPage; MOVE_RIGHT runs MoveLeft steps and MOVE_LEFT runs MoveRight steps.
    /// </summary>
    private MOVEDIRECTION PageMoveDirection;	//页面类型移动方向

    /// <summary>
    /// Steps left in a page move; while it is above zero, CreateGameItem leaves the page dots
    /// alone.
    /// </summary>
    private int MoveNum;					//移动的数目
    private int CurrentGameIndex;			//当前游戏的下标(类型游戏使用)

    private bool ISOnClick;					//鼠标是否点击游戏滑动区域
    private Vector3 MouseClick = Vector3.zero;		//鼠标点击位置

    protected override void InitUI()
    {
        base.InitUI();

        Parent_GameItem = mTran.FindChild("Content");	//游戏的父节点

        UIBtn_Left = mTran.FindChild("Content/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/Button_Right").GetComponent<UIButton>();

        // The five template slots in left-to-right order; their transforms give the positions and
        // scales that icons move between.
        Objs_OldPos[0] = mTran.FindChild("Content/Game_01_8").gameObject;
        Objs_OldPos[1] = mTran.FindChild("Content/Game_02_9").gameObject;
        Objs_OldPos[2] = mTran.FindChild("Content/Game_03_10").gameObject;
        Objs_OldPos[3] = mTran.FindChild("Content/Game_04_9").gameObject;
        Objs_OldPos[4] = mTran.FindChild("Content/Game_05_8").gameObject;
        //页面部分
        Parent_Page = mTran.FindChild("Content/Grid").transform;
        Pre_Page = mTran.FindChild("Content/Grid/Item_Toggle").gameObject;

        Src_MoveInfos = new MoveGameInfo[Objs_OldPos.Length];

        for (int i = 0; i < Objs_OldPos.Length; i++)
        {
            MoveGameInfo mgi = new MoveGameInfo();
            mgi.Position = Objs_OldPos[i].transform.localPosition;
            mgi.Scale = Objs_OldPos[i].transform.localScale;

            //针对节点名称 名称是:Game_04_9  最后的数字是深度值
            try
            {
                string ObjName = Objs_OldPos[i].gameObject.name;
                string DepthString = string.Empty;
                DepthString = ObjName.Substring(ObjName.LastIndexOf("_") + 1);
                // If the suffix does not parse, TryParse leaves Depth at 0.
                int.TryParse(DepthString, out mgi.Depth);
            }
            catch
            {
            }

            Src_MoveInfos[i] = mgi;
        }


        if (GameManager.Instance)
        {
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++)
            {
                GameInfo tmp = new GameInfo();
                // SortIndex is the game's position in the manager's list; the wrap-around and page
                // calculations work on it.
                tmp.SortIndex = i;
                tmp.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(tmp);
            }
        }

        EventDelegate.Set(UIBtn_Left.onClick, OnBtnMoveLeft);
        EventDelegate.Set(UIBtn_Right.onClick, OnBtnMoveRight);

        ShowGameList();

        // Starts after one second and repeats every four seconds until OnUIDestory cancels it.
        InvokeRepeating("PlayGameItemScaleAnimation", 1f, 4f);
    }

    //初始化游戏对象
    private void InitGameGrid()
    {
        //初始化游戏图下载模型
        if (GameManager.Instance)
        {
            GameItemInfo gameInfo = null;
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++)
            {
                gameInfo = GameManager.Instance.GameItemInfoList[i];
                GetGameGrid(gameInfo.GameID);
            }
        }
    }

    /// <summary>
    /// Loads the game's grid prefab under the icon parent and leaves it inactive; a failed load is
    /// only logged.
    /// </summary>
    private void GetGameGrid(uint gameID)
    {
        string path = "/Prefabs/Grid/UI_GameGrid_" + gameID + ".u3d";
		GameObject gameObj = TSingleton<UIManager>.Instance.CreateUI(path, false, Parent_GameItem);
        if (gameObj)
        {
            gameObj.SetActive(false);
        }
        else
        {
            Debug.LogError("游戏对象为空 " + gameID);
        }
    }

    protected override void OnUIDestory()
    {
        base.OnUIDestory();

        if (IsInvoking("PlayGameItemScaleAnimation"))
        {
            CancelInvoke("PlayGameItemScaleAnimation");
        }
    }

    public void ShowGameList()
    {
        ShowInfo();
    }

    private void DestroyGameObjs()
    {
        // Clears the hover state of every created icon; the icons themselves stay in place.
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

    public void ShowInfo()
    {
        // Resets both arrow sprites to their TweenAlpha start alpha on every call, even when the
        // icons already exist.
        UIBtn_Left.tweenTarget.GetComponent<UISprite>().alpha = UIBtn_Left.gameObject.GetComponent<TweenAlpha>().from;
        UIBtn_Right.tweenTarget.GetComponent<UISprite>().alpha = UIBtn_Right.gameObject.GetComponent<TweenAlpha>().from;

        if (UIGameItem_GameList != null)
        {
            return;
        }

            // With fewer than five games, the icons take the central template slots. For example,
            // three games use slots 1 to 3, and the middle, template slot 2, becomes index 1. With
            // zero games the array is empty and no icon is created.
            if (GameInfoList.Count < 5)
            {
                New_MoveInfos = new MoveGameInfo[GameInfoList.Count];

                if (GameInfoList.Count == 1)
                {
                    New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[2].Clone();
                    MiddleIndex = 0;
                }
                else if (GameInfoList.Count == 2)
                {
                    New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[2].Clone();
                    New_MoveInfos[1] = (MoveGameInfo)Src_MoveInfos[3].Clone();
                    MiddleIndex = 0;
                }
                else if (GameInfoList.Count == 3)
                {
                    New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[1].Clone();
                    New_MoveInfos[1] = (MoveGameInfo)Src_MoveInfos[2].Clone();
                    New_MoveInfos[2] = (MoveGameInfo)Src_MoveInfos[3].Clone();
                    MiddleIndex = 1;
                }
                else if (GameInfoList.Count == 4)
                {
                    New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[1].Clone();
                    New_MoveInfos[1] = (MoveGameInfo)Src_MoveInfos[2].Clone();
                    New_MoveInfos[2] = (MoveGameInfo)Src_MoveInfos[3].Clone();
                    New_MoveInfos[3] = (MoveGameInfo)Src_MoveInfos[4].Clone();
                    MiddleIndex = 1;
                }
            }
            else
            {
                //显示5个游戏列表
                New_MoveInfos = new MoveGameInfo[5];
                for (int i = 0; i < 5; i++)
                {
                    New_MoveInfos[i] = (MoveGameInfo)Src_MoveInfos[i].Clone();
                }
                MiddleIndex = 2;

                if (GameInfoList.Count > 5)
                {
                    //添加多个点
                    int value = GameInfoList.Count / 5;
                    if (GameInfoList.Count % 5 > 0)
                    {
                        value += 1;
                    }

                    for (int i = 0; i < value; i++)
                    {
                        GameObject Go_Item = Instantiate(Pre_Page) as GameObject;
                        Go_Item.name = "item" + i;
                        Go_Item.transform.parent = Parent_Page;
                        Go_Item.transform.localPosition = Vector3.zero;
                        Go_Item.transform.localScale = Vector3.one;
                        Go_Item.SetActive(true);
                        UIPage page = Go_Item.GetComponent<UIPage>();
                        page.PageIndex = i;
                        // Toggling a dot calls ShowPage with that dot's PageIndex.
                        page.ShowPage_CallBack = new UIPage.Event_ShowPage(ShowPage);
                        UIPageList.Add(page);
                    }
                    Parent_Page.GetComponent<UIGrid>().repositionNow = true;
                }
            }

        UIGameItem_GameList = new List<UIGameItem_Base>(New_MoveInfos.Length);
        for (int i = 0; i < New_MoveInfos.Length; i++)
        {
            // A null placeholder is added first so CreateGameItem can assign by index; slot i
            // initially shows game i.
            UIGameItem_GameList.Add(null);
            CreateGameItem(GameInfoList[i], i);
        }
    }

    public override void DownLoadComplete(uint gameID)
    {
        if (UIGameItem_GameList == null)
        {
            Debug.LogError("UIGameItem_GameList==null");
            return;
        }

        Debug.Log("下载完成操作，重新刷新界面" + gameID);

        // Redraws each visible icon whose game ID matches, telling it whether it is in the middle
        // slot.
        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            if (UIGameItem_GameList[i] != null && UIGameItem_GameList[i].GameInfo != null)
            {
                if (UIGameItem_GameList[i].GameInfo.GameStruct.GameID == gameID)
                {
                    //刷新此游戏图标
                    bool isMiddle = UIGameItem_GameList[i].Index == MiddleIndex;
                    UIGameItem_GameList[i].ShowInfo(isMiddle);
                }
            }
        }
    }

    private void CreateGameItem(GameInfo gameInfo, int index)
    {
        MoveGameInfo mgi = New_MoveInfos[index];
        uint gameID = gameInfo.GameStruct.GameID;

        GameObject gameObj;
        Boolean is_cache = true;

		string itemName = gameID + string.Empty;
		// Icons are reused from the pool by their game ID name; only a pool miss loads the prefab.
		gameObj = PoolObjectManager.Instance.GetObject(itemName);
        if (gameObj == null)
        {
            is_cache = false;
            string path = "/Prefabs/Grid/UI_GameGrid_" + gameID + ".u3d";
			gameObj = TSingleton<UIManager>.Instance.CreateUI(path, false, Parent_GameItem);
            if (gameObj == null)
            {
                Debug.LogError("游戏对象为空 " + gameID);
                // On load failure the slot is set to null.
                UIGameItem_GameList[index] = null;
                return;
            }
        }
        gameObj.transform.parent = Parent_GameItem;
        gameObj.transform.localPosition = mgi.Position;
        gameObj.transform.localScale = mgi.Scale;
        gameObj.name = itemName;

		// Toggling leaves the icon active and runs its components' OnEnable again, for pooled and
		// new objects alike.
		gameObj.SetActive(false);
		gameObj.SetActive(true);

        UIGameItem_Base uiGameItem = gameObj.GetComponent<UIGameItem_Base>();
		uiGameItem.GameInfo = gameInfo;
        uiGameItem.Index = index;
        uiGameItem.UIGameManager = this;
        bool isMiddle = false;
        if (index == MiddleIndex)
        {
            isMiddle = true;
            uiGameItem.OnItemHover(true);
        }
        uiGameItem.ShowInfo(isMiddle);
        UIGameItem_GameList[index] = uiGameItem;

        // Selects the dot for page ceil((SortIndex + 1) / 5); e.g. SortIndex 7 gives 8 / 5 = 1,
        // plus 1 for the remainder, so page 2, entry 1. This is skipped while a page move is
        // running.
        if (MoveNum <= 0 && UIPageList.Count > 0)
        {
            int SelectPage = (gameInfo.SortIndex + 1) / 5;
            if ((gameInfo.SortIndex + 1) % 5 > 0)
            {
                SelectPage++;
            }
            UIPageList[SelectPage - 1].MyToggle.value = true;
        }
    }

    private void OnBtnMoveLeft()
    {
        // The left arrow shifts icons right through IEOnBtnMoveRight; IsMoveByButton blocks
        // further presses until that coroutine clears it.
        if (!IsMoveByButton)
        {
            IsMoveByButton = true;

            SoundManager.Instance.PlaySound("ButtonClick");
            StartCoroutine(IEOnBtnMoveRight());
        }
    }

    private IEnumerator IEOnBtnMoveLeft()
    {
        yield return StartCoroutine(MoveLeft(SlowMoveTime));

        IsMoveByButton = false;
    }

    private void OnBtnMoveRight()
    {
        // The right arrow shifts icons left through IEOnBtnMoveLeft, under the same IsMoveByButton
        // guard.
        if (!IsMoveByButton)
        {
            IsMoveByButton = true;

            SoundManager.Instance.PlaySound("ButtonClick");
            StartCoroutine(IEOnBtnMoveLeft());
        }
    }

    private IEnumerator IEOnBtnMoveRight()
    {
        yield return StartCoroutine(MoveRight(SlowMoveTime));

        IsMoveByButton = false;
    }

    public override IEnumerator MoveLeft(float moveTime)
    {
        // A move is refused while one is still running, for a non-positive time, or with fewer
        // than two icons; the coroutine then ends at once.
        if (MoveTimeLeft <= 0 && moveTime > 0 && UIGameItem_GameList.Count > 1)
        {
            // The leftmost icon returns to the pool now, but stays in the list until Update shifts
            // it out.
            if (UIGameItem_GameList[0] != null)
                PoolObjectManager.Instance.PoolObject(UIGameItem_GameList[0].gameObject);

            //移动
            MoveTimeLeft = moveTime;
            MoveTimeHalfLeft = MoveTimeLeft / 2;
            MoveDirection = MOVEDIRECTION.MOVE_LEFT;

            for (int i = 1; i < UIGameItem_GameList.Count; i++)
            {
                // Each icon heads for the layout of the slot to its left.
                if (UIGameItem_GameList[i] != null)
                    UIGameItem_GameList[i].StartMove(New_MoveInfos[i - 1], moveTime);
            }

            // The coroutine finishes only after Update has counted MoveTimeLeft down to zero.
            while (MoveTimeLeft > 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }

    public override IEnumerator MoveRight(float moveTime)
    {
        if (MoveTimeLeft <= 0 && moveTime > 0 && UIGameItem_GameList.Count > 1)
        {
            if (UIGameItem_GameList[UIGameItem_GameList.Count - 1] != null)
                PoolObjectManager.Instance.PoolObject(UIGameItem_GameList[UIGameItem_GameList.Count - 1].gameObject);

            //移动
            MoveTimeLeft = moveTime;
			// The list swap comes after moveTime / 1.6, e.g. 0.5 s gives about 0.31 s.
			MoveTimeHalfLeft = MoveTimeLeft / 1.6f;
            MoveDirection = MOVEDIRECTION.MOVE_RIGHT;

            for (int i = 0; i < UIGameItem_GameList.Count - 1; i++)
            {
                if (UIGameItem_GameList[i] != null)
                    UIGameItem_GameList[i].StartMove(New_MoveInfos[i + 1], moveTime);
            }

            while (MoveTimeLeft > 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }

    private void Update()
    {
        if (MoveTimeLeft > 0)
        {
            MoveTimeLeft -= Time.deltaTime;
        }

        if (MoveTimeHalfLeft > 0)
        {
            MoveTimeHalfLeft -= Time.deltaTime;

            if (MoveTimeHalfLeft <= 0)
            {
                //到达半段路程
                if (MoveDirection == MOVEDIRECTION.MOVE_LEFT)
                {
                    // Read before the shift, because GetSlotSortIndex derives it from the list's
                    // current contents.
                    int lastSortIndex = GetSlotSortIndex(New_MoveInfos.Length - 1);
                    for (int i = 1; i < UIGameItem_GameList.Count; i++)
                    {
                        UIGameItem_GameList[i - 1] = UIGameItem_GameList[i];
                        if (UIGameItem_GameList[i - 1] != null)
                            UIGameItem_GameList[i - 1].Index = i - 1;
                    }

                    GameInfo info;
                    // The incoming icon is the game after the last one shown, wrapping to the
                    // first; e.g. with 7 games, a last SortIndex of 6 brings in game 0.
                    if (lastSortIndex + 1 < GameInfoList.Count)
                    {
                        info = GameInfoList[lastSortIndex + 1];
                    }
                    else
                    {
                        info = GameInfoList[0];
                    }

                    // Until this runs, the last slot holds the same icon as the slot before it; a
                    // failed load leaves it null.
                    CreateGameItem(info, New_MoveInfos.Length - 1);
                }
                else
                {
                    int firstSortIndex = GetSlotSortIndex(0);
                    for (int i = UIGameItem_GameList.Count - 1; i > 0; i--)
                    {
                        UIGameItem_GameList[i] = UIGameItem_GameList[i - 1];
                        if (UIGameItem_GameList[i] != null)
                            UIGameItem_GameList[i].Index = i;
                    }

                    GameInfo info;
                    // Mirrors the left case: the game before the first one shown comes in,
                    // wrapping to the last game.
                    if (firstSortIndex - 1 >= 0)
                    {
                        info = GameInfoList[firstSortIndex - 1];
                    }
                    else
                    {
                        info = GameInfoList[GameInfoList.Count - 1];
                    }
                    CreateGameItem(info, 0);
                }
            }
        }

        //场景里面的物品移动
        else if(IsCanMove)
        {
        // Swipes are only read when no half timer is running and IsCanMove is set; the press point
        // is stored in this transform's local space.
        if (Input.GetMouseButtonDown(0))
        {
            MouseClick = transform.InverseTransformPoint(Input.mousePosition);
            ISOnClick = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Vector3 MouseEnd = transform.InverseTransformPoint(Input.mousePosition);
            // The horizontal drag is scaled by 0.002 and must pass 80 either way; a rightward drag
            // goes to OnBtnMoveLeft, a leftward one to OnBtnMoveRight.
            float lengthX = (MouseEnd.x - MouseClick.x) * 0.002f;
            if (ISOnClick)
            {
                ISOnClick = false;
                //左边
                if (lengthX > 80)
                {
                    OnBtnMoveLeft();
                }
                    //右边
                else if (lengthX < -80)
                {
                    OnBtnMoveRight();
                }
            }
        }
    }

        if (!IsCanMove)
        {
            // Dropping the press flag while movement is disabled stops a later release from
            // counting as a swipe.
            if (ISOnClick) ISOnClick = false;
        }
    }

    public void ShowPage(int pageIndex)
    {
        int offset = pageIndex - CurrentPageIndex;
        if (offset == 0)
            return;
        // CurrentPageIndex is updated even when an arrow move is running and the call then
        // returns.
        CurrentPageIndex = pageIndex;
        if (IsMoveByButton)
        {
            return;
        }

        List<int> l = new List<int>();
        // Builds the five SortIndex values of the target page; a page that would overrun is
        // clamped to the final five games, e.g. 12 games and page 2 give 7 to 11.
        if (pageIndex * 5 + 5 > GameInfoList.Count)
        {
            for (int i = 5; i > 0; i--)
            {
                l.Add(GameInfoList.Count - i);
            }
        }
        else
        {
            for (int i = pageIndex * 5; i < pageIndex * 5 + 5; i++)
            {
                l.Add(i);
            }
        }

        // Num counts the slots already showing a game from the target page; 5 means the page is
        // already on screen.
        int Num = 0;
        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            for (int j = 0; j < l.Count; j++)
            {
                if (GetSlotSortIndex(i) == l[j])
                {
                    Num++;
                }
            }
        }

        if (Num == 5)
        {
            return;
        }
        // Partial overlap only counts when the slot on the side icons enter from is on the page;
        // otherwise Num is reset and the full 5 steps are taken.
        if (Num > 0)
        {
            if (offset > 0)
            {
                if (!l.Contains(GetSlotSortIndex(UIGameItem_GameList.Count - 1)))
                {
                    Num = 0;
                }
            }
            else
            {
                if (!l.Contains(GetSlotSortIndex(0)))
                {
                    Num = 0;
                }
            }
        }
        // For example, 2 slots already on the page give three single-slot steps.
        MoveNum = l.Count - Num;

        if (offset > 0)
        {
            PageMoveDirection = MOVEDIRECTION.MOVE_RIGHT;
            // Starts at the first target game not yet shown; MovePage steps it by one per move.
            CurrentGameIndex = l[0 + Num];
        }
        else
        {
            PageMoveDirection = MOVEDIRECTION.MOVE_LEFT;
            CurrentGameIndex = l[l.Count - 1 - Num];
        }
        StartCoroutine(MovePage());
    }

    private IEnumerator MovePage()
    {
        // Each step takes SlowMoveTime divided by the step count, so a page move lasts about
        // SlowMoveTime. MoveNum drops only after each step finishes.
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

    public override void ShowPanel(Action action = null)
    {
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        base.ShowPanel(action);
    }

    public override void HidePanel(Action action = null)
    {
        DestroyGameObjs();

        base.HidePanel(action);
    }

    // Slots hold consecutive SortIndex values with wrap-around, so an empty slot's index is
    // derived from the first filled slot.
    private int GetSlotSortIndex(int slot)
    {
        for (int k = 0; k < UIGameItem_GameList.Count; k++)
        {
            if (UIGameItem_GameList[k] != null)
            {
                int count = GameInfoList.Count;
                // The double modulo keeps negative offsets in range; e.g. with 7 games and slot 1
                // holding SortIndex 0, slot 0 gives (-1 % 7 + 7) % 7 = 6.
                return ((UIGameItem_GameList[k].GameInfo.SortIndex + slot - k) % count + count) % count;
            }
        }
        // With every slot empty, the slot number itself is returned.
        return slot;
    }

    //播放游戏图标放大动画
    private void PlayGameItemScaleAnimation()
    {
        if (UIGameItem_GameList == null || UIGameItem_GameList.Count == 0)
        {
            return;
        }

        // Only runs while this panel is shown; candidates are installed icons in the middle slot
        // or either neighbour.
        if (TSingleton<UIManager>.Instance.IsShowPanel(PanelID))
        {
            List<UIGameItem_Base> Parent_Item = new List<UIGameItem_Base>();
            int index = 0;
            UIGameItem_Base itemBase = null;
            for (int i = 0; i < UIGameItem_GameList.Count; i++)
            {
                itemBase = UIGameItem_GameList[i];
                if (itemBase == null) continue;
                index = itemBase.Index;
                if (itemBase.IsInstallGame)
                {
                    if (index == MiddleIndex || index == MiddleIndex + 1 || index == MiddleIndex - 1)
                    {
                        Parent_Item.Add(itemBase);
                    }
                }
            }
            if (Parent_Item.Count > 0)
            {
                // One candidate is picked at random, and only a UIGameItem_105 plays the
                // animation.
                int indexNum = UnityEngine.Random.Range(0, Parent_Item.Count);
                UIGameItem_105 item = Parent_Item[indexNum] as UIGameItem_105;
                if (item != null)
                {
                    item.PlayGameScaleAnimation();
                }
            }
        }
    }
}
