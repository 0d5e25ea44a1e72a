/*
 * Runs the in-game UI for a five-card game in which a hand is scored by finding three cards whose
 * points add up to a multiple of ten. A scene-wide instance wires the NGUI buttons in Init; game
 * code then drives the table through the public Show/Hide methods, StartClock and the dealing
 * coroutine as a round moves on. After dealing, the reveal buttons and a swipe check in Update are
 * enabled. A reveal, whether by button, swipe or clock expiry, runs OnQuickOpenPress, then
 * DestroyOpenCard, then OnLiangPaiPress, which scores the local hand with CanSum and sends it
 * through SendGameData. Sound clips are loaded from asset bundles on first use and cached by path
 * in AudioClipMap. Several steps are chained with Invoke by method name, so those strings must
 * match the method names exactly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace Game_10900500
{
    /// <summary>
    /// UI管理器
    /// </summary>
    public class GameUIManager_10900500 : MonoBehaviour
    {

        #region 定义

        /// <summary>
        /// Last computed hand result. OnLiangPaiPress stores the point total modulo 10, so a hand
        /// with no scoring triple gives -1. OnTiShiPress also maps 0 to 10 and special hands to
        /// 11–14.
        /// </summary>
        private int CarSumNum;                              //牌铭
        /// <summary>
        /// Seat views indexed by view direction. Index 0 is the group whose cards are read and sent
        /// as the local player's hand.
        /// </summary>
        public UIPlayerGroup_10900500[] PlayerGroups;       //用户组件

        /// <summary>
        /// Cached scene instance. The Instance getter fills it lazily, and OnDestroy clears it.
        /// </summary>
        private static GameUIManager_10900500 myInstance;

        public GameObject[] Obj_Bets;           //输赢的下注对象
        public GameObject Obj_TimeClock;        // 计时器 的时间对象
        public GameObject Obj_SendCard;         //发牌动画  对象
        public GameObject Obj_ZhuangImg;        //庄图片
        public GameObject Obj_TishiNote;        //滚动提示

        public GameObject Obj_TaskBox;          //任务框

        public GameObject Obj_JoinGameLoading;  //进入游戏的loading界面

        private UIShowBox UI_ShowBox;       //提示框组件**
        public UIButton UIBtn_ChangeDesk;       //换桌按钮
        public UIButton UIBtn_Continue;         //继续游戏[一局结束后]
        public UIButton UIBtn_KS;               //开始按钮
        public UIButton UIBtn_SlowOpen;           //轻推摊牌
        public UIButton UIBtn_QuickOpen;          //清扫摊牌
        public UIButton UIBtn_GameSet;       //游戏设置按钮
        public UIButton UIBtn_GameExit;         //游戏退出按钮
        public UIButton UIBtn_GamePay;       //充值按钮

        public UIButton UIBtn_Bank;            //银行按钮

        public UIButton UIBtn_GameChat;     //游戏聊天按钮
        public UIButton UIBtn_GameTask;         //游戏任务按钮

        public UIButton UIBtn_QiangZhuang;        //抢庄按钮
        public UIButton UIBtn_BuQiangZhuang;      //不抢庄按钮

        public UIButton UIBtn_CancelJoinLoading;  //取消进入房间按钮


        public Transform Parent_Animation;      //动画效果的 父节点

        public Transform Parent_GameLoading;    //游戏加载中的 父节点                                
        public Transform Parent_GameUI;         //游戏加载完了后的 ui父节点                            

        public UITaskTime_10900500 UITaskTime_Obj;


        public UISprite UISprite_LevelGradeName;    //等级背景

        public UILabel UILbl_Level;                  //等级
        public UILabel UILbl_LevelPercent;           //等级进度%
        public UILabel UILbl_LevelGradeName;         //等级名字

        public UISlider UISlider_Level;              //等级进度条

        //背景声音组

        public AudioSource Audio_Game;      //游戏内音效

        public AudioSource Audio_GameBG;    //游戏背景音效

        #region 音效池
        /// <summary>
        /// Cache of loaded clips keyed by the path string each play method uses. Some methods key
        /// with the ".u3d" suffix and some without, so one clip can be cached under two different
        /// keys.
        /// </summary>
        public Dictionary<string, AudioClip> AudioClipMap = new Dictionary<string, AudioClip>(); 
        #endregion


        /// <summary>
        /// Captured in Init before the banker image is hidden. PlayZhuangImgMoveAnimation snaps
        /// back here before each move, so Init must run first.
        /// </summary>
        private Vector3 ObjZhuangOriginPos; //庄图片的原始位置

        /// <summary>
        /// Screen position where the current press began. Update measures the upward swipe distance
        /// from this point.
        /// </summary>
        private Vector3 OriginPosition = Vector3.zero;      //检测手势用
        private Vector3 CurrentPosition = Vector3.zero;     //检测手势用


        private GameObject Instan_OpenCard;     //清扫摊牌对象

        private GameObject Instan_WinLost;

        /// <summary>
        /// When true, Update watches for an upward swipe that reveals the cards. It is set only
        /// through ShowOrHideCuoPaiButtons and is cleared as soon as a swipe fires.
        /// </summary>
        private bool IsCuoPaiStatus;      //当前是不是搓牌状态

        /// <summary>
        /// Time.time at the start of the press, used to turn the swipe distance into a speed in
        /// pixels per second.
        /// </summary>
        private float OriginTime;
        private bool IsMove;

        /// <summary>
        /// Indices into MyCardData of the three cards whose points sum to a multiple of ten. CanSum
        /// replaces this array on every call.
        /// </summary>
        private byte[] NiuCarIndexs = new byte[3];  //牛牌索引

        /// <summary>
        /// Seconds left before chat may be sent again. Update counts it down by frame time, so it
        /// can end slightly below zero.
        /// </summary>
        public float SendChatIntervalTime = 0;          //发送聊天间隔的时间
        #endregion

        public Texture Head0_0;         //自己头像
        public Texture Head1_0;         //托管头像
        #region Property
        #region 驱动
        /// <summary>
        /// Looked up through GameManager_10900500.Instance on every access, never cached, so it
        /// always reflects the current manager.
        /// </summary>
        private GameManager_10900500 m_GameManager_10900500
        {
            get { return GameManager_10900500.Instance; }
        }

        #endregion

        /// <summary>
        /// Lazily finds the component in the scene on first use and reuses it afterwards. After
        /// OnDestroy clears the cache, the next access searches again.
        /// </summary>
        public static GameUIManager_10900500 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(GameUIManager_10900500)) as GameUIManager_10900500;
                }
                return myInstance;
            }
        }
        #endregion
        void Start()
        {
            // Init must run before anything else touches the UI, because it hides the panels and
            // binds every button.
            this.Init();

            //背景音效设置 [注意，背景音效开始，应该从开始游戏或者从游戏界面登录的时候就开始播放了]
            Audio_GameBG.volume = GameSet.BGMusicVolume;    //设置背景声音大小
            // The background track loops for as long as this object lives. Its volume is read from
            // GameSet only once, here.
            Audio_GameBG.loop = true;   //循环播放
            Audio_GameBG.Play();        //开始播放
        }


        /// <summary>
        /// Each frame handles three things: the reveal swipe, the Escape key, and the chat
        /// cooldown.
        /// </summary>
        void Update()
        {
            // Only active between the end of dealing and the reveal, because
            // ShowOrHideCuoPaiButtons controls this flag.
            if (IsCuoPaiStatus)
            {
                // A new press records where and when it began. Any swipe is measured from this
                // point.
                if (Input.GetMouseButtonDown(0))    // 按下搓动，初始坐标
                {
                    OriginPosition = Input.mousePosition;
                    OriginTime = Time.time;
                    IsMove = true;
                }
                // The IsMove check ignores a button that was already held when the reveal phase
                // began, since only a fresh press sets IsMove.
                if (IsMove && Input.GetMouseButton(0)) //滑动搓牌
                {
                    // The finger must rise more than 10 pixels. For example, a 120-pixel rise over
                    // 0.1 s gives a speed of 1200.
                    if (Input.mousePosition.y - OriginPosition.y > 10)
                    {
                        //计算纵坐标增量
                        float value = (Input.mousePosition.y - OriginPosition.y) / (Time.time - OriginTime);

                        // The flag is cleared before revealing so the swipe fires only once while
                        // the button stays held.
                        IsCuoPaiStatus = false;
                        Debug.Log("  speed:" + value);
                        {
                            // Whatever the measured speed, the swipe ends in OnQuickOpenPress.
                            if (value > 700)
                            {
                                OnQuickOpenPress();
                            }
                            else
                            {
                                OnQuickOpenPress();
                            }
                        }
                    }
                }
            }
            //返回键按下
            if (Input.GetKeyDown(KeyCode.Escape)) 
            {
                // OnQuitBtnPress refuses to leave while the game manager reports that a round is
                // in progress.
                this.OnQuitBtnPress();
            }
            // Releasing the button ends tracking, so the next swipe needs a new press.
            if (IsMove && Input.GetMouseButtonUp(0)) //鼠标左键抬起： 终值
            {
                IsMove = false;
            }

            //更新消息发送的间隔时间
            if (SendChatIntervalTime > 0)
            {
                // The countdown stops once the value is at or below zero. Chat code elsewhere
                // presumably reads it against zero.
                SendChatIntervalTime -= Time.deltaTime;
            }
            
        }

        /// <summary>
        /// Puts every panel in its hidden start state and binds the button handlers.
        /// EventDelegate.Set replaces any handler already on a list, so a button never ends up with
        /// two bindings from here.
        /// </summary>
        void Init()
        {
            //初始化下注按钮,不可见
            ShowOrHideBetButtons(false);
            // Seats stay hidden until game code activates them. Later loops rely on
            // activeInHierarchy to skip empty seats.
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                PlayerGroups[i].gameObject.SetActive(false);
            }
            //继续游戏按钮 不可见
            ShowOrHideContinueBtns(false);
            //搓牌的推荐按钮,不可见
            ShowOrHideCuoPaiButtons(false);
            //计时器设置为不可见针
            Obj_TimeClock.SetActive(false);


            UIBtn_QiangZhuang.gameObject.SetActive(false);
            UIBtn_BuQiangZhuang.gameObject.SetActive(false);


            UIBtn_GameTask.isEnabled = false;
            //游戏任务 文字提示框
            Obj_TaskBox.SetActive(false);

            // The position must be captured before the image is deactivated below.
            ObjZhuangOriginPos = Obj_ZhuangImg.transform.position;
            //提示消息框 不可见
            Obj_TishiNote.SetActive(false);
            //发牌动画  实体不可见
            Obj_SendCard.SetActive(false);
            //庄实体,不可见
            Obj_ZhuangImg.SetActive(false);
            //换桌按钮
            EventDelegate.Set(UIBtn_ChangeDesk.onClick, OnChangeDeskPress);

            //继续游戏按钮按下处理 
            EventDelegate.Set(UIBtn_Continue.onClick, OnContinuePress);

            //游戏准备开始
            EventDelegate.Set(UIBtn_KS.onClick, OnAgreeBtnPress);

            //提示按钮
            EventDelegate.Set(UIBtn_SlowOpen.onClick, OnTiShiPress);

            //清扫摊牌按钮按下处理
            EventDelegate.Set(UIBtn_QuickOpen.onClick, OnQuickOpenPress);

            //抢庄按钮按下处理
            EventDelegate.Set(UIBtn_QiangZhuang.onClick, OnQiangZhuangPress);

            //不抢庄 
            EventDelegate.Set(UIBtn_BuQiangZhuang.onClick, OnBuQiangPress);



            //游戏设置按钮
            EventDelegate.Set(UIBtn_GameSet.onClick, OnGameSetBtnPress);

            //游戏中的聊天按钮
            EventDelegate.Set(UIBtn_GameChat.onClick, OnGameChatBtnPress);

            //游戏任务按钮
            EventDelegate.Set(UIBtn_GameTask.onClick, OnBtnTaskPress);

            //游戏退出按钮
            EventDelegate.Set(UIBtn_GameExit.onClick, OnQuitBtnPress);

            //充值按钮
            EventDelegate.Set(UIBtn_GamePay.onClick, OnShopBtnPress);

            //银行按钮
            EventDelegate.Set(UIBtn_Bank.onClick, OnBankBtnPress);

            //如果在线开关 关闭状态 则把银行按钮取消
            if (TSingleton<UIConfigMgr>.Instance.IsShowBank == false)
            {
                // When the configuration turns the bank off, its button is removed entirely rather
                // than disabled.
                this.UIBtn_Bank.gameObject.SetActive(false);
            }

            //取消进入游戏的加载loading 界面
            EventDelegate.Set(UIBtn_CancelJoinLoading.onClick, OnQuitBtnPress);
        }
        /// <summary>
        /// 重新开始游戏 初始化部分ui 界面
        /// </summary>
        public void ReStartGameInitUI()
        {
            // Only the timeout handler is cleared here. The clock object itself stays as it was.
            this.ResetClockTimeOutEvent();

            // Inactive seats are skipped, so only occupied seats reset for the new round.
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                if (PlayerGroups[i].gameObject.activeInHierarchy)
                {
                    PlayerGroups[i].ResetReadyPlayerGroup();
                }
            }
           
        }
        /// <summary>
        /// 是否显示或者隐藏抢庄按钮
        /// </summary>
        /// <param name="bFlag"></param>
        public void ShowOrHideQiangNtBtn(bool bFlag)
        {
            // The grab buttons appear only when the player's money is strictly greater than
            // NtMoneyLess. Otherwise a show request does nothing and the buttons stay in their
            // previous state.
            if (bFlag)
            {
                // For example, with NtMoneyLess at 500, holding exactly 500 is not enough; 501 is.
                if (this.m_GameManager_10900500.MyUserInfo.iMoney > this.m_GameManager_10900500.NtMoneyLess)
                {
                    this.UIBtn_QiangZhuang.gameObject.SetActive(bFlag);
                    this.UIBtn_BuQiangZhuang.gameObject.SetActive(bFlag);

                }
            }
            else
            {
                // Hiding always succeeds, whatever the player's money.
                this.UIBtn_QiangZhuang.gameObject.SetActive(bFlag);
                this.UIBtn_BuQiangZhuang.gameObject.SetActive(bFlag);
            }
        }
        /// <summary>
        /// 显示或者隐藏下注重按钮
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideBetButtons(bool isShow)
        {
            // Buttons are laid out from the smallest stake to the largest.
            for (int i = 0; i < Obj_Bets.Length; i++)
            {
                Obj_Bets[i].gameObject.SetActive(isShow);
                // Button i gets MaxXiaZhu divided by 2^(count−1−i), using integer division. With
                // four buttons and MaxXiaZhu = 1000, the values are 1000/8 = 125, 250, 500 and
                // 1000. The last button always offers the full maximum.
                if (isShow)
                {
                    //计算出单注的分数  最后一个有可能会动态调整
                    int t_Bet = (int)Mathf.Pow(2, Obj_Bets.Length - (i + 1));
                    //自己最大下注数计算  自己总的下注数额 / 下注重新规则计算出来的数额
                    int bet = this.m_GameManager_10900500.MaxXiaZhu / t_Bet;
                    //自己最大下注数计算
                    Obj_Bets[i].GetComponent<UIBet_10900500>().BetNum = bet;
                    // The value shown on the label is the same one stored in BetNum, which the bet
                    // button reads when pressed.
                    Obj_Bets[i].GetComponent<UIBet_10900500>().Label_Bets.text = bet.ToString();
                }
            }
        }
        /// <summary>
        /// 显示或者隐藏搓牌按钮
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideCuoPaiButtons(bool isShow)
        {
            // Showing the buttons also enables the swipe check in Update, and hiding them disables
            // it. Callers cannot control one without the other.
            IsCuoPaiStatus = isShow;
            UIBtn_SlowOpen.gameObject.SetActive(isShow);
            UIBtn_QuickOpen.gameObject.SetActive(isShow);
        }
        /// <summary>
        /// 显示或者隐藏提示消息
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideTishiNote(bool isShow,string noteText)
        {
            // When hiding, noteText is ignored. When showing, the text goes into the child named
            // "Label_Note".
            Obj_TishiNote.SetActive(isShow);
            if (isShow)
            {
                Obj_TishiNote.transform.FindChild("Label_Note").GetComponent<UILabel>().text = noteText;
            }
        }
        /// <summary>
        /// 显示或者隐藏继续游戏按钮 
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideContinueBtns(bool isShow)
        {
            // The change-desk button is hidden every time, whatever isShow is.
            this.UIBtn_ChangeDesk.gameObject.SetActive(false);
            UIBtn_Continue.gameObject.SetActive(isShow);
            if (isShow)
            {
                //显示继续游戏暂时将换桌按钮禁用
                this.UIBtn_ChangeDesk.isEnabled = false;
                UIBtn_Continue.isEnabled = true;
            }
        }

        /// <summary>
        /// 显示或者隐藏进入游戏的loading界面
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideJoinGameLoading(bool isShow)
        {
            // The countdown clock is muted while the loading screen is up and unmuted when it goes
            // away.
            this.Obj_JoinGameLoading.SetActive(isShow);
            // SetClockMute checks for the clock component before using it, so this call is
            // harmless if the component is missing.
            this.SetClockMute(isShow);
            if (isShow)
            {
                this.ShowOrHideContinueBtns(false);
                this.ShowOrHideTishiNote(false,string.Empty);
               
                //如果本身自己显示庄赢分,离开财富显示
                if (this.Instan_WinLost != null)
                {
                    // The pending DestroyWinLostObj call is cancelled so it cannot later restart
                    // the continue button and countdown behind the loading screen.
                    base.CancelInvoke("DestroyWinLostObj");
                    this.m_GameManager_10900500.DestroyGameObject(this.Instan_WinLost);
                }
                //如果游戏启动聊天存在
                GameObject t_go_game_chat = GameObject.Find("Game_Chat(Clone)");
                // Open chat and settings windows are found by the names Unity gives instantiated
                // copies. If the prefab names change, these lookups must change with them.
                if (t_go_game_chat != null)
                {
                    GameObject.Destroy(t_go_game_chat);
                }

                //如果有游戏设置界面 叉了它
                GameObject t_go_game_set = GameObject.Find("Game_Set(Clone)");
                if (t_go_game_set != null)
                {
                    GameObject.Destroy(t_go_game_set);
                }

                
            }
            else
            {
                
            }
        }

        /// <summary>
        /// 初始化游戏任务
        /// </summary>
        public void InitGameTask()
        {
            // The task button stays disabled from Init until this runs.
            UIBtn_GameTask.isEnabled = true;

            // A task not yet taken gets a message and a looping blink. HideTaskBox stops the blink
            // when the message expires.
            if (GameTaskManager_10900500.Instance.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET)
            {
                this.ShowTaskBox("你有新的任务");

                //任务闪动
                this.UIBtn_GameTask.gameObject.animation.wrapMode = WrapMode.Loop;
                this.UIBtn_GameTask.gameObject.animation.Play();
            }
            else if (GameTaskManager_10900500.Instance.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC)
            {
                this.ShowTaskBox("任务正在进行中");
            }
        }

        /// <summary>
        /// 刷新游戏时间
        /// </summary>
        public void FlashGameTaskTime()
        {
            // MaxTime is 60 times the daily task's iTaskTimes, so for example 5 becomes 300.
            // LeftTime comes straight from the user record.
            this.UITaskTime_Obj.MaxTime = GameTaskManager_10900500.Instance.TaskDailyInfo.iTaskTimes * 60;
            this.UITaskTime_Obj.LeftTime = GameTaskManager_10900500.Instance.TaskUserRecord.iTaskTmLeft;
        }

        /// <summary>
        /// 显示任务提示窗口
        /// </summary>
        /// <param name="tishiMsg"></param>
        public void ShowTaskBox(string tishiMsg)
        {
            // The box text is set each time. Earlier messages are simply overwritten.
            this.Obj_TaskBox.SetActive(true);

            Obj_TaskBox.transform.FindChild("Lbl_Task").GetComponent<UILabel>().text = tishiMsg;

            //如果已经执行了
            if (base.IsInvoking("HideTaskBox"))
            {
                base.CancelInvoke("HideTaskBox");
            }

            // Any earlier pending hide is cancelled first, so each new message stays for a full 3
            // seconds from its own call.
            base.Invoke("HideTaskBox", 3);
        }


        /// <summary>
        /// 隐藏任务提示窗口
        /// </summary>
        private void HideTaskBox()
        {
            // The blink started by InitGameTask ends here too, so it lasts at most as long as the
            // message.
            if (Obj_TaskBox.activeInHierarchy)
            {
                Obj_TaskBox.SetActive(false);
            }

            //如果此时任务按钮还在闪动的话，那么将它停止
            if (this.UIBtn_GameTask.gameObject.animation.isPlaying)
            {
                this.UIBtn_GameTask.gameObject.animation.Stop();
            }
        }


        /// <summary>
        /// 开启计时器
        /// </summary>
        /// <param name="timeOut"></param>
        /// <param name="timeOutEvent">计时器过期后执行的事件代理</param>
        public void StartClock(int timeOut, UIClock_10900500.TimeOutEvent timeOutEvent)
        {
            Debug.Log("开启计时器  timeOut:" + timeOut);
            // A timeout of zero or less leaves the clock hidden and registers no expiry action.
            if (timeOut > 0)
            {
                //显示计时器
                Obj_TimeClock.SetActive(true);
                Obj_TimeClock.GetComponent<UIClock_10900500>().StartClock(timeOut, timeOutEvent);
            }
        }
        /// <summary>
        /// 重置计时器过期后事件
        /// </summary>
        public void ResetClockTimeOutEvent()
        {
            // An inactive clock is skipped, so its stale handler stays in place until the next
            // StartClock replaces it.
            if (Obj_TimeClock.activeInHierarchy)
            {
                Obj_TimeClock.GetComponent<UIClock_10900500>().ResetTimeOutEvent();
            }
        }
        /// <summary>
        /// 设置时钟是否关闭
        /// </summary>
        public void SetClockMute(bool state)
        {

            // GetComponent returns null when the component is missing. The check lets this method
            // run in that case too.
            UIClock_10900500 m_UIClock = this.Obj_TimeClock.GetComponent<UIClock_10900500>();
            if (m_UIClock != null)
            {
                m_UIClock.IsMute = state;
            }
        }

        /// <summary>
        /// 结算战绩显示
        /// </summary>
        /// <param name="winLost"></param>
        public void PlayWinLostSound(int winLost)
        {
            // A positive result selects the win clip. Zero and losses both select the lost clip.
            string audioPath = "/Audio/Game/";
            if (winLost > 0)
            {
                audioPath += "win.u3d";
            }
            else
            {
                audioPath += "lost.u3d";
            }
            // The cache key includes the ".u3d" suffix here, unlike the keys used in
            // PlayStartSound and OnLiangPaiPress.
            if (AudioClipMap.ContainsKey(audioPath))
            {
                Audio_Game.volume = GameSet.GameMusicVolume;    //设置音量大小
                Audio_Game.clip = AudioClipMap[audioPath];
                Audio_Game.PlayOneShot(AudioClipMap[audioPath]);
                Audio_Game.loop = false;

                float destroyTime = 0f;
                // The round wrap-up in DestroyWinLostObj is queued through Invoke by name, which
                // lets ShowOrHideJoinGameLoading cancel it with CancelInvoke. Renaming that method
                // would break both calls without any error.
                base.Invoke("DestroyWinLostObj", destroyTime);
            }
            else
            {
                // On first use, the clip is loaded and cached inside the callback. The wrap-up is
                // scheduled only once the clip has arrived.
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, delegate(AudioClip audioClip_)
                {
                    Audio_Game.volume = GameSet.GameMusicVolume;    //设置音量大小
                    Audio_Game.clip = audioClip_;
                    Audio_Game.PlayOneShot(audioClip_);
                    Audio_Game.loop = false;

                    float destroyTime = 0f;
                    AudioClipMap.Add(audioPath, audioClip_);
                    base.Invoke("DestroyWinLostObj", destroyTime);
                });
            }
        }


        /// <summary>
        /// 结算完成后，显示下局开始倒计时
        /// </summary>
        private void DestroyWinLostObj()
        {
            // The win/lose display is removed before the next-round controls appear.
            if (Instan_WinLost != null)
            {
                m_GameManager_10900500.DestroyGameObject(Instan_WinLost);
            }
            // The continue button appears with a BeginTime countdown. If the player does not
            // continue before it expires, a quit is attempted.
            ShowOrHideCuoPaiButtons(false);
            ShowOrHideContinueBtns(true);
            //开启计时器
            StartClock(m_GameManager_10900500.TimeTypes.BeginTime, () => { OnQuitBtnPress(); });
        }
        /// <summary>
        /// 播放开始音效
        /// </summary>
        public void PlayStartSound()
        {
            // This key lacks the ".u3d" suffix, which is added only when loading from the bundle.
            string pathstring = "/Audio/Game/Effect/start";

            // The clip is started twice here: once through PlayOneShot and once through Play on
            // the assigned clip.
            if(AudioClipMap.ContainsKey(pathstring)){
                Audio_Game.volume = GameSet.GameMusicVolume;    //设置音量大小
                Audio_Game.clip = AudioClipMap[pathstring];
                Audio_Game.PlayOneShot(AudioClipMap[pathstring]);
                Audio_Game.loop = false;
                Audio_Game.Play();
            }
            else{
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, pathstring + ".u3d", delegate(AudioClip audioClip_)
                {
                    Audio_Game.volume = GameSet.GameMusicVolume;    //设置音量大小
                    Audio_Game.clip = audioClip_;
                    Audio_Game.PlayOneShot(audioClip_);
                    AudioClipMap.Add(pathstring, audioClip_);
                    Audio_Game.loop = false;
                    Audio_Game.Play();
                });
             }
        }

        /// <summary>
        /// 播放庄图片移动动画
        /// </summary>
        /// <param name="zhuangDirection"></param>
        public void PlayZhuangImgMoveAnimation(int zhuangDirection)
        {
            // Directions outside 0–5 are ignored before PlayerGroups is indexed.
            if (zhuangDirection > 5 || zhuangDirection < 0)
            {
                return;
            }
            // Resetting to the stored origin makes every move start from the same place, wherever
            // the last move ended.
            Obj_ZhuangImg.transform.position = ObjZhuangOriginPos;
            // The target is taken from the chosen seat's banker marker.
            Vector3 endPosition = PlayerGroups[zhuangDirection].Obj_Zhuang.transform.position;
            // iTween moves the image over 1 second.
            iTween.MoveTo(Obj_ZhuangImg, endPosition, 1f);
            // The end handler is queued with no delay, so it does not wait for the 1-second move.
            // It also finds the seat from ZhuangStation, not from zhuangDirection.
            base.Invoke("PlayZhuanbgImgMoveEndAnimationEvent", 0f);
          
            
        }
        /// <summary>
        /// 庄位图片移动动画结右执行事件
        /// </summary>
        void PlayZhuanbgImgMoveEndAnimationEvent()
        {
            Obj_ZhuangImg.SetActive(false);
            // The banker seat is converted from a server station to a view direction before
            // indexing PlayerGroups.
            int t_direction = this.m_GameManager_10900500.GetPlayerDirectionView(this.m_GameManager_10900500.ZhuangStation);
            
            PlayerGroups[t_direction].ShowOrHideZhuangTishi(true);
            this.PlayerGroups[t_direction].PlayMyZhuangAudio();
        }

        /// <summary>
        /// 发牌动画
        /// </summary>
        /// <returns></returns>
        public IEnumerator PlaySendCardAnimation()
        {
            // This is a coroutine, so callers must run it with StartCoroutine for any of the waits
            // to take effect.
            Obj_SendCard.SetActive(true);
            GameObject cardObj = Obj_SendCard.transform.FindChild("Card").gameObject;
            cardObj.SetActive(false);
            // The card sprite stays hidden for half a second before dealing begins.
            yield return new WaitForSeconds(0.5f);
            cardObj.SetActive(true);


            // Seat j plays the animation clip named "SendCard" followed by j, so the animation
            // component needs clips SendCard0 through SendCard4.
            string animationNameHead = "SendCard";
            string pathstring = "/Audio/Game/sendcard";
            // The dealing sound loops for the whole deal and is stopped after the last card.
            if(AudioClipMap.ContainsKey(pathstring)){
                Audio_Game.volume = GameSet.GameMusicVolume;    //设置音量大小
                Audio_Game.clip = AudioClipMap[pathstring];
                Audio_Game.PlayOneShot(AudioClipMap[pathstring]);
                Audio_Game.loop = true;
                Audio_Game.Play();
            }else{

                CommonManager.CreateAudioFromAssetsBundleImmediate(true, pathstring + ".u3d", delegate(AudioClip audioClip_)
                {
                    Audio_Game.volume = GameSet.GameMusicVolume;    //设置音量大小
                    Audio_Game.clip = audioClip_;
                    Audio_Game.PlayOneShot(audioClip_);
                    Audio_Game.loop = true;  //给循环播放改为true
                    Audio_Game.Play();
                    AudioClipMap.Add(pathstring, audioClip_);
                });
            }

            // There are five rounds of one card each. In every round, seats 4 down to 0 are
            // served, and empty seats are skipped.
            for (int i = 0; i < 5; i++)
            {
                //从4开始 给位置为4  3  2  1  0 的玩家发牌
                for (int j = 4; j >= 0; j--)
                {
                    if (PlayerGroups[j].gameObject.activeInHierarchy)
                    {
                        //发牌动画
                        string animationName = animationNameHead + j;
                        // The animation plays at 2.4 times its normal speed. The wait below
                        // divides by the same factor so the next card starts after this one lands.
                        Obj_SendCard.animation[animationName].speed = 2.4f;
                        Obj_SendCard.animation.Play(animationName);
                        Obj_SendCard.animation.PlayQueued(animationName);

                        //执行完当前玩家的发牌动画后 ， 将牌的数据显示给玩家
                        //等待时间 -- 发牌速度为2.4
                        float waitTime = Obj_SendCard.animation.clip.length / 2.4f;
                        // The wait uses the length of the component's default clip. For example, a
                        // 1.2 s clip gives 0.5 s per card, so three seated players take 15 × 0.5 =
                        // 7.5 s after the initial half second.
                        yield return new WaitForSeconds(waitTime);
                        //显示牌数据
                        if (i == 4 && j == 0)
                        {
                            PlayerGroups[j].ShowCards(i, false);
                        }
                        else
                        {
                            PlayerGroups[j].ShowCards(i, false);
                        }
                    }
                }
            }
            // Dealing is finished at this point, so the dealing sound and card sprite are shut
            // off.
            Obj_SendCard.SetActive(false);
            //发牌音效关闭
            if (Audio_Game.isPlaying)
            {
                Audio_Game.Stop();
            }

            //发牌完成 , 开启搓牌按钮 ， 开启计数器
            ShowOrHideCuoPaiButtons(true);
            // Reveal controls and the swipe check turn on. When ShowCardTime runs out, the hand is
            // revealed automatically through OnQuickOpenPress.
            StartClock(m_GameManager_10900500.TimeTypes.ShowCardTime, () => { OnQuickOpenPress(); });
        }

        /// <summary>
        /// Called as an entry point but performs no action.
        /// </summary>
        public void ShowExpInfo()
        {
        }

        /// <summary>
        /// 任务按钮按下处理
        /// </summary>
        void OnBtnTaskPress()
        {
        }
        /// <summary>
        /// 清扫按钮按下处理
        /// </summary>
        public void OnQuickOpenPress()
        {
            //搓牌完成后重置计时器为默认模式
            ResetClockTimeOutEvent();
            // Hiding the buttons also clears IsCuoPaiStatus, so a later swipe cannot trigger a
            // second reveal.
            ShowOrHideCuoPaiButtons(false);


            // The fifth card of the local seat is hidden so DestroyOpenCard can show it again as
            // the reveal step.
            byte cardData = PlayerGroups[0].GetCardData(4);
            PlayerGroups[0].HideCards(4);

            float destroyTime = 0;
            // The rest of the reveal is queued through Invoke using the method name
            // "DestroyOpenCard".
            base.Invoke("DestroyOpenCard", destroyTime);
        }

        void DestroyOpenCard()
        {
            // The reveal object is handed to the game manager for destruction whether or not one
            // was created.
            m_GameManager_10900500.DestroyGameObject(Instan_OpenCard);
            if (PlayerGroups[0].gameObject.activeInHierarchy)
            {
                PlayerGroups[0].ShowCards(4, false);
            }
			Debug.Log("@@@@@@@@@   销毁搓牌对象");
            // Each reveal path ends here, so the hand result is sent exactly once per call to
            // OnQuickOpenPress.
            OnLiangPaiPress();
        }
        /// <summary>
        /// 同意游戏按钮按下处理
        /// </summary>
        public void OnAgreeBtnPress()
        {
            // This sends the same message as OnContinuePress, then also hides the start button and
            // the clock.
            m_GameManager_10900500.SendGameData(180, (byte)1);

            // The clock is hidden only after its expiry handler is cleared, so an old timeout
            // cannot fire later.
            UIBtn_KS.gameObject.SetActive(false);
            ResetClockTimeOutEvent();
            Obj_TimeClock.SetActive(false);

            ShowOrHideContinueBtns(false);
            ReStartGameInitUI();
        }
        /// <summary>
        /// 继续游戏按下处理
        /// </summary>
        public void OnContinuePress()
        {
            // The same ready message is sent as from the start button. Here the clock is left as
            // it is.
            m_GameManager_10900500.SendGameData(180, (byte)1);
            ShowOrHideContinueBtns(false);
            ReStartGameInitUI();
        }
        /// <summary>
        /// 换桌按钮按下处理
        /// </summary>
        public void OnChangeDeskPress()
        {

        }
        /// <summary>
        /// 抢庄按钮按下处理
        /// </summary>
        public void OnQiangZhuangPress()
        {
            // A value of 1 means grab and 0 means decline. QiangZhuangAction sends the value as it
            // is.
            QiangZhuangAction(1);
        }
        /// <summary>
        /// 不抢庄按钮按下处理
        /// </summary>
        public void OnBuQiangPress()
        {
            QiangZhuangAction(0);
        }

        void QiangZhuangAction(byte isQiang)
        {
            // Buttons, clock handler and prompt are cleared before sending, so the choice cannot
            // be made twice or timed out afterwards.
            ShowOrHideQiangNtBtn(false);
            ResetClockTimeOutEvent();
            Obj_TishiNote.SetActive(false);

            //发送抢庄
            NoteUserQiangNTRsp sendRsp = new NoteUserQiangNTRsp();

            sendRsp.bIsQiang = isQiang;
            sendRsp.uDeskStation = m_GameManager_10900500.MyUserInfo.iDeskStation;

            // The message carries the choice together with the local desk station.
            m_GameManager_10900500.SendGameData(sendRsp, 180, 53);
        }

        /// <summary>
        /// 搓牌结束亮牌按钮
        /// </summary>
        public void OnLiangPaiPress()
        {
            //隐藏提示按钮
            this.UIBtn_SlowOpen.gameObject.SetActive(false);

            // Clearing the clock handler stops an automatic reveal from sending a second result.
            ResetClockTimeOutEvent();
            // This uses this class's own CanSum, which fills NiuCarIndexs. No special-hand checks
            // are made, so the type sent here lies between 0 and 10.
            int cardSum = CanSum(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length, ref NiuCarIndexs);
            Debug.LogWarning("note:" + cardSum);
            // In C#, -1 % 10 is -1, so a hand with no scoring triple gives CarSumNum = -1. For
            // example, a remainder of 11 gives 1, and a remainder of 20 gives 0, which is sent as
            // type 10.
            CarSumNum = cardSum % 10;
            NoteKaiPaiRsp sendRsp = new NoteKaiPaiRsp((byte)0);
            //计算出当前的 牌的结果
            int t_cardType = CarSumNum == 0 ? 10 : CarSumNum;
            //如果获得的牌的结果类型为负数，那么将其纠正为 0，代表没有牌
            if (t_cardType == -1)
            {
                // Only the no-triple case reaches this branch, since -1 maps to -1 above. That
                // hand is sent as type 0.
                t_cardType = 0;
            }
            // Both card arrays stay all zeros when no triple exists, because the branch below is
            // skipped.
            sendRsp.iCardType = t_cardType;
            sendRsp.uDeskStation = m_GameManager_10900500.MyUserInfo.iDeskStation;
            //牛牌
            string ntCarStr = string.Empty;
            string pointCarStr = string.Empty;
            // There are three triple cards and the two remaining cards. The code assumes the hand
            // has exactly five cards.
            byte[] ntCards = new byte[3];
            byte[] pointCards = new byte[2];
            // The index triple from CanSum picks the scoring cards out of MyCardData.
            if (CarSumNum >= 0)
            {
                for (int i = 0; i < NiuCarIndexs.Length; i++)
                {
                    int index = NiuCarIndexs[i];
                    ntCards[i] = m_GameManager_10900500.MyCardData[index];
                    ntCarStr = ntCarStr + ntCards[i] + ",";
                }
                int tmp = 0;
                // The cards not in the triple fill pointCards in hand order. With a triple of 0,
                // 1, 2, these are cards 3 and 4.
                for (byte j = 0; j < 5; j++)
                {
                    bool isNts = false;
                    for (byte m = 0; m < 3; m++)
                    {
                        if (NiuCarIndexs[m] == j)
                        {
                            isNts = true;
                            break;
                        }
                    }
                    if (isNts == false)
                    {
                        pointCards[tmp] = m_GameManager_10900500.MyCardData[j];
                        pointCarStr = pointCarStr + pointCards[tmp] + ",";
                        tmp++;
                    }
                }
            }
            // The type, the station and both card arrays go out together in one message.
            sendRsp.iCardNt = ntCards;
            sendRsp.iCardPoint = pointCards;
            m_GameManager_10900500.SendGameData(sendRsp, 180, 60);
            Debug.Log(" @@@@@@@@@@  CarSumNum:" + CarSumNum + "  note:" + cardSum + " carNTStr:" + ntCarStr + " carPointStr:" + pointCarStr);

            // The reveal sound is cached under this path without the ".u3d" suffix.
            string pathstring = "/Audio/Game/Effect/liangpai";

            if(AudioClipMap.ContainsKey(pathstring)){
                Audio_Game.volume = GameSet.GameMusicVolume;    //设置音量大小，这样才可以实时的调用背景声音设置值加载此处，如果不使用该方式，那么此声音大小将固定为第一次加载时所设置的大小
                
                Audio_Game.clip = AudioClipMap[pathstring];
                Audio_Game.loop = false;
                
                Audio_Game.PlayOneShot(AudioClipMap[pathstring]);
            }else{

                CommonManager.CreateAudioFromAssetsBundleImmediate(true, pathstring + ".u3d", delegate(AudioClip audioClip_)
                {
                    Audio_Game.volume = GameSet.GameMusicVolume;    //设置音量大小，这样才可以实时的调用背景声音设置值加载此处，如果不使用该方式，那么此声音大小将固定为第一次加载时所设置的大小
                    Audio_Game.clip = audioClip_;
                    Audio_Game.loop = false;
                    Audio_Game.PlayOneShot(audioClip_);
                    AudioClipMap.Add(pathstring, audioClip_);
                });
            }
        }
        



        public void PlayGameMusic(string audioPath)
        {
            // No game sound plays while the join-loading screen is visible.
            if (Obj_JoinGameLoading.active)
            {
                return;
            }

            // The path is used both as the cache key and as the bundle path, so callers must
            // include any ".u3d" suffix themselves.
            if(AudioClipMap.ContainsKey(audioPath)){
                Audio_Game.volume = GameSet.GameMusicVolume;    //设置音量大小
                Audio_Game.clip = AudioClipMap[audioPath];
                Audio_Game.PlayOneShot(AudioClipMap[audioPath]);
                Audio_Game.loop = false;
                Audio_Game.Play();
            }else{

                CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, delegate(AudioClip audioClip)
                {
                    // A clip that fails to load is logged and not cached, so the next call tries
                    // to load it again.
                    if (null == audioClip) {
                        Debug.LogError(audioPath + " error!");
                        return;
                    }
                    Audio_Game.volume = GameSet.GameMusicVolume;    //设置音量大小
                    Audio_Game.clip = audioClip;
                    Audio_Game.PlayOneShot(audioClip);
                    AudioClipMap.Add(audioPath, audioClip);
                    Audio_Game.loop = false;
                    Instance.Audio_Game.Play();
                });
                
            }
            
            
           
        }

        /// <summary>
        /// 提示按钮点击事件
        /// </summary>
        public void OnTiShiPress()
        {
            //计算牌值
            int cardSum = CommonManager_10900500.CanSum(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length, ref NiuCarIndexs);
            bool isGoldbull = CommonManager_10900500.IsGoldBull(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);
            bool isHulu = CommonManager_10900500.IsHuLu(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);
            bool isWuXiao = CommonManager_10900500.IsWuXiaoBull(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);
            bool isFourBomb = CommonManager_10900500.IsFourBomb(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);

            // This uses the CanSum from CommonManager_10900500, not the one in this class. The
            // remainder is 0 for an exact multiple of ten, and -1 when no triple exists.
            CarSumNum = cardSum % 10;

            // A remainder of 0 is ranked as 10, the best ordinary result.
            if (CarSumNum == 0)
            {
                CarSumNum = 10;
            }
            //如果是五花牛 ，那么将结果设置为 11，因为此时该值需要以不同的值
            if (isGoldbull)
            {
                CarSumNum = 11;
            }
            //如果是葫芦，那么将结果设置为12，因为此时该值需要以不同的值
            if (isHulu)
            {
                CarSumNum = 12;
            }
            // The special checks run in sequence, and a later match overwrites an earlier one. A
            // hand matching several of them takes the last value: 13 for the four-card check, 14
            // for the small-card check.
            if (isFourBomb)
            {
                CarSumNum = 13;
            }
            if (isWuXiao)
            {
                CarSumNum = 14;
            }
            //如果结果是 >0，他说明找到了对应的牌的信息
            if (CarSumNum > 0)
            {
                //设置牌的结果
                byte[] cardArr = new byte[3];
                // The default highlight is the scoring triple. The special-hand branches below may
                // replace it.
                for (int i = 0; i < NiuCarIndexs.Length; i++)
                {
                    int index = NiuCarIndexs[i];
                    cardArr[i] = m_GameManager_10900500.MyCardData[index];
                }
                // For a four-card hand, all four matching cards are raised instead of a triple.
                if (isFourBomb)
                {
                    List<byte> tmp= new List<byte>(4);
                    List<byte> bombitems = new List<byte>(4);
                    foreach (var item in m_GameManager_10900500.MyCardData)
                    {
                        bombitems.Add(item);
                    }
                    cardArr = new byte[4];
                    // With four equal ranks among five cards, at least two of them must be
                    // adjacent in any order. So the first adjacent equal pair always has the
                    // four-card rank.
                    for (int i = 0; i < m_GameManager_10900500.MyCardData.Length-1; i++)
                    {
                        if (CommonManager_10900500.GetCardBulk(m_GameManager_10900500.MyCardData[i],false) == CommonManager_10900500.GetCardBulk(m_GameManager_10900500.MyCardData[i+1],false))
                        {
                            tmp.Add(m_GameManager_10900500.MyCardData[i]);
                            break;
                        }
                    }
                    // Every card with that rank is collected. The log line reads four elements,
                    // which matches a four-card hand.
                    cardArr = bombitems.FindAll(delegate(byte item)
                    {
                        return CommonManager_10900500.GetCardBulk(item, false) == CommonManager_10900500.GetCardBulk(tmp[0], false);
                    }).ToArray();
                    Debug.LogWarning(cardArr[0]+"|"+cardArr[1]+"|"+cardArr[2]+"|"+cardArr[3]);
                    PlayerGroups[0].SetCardNtUp(cardArr);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    this.UIBtn_SlowOpen.isEnabled = true;
                }
                else if(isWuXiao||isGoldbull)
                {
                    // A null array means no cards are raised for these two hand types. Only the
                    // result label is shown.
                    PlayerGroups[0].SetCardNtUp(null);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    this.UIBtn_SlowOpen.isEnabled = true;
                }
                else if(isHulu)
                {
                    // tmp ends up holding a card from the rank that appears three times.
                    byte tmp = 0;
                    Debug.LogWarning("葫芦");
                    List<byte> huluitems = new List<byte>(4);
                    foreach (var item in m_GameManager_10900500.MyCardData)
                    {
                        huluitems.Add(item);
                    }
                    // For example, with ranks 5, 5, 9, 5, 9, the first card counts three 5s, the
                    // loop stops, and the three 5s are raised.
                    foreach (var item in m_GameManager_10900500.MyCardData)
                    {
                        int count = 0;
                        Debug.LogWarning("葫芦" + item);
                        for (int i = 0; i < m_GameManager_10900500.MyCardData.Length; i++)
                        {
                            if (CommonManager_10900500.GetCardBulk(m_GameManager_10900500.MyCardData[i],false) == CommonManager_10900500.GetCardBulk(item,false))
                            {
                                count++;
                                Debug.LogWarning("rightCount:" + count + "|              " + CommonManager_10900500.GetCardBulk(m_GameManager_10900500.MyCardData[i],false));
                                if (count == 3)
                                {
                                    tmp = m_GameManager_10900500.MyCardData[i];
                                }
                            }
                        }
                        if (count == 3)
                        {
                            break;
                        }
                    }
                    // All cards of the three-of-a-kind rank are collected as the highlighted set.
                    cardArr=new byte[3];
                    cardArr = huluitems.FindAll(delegate(byte item)
                    {
                        return CommonManager_10900500.GetCardBulk(item, false) == CommonManager_10900500.GetCardBulk(tmp, false);
                    }).ToArray();
                    PlayerGroups[0].SetCardNtUp(cardArr);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    this.UIBtn_SlowOpen.isEnabled = true;
                }
                else
                {
                    // An ordinary result raises the three scoring cards and shows the result 1–10.
                    PlayerGroups[0].SetCardNtUp(cardArr);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    this.UIBtn_SlowOpen.isEnabled = true;
                }
            }
            else
            {
                // Only a hand with no triple and no special match reaches this branch. It sends
                // type 0 at once instead of waiting for a reveal.
                NoteKaiPaiRsp sendRsp = new NoteKaiPaiRsp((byte)0);
                sendRsp.iCardType = 0;
                sendRsp.uDeskStation = m_GameManager_10900500.MyUserInfo.iDeskStation;
                m_GameManager_10900500.SendGameData(sendRsp, 180, 60);
            }
        }


        /// <summary>
        /// 游戏退出按钮 -- 处理该方法的时候，需要将ui部分隐藏 
        /// </summary>
        void OnQuitBtnPress()
        {
            // While a round is running, the quit attempt becomes a short on-screen notice. This
            // covers the Escape key, the exit and cancel-loading buttons, and the post-round
            // timeout.
            if (m_GameManager_10900500.IsGameBegin)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("正在游戏中，无法退出", 0.5f);
            }
            else
            {
                // Leaving is handed to the game manager.
                m_GameManager_10900500.GameBase_QuitGame();
            }

        }
        
        /// <summary>
        /// 游戏中的游戏设置按钮
        /// </summary>
        void OnGameSetBtnPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            // Each press loads and attaches a new settings window. ShowOrHideJoinGameLoading finds
            // it later by its clone name.
            CommonManager.CreateGameObjectFromAssetBundleImmediate(true, "/Prefab/Game/Game_Set.u3d", delegate(GameObject go)
            {
                // The window is parented under the game UI with reset position and scale, so it
                // appears with the prefab's own layout.
                go.transform.parent = Parent_GameUI;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                
            });
        }

        /// <summary>
        /// 銀行設置按鈕
        /// </summary>
        void OnBankBtnPress()
        {

            //银行按钮被按下了
            SoundManager.Instance.PlaySound("ButtonClick");
            // The bank button opens GameShowRank on the global game manager.
            GameManager.Instance.GameShowRank();
        }

        /// <summary>
        /// 游戏中的充值按钮
        /// </summary>
        void OnShopBtnPress()
        {
            
        }
        /// <summary>
        /// 游戏中的聊天按钮
        /// </summary>
        void OnGameChatBtnPress()
        {
            // The chat window is loaded with the current room's uNameID passed to the loader.
            CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Prefab/Game/Game_Chat.u3d", delegate(GameObject go_)
            {
                go_.transform.parent = Parent_GameUI;
                go_.transform.localPosition = Vector3.zero;
                go_.transform.localScale = Vector3.one;
            }, GameManager.Instance.CurrentRoomInfo.uNameID);
        }

        #region  抓牛 相关方法


        /// <summary>
        /// 检测是否有牛
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="carIndexs"></param>
        /// <returns></returns>
        public int CanSum(byte[] iCardList, int iCardCount, ref byte[] carIndexs)
        {
            //先计算手牌的总点数
            int iTemp = CountPoint(iCardList, iCardCount);

            //重新创建数组引用
            carIndexs = new byte[3];

            // Every combination of three cards is tried with i < j < k. Because i stops at 2 and j
            // at 3, k still covers every card up to iCardCount.
            for (int i = 0; i < 3; i++)
            {
                for (int j = i + 1; j < 4; j++)
                {
                    for (int k = j + 1; k < iCardCount; k++)
                    {
                        // The sum of three card points is at least 3 and at most 30, so 10, 20 and
                        // 30 are the only multiples of ten it can reach.
                        int m = GetPoint(iCardList[i]) + GetPoint(iCardList[j]) + GetPoint(iCardList[k]);

                        //如果牌的点数和能被10整除，那么就有牛，牌值为剩余两张牌相加的点数和
                        if (m == 3 * 10 || m == 10 || m == 2 * 10)
                        {
                            carIndexs[0] = (byte)i;
                            carIndexs[1] = (byte)j;
                            carIndexs[2] = (byte)k;

                            // The first matching triple wins. For example, points 3, 7, 10, 5, 6
                            // total 31; cards 0, 1, 2 sum to 20, so the indices are {0, 1, 2} and
                            // the method returns 11.
                            return iTemp - m;
                        }
                    }
                }
            }
            // With no match, the new index array stays {0, 0, 0} and -1 is returned.
            return -1;
        }
        /// <summary>
        /// 统计牌的总点数
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <returns></returns>
        public static int CountPoint(byte[] iCardList, int iCardCount)
        {
            // The total is taken over the first iCardCount cards using the GetPoint scoring.
            int iSum = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                iSum += GetPoint(iCardList[i]);
            }

            return iSum;
        }

        /// <summary>
        /// 获取一张牌对应的点数
        /// </summary>
        /// <param name="bCard"></param>
        /// <returns></returns>
        public static int GetPoint(byte bCard)
        {
            //获得牌值
            int num = bCard & 0xF;
            // The low four bits give 0–15, which become 1–16 after the increment. Low bits 0–9
            // score 1–10, bits 10–12 and 14–15 score 10, and bit pattern 13 scores 1.
            ++num;
            switch (num)
            {
                //J代表10点
                case 11:
                    return 10;
                //Q代表10点
                case 12:
                    return 10;
                //K代表10点
                case 13:
                    {
                        return 10;

                    }
                //A代表1点
                case 14:
                    {
                        return 1;
                    }
                // Values 15 and 16 also score 10, just like 11–13.
                case 15:
                    {
                        return 10;
                    }
                case 16:
                    {
                        return 10;
                    }
                // Values 1 to 10 score their own value.
                default:
                    return num;         //剩余数字代表数字本身
            }
        }

        #endregion

        void OnDestroy()
        {
            // Clearing the static reference keeps Instance from returning a destroyed object after
            // a scene change.
            myInstance = null;
        }
    }
}
