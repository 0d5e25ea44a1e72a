/*
 * Handles one entry of the game list. It shows the game name and cover image, a download bar while
 * the game is not installed, and a click that starts the resource check. Update polls the shared
 * download table each frame and feeds the bar with download progress, which SetLoadingUIProgress
 * draws in reverse.
 */
using System.Collections;
using UnityEngine;

public class UIGameItem_114 : UIGameItem_113 {

    /// <summary>
    /// 背景切换数组
    /// </summary>
    public GameObject[] Bgs = new GameObject[2];

    /// <summary>
    /// 信息项显示
    /// </summary>
    public override void ShowInfo(bool MiddleIndex) {
        // The MiddleIndex argument does not change what is shown; only the install state does.
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);

        SetInstallGameTexture(IsInstallGame);
        SetLoadingUIVisibile(!IsInstallGame);
        mLabel_GameName.text = GameInfo.GameStruct.GameName;
    }

    /// <summary>
    /// 是否安装游戏
    /// </summary>
    /// <param name="isVal"></param>
    public override void SetInstallGameTexture(bool isVal) {
        // The bundle path comes from the game id. For example, GameID 1003 gives
        // "/Image/JT/1003.u3d". The isVal argument does not change the path.
        string bundleName = "/Image/JT/" + GameInfo.GameStruct.GameID + ".u3d";
        CommonManager.CreateTextureFromAssetsBundleImmediate(false, bundleName, (go_) => {
            UITexture_Game.mainTexture = go_;
        });
    }

    /// <summary>
    /// 设置Loading条
    /// </summary>
    /// <param name="isVisible"></param>
    public override void SetLoadingUIVisibile(bool isVisible) {
        if (UISlider_Download) {
            // Acts only when the visibility actually changes, and reloads the cover image when the
            // bar is being shown.
            if (UISlider_Download.gameObject.activeSelf != isVisible) {
                if (isVisible) {//显示
                    SetInstallGameTexture(true);
                }
                UISlider_Download.gameObject.SetActive(isVisible);
            }
        }
    }

    /// <summary>
    /// 点击 判断是否需要下载 原来的点击方法在Ngui界面扔掉的 ，加点击下载方法.解压也加进去
    /// </summary>
    public void OnClick() {
        SoundManager.Instance.PlaySound("ButtonClick");
        StartCoroutine(EnterGame());
    }

    /// <summary>
    /// 判断资源更新
    /// </summary>
    /// <returns></returns>
    private IEnumerator EnterGame() {
        // If a downloader already exists for this game, the click does nothing, so a running
        // download is not started twice.
        if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
            yield break;
        StartCoroutine(
          DownLoad.Instance.CheckResUpdate(GameInfo.GameStruct.GameID, GameInfo.GameStruct.GameName
          , GameInfo.GameStruct.GameVersion, GetRoomLevel));
    }

    /// <summary>
    /// 选中设置
    /// </summary>
    /// <param name="isHigh"></param>
    public override void SetHighLight(bool isHigh) {

        if (UISlider_Download) {
            UISlider_Download.gameObject.SetActive(!IsInstallGame);
        }

    }

    /// <summary>
    /// 游戏资源下载进度
    /// </summary>
    /// <param name="val">进度</param>
    public override void SetLoadingUIProgress(float val) {
        val = Mathf.Clamp01(val);
        // The bar fills in reverse. For example, progress 0.25 sets the slider to 0.75, and values
        // outside 0 to 1 are clamped first.
        UISlider_Download.value = 1 - val;
        if (UILbl_DownloadNote != null)
            if (!UILbl_DownloadNote.gameObject.activeInHierarchy)
                UILbl_DownloadNote.gameObject.SetActive(true);
        // At zero progress the note label is hidden again right after being shown.
        if (UILbl_DownloadNote != null)
            if (val <= 0)
                UILbl_DownloadNote.gameObject.SetActive(false);
    }

    /// <summary>
    /// 随机切换背景
    /// </summary>
    /// <param name="tag">切换标记，如果是偶数切换到第一个，否则切换到第二个</param>
    public void RandomSwitchBg(int tag = 0) {
        if (Bgs.Length < 2)
            return;
        // An even tag shows the first background and an odd tag shows the second. For example, tag
        // 3 gives false and shows Bgs[1], and tag -3 gives -3 % 2 = -1, which also picks Bgs[1].
        bool whichone = (tag % 2 == 0);
        if (Bgs[0])
            Bgs[0].SetActive(whichone);
        if (Bgs[1])
            Bgs[1].SetActive(!whichone);
    }

    /// <summary>
    /// Each frame while a downloader exists for this game, a normal game shows the bar with the
    /// downloader's www progress, and a game marked IsOtherGame hides the bar if it is visible.
    /// </summary>
    private void Update() {
        if (GameInfo != null)
            if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID)) {
                if (!GameInfo.GameStruct.IsOtherGame) {
                    SetLoadingUIVisibile(true);
                    SetLoadingUIProgress(DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);
                }
                else if (UISlider_Download.gameObject.activeInHierarchy) {
                    SetLoadingUIVisibile(false);
                }
            }
    }
}
