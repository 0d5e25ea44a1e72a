/*
 * Drives the betting panel of this game's UI. Initialize wires the buttons once, and
 * OnGameSceneWaitAgree later fills the labels, bet limits and tier parameters from the wait-agree
 * scene data. Pressing the bet button steps the current bet through a wrapping range. The start
 * and gamble buttons send the bet or the gamble choice to the server through GameManager_10003100.
 * The help, setting and user-info buttons only raise game events on EventManager_10003100.
 */
using UnityEngine;
using TorriZa_10003100;
namespace _10003100
{
    public class GameUIBetScore_10003100 : MonoBehaviour
    {
        public RepeatCallback_10003100 mButtonBetScore;                             //加注按钮
        /// <summary>
        /// Passed to the repeat callback as its initial delay, alongside BetScoreRepeat as the
        /// interval.
        /// </summary>
        public float BetScoreTime;                                  //加注第一次可连续按时间（单位 秒）
        public float BetScoreRepeat = 0.1f;                          //加注可连续按的 重复速度
        public UIButton mButtonStartGame;                           //开始游戏按钮
        public UIButton mButtonStartGamble;                         //开始搏一搏选择按钮
        public UILabel mLabelMaxBetScore;                           //最大加注
        public UILabel mLabelPlayerAllowedBet;                      //玩家限制加注
        public UILabel mLabelPrifixMultiply;                        //抢庄倍率
        public UILabel mLabelLoseMultiplyLimit;                     //输分赔率
        public GameObject mObjMaxWinScore;
        public UILabel mLabelMaxWinScore;                           // 最大赢分

	    public UIButton BtnHelp;
        public UIButton BtnSetting;
	    public UIButton BtnUserInfo;

		[HideInInspector]    public int nSystemMaxBetScoreLimit;                         //系统最大抢庄
		[HideInInspector]    public int nPlayerMaxBetScore;                              //玩家最大可下分数
		[HideInInspector]    public int nPlayerMinBetScore;                              //玩家最小可下分数
		[HideInInspector]    public int nCurrentBetScore;                                //玩家当前下分

		/// <summary>
		/// Three tiers picked by GetPrifixMultiply: bets under 20 use tier 1, bets under 40 use
		/// tier 2, and larger bets use tier 3.
		/// </summary>
		[HideInInspector]    public int nPrifix1;                                        //通下倍率参数1
		[HideInInspector]    public int nPrifix2;                                        //通下倍率参数2
		[HideInInspector]    public int nPrifix3;                                        //通下倍率参数3

		/// <summary>
		/// Tiered the same way as the nPrifix fields, but read by GetLoseLimit.
		/// </summary>
		[HideInInspector]    public int nLoseLimit1;                                    //明倍下分倍率参数1
		[HideInInspector]    public int nLoseLimit2;                                    //明倍下分倍率参数2
		[HideInInspector]    public int nLoseLimit3;                                    //明倍下分倍率参数3

        public GameObject mObjGameScoreInfo;

		public UILabel mLabelPlayerTotalScore;
		public UILabel mLabelPlayerBetScore;
		public UILabel mLabelBaseScore;
		public UILabel mLabelTotalMultiply;

		[HideInInspector]    public byte mbyteGambleType;                                   //搏一搏类型
		[HideInInspector]    public int mnGambleLevel;                                      //搏一搏阶级


		/// <summary>
		/// Guards Initialize so handlers are not registered twice when it is called again.
		/// </summary>
		[HideInInspector]    private bool bInitialized;
	    
	    /// <summary>
	    /// Cached manager used for sounds; the click handlers need it, so Initialize must run
	    /// before any button press.
	    /// </summary>
	    private GameUIManager_10003100 _gameUi;



        void Start()
        {
            this.gameObject.AddComponent<AssignDefaultFont>();
        }
        /// <summary>
        /// UI and event setup run only on the first call, but the manager reference is fetched
        /// again on every call.
        /// </summary>
        public void Initialize()
	    {
		    if (!bInitialized)
		    {
			    InitializeUI();
			    InitializeEvent();
			    bInitialized = true;
		    }

            _gameUi = BaseGameUIManager_10003100.Instance as GameUIManager_10003100;
	    }

	    void InitializeUI()
	    {
		    // The gamble button starts hidden; OnGameSceneWaitAgree decides later whether it or
		    // the bet button shows.
		    mButtonStartGamble.gameObject.SetActive(false);
	    }

	    void InitializeEvent()
	    {
            // Hooks the held-press path with the delay and interval fields, while the onClick
            // below handles a single tap with the same handler.
            mButtonBetScore.RegRepeatCallback(OnButtonBetScoreClicked, BetScoreTime, BetScoreRepeat);

		    UIEventListener.Get(mButtonBetScore.gameObject).onClick = delegate (GameObject go)
		    {
			    OnButtonBetScoreClicked();
		    };
		    EventDelegate.Set(mButtonStartGame.onClick, OnButtonGameStartClicked);
		    EventDelegate.Set(mButtonStartGamble.onClick, OnButtonStartGambleClicked);

	        EventDelegate.Set(BtnHelp.onClick, OnBtnHelpCallback);
	        EventDelegate.Set(BtnSetting.onClick, OnBtnSettingCallback);
	        EventDelegate.Set(BtnUserInfo.onClick, OnBtnUserInfoCallback);
	    }
	   

	    void OnBtnUserInfoCallback()
	    {
	        EventManager_10003100.Instance.Excute((uint)ENUM_GameEvent.OnBtnUserInfo, this, null);
	    }

	    void OnBtnSettingCallback()
	    {
	        EventManager_10003100.Instance.Excute((uint)ENUM_GameEvent.OnBtnSetting, this, null);
	    }

	    void OnBtnHelpCallback()
	    {
	        EventManager_10003100.Instance.Excute((uint)ENUM_GameEvent.OnBtnHelp, this, null);
	    }

	    void Update()
	    {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                 
            }
	    }


	    /// <summary>
	    /// Steps the bet up by one and refreshes the bet, multiplier and lose-limit labels so they
	    /// match the new tier.
	    /// </summary>
	    public void OnButtonBetScoreClicked()
	    {
            _gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.NumScorll);

	        nCurrentBetScore++;

	        // Wraps past the maximum, and the check below lifts the result to the minimum. With
	        // max 50, min 10 and current 50: 51 % 51 = 0, which is then raised to 10.
	        nCurrentBetScore = nCurrentBetScore % (nPlayerMaxBetScore + 1);

            if (nCurrentBetScore < nPlayerMinBetScore)
            {
                nCurrentBetScore = nPlayerMinBetScore;
            }

            UICommonHelp_10003100.SetText(mLabelPlayerBetScore, nCurrentBetScore);
            mLabelPrifixMultiply.text = GetPrifixMultiply(nCurrentBetScore).ToString();
            mLabelLoseMultiplyLimit.text = GetLoseLimit(nCurrentBetScore).ToString();
	    }
	    void OnButtonGameStartClicked()
	    {
            // The credit is read back from the label text that OnGameSceneWaitAgree wrote, so a
            // zero or negative balance stops the bet before anything is sent.
            if (long.Parse(mLabelPlayerTotalScore.text) <= 0)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("金额不足！", 0.5f);
                return;
            }

            _gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
            

            CMD_C_Player_Bet_Score sPlayerReady = new CMD_C_Player_Bet_Score();

            // The client-side bet is converted with GoldRateCToS before sending, so the server
            // receives its own unit.
            sPlayerReady.nBetScore = CommonManager.GoldRateCToS(nCurrentBetScore);
            sPlayerReady.nChairID = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
            sPlayerReady.nUserID = GameManager_10003100.Instance.MyUserInfo.uiUserID;

            //发送抢庄指令
            GameManager_10003100.Instance.SendGameData(sPlayerReady, 180, 101);
        }

	    void OnButtonStartGambleClicked()
	    {
          
            // Same credit check as the start button, so the gamble request is also blocked on a
            // non-positive balance.
            if (long.Parse(mLabelPlayerTotalScore.text) <= 0)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("金额不足！", 0.5f);
                return;
            }

            _gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);

            CMD_C_Player_Gamble_Type sGambleButton = new CMD_C_Player_Gamble_Type();

            sGambleButton.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
            // Fixed main and sub type values are sent for the gamble choice.
            sGambleButton.byGambleMainType = 2;
            sGambleButton.byGambleSubType = 4;

            GameManager_10003100.Instance.SendGameData(sGambleButton, 180, 109);
        }

		/// <summary>
		/// Resets the panel for a new round from server data. The bet starts at the player maximum,
		/// and the multiplier labels are computed for that starting value.
		/// </summary>
		public void OnGameSceneWaitAgree(GameStation_WaitAgree waitAgree)
		{
            Debug.Log("OnGameSceneWaitAgree ShowBetUI");

            long playerCredit = waitAgree.nPlayerCredit;
			UICommonHelp_10003100.SetText(mLabelPlayerTotalScore, playerCredit);
			UICommonHelp_10003100.SetText(mLabelPlayerBetScore, waitAgree.iMaxPlayerBet);
            UICommonHelp_10003100.SetText(mLabelBaseScore, "0");
            UICommonHelp_10003100.SetText(mLabelTotalMultiply, "0");

			nSystemMaxBetScoreLimit = waitAgree.iBetScoreLimit;     //系统最大下注
			nPlayerMaxBetScore = waitAgree.iMaxPlayerBet;           // 玩家最大下注
			nPlayerMinBetScore = waitAgree.iMinPlayerBet;           // 玩家最小下注


			nCurrentBetScore = nPlayerMaxBetScore;

			mLabelMaxBetScore.text = waitAgree.iBetScoreLimit.ToString();
			mLabelPlayerAllowedBet.text = waitAgree.iMaxPlayerBet.ToString();


			nPrifix1 = waitAgree.iBankerPrix1;
			nPrifix2 = waitAgree.iBankerPrix2;
			nPrifix3 = waitAgree.iBankerPrix3;

			nLoseLimit1 = waitAgree.iLoseLimit1;
			nLoseLimit2 = waitAgree.iLoseLimit2;
			nLoseLimit3 = waitAgree.iLoseLimit3;


            mLabelPrifixMultiply.text = GetPrifixMultiply(nPlayerMaxBetScore).ToString();
            mLabelLoseMultiplyLimit.text = GetLoseLimit(nPlayerMaxBetScore).ToString();


            // The max-win line is shown only when the server gives a positive cap.
            if (waitAgree.nMaxPlayerWin > 0)
            {
                mObjMaxWinScore.gameObject.SetActive(true);
                mLabelMaxWinScore.text = "最大赢分" + waitAgree.nMaxPlayerWin;
            }
            else
            {
                mObjMaxWinScore.gameObject.SetActive(false);
            }

			// A player with less credit than the minimum play score gets the gamble button instead
			// of the bet button.
			if (playerCredit < waitAgree.nMinPlayGameScore)
			{
				mButtonStartGamble.gameObject.SetActive(true);
				mButtonBetScore.gameObject.SetActive(false);
            }
			else
			{
				mButtonBetScore.gameObject.SetActive(true);
				mButtonStartGamble.gameObject.SetActive(false);
			}
		}
	
		/// <summary>
		/// Returns the tier for a bet: 19 gives nPrifix1, 20 to 39 give nPrifix2, and 40 or more
		/// gives nPrifix3.
		/// </summary>
		public int GetPrifixMultiply(int nBet)
		{
			int nPrifix = nPrifix3;

			if (nBet < 20)
			{
				nPrifix = nPrifix1;
			}
			else if (nBet < 40)
			{
				nPrifix = nPrifix2;
			}

			return nPrifix;
		}

		/// <summary>
		/// Uses the same 20 and 40 thresholds as GetPrifixMultiply, so both labels always change
		/// tier together.
		/// </summary>
		public int GetLoseLimit(int nBet)
		{
			int nLoseLimit = nLoseLimit3;
			
			if (nBet < 20)
			{
				nLoseLimit = nLoseLimit1;
			}
			else if (nBet < 40)
			{
				nLoseLimit = nLoseLimit2;
			}

			return nLoseLimit;
		}

        public UISprite FunIcon;
        /// <summary>
        /// Flips the icon between the up and pull-down sprite names. Any other name, including an
        /// empty one, is passed back to SetIcon unchanged.
        /// </summary>
        public void ChangeArrowStatus()
        {
            if (FunIcon != null)
            {
                string ss = FunIcon.spriteName;
                if (!string.IsNullOrEmpty(ss))
                {
                    if (ss == "bt_yf_xiangshang")
                    {
                        ss = "bt_yf_pull-down";
                    }
                    else if (ss == "bt_yf_pull-down")
                    {
                        ss = "bt_yf_xiangshang";
                    }
                }
                UICommonHelp_10003100.SetIcon(FunIcon, ss, true);
            }
            
        }
    }
}
