/*
 * Shows a carousel of up to five game items taken from GameManager's game list, placed on five
 * template slots whose position, scale and depth InitUI reads once. Each move slides every item
 * one slot toward one edge over a set time and returns the item leaving that edge to the object
 * pool. Partway through, Update rotates UIGameItem_GameList and creates the newly exposed item
 * from the neighbouring SortIndex, wrapping at either end of the list. The arrow buttons, a mouse
 * swipe and page toggles (built when there are more than five games) all drive these moves, and
 * MovePage chains several single steps. IsMoveByButton blocks overlapping button moves, and
 * MoveTimeLeft blocks overlapping animations.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGame_101 : UIGame_Base {

	// 游戏项目
	protected Transform Parent_GameItem;
	protected GameObject Pre_GameItem;
	private UIButton UIBtn_Left;
	private UIButton UIBtn_Right;

	// 移动相关
	private float MoveTimeLeft = 0;
	/// <summary>
	/// When Update drives this past zero, the list is shifted and the new edge item is created.
	/// MoveLeft sets it to half the move time; MoveRight sets it to moveTime / 1.6, so 0.5s gives
	/// 0.3125s.
	/// </summary>
	private float MoveTimeHalfLeft = 0;
	/// <summary>
	/// Chooses which shift Update performs when the half timer expires; MOVE_LEFT shifts toward
	/// index 0, and any other value shifts toward the end.
	/// </summary>
	private MOVEDIRECTION MoveDirection = MOVEDIRECTION.NONE;		// 移动方向
	/// <summary>
	/// Set by ShowPage. MovePage reverses it: MOVE_LEFT runs MoveRight steps, and MOVE_RIGHT runs
	/// MoveLeft steps.
	/// </summary>
	private MOVEDIRECTION PageMoveDirection = MOVEDIRECTION.NONE;	// 界面移动方向

	/// <summary>
	/// 界面切换相关
	/// </summary>
	private int MoveNum = 0;
	/// <summary>
	/// Set by ShowPage to the first game that a page jump brings in, then stepped once per MovePage
	/// step.
	/// </summary>
	private int CurrentGameIndex = 0;	// 确认已经跳到第几个游戏了

	//---------------------------------- 特效相关
	// 光圈
	private ParticleSystem mObj_guanquan_EF;
	private GameObject mGO_Effect;
	private ParticleSystem mEffect_Light;

	// 初始化UI
	protected override void InitUI() {
		base.InitUI();

		Parent_GameItem = mTran.FindChild("Content");
		UIBtn_Left = mTran.FindChild("Content/Button_Left").GetComponent<UIButton>();
		UIBtn_Right = mTran.FindChild("Content/Button_Right").GetComponent<UIButton>();
		// The five template slots. Each name ends in an underscore and a number, which the loop
		// below parses as the slot's draw depth.
		Objs_OldPos[0] = mTran.FindChild("Content/Game_01_8").gameObject;
		Objs_OldPos[1] = mTran.FindChild("Content/Game_02_9").gameObject;
		Objs_OldPos[2] = mTran.FindChild("Content/Game_03_10").gameObject;
		Objs_OldPos[3] = mTran.FindChild("Content/Game_04_9").gameObject;
		Objs_OldPos[4] = mTran.FindChild("Content/Game_05_8").gameObject;
		Parent_Page = mTran.FindChild ("Content/Grid").transform;
		Pre_Page = mTran.FindChild ("Content/Grid/Item_Toggle").gameObject;
		
		mObj_guanquan_EF = mTran.FindChild ("Content/Effects/guanquan_EF").GetComponent<ParticleSystem> ();
		mEffect_Light = mTran.FindChild ("Content/Effects/light_03_f").GetComponent<ParticleSystem> ();
		mGO_Effect = mTran.FindChild ("Content/Effects").gameObject;
		
		// Template cloned by CreateGameItem when the pool has no object for a game; it is kept
		// inactive so it never shows itself.
		Pre_GameItem = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.GameGrid), false, Parent_GameItem);
		Pre_GameItem.SetActive(false);

		// 保存五个位置信息
		Src_MoveInfos = new MoveGameInfo[Objs_OldPos.Length];
		for (int i = 0; i < Objs_OldPos.Length; i ++) {
			MoveGameInfo info = new MoveGameInfo();
			info.Position = Objs_OldPos[i].transform.localPosition;
			info.Scale = Objs_OldPos[i].transform.localScale;
			try{
				string objName = Objs_OldPos[i].gameObject.name;
				string depth = string.Empty;
				depth = objName.Substring(objName.LastIndexOf("_") + 1);
				int.TryParse(depth, out info.Depth);
			}catch{
				// 解析错误的不管，默认为0即可
			}
			Src_MoveInfos[i] = info;
		}

		// 取得所有游戏的信息
		if (GameManager.Instance) {
			for(int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i ++) {
				GameInfo gameInfo = new GameInfo();
				gameInfo.SortIndex = i;
				gameInfo.GameStruct = GameManager.Instance.GameItemInfoList[i];
				GameInfoList.Add(gameInfo);
			}
		}

		// 绑定事件
		EventDelegate.Set(UIBtn_Left.onClick, OnBtnMoveLeft);
		EventDelegate.Set(UIBtn_Right.onClick, OnBtnMoveRight);

		// 游戏项目 列表显示
		ShowGameList();
	}
	
	/// <summary>
	/// 大厅游戏界面显示
	/// </summary>
	public void ShowGameList() {
		// 对象池初始化
		PoolObjectManager.Instance.Init();

		// 显示信息
		ShowInfo();
	}

	// 销毁游戏图标的视频图标
	private void DestroyGameObjs() {
		// Only turns hover off on each shown item; the items stay in the list and the scene.
		if (UIGameItem_GameList != null) {
			for (int i = 0; i < UIGameItem_GameList.Count; i ++) {
				if (UIGameItem_GameList[i] != null) {
					UIGameItem_GameList[i].OnItemHover(false);
				}
			}
		}
	}

	// 显示游戏列表
	public void ShowInfo() {
		#region 按钮初始化
		// Resets both arrow sprites to their TweenAlpha start value. This runs on every ShowInfo
		// call, even after the list is built.
		UIBtn_Left.tweenTarget.GetComponent<UISprite>().alpha = UIBtn_Left.gameObject.GetComponent<TweenAlpha>().from;
		UIBtn_Right.tweenTarget.GetComponent<UISprite>().alpha = UIBtn_Right.gameObject.GetComponent<TweenAlpha>().from;
		#endregion 结束

		#region 游戏初始化
		// Items are built once. Later calls only get the button reset above.
		if (UIGameItem_GameList != null) {
			return;
		}

		// 先确定位置大小信息
		// 如果游戏数量小于5，则位置是可以先设定的
		if (GameInfoList.Count < 5) {
			New_MoveInfos = new MoveGameInfo[GameInfoList.Count];
			if (GameInfoList.Count == 1) {
				New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[2].Clone();
				MiddleIndex = 0;
			} else if (GameInfoList.Count == 2) {
				New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[2].Clone();
				New_MoveInfos[1] = (MoveGameInfo)Src_MoveInfos[3].Clone();
				MiddleIndex = 0;
			} else if (GameInfoList.Count == 3) {
				New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[1].Clone();
				New_MoveInfos[1] = (MoveGameInfo)Src_MoveInfos[2].Clone();
				New_MoveInfos[2] = (MoveGameInfo)Src_MoveInfos[3].Clone();
				MiddleIndex = 1;
			} else if (GameInfoList.Count == 4) {
				New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[1].Clone();
				New_MoveInfos[1] = (MoveGameInfo)Src_MoveInfos[2].Clone();
				New_MoveInfos[2] = (MoveGameInfo)Src_MoveInfos[3].Clone();
				New_MoveInfos[3] = (MoveGameInfo)Src_MoveInfos[4].Clone();
				MiddleIndex = 1;
			}
		} else {
			// 如果大于5， 则通过游戏数量分页ToggleGrid
			New_MoveInfos = new MoveGameInfo[5];
			for (int i = 0; i < 5; i ++) {
				New_MoveInfos[i] = (MoveGameInfo)Src_MoveInfos[i].Clone();
			}
			MiddleIndex = 2;
		}

		// 分页Toggle创建
		if (GameInfoList.Count > 5) {
			int pageNum = GameInfoList.Count / 5;
			if (GameInfoList.Count % 5 > 0) {
				pageNum ++;
			}
			for (int i = 0; i < pageNum; i ++) {
				GameObject toggle = Object.Instantiate(Pre_Page) as GameObject;
				toggle.name = "item" + i;
				toggle.transform.parent = Parent_Page;
				toggle.transform.localPosition = Vector3.zero;
				toggle.transform.localScale = Vector3.one;
				toggle.SetActive(true);
				UIPage page = toggle.GetComponent<UIPage>();
				page.PageIndex = i;
				page.ShowPage_CallBack = this.ShowPage;
				UIPageList.Add(page);
			}
			Parent_Page.GetComponent<UIGrid>().repositionNow = true;
		}

		// 游戏项目 列表显示
		UIGameItem_GameList = new List<UIGameItem_Base>(New_MoveInfos.Length);
		for (int i = 0; i < New_MoveInfos.Length; i ++) {
			UIGameItem_GameList.Add(null);
			CreateGameItem(GameInfoList[i], i);
		}
		#endregion 结束

	}

	#region 游戏下载完成更新
	/// <summary>
	/// 下载完成
	/// </summary>
	/// <param name="gameId">Game identifier.</param>
	public override void DownLoadComplete(uint gameId) {
		// Refreshes only the shown items whose GameID matches; if the list was never built, it
		// logs and returns.
		if (UIGameItem_GameList == null) {
			Debug.LogError ("UIGameItem_GameList==null");
			return;
		}

		Debug.Log ("下载完成操作，重新刷新界面" + gameId);
		// 刷新界面，重置状态
		for (int i = 0; i < UIGameItem_GameList.Count; i ++) {
			if (UIGameItem_GameList[i] != null && UIGameItem_GameList[i].GameInfo != null && UIGameItem_GameList[i].GameInfo.GameStruct.GameID == gameId) {
				UIGameItem_GameList[i].ShowInfo(true);
			}
		}
	}
	#endregion


	#region 创建游戏展示项
	// 创建游戏列表 显示的时候，只有后面几个是从对象池取的
	// 先判断有没有，再对应生成
	private void CreateGameItem(GameInfo gameInfo, int index) {
		MoveGameInfo mgInfo = New_MoveInfos[index];

		// The GameID text is both the pool key and the object's name, so a pooled object is reused
		// only for the same game.
		string gameName = gameInfo.GameStruct.GameID + string.Empty;
		bool isPoolObj = true;
		GameObject _goObj = null;
		_goObj = PoolObjectManager.Instance.GetObject(gameName);
		// 如果在对象池中找不到
		if (_goObj == null) {
			isPoolObj = false;
			_goObj = Object.Instantiate(Pre_GameItem) as GameObject;
		} 
		
		_goObj.SetActive(true);
		_goObj.transform.parent = Parent_GameItem;
		_goObj.transform.localPosition = mgInfo.Position;
		_goObj.transform.localScale = mgInfo.Scale;
		
		UILabel[] _labels = _goObj.GetComponentsInChildren<UILabel>();
		for (int i = 0, length = _labels.Length; i < length; i ++) {
			_labels[i].gameObject.SetActive(false);
			_labels[i].gameObject.SetActive(true);
		}
		_goObj.name = gameName;
		
		UIGameItem_Base gameItem = _goObj.GetComponent<UIGameItem_Base>();
		gameItem.GameInfo = gameInfo;
		gameItem.Index = index;
		gameItem.UIGameManager = this;
		// Depth comes from the slot, so nearer slots draw above farther ones.
		gameItem.UITexture_Game.depth = mgInfo.Depth;
		
		bool isHover = false;
		// Only the item in the middle slot is hovered. A new object gets ShowInfo with that hover
		// flag, while a pooled one only rechecks its state.
		if (index == MiddleIndex) {
			isHover = true;
			gameItem.OnItemHover(true);
		}
		
		if (!isPoolObj) {
			gameItem.ShowInfo(isHover);
		} else {
			gameItem.CheckGameItemState();
		}
		UIGameItem_GameList [index] = gameItem;
		
		// Selects the toggle for this game's page, skipped during page jumps. The index is
		// (SortIndex+1)/5 rounded up, minus 1: SortIndex 4 gives 5/5 = 1, so toggle 0; SortIndex 5
		// gives 1, plus 1 for the remainder, so toggle 1.
		if (MoveNum <= 0 && UIPageList.Count > 0) {
			int idx = (gameInfo.SortIndex + 1) / 5;
			if ((gameInfo.SortIndex + 1) % 5 > 0) {
				idx ++;
			}

			UIPageList[idx-1].MyToggle.value = true;
		}
	}
	#endregion 结束

	#region 切换游戏项目
	// 切换左边游戏
	private void OnBtnMoveLeft() {
		// The left button reveals the previous game. It runs IEOnBtnMoveRight, which shifts items
		// right and creates index 0 from SortIndex − 1. The ring effect is hidden until the move
		// ends.
		if (!IsMoveByButton) {
			IsMoveByButton = true;
			ShowOrHideParticle(false);
			SoundManager.Instance.PlaySound("ButtonClick");
			StartCoroutine(IEOnBtnMoveRight());
		}
	}
	
	/// <summary>
	/// Waits for the whole MoveLeft coroutine, then restores the effect and releases the button
	/// lock that OnBtnMoveRight took.
	/// </summary>
	private IEnumerator IEOnBtnMoveLeft() {
		yield return StartCoroutine(MoveLeft(SlowMoveTime));
		ShowOrHideParticle(true);
		IsMoveByButton = false;
	}
	
	// 切换右边游戏
	private void OnBtnMoveRight() {
		// Mirror of OnBtnMoveLeft: the right button shifts items left to bring in the next game.
		if (!IsMoveByButton) {
			IsMoveByButton = true;
			ShowOrHideParticle(false);
			SoundManager.Instance.PlaySound("ButtonClick");
			StartCoroutine(IEOnBtnMoveLeft());
		}
	}
	
	private IEnumerator IEOnBtnMoveRight() {
		yield return StartCoroutine(MoveRight(SlowMoveTime));
		ShowOrHideParticle(true);
		IsMoveByButton = false;
	}
	#endregion 结束

	private void OnBtnExit() {
		TSingleton<UIManager>.Instance.HidePanelAll();
		TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Login);
	}

	/// <summary>
	/// 显示或者隐藏特效
	/// </summary>
	/// <param name="isShow">If set to <c>true</c> is show.</param>
	public void ShowOrHideParticle(bool isShow) {
		// Activates the object before Play and stops before deactivating, so Play never runs on an
		// inactive object.
		if (isShow) {
			mObj_guanquan_EF.gameObject.SetActive(true);
			mObj_guanquan_EF.Play();
		} else {
			mObj_guanquan_EF.Stop();
			mObj_guanquan_EF.gameObject.SetActive(false);
		}
	}

	#region 切换游戏，（左右切换）
	/// <summary>
	/// 切换动画
	/// </summary>
	/// <returns>The each position.</returns>
	public override IEnumerator MoveLeft(float moveTime) {
		// Runs only when no move is active, the time is positive and there are at least two items;
		// otherwise it ends at once. The index 0 item leaving the view goes to the pool now, while
		// the others slide to the slot before theirs. The coroutine then yields each frame until
		// Update drains MoveTimeLeft.
		if (MoveTimeLeft <= 0 && moveTime > 0 && UIGameItem_GameList.Count > 1) {
			// 先获取对应位置的GameGrid
			// 如果为对象池中复用的对象，则回收利旧
			PoolObjectManager.Instance.PoolObject(UIGameItem_GameList [0].gameObject);
			MoveTimeLeft = moveTime;
			MoveTimeHalfLeft = MoveTimeLeft / 2;
			MoveDirection = MOVEDIRECTION.MOVE_LEFT;
			
			for (int i = 1; i < UIGameItem_GameList.Count; i ++) {
				UIGameItem_GameList[i].StartMove(New_MoveInfos[i - 1], moveTime);
			}
			while (MoveTimeLeft > 0) {
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	public override IEnumerator MoveRight(float moveTime) {
		// Mirror of MoveLeft: the last item is pooled and each other item slides one slot toward
		// the end. The shift waits for moveTime / 1.6 instead of half.
		if (MoveTimeLeft <= 0 && moveTime > 0 && UIGameItem_GameList.Count > 1) {
			// 先获取对应位置的GameGrid
			PoolObjectManager.Instance.PoolObject(UIGameItem_GameList[UIGameItem_GameList.Count - 1].gameObject);
			MoveTimeLeft = moveTime;
			MoveTimeHalfLeft = MoveTimeLeft / 1.6f;
			MoveDirection = MOVEDIRECTION.MOVE_RIGHT;
			
			for (int i = 0; i < UIGameItem_GameList.Count - 1; i ++) {
				UIGameItem_GameList[i].StartMove(New_MoveInfos[i + 1], moveTime);
			}
			while (MoveTimeLeft > 0) {
				yield return new WaitForEndOfFrame();
			}
		}
	}
	#endregion 结束

	#region 左右滑动切换游戏
	/// <summary>
	/// Mouse-down position in this panel's local space, compared against the release position.
	/// </summary>
	private Vector3 MouseClick = Vector3.zero;
	#endregion 结束

	/// <summary>
	/// True between a press and its release. Update clears it whenever IsCanMove is false, so a
	/// release after a blocked period does not count as a swipe.
	/// </summary>
	private bool ISOnClick = false;

	// Update is called once per frame
	void Update () {
		if (MoveTimeLeft > 0) {
			MoveTimeLeft -= Time.deltaTime;
		}
		
		if (MoveTimeHalfLeft > 0) {
			MoveTimeHalfLeft -= Time.deltaTime;
			// Moving left: entries shift down one place with their Index updated. The last entry
			// still refers to the old last item, whose SortIndex + 1 picks the new game, wrapping
			// to 0. With 7 games and a last SortIndex of 6, this gives GameInfoList[0].
			if (MoveTimeHalfLeft <= 0) {
				// 如果往左移动
				if (MoveDirection == MOVEDIRECTION.MOVE_LEFT) {
					for (int i = 1; i < UIGameItem_GameList.Count; i ++) {
						UIGameItem_GameList[i - 1] = UIGameItem_GameList[i];
						UIGameItem_GameList[i - 1].Index = i - 1;
					}
					GameInfo gameInfo = null;
					if (UIGameItem_GameList[New_MoveInfos.Length - 1].GameInfo.SortIndex + 1 < GameInfoList.Count) {
						gameInfo = GameInfoList[UIGameItem_GameList[New_MoveInfos.Length - 1].GameInfo.SortIndex + 1];
					} else {
						gameInfo = GameInfoList[0];
					}
					CreateGameItem(gameInfo, New_MoveInfos.Length-1);
				} else {
					// Moving right: entries shift up, and the new first game is the old first
					// SortIndex − 1. SortIndex 0 wraps to the last game.
					for (int i = UIGameItem_GameList.Count - 1; i > 0; i --) {
						UIGameItem_GameList[i] = UIGameItem_GameList[i - 1];
						UIGameItem_GameList[i].Index = i;
					}
					GameInfo gameInfo = null;
					if (UIGameItem_GameList[0].GameInfo.SortIndex - 1 >= 0) {
						gameInfo = GameInfoList[UIGameItem_GameList[0].GameInfo.SortIndex - 1];
					} else {
						gameInfo = GameInfoList[GameInfoList.Count - 1];
					}
					CreateGameItem(gameInfo, 0);
				}
			}
		} else if (IsCanMove) {
			// 如果不是本来就在移动的状态，检测左右滑动，来确定滑动方向
			if (Input.GetMouseButtonDown (0)) {
				MouseClick = transform.InverseTransformPoint (Input.mousePosition);
				ISOnClick = true;
			}

			if (Input.GetMouseButtonUp (0)) {
				Vector3 tempClick = transform.InverseTransformPoint (Input.mousePosition);
				// Horizontal drag in local units, scaled by 0.002. Beyond +80 it takes the
				// left-button path, and below −80 the right-button path.
				float offsetX = ( tempClick.x - MouseClick.x) * 0.002f;

				if(ISOnClick)
				{
					ISOnClick = false;
					if (offsetX > 80f) {

						OnBtnMoveLeft ();
					} else if (offsetX < -80f) {
						OnBtnMoveRight ();
					}
				}
			}
		}

		if (!IsCanMove && ISOnClick) {
			ISOnClick = false;
		}
	}

	#region 点击下方的切换界面
	/// <summary>
	/// 点击切换到某个index
	/// </summary>
	/// <param name="pageIndex">Page index.</param>
	public void ShowPage(int pageIndex) {
		// CurrentPageIndex is updated before the IsMoveByButton check, so a blocked request still
		// records the new page.
		int pageOffset = pageIndex - CurrentPageIndex;
		if (pageOffset == 0) {
			return;
		}
		
		CurrentPageIndex = pageIndex;
		
		// 如果按钮按下状态,不切换
		if (IsMoveByButton) {
			return;
		}
		
		List<int> sortIndexList = new List<int>();
		
		// Builds the target five SortIndexes: page*5 through page*5+4, or the last five games when
		// the page runs past the end. For 12 games, page 2 gives 7–11.
		if( pageIndex*5+5 > GameInfoList.Count)
		{
			for(int i = 5; i > 0 ;i--)
			{
				sortIndexList.Add(GameInfoList.Count - i);
			}
		}
		else
		{
			for(int i = pageIndex*5;  i < pageIndex*5 + 5; i ++)
			{
				sortIndexList.Add(i);
			}
		}
		
		// 如果当前item中有的那就不动
		int sameNum = 0;
		for(int i = 0 ; i < UIGameItem_GameList.Count; i++)
		{
			for(int m = 0; m < sortIndexList.Count; m ++)
			{
				if(UIGameItem_GameList[i].GameInfo.SortIndex == sortIndexList[m])
				{
					sameNum++;
				}
			}
		}
		
		if (sameNum == 5) {
			return;
		}

		// 已有的项不在移动方向一端时，全部重新移动
		if (sameNum > 0) {
			if (pageOffset > 0) {
				if (!sortIndexList.Contains(UIGameItem_GameList[UIGameItem_GameList.Count - 1].GameInfo.SortIndex)) {
					sameNum = 0;
				}
			} else if (!sortIndexList.Contains(UIGameItem_GameList[0].GameInfo.SortIndex)) {
				sameNum = 0;
			}
		}

		// Steps = 5 − overlap. For example, with 5–9 shown and a target of 7–11, the overlap is 3
		// and 9 is in the target, so there are 2 steps and CurrentGameIndex becomes 10.
		MoveNum = sortIndexList.Count - sameNum;
		
		if (pageOffset > 0) {
			PageMoveDirection = MOVEDIRECTION.MOVE_RIGHT;
			
			CurrentGameIndex = sortIndexList[0 + sameNum];
		} else {
			PageMoveDirection = MOVEDIRECTION.MOVE_LEFT;
			CurrentGameIndex = sortIndexList[sortIndexList.Count - 1 - sameNum] ;
		}
		StartCoroutine (MovePage());
	}
	
	private IEnumerator MovePage () {
		// moveSteps is captured before the loop because MoveNum falls each step. Each step gets
		// SlowMoveTime / moveSteps, so the whole jump takes about SlowMoveTime. MoveNum also falls
		// when a step's guard makes it return at once.
		int moveSteps = MoveNum;
		while (MoveNum > 0) {
			if (PageMoveDirection == MOVEDIRECTION.MOVE_LEFT) {
				yield return StartCoroutine(MoveRight(SlowMoveTime / moveSteps));
				CurrentGameIndex --;
			} else {
				yield return StartCoroutine(MoveLeft(SlowMoveTime / moveSteps));
				CurrentGameIndex ++;
			}
			MoveNum --;
		}
	}
	#endregion 结束
	
	#region 公用接口
	public override void ShowPanel(System.Action action=null)
	{
		// Gives both particle materials the panel's RenderQ so the effects sort with this panel's
		// UI after its depth is reset.
		TSingleton<UIManager>.Instance.ReSetPanelDepth (UIPanelDefine.PanelID.Hall_New);
		int q = RenderQ;
		if (mObj_guanquan_EF)
			mObj_guanquan_EF.renderer.material.renderQueue = q;
		if (mEffect_Light)
			mEffect_Light.renderer.material.renderQueue = q;
		base.ShowPanel (action);
	}

	public override void HidePanel(System.Action action=null)
	{
		// 面板销毁前 重置游戏列表动画
		DestroyGameObjs ();
		base.HidePanel (action);
	}
	#endregion 结束

	#region 主界面特效与UI是否显示控制
	// 聊天界面中 隐藏特效节省资源
	public void SetEffectVisible(bool val)
	{
		// Toggles the whole Effects node, covering both particle systems.
		mGO_Effect.SetActive (val);
	}
	#endregion 结束
}
