/*
 * Runs one game entry in the game list. It shows the game's icon, name, highlight effects and
 * download progress. InitUI points base fields at this layout's own children and starts with
 * effects off. ShowInfo sets the icon tint by install state. Each frame, Update reads this game's
 * downloader entry, if any, to drive the progress bar and its status label. The highlight effects
 * play only for installed games.
 */
using UnityEngine;

public class UIGameItem_110 : UIGameItem_Base
{
    #region new ui
    private GameObject mGo_TopRay;
    private GameObject mGo_DiAnimation;
    private UIPanel mPanel_GameNameRay;

    protected GameObject mGO_ParticleStar;
    protected GameObject mGO_RayGroup;
    #endregion

	protected override  void InitUI()
	{
		// The base setup runs first, then its UI fields are pointed at this layout's own children.
		base.InitUI();
		//on of fieds of base class is initializated here, the object is different with superclass
		UITexture_Game = mTran.FindChild("Game/Texture_GameIcon").GetComponent<UITexture>();
		UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
		UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();
        mLabel_GameName = mTran.FindChild("Game/Label_GameName").GetComponent<UILabel>();
        mGo_TopRay = mTran.FindChild("Top_Ray").gameObject;
        mGo_DiAnimation = mTran.FindChild("Game/Di_Animation").gameObject;
        mPanel_GameNameRay = mTran.FindChild("Game/Sprite_Name").GetComponent<UIPanel>();

		mGO_ParticleStar = mTran.FindChild("Particle_Star").gameObject;
        mGO_RayGroup = mTran.FindChild("Game/AnimationGroup").gameObject;

        // Effects and highlight start off until SetHighLight is called.
        GameAniVisible(false);
        SetHighLight(false);
	}

    protected override void OnUIEnable()
    {
        base.OnUIEnable();

        if ((mPanel_GameNameRay != null) && (this.UIGameManager != null))
        {
            // The name ray panel is drawn two depth steps above its owning UIGameManager, so it
            // renders over the list.
            mPanel_GameNameRay.depth = this.UIGameManager.Depth + 2;
        }
    }

   public override void ShowInfo(bool MiddleIndex)
   {
		IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);
		SetInstallGameTexture(IsInstallGame);
		SetLoadingUIVisibile(false);
        mLabel_GameName.text = GameInfo.GameStruct.GameName;
   }

   /// <summary>
   /// The icon is loaded from an asset bundle path built from the GameID. Both branches use the
   /// same texture, and only the tint differs.
   /// </summary>
   public override void SetInstallGameTexture(bool isVal)
    {
        string keyText = "/Image/JT/" + GameInfo.GameStruct.GameID + ".u3d";

		CommonManager.CreateTextureFromAssetsBundleImmediate(false, keyText, (Texture go_ )=>
        {
            if (isVal)
            {
                UITexture_Game.mainTexture = go_;
                UITexture_Game.color = Color.white;
            }
            else
            {
                UITexture_Game.mainTexture = go_;
                // A game that is not installed gets its red channel removed. An installed game
                // shows at full white.
                UITexture_Game.color = new Color(0f, 1f, 1f);
            }
        });
    }

    public override void SetLoadingUIVisibile(bool isVisible)
    {
        // This acts only when the visibility really changes. Showing the bar also switches the
        // icon to its installed tint.
        if (UISlider_Download.gameObject.activeSelf != isVisible)
        {
            if (isVisible)
            {
                SetInstallGameTexture(true);
            }
            UISlider_Download.gameObject.SetActive(isVisible);
        }
    }

    //new ui
    public override void SetHighLight(bool isHigh)
    {
        mGo_TopRay.SetActive(isHigh);
        mGo_DiAnimation.SetActive(isHigh);
        // The ray and animation objects follow the highlight. The extra effects are shown only for
        // installed games.
        if (IsInstallGame)
        {
            GameAniVisible(isHigh);
        }
    }

    void Update()
	{
		// Nothing changes on frames where no downloader entry exists for this game.
		if (  GameInfo != null && DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID) ) 
		{
			if(!GameInfo.GameStruct.IsOtherGame)
			{
				SetLoadingUIVisibile(true);
                SetLoadingUIProgress (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);
				// A CurrentState of 0 shows downloading or updating, depending on IsNewInstall.
				// Any other state shows installing.
				if(DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].CurrentState == 0)
				{
					if(DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].IsNewInstall)
					{
						UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Downloading");		//中英文切换
					}
					else
					{
                        UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Updateing");		//中英文切换
					}
				}
				else
				{
                    UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Installing");		//中英文切换
				}
			}
			else
			{
				// Entries marked IsOtherGame hide the bar if it is still showing.
				if(UISlider_Download.gameObject.activeInHierarchy)
				{
					SetLoadingUIVisibile(false);
				}
			}
		}
	}

    //new ui
    void GameAniVisible(bool isVal)
    {
        // Switches the star particles, ray group and name ray panel together.
        mGO_ParticleStar.SetActive(isVal);
	    mGO_RayGroup.SetActive(isVal);
        mPanel_GameNameRay.gameObject.SetActive(isVal);
    }
}
