/*
 * Runs the in-game table screen of the card game. It shows and hides the action buttons, back
 * cards, tips, clock, battery and time, and plays voice and effect sounds. Button clicks become
 * EventManager events for other code to act on. InitUI has to run first: it wires the listeners,
 * hides every control and starts a once-per-second refresh. Work for a single seat goes to the
 * PlayerGroups entry for that view index (0 self, 1 next, 2 previous, per the code's own comment).
 * Unity Invoke timers chain the delayed steps, such as the back-card reveal, the multiplier
 * pop-up, chest opening and the clock sound.
 */
using System;
using System.ComponentModel;
using UnityEngine;
using LitJson;
using TorriZa;
using BACK_CARD_TYPE = Game_10306600.BACK_CARD_TYPE;

namespace _10003300
{
    //UI管理类
    public class GameUIManager : TorriZa.BaseGameUIManager
    {
        #region 常量数据
        //界面资源路径
        public const string JieSuan = "/Prefab/Game/Game_JS.u3d";                       //结算
        /// <summary>
        /// The five chest prefabs map in order to reward action types 9 to 13 in
        /// ShowActiveTreasureChest, and OnActiveChestPress looks up the same prefab again to switch
        /// it to its opened sprite.
        /// </summary>
        public const string Baoxiang1 = "/Prefab/Game/Game_BaoXiang_1.u3d";             //宝箱1
        public const string Baoxiang2 = "/Prefab/Game/Game_BaoXiang_2.u3d";             //宝箱2
        public const string Baoxiang3 = "/Prefab/Game/Game_BaoXiang_3.u3d";             //宝箱3
        public const string Baoxiang4 = "/Prefab/Game/Game_BaoXiang_4.u3d";             //宝箱4
        public const string Baoxiang5 = "/Prefab/Game/Game_BaoXiang_5.u3d";             //宝箱5
        /// <summary>
        /// Card-shape animation prefabs; PlayAnimate(int) picks one of these by card shape and
        /// PlayAnimate(string) loads it with a time out.
        /// </summary>
        public const string GameDdzSz = "/Prefab/Game/Game_DDZ_SZ.u3d";                 //顺子
        public const string GameDdzLd = "/Prefab/Game/Game_DDZ_LD.u3d";                 //连对
        public const string GameDdzHj = "/Prefab/Game/Game_DDZ_HJ.u3d";                 //火箭
        public const string GameDdzFj = "/Prefab/Game/Game_DDZ_FJ.u3d";                 //飞机
        public const string GameDdzMp = "/Prefab/Game/Game_DDZ_MP.u3d";                 //没牌
        public const string GameDdzBoom = "/Prefab/Game/Game_DDZ_Boom.u3d";             //炸弹
        public const string UserInfo = "/Prefab/ui/UIUserInfo.u3d";                     //玩家信息界面
        public const string PathUIGameSet = "/Prefab/ui/Game_Set.u3d";                  //设置界面
        public const string GameChat = "/Prefab/ui/Game_Chat.u3d";                      //聊天界面
        public const string GameBaoXiang = "/Prefab/Game/Game_Baoxiang.u3d";            //宝箱界面
        //音频路径
        public const string ChuPai = "/Audio/putong/common/cardmore5.u3d";                  //出牌声
        public const string FeiJiPuTong = "/Audio/putong/common/feiji.u3d";                 //飞机
        public const string HuoJian = "/Audio/putong/common/huojian.u3d";                   //火箭
        public const string ZhaDan = "/Audio/putong/common/zhadan_1.u3d";                   //炸弹

        /// <summary>
        /// MusicClock loops on AudioSourceClock during the last seconds of a turn, MusicBackGround
        /// loops on AudioSourceBackground, MusicWin or MusicLose play at settlement, and MusicAlarm
        /// and MusicCardUp play on the Texiao source.
        /// </summary>
        public const string CheerFull = "Audio/backaudio/cheerful1.u3d";                    //动画欢快 
        public const string StartSound = "Audio/putong/man/start.u3d";                      //开始
        public const string MusicBackGround = "Audio/backaudio/music_bg.u3d";               //背景音乐
        public const string MusicClock = "Audio/backaudio/music_clock.u3d";                 //时钟走动
        public const string MusicAlarm = "Audio/backaudio/music_alarm.u3d";                 //滴滴声音
        public const string MusicLose = "Audio/backaudio/music_lose.u3d";                   //失败声音
        public const string MusicWin = "Audio/backaudio/music_win.u3d";                     //胜利声音
        public const string MusicCardUp = "Audio/backaudio/music_cardup.u3d";               //选牌
        //时间常量
        private const float DefaultShowTime = 10f;                                  //默认显示时间
        private const float DefaultHideTime = 2f;                                   //默认隐藏时间
        private const float DefaultCardTime = 15f;                                  //默认牌型动画显示时间
        /// <summary>
        /// Period in seconds of the InvokeRepeating of UpdateTimeAndBattery started in InitUI.
        /// </summary>
        public const int TimeUpdateTimeAndBattery = 1;                              //更新时间和电量时间间隔
        public const int TimeRecoverQiangDiZhuTag = 1;                              //恢复抢地主牌样式的时间
        //定义各组件的名字常量
        //Slider Name
        public UISlider Battery;                                           //电池电量的名称
        //Label Name
        public UILabel TimeNow;                                            //当前时间的名称
        public UILabel LblDiFen;
        //GameObject
        public GameObject Obj_JoinGameLoading;
        /// <summary>
        /// Tag_0 and Tag_1 are alternatives inside the joining overlay; ShowJoinGameLoading hides
        /// both and then shows exactly one.
        /// </summary>
        public GameObject Tag_0;
        public GameObject Tag_1;
        public UILabel TaskMultiple;                                       //闹元宵任务倍数显示文本
        /// <summary>
        /// A filled sprite whose fillAmount is the show-card progress from 0 to 1; the band the
        /// fill falls in also sets the value GetCurShowCardValue returns.
        /// </summary>
        public UISprite Obj_ShowCardBar;                                    //明牌计时器
        /// <summary>
        /// Turn clock, moved and scaled to the acting seat by UpdateTimeCountPosition before
        /// StartClock activates it.
        /// </summary>
        public UIClock Obj_TimeClock;                                       //计时器
        public GameObject Obj_TishiNote;                                    //玩家操作的回合提示语
        public UILabel Obj_TishiNote_label;                                 //玩家操作的回合提示语
        public UILabel Obj_Multiple_label;                                  //倍数显示
        public GameObject BackGround;                                       //背景控件
        //Time and Battery
        public static bool IsUpdateTimeAndBattery = false;                  //是否更新窗口时间和电量
        public static bool IsUpdateGameSound = false;                       //是否更新游戏音乐和音效  

        //角色组
        [HideInInspector]
        public int DiFenValue;                                              //底分值

        public GameObject MultipleFun;

        //标记控件
        public UISprite DiZhuTagHandCard, DiZhuTagPutCard;     //地主头像放入手牌区域内的王牌或A牌中,地主头像放入出牌区域内的王牌或A牌中

        /* 游戏中的共用控件声明 */
        //底牌
        public GameObject[] BackCardGroupBigFather = new GameObject[3];
        /// <summary>
        /// Small back-card slots, each expected to carry a UICard_100003300. UpdateBackCard writes
        /// card data into them by index. The BackCardGroupBigFather entry at the same index holds
        /// the large animated copy, which has a child named card.
        /// </summary>
        public GameObject[] BackCardGroup = new GameObject[3];                  //底牌
        /// <summary>
        /// The icon shows the back-card bonus type and the label its multiple; SetBackCardMultiple
        /// controls the icon, and ShowBackCardGroup and HideBackCardGroup control the label.
        /// </summary>
        public UISprite BackCardMultipleIcon;                                  //底牌倍数图片(底牌倍数，暴机)
        public UILabel BackCardMultipleLbl;                                    //底牌倍数文本(底牌倍数，暴机)


        /// <summary>
        /// Deal animation; PlayAnimFaPai and StopAnimFaPai tolerate it being unassigned.
        /// </summary>
        public UISpriteAnimation AnimFaPai;                                     //发牌动画

        //音频
        public AudioSource[] AudioSources = new AudioSource[0];
        /// <summary>
        /// Its volume comes from BGMusicVolume; PlaySoundGameBg and StopSoundGameBg toggle the
        /// component's enabled state.
        /// </summary>
        public AudioSource AudioSourceBackground;                               //游戏UI阶段音乐播放器
        public AudioSource AudioSourceClock;                                    //游戏UI计时器时间声音播放器

        /// <summary>
        /// Horizontal step in local units between buttons laid out by SetBtnShowPostionLeft and
        /// SetBtnShowPostionRight; because it is static, changing it affects every instance.
        /// </summary>
        public static int ButtonDistance = 150;                                 //按钮间距
        /// <summary>
        /// View index of the seat whose turn clock is shown; it stays -1 until
        /// UpdateTimeCountPosition first runs.
        /// </summary>
        public static int CurrPutCardIndex = -1;                                //当前出牌的人的视图方向
        //玩家组
        public UIPlayerGroup_100003300[] PlayerGroups = new UIPlayerGroup_100003300[3];
        //Button
        public UIButton BtnQuickStart;                                          //快速开始
        public UIButton BtnGameSet;                                             //游戏设置
        public UIButton BtnGameExit;                                            //退出游戏
        public UIButton BtnGamePay;                                             //游戏充值
        public UIButton BtnGameChat;                                            //聊天
        public UIButton BtnBiaoQing;                                            //表情
        public UIButton BtnDouble;                                              //加倍
        public UIButton BtnUnDouble;                                            //不加倍
        public UIButton BtnOpenCard;                                            //明牌
        public UIButton BtnOpenCardQuit;                                        //退出明牌
        public UIButton BtnPutCard;                                             //出牌
        public UIButton BtnGamePass;                                            //过
        public UIButton BtnAdvise;                                              //提示
        public UIButton BtnCall;                                                //叫地主
        public UIButton BtnUnCall;                                              //不叫地主
        public UIButton BtnRob;                                                 //抢地主
        public UIButton BtnUnRob;                                               //不抢地主
        public UIButton BtnAuto;                                                //托管
        public UIButton BtnCancelAuto;                                          //退出托管
        public UIButton BtnTreasureChest;                                       //宝箱活动按钮
        public UIButton BtnGameTask;                                            //游戏任务按钮
        public UIButton BtnCardCount;                                           //记牌器按钮
        public UIButton BtnCancelJoinLoading;                                   //退出联网加载界面
        public UIButton BtnBegin;                                               //开始准备
        public UIButton BtnChongxuan;                                           //重选
        //动画
        private UISpriteAnimation spriteAnimation;
        #endregion
        #region 枚举类型
        //音效类型
        public enum AudioSourceName
        {
            /// <summary>
            /// Each value is used as an index into AudioSources, so the inspector order has to
            /// match: Common 0, Start 1, Fapai 2, Texiao 3, Background 4.
            /// </summary>
            Common = 0,                                             //普通音效
            Start = 1,                                              //开始音效
            Fapai = 2,                                              //发牌音效
            Texiao = 3,                                             //特效音效
            Background = 4,                                         //背景音效
        }
        public enum IdentityType
        {
            /// <summary>
            /// By the trailing comments, even values are the female variants and odd values the
            /// male ones, each carrying a short Description string.
            /// </summary>
            [Description("nm_w")]
            NongMingNv = 0,                                         //农名女
            [Description("nm_m")]
            NongMingNan = 1,                                        //农名男
            [Description("dz_w")]
            DiZhuNv = 2,                                            //地主女
            [Description("dz_m")]
            DiZhuNan = 3,                                           //地主男
            [Description("0_0")]
            NormalNv = 4,                                           //默认女
            [Description("1_0")]
            NormalNan = 5                                           //默认男
        }
        #endregion
        #region 公开的接口
        public static string MyIPAddress = "192.168.0.14";
        /// <summary>
        /// Static multiple shown beside the back cards; SetBackCardMultiple writes it, resetting it
        /// to 1 for UG_BKCARD_NONE, and ShowBackCardGroup shows the label only when it is above 1.
        /// </summary>
        public static int BackCardMultiple = 1;            //用来表明底牌倍数
        //开始声音
        public void PlaySoundStart()
        {
            PlaySound(StartSound, AudioSources[(int)AudioSourceName.Common], false, false, GameSet.GameMusicVolume);
        }

        //上牌声音
        public void PlaySoundUpCard()
        {
            PlaySound(MusicCardUp, AudioSources[(int)AudioSourceName.Texiao], true, false, GameSet.GameMusicVolume);
        }
        //播放动画发牌
        public void PlayAnimFaPai()
        {
            // Returning early on a null animation lets scenes without a deal animation call this
            // safely.
            if (AnimFaPai == null)
            {
                return;
            }
            // Reactivating first and then resetting to the beginning makes every deal replay from
            // the first frame, even if the previous run had finished.
            UICommonHelp.SetActiveStatus(true, AnimFaPai.gameObject);
            AnimFaPai.ResetToBeginning();
        }

        /// <summary>
        /// 关闭发牌动画
        /// </summary>
        public void StopAnimFaPai()
        {
            if (AnimFaPai == null)
            {
                return;
            }
            UICommonHelp.SetActiveStatus(false, AnimFaPai.gameObject);
        }
        //退出
        void Update()
        {
            // In Unity the Android back key also reports as Escape, so either raises the same quit
            // event as the exit button, once per press.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnGameQuitCallback();
            }
        }
        /// <summary>
        /// 更新时间和电量
        /// </summary>
        public void UpdateTimeAndBattery()
        {
            // Called every second by the InvokeRepeating set up in InitUI. The clock and battery
            // are redrawn only while the flag is on. ShowBatteryAndTime also hides the back cards,
            // so while the flag stays on the back-card area keeps being given to the battery and
            // time.
            if (IsUpdateTimeAndBattery)
            {
                ShowBatteryAndTime();
            }
            if (IsUpdateGameSound)
            {
                // The flag is cleared first so each request applies the volumes once. Background
                // music uses BGMusicVolume. The clock, Common and Texiao sources use
                // GameMusicVolume.
                IsUpdateGameSound = false;
                //背景音乐
                AudioSourceBackground.volume = GameSet.BGMusicVolume;
                //计时时钟声
                AudioSourceClock.volume = GameSet.GameMusicVolume;
                //普通音效和开始音效
                AudioSources[(int)AudioSourceName.Common].volume = GameSet.GameMusicVolume;
                //上牌声音
                AudioSources[(int)AudioSourceName.Texiao].volume = GameSet.GameMusicVolume;
            }
        }
        /// <summary>
        /// 退出联网加载界面
        /// </summary>
        private void OnGameQuitImmediateCallback()
        {
            // Bound to the cancel button on the joining overlay. It calls Collection and then
            // raises EVENT_QUIT_JOIN_GAME for listeners elsewhere.
            Collection();
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_QUIT_JOIN_GAME);
        }
        //隐藏场次提示标签
        public void HideRaceLevelTag()
        {
            if (BackGround != null)
            {
                // Looks up the child named tag under the background; a missing background or child
                // is skipped without error.
                Transform TagTran = UICommonHelp.GetChildByName(BackGround.transform, "tag");
                if (TagTran != null)
                {
                    UICommonHelp.SetActiveStatus(false, TagTran.gameObject);
                }
            }
        }
        //隐藏游戏中显示的一些提示界面
        public void HideGameObjectTips()
        {
            UICommonHelp.SetActiveStatus(false, Obj_TishiNote);
            // Hiding the tip also passes true to SetIsCanHit on the view-0 player group. Every
            // path that hides tips does the same, including the timed hide that UpdateTips
            // schedules.
            PlayerGroups[0].SetIsCanHit(true);
        }
        //显示游戏中显示的一些提示界面
        public void ShowGameObjectTips()
        {
            UICommonHelp.SetActiveStatus(true, Obj_TishiNote);
        }
        //隐藏出牌按钮
        public void HideBtnPutCard()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnPutCard);
        }
        //显示出牌按钮
        public void ShowBtnPutCard()
        {
            // The Show methods for play, pass, advise and reselect also reset the button to
            // Normal, so a button left Disabled earlier becomes clickable again. The other Show
            // methods only activate the button.
            UICommonHelp.SetBtnActiveStatus(true, BtnPutCard);
            UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnPutCard);
        }
        //隐藏过按钮
        public void HideBtnGamePass()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnGamePass);
        }
        //显示过按钮
        public void ShowBtnGamePass()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnGamePass);
            UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnGamePass);
        }
        //隐藏提示按钮
        public void HideBtnAdvise()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnAdvise);
        }
        //显示提示按钮
        public void ShowBtnAdvise()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnAdvise);
            UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnAdvise);
        }
        //隐藏快速开始
        public void HideBtnQuickStart()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnQuickStart);
        }
        //显示快速开始
        public void ShowBtnQuickStart()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnQuickStart);
        }
        //隐藏3个玩家组
        public void HidePlayerGroups()
        {
            // The Unity null test on each group skips unassigned or destroyed slots; an empty or
            // null array does nothing.
            if (PlayerGroups != null && PlayerGroups.Length > 0)
            {
                for (int i = 0; i < PlayerGroups.Length; i++)
                {
                    UIPlayerGroup_100003300 group = PlayerGroups[i];
                    if (group)
                    {
                        UICommonHelp.SetActiveStatus(false, group.gameObject);
                    }
                }
            }
        }
        //显示3个玩家组
        public void ShowPlayerGroups()
        {
            if (PlayerGroups != null && PlayerGroups.Length > 0)
            {
                for (int i = 0; i < PlayerGroups.Length; i++)
                {
                    UIPlayerGroup_100003300 group = PlayerGroups[i];
                    if (group)
                    {
                        UICommonHelp.SetActiveStatus(true, group.gameObject);
                    }
                }
            }
        }
        //隐藏显示记牌器
        public void HideBtnCardCount()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnCardCount);
        }
        //显示记牌器按钮

        public void ShowBtnCardCount()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnCardCount);
        }
        //隐藏底牌组
        public void HideBackCardGroup()
        {
            // Hides the back cards and the multiple label together, but leaves the multiple icon
            // to SetBackCardMultiple.
            UICommonHelp.SetActiveStatus(false, BackCardGroup);
            UICommonHelp.SetLblActiveStatus(false, BackCardMultipleLbl);
        }
        //显示底牌
        public void ShowBackCardGroup()
        {
            UICommonHelp.SetActiveStatus(true, BackCardGroup);
            // The label is shown only for a multiple above 1. For example, BackCardMultiple 2
            // shows the label with 2, and 1 hides it.
            UICommonHelp.SetLblActiveStatus(BackCardMultiple > 1, BackCardMultipleLbl);    //显示底牌倍数文本
            if (BackCardMultiple > 1)
            {
                UICommonHelp.SetText(BackCardMultipleLbl, BackCardMultiple);
            }
        }
        //显示明牌按钮
        public void ShowBtnShowCard()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnOpenCard);
        }
        //隐藏明牌按钮
        public void HideBtnShowCard()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnOpenCard);
        }
        //隐藏抢地主按钮
        public void HideBtnRobLandholder()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnRob);
        }
        //显示抢地主按钮
        public void ShowBtnRobLandholder()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnRob);
        }
        //隐藏不抢地主按钮
        public void HideBtnUnRobLandholder()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnUnRob);
        }
        //显示不抢地主按钮
        public void ShowBtnUnRobLandholder()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnUnRob);
        }
        //隐藏退出托管按钮
        public void HideBtnCancelAuto()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnCancelAuto);
            // The cancel-auto button and the auto button work as a pair: hiding the cancel button
            // re-enables BtnAuto, and showing it disables BtnAuto.
            EnableBtnAuto();
        }
        //显示退出托管按钮
        public void ShowBtnCancelAuto()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnCancelAuto);
            DisableBtnAuto();
        }
        //禁用托管按钮
        public void DisableBtnAuto()
        {
            UICommonHelp.SetBtnState(UIButtonColor.State.Disabled, BtnAuto);
        }
        //启用托管按钮
        public void EnableBtnAuto()
        {
            UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnAuto);
        }
        //隐藏宝箱按钮
        public void HideBtnTreasureChest()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnTreasureChest);
        }
        //显示宝箱按钮
        public void ShowBtnTreasureChest()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnTreasureChest);
        }
        //隐藏叫地主按钮
        public void HideBtnCallLandholder()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnCall);
        }
        //显示叫地主按钮
        public void ShowBtnCallLandholder()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnCall);
        }
        //隐藏不叫地主按钮
        public void HideBtnUnCallLandholder()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnUnCall);
        }
        //显示不叫地主按钮
        public void ShowBtnUnCallLandholder()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnUnCall);
        }
        //隐藏加倍按钮
        public void HideBtnDouble()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnDouble);
        }
        //显示加倍按钮
        public void ShowBtnDouble()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnDouble);

        }
        //隐藏不加倍按钮
        public void HideBtnUnDouble()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnUnDouble);
        }
        //显示不加倍按钮
        public void ShowBtnUnDouble()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnUnDouble);
        }
        //隐藏开始准备提示按钮
        public void HideBtnBeginTip()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnBegin);
        }
        //显示开始准备提示按钮
        public void ShowBtnBeginTip()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnBegin);
        }
        //隐藏重选按钮
        public void HideBtnChongxuan()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnChongxuan);
        }
        //显示重选按钮
        public void ShowBtnChongxuan()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnChongxuan);
            UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnChongxuan);
        }
        /// <summary>
        /// 隐藏电量进度条
        /// </summary>
        public void HideSldBattery()
        {
            // The battery and time methods share one flag. Any Show turns on the per-second redraw
            // of both, and any Hide turns it off. ShowCards calls both Hides to hand the area to
            // the back cards.
            IsUpdateTimeAndBattery = false;
            UICommonHelp.SetSldActiveStatus(false, Battery);
        }
        /// <summary>
        /// 显示电量进度条
        /// </summary>
        public void ShowSldBattery()
        {
            IsUpdateTimeAndBattery = true;
            UICommonHelp.SetSldActiveStatus(true, Battery);
        }
        /// <summary>
        /// 隐藏当前时间
        /// </summary>
        public void HideLblTimeNow()
        {
            IsUpdateTimeAndBattery = false;
            UICommonHelp.SetLblActiveStatus(false, TimeNow);
        }
        /// <summary>
        /// 显示当前时间
        /// </summary>
        public void ShowLblTimeNow()
        {
            IsUpdateTimeAndBattery = true;
            UICommonHelp.SetLblActiveStatus(true, TimeNow);
        }
        /// <summary>
        /// 重写初始化UI方法
        /// </summary>
        public override void InitUI()
        {
            // base.InitUI runs first, then Uid is set before any listener or control is touched.
            base.InitUI();
            BaseGameUIManager.Uid = 10003300;
            //设置事件监听
            SetEventListener();
            //隐藏所有玩家组
            HidePlayerGroups();
            //隐藏所有玩操作之后桌面显示的提示
            HideGameObjectTips();
            //隐藏加倍不加倍 
            HideBtnDouble();
            // The hides below put every table control into its idle state so a new round starts
            // from a blank table.
            HideBtnUnDouble();
            //隐藏底牌
            HideBackCardGroup();
            //隐藏出牌按钮
            HideBtnPutCard();
            //隐藏过按钮
            HideBtnGamePass();
            //隐藏提示按钮
            HideBtnAdvise();
            //隐藏明牌按钮
            HideBtnShowCard();
            //隐藏抢地主按钮
            HideBtnRobLandholder();
            //隐藏不抢地主按钮
            HideBtnUnRobLandholder();
            //隐藏叫地主按钮
            HideBtnCallLandholder();
            //隐藏不叫地主按钮
            HideBtnUnCallLandholder();
            //隐藏快速开始
            HideBtnQuickStart();
            //隐藏记牌器按钮
            HideBtnCardCount();
            //隐藏重选按钮
            HideBtnChongxuan();
            //隐藏倍数视图
            HideMultipleFun();
            //隐藏地主标签
            HideDiZhuTag();
            //隐藏发牌动画
            StopAnimFaPai();
            //隐藏抢地主标签
            HideQiangDiZhuTag();
            //隐藏退出托管按钮
            HideBtnCancelAuto();
            //禁用托管按钮
            DisableBtnAuto();

            // Cancelling an existing schedule first keeps a repeated InitUI from running two
            // overlapping once-per-second refreshes.
            if (IsInvoking("UpdateTimeAndBattery"))
            {
                CancelInvoke("UpdateTimeAndBattery");
            }
            // Starts with no delay and repeats every TimeUpdateTimeAndBattery (1) seconds.
            InvokeRepeating("UpdateTimeAndBattery", 0, TimeUpdateTimeAndBattery);
            // Each EVENT_CardUp raised elsewhere plays the card-up sound through CardUpCallback.
            EventManager.Instance.Set((uint)EventManager.EventDefine.EVENT_CardUp, CardUpCallback);
            HideRaceLevelTag();
        }
        /// <summary>
        /// 卡片上上升时候方的声音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CardUpCallback(object sender, EventArgs e)
        {
            // The sender and event arguments are ignored; every EVENT_CardUp plays the same sound
            // on the Texiao source.
            PlaySoundUpCard();
        }

        /// <summary>
        /// 播放游戏背景声音
        /// </summary>
        public void PlaySoundGameBg()
        {
            // StopSoundGameBg disables the component, and a disabled AudioSource cannot play, so
            // it is re-enabled before the looping background music starts.
            AudioSourceBackground.enabled = true;
            PlaySound(MusicBackGround, AudioSourceBackground, true, true, GameSet.BGMusicVolume);
        }
        /// <summary>
        /// 关闭游戏背景声音
        /// </summary>
        public void StopSoundGameBg()
        {
            AudioSourceBackground.enabled = false;
        }
        //结算声音
        public void PlaySoundResoult(bool isWin)
        {
            // Background music is turned off first so the win or lose sound plays alone on the
            // Common source.
            StopSoundGameBg();
            string audioPath = string.Empty;
            if (isWin)
            {
                audioPath = MusicWin;
            }
            else
            {
                audioPath = MusicLose;
            }
            PlaySound(audioPath, GetAudioSource(AudioSourceName.Common), true, false, GameSet.GameMusicVolume);
        }
        /// <summary>
        /// 播放滴滴警告声
        /// </summary>
        public void PlaySoundAlarm()
        {
            //滴滴声
            PlaySound(MusicAlarm, GetAudioSource(AudioSourceName.Texiao), true, false, GameSet.GameMusicVolume);
        }
        /// <summary>
        /// 播放剩余牌数声音
        /// </summary>
        public void PlaySoundSanZhang(bool isBoy, int cardCount)
        {
            // A count of 0 or below plays nothing. The voice file comes from the sex folder man or
            // wom, and 3 cards has its own file name.
            if (cardCount > 0)
            {
                string sexType = isBoy ? "man" : "wom";
                string typeName;
                if (cardCount == 3)
                {
                    typeName = "/3zhang.u3d";
                }
                else
                {
                    typeName = "/baojing" + cardCount + ".u3d";
                }
                // Example: isBoy true and cardCount 3 gives Audio/putong/man/baojing/3zhang.u3d.
                // isBoy false and cardCount 2 gives Audio/putong/wom/baojing/baojing2.u3d.
                string path = string.Format("Audio/putong/{0}/baojing{1}", sexType, typeName);
                PlaySound(path, AudioSources[(int)AudioSourceName.Common], true, false);
            }

        }
        /// <summary>
        /// 播放抢地主声音
        /// </summary>
        /// <param name="isBoy"></param>
        public void PlaySoundRobNT(bool isBoy)
        {
            // The call, rob, double and show-card voices all follow one pattern: the sex folder is
            // man or wom, and the file sits under jiaofen, played on the Common source.
            string path = string.Format("Audio/putong/{0}/jiaofen/qiangdizhu.u3d", isBoy ? "man" : "wom");
            PlaySound(path, AudioSources[(int)AudioSourceName.Common], true, false);
        }
        /// <summary>
        /// 播放不抢地主声音
        /// </summary>
        public void PlaySoundUnRobNT(bool isBoy)
        {
            string path = string.Format("Audio/putong/{0}/jiaofen/buqiang.u3d", isBoy ? "man" : "wom");
            PlaySound(path, AudioSources[(int)AudioSourceName.Common], true, false);
        }
        /// <summary>
        /// 播放叫地主声音
        /// </summary>
        /// <param name="isBoy"></param>
        public void PlaySoundCallNT(bool isBoy)
        {
            string path = string.Format("Audio/putong/{0}/jiaofen/jiaodizhu.u3d", isBoy ? "man" : "wom");
            PlaySound(path, AudioSources[(int)AudioSourceName.Common], true, false, GameSet.GameMusicVolume);
        }
        /// <summary>
        /// 播放没叫地主声音
        /// </summary>
        /// <param name="isBoy"></param>
        public void PlaySoundUnCallNT(bool isBoy)
        {
            string path = string.Format("Audio/putong/{0}/jiaofen/bujiao.u3d", isBoy ? "man" : "wom");
            PlaySound(path, AudioSources[(int)AudioSourceName.Common], true, false, GameSet.GameMusicVolume);
        }
        /// <summary>
        /// 播放明牌声音
        /// </summary>
        /// <param name="isBoy"></param>
        public void PlaySoundShowCard(bool isBoy)
        {
            string path = string.Format("Audio/putong/{0}/jiaofen/mingpai.u3d", isBoy ? "man" : "wom");
            PlaySound(path, AudioSources[(int)AudioSourceName.Common], true, false, GameSet.GameMusicVolume);
        }
        /// <summary>
        /// 播放不出声音
        /// </summary>
        public void PlaySoundUnPlay(bool isBoy)
        {
            // The pass voice lives under the card folder rather than jiaofen, like the card-shape
            // voices in PlayCardSound.
            string path = string.Format("Audio/putong/{0}/card/buyao.u3d", isBoy ? "man" : "wom");
            PlaySound(path, AudioSources[(int)AudioSourceName.Common], true, false, GameSet.GameMusicVolume);
        }
        /// <summary>
        /// 播放加倍声音
        /// </summary>
        /// <param name="isBoy"></param>
        public void PlaySoundDouble(bool isBoy)
        {
            string path = string.Format("Audio/putong/{0}/jiaofen/jiabei.u3d", isBoy ? "man" : "wom");
            PlaySound(path, AudioSources[(int)AudioSourceName.Common], true, false, GameSet.GameMusicVolume);
        }
        /// <summary>
        /// 播放不加倍声音
        /// </summary>
        public void PlaySoundUnDouble(bool isBoy)
        {
            string path = string.Format("Audio/putong/{0}/jiaofen/bujiabei.u3d", isBoy ? "man" : "wom");
            PlaySound(path, AudioSources[(int)AudioSourceName.Common], true, false, GameSet.GameMusicVolume);
        }
        /// <summary>
        /// 打开计时器声音
        /// </summary>
        public void PlaySoundClock()
        {
            // Same enable-before-play rule as the background source: StopSoundClock disables the
            // component, so it is re-enabled before looping the ticking sound.
            AudioSourceClock.enabled = true;
            PlaySound(MusicClock, AudioSourceClock, true, true, GameSet.GameMusicVolume);
        }
        /// <summary>
        /// 关闭计时器声音
        /// </summary>
        public void StopSoundClock()
        {
            AudioSourceClock.enabled = false;
        }
        /// <summary>
        /// 启用点击背景功能
        /// </summary>
        public void EnableClickBackGround()
        {
            // Background clicks matter because a double-click on it lowers the local player's
            // raised cards (see SetEventListener).
            UICommonHelp.SetClickStatus(true, BackGround);
        }
        /// <summary>
        /// 禁用点击背景功能
        /// </summary>
        public void DisableClickBackGround()
        {
            UICommonHelp.SetClickStatus(false, BackGround);
        }
        //设置事件监听
        private void SetEventListener()
        {
            // EventDelegate.Set in NGUI clears the list before adding, so calling this again
            // replaces handlers instead of stacking them.
            EventDelegate.Set(BtnBegin.onClick, OnGameBeginCallbback);
            EventDelegate.Set(BtnGameSet.onClick, OnGameSetCallback);//设置按钮
            EventDelegate.Set(BtnGameChat.onClick, OnGameChatCallback);//聊天按钮
            EventDelegate.Set(BtnBiaoQing.onClick, OnGameBiaoqingCallback);//表情按钮
            EventDelegate.Set(BtnGameExit.onClick, OnGameQuitCallback);//退出游戏
            EventDelegate.Set(BtnGamePay.onClick, OnGameShopCallback);//商城按钮
            EventDelegate.Set(BtnPutCard.onClick, OnCardPlayCallback);//出牌按钮
            EventDelegate.Set(BtnGamePass.onClick, OnCardUnPlayCallback);//过按钮
            EventDelegate.Set(BtnRob.onClick, OnLandholderRobCallback);//抢地主按钮
            EventDelegate.Set(BtnUnRob.onClick, OnLandholderUnRobCallback);//不抢地主按钮
            EventDelegate.Set(BtnCall.onClick, OnLandholderAskCallback);//叫地主按钮
            EventDelegate.Set(BtnUnCall.onClick, OnLandholderUnAskCallback);//不叫地主按钮
            EventDelegate.Set(BtnAuto.onClick, OnTuoguanCallback);//托管按钮
            EventDelegate.Set(BtnCancelAuto.onClick, OnUnTuoguanCallback);//退出托管按钮
            EventDelegate.Set(BtnAdvise.onClick, OnAdviseCallback);//提示按钮
            EventDelegate.Set(BtnOpenCard.onClick, OnCardShowCallback);//明牌按钮
            EventDelegate.Set(BtnOpenCardQuit.onClick, OnBtnShowCardQuit);//退出明牌按钮
            EventDelegate.Set(BtnDouble.onClick, OnRateDoubleCallback);//加倍按钮
            EventDelegate.Set(BtnUnDouble.onClick, OnRateUnDoubleCallback);//不加倍按钮
            EventDelegate.Set(BtnTreasureChest.onClick, OnChestActiveCallback);//宝箱活动按钮
            EventDelegate.Set(BtnQuickStart.onClick, OnQuickStartCallback);//快速开始按钮
            EventDelegate.Set(BtnCancelJoinLoading.onClick, OnGameQuitImmediateCallback);//退出联网加载按钮
            EventDelegate.Set(BtnChongxuan.onClick, OnBtnChongxuan);                     //选牌按钮
            // A double-click anywhere on the background lowers every raised card at view 0, which
            // is how the local player clears a selection.
            if (BackGround)
            {
                UIEventListener.Get(BackGround).onDoubleClick = (c) =>
                {
                    ResetAllCardYPosition(0);
                };
            }
            if (PlayerGroups != null && PlayerGroups.Length > 0)
            {
                for (int i = 0; i < PlayerGroups.Length; i++)
                {
                    UIPlayerGroup_100003300 group = PlayerGroups[i];
                    if (group && group.IconHead)
                    {
                        // The group is stored as the listener's parameter so the click handler can
                        // tell which seat's head was clicked.
                        UIEventListener.Get(group.IconHead.gameObject).parameter = group;
                        UIEventListener.Get(group.IconHead.gameObject).onClick = OnClickIconHead;
                    }
                }
            }
        }

        /// <summary>
        /// 点击了玩家头像
        /// </summary>
        /// <param name="go"></param>
        private void OnClickIconHead(GameObject go)
        {
        }
        #region 按钮事件
        //选牌
        private void OnBtnChongxuan()
        {
            // Each button callback below only raises an EventManager event; game logic listening
            // for that event decides what happens, and a few also open a panel here.
            Debuger.Log("OnBtnChongxuan");
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_CHOOSECARD);
        }
        //开始
        private void OnGameBeginCallbback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_GAMEBEGIN);
        }
        //设置//跳转到UIGameSet
        private void OnGameSetCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_GAMESET);
            // The event is raised first, then the settings prefab is loaded under the parent of
            // the joining overlay.
            LoadGameObject(PathUIGameSet, Obj_JoinGameLoading.transform.parent);
        }
        //聊天//跳转到UIChat
        private void OnGameChatCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_GAMECHAT);
            // The chat prefab is fetched and re-initialised on every click. Only the quick-chat
            // tab is switched on, and its change handler runs to fill the panel.
            GameObject chatGameObject = GetGameObject(GameChat);
            if (chatGameObject != null)
            {
                UIChat_100003300 chatComponent = chatGameObject.GetComponent<UIChat_100003300>();
                if (chatComponent)
                {
                    //初始化聊天界面的东西
                    chatComponent.init();
                    chatComponent.UIToggle_QuickChat.value = true;
                    chatComponent.UIToggle_BQ.value = false;
                    chatComponent.UIToggle_ChatRecord.value = false;
                    chatComponent.OnToggleQuickChatChange();
                }
            }
        }
        //表情
        //表情按钮
        private void OnGameBiaoqingCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_BIAOQING);
            GameObject chatGameObject = GetGameObject(GameChat);
            if (null != chatGameObject)
            {
                UIChat_100003300 chatComponent = chatGameObject.GetComponent<UIChat_100003300>();
                if (null != chatComponent)
                {
                    //初始化聊天界面的东西
                    chatComponent.init();
                    // Same panel as the chat button, but the emoji tab is switched on and
                    // OnToggleBQChange runs instead, so both buttons share one prefab with
                    // different opening tabs.
                    chatComponent.UIToggle_BQ.value = true;
                    chatComponent.UIToggle_QuickChat.value = false;
                    chatComponent.UIToggle_ChatRecord.value = false;
                    chatComponent.OnToggleBQChange();
                }
            }
        }
        //退出
        private void OnGameQuitCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_Quit);
        }
        //商城充值
        private void OnGameShopCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_PAY);
        }
        //出牌
        private void OnCardPlayCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_CardPlay);
        }
        //不出
        private void OnCardUnPlayCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_CardUnPlay);
        }
        //抢地主
        private void OnLandholderRobCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_LandholderRob);
        }
        //不抢地主
        private void OnLandholderUnRobCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_LandholderUnRob);
        }
        //叫地主
        private void OnLandholderAskCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_LandholderAsk);
        }
        //不叫地主
        private void OnLandholderUnAskCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_LandholderUnAsk);
        }
        //托管
        private void OnTuoguanCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_TUOGUAN);
        }
        //退出托管
        private void OnUnTuoguanCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_UNTUOGUAN);
        }
        //提示
        private void OnAdviseCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_ADVISE);
        }
        //明牌
        private void OnCardShowCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_CARDSHOW);

        }
        private void OnBtnShowCardQuit()
        {
            // Only hides the show-card button; unlike the other callbacks it raises no event.
            HideBtnShowCard();
        }
        //加倍
        private void OnRateDoubleCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_GameRateDouble);
        }
        //不加倍
        private void OnRateUnDoubleCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_GameRateUnDouble);
        }
        //快速开始
        private void OnQuickStartCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_BaoxiangQuickStart);
        }
        //宝箱
        public void OnChestActiveCallback()
        {
            EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_CHESTACTIVE);
            // The event is always raised, but the panel opens only when chests remain and the
            // chest info belongs to the current game id and room level.
            if (ActiveChestManager.Instance.ActiveChestInfo.iTotalNum > 0 && ActiveChestManager.Instance.ActiveChestInfo.iGameID == (long)CommonBase_100003300._CurrentRoomInfo.uNameID &&
                ActiveChestManager.Instance.ActiveChestInfo.iRoomLevel == (int)CommonBase_100003300._CurrentRoomInfo.iRoomLevel)
            {
                GameObject activiteUIGameObject = GetGameObject(GameBaoXiang);
                // The panel is hidden while its component is found or added and refreshed, then
                // shown again. Any activation logic on it therefore runs after the progress is
                // set.
                UICommonHelp.SetActiveStatus(false, activiteUIGameObject);
                UIActiveChest chestAction = activiteUIGameObject.GetComponent<UIActiveChest>();
                if (chestAction == null)
                {
                    chestAction = activiteUIGameObject.AddComponent<UIActiveChest>();
                }
                if (chestAction != null)
                {
                    chestAction.InitActiveChest();
                }
                // Progress comes from ActiveChestManager's current added value, current total and
                // maximum active value.
                chestAction.UpdateActiveProgress(ActiveChestManager.Instance.fCurAdd, ActiveChestManager.Instance.fCurTotal, ActiveChestManager.Instance.iMaxActiveVal);
                UICommonHelp.SetActiveStatus(true, activiteUIGameObject);
            }
        }
        #endregion

        //隐藏所有功能按钮
        public void HideAllBtnFun()
        {
            // Hides every turn-action button, leaving auto play, chest and card-count buttons as
            // they are; the SetFuns methods call it before laying out their own set.
            HideBtnRobLandholder();
            HideBtnBeginTip();
            HideBtnPutCard();
            HideBtnCallLandholder();
            HideBtnShowCard();
            HideBtnAdvise();
            HideBtnUnRobLandholder();
            HideBtnGamePass();
            HideBtnUnCallLandholder();
            HideBtnDouble();
            HideBtnUnDouble();
            HideBtnChongxuan();
        }
        /// <summary>
        /// 将按钮从左往右一次排列在某个指定的位置
        /// </summary>
        /// <param name="btns"></param>
        public void SetBtnShowPostionRight(params UIButton[] btns)
        {
            // Buttons go to the right of the parent origin at x = (i + 1) * ButtonDistance, with y
            // and z at 0. With 150, BtnAdvise lands at 150 and BtnPutCard at 300. A null entry
            // still uses up its slot.
            if (btns != null && btns.Length > 0)
            {
                Vector3 pos = Vector3.zero;
                for (int i = 0; i < btns.Length; i++)
                {
                    UIButton btn = btns[i];
                    if (btn)
                    {
                        pos.x = (i + 1) * ButtonDistance;//假如按钮间距为150
                        btn.transform.localPosition = pos;
                        UICommonHelp.SetBtnActiveStatus(true, btn);
                    }
                }

            }

        }
        /// <summary>
        /// 将按钮从右往左一次排列在某个指定的位置
        /// </summary>
        /// <param name="btns"></param>
        public void SetBtnShowPostionLeft(params UIButton[] btns)
        {
            if (btns != null && btns.Length > 0)
            {
                Vector3 pos = Vector3.zero;
                for (int i = 0; i < btns.Length; i++)
                {
                    UIButton btn = btns[i];
                    if (btn)
                    {
                        // Mirror of the right-hand layout: with 150,
                        // SetBtnShowPostionLeft(BtnGamePass, BtnChongxuan) puts pass at -150 and
                        // reselect at -300. Each placed button is also activated.
                        pos.x = (i + 1) * ButtonDistance * -1;//假如按钮间距为150
                        btn.transform.localPosition = pos;
                        UICommonHelp.SetBtnActiveStatus(true, btn);
                    }
                }

            }
        }
        //设置当前时间
        private void SetTimeNow()
        {
            UICommonHelp.SetText(TimeNow, CommonHelp.GetTime(), string.Empty, 30);
        }
        //设置电池大小
        private void SetBattery()
        {
            if (Battery == null)
            {
                return;
            }
            // A negative reading fills the bar completely; otherwise percent becomes a 0 to 1
            // value, for example 73 gives 0.73.
            int electricity = CommonHelp.GetBatteryCapability();
            if (electricity < 0)
            {
                Battery.value = 1;
            }
            else
            {
                Battery.value = electricity * 0.01f;
            }
        }
        /// <summary>
        /// 设置功能按钮 可出牌
        /// </summary>
        public void SetFunsPutCardStatus(bool isCanPutCard)
        {
            // All four turn buttons share one layout: pass and reselect on the left, advise and
            // play on the right. Only their enabled states differ between the SetFuns methods.
            HideAllBtnFun();
            SetBtnShowPostionLeft(BtnGamePass, BtnChongxuan);
            SetBtnShowPostionRight(BtnAdvise, BtnPutCard);
            if (isCanPutCard)
            {
                UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnGamePass, BtnChongxuan, BtnAdvise, BtnPutCard);
            }
            else
            {
                // When the player cannot play, pass and advise stay usable, while reselect and
                // play are greyed out.
                UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnGamePass, BtnAdvise);
                UICommonHelp.SetBtnState(UIButtonColor.State.Disabled, BtnChongxuan, BtnPutCard);
            }
        }
        /// <summary>
        /// 设置功能按钮 不能出牌
        /// </summary>
        public void SetFunsPassStatus()
        {
            // Only pass stays clickable; the other three buttons stay visible but disabled.
            HideAllBtnFun();
            SetBtnShowPostionLeft(BtnGamePass, BtnChongxuan);
            SetBtnShowPostionRight(BtnAdvise, BtnPutCard);
            UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnGamePass);
            UICommonHelp.SetBtnState(UIButtonColor.State.Disabled, BtnChongxuan, BtnAdvise, BtnPutCard);
        }
        /// <summary>
        /// 设置功能按钮  地主出牌界面
        /// </summary>
        public void SetFunsPutCardDizhu(bool isAllCantPutCard)
        {
            HideAllBtnFun();
            SetBtnShowPostionLeft(BtnGamePass, BtnChongxuan);
            SetBtnShowPostionRight(BtnAdvise, BtnPutCard);
            // With isAllCantPutCard every button is disabled. Otherwise only advise is usable and
            // pass stays disabled, so this state never offers pass.
            if (isAllCantPutCard)
            {
                UICommonHelp.SetBtnState(UIButtonColor.State.Disabled, BtnChongxuan, BtnGamePass, BtnAdvise, BtnPutCard);
            }
            else
            {
                UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnAdvise);
                UICommonHelp.SetBtnState(UIButtonColor.State.Disabled, BtnChongxuan, BtnGamePass, BtnPutCard);
            }
        }

        /// <summary>
        /// 练习模式第一张牌出牌，只能选择一张牌
        /// </summary>
        /// <param name="isChoose"></param>
        public void SetFunFirstCardStatus(bool isChoose)
        {
            HideAllBtnFun();
            SetBtnShowPostionLeft(BtnGamePass, BtnChongxuan);
            SetBtnShowPostionRight(BtnAdvise, BtnPutCard);
            // When a card is chosen, reselect and play are usable while pass and advise are
            // disabled. With nothing chosen, all four are disabled.
            if (isChoose)
            {
                UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnChongxuan, BtnPutCard);
                UICommonHelp.SetBtnState(UIButtonColor.State.Disabled, BtnGamePass, BtnAdvise);
            }
            else
            {
                UICommonHelp.SetBtnState(UIButtonColor.State.Disabled, BtnGamePass, BtnChongxuan, BtnAdvise, BtnPutCard);
            }
        }
        /// <summary>
        /// 设置翻倍按钮 
        /// </summary>
        public void SetFunsJiaBeiStatus(bool isCanJiaBei)
        {
            // Does not call HideAllBtnFun first, so any turn buttons already visible stay. Not
            // doubling goes left at -150 and doubling right at 150.
            SetBtnShowPostionLeft(BtnUnDouble);
            SetBtnShowPostionRight(BtnDouble);
            if (isCanJiaBei)
            {
                UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnUnDouble, BtnDouble);
            }
            else
            {
                UICommonHelp.SetBtnState(UIButtonColor.State.Disabled, BtnUnDouble, BtnDouble);
            }

        }
        //设置按钮为可点击状态
        public void SetBtnStatusPutCard(bool isEnable)
        {
            if (isEnable)
            {
                UICommonHelp.SetBtnState(UIButtonColor.State.Normal, BtnPutCard);
            }
            else
            {
                UICommonHelp.SetBtnState(UIButtonColor.State.Disabled, BtnPutCard);
            }
        }
        /// <summary>
        /// 显示抢地主标签
        /// </summary>
        public void ShowQiangDiZhuTag()
        {
            // Shows each large back-card holder with its card child set to the card-back sprite
            // (data 0 gives 0_0). Depth 99 keeps it under the face-up reveal at depth 101 in
            // UpdateBackCard.
            for (int i = 0; i < BackCardGroupBigFather.Length; i++)
            {
                if (BackCardGroupBigFather[i])
                {
                    UICommonHelp.SetActiveStatus(true, BackCardGroupBigFather[i]);
                    Transform card = UICommonHelp.GetChildByName(BackCardGroupBigFather[i].transform, "card");
                    if (card != null)
                    {
                        UISprite sprite = card.GetComponent<UISprite>();
                        SetCardSprite(sprite, 0);
                        sprite.depth = 99;
                    }
                }
            }
        }
        /// <summary>
        /// 隐藏抢地主标签
        /// </summary>
        public void HideQiangDiZhuTag()
        {
            UICommonHelp.SetActiveStatus(false, BackCardGroupBigFather);
        }
        /// <summary>
        /// 播放倍数
        /// </summary>
        public void PlayMultipleFun()
        {
            // A pending restore is cancelled so repeated calls restart the one-second window
            // rather than restoring early.
            if (IsInvoking("RecoverQiangDiZhuTag"))
            {
                CancelInvoke("RecoverQiangDiZhuTag");
            }
            HideQiangDiZhuTag();
            ShowMultipleFun();
            // The scale tween is re-enabled and reset so the multiplier pops in again each time.
            TweenScale tween = MultipleFun.GetComponent<TweenScale>();
            if (tween != null)
            {
                tween.enabled = true;
                tween.ResetToBeginning();
            }
            // After 1 second RecoverQiangDiZhuTag hides the multiplier and shows the back-card
            // tags again.
            Invoke("RecoverQiangDiZhuTag", 1f);
        }
        //恢复抢地主牌的样式
        private void RecoverQiangDiZhuTag()
        {
            HideMultipleFun();
            ShowQiangDiZhuTag();
        }
        /// <summary>
        /// 显示
        /// </summary>
        public void ShowMultipleFun()
        {
            UICommonHelp.SetActiveStatus(true, MultipleFun);
        }
        /// <summary>
        /// 隐藏
        /// </summary>
        public void HideMultipleFun()
        {
            UICommonHelp.SetActiveStatus(false, MultipleFun);
        }
        /// <summary>
        /// 显示底牌
        /// </summary>
        public void ShowCards()
        {
            // Invoked two seconds after UpdateBackCard. Turning off battery and time also clears
            // the refresh flag, so the back cards are not hidden again on the next tick.
            HideSldBattery();
            HideLblTimeNow();
            // Order matters: ShowBackCardGroup reads BackCardMultiple for its label before
            // SetBackCardMultiple(NONE) hides the icon and resets the value to 1.
            ShowBackCardGroup();
            SetBackCardMultiple(BACK_CARD_TYPE.UG_BKCARD_NONE);
        }
        /// <summary>
        ///  显示电量和时间
        /// </summary>
        public void ShowBatteryAndTime()
        {
            // The reverse of ShowCards. Because ShowSldBattery turns the refresh flag on, this
            // runs again every second until ShowCards or a Hide clears it.
            HideBackCardGroup();
            ShowSldBattery();
            ShowLblTimeNow();
            SetTimeNow();
            SetBattery();
        }
        /// <summary>
        /// 获取音频资源
        /// </summary>
        /// <param name="sourceName"></param>
        /// <returns></returns>
        public AudioSource GetAudioSource(AudioSourceName sourceName)
        {
            int index = (int)sourceName;
            // Enum values are non-negative, so only the upper bound is checked. With an array of
            // length 0, the field's default, every name returns null.
            if (index >= AudioSources.Length)
            {
                Debuger.Log("index is out of ranger");
                return null;
            }
            return AudioSources[index];
        }
        /// <summary>
        /// 重置所有玩家状态
        /// </summary>
        public void ResetPlayersStatus()
        {
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                // Players whose objects are inactive in the hierarchy are skipped, so empty seats
                // keep their state.
                if (PlayerGroups[i] != null && PlayerGroups[i].gameObject.activeInHierarchy)
                {
                    PlayerGroups[i].ResetReadyPlayerGroup();
                }
            }
        }
        /// <summary>
        /// 隐藏所有玩家的准备提示图标
        /// </summary>
        public void HidePlayerGroupsReadyTishi()
        {
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                PlayerGroups[i].ShowOrHideReadyTishi(false);
            }
        }
        /// <summary>
        /// 隐藏联网加载界面
        /// </summary>
        public void HideJoinGameLoading()
        {
            UICommonHelp.SetActiveStatus(false, Obj_JoinGameLoading);
        }
        /// <summary>
        /// 显示联网加载界面
        /// </summary>
        public void ShowJoinGameLoading(bool isJoinGame)
        {
            // Both tags are hidden first so only one shows: Tag_0 when not joining a game, Tag_1
            // when joining.
            UICommonHelp.SetActiveStatus(true, Obj_JoinGameLoading);
            UICommonHelp.SetActiveStatus(false, Tag_0, Tag_1);
            if (!isJoinGame)
            {
                UICommonHelp.SetActiveStatus(true, Tag_0);
            }
            else
            {
                UICommonHelp.SetActiveStatus(true, Tag_1);
            }

        }
        /// <summary>
        /// 显示任务提示盒子
        /// </summary>
        /// <param name="tishiMsg"></param>
        public void ShowTaskBox(string tishiMsg)
        {
            // The tip is shown for 3 seconds. HideTaskBox is also scheduled for 3 seconds,
            // replacing any earlier pending one so only the latest schedule stands.
            UpdateTips(tishiMsg, true, 3f);
            if (IsInvoking("HideTaskBox"))
            {
                CancelInvoke("HideTaskBox");
            }
            Invoke("HideTaskBox", 3f);
        }
        //显示角色的身份
        public void UpdatePlayerStatus(int iNtPeople)
        {
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                // Only the player whose view equals iNtPeople gets the landlord head tag; any
                // other value, such as -1, clears it from all three.
                PlayerGroups[i].SetDiZhuHeadTag(iNtPeople == i);
            }
        }
        /// <summary>
        /// 设置底牌倍数
        /// </summary>
        /// <param name="info"></param>
        public void SetBackCardMultiple(BACK_CARD_TYPE info, int multiple = 1)
        {
            // The icon is visible only for a real back-card type. NONE also resets the stored
            // multiple to 1, and the multiple argument is ignored.
            UICommonHelp.SetIconActiveStatus(info != BACK_CARD_TYPE.UG_BKCARD_NONE, BackCardMultipleIcon);
            if (info != BACK_CARD_TYPE.UG_BKCARD_NONE)
            {
                BackCardMultiple = multiple;
                if (BackCardMultipleIcon)
                {
                    // The sprite name comes from GetEnumDescription on the type. MakePixelPerfect
                    // then resizes the icon to that sprite's native size.
                    BackCardMultipleIcon.spriteName = info.GetEnumDescription();
                    BackCardMultipleIcon.MakePixelPerfect();
                }
            }
            else
            {
                BackCardMultiple = 1;
            }
        }
        /// <summary>
        /// 更新 玩家手上剩余牌
        /// </summary>
        /// <param name="byCard"></param>
        /// <param name="iCardNum"></param>
        public void UpdateUserCard(int iView, byte[] byCard, int iCardNum, bool bShow)
        {
            // Passes straight to the player group at iView, with no bounds check on the view.
            PlayerGroups[iView].UpdateUserCard(byCard, iCardNum, bShow);
        }

        /// <summary>
        /// 设置玩家的手牌是否被遮著
        /// 重新计算牌在X轴上的位置
        /// 重新调整牌的深度
        /// </summary>
        /// <param name="direction">视图方向</param>
        public void UpdateUserHandCardCoverStatus(int direction)
        {
            // Direction is the view that just played. For 0 both opponents' hand cards are
            // covered. For 1 only view 1 is covered and view 2 is uncovered, and for 2 the
            // reverse. Other values change nothing.
            if (direction == 0)
            {
                PlayerGroups[1].SetUserHandCardCoverStatus(true);
                PlayerGroups[2].SetUserHandCardCoverStatus(true);
            }
            else if (direction == 1)
            {
                PlayerGroups[1].SetUserHandCardCoverStatus(true);
                PlayerGroups[2].SetUserHandCardCoverStatus(false);
            }
            else if (direction == 2)
            {
                PlayerGroups[1].SetUserHandCardCoverStatus(false);
                PlayerGroups[2].SetUserHandCardCoverStatus(true);
            }
        }
        /// <summary>
        /// 更新玩家出牌
        /// </summary>
        /// <param name="byCard"></param>
        /// <param name="iCardNum"></param>
        public void UpdateUserPutCard(int iView, byte[] byCard, int iCardNum, bool bShow)
        {
            PlayerGroups[iView].UpdateUserPutCard(byCard, iCardNum, bShow);
            // The cover status is updated after the put cards are drawn, using the playing view as
            // the direction.
            UpdateUserHandCardCoverStatus(iView);
        }
        /// <summary>
        /// 获取需要上牌的牌组
        /// </summary>
        /// <param name="iView"></param>
        /// <param name="cardData"></param>
        /// <returns></returns>
        public int GetUpCardList(int iView, byte[] cardData)
        {
            // Returns the player group's result for the given card data, for the caller to use
            // when raising those cards.
            return PlayerGroups[iView].GetUpCardList(cardData);
        }
        /// <summary>
        /// 重置玩家手牌Y坐标和大小
        /// </summary>
        /// <param name="iView"></param>
        public void ResetAllCardYPosition(int iView)
        {
            // Views past the end of the array are ignored; for example, with three groups a view
            // of 3 returns without changes.
            if (PlayerGroups.Length < iView + 1)
            {
                return;
            }
            PlayerGroups[iView].ResetAllCardYPosition();
        }
        /// <summary>
        /// 更新底牌
        /// </summary>
        public void UpdateBackCard(byte[] data, byte dataLen)
        {
            // If data is null or shorter than dataLen, the length is treated as 0. Every slot then
            // receives 0 instead of reading past the array.
            byte len = dataLen;
            if (data == null || dataLen > data.Length)
            {
                len = 0;
            }
            for (byte i = 0; i < BackCardGroup.Length; i++)
            {
                if (BackCardGroup[i] != null)
                {
                    UICard_100003300 card = BackCardGroup[i].GetComponent<UICard_100003300>();
                    // Slots without a UICard component are skipped. When data is null the whole
                    // update is skipped, though the ShowCards timer below is still scheduled.
                    if (card && data != null)
                    {
                        // Slots past len get card data 0, which SetCardSprite draws as the card
                        // back. For example, data of length 3 with dataLen 2 fills slots 0 and 1
                        // and leaves slot 2 blank.
                        card.CardData = i < len ? data[i] : (byte)0;
                        card.SetCardSprite();

                        if (BackCardGroupBigFather[i])
                        {
                            UICommonHelp.SetActiveStatus(true, BackCardGroupBigFather[i]);
                            Animation anim = BackCardGroupBigFather[i].GetComponent<Animation>();
                            if (anim)
                            {
                                anim.enabled = true;
                                // The large holder's Animation, if any, is re-enabled and replayed
                                // each time back cards arrive.
                                anim.Play();
                            }

                            Transform card1 = UICommonHelp.GetChildByName(BackCardGroupBigFather[i].transform, "card");
                            if (card1 != null)
                            {
                                UISprite sprite = card1.GetComponent<UISprite>();
                                SetCardSprite(sprite, card.CardData);
                                // Depth 101 draws the face-up card above the card-back tag drawn
                                // at depth 99 by ShowQiangDiZhuTag.
                                sprite.depth = 101;
                            }
                        }
                    }
                }
            }
            // After 2 seconds ShowCards swaps the battery and time for the small back-card row.
            Invoke("ShowCards", 2f);

        }
        /// <summary>
        /// 设置卡片的外观(资源)
        /// </summary>
        /// <param name="card"></param>
        /// <param name="CardData"></param>
        public void SetCardSprite(UISprite card, byte CardData)
        {
            // Data 0 uses the card-back sprite 0_0. Otherwise the name is suit index, underscore,
            // point number.
            if (CardData <= 0)
            {
                card.spriteName = "0_0";
            }
            else
            {
                // The high nibble gives the suit and the low nibble the point. For example, 0x23
                // gives a = 2 + 1 = 3 and b = 3 + 1 = 4, so the sprite is 3_4.
                int a = (CardData & 0xF0) / 16 + 1;//花色
                int b = (CardData & 0x0F) % 14 + 1;//点数
                // b reaches 14 only when the low nibble is 13, and that case is drawn as point 1.
                // For example, 0x0D becomes sprite 1_1.
                if (b == 14)
                {
                    b = 1;
                }
                card.spriteName = a + "_" + b;
            }
        }
        /// <summary>
        /// 更新明牌定时器进度
        /// </summary>
        public void UpdateShowCardBarProgress(float fProgress)
        {
            if (Obj_ShowCardBar == null)
            {
                Debuger.LogError("Obj_ShowCardBar is null");
                return;
            }
            Transform numTran = UICommonHelp.GetChildByName(Obj_ShowCardBar.transform, "num");
            if (numTran == null)
            {
                Debuger.LogError("numTran is null");
                return;
            }
            UISpriteAnimation spAnim = numTran.GetComponent<UISpriteAnimation>();
            string namePix = "Num_beishu_2";
            string gridColor = "03";
            // Progress is split into thirds. Below 1/3 uses prefix 8 and colour 01, below 2/3 uses
            // 6 and 01, below 1 uses 4 and 02, and 1 or more uses 2 and 03. For example, 0.5 times
            // 3 is 1.5, giving prefix 6 and colour 01.
            if (fProgress * 3 < 1)
            {
                namePix = "Num_beishu_8";
                gridColor = "01";
            }
            else if (fProgress * 3 < 2)
            {
                namePix = "Num_beishu_6";
                gridColor = "01";
            }
            else if (fProgress * 3 < 3)
            {
                namePix = "Num_beishu_4";
                gridColor = "02";
            }
            else if (fProgress * 3 >= 3)
            {
                namePix = "Num_beishu_2";
                gridColor = "03";
            }
            Obj_ShowCardBar.fillAmount = fProgress;             // 占比
            Obj_ShowCardBar.spriteName = gridColor;            // gridColor
            // The number animation is reset only when its prefix changes, so calling this every
            // frame does not restart it constantly.
            if (!spAnim.namePrefix.Equals(namePix))
            {
                spAnim.namePrefix = namePix;
                spAnim.ResetToBeginning();
            }
        }
        /// <summary>
        /// 获取当前的明牌值
        /// </summary>
        /// <returns></returns>
        public int GetCurShowCardValue()
        {
            // Uses the same thirds of fillAmount as UpdateShowCardBarProgress, so the value
            // matches the number shown: 8, 6, 4 or 2. A missing bar returns 2.
            int iRet = 2;
            if (Obj_ShowCardBar == null)
            {
                return iRet;
            }
            if (Obj_ShowCardBar.fillAmount * 3 < 1)
            {
                iRet = 8;
            }
            else if (Obj_ShowCardBar.fillAmount * 3 < 2)
            {
                iRet = 6;
            }
            else if (Obj_ShowCardBar.fillAmount * 3 < 3)
            {
                iRet = 4;
            }
            else if (Obj_ShowCardBar.fillAmount * 3 >= 3)
            {
                iRet = 2;
            }
            return iRet;

        }
        /// <summary>
        /// 获取很牌组居中的位置
        /// </summary>
        /// <param name="iView"></param>
        /// <param name="Pos"></param>
        /// <param name="bUp"></param>
        public void GetCenterCardPosition(int iView, ref Vector3 Pos, bool bUp = true)
        {
            PlayerGroups[iView].GetCenterCardPosition(ref Pos, bUp);
        }
        /// <summary>
        /// 更新玩家聚焦
        /// </summary>
        /// <param name="index"></param>
        public void UpdateFocusPlayer(int index)
        {
            // An index past the end changes nothing. Otherwise the indexed player's head cover is
            // hidden and every other player's is shown; for example, index 1 uncovers only view 1.
            if (PlayerGroups.Length < index + 1)
            {
                return;
            }
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                UIPlayerGroup_100003300 userGroup = PlayerGroups[i];
                if (userGroup)
                {
                    if (index == i)
                    {
                        userGroup.HideHeadCover();
                    }
                    else
                    {
                        userGroup.ShowHeadCover();
                    }
                }
            }
        }
        /// <summary>
        /// 更新玩家倒计时
        /// </summary>
        /// <param name="iView"></param>
        public void UpdateTimeCountPosition(int iView)
        {
            // Records the acting view and moves the highlight to that player before placing the
            // clock.
            CurrPutCardIndex = iView;
            UpdateFocusPlayer(iView);
            Vector3 pos = Vector3.zero;
            Vector3 scale = Vector3.one;
            // View 0 places the clock at (0, -25) at full size. Views 1 and 2 sit mirrored at x =
            // 300 and x = -300 with y = 108, scaled to 0.73. Other views keep the origin at full
            // size.
            switch (iView)
            {
                case 0:
                    pos.x = 0; pos.y = -25;
                    scale.x = 1; scale.y = 1;
                    break;
                case 1:
                    pos.x = 300; pos.y = 108;
                    scale.x = 0.73f; scale.y = 0.73f;
                    break;
                case 2:
                    pos.x = -300; pos.y = 108;
                    scale.x = 0.73f; scale.y = 0.73f;
                    break;
                default:
                    break;
            }
            if (Obj_TimeClock)
            {
                Obj_TimeClock.transform.localPosition = pos;
                Obj_TimeClock.transform.localScale = scale;
            }
        }
        /// <summary>
        /// 更新倍数显示
        /// </summary>
        /// <param name="Multiple"></param>
        public void UpdateMulDisplay(double Multiple)
        {
            UICommonHelp.SetText(Obj_Multiple_label, Multiple);
        }
        /// <summary>
        /// 更新游戏底分
        /// </summary>
        /// <param name="n"></param>
        public void UpdateDiFen(int n)
        {
            // The stored value is reused by ShowResultDlg when filling the settlement screen.
            DiFenValue = n;
            UICommonHelp.SetText(LblDiFen, DiFenValue);
        }
        /// <summary>
        /// 更新玩家手上的牌数
        /// </summary>
        /// <param name="iView"></param>
        /// <param name="nCardNum"></param>
        public void UpdateUserCardNum(int iView, int nCardNum)
        {
            PlayerGroups[iView].UpdateUserCardNum(nCardNum);
        }
        /// <summary>
        /// 更新游戏操作提示
        /// </summary>
        /// <param name="strTips"></param>
        public void UpdateTips(string strTips, bool bShow = true, float timeOut = 2f)
        {
            // A time out above 0 schedules HideGameObjectTips after that many seconds. Zero or
            // less leaves the tip up until it is hidden explicitly.
            if (bShow)
            {
                ShowGameObjectTips();
                Obj_TishiNote_label.text = strTips;
                if (timeOut > 0)
                {
                    Invoke("HideGameObjectTips", timeOut);
                }
            }
            else
            {
                HideGameObjectTips();
            }

        }
        /// <summary>
        /// 更新托管显示标志
        /// </summary>
        /// <param name="iView"></param>
        /// <param name="bShow"></param>
        public void UpdateTuoguanFlag(int iView, bool bShow)
        {
            PlayerGroups[iView].UpdateTuoguanFlag(bShow);
        }
        /// <summary>
        /// 显示玩家的加倍或不加倍配置
        /// </summary>
        /// <param name="iView"></param>
        /// <param name="isShow"></param>
        public void ShowOrHideDoubleSign(int iView, bool isShow)
        {
            PlayerGroups[iView].ShowOrHideDoubleSign(isShow);
        }
        /// <summary>
        /// 显示结算界面
        /// </summary>
        /// <param name="result"></param>
        /// <param name="bombCount"></param>
        /// <param name="beishu"></param>
        public void ShowResultDlg(Game_10306600.Result_info result, int bombCount, double beishu)
        {
            // Chat, settings and user info panels are removed first so the settlement screen is
            // not covered.
            ResetAllMiddleUI();
            GameObject resultGameObject = GetGameObject(JieSuan);
            if (resultGameObject != null)
            {
                UIResultManager resultManager = resultGameObject.GetComponent<UIResultManager>();
                if (resultManager != null)
                {
                    StopSoundGameBg();
                    // Index 0 of iResult is read as the local player's result: 0 or more plays the
                    // win sound, and a negative value plays the lose sound.
                    PlaySoundResoult(result.iResult[0] >= 0);
                    resultManager.UpdateResultInfo(result, DiFenValue, bombCount, beishu);
                }
                UICommonHelp.SetActiveStatus(true, resultGameObject);
            }
        }
        //关闭中间层的界面
        public void ResetAllMiddleUI()
        {
            RemoveGameObject(GameChat);
            RemoveGameObject(PathUIGameSet);
            RemoveGameObject(UserInfo);
        }
        /// <summary>
        /// 显示宝箱活动
        /// </summary>
        /// <param name="msg"></param>
        public void ShowActiveTreasureChest(GameDefine_100003300.MSG_REWARD_CHEST msg)
        {
            // Only action types 9 to 13 have a chest prefab; anything else is logged and nothing
            // is shown or scheduled.
            if (msg.iActionType < 9 || msg.iActionType > 13)
            {
                Debuger.LogError("iActionType is out of rang!");
                return;
            }
            switch (msg.iActionType)
            {
                case 9:
                    ActiveTreasureChest(Baoxiang1);
                    break;
                case 10:
                    ActiveTreasureChest(Baoxiang2);
                    break;
                case 11:
                    ActiveTreasureChest(Baoxiang3);
                    break;
                case 12:
                    ActiveTreasureChest(Baoxiang4);
                    break;
                case 13:
                    ActiveTreasureChest(Baoxiang5);
                    break;
            }
            // If the player does not tap the chest within DefaultShowTime (10) seconds, it opens
            // by itself through the same handler as a tap.
            Invoke("OnActiveChestPress", DefaultShowTime);
        }
        private void ActiveTreasureChest(string shortPath)
        {
            // This local variable hides the field of the same name, so a chest animation does not
            // replace the card animation that HideAnimationTimeOut later hides.
            UISpriteAnimation spriteAnimation = base.PlayAnimation(shortPath);
            if (spriteAnimation != null)
            {
                UICommonHelp.SetActiveStatus(true, spriteAnimation.gameObject);
                spriteAnimation.ResetToBeginning();
                UIButton button = spriteAnimation.gameObject.GetComponent<UIButton>();
                if (button == null)
                {
                    button = spriteAnimation.gameObject.AddComponent<UIButton>();
                }
                // A UIButton is added if the prefab lacks one, so the chest image itself becomes
                // tappable, and EventDelegate.Set keeps a single handler.
                EventDelegate.Set(button.onClick, OnActiveChestPress);
            }
        }
        //打开宝箱
        private void OnActiveChestPress()
        {
            // Cancelling the pending timer ensures that a tap followed by the timeout does not
            // open the chest twice.
            CancelInvoke("OnActiveChestPress");
            if (ActiveChestManager.Instance.Chest.iActionType < 9 || ActiveChestManager.Instance.Chest.iActionType > 13)
            {
                Debuger.LogError("iActionType is out of rang!");
                return;
            }
            // The prefab is chosen from ActiveChestManager's stored chest rather than the message
            // passed to ShowActiveTreasureChest, so the two must refer to the same chest.
            switch (ActiveChestManager.Instance.Chest.iActionType)
            {
                case 9:
                    GameObject gameObject0 = GetGameObject(Baoxiang1);
                    if (gameObject0)
                    {
                        UISprite sprite = gameObject0.GetComponent<UISprite>();
                        if (sprite)
                        {
                            // The opened sprite name is Open, then the action type minus 8, then
                            // 01. For example, type 11 gives Open301.
                            sprite.spriteName = string.Format("Open{0}{1}", ActiveChestManager.Instance.Chest.iActionType - 8, "01");
                        }
                    }
                    break;
                case 10:
                    GameObject gameObject1 = GetGameObject(Baoxiang2);
                    if (gameObject1)
                    {
                        UISprite sprite = gameObject1.GetComponent<UISprite>();
                        if (sprite)
                        {
                            sprite.spriteName = string.Format("Open{0}{1}", ActiveChestManager.Instance.Chest.iActionType - 8, "01");
                        }
                    }
                    break;
                case 11:
                    GameObject gameObject2 = GetGameObject(Baoxiang3);
                    if (gameObject2)
                    {
                        UISprite sprite = gameObject2.GetComponent<UISprite>();
                        if (sprite)
                        {
                            sprite.spriteName = string.Format("Open{0}{1}", ActiveChestManager.Instance.Chest.iActionType - 8, "01");
                        }
                    }
                    break;
                case 12:
                    GameObject gameObject3 = GetGameObject(Baoxiang4);
                    if (gameObject3)
                    {
                        UISprite sprite = gameObject3.GetComponent<UISprite>();
                        if (sprite)
                        {
                            sprite.spriteName = string.Format("Open{0}{1}", ActiveChestManager.Instance.Chest.iActionType - 8, "01");
                        }
                    }
                    break;
                case 13:
                    GameObject gameObject4 = GetGameObject(Baoxiang5);
                    if (gameObject4)
                    {
                        UISprite sprite = gameObject4.GetComponent<UISprite>();
                        if (sprite)
                        {
                            sprite.spriteName = string.Format("Open{0}{1}", ActiveChestManager.Instance.Chest.iActionType - 8, "01");
                        }
                    }
                    break;
            }
            // Once the sprite has switched, ActiveChestManager performs the actual opening.
            ActiveChestManager.Instance.OpenAvciveChest();
        }
        //出牌 声音提示
        //视图方向  牌类型 最大牌 
        public void PlayCardSound(int iView, int nCardShape, byte cbCardNum, ref int iTrunCount)
        {
            //根据性别显示
            string path = "Audio/putong/" + ((PlayerGroups[iView].UserSex) ? "man" : "wom");
            // The voice path starts with the acting player's sex folder, and each card shape
            // appends its own file.
            switch (nCardShape)
            {
                case (int)ECARDTYPE.CT_SINGLE:      //玩家出单牌
                    if (cbCardNum != 14 && cbCardNum != 15)
                    {
                        // Values 14 and 15 are kept as they are. Others are shifted with %13 + 1,
                        // so 12 becomes 13 and 13 becomes 1, giving for example
                        // Audio/putong/man/card/13.u3d.
                        cbCardNum = (byte)(cbCardNum % 13 + 1);//SERVER模式是从小至大排序14是王
                    }
                    path += "/card/" + cbCardNum.ToString();
                    break;
                case (int)ECARDTYPE.CT_DOUBLE:      //玩家出对牌
                    cbCardNum = (byte)(cbCardNum % 13 + 1);
                    path += "/card/dui" + cbCardNum.ToString();
                    break;
                case (int)ECARDTYPE.CT_SINGLE_LINE://玩家出顺子
                    // iTrunCount is owned by the caller and passed by reference. The first
                    // combination counted plays the shape's own voice, the second dani, the third
                    // yasi.
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/shunzi";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        // Unity's integer Random.Range excludes its upper bound, so rand is 1 or 2
                        // and dani or yasi is picked with equal odds.
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    break;
                case (int)ECARDTYPE.CT_DOUBLE_LINE://玩家出连对
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/liandui";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    break;
                case (int)ECARDTYPE.CT_ONE_DOUBLE://玩家出四带二单
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/sidaier";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    break;
                case (int)ECARDTYPE.CT_TWO_DOUBLE://玩家出四带两对
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/sidaier";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    break;
                case (int)ECARDTYPE.CT_THREE://玩家出三条
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/sange";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    break;
                case (int)ECARDTYPE.CT_THREE_ONE://玩家出三带一
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/sandaiyi";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    break;
                case (int)ECARDTYPE.CT_THREE_LINE://玩家出三带二
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/sandaiyidui";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    break;
                case (int)ECARDTYPE.CT_BOMB_CARD://玩家出炸弹
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/zhadan";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    // A bomb also layers the bomb effect on the Texiao source, so the voice and
                    // the effect can overlap.
                    PlaySound(ZhaDan, AudioSources[(int)AudioSourceName.Texiao], true, false, GameSet.GameMusicVolume);
                    break;
                case (int)ECARDTYPE.CT_MISSILE_CARD://玩家出火箭
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/wangzha";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    PlaySound(HuoJian, AudioSources[(int)AudioSourceName.Texiao], true, false, GameSet.GameMusicVolume);
                    break;
                case (int)ECARDTYPE.CT_PLANE://玩家出飞机
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/feiji";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    PlaySound(FeiJiPuTong, AudioSources[(int)AudioSourceName.Texiao], true, false, GameSet.GameMusicVolume);
                    break;
                case (int)ECARDTYPE.CT_PLANE_LOST:  //玩家出飞机缺翅膀
                // Both plane variants share the plain plane voice and effect; they differ only in
                // how PlayAnimate positions the animation.
                case (int)ECARDTYPE.CT_LOST://玩家出飞机
                    iTrunCount++;
                    if (iTrunCount == 1)
                    {
                        path += "/card/feiji";
                    }
                    else if (iTrunCount == 2)
                    {
                        path += "/card/dani";
                    }
                    else if (iTrunCount == 3)
                    {
                        path += "/card/yasi";
                    }
                    else
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        path += rand == 1 ? "/card/dani" : "/card/yasi";
                    }
                    PlaySound(FeiJiPuTong, AudioSources[(int)AudioSourceName.Texiao], true, false, GameSet.GameMusicVolume);
                    break;
                default: break;
            }
            // The generic play sound goes out first on the Common source, then the shape voice on
            // the same source.
            PlaySound(ChuPai, AudioSources[(int)AudioSourceName.Common], true, false, GameSet.GameMusicVolume);
            // The extension is added only here, after every branch, so each branch appends just
            // the file name without .u3d.
            path += ".u3d";
            PlaySound(path, AudioSources[(int)AudioSourceName.Common], true, false, GameSet.GameMusicVolume);

        }
        //播放动画提示
        public void PlayAnimate(int iCardShapy, int iView = -1)
        {
            // Single, pair, triple, triple-with-one, triple line and four-with-two shapes have no
            // animation. Rocket, bomb and CT_LOST are centred on the table, while the others
            // appear at the acting player's card centre.
            switch (iCardShapy)
            {
                case (int)ECARDTYPE.CT_SINGLE:      //玩家出单牌
                    break;
                case (int)ECARDTYPE.CT_DOUBLE:      //玩家出对牌
                    break;
                case (int)ECARDTYPE.CT_SINGLE_LINE://玩家出顺子
                    PlayAnimate(GameDdzSz, iView, 1f);
                    break;
                case (int)ECARDTYPE.CT_DOUBLE_LINE://玩家出连对
                    PlayAnimate(GameDdzLd, iView, 1f);
                    break;
                case (int)ECARDTYPE.CT_ONE_DOUBLE://玩家出四带二单
                    break;
                case (int)ECARDTYPE.CT_TWO_DOUBLE://玩家出四带两对
                    break;
                case (int)ECARDTYPE.CT_THREE://玩家出三条
                    break;
                case (int)ECARDTYPE.CT_THREE_ONE://玩家出三带一
                    break;
                case (int)ECARDTYPE.CT_THREE_LINE://玩家出三带二
                    break;
                case (int)ECARDTYPE.CT_BOMB_CARD://玩家出炸弹
                    PlayAnimate(GameDdzBoom, -1, 1.6f);
                    break;
                case (int)ECARDTYPE.CT_MISSILE_CARD://玩家出火箭
                    PlayAnimate(GameDdzHj, -1, 3f);
                    break;
                case (int)ECARDTYPE.CT_PLANE://玩家出飞机
                    PlayAnimate(GameDdzFj, iView, 2f);
                    break;
                case (int)ECARDTYPE.CT_PLANE_LOST://玩家出飞机缺翅膀
                    PlayAnimate(GameDdzFj, iView, 2f);
                    break;
                case (int)ECARDTYPE.CT_LOST://玩家出飞机
                    PlayAnimate(GameDdzFj, -1, 2f);
                    break;
                default: break;
            }

        }
        /// <summary>
        /// 播放动画提示
        /// </summary>
        /// <param name="strResources"></param>
        /// <param name="iView"></param>
        /// <param name="fTimeOut"></param>
        public void PlayAnimate(string strResources, int iView = -1, float fTimeOut = 0)
        {
            // A zero or negative time out falls back to DefaultCardTime, which is 15 seconds.
            if (fTimeOut <= 0)
            {
                fTimeOut = DefaultCardTime;
            }
            // The time out is converted to int before being passed, so 1.6 seconds becomes 1. The
            // field keeps the latest animation for HideAnimationTimeOut.
            spriteAnimation = base.PlayAnimation(strResources, string.Empty, (int)fTimeOut, HideAnimationTimeOut);
            if (spriteAnimation != null)
            {
                Vector3 pos = Vector3.zero;
                // A view of 0 or more places the animation at that player's card centre, with the
                // final argument false. A negative view leaves it at the parent origin.
                if (iView >= 0)  //我的视图为0,下家为1,上家为2
                {
                    GetCenterCardPosition(iView, ref pos, false);
                    spriteAnimation.transform.localPosition = pos;
                }
                else
                {
                    spriteAnimation.transform.localPosition = pos;//火箭，炸弹就不同了
                }
            }
        }

        void HideAnimationTimeOut()
        {
            // Hides whichever card animation was started last, because each PlayAnimate call
            // overwrites the field.
            UICommonHelp.SetActiveStatus(false, spriteAnimation.gameObject);
        }

        /// <summary>
        /// 开始时钟
        /// </summary>
        /// <param name="timeOut"></param>
        /// <param name="timeOutEvent"></param>
        /// <param name="view"></param>
        public void StartClock(int timeOut, UIClock.TimeOutEvent timeOutEvent, int view)
        {
            Debuger.Log("开启计时器  timeOut:" + timeOut);
            // The clock is moved to the acting view, and the focus is updated, before it is
            // activated and started.
            UpdateTimeCountPosition(view);
            if (Obj_TimeClock != null)
            {
                UICommonHelp.SetActiveStatus(true, Obj_TimeClock.gameObject);
                // The third argument is true only for the local view 0. LastTimeCallback is passed
                // as the clock's last-time callback.
                Obj_TimeClock.StartClock(timeOut, timeOutEvent, (view == 0), LastTimeCallback);
            }
        }
        //显示最后时间,播放警告音乐
        private void LastTimeCallback()
        {
            //播放
            PlaySoundClock();
            // The ticking loop plays for 5 seconds and then stops through InvokeStopSoundClock,
            // unless CancelInvokeStopSoundClock ends it sooner.
            Invoke("InvokeStopSoundClock", 5f);
        }
        //停止时钟
        private void InvokeStopSoundClock()
        {
            StopSoundClock();
        }
        /// <summary>
        /// 取消停止时钟声音
        /// </summary>
        public void CancelInvokeStopSoundClock()
        {
            // The pending stop is cancelled and the clock sound stopped at once, so a late timer
            // cannot act on the next turn's clock sound.
            if (IsInvoking("InvokeStopSoundClock"))
            {
                CancelInvoke("InvokeStopSoundClock");
            }
            StopSoundClock();
        }
        /// <summary>
        /// 停止时钟
        /// </summary>
        public void StopClock()
        {
            if (Obj_TimeClock != null)
            {
                Obj_TimeClock.StopClock();
            }
        }
        /// <summary>
        /// 关掉活动标志
        /// </summary>
        public void HideActiveSign()
        {
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                // Each player's activity sign is hidden with an empty text; groups are not
                // null-checked, so every slot must be assigned.
                PlayerGroups[i].ShowOrHideActiveSign(false, string.Empty);
            }
        }
        /// <summary>
        /// 更新任务
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateTask(bool isShow, string msg = "", int multiple = 1)
        {
            isShow = false;
            UICommonHelp.SetLblActiveStatus(isShow, TaskMultiple);
            if (isShow)
            {
                UICommonHelp.SetText(TaskMultiple, string.Format("{0}   ×{1}", msg, multiple), string.Empty, 22);
            }
        }
        /// <summary>
        /// 更新位置标签
        /// </summary>
        /// <param name="viewDiZhu"></param>
        public void UpdateCardTag(int viewDiZhu)
        {
            // Any earlier tag is detached and hidden first. Then each active hand card and put
            // card of the landlord view takes the tag in turn, so it ends on the last active card
            // in array order.
            HideDiZhuTag();
            if (PlayerGroups[viewDiZhu] != null)
            {
                for (int i = 0; i < PlayerGroups[viewDiZhu].CardGroup.Length; i++)
                {
                    GameObject card = PlayerGroups[viewDiZhu].CardGroup[i];
                    if (card && card.activeInHierarchy)
                    {
                        UISprite sprite = card.GetComponent<UISprite>();
                        UICommonHelp.SetIconActiveStatus(true, DiZhuTagHandCard);
                        // The tag is parented to the card at depth + 1 so it draws above it, with
                        // unit scale and an offset of (20, 45) in the card's local space.
                        DiZhuTagHandCard.transform.parent = card.transform;
                        DiZhuTagHandCard.depth = sprite.depth + 1;
                        DiZhuTagHandCard.transform.localScale = Vector3.one;
                        DiZhuTagHandCard.transform.localPosition = new Vector3(20f, 45f, 0);
                    }
                }
                for (int i = 0; i < PlayerGroups[viewDiZhu].PutCardGroup.Length; i++)
                {
                    GameObject card = PlayerGroups[viewDiZhu].PutCardGroup[i];
                    if (card && card.activeInHierarchy)
                    {
                        UISprite sprite = card.GetComponent<UISprite>();
                        UICommonHelp.SetIconActiveStatus(true, DiZhuTagPutCard);
                        DiZhuTagPutCard.transform.parent = card.transform;
                        DiZhuTagPutCard.depth = sprite.depth + 1;
                        DiZhuTagPutCard.transform.localScale = Vector3.one;
                        DiZhuTagPutCard.transform.localPosition = new Vector3(20f, 45f, 0);
                    }
                }
            }
        }
        public void HideDiZhuTag()
        {
            // Both tags go back under MainUI before hiding, so they no longer follow any card's
            // transform when cards are hidden or reused.
            DiZhuTagHandCard.transform.parent = MainUI;
            DiZhuTagPutCard.transform.parent = MainUI;
            UICommonHelp.SetIconActiveStatus(false, DiZhuTagHandCard, DiZhuTagPutCard);
        }
        #endregion    
    }
}
