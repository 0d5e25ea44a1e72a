/*
 * Drives one game tile in the hall list: setup finds its icon, download bar and labels, and
 * ShowInfo fills the name and icon from GameInfo. A click starts DownLoad.Instance.CheckResUpdate
 * for the game unless DicDownLoader already holds an entry for it. Each frame, Update reads that
 * entry to show progress and a status text, and SetLoadingUIVisibile toggles the bar.
 */
using UnityEngine;
using System.Collections;

// 一个游戏
public class UIGameItem_111 : UIGameItem_Base
{

    protected override void InitUI()
    {
        base.InitUI();
        UITexture_Game = mTran.FindChild("Game/JT/Sprite_Icon").GetComponent<UITexture>();
        UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
        UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Per").GetComponent<UILabel>();
        UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();
        mLabel_GameName = mTran.FindChild("Game/JT/Label_Name").GetComponent<UILabel>();
    }


    /// <summary>
    /// MiddleIndex is unused; the tile checks installation, reloads its icon, hides the bar and
    /// shows the game name.
    /// </summary>
    public override void ShowInfo(bool MiddleIndex)
    {       
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);		
        SetInstallGameTexture (IsInstallGame);
        SetLoadingUIVisibile(false);
        mLabel_GameName.text = GameInfo.GameStruct.GameName;
    }

    public override void SetInstallGameTexture (bool isVal)
    {
        // The bundle path depends only on GameID, so isVal has no effect; GameID 101 gives
        // /Image/JT/101.u3d.
        string name = "/Image/JT/" + GameInfo.GameStruct.GameID + ".u3d";
        CommonManager.CreateTextureFromAssetsBundleImmediate(false,name,(Texture go)=>{
            UITexture_Game.mainTexture = go;},0);
    }

    private IEnumerator EnterGame ()
    {
        // A game already present in DicDownLoader is not checked or downloaded again.
        if (DownLoad.Instance.DicDownLoader.ContainsKey (GameInfo.GameStruct.GameID)) {
            yield break;
        } else {
            StartCoroutine (DownLoad.Instance.CheckResUpdate (GameInfo.GameStruct.GameID, GameInfo.GameStruct.GameName, GameInfo.GameStruct.GameVersion, GetRoomLevel, false));
        }
    }

    protected override void OnClick ()
    {
        SoundManager.Instance.PlaySound ("ButtonClick");			
        StartCoroutine (EnterGame ());
    }

    /// <summary>
    /// 显示或隐藏下载loading界面
    /// </summary>
    public override void SetLoadingUIVisibile (bool isVisible)
    {
        //是否已经
        if (UISlider_Download.gameObject.activeSelf != isVisible) {
            //游戏
            if (isVisible)
            {
                // Showing the bar also reloads the icon. The activeSelf check above stops Update,
                // which calls this every frame, from reloading it each time.
                SetInstallGameTexture (true);
            }
            UISlider_Download.gameObject.SetActive (isVisible);
        }	
    }

    void Update ()
    {              	
        if (GameInfo != null) {
            //是否正在下载
            if (DownLoad.Instance.DicDownLoader.ContainsKey (GameInfo.GameStruct.GameID)) {
                //是否是其他游戏的图片
                if (!GameInfo.GameStruct.IsOtherGame) {
                    SetLoadingUIVisibile (true);
                    // Passes the remaining fraction: a www progress of 0.25 gives 0.75.
                    SetLoadingUIProgress (1f - DownLoad.Instance.DicDownLoader [GameInfo.GameStruct.GameID].www.progress);

                    // CurrentState 0 shows downloading text for a new install and updating text
                    // otherwise; any other state shows installing.
                    if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].CurrentState == 0) {	
                        if (DownLoad.Instance.DicDownLoader [GameInfo.GameStruct.GameID].IsNewInstall) {
                            UILbl_DownloadNote.text = TextManager.GetTextByKey ("Game_Downloading");
                        } else {
                            UILbl_DownloadNote.text = TextManager.GetTextByKey ("Game_Updateing");
                        }
                    } else {	
                        UILbl_DownloadNote.text = TextManager.GetTextByKey ("Game_Installing");                       
                    }
                }
                else {
                    // Entries marked IsOtherGame get no progress display, and a visible bar is
                    // hidden.
                    if (UISlider_Download.gameObject.activeInHierarchy) {
                     SetLoadingUIVisibile (false);                 
                   }
                }
            }
        }
    }
}
