/*
 * Builds and pages a grid of desk tiles for the current room. ShowInfo rebuilds every tile from
 * GameManager's desk dictionary, ReflushPlayerData refreshes existing tiles, RenewDeskList adds
 * tiles in place, and a click on a tile requests that desk's first free seat. Tiles sit two to a
 * row and PageSize to a page, and each page is two ItemDistanceX wide. ShowCurrPage sets a target
 * for each page change and Update slides PnlShow towards it. Horizontal mouse drags pick the
 * previous or next page; reaching the last page while IsGetAllDesk is false asks the room panel
 * for more desks instead of moving.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIDesk_104 : UIDesk_Base {
	public UIButton BtnBack;
	/// <summary>
	/// Column spacing. A page spans two columns, so its width is 2 * ItemDistanceX, which is 1280
	/// at the default.
	/// </summary>
	public int ItemDistanceX = 640;
	/// <summary>
	/// Row spacing. Rows go downward, so row r of a page sits at y = -r * ItemDistanceY.
	/// </summary>
	public int ItemDistanceY = 200;
	public GameObject ItemPrefab;
	/// <summary>
	/// Filler tile placed after a lone desk on the last page; it is kept in _itemsTemp, not
	/// _deskItems.
	/// </summary>
	public GameObject ItemPrefabEmpty;
	/// <summary>
	/// Desks per page. With two columns, the default of 6 gives three rows.
	/// </summary>
	public int PageSize = 6;
	public Transform ItemFather;
	public UIPanel PnlShow;
	private UIScrollView _pnlShowScorllView;
	/// <summary>
	/// The scroll view's horizontal scroll bar; ShowInfo sets it back to 0 when it rebuilds the
	/// grid.
	/// </summary>
	protected UIProgressBar _sld;
	public UILabel LblName;
	public UIPageIndex_104 PageIndex104;
	/// <summary>
	/// Number of pages, the ceiling of desk count over PageSize; 7 desks with PageSize 6 give 2.
	/// </summary>
	protected int PageCount;
	/// <summary>
	/// Tile components for real desks. Seat updates search them by DeskIndex, and DestroyDeskObjs
	/// destroys them.
	/// </summary>
	protected readonly List<DeskItem_104> _deskItems = new List<DeskItem_104>();
	/// <summary>
	/// Filler objects, destroyed separately because they carry no DeskItem_104.
	/// </summary>
	protected readonly List<GameObject> _itemsTemp = new List<GameObject>();

	/// <summary>
	/// Wires the back button and caches the scroll view and its scroll bar. A missing reference is
	/// only logged, and with no PnlShow, _sld stays null.
	/// </summary>
	protected override void InitUI () {
		if (BtnBack) {
			EventDelegate.Set (BtnBack.onClick, new EventDelegate.Callback (this.OnBtnReturnCallback));
		} else {
			Debuger.LogError ("BtnBack is NULL!");
		}
		if (PnlShow) {
			_pnlShowScorllView = PnlShow.GetComponent<UIScrollView> ();
			_sld = _pnlShowScorllView.horizontalScrollBar;
		} else {
			Debuger.LogError ("_pnlShowScorllView can't find");
		}
	}

	/// <summary>
	/// 游戏界面返回按钮事件回调
	/// </summary>
	public virtual void OnBtnReturnCallback () {
		// Sends a logout request for the current room. The user id comes from User, and the game
		// and room ids come from GameManager's entry info, narrowed to short.
		SoundManager.Instance.PlaySound ("ButtonClick");
		NetController.Instance.ReqLogoutRoom (TSingleton<User>.Instance.UserInfo.uiUserID, 
			(short)GameManager.Instance.mEnterGameInfo.m_usGameID, 
			(short)GameManager.Instance.mEnterGameInfo.m_usRoomID);
	}

	/// <summary>
	/// 响应Android返回键事件
	/// </summary>
	public override void OnQuitGameBackAction () {
		// The Android back key only hides the two hall panels; unlike the back button, it sends no
		// logout request.
		TSingleton<UIManager>.Instance.HidePanel (UIPanelDefine.PanelID.Hall_Game);
		TSingleton<UIManager>.Instance.HidePanel (UIPanelDefine.PanelID.Hall_New);
	}

	public override void HidePanel (System.Action action = null) {
		base.HidePanel (action);
	}

	public override void ShowPanel (System.Action action = null) {
		base.ShowPanel (action);
		if (PnlShow) {
			// Keeps the scrolling desk panel one depth above this panel so the tiles draw on top
			// of it.
			PnlShow.depth = Depth + 1;
		}
	}

	/// <summary>
	/// Returns the scroll panel to page 0. Scrolling moves the panel's position and its clip offset
	/// in opposite directions, so both are zeroed together.
	/// </summary>
	private void ResetToPageStart () {
		if (PnlShow) {
			PnlShow.transform.localPosition = Vector3.zero;
			PnlShow.clipOffset = Vector3.zero;
		}
	}

	/// <summary>
	/// Rebuilds the whole grid from scratch. When there is no current room, nothing happens after
	/// the depth change.
	/// </summary>
	public override void ShowInfo () {
		TSingleton<UIManager>.Instance.HidePanel (UIPanelDefine.PanelID.Hall_Game);
		TSingleton<UIManager>.Instance.HidePanel (UIPanelDefine.PanelID.Hall_New);
		if (PnlShow) {
			PnlShow.depth = Depth + 1;
		}
		RoomInfo curRoomInfo = GameManager.Instance.CurrentRoomInfo;
		if (curRoomInfo != null) {
			CurrentPageIndex = 0;
			if (LblName) {
				LblName.text = curRoomInfo.szGameRoomName;
			}
			// Old tiles are destroyed first so the new ones, named by desk key, do not sit beside
			// stale ones.
			DestroyDeskObjs ();
			if (_sld) {
				_sld.value = 0;
			}
			if (DeskNumList == null) {
				DeskNumList = new List<int> ();
			}
			DeskNumList.Clear ();
			int numTemp = 0;
			// DeskNumList, and therefore the tile order, follows the dictionary's key enumeration
			// order.
			foreach (int deskIndex in GameManager.Instance.DicDeskList.Keys) {
				DeskNumList.Add (deskIndex);
			}
			numTemp = DeskNumList.Count;
			for (int i = 0; i < numTemp; ++i) {
				GameObject prefab_SelectGame = Instantiate (ItemPrefab) as GameObject;
				if (prefab_SelectGame) {
					UIEventListener uiListener = UIEventListener.Get (prefab_SelectGame);
					DeskInfo tmpInfo = GameManager.Instance.DicDeskList [DeskNumList [i]];
					// The desk's own DeskIndex is stored on the listener so OnBtnEnterDesk can
					// look the desk up again on click.
					uiListener.parameter = tmpInfo.DeskIndex;
					uiListener.onClick = OnBtnEnterDesk;
					// Position trace with PageSize 6, X 640 and Y 200: i = 4 gives x 0, y -400
					// (third row, left), and i = 7 gives x 640 + 1280 = 1920, y 0 (second page,
					// first row, right). For i below 2 the row is 0 anyway.
					Vector3 posTmep = Vector3.zero;
					if (i % 2 != 0) {
						posTmep.x += ItemDistanceX;
					}
					if (i / 2 > 0) {
						int yTemp = i % (PageSize);
						posTmep.y += (yTemp / 2) * ItemDistanceY * (-1);
					}
					if (i / PageSize > 0) {
						posTmep.x += (i / PageSize) * ItemDistanceX * 2;
					}
					prefab_SelectGame.transform.parent = ItemFather;
					prefab_SelectGame.transform.localPosition = posTmep;
					prefab_SelectGame.transform.localScale = Vector3.one;
					// The name is the desk key, which lets RenewDeskList find an existing tile
					// with FindChild.
					prefab_SelectGame.name = string.Empty + DeskNumList [i];
					DeskItem_104 item = prefab_SelectGame.GetComponent<DeskItem_104> ();
					if (item != null) {
						item.InitItem (tmpInfo);
						_deskItems.Add (item);
					}
					// When the last page holds a single desk, a filler tile goes one column to its
					// right. With 7 desks, the seventh sits at x 1280 and the filler at x 1920.
					if (numTemp % PageSize == 1 && i == (numTemp - 1)) {
						GameObject empty_GameItem = Instantiate (ItemPrefabEmpty) as GameObject;
						if (empty_GameItem) {
							empty_GameItem.transform.parent = ItemFather;
							posTmep.x += ItemDistanceX;
							empty_GameItem.transform.localPosition = posTmep;
							empty_GameItem.transform.localScale = Vector3.one;
							_itemsTemp.Add (empty_GameItem);
						}
					}
				}
			}
			// This must run before IsCanMove is set, because it clears IsCanMove, CurrentPageIndex
			// and IsGetAllDesk.
			ResetPageInitData ();
			numTemp = DeskNumList.Count;
			PageCount = numTemp % PageSize == 0 ? numTemp / PageSize : numTemp / PageSize + 1;
			// Dragging is enabled only when there are more desks than fit on one page.
			IsCanMove = numTemp > PageSize;
			ShowCurrPage (0);
		}
	}

	/// <summary>
	/// Handles a tile click. A room whose level flag is 1 is an experience game; without remaining
	/// experience time, a notice is shown and no request is sent.
	/// </summary>
	protected void OnBtnEnterDesk (GameObject go) {
		LevelStruct levelInfo = GameManager.Instance.m_GameLevelInfo [GameManager.Instance.CurrentRoomInfo.iRoomLevel];
		if (levelInfo.m_nFlag == 1) {
			GameManager.Instance.isExperienceGame = true;
			if (!GameManager.Instance.CanEnterExperienceGame ()) {
				TSingleton<UIManager>.Instance.ShowNotifyMessage ("你的体验时间不足，无法进行游戏", delegate() {
					return;
				}); 
				return;
			}
		}
		// Reads back the DeskIndex stored on the tile and looks the desk up by it in DicDeskList.
		int tmpId = (int)UIEventListener.Get (go).parameter;
		DeskInfo tmpInfo = GameManager.Instance.DicDeskList [tmpId];
		if (tmpInfo != null) {
			KeyValuePair<int, int> kvp = GetEmptyDeskInfo (tmpInfo);
			// A seat index of -1 from GetEmptyDeskInfo means every seat is taken, so the room-full
			// note is shown instead.
			if (kvp.Key > -1 && kvp.Value > -1) {
				// The loading screen coroutine starts before the join request is sent.
				IEnumerator iEnumerator = GameManager.Instance.ShowGameLoading ();
				StartCoroutine (iEnumerator);
				int uiUserID = TSingleton<User>.Instance.UserInfo.uiUserID;
				ushort usGameID = GameManager.Instance.CurrentRoomInfo.bDstFE;
				ushort usRoomID = (ushort)GameManager.Instance.CurrentRoomInfo.uRoomID;
				ushort usDeskIndex = (ushort)kvp.Key;
				ushort usDeskStation = (ushort)kvp.Value;
				long iMoeny = TSingleton<User>.Instance.UserInfo.iMoney;
				int iPlayerPwd = 0;
				string pName = TSingleton<User>.Instance.UserInfo.szNickName;
				ushort usBoy = TSingleton<User>.Instance.UserInfo.bBoy ? (ushort)1 : (ushort)0; 
				// Message id derived from the game id for the GET_GAME_INFO step of entering a
				// game.
				int usMessage = CommonManager.GetMessageID (usGameID, EnterGameMsgType.GET_GAME_INFO);
				NetController.Instance.ReqChooseDeskEnterGame (uiUserID, 
					usGameID, usRoomID, usDeskIndex, usDeskStation, iMoeny, iPlayerPwd, pName,
					usBoy, usGameID, usMessage);

				var desk = GetUserOnStation (kvp.Key, kvp.Value);
				if (desk != null) {
					Debuger.LogTip ("UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey(Not_And_I_Togethre));");
				}
			} else {
				TSingleton<UIManager>.Instance.ShowNoteMessage (TextManager.GetTextByKey ("RoomFull"), 0.5f);
			}
		} 
	}

	/// <summary>
	/// Returns DeskIndex with the first seat whose DeskUsers entry is null, or with -1 when no seat
	/// is free or the array is empty. Seats [user, null, null] give seat 1.
	/// </summary>
	private KeyValuePair<int, int> GetEmptyDeskInfo (DeskInfo info) {
		KeyValuePair<int, int> kvp = new KeyValuePair<int, int> (info.DeskIndex, -1); 
		for (int i = 0; i < info.DeskUsers.Length; ++i) {
			if (info.DeskUsers [i] == null) {
				kvp = new KeyValuePair<int, int> (info.DeskIndex, i);
				break;
			}
		}
		return kvp;
	}

	/// <summary>
	/// 刷新玩家数据，比分，当前金额，等。
	/// </summary>
	public override void ReflushPlayerData () {
		// With no tiles yet, it falls back to a full ShowInfo rebuild.
		if (_deskItems == null || _deskItems.Count == 0) {
			ShowInfo ();
			return;
		}
		if (DeskNumList == null) {
			DeskNumList = new List<int> ();
		}
		DeskNumList.Clear ();
		int numTemp = 0;
		foreach (int deskIndex in GameManager.Instance.DicDeskList.Keys) {
			DeskNumList.Add (deskIndex);
		}
		numTemp = DeskNumList.Count;
		// Only desks that already have a tile are refreshed; a new key in the dictionary gets no
		// tile here.
		for (int i = 0; i < numTemp; ++i) {
			DeskInfo tmpInfo = GameManager.Instance.DicDeskList [DeskNumList [i]];
			var item = _deskItems.Find ((DeskItem_104 desk) => {
				return desk.DeskIndex == DeskNumList [i];
			});
			if (item) {
				item.InitItem (tmpInfo);
			}
		}
	}

	/// <summary>
	/// Extends the grid after the desk dictionary has changed, keeping existing tiles. deskNum
	/// holds the count from before DeskNumList is rebuilt and tells whether desks were added.
	/// </summary>
	public override void RenewDeskList () {
		int deskNum = DeskNumList.Count;
		if (DeskNumList == null) {
			DeskNumList = new List<int> ();
		}
		DeskNumList.Clear ();
		foreach (int deskIndex in GameManager.Instance.DicDeskList.Keys) {
			DeskNumList.Add (deskIndex);
		}
		int numTemp = DeskNumList.Count;
		// When desks were added, the old lone last desk is no longer alone, so all filler tiles
		// are destroyed before new tiles take their slots.
		if (numTemp > deskNum) {
			for (int j = _itemsTemp.Count - 1; j >= 0; --j) {
				if (_itemsTemp [j]) {
					DestroyImmediate (_itemsTemp [j]);
				}
			}
			_itemsTemp.Clear ();
		}
		// Only indices from the page after the current one onward are visited; with
		// CurrentPageIndex 1 and PageSize 6, the loop starts at 12.
		for (int i = (CurrentPageIndex + 1) * PageSize; i < numTemp; ++i) {
			// An existing tile is found by its desk-key name and reused. Only missing tiles are
			// created and positioned, using the same layout as ShowInfo.
			Transform tf = ItemFather.FindChild (string.Empty + DeskNumList [i]);
			GameObject prefab_SelectGame = null;
			DeskInfo tmpInfo = GameManager.Instance.DicDeskList [DeskNumList [i]];
			Vector3 posTmep = Vector3.zero;
			if (tf == null) {
				prefab_SelectGame = Instantiate (ItemPrefab) as GameObject;
				UIEventListener uiListener = UIEventListener.Get (prefab_SelectGame);
				uiListener.parameter = tmpInfo.DeskIndex;
				uiListener.onClick = OnBtnEnterDesk;
				if (i % 2 != 0) {
					posTmep.x += ItemDistanceX;
				}
				if (i / 2 > 0) {
					int yTemp = i % (PageSize);
					posTmep.y += (yTemp / 2) * ItemDistanceY * (-1);
				}
				if (i / PageSize > 0) {
					posTmep.x += (i / PageSize) * ItemDistanceX * 2;
				}
				prefab_SelectGame.transform.parent = ItemFather;
				prefab_SelectGame.transform.localPosition = posTmep;
				prefab_SelectGame.transform.localScale = Vector3.one;
			} else {
				prefab_SelectGame = tf.gameObject;
			}
			prefab_SelectGame.name = string.Empty + DeskNumList [i];
			DeskItem_104 item = prefab_SelectGame.GetComponent<DeskItem_104> ();
			if (item != null) {
				item.InitItem (tmpInfo);
				_deskItems.Add (item);
			}
			if (numTemp % PageSize == 1 && i == (numTemp - 1)) {
				GameObject empty_GameItem = Instantiate (ItemPrefabEmpty) as GameObject;
				if (empty_GameItem) {
					empty_GameItem.transform.parent = ItemFather;
					posTmep.x += ItemDistanceX;
					empty_GameItem.transform.localPosition = posTmep;
					empty_GameItem.transform.localScale = Vector3.one;
					_itemsTemp.Add (empty_GameItem);
				}
			}
		}
		// Same ceiling page count as in ShowInfo, recomputed for the new desk count.
		PageCount = numTemp % PageSize == 0 ? numTemp / PageSize : numTemp / PageSize + 1;
		IsCanMove = numTemp > PageSize;
		// Moves to the page after the current one, capped at the last page.
		CurrentPageIndex = Mathf.Max (0, Mathf.Min (PageCount - 1, CurrentPageIndex + 1));
		Debuger.LogTip ("CurrentPageIndex=" + CurrentPageIndex);
		ShowCurrPage (CurrentPageIndex);
	}

	/// <summary>
	/// 消解所有的桌子预设物
	/// </summary>
	public override void DestroyDeskObjs () {
		for (int i = _deskItems.Count - 1; i >= 0; --i) {
			DeskItem_104 item = _deskItems [i];
			if (item) {
				DestroyImmediate (item.gameObject);
			}
		}
		_deskItems.Clear ();
		for (int i = _itemsTemp.Count - 1; i >= 0; --i) {
			GameObject go = _itemsTemp [i];
			if (go) {
				DestroyImmediate (go);
			}
		}
		_itemsTemp.Clear ();
	}

	/// <summary>
	/// Finds the first tile whose DeskIndex matches and calls its Add; the user data is only
	/// logged. With no matching tile nothing changes.
	/// </summary>
	public override void UpdateSitDown (int deskIndex, SUserBaseInfo user) {
		Debug.Log ("玩家坐下 deskIndex=" + deskIndex);
		var item = _deskItems.Find ((DeskItem_104 desk) => {
			return desk.DeskIndex == deskIndex;
		});
		if (item) {
			item.Add ();
		}
	}

	/// <summary>
	/// Same lookup as UpdateSitDown, calling Remove on the tile. userID is not used, and
	/// deskStation is only logged.
	/// </summary>
	public override void UpdateSitUp (int deskIndex, int userID, int deskStation) {
		Debug.Log ("玩家起身  deskIndex=" + deskIndex + " deskStation=" + deskStation);
		var item = _deskItems.Find ((DeskItem_104 desk) => {
			return desk.DeskIndex == deskIndex;
		});
		if (item) {
			item.Remove ();
		}
	}

    /// <summary>
    /// Target panel position for the current slide; its x is -page * 2 * ItemDistanceX.
    /// </summary>
    private Vector3 TargetLocalPos = Vector3.zero;
    /// <summary>
    /// Matching clip offset, the absolute value of the target x, so the clip window follows the
    /// panel.
    /// </summary>
    private Vector2 TargetClipOffset = Vector3.zero;

    /// <summary>
    /// Remaining slide time; when it runs out, Update snaps the panel to the target.
    /// </summary>
    private float TimeLeft = 0.0f;
    private float MoveSpeed = 0.0f;
    /// <summary>
    /// Mouse-down point in this object's local space, used to measure drag distance on release.
    /// </summary>
    private Vector3 MouseClick = Vector3.zero;
    /// <summary>
    /// True between a counted mouse-down and its release.
    /// </summary>
    private bool ISOnClick = false;
    /// <summary>
    /// Scaled drag distance, (release x - press x) * 0.002.
    /// </summary>
    private float MouseDrow_ = 0;
    static NGUIButtonEvent.ButtonEvent ane;

    /// <summary>
    /// Clears the slide and drag state along with IsCanMove, CanButtonMove and IsGetAllDesk.
    /// ShowInfo calls it before recomputing the page count.
    /// </summary>
    public void ResetPageInitData () {
        this.TargetLocalPos = Vector3.zero;
        this.TargetClipOffset = Vector3.zero;

        this.MoveSpeed = 0.0f;
        IsCanMove = false;
        this.CurrentPageIndex = 0;
        this.TimeLeft = 0;

        MouseClick = Vector3.zero;
        ISOnClick = false;
        MouseDrow_ = 0;
        this.CanButtonMove = false;
        IsGetAllDesk = false;

    }

    /// <summary>
    /// Starts a slide to pageIndex. Page 2 with ItemDistanceX 640 gives target x -2560 and clip
    /// offset 2560; x is clamped between -PageCount * 2 * ItemDistanceX and 0.
    /// </summary>
    protected virtual void ShowCurrPage (int pageIndex) {
        this.CurrentPageIndex = pageIndex;
        if (PageIndex104) {
            PageIndex104.UpdatePageIndex (true, CurrentPageIndex, PageCount);
        } else {
            Debuger.LogError ("PageIndex104 is NULL");
        }
        float localPosX = -this.CurrentPageIndex * ItemDistanceX * 2;
        if (localPosX > 0)
            localPosX = 0;
        if (localPosX < -(this.PageCount) * ItemDistanceX * 2)
            localPosX = -(this.PageCount) * ItemDistanceX * 2;

        this.TargetLocalPos = new Vector3 (localPosX, 0, 0);
        this.TargetClipOffset = new Vector2 (Mathf.Abs (localPosX), 0);

        // At 3000 units per second for 0.35 s the panel moves at most 1050 units, less than the
        // default 1280 page width, so Update's final snap completes the move.
        this.TimeLeft = 0.35f;
        this.MoveSpeed = 3000.0f;

        // While CanButtonMove is set, Update animates the panel and ignores drag input until the
        // slide ends.
        this.CanButtonMove = true;
    }

    /// <summary>
    /// Each frame either advances the slide or reads drags. Position and clip offset step by the
    /// same amount towards their targets.
    /// </summary>
    void Update () {
        if (CanButtonMove) {
            if (this.TimeLeft > 0.0f) {
                float shiftPoster = Time.deltaTime * this.MoveSpeed;
                PnlShow.transform.localPosition = Vector3.MoveTowards (PnlShow.transform.localPosition, this.TargetLocalPos, shiftPoster);
                PnlShow.clipOffset = Vector2.MoveTowards (PnlShow.clipOffset, this.TargetClipOffset, shiftPoster);
                this.TimeLeft -= Time.deltaTime;
                // When time runs out, the panel is placed exactly on target and drag input is
                // enabled again.
                if (this.TimeLeft <= 0.0) {
                    this.CanButtonMove = false;
                    PnlShow.transform.localPosition = this.TargetLocalPos;
                    PnlShow.clipOffset = this.TargetClipOffset;
                    this.TimeLeft = 0.3f;
                    ISOnClick = false;
                    MouseDrow_ = 0;
                    IsCanMove = true;
                    // On page 0 the panel is also zeroed through ResetToPageStart.
                    if (CurrentPageIndex == 0) {
                        ResetToPageStart ();
                    }
                }
            }
        } else if (IsCanMove) {
            if (Input.GetMouseButtonDown (0)) {
                MouseClick = transform.InverseTransformPoint (Input.mousePosition);
                ISOnClick = true;
            }
            if (Input.GetMouseButtonUp (0) && ISOnClick == true) {
                ISOnClick = false;
                Vector3 pos = transform.InverseTransformPoint (Input.mousePosition);
                // Example: a release 50000 units right of the press gives 100, which is above 80
                // and selects the previous page. Any drag between -80 and 80 shows the current
                // page again so the panel settles back.
                MouseDrow_ = (pos.x - MouseClick.x) * 0.002f;
                if (MouseDrow_ > 80) {
                    // 选择上一页
                    int howPageIndex = 0;
                    if (OnLeftCal (ref howPageIndex)) {
                        ShowCurrPage (howPageIndex);
                    }
                } else if (MouseDrow_ < -80) {
                    // 选择下一页
                    int howPageIndex = 0;
                    // OnRightCal returns false when it has already moved the page itself or
                    // started a desk request, so nothing more is done here.
                    if (OnRightCal (ref howPageIndex)) {
                        ShowCurrPage (howPageIndex);
                    }
                } else {
                    ShowCurrPage (CurrentPageIndex);
                }
            }
        } else if (ISOnClick == true) {
            // When dragging is disabled, a pending press is dropped so a later release is not read
            // as a drag.
            ISOnClick = false;
        }
    }

    #region 更改原有的算法

    /// <summary>
    /// 点击左按钮事件判断
    /// </summary>
    /// <param name="curPageIndex">输出下一页页面索引</param>
    /// <returns>返回是否允许点击</returns>
    protected override bool OnLeftCal (ref int curPageIndex) {
        // Previous page, clamped into 0..PageCount-1. On page 0 it stays 0, and the method always
        // returns true.
        int pageIndex = CurrentPageIndex - 1;
        if (pageIndex < 0) {
            pageIndex = 0;
        } else if (pageIndex >= PageCount) {
            pageIndex = PageCount - 1;
        }

        Debuger.LogTip ("@@@@@@  PageCount " + PageCount + " pageIndex:" + pageIndex);
        curPageIndex = pageIndex;
        return true;
    }

    /// <summary>
    /// 点击右按钮事件判断
    /// </summary>
    /// <param name="curPageIndex">输出下一页页面索引</param>
    /// <returns>返回是否允许点击</returns>
    protected override bool OnRightCal (ref int curPageIndex) {
        // Next page. Once it would reach the last page (index >= PageCount - 1), it either moves
        // itself or requests more desks; with PageCount 3 and page 1, index 2 already takes that
        // branch.
        int pageIndex = CurrentPageIndex + 1;

        if (pageIndex >= PageCount - 1) {
            // With all desks loaded, stepping past the end wraps to page 0 and stepping onto the
            // last page shows it. The slide starts here, so it returns false.
            if (IsGetAllDesk) {
                if (pageIndex >= PageCount) {
                    CurrentPageIndex = 0;
                    ShowCurrPage (CurrentPageIndex);
                } else {
                    ShowCurrPage (pageIndex);
                }
                return false;
            } else {
                // IsReqDesking allows only one desk request at a time. While the request runs,
                // dragging is off and the room panel is asked for desks, given the current count.
                if (!IsReqDesking) {
                    IsCanMove = false;
                    IsReqDesking = true;
                    TSingleton<UIManager>.Instance.ShowNetWorkMessage (TextManager.GetTextByKey ("Pull_List_Table"), 2,TextManager.GetTextByKey("Request_Failure_Check_Network"));
                    UIRoom_Base room = TSingleton<UIManager>.Instance.GetUIPanel (UIPanelDefine.PanelID.Hall_Room, true) as UIRoom_Base;
                    if (room != null) {
                        Debuger.LogTip ("请求前桌子数：" + DeskNumList.Count);
                        room.RequsetDeskList (DeskNumList.Count);
                    }
                }
                return false;
            }
        }
        curPageIndex = pageIndex;
        return true;
    }

    #endregion
}
