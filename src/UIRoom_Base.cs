/*
 * Base class for room panels that holds the current room index and selection, and shares the left
 * and right stepping and room entry. OnLeftCal wraps backward through GameManager's room list.
 * OnRightCal first asks the server for more rooms when it reaches the last loaded one. Entering a
 * room stores it in GameManager and requests that room's player list starting from desk 0.
 */
using UnityEngine;

public class UIRoom_Base : BaseUIPanel
{
    public static bool IsCanMove = true;

    public int CurrentRoomIndex;

    public RoomInfo m_RoomInfo;

    public bool IsGetAllRoom;

    public bool IsReqRooming;

    public AnimationClip Ani_Enter;

    public AnimationClip Ani_Blur;

    public AnimationClip Ani_Exit;

    public virtual void ShowRoomList()
    {
    }

    public virtual void OnBtnReturnHall()
    {
    }

    protected virtual void OnBtnLeft()
    {
    }

    protected virtual void OnBtnRight()
    {
    }

    protected virtual bool OnLeftCal()
    {
        int count = GameManager.Instance.DicGameRoomList.Count;
        if (count <= 1)
        {
            return false;
        }
        // With 4 rooms, stepping left from index 0 wraps to 3.
        CurrentRoomIndex--;
        if (CurrentRoomIndex < 0)
        {
            CurrentRoomIndex = count - 1;
        }
        return true;
    }

    protected virtual bool OnRightCal()
    {
        int count = GameManager.Instance.DicGameRoomList.Count;
        // At the last loaded room while IsGetAllRoom is false, the index never moves. Instead one
        // ReqRoomList is sent with 10 and the loaded count, and IsReqRooming blocks repeat
        // requests until it is cleared elsewhere.
        if (CurrentRoomIndex + 1 >= count && !IsGetAllRoom)
        {
            if (!IsReqRooming)
            {
                IsReqRooming = true;
                NetController.Instance.ReqRoomList(GameManager.Instance.mEnterGameInfo.m_usGameID, 10, count);
            }
            return false;
        }
        if (count <= 1)
        {
            return false;
        }
        CurrentRoomIndex++;
        if (CurrentRoomIndex >= count)
        {
            CurrentRoomIndex = 0;
        }
        return true;
    }

    public void EnterGameRoom(RoomInfo roomInfo)
    {
        GameManager.Instance.CurrentRoomInfo = roomInfo;
        RequsetDeskList(0);
    }

    public void RequsetDeskList(int deskIndex)
    {
        RoomInfo roomInfo = GameManager.Instance.CurrentRoomInfo;
        NetController.Instance.ReqRoomPlayerList((ushort)roomInfo.uRoomID, (ushort)deskIndex, 10, roomInfo.bDstFE);
    }
}
