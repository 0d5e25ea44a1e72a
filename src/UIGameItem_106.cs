/*
 * Drives one game tile in the game list. InitUI finds its child widgets by path, and ShowInfo
 * loads the game's icon and sets panel depths. Update polls the shared DownLoad downloader for
 * this game's ID each frame to show progress and a status label. A click plays a sound and starts
 * a resource check through DownLoad, unless a download for the game is already running.
 * UpdateBgStyle picks the tile's background sprite and name gradient from one of six styles.
 */
using LitJson;
using System;
using System.Collections;
using UnityEngine;

public class UIGameItem_106 : UIGameItem_Base {
    /// <summary>
    /// 游戏名的显示面板
    /// </summary>
    protected UIPanel GameNamePanel;

    /// <summary>
    /// 用于动态设置游戏名Panel，显示深度
    /// </summary>
    [HideInInspector]
    public int GameNameDepth;

    /// <summary>
    /// 射线动画节点
    /// </summary>
    protected Transform RayAnimations;

    /// <summary>
    /// 安装的提示节点
    /// </summary>
    public Transform TagInstallTran;

    /// <summary>
    /// 进度条Panel
    /// </summary>
    public UIPanel UpLoadPnl;

    /// <summary>
    /// If not assigned, InitUI takes the UISprite on the bt_label/Ray_Animations node, the same
    /// node as RayAnimations.
    /// </summary>
    public UISprite IconBg;

    /// <summary>
    /// 图标字体颜色值渐变
    /// </summary>
    public Color[] Colors = new Color[6];

    /// <summary>
    /// Colors is indexed by this enum's value, one entry per style before Len. The member names
    /// double as sprite names, and Len is the style count, not a style.
    /// </summary>
    public enum EIconStyle {
        bt_hm_download_0,
        bt_hm_download_1,
        bt_hm_download_2,
        bt_hm_download_3,
        bt_hm_download_4,
        bt_hm_download_5,
        Len,
    }

    #region 初始化
    /// <summary>
    /// Fields that can be assigned in the Inspector are looked up by path only when still null.
    /// </summary>
    protected override void InitUI() {
        base.InitUI();
        UITexture_Game = mTran.FindChild("JT_BY").GetComponent<UITexture>();
        GameItemHover = mTran.FindChild("JT_BY").GetComponent<UIGameItemHover>();

        UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
        UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();
        GameNamePanel = mTran.FindChild("bt_label").GetComponent<UIPanel>();
        mLabel_GameName = mTran.FindChild("bt_label/Label_Name").GetComponent<UILabel>();
        RayAnimations = mTran.FindChild("bt_label/Ray_Animations");
        // Default that UIGame_106 overwrites with its Depth + 5 before calling ShowInfo.
        GameNameDepth = 35;
        if (TagInstallTran == null) {

            TagInstallTran = mTran.FindChild("UpLoad/TagInstallTran");
        }

        if (UpLoadPnl == null) {
            var pnlTran = mTran.FindChild("UpLoad");
            if (pnlTran) {
                UpLoadPnl = pnlTran.GetComponent<UIPanel>();
            } else {
                Debuger.LogError(" pnlTran is null");
            }
        }

        if (IconBg == null) {
            var iconTran = mTran.FindChild("bt_label/Ray_Animations");
            if (iconTran) {
                IconBg = iconTran.GetComponent<UISprite>();
            } else {
                Debuger.LogError(" iconTran is null");
            }
        }
    }
    #endregion

    #region 实现父类方法

    /// <summary>
    /// The name panel never goes below depth 35, and the upload panel sits one above it so the
    /// progress bar draws over the name. GameNameDepth 20 gives 35 and 36; 40 gives 40 and 41.
    /// </summary>
    public override void ShowInfo(bool MiddleIndex) {
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);
        SetInstallGameTexture(IsInstallGame);
        SetLoadingUIVisibile(false);
        mLabel_GameName.text = GameInfo.GameStruct.GameName;
        if (GameNamePanel) {
            GameNamePanel.depth = Mathf.Max(35, GameNameDepth); ;
        }

        if (UpLoadPnl) {
            UpLoadPnl.depth = GameNamePanel.depth + 1;
        }
    }

    public override void SetInstallGameTexture(bool isVal) {

        // The icon bundle path comes from the game ID alone, e.g. ID 12 gives "/Image/JT/12.u3d".
        // The callback sets the texture and forces a 186 by 190 size.
        string imageName = string.Format("/Image/JT/{0}.u3d", GameInfo.GameStruct.GameID);

        CommonManager.CreateTextureFromAssetsBundleImmediate(false, imageName, (go_) => {
            UITexture_Game.mainTexture = go_;
            UITexture_Game.width = 186;
            UITexture_Game.height = 190;
        });
    }

    /// <summary>
    /// An entry in DicDownLoader means a download for this game is already under way, so a second
    /// click does nothing. Otherwise CheckResUpdate runs as a coroutine on this tile, with
    /// GetRoomLevel passed along.
    /// </summary>
    private IEnumerator EnterGame() {
        if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID)) {
            yield break;
        } else {
            StartCoroutine(DownLoad.Instance.CheckResUpdate(GameInfo.GameStruct.GameID, GameInfo.GameStruct.GameName, GameInfo.GameStruct.GameVersion, GetRoomLevel));
        }
    }

    /// <summary>
    /// 点击响应
    /// </summary>
    protected override void OnClick() {
        SoundManager.Instance.PlaySound("ButtonClick");

        StartCoroutine(EnterGame());


    }

    /// <summary>
    /// SetActive is called only when the state changes. The install tag shows only while the bar is
    /// hidden and the game is not installed.
    /// </summary>
    public override void SetLoadingUIVisibile(bool isVisible) {
        if (UISlider_Download.gameObject.activeSelf != isVisible) {
            UISlider_Download.gameObject.SetActive(isVisible);
        }

        if (TagInstallTran) {
            TagInstallTran.gameObject.SetActive(!isVisible && !DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID));
        }
    }
    #endregion

    /// <summary>
    /// 获取射线动画节点
    /// </summary>
    public Transform GetRayAnimations() {
        return this.RayAnimations;
    }

    /// <summary>
    /// 更新游戏icon的风格及游戏名字字体颜色
    /// </summary>
    public void UpdateBgStyle(EIconStyle type) {
        // Colors has one entry per style, so Len and above leave the gradient unchanged.
        if (IconBg) {
            IconBg.spriteName = type.ToString();
        }

        if (mLabel_GameName) {
            if (type >= EIconStyle.Len) { return; }
            mLabel_GameName.gradientBottom = Colors[(int)type];
        }
    }

    /// <summary>
    /// 更新游戏icon的风格及游戏名字字体颜色
    /// </summary>
    public void UpdateBgStyle(int type) {
        if (IconBg) {
            // Enum.GetName returns null for a number with no member, e.g. 9, which leaves the
            // sprite as it was.
            string _styleName = Enum.GetName(typeof(EIconStyle), type);
            if (_styleName != null)
                IconBg.spriteName = _styleName.ToString();
        }

        if (mLabel_GameName) {
            if (type >= (int)EIconStyle.Len) { return; }
            mLabel_GameName.gradientBottom = Colors[type];
        }
    }

    void Update() {
        if (GameInfo != null && DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID)) {
            if (!GameInfo.GameStruct.IsOtherGame) {
                SetLoadingUIVisibile(true);
                SetLoadingUIProgress(DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);
                // In the ToUseWWWNew state the label reads downloading for a new install and
                // updating otherwise; any other state reads installing.
                if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].CurrentState == WWWDownLoad.DownloadState.ToUseWWWNew) {
                    if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].IsNewInstall) {
                        UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Downloading");
                    } else {
                        UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Updateing");
                    }
                } else {
                    UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Installing");
                }
            } else {
                // Games flagged IsOtherGame never show the bar; it is hidden if it was visible.
                if (UISlider_Download.gameObject.activeInHierarchy) {
                    SetLoadingUIVisibile(false);
                }
            }
        }
	}
}
