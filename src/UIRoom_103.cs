/*
 * Room selection panel that shows five room blocks in a ring around the current room and wraps
 * through GameManager's room list. InitUI wires the buttons and blocks and records each block's
 * starting layout. ShowRoomList fills the blocks around CurrentRoomIndex and keeps m_RoomInfo on
 * the middle block. The arrows step through OnLeftCal and OnRightCal, clicking a side block jumps
 * by its distance from the middle, and clicking the middle block enters that room.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRoom_103 : UIRoom_Base
{
    protected UIButton UIBtn_ReturnHall;
    protected UIButton UIBtn_Left;
    protected UIButton UIBtn_Right;

    /// <summary>
    /// 房间块，从左到右
    /// </summary>
    protected List<UIRoomAniItem> mRoomAniList = new List<UIRoomAniItem>();

    /// <summary>
    /// 房间块的初始位置大小，与mRoomAniList一一对应
    /// </summary>
    protected List<RoomAnimationInfo> mRoomAniInfoList = new List<RoomAnimationInfo>();

    protected override void InitUI()
    {
        base.InitUI();
        UIBtn_ReturnHall = mTran.FindChild("Content/Button_Back").GetComponent<UIButton>();
        UIBtn_Left = mTran.FindChild("Content/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/Button_Right").GetComponent<UIButton>();
        EventDelegate.Set(UIBtn_ReturnHall.onClick, OnBtnReturnHall);
        EventDelegate.Set(UIBtn_Left.onClick, OnBtnLeft);
        EventDelegate.Set(UIBtn_Right.onClick, OnBtnRight);

        // Both lists are cleared first so that a second InitUI rebuilds them instead of appending;
        // their indexes must stay aligned.
        mRoomAniInfoList.Clear();
        mRoomAniList.Clear();
        // The blocks are added left to right, and the order matters: index 2 of 5 is the selected
        // middle block.
        mRoomAniList.Add(mTran.FindChild("Content/Room_Left_02").GetComponent<UIRoomAniItem>());
        mRoomAniList.Add(mTran.FindChild("Content/Room_Left").GetComponent<UIRoomAniItem>());
        mRoomAniList.Add(mTran.FindChild("Content/Room_Middle").GetComponent<UIRoomAniItem>());
        mRoomAniList.Add(mTran.FindChild("Content/Room_Right").GetComponent<UIRoomAniItem>());
        mRoomAniList.Add(mTran.FindChild("Content/Room_Right_02").GetComponent<UIRoomAniItem>());
        for (int i = 0; i < mRoomAniList.Count; i++)
        {
            mRoomAniList[i].Init();
            mRoomAniInfoList.Add(mRoomAniList[i].GetRoomAniInfo());
            UIEventListener.Get(mRoomAniList[i].gameObject).onClick = OnBtnEnterRoom;
        }
    }

    /// <summary>
    /// 显示房间界面
    /// </summary>
    public void ShowInfo(int index = 0)
    {
        IsCanMove = true;
        CurrentRoomIndex = index;
        ShowRoomList();
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
    }

    /// <summary>
    /// 以CurrentRoomIndex为中间块显示房间
    /// </summary>
    public override void ShowRoomList()
    {
        int roomCount = GameManager.Instance.DicGameRoomList.Count;
        // With five blocks, middle is 2, so blocks 0 to 4 show the rooms at offsets -2 to +2 from
        // CurrentRoomIndex.
        int middle = mRoomAniList.Count / 2;
        for (int i = 0; i < mRoomAniList.Count; i++)
        {
            UIRoomAniItem item = mRoomAniList[i];
            item.SetRoomAniInfo(mRoomAniInfoList[i]);
            if (roomCount == 0)
            {
                item.gameObject.SetActive(false);
                continue;
            }
            // The double modulo wraps negative offsets: with 3 rooms and CurrentRoomIndex 0, block
            // 0 gives ((0-2)%3+3)%3 = 1 and block 1 gives 2.
            int roomIndex = ((CurrentRoomIndex + i - middle) % roomCount + roomCount) % roomCount;
            item.gameObject.SetActive(true);
            item.SetGridData(GameManager.Instance.DicGameRoomList[roomIndex]);
            item.SetHighLight(i == middle);
        }
        // When the room list is empty, the previous m_RoomInfo stays.
        if (roomCount > 0)
        {
            m_RoomInfo = GameManager.Instance.DicGameRoomList[CurrentRoomIndex];
        }
    }

    protected override void OnBtnLeft()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // The list is redrawn only when the index moved; OnRightCal may instead have requested
        // more rooms.
        if (OnLeftCal())
        {
            ShowRoomList();
        }
    }

    protected override void OnBtnRight()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        if (OnRightCal())
        {
            ShowRoomList();
        }
    }

    /// <summary>
    /// 点中间块进入房间，点两边的块把它移到中间
    /// </summary>
    protected void OnBtnEnterRoom(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        int roomCount = GameManager.Instance.DicGameRoomList.Count;
        // Step is the clicked block's distance from the middle, so Room_Right_02 gives +2 and
        // Room_Left_02 gives -2.
        int step = mRoomAniList.IndexOf(go.GetComponent<UIRoomAniItem>()) - mRoomAniList.Count / 2;
        if (step == 0)
        {
            EnterGameRoom(m_RoomInfo);
            return;
        }
        CurrentRoomIndex = ((CurrentRoomIndex + step) % roomCount + roomCount) % roomCount;
        ShowRoomList();
    }

    public override void OnBtnReturnHall()
    {
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }

    public override void ShowPanel(System.Action action = null)
    {
        // Each time the panel opens, the ring is rebuilt around room 0 before the base class shows
        // it.
        ShowInfo();
        base.ShowPanel(action);
    }
}
