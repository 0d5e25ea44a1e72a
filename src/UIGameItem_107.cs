/*
 * Shows one game entry in a list: its icon texture, name, a not-installed mark and a download
 * progress bar. ShowInfo checks whether the game is installed and loads the icon by game ID.
 * Update polls the shared downloader each frame for this game's entry and drives the bar. A click
 * hands the item to the owning UIGame_107 screen. When the bar is turned on, the mark is hidden,
 * so the two never show together.
 */
using UnityEngine;

public class UIGameItem_107 : UIGameItem_Base
{
    private GameObject mGo_Mark;

    private UILabel mLabel_Progress;

    protected override void InitUI()
    {
        // Base setup runs first. Each child path below must exist in the prefab, because FindChild
        // returns null and the GetComponent call on it then throws.
        base.InitUI();
        UITexture_Game = mTran.FindChild("JT_BY").GetComponent<UITexture>();
        UISlider_Download = mTran.FindChild("Upload Bar").GetComponent<UISlider>();
        mLabel_Progress = mTran.FindChild("Upload Bar/Label").GetComponent<UILabel>();
        mLabel_GameName = mTran.FindChild("Label_Name").GetComponent<UILabel>();

        mGo_Mark = mTran.FindChild("Sprite_Mark").gameObject;
    }

    public override void ShowInfo(bool MiddleIndex)
    {
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);
        SetInstallGameTexture(IsInstallGame);
        SetLoadingUIVisibile(false);
        mLabel_GameName.text = GameInfo.GameStruct.GameName;
    }
	
    public override void SetInstallGameTexture(bool isVal)
    {
        string texturePath;

        // The bundle path is built from the game ID; for example, ID 5 gives /Image/JT/5.u3d.
        texturePath = "/Image/JT/" + GameInfo.GameStruct.GameID + ".u3d";

        CommonManager.CreateTextureFromAssetsBundleImmediate(false, texturePath, go_ =>
        {
            UITexture_Game.mainTexture = go_;
        });

        // The mark shows only for games that are not installed.
        mGo_Mark.SetActive(!isVal);
    }
	
    public override void SetLoadingUIVisibile(bool isVisible)
    {
        // Acts only when the visibility changes, so per-frame calls do nothing extra. The mark is
        // hidden when the bar appears, but it is not shown again when the bar hides.
        if (UISlider_Download.gameObject.activeSelf != isVisible)
        {
            if (isVisible)
            {
                mGo_Mark.SetActive(false);
            }

            UISlider_Download.gameObject.SetActive(isVisible);
        }
    }
	
    protected override void OnClick()
    {
        // Clicks do nothing unless the owner is a UIGame_107.
        UIGame_107 curGameUIManager = UIGameManager as UIGame_107;
        if (curGameUIManager != null)
        {
            curGameUIManager.OnSelectGame(this.gameObject);
        }
    }

    void Update()
    {
        if (GameInfo != null)
        {
            if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
            {
                if (!GameInfo.GameStruct.IsOtherGame)
                {
                    SetLoadingUIVisibile(true);
                    SetLoadingUIProgress(1 - DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);
                }
                else
                {
                    if (UISlider_Download.gameObject.activeInHierarchy)
                    {
                        SetLoadingUIVisibile(false);
                    }
                }
            }
        }
    }

    public override void SetLoadingUIProgress(float val)
    {
        val = Mathf.Clamp01(val);

        UISlider_Download.value = val;
        mLabel_Progress.text = (int)((1 - val) * 100) + "%";
    }
}
