/*
 * Game tile in the hall that shows its name and install state, starts a resource check on click,
 * and tracks a running download every frame. OnClick starts the EnterGame coroutine, which hands
 * off to DownLoad.Instance.CheckResUpdate unless a downloader for this game ID already exists.
 * Update then finds that downloader in DicDownLoader and drives the progress bar and its note.
 */
using UnityEngine;
using System.Collections;

public class UIGameItem_102 : UIGameItem_Base {

    #region InitUI
    protected override void InitUI() {
        base.InitUI();
        UITexture_Game = mTran.FindChild("JT_BY").GetComponent<UITexture>();
        GameItemHover = mTran.FindChild("JT_BY").GetComponent<UIGameItemHover>();
        UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
        UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();
        mLabel_GameName = mTran.FindChild("Label_Name").GetComponent<UILabel>();
    }
    #endregion

    public override void ShowInfo(bool MiddleIndex){
        // The install state is checked each time the tile is shown, and the download bar starts
        // out hidden.
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);
        SetInstallGameTexture(IsInstallGame);
        SetLoadingUIVisibile(false);
        mLabel_GameName.text = this.GameInfo.GameStruct.GameName;
    }

    private IEnumerator EnterGame() {
        // A click on a game that is already downloading does nothing, so no second check is
        // started.
        if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID)) {
            yield break;
        }
        StartCoroutine(DownLoad.Instance.CheckResUpdate(GameInfo.GameStruct.GameID, GameInfo.GameStruct.GameName, GameInfo.GameStruct.GameVersion, GetRoomLevel, false));
    }

    protected override void OnClick()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        StartCoroutine(EnterGame());
    }

    /// <summary>
    /// 设置下载进度条是否可显示
    /// </summary>
    public override void SetLoadingUIVisibile(bool isVisible)
    {
        // The bar is changed only when its state differs; showing it also switches the tile to the
        // installed texture.
        if ((UISlider_Download.gameObject.activeSelf) != isVisible) {
            if (isVisible) {
                SetInstallGameTexture(true);
            }
            UISlider_Download.gameObject.SetActive(isVisible);
        }
    }

    void Update()
    {
        if (GameInfo != null && DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
        {
            if (!GameInfo.GameStruct.IsOtherGame)
            {
                SetLoadingUIVisibile(true);
                // The bar is set to one minus the downloader's progress, so a progress of 0.25
                // sets it to 0.75.
                SetLoadingUIProgress(1f - DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);

                // CurrentState 0 shows the downloading or updating text, chosen by IsNewInstall;
                // any other state shows the installing text.
                if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].CurrentState == 0)
                {
                    if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].IsNewInstall)
                    {
                        UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Downloading");
                    }
                    else
                    {
                        UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Updateing");
                    }
                    
                }
                else
                {
                    UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Installing");
                }
            }
            else
            {
                // Games flagged IsOtherGame never show the bar, and it is hidden if it is still
                // visible.
                if (UISlider_Download.gameObject.activeInHierarchy)
                    SetLoadingUIVisibile(false);
            }
        }
    }
}	
