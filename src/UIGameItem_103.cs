/*
 * Drives one game tile in the selection list: it shows the game's name and install state. A click
 * starts a coroutine that checks for resource updates through DownLoad.Instance before toggling
 * selection on its UIGame_103 manager. Update polls DownLoad.Instance.DicDownLoader each frame,
 * and while this game has a downloader it shows a progress bar with a downloading, updating or
 * installing note.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

public class UIGameItem_103 : UIGameItem_Base
{
    #region Member  

    #endregion

    #region Interface  

    protected override void InitUI()
    {
        base.InitUI();
        UITexture_Game = mTran.FindChild("JT_BY").GetComponent<UITexture>();
        GameItemHover = mTran.FindChild("JT_BY").GetComponent<UIGameItemHover>();
        UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
        UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();
        mLabel_GameName = mTran.FindChild("Label_Name").GetComponent<UILabel>();
    }

    public override void ShowInfo(bool MiddleIndex)
    {
        // Install state is read again on every call, so DownLoadComplete can refresh the tile by
        // calling this again. The loading bar is hidden each time.
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);       
        SetInstallGameTexture(IsInstallGame);
        SetLoadingUIVisibile(false);
        mLabel_GameName.text = GameInfo.GameStruct.GameName;
    }

    IEnumerator EnterGame()
    {
        // Clicks do nothing unless the manager is a UIGame_103 that is not animating. They also do
        // nothing while this game already has a downloader.
        var gamePanel = UIGameManager as UIGame_103;
        if (gamePanel != null && !gamePanel.mIsAniMove)
        {
            if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
            {
                //正在更新不能进入
                yield break;
            }

            bool isSelect = UIGameManager.IsSelectGame();
            // An uninstalled game drops any current selection and only runs the update check, with
            // no callback to select it.
            if (!IsInstallGame)
            {
                if (isSelect)
                {
                    UIGameManager.SetSelectGame(false, GameInfo);
                }
                StartCoroutine(DownLoad.Instance.CheckResUpdate(GameInfo.GameStruct.GameID, GameInfo.GameStruct.GameName, GameInfo.GameStruct.GameVersion, null, false));
                yield break;
            }
            // For an installed game the selection flips only when the update check invokes the
            // callback. isSelect is read before the check starts, so the callback toggles from
            // that earlier state.
            StartCoroutine(DownLoad.Instance.CheckResUpdate(
                GameInfo.GameStruct.GameID,
                GameInfo.GameStruct.GameName,
                GameInfo.GameStruct.GameVersion,
                () =>
                {
                    UIGameManager.SetSelectGame(!isSelect, GameInfo, GetRoomLevel);
                }
               , false
            ));
        }
    }

    protected override void OnClick()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        StartCoroutine(EnterGame());  
    }

    public override void SetLoadingUIVisibile(bool isVisible)
    {
        // Acts only when the state changes. Showing the bar also switches the tile to its
        // installed texture first.
        if (UISlider_Download.gameObject.activeSelf != isVisible)
        {
            if (isVisible)
            {
                SetInstallGameTexture(true);
            }
            UISlider_Download.gameObject.SetActive(isVisible);
        }
    }

    void Update()
    {
        // Runs every frame while a downloader for this game exists. The bar gets 1 minus the
        // download's progress, so 0.25 done passes 0.75. The note reads downloading or updating in
        // the Down state, chosen by IsNewInstall, and installing in any other state. Games flagged
        // IsOtherGame only hide a visible bar.
        if (GameInfo != null && DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
        {
            if (!GameInfo.GameStruct.IsOtherGame)
            {
                SetLoadingUIVisibile(true);
                SetLoadingUIProgress(1 - DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);
                if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].CurrentState == WWWDownLoad.State.Down)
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
            else if (UISlider_Download.gameObject.activeInHierarchy)
            {
                SetLoadingUIVisibile(false);
            }
        }
    }
    #endregion
}
