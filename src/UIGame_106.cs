/*
 * Builds a two-level game browser. InitUI wraps each game from GameManager in a GameInfo, and
 * ShowGameTypeList shows one tile per GameConfig key. Clicking a tile passes its name to
 * ShowGameInfoList, which keeps the games whose IDs are listed under that key and lays them out as
 * UIGameItem_106 tiles in pages of RowCount x ColCount. Tiles for games not yet installed put
 * their ray nodes in _rayAnimationsCache, and a repeating invoke shows one of them at random every
 * five seconds. DestroyGameInfoItem and DestoryRayAnimations tear this state down before each
 * rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

/// <summary>
/// 游戏列表
/// </summary>
public class UIGame_106 : UIGame_Base {
    /// <summary>
    /// The Content node; the tile template and newly created type tiles start out under it.
    /// </summary>
    private Transform Parent_GameItem;
    /// <summary>
    /// Hidden template that is cloned for each game tile.
    /// </summary>
    private GameObject Pre_GameItem;
    /// <summary>
    /// Root of the game list level, shown and hidden opposite GameType by SwitchGameInfoOrGameType.
    /// </summary>
    public Transform GameInfo;
    public UIPanel GamePanel;
    public Transform GameParent;

    /// <summary>
    /// 游戏类型一级目录
    /// </summary>
    public Transform GameType;
    public UIPanel GameTypePanel;
    public Transform GameTypeParent;

    /// <summary>
    /// With these defaults a page holds 2 x 4 = 8 tiles.
    /// </summary>
    public int RowCount = 2;       //一页两行
    public int ColCount = 4;       //一行4个

    /// <summary>
    /// Horizontal gap between tiles in a row and vertical gap between the two rows.
    /// </summary>
    public int ItemDistanceX = 180;
    public int ItemDistanceY = 224;

    private MOVEDIRECTION MoveDirection;
    private MOVEDIRECTION PageMoveDirection;
    private int MoveNum;        //--当拖动时到达上边界的是第一次第几次，这样数字算力度。

    /// <summary>
    /// 当前游戏的序号
    /// </summary>
    private int CurrentGameIndex;

    /// <summary>
    /// 游戏列表缓存(按游戏类型显示的游戏列表)
    /// </summary>
    private readonly List<GameInfo> _gameInfoCache = new List<GameInfo>();

    /// <summary>
    /// 有动画的节点缓存
    /// </summary>
    private readonly List<Transform> _rayAnimationsCache = new List<Transform>();

    /// <summary>
    /// 游戏类型
    /// </summary>
    public Dictionary<string, List<uint>> GameConfig = new Dictionary<string, List<uint>>();

    /// <summary>
    /// Fills GameConfig. Each key is both a type tile's name and the prefab name put into the grid
    /// prefab path; the value lists that type's game IDs. Dictionary.Add throws on a repeated key,
    /// so this runs once, from InitUI.
    /// </summary>
    void AddGameTypeList() {
        List<uint> _fishingGameIds = UIGameDefine.GetGameListByType(UIGameDefine.PlatformGameType.TYPE_BuYu);

        List<uint> _tableGameIds = UIGameDefine.GetGameListByType(UIGameDefine.PlatformGameType.TYPE_YaFen);

        List<uint> _chessGameIds = UIGameDefine.GetGameListByType(UIGameDefine.PlatformGameType.TYPE_QiPai);

        List<uint> _majorityGameIds = UIGameDefine.GetGameListByType(UIGameDefine.PlatformGameType.Type_BaiRen);

        GameConfig.Add("UI_GameGrid_BuYu", _fishingGameIds);
        GameConfig.Add("UI_GameGrid_YaFen", _tableGameIds);
        GameConfig.Add("UI_GameGrid_QiPai", _chessGameIds);
        GameConfig.Add("UI_GameGrid_BaiRen", _majorityGameIds);
    }

    /// <summary>
    /// False when GameType is missing, which is logged as an error.
    /// </summary>
    public bool IsShowGameType {
        get {
            if (GameType == null) {
                Debuger.LogError("GameTypeParent is null!");
                return false;
            }

            return GameType.gameObject.activeInHierarchy;
        }
    }

    /// <summary>
    /// AddGameTypeList must run before ShowGameTypeList, which reads GameConfig. SortIndex records
    /// each game's position in GameManager's list.
    /// </summary>
    protected override void InitUI() {
        base.InitUI();
        AddGameTypeList();

        Parent_GameItem = mTran.FindChild("Content");
        Parent_Page = mTran.FindChild("Content/Grid");
        if (GameInfo == null) {
            GameInfo = mTran.FindChild("Content/GameList");
        }

        if (GameType == null) {
            GameType = mTran.FindChild("Content/GameTypeList");
        }

        if (GameTypeParent == null) {
            GameTypeParent = mTran.FindChild("Content/GameTypeList/Panel/UIGrid");
        }

        if (GameTypePanel == null) {
            var pnlTran = mTran.FindChild("Content/GameTypeList/Panel");
            if (pnlTran) {
                GameTypePanel = pnlTran.GetComponent<UIPanel>();
            } else {
                Debuger.LogError("pnlTran is null");
            }
        }

        Pre_Page = mTran.FindChild("Content/Grid/Item_Toggle").gameObject;
        if (GameParent == null) {
            GameParent = mTran.FindChild("Content/GameList/Panel/UIGrid");
        }


        if (GamePanel == null) {
            GamePanel = mTran.FindChild("Content/GameList/Panel").GetComponent<UIPanel>();
        }
        // The template stays inactive; each clone is activated when placed.
        Pre_GameItem = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.GameGrid), false, Parent_GameItem);
        Pre_GameItem.SetActive(false);

        //---------------初始数据
        if (GameManager.Instance) {
            for (int i = 0; i < GameManager.Instance.GameItemInfoList.Count; i++) {
                GameInfo _gameInfo = new GameInfo();
                _gameInfo.SortIndex = i;
                _gameInfo.GameStruct = GameManager.Instance.GameItemInfoList[i];
                GameInfoList.Add(_gameInfo);
            }
        }

        /*
         * 游戏类型列表
         */
        ShowGameTypeList();

        // Created after ShowGameTypeList. ShowGameInfoList adds tiles to it, so that method needs
        // InitUI to have finished.
        UIGameItem_GameList = new List<UIGameItem_Base>();
    }

    public override void ShowPanel(System.Action action = null) {
        base.ShowPanel(action);
        if (GamePanel) {
            // The game list panel draws at Depth + 1 and the type panel at Depth + 2, above it.
            GamePanel.depth = Depth + 1;
        }

        if (GameTypePanel) {
            GameTypePanel.depth = Depth + 2;
        }

        // Restarts the five-second ray cycle each time the panel is shown.
        PlayRandomRayAnimations();
    }

    /// <summary>
    /// 显示游戏类型列表
    /// </summary>
    public void ShowGameTypeList() {
        ResetGameListView();
        //--默认为一级目录游戏类型
        SwitchGameInfoOrGameType(true);
        //--显示第一级目录：游戏类型列表
        int index = 0;
        foreach (KeyValuePair<string, List<uint>> kvp in GameConfig) {
            string typeName = kvp.Key;
            if (string.IsNullOrEmpty(typeName)) {
                continue;
            }
            // A child already named after the key is reused. Otherwise the tile prefab path is the
            // grid prefab path with "UI_GameGrid" replaced by the key, e.g. "UI_GameGrid_BuYu".
            Transform trans = GameType.FindChild(typeName);
            if (trans == null) {
                string path = UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.GameGrid).Replace("UI_GameGrid", typeName);
                GameObject pfb_typeItem = UIManager.Instance.CreateUI(path, false, Parent_GameItem);
                if (pfb_typeItem) {
                    trans = pfb_typeItem.transform;
                    pfb_typeItem.transform.parent = GameTypeParent;
                    // Tiles step 280 units right in GameConfig's enumeration order; index still
                    // advances when creation fails, which leaves a gap.
                    pfb_typeItem.transform.localPosition = new Vector3(index * 280, 0, 0);
                    // The tile is named after the key so the click handler can look it up in
                    // GameConfig by go.name.
                    pfb_typeItem.name = typeName;
                    pfb_typeItem.transform.localScale = Vector3.one;
                }
            }
            if (trans) {
                UIEventListener.Get(trans.gameObject).onClick = OnClickGoToGameInfo;
            }
            index++;
        }
    }

    /// <summary>
    /// 跳转到
    /// </summary>
    private void OnClickGoToGameInfo(GameObject go) {

        // go.name is the GameConfig key set in ShowGameTypeList.
        string goName = go.name;
        if (string.IsNullOrEmpty(goName) == false) {
            ResetGameListView();
            ShowGameInfoList(goName);
        } else {
            Debuger.LogError("go.name is null");
        }
    }

    /// <summary>
    /// 根据游戏类型显示游戏列表
    /// </summary>
    public void ShowGameInfoList(string gameName) {

        if (string.IsNullOrEmpty(gameName)) {
            Debuger.LogError("gameName is null!");
            return;
        }

        if (GameConfig.ContainsKey(gameName) == false) {
            Debuger.LogError("GameConfig dont Contain Key! gameName" + gameName);
            return;
        }


        // Clears the ray nodes and the cached filter result before rebuilding.
        DestoryRayAnimations();
        _gameInfoCache.Clear();
        List<uint> _gameIds = GameConfig[gameName];

        // Games keep their order from GameInfoList, not the order of the ID list.
        for (int _gameInfoIndex = 0; _gameInfoIndex < GameInfoList.Count; _gameInfoIndex++) {
            GameInfo _gameInfo = GameInfoList[_gameInfoIndex];
            // List.Find returns 0 when no ID matches, so only non-zero results count; a game ID of
            // 0 is never included.
            uint t = _gameIds.Find((tempId) => {
                return tempId == _gameInfo.GameStruct.GameID;
            });
            if (t > 0) {
                _gameInfoCache.Add(_gameInfo);
            }
        }

        int len = _gameInfoCache.Count;
        // With no matching game, a note message is shown and the type list stays up, because the
        // switch below is not reached.
        if (len <= 0) {
            //没有找到
            var text = TextManager.GetTextByKey("NoGame");
            TSingleton<UIManager>.Instance.ShowNoteMessage(text, 1);
            return;
        }

        /*
         * 1,显示游戏列表
         * ---->2隐藏游戏类型列表
         */
        SwitchGameInfoOrGameType(false);

        //----2更新显示游戏列表

        DestroyGameInfoItem();


        for (int i = 0; i < len; i++) {
            GameInfo _gameInfo = _gameInfoCache[i];
            if (_gameInfo != null) {
                GameObject _gameItem = (GameObject)Instantiate(Pre_GameItem);
                if (_gameItem) {
                    _gameItem.SetActive(true);
                    _gameItem.transform.parent = GameParent;
                    // Each page of 8 tiles is shifted 1090 units right. Within a page, x steps by
                    // ItemDistanceX per column and y alternates between 0 and -ItemDistanceY by (i
                    // / ColCount) % 2. Tile 5: page 0, column 1, x = 180, y = -224. Tile 9: page
                    // 1, column 1, x = 1090 + 180 = 1270, y = 0.
                    int colValue = (i / (ColCount * RowCount)) * 1090;
                    int x = (i % ColCount) * ItemDistanceX + colValue;

                    int y = (i != 0 && (i / ColCount % 2) != 0) ? -ItemDistanceY : 0;
                    _gameItem.transform.localPosition = new Vector3(x, y, 0);
                    _gameItem.transform.localScale = Vector3.one;
                    // Tiles are named by their index in the filtered list.
                    _gameItem.name = i + string.Empty;
                    UIGameItem_106 _game = _gameItem.GetComponent<UIGameItem_Base>() as UIGameItem_106;
                    if (_game) {
                        _game.GameInfo = _gameInfo;
                        _game.Index = i;
                        _game.UIGameManager = this;
                        Debuger.Log("Depth=" + Depth);
                        // Raises the tile's name panel above this panel; ShowInfo still clamps it
                        // to at least 35.
                        _game.GameNameDepth = Depth + 5;
                        _game.ShowInfo(false);
                        // Cycles through the six background styles by tile index, so tile 7 gets
                        // style 1.
                        _game.UpdateBgStyle(i % (int)UIGameItem_106.EIconStyle.Len);
                        UIGameItem_GameList.Add(_game);
                        Transform rayAnimations = _game.GetRayAnimations();

                        // Only uninstalled games join the ray cycle, and every ray node starts
                        // hidden, so installed games never show one.
                        if (!DownLoad.Instance.CheckGameIsInstall(_gameInfo.GameStruct.GameID)) {
                            _rayAnimationsCache.Add(rayAnimations);
                        }
                        if (rayAnimations) {
                            rayAnimations.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        PlayRandomRayAnimations();
    }

    /// <summary>
    /// 播放射线动画
    /// </summary>
    private void PlayRandomRayAnimations() {
        // Cancelling first keeps a single repeating invoke, which fires at once and then every 5
        // seconds. The invoke is by method name, so renaming InvokePlayRandomRayAnimations breaks
        // it without a compile error.
        if (IsInvoking("InvokePlayRandomRayAnimations")) {
            CancelInvoke("InvokePlayRandomRayAnimations");
        }

        InvokeRepeating("InvokePlayRandomRayAnimations", 0f, 5f);
    }

    /// <summary>
    /// 没5秒播放一次
    /// </summary>
    private void InvokePlayRandomRayAnimations() {
        // An empty cache stops the repeating invoke until PlayRandomRayAnimations is called again.
        if (_rayAnimationsCache.Count <= 0) {

            if (IsInvoking("InvokePlayRandomRayAnimations")) {
                CancelInvoke("InvokePlayRandomRayAnimations");
            }
            return;
        }
        // Reseeding on each tick with the current second modulo 10 makes the pick depend only on
        // that value and the cache size; seconds 13 and 43 both give seed 3 and the same node.
        UnityEngine.Random.seed = DateTime.Now.Second % 10;

        int _rayAnimationsNodeIndex = UnityEngine.Random.Range(0, _rayAnimationsCache.Count);
        // All cached nodes are hidden before one is shown, so at most one ray plays at a time.
        for (int i = 0; i < (_rayAnimationsCache.Count); i++) {
            Transform _rayAnimationsNode = _rayAnimationsCache[i];
            if (_rayAnimationsNode) {
                _rayAnimationsNode.gameObject.SetActive(false);
            }
        }

        if (_rayAnimationsNodeIndex < _rayAnimationsCache.Count) {
            Transform _rayAnimationsNode = _rayAnimationsCache[_rayAnimationsNodeIndex];
            if (_rayAnimationsNode) {
                _rayAnimationsNode.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Refreshes each tile whose game matches gameId; tiles of other games and the ray cache are
    /// left as they are.
    /// </summary>
    public override void DownLoadComplete(uint gameId) {
        if (UIGameItem_GameList == null) {
            Debug.LogError("UIGameItem_GameList==null");
            return;
        }
        Debug.Log("下载完成操作，重新游戏" + gameId);
        for (int i = 0; i < UIGameItem_GameList.Count; i++) {
            UIGameItem_106 _game = UIGameItem_GameList[i] as UIGameItem_106;
            if (_game != null) {
                GameInfo _gameInfo = _game.GameInfo;
                if (_gameInfo != null && _gameInfo.GameStruct.GameID == gameId) {
                    _game.ShowInfo(true);
                }
            }
        }
    }

    /// <summary>
    /// 切换游戏信息列表和游戏列表
    /// </summary>
    public void SwitchGameInfoOrGameType(bool isShowType) {
        // Exactly one level is active when both nodes exist.
        if (GameInfo != null) {
            GameInfo.gameObject.SetActive(!isShowType);
        }

        if (GameType != null) {
            GameType.gameObject.SetActive(isShowType);
        }
    }

    /// <summary>
    /// 重置游戏列表UI的显示(设置为原始值)
    /// </summary>
    public void ResetGameListView() {
        // Resetting both the position and clipOffset returns the scrolled list to its first page.
        if (GamePanel) {
            GamePanel.transform.localPosition = Vector3.zero;
            GamePanel.clipOffset = Vector3.zero;
        }
    }

    #region 缓存清理
    private void DestroyGameInfoItem() {
        if (UIGameItem_GameList != null) {
            // DestroyImmediate removes each tile at once, so the new tiles cloned right after
            // never sit beside old ones under GameParent.
            for (int i = UIGameItem_GameList.Count - 1; i >= 0; i--) {
                UIGameItem_Base uIGameitem = UIGameItem_GameList[i];
                if (uIGameitem != null) {
                    DestroyImmediate(uIGameitem.gameObject);
                }
            }

            UIGameItem_GameList.Clear();
        }
        // Stops the ray cycle before its nodes go away.
        if (IsInvoking("InvokePlayRandomRayAnimations")) {
            CancelInvoke("InvokePlayRandomRayAnimations");
        }
        DestoryRayAnimations();
    }
    #endregion

    /// <summary>
    /// 清除射线动画节点的缓存
    /// </summary>
    private void DestoryRayAnimations() {
        // Nodes are destroyed, not just forgotten, so calling this while tiles remain strips their
        // ray nodes. Nodes already destroyed along with their tile test false through Unity's
        // overloaded null check and are skipped.
        for (int i = _rayAnimationsCache.Count - 1; i >= 0; i--) {
            Transform rayAnimationsNode = _rayAnimationsCache[i];
            if (rayAnimationsNode) {
                DestroyImmediate(rayAnimationsNode.gameObject);
            }
        }

        _rayAnimationsCache.Clear();
    }

}
