/*
 * Drives the in-game screen of a three-seat card game: it turns calls from game logic into button
 * states, score labels, hand and played-card updates, seat animations, effect prefabs and sounds.
 * Seat-based calls take a byte index from 0 to 2 into PlayerGroups, and seat 0 is treated as the
 * local player for head icons, the empty-card placeholder and back-card colouring. Popups and
 * effects are loaded by asset path through the base class; GetUI puts them on the half layer and
 * GetEffect parents them under EffectParent. Colour theme, card-back status and the three
 * AudioSources are shared state that several methods read and write. InitUI must run before any
 * button clicks are forwarded, because it binds the click handlers that raise
 * EventManager_10003100 events.
 */
using System;
using UnityEngine;
using TorriZa_10003100;
using System.Collections.Generic;

namespace _10003100
{
	public class GameUIManager_10003100 : BaseGameUIManager_10003100
	{
		/// <summary>
		/// Call-score buttons; each raises Event_CallLandlordRate with the rate in its name (2, 1
		/// or 0), and they are shown only in the CallLandlord status.
		/// </summary>
		public UIButton BtnRate2;
		public UIButton BtnRate1;
		public UIButton BtnRate0;
		
		/// <summary>
		/// Card-play buttons; they are shown together in the CardPlay status, and each one's
		/// enabled look is set on its own.
		/// </summary>
		public UIButton BtnPass;
		public UIButton BtnReChoose;
		public UIButton BtnAdvise;
		public UIButton BtnOutCard;

		/// <summary>
		/// Labels filled by GameUIUpdateYafen, either from numbers or from raw strings; ResetUI
		/// blanks all four with empty strings.
		/// </summary>
		public UILabel Credit;
		public UILabel Bet;
		public UILabel DifenX;
		public UILabel DifenY;

		/// <summary>
		/// Parent transform for effect prefabs; when it is null, GetEffect leaves the loaded object
		/// where GetGameObject put it.
		/// </summary>
		public Transform EffectParent;

		
		/// <summary>
		/// Last Animation component found on the DiZhu effect, kept between calls to
		/// GameUIPlaySpriteAnimation.
		/// </summary>
		private Animation _dizhuAnimTemp;
		
		/// <summary>
		/// Button layouts chosen by GameUISetFunStatus; None and Max have no case there, so passing
		/// them leaves the buttons untouched.
		/// </summary>
		public enum PlayerStatus
		{
			None,
			CallLandlord,//抢地主
			CardPlay,//出牌
			Max,
		}

		[Flags]
		public enum EPlayerCardStatus
		{
			None = 0,
			ChooseYes = 1,
			ChooseNo = 2,
			OutCardYes = 3,
			OutCardNo = 4,
			ClickCardYes = 5,
			ClickCardNo = 6,
			OutCardFirstLandlordYes = 7,
			OutCardFirstLandlordNo = 8,
			NewTurnYes = 9,
			NewTurnNo = 10,
			Max = 11,
		}

		public enum EGameBackgroundSound
		{
			BgLogin,
			BgBouns,
			BgXuWan,
			BgGame,
		}
		
		public enum EGameCommonSound
		{
			Pass,					//不出
			FaPai,					//发牌
			PaiXin,					//牌型声音
			JingBao,				//警报
			XuanPai,				//选
			Btn,					//按钮点击声音
			NumScorll,				//数字滚动声音
			YanHua,					//烟花

			Rate,					//叫分
			Manguan,				//满贯
			HeHeNiMenCanLou,		//呵呵你们惨了
			TuoShouLe,				//脱手了
			WaZheMoChang,			//瓦浙莫畅
			TongKuaiTongKuai,		//捅块捅块
			ChengRang,				//逞让
			DoubleType,				//加倍
			SingleType,				//翻倍
			HalfType,				//上倍
			
			XuWangWrong,			//续玩错误
			XuWangRight,			//续玩正确
			XuWangPassCelebrate,	//通关奖励
			XuWangBestCelebrate,	//最好成绩奖励
			
			CelebratePassScore,		//通关奖励
			CelebrateBestScore,		//最好成绩奖励
			BestTip,				//最高纪录提示
			
			BounsNumScorll,			//分数滚动音效
			NumStop,				//分数滚动停止
			BollMove,				//弹珠滚动音效
			WinScore,				//赢Bgm
			LoseScore,				//输Bgm
			BounsScore,				//获取分数音效
			Max,
		}
		
        public enum EGameAnimation
		{
			FaPai,
			DiZhu,
			JinChe,
			PaiXin,
			YanHua,
			XiaPai,
			ZhaFan,
			GameStart,
		}
		
		public enum AudioSourceName
		{
			Background,
			Effect,
			Common,
		}
		
		/// <summary>
		/// Indexed by the AudioSourceName value (Background 0, Effect 1, Common 2); with the
		/// default empty array, GetAudioSource returns null for every name until the inspector
		/// fills it.
		/// </summary>
		public AudioSource[] AudioSources = new AudioSource[0];

		/// <summary>
		/// Seat views; many methods index 1 and 2 directly, and ResetPlayHeadIconPosition does it
		/// with no range check, so the array needs at least three entries.
		/// </summary>
		public UIPlayerGroup_10003100[] PlayerGroups = new UIPlayerGroup_10003100[3];//左中右

		public UISprite[] UIMainBetBgs = new UISprite[0];

		/// <summary>
		/// Card views for the change-card strip; SetChangeCards indexes this by the position in its
		/// data array, so the data may hold at most this many entries.
		/// </summary>
		public UICard_10003100[] CardChange = new UICard_10003100[6];
		
		public UITexture UIMainBg;
		
		public UISprite UIMainBgLogo;
		
		public UISprite UIMainBetBg;
		
		public GameObject CardChangeBg;
		
		/// <summary>
		/// Card-back status used for the other seats' hands; UpdateColorPlayerBackCard keeps it in
		/// step with the colour theme.
		/// </summary>
		[HideInInspector]
		public UICard_10003100.CardStatus CardStatus= UICard_10003100.CardStatus.CoverBlue;
		
		/// <summary>
		/// Static, so the current theme is shared by every instance and outlives this component.
		/// </summary>
		[HideInInspector]
		public static EColorScene ColorScene = EColorScene.Green;

		/// <summary>
		/// Each channel is a byte value divided by 255, so 0xFD becomes about 0.992 and 0x30 about
		/// 0.188; alpha keeps the Color constructor's default of 1.
		/// </summary>
		public static Color BackGroundRed = new Color (
			(float) 0xFD / 0xFF,
			(float) 0x30 / 0xFF,
			(float) 0xCA / 0xFF);
		
		public static Color BackGroundGreen = new Color (
			(float) 0x1E / 0xFF,
			(float) 0xB8 / 0xFF,
			(float) 0x12 / 0xFF);

		public static Color BackGroundBlue = new Color (
			(float) 0x1F / 0xFF,
			(float) 0x60 / 0xFF,
			(float) 0xF9 / 0xFF);
		
		public UISprite CardEmpty;

		public UIClock_10003100 UiClock;

		[HideInInspector]
		public GameObject TempGameObjectFeiJi;

		[HideInInspector]
		public GameObject TempGameObjectYanHua;
		/// <param name="isActive">is active.</param>
		/// <param name="name">Name.</param>
		/// <param name="depth">Depth.</param>
		public void SetCardEmptyToSpace(bool isActive, string name = "empty", int  depth = -1)
		{
			// Does nothing when no CardEmpty sprite is assigned. When activating, it calls
			// SetFocus with seat 0's hand-card grid; when deactivating, it calls it with MainUI.
			// It then renames and re-depths the placeholder, toggles it and asks seat 0 to snap
			// its hand so the layout reflects the change. ResetUI calls this with false and the
			// defaults "empty" and -1.
			if(CardEmpty){
				var temp = this.PlayerGroups[0];
				if(temp) {
					if(isActive) {
						UICommonHelp_10003100.SetFocus (temp.GirdHandCard.gameObject, CardEmpty.gameObject);
					} else {
						UICommonHelp_10003100.SetFocus (this.MainUI.gameObject,CardEmpty.gameObject);
					}

					CardEmpty.name = name;
					CardEmpty.depth = depth;
				}
				UICommonHelp_10003100.SetIconActiveStatus(isActive, CardEmpty);	
				temp.SnapHandCard();
			}		
		}
		/// <summary>
		/// Gets the card empty.
		/// </summary>
		/// <returns>The card empty.</returns>
		public UISprite GetCardEmpty()
		{
			return CardEmpty;
		}
		//行为
		public GameObject GetUITip()
		{
			// Each popup has a Get/Remove pair that uses the same asset path; the getter goes
			// through GetUI, so every popup lands on the half layer.
			return GetUI("/Prefab/ui/2000/UITip.u3d");
		}
		
		public void RemoveUITip()
		{
			RemoveGameObject("/Prefab/ui/2000/UITip.u3d");
		}
		
		public GameObject GetUIUserInfo()
		{
			return GetUI("/Prefab/ui/2000/UIUserInfo.u3d");
		}
		
		public void RemoveUIUserInfo()
		{
			RemoveGameObject("/Prefab/ui/2000/UIUserInfo.u3d");
		}
		
		public GameObject GetUISetting()
		{
			return GetUI("/Prefab/ui/2000/UISetting.u3d");
		}
		
		public void RemoveUISetting()
		{
			RemoveGameObject("/Prefab/ui/2000/UISetting.u3d");
		}
		
		public GameObject GetUIHelp()
		{
			return GetUI("/Prefab/ui/2000/UIHelp.u3d");
		}
		
		public void RemoveUIHelp()
		{
			RemoveGameObject("/Prefab/ui/2000/UIHelp.u3d");
		}
		
		public GameObject GetUIChangeCard()
		{
			return GetUI("/Prefab/ui/2000/UIChangeCard.u3d");
		}

		public void RemoveUIChangeCard()
		{
			RemoveGameObject("/Prefab/ui/2000/UIChangeCard.u3d");
		}
		
		public GameObject GetUIYafen()
		{
			return GetUI("/Prefab/ui/2000/UIYafen.u3d");
		}
		
		public void RemoveUIYafen()
		{
			RemoveGameObject("/Prefab/ui/2000/UIYafen.u3d");
		}

		public GameObject GetUIXuWan()
		{
			return GetUI("/Prefab/ui/2000/UIXuWang.u3d");
		}
		
		public void RemoveUIXuWan()
		{
			RemoveGameObject("/Prefab/ui/2000/UIXuWang.u3d");
		}

		public GameObject GetUIManguan()
		{
			return GetUI("/Prefab/ui/2000/UIManguan.u3d");
		}
		
		public void RemoveUIManguan()
		{
			RemoveGameObject("/Prefab/ui/2000/UIManguan.u3d");
		}
		
		public GameObject GetUIResult()
		{
			return GetUI("/Prefab/ui/2000/UIResult.u3d");
		}
		
		public void RemoveUIResult()
		{
			RemoveGameObject("/Prefab/ui/2000/UIResult.u3d");
		}
		
		/// <summary>
		/// Loads or fetches the object for the path from the base class and moves it to the half
		/// layer; when GetGameObject yields null, the layer step is skipped and null is returned.
		/// </summary>
		private GameObject GetUI(string shortPath)
		{
            GameObject Go = GetGameObject(shortPath, null);
			if (null != Go)
			{
                SetLayer(Go, BaseGameUIManager_10003100.LayerName.HalfLayer);
			}
			return Go;
		}
		
		/// <summary>
		/// The base initialisation runs first, then the static Uid is set, then the button handlers
		/// are bound, so clicks are only forwarded after this has run.
		/// </summary>
		public override void InitUI()
		{
			base.InitUI();
			
			BaseGameUIManager_10003100.Uid = 10003100u;
			
			SetEventListener();
		}
		
		//游戏中断线重连需要调用的接口
		public override void ResetUI()
		{
			// Used for reconnection. It hides every action button, blanks the score labels, resets
			// each seat, returns to the green theme and drops all popups and effects. It then
			// moves the opponent head icons back to their off-screen start, hides every change
			// card (a new byte[6] is all zeros) and hides the empty-card placeholder.
			base.ResetUI();
			
			GameUIHideAllFun();

			GameUIUpdateYafen(string.Empty, string.Empty, string.Empty, string.Empty);

			for (var i = 0; i < PlayerGroups.Length; i++) 
			{
				var playerGroup = PlayerGroups[i];
				if(playerGroup){
					playerGroup.ResetUI();
				}
			}

			GameUIUpdateColorScene(EColorScene.Green);
			
			GameUIRemoveAllResource();

			ResetPlayHeadIconPosition();

			SetChangeCards(new byte[6], false);

			SetCardEmptyToSpace(false);
		}
		
		
		//清除所有资源
		private void GameUIRemoveAllResource()
		{
			// Removes every popup and then every effect prefab by path, so no loaded UI piece
			// survives a reset.
			RemoveUIChangeCard();
			RemoveUIYafen();
			RemoveUIXuWan();
			RemoveUIManguan();
			RemoveUIResult();
			RemoveUIHelp();
			RemoveUISetting();
			RemoveUIUserInfo();
			RemoveUITip();
			
			RemoveEffectClock();
			RemoveEffectDiZhu();
			RemoveEffectHuoJian();
			RemoveEffectZhaDan();
			RemoveEffectJinChe();
			RemoveEffectFeiJi();
			RemoveEffectYanHua();
			RemoveEffectFaPai();
			RemoveEffectGameStart();
		}
		
		// Update is called once per frame
		void Update () {
			// The Escape key raises the exit event; on Android the hardware back button also
			// reports KeyCode.Escape.
			if(Input.GetKeyDown (KeyCode.Escape))
			{
				OnGameQuitCallback();
			}
		}
		
		/// <summary>
		/// SetBtnEvent assigns onClick rather than adding to it, so calling this again rebinds each
		/// button without stacking duplicate handlers.
		/// </summary>
		public override void SetEventListener()
		{
			base.SetEventListener ();

			SetBtnEvent(BtnOutCard, OnOutCardCallback);
			SetBtnEvent(BtnPass, OnPassCallback);
			SetBtnEvent(BtnRate2, OnRate2Callback);
			SetBtnEvent(BtnRate1, OnRate1Callback);
			SetBtnEvent(BtnRate0, OnRate0Callback);
			SetBtnEvent(BtnAdvise, OnAdviseCallback);
			SetBtnEvent(BtnReChoose, OnReChooseCallback);
		}

		/// <summary>
		/// Fetches the deal effect straight through GetGameObject, without GetEffect's reparenting,
		/// and recolours its card backs; when the effect or its component is missing, nothing
		/// changes.
		/// </summary>
		public void GameUIUpdateColorFaPaiDiPai(Color color)
		{
			var temp = GetGameObject ("/Prefab/effect/game_process/anim_game_fapai.u3d",null);
			if (null != temp) {
				var fapai = temp.GetComponent<GameEffectFaPai_10003100>();
				if(fapai) {
					fapai.ChangeBackCardColor (color);
				}
			}
		}
		
		
		/// <summary>
		/// The static theme is written first, and the four helpers below all receive it, so bet
		/// backgrounds, opponent card backs, logo and table tint always switch together.
		/// </summary>
		public void GameUIUpdateColorScene(EColorScene colorScene)
		{
			ColorScene = colorScene;
			//更改下注颜色
			UpdateColorYaFen(ColorScene);	
			//更改对家颜色
			UpdateColorPlayerBackCard(ColorScene);			
			UpdateColorLogo(ColorScene);
			//更改图片背景
			UpdateColorScene(ColorScene);
		}
		
		/// <summary>
		/// UIMainBetBg gets the theme's main sprite, and up to four entries of UIMainBetBgs get
		/// theme sprites: entries 0 and 1 share one name and entries 2 and 3 share another. The
		/// length checks let the array hold fewer than four sprites, and any entry past index 3 is
		/// left unchanged.
		/// </summary>
		private void UpdateColorYaFen(EColorScene colorScene)
		{
			switch (colorScene) {
			case EColorScene.Green:		
				UICommonHelp_10003100.SetIcon(UIMainBetBg, "tab_yx_js_01");				
				if(0 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[0], "inp_01");	
				}
				if(1 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[1], "inp_01");
				}
				if(2 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[2], "inp_green_02");
				}
				if(3 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[3], "inp_green_02");
				}
				break;
			case EColorScene.Red:			
				UICommonHelp_10003100.SetIcon(UIMainBetBg, "tab_yx_red_01");				
				if(0 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[0], "inp_red_01");	
				}
				if(1 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[1], "inp_red_01");
				}
				if(2 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[2], "inp_red_02");
				}
				if(3 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[3], "inp_red_02");
				}
				break;
			case EColorScene.Blue:			
				UICommonHelp_10003100.SetIcon(UIMainBetBg, "tab_yx_blue_011");				
				if(0 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[0], "inp_blue_01");	
				}
				if(1 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[1], "inp_blue_01");
				}
				if(2 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[2], "inp_blue_02");
				}
				if(3 < UIMainBetBgs.Length){
					UICommonHelp_10003100.SetIcon(UIMainBetBgs[3], "inp_blue_02");
				}
				break;
			}
		}
		
		/// <summary>
		/// Maps the theme to a card-back status, e.g. Red gives CoverYellow, and applies it only to
		/// seats that are not the local player, since the local hand is shown face up.
		/// </summary>
		private void UpdateColorPlayerBackCard(EColorScene colorScene)
		{
			switch (colorScene) {
			case EColorScene.Green:
				CardStatus = UICard_10003100.CardStatus.CoverBlue;
				break;
			case EColorScene.Red:
				CardStatus = UICard_10003100.CardStatus.CoverYellow;
				break;
			case EColorScene.Blue:
				CardStatus = UICard_10003100.CardStatus.CoverRed;
				break;
			}
			
			// Null seats are skipped, so a partly filled PlayerGroups array does no harm here.
			for (byte index = 0; index < PlayerGroups.Length; index++) {
				var playerGroup = PlayerGroups [index];
				if (playerGroup && ! playerGroup.GetIsSelf ()) {
					playerGroup.ChangeHandCardStatus(CardStatus);
				}
			}
		}
		
		/// <summary>
		/// Picks the logo sprite for the theme; an EColorScene value without a case leaves the logo
		/// unchanged.
		/// </summary>
		private void UpdateColorLogo(EColorScene colorScene)
		{
			switch (colorScene) {
			case EColorScene.Green:
				UICommonHelp_10003100.SetIcon(UIMainBgLogo, "num_yx_logo_01");
				break;
				
			case EColorScene.Red:
				UICommonHelp_10003100.SetIcon(UIMainBgLogo, "num_yx_logo_03");
				break;
				
			case EColorScene.Blue:
				UICommonHelp_10003100.SetIcon(UIMainBgLogo, "num_yx_logo_02");
				break;
				
			}
		}
		
		/// <summary>
		/// Tints the background texture with one of the static colours; UIMainBg must be assigned,
		/// because the colour is set without a null check.
		/// </summary>
		private void UpdateColorScene(EColorScene colorScene)
		{
			switch (colorScene) {
			case EColorScene.Green:
				UIMainBg.color = BackGroundGreen;
				break;
				
			case EColorScene.Red:
				UIMainBg.color = BackGroundRed;
				break;
			case EColorScene.Blue:
				UIMainBg.color = BackGroundBlue;
				break;
			}
		}
		
		/// <summary>
		/// Numeric overload of the four score labels; the string overload below lets ResetUI clear
		/// them with empty text.
		/// </summary>
		public void GameUIUpdateYafen(long credit, int bet, int difenX, int difenY)
		{
			UICommonHelp_10003100.SetText(Credit, credit);
			UICommonHelp_10003100.SetText(Bet, bet);
			UICommonHelp_10003100.SetText(DifenX, difenX);
			UICommonHelp_10003100.SetText(DifenY, difenY);
		}
		
		public void GameUIUpdateYafen(string credit, string bet, string difenX, string difenY)
		{
			UICommonHelp_10003100.SetText(Credit, credit);
			UICommonHelp_10003100.SetText(Bet, bet);
			UICommonHelp_10003100.SetText(DifenX, difenX);
			UICommonHelp_10003100.SetText(DifenY, difenY);
		}
		
		public void GameUIUpdateDiFenX(int val)
		{
			UICommonHelp_10003100.SetText(DifenX, val);
		}
		
		public void GameUIUpdateDiFenY(int val)
		{
			UICommonHelp_10003100.SetText(DifenY, val);
		}
		
		/// <summary>
		/// CallLandlord shows the three rate buttons and hides the play buttons, ignoring the
		/// enable flags. CardPlay does the reverse and then applies each flag, so for example
		/// GameUISetFunStatus(CardPlay, true) leaves only Pass enabled. None and Max fall through
		/// with no change.
		/// </summary>
		public void GameUISetFunStatus(PlayerStatus playerStatus, bool isEnableBtnPass = false, bool isEnableReChoose = false, bool isEnableadvise = false, bool isEnableoutCard = false)
		{
			switch (playerStatus){
			case PlayerStatus.CallLandlord:
				UICommonHelp_10003100.SetBtnActiveStatus(true, BtnRate2, BtnRate1, BtnRate0);
				UICommonHelp_10003100.SetBtnActiveStatus(false, BtnPass, BtnReChoose, BtnAdvise, BtnOutCard);
				break;
			case PlayerStatus.CardPlay:
				UICommonHelp_10003100.SetBtnActiveStatus(false, BtnRate2, BtnRate1, BtnRate0);
				UICommonHelp_10003100.SetBtnActiveStatus(true, BtnPass, BtnReChoose, BtnAdvise, BtnOutCard);
				// Each flag becomes either the Normal or the Disabled state, and
				// SetBtnEnableStatus also swaps the button's sprite to match.
				this.SetBtnEnableStatus(isEnableBtnPass ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, BtnPass);
				this.SetBtnEnableStatus(isEnableReChoose ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, BtnReChoose);
				this.SetBtnEnableStatus(isEnableadvise ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, BtnAdvise);
				this.SetBtnEnableStatus(isEnableoutCard ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, BtnOutCard);
				break;
			}
			
		}
		
		/// <summary>
		/// Hides all seven action buttons whatever the current status is.
		/// </summary>
		public void GameUIHideAllFun()
		{
			UICommonHelp_10003100.SetBtnActiveStatus(false, BtnRate2, BtnRate1, BtnRate0);
			UICommonHelp_10003100.SetBtnActiveStatus(false, BtnPass, BtnReChoose, BtnAdvise, BtnOutCard);
		}
		
		//炸弹动画
		public void GameUIPlayEffectBombCards(byte index)
		{
			// Seat 0 is accepted but plays nothing; only seats 1 and 2 have a bomb shake. Values
			// above 2 are logged and ignored.
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			
			switch (index) {
			case 0:
				break;
			case 1:
				PlayEffectCardBomb1();
				break;
			case 2:
				PlayEffectCardBomb2();
				break;
			}
		}
		
		/// <summary>
		/// Starts a three-step chain on seat 1's hand: rotate the cards, then RecoverCardStatus1
		/// puts them back, then RecoverCard1 snaps the hand.
		/// </summary>
		private void PlayEffectCardBomb1()
		{
			var InvokeTime = 0f;
			var Index = 0;
			for (var i = PlayerGroups[1].HandCards.Length-1 ; i >= 0 ; i--)
			{
				var CardTemp = PlayerGroups[1].HandCards[i];
				if(CardTemp && CardTemp.activeInHierarchy){
					var handCardTemp = CardTemp.GetComponent<UICard_10003100>();
					if(handCardTemp){
						// The stagger counts every slot, active or not, from the last slot down.
						// With 17 slots all active, slot 0 is reached at Index 16, so its delay is
						// 0.02 × 17 = 0.34 s.
						InvokeTime = 0.02f * (Index + 1);
						handCardTemp.RotateCardByScale(100, InvokeTime, 0.2f);
					}
				}
				Index ++;
			}			
			
			// Waits for the last card's delay plus its 0.2 s duration and a 0.3 s margin; with the
			// 0.34 s example, recovery starts at 0.84 s.
			Invoke("RecoverCardStatus1", InvokeTime + (0.2f + 0.3f));
		}
		
		/// <summary>
		/// Cancels any further pending calls of this name, so several bombs queued close together
		/// collapse into this single recovery pass.
		/// </summary>
		private void RecoverCardStatus1()
		{
			if(IsInvoking("RecoverCardStatus1"))
			{
				CancelInvoke("RecoverCardStatus1");
			}
			
			var InvokeTime = 0f;
			var Index = 0;
			
			for (var i = PlayerGroups[1].HandCards.Length-1 ; i >= 0 ; i--)
			{
				var CardTemp = PlayerGroups[1].HandCards[i];
				if(CardTemp && CardTemp.activeInHierarchy){
					var handCardTemp = CardTemp.GetComponent<UICard_10003100>();
					if(handCardTemp){
						InvokeTime = 0.02f * (Index + 1);
						handCardTemp.ResetCardByPostion(100,InvokeTime, 0.2f);
					}
				}
				Index ++;
			}	
			Invoke("RecoverCard1",InvokeTime + (0.2f + 0.3f));
		}
		
		/// <summary>
		/// Last step of the seat 1 chain; after the position resets, snapping re-lays the hand in
		/// its normal layout.
		/// </summary>
		private void RecoverCard1()
		{
			if(IsInvoking("RecoverCard1"))
			{
				CancelInvoke("RecoverCard1");
			}		
			PlayerGroups[1].SnapHandCard();
		}
		
		/// <summary>
		/// Same chain as seat 1, but walks seat 2's hand from slot 0 upward and rotates the other
		/// way (-100).
		/// </summary>
		private void PlayEffectCardBomb2()
		{
			var InvokeTime = 0f;
			for (var i = 0 ; i < PlayerGroups[2].HandCards.Length; i++)
			{
				var CardTemp = PlayerGroups[2].HandCards[i];
				if(CardTemp && CardTemp.activeInHierarchy){
					var handCardTemp = CardTemp.GetComponent<UICard_10003100>();
					if(handCardTemp){
						// Here the delay comes from the slot number itself, so the final
						// InvokeTime belongs to the highest active slot rather than to the last
						// loop step.
						InvokeTime = 0.02f * (i + 1);
						handCardTemp.RotateCardByScale(-100, InvokeTime, 0.2f);
					}
				}
			}
			
			Invoke("RecoverCardStatus2", InvokeTime + (0.2f + 0.3f));
		}
		
		/// <summary>
		/// Mirrors RecoverCardStatus1 for seat 2, and shares its stagger and timing rules.
		/// </summary>
		private void RecoverCardStatus2()
		{
			if(IsInvoking("RecoverCardStatus2"))
			{
				CancelInvoke("RecoverCardStatus2");
			}
			
			var InvokeTime = 0f;
			
			for (var i = 0 ; i < PlayerGroups[2].HandCards.Length; i++)
			{
				var CardTemp = PlayerGroups[2].HandCards[i];
				if(CardTemp && CardTemp.activeInHierarchy){
					var handCardTemp = CardTemp.GetComponent<UICard_10003100>();
					if(handCardTemp){
						InvokeTime = 0.02f * (i + 1);
						handCardTemp.ResetCardByPostion(-100,InvokeTime, 0.2f);
					}
				}
			}
			Invoke("RecoverCard2",InvokeTime + (0.2f + 0.3f));
		}
		
		private void RecoverCard2()
		{
			if(IsInvoking("RecoverCard2"))
			{
				CancelInvoke("RecoverCard2");
			}		
			PlayerGroups[2].SnapHandCard();
		}
		
		/// <summary>
		/// Like most seat methods below, it checks the index against 0–2, logs and returns when it
		/// is out of range, and otherwise passes the call on to that seat's group.
		/// </summary>
		public void GameUIUpdateAlarm(byte index, bool isActive)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			this.PlayerGroups [index].UpdateTagAlarm (isActive);
		}

		public void GameUIUpdateAlarmStatus(byte index, bool isPlay)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			this.PlayerGroups [index].SetAlarmStatus(isPlay);
		}
		
		/// <summary>
		/// Seat 0 passes the range check but is otherwise ignored, so only the two opponents get
		/// head icons. Without animation, the icon is placed straight at its corner; with
		/// animation, a TweenPosition is set up from off-screen (x ±1080) to the corner over 1.5 s.
		/// The seat's SetIconHead then receives isAnim and the finish callback.
		/// </summary>
		public void GameUIUpdateHeadIcon(byte index, byte role = 255, bool isAnim = false, EventDelegate.Callback onFinishAnimHead = null)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}

			if(index != 0){
				if(!isAnim){
					if(index == 1){
						PlayerGroups[index].IconHead.transform.localPosition = new Vector3(769, 445, 0);
					}
					if(index == 2){
						PlayerGroups[index].IconHead.transform.localPosition = new Vector3(-769, 445, 0);
					}
				}else {
					// The tween is reused when one is already attached and added only the first
					// time; its endpoints are overwritten on each call.
					var temp = PlayerGroups[index].IconHead.GetComponent<TweenPosition>();
					if(temp == null) {
						temp = PlayerGroups[index].IconHead.gameObject.AddComponent<TweenPosition>();
					}
					if(index == 1){
						temp.from = new Vector3(-1080, 0, 0);
						temp.to = new Vector3(769, 445, 0);
						temp.duration = 1.5f;
					}
					if(index == 2){
						temp.from = new Vector3(1080, 0, 0);
						temp.to = new Vector3(-769, 445, 0);
						temp.duration = 1.5f;
					}
					
				}
				// role is turned into a HeadIconName through GetEnumTypeByIndex, with 255 as the
				// default argument.
				this.PlayerGroups [index].SetIconHead ((UIPlayerGroup_10003100.HeadIconName)TorriZa_10003100.CommonHelp_10003100.GetEnumTypeByIndex<UIPlayerGroup_10003100.HeadIconName>(role),isAnim, onFinishAnimHead);
			}
		}
		
		/// <summary>
		/// Puts the opponent icons at the same points the head-icon tweens start from, so a later
		/// animated call begins where the icon already sits. Seats 1 and 2 are indexed with no
		/// range check.
		/// </summary>
		public void ResetPlayHeadIconPosition()
		{
			PlayerGroups[1].IconHead.transform.localPosition = new Vector3(-1080, 0, 0);
			
			PlayerGroups[2].IconHead.transform.localPosition = new Vector3(1080, 0, 0);
		}

		/// <summary>
		/// Status changes apply only to seats 1 and 2; seat 0 is accepted and ignored.
		/// </summary>
		public void GameUIUpdateHeadIconStatus(byte index, UIPlayerGroup_10003100.HeadIconStatus headIconStatus)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			if(index != 0){
				this.PlayerGroups [index].SetIconHeadStatus (headIconStatus);
			}
		}

		public void GameUIUpdateHandCardHitStatus(byte index, bool isCanHit)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			this.PlayerGroups[index].UpdateHandCardHitStatus(isCanHit);
		}
		
		public void GameUIUpdateUserInfo(byte index, MSG_GP_USER_REFLASH userInfo)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			
			PlayerGroups[index].UpdateUserInfo (userInfo);
		}

		public void GameUISetHandCardUp(byte index, params byte[] cardData)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			
			PlayerGroups[index].SetHandCardUp (cardData);
		}
		
		/// <summary>
		/// An out-of-range index returns a new empty list instead of null, so callers can iterate
		/// the result without a null check.
		/// </summary>
		public List<byte> GameUIGetHandCardUp(byte index)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return new List<byte> ();
			}
			
			return PlayerGroups[index].GetHandCardUp ();
		}
		
		/// <summary>
		/// Toggles the seat's pass tag and then sets its content, whether the tag was switched on
		/// or off.
		/// </summary>
		public void GameUIUpdateTagPass(byte index, bool isActive)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			PlayerGroups[index].UpdateTagPass (isActive);
			PlayerGroups[index].SetTagPass ();
		}
		
		/// <summary>
		/// Walks every PlayerGroups slot; any slot past index 2 is rejected by the range check
		/// inside GameUIUpdateTagRate.
		/// </summary>
		public void GameUIHideAllTagRate()
		{
			for (byte index = 0; index < PlayerGroups.Length; index++) 
			{
				this.GameUIUpdateTagRate(index, false, 0);
			}
		}
		
		/// <summary>
		/// Visibility is always updated, but the rate value is applied only when showing, so hiding
		/// keeps whatever rate the tag last displayed.
		/// </summary>
		public void GameUIUpdateTagRate(byte index, bool isActive, byte rate = 0)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			PlayerGroups[index].UpdateTagStatus (isActive);
			
			
			if (isActive) {
				PlayerGroups[index].SetTagStatus (rate);
			}
		}
		
		public void GameUISetHandCardsDown(byte index = 0)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}

			PlayerGroups[index].SetHandCardsDown ();
		}
		
		public void GameUIUpdateHandCards(byte index, byte[] cardData, int cardNum, UICard_10003100.CardStatus cardStatus)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			
			PlayerGroups[index].UpdateHandCardDatas (cardData, cardNum, cardStatus);
		}

		public GameObject GameUIGetHandCardByCardData(byte index, byte cardData)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return null;
			}
			
			return PlayerGroups[index].GetHandCardByCardData(cardData);
		}
		
		/// <summary>
		/// Updates the status of each listed card in one seat's hand, skipping the entries
		/// described below.
		/// </summary>
		public void GameUIUpdateHandCardStatus(byte index, UICard_10003100.CardStatus cardStatus, params byte[] cardDatas)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			
			for (byte i = 0; i < cardDatas.Length; i++)
			{
				var temp = cardDatas[i];
				// For a byte this test skips exactly 0 and 0xFF, so those two values are never
				// passed on to the seat.
				if(temp >= 0xFF || temp <= 0){
					continue;
				}
				PlayerGroups[index].UpdateHandCard(temp, cardStatus);
			}
		}
		
		public void GameUIHideUserHandCards(byte index)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			
			PlayerGroups[index].HideHandCards();
		}
		
		public void GameUIUpdatePutCard(byte index, byte[] cardData, int cardNum)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			
			PlayerGroups[index].UpdatePutCardDatas (cardData, cardNum);
		}
		
		public void GameUIHideUserPutCard(byte index)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			PlayerGroups[index].HidePutCards ();
		}
		
		/// <summary>
		/// Starts the main clock with the timeout handler and hands it a callback that shows the
		/// clock effect for the given type; the default type 2 matches neither position case in
		/// GameUIStartEffectClock.
		/// </summary>
		public void GameUIStartClock(int time, UIClock_10003100.TimeOutEvent timeOutEvent, byte type = 2)
		{
			if(UiClock){
				UiClock.StartClock(time, timeOutEvent, false, () => { GameUIStartEffectClock(type);});
			}
		}
		
		/// <summary>
		/// Stops the main clock and also removes the clock effect that GameUIStartEffectClock may
		/// have created.
		/// </summary>
		public void GameUIStopClock()
		{
			if(UiClock){
				UiClock.StopClock();
			}
			
			RemoveEffectClock();
		}
		
		/// <summary>
		/// Places the clock effect and slides it with its TweenPosition, then starts the effect's
		/// own clock for 10 with TimeOutCallback. Types 0 and 1 choose a start and end point; any
		/// other type keeps the prefab's position and the tween's existing endpoints but still
		/// plays the tween forward.
		/// </summary>
		private void GameUIStartEffectClock(byte type)
		{
			var temp = GetEffectClock ();
			if (temp) {
				var localPosition0 = new Vector3(0, 900, 0);
				var localPosition1 = new Vector3(0,63,0);
				var localPosition2 = new Vector3(-456, 900, 0);
				var localPosition3 = new Vector3(-456, -94, 0);
				switch(type) {
				case 0:
					temp.transform.localPosition = localPosition0;
					break;
				case 1:
					temp.transform.localPosition = localPosition2;
					break;
				}

				var tweenPosition = temp.GetComponent<TweenPosition>();
				if(tweenPosition){
					switch(type) {
					case 0:
						tweenPosition.from = localPosition0;
						tweenPosition.to = localPosition1;
						break;
					case 1:
						tweenPosition.from = localPosition2;
						tweenPosition.to = localPosition3;
						break;
					}

					// The tween is enabled before PlayForward so it runs even if the prefab stores
					// it disabled.
					tweenPosition.enabled = true;
					tweenPosition.PlayForward();
				}

				var clock = temp.GetComponent<UIClock_10003100>();
				if(clock) {
					clock.StartClock(10, TimeOutCallback);
				}
			}
		}

		/// <summary>
		/// On timeout, the clock effect's tween plays in reverse and slides the effect back to its
		/// start point; the effect itself is not removed here.
		/// </summary>
		private void TimeOutCallback()
		{
			var Obj = GetEffectClock ();
			if(Obj) {
				var temp = Obj.GetComponent<TweenPosition>();
				if(temp){
					temp.enabled = true;
					temp.PlayReverse();
				}
			}
		}
		
		/// <summary>
		/// Background takes the BG music volume, while Common and Effect both take the game sound
		/// volume; a missing source is skipped.
		/// </summary>
		public void GameUIChangeAudioSourceVolum()
		{
			var backgroundSource = GetAudioSource(AudioSourceName.Background);
			if(backgroundSource) {
				backgroundSource.volume = GameSet.BGMusicVolume;
			}

			var commonSouce = GetAudioSource(AudioSourceName.Common);
			if(commonSouce) {
				commonSouce.volume = GameSet.GameMusicVolume;
			}

			var effectSouce = GetAudioSource(AudioSourceName.Effect);
			if(effectSouce) {
				effectSouce.volume = GameSet.GameMusicVolume;
			}
		}
		
		/// <summary>
		/// Enables the background source and plays the track's path through the base PlaySound with
		/// both flags set true. The extra p arguments are not read.
		/// </summary>
		public void GameUIPlayBackgroundSound(EGameBackgroundSound gameSound, params object[] p)
		{
			var backgroundSource = GetAudioSource(AudioSourceName.Background);
			if (backgroundSource) {
				backgroundSource.enabled = true;
				Debug.Log("GameUIPlayBackgroundSound="+gameSound);
				switch (gameSound){
				case EGameBackgroundSound.BgGame:
					PlaySound("/Audio/common/bg_game.u3d",backgroundSource,true, true);
					break;
				case EGameBackgroundSound.BgLogin:
					PlaySound("/Audio/common/bg_login.u3d",backgroundSource,true, true);
					break;
				case EGameBackgroundSound.BgXuWan:
					PlaySound("/Audio/XuWang/Background.u3d",backgroundSource,true, true);
					break;
				case EGameBackgroundSound.BgBouns:
					PlaySound("/Audio/Bouns/Background.u3d",backgroundSource,true, true);
					break;
				}
			}
		}

		/// <summary>
		/// Disabling the AudioSource component silences the background; GameUIPlayBackgroundSound
		/// enables it again.
		/// </summary>
		public void GameUIStopBackgroundSound()
		{
			var backgroundSource = GetAudioSource(AudioSourceName.Background);
			if (backgroundSource) {
				backgroundSource.enabled = false;
			}
		}
		
		/// <summary>
		/// Voice clips come from a folder built from the seat's IconName, e.g. "/Audio/Card/" +
		/// IconName + "/pass.u3d", so each seat speaks with its own character's voice. Other sounds
		/// use fixed paths. FaPai has no case body, and LoseScore only logs.
		/// </summary>
		public void GameUIPlayCommonSound(byte index, EGameCommonSound gameSound, params object[] p)
		{
			if (index > 2){
				Debug.Log ("index is out of range" + index);
				return;
			}
			
			// A missing Common source is logged as an error, but the switch still runs.
			var commonSource = GetAudioSource(AudioSourceName.Common);
			if (commonSource) {
				commonSource.enabled = true;
			} else {
				Debug.LogError("AudioSource is NULL!");
			}
			
			switch (gameSound){
			case EGameCommonSound.PaiXin:
				// Needs two boxed ints in p, the card shape and the card number; with fewer than
				// two, it logs an error and plays nothing.
				if(p.Length >= 2){
					PlaySoundCardShape(commonSource,this.PlayerGroups[index].IconName,(int)(p[0]), (int)(p[1]));
				} else {
					Debug.LogError("GameUIPlayCommonSound 传入参数个数" + p.Length);
				}
				break;
				
			case EGameCommonSound.Pass:
				var path0 = string.Format("{0}/{1}{2}","/Audio/Card", this.PlayerGroups[index].IconName, "/pass.u3d");
				PlaySound(path0,commonSource,true);
				break;
			case EGameCommonSound.Rate:
				if(p.Length >= 1){
					Debug.Log("PlayerGroups[index].IconName="+PlayerGroups[index].IconName);
					// The unbox needs a boxed byte; a boxed int here throws InvalidCastException.
					// The values 0, 1 and 2 choose the pass, rate1 or rate2 clip, and any other
					// value leaves path as string.Empty.
					var mul = (byte)(p[0]);
					var path = string.Empty;
					if(mul == 0){
						path =  string.Format("{0}/{1}{2}","/Audio/Card", PlayerGroups[index].IconName, "/pass.u3d");
					}else if(mul == 1){
						path =  string.Format("{0}/{1}{2}","/Audio/Card", PlayerGroups[index].IconName, "/rate1.u3d");
					}else if(mul == 2){
						path =  string.Format("{0}/{1}{2}","/Audio/Card", PlayerGroups[index].IconName, "/rate2.u3d");
					}
					PlaySound(path,commonSource,true);
				}
				break;
			case EGameCommonSound.Manguan:
				Debug.Log("PlayerGroups[index].IconName="+PlayerGroups[index].IconName);
				var pathManguan = string.Format("{0}/{1}{2}","/Audio/Card", PlayerGroups[index].IconName, "/manguan.u3d");
				PlaySound(pathManguan,commonSource,true);
				break;
			case EGameCommonSound.HeHeNiMenCanLou:
				Debug.Log("PlayerGroups[index].IconName="+PlayerGroups[index].IconName);
				var pathHeHeNiMenCanLou = string.Format("{0}/{1}{2}","/Audio/Card", PlayerGroups[index].IconName, "/hehenimencanlou.u3d");
				PlaySound(pathHeHeNiMenCanLou,commonSource,true);
				break;
			case EGameCommonSound.TuoShouLe:
				Debug.Log("PlayerGroups[index].IconName="+PlayerGroups[index].IconName);
				var pathTuoShouLe = string.Format("{0}/{1}{2}","/Audio/Card", PlayerGroups[index].IconName, "/tuoshoule.u3d");
				PlaySound(pathTuoShouLe,commonSource,true);
				break;				
			case EGameCommonSound.WaZheMoChang:
				Debug.Log("PlayerGroups[index].IconName="+PlayerGroups[index].IconName);
				var pathWaZheMoChang = string.Format("{0}/{1}{2}","/Audio/Card", PlayerGroups[index].IconName, "/wazhemochang.u3d");
				PlaySound(pathWaZheMoChang,commonSource,true);
				break;
			case EGameCommonSound.TongKuaiTongKuai:
				Debug.Log("PlayerGroups[index].IconName="+PlayerGroups[index].IconName);
				var pathTongKuaiTongKuai = string.Format("{0}/{1}{2}","/Audio/Card", PlayerGroups[index].IconName, "/tongkuaitongkuai.u3d");
				PlaySound(pathTongKuaiTongKuai,commonSource,true);
				break;
			case EGameCommonSound.ChengRang:
				Debug.Log("PlayerGroups[index].IconName="+PlayerGroups[index].IconName);
				var pathChengRang = string.Format("{0}/{1}{2}","/Audio/Card", PlayerGroups[index].IconName, "/chengrang.u3d");
				PlaySound(pathChengRang,commonSource,true);
				break;
			case EGameCommonSound.FaPai:
				break;
			case EGameCommonSound.JingBao:
				var pathJingbao = string.Format("{0}/{1}{2}","/Audio/Card", PlayerGroups[index].IconName, "/wolajinbao.u3d");
				PlaySound(pathJingbao,commonSource,true);
				// The seat's alarm voice plays at once, and the alarm sound follows 1.5 s later
				// through InvokePlayJingDi.
				Invoke("InvokePlayJingDi",1.5f);
				break;
			case EGameCommonSound.XuanPai:
				PlaySound("/Audio/common/btn.u3d",commonSource,true);
				break;
			case EGameCommonSound.Btn:
				PlaySound("/Audio/common/btn.u3d",commonSource,true);
				break;
			case EGameCommonSound.NumScorll:
				PlaySound("/Audio/common/NumScorll.u3d",commonSource,true);
				break;
			case EGameCommonSound.YanHua:
				PlaySound("/Audio/common/yanhua.u3d",commonSource,true);
				break;
			case EGameCommonSound.DoubleType:
				PlaySound("/Audio/XuWang/DoubleType.u3d",commonSource,true);
				break;
			case EGameCommonSound.SingleType:
				PlaySound("/Audio/XuWang/SingleType.u3d",commonSource,true);
				break;
			case EGameCommonSound.HalfType:
				PlaySound("/Audio/XuWang/HalfType.u3d",commonSource,true);
				break;
			case EGameCommonSound.XuWangWrong:
				PlaySound("/Audio/XuWang/Wrong.u3d",commonSource,true);
				break;
			case EGameCommonSound.XuWangRight:
				PlaySound("/Audio/XuWang/Right.u3d",commonSource,true);
				break;
			case EGameCommonSound.XuWangPassCelebrate:
				PlaySound("/Audio/XuWang/PassCelebrate.u3d",commonSource,true);
				break;
			case EGameCommonSound.XuWangBestCelebrate:
				PlaySound("/Audio/XuWang/BestCelebrate.u3d",commonSource,true);
				break;
			case EGameCommonSound.WinScore:
				PlaySound("/Audio/Bouns/WinScore.u3d",commonSource,true);
				break;
			case EGameCommonSound.LoseScore:
				Debug.Log("LoseScore is miss");
				break;
			case EGameCommonSound.CelebratePassScore:
				PlaySound("/Audio/XuWang/CelebratePassScore.u3d",commonSource,true);
				break;
			case EGameCommonSound.CelebrateBestScore:
				PlaySound("/Audio/XuWang/CelebrateBestScore.u3d",commonSource,true);
				break;
			case EGameCommonSound.BounsNumScorll:
				PlaySound("/Audio/Bouns/NumScorll.u3d",commonSource,true);
				break;
			case EGameCommonSound.NumStop:
				PlaySound("/Audio/Bouns/NumStop.u3d",commonSource,true);
				break;
			case EGameCommonSound.BollMove:
				PlaySound("/Audio/Bouns/BollMove.u3d",commonSource,true);
				break;
			case EGameCommonSound.BounsScore:
				PlaySound("/Audio/Bouns/GetScore.u3d",commonSource,true);
				break;
			}
		}
		
		/// <summary>
		/// Cancels further pending calls so that several queued alarms play the sound once. It
		/// re-fetches and enables the Common source, because that source may have been disabled in
		/// the meantime.
		/// </summary>
		private void InvokePlayJingDi()
		{
			if(IsInvoking("InvokePlayJingDi"))
			{
				CancelInvoke("InvokePlayJingDi");
			}
			var commonSource = GetAudioSource(AudioSourceName.Common);
			if (commonSource) {
				commonSource.enabled = true;
				PlaySound("/Audio/common/baoJin.u3d",commonSource,true);
			} else {
				Debug.LogError("AudioSource is NULL!");
			}
		}
		
		/// <summary>
		/// Like the background stop, this only disables the component; the next common sound
		/// enables it again.
		/// </summary>
		public void GameUIStopCommonSound()
		{
			var commonSource = GetAudioSource(AudioSourceName.Common);
			if (commonSource) {
				commonSource.enabled = false;
			}
		}
		
		/// <summary>
		/// Builds a clip path under the speaker's voice folder from the card shape, and for single
		/// cards also from the card number. Shapes with no case produce an empty path, which is
		/// logged and not played.
		/// </summary>
		private void PlaySoundCardShape(AudioSource audioSource, UIPlayerGroup_10003100.HeadIconName iconName, int nCardShape,int cbCardNum)
		{
			Debug.Log ("==PlaySoundCardShape 牌型==" + CommonHelp_10003100.GetEnumTypeByIndex<CARD_TYPE> (nCardShape));
			var path = string.Format ("{0}/{1}", "/Audio/Card", iconName);
			switch (nCardShape)
			{
			//单张
			case 1:
				// Card numbers 14 and 15 keep their own clip numbers; any other number is folded
				// into 1–13, e.g. 13 → 13 % 13 + 1 = 1 and 5 → 6.
				if(cbCardNum != 14 && cbCardNum != 15)
				{
					cbCardNum = cbCardNum % 13 + 1;
				}
				path = string.Format ("{0}/{1}.u3d", path, cbCardNum);
				break;
			case (int)CARD_TYPE.UG_DOUBLE:				
				path = string.Format ("{0}/yidui.u3d", path);
				break;
			case (int)CARD_TYPE.UG_STRAIGHT:
			case 14:
				path = string.Format ("{0}/shunzi.u3d", path);
				break;
			case (int)CARD_TYPE.UG_DOUBLE_SEQUENCE:
				path = string.Format ("{0}/shuangshun.u3d", path);
				break;
			case (int)CARD_TYPE.UG_FOUR_TWO:
			case 26:
				path = string.Format ("{0}/sidaier.u3d", path);
				break;
			case (int)CARD_TYPE.UG_THREE:				
				path = string.Format ("{0}/santiao.u3d", path);
				break;
			case (int)CARD_TYPE.UG_THREE_ONE:
				path = string.Format ("{0}/sandaiyi.u3d", path);
				break;
			case (int)CARD_TYPE.UG_THREE_DOUBLE:
				path = string.Format ("{0}/sandaiyidui.u3d", path);
				break;
			case (int)CARD_TYPE.UG_BOMB:
				path = string.Format ("{0}/zhadan.u3d", path);			
				break;
			case (int)CARD_TYPE.UG_KING_BOMB:
				path = string.Format ("{0}/huojian.u3d", path);
				break;
			case (int)CARD_TYPE.UG_THREE_ONE_SEQUENCE:
				path = string.Format ("{0}/feiji.u3d", path);
				break;
			case (int)CARD_TYPE.UG_THREE_DOUBLE_SEQUENCE:
				path = string.Format ("{0}/feijidaichibang.u3d", path);
				break;
			// Shapes with no case, including any unknown value, clear the path so the check below
			// skips playback.
			default:	
				path = string.Empty;
				break;
				
			}
			if(!string.IsNullOrEmpty(path))
			{
				PlaySound (path, audioSource, true);		
			}
			else
			{
				Debug.Log ("no nCardShape ="+nCardShape);
			}
		}
		
		/// <summary>
		/// Plays one of the table effects for a seat; p carries extra arguments by position, and
		/// each case unboxes them as the type it expects.
		/// </summary>
		public void GameUIPlaySpriteAnimation(byte index, EGameAnimation gameAnimation, params object[] p)
		{
			if (index > 2) {
				Debug.Log ("index is out of range" + index);
				return;
			}
			
			Debug.Log ("GameUIPlaySpriteAnimation="+gameAnimation.ToString() + " = p="+p);
			switch (gameAnimation) {
			case EGameAnimation.FaPai:
				// The previous deal effect is removed first, so each deal starts from a freshly
				// fetched object.
				RemoveEffectFaPai();
				var temp0 = GetEffectFaPai();
				if(temp0) {
					temp0.transform.localPosition = new Vector3(-550,800,0);
					var anim = temp0.GetComponent<Animation>();
					if(anim){
						if(p.Length > 0){
							// p[0] must be a boxed int; it sets the clip's playback speed, so 2
							// plays the deal twice as fast.
							anim["anim_game_fapai"].speed = (int)(p[0]);
						}
						anim.Play();
					}
				}
				break;
				
			case EGameAnimation.PaiXin:
				// p[0] is read with no length check, so PaiXin needs at least one boxed int
				// argument.
				PlaySpriteAnimateCardShapy(index, (int)(p[0]));
				break;
				
			case EGameAnimation.DiZhu:
				// p[0] (bool, default true) chooses between playing the landlord animation and
				// just parking the marker at the seat, and p[1] (int, default 0) chooses the
				// shared clip or the seat clip.
				var IsFaPaiAnim = true;
				if(p.Length > 0){
					IsFaPaiAnim = (bool)(p[0]);
				}				
				var temp1 = GetEffectDiZhu();
				if(temp1) {					
					if(IsFaPaiAnim){
						var diZhuIndex = 0;
						if(p.Length > 1){
							diZhuIndex = (int)(p[1]);
						}
						_dizhuAnimTemp = temp1.GetComponent<Animation>();
						if(_dizhuAnimTemp){
							// Index 0 plays the shared clip; index 1 plays the seat clip named
							// "anim_game_dizhu_" plus the seat number. Any other value plays
							// nothing.
							if(diZhuIndex == 0)
							{
								_dizhuAnimTemp.Play("anim_game_dizhu");							
							} 
							else if(diZhuIndex == 1) 
							{
								if(index == 0){
									_dizhuAnimTemp.Play("anim_game_dizhu_0");
								}else if(index == 1){
									_dizhuAnimTemp.Play("anim_game_dizhu_1");
								}else if(index == 2){
									_dizhuAnimTemp.Play("anim_game_dizhu_2");
								}	
							}		
							
						}
					}else {
						// Without animation, the marker is placed next to the seat's corner at
						// half scale; an unknown seat would leave it at the origin, but the range
						// check at the top prevents that.
						var pos0 = Vector3.zero;

						if(index == 0){
							pos0.x = -855;
							pos0.y = -426;
						}else if(index == 1){
							pos0.x = 675;
							pos0.y = 368;
						}else if(index == 2){
							pos0.x = -592;
							pos0.y = 369;
						}
						
						temp1.transform.localPosition = pos0;
						temp1.transform.localScale = new Vector3(0.5f,0.5f,1);
					}
					
				}
				break;
				
			case EGameAnimation.JinChe:
				var temp2 = GetEffectJinChe();
				if(temp2) {
					var tempTrans = UICommonHelp_10003100.GetChildByName(temp2.transform, "jinche");
					if(tempTrans) {					
						var pos1 = tempTrans.localPosition;
						var rot1 = tempTrans.localRotation;
						if(index == 0) {
							pos1.y = -500;
							rot1.y = 180;
						}else if(index == 1){
							pos1.y = 0;
							rot1.y = 0;
						}else if(index == 2){
							pos1.y = 0;
							rot1.y = 180;
						}
						tempTrans.localRotation = rot1;
						tempTrans.localPosition = pos1;
					}
					// The effect removes itself after 3 s; calling this again before then
					// schedules a second removal.
					Invoke("RemoveEffectJinChe", 3.0f);
				}
				break;
				
			case EGameAnimation.YanHua:	
				// p[0], when present, must be a boxed bool; true also shows the full-sweep text on
				// top of the fireworks.
				var showManGuangTxt = false;
				if(p.Length > 0){
					showManGuangTxt = (bool)p[0];
				}
				
				var temp3 = GetEffectYanHua();
				if(temp3){
					var yanhua = temp3.GetComponent<UIEffectGameYanhua_10003100>();
					if(yanhua) {
						yanhua.Create();
					
						if(showManGuangTxt){
							yanhua.ShowManGuanTxt();
						}
					}
				}
				break;
			case EGameAnimation.GameStart:
				var gameStart = GetEffectGameStart();
				if(gameStart){
					// The start effect is moved to the top layer so it draws above the half-layer
					// popups.
					SetLayer(gameStart, BaseGameUIManager_10003100.LayerName.TopLayer);
				}
				break;
			}
		}

		//改牌
		public void SetChangeCards(byte[] datas, bool isShowBg = false)
		{
			// Shows each non-zero value on its card slot and hides the slots that hold 0. Hidden
			// slots are sent back to a fixed row x = -412 + 164·i, so slot 0 sits at -412 and slot
			// 5 at 408. ResetUI passes six zeros to hide the whole strip.
			UICommonHelp_10003100.SetActiveStatus(isShowBg, CardChangeBg);
			for (var i = 0; i < datas.Length; i++)
			{
				var temp = datas[i];
				var card = CardChange[i];
				if(card){
					card.SetCardData(temp);
					card.SetCardSprite();
					// Only zero-valued slots are repositioned; a shown card keeps whatever
					// position an insert animation gave it.
					if(temp <= 0){
						card.transform.localPosition = new Vector3(-412 + 164*i, 0, 0);
					}
					UICommonHelp_10003100.SetActiveStatus(temp > 0, card.gameObject);
				}
			}
		}
		
		/// <summary>
		/// Returns the first slot whose card data equals data. When none matches, the loop ends
		/// with result set to the last slot, or null when CardChange is empty, so callers should
		/// compare the returned card's data.
		/// </summary>
		public UICard_10003100 GetChangeCard(byte data)
		{
			UICard_10003100 result = null;
			for (var i = 0; i < CardChange.Length; i++)
			{
				result = CardChange[i];
				if(result && result.GetCardData() == data) {
					break;
				}
			}
			return result;
		}

		//用来播放插入动画
		public void PlayInsertCardAmin(UICard_10003100 card, Vector3 targetPostion, int depth)
		{
			// Moves the card in three stages of 0.5 s each: vertically to y = -340, then
			// horizontally to the target x, then vertically to the target y. Each stage adds a new
			// TweenPosition, because chaining on the finished one would restart it with old
			// endpoints. A null card does nothing.
			if(card) {
				var tempScriptTweenPosition = card.gameObject.AddComponent<TweenPosition>();
				tempScriptTweenPosition.enabled = true;
				var localPosition1 = card.transform.localPosition;
				tempScriptTweenPosition.from = localPosition1;
				// Only y changes in the first stage, so the card keeps its column while it moves
				// to the -340 row.
				localPosition1.y = -340.0f;
				tempScriptTweenPosition.to = localPosition1;
				tempScriptTweenPosition.duration = 0.5f;
				tempScriptTweenPosition.PlayForward();

				// The depth is set once the card reaches the row and before it slides sideways, so
				// it is drawn at the requested layer while moving. Child sprites go one above it,
				// so faces stay above backs.
				EventDelegate.Set(tempScriptTweenPosition.onFinished, ()=>{
					var temp = card.GetComponent<UISprite>();
					if(temp){
						temp.depth = depth;
						var sprites = temp.GetComponentsInChildren<UISprite>();
						for (var i = 0; i < sprites.Length; i++) {
							var sprite = sprites[i];
							// The card's own sprite is excluded by name because
							// GetComponentsInChildren also returns the root's component.
							if(sprite && !sprite.name.Equals(card.name )){							
								sprite.depth = depth + 1;
							}
						}
					}
					DestroyImmediate(tempScriptTweenPosition);

					// The finished tween was destroyed at once, so this AddComponent attaches a
					// fresh tween rather than returning the old one.
					TweenPosition tempScriptTweenPosition2 = card.gameObject.AddComponent<TweenPosition>();
					var localPosition2 = card.transform.localPosition;
					tempScriptTweenPosition2.from = localPosition2;
					localPosition2.x = targetPostion.x ;
					tempScriptTweenPosition2.to = localPosition2;
					tempScriptTweenPosition2.duration = 0.5f;
					tempScriptTweenPosition2.enabled = true;
					tempScriptTweenPosition2.PlayForward();
					
					EventDelegate.Set(tempScriptTweenPosition2.onFinished, ()=>{
						DestroyImmediate(tempScriptTweenPosition2);
						
						// The last stage uses the card's position after the x move, so only y
						// changes and the card lands exactly on targetPostion.
						TweenPosition tempScriptTweenPosition3 = card.gameObject.AddComponent<TweenPosition>();
						var localPosition3 = card.transform.localPosition;
						tempScriptTweenPosition3.from = localPosition3;
						localPosition3.y = targetPostion.y;
						tempScriptTweenPosition3.to = localPosition3;
						tempScriptTweenPosition3.duration = 0.5f;
						tempScriptTweenPosition3.enabled = true;
						tempScriptTweenPosition3.PlayForward();
					});
				});
			}
		}

		//牌型动画
		private void PlaySpriteAnimateCardShapy(byte index, int iCardShapy)
		{
			Debug.Log ("==GameUIPlaySpriteAnimateCardShapy 牌型==" + CommonHelp_10003100.GetEnumTypeByIndex<CARD_TYPE> (iCardShapy));
			// The range check comes after the debug log, so an invalid index is still logged with
			// its shape before returning.
			if(index > 2)
			{
				Debug.Log ("index is out of range" + index);
				return;
			}
			// Ordinary shapes have no effect and fall through; only rockets, bombs and the
			// sequence shapes (including the literal 14) spawn an effect.
			switch (iCardShapy)
			{
			case (int)CARD_TYPE.UG_ONLY_ONE:
			case (int)CARD_TYPE.UG_DOUBLE:
			case (int)CARD_TYPE.UG_STRAIGHT:
			case (int)CARD_TYPE.UG_DOUBLE_SEQUENCE:
			case (int)CARD_TYPE.UG_FOUR_TWO:
			case 26:
			case (int)CARD_TYPE.UG_THREE:
			case (int)CARD_TYPE.UG_THREE_ONE:
			case (int)CARD_TYPE.UG_THREE_DOUBLE:
				break;
			// The rocket keeps its prefab y and moves to x 0, 600 or -600 by seat, and removes
			// itself after 2 s.
			case (int)CARD_TYPE.UG_KING_BOMB:
				var temp0 = GetEffectHuoJian();
				if(temp0) {
					var localPostion0 = temp0.transform.localPosition;
					if(index == 0){
						localPostion0.x = 0;
					}else if(index == 1) {
						localPostion0.x = 600;
					}else if(index == 2){
						localPostion0.x = -600;
					}
					temp0.transform.localPosition = localPostion0;
					Invoke("RemoveEffectHuoJian", 2.0f);
				}
				break;
			case (int)CARD_TYPE.UG_BOMB:
				var temp1 = GetEffectZhaDan();
				if(temp1){
					var anim = temp1.GetComponent<Animation>();
					if(anim){
						// The clip name carries the seat number, e.g. seat 1 plays
						// "anim_game_zhadan_1". Removal is only scheduled when the effect has an
						// Animation component.
						anim.Play(string.Format("anim_game_zhadan_{0}",index));
						Invoke("RemoveEffectZhaDan",1.5f);
					}
				}
				break;
			// The plane is turned to z 0, 90 or -90 degrees by seat and is removed after 4 s.
			case (int)CARD_TYPE.UG_THREE_ONE_SEQUENCE:
			case 14:
			case (int)CARD_TYPE.UG_THREE_DOUBLE_SEQUENCE:
				var temp4 = GetEffectFeiJi();
				if(temp4) {
					var localRotation1 = temp4.transform.localEulerAngles;
					if(index == 0){
						localRotation1.z = 0;
					}else if(index == 1) {
						localRotation1.z = 90;
					}else if(index == 2){
						localRotation1.z = -90;
					}
					temp4.transform.localEulerAngles = localRotation1;
					Invoke("RemoveEffectFeiJi", 4.0f);
				}
				break;
			}
		}
		
		//clock 
		public GameObject GetEffectClock()
		{
			// Each effect has a Get/Remove pair on the same asset path; the getters go through
			// GetEffect, so the effect is reparented and its position and scale are reset on every
			// fetch. Callers set the position afterwards.
			return GetEffect("/Prefab/effect/game_process/anim_game_clock.u3d");
		}
		
		public void RemoveEffectClock()
		{
			RemoveGameObject("/Prefab/effect/game_process/anim_game_clock.u3d");
		}
		
		//dizhu pai
		public GameObject GetEffectDiZhu()
		{
			return GetEffect("/Prefab/effect/game_process/anim_game_dizhu.u3d");
		}
		
		public void RemoveEffectDiZhu()
		{
			RemoveGameObject("/Prefab/effect/game_process/anim_game_dizhu.u3d");
		}
		
		public GameObject GetEffectHuoJian()
		{
			return GetEffect("/Prefab/effect/game_process/anim_game_huojian.u3d");
		}
		
		public void RemoveEffectHuoJian()
		{
			RemoveGameObject("/Prefab/effect/game_process/anim_game_huojian.u3d");
		}
		
		public GameObject GetEffectZhaDan()
		{
			return GetEffect("/Prefab/effect/game_process/anim_game_zhadan.u3d");
		}
		
		public void RemoveEffectZhaDan()
		{
			RemoveGameObject("/Prefab/effect/game_process/anim_game_zhadan.u3d");
		}
		
		public GameObject GetEffectJinChe()
		{
			return GetEffect("/Prefab/effect/game_process/anim_game_jinche.u3d");
		}
		
		public void RemoveEffectJinChe()
		{
			RemoveGameObject("/Prefab/effect/game_process/anim_game_jinche.u3d");
		}
		
		//feiji
		public GameObject GetEffectFeiJi()
		{
			return GetEffect("/Prefab/effect/game_process/anim_game_feiji.u3d");
		}
		
		public void RemoveEffectFeiJi()
		{
			RemoveGameObject("/Prefab/effect/game_process/anim_game_feiji.u3d");
		}
		
		//yanhua
		public GameObject GetEffectYanHua()
		{
			return GetEffect("/Prefab/effect/game_process/anim_game_yanhua.u3d");
		}
		
		public void RemoveEffectYanHua()
		{
			RemoveGameObject("/Prefab/effect/game_process/anim_game_yanhua.u3d");
		}
		
		public GameObject GetEffectFaPai()
		{
			return GetEffect("/Prefab/effect/game_process/anim_game_fapai.u3d");
		}
		
		public void RemoveEffectFaPai()
		{
			RemoveGameObject("/Prefab/effect/game_process/anim_game_fapai.u3d");
		}
		
		public GameObject GetEffectGameStart()
		{
			return GetEffect("/Prefab/effect/game_start/anim_game_start.u3d");
		}
		
		public void RemoveEffectGameStart()
		{
			RemoveGameObject("/Prefab/effect/game_start/anim_game_start.u3d");
		}
		
		/// <summary>
		/// When EffectParent is set, the object is reparented under it with zero local position and
		/// unit scale. The callers that place an effect (deal, rocket, plane and others) therefore
		/// have to do so after this call, or their position would be overwritten.
		/// </summary>
		private GameObject GetEffect(string shortPath)
		{
            GameObject Go = GetGameObject(shortPath, null);
			// When either the object or the parent is null, the object is returned unchanged,
			// which may be null.
			if (null != Go && null != EffectParent)
			{
				Go.transform.parent = EffectParent;
				Go.transform.localPosition = Vector3.zero;
				Go.transform.localScale = Vector3.one;
			}
			return Go;
		}
		
		//Event
		private void OnGameQuitCallback()
		{
			// The exit event carries no sender and no payload.
			EventManager_10003100.Instance.Excute ((uint)(EventManager_10003100.Event_Type.Event_Exit), null, null);
		}
		
		/// <summary>
		/// The three rate handlers differ only in the Rate payload (1, 2 or 0); they send this
		/// manager as the sender.
		/// </summary>
		private void OnRate1Callback(GameObject go)
		{
			EventManager_10003100.Instance.Excute ((uint)(EventManager_10003100.Event_Type.Event_CallLandlordRate), this, new CallLandlordRate_10003100 { Rate = 1});
		}
		
		private void OnRate2Callback(GameObject go)
		{
			EventManager_10003100.Instance.Excute ((uint)(EventManager_10003100.Event_Type.Event_CallLandlordRate), this, new CallLandlordRate_10003100 { Rate = 2});
		}
		
		private void OnRate0Callback(GameObject go)
		{
			EventManager_10003100.Instance.Excute ((uint)(EventManager_10003100.Event_Type.Event_CallLandlordRate), this, new CallLandlordRate_10003100 { Rate = 0});
		}
		
		private void OnOutCardCallback(GameObject go)
		{
			EventManager_10003100.Instance.Excute ((uint)(EventManager_10003100.Event_Type.Event_OutCard), null, null);
		}
		
		/// <summary>
		/// Advise and ReChoose pass the clicked button object as the sender, while OutCard and Pass
		/// pass null.
		/// </summary>
		private void OnAdviseCallback(GameObject go)
		{
			EventManager_10003100.Instance.Excute ((uint)(EventManager_10003100.Event_Type.Event_Advise), go, null);
		}
		
		private void OnReChooseCallback(GameObject go)
		{
			EventManager_10003100.Instance.Excute ((uint)(EventManager_10003100.Event_Type.Event_ReChoose), go, null);
		}
		
		private void OnPassCallback(GameObject go)
		{
			EventManager_10003100.Instance.Excute ((uint)(EventManager_10003100.Event_Type.Event_Pass), null, null);
		}
		
		//游戏场景中的按钮点击事件封装
		private void SetBtnEvent(UIButton btn, UIEventListener.VoidDelegate callback)
		{
			// A null button is skipped, so unassigned inspector fields do not stop the other
			// buttons from binding.
			if (btn) {
				UIEventListener.Get(btn.gameObject).onClick = callback;
			}
		}
		
		/// <summary>
		/// Sets the NGUI button state and then swaps each button's child "Sprite" between its
		/// normal name and the name with "_huise" added. For example, disabling "btn_pass" gives
		/// "btn_pass_huise", and a later Normal cuts it back to "btn_pass".
		/// </summary>
		private void SetBtnEnableStatus(UIButtonColor.State state, params UIButton[] btns)
		{
			UICommonHelp_10003100.SetBtnState(state, btns);
			var dis = "_huise";
			for (var i = 0; i < btns.Length; i++)
			{
				var btn = btns[i];
				if(btn){
					var temp = UICommonHelp_10003100.GetChildByName(btn.transform, "Sprite");
					if(temp){
						var spr = temp.GetComponent<UISprite>();
						var oldName = spr.spriteName;
						// The suffix is added only when the name lacks it, so disabling an already
						// disabled button does not stack "_huise" twice.
						if(oldName.Contains(dis))
						{
							dis = String.Empty;
						}else {
							dis = "_huise";
						}
						var newName = string.Format("{0}{1}", oldName, dis);
						switch (state){
						case UIButtonColor.State.Disabled:
							spr.spriteName = newName;
							break;
						case UIButtonColor.State.Normal:
							// Normal keeps the text before the first "_huise", matched without
							// regard to case.
							var index = newName.IndexOf("_huise", System.StringComparison.OrdinalIgnoreCase);
							if(newName.Length < index){
								index = newName.Length;
							}
							spr.spriteName = string.Format("{0}",newName.Substring(0,index));
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The enum value is used directly as the array index; an index past the end logs and
		/// returns null, which callers check before use.
		/// </summary>
		private AudioSource GetAudioSource(AudioSourceName sourceName)
		{
			var index = (int)sourceName;
			if (index >= AudioSources.Length) {
				Debug.Log ("index is out of ranger");
				return null;
			}
			return AudioSources [index];
		}
		
		/// <summary>
		/// Runs the base cleanup and then stops the main clock so its timeout cannot fire after
		/// collection.
		/// </summary>
		public override void Collection()
		{
			base.Collection ();
			if(UiClock){
				UiClock.StopClock();
			}
		}
	}
}
