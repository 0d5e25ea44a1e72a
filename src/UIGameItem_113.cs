/*
 * Shows one game's entry in the hall game list: the game's icon and name, plus a download bar
 * while the game is not installed or is downloading. ShowInfo reads the install state from
 * DownLoad and sets the icon and the bar. Update polls DownLoad's downloader for this game each
 * frame and feeds its progress into the bar. A click starts the resource check through DownLoad
 * unless a download for the game is already registered.
 */
using UnityEngine;
using System.Collections;

public class UIGameItem_113 : UIGameItem_Base
{
    protected override void InitUI()
    {
        base.InitUI();

        UITexture_Game = mTran.FindChild("Game/Texture_GameIcon").GetComponent<UITexture>();
        UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
        UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();
        mLabel_GameName = mTran.FindChild("Game/Label_GameName").GetComponent<UILabel>();

        SetHighLight(false);
        // Progress 0 fills the bar and hides the note label.
        SetLoadingUIProgress(0);
    }
    public override void ShowInfo(bool MiddleIndex)
    {
        // The install state is read again on every call, so DownLoadComplete can refresh an item
        // just by calling ShowInfo.
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);
        SetInstallGameTexture(IsInstallGame);
        SetLoadingUIVisibile(!IsInstallGame);

        mLabel_GameName.text = GameInfo.GameStruct.GameName;
    }
    public override void SetInstallGameTexture(bool isVal)
    {
        // The icon path comes from the game ID, so game 5 loads "/Image/JT/5.u3d". The texture is
        // assigned in the callback whatever flag is passed.
        string val = @"/Image/JT/" + GameInfo.GameStruct.GameID + @".u3d";
        CommonManager.CreateTextureFromAssetsBundleImmediate(false, val, delegate(Texture go_)
        {
            UITexture_Game.mainTexture = go_;
        });

    }

    public override void SetLoadingUIVisibile(bool isVisible)
    {
        // This acts only when the bar's active state really changes, and showing the bar also
        // reloads the icon.
        if (UISlider_Download && UISlider_Download.gameObject.activeSelf != isVisible)
        {   
            if(isVisible)
            {
                SetInstallGameTexture(true);
            }
            UISlider_Download.gameObject.SetActive(isVisible);
        }
    }

    private  void OnClick()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        StartCoroutine(EnterGame());
    }
    IEnumerator EnterGame()
    {
        // A download already registered for this game ends the coroutine, so repeated clicks do
        // not start a second check.
        if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
        {
            yield break;
        }
        // The check runs as its own coroutine and is not waited on, with GetRoomLevel passed
        // along.
        StartCoroutine(DownLoad.Instance.CheckResUpdate(GameInfo.GameStruct.GameID, GameInfo.GameStruct.GameName,
                                                                     GameInfo.GameStruct.GameVersion, GetRoomLevel, false));
    }

    /// <summary>
    /// The flag is not read: the bar is shown exactly when the game is not installed.
    /// </summary>
    public override void SetHighLight(bool isHigh)
    {
        if (UISlider_Download != null)
        {
            UISlider_Download.gameObject.SetActive(!IsInstallGame);
        }
    }

    public override void SetLoadingUIProgress(float val)
    {
        // The bar counts down: progress 0.25 sets the slider to 0.75, and full progress empties
        // it.
        val = Mathf.Clamp01(val);
        UISlider_Download.value = 1f - val;
        // The note is shown whenever it is inactive and hidden again if progress is 0 or less, so
        // it is visible only once progress has started.
        if (UILbl_DownloadNote != null && !UILbl_DownloadNote.gameObject.activeInHierarchy)
        {
            UILbl_DownloadNote.gameObject.SetActive(true);
        }
        if (UILbl_DownloadNote != null && val <= 0)
        {
            UILbl_DownloadNote.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // This runs only while DownLoad holds a downloader for this game, and that downloader's
        // WWW progress drives the bar.
        if (GameInfo != null && DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
        {
            if (!GameInfo.GameStruct.IsOtherGame)
            {
                SetLoadingUIVisibile(true);
                SetLoadingUIProgress(DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);
            }
            else
            {
                // Games flagged as other games never show the bar, and an active bar is hidden.
                if (UISlider_Download.gameObject.activeInHierarchy)
                    SetLoadingUIVisibile(false);
            }
        }
    }
}
