/*
 * Base for game 100003300's scripts. The player detail and the current room are static, so all
 * subclasses share them. Message boxes and object destruction go through Loading_100003300, and
 * reward messages go to ActiveChestManager.
 */
using UnityEngine;
using Define_100003300;

public class CommonBase_100003300 : MonoBehaviour
{
    public static Library_100003300.SUserDetailInfo _MyUserInfo = new Library_100003300.SUserDetailInfo();

    public static RoomInfo _CurrentRoomInfo = new RoomInfo();

    public Library_100003300.SUserDetailInfo MyUserInfo
    {
        get { return _MyUserInfo; }
        set { _MyUserInfo = value; }
    }

    public RoomInfo CurrentRoomInfo
    {
        get { return _CurrentRoomInfo; }
        set { _CurrentRoomInfo = value; }
    }

    /// <summary>
    /// 读取保存的音量
    /// </summary>
    public static void InitGameSet()
    {
        // The current value is the default, so a key that was never saved keeps the volume already
        // in GameSet.
        GameSet.BGMusicVolume = PlayerPrefs.GetFloat(GameSet.Key_BGMusic, GameSet.BGMusicVolume);
        GameSet.GameMusicVolume = PlayerPrefs.GetFloat(GameSet.Key_GameMusic, GameSet.GameMusicVolume);
    }

    public virtual void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        // Only the reward main id is handled here; an override that still wants chest rewards must
        // call this base method.
        if (headStruct.dwMainID == (uint)Define_100003300.MAIN_MSG_TYPE.MDM_GR_REWARD)
        {
            ActiveChestManager.Instance.HandleRewardData(headStruct, mainMsg);
        }
    }

    public void ShowBoxMsg(string msg, NGUIButtonEvent.ButtonEvent confirmEvent, bool isOnlyConfirm = true)
    {
        Loading_100003300.Instance.ShowBoxMsg(msg, confirmEvent, isOnlyConfirm);
    }

    public void ShowBoxMsg(string msg)
    {
        // An empty delegate serves as the confirm action.
        ShowBoxMsg(msg, delegate { }, true);
    }

    public void DestroyGameObject(GameObject destroyGO)
    {
        Loading_100003300.Instance.DestroyGameObject(destroyGO);
    }
}
