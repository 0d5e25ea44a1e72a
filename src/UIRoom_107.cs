/*
 * Room picker for this variant with left and right buttons and five room cards in a fixed order.
 * InitUI rebinds both buttons and clears the card and info lists. For each card it runs Init,
 * stores the card's animation info at the same index and routes the card's click to entering a
 * room.
 */
using UnityEngine;


/// <summary>
/// UI房间界面的实现类
/// </summary>
public class UIRoom_107 : UIRoom_103
{
    protected override void InitUI()
    {

        UIBtn_Left = mTran.FindChild("Content/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/Button_Right").GetComponent<UIButton>();
        EventDelegate.Set(UIBtn_Left.onClick, OnBtnLeft);
        EventDelegate.Set(UIBtn_Right.onClick, OnBtnRight);

        // Both lists are cleared first, so running this again does not append duplicates;
        // afterwards mRoomAniInfoList[i] matches mRoomAniList[i].
        mRoomAniInfoList.Clear();
        mRoomAniList.Clear();
        UIRoomAniItem LeftRoom02 = mTran.FindChild("Content/Room_Left_02").GetComponent<UIRoomAniItem>();
        UIRoomAniItem LeftRoom = mTran.FindChild("Content/Room_Left").GetComponent<UIRoomAniItem>();
        UIRoomAniItem MiddleRoom = mTran.FindChild("Content/Room_Middle").GetComponent<UIRoomAniItem>();
        UIRoomAniItem RightRoom = mTran.FindChild("Content/Room_Right").GetComponent<UIRoomAniItem>();
        UIRoomAniItem RightRoom02 = mTran.FindChild("Content/Room_Right_02").GetComponent<UIRoomAniItem>();
        // The order is outer left, left, middle, right, outer right, so index 2 is the middle
        // card.
        mRoomAniList.Add(LeftRoom02);
        mRoomAniList.Add(LeftRoom);
        mRoomAniList.Add(MiddleRoom);
        mRoomAniList.Add(RightRoom);
        mRoomAniList.Add(RightRoom02);

        for (int i = 0; i < mRoomAniList.Count; i++)
        {
            mRoomAniList[i].Init();
            mRoomAniInfoList.Add(mRoomAniList[i].GetRoomAniInfo());
            UIEventListener.Get(mRoomAniList[i].gameObject).onClick = OnBtnEnterRoom;
        }
    }
}
