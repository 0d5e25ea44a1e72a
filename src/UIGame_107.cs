/*
 * Drives the hall's horizontal game carousel and a preview window that closes behind two sliding
 * doors. InitUI looks up the widgets, builds GameInfo entries from the game manager's list, spawns
 * one item per game and hooks the scroll and centering callbacks. On the first Update, the doors
 * and clip are fitted to the screen and a default game is selected. Selecting an item or finishing
 * a drag centers an item, refreshes the preview art and runs a door animation. mIsMoveEnd blocks
 * clicks while the list moves, mIsOpenView tracks the doors, and each Update mirrors the selected
 * game's download progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI游戏界面的实现类
/// </summary>
public class UIGame_107 : UIGame_Base
{       
    /// <summary>
    /// Inactive template from which every game item is cloned; it is kept for the panel's lifetime.
    /// </summary>
    private GameObject Pre_GameItem;
    //鱼的整体框架
    private UIPanel mPanel_FishView;
    private UIPanel mPanel_Fish;
    private UIPanel mPanel_Game;
    private Transform mUIGrid_Game;
    private UICenterOnChild mGameCenterOnChild;

    private UITexture mTex_FishBg;
    private UILabel mLabel_GameName;
    private GameObject mGo_FishAni1;
    private GameObject mGo_FishAni2;
    //门
    private TweenPosition mTP_DoorUp;
    private TweenPosition mTp_DoorDown;
    //进度
    private UISlider mBar_InstallMark;
    
    private GameObject mGo_QiPaoEffect;
    private GameObject mGo_DoorEffect;
    private GameObject mGO_Door;
    private UILabel mLabel_DownLoad;
    private GameObject mGo_EnterGame;

    /// <summary>
    /// Item whose game fills the preview. It stays null until the first selection, and entering a
    /// game requires it.
    /// </summary>
    private UIGameItem_Base mCurSelectGameItem;
    /// <summary>
    /// Set on the first Update, so that screen fitting and default selection happen only once.
    /// </summary>
    private bool mIsDefaultSelect = false;

    //门动态特效
    private ParticleSystem mParticle_QiPao1;
    private ParticleSystem mParticle_QiPao2;
    private ParticleSystem mParticle_DoorEffect1;
    private ParticleSystem mParticle_DoorEffect2;

    /// <summary>
    /// Clip height read at init; it is the base when the fish panel's clip is scaled to the screen.
    /// </summary>
    private float mBaseClipHeight;

    UIWrapContentGrid mWrapContentGrid;

    //游戏位置调整
    private float mGameGridStartX = -468f;
    private float mGridGridStepX = 468f;
   
    //记录界面门的状态
    private bool mIsOpenView = true;
    //游戏面板移动是否结束
    private bool mIsMoveEnd = true;
    //游戏面板是否拖动
    private bool mIsDragGameItem = false;
    //加载进度
    private float mDownLoadProgress;
    protected override void InitUI()
    {
        #region 鱼的布局
        mPanel_FishView = mTran.FindChild("Content/FishViewPanel").GetComponent<UIPanel>();
        mPanel_Fish = mTran.FindChild("Content/FishViewPanel/FishPanel").GetComponent<UIPanel>();
        mPanel_Game = mTran.FindChild("Content/GamePanel").GetComponent<UIPanel>();
        mUIGrid_Game = mTran.FindChild("Content/GamePanel/Grid");

        mLabel_GameName = mTran.FindChild("Content/FishViewPanel/Label_GameName").GetComponent<UILabel>();

        mGo_FishAni1 = mTran.FindChild("Content/FishViewPanel/FishPanel/Fish_BG1").gameObject;
        mGo_FishAni2 = mTran.FindChild("Content/FishViewPanel/FishPanel/Fish_BG2").gameObject;
        mGO_Door = mTran.FindChild("Content/FishViewPanel/Doors").gameObject;
        mTP_DoorUp = mTran.FindChild("Content/FishViewPanel/Doors/Hall_BoxUP").GetComponent<TweenPosition>();
        mTp_DoorDown = mTran.FindChild("Content/FishViewPanel/Doors/Hall_BoxDown").GetComponent<TweenPosition>();
        mTex_FishBg = mTran.FindChild("Content/FishViewPanel/FishPanel/Hall_FishBg").GetComponent<UITexture>();

        mGo_EnterGame = mTran.FindChild("Content/FishViewPanel/ViewWindow").gameObject;
        mLabel_DownLoad = mTran.FindChild("Content/FishViewPanel/Label_DownLoad").GetComponent<UILabel>();
        mBar_InstallMark = mTran.FindChild("Content/FishViewPanel/Progress Bar_Install").GetComponent<UISlider>();

        mGo_DoorEffect = mTran.FindChild("Content/FishViewPanel/DoorEffect").gameObject;
        mGo_QiPaoEffect = mTran.FindChild("Content/FishViewPanel/FishPanel/QiPaoEffect").gameObject;

        // Clicks on the preview window try to enter the selected game.
        UIEventListener.Get(mGo_EnterGame).onClick = (GameObject go) => { OnButton_EnterGame(go); };

        mParticle_DoorEffect1 = mTran.FindChild("Content/FishViewPanel/DoorEffect/Particle_Left").GetComponent<ParticleSystem>();
        mParticle_DoorEffect2 = mTran.FindChild("Content/FishViewPanel/DoorEffect/Particle_Right").GetComponent<ParticleSystem>();

        mParticle_QiPao1 = mTran.FindChild("Content/FishViewPanel/FishPanel/QiPaoEffect/Particle_QiPao1").GetComponent<ParticleSystem>();
        mParticle_QiPao2 = mTran.FindChild("Content/FishViewPanel/FishPanel/QiPaoEffect/Particle_QiPao2").GetComponent<ParticleSystem>();

        mGameCenterOnChild = mUIGrid_Game.GetComponent<UICenterOnChild>();
        // Centering that ends after either a click or a drag finishes in CenterOnFinish.
        mGameCenterOnChild.onFinished = CenterOnFinish;
        UIScrollView scrollView = mPanel_Game.GetComponent<UIScrollView>();
        scrollView.onDragStarted += OnDragStart_GameItem;
        #endregion

        Pre_GameItem = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.GameGrid), false, mTran, null, 0u);
        // The template stays inactive; CreateGameItem activates each clone.
        Pre_GameItem.SetActive(false);

        if (GameManager.Instance != null)
        {
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++)
            {
                GameInfo gameInfo = new GameInfo();
                // SortIndex keeps each game's position in the manager's list.
                gameInfo.SortIndex = i;
                gameInfo.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(gameInfo);
            }
        }

        // The door effect starts hidden; the door animations turn it on and off.
        mGo_DoorEffect.SetActive(false);
          
        //展示鱼的信息
        ShowGameList();

        #region 门和动态鱼
        UnityEngine.Vector4 clipRegin = mPanel_Fish.baseClipRegion;       
        // The unscaled clip height is captured once, so later resizes scale from the original
        // value instead of compounding.
        mBaseClipHeight = clipRegin.w;
        #endregion

    }

    private void ScreenSizeChanged()
    {
        // Ratio of the window height to 720. For a window 540 high, the doors scale to 0.75
        // vertically and the clip height to 0.75 of its base.
        float ratio = mGo_EnterGame.GetComponent<UITexture>().height / 720.0f;
        mTP_DoorUp.transform.localScale = new Vector3(1, ratio, 1);
        mTp_DoorDown.transform.localScale = new Vector3(1, ratio, 1);

        //同时 遮住屏幕 ，遮罩大小也应该随之更新
        UnityEngine.Vector4 clipRegin = mPanel_Fish.baseClipRegion;
        mPanel_Fish.baseClipRegion = new Vector4(clipRegin.x, clipRegin.y, clipRegin.z, mBaseClipHeight * ratio);
    }

    #region 界面相关

    public override void ShowPanel(System.Action action = null)
    {
        // Hall depth is reset before Depth is read, so the sub-panels stack above this panel: the
        // game list at +1, the fish background at +2 and the view frame at +3.
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);

        int depth = Depth;

        mPanel_Game.depth = depth + 1;
        mPanel_Fish.depth = depth + 2;
        mPanel_FishView.depth = depth + 3;

        base.ShowPanel(action);

        // Render queues are read after the depth changes and base.ShowPanel. Bubbles get the fish
        // panel's start queue + 10, and the door particles get the view panel's start queue + 15,
        // so each renders after its panel's first queue.
        int startRenderQueue = mPanel_Fish.startingRenderQueue;
        mParticle_QiPao1.renderer.material.renderQueue = startRenderQueue + 10;
        mParticle_QiPao2.renderer.material.renderQueue = startRenderQueue + 10;

        mParticle_DoorEffect1.renderer.material.renderQueue = mPanel_FishView.startingRenderQueue + 15;
        mParticle_DoorEffect2.renderer.material.renderQueue = mPanel_FishView.startingRenderQueue + 15;
    }

    public void ShowGameList()
    {
        ShowInfo();
    }


    /// <summary>
    /// Shows the info.
    /// </summary>
    public void ShowInfo()
    {
        // The list is rebuilt from GameInfoList in order; index i sets the item's name and x
        // position.
        UIGameItem_GameList = new List<UIGameItem_Base>(GameInfoList.Count);

        for (int i = 0; i < GameInfoList.Count; i++)
        {
            CreateGameItem(GameInfoList[i], i);
        }


        mWrapContentGrid = mUIGrid_Game.GetComponent<UIWrapContentGrid>();
        // The wrap grid is added at runtime when the grid object lacks one.
        if (mWrapContentGrid == null)
        {         
            mWrapContentGrid = mUIGrid_Game.gameObject.AddComponent<UIWrapContentGrid>();
        }

        if (mWrapContentGrid != null)
        {
            // The item size matches the 468 placement step, so wrapping lines up with the items'
            // positions.
            mWrapContentGrid.itemSize = (int)mGridGridStepX;
            mWrapContentGrid.Init(null, null);
            mWrapContentGrid.cullContent = true;
        }
    }

    private void CreateGameItem(GameInfo gameInfo, int index)
    {
        GameObject item = GameObject.Instantiate(Pre_GameItem) as GameObject;
        item.SetActive(true);

        item.transform.parent = mUIGrid_Game;
        // For index 3, x = -468 + 3 * 468 = 936.
        item.transform.localPosition = new Vector3(mGameGridStartX + index * mGridGridStepX, 0);
        item.transform.localScale = new Vector3(1, 1, 1);
        item.name = index + "";

        UIGameItem_Base gameItem = item.GetComponent<UIGameItem_Base>();
        gameItem.GameInfo = gameInfo;
        gameItem.Index = index;
        gameItem.UIGameManager = this;
        // ShowInfo(false) on creation; DownLoadComplete later calls ShowInfo(true) for the
        // matching game.
        gameItem.ShowInfo(false);

        UIGameItem_GameList.Add(gameItem);

    }

    public override void SetSelectGame(bool isSelect, GameInfo GameInfo, System.Action beginAction = null)
    {
        mLabel_GameName.text = GameInfo.GameStruct.GameName;

        string defaultImageName = string.Empty;
        uint gameId = GameInfo.GameStruct.GameID;

        // Fish games show the bubbles, one of two randomly chosen fish layers and a random fish
        // box image. Other games hide all of these and use an image keyed by the game ID.
        bool isFish = UIGameDefine.IsGameTypeFish(gameId);
        if (isFish)
        {
            mParticle_QiPao2.gameObject.SetActive(true);
            mParticle_QiPao1.gameObject.SetActive(true);
           
            // Integer Range(0, 2) returns 0 or 1, so exactly one fish layer is shown.
            int r = UnityEngine.Random.Range(0, 2);
            if (r == 0)
            {
                mGo_FishAni1.gameObject.SetActive(true);
                mGo_FishAni2.gameObject.SetActive(false);

            }
            else if (r == 1)
            {
                mGo_FishAni1.gameObject.SetActive(false);
                mGo_FishAni2.gameObject.SetActive(true);
            }

            // Range(1, 3) returns 1 or 2, which gives Hall_GameBox_Fish1_107 or
            // Hall_GameBox_Fish2_107.
            int i = UnityEngine.Random.Range(1, 3);

            defaultImageName = "Hall_GameBox_Fish" + i + "_107";
        }
        else
        {
            mGo_FishAni1.gameObject.SetActive(false);
            mGo_FishAni2.gameObject.SetActive(false);

            mParticle_QiPao2.gameObject.SetActive(false);
            mParticle_QiPao1.gameObject.SetActive(false);
            // For game ID 5, this gives Hall_GameBox_5_107.
            defaultImageName = "Hall_GameBox_" + gameId + "_107";

        }

        if (!string.IsNullOrEmpty(defaultImageName))
        {
            // The background is replaced only when the loader invokes this callback with the
            // texture.
            Action<Texture> loadAction = (tex) =>
            {
                mTex_FishBg.mainTexture = tex;
            };

            TSingleton<DynamicUILoad>.Instance.GetTexture(defaultImageName, loadAction);
        }
    }

    #endregion

    private IEnumerator EnterRoom()
    {
        // If a download for this game is already running, entering does nothing. Otherwise the
        // resource check runs as its own coroutine with the item's room level.
        if (DownLoad.Instance.DicDownLoader.ContainsKey(mCurSelectGameItem.GameInfo.GameStruct.GameID))
        {
            yield break;
        }

        StartCoroutine(DownLoad.Instance.CheckResUpdate(mCurSelectGameItem.GameInfo.GameStruct.GameID, mCurSelectGameItem.GameInfo.GameStruct.GameName,
                        mCurSelectGameItem.GameInfo.GameStruct.GameVersion, mCurSelectGameItem.GetRoomLevel, false));
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    private void OnButton_EnterGame(GameObject go)
    {
        // Entering is refused while the list is still moving or before a game is selected.
        if (mIsMoveEnd && mCurSelectGameItem != null && mCurSelectGameItem.GameInfo != null)
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            StartCoroutine(EnterRoom());
        }
    }

    /// <summary>
    /// gameItem选择回调
    /// </summary>
    public void OnSelectGame(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        // Ignored while a previous centering or drag is in progress; mIsMoveEnd stays false until
        // CenterOnFinish.
        if (!mIsMoveEnd)
        {
            return;
        }

        SoundManager.Instance.PlaySound("ButtonClick");
        mIsMoveEnd = false;

        // CenterOn starts the scroll, while CenterOnGame updates the selection and doors right
        // away instead of waiting for the scroll to end.
        mGameCenterOnChild.CenterOn(go.transform);
        CenterOnGame(go);
    }

    /// <summary>
    /// 点击了Item
    /// 判断该Item是否是已安装，否则就要下在资源
    /// </summary>
    private void CenterOnGame(GameObject go)
    {
        if (go == null)
        {
            return;
        }


        UIGameItem_Base newGameItem = go.GetComponent<UIGameItem_Base>();
        bool isSame = false;
        // Reselecting the same item skips reloading the name and image, but the bar and doors
        // still update.
        if (newGameItem == mCurSelectGameItem)
        {
            isSame = true;
        }

        if (!isSame)
        {
            mCurSelectGameItem = newGameItem;
            SetSelectGame(true, mCurSelectGameItem.GameInfo);
        }


        // The bar is set full and is shown only for games that are not installed; progress later
        // lowers it as 1 - ratio.
        mBar_InstallMark.value = 1;
        mBar_InstallMark.gameObject.SetActive(!newGameItem.IsInstallGame);

        // Open doors close and reopen; doors that a drag left closed simply open.
        if (newGameItem.IsInstallGame)
        {
            if (mIsOpenView)
            {
                PlayDoorTween();
            }
            else
            {
                OpenDoorTween();
            }
        }
        else
        {
            if (mIsOpenView)
            {
                PlayDoorTween();
            }
            else
            {
                OpenDoorTween();
            }
        }

        // With no download for this game, the progress label is cleared.
        if (!DownLoad.Instance.DicDownLoader.ContainsKey(mCurSelectGameItem.GameInfo.GameStruct.GameID))
        {
            SetDownLoadProgress(false, 1);
        }
    }

    /// <summary>
    /// 到达目标位置
    /// </summary>
    private void CenterOnFinish()
    {
        // Acts only on a move this panel started, then sets mIsMoveEnd back to true so clicks are
        // accepted again.
        if (!mIsMoveEnd)
        {
            OnDragFinish_GameItem();
            mIsMoveEnd = true;
        }
    }

    /// <summary>
    /// 游戏列表开始拖拉
    /// </summary>
    private void OnDragStart_GameItem()
    {
        mIsMoveEnd = false;
        mIsDragGameItem = true;

        // Dragging closes open doors; they reopen when the drag's centering finishes.
        if (mIsOpenView)
        {
            CloseDoorTween();
        }
    }

    /// <summary>
    /// 游戏列表拖拉结束
    /// </summary>
    private void OnDragFinish_GameItem()
    {
        // A click's centering also ends here, but only a drag re-centers on the centered object,
        // because the click already ran CenterOnGame.
        if (mIsDragGameItem)
        {
            GameObject go = mGameCenterOnChild.centeredObject;
            CenterOnGame(go);
            mIsDragGameItem = false;
        }


    }

    /// <summary>
    /// 获得默认选择的游戏
    /// </summary>
    private GameObject GetDefaultGame()
    {
        GameObject def_Go = null;
        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            if (UIGameItem_GameList[i].IsInstallGame)
            {
                def_Go = UIGameItem_GameList[i].gameObject;
                break;
            }
        }

        if (def_Go == null && UIGameItem_GameList.Count > 0)
        {
            def_Go = UIGameItem_GameList[0].gameObject;
        }

        return def_Go;
    }

    /// <summary>
    /// 关闭与直接打开的过程动画
    /// </summary>
    public void PlayDoorTween()
    {
        mGO_Door.SetActive(true);
        mGo_DoorEffect.SetActive(false);
        mGo_QiPaoEffect.SetActive(false);

        // The view counts as closed for the whole sequence; the open flag is set again only when
        // the reverse tween finishes.
        mIsOpenView = false;


        // When the upper door's forward tween finishes, the door effect shows and onFinished is
        // swapped to cb1. cb1 runs after a reverse delayed by 0.2 s and restores the bubbles,
        // hides the doors and sets the open flag.
        EventDelegate.Callback cb = () =>
        {
            // If another animation marked the view open before this fires, the reopen step is
            // skipped.
            if (!mIsOpenView)
            {
                mGo_DoorEffect.SetActive(true);



                EventDelegate.Callback cb1 = () =>
                {
                    mGo_QiPaoEffect.SetActive(true);
                    mGo_DoorEffect.SetActive(false);
                    mIsOpenView = true;
                    // Clearing onFinished stops cb1 from firing on a later tween of this door.
                    mTP_DoorUp.onFinished.Clear();
                    mGO_Door.SetActive(false);
                };
                EventDelegate.Set(mTP_DoorUp.onFinished, cb1);
                mTP_DoorUp.delay = 0.2f;
                mTP_DoorUp.PlayReverse();

            }
        };
        EventDelegate.Set(mTP_DoorUp.onFinished, cb);
        mTP_DoorUp.delay = 0;
        mTP_DoorUp.PlayForward();

        // The lower door mirrors the upper one: it plays forward, then reverses after a 0.2 s
        // delay. Its callback is cleared first, so the callback runs once.
        EventDelegate.Callback cb2 = () =>
        {
            mTp_DoorDown.onFinished.Clear();
            mTp_DoorDown.delay = 0.2f;
            mTp_DoorDown.PlayReverse();
        };
        mTp_DoorDown.delay = 0;
        EventDelegate.Set(mTp_DoorDown.onFinished, cb2);
        mTp_DoorDown.PlayForward();
    }

    /// <summary>
    /// 关闭与直接打开的过程动画
    /// </summary>
    public void OpenDoorTween()
    {
        mGO_Door.SetActive(true);
        // The bubbles appear at once; the open flag and the hiding of the doors wait for the upper
        // door's reverse to finish.
        mGo_QiPaoEffect.SetActive(true);

        EventDelegate.Callback cb =()=>
        {
            mGo_DoorEffect.SetActive(false);
            mIsOpenView = true;
            mGO_Door.SetActive(false);
        };
        EventDelegate.Set(mTP_DoorUp.onFinished, cb);
        mTP_DoorUp.delay = 0;
        mTP_DoorUp.PlayReverse();

        // Clearing the lower door's callback stops a pending close-and-reopen callback from
        // replaying its reverse.
        mTp_DoorDown.onFinished.Clear();
        mTp_DoorDown.delay = 0;
        mTp_DoorDown.PlayReverse();
    }

    /// <summary>
    /// 关闭与直接打开的过程动画
    /// </summary>
    public void CloseDoorTween()
    {
        // The flag turns false immediately, so CenterOnGame later takes the plain-open branch.
        mIsOpenView = false;
        mGO_Door.SetActive(true);


        // After the doors close, the door effect shows and the bubbles hide; the doors stay shut
        // until OpenDoorTween or PlayDoorTween runs.
        EventDelegate.Callback cb = () =>
        {
            mGo_DoorEffect.SetActive(true);
            mGo_QiPaoEffect.SetActive(false);
        };

        EventDelegate.Set(mTP_DoorUp.onFinished, cb);
        mTP_DoorUp.delay = 0;
        mTP_DoorUp.PlayForward();

        mTp_DoorDown.onFinished.Clear();
        mTp_DoorDown.delay = 0;
        mTp_DoorDown.PlayForward();



    }

    public override void DownLoadComplete(uint gameID)
    {
        // This can be called before ShowInfo builds the list; in that case it logs and returns.
        if (UIGameItem_GameList == null)
        {
            Debug.LogError("UIGameItem_GameList==null");
            return;
        }

        Debug.Log("下载完成操作，重新刷新界面"+gameID);
        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            // Every item with the finished game ID is refreshed as installed.
            if (UIGameItem_GameList[i] != null && UIGameItem_GameList[i].GameInfo != null && UIGameItem_GameList[i].GameInfo.GameStruct.GameID == gameID)
                UIGameItem_GameList[i].ShowInfo(true);
        }
    }

    #region 更新函数

    private void Update()
    {
        // First-frame work: fit the doors and clip to the screen, then select the default game
        // through the normal click path.
        if (!mIsDefaultSelect)
        {
            ScreenSizeChanged();

            mIsDefaultSelect = true;
            GameObject def_go = GetDefaultGame();
            if (def_go != null)
            {
                OnSelectGame(def_go);

            }
        }

        if (mCurSelectGameItem != null)
        {
            //是否有下载
            if (DownLoad.Instance.DicDownLoader.Count > 0)
            {
                if (DownLoad.Instance.DicDownLoader.ContainsKey(mCurSelectGameItem.GameInfo.GameStruct.GameID))
                {
                    mDownLoadProgress = (DownLoad.Instance.DicDownLoader[mCurSelectGameItem.GameInfo.GameStruct.GameID].www.progress);
                    SetDownLoadProgress(true, mDownLoadProgress);
                }
            }
            else
            {
                SetDownLoadProgress(false, 0);
            }
        }


    }


    #endregion

    public void SetDownLoadProgress(bool isShow, float ratio)
    {
        if (isShow)
        {
            // The ratio is clamped to 0..1. A ratio of 0.375 shows 37% and sets the bar to 0.625,
            // so the bar shrinks as the download proceeds.
            ratio = Mathf.Clamp01(ratio);

            mLabel_DownLoad.text = (int)(ratio * 100) + "%";
            mBar_InstallMark.value = 1 - ratio;
        }
        else
        {
            // Hiding only clears the label; the bar value is left as it is.
            mLabel_DownLoad.text = string.Empty;
        }
    }
}
