/*
 * Represents one game tile in the hall list. InitUI looks up the icon texture, the download slider
 * and the note, percent and name labels. ShowInfo checks whether the game is installed, loads the
 * icon from an asset bundle, tints the icon when the game is missing and hides the progress UI. A
 * click plays a sound and, unless a downloader already exists for the game ID, starts the resource
 * version check. Each frame, Update reads that downloader's progress and state to drive the slider
 * and the downloading, updating or installing note.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 游戏大厅
/// </summary>
public class UIGameItem_109 : UIGameItem_Base
{
    private UILabel mLabel_Progress;

    protected override void InitUI()
    {
        base.InitUI();
        UITexture_Game = mTran.FindChild("JT_BY").GetComponent<UITexture>();
        UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
        UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();
        mLabel_Progress = mTran.FindChild("UpLoad/Upload Bar/Label_Per").GetComponent<UILabel>();
        mLabel_GameName = mTran.FindChild("Label_Name").GetComponent<UILabel>();
    }

    public override void ShowInfo(bool MiddleIndex)
    {        
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);
        SetInstallGameTexture(IsInstallGame);
        SetLoadingUIVisibile(false);
        mLabel_GameName.text = GameInfo.GameStruct.GameName;
    }
    /// <summary>
    /// 设置游戏图标
    /// </summary>
    /// <param name="isVal"></param>
    public override void SetInstallGameTexture(bool isVal)
    {
        string path;
        // The icon path is built from the game ID, so ID 123 gives "/Image/JT/123.u3d".
        path = path = "/Image/JT/" + GameInfo.GameStruct.GameID + ".u3d";


        CommonManager.CreateTextureFromAssetsBundleImmediate(false , path, (go_) =>
        {
            UITexture_Game.mainTexture = go_;
            // Installed games show the texture untinted. Other games are tinted cyan, with the red
            // channel at zero.
            UITexture_Game.color = isVal ? Color.white : new Color(0f, 1f, 1f);
        });
    }
    /// <summary>
    /// 设置是否显示进度
    /// </summary>
    /// <param name="isVisible"></param>
    public override void SetLoadingUIVisibile(bool isVisible)
    {
        // The slider changes only when its visibility differs, so Update can call this every
        // frame. Showing the slider also clears any not-installed tint.
        if (UISlider_Download.gameObject.activeSelf != isVisible)
        {
            if (isVisible)
            {
                UITexture_Game.color = Color.white;
            }
            UISlider_Download.gameObject.SetActive(isVisible);
        }
    }

    IEnumerator EnterGame()
    {
        // A downloader already stored under this game ID means a download or install is under way,
        // so a repeated click does nothing.
        if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
        {
            yield break;
        }
        //version check
        StartCoroutine(DownLoad.Instance.CheckResUpdate(GameInfo.GameStruct.GameID, GameInfo.GameStruct.GameName, GameInfo.GameStruct.GameVersion,GetRoomLevel));
    }

    protected override void OnClick()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        StartCoroutine(EnterGame());
    }

    void Update()
    {
        if (GameInfo != null && DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
        {
            if (!GameInfo.GameStruct.IsOtherGame )
            {
                SetLoadingUIVisibile(true);
                SetLoadingUIProgress(1f - DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);
                // Any downloader state other than downloading is shown as installing.
                if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].CurrentState == WWWDownLoad.DownLoadState.DownLoadState_Download)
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
     

     /// <summary>
     /// 设置进度
     /// </summary>
     /// <param name="val"></param>
    public override void SetLoadingUIProgress(float val)
    {
        val = Mathf.Clamp01(val); 
        UISlider_Download.value = val;
        // The label reverses the inversion. A val of 0.75 gives (int)((1 - 0.75) * 100) = 25,
        // shown as "25%".
        mLabel_Progress.text = ((int)((1f - val) * 100f)) + "%";
    }
}
