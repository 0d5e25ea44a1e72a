/*
 * Sets the room animation item's three room level bundle names before the base Init runs.
 */
using UnityEngine;

public class UIRoomAniItem_113 : UIRoomAniItem_112
{
    public override void Init()
    {
        LevelName = new string[] {
                             "Room_DZC_113.u3d",
                             "Room_VIP_113.u3d",
                             "Room_ZZC_113.u3d",
                             };
        base.Init();
    }

}
