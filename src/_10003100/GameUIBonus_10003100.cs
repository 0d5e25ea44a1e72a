/*
 * Runs the bonus board panel, where a marker walks around a ring of position items by a step count
 * the server chooses, and where the player can roll, collect or gamble. Each button handler sends
 * a CMD_C_Player_Get_Bonus request that differs only in byPlayerChoose. Server replies come in
 * through the OnGameMessage methods and OnGameSceneBonusState, which refresh the labels and board
 * contents and cache the credit, bet, score and limit. A roll is a timed chain: the reply starts
 * the number roller, InvokePlayScrollNum runs after three seconds or on an early click,
 * InvokeShowScrollNum runs 0.2 seconds later, and InvokeMove then repeats until no steps remain,
 * when OnMoveStepFinished picks the next buttons. Initialize must run before any handler, because
 * it binds the buttons and fetches the UI manager used for sounds.
 */
using UnityEngine;
using TorriZa_10003100;

namespace _10003100
{
	public class GameUIBonus_10003100 : MonoBehaviour
	{
		public GameObject mPanelBonusView;
		public GameObject mPanelPosMoveRight;
		public GameObject mPanelPosMoveDown;
		public GameObject mPanelPosMoveLeft;
		public GameObject mPanelPosMoveUp;
		public GameObject mPanelItem;
		public UISpriteAnimation mUIAnim_PositionEffect;
		public UIButton mButtonGetBonus;
		public UILabel mLabelBonusScore;
		public UILabel mLabelPlayerBonusCredit;
		public UILabel mLabelPlayerBonusBet;
		public UIButton mButtonGetScoreandFinish;
		public GameObject mPanelGambleButtons;
		public UIButton mButtonGambleDouble;
		public UIButton mButtonGambleSingle;
		public UIButton mButtonGambleHalf;
		public UIButton mButtonFinish;
		public GameObject AnimGuid;
		/// <summary>
		/// Board squares in walk order. SetAnimItem's direction ranges (0–5 right, 6–9 down, 10–15
		/// left, 16–19 up) assume twenty squares, and InvokeMove wraps the marker index with this
		/// array's length.
		/// </summary>
		public UIBonusPositionItem_10003100[] mBonusPositionItemList = new UIBonusPositionItem_10003100[0];
		/// <summary>
		/// Number roller shown while the step count is being drawn; SetStepNum stops it, hides it
		/// and shows StepNum in its place.
		/// </summary>
		public UIManGuanScrollNum_10003100 RepeatScrollNum;
		public UILabel StepNum;
		
		private bool bInitialized = false;
		
		private int mnTotalScore = 0;
		/// <summary>
		/// Square the marker stands on. After each step InvokeMove keeps it between 0 and
		/// mBonusPositionItemList.Length - 1.
		/// </summary>
		private int mnCurrentPosIndex = 0;
		/// <summary>
		/// Steps still to walk. It is set from the server's nRandomStep and drops by one on each
		/// InvokeMove tick.
		/// </summary>
		private int mnRemainStep = 0;
		private long mnPlayerBonusCredit = 0;
		private int mnPlayerBonusBet = 0;
		/// <summary>
		/// Cap from the server that the gamble button checks compare bet plus win against.
		/// </summary>
		private int mnGambleWinLimit = 0;
		
		/// <summary>
		/// Latest board values from the server. Initialize sizes it to 20; before that its length
		/// is 0, so the copy loops store nothing.
		/// </summary>
		private int[] mnPositionValueList = new int[0];
		
		private GameUIManager_10003100 _gameUi = null;
		
		// Use this for initialization
		void Start ()
		{
			gameObject.AddComponent<AssignDefaultFont> ();
		}
		
		// Update is called once per frame
		void Update ()
		{
			// Escape raises the shared quit event rather than closing this panel itself.
			if (Input.GetKeyDown (KeyCode.Escape))
			{
				OnGameQuitCallback ();
			}
		}
		
		public void Initialize ()
		{
			// The guard makes repeated calls harmless, so buttons are bound and the manager
			// fetched only once.
			if (!bInitialized)
			{
				InitializeUI ();
				InitializeEvent ();
				
				bInitialized = true;
				mnPositionValueList = new int[20];
			}
		}
		
		private void InitializeUI ()
		{
			mPanelPosMoveRight.SetActive (false);
			mPanelPosMoveDown.SetActive (false);
			mPanelPosMoveLeft.SetActive (false);
			mPanelPosMoveUp.SetActive (false);
			
			mPanelGambleButtons.SetActive (false);
			mUIAnim_PositionEffect.gameObject.SetActive (false);
			SetStepNum (0);
			HideAnimGuid ();
			// Every sound call goes through this manager, so Initialize must run before any
			// handler that plays a sound.
			_gameUi = MonoSingleton<BaseGameUIManager_10003100>.Instance as GameUIManager_10003100;
		}
		
		private void InitializeEvent ()
		{
			// NGUI's EventDelegate.Set replaces the click list instead of appending, so each
			// button fires only the handler named here.
			EventDelegate.Set (mButtonGetBonus.onClick, OnButtonGetBonus);
			EventDelegate.Set (mButtonGetScoreandFinish.onClick, OnButtonGetScoreAndFinish);
			EventDelegate.Set (mButtonGambleDouble.onClick, OnButtonGambleDoubleType);
			EventDelegate.Set (mButtonGambleSingle.onClick, OnButtonGambleSingleType);
			EventDelegate.Set (mButtonGambleHalf.onClick, OnButtonGambleHalfType);
			EventDelegate.Set (mButtonFinish.onClick, OnButtonIntoGambleFinish);
		}
		
		public void ShowGameBonusUI ()
		{
			mPanelBonusView.SetActive (true);
		}
		
		public void HideGameBonusUI ()
		{
			mPanelBonusView.SetActive (false);
		}
		
		public void OnButtonGetBonus ()
		{
			HideAnimGuid ();
			// While the roller is still spinning, a click skips the rest of the wait.
			// InvokePlayScrollNum cancels the pending timed call, so the stop step does not run
			// twice.
			if (RepeatScrollNum.isStart)
			{
				InvokePlayScrollNum ();
			}
			else
			{
				if (mButtonGetBonus)
				{
					// The button stays blocked until the roll reply in OnGameMessagePlayerGetBonus
					// enables it again.
					UICommonHelp_10003100.SetClickStatus (false, mButtonGetBonus.gameObject);
				}
				CMD_C_Player_Get_Bonus getBonus = new CMD_C_Player_Get_Bonus ();
				getBonus.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
				getBonus.byPlayerChoose = (int)CMD_C_Player_Get_Bonus.EGET_BONUSTYPE.Player_Get_Roll;
				GameManager_10003100.Instance.SendGameData (getBonus, (int)MainGameMsg.MSG_ZHUANGSHI_INTERFACE, (int)GameMsg.ZUANSHI_ZHUANGSHU_GETBONUS);
				
				// Collect and gamble choices stay hidden until OnMoveStepFinished decides which
				// set to show.
				mButtonGetScoreandFinish.gameObject.SetActive (false);
				mPanelGambleButtons.SetActive (false);
				if (RepeatScrollNum)
				{
					UICommonHelp_10003100.SetActiveStatus (true, RepeatScrollNum.gameObject);
				}
				if (StepNum)
				{
					UICommonHelp_10003100.SetActiveStatus (false, StepNum.gameObject);
				}
			}
		}
		
		public void OnButtonGetScoreAndFinish ()
		{
			// Only this sender plays a click sound; all the senders build the same request apart
			// from byPlayerChoose.
			_gameUi.GameUIPlayCommonSound (0, GameUIManager_10003100.EGameCommonSound.Btn);
			if (mButtonGetBonus)
			{
				// Blocking roll here means no roll can be requested while the collect request is
				// outstanding.
				UICommonHelp_10003100.SetClickStatus (false, mButtonGetBonus.gameObject);
			}
			
			CMD_C_Player_Get_Bonus getBonus = new CMD_C_Player_Get_Bonus ();
			getBonus.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
			getBonus.byPlayerChoose = (int)CMD_C_Player_Get_Bonus.EGET_BONUSTYPE.Player_Get_Score_Out;
			GameManager_10003100.Instance.SendGameData (getBonus, (int)MainGameMsg.MSG_ZHUANGSHI_INTERFACE, (int)GameMsg.ZUANSHI_ZHUANGSHU_GETBONUS);
		}
		
		public void OnButtonIntoGambleFinish ()
		{
			CMD_C_Player_Get_Bonus getBonus = new CMD_C_Player_Get_Bonus ();
			getBonus.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
			getBonus.byPlayerChoose = (int)CMD_C_Player_Get_Bonus.EGET_BONUSTYPE.Player_Get_Plain;
			GameManager_10003100.Instance.SendGameData (getBonus, (int)MainGameMsg.MSG_ZHUANGSHI_INTERFACE, (int)GameMsg.ZUANSHI_ZHUANGSHU_GETBONUS);
		}
		
		public void OnButtonGambleDoubleType ()
		{
			CMD_C_Player_Get_Bonus getBonus = new CMD_C_Player_Get_Bonus ();
			getBonus.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
			getBonus.byPlayerChoose = (int)CMD_C_Player_Get_Bonus.EGET_BONUSTYPE.Player_Get_Double;
			GameManager_10003100.Instance.SendGameData (getBonus, (int)MainGameMsg.MSG_ZHUANGSHI_INTERFACE, (int)GameMsg.ZUANSHI_ZHUANGSHU_GETBONUS);
		}
		
		public void OnButtonGambleSingleType ()
		{
			CMD_C_Player_Get_Bonus getBonus = new CMD_C_Player_Get_Bonus ();
			getBonus.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
			getBonus.byPlayerChoose = (int)CMD_C_Player_Get_Bonus.EGET_BONUSTYPE.Player_Get_Single;
			GameManager_10003100.Instance.SendGameData (getBonus, (int)MainGameMsg.MSG_ZHUANGSHI_INTERFACE, (int)GameMsg.ZUANSHI_ZHUANGSHU_GETBONUS);
		}
		
		public void OnButtonGambleHalfType ()
		{
			CMD_C_Player_Get_Bonus getBonus = new CMD_C_Player_Get_Bonus ();
			getBonus.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
			getBonus.byPlayerChoose = (int)CMD_C_Player_Get_Bonus.EGET_BONUSTYPE.Player_Get_Half;
			GameManager_10003100.Instance.SendGameData (getBonus, (int)MainGameMsg.MSG_ZHUANGSHI_INTERFACE, (int)GameMsg.ZUANSHI_ZHUANGSHU_GETBONUS);
		}
		
		/// <summary>
		/// Rebuilds the whole panel from one saved bonus state, instead of from the step-by-step
		/// messages.
		/// </summary>
		public void OnGameSceneBonusState (GameStation_BonusState bonusState)
		{
			ShowGameBonusUI ();
			SetItemPropertyInfo (bonusState.nBonusPlaceValue);
			// This acts on the square at the index held before SetItemToPos moves the marker.
			UIBonusPositionItem_10003100.BONUS_ITEM_PROPERTY property = mBonusPositionItemList [(int)mnCurrentPosIndex].ChangeItemProperty ();
			SetItemToPos ((int)bonusState.nCurrentPos);
			mLabelBonusScore.text = bonusState.nCurrentScore.ToString ();
			SetStepNum (bonusState.nLastMoveStep);
			mLabelPlayerBonusCredit.text = bonusState.nPlayerCredit.ToString ();
			mLabelPlayerBonusBet.text = bonusState.nPlayerBet.ToString ();
			
			mnPlayerBonusCredit = bonusState.nPlayerCredit;
			mnPlayerBonusBet = bonusState.nPlayerBet;
			mnGambleWinLimit = bonusState.nGambleWinLimit;
			
			// If steps were moved and the score is zero, only the gamble buttons are offered. Any
			// other case, including a state with no step yet, offers roll and collect.
			if (bonusState.nCurrentScore == 0 && bonusState.nLastMoveStep != 0)
			{
				if (mButtonGetBonus)
				{
					UICommonHelp_10003100.SetClickStatus (false, mButtonGetBonus.gameObject);
				}
				mButtonGetScoreandFinish.gameObject.SetActive (false);
				mPanelGambleButtons.SetActive (true);
				SetGambleButton (bonusState.nPlayerCredit, bonusState.nPlayerBet, bonusState.nCurrentScore, mnGambleWinLimit);
				
				HideAnimGuid ();
			}
			else
			{
				if (mButtonGetBonus)
				{
					UICommonHelp_10003100.SetClickStatus (true, mButtonGetBonus.gameObject);
				}
				mButtonGetScoreandFinish.gameObject.SetActive (true);
				mPanelGambleButtons.SetActive (false);
			}
		}
		
		/// <summary>
		/// Entering the bonus resets the board to the start square and the score to 0, and hides
		/// both choice sets, so rolling is the only action left.
		/// </summary>
		public void OnGameMessageIntoBonusSate (CMD_S_Game_Bonus_State bonusState)
		{
			ShowGameBonusUI ();
			SetItemPropertyInfo (bonusState.nBonusPlaceValue);
			for (int i = 0; i < bonusState.nBonusPlaceValue.Length && i < mnPositionValueList.Length; i++)
			{
				mnPositionValueList [i] = bonusState.nBonusPlaceValue [i];
			}
			
			if (mButtonGetBonus)
			{
				UICommonHelp_10003100.SetClickStatus (true, mButtonGetBonus.gameObject);
			}
			SetItemToPos (0);
			mLabelBonusScore.text = "0";
			mLabelPlayerBonusCredit.text = bonusState.nPlayerCredit.ToString ();
			mLabelPlayerBonusBet.text = bonusState.nPlayerBet.ToString ();
			
			mPanelGambleButtons.SetActive (false);
			mButtonGetScoreandFinish.gameObject.SetActive (false);
			
			mnTotalScore = 0;
			mnPlayerBonusCredit = bonusState.nPlayerCredit;
			mnPlayerBonusBet = bonusState.nPlayerBet;
		}
		
		/// <summary>
		/// Roll reply: results are stored now, but the marker does not move until the chain reaches
		/// InvokeMove. Enabling the button here is what lets a click cut the three-second roll
		/// short through OnButtonGetBonus.
		/// </summary>
		public void OnGameMessagePlayerGetBonus (CMD_S_Player_Get_Bonus getBonus)
		{
			if (mButtonGetBonus)
			{
				UICommonHelp_10003100.SetClickStatus (true, mButtonGetBonus.gameObject);
			}
			for (int i = 0; i < getBonus.nBonusPlaceValue.Length && i < mnPositionValueList.Length; i++)
			{
				mnPositionValueList [i] = getBonus.nBonusPlaceValue [i];
			}
			
			mLabelPlayerBonusCredit.text = getBonus.nPlayerCredit.ToString ();
			mLabelPlayerBonusBet.text = getBonus.nPlayerBet.ToString ();
			
			mnTotalScore = getBonus.nTotalBonus;
			mnPlayerBonusCredit = getBonus.nPlayerCredit;
			mnPlayerBonusBet = getBonus.nPlayerBet;
			
			mnRemainStep = getBonus.nRandomStep;
			mnGambleWinLimit = getBonus.nGambleWinLimit;
			
			RepeatScrollNum.StartRoll ();
			_gameUi.GameUIPlayCommonSound (0, GameUIManager_10003100.EGameCommonSound.BounsNumScorll);
			// Invoke finds the method by its name string, so renaming InvokePlayScrollNum means
			// changing these strings as well.
			Invoke ("InvokePlayScrollNum", 3f);
		}
		
		private void InvokePlayScrollNum ()
		{
			// This cancel covers the early-click path, where the three-second call is still
			// pending.
			if (IsInvoking ("InvokePlayScrollNum"))
			{
				CancelInvoke ("InvokePlayScrollNum");
			}
			
			if (RepeatScrollNum)
			{
				UICommonHelp_10003100.SetActiveStatus (true, RepeatScrollNum.gameObject);
				_gameUi.GameUIPlayCommonSound (0, GameUIManager_10003100.EGameCommonSound.NumStop);
				Invoke ("InvokeShowScrollNum", 0.2f);
			}
		}
		
		private void InvokeShowScrollNum ()
		{
			if (IsInvoking ("InvokeShowScrollNum"))
			{
				CancelInvoke ("InvokeShowScrollNum");
			}
			
			SetStepNum (mnRemainStep);
			// The first step comes 0.5 s later and then one square every 0.6 s. For 5 steps, ticks
			// at 0.5, 1.1, 1.7, 2.3 and 2.9 s walk, and the tick at 3.5 s finishes.
			InvokeRepeating ("InvokeMove", 0.5f, 0.6f);
			
			// Roll stays blocked during the walk; OnMoveStepFinished enables it again only when
			// the score is positive.
			if (mButtonGetBonus)
			{
				UICommonHelp_10003100.SetClickStatus (false, mButtonGetBonus.gameObject);
			}
			if (mUIAnim_PositionEffect)
			{
				UICommonHelp_10003100.SetClickStatus (false, mUIAnim_PositionEffect.gameObject);
			}
		}
		
		public void OnGameMessagePlayerBonusFnish (CMD_S_Player_Bonus_Finish bonusFinish)
		{
			Debug.Log ("OnGameMessagePlayerBonusFnish type=" + bonusFinish.byFinishType + "----------bonusFinish.nTotalWin=" + bonusFinish.nTotalWin);
			_gameUi.GameUIStopBackgroundSound ();
			// Collecting rolls the win into the bet display and then offers the gamble. Any other
			// finish type pays everything into credit and leaves the bonus view.
			if (bonusFinish.byFinishType == (int)CMD_S_Player_Bonus_Finish.EBONUS_FINISH_TYPE.Player_Finish_Get_Score)
			{
				mButtonGetScoreandFinish.gameObject.SetActive (false);
				
				// This check has no doubling, unlike SetGambleButton. When the bet count-up below
				// completes, SetGambleButton sets this button again.
				if (bonusFinish.nPlayerCredit < bonusFinish.nPlayerBet || (bonusFinish.nPlayerBet + bonusFinish.nTotalWin) >= mnGambleWinLimit)
				{
					SetBtnEnableStatus (UIButtonColor.State.Disabled, mButtonGambleDouble);
				}
				else
				{
					SetBtnEnableStatus (UIButtonColor.State.Normal, mButtonGambleDouble);
				}
				
				//win 
				int scale = 1;
				int time = 60;
				if (bonusFinish.nTotalWin > 0 && mLabelBonusScore != null)
				{
					// The score label gets the component if it lacks one. The bet and credit
					// labels only animate when the component is already there.
					RepeatCallback_10003100 repeatWinCallback = mLabelBonusScore.gameObject.GetComponent<RepeatCallback_10003100> ();
					if (repeatWinCallback == null)
					{
						repeatWinCallback = mLabelBonusScore.gameObject.AddComponent<RepeatCallback_10003100> ();
					}
					
					int tempV1 = bonusFinish.nTotalWin;
					// Integer division with a floor of 1. With win 1200 the label drops 20 per
					// tick every 1/60 s, shows 0 after 60 ticks, and the 61st tick goes negative,
					// pins it to 0 and cancels. With win 50 the step is 0, so 1 is used and it
					// takes 50 ticks.
					int mnScoreUpdateSpeed1 = tempV1 / scale / time;
					if (mnScoreUpdateSpeed1 < 1)
						mnScoreUpdateSpeed1 = 1;
					repeatWinCallback.RegRepeatCallback (delegate {
						tempV1 -= mnScoreUpdateSpeed1;
						if (tempV1 < 0)
						{
							repeatWinCallback.CancelExcute ();
							UICommonHelp_10003100.SetText (mLabelBonusScore, 0, string.Empty, 18);
						}
						else
						{
							UICommonHelp_10003100.SetText (mLabelBonusScore, tempV1, string.Empty, 18);
						}
					}, 1, 1.0f / time);
					repeatWinCallback.Excute ();
					
				}
				//setbet
				RepeatCallback_10003100 repeatBetCallback = mLabelPlayerBonusBet.GetComponent<RepeatCallback_10003100> ();
				if (repeatBetCallback && bonusFinish.nPlayerBet > 0)
				{
					
					// Counts from bet up to bet plus win. With bet 100 and win 600 the step is 10,
					// the label reaches 700 after 60 ticks, and the next tick overshoots, pins 700
					// and reveals the gamble buttons.
					int tempMax = bonusFinish.nPlayerBet + bonusFinish.nTotalWin;
					int tempV1 = bonusFinish.nPlayerBet;
					int mnScoreUpdateSpeed1 = (tempMax - tempV1) / scale / time;
					if (mnScoreUpdateSpeed1 < 1)
						mnScoreUpdateSpeed1 = 1;
					repeatBetCallback.RegRepeatCallback (delegate {
						tempV1 += mnScoreUpdateSpeed1;
						if (tempV1 > tempMax)
						{
							repeatBetCallback.CancelExcute ();
							UICommonHelp_10003100.SetText (mLabelPlayerBonusBet, tempMax, string.Empty, 70);
							mPanelGambleButtons.SetActive (true);
							SetGambleButton (bonusFinish.nPlayerCredit, bonusFinish.nPlayerBet, bonusFinish.nTotalWin, mnGambleWinLimit);
						}
						else
						{
							UICommonHelp_10003100.SetText (mLabelPlayerBonusBet, tempV1, string.Empty, 70);
						}
					}, 1, 1.0f / time);
					repeatBetCallback.Excute ();
				}
			}
			else //Player finish bonus type auto finish bonus game out to normal game state
			{
				//play score roll sound
				_gameUi.GameUIPlayCommonSound (0, GameUIManager_10003100.EGameCommonSound.BounsScore);
				mPanelGambleButtons.SetActive (false);
				
				UICommonHelp_10003100.SetText (mLabelBonusScore, "0", string.Empty, 18);
				
				RepeatCallback_10003100 repeatCreditCallback = mLabelPlayerBonusCredit.GetComponent<RepeatCallback_10003100> ();
				RepeatCallback_10003100 repeatBetCallback = mLabelPlayerBonusBet.GetComponent<RepeatCallback_10003100> ();
				
				// Scale 3 stretches these counts to about three seconds. With bet 900 the step is
				// 900/3/60 = 5, giving 180 ticks at 1/60 s.
				int scaleBet = 3;
				int timeBet = 60;
				if (repeatBetCallback && bonusFinish.nPlayerBet > 0)
				{
					int tempBetV1 = bonusFinish.nPlayerBet;
					int mnScoreBetUpdateSpeed1 = tempBetV1 / scaleBet / timeBet;
					if (mnScoreBetUpdateSpeed1 < 1)
						mnScoreBetUpdateSpeed1 = 1;
					repeatBetCallback.RegRepeatCallback (delegate {
						tempBetV1 -= mnScoreBetUpdateSpeed1;
						if (tempBetV1 < 0)
						{
							repeatBetCallback.CancelExcute ();
							UICommonHelp_10003100.SetText (mLabelPlayerBonusBet, 0, string.Empty, 70);
						}
						else
						{
							UICommonHelp_10003100.SetText (mLabelPlayerBonusBet, tempBetV1, string.Empty, 70);
						}
					}, 1, 1.0f / timeBet);
					repeatBetCallback.Excute ();
				}
				
				// Credit counts up by win plus bet while the bet label counts down to zero, so the
				// bet's value moves over into credit on screen.
				long CreditMax = bonusFinish.nPlayerCredit + bonusFinish.nTotalWin + bonusFinish.nPlayerBet;
				//Credit
				if (repeatCreditCallback)
				{
					
					long tempV2 = bonusFinish.nPlayerCredit;
					// Kept in long because credit is a long and its sum with win and bet is too.
					long mnScoreUpdateSpeed2 = (CreditMax - tempV2) / scaleBet / timeBet;
					if (mnScoreUpdateSpeed2 < 1L)
						mnScoreUpdateSpeed2 = 1;
					repeatCreditCallback.RegRepeatCallback (delegate {
						tempV2 += mnScoreUpdateSpeed2;
						if (tempV2 > CreditMax)
						{
							repeatCreditCallback.CancelExcute ();
							UICommonHelp_10003100.SetText (mLabelPlayerBonusCredit, CreditMax, string.Empty, 70);
							
						}
						else
						{
							UICommonHelp_10003100.SetText (mLabelPlayerBonusCredit, tempV2, string.Empty, 70);
						}
					}, 1, 1.0f / timeBet);
					repeatCreditCallback.Excute ();
				}
				// Max(8, 5) gives 8 seconds, longer than the roughly three-second count animations
				// above.
				int exitTime = Mathf.Max (8, scaleBet + 2);
				Invoke ("OnTimerExitBonusView", exitTime);
			}
		}
		
		public void InvokeMove ()
		{
			// The check runs before stepping, so the finish comes on the tick after the last step;
			// with 0 steps it comes on the first tick.
			if (mnRemainStep <= 0)
			{
				CancelInvoke ("InvokeMove");
				
				OnMoveStepFinished ();
			}
			else
			{
				mnRemainStep--;
				// The index is incremented before SetAnimItem and wrapped after it. SetAnimItem
				// gets the unwrapped value and draws the arrow on the square just left: going from
				// 19 to 20 draws the up arrow at square 19, then the index wraps to 0.
				mnCurrentPosIndex++;
				SetAnimItem (mnCurrentPosIndex);
				mnCurrentPosIndex = mnCurrentPosIndex % mBonusPositionItemList.Length;
				_gameUi.GameUIPlayCommonSound (0, GameUIManager_10003100.EGameCommonSound.BollMove);
			}
		}
		
		public void OnTimerExitBonusView ()
		{
			GameManager_10003100.Instance.SendGameData (150, 1);//EXIT bonus game to Desk
		}
		
		public void OnMoveStepFinished ()
		{
			mLabelBonusScore.text = mnTotalScore.ToString ();
			
			// A positive score allows rolling again or collecting; a zero score leaves only the
			// gamble choices.
			if (mnTotalScore > 0)
			{
				if (mButtonGetBonus)
				{
					UICommonHelp_10003100.SetClickStatus (true, mButtonGetBonus.gameObject);
				}
				mPanelGambleButtons.SetActive (false);
				mButtonGetScoreandFinish.gameObject.SetActive (true);
			}
			else
			{
				mPanelGambleButtons.SetActive (true);
				mButtonGetScoreandFinish.gameObject.SetActive (false);
				
				SetGambleButton (mnPlayerBonusCredit, mnPlayerBonusBet, mnTotalScore, mnGambleWinLimit);
			}
			// The landing square's property comes back from ChangeItemProperty; bomb and gold
			// squares get the focus effect and their own sound.
			UIBonusPositionItem_10003100.BONUS_ITEM_PROPERTY property = mBonusPositionItemList [(int)mnCurrentPosIndex].ChangeItemProperty ();
			if (property == UIBonusPositionItem_10003100.BONUS_ITEM_PROPERTY.ITEM_PROPERTY_BOMB
				|| property == UIBonusPositionItem_10003100.BONUS_ITEM_PROPERTY.ITEM_PROPERTY_GOLD)
			{
				UICommonHelp_10003100.SetFocus (mBonusPositionItemList [(int)mnCurrentPosIndex].gameObject, mUIAnim_PositionEffect.gameObject);
			}
			
			if (property == UIBonusPositionItem_10003100.BONUS_ITEM_PROPERTY.ITEM_PROPERTY_BOMB)
			{
				_gameUi.GameUIStopBackgroundSound ();
				_gameUi.GameUIPlayCommonSound (0, GameUIManager_10003100.EGameCommonSound.LoseScore);
			}
			if (property == UIBonusPositionItem_10003100.BONUS_ITEM_PROPERTY.ITEM_PROPERTY_GOLD)
			{
				_gameUi.GameUIPlayCommonSound (0, GameUIManager_10003100.EGameCommonSound.WinScore);
			}
		}
		
		public void SetGambleButton (long nCredit, int nBet, int nBonusWin, int nGambleWinLimit)
		{
			Debug.Log ("credit=" + nCredit + " bet=" + nBet + " totalWin=" + nBonusWin + " limit=" + nGambleWinLimit);
			// Double needs credit to cover the bet and the doubled bet plus win to stay under the
			// limit. With credit 500, bet 100, win 300 and limit 1000, 800 < 1000 enables it; with
			// win 400, 1000 disables it.
			if (nCredit < nBet || (nBet + nBonusWin) * 2 >= nGambleWinLimit)
			{
				SetBtnEnableStatus (UIButtonColor.State.Disabled, mButtonGambleDouble);
			}
			else
			{
				SetBtnEnableStatus (UIButtonColor.State.Normal, mButtonGambleDouble);
			}
			
			// Single and Half compare against the nBonusWin argument, so their result follows
			// the win passed in.
			if (nBet + nBonusWin >= mnGambleWinLimit)
			{
				SetBtnEnableStatus (UIButtonColor.State.Disabled, mButtonGambleSingle);
			}
			else
			{
				SetBtnEnableStatus (UIButtonColor.State.Normal, mButtonGambleSingle);
			}

			// Half is checked against twice the limit. With limit 1000, a bet plus win of 1500
			// disables Single but not Half.
			if (nBet + nBonusWin >= mnGambleWinLimit * 2)
			{
				SetBtnEnableStatus (UIButtonColor.State.Disabled, mButtonGambleHalf);
			}
			else
			{
				SetBtnEnableStatus (UIButtonColor.State.Normal, mButtonGambleHalf);
			}
		}
		
		public void SetItemToPos (int nPos)
		{
			// An index past the board is ignored, and the marker stays where it was.
			if (nPos >= mBonusPositionItemList.Length)
				return;
			
			mnCurrentPosIndex = nPos;
			// With isAnim false, the static mPanelItem marker sits on the square itself instead of
			// a direction arrow.
			SetAnimItem (mnCurrentPosIndex, false);
			UICommonHelp_10003100.SetFocus (mBonusPositionItemList [(int)mnCurrentPosIndex].gameObject, mUIAnim_PositionEffect.gameObject);
		}
		
		public void SetItemPropertyInfo (int[] nInfoList)
		{
			// Walks the shorter of the two arrays. Square 0 is always the start, whatever its
			// value; 0 means empty, -1 bomb, and a positive value gold with that amount. Other
			// negative values leave the square unchanged.
			for (int i = 0; i < nInfoList.Length && i < mBonusPositionItemList.Length; i++)
			{
				if (i == 0)
				{
					mBonusPositionItemList [i].SetItemProperty (UIBonusPositionItem_10003100.BONUS_ITEM_PROPERTY.ITEM_PROPERTY_START);
				}
				else if (nInfoList [i] == 0)
				{
					mBonusPositionItemList [i].SetItemProperty (UIBonusPositionItem_10003100.BONUS_ITEM_PROPERTY.ITEM_PROPERTY_EMPTY);
				}
				else if (nInfoList [i] == -1)
				{
					mBonusPositionItemList [i].SetItemProperty (UIBonusPositionItem_10003100.BONUS_ITEM_PROPERTY.ITEM_PROPERTY_BOMB);
				}
				else if (nInfoList [i] > 0)
				{
					mBonusPositionItemList [i].SetItemProperty_Gold (nInfoList [i]);
				}
			}
		}

		/// <summary>
		/// Gray state is shown by the sprite-name suffix "_huise". Disabled adds it once, and
		/// Normal cuts the name at its first occurrence, so "btn_a" becomes "btn_a_huise" and back
		/// again; disabling an already gray name keeps it as it is.
		/// </summary>
		private void SetBtnEnableStatus (UIButtonColor.State state, params UIButton[] btns)
		{
			UICommonHelp_10003100.SetBtnState (state, btns);
			string strGrayBtn = "_huise";
			for (int i = 0; i < btns.Length; i++)
			{
				UIButton btn = btns [i];
				if (btn)
				{
					Transform transform = UICommonHelp_10003100.GetChildByName (btn.transform, "Sprite");
					if (transform)
					{
						UISprite sprite = transform.GetComponent<UISprite> ();
						string curSpriteName = sprite.spriteName;
						// Either branch leaves the suffix in strResult, so the IndexOf in the
						// Normal case always finds it.
						if (curSpriteName.Contains (strGrayBtn))
						{
							strGrayBtn = string.Empty;
						}
						else
						{
							strGrayBtn = "_huise";
						}
						string strResult = string.Format ("{0}{1}", curSpriteName, strGrayBtn);
						switch (state)
						{
						case UIButtonColor.State.Disabled:
						{
							sprite.spriteName = strResult;
						}
						break;
						case UIButtonColor.State.Normal:
						{
							int nIndex = strResult.IndexOf ("_huise", System.StringComparison.OrdinalIgnoreCase);
							if (strResult.Length < nIndex)
							{
								nIndex = strResult.Length;
							}
							sprite.spriteName = string.Format ("{0}", strResult.Substring (0, nIndex));
						}
						break;
						}
					}
				}
			}
		}
		
		private void OnGameQuitCallback ()
		{
			EventManager_10003100.Instance.Excute ((uint)FUNC_CLASSID.BTNQUIT, null, null);
		}
		
		public void ShowAnimGuid ()
		{
			UICommonHelp_10003100.SetActiveStatus (true, AnimGuid);
		}
		
		public void HideAnimGuid ()
		{
			UICommonHelp_10003100.SetActiveStatus (false, AnimGuid);
		}
		
		public void SetAnimItem (int nPos, bool isAnim = true)
		{
			// The modulus is Length + 1, which lets the value Length through; the animated branch
			// then turns it into the last square by decrementing. Negative input returns without
			// change.
			nPos = nPos % (mBonusPositionItemList.Length + 1);
			if (mBonusPositionItemList == null || nPos < 0)
				return;

			// All five markers are hidden first, so at most one is visible after this call.
			UICommonHelp_10003100.SetActiveStatus (false, mPanelPosMoveRight, mPanelPosMoveLeft, mPanelPosMoveDown, mPanelPosMoveUp, mPanelItem);
			Vector3 vec = new Vector3 (0, 15, 0);
			if (isAnim)
			{
				// The animated branch draws on the square before nPos, which is the one the marker
				// left, and picks the arrow by board side. For example, moving from square 0 to 1
				// puts the right arrow on square 0.
				nPos--;
				if (nPos >= 0)
				{
					if (nPos < 6)
					{
						UICommonHelp_10003100.SetFocus (mBonusPositionItemList [nPos].gameObject, mPanelPosMoveRight.gameObject, vec);
					}
					else if (nPos < 10)
					{
						UICommonHelp_10003100.SetFocus (mBonusPositionItemList [nPos].gameObject, mPanelPosMoveDown.gameObject, vec);
					}
					else if (nPos < 16)
					{
						UICommonHelp_10003100.SetFocus (mBonusPositionItemList [nPos].gameObject, mPanelPosMoveLeft.gameObject, vec);
					}
					else if (nPos <= 19)
					{
						UICommonHelp_10003100.SetFocus (mBonusPositionItemList [nPos].gameObject, mPanelPosMoveUp.gameObject, vec);
					}
				}
			}
			else if (nPos < mBonusPositionItemList.Length)
			{
				UICommonHelp_10003100.SetFocus (mBonusPositionItemList [nPos].gameObject, mPanelItem, vec);
			}
		}
		
		/// <summary>
		/// Shows a fixed number in place of the roller; Initialize uses 0 to show an empty count.
		/// </summary>
		private void SetStepNum (int num)
		{
			if (RepeatScrollNum)
			{
				RepeatScrollNum.StopRoll ();
				UICommonHelp_10003100.SetActiveStatus (false, RepeatScrollNum.gameObject);
			}
			if (StepNum)
			{
				UICommonHelp_10003100.SetActiveStatus (true, StepNum.gameObject);
				UICommonHelp_10003100.SetText (StepNum, num, string.Empty, 18);
			}
		}
	}
}
