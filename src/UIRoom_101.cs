/*
 * Room selection screen for the current game. ShowInfo finds that game in GameManager, shows
 * either the fish backdrop or the other backdrop, and lists rooms from DicGameRoomList starting at
 * the given index. The left and right buttons, or a horizontal drag, change CurrentRoomIndex
 * through the base class's OnLeftCal and OnRightCal. The screen then redraws the centre room and
 * its wrapped neighbours and plays the blur clip. The centre button enters the current room
 * through the base class. Showing the panel hides the hall game panel, and hiding it clears the
 * backdrop textures.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 捕鱼游戏房间下选择场次界面
/// </summary>
public class UIRoom_101 : UIRoom_Base
{
	private UIButton UIBtn_ReturnHall;
	private UIButton UIBtn_EnterRoom;
	private UIButton UIBtn_Left;
	private UIButton UIBtn_Right;
	private UILabel UILbl_GameName;
	private UILabel UILbl_LessMoneyEnter;
	private UILabel mLabel_Enter;
	private UILabel mLabel_RoomLevel;
    private UILabel mLabel_LeftRoomLevel;
    private UILabel mLabel_RightRoomLevel;
    
    private UIRoomJT UIRoomJT_Fish;
    private UIRoomJT UIRoomJT_Other;
    
    /// 记录点击位置
   	Vector3 MouseClick = Vector3.zero;
	
	/// 记录是否处于点击中
	private bool ISOnClick;
	
    private GameObject Obj_JLXB;
    
    private Animation mAnimation;
    
	//实例化
	protected override void InitUI()
	{
		base.InitUI();
		
        // mTran is inherited; these child paths must match the panel's hierarchy, or the
        // GetComponent calls throw.
        UIBtn_ReturnHall = mTran.FindChild("Content/Button_Back").GetComponent<UIButton>();
		UIBtn_EnterRoom = mTran.FindChild("Content/RoomNameBox").GetComponent<UIButton>();
		UIBtn_Left = mTran.FindChild("Content/Button_Left").GetComponent<UIButton>();
		UIBtn_Right = mTran.FindChild("Content/Button_Right").GetComponent<UIButton>();
        
		mLabel_RoomLevel = mTran.FindChild("Content/RoomNameBox/Label_RoomLevel").GetComponent<UILabel>();
		mLabel_Enter =  mTran.FindChild("Content/RoomNameBox/Label_Enter").GetComponent<UILabel>();
        UILbl_GameName = mTran.FindChild("Content/RoomNameBox/Label_Name").GetComponent<UILabel>();
		UILbl_LessMoneyEnter = mTran.FindChild("Content/RoomNameBox/Label").GetComponent<UILabel>();
        mLabel_LeftRoomLevel = mTran.FindChild("Content/Button_Left/Background/Label_RoomLevel").GetComponent<UILabel>();
        mLabel_RightRoomLevel = mTran.FindChild("Content/Button_Right/Background/Label_RoomLevel").GetComponent<UILabel>();
        
        UIRoomJT_Fish = mTran.FindChild("Content/Room_JT_6").GetComponent<UIRoomJT>();
        UIRoomJT_Other = mTran.FindChild("Content/Room_JT_1").GetComponent<UIRoomJT>();
        
		Obj_JLXB = mTran.FindChild("Content/Match_JLXB").gameObject;
        
        // The Animation on "Content" is what blocks paging: while one of its clips is playing,
        // left and right are ignored.
        mAnimation = transform.FindChild("Content").GetComponent<Animation>();


        EventDelegate.Set(UIBtn_ReturnHall.onClick, OnBtnReturnHall);
        EventDelegate.Set(UIBtn_Left.onClick, OnBtnLeft);
        EventDelegate.Set(UIBtn_Right.onClick, OnBtnRight);
        EventDelegate.Set(UIBtn_EnterRoom.onClick, OnBtnEnterRoom);
		
	}

	//每帧运行
	void Update()
	{
		if(UIRoom_Base.IsCanMove)
        {
            //滑动翻页
			if(Input.GetMouseButtonDown(0))
			{
				// The press position is converted into this panel's local space, so the drag
				// distance is measured in local units.
				MouseClick = transform.InverseTransformPoint(Input.mousePosition);
				ISOnClick = true;
			}
			if(Input.GetMouseButtonUp(0))
			{
				Vector3 mouseUp = transform.InverseTransformPoint(Input.mousePosition);
				// The local difference is scaled by 0.002, so a page turn needs a raw difference
				// beyond 40000 units (80 / 0.002); for example, a raw difference of 50000 gives a
				// subX of 100 and pages left.
				float subX = (mouseUp.x - MouseClick.x) * 0.002f;
				// ISOnClick pairs a release with a press seen while moving was allowed, so a
				// release with no recorded press does not page.
				if(ISOnClick)
				{
					ISOnClick = false;
					// Dragging right (positive subX) goes to the previous room; dragging left goes
					// to the next.
					if(subX > 80.0f)
					{
						OnBtnLeft();
					}
					else if(subX < -80.0f)
					{
						OnBtnRight();
					}
				}
			}
		}
        else
        {
            // While moving is not allowed, any pending press is dropped, so a later release does
            // not turn a page.
            if(ISOnClick)
            {
                ISOnClick = false;
            }
        }
	}
	
	#region 继承
    /// <summary>
    /// 返回大厅
    /// </summary>
    public override void OnBtnReturnHall()
    {
        // The hall is shown before this panel is hidden.
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }
    #endregion

    /// <summary>
    /// 点击切换进入游戏场次
    /// </summary>
    void OnBtnEnterRoom()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
		CommonManager.PrintTime("开始进入房间");
        EnterGameRoom(m_RoomInfo);
    }
    #region 布局

    /// <summary>
    /// 显示房间界面
    /// </summary>
    /// <param name="index"></param>
    public void ShowInfo(int index=0)
    {
        // IsCanMove is static on UIRoom_Base, so this turns swiping back on for the shared flag.
        IsCanMove = true;
        //基本信息
        GameItemInfo itemInfo = GameManager.Instance.GameItemInfoList.Find(item => item.GameID == GameManager.Instance.CurrentGameID);

        // Set before ShowRoomList, which reads this index.
        CurrentRoomIndex = index;

        bool isTypeFish = UIGameDefine.IsGameTypeFish(itemInfo.GameID);
        if (isTypeFish)
        {
            UIRoomJT_Fish.gameObject.SetActive(true);
            UIRoomJT_Other.gameObject.SetActive(false);
            UIRoomJT_Fish.ShowInfo(itemInfo.GameID);
        }
        else
        {
            UIRoomJT_Other.gameObject.SetActive(true);
            UIRoomJT_Fish.gameObject.SetActive(false);
            UIRoomJT_Other.ShowInfo(itemInfo.GameID);
        }

        // Only game ID 12101100 shows the Match_JLXB object.
        if (itemInfo.GameID == 12101100)
        {
            Obj_JLXB.SetActive(true);
        }
        else
        {
            Obj_JLXB.SetActive(false);
        }
		
        UILbl_GameName.text = itemInfo.GameName;
        ShowRoomList();
        //关闭主窗口
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
    }

    //左滑(点击左按钮触发) 
    protected override void OnBtnLeft()
    {
        // A press while a clip is playing is ignored entirely, including the click sound.
        if (mAnimation.isPlaying)
        {
            return;
        }
        SoundManager.Instance.PlaySound("ButtonClick");
        // The base class decides whether the index moved; the list is redrawn and the blur clip
        // played only when it did.
        if (OnLeftCal())
        {
            ShowRoomList();
            StartCoroutine(PlayAnimation((int)RoomAniType.Blur, null));
        }
    }

    //右滑(点击右按钮触发)
    protected override void OnBtnRight()
    {
        if (mAnimation.isPlaying)
        {
            return;
        }

        SoundManager.Instance.PlaySound("ButtonClick");

        if (OnRightCal())
        {
            ShowRoomList();
            StartCoroutine(PlayAnimation((int)RoomAniType.Blur, null));
        }
    }
    #endregion


    //显示房间信息
    public override void  ShowRoomList()
    {
        base.ShowRoomList();

        // m_RoomInfo is kept so that OnBtnEnterRoom enters this room.
        m_RoomInfo = GameManager.Instance.DicGameRoomList[CurrentRoomIndex];

        LevelStruct levelinfo=new LevelStruct();
        Debug.Log("m_RoomInfo.iRoomLevel:" + m_RoomInfo.iRoomLevel);
        // If the room level is unknown, the method returns before the minimum money, the name and
        // the neighbour labels are updated, so they keep their previous values.
        if (!GameManager.Instance.m_GameLevelInfo.ContainsKey(m_RoomInfo.iRoomLevel))
        {
            return;
        }
        levelinfo = GameManager.Instance.m_GameLevelInfo[m_RoomInfo.iRoomLevel];
       

        UILbl_LessMoneyEnter.text = levelinfo.m_unMinMoney+"";

        string roomName = GameManager.Instance.GetRoomName(m_RoomInfo);
		mLabel_RoomLevel.text = roomName.Replace(" ",string.Empty);

        ShowNextRoom(CurrentRoomIndex);
    }

    public void ShowNextRoom(int RoomIndex)
    {
        //右边
        int nRoomIndex = RoomIndex + 1;
        // Neighbours wrap around: with 3 rooms at index 2, the right neighbour is 0, and at index
        // 0 the left neighbour is 2; with a single room, both neighbours are that room.
        if (nRoomIndex >= GameManager.Instance.DicGameRoomList.Count)
        {
            nRoomIndex = 0;
        }

		RoomInfo tempRoomInfo = GameManager.Instance.DicGameRoomList[nRoomIndex];
		mLabel_RightRoomLevel.text = CommonManager.StringSpiltHandle(GameManager.Instance.GetRoomName(tempRoomInfo), '\n');            

        //左边
        int ngRoomIndex = RoomIndex - 1;
        if (ngRoomIndex < 0)
        {
            ngRoomIndex = GameManager.Instance.DicGameRoomList.Count - 1;
        }

		tempRoomInfo = GameManager.Instance.DicGameRoomList[ngRoomIndex];
		mLabel_LeftRoomLevel.text = CommonManager.StringSpiltHandle(GameManager.Instance.GetRoomName(tempRoomInfo), '\n');

    }
    /// <summary>
    /// Picks a clip by type: Enter and Blur map to their own clips, and any other value plays the
    /// exit clip. It then waits for the clip's length and invokes the callback if one was given.
    /// </summary>
    public IEnumerator PlayAnimation(int type, System.Action actionEvent)
    {
        if (type == (int)RoomAniType.Enter)
        {
            mAnimation.clip = Ani_Enter;
        }
        else if (type == (int)RoomAniType.Blur)
        {
            mAnimation.clip = Ani_Blur;
        }
        else
        {
            mAnimation.clip = Ani_Exit;
        }
        mAnimation.Play(mAnimation.clip.name);
        // The wait uses the clip's nominal length, not its playback state, so the callback fires
        // after that duration.
        yield return new WaitForSeconds(mAnimation.clip.length);
        if(null != actionEvent)
            actionEvent();
    }


    /// <summary>
    /// 释放资源
    /// </summary>
    private void DestroyRoomObjs()
    {
		// Only the active backdrop is cleared; ShowInfo always activates exactly one of the two.
		if(UIRoomJT_Fish.gameObject.activeInHierarchy)
			UIRoomJT_Fish.DestroyObjs();
        if(UIRoomJT_Other.gameObject.activeInHierarchy)
			UIRoomJT_Other.DestroyObjs();
    }
    
    #region 界面显示
    //显示
    public override void ShowPanel(System.Action action = null)
    {
		// ShowInfo runs before base.ShowPanel, so the labels are filled before the panel appears;
		// it also hides the hall game panel.
		ShowInfo();
		TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        base.ShowPanel(action);
    }

    //隐藏
    public override void HidePanel(System.Action action = null)
    {
        DestroyRoomObjs();
        base.HidePanel(action);
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();

        // The enter label is rebuilt from its text key plus " :" each time the language changes.
        mLabel_Enter.text = TextManager.GetTextByKey("Enter_Desk") + " :";
    }
    #endregion
}
