/*
 * Drives one game tile in the game list. It binds child widgets and loads the tile image from an
 * asset bundle chosen by install state. A click starts the resource update check, and while a
 * downloader for its game exists, Update shows progress and a status label each frame. A light
 * sweep effect replays on a timer staggered by the object's numeric name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGameItem_104 : UIGameItem_Base {
	public UITexture SldFroground;
	[HideInInspector]
	public int EffectDepth;
	public UIPanel EffectIconLight;
	public TweenPosition EffectIconLightMove;
	public GameObject EffectHot;
    
	/// <summary>
	/// Child widgets are looked up by fixed paths under mTran. The effects are switched off before
	/// EffectDepth is set, which does no harm because the off path never reads it.
	/// </summary>
	protected override void InitUI () {
		base.InitUI ();
        UITexture_Game = mTran.FindChild("JT_BY").GetComponent<UITexture>();
        GameItemHover = mTran.FindChild("JT_BY").GetComponent<UIGameItemHover>();

        UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
        // 下载进度提示Label
        UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();
        // 游戏名称Label
        mLabel_GameName = mTran.FindChild("Label_Name").GetComponent<UILabel>();

		if (SldFroground == null) {
			SldFroground = mTran.FindChild ("UpLoad/Upload Bar/Foreground").GetComponent<UITexture> ();
		}
		OnHover (false);
		UpdateEffectHot (false);
		UpdateEffectIconLight (false);
		EffectDepth = 35;
	}

	public override void ShowInfo(bool MiddleIndex)
    {
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);  
        SetInstallGameTexture(IsInstallGame);
        SetLoadingUIVisibile(false);
        mLabel_GameName.text = GameInfo.GameStruct.GameName;
    }

    /// <summary>
    /// 设置贴图是否安装
    /// </summary>
    /// <param name="val"></param>
	public override void SetInstallGameTexture (bool val) {
		// A game that is not installed uses the "_U" bundle and a grey tint; GameID 12 gives
		// "/Image/JT/12_U.u3d". The download bar foreground shares the same texture.
		string texUrl = string.Empty;
		if (!val) {
			texUrl = ("/Image/JT/" + GameInfo.GameStruct.GameID + "_U.u3d");
		} else {
			texUrl = ("/Image/JT/" + GameInfo.GameStruct.GameID + ".u3d");
		}
		CommonManager.CreateTextureFromAssetsBundleImmediate (false, texUrl, (go_) => {
			UITexture_Game.mainTexture = go_;
			UITexture_Game.color = val ? Color.white : Color.grey;
			if (SldFroground) {
				SldFroground.mainTexture = go_;
			}
		});
	} 

	/// <summary>
	/// Returns early while a downloader for this game is registered. A game that is not installed
	/// clears any selection and runs the update check alone, while an installed one also passes
	/// GetRoomLevel to CheckResUpdate.
	/// </summary>
	private IEnumerator EnterGame () {
		if (DownLoad.Instance.DicDownLoader.ContainsKey (GameInfo.GameStruct.GameID)) {
			yield break;
		}
		bool isSelect = UIGameManager.IsSelectGame ();
		if (!IsInstallGame) {
			if (isSelect) {
				UIGameManager.SetSelectGame (false, GameInfo);
			}
			StartCoroutine (DownLoad.Instance.CheckResUpdate (GameInfo.GameStruct.GameID, 
				GameInfo.GameStruct.GameName, GameInfo.GameStruct.GameVersion));
		} else {
			StartCoroutine (DownLoad.Instance.CheckResUpdate (GameInfo.GameStruct.GameID, 
				GameInfo.GameStruct.GameName, GameInfo.GameStruct.GameVersion, GetRoomLevel));

		}
		yield break;
	}

    protected override void OnClick()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        StartCoroutine(EnterGame());
    }

    /// <summary>
    /// 设置加载进度条是否可见
    /// </summary>
    /// <param name="isVisible">为true时设为可见</param>
	public override void SetLoadingUIVisibile (bool isVisible) {
		// Acts only when visibility actually changes, and showing the bar switches the tile to the
		// installed texture.
		if (UISlider_Download.gameObject.activeSelf != isVisible) {
			if (isVisible) {
				SetInstallGameTexture (true);
			} 
			UISlider_Download.gameObject.SetActive (isVisible);
		}
	}

	public void UpdateEffectHot (bool isActive = false) {
		if (EffectHot) {
			EffectHot.gameObject.SetActive (isActive);
		} else {
			Debuger.LogError ("EffectHot is NULL");
		}
	}

	public void UpdateEffectIconLight (bool isActive = false) {
		if (EffectIconLight) {
			EffectIconLight.gameObject.SetActive (isActive);
			// Any earlier schedule is cancelled first so repeated calls do not stack invocations.
			CancelInvoke ("RepeatUpdateEffectIconLight");
			if (isActive) {
				// Depth is at least EffectDepth + 2, which is 37 with the value set in InitUI.
				EffectIconLight.depth = Mathf.Max (EffectDepth + 2, EffectIconLight.depth);
				// The object's name must parse as an integer. A name of "3" starts the sweep after
				// 6 s and repeats it every 16 s, so different tiles fire at different times.
				int repeatRate = int.Parse (gameObject.name);
				InvokeRepeating ("RepeatUpdateEffectIconLight", 2 * repeatRate, 10 + 2 * repeatRate);
				if (UITexture_Game != null) {
					EffectIconLight.clipTexture = UITexture_Game.mainTexture as Texture2D;
				}
			}
		} else {
			Debuger.LogError ("EffectIconLight is NULL");
		}
	}

	private void RepeatUpdateEffectIconLight () {
		if (EffectIconLightMove) {
			EffectIconLightMove.enabled = true;
			EffectIconLightMove.ResetToBeginning ();
		}
	}

	void Update () {
		if (GameInfo != null && DownLoad.Instance.DicDownLoader.ContainsKey (GameInfo.GameStruct.GameID)) {
			if (!GameInfo.GameStruct.IsOtherGame) {
				SetLoadingUIVisibile (true);
				if (UITexture_Game.color == Color.grey) {
					UITexture_Game.color = Color.white;
				}
				SetLoadingUIProgress (1 - DownLoad.Instance.DicDownLoader [GameInfo.GameStruct.GameID].www.progress);
				if (DownLoad.Instance.DicDownLoader [GameInfo.GameStruct.GameID].CurrentState == (int)DownLoadState.Download) {
					if (DownLoad.Instance.DicDownLoader [GameInfo.GameStruct.GameID].IsNewInstall) {
						UILbl_DownloadNote.text = TextManager.GetTextByKey ("Game_Downloading");
					} else {
						UILbl_DownloadNote.text = TextManager.GetTextByKey ("Game_Updateing");
					}
				} else {
					UILbl_DownloadNote.text = TextManager.GetTextByKey ("Game_Installing");
				}
			} else {
				if (UISlider_Download.gameObject.activeInHierarchy) {
					SetLoadingUIVisibile (false);
				}
			}
		}
	}

	public override void SetLoadingUIProgress (float val) {
		base.SetLoadingUIProgress (val);
		// Mirrors the fill onto the foreground texture so it matches the slider.
		if (SldFroground != null) {
			SldFroground.fillAmount = val;
		}
	}
}
