/*
 * Drives the screen of a 15-cell, 10-line betting game built on NGUI widgets: it enables and
 * disables the bet, rate, start, stop and auto buttons, writes the bank, bet and win labels, swaps
 * cell icons, and plays sprite animations and sounds. Each button click becomes an EventManager
 * event, and the game logic answers by calling the public GameUI* methods. GameUIGamePlay and
 * GameUIGameResult take one result byte per cell plus the winning BetLine list. They then stage a
 * timed sequence on vp_Timer handles: one highlight per line, then an all-lines highlight, then a
 * final state that offers the rate buttons. GameUIGameInit runs an opening animation that ends in
 * GameUIResetGame. Most sequence timers sit in handle fields, so StopGameUIGameInit,
 * StopGameUIGamePlay, StopGameUIGameBar and Collection can cancel pending steps before a new
 * sequence starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TorriZa_Shuihu;

namespace Game_12300100
{
    /// <summary>
    /// All widget references below are public fields set from outside, and nearly every method
    /// checks its widget for null before using it, so a field that is left empty switches that
    /// feature off instead of throwing.
    /// </summary>
    public class GameUIManager_12300100 : BaseGameUIManager
    {
        #region 对象和变量声明

        /// <summary>
        /// Indexed by the AudioSourceName values (0 background, 1 effect, 2 common). GetAudioSource
        /// returns null for an index past the end, so a shorter array silences the sources it
        /// lacks.
        /// </summary>
        public AudioSource[] AudioSources = new AudioSource[] { };
        public Transform EffectParent;
        /// <summary>
        /// One object per bet line. GameUIShowLine indexes this array with a BetLine.LineIndex, and
        /// GameUISetLblBetLine indexes it with 0..count-1.
        /// </summary>
        public GameObject[] Lines = new GameObject[] { };
        public UIButton BtnHelp;
        public UIButton BtnSetting;
        public UIButton BtnBank;
        public UIButton BtnBetLineMinus;
        public UIButton BtnBetLineAdd;
        public UIButton BtnBetScoreMinus;
        public UIButton BtnBetScoreAdd;
        public UIButton BtnRate0_5;
        public UIButton BtnRate1_0;
        public UIButton BtnRate2_0;
        public UIButton BtnStart;
        public UIButton BtnScore;
        public UIButton BtnAllStop;
        /// <summary>
        /// Panel that holds the auto-mode choices. OnBtnAutoCallback toggles it, and every auto
        /// choice or GameUIUpdateAutoStatus hides it again.
        /// </summary>
        public GameObject AutoChoose;
        public UIButton BtnAutoCancel;
        public UIButton BtnAuto;
        public UIButton BtnAutoNormal;
        public UIButton BtnAutoUpSpeed;
        public UIButton BtnAutoHangUp;
        public UIButton BtnExit;
        public UILabel LblTip;
        public UILabel LblBank;
        public UILabel LblBetLine;
        public UILabel LblBetScroe;
        public UILabel LblBetAll;
        public UILabel LblWin;
        /// <summary>
        /// Animation container for each cell, indexed by ItemData.Index. Each container is expected
        /// to have an "Ani" child that carries the symbol animation and a "WinBox" child that
        /// carries the frame animation.
        /// </summary>
        public GameObject[] ItemAnims = new GameObject[] { };
        /// <summary>
        /// Icon container for each cell, with "Icon" and "Bar" children. ShowAllBar takes one
        /// _handlesBar handle per index, so this array must not hold more elements than _handlesBar
        /// does (15).
        /// </summary>
        public GameObject[] Items = new GameObject[] { };
        /// <summary>
        /// GetAtlas picks one of these three atlases by cell value, so all three slots must be
        /// filled for values 1 through 9 to animate.
        /// </summary>
        public UIAtlas[] Atlases = new UIAtlas[3];

        /// <summary>
        /// The one sprite animation shared by the Flagstart and Flagwait states. The state is
        /// switched by changing namePrefix, not by swapping components.
        /// </summary>
        public UISpriteAnimation AnimFlag;
        public UISpriteAnimation AnimGu;
        public UILabel WinScore;
        public UILabel LblTipMoney;
        public GameObject GameBg;

        /// <summary>
        /// The member order is the index into AudioSources, so reordering these members rewires
        /// which AudioSource plays which category.
        /// </summary>
        public enum AudioSourceName
        {
            Background,
            Effect,
            Common
        }

        /// <summary>
        /// GameUIPlayBackgroundSound maps each member to an audio asset path. BgGame has no path of
        /// its own.
        /// </summary>
        public enum EGameBackgroundSound
        {
            BgGame,
            _bibeibgsound,
            start,
        }

        public enum EGameCommonSound
        {
            btsounds,
            defen,
        }

        /// <summary>
        /// Effect sounds. Most members map to a fixed asset path. _dian and yaxian0_ are filled in
        /// from their first extra argument. Max is the default in PlaySoundIcon and has no case in
        /// GameUIPlayEffectSound.
        /// </summary>
        public enum EGameEffectSound
        {
            ying,
            shu,
            _dian,
            ding,
            zhongyitang,
            titianxingdao,
            songjiang,
            linchong,
            luzhishen,
            dadao,
            shuangqiang,
            futou,
            shuihuzhuan,
            gundong,
            yaxian0_,
            Max,
        }

        /// <summary>
        /// The member names are used through ToString() as sprite-name prefixes, so renaming a
        /// member changes which frames the animation looks up.
        /// </summary>
        public enum EGameAnimation
        {
            Gu,
            Flagstart,
            Flagwait,
        }

        /// <summary>
        /// Base step in seconds for the opening animation, and the seed of the per-line interval:
        /// (1/2 + 2) * 1 / 2 = 1.25 s between line highlights.
        /// </summary>
        readonly float _timeAnim0 = 1f;
        
        /// <summary>
        /// 1 比倍
        /// </summary>
        public byte GameStatus;
        /// <summary>
        /// Minimum length of a result array, and the upper bound every cell index is checked
        /// against before result[data] is read.
        /// </summary>
        public static readonly byte ItemCount = 15;
        /// <summary>
        /// Used only as the modulus for line sound names: line number 10 gives 10 % 10 = 0, so the
        /// sound used is yaxian00.
        /// </summary>
        public static readonly int LineCount = 10;

        /// <summary>
        /// Holds the repeating tip text swap. GameUIShowTip cancels it first, so only one
        /// alternation runs at a time.
        /// </summary>
        vp_Timer.Handle _handleTip = new vp_Timer.Handle();
        /// <summary>
        /// Delayed hide of LblTipMoney scheduled by GameUIShowTipMoney; Collection cancels it.
        /// </summary>
        vp_Timer.Handle _handleTipMoney = new vp_Timer.Handle();

        /// <summary>
        /// Handles for the play and result sequences, all canceled together by StopGameUIGamePlay.
        /// 0 is the outer delay in GameUIGamePlay, 1 the repeating per-line step, 2 and 6 the
        /// one-second line hides, 3 the final state in GameUIGamePlay, 4 the no-win reset and 7 the
        /// all-lines highlight.
        /// </summary>
        readonly vp_Timer.Handle _handleGameUIGamePlay0 = new vp_Timer.Handle();
        readonly vp_Timer.Handle _handleGameUIGamePlay1 = new vp_Timer.Handle();
        readonly vp_Timer.Handle _handleGameUIGamePlay2 = new vp_Timer.Handle();
        readonly vp_Timer.Handle _handleGameUIGamePlay3 = new vp_Timer.Handle();
        readonly vp_Timer.Handle _handleGameUIGamePlay4 = new vp_Timer.Handle();
        readonly vp_Timer.Handle _handleGameUIGamePlay5 = new vp_Timer.Handle();
        readonly vp_Timer.Handle _handleGameUIGamePlay6 = new vp_Timer.Handle();
        readonly vp_Timer.Handle _handleGameUIGamePlay7 = new vp_Timer.Handle();
        /// <summary>
        /// One handle per cell for the staggered bar hides in ShowAllBar. The count has to keep
        /// pace with Items.Length, because each Items index is used directly as an index into this
        /// array.
        /// </summary>
        private vp_Timer.Handle[] _handlesBar = new[] { new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle(), new vp_Timer.Handle() };
        /// <summary>
        /// Handles for the opening animation: 0 is the first all-cells flash, 1 the repeating
        /// per-line walk, 2 the final all-cells flash and 3 the closing reset. StopGameUIGameInit
        /// cancels all four.
        /// </summary>
        readonly vp_Timer.Handle _handleGameUIGameInit0 = new vp_Timer.Handle();
        readonly vp_Timer.Handle _handleGameUIGameInit1 = new vp_Timer.Handle();
        readonly vp_Timer.Handle _handleGameUIGameInit2 = new vp_Timer.Handle();
        readonly vp_Timer.Handle _handleGameUIGameInit3 = new vp_Timer.Handle();

        /// <summary>
        /// Pending stop of the common source after the defen sound. Any GameUIPlayCommonSound call
        /// cancels it first.
        /// </summary>
        vp_Timer.Handle _handleCommonSoundDefen = new vp_Timer.Handle();

        #endregion

        #region 入口

        /// <summary>
        /// 游戏银行
        /// </summary>
        public GameObject GameUIGetGameBank()
        {
            return GetUI("/Prefab/ui/2000/Game_Bank.u3d", false, LayerName.Top);
        }

        /// <summary>
        /// 游戏设置
        /// </summary>
        public GameObject GameUIGetGameSet()
        {
            return GetUI(Config_12300100.UIGame_SetPath, false, LayerName.Top);
        }

        /// <summary>
        /// 大小玩法
        /// </summary>
        public GameObject GameUIGetGameDaxiao()
        {
            return GetUI("/Prefab/ui/2000/Game_Daxiao.u3d", false, LayerName.Top);
        }
        /// <summary>
        /// 帮助说明
        /// </summary>
        public GameObject GameUIGetGameHelp()
        {
            return GetUI("/Prefab/ui/2000/Game_Help.u3d", false, LayerName.Top);
        }

        /// <summary>
        /// 玛丽玩法
        /// </summary>
        public GameObject GameUIGetGameMary()
        {
            return GetUI("/Prefab/ui/2000/Game_Mary.u3d", false, LayerName.Top);
        }

        /// <summary>
        /// 游戏进度
        /// </summary>
        public GameObject GameUIGetGameLoading()
        {
            return GetUI("/Prefab/ui/2000/Game_Loading.u3d", false, LayerName.Top);
        }

        /// <summary>
        /// 游戏场景
        /// </summary>
        public GameObject GameUIGetEffectSceneFlag()
        {
            return GetUI("/Prefab/ui/3000/Ani_Flag.u3d", false, LayerName.Top);
        }


        /// <summary>
        /// Shared loader for the GameUIGet* methods: it fetches the object through GetGameObject
        /// with no parent and the given cache flag, and moves it to the requested layer only when
        /// an object comes back. Every public caller passes false for caching and asks for the Top
        /// layer.
        /// </summary>
        GameObject GetUI(string shortPath,bool isNeedCacheObject=true, LayerName layerName = LayerName.Middle)
        {
            GameObject go = GetGameObject(shortPath, null, isNeedCacheObject);
            if (go != null)
            {
                SetLayer(go, layerName);
            }
            return go;
        }
        #endregion

        #region 方法

        /// <summary>
        /// Registers this game's id in the static BaseGameUIManager.Uid before the listeners are
        /// wired. Other code that reads Uid sees this value only after InitUI has run.
        /// </summary>
        public override void InitUI()
        {
            base.InitUI();
            BaseGameUIManager.Uid = 12300100u;
            SetEventListener();
        }

        /// <summary>
        /// Binds each button to its callback with EventDelegate.Set, which replaces the button's
        /// onClick list rather than adding to it, so calling this method twice does not double the
        /// handlers. A missing button is skipped by SetBtnEvent.
        /// </summary>
        public override void SetEventListener()
        {
            base.SetEventListener();
            SetBtnEvent(BtnHelp, OnBtnHelpCallback);
            SetBtnEvent(BtnSetting, OnBtnSettingCallback);
            SetBtnEvent(BtnBank, OnBtnBankCallback);
            SetBtnEvent(BtnBetLineMinus, OnBtnBetLineMinusCallback);
            SetBtnEvent(BtnBetLineAdd, OnBtnBetLineAddCallback);
            SetBtnEvent(BtnBetScoreMinus, OnBtnBetScoreMinusCallback);
            SetBtnEvent(BtnBetScoreAdd, OnBtnBetScoreAddCallback);
            SetBtnEvent(BtnRate0_5, OnBtnRate0_5Callback);
            SetBtnEvent(BtnRate1_0, OnBtnRate1_0Callback);
            SetBtnEvent(BtnRate2_0, OnBtnRate2_0Callback);
            SetBtnEvent(BtnStart, OnBtnStartCallback);
            SetBtnEvent(BtnScore, OnBtnScoreCallback);
            SetBtnEvent(BtnAllStop, OnBtnStopCallback);

            SetBtnEvent(BtnAuto, OnBtnAutoCallback);
            SetBtnEvent(BtnAutoCancel, OnBtnAutoCancelCallback);
            SetBtnEvent(BtnAutoNormal, OnBtnAutoNormalCallback);
            SetBtnEvent(BtnAutoUpSpeed, OnBtnAutoUpSpeedCallback);
            SetBtnEvent(BtnAutoHangUp, OnBtnAutoHangUpCallback);

            SetBtnEvent(BtnExit, OnBtnExitCallback);
            // A click anywhere on the background object raises a disconnection event, so GameBg
            // must sit behind the buttons or it will take their clicks.
            if (GameBg)
            {
                UIEventListener.Get(GameBg).onClick = OnClickGameBg;
            }
            if (BtnBank)
            {
                if (!TSingleton<UIConfigMgr>.Instance.IsShowBank)
                {
                    BtnBank.gameObject.SetActive(false);
                }
                BtnBank.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sends GameEvent.DisconnectionGame with no payload; this component does nothing else on
        /// the click.
        /// </summary>
        void OnClickGameBg(GameObject go)
        {
            EventManager.Instance.Excute((uint)GameEvent.DisconnectionGame, null);

        }

        /// <summary>
        /// Returns every widget to its idle state: lines, animations, win score, bars and tip are
        /// hidden, labels read "0" or zero lines, all bet and rate buttons are disabled, Start is
        /// shown and All Stop is hidden. The drum animation stops on its first frame while the flag
        /// loops its waiting frames.
        /// </summary>
        public override void ResetUI()
        {
            base.ResetUI();
            GameUIHideLines();
            GameUIHideAnims();
            GameUIHideScore();
            HideAllBar();
            GameUIHideTip();

            GameUISetLblBank("0");
            GameUISetLblBetLine(0);
            GameUISetLblBetScroe("0");
            GameUISetLblBetAll("0");
            GameUISetLblWin("0");
            GameUISetBetLineMinusStatus(false);
            GameUISetBetLineAddStatus(false);
            GameUISetBetScoreMinusStatus(false);
            GameUISetBetScoreAddStatus(false);
            GameUISetBtnRate0_5Status(false);
            GameUISetBtnRate1_0Status(false);
            GameUISetBtnRate2_0Status(false);
            GameUIShowBtnStart();
            GameUIHideBtnAllStop();
            GameUIHideBtnScore();
            GameUIHideTipMoney();
            GameUIStopSpriteAnimation(EGameAnimation.Gu);
            GameUIPlaySpriteAnimation(EGameAnimation.Flagwait);
        }

        /// <summary>
        /// The Escape key, which is also the Android back button in Unity, raises the same
        /// CloseGame event as the exit button.
        /// </summary>
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                EventManager.Instance.Excute((uint)GameUIEvent.CloseGame, null);
            }
        }

        #region 线

        /// <summary>
        /// Indexes past the end are ignored, but the method has no lower-bound check, so a negative
        /// LineIndex from a BetLine would throw.
        /// </summary>
        public void GameUIShowLine(int index)
        {
            if (index >= Lines.Length)
            {
                return;
            }
            UICommonHelp.SetActiveStatus(true, Lines[index]);
        }

        /// <summary>
        /// 隐藏所有线
        /// </summary>
        public void GameUIHideLines()
        {
            UICommonHelp.SetActiveStatus(false, Lines);
        }
        #endregion
        /// <summary>
        /// 隐藏所有动画
        /// </summary>
        public void GameUIHideAnims()
        {
            // Builds one entry for each of the 15 cells with Data 1, which is just enough to pass
            // the 1–9 filter in ShowItemAnimWinBox. The value itself only serves to get every
            // WinBox reset.
            List<ItemData> tempItems = new List<ItemData>()
            {
                new ItemData(){Data=1},
                new ItemData(){Index=1,Data=1},
                new ItemData(){Index=2,Data=1},
                new ItemData(){Index=3,Data=1},
                new ItemData(){Index=4,Data=1},
                new ItemData(){Index=5,Data=1},
                new ItemData(){Index=6,Data=1},
                new ItemData(){Index=7,Data=1},
                new ItemData(){Index=8,Data=1},
                new ItemData(){Index=9,Data=1},
                new ItemData(){Index=10,Data=1},
                new ItemData(){Index=11,Data=1},
                new ItemData(){Index=12,Data=1},
                new ItemData(){Index=13,Data=1},
                new ItemData(){Index=14,Data=1}
            };
            // Type 0 sets each WinBox sprite to "WinBox_01" and stops its animation. The
            // containers are then deactivated, so the next ShowItemAnim starts from a clean frame.
            ShowItemAnimWinBox(0, tempItems.ToArray());
            UICommonHelp.SetActiveStatus(false, ItemAnims);
        }


        #region 积分Score


        /// <summary>
        /// 隐藏比倍按钮
        /// </summary>
        public void GameUIHideBtnScore()
        {
            // Disabling the click before hiding the button means a click already queued in the
            // same frame cannot fire the Score event.
            GameUIEnableBtnScore(false);
            UICommonHelp.SetBtnActiveStatus(false, BtnScore);
        }


        /// <summary>
        /// 显示比倍按钮
        /// </summary>
        public void GameUIShowBtnScore()
        {
            GameUIEnableBtnScore(true);
            UICommonHelp.SetBtnActiveStatus(true, BtnScore);
        }

        public void GameUIEnableBtnScore(bool isEnable)
        {
            if (BtnScore != null)
            {
                UICommonHelp.SetClickStatus(isEnable, BtnScore.gameObject);
            }
        }

        /// <summary>
        /// GameStatus follows Start button visibility: it is 1 while Start is hidden and 0 while it
        /// is shown, and only these two methods write it.
        /// </summary>
        public void GameUIHideBtnStart()
        {
            GameUIEnableBtnStart(false);
            UICommonHelp.SetBtnActiveStatus(false, BtnStart);
            GameStatus = 1;
        }

        public void GameUIShowBtnStart()
        {
            GameUIEnableBtnStart(true);
            UICommonHelp.SetBtnActiveStatus(true, BtnStart);
            GameStatus = 0;
        }

        public void GameUIEnableBtnStart(bool isEnable)
        {
            if (BtnStart != null)
            {
                UICommonHelp.SetClickStatus(isEnable, BtnStart.gameObject);
            }
        }

        public void GameUIHideBtnAllStop()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnAllStop);
        }

        public void GameUIShowBtnAllStop()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnAllStop);
        }
        /// <summary>
        /// Unlike GameUIEnableBtnStart and GameUIEnableBtnScore, which change clickability with
        /// SetClickStatus, this method switches the button's color state and swaps the _N/_U
        /// background sprite through SetBtnEnableStatus.
        /// </summary>
        public void GameUIEnableBtnAllStop(bool isEnable)
        {
            if (isEnable)
            {
                SetBtnEnableStatus(UIButtonColor.State.Normal, BtnAllStop);
            }
            else
            {
                SetBtnEnableStatus(UIButtonColor.State.Disabled, BtnAllStop);
            }

        }

        public void GameUIShowScore(int v)
        {
            UICommonHelp.SetText(WinScore, v,"",42);
        }

        public void GameUIHideScore()
        {
            UICommonHelp.SetLblActiveStatus(false, WinScore);
        }
        #endregion

        #region 提示 Tip
        /// <summary>
        /// 显示提示
        /// </summary>
        /// <param name="one">信息</param>
        public void GameUIShowTip(string one, string two = "")
        {
            // Canceling the previous alternation first keeps an older tip from overwriting this
            // one on its next firing.
            _handleTip.Cancel();
            string tempTip = one;
            float tempTime = 1f;
            // With a second text the two texts swap every 1 s. With none, the swap runs every 0.7
            // s between the first text and the empty second argument, which makes the tip blink.
            if (string.IsNullOrEmpty(two))
            {
                tempTime = .7f;
            }
            bool tempIsChange = true;
            UICommonHelp.SetText(LblTip, tempTip,"",22);
            // The closure flips tempIsChange on each firing. For ("比倍", "取分") the label shows 比倍
            // at once, 取分 after 1 s and 比倍 again after 2 s, and keeps going until _handleTip is
            // canceled or LblTip becomes null.
            vp_Timer.In(tempTime, () =>
            {
                tempTip = tempIsChange ? two : one;
               UICommonHelp.SetText(LblTip, tempTip,"",22);
                tempIsChange = !tempIsChange;
                // When the label has been destroyed, the repeating timer cancels itself, so the
                // callback stops writing to a missing widget.
                if (LblTip == null && _handleTip != null)
                {
                    _handleTip.Cancel();
                }
            }, -1, _handleTip);
        }

        /// <summary>
        /// 隐藏提示
        /// </summary>
        public void GameUIHideTip()
        {
            UICommonHelp.SetLblActiveStatus(false, LblTip);
        }
        #endregion

        #region Bank

        /// <summary>
        /// 设置当前金额文本
        /// </summary>
        public void GameUISetLblBank(object v)
        {
            UICommonHelp.SetText(LblBank, v, "", 12);
        }

        /// <summary>
        /// Animates the bank label from one value to the other through SetTimeScrollNum, with the
        /// same 1 and 12 arguments that GameUISetLblWinRoll passes.
        /// </summary>
        public void GameUISetLblBankRoll(long from, long to)
        {
            UICommonHelp.SetTimeScrollNum(LblBank, 1, from, to, 12);
        }

        #endregion


        #region Bet
        public void GameUISetLblBetLine(int v)
        {
            UICommonHelp.SetText(LblBetLine, v,"",12);
            GameUIHideLines();
            for (int i = 0; i < v; i++)
            {
                GameUIShowLine(i);
            }
        }

        public void GameUISetLblBetScroe(object v)
        {
            UICommonHelp.SetText(LblBetScroe, v, "",12);
        }

        public void GameUISetLblBetAll(object v)
        {
            UICommonHelp.SetText(LblBetAll, v, "",12);

        }

        public void GameUISetLblWin(object v)
        {
            UICommonHelp.SetText(LblWin, v, "",12);
        }

        /// <summary>
        /// Defaults to rolling down to 0, which animates the win label emptying out.
        /// </summary>
        public void GameUISetLblWinRoll(int from, int to = 0)
        {
            UICommonHelp.SetTimeScrollNum(LblWin, 1, from, to, 12);
        }
        #endregion

        public void GameUISetBtnRate0_5Status(bool isEnable)
        {
            if (isEnable)
            {
                SetBtnEnableStatus(UIButtonColor.State.Normal, BtnRate0_5);
            }
            else
            {
                SetBtnEnableStatus(UIButtonColor.State.Disabled, BtnRate0_5);
            }
        }

        public void GameUISetBtnRate1_0Status(bool isEnable)
        {
            if (isEnable)
            {
                SetBtnEnableStatus(UIButtonColor.State.Normal, BtnRate1_0);
            }
            else
            {
                SetBtnEnableStatus(UIButtonColor.State.Disabled, BtnRate1_0);
            }
        }

        public void GameUISetBtnRate2_0Status(bool isEnable)
        {
            if (isEnable)
            {
                SetBtnEnableStatus(UIButtonColor.State.Normal, BtnRate2_0);
            }
            else
            {
                SetBtnEnableStatus(UIButtonColor.State.Disabled, BtnRate2_0);
            }
        }

        /// <summary>
        /// Changes only whether the three rate buttons take clicks. Their Normal/Disabled look is
        /// set separately by the GameUISetBtnRate*Status methods.
        /// </summary>
        public void GameUIEnableBtnRate(bool isEnable)
        {
            if (BtnRate1_0 != null)
            {
                UICommonHelp.SetClickStatus(isEnable, BtnRate1_0.gameObject);
            }
            if (BtnRate0_5 != null)
            {
                UICommonHelp.SetClickStatus(isEnable, BtnRate0_5.gameObject);
            }
            if (BtnRate2_0 != null)
            {
                UICommonHelp.SetClickStatus(isEnable, BtnRate2_0.gameObject);
            }
        }
        /// <summary>
        /// 设置 BetLineMinus按钮状态
        /// </summary>
        /// <param name="isEnable"></param>
        public void GameUISetBetLineMinusStatus(bool isEnable)
        {
            if (isEnable)
            {
                SetBtnEnableStatus(UIButtonColor.State.Normal, BtnBetLineMinus);
            }
            else
            {
                SetBtnEnableStatus(UIButtonColor.State.Disabled, BtnBetLineMinus);
            }
        }

        /// <summary>
        /// 设置BetLineAdd按钮状态
        /// </summary>
        /// <param name="isEnable"></param>
        public void GameUISetBetLineAddStatus(bool isEnable)
        {
            if (isEnable)
            {
                SetBtnEnableStatus(UIButtonColor.State.Normal, BtnBetLineAdd);
            }
            else
            {
                SetBtnEnableStatus(UIButtonColor.State.Disabled, BtnBetLineAdd);
            }
        }

        /// <summary>
        /// 设置 BetScoreMinus按钮状态
        /// </summary>
        /// <param name="isEnable"></param>
        public void GameUISetBetScoreMinusStatus(bool isEnable)
        {
            if (isEnable)
            {
                SetBtnEnableStatus(UIButtonColor.State.Normal, BtnBetScoreMinus);
            }
            else
            {
                SetBtnEnableStatus(UIButtonColor.State.Disabled, BtnBetScoreMinus);
            }
        }

        /// <summary>
        /// 设置BetScoreAdd按钮状态
        /// </summary>
        /// <param name="isEnable"></param>
        public void GameUISetBetScoreAddStatus(bool isEnable)
        {
            if (isEnable)
            {
                SetBtnEnableStatus(UIButtonColor.State.Normal, BtnBetScoreAdd);
            }
            else
            {
                SetBtnEnableStatus(UIButtonColor.State.Disabled, BtnBetScoreAdd);
            }
        }

        /// <summary>
        /// With a text, the label is shown with that text. With an empty argument, the old text
        /// stays and only the font size is set. In both cases the label hides itself after 4
        /// seconds through _handleTipMoney.
        /// </summary>
        public void GameUIShowTipMoney(string v = "")
        {
            UICommonHelp.SetLblActiveStatus(true, LblTipMoney);
            if (!string.IsNullOrEmpty(v))
            {
                UICommonHelp.SetText(LblTipMoney, v,"",36);
            }
            else
            {
                LblTipMoney.fontSize = 36;
            }
            vp_Timer.In(4, GameUIHideTipMoney, _handleTipMoney);
        }

        public void GameUIHideTipMoney()
        {
            UICommonHelp.SetLblActiveStatus(false, LblTipMoney);
        }

        /// <summary>
        /// Always closes the mode chooser and puts BtnAuto and BtnAutoCancel back in the Normal
        /// state. BtnAuto is then hidden while auto play is on and shown while it is off.
        /// </summary>
        public void GameUIUpdateAutoStatus(bool isAuto)
        {
            GameUIHideAutoChoose();
            SetBtnEnableStatus(UIButtonColor.State.Normal, BtnAuto, BtnAutoCancel);
            if (isAuto)
            {
                GameUIHideBtnAuto();
            }
            else
            {
                GameUIShowBtnAuto();
            }
        }

        public void GameUIShowBtnAuto()
        {
            UICommonHelp.SetBtnActiveStatus(true, BtnAuto);
        }

        public void GameUIHideBtnAuto()
        {
            UICommonHelp.SetBtnActiveStatus(false, BtnAuto);
        }

        public void GameUIShowAutoChoose()
        {
            UICommonHelp.SetActiveStatus(true, AutoChoose);
        }

        public void GameUIHideAutoChoose()
        {
            UICommonHelp.SetActiveStatus(false, AutoChoose);
        }

        public float GameUIGameResult(int tag, long score,
            int winScore, int playerBet, byte[] result,
            BetterList<int> socreCalcs,
            params BetLine[] betLines)
        {
            // The whole sequence indexes result by cell position, so a short array is logged and
            // ends the call with 0 before any widget is touched.
            if (result.Length < ItemCount)
            {
                Debuger.LogError("数据传输长度不匹配 result.Length=" + result.Length);
                return 0;
            }

            // Stops any opening animation, any earlier play sequence and the background sound, so
            // no older timer can repaint the grid while this result is on screen.
            GameUIEnableBtnAllStop(false);
            StopGameUIGameInit();
            StopGameUIGamePlay();
            GameUIStopBackgroundSound();

            GameUISetBetLineMinusStatus(false);
            GameUISetBetLineAddStatus(false);
            GameUISetBetScoreMinusStatus(false);
            GameUISetBetScoreAddStatus(false);
            GameUISetBtnRate0_5Status(false);
            GameUISetBtnRate1_0Status(false);
            GameUISetBtnRate2_0Status(false);
            GameUIHideBtnStart();
            GameUIShowBtnAllStop();
            GameUIHideBtnScore();
            GameUIHideScore();
            HideAllBar();
            GameUIHideAnims();
            GameUIHideLines();

            GameUIStopSpriteAnimation(EGameAnimation.Gu);
            GameUIPlaySpriteAnimation(EGameAnimation.Flagwait);

            // Paints the real result icons first. Each highlight step below greys the whole grid
            // with SetAllResult(true), and the last step restores these icons.
            SetAllResult(false, result);
            float timeQueue = 0;//队列时间
            float queueQuickReduce = timeQueue;//加快队列时间
            // Only a positive win with at least one line runs the highlight sequence. Otherwise
            // the game resets at once and the method returns 0. betLines must not be null here,
            // because its Length is read with no check.
            if (winScore>0&&betLines.Length > 0)
            {
                int betLinesIndex = 0;
                // Tips read "得分 " plus the matching socreCalcs entry. When there are fewer entries
                // than lines, the extra lines keep the previous tip.
                if (betLinesIndex<socreCalcs.size)
                {
                    GameUIShowTip("得分 "+ socreCalcs[betLinesIndex]);
                }
                if (betLinesIndex < betLines.Length)
                {
                    BetLine tempBetLine = betLines[betLinesIndex];

                    if (tempBetLine != null)
                    {
                        SetAllResult(true);
                        GameUIHideAnims();

                        BetterList<ItemData> items = new BetterList<ItemData>();
                        for (int i = 0; i < tempBetLine.ResultIndexs.Length; i++)
                        {
                            byte data = tempBetLine.ResultIndexs[i];
                            // Indices outside the result array or the 15 cells are skipped
                            // silently, so a bad index only leaves that cell unhighlighted.
                            if (data < result.Length && data < ItemCount)
                            {
                                byte tempData = result[data];
                                items.Add(new GameUIManager_12300100.ItemData() { Index = data, Data = tempData });
                            }
                        }
                        ShowItemAnim(0, items.ToArray());
                        ShowItemAnimWinBox(0, items.ToArray());
                        GameUIShowLine(tempBetLine.LineIndex);
                        // The line sound name is built from the step number, not from LineIndex:
                        // the first step plays yaxian01, and step 10 plays yaxian00 because 10 %
                        // 10 = 0.
                        GameUIPlayEffectSound(EGameEffectSound.yaxian0_,(betLinesIndex + 1)%LineCount + "");
                    }
                    // Each highlighted line stays visible for 1 s. The next step, 1.25 s later,
                    // shows its own line.
                    vp_Timer.In(1, GameUIHideLines, _handleGameUIGamePlay2);
                    betLinesIndex++;
                }
                // (1 / 2 + 2) * 1 / 2 = 1.25 s between line highlights.
                float timePlayEach = (_timeAnim0 / 2 + 2) * 1 / 2;

                // The first line was shown directly above, so the repeating timer covers the
                // remaining Length - 1 lines. With one line it is not scheduled at all.
                if (betLines.Length - 1 > 0)
                {
                    // betLinesIndex is captured and already equals 1, so the first firing shows
                    // betLines[1]. For 3 lines the steps fall at 0 s, 1.25 s and 2.5 s.
                    vp_Timer.In(timePlayEach, () =>
                    {
                        if (betLinesIndex<socreCalcs.size)
                        {
                            GameUIShowTip("得分 "+ socreCalcs[betLinesIndex]);
                        }
                        if (betLinesIndex < betLines.Length)
                        {
                            BetLine tempBetLine = betLines[betLinesIndex];

                            if (tempBetLine != null)
                            {
                                SetAllResult(true);
                                GameUIHideAnims();

                                BetterList<ItemData> items = new BetterList<ItemData>();
                                for (int i = 0; i < tempBetLine.ResultIndexs.Length; i++)
                                {
                                    byte data = tempBetLine.ResultIndexs[i];
                                    if (data < result.Length && data < ItemCount)
                                    {
                                        byte tempData = result[data];
                                        items.Add(new GameUIManager_12300100.ItemData() { Index = data, Data = tempData });
                                    }
                                }
                                ShowItemAnim(0, items.ToArray());
                                ShowItemAnimWinBox(0, items.ToArray());
                                GameUIShowLine(tempBetLine.LineIndex);
                                GameUIPlayEffectSound(EGameEffectSound.yaxian0_,(betLinesIndex + 1)%LineCount + "");
                            }
                            vp_Timer.In(1, GameUIHideLines, _handleGameUIGamePlay6);
                            
                        }
                        betLinesIndex++;
                    }, betLines.Length - 1, _handleGameUIGamePlay1);
                 }

                // The all-lines highlight starts after one interval per line: 3 lines give 1.25 *
                // 3 = 3.75 s.
                queueQuickReduce += timePlayEach * betLines.Length;
                Debuger.LogTip("timeQueue="+ queueQuickReduce+ " _timeAnim0="+ _timeAnim0);
                vp_Timer.In(queueQuickReduce, () =>
                {
                    GameUIHideLines();
                    SetAllResult(true);
                    GameUIHideAnims();
                    BetterList<ItemData> items = new BetterList<ItemData>();
                    int count = 0;
                    // 255 marks that no non-9 cell has been seen. Each non-9 cell overwrites it,
                    // so it ends up as the last such value in line order, and PlayIconSoundByData
                    // plays nothing when it stays 255.
                    byte data1 = 255;
                    for (int b = 0; b < betLines.Length; b++)
                    {
                        BetLine tempBetLine1 = betLines[b];
                        if (tempBetLine1 != null)
                        {
                            for (int i = 0; i < tempBetLine1.ResultIndexs.Length; i++)
                            {
                                byte data = tempBetLine1.ResultIndexs[i];
                                if (data < result.Length && data < ItemCount)
                                {
                                    byte tempData = result[data];
                                    items.Add(new GameUIManager_12300100.ItemData() { Index = data, Data = tempData });
                                    // Counts cells with value 9 across all lines. A cell shared by
                                    // two lines is counted once for each line.
                                    if (tempData == 9)
                                    {
                                        count += 1;
                                    }
                                    else
                                    {
                                        data1 = tempData;
                                    }
                                }
                            }
                        }
                    }
                    // Type 1 restarts every winning WinBox as a looping 3 fps animation, so the
                    // winning cells keep flashing until the final step hides them.
                    ShowItemAnim(1, items.ToArray());
                    ShowItemAnimWinBox(1, items.ToArray());
                    PlayIconSoundByData(data1, count);
                }, _handleGameUIGamePlay7);
                // The final step comes 5 s after the all-lines highlight: 3.75 + 5 = 8.75 s for 3
                // lines.
                queueQuickReduce += 5;
                // Scheduled with a null handle, so StopGameUIGamePlay and Collection cannot cancel
                // this step once it is queued.
                vp_Timer.In(queueQuickReduce, () =>
                {
                    GameUIHideAnims();
                    SetAllResult(false, result);
                    // Only a tag of zero or less leads to the double-or-collect state. For a
                    // positive tag this step just removes the grey and the animations.
                    if (tag <= 0)
                    {

                        GameUIShowScore(winScore);
                        GameUIShowTip("比倍", "取分");
                        GameUISetLblWin(winScore);
                        GameUISetBetLineMinusStatus(false);
                        GameUISetBetLineAddStatus(false);
                        GameUISetBetScoreMinusStatus(false);
                        GameUISetBetScoreAddStatus(false);

                        // A rate button is enabled only when score covers winScore times its
                        // factor. With score 100 and winScore 80: 0.5 → 40 enabled, 1.0 → 80
                        // enabled, 2.0 → 160 disabled.
                        GameUISetBtnRate0_5Status(score >= winScore * .5d);
                        GameUISetBtnRate1_0Status(score >= winScore * 1d);
                        GameUISetBtnRate2_0Status(score >= winScore * 2d);
                        GameUIHideBtnStart();
                        GameUIHideBtnAllStop();
                        GameUIShowBtnScore();
                        GameUIEnableBtnAllStop(true);
                    }
                }, null);

                // The return value is the full sequence length, 1.25 * n + 5 seconds, which is
                // 8.75 for 3 lines. It is read before any timer fires.
                timeQueue += timePlayEach * betLines.Length + 5;
            }
            else
            {
                GameUIResetGame();
            }
            return timeQueue;
        }

        /// <summary>
        /// Same staged sequence as GameUIGameResult, but preceded by the spin stage: the bars cover
        /// the cells and lift one by one before the wins are shown, and every later step is
        /// scheduled from inside the outer timer.
        /// </summary>
        public float GameUIGamePlay(int tag, long score, int winScore, int playerBet, byte[] result, BetterList<int> socreCalcs, params BetLine[] betLines)
        {
            if (result.Length < ItemCount)
            {
                Debug.LogError("数据传输长度不匹配 result.Length=" + result.Length);
                return 0;
            }
            // All Stop stays usable during the spin stage and is disabled once the outer timer
            // fires and the wins begin.
            GameUIEnableBtnAllStop(true);
            StopGameUIGameInit();
            GameUISetBetLineMinusStatus(false);
            GameUISetBetLineAddStatus(false);
            GameUISetBetScoreMinusStatus(false);
            GameUISetBetScoreAddStatus(false);
            GameUISetBtnRate0_5Status(false);
            GameUISetBtnRate1_0Status(false);
            GameUISetBtnRate2_0Status(false);
            GameUIHideBtnStart();
            GameUIShowBtnAllStop();
            GameUIHideBtnScore();
            GameUIHideScore();
            HideAllBar();
            GameUIHideAnims();
            GameUIHideLines();

            // The drum and flag animations loop while the bars lift, and the outer timer switches
            // them back to the waiting pose.
            GameUIPlaySpriteAnimation(EGameAnimation.Gu);
            GameUIPlaySpriteAnimation(EGameAnimation.Flagstart);
            GameUIShowTip("全停", "祝你好运");
            float timeAnimFirst = .2f;
            ShowAllBar(timeAnimFirst);
            // The spin stage lasts 0.2 s per cell: with 15 Items the last bar lifts at 0.2 * 14 =
            // 2.8 s, and the wins start at 0.2 * 15 = 3.0 s.
            timeAnimFirst = timeAnimFirst * Items.Length;
            SetAllResult(false, result);
            float timeQueue = timeAnimFirst;//队列时间
            float queueQuickReduce = timeAnimFirst;//加快队列时间
            // Unlike GameUIGameResult, a null betLines is tolerated here and treated as no win.
            if (betLines != null && winScore > 0 && betLines.Length > 0)
            {
                float timePlayEach = (_timeAnim0 / 2 + 2) * 1 / 2;
                // Everything inside runs at timeAnimFirst, so its own delays are counted from that
                // moment. With 15 cells and 3 lines the steps fall at 3.0, 4.25 and 5.5 s, the
                // all-lines highlight at 6.75 s and the final state at 11.75 s.
                vp_Timer.In(timeAnimFirst, () =>
                {
                    GameUIStopSpriteAnimation(EGameAnimation.Gu); GameUIPlaySpriteAnimation(EGameAnimation.Flagwait);
                    GameUIEnableBtnAllStop(false);
                    int betLinesIndex = 0;
                    if (betLinesIndex < socreCalcs.size)
                    {
                        GameUIShowTip("得分 " + socreCalcs[betLinesIndex]);
                    }
                    if (betLinesIndex < betLines.Length)
                    {
                        BetLine tempBetLine = betLines[betLinesIndex];

                        if (tempBetLine != null)
                        {
                            SetAllResult(true);
                            GameUIHideAnims();
                            BetterList<ItemData> items = new BetterList<ItemData>();
                            for (int i = 0; i < tempBetLine.ResultIndexs.Length; i++)
                            {
                                byte data = tempBetLine.ResultIndexs[i];
                                if (data < result.Length && data < ItemCount)
                                {
                                    byte tempData = result[data];
                                    items.Add(new GameUIManager_12300100.ItemData() { Index = data, Data = tempData });
                                }
                            }
                            ShowItemAnim(0, items.ToArray());
                            ShowItemAnimWinBox(0, items.ToArray());
                            GameUIShowLine(tempBetLine.LineIndex);
                            GameUIPlayEffectSound(EGameEffectSound.yaxian0_,(betLinesIndex + 1)%LineCount + "");
                        }
                        vp_Timer.In(1, GameUIHideLines, _handleGameUIGamePlay2);
                        betLinesIndex++;
                    }
                    if (betLines.Length - 1 > 0)
                    {
                        vp_Timer.In(timePlayEach, () =>
                        {
                            if (betLinesIndex < socreCalcs.size)
                            {
                                GameUIShowTip("得分 " + socreCalcs[betLinesIndex]);
                            }
                            if (betLinesIndex < betLines.Length)
                            {
                                BetLine tempBetLine = betLines[betLinesIndex];

                                if (tempBetLine != null)
                                {
                                    SetAllResult(true);
                                    GameUIHideAnims();
                                    BetterList<ItemData> items = new BetterList<ItemData>();
                                    for (int i = 0; i < tempBetLine.ResultIndexs.Length; i++)
                                    {
                                        byte data = tempBetLine.ResultIndexs[i];
                                        if (data < result.Length && data < ItemCount)
                                        {
                                            byte tempData = result[data];
                                            items.Add(new GameUIManager_12300100.ItemData() { Index = data, Data = tempData });
                                        }
                                    }
                                    ShowItemAnim(0, items.ToArray());
                                    // From the second line on, the WinBox is restarted as a
                                    // looping animation right after ShowItemAnim reset it. The
                                    // first line, above, leaves the box static.
                                    ShowItemAnimWinBox(1, items.ToArray());
                                    GameUIShowLine(tempBetLine.LineIndex);
                                    GameUIPlayEffectSound(EGameEffectSound.yaxian0_,(betLinesIndex + 1) % LineCount + "");
                                }
                                vp_Timer.In(1, GameUIHideLines, _handleGameUIGamePlay6);
                            }
                            betLinesIndex++;
                        }, betLines.Length - 1, _handleGameUIGamePlay1);
                    }
                    // This assignment changes only the captured local inside the closure. The
                    // value returned below was computed independently as queueQuickReduce.
                    timeQueue = timePlayEach * betLines.Length;
                    Debuger.LogTip("timeQueue=" + timeQueue + " _timeAnim0=" + _timeAnim0);
                    vp_Timer.In(timeQueue, () =>
                    {

                        GameUIHideLines();
                        SetAllResult(true);
                        GameUIHideAnims();
                        BetterList<ItemData> items = new BetterList<ItemData>();
                        int count = 0;
                        byte data1 = 255;

                        for (int b = 0; b < betLines.Length; b++)
                        {
                            BetLine tempBetLine1 = betLines[b];
                            if (tempBetLine1 != null)
                            {
                                for (int i = 0; i < tempBetLine1.ResultIndexs.Length; i++)
                                {
                                    byte data = tempBetLine1.ResultIndexs[i];
                                    if (data < result.Length && data < ItemCount)
                                    {
                                        byte tempData = result[data];
                                        items.Add(new GameUIManager_12300100.ItemData() { Index = data, Data = tempData });
                                        if (tempData == 9)
                                        {
                                            count += 1;
                                        }
                                        else
                                        {
                                            // Keeps the smallest non-9 value across all winning
                                            // cells. It starts at 255, so a win made only of 9s
                                            // leaves 255 and plays no icon sound.
                                            data1 = data1 > tempData ? tempData : data1;
                                        }
                                    }
                                }
                            }
                        }
                        ShowItemAnim(1, items.ToArray());
                        ShowItemAnimWinBox(1, items.ToArray());
                        PlayIconSoundByData(data1, count);
                    }, _handleGameUIGamePlay7);
                    timeQueue += 5;
                    // The final step is 5 s after the all-lines highlight and sits on
                    // _handleGameUIGamePlay3, so StopGameUIGamePlay can still cancel it.
                    vp_Timer.In(timeQueue, () =>
                    {
                        GameUIHideAnims();
                        SetAllResult(false, result);
                        if (tag <= 0)
                        {
                            GameUIShowScore(winScore);
                            GameUIShowTip("比倍", "取分");
                            GameUISetLblWin(winScore);
                            GameUISetBetLineMinusStatus(false);
                            GameUISetBetLineAddStatus(false);
                            GameUISetBetScoreMinusStatus(false);
                            GameUISetBetScoreAddStatus(false);
                            Debug.Log("GameUISetBtnRate0_5Status score=" + score + " playerBet"+playerBet+"  winScore"+winScore);
                            GameUISetBtnRate0_5Status(score >= winScore * .5d);
                            GameUISetBtnRate1_0Status(score >= winScore * 1d);
                            GameUISetBtnRate2_0Status(score >= winScore * 2d);
                            GameUIEnableBtnAllStop(true);
                            GameUIHideBtnStart();
                            GameUIHideBtnAllStop();
                            GameUIShowBtnScore();
                        }
                    }, _handleGameUIGamePlay3);
                }, _handleGameUIGamePlay0);

                // Returned duration for a win: spin stage + 1.25 s per line + 5 s. With 15 cells
                // and 3 lines: 3.0 + 3.75 + 5 = 11.75 s.
                queueQuickReduce += timePlayEach * betLines.Length + 5;
            }
            else
            {
                // With no win, the reset waits for the bars to finish lifting, and the method
                // returns the spin-stage length alone.
                vp_Timer.In(queueQuickReduce, GameUIResetGame, _handleGameUIGamePlay4);
            }
            return queueQuickReduce;
        }

        /// <summary>
        /// Cancels the pending bar hides. The Start button calls this before raising its event, so
        /// a bar from the previous spin cannot vanish in the middle of the next one.
        /// </summary>
        void StopGameUIGameBar()
        {
            for (int i = 0; i < _handlesBar.Length; i++)
            {
                vp_Timer.Handle item = _handlesBar[i];
                if (item != null)
                {
                    item.Cancel();
                }
            }
        }
        /// <summary>
        /// Shows every cell and its "Bar" cover at once. Bar i is then hidden after timeHide * i
        /// seconds, so with 0.2 the bars lift left to right in index order, the first one
        /// immediately.
        /// </summary>
        void ShowAllBar(float timeHide)
        {
            UICommonHelp.SetActiveStatus(true, Items);
            for (int i = 0; i < Items.Length; i++)
            {
                GameObject item = Items[i];
                if (item)
                {
                    Transform bar = UICommonHelp.GetChildByName(item.transform, "Bar");
                    if (bar)
                    {
                        UICommonHelp.SetActiveStatus(true, bar.gameObject);
                    }
                }
            }
            for (int i = 0; i < Items.Length; i++)
            {
                GameObject item = Items[i];
                if (item)
                {
                    Transform barTran = UICommonHelp.GetChildByName(item.transform, "Bar");
                    if (barTran)
                    {
                        // barTran is captured per iteration, so each timer hides its own cover.
                        // _handlesBar[i] throws if Items holds more entries than there are
                        // handles.
                        vp_Timer.In((timeHide) * i, () =>
                        {
                            UICommonHelp.SetActiveStatus(false, barTran.gameObject);
                        }, _handlesBar[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Hides every cover at once and leaves the pending bar timers running; StopGameUIGameBar
        /// cancels those.
        /// </summary>
        void HideAllBar()
        {
            for (int i = 0; i < Items.Length; i++)
            {
                GameObject item = Items[i];
                if (item)
                {
                    Transform bar = UICommonHelp.GetChildByName(item.transform, "Bar");
                    if (bar)
                    {
                        UICommonHelp.SetActiveStatus(false, bar.gameObject);
                    }
                }
            }
        }
        /// <summary>
        /// Two modes. Colour mode sets each cell's icon from result; grey mode ignores result and
        /// appends "Grey" to every cell's current sprite name, so the atlas must hold a
        /// "&lt;name&gt;Grey" sprite for each icon.
        /// </summary>
        public void SetAllResult(bool isGrey, params byte[] result)
        {
            // In colour mode only min(result, Items) cells are painted, so a short result leaves
            // the remaining cells as they were. Grey mode is called with no bytes, so its length
            // is widened to every cell.
            int length = Mathf.Min(result.Length, Items.Length);
            if (isGrey)
            {
                length = Items.Length;
            }
            UICommonHelp.SetActiveStatus(true, Items);
            for (int i = 0; i < length; i++)
            {
                GameObject item = Items[i];
                if (item != null)
                {
                    Transform icon = UICommonHelp.GetChildByName(item.transform, "Icon");
                    if (icon)
                    {
                        UISprite sprite = icon.GetComponent<UISprite>();
                        if (!isGrey)
                        {
                            // The cell byte is mapped to an EIconName, and that member's name is
                            // used as the sprite name, so the enum order decides which picture
                            // each value shows.
                            EIconName name = CommonHelp.GetEnumTypeByIndex<EIconName>(result[i]);
                            UICommonHelp.SetIcon(sprite, name.ToString());
                        }
                        else
                        {

                            // The check keeps a cell from getting "GreyGrey" when grey mode runs
                            // twice in a row, which happens on every line step.
                            if (!sprite.spriteName.Contains("Grey"))
                            {
                                UICommonHelp.SetIcon(sprite, string.Format("{0}Grey", sprite.spriteName));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancels every play and result step that holds a handle; the final step of
        /// GameUIGameResult has none.
        /// </summary>
        void StopGameUIGamePlay()
        {
            _handleGameUIGamePlay0.Cancel();
            _handleGameUIGamePlay1.Cancel();
            _handleGameUIGamePlay2.Cancel();
            _handleGameUIGamePlay3.Cancel();
            _handleGameUIGamePlay4.Cancel();
            _handleGameUIGamePlay5.Cancel();
            _handleGameUIGamePlay6.Cancel();
            _handleGameUIGamePlay7.Cancel();
        }

        /// <summary>
        /// 255 means no non-9 symbol was found, and then nothing plays. With at least three 9s the
        /// icon sound for byte 9 plays; otherwise the given symbol's sound plays.
        /// </summary>
        void PlayIconSoundByData(byte data, int count = 0)
        {
            if (data < 255)
            {
                if (count < 3)
                {
                    PlaySoundIcon(data);
                }
                else
                {
                    PlaySoundIcon(9);
                }
            }
        }

        /// <summary>
        /// Returns to the waiting state: the start prompt tip, cleared win display, Start and All
        /// Stop shown, bet buttons enabled and the three rate buttons disabled.
        /// </summary>
        public void GameUIResetGame()
        {
            GameUIStopSpriteAnimation(EGameAnimation.Gu);
            GameUIPlaySpriteAnimation(EGameAnimation.Flagwait);
            GameUIShowTip("请按【开始】键");
            GameUIHideScore();
            GameUIHideLines();
            GameUIHideAnims();
            GameUIShowBtnStart();
            GameUIShowBtnAllStop();
            GameUIHideBtnScore();

            GameUIEnableBtnAllStop(true);
            GameUIShowBtnScore();
            GameUIShowBtnStart();
            GameUISetBetLineMinusStatus(true);
            GameUISetBetLineAddStatus(true);
            GameUISetBetScoreMinusStatus(true);
            GameUISetBetScoreAddStatus(true);
            GameUISetBtnRate0_5Status(false);
            GameUISetBtnRate1_0Status(false);
            GameUISetBtnRate2_0Status(false);
        }

        #region gameAmination
        /// <summary>
        /// 播放游戏初始动画
        /// </summary>
        public void GameUIGameInit()
        {
            // The opening animation runs in three stages. All cells show the first icon with the
            // bars off, then after 1 s every cell flashes. A walk through each line follows, and a
            // final flash of all cells leads into GameUIResetGame.
            GameUIHideLines();
            GameUIShowBtnStart();
            GameUIShowBtnAllStop();
            GameUIHideBtnScore();
            GameUIShowTip("请按【开始】键");
            for (byte i = 0; i < Items.Length; i++)
            {
                GameObject item = Items[i];
                if (item)
                {
                    Transform bar = UICommonHelp.GetChildByName(item.transform, "Bar");
                    if (bar)
                    {
                        UICommonHelp.SetActiveStatus(false, bar.gameObject);
                    }
                    Transform icon = UICommonHelp.GetChildByName(item.transform, "Icon");
                    if (icon)
                    {
                        UISprite i10 = icon.GetComponent<UISprite>();
                        // UI_Icon_01 is the symbol that PlaySoundIcon pairs with the shuihuzhuan
                        // sound, the same sound used for the closing flash.
                        UICommonHelp.SetIcon(i10, EIconName.UI_Icon_01.ToString());
                    }
                }
            }
            float timeAnim = _timeAnim0;//一次变化的时间
            // The 15 entries use value 9, so ShowItemAnim picks Atlases[0] and the prefix that
            // GetItemAnimNamePreFix returns for 9.
            vp_Timer.In(timeAnim, () =>
            {
                GameUIPlayEffectSound(EGameEffectSound.yaxian0_,"1");

                List<ItemData> tempItems = new List<ItemData>()
                {
                    new ItemData(){Data=9},
                    new ItemData(){Index=1,Data=9},
                    new ItemData(){Index=2,Data=9},
                    new ItemData(){Index=3,Data=9},
                    new ItemData(){Index=4,Data=9},
                    new ItemData(){Index=5,Data=9},
                    new ItemData(){Index=6,Data=9},
                    new ItemData(){Index=7,Data=9},
                    new ItemData(){Index=8,Data=9},
                    new ItemData(){Index=9,Data=9},
                    new ItemData(){Index=10,Data=9},
                    new ItemData(){Index=11,Data=9},
                    new ItemData(){Index=12,Data=9},
                    new ItemData(){Index=13,Data=9},
                    new ItemData(){Index=14,Data=9}
                };

                ShowItemAnim(0, tempItems.ToArray());
                ShowItemAnimWinBox(0, tempItems.ToArray());
            }, _handleGameUIGameInit0);
           
            // MonoBehaviour.Invoke calls the method by name, so renaming InvokePlayGameInit
            // silently stops the rest of the opening animation.
            Invoke("InvokePlayGameInit", timeAnim);
        }

        /// <summary>
        /// The guard cancels any second pending invoke, so a repeated GameUIGameInit does not start
        /// two line walks.
        /// </summary>
        void InvokePlayGameInit()
        {
            if (IsInvoking("InvokePlayGameInit"))
            {
                CancelInvoke("InvokePlayGameInit");
            }
            float timeAnim = _timeAnim0;
            int tempIndex = 0;
            // Fires every second, once per line object. tempIndex is captured and advances on each
            // firing, so firing k shows line k-1 with its five cells and plays yaxian0 followed by
            // k % 10.
            vp_Timer.In(timeAnim, () =>
            {
                GameUIHideLines();
                GameUIShowLine(tempIndex);
                GameUIHideAnims();
                // Lines beyond index 8 get an empty list from GameUIGetItemData, so only the
                // overlay and the sound appear for them.
                BetterList<ItemData> items = GameUIGetItemData(tempIndex, new byte[] { 9, 9, 9, 9, 9 });
                ShowItemAnim(0, items.ToArray());
                ShowItemAnimWinBox(0, items.ToArray());
                tempIndex++;
                GameUIPlayEffectSound(EGameEffectSound.yaxian0_,tempIndex%LineCount+"");
            }, Lines.Length, _handleGameUIGameInit1);
            // The final flash waits one extra step after the walk: with 10 lines, 1 + 1 * 10 = 11
            // s after this method starts.
            timeAnim = timeAnim + timeAnim * Lines.Length;
            vp_Timer.In(timeAnim, () =>
            {
                GameUIHideLines();
                List<ItemData> tempItems = new List<ItemData>()
                {
                    new ItemData(){Data=9},
                    new ItemData(){Index=1,Data=9},
                    new ItemData(){Index=2,Data=9},
                    new ItemData(){Index=3,Data=9},
                    new ItemData(){Index=4,Data=9},
                    new ItemData(){Index=5,Data=9},
                    new ItemData(){Index=6,Data=9},
                    new ItemData(){Index=7,Data=9},
                    new ItemData(){Index=8,Data=9},
                    new ItemData(){Index=9,Data=9},
                    new ItemData(){Index=10,Data=9},
                    new ItemData(){Index=11,Data=9},
                    new ItemData(){Index=12,Data=9},
                    new ItemData(){Index=13,Data=9},
                    new ItemData(){Index=14,Data=9}
                };
                ShowItemAnim(1, tempItems.ToArray());
                ShowItemAnimWinBox(1, tempItems.ToArray());
                GameUIPlayEffectSound(EGameEffectSound.shuihuzhuan);
            }, _handleGameUIGameInit2);
            // The reset follows the flash by 4.75 s, at 15.75 s here, which is 16.75 s after
            // GameUIGameInit because of the initial 1 s Invoke.
            timeAnim = timeAnim + 4.75f;
            vp_Timer.In(timeAnim, GameUIResetGame, _handleGameUIGameInit3);
        }

        public BetterList<ItemData> GameUIGetItemData(int lineIndex, byte[] datas)
        {
            BetterList<ItemData> itemDatas = new BetterList<ItemData>();
            // Fewer than five values, or a line number outside 0–8, returns an empty list, and
            // callers then animate nothing.
            if (datas.Length >= 5)
            {

                switch (lineIndex)
                {
                    case 0:
                        itemDatas.Add(new ItemData() { Index = 1, Data = datas[0] });
                        itemDatas.Add(new ItemData() { Index = 4, Data = datas[1] });
                        itemDatas.Add(new ItemData() { Index = 7, Data = datas[2] });
                        itemDatas.Add(new ItemData() { Index = 10, Data = datas[3] });
                        itemDatas.Add(new ItemData() { Index = 13, Data = datas[4] });
                        break;
                    case 1:
                        itemDatas.Add(new ItemData() { Data = datas[0] });
                        itemDatas.Add(new ItemData() { Index = 3, Data = datas[1] });
                        itemDatas.Add(new ItemData() { Index = 6, Data = datas[2] });
                        itemDatas.Add(new ItemData() { Index = 9, Data = datas[3] });
                        itemDatas.Add(new ItemData() { Index = 12, Data = datas[4] });
                        break;
                    case 2:
                        itemDatas.Add(new ItemData() { Index = 2, Data = datas[0] });
                        itemDatas.Add(new ItemData() { Index = 5, Data = datas[1] });
                        itemDatas.Add(new ItemData() { Index = 8, Data = datas[2] });
                        itemDatas.Add(new ItemData() { Index = 11, Data = datas[3] });
                        itemDatas.Add(new ItemData() { Index = 14, Data = datas[4] });
                        break;
                    case 3:
                        itemDatas.Add(new ItemData() { Data = datas[0] });
                        itemDatas.Add(new ItemData() { Index = 4, Data = datas[1] });
                        itemDatas.Add(new ItemData() { Index = 8, Data = datas[2] });
                        itemDatas.Add(new ItemData() { Index = 10, Data = datas[3] });
                        itemDatas.Add(new ItemData() { Index = 12, Data = datas[4] });
                        break;
                    case 4:
                        itemDatas.Add(new ItemData() { Index = 2, Data = datas[0] });
                        itemDatas.Add(new ItemData() { Index = 4, Data = datas[1] });
                        itemDatas.Add(new ItemData() { Index = 6, Data = datas[2] });
                        itemDatas.Add(new ItemData() { Index = 10, Data = datas[3] });
                        itemDatas.Add(new ItemData() { Index = 14, Data = datas[4] });
                        break;
                    case 5:
                        itemDatas.Add(new ItemData() { Data = datas[0] });
                        itemDatas.Add(new ItemData() { Index = 3, Data = datas[1] });
                        itemDatas.Add(new ItemData() { Index = 7, Data = datas[2] });
                        itemDatas.Add(new ItemData() { Index = 9, Data = datas[3] });
                        itemDatas.Add(new ItemData() { Index = 12, Data = datas[4] });
                        break;
                    case 6:
                        itemDatas.Add(new ItemData() { Index = 2, Data = datas[0] });
                        itemDatas.Add(new ItemData() { Index = 5, Data = datas[1] });
                        itemDatas.Add(new ItemData() { Index = 7, Data = datas[2] });
                        itemDatas.Add(new ItemData() { Index = 11, Data = datas[3] });
                        itemDatas.Add(new ItemData() { Index = 14, Data = datas[4] });
                        break;
                    case 7:
                        itemDatas.Add(new ItemData() { Index = 1, Data = datas[0] });
                        itemDatas.Add(new ItemData() { Index = 5, Data = datas[1] });
                        itemDatas.Add(new ItemData() { Index = 8, Data = datas[2] });
                        itemDatas.Add(new ItemData() { Index = 11, Data = datas[3] });
                        itemDatas.Add(new ItemData() { Index = 13, Data = datas[4] });
                        break;
                    case 8:
                        itemDatas.Add(new ItemData() { Index = 1, Data = datas[0] });
                        itemDatas.Add(new ItemData() { Index = 3, Data = datas[1] });
                        itemDatas.Add(new ItemData() { Index = 6, Data = datas[2] });
                        itemDatas.Add(new ItemData() { Index = 9, Data = datas[3] });
                        itemDatas.Add(new ItemData() { Index = 13, Data = datas[4] });
                        break;
                }
            }
            return itemDatas;
        }

        /// <summary>
        /// Cancels both the Invoke that starts the line walk and the four timers, so a spin started
        /// in the middle of the animation leaves no stray steps.
        /// </summary>
        private void StopGameUIGameInit()
        {
            if (IsInvoking("InvokePlayGameInit"))
            {
                CancelInvoke("InvokePlayGameInit");// 取消某函数延时
            }
            _handleGameUIGameInit0.Cancel();
            _handleGameUIGameInit1.Cancel();
            _handleGameUIGameInit2.Cancel();
            _handleGameUIGameInit3.Cancel();
        }
        #endregion
        public void PlaySoundIcon(byte data)
        {
            // Converts the byte to EIconName and plays its paired sound. A value that matches none
            // of the cases keeps Max, and GameUIPlayEffectSound has no path for that.
            EIconName tempName = CommonHelp.GetEnumTypeByIndex<EIconName>(data);
            EGameEffectSound gameEffectSound = EGameEffectSound.Max;
            switch (tempName)
            {
                case EIconName.UI_Icon_02:
                    gameEffectSound = EGameEffectSound.zhongyitang;
                    break;
                case EIconName.UI_Icon_03:
                    gameEffectSound = EGameEffectSound.titianxingdao;
                    break;
                case EIconName.UI_Icon_04:
                    gameEffectSound = EGameEffectSound.songjiang;
                    break;
                case EIconName.UI_Icon_05:
                    gameEffectSound = EGameEffectSound.linchong;
                    break;
                case EIconName.UI_Icon_06:
                    gameEffectSound = EGameEffectSound.luzhishen;
                    break;
                case EIconName.UI_Icon_07:
                    gameEffectSound = EGameEffectSound.dadao;
                    break;
                case EIconName.UI_Icon_08:
                    gameEffectSound = EGameEffectSound.shuangqiang;
                    break;
                case EIconName.UI_Icon_09:
                    gameEffectSound = EGameEffectSound.futou;
                    break;
                case EIconName.UI_Icon_01:
                    gameEffectSound = EGameEffectSound.shuihuzhuan;
                    break;
            }
            Debuger.LogTip("data=" + data + "  effectSound=" + gameEffectSound);
            GameUIPlayEffectSound(gameEffectSound);
        }

        /// <summary>
        /// 改变音量大小
        /// </summary>
        public void GameUIChangeAudioSourceVolum()
        {
            // The background source follows the music volume setting, while the effect and common
            // sources both follow the game sound setting.
            AudioSource tempSound = GetAudioSource(AudioSourceName.Background);
            if (tempSound)
            {
                tempSound.volume = GameSet.BGMusicVolume;
            }
            AudioSource commonSource = GetAudioSource(AudioSourceName.Common);
            if(commonSource)
            {
                commonSource.volume = GameSet.GameMusicVolume;
            }
            AudioSource effectSource = GetAudioSource(AudioSourceName.Effect);
            if (effectSource)
            {
                effectSource.volume = GameSet.GameMusicVolume;
            }

        }
        /// <summary>
        /// Re-enables the background source on every call, because GameUIStopBackgroundSound turns
        /// it off by disabling the component.
        /// </summary>
        public void GameUIPlayBackgroundSound(EGameBackgroundSound gameSound, params object[] p)
        {
            AudioSource tempSound = GetAudioSource(AudioSourceName.Background);
            if (tempSound)
            {
                tempSound.enabled = true;
                string tempPath = string.Empty;
                switch (gameSound)
                {
                    case EGameBackgroundSound.BgGame:
                        break;
                    case EGameBackgroundSound._bibeibgsound:
                        tempPath = "/Audio/bibeibgsound.u3d";
                        break;
                    case EGameBackgroundSound.start:
                        tempPath = "/Audio/gundong.u3d";
                        break;
                    default:
                        break;
                }
                PlaySound(tempPath, tempSound, true);
            }
        }

        public void GameUIStopBackgroundSound()
        {
            AudioSource tempSound = GetAudioSource(AudioSourceName.Background);
            if (tempSound)
            {
                tempSound.enabled=false;
            }
        }

        /// <summary>
        /// Like the other players, this method turns the source back on by enabling the component.
        /// Each call replaces whatever the effect source was playing, because all effects share one
        /// source.
        /// </summary>
        public void GameUIPlayEffectSound(EGameEffectSound gameSound, params object[] p)
        {
            AudioSource tempSound = GetAudioSource(AudioSourceName.Effect);
            if (tempSound)
            {
                tempSound.enabled = true;
                string tempPath = string.Empty;
                switch (gameSound)
                {
                    case EGameEffectSound.ying:
                        tempPath = "/Audio/ying.u3d";
                        break;
                    case EGameEffectSound.shu:
                        tempPath = "/Audio/shu.u3d";
                        break;
                    case EGameEffectSound._dian:
                        if (p.Length > 0)
                        {
                            string s = (string)p[0];
                            // The first extra argument must be a string, or the cast throws. Its
                            // text replaces the underscore, so "3" gives "/Audio/3dian.u3d".
                            tempPath = "/Audio/_dian.u3d".Replace("_", s);
                        }
                        break;
                    case EGameEffectSound.ding:
                        tempPath = "/Audio/ding.u3d";
                        break;
                    case EGameEffectSound.zhongyitang:
                        tempPath = "/Audio/zhongyitang.u3d";
                        break;
                    case EGameEffectSound.titianxingdao:
                        tempPath = "/Audio/titianxingdao.u3d";
                        break;
                    case EGameEffectSound.songjiang:
                        tempPath = "/Audio/songjiang.u3d";
                        break;
                    case EGameEffectSound.linchong:
                        tempPath = "/Audio/linchong.u3d";
                        break;
                    case EGameEffectSound.luzhishen:
                        tempPath = "/Audio/luzhishen.u3d";
                        break;
                    case EGameEffectSound.dadao:
                        tempPath = "/Audio/dadao.u3d";
                        break;
                    case EGameEffectSound.shuangqiang:
                        tempPath = "/Audio/shuangqiang.u3d";
                        break;
                    case EGameEffectSound.futou:
                        tempPath = "/Audio/futou.u3d";
                        break;
                    case EGameEffectSound.shuihuzhuan:
                        tempPath = "/Audio/shuihuzhuan.u3d";
                        break;
                    case EGameEffectSound.gundong:
                        tempPath = "/Audio/gundong.u3d";
                        break;
                    case EGameEffectSound.yaxian0_:
                        if (p.Length > 0)
                        {
                            string s = (string)p[0];
                            // With "1" the path becomes "/Audio/yaxian01.u3d". Calls without the
                            // extra argument get no path for this sound.
                            tempPath = "/Audio/yaxian0_.u3d".Replace("_", s);
                        }

                        break;
                    default:
                        break;
                }
                PlaySound(tempPath, tempSound, true);
            }
        }

        void GameUIStopEffectSound()
        {
            AudioSource tempSound = GetAudioSource(AudioSourceName.Effect);
            if (tempSound)
            {
                tempSound.enabled = false;
            }

        }

        /// <summary>
        /// Any call cancels a pending stop from an earlier defen, so a new common sound is not cut
        /// off by that timer.
        /// </summary>
        public void GameUIPlayCommonSound(EGameCommonSound gameSound, params object[] p)
        {
            _handleCommonSoundDefen.Cancel();
            AudioSource tempSound = GetAudioSource(AudioSourceName.Common);
            if (tempSound)
            {
                tempSound.enabled = true;
                string tempPath = string.Empty;
                switch (gameSound)
                {
                    case EGameCommonSound.btsounds:
                        tempPath = "/Audio/btsounds.u3d";
                        break;
                    case EGameCommonSound.defen:
                        tempPath = "/Audio/defen.u3d";
                        // The defen sound is cut after 1 s by disabling the common source,
                        // whatever length the clip has.
                        vp_Timer.In(1, GameUIStopCommonSound, _handleCommonSoundDefen);
                        break;
                    default:
                        break;
                }
                PlaySound(tempPath, tempSound, true);
            }
        }

        public void GameUIStopCommonSound()
        {
            AudioSource tempSound = GetAudioSource(AudioSourceName.Common);
            if (tempSound)
            {
                tempSound.enabled = false;
            }
        }

        /// <summary>
        /// Each case enables the component, loops it, selects frames by the member's name as prefix
        /// and restarts from the first frame. Flagstart and Flagwait replace each other on the same
        /// AnimFlag.
        /// </summary>
        public void GameUIPlaySpriteAnimation(EGameAnimation gameAnimation, params object[] p)
        {
            switch (gameAnimation)
            {
                case EGameAnimation.Gu:
                    if (AnimGu)
                    {
                        AnimGu.enabled = true;
                        AnimGu.loop = true;
                        AnimGu.namePrefix = EGameAnimation.Gu.ToString();
                        AnimGu.ResetToBeginning();
                    }
                    break;
                case EGameAnimation.Flagstart:
                    if (AnimFlag)
                    {
                        AnimFlag.enabled = true;
                        AnimFlag.loop = true;
                        AnimFlag.namePrefix = EGameAnimation.Flagstart.ToString();
                        AnimFlag.ResetToBeginning();
                    }
                    break;
                case EGameAnimation.Flagwait:
                    if (AnimFlag)
                    {
                        AnimFlag.enabled = true;
                        AnimFlag.loop = true;
                        AnimFlag.namePrefix = EGameAnimation.Flagwait.ToString();
                        AnimFlag.ResetToBeginning();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stopping the drum also sets its sprite to "Gu01", so it rests on a fixed frame. The flag
        /// just freezes on whatever frame it reached.
        /// </summary>
        public void GameUIStopSpriteAnimation(EGameAnimation gameAnimation)
        {
            Debuger.Log("GameUIPlaySpriteAnimation=" + gameAnimation);
            switch (gameAnimation)
            {
                case EGameAnimation.Gu:
                    if (AnimGu)
                    {
                        AnimGu.loop = false;
                        AnimGu.enabled = false;
                        UISprite tempSprite = AnimGu.GetComponent<UISprite>();
                        UICommonHelp.SetIcon(tempSprite, string.Format("{0}01", EGameAnimation.Gu));
                    }
                    break;
                case EGameAnimation.Flagstart:
                case EGameAnimation.Flagwait:
                    if (AnimFlag)
                    {
                        AnimFlag.loop = false;
                        AnimFlag.enabled = false;
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region event
        /// <summary>
        /// Clears leftover bar timers before the start event, so the UI is clean when the game
        /// logic answers with GameUIGamePlay.
        /// </summary>
        void OnBtnStartCallback()
        {
            StopGameUIGameBar();
            EventManager.Instance.Excute((uint)GameEvent.Start, null);
        }
        void OnBtnStopCallback()
        {
            EventManager.Instance.Excute((uint)GameEvent.Stop, null);
        }
        /// <summary>
        /// Score is disabled right after sending, so a second tap before the reply cannot send the
        /// event twice.
        /// </summary>
        void OnBtnScoreCallback()
        {
            EventManager.Instance.Excute((uint)GameEvent.Score, null);
            GameUIEnableBtnScore(false);
        }
        void OnBtnRate2_0Callback()
        {
            EventManager.Instance.Excute((uint)GameEvent.Rate2, null);
        }

        void OnBtnRate1_0Callback()
        {
            EventManager.Instance.Excute((uint)GameEvent.Rate1, null);
        }
        void OnBtnRate0_5Callback()
        {
            EventManager.Instance.Excute((uint)GameEvent.Rate0, null);
        }

        void OnBtnBetScoreAddCallback()
        {
            EventManager.Instance.Excute((uint)GameEvent.BetScoreAdd, null);

        }
        void OnBtnBetScoreMinusCallback()
        {
            EventManager.Instance.Excute((uint)GameEvent.BetScoreMinus, null);

        }

        void OnBtnBetLineAddCallback()
        {
            EventManager.Instance.Excute((uint)GameEvent.BetLineAdd, null);

        }
        void OnBtnBetLineMinusCallback()
        {
            EventManager.Instance.Excute((uint)GameEvent.BetLineMinus, null);

        }
        private void OnBtnBankCallback()
        {
            EventManager.Instance.Excute((uint)GameUIEvent.OpenBank, null);
        }
        void OnBtnSettingCallback()
        {
            EventManager.Instance.Excute((uint)GameUIEvent.OpenSetting, null);
        }
        void OnBtnHelpCallback()
        {
           EventManager.Instance.Excute((uint)GameUIEvent.OpenHelp, null);
        }


        /// <summary>
        /// Each auto choice closes the chooser and sends AutoGame with this component as sender and
        /// a GameAutoParam whose AutoStatus holds the mode number.
        /// </summary>
        void OnBtnAutoNormalCallback()
        {
            GameUIHideAutoChoose();
            EventManager.Instance.Excute((uint)GameEvent.AutoGame, this, new GameAutoParam() { AutoStatus = 1 });
        }
        void OnBtnAutoUpSpeedCallback()
        {
            GameUIHideAutoChoose();
            EventManager.Instance.Excute((uint)GameEvent.AutoGame, this, new GameAutoParam() { AutoStatus = 2 });
        }
        void OnBtnAutoHangUpCallback()
        {
            GameUIHideAutoChoose();
            EventManager.Instance.Excute((uint)GameEvent.AutoGame, this, new GameAutoParam() { AutoStatus = 2 });
        }
        /// <summary>
        /// Cancelling sends a GameAutoParam with the default AutoStatus and brings the auto button
        /// back.
        /// </summary>
        public void OnBtnAutoCancelCallback()
        {
            GameUIShowBtnAuto();
            GameUIHideAutoChoose();
            EventManager.Instance.Excute((uint)GameEvent.AutoGame, this, new GameAutoParam());
        }
        /// <summary>
        /// The first tap opens the chooser and a second tap closes it, but BtnAuto is hidden right
        /// away, so later toggles come through other paths. BtnAutoCancel is shown and set to
        /// Normal here.
        /// </summary>
        void OnBtnAutoCallback()
        {
            if (AutoChoose != null)
            {
                UICommonHelp.SetActiveStatus(!AutoChoose.activeInHierarchy, AutoChoose);
            }
            GameUIHideBtnAuto();
            UICommonHelp.SetBtnActiveStatus(true, BtnAutoCancel);
            SetBtnEnableStatus(UIButtonColor.State.Normal, BtnAutoCancel);
        }
        void OnBtnExitCallback()
        {
            EventManager.Instance.Excute((uint)GameUIEvent.CloseGame, null);
        }


        /// <summary>
        /// Starts the symbol animation of each listed cell: it activates the container, picks an
        /// atlas and a frame prefix from the cell value and replays the frames at 10 fps without
        /// looping. type is passed on unchanged to the animation component.
        /// </summary>
        void ShowItemAnim(byte type, params ItemData[] itemDatas)
        {
            // Each listed WinBox is reset to its static frame first, so a following
            // ShowItemAnimWinBox(1, ...) always restarts from a known state.
            ShowItemAnimWinBox(0, itemDatas);
            if (itemDatas == null)
            {
                return;
            }
            for (int i = 0; i < itemDatas.Length; i++)
            {
                ItemData tempItemData = itemDatas[i];
                // Only values 1–9 and indices inside ItemAnims are animated; entries with value 0
                // or values of 10 and above are skipped without a log.
                if (tempItemData != null && tempItemData.Index < ItemAnims.Length && tempItemData.Data > 0 &&
                    tempItemData.Data < 10)
                {
                    GameObject con = ItemAnims[tempItemData.Index];//获得容器
                    if (con != null)
                    {
                        UICommonHelp.SetActiveStatus(true, con);
                        Transform ani = UICommonHelp.GetChildByName(con.transform, "Ani");
                        if (ani)
                        {
                            UISprite sprite = ani.GetComponent<UISprite>();
                            if (sprite)
                            {
                                // Values 9, 1 and 2 use atlas 0, 3–5 atlas 1 and 6–8 atlas 2. The
                                // filter above lets only these values reach this point, so no null
                                // atlas is set.
                                sprite.atlas = GetAtlas(tempItemData.Data);
                            }
                            GameUISpriteAnimation ga = ani.GetComponent<GameUISpriteAnimation>();
                            if (ga)
                            {
                                ga.enabled = true;
                                ga.Type = type;
                                ga.Loop = false;
                                ga.NamePrefix = GetItemAnimNamePreFix(tempItemData.Data);
                                ga.Snap = false;
                                ga.FramesPerSecond = 10;
                                ga.RebuildSpriteList();
                                ga.ResetToBeginning();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Type 1 makes the frame loop and type 0 freezes it on "WinBox_01"; any other type leaves
        /// it unchanged. A WinBox with no UISpriteAnimation is skipped, so the component has to
        /// exist beforehand.
        /// </summary>
        void ShowItemAnimWinBox(byte type, params ItemData[] itemDatas)
        {
            if (itemDatas == null)
            {
                return;
            }
            for (int i = 0; i < itemDatas.Length; i++)
            {
                ItemData tempItemData = itemDatas[i];
                if (tempItemData != null && tempItemData.Index < ItemAnims.Length && tempItemData.Data > 0 &&
                    tempItemData.Data < 10)
                {
                    GameObject con = ItemAnims[tempItemData.Index];//获得容器
                    if (con != null)
                    {
                        Transform winBox = UICommonHelp.GetChildByName(con.transform, "WinBox");
                        if (winBox)
                        {
                            UISpriteAnimation ga = winBox.GetComponent<UISpriteAnimation>();
                            if (ga)
                            {
                                // The old animation component is destroyed at once and a new one
                                // is added, instead of being reset, so each win starts at frame
                                // one with 3 fps looping settings.
                                if (type == 1)
                                {
                                    DestroyImmediate(ga);
                                    UISpriteAnimation tempGa = winBox.gameObject.AddComponent<UISpriteAnimation>();
                                    if (tempGa)
                                    {
                                        tempGa.framesPerSecond = 3;
                                        tempGa.enabled = true;
                                        tempGa.loop = true;
                                        tempGa.Snap = false;
                                        tempGa.ResetToBeginning();
                                    }
                                }
                                else if (type == 0)
                                {
                                    // The static frame is set before the animation is disabled, so
                                    // the box rests on "WinBox_01" and not on a frame from the
                                    // middle of the loop.
                                    UISprite sprite = winBox.GetComponent<UISprite>();
                                    UICommonHelp.SetIcon(sprite, "WinBox_01");
                                    ga.loop = false;
                                    ga.enabled = false;
                                    ga.Snap = false;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Maps the cell value through EIconName to the prefix "Icon01"…"Icon09". Unmatched values
        /// fall back to "Icon01".
        /// </summary>
        string GetItemAnimNamePreFix(byte data)
        {
            string tempNamePrefix = "Icon01";//获得前缀
            EIconName tempName = CommonHelp.GetEnumTypeByIndex<EIconName>(data);
            switch (tempName)
            {
                case EIconName.UI_Icon_01:
                    tempNamePrefix = "Icon01";
                    break;
                case EIconName.UI_Icon_02:
                    tempNamePrefix = "Icon02";
                    break;
                case EIconName.UI_Icon_03:
                    tempNamePrefix = "Icon03";
                    break;
                case EIconName.UI_Icon_04:
                    tempNamePrefix = "Icon04";
                    break;
                case EIconName.UI_Icon_05:
                    tempNamePrefix = "Icon05";
                    break;
                case EIconName.UI_Icon_06:
                    tempNamePrefix = "Icon06";
                    break;
                case EIconName.UI_Icon_07:
                    tempNamePrefix = "Icon07";
                    break;
                case EIconName.UI_Icon_08:
                    tempNamePrefix = "Icon08";
                    break;
                case EIconName.UI_Icon_09:
                    tempNamePrefix = "Icon09";
                    break;
                default:
                    break;
            }
            return tempNamePrefix;
        }

        /// <summary>
        /// Missing buttons are skipped. EventDelegate.Set replaces the existing onClick delegates.
        /// </summary>
        void SetBtnEvent(UIButton btn, EventDelegate.Callback callback)
        {
            if (btn)
            {
                EventDelegate.Set(btn.onClick, callback);
            }
        }

        /// <summary>
        /// After UICommonHelp sets the color state, the "Background" child sprite is renamed so
        /// that the look follows the state: Disabled turns "_N" into "_U" and Normal turns it back,
        /// so "Start_N" becomes "Start_U". Hover and Pressed leave the sprite unchanged.
        /// </summary>
        void SetBtnEnableStatus(UIButtonColor.State state, params UIButton[] btns)
        {
            UICommonHelp.SetBtnState(state, btns);
            for (int i = 0; i < btns.Length; i++)
            {
                UIButton button = btns[i];
                if (button)
                {
                    Transform background = UICommonHelp.GetChildByName(button.transform, "Background");
                    if (background)
                    {
                        UISprite sprite = background.GetComponent<UISprite>();
                        string tempName = sprite.spriteName;
                        switch (state)
                        {
                            case UIButtonColor.State.Disabled:
                                // String.Replace changes every "_N" in the name, so a sprite name
                                // must hold that marker only once for the swap to reverse cleanly.
                                sprite.spriteName = tempName.Replace("_N", "_U");
                                break;
                            case UIButtonColor.State.Normal:
                                sprite.spriteName = tempName.Replace("_U", "_N");
                                break;
                            case UIButtonColor.State.Hover:
                                break;
                            case UIButtonColor.State.Pressed:
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The enum value is the array index. A short array is logged and returns null, and every
        /// caller checks for null before playing.
        /// </summary>
        AudioSource GetAudioSource(AudioSourceName sourceName)
        {
            int sourceIndex = (int)sourceName;
            if (sourceIndex >= AudioSources.Length)
            {
                Debuger.Log("index is out of ranger");
                return null;
            }
            return AudioSources[sourceIndex];
        }

        /// <summary>
        /// Values outside 1–9 return null; ShowItemAnim filters them out before calling.
        /// </summary>
        UIAtlas GetAtlas(byte data)
        {
            UIAtlas tempAtlas = null;
            if (data == 9 || data == 1 || data == 2)
            {
                tempAtlas = Atlases[0];
            }
            else if (data == 3 || data == 4 || data == 5)
            {
                tempAtlas = Atlases[1];
            }
            else if (data == 6 || data == 7 || data == 8)
            {
                tempAtlas = Atlases[2];
            }
            return tempAtlas;
        }
        #endregion

        /// <summary>
        /// Teardown cancels every timer this class keeps on a handle, so none fires against
        /// destroyed widgets. Timers scheduled with a null handle are not covered.
        /// </summary>
        public override void Collection()
        {
            base.Collection();
            StopGameUIGameInit();
            StopGameUIGamePlay();
            StopGameUIGameBar();
            if (_handleTip != null)
            {
                _handleTip.Cancel();
            }
            if (_handleCommonSoundDefen != null)
            {
                _handleCommonSoundDefen.Cancel();
            }
            if (_handleTipMoney != null)
            {
                _handleTipMoney.Cancel();
            }
        }

        /// <summary>
        /// One cell to animate: Index is the cell position (0–14 in the grid of GameUIGetItemData)
        /// and Data is the symbol value, with 1–9 accepted by the animation methods.
        /// </summary>
        public class ItemData
        {
            public int Index;
            public byte Data;
        }
    }
}
