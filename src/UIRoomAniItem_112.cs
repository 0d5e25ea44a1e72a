/*
 * Room animation item variant that only adds a LevelName string array for subclasses.
 */
using UnityEngine;

public class UIRoomAniItem_112 : UIRoomAniItem
{
    protected string[] LevelName;
}
