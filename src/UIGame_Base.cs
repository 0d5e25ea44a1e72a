/*
 * Base class for the scrolling game list. It holds the GameInfo entries, the tile components, the
 * move layout arrays and paging state. Moving, download completion and selection are empty
 * virtuals for subclasses to fill. The static IsCanMove is shared by every instance, and tiles
 * read MiddleIndex from here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGame_Base : BaseUIPanel
{
    public static bool IsCanMove = true;

    public List<GameInfo> GameInfoList = new List<GameInfo>();

    /// <summary>
    /// Not serialized, so it is never saved with the scene and has to be filled at run time.
    /// </summary>
    [System.NonSerialized]
    public List<UIGameItem_Base> UIGameItem_GameList;

    public MoveGameInfo[] Src_MoveInfos;

    public MoveGameInfo[] New_MoveInfos;

    public GameObject[] Objs_OldPos = new GameObject[5];

    public int MiddleIndex;

    public bool IsMoveByButton;

    public float SlowMoveTime = 0.6f;

    protected int CurrentPageIndex;

    protected Transform Parent_Page;

    protected GameObject Pre_Page;

    protected List<UIPage> UIPageList = new List<UIPage>();

    public virtual IEnumerator MoveLeft(float moveTime)
    {
        yield break;
    }

    public virtual IEnumerator MoveRight(float moveTime)
    {
        yield break;
    }

    public virtual void DownLoadComplete(uint gameID)
    {
    }

    public virtual bool IsSelectGame()
    {
        return false;
    }

    public virtual void SetSelectGame(bool isSelect, GameInfo GameInfo = null, System.Action beginAction = null)
    {
    }
}
