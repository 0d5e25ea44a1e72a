/*
 * Runs the horizontal game carousel: up to five slots taken from placeholder objects in the scene,
 * each holding one game item that is reused from the object pool or loaded from a per-game prefab.
 * InitUI records each placeholder's position, scale and depth, picks a slot layout centred for the
 * number of games, and fills the slots in list order. MoveLeft and MoveRight pool the item leaving
 * one edge and send the others to the neighbouring slot; partway through, Update shifts
 * UIGameItem_GameList and creates the item entering at the opposite edge, wrapping around
 * GameInfoList. IsMoveByButton keeps button, drag and click scrolling from overlapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Description:游戏列表，108长型分辨率项目下的特殊实现
/// 特殊实现为：
/// 根据游戏列表是0,1,2,3,4个的选项，不论是否超过5个，都默认取中间位置第2个，
/// 并且根据0-4的选项数，列表平均居中摆放（所以0个选项的时候不能显示）
/// </summary>
public class UIGame_108 : UIGame_Base
{
    protected Transform Parent_GameItem;
    UIButton UIBtn_Left;
    UIButton UIBtn_Right;
    /// <summary>
    /// Counts down in Update; a move can start only when it is 0 or less.
    /// </summary>
    private float MoveTimeLeft = 0f;
    /// <summary>
    /// When this shorter timer expires, Update shifts the item list and creates the entering item.
    /// </summary>
    private float MoveTimeHalfLeft = 0f;
    /// <summary>
    /// Tells Update which edge receives the new item.
    /// </summary>
    private MOVEDIRECTION MoveDirection;

    public UIButton BtnQuickJion;

    #region 实现方法

    protected override void InitUI()
    {
        base.InitUI();

        Parent_GameItem = mTran.FindChild("Content");

        UIBtn_Left = mTran.FindChild("Content/Button_Left").GetComponent<UIButton>();
        if (UIBtn_Left)
        {
            // Set replaces any existing handler rather than adding another.
            EventDelegate.Set(UIBtn_Left.onClick, OnBtnMoveLeft);

        }

        UIBtn_Right = mTran.FindChild("Content/Button_Right").GetComponent<UIButton>();
        if (UIBtn_Right)
        {
            EventDelegate.Set(UIBtn_Right.onClick, OnBtnMoveRight);
        }

        // The five placeholders in slot order 0 to 4; the number after the last underscore of each
        // name is read as its depth.
        Objs_OldPos[0] = mTran.FindChild("Content/Game_01_8").gameObject;
        Objs_OldPos[1] = mTran.FindChild("Content/Game_02_9").gameObject;
        Objs_OldPos[2] = mTran.FindChild("Content/Game_03_10").gameObject;
        Objs_OldPos[3] = mTran.FindChild("Content/Game_04_9").gameObject;
        Objs_OldPos[4] = mTran.FindChild("Content/Game_05_8").gameObject;

        Parent_Page = mTran.FindChild("Content/Grid").transform;

        // 快速开始游戏大厅
        if (BtnQuickJion == null)
        {
            Transform BtnQuickJionTran = mTran.FindChild("Content/BT_BG1/Button_QuickJion");
            if (BtnQuickJionTran)
            {
                BtnQuickJion = BtnQuickJionTran.GetComponent<UIButton>();
            }
        }
        if (BtnQuickJion != null)
        {
            EventDelegate.Set(BtnQuickJion.onClick, OnClickBtnQuickJion);
        }

        Src_MoveInfos = new MoveGameInfo[Objs_OldPos.Length];
        for (int i = 0; i < Objs_OldPos.Length; i++)
        {
            GameObject obj = Objs_OldPos[i];

            if (obj != null)
            {
                MoveGameInfo moveInfo = new MoveGameInfo();
                moveInfo.Position = obj.transform.localPosition;
                moveInfo.Scale = obj.transform.localScale;

                //Depth 是根据名称后面2位加的
                string name = obj.gameObject.name;
                // Example: Game_03_10 yields 10. A name without an underscore uses the whole name,
                // and a non-numeric suffix makes int.Parse throw.
                string subName = name.Substring(name.LastIndexOf("_", StringComparison.OrdinalIgnoreCase) + 1);
                moveInfo.Depth = int.Parse(subName);

                Src_MoveInfos[i] = moveInfo;
            }
        }

        // SortIndex records each game's position in the manager's list; the wrap-around in Update
        // walks GameInfoList by this index.
        if (GameManager.Instance)
        {
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++)
            {
                GameInfo info = new GameInfo();
                info.SortIndex = i;
                info.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(info);
            }
        }

        //如果游戏总数量小于5，则根据实际情况新建显示的数量，原来的5个位置改变了
        if (GameInfoList.Count < 5)
        {
            // Fewer than five games use the central slots: 1 game takes placeholder 2; 2 take
            // placeholders 2 and 3; 3 take 1 to 3; 4 take 1 to 4. With no games the array is empty
            // and no items are created.
            New_MoveInfos = new MoveGameInfo[GameInfoList.Count];

            if (GameInfoList.Count == 1)
            {
                New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[2].Clone();
                MiddleIndex = 0;
            }
            else if (GameInfoList.Count == 2)
            {
                New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[2].Clone();
                New_MoveInfos[1] = (MoveGameInfo)Src_MoveInfos[3].Clone();
                MiddleIndex = 0;
            }
            else if (GameInfoList.Count == 3)
            {
                New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[1].Clone();
                New_MoveInfos[1] = (MoveGameInfo)Src_MoveInfos[2].Clone();
                New_MoveInfos[2] = (MoveGameInfo)Src_MoveInfos[3].Clone();
                // MiddleIndex indexes New_MoveInfos, so here slot 1 is placeholder 2.
                MiddleIndex = 1;
            }
            else if (GameInfoList.Count == 4)
            {
                New_MoveInfos[0] = (MoveGameInfo)Src_MoveInfos[1].Clone();
                New_MoveInfos[1] = (MoveGameInfo)Src_MoveInfos[2].Clone();
                New_MoveInfos[2] = (MoveGameInfo)Src_MoveInfos[3].Clone();
                New_MoveInfos[3] = (MoveGameInfo)Src_MoveInfos[4].Clone();
                MiddleIndex = 1;
            }
        }
        else
        {
            New_MoveInfos = new MoveGameInfo[5];
            for (int i = 0; i < 5; i++)
            {
                New_MoveInfos[i] = (MoveGameInfo)Src_MoveInfos[i].Clone();
            }
            // Five or more games fill every placeholder with slot 2 as the centre; only the first
            // five games are shown at first.
            MiddleIndex = 2;
        }

        //按客户端显示的实际数量，新建显示游戏items
        UIGameItem_GameList = new List<UIGameItem_Base>(New_MoveInfos.Length);
        for (int i = 0; i < New_MoveInfos.Length; i++)
        {
            // A null entry is added first so CreateGameItem can assign by index; it stays null if
            // the prefab cannot be created.
            UIGameItem_GameList.Add(null);
            CreateGameItem(GameInfoList[i], i);
        }
    }

    protected virtual void CreateGameItem(GameInfo gameInfo, int index)
    {
        MoveGameInfo moveInfo = New_MoveInfos[index];
        uint gameID = gameInfo.GameStruct.GameID;
        bool IsPoolObject = true;
        // The pool key and the object name are both the game ID as text, so an item pooled by a
        // move is found again under the same key.
        string objectName = gameID + string.Empty;
        GameObject mobjGameItem = PoolObjectManager.Instance.GetObject(objectName);
        if (mobjGameItem == null)
        {
            IsPoolObject = false;
            string path = "/Prefabs/Grid/UI_GameGrid_" + gameID + ".u3d";
            mobjGameItem = TSingleton<UIManager>.Instance.CreateUI(path, false, Parent_GameItem);
            if (mobjGameItem == null)
            {
                Debug.LogError("游戏预设对象为空 gameId=" + gameID);
                return;
            }
        }

        mobjGameItem.transform.parent = Parent_GameItem;
        mobjGameItem.transform.localPosition = moveInfo.Position;
        mobjGameItem.transform.localScale = moveInfo.Scale;
        mobjGameItem.name = objectName;
        mobjGameItem.SetActive(false);
        // Toggling off then on makes the object's enable callbacks run even when it was already
        // active, including for pooled objects.
        mobjGameItem.SetActive(true);

        UIGameItem_Base gameItem = mobjGameItem.GetComponent<UIGameItem_Base>();

        gameItem.GameInfo = gameInfo;
        gameItem.Index = index;
        gameItem.UIGameManager = this;
        bool MiddleIndex = false;

        // The centred item is put into its hover state before ShowInfo runs.
        if (index == this.MiddleIndex)
        {
            MiddleIndex = true;
            gameItem.OnItemHover(true);
        }

        gameItem.ShowInfo(MiddleIndex);
        UIGameItem_GameList[index] = gameItem;
    }

    public override void DownLoadComplete(uint gameID)
    {
        if (UIGameItem_GameList == null)
        {
            Debug.LogError("UIGameItem_GameList==null");
            return;
        }

        Debug.Log("下载完成操作，重新刷新界面" + gameID);

        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            // Only items showing the finished game are refreshed, each keeping its current centred
            // state.
            if (UIGameItem_GameList[i] != null && UIGameItem_GameList[i].GameInfo != null && UIGameItem_GameList[i].GameInfo.GameStruct.GameID == gameID)
            {
                bool isMiddle = UIGameItem_GameList[i].Index == MiddleIndex;
                UIGameItem_GameList[i].ShowInfo(isMiddle);
            }
        }
    }

    #endregion

    #region 自定义方法

    private void OnClickBtnQuickJion()
    {
        if (UIGameItem_GameList != null)
        {
            for (int i = 0; i < UIGameItem_GameList.Count; i++)
            {
                UIGameItem_108 item = UIGameItem_GameList[i] as UIGameItem_108;
                if (item)
                {
                    Debuger.LogTip("item.Index =" + item.Index + " MiddleIndex" + MiddleIndex);
                    // Only the centred item starts a game; OnClickEnterGame then takes the enter
                    // path because its Index equals MiddleIndex.
                    if (item.Index == MiddleIndex)
                    {
                        GameInfo info = item.GameInfo;
                        if (info != null)
                        {                            
                            item.OnClickEnterGame();
                        }
                        else
                        {
                            Debuger.LogError("gameInfo is null");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The left button moves items rightward through MoveRight; the right button does the opposite.
    /// The IsMoveByButton latch drops further presses until the started coroutine finishes.
    /// </summary>
    public void OnBtnMoveLeft()
    {
        if (!IsMoveByButton)
        {
            IsMoveByButton = true;
            SoundManager.Instance.PlaySound("ButtonClick");
            StartCoroutine(IEOnBtnMoveRight());
        }
    }

    IEnumerator IEOnBtnMoveRight()
    {
        yield return StartCoroutine(MoveRight(SlowMoveTime));
        IsMoveByButton = false;
    }

    public override IEnumerator MoveRight(float moveTime)
    {
        // No move starts while one is running, for a non-positive time, or with one item or none.
        if (MoveTimeLeft <= 0f && moveTime > 0f && UIGameItem_GameList.Count > 1)
        {
            // The rightmost item leaves the row and goes back to the pool; the others each move
            // one slot to the right.
            PoolObjectManager.Instance.PoolObject(UIGameItem_GameList[UIGameItem_GameList.Count - 1].gameObject);

            MoveTimeLeft = moveTime;
            // The list is reshuffled once moveTime / 1.6 has passed: 0.5 s gives 0.3125 s.
            MoveTimeHalfLeft = MoveTimeLeft / 1.6f;
            MoveDirection = MOVEDIRECTION.MOVE_RIGHT;

            for (int i = 0; i < UIGameItem_GameList.Count - 1; i++)
            {
                UIGameItem_GameList[i].StartMove(New_MoveInfos[i + 1], moveTime);
            }

            // Waits until Update has counted MoveTimeLeft down, so awaiting this coroutine covers
            // the whole move.
            while (MoveTimeLeft > 0f)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }

    public void OnBtnMoveRight()
    {
        if (!IsMoveByButton)
        {
            IsMoveByButton = true;
            SoundManager.Instance.PlaySound("ButtonClick");
            StartCoroutine(IEOnBtnMoveLeft());
        }
    }

    IEnumerator IEOnBtnMoveLeft()
    {
        yield return StartCoroutine(MoveLeft(SlowMoveTime));
        IsMoveByButton = false;
    }

    public override IEnumerator MoveLeft(float moveTime)
    {
        if (MoveTimeLeft <= 0f && moveTime > 0f && UIGameItem_GameList.Count > 1)
        {
            // The leftmost item goes back to the pool and the others each move one slot to the
            // left.
            PoolObjectManager.Instance.PoolObject(UIGameItem_GameList[0].gameObject);

            MoveTimeLeft = moveTime;
            // Here the reshuffle happens after half the move time, 0.25 s of 0.5 s.
            MoveTimeHalfLeft = MoveTimeLeft / 2f;
            MoveDirection = MOVEDIRECTION.MOVE_LEFT;

            for (int i = 1; i < UIGameItem_GameList.Count; i++)
            {
                UIGameItem_GameList[i].StartMove(New_MoveInfos[i - 1], moveTime);
            }

            while (MoveTimeLeft > 0f)
            {
                yield return new WaitForEndOfFrame();/*wait for a frame*/
            }
        }
    }

    #endregion

    #region Unity method

    void Update()
    {
        if (MoveTimeLeft > 0)
        {
            MoveTimeLeft -= Time.deltaTime;
        }

        if (MoveTimeHalfLeft > 0)
        {
            MoveTimeHalfLeft -= Time.deltaTime;
            if (MoveTimeHalfLeft <= 0)
            {
                if (MoveDirection == MOVEDIRECTION.MOVE_LEFT)
                {
                    for (int i = 1; i < UIGameItem_GameList.Count; i++)
                    {
                        // Each item moves down one index and takes that Index, so the last slot
                        // briefly holds the same item as the one before it until CreateGameItem
                        // replaces it.
                        UIGameItem_GameList[i - 1] = UIGameItem_GameList[i];
                        UIGameItem_GameList[i - 1].Index = i - 1;
                    }
                    GameInfo gameInfo;
                    // The entering item shows the game after the one now in the last slot,
                    // wrapping: with 7 games and SortIndex 6 there, GameInfoList[0] is used.
                    if (UIGameItem_GameList[New_MoveInfos.Length - 1].GameInfo.SortIndex + 1 < GameInfoList.Count)
                    {
                        gameInfo = GameInfoList[UIGameItem_GameList[New_MoveInfos.Length - 1].GameInfo.SortIndex + 1];
                    }
                    else
                    {
                        gameInfo = GameInfoList[0];
                    }
                    CreateGameItem(gameInfo, New_MoveInfos.Length - 1);
                }
                else
                {
                    for (int i = UIGameItem_GameList.Count - 1; i > 0; i--)
                    {
                        // Shifts from the end downward so no item is overwritten before it is
                        // copied; slot 0 duplicates slot 1 until replaced.
                        UIGameItem_GameList[i] = UIGameItem_GameList[i - 1];
                        UIGameItem_GameList[i].Index = i;
                    }
                    GameInfo gameInfo;
                    // The entering item shows the game before the one now first, wrapping from
                    // SortIndex 0 to the last game.
                    if (UIGameItem_GameList[0].GameInfo.SortIndex - 1 >= 0)
                    {
                        gameInfo = GameInfoList[UIGameItem_GameList[0].GameInfo.SortIndex - 1];
                    }
                    else
                    {
                        gameInfo = GameInfoList[GameInfoList.Count - 1];
                    }
                    CreateGameItem(gameInfo, 0);
                }
            }
        }
    }

    #endregion
}
