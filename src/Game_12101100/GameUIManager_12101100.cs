/*
 * Runs the in-room screen of a 25-line slot game. It binds the NGUI buttons, keys and popup lists,
 * sends spin requests to the server through GameManager_12101100, and turns the server's byte
 * replies into reel runs, prize-line cycles, win count-ups, jackpot animations and free-game
 * prompts. One spin goes SendAskToServer, then SetRunData stores the result and sets state ROLL,
 * then Update drives AnimationRollLogic until the reels stop, then RollOver either counts the win
 * into UILb_WinMoney through RollNumber and cycles the prize lines, or returns to SELECTLINE and
 * may schedule AutoRun. AddMoneyToSelf and RollNumber_Dec then move a pending win onto the balance
 * before the next spin. Timing runs mostly through MonoBehaviour.Invoke by method name, so each
 * bare CancelInvoke() drops every pending timer of this component at once. mGameState, mFreeGame
 * and mAutoMode are the shared state that decides which buttons, keys and automatic steps may act.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Game_12101100
{
    /*----------房间游戏内ui处理-----------*/
    public class GameUIManager_12101100 : MonoBehaviour 
    {
        #region =========公有接口变量==========
        public AudioSource Audio_GameBG;	//背景声音
        public UILabel mSelfMoney;			//玩家自己的钱
        public UILabel mPoolBig;			//大彩池
        public UILabel mPoolMiddle;			//中彩池
        public UILabel mPoolSmall;			//小彩池

        public UISpriteAnimation UI_PoolBigAni;			//大彩池动画
        public UISpriteAnimation UI_PoolMiddleAni;		//中彩池动画
        public UISpriteAnimation UI_PoolSmallAni;		//小彩池动画
        /// <summary>
        /// Loaded on first use by PlayFirewordAni from the Partical_Firework bundle: the "Firework"
        /// child of the instantiated prefab.
        /// </summary>
        private UISpriteAnimation UI_FireworksAni;		//烟花动画

        /// <summary>
        /// While true, Update neither advances the reels nor reads keys. StopPoolPartcile,
        /// OverPoolAnimation and SetRunData set it back to false.
        /// </summary>
        private bool mPlayPoolAni;									        //是否到奖池动画过程中
        /// <summary>
        /// Owns the reel and symbol animations. It is bound to GO_AniGroup in Start, given its reel
        /// stops in SetRunData, and ticked from Update while the state is ROLL.
        /// </summary>
        private AnimationRollLogic mRollLogic = new AnimationRollLogic();	//动画处理
        #endregion

        #region =========公有UI接口变量==========
        public GameObject PanelSecond;		        //对话框显示处
        private UIShowBox UI_ShowBox;               //消息显示框
        private UIGameBank UI_Bank;                 //游戏银行
        public GameObject GO_Note_Tip;              //提示框
        private GameObject GO_GameSet;                //游戏设置

        private GameObject GO_PoolParticle;         //倒奖池粒子效果

        /// <summary>
        /// One slot per name in the AniName list of _preLoadAnimations, in that order. Index 2, 4
        /// and 5 are the prize animations chosen by GetPrizeKind, 3 to 5 the pool wins (3 +
        /// mPoolIndex), 6 the free-game animation and 7 the pool note.
        /// </summary>
        private GameObject[] mSpriteAniObject = new GameObject[8];	//动画图片游戏对象
        /// <summary>
        /// Note textures for the pool tip. Index 0 is Note_Small, 1 Note_Big and 2 Note_Super,
        /// loaded together the first time ShowPoolTipInt runs.
        /// </summary>
        private Texture[] mSpriteAniTexture = new Texture[3];       //动画图片纹理

        [HideInInspector]
        public int[] mAnimationPoint = new int[48];         //动画赔率

        public  GameObject Obj_IconBox;
        
        public UILabel UILb_MyName;
        public UILabel UILb_MyMoney;
        public UILabel UILb_AllNoteMoney;
        public UILabel UILb_NoteMoney;
        public UILabel UILb_LineCount;
        public UILabel UILb_WinMoney;
        public UILabel UILbl_Level;
        public UISprite UISprite_LevelGradeName;

        public UIButton UIBtn_Go;
        public UIButton UIBtn_Stop;
        public UIButton UIBtn_Exit;         //退出按钮s
        public UIButton UIBtn_AutoList;     //选择自动玩法
        public UIButton UIBtn_FastAuto;    //快速自动
        public UIButton UIBtn_StopAuto;    //停止自动按钮

        public UIButton UIBtn_SelectNote_Add;       //每线下注+
        public UIButton UIBtn_SelectNote_Inc;       //每线下注-

        public UIButton UIBtn_SelectLine_Add;       //选择线数+
        public UIButton UIBtn_SelectLine_Inc;       //选择线数-
        public UIButton UIBtn_MaxLineNote;          //最大线
        public UIButton UIBtn_MaxLineNoteCheck;     //最大线,checked状态

        public UIButton UIBtn_GuessCardColor;       //筹码猜中大小色
        public UIButton UIBtn_MoneyUint;            //每线筹码
        public UIButton UIBtn_GameSet;              //游戏设置
        [HideInInspector]
        public UIGameHelp UI_Help;                  //游戏帮助

        public UIButton UIBtn_StartHelp;            //游戏帮助按钮
        public GameObject LineGroup;                //投注线组 
        public GameObject PrizeLineGroup;           //中奖线组
        public GameObject GO_AniGroup;              //各组合动画图
        [HideInInspector]
        public UIColorCard UI_ColorCard;            //猜对赔率
        [HideInInspector]
        public UIPlayMusic m_MusicPlay;             //音乐
        public UILabel UILb_Tip;                    //游戏内tip提示
        public UIButton UIBtn_StartBank;            //游戏内银行按钮
        #endregion

        #region =========游戏数据=========
        public CameraShake mShakeCamera;		    //晃动镜头

        AutoMode mAutoMode;                         //自动模式
        private long mWinMoney;                     //赢的钱
        private long mFreeMoney;                    //免费钱
        [System.NonSerialized]
        public long mMoney;                         //自己的钱
        private int mLoopMaxCount;                  //自动欢笑次数
        private int mCurLoopCount;                  //当前欢笑次数
        /// <summary>
        /// Counts spin requests that have gone out without a reply. SendAskToServer and
        /// DelaySendAskToServer raise it, a successful SetRunData sets it to 0, and it caps the
        /// resends at 3.
        /// </summary>
        private int mSendAskToSerFlag;              //发送请求开始游戏位置
        private int mRoomLimit;                     //房间限制
        /// <summary>
        /// Number of count-up steps left in RollNumber or RollNumber_Dec. Each Invoke of those
        /// methods lowers it by one.
        /// </summary>
        private long mWinMoneyLoopCount;            //赢钱增长次数
        /// <summary>
        /// Amount moved per count-up step. It is positive while RollNumber shows a win and negative
        /// while RollNumber_Dec moves the win onto the balance.
        /// </summary>
        private long mWinMoneyLoopUint;             //赢钱增长单位
        /// <summary>
        /// RollNumber sets it to DateTime.Now.Ticks when a count-up ends. A new spin sets it back
        /// to 0.
        /// </summary>
        private long mWinStayTick;                  //赢钱停留的时间

        /// <summary>
        /// Set when Go or Space is pressed while a win is still uncollected. RollNumber_Dec then
        /// starts the next spin after the win reaches the balance, even without auto play.
        /// </summary>
        private bool mClickStartRun;                //赢钱没滚完时，点击继续游戏

        private byte mPrizeLineCount;				//中奖彩线数目
        private byte mLiveTongQian;					//退出铜钱场次数
        /// <summary>
        /// Free-game phase from the server. Values 1 and 3 are the copper-coin rounds named in the
        /// line-animation comments, 2 and 3 skip the money check, and 4 is the phase that shows the
        /// free-game total. IsFreeGame is true for 2 to 4.
        /// </summary>
        private byte mFreeGame;						//免费游戏次数
        private byte mFreeGameCount;		        //免费游戏剩余次数
        private byte mFreeGameLineIndex;	        //免费游戏彩线位置
        private byte mPoolIndex;						//彩池动画位置码
        /// <summary>
        /// Index of the prize line being shown in the cycle. 255 means no cycle is running, and
        /// ShowSinglePrize returns for any value of 25 or more.
        /// </summary>
        private byte mCurPlayLineIndex;				//当前播放连线索引
        private byte mLoopPlayLineCount;			//循环播放彩线计数
        private byte mStartState;					//开始状态
        private byte mCurTipIndex;					//当前提示索引

        /// <summary>
        /// Sound handles returned by UIPlayMusic. -1 means no sound is held.
        /// </summary>
        private int mRollMusicId;					    //滚动音乐
        private int mPoolMusicId;					    //彩池得到的音乐

        private bool bClickSpace;                   //是否用空格键点击Go

        /// <summary>
        /// Win size from the server, read by GetPrizeKind to choose the big-win animation.
        /// </summary>
        long mWinPoint;								  //中奖的奖点数量
        private GameState mGameState = GameState.PLAY_STATE_SELECTLINE;

        byte[] mLinePrizeAni         = new byte[125];		//彩丝动画，大小平图，重复次数
        byte[] mPrizeLines           = new byte[25];		//每条彩线的中奖数量
        byte[] mAnimation            = new byte[15];		//15个图标每个滚动后停止的位置
        byte[] mLineAniMoney         = new byte[25];		//每条线中奖的钱
        /// <summary>
        /// Per-line packed odds value. GetAnimationPoint turns it into a multiplier, and the help
        /// panel receives the whole array.
        /// </summary>
        byte[] mLineAniPoint         = new byte[25];		

        /// <summary>
        /// Both times are in seconds and are overwritten by SetGameInfo. Dividing them by
        /// mRollTimeUint gives the step count: 1 / 0.1 is 10 steps to show a win, 2 / 0.1 is 20
        /// steps to move it onto the balance.
        /// </summary>
        private int mRollWinMoneyTime = 1;          //彩滚动 赢的钱，到位的时间
        private int mRollMoneyTime = 2;             // 滚动 赢剩余的钱，到位的时间
        private float mRollTimeUint = 0.1f;         //增长速度单位

        [HideInInspector]
        public List<byte> mColorHistory = new List<byte>();	//最近颜色统计
        #endregion

        #region =========游戏数据结构体=========
        /// <summary>
        /// Resume data from SetGameInfo_1. It stays here until the next SetGameInfo uses it and
        /// clears it.
        /// </summary>
        GameInfo_1_2 mGameInfo1;	//低16颜色记录
        #endregion

        #region =========公共接口=========
        /// <summary>
        /// 更新玩家自己的钱
        /// </summary>
        /// <param name="Money">自己钱数目</param>
        public void UpdateSelfMoney(long Money)
        {
            // While mFreeGame is 2 or higher the balance label stays unchanged, so the shown
            // balance holds still during the free rounds.
            if(mFreeGame <=1) 
            {	
                UILb_MyMoney.text = Money.ToString();	
            }

            // This overload can only enable Go. Disabling it once the balance drops below the room
            // limit is done by the parameterless overload.
            if(mRoomLimit <= Money) 
            {
                StartUpGoBtn(true);
            }
        }

        public void UpdateSelfMoney()
        {
            // Refreshes from mMoney, then turns Go and the auto list off outside the middle free
            // rounds when the balance is under the limit. Example: mRoomLimit 1000, mMoney 800 and
            // mFreeGame 0 leave the overload's enable step skipped and then call
            // StartUpGoBtn(false).
            UpdateSelfMoney(mMoney);
            if(mFreeGame <= 1 || mFreeGame == 4) 
            {
                if(mMoney < mRoomLimit)
                {
                    StartUpGoBtn(false);
                }
            }
        }

        /// <summary>
        /// 格式化显示数字
        /// </summary>
        /// <param name="Number">带转化数字</param>
        public string FormatNumber(long Number)
        {
            // Zero returns "0" at once, because the digit loop below would write nothing for it.
            if(Number == 0) 
            {
                return new string('0', 1);
            }
            
            char[] Value = new char[20];
            int vindex = 0;
            int vCount = 3; 
            #region debug
            bool bIsNegative = false;
            // A negative value is formatted from its absolute value and gets its '-' afterwards.
            // long.MinValue makes Math.Abs throw OverflowException.
            if (0 > Number)
            {
                bIsNegative = true;
                Number = Math.Abs(Number);
            }
            #endregion

            // Digits are written lowest first, with a comma after every third one. Trace for
            // 1234567: 7, 6, 5, comma, 4, 3, 2, comma, 1, which gives "765,432,1".
            while (0 < Number)
            {
                Value[vindex++] = (char)((Number % 10)+'0');
                vCount--;
                // The Number >= 10 test keeps a comma from being written when no digits follow.
                // For 123 the third digit is 1, Number is 1 and no comma is added, so the result
                // is "123".
                if (vCount == 0 && Number >= 10) 
                {
                    Value[vindex++] = ',';
                    vCount = 3;
                }
                Number /= 10;
            }
            #region debug
            if (bIsNegative)
            {
                Value[vindex++] = '-';
            }
            #endregion

            // Reverses the filled part of the buffer in place. For 1234567 "765,432,1" becomes
            // "1,234,567", and a '-' written last for a negative value ends up in front.
            for (int i = 0; i < (int)(vindex/2); i++) 
            {
                char temp = Value[i];
                Value[i] = Value[vindex-1-i];
                Value[vindex-1-i] = temp;
            }
            
			return new string(Value, 0, vindex);
        }
        #endregion

        #region =========游戏全部控件接口=========
        /// <summary>
        /// 为了兼容性改变分辨率
        /// </summary>
        void SetResolution()
        {
            int w = 0;
            int h = 0;
            // Screens larger than 1440x900 in both sides get a fixed 1440x900 window. A 1920x1080
            // screen takes this branch.
            if (Screen.currentResolution.width > 1440 && Screen.currentResolution.height > 900)
            {

                w = 1440;
                h = 900;
            }
            else
            {
                h = Screen.currentResolution.height;
                // Smaller screens get a 16:10 window sized from their height. For 1366x768: the
                // margin is (int)(768 * 0.037037) = 28, h = 768 - 28 - 60 = 680 and w = (int)(1.6
                // * 680) = 1088, which fits, so the window is 1088x680.
                int indicatorHeight = (int)(Screen.currentResolution.height * 0.037037037f);	//屏幕高度的3.7%
                h = h - indicatorHeight - 60;
                w = (int)(16.0f / 10.0f * h);
                // If the 16:10 width is too wide for the screen, the width is fixed first and the
                // height follows from it.
                if (w > Screen.currentResolution.width)
                {
                    w = Screen.currentResolution.width - 60;
                    h = (int)(10.0f / 16.0f * w);
                }
            }

            Screen.SetResolution(w, h, false);
        }
        #endregion

        #region =========常规装载=========

        // Use this for initialization
        void Start()
        {
            // InitEvent binds the handlers before InitInterface resets the state and the auto
            // buttons. The sprite animations are then preloaded, and the roll logic is bound to
            // GO_AniGroup.
            InitEvent();
            InitInterface();
            StartCoroutine(_preLoadAnimations());
            Debug.Log("GameUIManager  Start  1");
            mRollLogic.Start(GO_AniGroup);
            mGameState = GameState.PLAY_STATE_SELECTLINE;
            //初始化最大线
            UIBtn_MaxLineNote.gameObject.SetActive(true);
            UIBtn_MaxLineNoteCheck.gameObject.SetActive(false);
            const int nLineCount = 25;
            // The label must read 25 before ShowSelectLine runs, because that method reads the
            // current count from this label.
            UILb_LineCount.text = nLineCount.ToString();
            ShowSelectLine(nLineCount,true);
            ShowLine(nLineCount,true);
        }

        /// <summary>
        /// 播放背景音乐
        /// </summary>
        public void PlayBackgroundMusic(bool bBase = true)
        {
            AudioClip clip = null;
            // bBase picks the GameBg bundle, used after RollOver when mFreeGame is 4; otherwise
            // the fg bundle is used, which RollOver picks during free phases 1 to 3. Each bundle
            // is unpacked once and kept in its field until OnDestroy unloads it.
            if(bBase)
            {
                if (_gameBgAudioAB)
                {
                    clip = (_gameBgAudioAB.mainAsset as AudioClip);
                }
                else
                {
                    AssetBundle ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Music/GameBg.u3d"));
                    clip = (ab.mainAsset as AudioClip);
                    _gameBgAudioAB = ab;
                }
            }
            else
            {
                if (_fgAB)
                {
                    clip = (_fgAB.mainAsset as AudioClip);
                }
                else
                {
                    AssetBundle ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Music/fg.u3d"));
                    clip = (ab.mainAsset as AudioClip);
                    _fgAB = ab;
                }
            }
            Audio_GameBG.clip = clip;
            // The volume comes from GameSet.BGMusicVolume each time, so a later change to that
            // setting takes effect on the next track switch.
            Audio_GameBG.volume = GameSet.BGMusicVolume;
            Audio_GameBG.loop = true;
            Audio_GameBG.Play();
        }

        /// <summary>
        /// 删除滚动按钮事件
        /// </summary>
        void SetToggleEvent()
        {
        }

        /// <summary>
        /// 是否播放popuplist 按钮的点击声
        /// </summary>
        /// <param name="Btn">按钮</param>
        /// <param name="bEnable">是否播放</param>
        void SetPopupListEvent(UIButton Btn, bool bEnable = true)
        {
            // Turning off the UIPopupList component stops the list from opening while the button
            // stays visible. SetRunData and RollOver use this to lock the stake size during spins
            // and the middle free rounds.
            if(Btn == null)
                return;
            UIPopupList PList = Btn.gameObject.GetComponent<UIPopupList>();
            if(PList != null)
            {
                PList.enabled = bEnable;
            }
        }

        /// <summary>
        /// Reports whether the button's popup list can open. A missing button or a missing list
        /// counts as closed.
        /// </summary>
        bool IsActiveForPopupList(UIButton Btn)
        {
            if( Btn == null )
                return false;
            UIPopupList PList = Btn.gameObject.GetComponent<UIPopupList>();
            if( PList != null )
            {
                return PList.enabled;
            }
            return false;
        }

        void InitEvent()
        {
            // Go and Stop share OnBtnGo, which tells them apart through UIButton.current.
            EventDelegate.Set(UIBtn_Go.onClick,  OnBtnGo);
            EventDelegate.Set(UIBtn_Stop.onClick,OnBtnGo);
            EventDelegate.Set(UIBtn_Exit.onClick, OnBtnGameExit );

            // OnBtnCommon handles most buttons by checking UIButton.current against each field, so
            // any new button bound to it needs a matching branch there.
            EventDelegate.Set( UIBtn_SelectLine_Add.onClick,  OnBtnCommon );
            EventDelegate.Set( UIBtn_SelectLine_Inc.onClick,  OnBtnCommon );
            EventDelegate.Set( UIBtn_SelectNote_Add.onClick,  OnBtnCommon );
            EventDelegate.Set( UIBtn_SelectNote_Inc.onClick,  OnBtnCommon);
            EventDelegate.Set( UIBtn_MaxLineNote.onClick,OnBtnCommon );

            EventDelegate.Set( UIBtn_MaxLineNoteCheck.onClick,OnBtnCommon);


            EventDelegate.Set( UIBtn_GuessCardColor.onClick,OnGuessCardColor );

            EventDelegate.Set( UIBtn_StopAuto.onClick,OnBtnCommon );

            EventDelegate.Set( UIBtn_MoneyUint.onClick,OnBtnCommon );
            EventDelegate.Set( UIBtn_StartBank.onClick,OnBtnCommon );
            EventDelegate.Set( UIBtn_GameSet.onClick,OnBtnCommon );

            EventDelegate.Set( UIBtn_StartHelp.onClick,OnBtnCommon );

            EventDelegate.Set( UIBtn_AutoList.onClick,OnBtnCommon );
            EventDelegate.Set(UIBtn_FastAuto.onClick, OnBtnCommon);

            if (UIBtn_StartBank && !TSingleton<UIConfigMgr>.Instance.IsShowBank)
            {
                UIBtn_StartBank.gameObject.SetActive(false);
            }
            UIBtn_StartBank.gameObject.SetActive(false);


            UIPopupList PList = UIBtn_MoneyUint.gameObject.GetComponent<UIPopupList>();	//下注按钮
            // Both popup lists report their changes to OnPopupList, which tells them apart through
            // UIPopupList.current.
            EventDelegate.Set(PList.onChange, OnPopupList);
            PList = UIBtn_AutoList.gameObject.GetComponent<UIPopupList>();	//自动按钮
            EventDelegate.Set(PList.onChange, OnPopupList);
            // OnPopupList compares against these three entry texts, so the texts must stay the
            // same in both places. In order they map to AUTO_MODE_AUTO, AUTO_MODE_FASTAUTO and
            // AUTO_MODE_HANDUP_AUTO.
            PList.Clear();
            PList.AddItem("自动");
            PList.AddItem("快速自动");
            PList.AddItem("挂机自动");
            PList.ambigiousFont = TSingleton<DynamicUILoad>.Instance.GetFont(GlobleConst.GetSkinResName("HT_Font"));
            // Expects children named Line_1 to Line_25 under LineGroup. OnBtnLine reads the number
            // after the last underscore of the clicked name.
            for (int i = 1;i <= 25;i++) 
            {
                UIButton Obj = LineGroup.transform.FindChild("Line_"+i).gameObject.GetComponent<UIButton>();
                EventDelegate.Set(Obj.onClick, OnBtnLine);
            }

            // EventDelegate.Set replaces the delegates set before it, so the guess button ends up
            // bound to OnBtnCommon and not to OnGuessCardColor.
            EventDelegate.Set(UIBtn_GuessCardColor.onClick, OnBtnCommon);

        }

        /// <summary>
        /// Resets the per-round state. SetGameInfo also calls it for every room-info packet.
        /// SwitchStartOrStopAuto(false) here also sets mAutoMode back to NORMAL, so any restored
        /// auto mode has to be applied after this call.
        /// </summary>
        void InitInterface()
        {
            UIBtn_GuessCardColor.isEnabled = false;
            UILb_LineCount.text = "0";
            mFreeGame = 0;
            mLiveTongQian = 0;
            mWinMoney = 0;
            mStartState = 0;
            mCurTipIndex = 0;
            UILb_Tip.text = string.Empty;
            mPrizeLineCount = 0;
            SwitchStartOrStopAuto(false);
            mRollMusicId = -1;
            // Most handlers call m_MusicPlay directly and do not check it for null, so this lookup
            // must run before any button or key can act.
            m_MusicPlay = this.gameObject.GetComponent<UIPlayMusic>();

            mSendAskToSerFlag = 0;

            mWinMoney = 0;
            mFreeMoney = 0;

            mClickStartRun = false;
            mFreeGameCount = 0;
            bClickSpace = false;
            mWinPoint = 0;

            mGameState = GameState.PLAY_STATE_SELECTLINE;
        }
        #endregion

        #region =========常规驱动及逻辑=========
        void KeyEvent()
        {
            // Keys are ignored while the guess panel is on screen, so Space cannot start a spin
            // behind it.
            if( UI_ColorCard != null && UI_ColorCard.gameObject.activeSelf )
            {
                return;
            }
            if( Input.anyKeyDown )
            {
                if( Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) ) 
                {
                    Debug.Log("KeyEvent: ");
                    // Space and Return stand in for the Stop button while the reels run, and for
                    // Go otherwise.
                    if( mGameState == GameState.PLAY_STATE_ROLL )
                    {
                        mRollLogic.StopRun();
                        SwitchStartOrStop(false);

                        // bClickSpace lets the stop sound play once per run when the key is
                        // pressed repeatedly. Starting a new spin clears it.
                        if (!bClickSpace)
                        {
                            m_MusicPlay.PlayGameSound(MusicKind.MUSIC_STOP, false);
                            bClickSpace = true;
                        }
                    }
                    else if( CanRun() )
                    {
                        bClickSpace = false;
                        // A pending win is collected first. mClickStartRun makes RollNumber_Dec
                        // send the next spin request once the count-down ends.
                        if( 0 < mWinMoney )
                        {
                            mClickStartRun = true;
                            mWinStayTick = 0;
                            AddMoneyToSelf();
                        }
                        else
                        {
                            SendAskToServer();
                        }
                        m_MusicPlay.PlayGameSound(MusicKind.MUSIC_START, false);
                    }
                }
            }
        }

        // Update is called once per frame
        
        void Update()
        {
            // Runs every frame while the state is ROLL. Once AnimationRollLogic stops, RollOver
            // moves the state to SHOWACCTOUN, so this branch fires once per spin.
            if(mGameState == GameState.PLAY_STATE_ROLL && !mPlayPoolAni) 
            {
                if(mRollLogic.IsRunning()) 
                {
                    mRollLogic.Update();
                }
                else 
                {
                    SwitchStartOrStop(false);	//开始按钮切换为停止
                    //进行中奖分析
                    RollOver();
                }
            }

            if( !mPlayPoolAni )
            {
                KeyEvent();
            }

            // Each Escape press opens the exit confirmation, and confirming runs CheckQuitGame.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ShowBoxMsg("你正在游戏中，确定要退出来吗？", () =>
                {
                    CheckQuitGame();
                });
            }
        }
        #endregion

        #region ============关于游戏====================
        /// <summary>
        /// 区分游戏的发送 声音 UserList 信息
        /// </summary>
        /// <param name="MainData"></param>
        /// <param name="assitID"></param>
        public void SendMessageToServer<T>(T t, ASS_MSG_TYPE assitID) where T : struct
        {
            // Both overloads send under main id 180, with the message kind as the sub id.
            m_GameManager.SendGameData<T>(t, 180, (int)assitID);
        }

        public void SendMessageToServer(ASS_MSG_TYPE assitID)
        {
            m_GameManager.SendGameData(180, (int)assitID);
        }

        public bool IsFreeGame()
        {
            // True for free phases 2, 3 and 4. Phase 1 counts as a copper-coin round but not as a
            // free game.
            return ((1 < mFreeGame) && (mFreeGame <= 4));
        }

        //获得每个注码的筹码
        int GetBaseChouma()
        {
            UIPopupList PList = UIBtn_MoneyUint.GetComponent<UIPopupList>();
            int value = 0;
            // The stake per coin comes from the popup's selected text. Text that is not a number
            // gives 0, and that makes the money check in CheckMoney pass for any stake.
            if( !int.TryParse(PList.value, out value) )
            {
                value = 0;
            }
            return value;
        }
        //获得注码
        int GetBasePoint()
        {
            int Money = 0;
            // The per-line points come from the note label. Non-numeric text gives 0.
            int.TryParse( UILb_NoteMoney.text, out Money);		
            return Money;
        }
        int GetLineCount()
        {
            int count = 0;
            int.TryParse(UILb_LineCount.text, out count);
            return count;
        }

        //获得下注金额
        int GetNoteMoney()
        {
            // Points per line times lines. CheckMoney multiplies this by the coin size: 10 points,
            // 25 lines and coin 100 need a balance of 25000.
            return GetBasePoint() * GetLineCount();
        }

        bool CheckMoneyEx()
        {
            long WinValue = 0;
            if(!long.TryParse(UILb_WinMoney.text,out WinValue))
                WinValue = 0;
            // Like CheckMoney, but the win still shown in UILb_WinMoney also counts towards the
            // balance.
            return GetNoteMoney()*GetBaseChouma() <= (mMoney + WinValue);
        }
        //检测是否够钱下注
        bool CheckMoney()
        {
            // Both conditions must hold: the full stake must be covered, and the balance must
            // reach the room limit even when the stake is smaller.
            return GetNoteMoney()*GetBaseChouma() <= mMoney && mMoney >= mRoomLimit;
        }

        //是否可以进行物理操作，玩把按键之类的按钮
        bool CanOperate()
        {
            // Blocks input during the reel run and while a result is being settled.
            // SendAskToServer, RollOver and SetRunData move the state between these values.
            if(mGameState == GameState.PLAY_STATE_ROLL || mGameState == GameState.PLAY_STATE_SHOWACCTOUN)
                return false;
            return true;
        }
        #endregion

        #region ======游戏按钮响应====================
        void OnBtnGo()
        {
            // Stop ends the reel run early but leaves the state at ROLL, so the next Update sees
            // the reels stopped and calls RollOver. During a pool animation only the sound plays.
            if(UIButton.current == UIBtn_Stop)
            {
                if( !mPlayPoolAni )
                {
                    if( mRollLogic.IsRunning() )
                    {
                        mRollLogic.StopRun();
                    }
                    SwitchStartOrStop(false);
                }
                m_MusicPlay.PlayGameSound(MusicKind.MUSIC_STOP,false);
            }
            else if(UIButton.current == UIBtn_Go)
            {
                bClickSpace = false;
                if( CanRun() )
                {
                    Debug.Log("CanRun");
                    // Same path as Space in KeyEvent: collect a pending win first, or ask the
                    // server for a new spin.
                    if( 0 < mWinMoney )
                    {
                        mClickStartRun = true;
                        mWinStayTick = 0;
                        AddMoneyToSelf();
                    }
                    else
                    {
                        SendAskToServer();
                    }
                }
                else
                {
                    Debug.Log("no CanRun");
                }
                m_MusicPlay.PlayGameSound(MusicKind.MUSIC_START,false);
            }
        }

        /// <summary>
        /// Stricter than CanOperate: stake and line changes are also refused during free phases 1
        /// to 3, so the bet cannot change partway through a free sequence.
        /// </summary>
        bool CanClick_1()
        {
            if( mGameState == GameState.PLAY_STATE_ROLL || mGameState == GameState.PLAY_STATE_SHOWACCTOUN )
                return false;
            if( 1 <= mFreeGame && mFreeGame < 4 )
                return false;
            return true;
        }

        void OnBtnCommon()
        {
            // Only the bet buttons and the guess button sit behind this gate. Help, bank,
            // settings, the list sounds and stop-auto below work in any state.
            if(CanClick_1())
            {
                bool bStopAni = false;
                if(UIButton.current == UIBtn_SelectLine_Add)//线加
                {
                    // Lines count up and wrap from 25 to 1. NextIndex(25, 26) is 0, which is
                    // turned into 1; NextIndex(7, 26) is 8.
                    int curIndex = int.Parse(UILb_LineCount.text);
                    curIndex = NextIndex(curIndex, 26);
                    if(curIndex == 0)
                    {
                        curIndex = 1;
                    }
                    // ShowSelectLine has to run before ShowLine, because ShowLine rewrites the
                    // count label that ShowSelectLine reads as the old value.
                    ShowSelectLine(curIndex, true);
                    ShowLine(curIndex, true);
                    bStopAni = true;
                    m_MusicPlay.PlayGameSound(MusicKind.MUSIC_INC, false);
                }
                else if(UIButton.current == UIBtn_SelectLine_Inc) //线减
                {
                    int curIndex = int.Parse(UILb_LineCount.text);
                    // Lines count down and wrap from 1 to 25: PreIndex(1, 25) is 0, which becomes
                    // 25. PreIndex(25, 25) is 24.
                    curIndex = PreIndex(curIndex, 25);
                    if(curIndex == 0)
                    {
                        curIndex = 25;
                    }
                    ShowSelectLine(curIndex, true);
                    ShowLine(curIndex, true);
                    bStopAni = true;
                    m_MusicPlay.PlayGameSound(MusicKind.MUSIC_DEC, false);
                }
                else if(UIButton.current == UIBtn_SelectNote_Add)	//修改注码
                {
                    int point = GetBasePoint();
                    // The points per line cycle through 1 to 10. NextIndex(10, 11) is 0, which
                    // becomes 1.
                    point = NextIndex(point, 11);
                    if(point == 0)
                    {
                        point = 1;
                    }
                    UILb_NoteMoney.text = point.ToString();
                    UpdateAllNoteMoney();
                    bStopAni = true;
                    m_MusicPlay.PlayGameSound(MusicKind.MUSIC_INC, false);
                }
                else if(UIButton.current == UIBtn_SelectNote_Inc)		//注码号
                {
                    int point = GetBasePoint();
                    // PreIndex(1, 11) is 0, which becomes 10, so going down from 1 wraps to the
                    // top stake.
                    point = PreIndex(point, 11);
                    if(point == 0)
                    {
                        point = 10;
                    }
                    UILb_NoteMoney.text = point.ToString();
                    UpdateAllNoteMoney();
                    bStopAni = true;
                    m_MusicPlay.PlayGameSound(MusicKind.MUSIC_DEC, false);
                }
                else if(UIButton.current == UIBtn_MaxLineNote)	//投注最大
                {
                    // Max sets 10 points on all 25 lines, and UpdateAllNoteMoney then shows the
                    // total for the current coin size.
                    const int maxPoint = 10;
                    UILb_NoteMoney.text = maxPoint.ToString();
                    ShowSelectLine(25, true);
                    ShowLine(25, true);
                    bStopAni = true;

                    UpdateAllNoteMoney();
                    m_MusicPlay.PlayGameSound(MusicKind.MUSIC_START, false);
                }
                else if(UIButton.current == UIBtn_MaxLineNoteCheck)	//投注最大
                {
                    const int maxPoint = 10;
                    UILb_NoteMoney.text = maxPoint.ToString();
                    ShowSelectLine(25, true);
                    ShowLine(25, true);
                    bStopAni = true;

                    UpdateAllNoteMoney();
                    m_MusicPlay.PlayGameSound(MusicKind.MUSIC_START, false);
                }
                else if(UIButton.current == UIBtn_GuessCardColor)	//猜红色
                {
                    // Guessing needs something to stake: either an uncollected spin win, or the
                    // free-game total while mFreeGame is 4. CancelInvoke stops the tip and
                    // prize-cycle timers before the panel opens, and auto play is switched off.
                    if( (mFreeGame == 4 && 0 < mFreeMoney) || 0 < mWinMoney )
                    {
                        CancelInvoke();
                        ShowColorCard();
                        SwitchStartOrStopAuto(false);
                    }
                    PlayMusic(MusicKind.MUSIC_CARDCOLOR_CLICK);
                }

                if(bStopAni)//动画停止
                {
                    // mCurPlayLineIndex is a byte, so this test only checks for a line below 25,
                    // meaning a prize cycle is running. Changing the bet stops the cycle and
                    // resets the marker to 255.
                    if( 0 <= mCurPlayLineIndex && mCurPlayLineIndex < 25 )
                    {
                        PlayLineAnimationAni(mCurPlayLineIndex, 0);
                        ShowPrizeLine(mPrizeLines[mCurPlayLineIndex], false);
                        mRollLogic.StopAnimations();
                        mCurPlayLineIndex = 255;
                        //自动情况下，点击调整按钮时，滚动一次请求停止
                        if( IsAutoRun() && CanRun() )
                        {
                            SendAskToServer();
                        }
                    }
                }
            }
            if( UIButton.current == UIBtn_StartHelp )
            {
                ShowHelp();
            }
            else if( UIButton.current == UIBtn_StartBank )
            {
                // The bank button opens the rank view through GameManager, but only outside reel
                // runs and settlement.
                if( CanOperate() )
                {
                    GameManager.Instance.GameShowRank();
                }
            }
            else if( UIButton.current == UIBtn_GameSet )
            {
                // Opens the settings prefab if none is tracked yet, otherwise asks to toggle the
                // tracked one.
                if( GO_GameSet == null )
                    ShowGameSet();
                else
                    ShowGameSet(!GO_GameSet.activeSelf);
            }
            else if( UIButton.current == UIBtn_MoneyUint )
            {
                if(IsActiveForPopupList(UIBtn_MoneyUint))
                {
                    m_MusicPlay.PlayGameSound(MusicKind.MUSIC_POPUP, false);
                }
            }
            else if( UIButton.current == UIBtn_AutoList )
            {
                m_MusicPlay.PlayGameSound(MusicKind.MUSIC_POPUP,false);
            }
            else if(UIButton.current == UIBtn_FastAuto)
            {

            }

            // Stopping auto play changes the local buttons and also tells the server with
            // ASS_STOPAUTO.
            if( UIButton.current == UIBtn_StopAuto )
            {
                SwitchStartOrStopAuto(false);
                m_MusicPlay.PlayGameSound(MusicKind.MUSIC_CANCEL,false);

                SendMessageToServer(ASS_MSG_TYPE.ASS_STOPAUTO);
            }
        }

        /// <summary>
        /// 游戏设置按钮
        /// </summary>
        void ShowGameSet(bool bShow = true)
        {
            // CreateGameSet instantiates a new Game_Set prefab under PanelSecond on each call.
            CreateGameSet();
        }

        void CreateGameSet()
        {
            AssetBundle Ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/NGUI/Game_Set.u3d" ));
            GameObject GameSetObj = UnityEngine.Object.Instantiate(Ab.mainAsset) as GameObject;
            // Unload(false) frees the bundle data but keeps the instance just created.
            Ab.Unload(false);
            GameSetObj.transform.parent = PanelSecond.transform;
            GameSetObj.transform.localPosition = Vector3.zero;
            GameSetObj.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// 显示提示对话框
        /// </summary>
        /// <param name="msg">显示的信息</param>
        /// <param name="Delat">显示延迟时间,负数为不自动关闭</param>
        public void ShowBoxMsg(string msg, float Delat = -1,bool bHaveBlackCollider = true)
        {
            // The shared message box is created on first use. LoadingObject runs its callback
            // before it returns, so UI_ShowBox is already set for every later call.
            if(UI_ShowBox == null )
            {
                LoadingObject("/Prefab/NGUI/ShowMsgBox.u3d", true, (obj) => {
                    GameObject showObject = obj as GameObject;
                    UI_ShowBox = showObject.GetComponent<UIShowBox>();
                    UI_ShowBox.transform.parent = this.PanelSecond.transform;
                    UI_ShowBox.transform.localPosition = Vector3.zero;
                    UI_ShowBox.transform.localScale = Vector3.one;
                    UI_ShowBox.ShowBoxMsg(msg, () => { } , false, false, false);
                    UI_ShowBox.gameObject.SetActive(true);
                    // A positive delay hides the box after that many seconds. The default -1 keeps
                    // it open until something else hides it.
                    if (Delat > 0)
                    {
                        Invoke("HideBoxMsg",Delat);
                    }
                },"ShowMsgBox");
            }
            else
            {
                UI_ShowBox.ShowBoxMsg(msg, () => { } , false, false, false);
                UI_ShowBox.gameObject.SetActive(true);
                if (Delat > 0)
                {
                    Invoke("HideBoxMsg", Delat);
                }
            }
        }

        /// <summary>
        /// Same as the overload above, but confirmEvent runs when the box is confirmed. The exit
        /// dialogs and the guess result use it to chain CheckQuitGame or AddMoneyToSelf.
        /// </summary>
        public void ShowBoxMsg(string msg, NGUIButtonEvent.ButtonEvent confirmEvent, float Delat = -1)
        {
            if (UI_ShowBox == null)
            {
                LoadingObject("/Prefab/NGUI/ShowMsgBox.u3d", true, (obj) =>
                {
                    GameObject showObject = obj as GameObject;
                    UI_ShowBox = showObject.GetComponent<UIShowBox>();
                    UI_ShowBox.transform.parent = this.PanelSecond.transform;
                    UI_ShowBox.transform.localPosition = Vector3.zero;
                    UI_ShowBox.transform.localScale = Vector3.one;
                    UI_ShowBox.ShowBoxMsg(msg, confirmEvent, false, false, false);
                    UI_ShowBox.gameObject.SetActive(true);
                    if (Delat > 0)
                    {
                        Invoke("HideBoxMsg", Delat);
                    }
                }, "ShowMsgBox");
            }
            else
            {
                UI_ShowBox.ShowBoxMsg(msg, confirmEvent, false, false, false);
                UI_ShowBox.gameObject.SetActive(true);
                if (Delat > 0)
                {
                    Invoke("HideBoxMsg", Delat);
                }
            }
        }

        /// <summary>
        /// 隐藏消息提示框
        /// </summary>
        void HideBoxMsg()
        {
            // Also hides the short note tip, so one call clears both kinds of message.
            if( UI_ShowBox != null )
            {
                UI_ShowBox.gameObject.SetActive(false);
                GO_Note_Tip.SetActive(false);
            }
        }

        /// <summary>
        /// 显示游戏指南
        /// </summary>
        public void ShowHelp(bool bShow = true)
        {
            // The help panel gets the last spin's per-line odds and prize-line count, so it can
            // mark the lines that paid. SetRunData also refreshes an existing panel after each
            // winning spin.
            if( UI_Help == null )	//没有对象时
            {
                LoadingObject("/Prefab/NGUI/Game_Help.u3d", true, (obj) => {
                    GameObject Obj = obj as GameObject;
                    Obj.transform.parent = this.PanelSecond.transform;
                    Obj.transform.localPosition = Vector3.zero;
                    Obj.transform.localScale = Vector3.one;
                    UI_Help = Obj.GetComponent<UIGameHelp>();
                    UI_Help.ShowHelp(bShow);
                    if( bShow )
                    {
                        UI_Help.ShowPrizePoint(mLineAniPoint, mPrizeLineCount);
                    }

                }, "Game_Help");
            }
            else 
            {
                UI_Help.ShowHelp(bShow);
                if( bShow )
                {
                    UI_Help.ShowPrizePoint(mLineAniPoint, mPrizeLineCount);
                }
            }
        }

        //色值，色子猜测
        public void ShowColorCard(bool bShow = true)
        {
            // The guess button is disabled before the panel shows. The stake is mFreeMoney while
            // mFreeGame is 4, and mWinMoney otherwise.
            if( UI_ColorCard == null )
            {
                LoadingObject("/Prefab/NGUI/Game_DaXiao.u3d", true, (obj) => {
                    GameObject Obj = obj as GameObject;
                    Obj.transform.parent = this.PanelSecond.transform;
                    Obj.transform.localPosition = Vector3.zero;
                    Obj.transform.localScale = Vector3.one;
                    UI_ColorCard = Obj.GetComponent<UIColorCard>();
                    UpdateGuessCardColor(false);
                    if( mFreeGame == 4 ){
                        UI_ColorCard.ShowColorCard(mFreeMoney, bShow);
                    }
                    else{
                        UI_ColorCard.ShowColorCard(mWinMoney, bShow);
                    }
						
                    if (bShow)
                    {
                        HideBoxMsg();
                    }
                }, "Game_DaXiao");
            }
            else
            {
                UpdateGuessCardColor(false);
                if( mFreeGame == 4 ){
                    UI_ColorCard.ShowColorCard(mFreeMoney, bShow);
                }
                else{
                    UI_ColorCard.ShowColorCard(mWinMoney, bShow);
                }
                if( bShow )
                {
                    HideBoxMsg();
                }
            }
        }

        public void ShowNoteTip(string msg, float Delay = 2.0f)
        {
            // Cancels a pending hide first, so a new message stays up for its full Delay and is
            // not cut short by an older timer.
            CancelInvoke("NoteTipInvoke");
            UILabel Lb = GO_Note_Tip.transform.FindChild("Label_Note").gameObject.GetComponent<UILabel>();
            Lb.text = msg;
            GO_Note_Tip.SetActive(true);
            Invoke("NoteTipInvoke", Delay);
        }

        /// <summary>
        /// Idle tips alternate every 3 seconds between entry 0 and a random entry. Random.Range
        /// with ints excludes the upper bound, so the random pick is 1 to 5.
        /// </summary>
        void ShowOdleTip()
        {
            string[] TipText = new string[]{
                "请点击开始！",
                "五个金龙赢取1000倍！",
                "金龙是百搭，可以代替除铜钱和金凤凰以外的任何图标",
                "3个金凤凰出现时赢取10个免费游戏",
                "免费游戏可以重复赢取",
                "3个“累积彩金”发发发！"
            };

            if(mCurTipIndex == 0)
            {
                mCurTipIndex = (byte)UnityEngine.Random.Range(1,TipText.Length);
            }
            else
            {
                mCurTipIndex = 0;
            }

            // During free phases 1 to 3 entry 0 is replaced by the free-game prompt, while the
            // random tips still show on the other turns.
            if(mCurTipIndex == 0 && mFreeGame > 0 && mFreeGame < 4)
            {
                UILb_Tip.text = "免费游戏中，请点击开始！";
            }
            else
            {
                UILb_Tip.text = TipText[mCurTipIndex];
            }

            // Reschedules itself with no end, until a CancelInvoke in SendAskToServer, RollOver,
            // StartShowSinglePrize or SetRunData stops it.
            Invoke("ShowOdleTip", 3.0f);
        }

        /// <summary>
        /// Same alternation as ShowOdleTip, with the good-luck line as entry 0. StartShowRollTip
        /// starts it while the reels run.
        /// </summary>
        void ShowRollTip()
        {
            string[] TipText = new string[]{
                "祝你好运！",
                "五个金龙赢取1000倍！",
                "金龙是百搭，可以代替除铜钱和金凤凰以外的任何图标",
                "3个金凤凰出现时赢取10个免费游戏",
                "免费游戏可以重复赢取",
                "3个“累积彩金”发发发！"
            };

            if(mCurTipIndex == 0)
            {
                mCurTipIndex = (byte)UnityEngine.Random.Range(1,TipText.Length);
            }
            else
            {
                mCurTipIndex = 0;
            }
            UILb_Tip.text = TipText[mCurTipIndex];
            Invoke("ShowRollTip",3.0f);
        }

        void NoteTipInvoke()
        {
            GO_Note_Tip.SetActive(false);
        }
        /// <summary>
        /// 显示转账金额信息
        /// </summary>
        public void ShowBankMoneyInfo(bool bSucess = true)
        {
            Debug.Log("ShowBankMoneyInfo  "+bSucess);

        }


        #endregion

        #region =============PopupList=============
        void OnPopupList()
        {
            UIPopupList PList = UIPopupList.current;
            // Stake changes are accepted only when CanClick_1 allows them. The visible button
            // label is rewritten, then the total bet is recomputed from the new coin size.
            if(UIPopupList.current == UIBtn_MoneyUint.gameObject.GetComponent<UIPopupList>())	//下注按钮
            {
                if(CanClick_1())
                {
                    Debug.Log("PList.value: "+PList.value);
                    UILabel Lb = UIBtn_MoneyUint.gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
                    Lb.text = PList.value;
                    Lb.gameObject.SetActive(false);
                    Lb.gameObject.SetActive(true);
                    UpdateAllNoteMoney();
                }
                
            }
            else if(UIPopupList.current == UIBtn_AutoList.gameObject.GetComponent<UIPopupList>())	//自动按钮
            {
                // Only selections made while a list is open count, so setting the list value from
                // code while closed, as in the SetGameInfo restore, does not start auto play here.
                if(UIPopupList.isOpen)
                {
                    string value = PList.value;
                    // Any text other than the three entries leaves the mode at NORMAL. Both fast
                    // and hang-up auto also switch the roll logic to stopping by itself.
                    mAutoMode = AutoMode.AUTO_MODE_NORMAL;
                    if(value == "自动")
                    {
                        mAutoMode = AutoMode.AUTO_MODE_AUTO;
                    }
                    else if(value == "快速自动")
                    {
                        mAutoMode = AutoMode.AUTO_MODE_FASTAUTO;
                        mRollLogic.SetAutoStop(true,false);
                    }
                    else if(value == "挂机自动")
                    {
                        mAutoMode = AutoMode.AUTO_MODE_HANDUP_AUTO;
                        mRollLogic.SetAutoStop(true, false);
                    }
                    if(mAutoMode != AutoMode.AUTO_MODE_NORMAL)
                    {
                        SwitchStartOrStopAuto(true);	//自动开关
                        // Auto play starts at once if a spin is allowed. A pending win is
                        // collected first, and mClickStartRun then starts the spin.
                        if(CanRun() && IsAutoRun(false))
                        {
                            if( mWinMoney > 0)
                            {
                                mClickStartRun = true;
                                mWinStayTick = 0;
                                AddMoneyToSelf();
                            }
                            else
                            {
                                IsAutoRun(true);
                                SendAskToServer();
                            }
                        }
                    }
                }
            }
            if( UIPopupList.isOpen )
            {
                m_MusicPlay.PlayGameSound(MusicKind.MUSIC_SELECT,false);
            }

        }
        #endregion

        #region =============滚动==============
        void OnGuessCardColor()
        {

        }

        void OnSwitchMoneyUint()
        {

        }

        void OnAutoRun()
        {

        }



        #endregion

        #region ==========退出游戏===============
        void OnBtnLine()
        {
            // Line buttons obey the same lock as the other bet buttons.
            if(!CanClick_1())
                return;
            string Name = UIButton.current.name;
            Name = Name.Substring(Name.LastIndexOf('_') + 1);
            int curIndex = 0;
            // "Line_7" gives 7 lines. A name without a number gives 0, which unselects every line
            // and shows a count of 0.
            if(!int.TryParse(Name,out curIndex))
            {
                curIndex = 0;
            }
            ShowSelectLine(curIndex, true);
            ShowLine(curIndex, true);

            // Picking lines stops a running prize-line cycle, the same way the bet buttons do.
            if(0 <= mCurPlayLineIndex && mCurPlayLineIndex < 25)
            {
                mRollLogic.StopAnimations();
                mCurPlayLineIndex = 255;
            }
        }

        void OnBtnGameExit()
        {
            ShowBoxMsg("你正在游戏中，确定要退出来吗？", () =>
            {
                CheckQuitGame();
            });
        }

        public void CheckQuitGame()
        {
            // The server is told that the player left before the game manager tears the game down.
            SendMessageToServer(ASS_MSG_TYPE.ASS_PLAYER_LEFT);
            m_GameManager.GameBase_QuitGame();
        }

        void OnBtnGameSet()
        {

        }


        #endregion

        #region =============通用功能函数==============
        /// <summary>
        /// Wraps forward within 0 to nSize - 1: NextIndex(24, 25) is 0. nSize 0 logs and returns 0.
        /// </summary>
        int NextIndex(int CurIndex, int nSize)
        {
            if(nSize != 0)
            {
                return (CurIndex + 1) % nSize;
            }
            else
            {
                Debug.Log("NextIndex  Index="+CurIndex);
            }
            return 0;
        }

        int PreIndex(int CurIndex, int nSize)
        {
            if(nSize != 0)
            {
                // Adding nSize before the modulo keeps the result from going negative: PreIndex(0,
                // 25) is 24.
                return (CurIndex - 1 + nSize) % nSize;
            }
            else
            {
                Debug.Log("NextIndex  Index="+CurIndex);
            }
            return 0;
        }
        #endregion

        #region ==========服务器交互==================
        public void SetGameInfo_1(byte[] Data)
        {
            // Keeps the resume details (reset flag, free games left, win and auto kind), with the
            // win converted to client units. The next SetGameInfo applies them if mReset is set.
            GameInfo_1_2 Info = DataParse.BytesToStruct<GameInfo_1_2>(Data);
            Info.mWinMoney = CommonManager.GoldRateSToC(Info.mWinMoney);
            mGameInfo1.mReset = Info.mReset;
            mGameInfo1.mFreeGameCount = Info.mFreeGameCount;
            mGameInfo1.mWinMoney = Info.mWinMoney;
            mGameInfo1.mAutoKind = Info.mAutoKind;
        }

        //设置界面数据
        public void SetGameInfo(byte[] Data)
        {
            // A packet of the wrong size is dropped, because BytesToStruct would map the fields
            // wrongly.
            if(Data.Length != DataParse.GetStructLength<GameInfo>())
            {
                Debug.LogError("SetGameInfo Not Same Size");
                return;
            }
            GameInfo Info = DataParse.BytesToStruct<GameInfo>(Data);
            // Every money value from the server goes through GoldRateSToC here, and
            // SendAskToServer converts the stake back with GoldRateCToS.
            Info.mMoney = CommonManager.GoldRateSToC(Info.mMoney);
            InitInterface();
            mGameState = GameState.PLAY_STATE_SELECTLINE;
            // mRoomLimit is set before UpdateSelfMoney runs, because that method compares the
            // balance against it.
            mRoomLimit = CommonManager.GoldRateSToC(Info.mRoomLessMoney);
            UILb_NoteMoney.text = Info.mNotePoint.ToString();

            UpdateSelfMoney(Info.mMoney);
            mMoney = Info.mMoney;

            mPoolBig.text = FormatNumber(CommonManager.GoldRateSToC(Info.mPoolMoney[0]));
            mPoolMiddle.text = FormatNumber(CommonManager.GoldRateSToC(Info.mPoolMoney[1]));
            mPoolSmall.text = FormatNumber(CommonManager.GoldRateSToC(Info.mPoolMoney[2]));

            mRollMoneyTime = Info.mRollMoneyTime;
            mRollWinMoneyTime = Info.mRollWinMoneyTime;


            // Copies exactly 48 odds. A shorter Info.mPoint would make Array.Copy throw.
            Array.Copy(Info.mPoint,mAnimationPoint,mAnimationPoint.Length);

            mRollLogic.InitAnimation(Info.mInitPrize);

            //更新筹码显示
            UIPopupList PList = UIBtn_MoneyUint.gameObject.GetComponent<UIPopupList>();
            // The coin-size list is rebuilt from the server's values. Entries of zero or less are
            // skipped, and the list's selection is set to the base coin size.
            PList.Clear();
            
            Info.mBaseChouma = CommonManager.GoldRateSToC(Info.mBaseChouma);
            PList.value = Info.mBaseChouma.ToString();
            for(int i = 0; i < Info.NoteMoney.Length; i++)
            {
                if(0 < Info.NoteMoney[i])
                {
                    Info.NoteMoney[i] = CommonManager.GoldRateSToC(Info.NoteMoney[i]);
                    PList.AddItem(Info.NoteMoney[i].ToString());
                }				
            }

            // Drops every pending timer from before this packet, then starts the idle tips after 1
            // second.
            CancelInvoke();
            Invoke("ShowOdleTip",1.0f);

            ShowLine(Info.mLineCount,true);

            if(mGameInfo1.mFreeGameCount > 0)
            {
                Debug.LogError("Money="+Info.mMoney+",WinMoney="+mGameInfo1.mWinMoney+",mFreeGameCount="+mGameInfo1.mFreeGameCount);
            }

            // mReset marks a return to a game left mid-play: the win label, the free-game total,
            // the free games left and the auto mode are brought back.
            if( mGameInfo1.mReset > 0 )
            {
                UILb_WinMoney.text = mGameInfo1.mWinMoney.ToString();
                mFreeMoney = mGameInfo1.mWinMoney;
                mFreeGameCount = mGameInfo1.mFreeGameCount;
                mAutoMode = (AutoMode)mGameInfo1.mAutoKind;

                // Auto play resumes with an immediate spin only when it can be paid for. This runs
                // before mFreeGame is set to 2, so the normal money check still applies.
                if(mGameInfo1.mAutoKind > 0 && CanOperate() && CheckMoney())
                {
                    IsAutoRun(true);
                    SendAskToServer();
                }

                //如果是免费中中途退出情况下
                if(mFreeGameCount > 0)
                {
                    // With free games left, phase 2 lets CanRun skip the money check and blocks
                    // bet changes.
                    mFreeGame = 2;
                }

                UIPopupList PopupList = UIBtn_AutoList.gameObject.GetComponent<UIPopupList>();
                if( PopupList != null )
                {
                    //设置自动
                    if(mAutoMode == AutoMode.AUTO_MODE_AUTO)
                    {
                        PopupList.value = "自动";
                    }
                    else if(mAutoMode == AutoMode.AUTO_MODE_FASTAUTO)
                    {
                        PopupList.value = "快速自动";
                        mRollLogic.SetAutoStop(true,false);
                    }
                    else if(mAutoMode == AutoMode.AUTO_MODE_HANDUP_AUTO)
                    {
                        PopupList.value = "挂机自动";
                        mRollLogic.SetAutoStop(true, false);
                    }
                    if(mAutoMode != AutoMode.AUTO_MODE_NORMAL)
                    {
                        SwitchStartOrStopAuto(true);	//自动开关
                    }
                }


            }
            else
            {
                UILb_WinMoney.text = "0";
            }

            // Cleared after use, so a later room-info packet does not restore the same session
            // again.
            mGameInfo1.mReset = 0;
            mGameInfo1.mFreeGameCount = 0;
            mGameInfo1.mWinMoney = 0;
            mGameInfo1.mAutoKind = 0;
        }

        //更新彩池数据
        public void UpdatePool(byte[] MainData)
        {
            // Pool labels are refreshed from the server's three pool values: big, middle, small.
            PoolInfo Info = DataParse.BytesToStruct<PoolInfo>(MainData);

            mPoolBig.text = FormatNumber(CommonManager.GoldRateSToC(Info.Money[0]));
            mPoolMiddle.text = FormatNumber(CommonManager.GoldRateSToC(Info.Money[1]));
            mPoolSmall.text = FormatNumber(CommonManager.GoldRateSToC(Info.Money[2]));
        }


        //查询器牌局数据
        public void UpdateUserCard(byte[] MainData)
        {
            int MsgStructL = DataParse.GetStructLength<UserCard>();
            // The packet is a UserCard header followed by nCount history bytes. For nCount 10 and
            // 20 extra bytes, the first 10 extra bytes are kept.
            if(MainData.Length < MsgStructL)
            {
                Debug.Log("UpdateUserCard error "+MsgStructL + " " + MainData.Length);
                return;
            }

            byte[] MPData = new byte[MsgStructL];
            Array.Copy(MainData,0,MPData,0,MsgStructL);
            UserCard CardInfo = DataParse.BytesToStruct<UserCard>(MPData);
            int FreeL = MainData.Length - MsgStructL;
            if(CardInfo.nCount <= 0 || FreeL < CardInfo.nCount)
            {
                Debug.Log("UpdateUserCard error "+ FreeL + " " + CardInfo.nCount);
                return;
            }
            byte[] FrwehData = new byte[FreeL];
            Array.Copy(MainData, MsgStructL, FrwehData, 0, FreeL);

            mColorHistory.Clear();

            for(int i = 0; i < CardInfo.nCount; i++)
            {
                mColorHistory.Add(FrwehData[i]);
            }
        }

        public void SwitchStartOrStop(bool bStop)
        {
            // true shows Stop in place of Go; false shows Go again.
            UIBtn_Stop.gameObject.SetActive(bStop);
            UIBtn_Go.gameObject.SetActive(!bStop);
        }

        public void StartUpGoBtn(bool bFlag = true)
        {
            // Enabling Go again after it was disabled also turns auto play off, so a balance
            // refill does not start auto play again without the player.
            if(bFlag && !UIBtn_Go.isEnabled)//没钱时，关闭自动
            {
                SwitchStartOrStopAuto(false);
            }
            UIBtn_Go.isEnabled = bFlag;
            UIBtn_AutoList.isEnabled = bFlag;
        }

        /// <summary>
        /// true shows the stop-auto button in place of the auto list. false also resets the loop
        /// counters, switches the roll logic back to manual stopping, hides fast auto and sets the
        /// mode to NORMAL.
        /// </summary>
        void SwitchStartOrStopAuto(bool bStop)
        {
            Debug.Log("SwitchStartOrStopAuto bStop="+bStop);
            UIBtn_StopAuto.gameObject.SetActive(bStop);
            UIBtn_AutoList.gameObject.SetActive(!bStop);
            if(!bStop)
            {
                //切换自动
                mCurLoopCount = 0;
                mLoopMaxCount = 0;
                mRollLogic.SetAutoStop(false, true);
                UIBtn_FastAuto.gameObject.SetActive(false);
                mAutoMode = AutoMode.AUTO_MODE_NORMAL;
            }
        }

        public int GetUserNotMoney()
        {
            int UserNote = 0;
            // Reads the total bet from its label. Text that is not a number gives 0.
            int.TryParse(UILb_AllNoteMoney.text, out UserNote);
            return UserNote;
        }

        public void UpdateUserInfo()
        {
            //如果只有银行打开状态下，钱同步到银行
            if( UI_Bank != null && UI_Bank.gameObject.activeSelf )
            {
                ShowBankMoneyInfo();
                mMoney = m_GameManager.MyUserInfo.iMoney;
                UpdateSelfMoney();
            }
            else if( CanOperate() )
            {
                // Otherwise the balance changes only outside a spin, and the label waits while a
                // win is pending so the count-up into the balance is not overwritten.
                mMoney = m_GameManager.MyUserInfo.iMoney;
                if( mWinMoney <= 0 )//赢钱显示，还没有加到身上时不更新
                    UpdateSelfMoney();
            }
        }

        public void SetRunData(byte[] Data)
        {
            // A reply of the wrong size is dropped, and the retry timer keeps running.
            if(Data.Length != DataParse.GetStructLength<StartAskResulttag2>())
                return;

            // A reply arrived, so the pending resend is cancelled. Any pool animation still on
            // screen is closed right away.
            if( IsInvoking("DelaySendAskToServer") )
            {
                CancelInvoke("DelaySendAskToServer");
            }
            StartCoroutine(OverPoolAnimation(0));

            StartAskResulttag2 Info = DataParse.BytesToStruct<StartAskResulttag2>(Data);

            //继续发送消息请求
            if(Info.mState == 2 || Info.mState == 1)
            {
                NGUIDebug.Log("游戏获取数据 失败! mState="+Info.mState);
                if(Info.mState == 1 && mMoney < mRoomLimit)	
                {	
                    StartUpGoBtn(false);
                    mGameState = GameState.PLAY_STATE_SELECTLINE;
                }
                else if(Info.mState == 2 && mSendAskToSerFlag > 0)
                {	
                    ShowBoxMsg("数据异常，请退出重进", () =>
                    {
                        CheckQuitGame();
                    });
                }
                else
                {
                    mGameState = GameState.PLAY_STATE_SELECTLINE;
                    SwitchStartOrStopAuto(false);
                }
                return;
            }
            Info.mNotePoint = CommonManager.GoldRateSToC(Info.mNotePoint);
            Info.mWinPool = CommonManager.GoldRateSToC(Info.mWinPool);
            Info.mWinPoint = CommonManager.GoldRateSToC(Info.mWinPoint);
            Info.mWinMoney = CommonManager.GoldRateSToC(Info.mWinMoney);
            Info.mMoney = CommonManager.GoldRateSToC(Info.mMoney);
            Info.mFreeWinMoney = CommonManager.GoldRateSToC(Info.mFreeWinMoney);
            NGUIDebug.Log("游戏获取数据 成功! mState="+Info.mState + "，获得的免费总钱数：" +Info.mFreeWinMoney);
            // Reset for the new result: the retry counter, sound handles, count-up and the
            // click-to-continue flag.
            mSendAskToSerFlag = 0;
            mPoolMusicId = -1;
            mRollMusicId = -1;
            mWinMoneyLoopCount = 0;
            mWinMoneyLoopUint = 0;

            mClickStartRun = false;
            mWinStayTick = 0;

            // UpdateSelfMoney shows the interim balance (minus the stake, plus any pool win).
            // mMoney is replaced by the server's balance a few lines later, and RollNumber_Dec
            // shows that value when the count-down ends.
            mMoney -= Info.mNotePoint;
            mMoney += Info.mWinPool;
            mFreeGame = Info.mFreeGame;
            UpdateSelfMoney();
            mWinPoint = Info.mWinPoint;
            // Fixed copy sizes: 25 lines x 5 animation bytes, 25 prize-line indices, 15 reel stops
            // and 25 line wins. Shorter arrays in the reply would make Array.Copy throw.
            Array.Copy(Info.mLineAniCount,mLinePrizeAni,125);
            Array.Copy(Info.mPrizeLine,mPrizeLines,25);
            Array.Copy(Info.mAnimation,mAnimation,15);
            Array.Copy(Info.mLineAniMoney,mLineAniMoney,25);

            mPrizeLineCount = Info.mPrizeLineCount;

            this.mWinMoney = Info.mWinMoney;
            this.mMoney = Info.mMoney;
            // The shared user info is updated as well, so UpdateUserInfo reads the new balance.
            m_GameManager.MyUserInfo.iMoney = this.mMoney;
            Debug.Log("中奖路线数目："+mPrizeLineCount+"，赢的钱："+mWinMoney);
            this.mFreeMoney = Info.mFreeWinMoney;
            this.mFreeGameCount = Info.mFreeGameCount;
            this.mLiveTongQian = Info.mExitTongQian;
            this.mFreeGameLineIndex = Info.mEdictLineIndex;
            StartShowRollTip();
            // Outside free games the win label starts from 0. During free phases it keeps its
            // value, which RollNumber then replaces with the running free total.
            if(mFreeGame == 0)
            {
                UILb_WinMoney.text = "0";
            }
            HideCeterWinMoney();
            SwitchStartOrStop(true);
            Array.Copy(Info.mLineAniPoint,mLineAniPoint,mLineAniPoint.Length);
            if(UI_Help != null && 0 < mPrizeLineCount)	//及时次新中奖赔率
            {
                UI_Help.ShowPrizePoint(mLineAniPoint, mPrizeLineCount);
            }
            
            CancelInvoke("ShowOdleTip");
            // The state is set before StartRun, so Update starts advancing the reels on the next
            // frame.
            this.mGameState = GameState.PLAY_STATE_ROLL;
            mRollLogic.SetPrize(Info.mAnimation,Info.mEdictState, mFreeGame > 1);
            mRollLogic.StartRun();
            mPlayPoolAni = false;

            // The stake list is locked for the run. RollOver or RollNumber unlock it again unless
            // a free sequence is still going.
            this.SetPopupListEvent(UIBtn_MoneyUint,false);

            // The last free round ends auto play unless the mode is hang-up. A server
            // multiple-stop flag does the same.
            if( mFreeGame == 4 && mAutoMode != AutoMode.AUTO_MODE_HANDUP_AUTO ){
                SwitchStartOrStopAuto(false);
            }

            if(0 < Info.mMultipleStop && mAutoMode != AutoMode.AUTO_MODE_HANDUP_AUTO)//赢钱倍数
            {
                SwitchStartOrStopAuto(false);
            }
        }

        public void NoMoneyNoteGame()
        {
            // Outside free games the notice closes itself after 2 seconds, and the separate
            // 2-second Invoke quits even if the box is never confirmed.
            if(mFreeGame <= 0)
            {
                ShowBoxMsg("对不起，您的游戏的游戏币不足！",()=>{
                    QuitGame();
                }, 2.0f);
                Invoke("QuitGame",2.0f);
            }
        }

        public void QuitGame()
        {
            GameManager_12101100.Instance.GameBase_QuitGame();
        }

        void StartShowRollTip()
        {
            // With free games left the count is shown first, and the random tips start 3 seconds
            // later. Otherwise index 1 makes the next ShowRollTip call show the good-luck line.
            if(0 < mFreeGameCount)
            {
                this.mCurTipIndex = 0;
                if(mFreeGameCount == 1)
                {
                    UILb_Tip.text = "最后一次免费游戏，祝你好运!";
                }
                else
                {
                    UILb_Tip.text = "剩" + mFreeGameCount + "次免费游戏，祝你好运!"; 
                }
                Invoke("ShowRollTip",3.0f);
            }
            else
            {
                this.mCurTipIndex = 1;
                ShowRollTip();
            }
        }

        //设置猜色值信息
        public void SetColorCardData(byte[] Data)
        {
            // All money fields are converted to client units before the panel gets them.
            GuessColorCard Info = DataParse.BytesToStruct<GuessColorCard>(Data);
            Info.mWinMoney = CommonManager.GoldRateSToC(Info.mWinMoney);
            Info.mMoney = CommonManager.GoldRateSToC(Info.mMoney);
            Info.mWinMoney2 = CommonManager.GoldRateSToC(Info.mWinMoney2);
            UI_ColorCard.SetColorCardData(Info);
            // mState above 1 ends the guessing. With a total win, the win is read back from the
            // label and collected once the box is confirmed; otherwise the pending win is dropped
            // and the balance label refreshed.
            if(1 < Info.mState)
            {
                mMoney = Info.mMoney;
                if(0 < Info.mWinMoney2)
                {
                    long.TryParse(UILb_WinMoney.text, out mWinMoney);
                    ShowBoxMsg("猜大小总赢: " + Info.mWinMoney2, () => 
                    {
                        AddMoneyToSelf();
                    },2.0f);
                }
                else
                {
                    mWinMoney = 0;
                    UpdateSelfMoney();
                }
            }
        }

        //猜测大小错误值
        public void SetGuessColorError(byte[] Data)
        {
            GuessColorError Info = DataParse.BytesToStruct<GuessColorError>(Data);
            // The guess panel is re-armed only when it is still visible and the server reports a
            // nonzero error state.
            if( UI_ColorCard != null && Info.mState > 0 && UI_ColorCard.gameObject.activeSelf)
            {
                UI_ColorCard.ActiveGuessColor();
            }
        }
        #endregion

        #region ============投注总额度==================
        void UpdateAllNoteMoney()
        {
            // Total bet = points per line x lines x coin size, for example 10 x 25 x 100 = 25000.
            // int.Parse throws if either label holds text that is not a number.
            UILb_AllNoteMoney.text = (int.Parse(UILb_NoteMoney.text) * int.Parse(UILb_LineCount.text) * GetBaseChouma()).ToString();
        }
        #endregion

        #region =============投注选择函数==============
        bool IsAutoRun(bool bInc = true)
        {
            // True for every mode except AUTO_MODE_NORMAL.
            bool rtv = false;
            if( mAutoMode == AutoMode.AUTO_MODE_NORMAL ){
                rtv = false;
            }
            else
            {
                rtv = true;
            }
            return rtv;
        }




        void SwitchLineBtnState( int Index, bool bSelect )
        {
            // Indices above 25 are refused. A value of 0 passes this check, but ShowLine never
            // passes 0 because it loops from 1.
            if(Index < 0 || Index > 25)
            {
                return;
            }
            GameObject Line_Obj = LineGroup.transform.FindChild("Line_"+Index).gameObject;
            UIButton UIButton_Line = Line_Obj.GetComponent<UIButton>();
            string path = "UI_Game_Line" + Index.ToString().PadLeft(2, '0') + (bSelect?"_N" : "_U" );
            UIButton_Line.normalSprite = path;
            UIButton_Line.hoverSprite = path;
        }

        /// <summary>
        /// 显示选择的选择线数
        /// </summary>
        /// <param name="LineCount">显示的数量</param>
        /// <param name="bUpdateLine">更新选择线数目</param>
        void ShowLine(int LineCount,bool bUpdateLine)
        {
            Debug.Log("ShowLine "+LineCount);
            //选择线数不正确情况
            if(LineCount < 0 || 25 < LineCount) 
            {
                return;
            }

            //切换选择线的颜色
            for (int i = 1; i <= 25; i++)
            {
                SwitchLineBtnState(i, i <= LineCount);
            }

            //更新选择注线数
            if(bUpdateLine)
            {
                UILb_LineCount.text = LineCount.ToString();
                UpdateAllNoteMoney();
            }
            // At 25 lines the checked max button replaces the plain one.
            bool bCheckMax = ((int)LineCount == 25);
            UIBtn_MaxLineNote.gameObject.SetActive(!bCheckMax);
            UIBtn_MaxLineNoteCheck.gameObject.SetActive(bCheckMax);
        }
        #endregion

        #region ==========滚动相关函数===============

        //是否能按开始操作按钮
        bool CanRun(bool bShow = true)
        {
            if(!CanOperate())
                return false;

            // Free phases 1 to 3 need no money, so they can always run once input is allowed.
            if(1 <= mFreeGame && mFreeGame < 4)
            {
                return true;
            }

            //如果钱不够投注，弹出错误
            if(!CheckMoney())
            {
                // bShow false skips the message, as in the automatic checks in ShowSinglePrize.
                // Auto play is switched off in both cases.
                if(bShow) 
                {
                    if(mMoney >= mRoomLimit)
                        ShowBoxMsg("你的游戏币不足！");
                    else
                        ShowBoxMsg("你的游戏币低于房间限制！");
                }
                mLoopMaxCount = 0;
                mCurLoopCount = 0;
                SwitchStartOrStopAuto(false);
                return false;
            }
            return true;
        }

        void SendAskToServer()
        {
            // Order matters: the prize cycle and line display are cleared, the state moves to
            // SHOWACCTOUN so input stops, and CancelInvoke drops the tip, prize-cycle and
            // box-hiding timers before the request goes out.
            mCurPlayLineIndex = 255;
            mRollLogic.StopAnimations();
            ShowPrizeLine(-1,true);
            ShowSelectLine(-1,true);

            mGameState  = GameState.PLAY_STATE_SHOWACCTOUN;

            CancelInvoke();

            HideBoxMsg();

            StartAsktag Info;
            Info = new StartAsktag();
            Info.mDeskStation = (byte)m_GameManager.MyUserInfo.iDeskStation;
            Info.mLineCount = (byte)(int.Parse(UILb_LineCount.text));
            // The coin size goes back to server units. The line count is read from the label and
            // cast to a byte.
            Info.mNotePoint = CommonManager.GoldRateCToS(GetBaseChouma());
            Info.mPoint = GetBasePoint();
            Info.mAutoPlay = (byte)mAutoMode;
            Info.mphone = 1;

            // Counts this send for the resend limit. If no reply arrives within 3 seconds,
            // DelaySendAskToServer tries again.
            mSendAskToSerFlag++;
            UpdateGuessCardColor(false);

            PlayFreeGameAni(false);
            SendMessageToServer(Info,ASS_MSG_TYPE.ASS_PLAYER_ASK);
            NGUIDebug.Log("发送滚轮数据请求！");
            Invoke("DelaySendAskToServer",3.0f);
        }

        void DelaySendAskToServer()
        {
            // Limits the resends. The first send sets the count to 1; this timer makes it 2 and
            // resends, which makes it 3; the next timer makes it 4 and stops. That gives two sends
            // in all.
            mSendAskToSerFlag++;
            if(mSendAskToSerFlag <= 3)
            {
                SendAskToServer();
            }

        }

        //验证滚动后是否有中奖
        bool CheckPrize()
        {
            // A win counts only if some prize line index is below the number of selected lines.
            int LineCount = Int32.Parse(UILb_LineCount.text);
            for(int i = 0;i < mPrizeLineCount;i++)
            {
                if(mPrizeLines[i] < LineCount)
                {
                    return true;
                }
            }
            return false;
        }

        void PlayLineAnimationAni(byte LineIndex,int PlayCount)
        {
            // PlayCount picks the two flags: 1 gives (true, false) for a single play in the cycle,
            // and 0 gives (false, true) to stop a line. The block for a line starts at LineIndex *
            // 5.
            if (0 < mLiveTongQian)//退出游戏，最后一次操作，金币场中显示铜钱图标
            {
                // When leaving a copper-coin round (mLiveTongQian above 0 in phase 1 or 3), the
                // second-to-last prize line shows the coin animation with its odds and the last
                // line with odds 0.
                if (mFreeGame == 1 || mFreeGame == 3)	//第一场的铜钱
                {
                    if (LineIndex == mPrizeLineCount - 2)
                    {
                        mRollLogic.PlayCoinAnimation(mLinePrizeAni, LineIndex * 5, GetAnimationPoint(mLineAniPoint[LineIndex]), PlayCount > 0 ? true : false, PlayCount > 1 || PlayCount == 0 ? true : false);
                    }
                    else if (LineIndex == mPrizeLineCount - 1)
                    {
                        mRollLogic.PlayCoinAnimation(mLinePrizeAni, LineIndex * 5, 0, PlayCount > 0 ? true : false, PlayCount > 1 || PlayCount == 0 ? true : false);
                    }
                    else
                    {
                        mRollLogic.PlayLineAnimation(mLinePrizeAni, LineIndex * 5, mPrizeLines[LineIndex], GetAnimationPoint(mLineAniPoint[LineIndex]), PlayCount > 0 ? true : false, PlayCount > 1 || PlayCount == 0 ? true : false);
                    }
                }
                else 						//金币场
                {
                    // When leaving in other phases, only the last prize line uses the coin
                    // animation.
                    if (LineIndex == mPrizeLineCount - 1)
                    {
                        mRollLogic.PlayCoinAnimation(mLinePrizeAni, LineIndex * 5, GetAnimationPoint(mLineAniPoint[LineIndex]), PlayCount > 0 ? true : false, PlayCount > 1 || PlayCount == 0 ? true : false);
                    }
                    else
                    {
                        mRollLogic.PlayLineAnimation(mLinePrizeAni, LineIndex * 5, mPrizeLines[LineIndex], GetAnimationPoint(mLineAniPoint[LineIndex]), PlayCount > 0 ? true : false, PlayCount > 1 || PlayCount == 0 ? true : false);
                    }
                }
            }
            else //正常游戏
            {
                if (mFreeGame == 1 || mFreeGame == 3)	//铜钱场
                {
                    // In copper-coin rounds the last prize line shows coins without odds, and the
                    // other lines show their normal line animation.
                    if (LineIndex == mPrizeLineCount - 1)
                    {
                        mRollLogic.PlayCoinAnimation(mLinePrizeAni, LineIndex * 5, 0, PlayCount > 0 ? true : false, PlayCount > 1 || PlayCount == 0 ? true : false);
                    }
                    else
                    {
                        mRollLogic.PlayLineAnimation(mLinePrizeAni, LineIndex * 5, mPrizeLines[LineIndex], GetAnimationPoint(mLineAniPoint[LineIndex]), PlayCount > 0 ? true : false, PlayCount > 1 || PlayCount == 0 ? true : false);
                    }
                }
                else                       //金币场
                {
                    mRollLogic.PlayLineAnimation(mLinePrizeAni, LineIndex * 5, mPrizeLines[LineIndex], GetAnimationPoint(mLineAniPoint[LineIndex]), PlayCount > 0 ? true : false, PlayCount > 1 || PlayCount == 0 ? true : false);
                }
            }
        }

        void PlayLineAnimationAniBackCall()
        {

        }


        public int PlayMusic(MusicKind Kind, bool bLoop = false)
        {
            // Returns the sound handle, or -1 without a player, so callers such as ShowPoolTipInt
            // can store it and stop it later.
            if(m_MusicPlay != null)
                return m_MusicPlay.PlayGameSound(Kind, bLoop);
            return -1;
        }

        void ShowPrizeLine(int PrizeIndex,bool bShow = true)
        {
        }

        void ShowSelectLine(int LineCount, bool bShow = true)
        {
            // -1 hides all 25 line markers, which SendAskToServer uses before each spin.
            if(LineCount == -1)
            {
                //全部隐藏
                for(int i =1; i <= 25; i++)
                {
                    PrizeLineGroup.transform.FindChild("Lian_"+i).gameObject.SetActive(false);
                }
                return;
            }
            int CurLinecount = Int32.Parse(UILb_LineCount.text);
            if(!PrizeLineGroup.transform.FindChild("Lian_"+CurLinecount).gameObject.activeSelf)
            {
                //全部显示
                for(int i =1; i <= CurLinecount; i++)
                {
                    PrizeLineGroup.transform.FindChild("Lian_"+i).gameObject.SetActive(true);
                }
            }
            Debug.Log("ShowSelectLine  LineCount="+LineCount + " CurLineCount="+CurLinecount);
            // Only the difference changes. From 10 to 15, markers 11 to 15 turn on; from 10 to 5,
            // markers 10 down to 6 turn off.
            if(CurLinecount < LineCount)
            {
                //逐一打开
                for(int i = CurLinecount + 1; i <= LineCount; i++)
                {
                    PrizeLineGroup.transform.FindChild("Lian_"+i).gameObject.SetActive(true);
                }
            }
            else if(CurLinecount > LineCount)
            {
                //逐一关闭
                for(int i = CurLinecount; i > LineCount; i--)
                {
                    PrizeLineGroup.transform.FindChild("Lian_"+i).gameObject.SetActive(false);
                }
            }
        }

        int GetAnimationPoint(int AniPoint)
        {
            // Odds values of 0 or less mean no odds. Otherwise the low four bits choose a group of
            // four and the high bits an offset: 35 gives (35 % 16) * 4 + 35 / 16 - 2 = 12 + 2 - 2
            // = 12.
            if(AniPoint <= 0)
            {
                return 0;
            }
            return mAnimationPoint[(AniPoint % 16) * 4 + AniPoint / 16 - 2];
        }

        int GetPrizePoint()
        {
            // Adds the odds of the first mPrizeLineCount lines. RollOver, RollNumber and
            // PlayPrizeMusic use the sum to choose the effects.
            int Point = 0;
            for(int i = 0; i < mPrizeLineCount; i++)
            {
                Point += GetAnimationPoint(mLineAniPoint[i]);
            }
            return Point;
        }

        void RollOver()
        {
            // SHOWACCTOUN ends the ROLL branch in Update and blocks input. CancelInvoke stops the
            // roll tips.
            this.mGameState  = GameState.PLAY_STATE_SHOWACCTOUN;
            CancelInvoke();

            // Free phase 4 goes back to the base music, and phases 1 to 3 play the free-game
            // music.
            if(mFreeGame == 4)
            {
                PlayBackgroundMusic(true);
            }
            else if( 0 < mFreeGame )
            {
                PlayBackgroundMusic(false);
            }

            Debug.Log("滚动结束："+mPrizeLineCount+"，"+mWinMoney);
            if(0 < mPrizeLineCount)//如果有中奖
            {
                //中奖动画展示
                mRollLogic.CheckPrize();
                // Sets up the count-up. With the default 1 s and 0.1 s steps there are 10 steps,
                // so a win of 1234 climbs by 123 per step and the last step shows the exact 1234.
                // A win of 5 uses 5 steps of 1.
                mWinMoneyLoopUint = mWinMoney;
                float Count = (float)mRollWinMoneyTime / (float)mRollTimeUint;
                mWinMoneyLoopCount = (int)Count;
                if( mWinMoney > 0 && mWinMoney < mWinMoneyLoopCount )
                {
                    mWinMoneyLoopCount = mWinMoney;
                }
                mWinMoneyLoopUint = mWinMoney  / mWinMoneyLoopCount;
                UILb_Tip.text = UnityEngine.Random.Range(0,100)<50? "恭喜中奖" : "你真幸运";

                //播放中奖音效
                m_MusicPlay.PlayGameSound(MusicKind.MUSIC_WIN,false);

                // Wins with odds get the big animation first, and its end starts the prize-line
                // cycle. If the animation cannot play, the cycle starts at once. Wins without odds
                // go straight to the cycle.
                int PrizePoint = GetPrizePoint();
                if(0 < PrizePoint)
                {
                    if( !PlayPrizeAnimation() )
                    {
                        OverPlayPrizeAnimation();
                        Debug.Log("PlayPrizeAnimation() = false");
                    }
                    PlayPrizeMusic();
                }
                else
                    StartShowSinglePrize();
                //开始钱增加
                Invoke("RollNumber",mRollTimeUint);
            }
            else	//滚动无中奖
            {
                // No win: the balance is refreshed and the state returns to SELECTLINE. In free
                // phase 4 with a free total, the guess button is armed.
                Debug.Log(" RollOver  Prize Fail! ");
                UpdateSelfMoney(mMoney);
                if( mFreeGame == 4 && 0 < mFreeMoney )
                {
                    UpdateGuessCardColor(true);
                }
                mGameState = GameState.PLAY_STATE_SELECTLINE;
                bool bInvokeAuto = false;
                // Auto play spins again after 0.35 s, except for hang-up auto at the end of a free
                // sequence, which waits 3 s below so the total can be seen.
                if(IsAutoRun(true) && (mFreeGame != 4 || mAutoMode != AutoMode.AUTO_MODE_HANDUP_AUTO))
                {
                    Invoke("AutoRun",0.35f);
                    bInvokeAuto = true;
                }
                else
                {
                    mCurTipIndex = 1;
                    Invoke("ShowOdleTip",1.0f);
                }

                if( mFreeGame == 4 )
                {
                    if(0 < mFreeMoney)
                    {
                        // The free-game total box closes after 3 s with auto play and after 5 s
                        // without it.
                        ShowBoxMsg("免费游戏总赢: " + mFreeMoney, bInvokeAuto ? 3f : 5f, false);
                    }
                    else
                    {
                        ShowBoxMsg("免费游戏总赢: " + mFreeMoney, bInvokeAuto ? 3f : 5f, false);
                    }

                    if( mAutoMode == AutoMode.AUTO_MODE_HANDUP_AUTO ){
                        Invoke("AutoRun",3.0f);
                    }
                }

                // The stake list stays locked through free phases 1 to 3 and opens again
                // otherwise.
                if( mFreeGame > 0  && mFreeGame < 4 )
                {
                    SetPopupListEvent(UIBtn_MoneyUint,false);
                }
                else
                {
                    SetPopupListEvent(UIBtn_MoneyUint,true);
                }
            }

            //停止滚动音乐
            if(0 <= mRollMusicId)
            {
                // Stops the roll sound if one was kept, and clears its handle.
                m_MusicPlay.StopGameSound(mRollMusicId);
                mRollMusicId = -1;
            }
        }

        void ShowFreeGameMoneyDelay()
        {
            // Puts hang-up auto back after the 3-second pause set by StartShowSinglePrize.
            mAutoMode = AutoMode.AUTO_MODE_HANDUP_AUTO;
            mRollLogic.SetAutoStop(true, false);
            SwitchStartOrStopAuto(true);
        }

        void UpdateGuessCardColor(bool bEnable)
        {
            // Enabling also starts the button's flash, if it has a UIFlashBtn; disabling stops it.
            UIBtn_GuessCardColor.isEnabled = bEnable;
            UIFlashBtn FlashBtn = UIBtn_GuessCardColor.gameObject.GetComponent<UIFlashBtn>();
            if( null != FlashBtn )
            {
                if( bEnable )
                {
                    FlashBtn.StartFlash();
                }
                else
                {
                    FlashBtn.StopFlash();
                }
            }
        }

        void AddMoneyToSelf()
        {
            // Nothing is collected when there is no win.
            if(mWinMoneyLoopUint < 0 || mWinMoney == 0)
            {
                return;
            }
            //免费游戏时
            if(1 < mFreeGame && mFreeGame < 4)
            {
                mClickStartRun = false;
                IsAutoRun(true);
                SendAskToServer();
                return;
            }

            if(0 != mWinStayTick)
            {
                if(DateTime.Now.Second - mWinStayTick < 2000000)
                {
                    Invoke("AddMoneyToSelf",(2000000-(System.DateTime.Now.Ticks - mWinStayTick))/1000000.0f);
                    mWinStayTick = 0;
                    return;
                }
            }
            UpdateGuessCardColor(false);
            // The count-down starts from the label, not from mWinMoney. With 2 s and 0.1 s steps,
            // a win of 1234 moves in 20 steps of -61.
            mWinMoney = Int64.Parse(UILb_WinMoney.text);
            float Count = (float)mRollMoneyTime / (float)mRollTimeUint;
            mWinMoneyLoopCount = (int)Count;
            if( mWinMoney > 0 && mWinMoney < mWinMoneyLoopCount )
            {
                mWinMoneyLoopCount = mWinMoney;
            }
            mWinMoneyLoopUint = mWinMoney  / mWinMoneyLoopCount * (-1);
            Invoke("RollNumber_Dec",mRollTimeUint);
        }

        void RollNumber_Dec()
        {
            // Each step takes mWinMoneyLoopUint (negative) from the win label and adds it to the
            // balance label: 1234 becomes 1173 and the balance rises by 61.
            long WinValue = Int64.Parse(UILb_WinMoney.text);
            WinValue += mWinMoneyLoopUint;
            UILb_WinMoney.text = WinValue.ToString();

            long UserValue = Int64.Parse(UILb_MyMoney.text);
            UserValue -= mWinMoneyLoopUint;
            UILb_MyMoney.text = UserValue.ToString();

            mWinMoneyLoopCount--;
            // On the last step both labels snap to exact values: a win of 0 and the server balance
            // in mMoney. This removes the rounding rest, for example 1234 - 20 x 61 = 14.
            if(mWinMoneyLoopCount <= 0)
            {
                UILb_WinMoney.text = "0";
                UILb_MyMoney.text = mMoney.ToString();
                mWinMoney = 0;
                mWinMoneyLoopUint = 0;

                if( CanRun() )
                {
                    // The next spin starts on its own only for auto play, or when Go or Space was
                    // pressed during the count.
                    if( IsAutoRun() || mClickStartRun ){
                        mClickStartRun = false;
                        SendAskToServer();
                    }
                }
                return;
            }
            Invoke("RollNumber_Dec",mRollTimeUint);
        }

        void RollNumber()
        {
            long WinMoneyValue = 0;
            // The count-up adds one step per call. A win of 0 or less ends at the first call.
            if(!long.TryParse(UILb_WinMoney.text,out WinMoneyValue))
                WinMoneyValue = 0;
            WinMoneyValue += mWinMoneyLoopUint;
            UILb_WinMoney.text = WinMoneyValue.ToString();
            mWinMoneyLoopCount--;
            if( mWinMoneyLoopCount <= 0 || mWinMoney <= 0)
            {
                // The final value is the spin win outside free play, and the running free total in
                // phases 2 to 4.
                if( mFreeGame <= 1 )
                {
                    UILb_WinMoney.text = mWinMoney.ToString();
                }
                else
                {
                    UILb_WinMoney.text = mFreeMoney.ToString();
                }

                long Value = 0;
                if(!long.TryParse(UILb_WinMoney.text,out Value))
                    Value = 0;
                if( 0 < Value )
                {
                    // Guessing is offered only in normal play and in free phase 4, and only when
                    // the shown amount is positive.
                    if( mFreeGame == 0 || mFreeGame == 4 )
                    {
                        UpdateGuessCardColor(true);
                    }
                    else
                    {
                        UpdateGuessCardColor(false);
                    }
                }
                else
                {
                    UpdateGuessCardColor(false);
                }

                // Wins with odds keep the centre win display on screen. Other wins end here and
                // return to SELECTLINE, and free phase 4 shows the free total in a box that stays
                // open.
                if( 0 < GetPrizePoint() )
                {
                    SetCenterWinMoney();
                }
                else
                {
                    mGameState = GameState.PLAY_STATE_SELECTLINE;
                    //免费游戏时，显示总共赢的钱
                    if( mFreeGame == 4 )
                    {
                        Debug.Log(" mWinMoney: " + mWinMoney);
                        if( IsAutoRun(false) )
                        {
                            if(0 < mFreeMoney)
                            {
                                ShowBoxMsg("免费游戏总赢: " + mFreeMoney, -1f, false);
                            }
                            else
                            {
                                ShowBoxMsg("免费游戏总赢: " + mFreeMoney, -1f, false);
                            }
                        }
                        else
                        {
                            if(0 < mFreeMoney)
                            {
                                ShowBoxMsg("免费游戏总赢: " + mFreeMoney, -1f, false);
                            }
                            else
                            {
                                ShowBoxMsg("免费游戏总赢: " + mFreeMoney, -1f, false);
                            }
                        }
                    }
                }

                if(mFreeGame == 0 || mFreeGame == 4)
                {
                    SetPopupListEvent(UIBtn_MoneyUint,true);
                }
                else
                {
                    SetPopupListEvent(UIBtn_MoneyUint,false);
                }
                mWinStayTick = System.DateTime.Now.Ticks;
                //免费游戏不停止点击赢钱
                if( mFreeGame == 0 && 100 <= GetPrizePoint() && mAutoMode != AutoMode.AUTO_MODE_HANDUP_AUTO && IsAutoRun(false))
                {
                    SwitchStartOrStopAuto(false);	//关闭自动
                }
                return;
            }
            Invoke("RollNumber",mRollTimeUint);
        }

        void StartShowSinglePrize()
        {
            CancelInvoke();
            mLoopPlayLineCount = 0;
            if(mFreeGameLineIndex != 255 && mFreeGameLineIndex < 25)
            {
                mCurPlayLineIndex = mFreeGameLineIndex;
            }
            else
            {
                mCurPlayLineIndex = 0;
            }
            ShowSinglePrize();

            //多线中奖自动滚动一次,如果是挂机累积到最大线时
            if(mFreeGame == 4 && mAutoMode == AutoMode.AUTO_MODE_HANDUP_AUTO)
            {
                mAutoMode = AutoMode.AUTO_MODE_NORMAL;
                Invoke("ShowFreeGameMoneyDelay",3.0f);
            }
        }

        void ShowSinglePrize()
        {
            // 255 and any value of 25 or more stop the cycle.
            if( 25 <= mCurPlayLineIndex )
            {
                return;
            }

            // Auto play outside copper-coin rounds skips the line display and collects or spins at
            // once. CanRun(false) checks without showing a money message.
            if( mFreeGame != 1 && mFreeGame != 3 && CanRun(false) && IsAutoRun(false) )//铜钱场不自动滚动
            {
                if( 0 < mWinMoney ){
                    AddMoneyToSelf();
                }
                else
                {
                    IsAutoRun(true);
                    SendAskToServer();
                }
                return;
            }
            ShowSinglePrizeAni();
        }

        void ShowSinglePrizeAni()
        {
            PlayLineAnimationAni(mCurPlayLineIndex,1);
            ShowPrizeLine(mPrizeLines[mCurPlayLineIndex],true);
            // Each line stays up for the light animation's length plus 0.1 s. The free-game tip
            // shows a third of the way in, once, because the trigger line is then reset to 255.
            float TimeDaly = (float)mRollLogic.GetLightAnimationDelta(1) + 0.1f;
            Invoke("ShowSinglePrizeInfoOver",TimeDaly);

            if(mFreeGameLineIndex == mCurPlayLineIndex)
            {
                Invoke("ShowFreeGameTip",TimeDaly / 3.0f);
                mFreeGameLineIndex = 255;
            }
        }

        void ShowFreeGameTip()
        {
            // The free-game animation plays and Go flashes. Hang-up auto pauses for 1.5 s through
            // FreeGameDelay; any other auto mode is switched off.
            PlayFreeGameAni(true);
            UIFlashBtn FlashBtn = UIBtn_Go.GetComponent<UIFlashBtn>();
            if( null != FlashBtn )
            {
                FlashBtn.StartFlash();
            }
            if(mAutoMode == AutoMode.AUTO_MODE_HANDUP_AUTO)
            {
                mAutoMode = AutoMode.AUTO_MODE_NORMAL;
                Invoke("FreeGameDelay",1.5f);
            }
            else
            {
                SwitchStartOrStopAuto(false);
            }
            PlayMusic(MusicKind.MUSIC_BELL);
        }

        void FreeGameDelay()
        {
            mRollLogic.SetAutoStop(true, false);
            mAutoMode = AutoMode.AUTO_MODE_HANDUP_AUTO;
        }

        bool IsAutoPlay()
        {
            return IsAutoRun();
        }

        void ShowSinglePrizeInfoOver()
        {
            PlayLineAnimationAni(mCurPlayLineIndex,0);
            ShowPrizeLine(mPrizeLines[mCurPlayLineIndex],false);

            // Moves through the prize lines and wraps. With 3 prize lines the order is 0, 1, 2,
            // then back to 0 with the loop count at 1; with auto play that first full pass ends
            // the display and continues play.
            mCurPlayLineIndex++;
            if( mCurPlayLineIndex >= 25 || mCurPlayLineIndex >= mPrizeLineCount ){
                mCurPlayLineIndex = 0;
                mLoopPlayLineCount++;
                if( 1 <= mLoopPlayLineCount && CanOperate() && IsAutoRun(false) )
                {
                    if( mWinMoney > 0)
                    {
                        AddMoneyToSelf();
                    }
                    else
                    {
                        IsAutoRun(true);
                        SendAskToServer();
                    }
                    return;
                }
                // Without auto play the cycle repeats, with 1 s between lines, until a new spin or
                // a bet change stops it.
                Invoke("ShowSinglePrize",1.0f);

            }else
            {
                Invoke("ShowSinglePrize",1.0f);
            }

        }
        //自动滚动
        void AutoRun()
        {
            // Runs from the Invoke timers in RollOver. A spin is sent only if CanRun allows it,
            // and CanRun shows a money message and stops auto play when funds are short.
            if(CanRun())
            {
                SendAskToServer();
            }
        }
        #endregion

        #region =========奖池效果展示==========
        //播放彩池变动效果
        void PlaySinglePoolAni(UISpriteAnimation UISpriteObj, bool bPlay = true)
        {
            // Showing a pool animation also restarts its sprite and its TweenScale from the start.
            // Hiding it only deactivates the object.
            UISpriteObj.gameObject.SetActive(bPlay);
            TweenScale Scale = UISpriteObj.gameObject.GetComponent<TweenScale>();
            if(bPlay)
            {
                UISpriteObj.ResetToBeginning();
                Scale.ResetToBeginning();
            }
        }

        void StopPoolAni()
        {
            UI_PoolBigAni.gameObject.SetActive(false);
            UI_PoolMiddleAni.gameObject.SetActive(false);
            UI_PoolSmallAni.gameObject.SetActive(false);
        }

        void PlayPoolAni(byte BigPool,byte MiddlePool,byte SmallPool)
        {
            // Each pool with a nonzero flag plays its animation, then the coin particles run and
            // StopPoolPartcile clears everything when they end.
            if(0 < BigPool)
            {
                PlaySinglePoolAni(UI_PoolBigAni, true);
            }
            if(0 < MiddlePool)
            {
                PlaySinglePoolAni(UI_PoolMiddleAni, true);
            }

            if(0 < SmallPool)
            {
                PlaySinglePoolAni(UI_PoolSmallAni, true);
            }
            PlayPoolPartcile("StopPoolPartcile");
        }

        void PlayPoolPartcile(string FuncName = "StopPoolPartcile")
        {
            // The particle object is loaded on first use and kept. FuncName runs after the
            // system's duration plus startLifetime, when the last particle has ended.
            if( GO_PoolParticle == null )
            {
                LoadingObject("/Prefab/Game/Particle_Coin.u3d", true, (obj) => 
                {
                    GO_PoolParticle = obj as GameObject;
                    GO_PoolParticle.transform.parent = this.PanelSecond.transform;
                    GO_PoolParticle.transform.localPosition = new Vector3(0f,-154f,-42f);
                    GO_PoolParticle.transform.localScale = new Vector3(450f, 450f, 450f);
                    GO_PoolParticle.particleSystem.Play();
                    Invoke(FuncName, GO_PoolParticle.particleSystem.duration + GO_PoolParticle.particleSystem.startLifetime);
                    
                }, "Particle_Coin");
            } else {
                GO_PoolParticle.particleSystem.Play();
                Invoke(FuncName, GO_PoolParticle.particleSystem.duration + GO_PoolParticle.particleSystem.startLifetime);
            }
        }

        void PlayFirewordAni(bool bShow = true)
        {
            // Loaded on first use, then only shown or hidden.
            if( UI_FireworksAni == null ){
                LoadingObject("/Prefab/Game/Partical_Firework.u3d", true, (obj) => 
                {
                    GameObject Obj = obj as GameObject;
                    Obj.transform.parent = this.PanelSecond.transform;
                    Obj.transform.localPosition = Vector3.zero;
                    Obj.transform.localScale = Vector3.one;
                    UI_FireworksAni = Obj.transform.FindChild("Firework").GetComponent<UISpriteAnimation>();
                    UI_FireworksAni.gameObject.SetActive(bShow);

                }, "Partical_Firework");
            }else {
                UI_FireworksAni.gameObject.SetActive(bShow);
            }
        }

        //停止倒彩池特效
        void StopPoolPartcile()
        {
            // Ends a pool display: tips and roll music start again, input returns, and the pool
            // sound is stopped if a handle was kept.
            StartShowRollTip();
            mPlayPoolAni = false;
            StopPoolAni();
            mRollLogic.PlayRollMusic();
            if(mPoolMusicId != -1)
            {
                if(m_MusicPlay != null)
                    m_MusicPlay.StopGameSound(mPoolMusicId);
                mPoolMusicId = -1;
            }
        }
        #endregion

        #region ===========中奖动画展示========
        IEnumerator _preLoadAnimations() 
        {
            // Loads the eight sprite-animation prefabs in one frame, in the same order as the
            // index list in LoadSpriteObjectAni; each starts hidden under PanelSecond.
            string[] AniName = new string[]
            {
                "Ani_Coin_Small",	
                "Ani_Coin_Big",		
                "Ani_Tongqian",		
                "Ani_Wealth_Small",	
                "Ani_Wealth",		
                "Ani_Long",			
                "Ani_Kongque",      
                "Game_CaiJinNote"	
            };
            for (int i = 0; i < AniName.Length; i++) 
            {
                string Path = "/Prefab/NGUI/"+AniName[i]+".u3d";
                // The copy j gives each callback its own index, because a for loop's variable is
                // shared by the closures that capture it.
                int j = i;
                LoadingObject(Path,true, (obj_) => {
                    GameObject Obj__ = obj_ as GameObject;
                    if(Obj__ == null)
                    {
                        return;
                    }
                    Obj__.transform.parent = PanelSecond.transform;
                    Obj__.transform.localPosition = Vector3.zero;
                    Obj__.transform.localScale = Vector3.one;
                    mSpriteAniObject[j] = Obj__;
                    Obj__.SetActive(false);
                    obj_ = null;
                }, AniName[i]);
            }
            yield return null;
        }
        void LoadSpriteObjectAni(byte Kind)
        {
            // Index 8 is GetPrizeKind's "no animation" value and has no prefab. A slot that is
            // already loaded is left as it is.
            if(Kind == 8 || mSpriteAniObject[Kind] != null)
            {
                return;
            }

            string[] AniName = new string[]
            {
                "Ani_Coin_Small",	
                "Ani_Coin_Big",		
                "Ani_Tongqian",		
                "Ani_Wealth_Small",	
                "Ani_Wealth",		
                "Ani_Long",			
                "Ani_Kongque",      
                "Game_CaiJinNote"	
            };

            string Path = "/Prefab/NGUI/"+AniName[Kind]+".u3d";
            LoadingObject(Path,true, (obj_) => {
                GameObject Obj__ = obj_ as GameObject;
                if(Obj__ == null)
                {
                    return;
                }
                Obj__.transform.parent = PanelSecond.transform;
                Obj__.transform.localPosition = Vector3.zero;
                Obj__.transform.localScale = Vector3.one;
                mSpriteAniObject[Kind] = Obj__;
                Obj__.SetActive(false);
            }, AniName[Kind]);
        }

        GameObject GetAnimationObject(byte Index)
        {
            // Indices outside the 8 slots give null; GetPrizeKind's 8 lands here. A child named
            // Label has its text cleared on each fetch.
            if(mSpriteAniObject.Length <= Index)
            {
                return null;
            }

            if(mSpriteAniObject[Index] == null)
            {
                LoadSpriteObjectAni(Index);
            }

            Transform lb = mSpriteAniObject[Index].transform.FindChild("Label");
            if(lb != null)
            {
                UILabel Label2 = lb.GetComponent<UILabel>();
                Label2.text = string.Empty;
            }
            return mSpriteAniObject[Index];
        }

        void PlayFreeGameAni(bool bPlay = true, int PlayCount = 1)
        {
            // Slot 6 holds the free-game animation. bPlay false hides it and stops its sprite
            // player, as SendAskToServer does before each spin.
            GameObject Obj = GetAnimationObject(6);
            if(Obj == null)
                return;
            Obj.SetActive(bPlay);
            PlaySpriteAnimation Ani = Obj.transform.FindChild("Animation").gameObject.GetComponent<PlaySpriteAnimation>();
            Ani.Play(PlayCount,bPlay);
        }

        void SetCenterWinMoney()
        {
            // Shows the win in the label of the prize animation chosen by mWinPoint. Nothing is
            // shown when there is no win.
            if( mWinMoney <= 0 )
            {
                return;
            }
            GameObject Obj = GetAnimationObject(GetPrizeKind());
            if(Obj == null )
                return;
            GameObject MoneyText = Obj.transform.FindChild("Label").gameObject;
            if(MoneyText == null )
            {
                Debug.Log("SetCenterWinMoney");
            }
            MoneyText.GetComponent<UILabel>().text = mWinMoney.ToString();
            Obj.SetActive(true);
            MoneyText.SetActive(true);
        }

        void HideCeterWinMoney()
        {
            // Hides the win label of the current prize animation without hiding the animation.
            GameObject Obj = GetAnimationObject(GetPrizeKind());
            if(Obj == null )
                return;
            Transform TObj = Obj.transform.FindChild("Label");
            if( TObj != null )
            {
                TObj.gameObject.SetActive(false);
            }
        }

        byte GetPrizeKind()
        {
            byte PKind = 8;
            Debug.Log("GetPrizeKind mWinPoint="+mWinPoint);
            // Maps the win size to a slot: below 4 gives 8 (none), 4 to 6 gives 2, 7 to 10 gives
            // 4, above 10 gives 5. For example, a mWinPoint of 8 selects slot 4.
            if(mWinPoint < 4)
            {
                return PKind;
            }
            else if(mWinPoint <= 6)
            {
                PKind = 2;
            }
            else if(mWinPoint <= 10)
            {
                PKind= 4;
            }
            else//大转盘
            {
                PKind = 5;
            }
            return PKind;
        }

        //播放彩球动画
        float PlayPrizeParticle(GameObject Obj, bool bFlag = false)
        {
            //主彩球
            Transform Part;
            float DelayTime = 0.0f;
            // Returns -1 when the object has no Particle_Coin child. Otherwise it plays the coin
            // and star particles and returns how long they last.
            Part = Obj.transform.FindChild("Particle_Coin");
            if( Part == null )
            {
                return -1.0f;
            }
            DelayTime = (Part.particleSystem.duration + Part.particleSystem.startLifetime);
            Part.gameObject.particleSystem.Play();

            Transform Part2 = Part.FindChild("Particle_Star");
            if( Part2 != null )
            {
                Part2.gameObject.particleSystem.Play();
            }
            return DelayTime;

        }

        //播放彩球音乐
        void PlayPrizeMusic()
        {
            int PrizeValue = GetPrizePoint();
            if(PrizeValue <= 0 )
            {
                return;
            }
            // Thresholds on the summed odds: up to 10, up to 30, up to 50, and above. A sum of 25
            // plays MUSIC_PRIZE_2.
            if(PrizeValue <= 10)
            {
                PlayMusic(MusicKind.MUSIC_PRIZE_1);
            }
            else if(PrizeValue <= 30)
            {
                PlayMusic(MusicKind.MUSIC_PRIZE_2);
            }
            else if(PrizeValue <= 50)
            {
                PlayMusic(MusicKind.MUSIC_PRIZE_3);
            }
            else
            {
                PlayMusic(MusicKind.MUSIC_PRIZE_4);
            }
        }

        bool PlayPrizeAnimation(bool bPlay = true)
        {
            byte PrizeKind = GetPrizeKind();
            Debug.Log("PlayPrizeAnimation  PrizeKind="+PrizeKind);
            // Kind 8 (small wins) returns false, and RollOver then goes straight to the prize-line
            // cycle.
            if(PrizeKind > 5)
            {
                return false;
            }

            GameObject Obj = GetAnimationObject(PrizeKind);
            if(Obj == null )
                return false;
            Obj.SetActive(bPlay);

            if(!bPlay)	//隐藏时
            {
                return false;
            }
            HideCeterWinMoney();
            float DelayTime = 0.0f;

            //开始播放各系统动画
            if(PrizeKind<=1) //彩球
            {
                DelayTime = PlayPrizeParticle(Obj);
                if(DelayTime < 0.0001f) 
                {
                    return false;
                }
            }
            else if (PrizeKind == 2) //王财神
            {
                DelayTime = PlayPrizeParticle(Obj);
                // Kind 2's particles play, but the wait is fixed at 4.5 s instead of the particle
                // length.
                DelayTime = 4.5f; //王财神总动画时间固定为4.5秒，以便接回调
                if(DelayTime < 0.0f) 
                {
                    return false;
                }
            }
            else if (PrizeKind <= 4) //彩金
            {
                // Kinds 3 and 4 restart their sprite sequence and Animation and wait 3 s; kind 5
                // waits 4.3 s.
                UISpriteAnimation Ani = Obj.transform.FindChild("Animation").gameObject.GetComponent<UISpriteAnimation>();
                Ani.ResetToBeginning();
                Obj.animation.Play();
                DelayTime = 3.0f;
            }
            else if (PrizeKind == 5)	//大转盘
            {
                Obj.animation.Play();
                DelayTime = 4.3f;
            }
            else
            {
                return false;
            }
            Debug.Log("PlayPrizeAnimation  1  DelayTime="+DelayTime);
            // When the wait ends, OverPlayPrizeAnimation_Sucess hides the object and starts the
            // line cycle.
            Invoke("OverPlayPrizeAnimation_Sucess",DelayTime);
            return true;
        }

        void DelayPlayPrizeParticle()
        {
            byte PrizeKind = GetPrizeKind();
            if(PrizeKind > 5)
            {
                return;
            }
            GameObject Obj = GetAnimationObject(PrizeKind);
            if(Obj == null)
                return;
            // A negative particle time, meaning no particles, makes the Invoke fire right away.
            float DelayTime = PlayPrizeParticle(Obj);
            if(DelayTime < 0.0f) 
            {
                Debug.Log("DelayPlayPrizeParticle");
            }
            Invoke("OverPlayPrizeAnimation",DelayTime);
        }

        //播放特效完成调用
        void OverPlayPrizeAnimation_Sucess()
        {
            // Hides the prize object, then moves on to the line cycle. A missing object stops the
            // chain here.
            GameObject Obj = GetAnimationObject(GetPrizeKind());
            if( Obj == null ){
                Debug.Log("OverPlayPrizeAnimation");
                return;
            }
            Obj.SetActive(false);

            OverPlayPrizeAnimation();
        }

        //播放特效完成调用
        void OverPlayPrizeAnimation()
        {
            //开始动画滚动统认调用
            StartShowSinglePrize();
            this.mGameState = GameState.PLAY_STATE_SELECTLINE;
            if( mFreeGame == 4 )
            {
                Debug.Log(" mWinMoney: " + mWinMoney);
                if( IsAutoRun(false) )
                {
                    if(0 < mFreeMoney)
                    {
                        ShowBoxMsg("免费游戏总赢: " + mFreeMoney, -1f, false);
                    }
                    else
                    {
                        ShowBoxMsg("免费游戏总赢: " + mFreeMoney, -1f, false);
                    }
                }
                else
                {
                    if(0 < mFreeMoney)
                    {
                        ShowBoxMsg("免费游戏总赢: " + mFreeMoney, -1f, false);
                    }
                    else
                    {
                        ShowBoxMsg("免费游戏总赢: " + mFreeMoney, -1f, false);
                    }
                }
            }
        }
        #endregion

        #region =======彩池知识提示====================
        void ShowPoolTipInt(int Money,int BigPool, int MidPool,int SmallPool)///前端变成有效彩池值
        {	
            //赢得奖金
            if(Money <= 0)
            {
                // No pool win, no display.
                Debug.Log("ShowPoolTip  1");
                return;
            }
            // Slot 7 is the pool note: it shows the amount on a texture for the pool size, and
            // after 2 s PlayPoolAnimation replaces it with the pool animation.
            GameObject Obj = GetAnimationObject(7);
            Obj.SetActive(true);

            Transform Note = Obj.transform.FindChild("Note");

            // The three textures are loaded together the first time, synchronously, so they are
            // ready for the assignment below.
            if(mSpriteAniTexture[0] == null)
            {
                LoadingUIEx("/Texture/Game/Note_Small.u3d", true, (obj_) =>
                {
                    mSpriteAniTexture[0] = obj_ as Texture;
                });
                LoadingUIEx("/Texture/Game/Note_Big.u3d", true, (obj_) =>
                {
                    mSpriteAniTexture[1] = obj_ as Texture;
                });
                LoadingUIEx("/Texture/Game/Note_Super.u3d", true, (obj_) =>
                {
                    mSpriteAniTexture[2] = obj_ as Texture;
                });
            }

            UITexture UIObj = Note.gameObject.GetComponent<UITexture>();
            UIObj.alpha = 255.0f;
            // The biggest pool wins: big sets mPoolIndex 2, middle 1, small 0. PlayPoolAnimation
            // later picks slot 3 + mPoolIndex.
            if(BigPool > 0)
            {
                UIObj.mainTexture = mSpriteAniTexture[2];
                mPoolIndex = 2;
            }
            else if(MidPool > 0)
            {
                UIObj.mainTexture = mSpriteAniTexture[1];
                mPoolIndex = 1;
            }
            else if(SmallPool > 0)
            {
                UIObj.mainTexture = mSpriteAniTexture[0];
                mPoolIndex = 0;
            }
            else
            {
                return;
            }
            Note = Note.FindChild("Label");
            if(Note == null )
            {
                return;
            }

            Note.gameObject.GetComponent<UILabel>().text = Money.ToString();

            // Stopping by name first restarts the 2-second wait, so a second win during the note
            // does not leave two coroutines running.
            StopCoroutine("PlayPoolAnimation");
            StartCoroutine("PlayPoolAnimation");

            if(BigPool > 0)
            {
                PlaySinglePoolAni(UI_PoolBigAni,true);
            }
            if(MidPool > 0)
            {
                PlaySinglePoolAni(UI_PoolMiddleAni,true);
            }
            if(SmallPool > 0)
            {
                PlaySinglePoolAni(UI_PoolSmallAni,true);
            }
            // The sound handle is kept so OverPoolAnimation or StopPoolPartcile can stop it.
            mPoolMusicId = PlayMusic(MusicKind.MUSIC_POOL);
        }

        IEnumerator PlayPoolAnimation()
        {
            // After 2 s the note is hidden, and the animation for the pool won plays: slot 3, 4 or
            // 5.
            yield return new WaitForSeconds(2f);

            GameObject Obj = null;
            Obj = GetAnimationObject(7);
            if(Obj == null )
            {
                Debug.Log("PlayPoolAnimation  1");
                yield break;
            }

            Obj.SetActive(false);

            Obj = GetAnimationObject((byte)(3+mPoolIndex));
            Obj.SetActive(true);

            if(Obj == null )
            {
                Debug.Log("PlayPoolAnimation  2");
                yield break;
            }
            if(mPoolIndex < 2)
            {
                UISpriteAnimation ObjAni12 = Obj.transform.FindChild("Animation").gameObject.GetComponent<UISpriteAnimation>();
                ObjAni12.ResetToBeginning();
            }

            Animation AniVar = Obj.GetComponent<Animation>();
            AniVar.Play();
            // The big pool's animation runs 4.3 s and the others 3 s, then OverPoolAnimation
            // clears them.
            if(mPoolIndex == 2)
            {
                StartCoroutine(OverPoolAnimation(4.3f));
            }else {
                StartCoroutine(OverPoolAnimation(3.0f));
            }
        }

        IEnumerator OverPoolAnimation(float delayTime)
        {
            // A delay of 0 clears at once, which SetRunData uses to end any pool display when a
            // new spin result arrives.
            if(delayTime > 0f){
                yield return new WaitForSeconds(delayTime);
            }

            GameObject Obj = GetAnimationObject((byte)(3+mPoolIndex));
            if(Obj == null )
            {
                Debug.Log("PlayPoolAnimation  2");
                yield break;
            }

            Obj.SetActive(false);
            StopPoolAni();

            StartShowRollTip();
            mPlayPoolAni = false;
            mRollLogic.PlayRollMusic();
            if(mPoolMusicId != -1)
            {
                if(m_MusicPlay != null)
                    m_MusicPlay.StopGameSound(mPoolMusicId);
                mPoolMusicId = -1;
            }
        }
        #endregion

        #region ============奖池、免费游戏============
        /// <summary>
        /// 玩家中彩池，播放彩池动画
        /// </summary>
        public void OnUserWinLottery(byte[] MainData)
        {
            // Packets shorter than the struct are rejected, so BytesToStruct only reads complete
            // data.
            int MsgStructL = DataParse.GetStructLength<CMD_S_Player_Win_Lottery>();
            if(MainData.Length < MsgStructL)
            {
                Debug.LogError("OnUserWinLottery error "+MsgStructL + " " + MainData.Length);
                return;
            }
            CMD_S_Player_Win_Lottery Info = DataParse.BytesToStruct<CMD_S_Player_Win_Lottery>(MainData);
            Info.nLotteryNum = CommonManager.GoldRateSToC(Info.nLotteryNum);
            Debug.Log("OnUserWinLottery Type="+Info.nLotteryType+" num="+Info.nLotteryNum);
            int BigPool = 0,
            MidPool = 0,
            SmallPool = 0;
            // Lottery type 1, 2 or 3 sets the big, middle or small pool flag. ShowPoolTipInt only
            // tests whether each flag is positive.
            if(Info.nLotteryType == 1)
            {
                BigPool = 1;
            }
            else if(Info.nLotteryType == 2)
            {
                MidPool = 2;
            }
            else if(Info.nLotteryType == 3)
            {
                SmallPool = 3;
            }
            ShowPoolTipInt(Info.nLotteryNum,BigPool,MidPool,SmallPool);
        }
        #endregion

        #region ============装载资源函数==============
        void LoadingUIEx(string path, bool isCommon, Myevents envents)
        {
            // Loads synchronously and passes the bundle's main asset without instantiating it.
            // Unload(false) keeps that asset usable after the bundle is freed. A null callback
            // only loads and frees.
            byte[] Data = CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, isCommon, path );
            AssetBundle Ab = AssetBundle.CreateFromMemoryImmediate(Data);
            if(envents != null)
            {
                envents(Ab.mainAsset);	//装载装备显示包
            }
            Ab.Unload(false);
        }

        void LoadingUI(string path, bool isCommon, Myevents envents)
        {
            // Same as LoadingUIEx without the null check on the callback.
            AssetBundle Ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, isCommon, path ));
            envents (Ab.mainAsset);	//装载装备显示包
            Ab.Unload(false);
        }

        void LoadingObject(string path, bool isCommon, Myevents2 envents, string Objectname)
        {
            // Instantiates the main asset and passes the copy to the callback before returning, so
            // callers can rely on fields set in the callback right after the call.
            AssetBundle Ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, isCommon, path ));
            envents (UnityEngine.Object.Instantiate(Ab.mainAsset));	//装载装备显示包
            Ab.Unload(false);
        }
        #endregion

        void OnDestroy()
        {
            // Unload(true) also destroys the audio clips loaded from the cached music bundles.
            if (_gameBgAudioAB)
            {
                _gameBgAudioAB.Unload(true);
            }
            if (_fgAB)
            {
                _fgAB.Unload(true);
            }
            // Clearing the static lets Instance find a new manager after this one is destroyed.
            myInstance = null;
        }

        private AssetBundle _gameBgAudioAB;
        private AssetBundle _fgAB;

        #region =========单例=============
        private static GameUIManager_12101100 myInstance;
        public static GameUIManager_12101100 Instance
        {
            get
            {
                if ( myInstance == null)
                {
                    // Looked up in the scene on first access, then kept until OnDestroy clears it.
                    // Returns null when no instance exists.
                    myInstance = FindObjectOfType(typeof(GameUIManager_12101100)) as GameUIManager_12101100;
                }
                return myInstance;
            }
        }

        GameManager_12101100 m_GameManager
        {
            // Every access goes through the game manager's own singleton; nothing is cached here.
            get
            {
                return GameManager_12101100.Instance;
            }
        }
        #endregion

        /// <summary>
        /// Update advances the reels only in ROLL, and CanOperate refuses input in ROLL and
        /// SHOWACCTOUN.
        /// </summary>
        private enum GameState
        {
            PLAY_STATE_SELECTLINE = 0,
            PLAY_STATE_ROLL = 1,
            PLAY_STATE_SHOWACCTOUN = 2,
            PLAY_STATE_SHOW_PRIZELINE = 3,
        }
    }
}
