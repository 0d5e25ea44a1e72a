/*
 * Room list entry: Init fills the labels and sprites for one room level and shows or hides the
 * entry, and a click enters that room through HallManager_100003300.
 */
using UnityEngine;

public class UIRoomItem_100003300 : MonoBehaviour
{
    public UILabel UILbl_WalletMoney;
    public UILabel UILbl_OnlinePeple;
    public UISprite UISprite_RoomName;
    public UISprite UISprite_Icon;
    public int RoomLevel;

    public void Init(bool bShow,int iRoomLevel, int nPeople,int iLessMoney2Enter)
    {
        UILbl_WalletMoney.text = CommonManager.GetMoneyName() + ":" + iLessMoney2Enter.ToString();
        UILbl_OnlinePeple.text = "人   数:" + nPeople.ToString();
        RoomLevel = iRoomLevel;
        UISprite_RoomName.spriteName = "UI_Hall_RoomName" + iRoomLevel;
        // Icons are capped at level 6, so level 8 uses UI_Hall_RoomIcon6 while its name sprite
        // stays UI_Hall_RoomName8.
        UISprite_Icon.spriteName = "UI_Hall_RoomIcon" + (iRoomLevel > 6 ? 6 : iRoomLevel);
        this.gameObject.SetActive(bShow);
    }

    void OnClick()
    {
        HallManager_100003300.Instance.EnterGameRoom(RoomLevel);
    }
}
