// The gem game's start dialog: the player's coins and the room base, closed by its confirm button (GameUIManager_12000100).
using UnityEngine;

public class UIGameStart : MonoBehaviour
{
    public UILabel Label_All;
    public UILabel Label_Base;
    public UIButton UIBtn_Confirm;

    void Start()
    {
        EventDelegate.Set(UIBtn_Confirm.onClick, OnBtnGameConfirmPress);
    }

    public void Init(long nAll, int iRoomBase, bool bReSet)
    {
        Label_All.text = nAll.ToString();
        Label_Base.text = iRoomBase.ToString();
    }

    public void OnBtnGameConfirmPress()
    {
        gameObject.SetActive(false);
    }
}
