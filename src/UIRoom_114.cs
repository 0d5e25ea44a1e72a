/*
 * Room selection panel. It builds one clickable entry under ItemFather for each room in
 * GameManager.Instance.DicGameRoomList, stacks the entries downward by ItemDistanceY, and enters
 * the chosen room on click. Each entry shows the room name, a background texture picked by room
 * level, a localized enter caption and the level's minimum money. ShowPanel resets the scroll
 * position, rebuilds the list on every show and then reports the selected room's ID through
 * RoomChoosedCallback. Created entries are tracked so the next rebuild can destroy them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 描述：桌子选择界面
/// </summary>
public class UIRoom_114 : UIRoom_Base
{
    /// <summary>
    /// Invoked at the end of every ShowPanel with the uNameID of m_RoomInfo, which ShowRoomList
    /// sets to the first room whenever the list is not empty.
    /// </summary>
    public Action<uint> RoomChoosedCallback;
    /// <summary>
    /// Clipping panel that holds the list. ShowPanel sets its depth one above this panel, and
    /// zeroing its position and clip offset scrolls it back to the top.
    /// </summary>
    public UIPanel PnlShow;
    public GameObject ItemPrefab;
    public Transform ItemFather;
    /// <summary>
    /// Vertical spacing between consecutive entries, in local units of ItemFather.
    /// </summary>
    public int ItemDistanceY = 110;
    /// <summary>
    /// Entries created by ShowRoomList; DestroyDeskObjs destroys them and empties the list.
    /// </summary>
    private readonly List<GameObject> _itemsTemp = new List<GameObject>();


    /// room level asset name
    protected string[] LevelName = new string[] { "Room_Level1.u3d", "Room_Level2.u3d", "Room_Level3.u3d" };

    public override void ShowPanel(Action action = null)
    {
        if (PnlShow)
        {
            PnlShow.depth = Depth + 1;
        }
        //desk start position must alwary start top of the pagetter
        ResetToPageStart();
        // The list is rebuilt before the panel becomes visible, so the old entries are gone by the
        // time it is shown.
        ShowRoomList();
        SetVisible(true);
        if (action != null)
        {
            action();
        }
        if (RoomChoosedCallback != null)
        {
            RoomChoosedCallback(m_RoomInfo.uNameID);
        }
    }

    public override void HidePanel(Action action = null)
    {
        SetVisible(false);
        if (action != null)
        {
            action();
        }
        ResetToPageStart();
    }
    protected void ResetToPageStart()
    {
        if (PnlShow)
        {
            PnlShow.transform.localPosition = Vector3.zero;
            PnlShow.clipOffset = Vector3.zero;
        }
    }

    public override void ShowRoomList()
    {
        int roomCount = GameManager.Instance.DicGameRoomList.Count;
        if (roomCount > 0)
        {
            // The first room becomes the default selection. With no rooms, m_RoomInfo keeps its
            // previous value and only an error is logged.
            m_RoomInfo = GameManager.Instance.DicGameRoomList[0];
        }
        else
        {
            Debuger.LogError("GameManager.Instance.DicGameRoomList.Count=" + GameManager.Instance.DicGameRoomList.Count);
        }
        //销毁原来的子物体。
        DestroyDeskObjs();
        // index counts only entries that are actually placed, so a null room leaves no gap: rooms
        // [A, null, B] put A at y 0 and B at y -110 with the default spacing.
        int index = 0;
        for (int i = 0; i < roomCount; i++)
        {
            GameObject objNew = Instantiate(ItemPrefab) as GameObject;
            if (objNew)
            {
                RoomInfo tempRoomInfo = GameManager.Instance.DicGameRoomList[i];
                if (tempRoomInfo != null)
                {

                    // assign event handle
                    UIEventListener listener = UIEventListener.Get(objNew);
                    // The RoomInfo is stored on the listener so the shared click handler can tell
                    // which entry was pressed.
                    listener.parameter = tempRoomInfo;
                    listener.onClick = OnBtnEnterRoom;
                    //set object position
                    Vector3 vec = Vector3.zero;
                    vec.y = index * ItemDistanceY * -1;
                    // The parent is set before localPosition and localScale, so both values apply
                    // in ItemFather's space.
                    objNew.transform.parent = ItemFather;
                    objNew.transform.localPosition = vec;
                    objNew.transform.localScale = Vector3.one;
                    //record object
                    _itemsTemp.Add(objNew);
                    //show level name
                    Transform tLevelObj = objNew.transform.FindChild("Label_Level");
                    if (tLevelObj)
                    {
                        UILabel LevelLabel = tLevelObj.GetComponent<UILabel>();
                        if (LevelLabel)
                        {
                            LevelLabel.text = tempRoomInfo.szGameRoomName;
                        }
                    }


                    // show level pic
                    Transform tTexObj = objNew.transform.FindChild("Texture_Room");
                    if (tTexObj)
                    {
                        UITexture bg = tTexObj.GetComponent<UITexture>();
                        if (bg)
                        {
                            int index_img = GameManager.Instance.GetRoomLevelIndex(tempRoomInfo.iRoomLevel);
                            string assetName = string.Empty;
                            // GetRoomLevelIndex turns the room level into an index that picks one
                            // of three images: below 3 uses the first name, exactly 3 the second,
                            // and anything higher the third. Indexes 0 and 2 give Room_Level1.u3d,
                            // 3 gives Room_Level2.u3d, and 5 gives Room_Level3.u3d.
                            if (index_img < 3)
                            {
                                assetName = LevelName[0];
                            }
                            else if (index_img == 3)
                            {
                                assetName = LevelName[1];
                            }
                            else
                            {
                                assetName = LevelName[2];
                            }
                            string strAssetBundlePath = "/Image/Room/" + assetName;
                            // Loaded with isCommon false from /Image/Room/ and not through
                            // DynamicUILoad, so these textures are not cached there. The callback
                            // captures bg and resizes it to the loaded texture.
                            CommonManager.CreateTextureFromAssetsBundleImmediate(false, strAssetBundlePath, (go_) =>
                            {
                                bg.mainTexture = go_;
                                bg.MakePixelPerfect();
                            });
                        }
                    }
                    Transform tEnterLabelObj = objNew.transform.FindChild("Label_Enter");
                    if (tEnterLabelObj)
                    {
                        UILabel tempLabel = tEnterLabelObj.GetComponent<UILabel>();
                        if (tempLabel)
                        {
                            tempLabel.text = TextManager.GetTextByKey("Titie_Enter_Desk") + " :";
                        }
                    }

                    Transform tOptionsLabelObj = objNew.transform.FindChild("Label");
                    if (tOptionsLabelObj)
                    {
                        UILabel tempLabel = tOptionsLabelObj.GetComponent<UILabel>();
                        if (tempLabel)
                        {
                            // An entry whose level is missing from m_GameLevelInfo keeps the
                            // prefab's label text, and an error is logged.
                            if (GameManager.Instance.m_GameLevelInfo.ContainsKey(tempRoomInfo.iRoomLevel))
                            {
                                LevelStruct tempLevelSt = GameManager.Instance.m_GameLevelInfo[tempRoomInfo.iRoomLevel];
                                if (tempLevelSt != null)
                                {
                                    tempLabel.text = tempLevelSt.m_unMinMoney.ToString();
                                }
                            }
                            else
                            {
                                Debuger.LogError("not GameManager.Instance.m_GameLevelInfo.ContainsKey(tempRoomInfo.iRoomLevel)" + tempRoomInfo.iRoomLevel);
                            }
                        }
                    }

                    //add one row
                    index++;
                }
                else
                {
                    Debuger.LogError("roomCount'index RoomInfo is NULL");
                }
            }

        }
    }

    private void OnBtnEnterRoom(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        //从按钮的parameter值拿到roomInfo
        m_RoomInfo = UIEventListener.Get(go).parameter as RoomInfo;
        // m_RoomInfo, just taken from the clicked entry's listener, is passed on; a parameter that
        // is not a RoomInfo arrives as null.
        this.EnterGameRoom(m_RoomInfo);
    }

    public void DestroyDeskObjs()
    {
        // Destroyed objects compare equal to null in Unity, so entries already removed elsewhere
        // are skipped. DestroyImmediate removes the rest at once, before ShowRoomList instantiates
        // new entries in the same frame.
        for (int i = _itemsTemp.Count - 1; i >= 0; i--)
        {
            var obj = _itemsTemp[i];
            if (obj)
            {
                DestroyImmediate(obj);
            }
        }
        _itemsTemp.Clear();
    }
}
