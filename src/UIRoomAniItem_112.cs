// Stand-in for the missing room tile of skin 112 that UIRoomAniItem_113 builds on: the room tile with the names of its level scenes.
using UnityEngine;

public class UIRoomAniItem_112 : UIRoomAniItem
{
    protected string[] LevelName;
}
