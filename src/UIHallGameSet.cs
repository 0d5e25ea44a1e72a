/*
 * A settings panel for choosing one of three background-music tracks and switching background
 * music and game sound on or off. It stores every value in GameSet and saves it with
 * GameSet.SaveSetting after each user change. ShowPanel first syncs the buttons from GameSet, with
 * mPlayMusic off, so the saved track is only highlighted and not replayed or re-saved.
 * OnLanguageChanged refills every label by text key. When GlobleConst.IsOpenSelectSkinClient is
 * set, OnGUI also draws one button per configured skin; after confirmation, it stores the skin id
 * and restarts the app.
 */
using UnityEngine;

public class UIHallGameSet : BaseUIPanel {

	protected UILabel mLabel_Title;

	protected GameObject mButton_BGMusic1;
	protected GameObject mButton_BGMusic2;
	protected GameObject mButton_BGMusic3;
	protected GameObject mButton_Help;
	protected GameObject mButton_About;
	protected GameObject mButton_Contact;
	protected GameObject mButton_Music;
	protected GameObject mButton_Audio;

	/// <summary>
	/// 选中的按钮
	/// </summary>
	private GameObject mCurSelectBGMusic;
	/// <summary>
	/// Off only inside SetPanelInfo, so selecting the saved track highlights the button without the
	/// click sound, PrePlaySound or saving.
	/// </summary>
	protected bool mPlayMusic = true;
	/// <summary>
	/// Set while PrePlaySound loads a track and cleared by its completion callback. Until then,
	/// every music button click is ignored.
	/// </summary>
	private bool mIsChangeing;

	/// <summary>
	/// 皮肤渲染位置初始值
	/// </summary>
	protected float mSkinStartX = -200f;
	protected float mSkinStartY;
	protected float mSkinStepX = 200f;

	protected override void InitUI ()
	{
		base.InitUI ();

		mLabel_Title = mTran.FindChild ("Content/Top/Title/Label_Title").GetComponent<UILabel> ();

		mButton_BGMusic1 = mTran.FindChild ("Content/MusicToggle/Music_1").gameObject;
		mButton_BGMusic2 = mTran.FindChild ("Content/MusicToggle/Music_2").gameObject;
		mButton_BGMusic3 = mTran.FindChild ("Content/MusicToggle/Music_3").gameObject;
		mButton_Help = mTran.FindChild ("Content/Buttons/Button_Help").gameObject;
		mButton_About = mTran.FindChild ("Content/Buttons/Button_About").gameObject;
		mButton_Contact = mTran.FindChild ("Content/Buttons/Button_Contact").gameObject;
		mButton_Music = mTran.FindChild ("Content/Buttons/Button_Music").gameObject;
		mButton_Audio = mTran.FindChild ("Content/Buttons/Button_Audio").gameObject;

		UIEventListener.Get (mButton_Music).onClick = this.Button_Music;
		UIEventListener.Get (mButton_Audio).onClick = this.Button_Audio;
		UIEventListener.Get (mButton_Help).onClick = this.OnButton_Help;
		UIEventListener.Get (mButton_About).onClick = this.OnButton_AboutUs;
		UIEventListener.Get (mButton_Contact).onClick = this.OnButton_Contact;
		UIEventListener.Get (mButton_BGMusic1).onClick = this.OnButton_BGMusic;
		UIEventListener.Get (mButton_BGMusic2).onClick = this.OnButton_BGMusic;
		UIEventListener.Get (mButton_BGMusic3).onClick = this.OnButton_BGMusic;

		GameObject btn_close = mTran.FindChild ("Content/Top/Button_Close").gameObject;
		UIEventListener.Get (btn_close).onClick = this.OnButton_Close;
	}
	
	public override void ShowPanel (System.Action action = null)
	{
		SetPanelInfo ();

		base.ShowPanel (action);
	}

	public override void ResetPanel ()
	{
		base.ResetPanel ();
	}
	
	public virtual void SetPanelInfo ()
	{
		// A BGMusic value other than 1–3 selects no button, leaving any earlier highlight in
		// place. The two toggles below take their sprite from the saved off flags.
		mPlayMusic = false;
		if (GameSet.BGMusic == 1) {
			this.OnButton_BGMusic (mButton_BGMusic1);
		} else if (GameSet.BGMusic == 2) {
			this.OnButton_BGMusic (mButton_BGMusic2);
		} else if (GameSet.BGMusic == 3) {
			this.OnButton_BGMusic (mButton_BGMusic3);
		}
		mPlayMusic = true;

		mButton_Music.GetComponent<UIButton> ().normalSprite = GameSet.IsBGMusicOff == false ? "TC_set_ON" : "TC_set_OFF";
		mButton_Music.transform.FindChild ("Background").GetComponent<UISprite> ().spriteName = GameSet.IsBGMusicOff == false ? "TC_set_ON" : "TC_set_OFF";

		mButton_Audio.GetComponent<UIButton> ().normalSprite = GameSet.IsGameMusicOff == false ? "TC_set_ON" : "TC_set_OFF";
		mButton_Audio.transform.FindChild ("Background").GetComponent<UISprite> ().spriteName = GameSet.IsGameMusicOff == false ? "TC_set_ON" : "TC_set_OFF";		
	}

	/// <summary>
	/// 按下背景音乐选择按钮
	/// </summary>
	protected void OnButton_BGMusic (GameObject go)
	{
		// The order matters. A pending track change or a repeat click returns first. Then the old
		// highlight moves to the new button before anything plays, which is why SetPanelInfo can
		// reuse this method for highlighting only.
		if (mIsChangeing == true) {
			return;
		}

		if (mCurSelectBGMusic == go) {
			return;
		}
		if (mCurSelectBGMusic != null) {
			mCurSelectBGMusic.GetComponent<UIMusicGrid> ().SetHighLight (false);
		}
		mCurSelectBGMusic = go;
		mCurSelectBGMusic.GetComponent<UIMusicGrid> ().SetHighLight (true);
		
		if (mPlayMusic == true) {
			mIsChangeing = true;
			SoundManager.Instance.PlaySound ("ButtonClick");

			System.Action ActionDeleGate = delegate {
				mIsChangeing = false;
			};

			// The chosen number 1–3 is stored, then cast to SoundDefine.BGSoundID for playback.
			// The unlock callback goes with it.
			if (go == mButton_BGMusic1) {
				GameSet.BGMusic = 1;
				SoundManager.Instance.PrePlaySound ((SoundDefine.BGSoundID)GameSet.BGMusic, ActionDeleGate);
			} else if (go == mButton_BGMusic2) {
				GameSet.BGMusic = 2;
				SoundManager.Instance.PrePlaySound ((SoundDefine.BGSoundID)GameSet.BGMusic, ActionDeleGate);
			} else if (go == mButton_BGMusic3) {
				GameSet.BGMusic = 3;
				SoundManager.Instance.PrePlaySound ((SoundDefine.BGSoundID)GameSet.BGMusic, ActionDeleGate);
			}

			//保存
			GameSet.SaveSetting ();
		}
	}

	protected void OnButton_Help (GameObject go)
	{	
		
	}

	protected void OnButton_AboutUs (GameObject go)
	{
	}

	protected void OnButton_Contact (GameObject go)
	{
		
	}

	protected void OnButton_Close (GameObject go)
	{
		SoundManager.Instance.PlaySound ("ButtonClick");
		// Hides this panel by its own PanelID.
		TSingleton<UIManager>.Instance.HidePanel (PanelID);
	}

	/// <summary>
	/// 音乐滑动条结束的时候调用
	/// </summary>
	void OnSlider_MusicValueFinish ()
	{

	}
	
	/// <summary>
	/// 音效滑动条映结束的时候调用
	/// </summary>
	void OnSlider_SoundValueFinish ()
	{
		
	}

	protected virtual void Button_Music (GameObject go)
	{
		SoundManager.Instance.PlaySound ("ButtonClick");
		// Flips the flag and updates both the button's normal sprite and its Background sprite.
		// Then it stops or resumes background music to match and saves.
		GameSet.IsBGMusicOff = !GameSet.IsBGMusicOff;
		mButton_Music.GetComponent<UIButton> ().normalSprite = GameSet.IsBGMusicOff == false ? "TC_set_ON" : "TC_set_OFF";
		mButton_Music.transform.FindChild ("Background").GetComponent<UISprite> ().spriteName = GameSet.IsBGMusicOff == false ? "TC_set_ON" : "TC_set_OFF";

		if (GameSet.IsBGMusicOff) {
			SoundManager.Instance.StopBGMusic ();
		} else {
			SoundManager.Instance.ResumeBGMusic ();
		}
		GameSet.SaveSetting ();
	}
	
	protected virtual void Button_Audio (GameObject go)
	{
		// Flips and saves only the game-sound flag and its sprites. Apart from the click, no sound
		// is started or stopped here.
		GameSet.IsGameMusicOff = !GameSet.IsGameMusicOff;
		SoundManager.Instance.PlaySound ("ButtonClick");
		mButton_Audio.GetComponent<UIButton> ().normalSprite = GameSet.IsGameMusicOff == false ? "TC_set_ON" : "TC_set_OFF";
		mButton_Audio.transform.FindChild ("Background").GetComponent<UISprite> ().spriteName = GameSet.IsGameMusicOff == false ? "TC_set_ON" : "TC_set_OFF";

		GameSet.SaveSetting ();
	}
	
	public override void OnLanguageChanged ()
	{
		base.OnLanguageChanged ();

		// Each button's text lives on a child named "Label".
		mLabel_Title.text = TextManager.GetTextByKey ("Setting");
		mButton_BGMusic1.transform.FindChild ("Label").GetComponent<UILabel> ().text = TextManager.GetTextByKey ("BGMusic01");
		mButton_BGMusic2.transform.FindChild ("Label").GetComponent<UILabel> ().text = TextManager.GetTextByKey ("BGMusic02");
		mButton_BGMusic3.transform.FindChild ("Label").GetComponent<UILabel> ().text = TextManager.GetTextByKey ("BGMusic03");
		mButton_Help.transform.FindChild ("Label").GetComponent<UILabel> ().text = TextManager.GetTextByKey ("Game_Help");
		mButton_About.transform.FindChild ("Label").GetComponent<UILabel> ().text = TextManager.GetTextByKey ("About_Us");
		mButton_Contact.transform.FindChild ("Label").GetComponent<UILabel> ().text = TextManager.GetTextByKey ("Contact_Us");
		mButton_Music.transform.FindChild ("Label").GetComponent<UILabel> ().text = TextManager.GetTextByKey ("Music") + ":";
		mButton_Audio.transform.FindChild ("Label").GetComponent<UILabel> ().text = TextManager.GetTextByKey ("Sound") + ":";
	}
	
	public override void AniIn (EventDelegate.Callback callBack)
	{

	}
	
	public override void AniOut (EventDelegate.Callback callBack)
	{

	}

	void OnGUI ()
	{
		// Skin buttons are drawn only while this flag is set. OnGUI may run several times per
		// frame.
		if (GlobleConst.IsOpenSelectSkinClient == true) {
			ShowSkin ();
		}
	}

	private void ShowSkin ()
	{
		// Lays skins out nine per row in 100-pixel cells with 80×50 buttons. For example, i = 10
		// gives row 1, column 1, at (100, 100).
		int colum = 9;
		int tx;
		int ty;
		int count;
		count = ConfigInfo.UITypes.Length;
		if (ConfigInfo.UITypes != null && count > 0) {
			for (int i = 0; i < count; i++) {
				ty = i / colum;
				tx = i % colum;
				// skinId is declared inside the loop, so each confirmation delegate keeps its own
				// id. Confirming stores it under "Key_UISkin" and calls reStartApk.
				int skinId = ConfigInfo.UITypes [i];
				if (GUI.Button (new Rect (tx * 100, ty * 100, 80, 50), "Skin_" + skinId)) {
	
					TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex (new ShowBoxData () {
						title = TextManager.GetTextByKey ("Prompt"),
						message = TextManager.GetTextByKey ("Sure_TO_Change_Skin"),
						buttonYesName = TextManager.GetTextByKey ("Sure"),
						buttonNoName = TextManager.GetTextByKey ("Cancel"),
						isShowNo = true,
						actionYes = delegate {
							CommonManager.SetIntPlayerPrefs ("Key_UISkin", skinId);

							//重启App
							JavaManager.Instance.reStartApk ();		
						}
					});
				}			
			}
		}
	}
}
