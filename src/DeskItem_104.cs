/*
 * One desk in a desk list. Shows the desk's 1-based number and a seated count that Add and Remove
 * keep between 0 and the room's uDeskPeople.
 */
using UnityEngine;

public class DeskItem_104 : MonoBehaviour
{
    public UILabel mDeskIndex;
    public UILabel mPlayerCount;

    public int DeskIndex;

    int mPlayCount = 0;

    public void InitItem(DeskInfo mDeskInfo)
    {
        DeskIndex = mDeskInfo.DeskIndex;
        mPlayCount = mDeskInfo.GetUserCount();
        // DeskIndex is 0-based, so desk 0 shows as 1.
        mDeskIndex.text = (mDeskInfo.DeskIndex + 1) + "";
        ShowInfo();
    }

    private void ShowInfo()
    {
        mPlayerCount.text = mPlayCount + "/" + GameManager.Instance.CurrentRoomInfo.uDeskPeople;
    }

    public void Add()
    {
        // At capacity the count stays put and the label is not redrawn.
        if (mPlayCount >= GameManager.Instance.CurrentRoomInfo.uDeskPeople)
        {
            return;
        }
        mPlayCount++;
        ShowInfo();
    }

    public void Remove()
    {
        if (mPlayCount <= 0)
        {
            return;
        }
        mPlayCount--;
        ShowInfo();
    }
}
