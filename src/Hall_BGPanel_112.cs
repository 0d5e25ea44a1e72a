/*
 * Shows the hall background once setup ends; SwitchBg activates either the hall or the room
 * background object and skips any that is unassigned.
 */
using UnityEngine;

public class Hall_BGPanel_112 : Hall_BGPanel
{
    public GameObject BgHall;
    public GameObject BgRoom;

    protected override void InitUI()
    {
        base.InitUI();

        SwitchBg(true);
    }

    public void SwitchBg(bool isShowHall)
    {
        if (BgHall != null)
        {
            BgHall.SetActive(isShowHall);
        }
        if (BgRoom != null)
        {
            BgRoom.SetActive(!isShowHall);
        }
    }
}
