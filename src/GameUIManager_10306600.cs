/*
 * Drives the table interface of a three-card betting game: it wires the buttons, turns them on and
 * off as the round moves on, and plays the chip, dealing, comparison and settlement visuals and
 * sounds. Server results reach it through public calls such as ResetGame, PlayXiaZhuAction,
 * ShowBiPai and showJS. Button handlers send action messages back through GameManager_10306600.
 * The flags isBiPai, isBiPaiLayer and isJieSuan hold which overlay is open; OnGUI, the show/hide
 * methods and PlayerHandleCondition all read and write them. Timed steps such as dealing, chip
 * spawning and auto-closing use MonoBehaviour Invoke with method names as strings, so renaming
 * those methods breaks the timers without any compile error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameUIManager_10306600 : MonoBehaviour {
	public UIPlayerGroup_10306600[] PlayerGroups; //玩家信息组
	public AudioSource[] Audio_Game = null;
	public AudioSource Audio_GameBG = null;
	/// <summary>
	/// Cache of loaded sound clips keyed by the same path string that getAudioPath returns.
	/// PlayGameSound fills it after the first load, so each path is fetched from the bundle only
	/// once.
	/// </summary>
	public Dictionary<string, AudioClip> AudioClipMap = new Dictionary<string, AudioClip>();
	
	/// <summary>
	/// Backing field for the lazy Instance property below. It is filled by a scene search on first
	/// access, not by Awake.
	/// </summary>
	private static GameUIManager_10306600 myInstance;
	
	public GameObject Obj_TimeClock;
	public UIButton UIBtn_ChangeDesk;
	public UIButton UIBtn_Continue;
	public UIButton UIBtn_QuickStart;
	public UIButton UIBtn_LK;
	public UIButton UIBtn_KS;
	public UIButton UIBtn_Surrender;
	public UIButton UIBtn_Compare;
	public UIButton UIBtn_Look;
	public UIButton UIBtn_And;
	/// <summary>
	/// Needs at least two entries. Slot 0 is shown while not following and slot 1 while following;
	/// Init, ShowOrHideBtnAndMax, isGameBtn and OnAndMaxBtnPress all index both slots.
	/// </summary>
	public UIButton[] UIBtn_AndMax;
	public UIButton UIBtn_JiaZhu;
	public UIButton UIBtn_GameSet;
	public UIButton UIBtn_GameExit;
	public UIButton UIBtn_GameChat;
	public UIButton UIBtn_GameHelp;
	public GameObject CMAnimation;
	public Transform Parent_GameLoading;
	public Transform Parent_GameUI;
	public GameObject JiaZhuBox;
	public GameObject Game_Join; //大厅加入游戏界面
	public GameObject Game_BiPai; // 比牌和封顶界面
	public GameObject Game_Bank;// 银行
	public GameObject Game_Set;//设置
	public GameObject Game_System;//说明
	public GameObject Game_Chat;//聊天
	public GameObject Game_JS;//结算界面
	public GameObject Game_Help;//帮助
	public UISprite BiPaiBack;
	public UISprite Sprite_FD;//封盘
	public GameObject ZhongXiaZhu;
	
	public GameObject Send_Card;

	private GameObject Instan_ResultDlg = null;		// 当前结算dlg
	private GameObject Instan_ActiveChest = null;	// 当前出现的宝箱
	private GameObject Instan_ActiveTreasureChest = null;	//当前的出现的新版宝箱
	
	public UISlider Slider_Music;
	public UISlider Slider_Sound;

	/// <summary>
	/// Parent holding hidden chip templates. ShowOrHideAllChip looks up children by the names
	/// getChipName builds and clones them.
	/// </summary>
	public Transform Chips;
	private GameObject Instan_Animate = null;		// 当前动画
	/// <summary>
	/// Seconds left before another chat may be sent. Update lowers it every frame while it is
	/// positive, so it can end slightly below zero.
	/// </summary>
	public float SendChatIntervalTime = 0;
	/// <summary>
	/// Parent of every spawned chip clone; clearing the chips destroys all of its children.
	/// </summary>
	public Transform ChipLH;
	
	#region 押注
	bool isJiaZhu = true;
	/// <summary>
	/// Running total of stakes on the table. When a zero amount is passed to ShowOrHideAllChip, it
	/// draws chips for this total.
	/// </summary>
	public int iCountXiaZhuNum = 0;
	/// <summary>
	/// True while the player is choosing an opponent to compare with. A double click in OnGUI or
	/// end_bipai clears it.
	/// </summary>
	public bool isBiPai = false;
	/// <summary>
	/// True while the comparison result panel is open. hideBiPai applies the loser's fold marking
	/// only while this is set.
	/// </summary>
	public bool isBiPaiLayer = false;
	public bool isJieSuan = false;
	#endregion
	//最大和最小押注数
	public int m_iCurMaxNotes = 0;
	public int m_iCurMinNotes = 0;
	//能否比牌
	public bool isBiPaiBtn = false;
	//下注的大小
	public int m_ChouMa = 0;
	/// <summary>
	/// Desk station, not view index, of the player who lost the latest comparison. hideBiPai
	/// converts it through GetPlayerDirectionView.
	/// </summary>
	public int BiPaiLostPlayer = 0;
	//是否显示比牌界面
	public bool isShowBiPai = false;
	//暗牌的状态，用于客户端显示
	public bool[] isPlayerBiPai;
	public Texture Head0_0; //默认0号头像
	public Texture Head1_0; //默认1号头像
	
	// Use this for initialization
	void Start () {
		// Every handler and initial visibility is set up here, so the serialized references used
		// in Init must all be assigned in the scene.
		Init (); 
	}
	
	/// <summary>
	/// A double click works as a general dismiss: it leaves opponent selection and brings the
	/// compare button back, closes the comparison panel and closes the settlement panel. Each step
	/// runs only if its flag is set.
	/// </summary>
	public void OnGUI() {
		Event e = Event.current;
		if (e.isMouse && e.clickCount == 2) {
			if (isBiPai) {
				UIBtn_Compare.gameObject.SetActive(true);
				PlayerHandleCondition("end_bipai");
			}
			if (isBiPaiLayer) {
				hideBiPai();
			}
			if (isJieSuan) {
				hideJS();
			}
		}
	}
	//初始化游戏组件
	void Init()
	{
		// Five slots indexed by desk station, written by both ShowBiPai overloads and refilled
		// with true by ResetGame.
		isPlayerBiPai = new bool[5];
		CMAnimation.SetActive (false);
		for (int i = 0; i < PlayerGroups.Length; i++) {
			PlayerGroups[i].gameObject.SetActive(false);
			
		}
		// This call touches PlayerGroups[0], so PlayerGroups must hold at least one entry before
		// Init runs.
		ShowOrHideContinueBtns (false);
		ShowOrHideBtnAndMax (false);
		Obj_TimeClock.SetActive (false);
		UIBtn_QuickStart.gameObject.SetActive (false);
		
		// EventDelegate.Set replaces any existing callback, so running Init again does not stack
		// handlers.
		EventDelegate.Set(UIBtn_ChangeDesk.onClick, OnChangeDeskPress);
		EventDelegate.Set(UIBtn_Continue.onClick, OnContinuePress);
		EventDelegate.Set(UIBtn_GameSet.onClick, OnGameSetBtnPress);
		EventDelegate.Set(UIBtn_GameChat.onClick, OnGameChatBtnPress);
		EventDelegate.Set(UIBtn_GameExit.onClick, OnQuitBtnPress);
		EventDelegate.Set(Game_Join.transform.FindChild("Button_Cancel").GetComponent<UIButton>().onClick, OnQuitBtnPress);
		EventDelegate.Set(Slider_Music.onChange, OnSliderPress);
		EventDelegate.Set(Slider_Sound.onChange, OnSliderPress);
		EventDelegate.Set(UIBtn_GameHelp.onClick, OnQuitBtnHelp);
		EventDelegate.Set (UIBtn_Surrender.onClick, OnSurrenderBtnPress);
		EventDelegate.Set (UIBtn_Compare.onClick, OnCompareBtnPress);
		EventDelegate.Set (UIBtn_Look.onClick, OnLookBtnPress);
		EventDelegate.Set (UIBtn_KS.onClick, OnAgreeBtnPress);
		EventDelegate.Set (UIBtn_And.onClick, OnAndBtnPress);
		EventDelegate.Set (UIBtn_AndMax[0].onClick, OnAndMaxBtnPress);
		EventDelegate.Set (UIBtn_AndMax[1].onClick, OnAndMaxBtnPress);
		// The three stake buttons share OnJiaZhuBtn, which tells them apart by the GameObject
		// passed to it.
		UIEventListener.Get (JiaZhuBox.transform.FindChild ("Button_CM1").gameObject).onClick = OnJiaZhuBtn;
		UIEventListener.Get (JiaZhuBox.transform.FindChild ("Button_CM2").gameObject).onClick = OnJiaZhuBtn ;
		UIEventListener.Get (JiaZhuBox.transform.FindChild ("Button_CM3").gameObject).onClick = OnJiaZhuBtn ;
		EventDelegate.Set (UIBtn_JiaZhu.onClick, OnJiaZhuBtnPress);
		EventDelegate.Set (UIBtn_LK.onClick, OnQuitBtnPress);
		UIBtn_KS.gameObject.SetActive (true);
		Send_Card.SetActive (false);
		ZhongXiaZhu.SetActive (false);
	}
	public void OnSliderPress()
	{
		// Both volumes are written whenever either slider changes, so the two values never drift
		// from what the sliders show.
		GameSet.BGMusicVolume = Slider_Music.value;
		GameSet.GameMusicVolume = Slider_Sound.value;
	}
	//重置数据，每局开始前
	public void ResetGame()
	{
		//玩家比牌状态还原
		for(int i = 0 ; i < isPlayerBiPai.Length ; i++)
		{
			// Every seat starts the round marked true; a comparison overwrites the two seats
			// involved.
			isPlayerBiPai[i] = true;
		}
		isJiaZhu = true;
		iCountXiaZhuNum = 0;
		isBiPai = false;
		isBiPaiBtn = false;
		// Clearing isBiPaiLayer before hideBiPai makes that call skip the loser-marking branch, so
		// a reset only hides panels and never marks a seat as folded.
		isBiPaiLayer = false;
		isJieSuan = false;
		isShowBiPai = true; //显示比牌界面
		//关闭比牌界面
		hideBiPai();
		//关闭结算界面
		hideJS();
		//关闭押注信息
		hideXiaZhu();
		UpdataCountXiaZhuNum();
		// Passing false destroys every chip clone under ChipLH; the amount argument is ignored in
		// that case.
		ShowOrHideAllChip (false, 0);
		// Turning off the surrender flag also hides the raise box, because isGameBtn hides it
		// whenever that flag is false.
		isGameBtn (false, false, false, false);
	}
	//开始游戏
	public void startGame (int HHNum, int FDNum) {
		//设置和输赢
		Sprite_FD.transform.FindChild("Label_HH").GetComponent<UILabel>().text = HHNum.ToString();
		Sprite_FD.transform.FindChild("Label_FD").GetComponent<UILabel>().text = FDNum.ToString();
	}
	/// <summary>
	/// Escape goes through the same quit path as the exit button, so the guard against leaving
	/// during a running game applies to it too.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnQuitBtnPress();
		}
		if(SendChatIntervalTime>0)
		{
			SendChatIntervalTime-=Time.deltaTime;
		}
		
	}
	public void UpdataCountXiaZhuNum(){
		Debug.Log("iCountXiaZhuNum = " + iCountXiaZhuNum);
		// Called after every change to the total so the label matches the field; it also makes the
		// panel visible.
		ZhongXiaZhu.transform.FindChild ("Label").GetComponent<UILabel> ().text = iCountXiaZhuNum+"";
		ZhongXiaZhu.SetActive (true);
	}
	//重新开始显示界面按钮
	public void ReStartGameInitUI()
	{
		// Prepares for the next hand: it stops the countdown and resets only seats whose objects
		// are active in the hierarchy.
		StopClock ();
		ResetClockTimeOutEvent();
		for (int i = 0; i < PlayerGroups.Length; i++) {
			if(PlayerGroups[i].gameObject.activeInHierarchy)
			{
				//重置玩家位置信息
				PlayerGroups[i].ResetReadyPlayerGroup();
			}
		}
	}
	//显示全压面板
	public void ShowOrHideBtnAndMax(bool isShow)
	{
		// Showing swaps the raise button for the matching follow-max button. Which slot is visible
		// depends on GameManager_10306600.Instance.isFollow.
		if (isShow) {
			UIBtn_JiaZhu.gameObject.SetActive(false);
			UIBtn_AndMax[0].gameObject.SetActive(!GameManager_10306600.Instance.isFollow);
			UIBtn_AndMax[1].gameObject.SetActive(GameManager_10306600.Instance.isFollow);
			//刷新加注
			ShowXiaZhu();
		}else
		{
			UIBtn_JiaZhu.gameObject.SetActive(true);
			UIBtn_AndMax[0].gameObject.SetActive(false);
			UIBtn_AndMax[1].gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// The raise box opens only if the caller asks for it and the raise button is both visible and
	/// enabled, so the default false call only refreshes the labels and keeps the box closed.
	/// </summary>
	public void ShowXiaZhu(bool isUpdataActive = false)
	{
		JiaZhuBox.SetActive (isUpdataActive && UIBtn_JiaZhu.gameObject.activeSelf && UIBtn_JiaZhu.isEnabled);
		JiaZhuBox.GetComponent<Animator> ().Rebind ();
		JiaZhuBox.GetComponent<Animator> ().Play ("JiaZhu_TanChu");
		// The three buttons show the cap, half of it and a quarter of it, using integer division.
		// For example, a cap of 1000 gives 1000, 500 and 250, and a cap of 30 gives 30, 15 and 7.
		// OnJiaZhuBtn later parses these labels back into numbers.
		JiaZhuBox.transform.FindChild ("Button_CM1").transform.FindChild ("Label").GetComponent<UILabel> ().text = m_iCurMaxNotes + "";
		JiaZhuBox.transform.FindChild ("Button_CM2").transform.FindChild ("Label").GetComponent<UILabel> ().text = m_iCurMaxNotes/2 + "";
		JiaZhuBox.transform.FindChild ("Button_CM3").transform.FindChild ("Label").GetComponent<UILabel> ().text = m_iCurMaxNotes/4 + "";
	}
	/// <summary>
	/// The box is deactivated on the same frame the collapse animation starts, so the animation has
	/// no visible effect unless something else keeps the box active.
	/// </summary>
	public void hideXiaZhu()
	{
		JiaZhuBox.GetComponent<Animator> ().Rebind ();
		JiaZhuBox.GetComponent<Animator> ().Play ("JiaZhu_ShouQi");
		JiaZhuBox.SetActive(false);
	}
	//显示加载界面
	public void ShowOrHideJoinGameLoading(bool isShow)
	{
		// The continue buttons are hidden in both branches. Showing the join panel also closes the
		// in-game overlays and hides the whole game UI root.
		ShowOrHideContinueBtns (false, true);
		if (isShow) {
			Game_Join.gameObject.SetActive(true);
			Game_BiPai.gameObject.SetActive(false);
			Game_Bank.gameObject.SetActive(false);
			Game_System.gameObject.SetActive(false);
			Game_Chat.gameObject.SetActive(false);
			Game_JS.gameObject.SetActive(false);
			Parent_GameUI.gameObject.SetActive(false);
		}else
		{
			Parent_GameUI.gameObject.SetActive(true);
			Game_Join.gameObject.SetActive(false);
		}
	}
	//按钮状态
	public void isGameBtn(bool isBtnFQ, bool isBtnBP, bool isBtnKP, bool isBtnGZ)
	{
		UIBtn_Surrender.isEnabled = isBtnFQ;
		// The compare button needs three things at once: the caller's flag, the isBiPaiBtn
		// permission, and not following the maximum.
		UIBtn_Compare.isEnabled = isBtnBP && isBiPaiBtn && !GameManager_10306600.Instance.isFollow;
		UIBtn_Look.isEnabled = isBtnKP && !GameManager_10306600.Instance.isKanPai;
		UIBtn_And.isEnabled = isBtnGZ;
		// The surrender flag also controls raising and both follow-max buttons, so one flag
		// enables or disables every way of staking or leaving.
		UIBtn_JiaZhu.isEnabled = isBtnFQ;
		UIBtn_AndMax[0].isEnabled = isBtnFQ;
		UIBtn_AndMax[1].isEnabled = isBtnFQ;
		// This keeps the raise box in step with the buttons: it is hidden when actions are off and
		// reopened (if the raise button allows it) when they are on.
		if(!isBtnFQ)
		{
			hideXiaZhu();
		}else
		{
			ShowXiaZhu(true);
		}
	}
	/// <summary>
	/// 客户端刷新比牌状态
	/// </summary>
	public void PlayerHandleCondition(string str)
	{
		// Reacts to a state keyword. Any string not listed, including the two placeholder cases,
		// changes nothing.
		switch (str) {
		case "select_table":
			//加载进度条消失
			ShowOrHideBtnAndMax(false);
			ShowOrHideContinueBtns(true);
			if(isJieSuan)
			{
				hideJS();
			}
			break;
		case "player_game_fenpai":
			break;
		case "player_game_xiazhu":
			break;
		case "player_game_genmax":
			ShowOrHideBtnAndMax(true);
			break;
		case "game_over":
			ShowOrHideContinueBtns(true);
			break;
		case "start_bipai"://开始比牌状态
			// Enters opponent selection: the dimmed backing appears and each active seat that has
			// not folded gets its own compare button.
			BiPaiBack.gameObject.SetActive(true);
			isBiPai = true;
			for(int i = 0 ; i < PlayerGroups.Length ; i++)
			{
				//在线玩家，可以显示比牌的状态
				if(PlayerGroups[i].gameObject.activeSelf)
				{
					// Seats without a compare button reference are skipped, so a missing BtnBP
					// never throws here.
					if(PlayerGroups[i].BtnBP != null && !PlayerGroups[i].isQiPai)
					{
						//玩家桌子上显示比牌按钮
						PlayerGroups[i].BtnBP.gameObject.SetActive(true);
					}else if(PlayerGroups[i].BtnBP != null)
					{
						PlayerGroups[i].BtnBP.gameObject.SetActive(false);
					}
				}
			}
			// The raise box is closed so it cannot cover the seat compare buttons during
			// selection.
			hideXiaZhu();
			break;
		case "end_bipai":
			BiPaiBack.gameObject.SetActive(false);
			isBiPai = false;
			for(int i = 0 ; i < PlayerGroups.Length ; i++)
			{
				//在线玩家，隐藏比牌按钮
				if(PlayerGroups[i].gameObject.activeSelf)
				{
					if(PlayerGroups[i].BtnBP != null)
					{
						PlayerGroups[i].BtnBP.gameObject.SetActive(false);
					}
				}
			}
			// The main compare button comes back only if the result panel is not open. The
			// ShowBiPai overloads call this before setting isBiPaiLayer, so the button is restored
			// in that flow too.
			if(!isBiPaiLayer)
			{
				UIBtn_Compare.gameObject.SetActive(true);
			}
			break;
		}
	}
	
	public void InitGameTask()
	{
		if(GameTaskManager_10306600.Instance.CUR_TASK_CODE == Game_10306600.TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET)
		{
			
		}else if((int)GameTaskManager_10306600.Instance.CUR_TASK_CODE == 0)
		{
			
		}
	}
	public void FlashGameTaskTime()
	{
		
	}
	public void ShowTaskBox(string tishiMsg)
	{
		// Calling again while a hide is pending cancels the old timer, so the 3-second hide is
		// always measured from the latest message.
		TSingleton<UIManager>.Instance.ShowNoteMessage(tishiMsg,0.5f);
		if(IsInvoking("HideTaskBox"))
		{
			CancelInvoke("HideTaskBox");
		}
		Invoke("HideTaskBox",3.0f);
	}
	private void HideTaskBox()
	{
	}
	
	//开始计时器，-1代表无限时间
	public void StartClock(int timeOut, UIClock_10306600.TimeOutEvent timeOutEvent)
	{
		Debug.Log("开启计时器  timeOut:" + timeOut);
		// Zero or negative time-outs, including -1 for unlimited, show no clock at all.
		if(timeOut > 0)
		{
			Obj_TimeClock.SetActive(true);
			Obj_TimeClock.GetComponent<UIClock_10306600>().StartClock(timeOut, timeOutEvent);
		}
	}
	public void StopClock()
	{
		// Only an active clock is stopped and hidden, so calling this twice in a row is harmless.
		if(Obj_TimeClock.activeInHierarchy)
		{
			Obj_TimeClock.GetComponent<UIClock_10306600>().StopClock();
			Obj_TimeClock.SetActive(false);
		}
	}
	public void ResetClockTimeOutEvent()
	{
		if(Obj_TimeClock.activeInHierarchy)
		{
			Obj_TimeClock.GetComponent<UIClock_10306600>().ResetTimeOutEvent();
		}
	}
	public void ShowOrHideContinueBtns(bool isShow, bool isCard = true)
	{
		UIBtn_ChangeDesk.gameObject.SetActive(isShow);
		UIBtn_Continue.gameObject.SetActive(isShow);
		if(isShow)
			Instance.PlayerGroups [0].isCards (false);
		PlayerGroups [0].GetComponent<UIPlayerGroup_10306600> ().hidePaiXingTarget ();
		if (isShow) {
			PlayerGroups [0].Ying_Anim.SetActive (false);
			UIBtn_ChangeDesk.isEnabled = true;
			UIBtn_Continue.isEnabled = true;
		}
	}
	//开始下注动作
	public void PlayXiaZhuAction(int _CurDesktion, int chouMa = 0)
	{
		// The amount is kept in a field because showChips runs later through Invoke, which cannot
		// pass arguments. Two calls within 0.25 s both spawn chips for the second amount.
		m_ChouMa = chouMa;
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_MOVE_CHOUMA);
		CMAnimation.SetActive (true);
		CMAnimation.GetComponent<Animator>().Rebind();
		CMAnimation.GetComponent<Animator> ().Play ("XiaZhu_CM_" + GameManager_10306600.Instance.GetPlayerDirectionView (_CurDesktion));
		// The delay lets the chip flight animation start before the chips land on the table.
		Invoke ("showChips", 0.25f);
	}
	void showChips()
	{
		ShowOrHideAllChip (true, m_ChouMa);
	}
	/*
	 * 生成sprite
	 * _type类型：1是个位，2是十位，3是百位，4是千位，5是万位，6是十万位，7是百万位，8是千万位，9是亿位。
	 * _dnum当前位上的筹码面值数字，如百位的3就是300的3
	 */
	private string getChipName(int _type, int _dnum)
	{
		// Builds the sprite name for a chip of one decimal place. For example, place 3 with digit
		// 2 gives "CM_200" and place 5 with digit 1 gives "CM_1W". Places outside 1–9 return an
		// empty string.
		string _str = string.Empty;
		switch(_type)
		{
		case 1:
			_str = "CM_"+_dnum+"";
			break;
		case 2:
			_str = "CM_" + _dnum +"0";
			break;
		case 3:
			_str = "CM_" + _dnum + "00";
			break;
		case 4:
			_str = "CM_" + _dnum + "K";
			break;
		case 5:
			_str = "CM_" + _dnum + "W";
			break;
		case 6:
			_str = "CM_" + _dnum + "0W";
			break;
		case 7:
			_str = "CM_" + _dnum + "00W";
			break;
		case 8:
			_str = "CM_" + _dnum + "KW";
			break;
		case 9:
			_str = "CM_" + _dnum + "0KW";
			break;
		}
		return _str;
	}
	private Vector3 GetChipsPosition()
	{
		Vector3 _pos = new Vector3 (0, 0, 0);
		// Random.Range with integer bounds never returns the upper bound, so x falls in -125..124
		// and y in 0..199 inside ChipLH.
		float _x = (int) UnityEngine.Random.Range (0, 250);
		float _y = (int) UnityEngine.Random.Range (0, 200);
		_pos.x = _x - 125;
		_pos.y = _y;
		return _pos;
	}
	/// <summary>
	/// 根据所有下注的金币总额计算依次生成的每个底注的筹码数量
	/// </summary>
	/// <param name="isSH">If set to <c>true</c> is.</param>
	/// <param name="ChouMa">Chou Ma.</param>
	public void ShowOrHideAllChip(bool isSH, int ChouMa = 0)
	{
		// Splits the amount into decimal digits, starting with the ones, and draws each digit with
		// chips worth 5, 2 and 1 of that place. A zero ChouMa means the whole table total is
		// drawn.
		if(isSH)
		{
			int _money = 0;
			if(ChouMa == 0)
			{
				_money = iCountXiaZhuNum;
			}else
			{
				_money = ChouMa;
			}
			for(int i = 1 ; i < 10 ; i ++)
			{
				// Takes digit i. For example, with 370 and i = 2: 370 % 100 = 70, and 70 / 10 = 7.
				int _tempd = (int)(_money % Mathf.Pow (10, i)) / (int)System.Math.Pow (10, i-1);
				if(_tempd > 0)
				{
					int _d = _tempd;
					// Greedy split of a digit: 7 gives one 5-chip, one 2-chip and no 1-chip, and 9
					// gives one 5 and two 2s. So 370 draws one CM_50, one CM_20, one CM_200 and
					// one CM_100.
					int _wa = _tempd / 5;
					int _sa = (_tempd - _wa*5)/2;
					int _ge = (_tempd - _wa*5 - _sa * 2)/1;
					for(int j = 0 ; j < _wa ; j ++)
					{
						Transform chips = (Transform.Instantiate (Chips.FindChild (getChipName (i, 5)))) as Transform;
						chips.gameObject.SetActive(true);
						chips.parent = ChipLH;
						chips.localPosition = GetChipsPosition ();
						chips.localScale = new Vector3 (1, 1, 1);
					}
					for(int j = 0 ; j < _sa ; j ++)
					{
						Transform chips = (Transform.Instantiate (Chips.FindChild (getChipName (i, 2)))) as Transform;
						chips.gameObject.SetActive(true);
						chips.parent = ChipLH;
						chips.localPosition = GetChipsPosition ();
						chips.localScale = new Vector3 (1, 1, 1);
					}
					for(int j = 0 ; j < _ge ; j ++)
					{
						Transform chips = (Transform.Instantiate (Chips.FindChild (getChipName (i, 1)))) as Transform;
						chips.gameObject.SetActive(true);
						chips.parent = ChipLH;
						chips.localPosition = GetChipsPosition ();
						chips.localScale = new Vector3 (1, 1, 1);
					}
				}
				// Removing the digit just drawn lets the loop stop early once the higher places
				// are all zero. Only the lowest nine places are ever drawn.
				_money -= _tempd*(int)System.Math.Pow (10, i-1);
				if(_money <= 0)
				{
					break;
				}
			}
		}else
		{
			// Children are destroyed from last to first. Destroy takes effect at the end of the
			// frame, so the child count and indices stay valid during the loop.
			for(int i = ChipLH.childCount-1 ; i >= 0 ; i--)
			{
				GameObject.Destroy(ChipLH.GetChild(i).gameObject);
			}
		}
	}
	//开始发牌动作
	public void PlayFaPaiAction()
	{
		//所有玩家停止展牌和不显示牌的牌型图标
		for(int i = 0 ; i < PlayerGroups.Length ; i++)
		{
			// Clears card display on every seat, then starts the dealer animation and the
			// repeating one-card deal. Cancelling first keeps a second call from running two deal
			// chains at once.
			PlayerGroups[i].isCards(false);
		}
		Send_Card.SetActive (true);
		Send_Card.GetComponent<Animation> ().Play ("SendCard0");
		CancelInvoke ("FaPaiAction");
		Invoke ("FaPaiAction", 0.25f);
	}
	void FaPaiAction()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_SENDCARD);
		bool isFinish = true;
		// Deals one card per call, round-robin: first slot 0 for every active seat, then slot 1,
		// then slot 2. With two active seats, six calls deal cards and the seventh finds nothing,
		// so it hides the dealer.
		for(int j = 0 ; j < 3 ; j ++)
		{
			for (int i = 0; i < PlayerGroups.Length; i++) {
				if(PlayerGroups[i].gameObject.activeSelf && !PlayerGroups[i].CardGroup[j].activeSelf)
				{
					PlayerGroups[i].CardGroup[j].SetActive(true);
					Send_Card.GetComponent<Animation> ().Play ("SendCard" + i.ToString ());
					// Setting both loop counters past their limits, together with the break,
					// leaves both loops once a card has been dealt.
					i = PlayerGroups.Length;
					j = 3;
					isFinish = false;
					break;
				}
			}
		}
		// The method reschedules itself every 0.25 s until a full pass finds no card left to deal.
		if (!isFinish) {
			Invoke("FaPaiAction", 0.25f);
		} else {
			Send_Card.SetActive (false);
		}
	}
	//刷新计时器位置
	public void UpdateTimeCountPosition(int iView)
	{
		// iView is not used: the clock is always placed at its parent's local origin, with z
		// copied from its world z.
		Vector3 pos = Vector3.zero ;
		pos .z = Obj_TimeClock.transform.position.z;
		Obj_TimeClock.transform.localPosition =pos;
	}
	
	//刷新倍数
	public void UpdateMulDisplay(double Multiple, bool play) {
		if(play)
		{
		}
	}
	
	
	/// <summary>
	/// 关闭结算窗口，压牌窗口
	/// </summary>
	public void CloseResultDlg() 
	{
		
	}
	
	
	//显示神秘奖励面板
	public void ShowActiveTreasureChest(Game_10306600.MSG_REWARD_CHEST msg)
	{
		//先释放上次未显示完全的宝箱
		if( null != Instan_ActiveTreasureChest)
		{
			// Only one chest is kept at a time; an older one is destroyed before the new load
			// starts.
			HideActiveTreasureChest();
		}
		// Only reward types 9 to 13 are accepted; they map to prefab numbers 1 to 5. For example,
		// type 11 loads Game_BaoXiang_3.
		if(msg.iActionType < 9 || msg.iActionType > 13)
		{//错误信息
			Debug.LogError("宝箱类别有错误！");
			return;
		}
		int tIndex = msg.iActionType-8;
		string strPath = "Prefab/Game/Game_BaoXiang_" + tIndex;
		//加载资源
		CommonManager.CreateAssetsFromAssetsBundleImmediate (true, strPath + ".u3d", 
		                                                     (GameObject go_) => {
			Instan_ActiveTreasureChest = go_;
			//挂到父节点下
			Instan_ActiveTreasureChest.transform.parent = Parent_GameUI;
			Instan_ActiveTreasureChest.transform.localScale = Vector3.one;
			Instan_ActiveTreasureChest.transform.localPosition = Vector3.zero;
			// A button is added at runtime so a click on the loaded chest goes to
			// OnActiveChestPress.
			UIButton tBtn = Instan_ActiveTreasureChest.AddComponent<UIButton>();
			if(null != tBtn)
			{
				EventDelegate.Set(tBtn.onClick,OnActiveChestPress);
			}
			// If the chest is not clicked, it closes itself after 10 seconds through the same
			// handler a click would call.
			Invoke ("OnActiveChestPress",10.0f);
		}, GameManager.Instance.CurrentRoomInfo.uNameID, true);
	}
	/// <summary>
	/// 根据声音的枚举获取声音命名
	/// </summary>
	/// <returns>The audio path.</returns>
	/// <param name="bType">B type.</param>
	public string getAudioPath (Game_10306600.Game_Audio bType)
	{
		string path = string.Empty;
		string strAudioNU = "/Audio/man";
		// Maps a sound enum to a bundle path without the ".u3d" extension. Values not listed
		// return an empty string.
		switch (bType) {
		case Game_10306600.Game_Audio.SH_SPECIAL:
			path = strAudioNU + "/235";
			break;
		case Game_10306600.Game_Audio.MUSIC_MOVE_CHOUMA:
			path = strAudioNU + "/choumamove";
			break;
		case Game_10306600.Game_Audio.MUSIC_DAOJISHI1:
		// Both countdown values share one clip path.
		case Game_10306600.Game_Audio.MUSIC_DAOJISHI5:
			path = "/Audio/countdown";
			break;
		case Game_10306600.Game_Audio.MUSIC_XUANPAI:
			path = strAudioNU + "/xuanpai";
			break;
		case Game_10306600.Game_Audio.MUSIC_START:
			path = strAudioNU + "/start";
			break;
		case Game_10306600.Game_Audio.MUSIC_SENDCARD:
			path = strAudioNU + "/sendcard";
			break;
		case Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON:
			path = strAudioNU + "/clickbutton";
			break;
		case Game_10306600.Game_Audio.MUSIC_CLICK_CHOUMA:
			path = strAudioNU + "/clickchouma";
			break;
		case Game_10306600.Game_Audio.MUSIC_MOVE_BUTTON:
			path = strAudioNU + "/movebutton";
			break;
		case Game_10306600.Game_Audio.MUSIC_GAME_LOST:
			path = strAudioNU + "/lost";
			break;
		case Game_10306600.Game_Audio.MUSIC_GAME_WIN:
			path = strAudioNU + "/win";
			break;
		case Game_10306600.Game_Audio.MUSIC_ZHAPAI:
			path = strAudioNU + "/zhapai";
			break;
		case Game_10306600.Game_Audio.MUSIC_MAXCARD:
			path = strAudioNU + "/MaxCard";
			break;
		case Game_10306600.Game_Audio.MUSIC_MOVE_FUGUIHUA:
			path = strAudioNU + "/MoveHua";
			break;
		case Game_10306600.Game_Audio.MUSIC_VS:
			path = strAudioNU + "/vs";
			break;
		case Game_10306600.Game_Audio.MUSIC_WIN_CHOUMA:
			path = strAudioNU + "/WinChouMa";
			break;
		case Game_10306600.Game_Audio.SH_THREE:
			path = strAudioNU + "/three";
			break;
		case Game_10306600.Game_Audio.SH_SAME_HUA_CONTINUE:
			path = strAudioNU + "/HuaContinue";
			break;
		case Game_10306600.Game_Audio.SH_SAME_HUA:
			path = strAudioNU + "/SameHua";
			break;
		case Game_10306600.Game_Audio.SH_CONTINUE:
			path = strAudioNU + "/Continue";
			break;
		case Game_10306600.Game_Audio.SH_DOUBLE:
			path = strAudioNU + "/Double";
			break;
		case Game_10306600.Game_Audio.SH_OTHER:
			path = strAudioNU + "/Other";
			break;
		case Game_10306600.Game_Audio.TYPE_GIVE_UP:
			path = strAudioNU + "/GiveUp";
			break;
		case Game_10306600.Game_Audio.TYPE_NOTE:
			path = strAudioNU + "/Note";
			break;
		case Game_10306600.Game_Audio.TYPE_ADD:
			path = strAudioNU + "/Add";
			break;
		case Game_10306600.Game_Audio.TYPE_FOLLOW:
			path = strAudioNU + "/Follow";
			break;
		case Game_10306600.Game_Audio.TYPE_OPENCARD:
			path = strAudioNU + "/OpenCard";
			break;
		case Game_10306600.Game_Audio.TYPE_LOOKCARD:
			path = strAudioNU + "/kanpai";
			break;
		case Game_10306600.Game_Audio.TYPE_BIPAI:
			path = strAudioNU + "/BiPai";
			break;
		}
		return path;
	}
	/// <summary>
	/// 播放界面上按钮或者是动作音效
	/// </summary>
	/// <param name="bType">B type.</param>
	public void PlayGameSound(Game_10306600.Game_Audio bType)
	{
		PlayGameSound(getAudioPath(bType));
	}
	/// <summary>
	/// 播放声音
	/// </summary>
	public void PlayGameSound(string audioPath)
	{
		// A sound plays on the first idle AudioSource in Audio_Game. If every source is busy the
		// sound is dropped, not queued.
		if(AudioClipMap.ContainsKey(audioPath))
		{
			for (int i = 0; i < Audio_Game.Length; i++) {
				if(!Audio_Game[i].isPlaying)
				{
					Audio_Game[i].volume = GameSet.GameMusicVolume;
					Audio_Game[i].PlayOneShot(AudioClipMap[audioPath]);
					break;
				}
			}
		}else
		{
			// On the first request for a path, the clip is loaded from the bundle, played once,
			// then cached so later calls take the branch above.
			CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath + ".u3d", 
			                                                   (AudioClip audioClip_) => {
				for (int i = 0; i < Audio_Game.Length; i++) {
					if(!Audio_Game[i].isPlaying)
					{
						Audio_Game[i].volume = GameSet.GameMusicVolume;
						Audio_Game[i].PlayOneShot(audioClip_);
						break;
					}
				}
				// The clip is added after it plays, so the path goes into the cache only once the
				// load callback has run.
				AudioClipMap.Add(audioPath, audioClip_);
			}, 255u);
		}
	}
	//隐藏当前的神秘宝箱
	public void HideActiveTreasureChest()
	{
		// Clears the field so a later ShowActiveTreasureChest or OnActiveChestPress sees no chest.
		if( null != Instan_ActiveTreasureChest)
		{
			GameObject.DestroyObject( Instan_ActiveTreasureChest);
			Instan_ActiveTreasureChest = null;
		}
		
	}
	/// <summary>
	/// 播放动画(使用资源（UI图预加载的即可，其他资源在资源管理器里搜已缓存的资源，有则重用，无则加载）
	/// </summary>
	/// <param name="strResources">资源路径</param>
	/// <param name="iView">播放动画的用户位置</param>
	/// <param name="fTimeOut">播放时间，小于等于0时为15秒</param>
	public void PlayAnimate( string strResources,int iView = -1,float fTimeOut = 0.0f)
	{
		// Only one animation exists at a time: the old one is destroyed before the new asset is
		// requested.
		if( null != Instan_Animate)
		{
			StopAnimate();
		}
		CommonManager.CreateAssetsFromAssetsBundleImmediate (true, strResources + ".u3d", 
		                                                     (GameObject go_) => {
			Instan_Animate = go_;
			if(null == Instan_Animate)
			{
				Debug.LogError("没找到动画！");
				return;
			}
			//挂到父节点下
			Instan_Animate.transform.parent = Parent_GameUI;
			Instan_Animate.transform.localScale = Vector3.one;
			if(iView >= 0)
			{
				Vector3 pos;
				pos= Vector3.zero;
				Instan_Animate.transform.localPosition = pos;
			}else
			{
			}
			UISpriteAnimation tSprite = Instan_Animate.GetComponent<UISpriteAnimation>();
			if(null != tSprite)
			{//UI贴图动画
			}
			
			// A non-positive time-out becomes 15 seconds. Any pending StopAnimate is cancelled so
			// the new animation gets its full time.
			if( fTimeOut <= 0.0f )
			{
				fTimeOut = 15.0f;
			}
			//播放动画
			if(IsInvoking("StopAnimate")) 
			{
				CancelInvoke("StopAnimate");
			}
			Invoke("StopAnimate", fTimeOut);
			Debug.LogError("播放动画成功！");
		}, GameManager.Instance.CurrentRoomInfo.uNameID, true);
	}
	//停止播放动画
	public void StopAnimate()
	{
		if( null != Instan_Animate)
		{
			GameObject.DestroyObject(Instan_Animate);
			Instan_Animate = null;
		}
	}
	/*******************比牌相关*************************/
	/// <summary>
	/// 关闭比牌界面
	/// </summary>
	public void hideBiPai()
	{
		// The fold marking is applied only when the result panel is actually open. If this client
		// lost, all action buttons are turned off; otherwise the losing seat is shown as folded.
		if(isBiPaiLayer && Game_BiPai.activeSelf)
		{
			if(PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(BiPaiLostPlayer)].UserInfo.iDeskStation == 
			   GameManager_10306600.Instance.MyUserInfo.iDeskStation)
			{
				Instance.isGameBtn(false, false, false, false);
			}else
			{
				// The losing seat is marked folded only if it has a fold marker object. isQiPai
				// then keeps it out of the next start_bipai selection.
				if(PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(BiPaiLostPlayer)].QiPai != null)
				{
					//标记比牌输的玩家弃牌了
					PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(BiPaiLostPlayer)].isQiPai = true;
					PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(BiPaiLostPlayer)].QiPai.gameObject.SetActive(true);
					PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(BiPaiLostPlayer)].HideAllCards();
				}
			}
		}
		// Every seat compare button is hidden whether or not the panel was open, so this also
		// works as a cleanup call.
		for(int i = 0 ; i < PlayerGroups.Length ; i++)
		{
			//在线玩家，隐藏比牌按钮
			if(PlayerGroups[i].gameObject.activeSelf)
			{
				if(PlayerGroups[i].BtnBP != null)
				{
					PlayerGroups[i].BtnBP.gameObject.SetActive(false);
				}
			}
		}
		BiPaiBack.gameObject.SetActive(false);
		Game_BiPai.SetActive(false);
		isBiPaiLayer = false;
	}
	
	public void ShowBiPai(Game_10306600.EZP_Game_BiPai msg)
	{
		// Records the result per desk station: the winner stays true and the loser becomes false.
		isPlayerBiPai[msg.bySencondPlayer] = msg.byWinPlayer == msg.bySencondPlayer;
		isPlayerBiPai[msg.byFirstPlayer] = msg.byWinPlayer == msg.byFirstPlayer;
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_MOVE_CHOUMA);
		// The loser is the pair member who did not win. For example, first = 1, second = 3 and
		// winner = 3 gives loser 1.
		BiPaiLostPlayer = msg.byWinPlayer == msg.byFirstPlayer ? msg.bySencondPlayer : msg.byFirstPlayer;
		// Leaves opponent selection before the panel opens; since isBiPaiLayer is still false at
		// this point, end_bipai brings the compare button back.
		PlayerHandleCondition("end_bipai");
		isBiPaiLayer = true;
		Game_BiPai.SetActive(true);
		string szFirstName = Instance.PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(msg.byFirstPlayer)].UserInfo.szNickName;
		string szSencondName = Instance.PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(msg.bySencondPlayer)].UserInfo.szNickName;
		// This overload shows both hands in a neutral state, with no win or lose markers, and sets
		// no auto-close timer.
		Game_BiPai.transform.FindChild("Label_Name1").GetComponent<UILabel>().text = GlobleConst.GetUserNickNameUnique(szFirstName);
		Game_BiPai.transform.FindChild("Label_Name2").GetComponent<UILabel>().text = GlobleConst.GetUserNickNameUnique(szSencondName);
		Transform tPuke_Left = Game_BiPai.transform.FindChild("Puke_Left");
		Transform tPuke_Right = Game_BiPai.transform.FindChild("Puke_Right");
		tPuke_Left.FindChild("Lose").gameObject.SetActive(false);
		tPuke_Left.FindChild("BiPai_Flash").gameObject.SetActive(false);
		tPuke_Left.FindChild("QiPai_BG").gameObject.SetActive(false);
		tPuke_Left.FindChild("Pai1").gameObject.SetActive(true);
		tPuke_Left.FindChild("Pai2").gameObject.SetActive(true);
		tPuke_Left.FindChild("Pai3").gameObject.SetActive(true);
		tPuke_Left.FindChild("Win").gameObject.SetActive(false);
		tPuke_Right.FindChild("Lose").gameObject.SetActive(false);
		tPuke_Right.FindChild("BiPai_Flash").gameObject.SetActive(false);
		tPuke_Right.FindChild("QiPai_BG").gameObject.SetActive(false);
		tPuke_Right.FindChild("Pai1").gameObject.SetActive(true);
		tPuke_Right.FindChild("Pai2").gameObject.SetActive(true);
		tPuke_Right.FindChild("Pai3").gameObject.SetActive(true);
		tPuke_Right.FindChild("Win").gameObject.SetActive(false);
	}
	public void ShowBiPai(Game_10306600.EZP_Game_CompareCard msg)
	{
		// Same result bookkeeping as the other overload, but here the loser is taken straight from
		// byLostPlayer and actions are turned off while the panel shows.
		isPlayerBiPai[msg.bySencondPlayer] = msg.byWinPlayer == msg.bySencondPlayer;
		isPlayerBiPai[msg.byFirstPlayer] = msg.byWinPlayer == msg.byFirstPlayer;
		Instance.isGameBtn(false, false, false, false);
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_MOVE_CHOUMA);
		BiPaiLostPlayer = msg.byLostPlayer;
		PlayerHandleCondition("end_bipai");
		isBiPaiLayer = true;
		Game_BiPai.SetActive(true);
		string szFirstName = Instance.PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(msg.byFirstPlayer)].UserInfo.szNickName;
		string szSencondName = Instance.PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(msg.bySencondPlayer)].UserInfo.szNickName;
		Game_BiPai.transform.FindChild("Label_Name1").GetComponent<UILabel>().text = szFirstName;
		Game_BiPai.transform.FindChild("Label_Name2").GetComponent<UILabel>().text = szSencondName;
		Transform tPuke_Left = Game_BiPai.transform.FindChild("Puke_Left");
		Transform tPuke_Right = Game_BiPai.transform.FindChild("Puke_Right");
		// The left panel belongs to the first player. When the first player wins, left shows cards
		// and the win marker and right shows the lose, flash and fold-background markers;
		// otherwise the reverse.
		bool isShow = msg.byWinPlayer == msg.byFirstPlayer;
		tPuke_Left.FindChild("Lose").gameObject.SetActive(!isShow);
		tPuke_Left.FindChild("BiPai_Flash").gameObject.SetActive(!isShow);
		tPuke_Left.FindChild("QiPai_BG").gameObject.SetActive(!isShow);
		tPuke_Left.FindChild("Pai1").gameObject.SetActive(isShow);
		tPuke_Left.FindChild("Pai2").gameObject.SetActive(isShow);
		tPuke_Left.FindChild("Pai3").gameObject.SetActive(isShow);
		tPuke_Left.FindChild("Win").gameObject.SetActive(isShow);
		tPuke_Right.FindChild("Lose").gameObject.SetActive(isShow);
		tPuke_Right.FindChild("BiPai_Flash").gameObject.SetActive(isShow);
		tPuke_Right.FindChild("QiPai_BG").gameObject.SetActive(isShow);
		tPuke_Right.FindChild("Pai1").gameObject.SetActive(!isShow);
		tPuke_Right.FindChild("Pai2").gameObject.SetActive(!isShow);
		tPuke_Right.FindChild("Pai3").gameObject.SetActive(!isShow);
		tPuke_Right.FindChild("Win").gameObject.SetActive(!isShow);
		// Auto-closes after 2 seconds. hideBiPai then marks the loser as folded, because
		// isBiPaiLayer is still set.
		Invoke ("hideBiPai", 2.0f);
	}
	public void hideJS()
	{
		// Clearing the flag stops OnGUI from closing an already hidden panel again.
		Game_JS.SetActive(false);
		isJieSuan = false;
	}
	public void showJS(Game_10306600.GameCutStruct msg)
	{
		// Settlement closes every betting overlay first. hideBiPai still runs its fold marking if
		// the comparison panel was open.
		isBiPai = false;
		isBiPaiBtn = false;
		hideBiPai ();
		hideXiaZhu();
		ShowOrHideAllChip (false);
		isJieSuan = true;
		Game_JS.SetActive(true);
		string _str_mylose = string.Empty;
		string _str_mywin = string.Empty;
		// Walks the result arrays by desk station and converts each index to a view slot, so
		// labels named Label_JS_W_n and Label_JS_L_n follow the on-screen seat.
		for(int i = 0 ; i < msg.iTurePoint.Length ; i++)
		{
			_str_mylose = "Label_JS_L_" + GameManager_10306600.Instance.GetPlayerDirectionView(i);
			_str_mywin = "Label_JS_W_" + GameManager_10306600.Instance.GetPlayerDirectionView(i);
			if(PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(i)].gameObject.activeSelf)
			{
				PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView(i)].RefreshUserMoney(msg.curMoney[i]);
				// Zero counts as a win and is shown as "+0". Only this client's own station
				// triggers the win or lose sound.
				if(msg.iTurePoint[i] >= 0)
				{
					if(i == GameManager_10306600.Instance.MyUserInfo.iDeskStation)
					{
						PlayGameSound(Game_10306600.Game_Audio.MUSIC_GAME_WIN);
					}
					Game_JS.transform.FindChild(_str_mywin).gameObject.SetActive(true);
					Game_JS.transform.FindChild(_str_mylose).gameObject.SetActive(false);
					Game_JS.transform.FindChild(_str_mywin).GetComponent<UILabel>().text = "+" + msg.iTurePoint[i];
					PlayerGroups[GameManager_10306600.Instance.GetPlayerDirectionView (i)].Ying_Anim.SetActive (true);
				}
				else
				{
					if(i == GameManager_10306600.Instance.MyUserInfo.iDeskStation)
					{
						PlayGameSound(Game_10306600.Game_Audio.MUSIC_GAME_LOST);
					}
					Game_JS.transform.FindChild(_str_mywin).gameObject.SetActive(false);
					Game_JS.transform.FindChild(_str_mylose).gameObject.SetActive(true);
					// A negative int already includes its minus sign when turned to text, so -200
					// shows as "-200".
					Game_JS.transform.FindChild(_str_mylose).GetComponent<UILabel>().text = msg.iTurePoint[i] + "";
				}
			}else
			{
				Game_JS.transform.FindChild(_str_mylose).gameObject.SetActive(false);
				Game_JS.transform.FindChild(_str_mywin).gameObject.SetActive(false);
			}
		}
	}
	
	// 任务系统
	
	private void OnBtnTaskPress ()
	{
		// With no task taken yet, the mission prefab is loaded. With an award waiting, the award
		// is requested. Every other status does nothing.
		if( GameTaskManager_10306600.Instance.CUR_TASK_CODE == Game_10306600.TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET ||
		   (int)GameTaskManager_10306600.Instance.CUR_TASK_CODE == 0 )
		{
			//获取任务
			GameObject objTask;
			CommonManager.CreateAssetsFromAssetsBundleImmediate (true, "/Prefab/Game/Game_Mission.u3d", 
			                                                     (GameObject go_) => {
				objTask = go_;
				//挂到父节点下
				objTask.transform.parent = Parent_GameUI;
				objTask.transform.localScale = Vector3.one;
				objTask.transform.localPosition = Vector3.zero;
				//关闭提示
				HideTaskBox();
			}, GameManager.Instance.CurrentRoomInfo.uNameID, true);
		}else
		{
			if ( Game_10306600.TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP == GameTaskManager_10306600.Instance.CUR_TASK_CODE    ||
			    Game_10306600.TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR == GameTaskManager_10306600.Instance.CUR_TASK_CODE      ||
			    Game_10306600.TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOTASK == GameTaskManager_10306600.Instance.CUR_TASK_CODE    ||
			    Game_10306600.TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_INIT   == GameTaskManager_10306600.Instance.CUR_TASK_CODE )
			{
			} else if ( Game_10306600.TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD == GameTaskManager_10306600.Instance.CUR_TASK_CODE )
			{
				//任务完成，拿奖励拉
				GameTaskManager_10306600.Instance.GetTaskDailyAward();
			}
		}
	}
	//-------------------------------------------------------------------------
	//游戏事件函数
	// 继续游戏
	public void OnContinuePress()
	{	
		// Tells the server the player is ready, then clears this client's table: buttons, own
		// cards, the stake total and its label, and the countdown.
		GameManager_10306600.Instance.SendGameData2(180, 1);
		ShowOrHideContinueBtns (false);
		PlayerGroups [0].isCards (false);
		iCountXiaZhuNum = 0;
		UpdataCountXiaZhuNum ();
		ReStartGameInitUI ();
	}
	//点击同意按钮发消息，自动开局
	public void OnAgreeBtnPress()
	{
		// Reuses the continue flow and also hides the start button so it cannot be sent twice.
		Instance.OnContinuePress ();
		UIBtn_KS.gameObject.SetActive (false);
		StopClock ();
		ResetClockTimeOutEvent();
	}
	//切换桌子
	public void OnChangeDeskPress()
	{
		GameManager_10306600.Instance.GameBase_QuitGame();
	}
	
	//退出
	void OnQuitBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		Debug.LogError("点击取消了按钮1111");
		// Leaving is refused while a game is running, so the escape key, the exit button, the
		// cancel button and the LK button all show the message then.
		if(GameManager_10306600.Instance.IsGameBegin)
		{
			TSingleton<UIManager>.Instance.ShowNoteMessage("游戏中无法退出",0.5f);
		}else
		{
			GameManager_10306600.Instance.GameBase_QuitGame();
		}
	}
	//放弃
	void OnSurrenderBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		Debug.Log("放弃");
		// Surrender sends flag 0 on message 55 for this client's desk station. Surrender and both
		// follow-max buttons are disabled at once so the request cannot repeat.
		Game_10306600.EZP_Game_ChectResult _msg = new Game_10306600.EZP_Game_ChectResult(0);
		_msg.iFlag = 0;
		_msg.byCurDesktion = GameManager_10306600.Instance.MyUserInfo.iDeskStation;
		GameManager_10306600.Instance.SendGameData<Game_10306600.EZP_Game_ChectResult>(_msg, 55);
		UIBtn_Surrender.isEnabled = false;
		UIBtn_AndMax[0].isEnabled = false;
		UIBtn_AndMax[1].isEnabled = false;
	}
	//比牌
	void OnCompareBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		int _tempint0 = 0;
		int _tempint1 = 0;
		// Counts active opponent seats; slot 0 is skipped because it is this client's own view.
		// The last active index is recorded but never read.
		for (int i = 1; i < PlayerGroups.Length; i++) {
			if(PlayerGroups[i].gameObject.activeSelf)
			{
				_tempint0++;
				_tempint1 = i;
			}
		}
		int _tempint2 = 0;//没弃牌人数
		int _tempint3 = 0;//看牌人数
		// Among active opponents whose fold marker is hidden, counts those still in and, of those,
		// the ones who have looked. Seats with no fold marker object are not counted.
		for(int i = 1 ; i < Instance.PlayerGroups.Length ; i++)
		{
			//游戏中玩家状态
			if(Instance.PlayerGroups[i].gameObject.activeSelf)
			{
				if(Instance.PlayerGroups[i].QiPai != null && !Instance.PlayerGroups[i].QiPai.gameObject.activeSelf)
				{
					if(!Instance.PlayerGroups[i].isKanPai)
					{
						//没看牌
					}else
					{
						//已看牌
						_tempint3++;
					}
					_tempint2++;
				}
			}
		}
		// The looked count can never exceed the still-in count, so in practice this tests for a
		// single active opponent or at most one still in. In that case flag 4 is sent directly
		// with the stake on slot 0. For example, three active opponents with one folded give a
		// still-in count of 2, which opens manual selection instead.
		if(_tempint0 == 1 ||  (_tempint2 <= 1 && _tempint3 <= 1) )
		{
			Debug.LogError("直接比牌结束");
			isShowBiPai = false;
			Game_10306600.EZP_Game_ChectResult _msg = new Game_10306600.EZP_Game_ChectResult(0);
			_msg.iFlag = 4;
			_msg.byCurDesktion = GameManager_10306600.Instance.MyUserInfo.iDeskStation;
			_msg.iXiaZhuNum = Instance.PlayerGroups[0].pCountXiaZhuNum;
			GameManager_10306600.Instance.SendGameData<Game_10306600.EZP_Game_ChectResult>(_msg, 55);
		}else
		{
			//开始比牌状态 玩家处手动选择比牌
			PlayerHandleCondition("start_bipai");
		}
		UIBtn_Compare.isEnabled = false;
	}
	//看牌
	void OnLookBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		Game_10306600.EZP_Game_ChectResult _msg = new Game_10306600.EZP_Game_ChectResult(0);
		_msg.iFlag = 5;
		_msg.byCurDesktion = GameManager_10306600.Instance.MyUserInfo.iDeskStation;
		GameManager_10306600.Instance.SendGameData<Game_10306600.EZP_Game_ChectResult>(_msg, 55);
		UIBtn_Look.isEnabled = false;
	}
	//跟注
	void OnAndBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		Game_10306600.EZP_Game_ChectResult _msg = new Game_10306600.EZP_Game_ChectResult(0);
		_msg.iFlag = 3;
		_msg.byCurDesktion = GameManager_10306600.Instance.MyUserInfo.iDeskStation;
		GameManager_10306600.Instance.SendGameData<Game_10306600.EZP_Game_ChectResult>(_msg, 55);
		UIBtn_And.isEnabled = false;
	}
	//跟封顶
	void OnAndMaxBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		Debug.Log ("跟封顶");
		//点击跟封顶后
		if(GameManager_10306600.Instance.isFollow)
		{
			// Leaving follow-max gives the compare button back under its normal permission, since
			// following had blocked it in isGameBtn.
			UIBtn_Compare.isEnabled = isBiPaiBtn;
		}
		// Toggles the mode and swaps which of the two buttons is visible; entering the mode sends
		// a follow right away.
		GameManager_10306600.Instance.isFollow = !GameManager_10306600.Instance.isFollow;
		UIBtn_AndMax[0].gameObject.SetActive(!GameManager_10306600.Instance.isFollow);
		UIBtn_AndMax[1].gameObject.SetActive(GameManager_10306600.Instance.isFollow);
		if(GameManager_10306600.Instance.isFollow)
		{
			OnAndBtnPress();
		}
	}
	/// <summary>
	/// 加注按钮
	/// </summary>
	/// <param name="obj">Object.</param>
	void OnJiaZhuBtn(GameObject obj)
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		// The stake comes from the button label that ShowXiaZhu wrote, so the label must stay a
		// plain integer or int.Parse throws. The value is converted by CommonManager.GoldRateCToS
		// before it is sent.
		int _num = int.Parse(obj.transform.FindChild("Label").GetComponent<UILabel>().text);
		_num = CommonManager.GoldRateCToS(_num);
		Game_10306600.EZP_Game_ChectResult _msg = new Game_10306600.EZP_Game_ChectResult(0);
		PlayerHandleCondition("end_bipai");
		_msg.byCurDesktion = GameManager_10306600.Instance.MyUserInfo.iDeskStation;
		// When isFirstXiaZhu is 1, flag 1 sends the stake as it is. Otherwise flag 2 sends it
		// added to m_iMaxXiazhu. For example, 500 on top of 1000 sends 1500.
		if (GameManager_10306600.Instance.isFirstXiaZhu == 1) {
			_msg.iFlag = 1;
			_msg.iXiaZhuNum = _num;
		}else
		{
			_msg.iFlag = 2;
			_msg.iXiaZhuNum = _num + GameManager_10306600.Instance.m_iMaxXiazhu;
		}
		// The index rises with stake size: CM1 shows the full cap and sends 2, CM3 shows a quarter
		// and sends 0.
		switch(obj.name)
		{
		case "Button_CM1":
			_msg.iUserNoteIndex = 2;
			break;
		case "Button_CM2":
			_msg.iUserNoteIndex = 1;
			break;
		case "Button_CM3":
			_msg.iUserNoteIndex = 0;
			break;
		}
		GameManager_10306600.Instance.SendGameData<Game_10306600.EZP_Game_ChectResult>(_msg, 55);
	}
	/// <summary>
	/// 加注按钮
	/// </summary>
	public void OnJiaZhuBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		// Toggles the raise box; ShowXiaZhu still keeps it closed if the raise button is hidden or
		// disabled.
		isJiaZhu = !JiaZhuBox.activeSelf;
		ShowXiaZhu (isJiaZhu);
	}
	/// <summary>
	/// 打开设置界面
	/// </summary>
	void OnGameSetBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		// Each press creates a new settings copy under the loading parent, not a toggle of an
		// existing one.
		Transform _gt = (Instantiate(Game_Set) as GameObject).transform;
		_gt.parent = Parent_GameLoading;
		_gt.localPosition = Vector3.zero;
		_gt.localScale = Vector3.one;
		//隐藏聊天和帮助界面
		Game_Chat.SetActive (false);
		Game_Help.SetActive (false);
	}
	
	void OnQuitBtnHelp()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		//开启游戏帮助界面
		Game_Help.SetActive (!Game_Help.activeSelf);
		Game_Chat.SetActive (false);
	}
	
	/**********************************************按钮响应************************************************/
	void OnGameChatBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		UIChat_10306600 _chat = Game_Chat.GetComponent<UIChat_10306600>();
		Game_Chat.SetActive(true);
		Game_Help.SetActive (false);
		if(_chat) 
		{
			// Chat always opens on the quick-chat tab, and the tab callback is run by hand so its
			// content is built.
			_chat.init();
			_chat.UIToggle_QuickChat.value = true;
			_chat.UIToggle_BQ.value = false;
			_chat.UIToggle_ChatRecord.value = false;
			//发送文本聊天设置回调
			_chat.OnToggleQuickChatChange();
		}
	}
	
	void OnBankBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		// Toggles the bank panel open or closed on each press.
		Game_Bank.SetActive(!Game_Bank.activeSelf);
	}
	/// <summary>
	/// 充值按钮响应
	/// </summary>
	void OnShopBtnPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		// Opens the pay page in a web view with this client's login ID added to the query string.
		JavaManager.Instance.StartWebView(ConfigInfo.WEB_SERVER_URL + "/pay/?userName=" + GameManager_10306600.Instance.MyUserInfo.szLoginID);
	}
	
	// 点击宝箱
	void OnActiveChestPress()
	{
		PlayGameSound(Game_10306600.Game_Audio.MUSIC_CLICK_BUTTON);
		// Cancels the 10-second auto-close, so a click and the timer cannot both run this handler.
		CancelInvoke("OnActiveChestPress");
		//点击宝箱后隐藏
		if( null != Instan_ActiveTreasureChest)
		{
			// The short delay lets the click sound and feedback play before the chest is
			// destroyed.
			Invoke("HideActiveTreasureChest", 0.5f);
		}else
		{
		}
	}
	//-----------------------------------------------------------------
	
	public static GameUIManager_10306600 Instance
	{
		get
		{
			// The instance is found once by a scene search and then cached; it is null if no such
			// component exists in the scene.
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(GameUIManager_10306600)) as GameUIManager_10306600;
			}
			return myInstance;
		}
	}
}
