/*
 * Shows a horizontal, scrollable list of game entries and a selection overlay that plays a door
 * animation. InitUI finds the UI nodes and creates a hidden item template. It builds GameInfoList
 * from GameManager, then ShowInfo clones one item per entry. The list scrolls through SpringPanel,
 * either by a fixed step from the left and right buttons or by a short step when the mouse is
 * swiped, which Update detects. MoveTimeLeft is shared by Update and the move coroutines, and
 * mIsAniMove and mIsSelectGame link SetSelectGame, the close collider and Update, which hides the
 * overlay once a closing animation ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UIGame_103 : UIGame_Base 
{
	//UI
	private Transform mUIContent;

    private UIButton UIBtn_Left;
    private UIButton UIBtn_Right;

    private GameObject mPreGameGrid;
    public bool mIsAniMove { get; set; }
    public bool mIsSelectGame { get; set; }
    //游戏选项动画完成后触发
    private System.Action mAction_BeginGame;

    //移动动画
    private float MoveTimeLeft = 0.0f;

    //游戏选项列表
    private Transform mUIGrid_Game;
    /// <summary>
    /// Item i is placed at x = -400 + i * 250, so index 0 sits at -400 and index 2 at 100.
    /// </summary>
    private float mGameGridStartX = -400f;//游戏选项居中时起始x
    private float mGridGridStepX = 250f;//游戏选项居左和居右时步进
    private UIPanel mPanel_Game;
    private UICenterOnChild mOnCenterChild;
    /// <summary>
    /// Each button press shifts the list panel by this full amount in local units, one way or the
    /// other.
    /// </summary>
    private float mGamePanelClipX = 1280f;

    //选择游戏界面
    private GameObject mGO_GameAni;
    private Animation mAni_GameView;
    private UIPanel mPanel_GameAni7;
    private UIPanel mPanel_GameAni6;
    private UILabel mLabel_GameName;
    private GameObject mGO_BeginGame;
    private UITexture mTexture_GaneAniBg;

    private UIWrapContentGrid mWrapContentGrid;

    //鼠标操作
    private Vector3 MouseClick = Vector3.zero;
    /// <summary>
    /// ISOnClick is set on mouse down and cleared on mouse up, or whenever moving is not allowed,
    /// so a release with no matching press cannot trigger a swipe.
    /// </summary>
    private bool ISOnClick = false;//为了避免鼠标拖动是也会触发点击事件

	private GameObject mGo_FishAni1;
	private GameObject mGO_FishAni2;

    protected override void InitUI()
    {
        base.InitUI();


        mUIContent = mTran.FindChild("Content");

        UIBtn_Left = mTran.FindChild("Content/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/Button_Right").GetComponent<UIButton>();


        mUIGrid_Game = mTran.FindChild("Content/GameList/Panel/UIGrid");
        mPanel_Game = mTran.FindChild("Content/GameList/Panel").GetComponent<UIPanel>();
        mOnCenterChild = mUIGrid_Game.GetComponent<UICenterOnChild>();

        //游戏选项预制
        mPreGameGrid = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.GameGrid), false, mUIContent);
        // The template stays inactive, and CreateGameItem activates each clone it makes from it.
        mPreGameGrid.SetActive(false);

        mGO_GameAni = mTran.FindChild("Content/GameAni").gameObject;
        mPanel_GameAni7 = mTran.FindChild("Content/GameAni/Panel7").GetComponent<UIPanel>();
        mPanel_GameAni6 = mTran.FindChild("Content/GameAni/Panel7/Up/Panel6").GetComponent<UIPanel>();
        mLabel_GameName = mTran.FindChild("Content/GameAni/Panel7/Up/Label_GameName").GetComponent<UILabel>();
        mGO_BeginGame = mTran.FindChild("Content/GameAni/Panel7/Up/Button_Start").gameObject;

		mGo_FishAni1 = mTran.FindChild("Content/GameAni/Panel7/Up/Panel6/Fish_Ani_1").gameObject;
		mGO_FishAni2 = mTran.FindChild("Content/GameAni/Panel7/Up/Panel6/Fish_Ani_2").gameObject;

		mTexture_GaneAniBg = mTran.FindChild("Content/GameAni/Panel7/Up/Panel6/Bg").GetComponent<UITexture>();
        // The start button runs whatever action SetSelectGame stored.
        UIEventListener.Get(mGO_BeginGame).onClick = OnButton_BeginGame;
        GameObject obj = mTran.FindChild("Content/GameAni/Collider").gameObject;
        // Clicking the overlay's collider closes the selection through OnButton_CloseGameAni.
        UIEventListener.Get(obj).onClick = OnButton_CloseGameAni;

        mAni_GameView = mGO_GameAni.GetComponent<Animation>();
        mIsAniMove = false;
        mIsSelectGame = false;


        // When there is no GameManager, GameInfoList gets no entries from here and ShowInfo
        // creates no items.
        if (GameManager.Instance)
        {
            //创建游戏选项
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++)
            {

                GameInfo info = new GameInfo();
                // SortIndex records the entry's position in GameManager's list.
                info.SortIndex = i;
                info.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(info);
            }
        }   

        EventDelegate.Set(UIBtn_Left.onClick, OnBtnMoveLeft);
        EventDelegate.Set(UIBtn_Right.onClick, OnBtnMoveRight);

        // This must run after GameInfoList is filled, because ShowInfo sizes the item list from
        // it.
        ShowGameList();
    }

    void Update()
    {
        // This countdown is what the waiting loops in MoveLeft and MoveRight poll, so the time
        // only runs down while Update runs.
        if (MoveTimeLeft > 0)
        {
            MoveTimeLeft -= Time.deltaTime;
        }

        if (IsCanMove)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // The press position is converted into this transform's local space so it can be
                // compared with the release position.
                MouseClick = transform.InverseTransformPoint(Input.mousePosition);

                ISOnClick = true;

            }
            if (Input.GetMouseButtonUp(0))
            {
                Vector3 mouseUpPos = transform.InverseTransformPoint(Input.mousePosition);


                // The local delta is scaled by 0.002, so the ±80 threshold needs a raw delta above
                // 40000 units (80 / 0.002); a larger delta to the right moves the panel +220 and
                // one to the left moves it -220.
                float distanceX = (mouseUpPos.x - MouseClick.x) * 0.002f;

                if (ISOnClick)
                {
                    ISOnClick = false;

                    if (distanceX > 80.0f)
                    {
                        PanelMove(220f);
                    }
                    else if (distanceX < -80.0f)
                    {
                        PanelMove(-220f);
                    }
                }
            }
        }
        else
        {
            // Clearing the flag here means a press made while moving is blocked is not counted
            // later.
            ISOnClick = false;
        }
      

        // Once the door animation stops, the flag is cleared; if it was the closing animation (no
        // game selected), the overlay is hidden as well.
        if (mIsAniMove && !mAni_GameView.isPlaying)
        {
            mIsAniMove = false;
            if (!mIsSelectGame)
            {
                SetGameAniVisible(false);
            }
        }
    }
	
	//显示游戏列表
	public void ShowGameList()
	{
		ShowInfo();
	}

    void DestroyGameObjs()
    {
        // Switches hover off on each item that exists, so no item stays highlighted after the
        // panel is hidden.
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
        // The list is filled with nulls first so that CreateGameItem can store each item by its
        // index.
        UIGameItem_GameList = new List<UIGameItem_Base>(GameInfoList.Count);
        for (int i = 0; i < GameInfoList.Count; i++)
        {
            UIGameItem_GameList.Add(null);
            CreateGameItem(GameInfoList[i], i);
        }

        mWrapContentGrid = mUIGrid_Game.GetComponent<UIWrapContentGrid>();
        if (mWrapContentGrid == null) mWrapContentGrid = mUIGrid_Game.gameObject.AddComponent<UIWrapContentGrid>();

        if (mWrapContentGrid != null)
        {
            // The wrap grid's item size matches the 250 step used to place items, so wrapping
            // keeps the same spacing.
            mWrapContentGrid.itemSize = (int)mGridGridStepX;
            mWrapContentGrid.Init(null, null);
            mWrapContentGrid.cullContent = true;
        }

    }
    //下载完成后 需要更新当前gameitem
    public override void DownLoadComplete(uint gameID)
    {
        // If this is called before ShowInfo has built the list, it only logs an error.
        if(UIGameItem_GameList == null)
        {
            Debug.LogError("UIGameItem_GameList==null");
            return;
        }

        Debug.Log("下载完成操作，重新刷新界面" + gameID);
        

        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            // Every item whose game ID matches is refreshed with ShowInfo(true); items without
            // info are skipped.
            if (UIGameItem_GameList[i] != null && UIGameItem_GameList[i].GameInfo != null && UIGameItem_GameList[i].GameInfo.GameStruct.GameID == gameID)
            {
                UIGameItem_GameList[i].ShowInfo(true);
            }
        }
    }
    private void CreateGameItem(GameInfo gameInfo, int index)
    {

        // Clones the inactive template; SetActive(true) is needed because the clone copies the
        // template's inactive state.
        GameObject go = GameObject.Instantiate(mPreGameGrid) as GameObject;
        go.SetActive(true);
        go.transform.parent = mUIGrid_Game;
        go.transform.localPosition = new Vector3(mGameGridStartX + index * mGridGridStepX, 0, 0);
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        // The clone is named after its index, for example "3".
        go.name = index + string.Empty;

        // UICenterOnClick is added only when the prefab lacks it, so there is never a duplicate.
        if (go.GetComponent<UICenterOnClick>() == null)
        {
            go.AddComponent<UICenterOnClick>();
        }

        // The prefab must carry a UIGameItem_Base component, because the code uses it here without
        // a null check.
        UIGameItem_Base gameItem = go.GetComponent<UIGameItem_Base>();
        gameItem.GameInfo = gameInfo;
        gameItem.Index = index;
        gameItem.UIGameManager = this;
        gameItem.ShowInfo(false);
        UIGameItem_GameList[index] = gameItem;
    }

    private void OnBtnMoveLeft()
    {
        // IsMoveByButton blocks further clicks until the move coroutine finishes and clears it.
        if (!IsMoveByButton)
        {
            IsMoveByButton = true;
            SoundManager.Instance.PlaySound("ButtonClick");
            StartCoroutine(IEOnBtnMoveLeft());
        }
    }

    //不播放音乐的移动
    IEnumerator IEOnBtnMoveLeft()
    {
        // Waits for the whole timed move, then releases the button lock and recenters on the
        // nearest item.
        yield return StartCoroutine(MoveLeft(SlowMoveTime));
        IsMoveByButton = false;
        mOnCenterChild.Recenter();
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

    IEnumerator IEOnBtnMoveRight()
    {
        // Mirrors the left-move flow: the lock is released only after MoveRight's timer has run
        // out.
        yield return StartCoroutine(MoveRight(SlowMoveTime));
        IsMoveByButton = false;
        mOnCenterChild.Recenter();
    }

    private void PanelMove(float distance)
    {
        // SpringPanel is added the first time it is needed and reused after that.
        SpringPanel springPanel = mPanel_Game.GetComponent<SpringPanel>();
        if (springPanel == null) springPanel = mPanel_Game.gameObject.AddComponent<SpringPanel>();
        Vector3 preVector = mPanel_Game.transform.localPosition;
        // The target is offset from the panel's current position, not from an earlier target, so a
        // call made during a spring adds to wherever the panel is at that moment.
        springPanel.target = new Vector3(preVector.x + distance, preVector.y, preVector.z);
        springPanel.enabled = true;
    }

    public override IEnumerator MoveLeft(float moveTime)
    {
        // If an earlier move's timer is still running, the coroutine ends at once without moving,
        // so overlapping moves are dropped.
        if (MoveTimeLeft <= 0)
        {
            MoveTimeLeft = moveTime;
            PanelMove(-mGamePanelClipX);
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
            // Same as MoveLeft but with a positive shift; the caller's coroutine waits until
            // moveTime has counted down in Update.
            PanelMove(mGamePanelClipX);
            while (MoveTimeLeft > 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }

    public override void ShowPanel(System.Action action = null)
    {
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        int depth = Depth;
        // Sets the sublayer depths relative to the panel depth: list +1, Panel6 +2 and Panel7 +3,
        // so the overlay draws above the list.
        mPanel_Game.depth = depth + 1;
        mPanel_GameAni6.depth = depth + 2;
        mPanel_GameAni7.depth = depth + 3;

        // The overlay always starts hidden when the panel is shown, and this also resets the
        // selection flags.
        SetGameAniVisible(false);
        base.ShowPanel(action);
    }

    public override void HidePanel(System.Action action = null)
    {
        // Hover is cleared on every item before the panel hides.
        DestroyGameObjs();
        base.HidePanel(action);
    }
    private void SetGameAniVisible(bool isVal)
    {
        if (mGO_GameAni.activeSelf != isVal)
        {
            mGO_GameAni.SetActive(isVal);
        }
        // Hiding also resets both flags, so Update and the close handler see a fresh state.
        if (!isVal)
        {
            mIsAniMove = false;
            mIsSelectGame = false;
        }
    }

    public override bool IsSelectGame()
    {
        // Reports whether the overlay is active, not the value of mIsSelectGame.
        return NGUITools.GetActive(mGO_GameAni);
    }

    //点击游戏列表
    public override void SetSelectGame(bool isSelect, GameInfo GameInfo, System.Action beginAction = null)
    {

        mIsSelectGame = isSelect;
        // The stored begin action is cleared on every call and kept only when selecting.
        mAction_BeginGame = null;
        if (isSelect)
        {
            mAction_BeginGame = beginAction;

            mLabel_GameName.text = GameInfo.GameStruct.GameName;
			//显示背景
			string sprName = string.Empty;

			uint gameID = GameInfo.GameStruct.GameID;
			// Fish games show one of two top animations at random (Random.Range(0,2) gives 0 or 1)
			// and a random background numbered 1 to 3 (Random.Range(1,4)).
			bool isFish = UIGameDefine.IsGameTypeFish(gameID);

			if (isFish)
			{
				//top fish 动画
				int ran =  Random.Range(0,2);
				if(ran == 0)
				{
					mGo_FishAni1.gameObject.SetActive(true);
					mGO_FishAni2.gameObject.SetActive(false);
				}
				else if(ran == 1)
				{
					mGo_FishAni1.gameObject.SetActive(false);
					mGO_FishAni2.gameObject.SetActive(true);
				}

				//底图
				int ranBg = Random.Range (1,4);
				sprName = "Hall_GameBox_Fish" + ranBg;
			}
			else
			{
				mGo_FishAni1.gameObject.SetActive(false);
				mGO_FishAni2.gameObject.SetActive(false);
				// Other games use their ID in the texture name; for example, ID 5 gives
				// "Hall_GameBox_5_103".
				sprName = "Hall_GameBox_" + gameID+"_103";
			}
          

            if (!string.IsNullOrEmpty(sprName))
            {
                // The callback assigns the texture whenever DynamicUILoad delivers it.
                System.Action<Texture> action = (tex) =>
                {
                    mTexture_GaneAniBg.mainTexture = tex;
                };
                TSingleton<DynamicUILoad>.Instance.GetTexture(sprName, action);
            }

            PlayDoorViewAnimation(true);
        }
        else
        {
            PlayDoorViewAnimation(false);
        }
    }
    /// <summary>
    /// Does nothing when no game is selected, because the action was cleared.
    /// </summary>
    private void OnButton_BeginGame(GameObject go)
    {
        if (mAction_BeginGame != null)
        {
            mAction_BeginGame();
        }
    }
    private void OnButton_CloseGameAni(GameObject go)
    {
        // A close request is ignored while the door animation is playing or when nothing is
        // selected.
        if (!mIsAniMove && mIsSelectGame)
        {
            mIsSelectGame = false;
            PlayDoorViewAnimation(false);

        }
    }
    //播放门 动画
    void PlayDoorViewAnimation(bool isSelect)
    {
        // The overlay is shown even for the closing animation; Update hides it after the animation
        // ends because mIsSelectGame is false by then.
        SetGameAniVisible(true);
        mIsAniMove = true;
        // The opening and closing door animations are separate clips chosen by isSelect.
        string aniName = isSelect ? "Game103Animation" : "Game103Animation_A";
        mAni_GameView.Play(aniName);
    }

    public override void OnLanguageChanged()
    {
        // Refreshes the start button's caption from the text table for the current language.
        base.OnLanguageChanged();
        //进入游戏按钮
        mGO_BeginGame.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Start_Game");
    }
}
