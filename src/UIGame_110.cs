/*
 * Hall game-list panel. InitUI wraps each server-supplied game entry in a GameInfo whose SortIndex
 * is its list position. ShowGameList then instantiates one icon prefab per game along a horizontal
 * row and attaches a wrapping scroll grid. Clicking an installed, unselected icon highlights it.
 * Clicking an uninstalled icon, or the already selected one, starts a resource check through
 * DownLoad. While the panel is shown, a repeating invoke plays a scale animation on a randomly
 * chosen cached icon every three seconds, and hiding the panel cancels it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// 大厅游戏界面
/// </summary>
public class UIGame_110 : UIGame_Base
{
    //界面
    private UIPanel mPanel_Game = null;
    private Transform mUIGrid_Game = null;

    //滚动相关
    protected UIWrapContentGrid mWrapContentGrid = null;
    protected UICenterOnChild mCenterOnChild = null;

    //数据相关
    protected UIGameItem_Base mCurSelectGameItem = null; //当前选中游戏
    private bool mIsDefaultSelect = false;

    //游戏图标位置
    protected float mGameGridStartX = -500.0f;
    /// <summary>
    /// Icon x = mGameGridStartX + index * mGridGridStepX, so index 2 sits at -500 + 2 * 250 = 0.
    /// The same step becomes the wrap grid's item size.
    /// </summary>
    protected float mGridGridStepX = 250.0f;
    #region 设置游戏界面深度
    protected override void InitUI()
    {
        // Base initialization runs before the child lookups and before GameInfoList is filled.
        base.InitUI();
        //界面
        mPanel_Game = mTran.FindChild("Content/GamePanel").GetComponent<UIPanel>();
        mUIGrid_Game = mTran.FindChild("Content/GamePanel/Grid");
        //滚动相关
        mCenterOnChild = mUIGrid_Game.GetComponent<UICenterOnChild>();
        mCenterOnChild.Recenter();
        //添加游戏
        if (GameManager.Instance != null)
        {
            // SortIndex records each entry's position in the server list, and entries are appended
            // in that order.
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++) //服务器配置
            {
                GameInfo GameInfoData = new GameInfo();
                GameInfoData.SortIndex = i;
                GameInfoData.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(GameInfoData);
            }
        }
        //加载列表
        ShowGameList();
    }

    /// <summary>
    ///  UI激活
    /// </summary>
    protected override void OnUIEnable()
    {
        base.OnUIEnable();
        //定位
        if (mCurSelectGameItem != null)
        {
            // When the panel is re-enabled, the view scrolls back to the selected icon so the
            // selection stays in view.
            mCenterOnChild.CenterOn(mCurSelectGameItem.transform);
        }
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public override void ShowPanel(Action action = null)
    {
        // Depths are reset around the hall panel first. The game scroll panel is then placed one
        // above this panel's depth so the icons draw on top of it.
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        int depth = this.Depth;
        mPanel_Game.depth = depth + 1;

        base.ShowPanel(action);

        // PlayRandomAnimations cancels any running invoke before starting a new one, so repeated
        // ShowPanel calls do not stack timers.
        PlayRandomAnimations();
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public override void HidePanel(Action action = null)
    {
        base.HidePanel(action);

        StopRandomAnimations();
    }
    #endregion

    #region 显示当前游戏列表
    /// <summary>
    /// 加载游戏列表
    /// </summary>
    public void ShowGameList()
    {
        //界面
        mCurSelectGameItem = null;
        //加载数据
        ShowInfo();
        //滚动
        mWrapContentGrid = mUIGrid_Game.GetComponent<UIWrapContentGrid>(); //左右滚动
        // An existing wrap grid is reused; otherwise one is added. Its item size is set to the
        // icon spacing before Init.
        if (mWrapContentGrid == null)            
        {
            mWrapContentGrid = mUIGrid_Game.gameObject.AddComponent<UIWrapContentGrid>();
        }
        if (mWrapContentGrid != null)
        {
            mWrapContentGrid.itemSize = (int)mGridGridStepX;
            mWrapContentGrid.Init();
            mWrapContentGrid.cullContent = true;
        }        
    }

    /// <summary>
    /// 显示游戏信息
    /// </summary>
    public void ShowInfo()
    {
        //创建游戏图标
        UIGameItem_GameList = new List<UIGameItem_Base>(GameInfoList.Count);
        for (int i = 0; i < GameInfoList.Count; i++)
        {
            CreateGameItem(GameInfoList[i], i);
        }
    }

    /// <summary>
    /// Animations from each icon's "Game" child. They are disabled at creation and enabled only
    /// when randomly picked to play.
    /// </summary>
    private readonly List<Animation> _animationsCache = new List<Animation>();

    /// <summary>
    /// 创建游戏物体
    /// </summary>
    private void CreateGameItem(GameInfo gameInfo, int index)
    {
        uint GameID = gameInfo.GameStruct.GameID;
        //游戏对象
        string path = "/Prefabs/Grid/UI_GameGrid_" + GameID + ".u3d";
        GameObject GameObj = TSingleton<UIManager>.Instance.CreateUI(path, false, mUIGrid_Game);
        if (GameObj == null)
        {
            Debug.LogError("游戏对象为空 " + GameID);
            return;
        }

        //位置~~
        GameObj.transform.localPosition = new Vector3(mGameGridStartX + index * mGridGridStepX, 0, 0);
        GameObj.transform.localScale = new Vector3(1f, 1f, 1f);
        // The object is named after its index.
        GameObj.name = index + "";
        UIEventListener.Get(GameObj).onClick = OnButtonSelectGame;

        //脚本
        UIGameItem_Base GameItem = GameObj.GetComponent<UIGameItem_Base>();
        GameItem.GameInfo = gameInfo;
        GameItem.Index = index;
        GameItem.UIGameManager = this;
        // Each item gets its GameInfo, index and a back-reference to this panel before
        // ShowInfo(false).
        GameItem.ShowInfo(false);
        UIGameItem_GameList.Add(GameItem);
        Transform tf_Game = GameObj.transform.FindChild("Game");
        if(tf_Game)
        {
            Animation coinAss = tf_Game.GetComponent<Animation>();
            if(coinAss)
            {
                // The animation starts disabled so it plays only when InvokePlayRandomAnimations
                // enables it.
                coinAss.enabled = false;
                _animationsCache.Add(coinAss);
            }
        }
    }

    /// <summary>
    /// 点击游戏回调
    /// </summary>
    private void OnButtonSelectGame(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        //声音处理~~
        SoundManager.Instance.PlaySound("ButtonClick");

        //点击
        UIGameItem_Base mGameItem = go.GetComponent<UIGameItem_Base>();
        // An uninstalled game goes straight to the update check without changing the selection, so
        // the highlight stays on the previous game.
        if (mCurSelectGameItem != mGameItem) //切换游戏
        {            
            if (!mGameItem.IsInstallGame) //没安装 需要检查更新
            {
                StartCoroutine(EnterGame(mGameItem));
            }
            else
            {
                //取消
                if (mCurSelectGameItem != null)  
                {
                    mCurSelectGameItem.SetHighLight(false); 
                }
                //设置选中
                this.mCurSelectGameItem = mGameItem;
                //界面
                mCurSelectGameItem.SetHighLight(true);
            }
        }
        else //进入游戏
        {
            StartCoroutine(EnterGame(mGameItem));
        }
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    /// <param name="gameItem">选中的游戏</param>
    private IEnumerator EnterGame(UIGameItem_Base gameItem)
    {
        GameInfo GameInfo = gameItem.GameInfo;

        // If a downloader is already registered for this game ID, nothing starts, so repeated
        // clicks during a download do not begin a second check.
        if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
            yield break;

        // CheckResUpdate runs as its own coroutine, with gameItem.GetRoomLevel passed as the
        // callback. EnterGame itself waits on nothing.
        StartCoroutine(DownLoad.Instance.CheckResUpdate(GameInfo.GameStruct.GameID, GameInfo.GameStruct.GameName, GameInfo.GameStruct.GameVersion,
            new WWWDownLoad.ActionEvent(gameItem.GetRoomLevel), false));
    }

    /// <summary>
    /// 获取默认游戏
    /// </summary>
    /// <returns>The default game.</returns>
    private GameObject GetDefaultGame()
    {
        // Returns the object of the first installed game, falls back to the first item, and
        // returns null when the list is empty.
        GameObject DefaultGame = null;
        for (int i = 0; i < UIGameItem_GameList.Count; i++)
        {
            if (UIGameItem_GameList[i].IsInstallGame)
            {
                DefaultGame = UIGameItem_GameList [i].gameObject;
                break;
            }
        }
        //默认后备
        if (DefaultGame == null && UIGameItem_GameList.Count > 0)
        {
            DefaultGame = UIGameItem_GameList [0].gameObject;
        }
        return DefaultGame;
    }
    #endregion

    private void Update()
    {
    }

    private void PlayRandomAnimations()
    {
        StopRandomAnimations();
        // The first call happens immediately, then repeats every 3 seconds.
        InvokeRepeating("InvokePlayRandomAnimations", 0, 3);
    }

    private void StopRandomAnimations()
    {
        if (IsInvoking("InvokePlayRandomAnimations"))
        {
            CancelInvoke("InvokePlayRandomAnimations");
        }
    }

    private void InvokePlayRandomAnimations()
    {
        // An empty cache cancels the repeat instead of firing every three seconds.
        if(_animationsCache.Count <= 0)
        {
            StopRandomAnimations();
            return;
        }
        // The seed is the current second modulo 10; for example, at second 37 the seed is 7.
        // Random.Range with int bounds excludes the upper bound, so index falls in 0..Count-1.
        UnityEngine.Random.seed = System.DateTime.Now.Second % 10;
        int index = UnityEngine.Random.Range(0, _animationsCache.Count);
        if (index < _animationsCache.Count)
        {
            Animation coinAss = _animationsCache[index];
            // Only animations that contain the named clip are enabled and played.
            if (coinAss && coinAss.GetClip("Game110_Hall_ScaleAnimation"))
            {
                coinAss.enabled = true;
                coinAss.Play("Game110_Hall_ScaleAnimation");
            }
        }
    }
}
