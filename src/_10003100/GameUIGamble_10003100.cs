/*
 * Shows and runs a card guessing round on top of the main game, built on NGUI widgets. Server
 * handlers for a snapshot restore, a round start, a guess result and a finish copy the five-card
 * row into mbySavedCardList, store the main and sub type and the level, refill the score labels
 * and pick which button group is visible. Button handlers send a CMD_C_Player_Gamble_Bet whose
 * byPlayerChoose code names the action, then hide their buttons until the next server message.
 * Cards are instantiated from CardModelGo by the low four bits of each card byte and replaced on
 * every redraw. Timers are started and cancelled by method name with Invoke, so each timer method
 * must keep the exact name used in those strings, and Initialize must run before any handler.
 */
using UnityEngine;

namespace _10003100
{
public class GameUIGamble_10003100 : MonoBehaviour
{
    /// <summary>
    /// Card faces in CardModelGo order: GetCardObject subtracts one from the value, so CARD_A uses
    /// element 0 and CARD_King_S element 14, and the array needs at least 15 prefabs.
    /// </summary>
    public enum GAMBLE_CARD_TYPE
    {
        CARD_A = 1,
        CARD_2 = 2,
        CARD_3 = 3,
        CARD_4 = 4,
        CARD_5 = 5,
        CARD_6 = 6,
        CARD_7 = 7,
        CARD_8 = 8,
        CARD_9 = 9,
        CARD_10 = 10,
        CARD_J = 11,
        CARD_Q = 12,
        CARD_K = 13,
        CARD_King_J = 14,
        CARD_King_S = 15,
    }

    /// <summary>
    /// Root of the gamble view; ShowGameGambleUI and HideGameGambleUI toggle it, and every
    /// instantiated card is parented under it.
    /// </summary>
    public GameObject mObjGambleView;

    public UITexture mTextureBetAll;

    /// <summary>
    /// Only each slot's localPosition is read; SetCardList places the five row cards on these
    /// anchors, index 0 to 4.
    /// </summary>
    public GameObject[] mGambleCardList = new GameObject[5]; //默认卡片位置
    /// <summary>
    /// Instances made by SetCardList; they are destroyed and the list cleared at the start of each
    /// redraw.
    /// </summary>
    BetterList<GameObject> tempGambleCards = new BetterList<GameObject>();//临时生成卡片

	public GameObject mGambleCurrentCard; //当局卡片位置
	/// <summary>
	/// Instance made by SetCurrentCard; it is destroyed before a new one is made, including when
	/// the card byte is 0.
	/// </summary>
	GameObject tempGambleCurrentCard; //卡片生成

	public GameObject mPanelGuarantee; //上层担保区名字
	public GameObject mPanelGuaranteeBg_Blue; //上层担保BG
	public GameObject mPanelGuaranteeBg_Yellow; //上层担保BG
	public GameObject mPanelLevel; //下层过关区域名字
	public GameObject mPanelLevelBg_Blue; //下层过关BG
	public GameObject mPanelLevelBg_Yellow; //下层过关BG


    public UILabel mLabelGuaranteedCondition; //担保条件
    public UILabel mLabelPlayerGuaranteedScore; //玩家担保Score；
    public UILabel mLabelPlayerWinCount;   //玩家成功的次数
    public UILabel mLabelLevelCondition; //过关条件
    public UILabel mLabelLevelScore; //玩家过关Score；

    public GameObject mPanelGambleWinLimit; //面板区域--猜走丢失；可以猜小隐藏
    public UILabel mLableGambleWinLimit;    //猜走单局上限

    public UILabel mLableGamblePlayerCredit;    //玩家Credit
    public UILabel mLableGamblePlayerWin;   //玩家猜走赢得总数

    public GameObject mObjBigCardView; //大卡片图片
    public GameObject mObjBigCardView_yellow; //大卡片图片
    public GameObject mObjBigCardView_green; //大卡片图片
    public GameObject mObjSmallCardView; //小卡片图片
    public GameObject mObjSmallCardView_yellow; //小卡片图片
    public GameObject mObjSmallCardView_green; //小卡片图片
    /// <summary>
    /// Active while a guess is pending; hidden once a result card or a revealed-card snapshot shows
    /// the face.
    /// </summary>
    public GameObject mAnimCard; //牌背面

    // ------------------------------------------
    // Gamble table - Bet button
    public GameObject mObjBetButtonView; //猜走渲染区域--player下注时的两个按钮
    public UIButton mButtonBetBig; //猜大  -> hidden
    public UIButton mButtonBetSmall; //猜小  -> hidden

    public GameObject mObjChooseTypeViewNormal; //普通类型猜走选项区域--抛出通知的时候主动显示
    public UIButton mButtonDoubleType; //翻倍 
    public UIButton mButtonSingleType; //单倍
    public UIButton mButtonHalfType; //半倍
    public UIButton mButtonFinish; //完成

    public GameObject mObjChooseTypeViewBetAll; //全压类型猜走选项区域
    public UIButton mButtonSingleType_BetAll; //单倍
    public UIButton mButtonFinish_BetAll; //完成

    /// <summary>
    /// The five card bytes from the latest server message, kept so the choose-type handlers can
    /// redraw the row. Allocated in Initialize, so a server message handled before that call throws
    /// in the copy loop.
    /// </summary>
    public byte[] mbySavedCardList; //刚刚开始的猜走卡片
    // ------------------------------------------

   #region 每局数值管理
    [HideInInspector]
    public byte mbyteGambleMainType; //主猜走类型  猜走主类型:大、小 全压时猜走主类型：猜走
    /// <summary>
    /// In a snapshot, sub type 6 means the current card is already revealed and the choose-type
    /// buttons replace the big/small buttons.
    /// </summary>
    [HideInInspector]
    public byte mbyteGambleSubType; //子猜走类型
    /// <summary>
    /// Set from the server's current level or win count; it sets the big/small icon flash interval.
    /// </summary>
    [HideInInspector]
    public int mnGambleLevel; //猜走等级
    /// <summary>
    /// Guards Initialize so the UI reset and the button wiring run only once per component.
    /// </summary>
    [HideInInspector]
    bool bInitialized = false;

    /// <summary>
    /// Credit shown during the count-up; it starts at the finish message's credit and grows as each
    /// win is moved in.
    /// </summary>
    long mnPlayerCredit;//临时的Credit
    /// <summary>
    /// Remaining wins to move into credit; each counter is drained to zero by its own tick method.
    /// </summary>
    int mnPlayerWinGambleScore; //猜走得来的分数
    int mnPlayerWinLevelScore; //过关
    int mnPlayerWinguaranteeScore; //保险
    /// <summary>
    /// Amount moved per tick: win / 3 / 60 rounded down, at least 1. For wins under 180 it is 1, so
    /// the phase takes win/60 seconds instead of about three.
    /// </summary>
    int mnScoreUpdateSpeed;
    #endregion

    void Start()
    {
        gameObject.AddComponent<AssignDefaultFont>();
    }
    /// <summary>
    /// Calls after the first do nothing, so the saved list is not reallocated and the handlers are
    /// not bound again.
    /// </summary>
    public void Initialize()
    {
        if (!bInitialized)
        {
            InitializeUI();
            InitializeEvent();
            bInitialized = true;
          
            mbySavedCardList = new byte[5];
        }
    }

    /// <summary>
    /// Starting state: view, both card icons and the bet-all texture are hidden, and the yellow
    /// icon variants are selected over the green ones.
    /// </summary>
    void InitializeUI()
    {
        mObjGambleView.gameObject.SetActive(false);
        mObjSmallCardView.gameObject.SetActive(false);
        mObjBigCardView.gameObject.SetActive(false);
		mTextureBetAll.gameObject.SetActive (false);
		mObjBigCardView_yellow.SetActive(true);
		mObjBigCardView_green.SetActive(false);
		mObjSmallCardView_yellow.SetActive(true);
		mObjSmallCardView_green.SetActive(false);
    }

    /// <summary>
    /// EventDelegate.Set replaces the handler list, so each button ends with one handler; the
    /// bet-all single and finish buttons reuse the normal handlers.
    /// </summary>
    void InitializeEvent()
    {
        EventDelegate.Set(mButtonBetBig.onClick, OnButtonBetBig);
        EventDelegate.Set(mButtonBetSmall.onClick, OnButtonBetSmall);

        EventDelegate.Set(mButtonDoubleType.onClick, OnButtonChooseDoubleType);
        EventDelegate.Set(mButtonSingleType.onClick, OnButtonChooseSingleType);
        EventDelegate.Set(mButtonHalfType.onClick, OnButtonChooseHalfType);
		EventDelegate.Set(mButtonFinish.onClick, OnButtonFinish);
        
        EventDelegate.Set(mButtonSingleType_BetAll.onClick, OnButtonChooseSingleType);
		EventDelegate.Set(mButtonFinish_BetAll.onClick, OnButtonFinish);
    } 
	#region 玩家动作回应
    /// <summary>
    /// Choice codes sent by these handlers: 7 big, 8 small, 3 double, 4 single, 5 half, 9 finish,
    /// all through SendGameData with the same 180, 110 arguments. Big's 7 is also the value a
    /// result's byCardType uses for a big card.
    /// </summary>
    public void OnButtonBetBig()  //猜大
    {
        CMD_C_Player_Gamble_Bet xBetData = new CMD_C_Player_Gamble_Bet();
        xBetData.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
        xBetData.byPlayerChoose = 7;
        GameManager_10003100.Instance.SendGameData<CMD_C_Player_Gamble_Bet>(xBetData, 180, 110);

        // Hides every button group so no second choice can be sent before the server answers; a
        // result or a new round shows buttons again.
        mObjChooseTypeViewBetAll.SetActive(false); //全压类型猜走渲染区域--显示
        mObjChooseTypeViewNormal.SetActive(false); //普通类型猜走渲染区域--显示
        mObjBetButtonView.SetActive(false); //猜走
    }
    public void OnButtonBetSmall() //猜小
    {
        CMD_C_Player_Gamble_Bet xBetData = new CMD_C_Player_Gamble_Bet();
        xBetData.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
        xBetData.byPlayerChoose = 8;
        GameManager_10003100.Instance.SendGameData<CMD_C_Player_Gamble_Bet>(xBetData, 180, 110);

        mObjChooseTypeViewBetAll.SetActive(false); //全压类型猜走渲染区域--显示
        mObjChooseTypeViewNormal.SetActive(false); //普通类型猜走渲染区域--显示
        mObjBetButtonView.SetActive(false); //猜走
    }

    public void OnButtonChooseDoubleType()  //翻倍选项
    {
        CMD_C_Player_Gamble_Bet xBetData = new CMD_C_Player_Gamble_Bet();
        xBetData.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
        xBetData.byPlayerChoose = 3;
        GameManager_10003100.Instance.SendGameData<CMD_C_Player_Gamble_Bet>(xBetData, 180, 110);

		// Redraws the row from the list saved by the last server message.
		// onGameMessageGambleResult only saves the list, so this is where a result's cards reach
		// the screen. SetCardList reverses that saved array in place.
		SetCardList (mbySavedCardList);
        mObjChooseTypeViewBetAll.SetActive(false); //全压类型猜走渲染区域--显示
        mObjChooseTypeViewNormal.SetActive(false); //普通类型猜走渲染区域--显示
    }
    public void OnButtonChooseSingleType()  //单倍选项
    {
        CMD_C_Player_Gamble_Bet xBetData = new CMD_C_Player_Gamble_Bet();
        xBetData.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
        xBetData.byPlayerChoose = 4;
        GameManager_10003100.Instance.SendGameData<CMD_C_Player_Gamble_Bet>(xBetData, 180, 110);

		SetCardList (mbySavedCardList);
        mObjChooseTypeViewBetAll.SetActive(false); //全压类型猜走渲染区域--显示
        mObjChooseTypeViewNormal.SetActive(false); //普通类型猜走渲染区域--显示
        
    }
    public void OnButtonChooseHalfType()  //半倍选项
    {
        CMD_C_Player_Gamble_Bet xBetData = new CMD_C_Player_Gamble_Bet();
        xBetData.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
        xBetData.byPlayerChoose = 5;
        GameManager_10003100.Instance.SendGameData<CMD_C_Player_Gamble_Bet>(xBetData, 180, 110);

		SetCardList (mbySavedCardList);
        mObjChooseTypeViewBetAll.SetActive(false); //全压类型猜走渲染区域--显示
        mObjChooseTypeViewNormal.SetActive(false); //普通类型猜走渲染区域--显示
        
    }
    /// <summary>
    /// Sends code 9 and hides both choose groups; the gamble view itself stays up.
    /// </summary>
    public void OnButtonFinish()  //完成选项
    {
        {
            CMD_C_Player_Gamble_Bet xBetData = new CMD_C_Player_Gamble_Bet();
            xBetData.nDeskStation = GameManager_10003100.Instance.MyUserInfo.iDeskStation;
            xBetData.byPlayerChoose = 9;
            GameManager_10003100.Instance.SendGameData<CMD_C_Player_Gamble_Bet>(xBetData, 180, 110);

            mObjChooseTypeViewBetAll.SetActive(false); //全压类型猜走渲染区域--显示
            mObjChooseTypeViewNormal.SetActive(false); //普通类型猜走渲染区域--显示

        }
    }
	#endregion

	#region 服务器抛出回应函数
	//连接重进 显示：几倍、几猜几了
	public void OnGameSceneGambleState(GameStation_GambleState gambleState)
	{
		// Rebuilds the whole view from a GameStation_GambleState snapshot. Unlike
		// onGameMessageIntoGambleState it does not reset the yellow/green icon variants, and its
		// sub type chooses between a revealed-card layout and a waiting-for-guess layout.
		ShowGameGambleUI();

		UnityEngine.Debug.Log (string.Format("OnGameSceneGambleState type={0} {1}",gambleState.byGambleMainType,gambleState.byGambleSubType));
		// Copied before SetCardList below reverses gambleState.byCardList in place, so the saved
		// list keeps the server order. byCardList needs at least five entries.
		for (int i=0; i<5; ++i) 
		{
			mbySavedCardList[i] = gambleState.byCardList[i];
		}

		LogCardListVisualValue (mbySavedCardList);

        //view对应修改
        bool bIsBetAll = (2 == gambleState.byGambleMainType); //是否是猜走区
        // Main type 2 is the bet-all layout: the bet-all texture is shown and the guarantee, level
        // and win-limit panels are hidden.
        mTextureBetAll.gameObject.SetActive(bIsBetAll);
        mPanelGuarantee.SetActive(!bIsBetAll); //不猜走区进行Begin动作
        mPanelLevel.SetActive(!bIsBetAll); //不猜走区进行Begin动作
        mPanelGambleWinLimit.SetActive(!bIsBetAll); //不猜走区进行Begin动作


		mbyteGambleMainType = gambleState.byGambleMainType;
		mbyteGambleSubType = gambleState.byGambleSubType;
        

        SetCardList(gambleState.byCardList);
        mLabelGuaranteedCondition.text = gambleState.nGuaranteedCondition.ToString(); //担保条件
        mLabelPlayerGuaranteedScore.text = gambleState.nGuaranteedWinning.ToString(); //玩家成功的次数
        mLabelLevelCondition.text = gambleState.nLevelCondition.ToString(); //过关条件
        mLabelLevelScore.text = gambleState.nLevelWinning.ToString(); //玩家成功的次数
        mLabelPlayerWinCount.text = gambleState.nCurrentLevel.ToString();//玩家连续成功的次数
        mLableGambleWinLimit.text = gambleState.nGambleWinLimit.ToString();//猜走单局上限
		mLableGamblePlayerCredit.text = gambleState.nPlayerCredit.ToString();//玩家Credit
        mLableGamblePlayerWin.text = gambleState.nPlayerGambleScore.ToString();//玩家猜走得到的总分数

		mnGambleLevel = gambleState.nCurrentLevel;
		// Enables double when credit covers the gamble score and the limit exceeds twice that
		// score; in the sub type 6 branch this is overwritten below.
		AdjustGambleTypeButtons (gambleState.nPlayerCredit, gambleState.nPlayerGambleScore, gambleState.nGambleWinLimit);

		//重新进入猜走
		//猜对之后 把按钮送回去
		if (mbyteGambleSubType == 6) 
		{
			// Revealed-card branch: the current face and its big or small icon are shown without
			// flashing, and the choose group for the main type comes back.
			mObjBetButtonView.SetActive (false);
			ShowChooseButtonGambleType (mbyteGambleMainType);

			UnityEngine.Debug.Log("new round, currentCard = " + gambleState.byCurrentCard);
			SetCurrentCard(gambleState.byCurrentCard);
			mAnimCard.gameObject.SetActive(false);
	
			// Card type 7 matches the big choice code; any other value shows the small icon.
			if(gambleState.byCurrentCardType == 7)
			{
				mObjBigCardView.gameObject.SetActive(true);
				mObjSmallCardView.gameObject.SetActive(false);
			}
            else
            {
                mObjSmallCardView.gameObject.SetActive(true);
                mObjBigCardView.gameObject.SetActive(false);
			}

            // 小于创造币的 为灰色功能不可用
			if(gambleState.nPlayerGambleScore < gambleState.nPlayerCredit)
			{
                // Overrides AdjustGambleTypeButtons with no win-limit test: double is disabled
                // whenever the gamble score is below credit. Example: score 100, credit 500, limit
                // 1000 gives enabled above, then disabled here.
                SetBtnEnableStatus(UIButtonColor.State.Disabled, mButtonDoubleType);
            }
			else
			{
                SetBtnEnableStatus(UIButtonColor.State.Normal, mButtonDoubleType);
            }
		}
		else
		{
			// Waiting branch: the card back is shown, any current face is hidden, and the
			// big/small icons alternate until a result cancels the timer.
			mAnimCard.gameObject.SetActive(true);

			if (tempGambleCurrentCard) 
			{
				tempGambleCurrentCard.SetActive(false);
			}
            if (mGambleCurrentCard)
            {
                mGambleCurrentCard.SetActive(false);
            }

			// Interval shrinks 0.2 s per level with a 0.2 s floor: level 0 gives 1.0 s, level 2
			// gives 0.6 s, and level 4 or more gives 0.2 s.
			float renderRate = 1.0f - mnGambleLevel * 0.2f;
			if (renderRate < 0.2f) 
			{
				renderRate = 0.2f;
			}
			Invoke("OnTimerFlashBigAndSmallCardIcon",renderRate);


			mObjBigCardView.gameObject.SetActive(true);		
			mObjSmallCardView.gameObject.SetActive(false);				

			mObjBetButtonView.SetActive (true);
            mObjChooseTypeViewNormal.SetActive(false);
            mObjChooseTypeViewBetAll.SetActive(false);
		}

        // Each setter cancels its own earlier flash timer before deciding again from these scores.
        SetGuaranteePanelFlashStatus(gambleState.nPlayerGambleScore, gambleState.nGuaranteedWinning, gambleState.nGuaranteedCondition);
        SetLevelPanelFlashStatus(gambleState.nPlayerGambleScore, gambleState.nLevelCondition);
	}


    //服务器发起猜走的通知 需要显示Container UI
    public void onGameMessageIntoGambleState(CMD_S_Into_Gamble_State intoGambleSate)
    {
        // Starts a new guess round: saves and draws the row, refills every label, shows the card
        // back and the bet buttons, and starts the icon flash. The icon variants go back to
        // yellow, undoing the green a wrong guess set.
        UnityEngine.Debug.Log(string.Format("onGameMessageIntoGambleState main={0} sub={1}",intoGambleSate.byGambleMainType,intoGambleSate.byGambleSubType));

        for (int i = 0; i < 5; ++i)
        {
            mbySavedCardList[i] = intoGambleSate.byCardList[i];
        }

		LogCardListVisualValue (mbySavedCardList);

        ShowGameGambleUI();

        mObjBigCardView_yellow.SetActive(true);
		mObjBigCardView_green.SetActive(false);
		mObjSmallCardView_yellow.SetActive(true);
		mObjSmallCardView_green.SetActive(false);
        //view对应修改
        bool bIsBetAll = (2 == intoGambleSate.byGambleMainType); //是否是猜走区
        mTextureBetAll.gameObject.SetActive(bIsBetAll);
        mPanelGuarantee.SetActive(!bIsBetAll); //不猜走区进行Begin动作
        mPanelLevel.SetActive(!bIsBetAll); //不猜走区进行Begin动作
        mPanelGambleWinLimit.SetActive(!bIsBetAll); //不猜走区进行Begin动作

        mAnimCard.gameObject.SetActive(true);

        if (tempGambleCurrentCard)
        {
            tempGambleCurrentCard.SetActive(false);
        }
        if (mGambleCurrentCard)
        {
            mGambleCurrentCard.SetActive(false);
        }

        mbyteGambleMainType = intoGambleSate.byGambleMainType;
        mbyteGambleSubType = intoGambleSate.byGambleSubType;
        mnGambleLevel = intoGambleSate.nCurrentLevel;
        SetCardList(intoGambleSate.byCardList);

        mLabelGuaranteedCondition.text = intoGambleSate.nGuaranteedCondition.ToString(); //担保条件
        mLabelPlayerGuaranteedScore.text = intoGambleSate.nGuaranteedWinning.ToString(); //玩家担保赢的次数
        mLabelLevelCondition.text = intoGambleSate.nLevelCondition.ToString(); //过关条件
        mLabelLevelScore.text = intoGambleSate.nLevelWinning.ToString();//玩家过级赢的次数
        mLabelPlayerWinCount.text = intoGambleSate.nCurrentLevel.ToString();//玩家连续赢的次数

        mLableGambleWinLimit.text = intoGambleSate.nGambleWinLimit.ToString();//猜走单局上限
        mLableGamblePlayerCredit.text = intoGambleSate.nPlayerCredit.ToString();//玩家的总Credit
        mLableGamblePlayerWin.text = intoGambleSate.nPlayerGambleScore.ToString();//玩家猜走得到的总分数

		// Same interval rule as in OnGameSceneGambleState. No CancelInvoke comes first, but the
		// timer method cancels all its pending calls on its first tick, so duplicates collapse
		// into one chain.
		float renderRate = 1.0f - mnGambleLevel * 0.2f;

		if (renderRate < 0.2f) {
			renderRate = 0.2f;
		}

		Invoke("OnTimerFlashBigAndSmallCardIcon",renderRate);
		
		mObjBigCardView.gameObject.SetActive(true);		
		mObjSmallCardView.gameObject.SetActive(false);		
		
		mObjBetButtonView.SetActive (true);
        mObjChooseTypeViewNormal.SetActive(false);
        mObjChooseTypeViewBetAll.SetActive(false);

        SetGuaranteePanelFlashStatus(intoGambleSate.nPlayerGambleScore, intoGambleSate.nGuaranteedWinning, intoGambleSate.nGuaranteedCondition);
        SetLevelPanelFlashStatus(intoGambleSate.nPlayerGambleScore, intoGambleSate.nLevelCondition);
    }

    //猜走结果抛出
    public void onGameMessageGambleResult(CMD_S_Player_Gamble_Result gambleResult)
    {
        // Applies a guess outcome: stops the icon flash, shows the result card, saves the new row
        // without drawing it and updates the scores. The choose buttons come back only for a
        // correct guess under the win limit.
        UnityEngine.Debug.Log("onGameMessageGambleResult");

		// Cancel invoke calls; show the current result card
		CancelInvoke ("OnTimerFlashBigAndSmallCardIcon");

        SetCurrentCard(gambleResult.byCard);
        mAnimCard.gameObject.SetActive(false);
        // The new level sets the icon flash interval for the next round.
        mnGambleLevel = gambleResult.nPlayerGambleWinCount;

		// Saved only; the row on screen changes on the next choose-type click or round start.
		for (int i = 0; i < 5; ++i) {
			mbySavedCardList [i] = gambleResult.byCardList [i];
		}

		LogCardListVisualValue (mbySavedCardList);

		// The flash timer is already stopped, so the icon matching the card's type stays shown.
		if (gambleResult.byCardType == 7) 
        {
            mObjBigCardView.gameObject.SetActive(true);
            mObjSmallCardView.gameObject.SetActive(false);
        }
        else
		{
            mObjSmallCardView.gameObject.SetActive(true);
            mObjBigCardView.gameObject.SetActive(false);
        }

		//视图切换
		if (gambleResult.byCardType != gambleResult.byPlayerChoose)
		{
			// A card type that differs from the player's choice switches both icons to green. They
			// stay green until onGameMessageIntoGambleState resets them.
			mObjBigCardView_yellow.SetActive(false);
			mObjBigCardView_green.SetActive(true);
			mObjSmallCardView_yellow.SetActive(false);
			mObjSmallCardView_green.SetActive(true);
		}

        mLabelPlayerGuaranteedScore.text = gambleResult.nPlayerGambleGuaranteedScore.ToString(); //玩家担保赢的次数
        mLabelLevelScore.text = gambleResult.nPlayerGambleLevelScore.ToString(); //玩家过级赢的次数
        mLabelPlayerWinCount.text = gambleResult.nPlayerGambleWinCount.ToString(); //玩家连续赢的次数

        mLableGamblePlayerCredit.text = gambleResult.nPlayerCredit.ToString(); //玩家的总Credit
        mLableGamblePlayerWin.text = gambleResult.nPlayerGambleScore.ToString(); //玩家猜走得到的总分数

        UnityEngine.Debug.Log("invode?");

        //猜对之后 猜对了 把按钮送回去
        if (gambleResult.byCardType == gambleResult.byPlayerChoose && gambleResult.nPlayerGambleScore < gambleResult.nGambleWinLimit) //这一局少于窗走上限 按钮 又出现
        {
            // Correct guess with the score still under the limit. Example: limit 1000, score 800
            // shows the choose group; at score 1000 no buttons come back here.
            mObjBetButtonView.gameObject.SetActive(false);
            ShowChooseButtonGambleType (mbyteGambleMainType);
        }

        AdjustGambleTypeButtons(gambleResult.nPlayerCredit, gambleResult.nPlayerGambleScore, gambleResult.nGambleWinLimit);
        SetGuaranteePanelFlashStatus(gambleResult.nPlayerGambleScore, gambleResult.nPlayerGambleGuaranteedScore, gambleResult.nGambleGuaranteedCondition);
        SetLevelPanelFlashStatus(gambleResult.nPlayerGambleScore, gambleResult.nGambleLevelCondition);

        //恢复担保面板
        CancelInvoke("OnTimerFlashGuaranteeBG");

        // Cancels the guarantee flash the call above may have just started, so after any result
        // the guarantee background is plain blue; the level panel keeps its state.
        mPanelGuaranteeBg_Blue.SetActive(true);
        mPanelGuaranteeBg_Yellow.SetActive(false);
    }
    //玩家结束猜走的结果
    public void onGameMessageGambleFinish(CMD_S_Player_Gamble_Finish gambleFinish)
    {
        // Ends the round: hides the choose groups and stores each win and the credit. With nothing
        // won it schedules exit after 2 s; otherwise it starts a count-up that moves the wins into
        // the credit label one phase at a time.
        mObjChooseTypeViewBetAll.SetActive(false);
        mObjChooseTypeViewNormal.SetActive(false);

        mnPlayerWinGambleScore = gambleFinish.nGambleWin;
        mnPlayerWinLevelScore = gambleFinish.nLevelWin;
        mnPlayerWinguaranteeScore = gambleFinish.nGuaranteeWin;
        mnPlayerCredit = gambleFinish.nPlayerCredit;
        // Phase order is level, else gamble, else guarantee. Only the level phase chains on, to
        // guarantee if nonzero or else gamble; the gamble and guarantee phases each end by
        // scheduling exit. Example: level 0, gamble 300, guarantee 50 runs only the gamble phase.
        int totalWin = gambleFinish.nGambleWin+gambleFinish.nLevelWin+gambleFinish.nGuaranteeWin;
        UnityEngine.Debug.Log(string.Format("Finish :win={0} 保险={1} 过关={2} credit={3}",mnPlayerWinGambleScore,mnPlayerWinguaranteeScore,mnPlayerWinLevelScore,mnPlayerCredit));
        if (totalWin == 0)
        {
            //失败 则退出
            Invoke("OnTimerExitGambleView", 2.0f);
        }
        else if (gambleFinish.nLevelWin > 0) //逐步更新Score到Credit
        {
            // Example: a level win of 36000 gives 36000/3/60 = 200 per tick, 180 ticks at 60 Hz,
            // about 3 s after the 1.5 s delay. A win of 100 gives 0, raised to 1, so 100 ticks.
            int playTime = 3; //3s
            int updateRate = 60;//60hz
            mnScoreUpdateSpeed = gambleFinish.nLevelWin / playTime / updateRate;
            if (mnScoreUpdateSpeed < 1)
            {
                mnScoreUpdateSpeed = 1;
            }
            // First tick after 1.5 s, then every 1/60 s until the tick method cancels itself.
            InvokeRepeating("UpdatePlayerScore_LevelToCredit", 1.5f, 1.0f/ (float)updateRate);

             UnityEngine.Debug.Log(string.Format("Finish StartUpdate LScore to Credit: win={0} credit={1} speed={2}",mnPlayerWinGambleScore,mnPlayerCredit,mnScoreUpdateSpeed));

        }
        else if (gambleFinish.nGambleWin > 0) //逐步更新Score到Credit
        {
            int playTime = 3; //3s
            int updateRate = 60;//60hz
            mnScoreUpdateSpeed = gambleFinish.nGambleWin/playTime/updateRate;
            if (mnScoreUpdateSpeed < 1)
            {
                mnScoreUpdateSpeed = 1;
            }
            InvokeRepeating("UpdatePlayerScore_BetToCredit", 1.5f, 1.0f / (float)updateRate);

            UnityEngine.Debug.Log(string.Format("Finish StartUpdate GScore to Credit: win={0} credit={1} speed={2}",mnPlayerWinGambleScore,mnPlayerCredit,mnScoreUpdateSpeed));

        }
        else if (gambleFinish.nGuaranteeWin > 0) //逐步更新Score到Credit
        {
            int playTime = 3; //3s
            int updateRate = 60;//60hz
            mnScoreUpdateSpeed = gambleFinish.nGuaranteeWin / playTime / updateRate;
            if (mnScoreUpdateSpeed < 1)
            {
                mnScoreUpdateSpeed = 1;
            }
            InvokeRepeating("UpdatePlayerScore_GuaranteeToCredit", 1.5f, 1.0f / (float)updateRate);

            UnityEngine.Debug.Log(string.Format("Finish StartUpdate GuaScore to Credit: win={0} credit={1} speed={2}",mnPlayerWinGambleScore,mnPlayerCredit,mnScoreUpdateSpeed));

        }

        // The guarantee and level backgrounds turn yellow whenever those wins are nonzero,
        // whichever phase animates.
        if (gambleFinish.nGuaranteeWin > 0)
        {
            mPanelGuaranteeBg_Blue.SetActive(false);
            mPanelGuaranteeBg_Yellow.SetActive(true);
        }
        if (gambleFinish.nLevelWin>0)
        {
            mPanelLevelBg_Blue.SetActive(false);
            mPanelLevelBg_Yellow.SetActive(true);
        }
    }
	#endregion

    #region 快速回调
	/// <summary>
	/// One count-up tick for the gamble win. When less than a full step is left, the step becomes
	/// the remainder, the counter reaches 0, the repeat is cancelled and exit is scheduled in 2 s.
	/// Example: 250 left at 100 per tick gives 150, then 50, then a last tick adding 50; with
	/// exactly 200 left the third tick adds 0.
	/// </summary>
	void UpdatePlayerScore_BetToCredit()
	{

        if (mnPlayerWinGambleScore - mnScoreUpdateSpeed < 0)
        {
            mnScoreUpdateSpeed = mnPlayerWinGambleScore;
            mnPlayerWinGambleScore = 0;
            CancelInvoke("UpdatePlayerScore_BetToCredit");

            Invoke("OnTimerExitGambleView", 2.0f);
        }
        else
        {
            mnPlayerWinGambleScore -= mnScoreUpdateSpeed;
        }

        mnPlayerCredit += mnScoreUpdateSpeed;
        mLableGamblePlayerCredit.text = mnPlayerCredit.ToString();
        mLableGamblePlayerWin.text = mnPlayerWinGambleScore.ToString();
	}
	/// <summary>
	/// Same drain for the level win, but its last tick can start the next phase; nStep keeps this
	/// tick's amount apart from the recomputed speed.
	/// </summary>
	void UpdatePlayerScore_LevelToCredit()
	{
		int nStep = mnScoreUpdateSpeed;
		
		if (mnPlayerWinLevelScore - mnScoreUpdateSpeed < 0)
        {
            nStep = mnPlayerWinLevelScore;
            mnPlayerWinLevelScore = 0;
			CancelInvoke("UpdatePlayerScore_LevelToCredit");
            UnityEngine.Debug.Log("Update level finished: winGua="+mnPlayerWinguaranteeScore);
            // Chains to the guarantee win if any, else the gamble win, else exit after 2 s. The
            // next phase starts 1.5 s later at a speed computed from its own win.
            if (mnPlayerWinguaranteeScore > 0)
            {
                int playTime = 3; //3s
                int updateRate = 60;//60hz
                mnScoreUpdateSpeed = mnPlayerWinguaranteeScore / playTime / updateRate;
                if (mnScoreUpdateSpeed < 1)
                {
                    mnScoreUpdateSpeed = 1;
                }
                InvokeRepeating("UpdatePlayerScore_GuaranteeToCredit", 1.5f, 1.0f / (float)updateRate);

                UnityEngine.Debug.Log("start: winGuarantee="+mnPlayerWinguaranteeScore+" credit="+mnPlayerCredit);


            }
            else if (mnPlayerWinGambleScore > 0)
            {
                int playTime = 3; //3s
                int updateRate = 60;//60hz
                mnScoreUpdateSpeed = mnPlayerWinGambleScore / playTime / updateRate;
                if (mnScoreUpdateSpeed < 1)
                {
                    mnScoreUpdateSpeed = 1;
                }
                InvokeRepeating("UpdatePlayerScore_BetToCredit", 1.5f, 1.0f / (float)updateRate);

                UnityEngine.Debug.Log("start: winGamble="+mnPlayerWinGambleScore+" credit="+mnPlayerCredit);

            }
            else
            {
                Invoke("OnTimerExitGambleView", 2.0f);
            }
        }
        else
        {
            mnPlayerWinLevelScore -= mnScoreUpdateSpeed;
        }

        // Runs on the final tick too, adding the level remainder kept in nStep rather than the
        // next phase's step.
        mnPlayerCredit += nStep;
        mLableGamblePlayerCredit.text = mnPlayerCredit.ToString();
        mLabelLevelScore.text = mnPlayerWinLevelScore.ToString();
	}
    /// <summary>
    /// Guarantee drain with the same remainder handling as the gamble tick. It finishes by
    /// scheduling exit and does not chain to the gamble win.
    /// </summary>
    void UpdatePlayerScore_GuaranteeToCredit()
    {
        
        if (mnPlayerWinguaranteeScore - mnScoreUpdateSpeed < 0)
        {
            mnScoreUpdateSpeed = mnPlayerWinguaranteeScore;
            mnPlayerWinguaranteeScore = 0;
            CancelInvoke("UpdatePlayerScore_GuaranteeToCredit");

            UnityEngine.Debug.Log("Update gua finished: ExitToBetView");
            Invoke("OnTimerExitGambleView", 2.0f);
        }
        else
        {
            mnPlayerWinguaranteeScore -= mnScoreUpdateSpeed;
        }

        mnPlayerCredit += mnScoreUpdateSpeed;
        mLableGamblePlayerCredit.text = mnPlayerCredit.ToString();
        mLabelPlayerGuaranteedScore.text = mnPlayerWinguaranteeScore.ToString();
    }
    #endregion

    #region 显示
    /// <summary>
    /// Instantiates the prefab for a face under mObjGambleView at unit scale. It returns null if
    /// the instance has no UIGambleCard_10003100, and callers set position, depth and data.
    /// </summary>
    public UIGambleCard_10003100 GetCardObject(GAMBLE_CARD_TYPE gambleCardType)
    {
        byte cardType = (byte)gambleCardType;
        cardType--;
        UIGambleCard_10003100 card = null;
        GameObject objCard = (GameObject)Instantiate(CardModelGo[cardType]);

        if (null != objCard)
        {
            card = objCard.GetComponent<UIGambleCard_10003100>();
            objCard.transform.parent = mObjGambleView.transform;
            objCard.transform.localScale = Vector3.one;
        }

        return card;
    }
    public void ShowGameGambleUI()
    {
        mObjGambleView.SetActive(true);
    }
    /// <summary>
    /// Hides the view and stops both panel flashes; the icon flash and count-up timers are not
    /// cancelled here.
    /// </summary>
    public void HideGameGambleUI()
    {
        mObjGambleView.SetActive(false);
        CancelInvoke("OnTimerFlashGuaranteeBG");
        CancelInvoke("OnTimerFlashLevelBG");
    }

    /// <summary>
    /// Prefabs indexed by GAMBLE_CARD_TYPE minus one. The default is empty, so it must be filled in
    /// the Inspector before any card is drawn or the index throws.
    /// </summary>
    public GameObject[] CardModelGo = new GameObject[0];

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
        }
    }
    #endregion

    #region Timer Invoke

    /// <summary>
    /// Self-rescheduling toggle between the big and small icons, read from the big icon's
    /// activeInHierarchy. The interval is recomputed each tick from mnGambleLevel, and only
    /// onGameMessageGambleResult stops it from outside.
    /// </summary>
    void OnTimerFlashBigAndSmallCardIcon()
    {
        if (!mObjBigCardView.gameObject.activeInHierarchy)
		{
			mObjBigCardView.gameObject.SetActive(true);
			mObjSmallCardView.gameObject.SetActive(false);
        }
        else
        {
            mObjSmallCardView.gameObject.SetActive(true);
            mObjBigCardView.gameObject.SetActive(false);
        }

        float renderRate = 1.0f - mnGambleLevel * 0.2f;
        if (renderRate < 0.2f)
        {
            renderRate = 0.2f;
        }
        // Clears every pending call of this method before scheduling one, so repeated round starts
        // cannot build parallel chains.
        CancelInvoke("OnTimerFlashBigAndSmallCardIcon");
        Invoke("OnTimerFlashBigAndSmallCardIcon", renderRate);
    }

    /// <summary>
    /// Scheduled 2 s after a zero total win or after the last count-up phase ends; it sends only
    /// the two arguments, no payload.
    /// </summary>
    void OnTimerExitGambleView()
    {
		GameManager_10003100.Instance.SendGameData(150, 1);
    }
    #endregion

    ///----私有函数

    #region 卡片显示

    void SetCurrentCard(byte byCardData)
    {
        // Removes the previous current card first, so a 0 byte clears the slot and shows nothing.
        if (tempGambleCurrentCard)
        {
            DestroyImmediate(tempGambleCurrentCard);
        }
        if (byCardData == 0)
        {
            return;
        }
        // Low four bits pick the face: 1 to 12 give CARD_2 to CARD_K through (n % 14) + 1, 13
        // becomes CARD_A, and 14 and 15 are set directly because the formula would give 1 and 2.
        // Example: 0x0b gives 12, CARD_Q. A nonzero byte with a low nibble of 0 gives CARD_A.
        int i = ((byCardData & 0x0f) % 14) + 1;
        if ((byCardData & 0x0f) == 13)
        {
            i = 1;
        }
        else if ((byCardData & 0x0f) == 14)
        {
            i = 14;
        }
        else if ((byCardData & 0x0f) == 15)
        {
            i = 15;
        }

        GAMBLE_CARD_TYPE gctCardType = (GAMBLE_CARD_TYPE)i;
        UIGambleCard_10003100 objCard = GetCardObject(gctCardType);

        if (objCard)
        {
            // Placed on the mGambleCurrentCard anchor at depth 10; SetCardData gets the full byte,
            // upper bits included.
            objCard.transform.localPosition = mGambleCurrentCard.transform.localPosition;
            tempGambleCurrentCard = objCard.gameObject;
            objCard.SetDepth(10);
            objCard.SetCardData(byCardData);
            objCard.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Ignores lists whose length is not five. Otherwise it reverses the array in place, rebuilds
    /// all five card instances and stacks them by depth.
    /// </summary>
    void SetCardList(byte[] byCardDataList)
    {
        if (byCardDataList.Length != 5)
        {
            return;
        }

        //appropriate the visual value    ///from clientSetting coding to playerVisual.
        for (int i = 0; i < 2; i++)
        {
            // Swaps 0 with 4 and 1 with 3, so the caller's array is left reversed; passing the
            // same array twice restores its first order.
            byte temp = byCardDataList[i];
            byCardDataList[i] = byCardDataList[4 - i];
            byCardDataList[4 - i] = temp;
        }

        // Walks backward, skips entries already destroyed, then clears the list.
        for (int i = tempGambleCards.size - 1; i >= 0; i--)
        {
            if (tempGambleCards[i])
            {
                DestroyImmediate(tempGambleCards[i]);
            }
        }
        tempGambleCards.Clear(); //销毁卡片

        for (int i = 0; i < 5; i++)
        {
            // Same face mapping as SetCurrentCard but without the zero check, so a 0 byte still
            // draws CARD_A here.
            int j = ((byCardDataList[i] & 0x0f) % 14) + 1;
            if ((byCardDataList[i] & 0x0f) == 13)
            {
                j = 1;
            }
            else if ((byCardDataList[i] & 0x0f) == 14)
            {
                j = 14;
            }
            else if ((byCardDataList[i] & 0x0f) == 15)
            {
                j = 15;
            }

            GAMBLE_CARD_TYPE gctCardType = (GAMBLE_CARD_TYPE)j;
            UIGambleCard_10003100 objCard = GetCardObject(gctCardType);

            if (objCard)
            {
                objCard.transform.localPosition = mGambleCardList[i].transform.localPosition;
                tempGambleCards.Add(objCard.gameObject);

                // Depths 10, 20 up to 50, so a later slot draws above an earlier one where they
                // overlap.
                objCard.SetDepth(i * 10 + 10);
                objCard.SetCardData(byCardDataList[i]);
            }
        }
    }

   
    #endregion

    #region 一级视图显示
    /// <summary>
    /// Main type 2 shows the bet-all choose group and 1 the normal one; any other value leaves both
    /// as they were.
    /// </summary>
    public void ShowChooseButtonGambleType(byte byGambleMainType)
    {
        if (byGambleMainType == 2)
        {
            mObjChooseTypeViewNormal.SetActive(false);
            mObjChooseTypeViewBetAll.SetActive(true);
        }
		else if (byGambleMainType == 1) 
		{
			mObjChooseTypeViewNormal.SetActive(true);
			mObjChooseTypeViewBetAll.SetActive(false);
		}
    }

    /// <summary>
    /// Double is enabled only when credit is at least the gamble score and the limit is more than
    /// twice that score. Example: credit 500, score 200, limit 1000 enables it; limit 400 disables
    /// it, since 400 is not more than 400.
    /// </summary>
    public void AdjustGambleTypeButtons(long nCreditScore, int nWinScore, int nWinLimit)
    {
        if (nCreditScore >= nWinScore && nWinLimit > nWinScore*2)
        {
            // 不把翻倍 置为灰色
            SetBtnEnableStatus(UIButtonColor.State.Normal, mButtonDoubleType);
		}
		else 
		{
            // 把翻倍 置为灰色
            SetBtnEnableStatus(UIButtonColor.State.Disabled, mButtonDoubleType);
		}
    }

	/// <summary>
	/// Debug output only: joins the prefix with each card's text from GetCardVisualValue and leaves
	/// the list unchanged.
	/// </summary>
	public void LogCardListVisualValue(byte[] byCardlist)
	{
		string str = "牌值：";

		for (int i = 0; i < byCardlist.Length; i++) 
		{
			str += GetCardVisualValue(byCardlist[i]);
		}

		UnityEngine.Debug.Log (str);
	}

    /// <summary>
    /// Sets the state through the shared helper, then switches each button's child "Sprite" between
    /// a plain name and a "_huise"-suffixed one. The suffix check restarts for each button, since
    /// oldSpriteName is reassigned in both branches.
    /// </summary>
    void SetBtnEnableStatus(UIButtonColor.State state, params UIButton[] btns)
    {
        TorriZa_10003100.UICommonHelp_10003100.SetBtnState(state, btns);

        string oldSpriteName = "_huise";
        for (int i = 0; i < btns.Length; ++i)
        {
            UIButton buttonTemp = btns[i];
            if (buttonTemp)
            {
                Transform child = TorriZa_10003100.UICommonHelp_10003100.GetChildByName(buttonTemp.transform, "Sprite");
                if (child)
                {
                    UISprite sp = child.GetComponent<UISprite>();
                    string spriteName = sp.spriteName;
                    // A name that already has the suffix gets nothing appended; any other name
                    // gets it. Either way prefix contains "_huise", so the Normal case finds it.
                    if (spriteName.Contains(oldSpriteName))
                    {
                        oldSpriteName = string.Empty;
                    }
                    else
                    {
                        oldSpriteName = "_huise";
                    }
                    // Example: "btn_double" becomes "btn_double_huise", and "btn_double_huise"
                    // stays the same.
                    string prefix = string.Format("{0}{1}", spriteName, oldSpriteName);
                    switch (state)
                    {
                        case UIButtonColor.State.Disabled:
                            {
                                sp.spriteName = prefix;
                            } break;
                        case UIButtonColor.State.Normal:
                            {
                                // Cuts from the first occurrence, ignoring case:
                                // "btn_double_huise" becomes "btn_double".
                                int len = prefix.IndexOf("_huise", System.StringComparison.OrdinalIgnoreCase);
                                if (prefix.Length < len)
                                {
                                    len = prefix.Length;
                                }
                                sp.spriteName = string.Format("{0}", prefix.Substring(0, len));
                            } break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Flashes when a tenth of the gamble score, rounded down, plus the guarantee score reaches the
    /// condition; otherwise it shows blue. Example: win 250, score 5, condition 30 gives 25 + 5 =
    /// 30, so it flashes every 0.5 s.
    /// </summary>
    public void SetGuaranteePanelFlashStatus(int nWin, int nCurrentScore, int nCondition)
    {
        CancelInvoke("OnTimerFlashGuaranteeBG");
        if (nWin/ 10 + nCurrentScore >= nCondition)
        {
            InvokeRepeating("OnTimerFlashGuaranteeBG", 0.5f, 0.5f);
        }
        else
        {
            mPanelGuaranteeBg_Blue.SetActive(true);
            mPanelGuaranteeBg_Yellow.SetActive(false);
        }
    }
    /// <summary>
    /// Toggles on the blue background's activeInHierarchy, which is also false while a parent is
    /// inactive; in that case every tick takes the blue-on branch.
    /// </summary>
    void OnTimerFlashGuaranteeBG()
    {
        if (mPanelGuaranteeBg_Blue.activeInHierarchy)
        {
            mPanelGuaranteeBg_Blue.SetActive(false);
            mPanelGuaranteeBg_Yellow.SetActive(true);
        }
        else
        {
            mPanelGuaranteeBg_Blue.SetActive(true);
            mPanelGuaranteeBg_Yellow.SetActive(false);
        }
    }
    /// <summary>
    /// Three tiers: a score at or above the condition gives steady yellow, at least half gives a
    /// 0.5 s flash, and below half gives blue. Example with condition 1000: 1000 gives yellow, 500
    /// flashes, 499 gives blue since 998 &lt; 1000.
    /// </summary>
    public void SetLevelPanelFlashStatus(int nWin, int nCondition)
    {
        CancelInvoke("OnTimerFlashLevelBG");
        if (nWin >= nCondition)
        {
            mPanelLevelBg_Blue.SetActive(false);
            mPanelLevelBg_Yellow.SetActive(true);
        }
        else if (nWin * 2 >= nCondition)
        {
            InvokeRepeating("OnTimerFlashLevelBG", 0.5f, 0.5f);
        }
        else
        {
            mPanelLevelBg_Blue.SetActive(true);
            mPanelLevelBg_Yellow.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle rule as OnTimerFlashGuaranteeBG, for the level background pair.
    /// </summary>
    void OnTimerFlashLevelBG()
    {
        if (mPanelLevelBg_Blue.activeInHierarchy)
        {
            mPanelLevelBg_Blue.SetActive(false);
            mPanelLevelBg_Yellow.SetActive(true);
		}
		else 
		{
            mPanelLevelBg_Blue.SetActive(true);
            mPanelLevelBg_Yellow.SetActive(false);
		}
    }
	
	#endregion
    #region 数据处理
    /// <summary>
    /// Log text for a card from its low four bits: 1 to 12 are 2 through K, 13 is A, and 14 and 15
    /// are the two joker labels. Each result starts with a space, so LogCardListVisualValue's
    /// joined string comes out spaced.
    /// </summary>
    public string GetCardVisualValue(byte byCard)
    {
		string str = string.Empty;
        int cardInt = byCard & 0x0f;

     switch(cardInt)
     {
		case 0x01:
         {
             str = " 2"; 
             break;
         }
		case 0x02:
         {
             str = " 3"; 
             break;
         }
		case 0x03:
         {
             str = " 4"; 
             break;
         }
		case 0x04:
         {
             str = " 5"; 
             break;
         }
		case 0x05:
         {
             str = " 6"; 
             break;
         }
		case 0x06:
         {
             str = " 7"; 
             break;
         }
		case 0x07:
         {
             str = " 8"; 
             break;
         }
		case 0x08:
         {
             str = " 9"; 
             break;
         }
		case 0x09:
         {
             str = " 10"; 
             break;
         }
		case 0x0a:
         {
             str = " J"; 
             break;
         }
		case 0x0b:
         {
             str = " Q"; 
             break;
         }
		case 0x0c:
         {
             str = " K"; 
             break;
         }
		case 0x0d:
         {
             str = " A"; 
             break;
         }
		case 0x0e:
         {
             str = " 小王"; 
             break;
         }
		case 0x0f:
         {
             str = " 大王"; 
             break;
         }
         // Only a low nibble of 0 reaches here; it prints "Er" and the whole byte in decimal, so
         // 0x20 gives " Er32".
         default:
             {
                 str = " Er" + byCard.ToString();
             } break;
        }

        return str;

    }
    #endregion

 }
}
