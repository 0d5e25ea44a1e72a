/*
 * Drives the in-game screen for a five-way betting game built on NGUI widgets: it binds buttons to
 * handlers, shows scores, timers, player seats, cards and tips, and plays sounds. Each button
 * handler plays a click sound and fires a request event through EventManager.Instance, so bet,
 * auto, switch, bank and exit go through whatever handles those events. Outside code then pushes
 * state back through the public GameUISet*, GameUIUpdate* and timer methods. InitUI must run
 * first; it wires listeners and then calls ResetUI, which Collection undoes by cancelling the
 * three handle-based timers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game_12205500
{

    public class GameUIManager_12205500 : BaseGameUIManager
    {

        /// <summary>
        /// Each value's integer is used directly as an index into AudioSources by GetAudioSource:
        /// Background is 0, Effect is 1, Common is 2. The inspector array must follow this order.
        /// </summary>
        public enum EAudioSourceName
        {
            Background,
            Effect,
            Common,
        }

        /// <summary>
        /// Chooses the branch in the Play*Sound methods that builds the asset path. A value with no
        /// branch in that method, such as Max, leaves the path empty.
        /// </summary>
        public enum EGameSoundName
        {
            BackgroundBg,
            EffectCard,
            Common,
            Max,
        }

        /// <summary>
        /// Each value picks one tip sprite in GameUIUpdateActiveMsgTip. Only Auto is left showing;
        /// the others are hidden by the 3-second tip timer.
        /// </summary>
        public enum EMsgTip
        {
            BetYes,
            BetNo,
            Auto,
            CanotToLeave,
        }

        /// <summary>
        /// Indexed by EAudioSourceName. If the array is shorter than a requested index,
        /// GetAudioSource logs and returns null, and that sound call does nothing.
        /// </summary>
        public AudioSource[] AudioSources = new AudioSource[]{};

        public UIButton BtnMenu;
        public UIButton BtnHelp;
        public UIButton BtnSetting;
        public UIButton BtnExit;
        public UIButton BtnBank;
        public UIButton BtnClean;
        public UIButton BtnAuto;
        public UIButton BtnAutoCancel;
        public UIButton BtnSwitch;
        public UIButton BtnHeitao;
        public UIButton BtnHongxin;
        public UIButton BtnMeihua;
        public UIButton BtnFangkuai;
        public UIButton BtnKing;
        public UIButton BtnContinue;

        public UILabel LblBank;
        public UILabel LblCaijing;
        public UILabel LblGetScroe;
        public UILabel LblBetScroe;
        public UILabel LblTimerCount;
        public UILabel LblPaiju;
        public UILabel LblCountHeitao;
        public UILabel LblCountHongxin;
        public UILabel LblCountMeihua;
        public UILabel LblCountFangkuai;
        public UILabel LblCountKing;
        public UILabel LblBetHeitao;
        public UILabel LblBetHongxin;
        public UILabel LblBetMeihua;
        public UILabel LblBetFangkuai;
        public UILabel LblBetKing;
        public UILabel LblSelfHeitao;
        public UILabel LblSelfHongxin;
        public UILabel LblSelfMeihua;
        public UILabel LblSelfFangkuai;
        public UILabel LblSelfKing;
        public UILabel LblAllHeitao;
        public UILabel LblAllHongxin;
        public UILabel LblAllMeihua;
        public UILabel LblAllFangkuai;
        public UILabel LblAllKing;

        public GameObject GameBg;

        public TweenPosition TPBtnMenu;

        public Animation AnimCard;
        public UISprite IconCardBack;
        public UISprite IconCard;
        public UIGrid GridParent;
        public GameObject PrefabItem;
        public UISprite IconGameTip;
        public UILabel LblCaijingWin;

        /// <summary>
        /// Indexed by ItemPlayer.Index in SetInfoPlayer, so indices must stay within the array
        /// length (8 by default). ResetUI walks its whole length.
        /// </summary>
        public UIItemPlayer[] ItemPlayers = new UIItemPlayer[8];

        /// <summary>
        /// Index 0 serves as the fallback and holds face sprites for colour codes 1 and 2. Index 1
        /// holds colour codes 3 to 5, and index 2 holds the card backs. GameUISetCardResult and
        /// GameUISetCardBack read indices up to 2, so at least three atlases are expected.
        /// </summary>
        public UIAtlas[] Atlases = new UIAtlas[]{};

        //计数
        private readonly vp_Timer.Handle _handleLblTimerCount = new vp_Timer.Handle();
        //0.5秒计时
        private readonly vp_Timer.Handle _handleLblTimer = new vp_Timer.Handle();
        //3秒计时
        private readonly vp_Timer.Handle _handleLblTimerTip = new vp_Timer.Handle();

        /// <summary>
        /// Card-back sprite names that GameUISetCardBack selects by index modulo the list count.
        /// </summary>
        protected List<string> ArrayIconName = new List<string>()
        {
            "0_1","0_2","0_3","0_4","0_5","0_6","0_7","0_8",
        };

        protected byte MaxNameShowLen = 4;

        #region GameSet

        /// <summary>
        /// Read by GameUIPlayBackgroundSound and passed to the settings panel. ResetUI sets both
        /// flags back to true after stopping all sources.
        /// </summary>
        [HideInInspector]
        public bool IsEnableMusicBg = true;
        [HideInInspector]
        public bool IsEnableMusicEffect = true;

        #endregion

        #region 界面接口部分

        /// <summary>
        /// The settings panel is loaded with caching on, so the same object is reused and only
        /// toggled active. The help panel is not cached and is destroyed on close.
        /// </summary>
        public GameObject GameUIGetGameSet()
        {
            return GetUI(Config_12205500.UIGameSetPath, true, LayerName.Middle);
        }

        public GameObject GameUIGetGameHelp()
        {
            return GetUI("/Prefab/ui/UIGameHelp.u3d", false, LayerName.Middle);
        }

        public GameObject GameUIGetGameLoading()
        {
            return GetUI("/Prefab/ui/UIGameLoading.u3d", false, LayerName.Top);
        }

        public GameObject GameUIGetGameJS()
        {
            return GetUI("/Prefab/ui/UIGameJS.u3d", true, LayerName.Middle);
        }

        /// <summary>
        /// Loads or fetches the prefab through the base class, then moves it to the requested
        /// layer. A null result is returned as-is without setting the layer, so every caller checks
        /// for null.
        /// </summary>
        private GameObject GetUI(string shortPath, bool isNeedCacheObject = false, LayerName layerName = LayerName.Middle)
        {

            GameObject gameUI = GetGameObject(shortPath, null, isNeedCacheObject);
            if (null != gameUI)
            {
                SetLayer(gameUI, layerName);
            }

            return gameUI;
        }

        #endregion

        /// <summary>
        /// Escape goes through the same path as the exit button, including the click sound and the
        /// exit request event.
        /// </summary>
        public void FixedUpdate()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnBtnExitCallback();
            }
        }

        /// <summary>
        /// Order matters: listeners are bound after base initialisation and Uid assignment, and
        /// ResetUI runs last so every label, button and sound starts from its default.
        /// </summary>
        public override void InitUI()
        {
            base.InitUI();

            Uid = 12205500u;

            SetEventListener();

            ResetUI();
        }

        /// <summary>
        /// Binds click handlers for every button. The five bet buttons are also registered with a
        /// RepeatCallback component, using 0.2 s arguments, when one is attached, in addition to
        /// their click binding. GameBg is bound only when assigned.
        /// </summary>
        public override void SetEventListener()
        {
            base.SetEventListener();

            SetBtnEvent(BtnMenu, OnBtnMenuCallback);
            SetBtnEvent(BtnHelp, OnBtnHelpCallback);
            SetBtnEvent(BtnSetting, OnBtnSettingCallback);
            SetBtnEvent(BtnExit, OnBtnExitCallback);
            SetBtnEvent(BtnBank, OnBtnBankCallback);
            SetBtnEvent(BtnClean, OnBtnCleanCallback);
            SetBtnEvent(BtnAuto, OnBtnAutoCallback);
            SetBtnEvent(BtnAutoCancel, OnBtnAutoCancelCallback);
            SetBtnEvent(BtnSwitch, OnBtnSwitchCallback);
            SetBtnEvent(BtnHeitao, OnBtnHeitaoCallback);
            SetBtnEvent(BtnHongxin, OnBtnHongxinCallback);
            SetBtnEvent(BtnMeihua, OnBtnMeihuaCallback);
            SetBtnEvent(BtnFangkuai, OnBtnFangkuaiCallback);
            SetBtnEvent(BtnKing, OnBtnKingCallback);

            RepeatCallback repeatCallback = BtnHeitao.GetComponent<RepeatCallback>();
            if(repeatCallback!=null)
            {
                repeatCallback.RegRepeatCallback(OnBtnHeitaoCallback, 0.2f, 0.2f);
            }

            repeatCallback = BtnHongxin.GetComponent<RepeatCallback>();
            if (repeatCallback != null)
            {
                repeatCallback.RegRepeatCallback(OnBtnHongxinCallback, 0.2f, 0.2f);
            }

            repeatCallback = BtnMeihua.GetComponent<RepeatCallback>();
            if (repeatCallback != null)
            {
                repeatCallback.RegRepeatCallback(OnBtnMeihuaCallback, 0.2f, 0.2f);
            }

            repeatCallback = BtnFangkuai.GetComponent<RepeatCallback>();
            if (repeatCallback != null)
            {
                repeatCallback.RegRepeatCallback(OnBtnFangkuaiCallback, 0.2f, 0.2f);
            }

            repeatCallback = BtnKing.GetComponent<RepeatCallback>();
            if (repeatCallback != null)
            {
                repeatCallback.RegRepeatCallback(OnBtnKingCallback, 0.2f, 0.2f);
            }

            SetBtnEvent(BtnContinue, OnBtnContinueCallback);

            if (GameBg)
            {
                UIEventListener.Get(GameBg).onClick = OnClickGameBg;
            }

        }

        #region 按钮点击回调部分

        /// <summary>
        /// Slides the menu panel open or closed. The button is made unclickable while the tween
        /// runs and clickable again in onFinished. EventDelegate.Set replaces earlier finish
        /// delegates, so repeated clicks do not stack callbacks.
        /// </summary>
        void OnBtnMenuCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "buttomdown");
            if (TPBtnMenu != null)
            {
                UICommonHelp.SetClickStatus(false, BtnMenu.gameObject);

                Vector3 from = TPBtnMenu.transform.localPosition;
                Vector3 fromV = TPBtnMenu.from;
                Vector3 toV = TPBtnMenu.to;
                // The threshold is half of (to.y - from.y), not the average of the two positions.
                // Example: from.y=0 and to.y=200 give mid=100. A current y of 0 is not above 100,
                // so the tween plays in reverse; a current y of 200 plays it forward.
                float mid = ((toV.y - fromV.y) / 2);
                TPBtnMenu.enabled = true;
                if (from.y > mid)
                {
                    TPBtnMenu.PlayForward();
                }
                else
                {
                    TPBtnMenu.PlayReverse();
                }

                EventDelegate.Set(TPBtnMenu.onFinished, delegate()
                {
                    UICommonHelp.SetClickStatus(true, BtnMenu.gameObject);
                });
            }
        }
        /// <summary>
        /// The close callback passed to the help panel destroys that panel at once, because
        /// GameUIGetGameHelp loads it without caching and a later click creates a new one.
        /// </summary>
        void OnBtnHelpCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "buttomdown");
            GameObject goHelp = GameUIGetGameHelp();
            if (goHelp != null)
            {
                GameUIHelp_12205500 uiHelp = goHelp.GetComponent<GameUIHelp_12205500>();
                if (uiHelp != null)
                {
                    uiHelp.InitUi(delegate()
                    {
                        UnityEngine.Object.DestroyImmediate(goHelp);
                    });
                }
            }
        }
        /// <summary>
        /// The panel is activated, then given a close callback that only deactivates it, plus the
        /// current music flags so its toggles match this manager's state.
        /// </summary>
        void OnBtnSettingCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "buttomdown");
            GameObject goSet = GameUIGetGameSet();
            if (goSet != null)
            {
                goSet.SetActive(true);
                GameUISet_12205500 uiSet = goSet.GetComponent<GameUISet_12205500>();
                if (uiSet != null)
                {
                    uiSet.InitUi(delegate()
                    {
                        goSet.SetActive(false);
                    }, IsEnableMusicBg, IsEnableMusicEffect);
                }
            }
        }
        void OnBtnExitCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "buttomdown");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_EXIT, this, null);
        }
        void OnBtnBankCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "buttomdown");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_BANK, this, null);
        }
        void OnBtnCleanCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "GameMoveAnte");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_CLEAN, this, null);
        }
        /// <summary>
        /// Auto-cancel and auto share one request event. Cancel sends a default GameAutoParam,
        /// while OnBtnAutoCallback sends AutoStatus = 1.
        /// </summary>
        void OnBtnAutoCancelCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "GameSelectAnte");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_AUTO, this, new GameAutoParam());
        }
        void OnBtnAutoCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "GameSelectAnte");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_AUTO, this, new GameAutoParam() { AutoStatus = 1 });
        }
        void OnBtnSwitchCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "GameSelectAnte");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_SWITCH, this, null);
        }
        /// <summary>
        /// Each bet button sends the same REDCHIP request and differs only in the GameBetParam.type
        /// it carries.
        /// </summary>
        void OnBtnHeitaoCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "GameSelectAnte");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_REDCHIP, this, new GameBetParam() { type = WXHH_WIN_TYPE.WIN_SPADES });
        }
        void OnBtnHongxinCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "GameSelectAnte");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_REDCHIP, this, new GameBetParam() { type = WXHH_WIN_TYPE.WIN_HEARTS });
        }
        void OnBtnMeihuaCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "GameSelectAnte");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_REDCHIP, this, new GameBetParam() { type = WXHH_WIN_TYPE.WIN_CLUBS });
        }
        /// <summary>
        /// Unlike the other four bet handlers, this one sends GameBetParam with type left at its
        /// default value.
        /// </summary>
        void OnBtnFangkuaiCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "GameSelectAnte");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_REDCHIP, this, new GameBetParam());
        }
        void OnBtnKingCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "GameSelectAnte");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_REDCHIP, this, new GameBetParam() { type = WXHH_WIN_TYPE.WIN_KINGS });
        }
        void OnBtnContinueCallback()
        {
            GameUIPlayCommonSound(EGameSoundName.Common, "GameMoveAnte");
            EventManager.Instance.Excute((int)BaseEventManager_12205500.E_Event_Type.E_ET_GAME_REQ_CONTINUE, this, null);
        }

        #endregion

        #region UI逻辑公共部分

        void OnClickGameBg(GameObject go)
        {
            Debuger.LogTip("==OnClickGameBg");
        }

        #endregion

        #region 游戏业务逻辑部分

        /// <summary>
        /// Shows or hides the button. The GameUISetStatusBtn* methods instead keep the button
        /// visible and switch it between the Normal and Disabled states.
        /// </summary>
        public void UpdateActiveBtnAuto(bool isActive)
        {
            UICommonHelp.SetBtnActiveStatus(isActive, BtnAuto);
        }

        public void UpdateActiveBtnAutoCancel(bool isActive)
        {
            UICommonHelp.SetBtnActiveStatus(isActive, BtnAutoCancel);
        }

        public void UpdateActiveLblCaijingWin(bool isActive)
        {
            UICommonHelp.SetLblActiveStatus(isActive, LblCaijingWin);
        }

        /// <summary>
        /// The long setters pass their value through CommonManager.GoldRateSToC before display. The
        /// object setters such as GameUISetLblPaiju show the value unchanged.
        /// </summary>
        public void GameUISetLblBank(long v)
        {
            SetLblRateSToC(LblBank, v);
        }

        public void GameUISetLblCaijing(long v)
        {
            SetLblRateSToC(LblCaijing, v);
        }

        public void GameUISetLblGetScroe(long v)
        {
            SetLblRateSToC(LblGetScroe, v);
        }

        public void GameUISetLblBetScroe(long v)
        {
            SetLblRateSToC(LblBetScroe, v);
        }

        void SetLblTimerCount(object v)
        {
            SetLbl(LblTimerCount, v);
        }

        public void GameUISetLblPaiju(object v)
        {
            SetLbl(LblPaiju, v);
        }

        public void GameUISetLblCountHeitao(object v)
        {
            SetLbl(LblCountHeitao, v);
        }

        public void GameUISetLblCountHongxin(object v)
        {
            SetLbl(LblCountHongxin, v);
        }

        public void GameUISetLblCountMeihua(object v)
        {
            SetLbl(LblCountMeihua, v);
        }

        public void GameUISetLblCountFangkuai(object v)
        {
            SetLbl(LblCountFangkuai, v);
        }

        public void GameUISetLblCountKing(object v)
        {
            SetLbl(LblCountKing, v);
        }

        public void GameUISetLblBetHeitao(object v)
        {
            SetLbl(LblBetHeitao, v);
        }

        public void GameUISetLblBetHongxin(object v)
        {
            SetLbl(LblBetHongxin, v);
        }

        public void GameUISetLblBetMeihua(object v)
        {
            SetLbl(LblBetMeihua, v);
        }

        public void GameUISetLblBetFangkuai(object v)
        {
            SetLbl(LblBetFangkuai, v);
        }

        public void GameUISetLblBetKing(object v)
        {
            SetLbl(LblBetKing, v);
        }

        public void GameUISetLblSelfHeitao(long v)
        {
            SetLblRateSToC(LblSelfHeitao, v);
        }

        public void GameUISetLblSelfHongxin(long v)
        {
            SetLblRateSToC(LblSelfHongxin, v);
        }

        public void GameUISetLblSelfMeihua(long v)
        {
            SetLblRateSToC(LblSelfMeihua, v);
        }

        public void GameUISetLblSelfFangkuai(long v)
        {
            SetLblRateSToC(LblSelfFangkuai, v);
        }

        public void GameUISetLblSelfKing(long v)
        {
            SetLblRateSToC(LblSelfKing, v);
        }

        /// <summary>
        /// Parses the label text back to a long and returns 0 when the text does not parse as an
        /// integer.
        /// </summary>
        public long GameUIGetLblSelfHeitao()
        {
            return GetLbl(LblSelfHeitao);
        }

        public long GameUIGetLblSelfHongxin()
        {
            return GetLbl(LblSelfHongxin);
        }

        public long GameUIGetLblSelfMeihua()
        {
            return GetLbl(LblSelfMeihua);
        }

        public long GameUIGetLblSelfFangkuai()
        {
            return GetLbl(LblSelfFangkuai);
        }

        public long GameUIGetLblSelfKing()
        {
            return GetLbl(LblSelfKing);
        }

        public void GameUISetLblAllHeitao(long v)
        {
            SetLblRateSToC(LblAllHeitao, v);
        }

        public void GameUISetLblAllHongxin(long v)
        {
            SetLblRateSToC(LblAllHongxin, v);
        }

        public void GameUISetLblAllMeihua(long v)
        {
            SetLblRateSToC(LblAllMeihua, v);
        }

        public void GameUISetLblAllFangkuai(long v)
        {
            SetLblRateSToC(LblAllFangkuai, v);
        }

        public void GameUISetLblAllKing(long v)
        {
            SetLblRateSToC(LblAllKing, v);
        }

        void SetLblRateSToC(UILabel lbl, long gold)
        {
            SetLbl(lbl, CommonManager.GoldRateSToC(gold));
        }

        /// <summary>
        /// Text is set with the label's current font size, so each label keeps the size given in
        /// the inspector.
        /// </summary>
        void SetLbl(UILabel lbl, object v)
        {
            UICommonHelp.SetText(lbl, v, "", lbl.fontSize);
        }

        /// <summary>
        /// The log line runs only when parsing succeeds. On failure, v keeps the 0 that TryParse
        /// writes to it.
        /// </summary>
        long GetLbl(UILabel lbl)
        {
            long v = 0;
            if (long.TryParse(lbl.text, out v))
            {
                Debuger.LogTip("lbl.text=" + lbl.text);
            }
            return v;
        }

        /// <summary>
        /// The roll setters animate the label from one amount to another. Both ends are converted
        /// with GoldRateSToC, and the optional callback runs when the scroll finishes.
        /// </summary>
        public void GameUISetRollLblBank(long fromV, long toV, EventDelegate.Callback onFinishScroll = null)
        {
            SetLblRoll(LblBank, fromV, toV, onFinishScroll);
        }
        public void GameUISetRollLblCaijing(long fromV, long toV, EventDelegate.Callback onFinishScroll = null)
        {
            SetLblRoll(LblCaijing, fromV, toV, onFinishScroll);
        }
        public void GameUISetRollLblGetScroe(long fromV, long toV, EventDelegate.Callback onFinishScroll = null)
        {
            SetLblRoll(LblGetScroe, fromV, toV, onFinishScroll);
        }

        void SetLblRoll(UILabel lbl, long from, long to, EventDelegate.Callback onFinishScroll)
        {
            UICommonHelp.SetTimeScrollNum(lbl, 1, CommonManager.GoldRateSToC(from), CommonManager.GoldRateSToC(to), lbl.fontSize, 100, onFinishScroll);
        }

        /// <summary>
        /// Counts down whole seconds on LblTimerCount. Any running countdown is cancelled first
        /// because all countdowns share _handleLblTimerCount. Example with timeMax=3: the label
        /// shows 3 at once, then 2, 1 and 0 one second apart. At 0 the timer is ended and
        /// onFinishCallback runs.
        /// </summary>
        public void StartTimerCount(int timeMax, EventDelegate.Callback onFinishCallback = null)
        {
            EndTimerCount();

            int count = timeMax;
            Debuger.LogTip("===========count=" + count);
            SetLblTimerCount(count);

            // The iteration count passed is timeMax, so the tick that drives count to 0 is the one
            // that ends the countdown.
            vp_Timer.In(1f, delegate()
            {
                count--;
                SetLblTimerCount(count);
                if (count <= 0)
                {
                    // At zero a garbage collection is forced before the timer is cancelled and the
                    // callback is invoked.
                    GC.Collect();
                    EndTimerCount();
                    if (onFinishCallback != null)
                    {
                        onFinishCallback();
                    }
                }
            }, timeMax, _handleLblTimerCount);
        }

        public void EndTimerCount()
        {
            if (_handleLblTimerCount != null)
            {
                _handleLblTimerCount.Cancel();
            }
        }

        /// <summary>
        /// Calls onFinishCallback every 0.5 s; the -1 iteration count keeps it firing until
        /// EndTimer, another StartTimer call, or Collection cancels the shared handle. The callback
        /// is invoked without a null check, so a non-null one is required.
        /// </summary>
        public void StartTimer(EventDelegate.Callback onFinishCallback)
        {
            EndTimer();

            vp_Timer.In(0.5f, delegate()
            {              
                onFinishCallback();               
            }, -1, _handleLblTimer);
        }

        public void EndTimer()
        {
            if (_handleLblTimer != null)
            {
                _handleLblTimer.Cancel();
            }
        }

        /// <summary>
        /// Same pattern on its own handle with a 3-second interval. GameUIUpdateActiveMsgTip uses
        /// it to hide the tip icon, and a new call replaces the previous tip timer.
        /// </summary>
        public void StartTimerTip(EventDelegate.Callback onFinishCallback)
        {
            EndTimerTip();

            vp_Timer.In(3f, delegate()
            {
                onFinishCallback();
            }, -1, _handleLblTimerTip);
        }

        public void EndTimerTip()
        {
            if (_handleLblTimerTip != null)
            {
                _handleLblTimerTip.Cancel();
            }
        }

        public void GameUISetStatusBtnMenu(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnMenu);
        }

        public void GameUISetStatusBtnHelp(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnHelp);
        }

        public void GameUISetStatusBtnSetting(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnSetting);
        }

        public void GameUISetStatusBtnExit(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnExit);
        }

        public void GameUISetStatusBtnBank(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnBank);
        }

        public void GameUISetStatusBtnClean(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnClean);
        }

        public void GameUISetStatusBtnAuto(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnAuto);
        }

        public void GameUISetStatusBtnAutoCancel(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnAutoCancel);
        }

        public void GameUISetStatusBtnSwitch(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnSwitch);
        }

        public void GameUISetStatusBtnHeitao(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnHeitao);
        }

        public void GameUISetStatusBtnHongxin(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnHongxin);
        }

        public void GameUISetStatusBtnMeihua(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnMeihua);
        }

        public void GameUISetStatusBtnFangkuai(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnFangkuai);
        }

        public void GameUISetStatusBtnKing(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnKing);
        }

        public void GameUISetStatusBtnContinue(bool isEnable)
        {
            SetBtnStatus(isEnable, BtnContinue);
        }

        /// <summary>
        /// Maps the flag to an NGUI button state: true gives Normal and false gives Disabled. The
        /// params array lets one call update several buttons.
        /// </summary>
        void SetBtnStatus(bool isEnable, params UIButton[] btns)
        {
            if (isEnable)
            {
                SetBtnEnableStatus(UIButtonColor.State.Normal, btns);
            }
            else
            {
                SetBtnEnableStatus(UIButtonColor.State.Disabled, btns);
            }
        }

        /// <summary>
        /// Fills or hides seat widgets for each given player. Null players and seats with no
        /// UIItemPlayer are skipped. The image is "1_0" when ImageName is 1 and "0_0" otherwise.
        /// The name text is set only when shown. The Effect visibility follows player.IsChoose,
        /// whatever isShow is.
        /// </summary>
        public void SetInfoPlayer(bool isShow, params ItemPlayer[] players)
        {
            if (players == null)
            {
                return;
            }
            for (int i = 0; i < players.Length; i++)
            {
                ItemPlayer player = players[i];
                if (player == null)
                {
                    continue;
                }
                UIItemPlayer uiItemPlayer = ItemPlayers[player.Index];
                if (uiItemPlayer == null)
                {
                    continue;
                }
                if (uiItemPlayer.Image != null)
                {
                    UICommonHelp.SetActiveStatus(isShow, uiItemPlayer.Image.gameObject);
                    if (isShow)
                    {
                        uiItemPlayer.Image.spriteName = player.ImageName == 1 ? "1_0" : "0_0";
                    }
                }
                if (uiItemPlayer.Name != null)
                {
                    UICommonHelp.SetActiveStatus(isShow, uiItemPlayer.Name.gameObject);
                    if (isShow)
                    {
                        uiItemPlayer.Name.text = player.Name;
                    }
                }
                if (uiItemPlayer.Effect != null)
                {
                    UICommonHelp.SetActiveStatus(player.IsChoose, uiItemPlayer.Effect.gameObject);
                }
            }
        }

        /// <summary>
        /// Shows the revealed card face. A result of 0 shows "0_0" from Atlases[0]. Otherwise the
        /// high nibble gives a colour code of 1 to 16 and the low nibble gives a value, which
        /// together form the sprite name.
        /// </summary>
        public void GameUISetCardResult(byte result)
        {
            if (IconCard != null)
            {
                if (result <= 0)
                {
                    IconCard.atlas = Atlases[0];
                    IconCard.spriteName = "0_0";
                }
                else
                {
                    // Example: result 0x3C gives (0x30/16)+1 = 4 and (12 % 14)+1 = 13, so
                    // Atlases[1] and sprite "4_13". A low nibble of 0x0D gives 14, which the next
                    // check turns into 1.
                    int iColor = ((result & 0xF0) / 16) + 1;
                    int iNum = ((result & 0x0F) % 14) + 1;
                    if (iNum == 14)
                    {
                        iNum = 1;
                    }
                    // A colour code above 5 matches no case, so the atlas keeps whatever was set
                    // last while the sprite name still changes.
                    switch (iColor)
                    {
                        case 1:
                        case 2:
                            IconCard.atlas = Atlases[0];
                            break;
                        case 3:
                        case 4:
                        case 5:
                            IconCard.atlas = Atlases[1];
                            break;
                    }
                    IconCard.spriteName = iColor + "_" + iNum;
                }
            }
        }

        public UISprite GameUIGetCardResult()
        {
            return IconCard;
        }

        /// <summary>
        /// Plays the card animation whose clip shares the GameObject's name. A speed of 1 opens the
        /// card and -1 runs it backwards to close it. The "Ante" sound plays only on opening.
        /// Nothing happens when that clip is absent.
        /// </summary>
        public void GameUIUpdateStatusCard(bool isOpen)
        {
            if (AnimCard != null && AnimCard.GetClip(AnimCard.name))
            {
                AnimCard.animation[AnimCard.name].speed = isOpen ? 1 : -1;
                AnimCard.Play(AnimCard.name);
                if (isOpen)
                {
                    GameUIPlayCommonSound(EGameSoundName.Common, "Ante");
                }
            }
        }

        /// <summary>
        /// The index wraps on the name list's size. Example: 10 % 8 = 2 selects "0_3" from
        /// Atlases[2].
        /// </summary>
        public void GameUISetCardBack(int cardIndex)
        {
            cardIndex %= ArrayIconName.Count;
            SetCardBack(ArrayIconName[cardIndex], Atlases[2]);
        }

        /// <summary>
        /// A null atlas falls back to Atlases[0], and a null or empty name falls back to "0_0".
        /// </summary>
        void SetCardBack(string iconName, UIAtlas atlas)
        {
            if (IconCardBack)
            {
                IconCardBack.atlas = atlas == null ? Atlases[0] : atlas;
                IconCardBack.spriteName = string.IsNullOrEmpty(iconName) ? "0_0" : iconName;
            }
        }

        /// <summary>
        /// Adds one history item to GridParent for each non-zero card byte, decoding colour and
        /// value the same way as GameUISetCardResult. PrefabItem must have child "0" with a
        /// UISprite for the suit icon and child "1" with a UILabel for the value. Missing children
        /// are skipped. index counts the added cards and is only logged.
        /// </summary>
        public void AddResult(params byte[] results)
        {
            int index = 0;
            for (int i = 0; i < results.Length; i++)
            {
                byte card = results[i];

                if (card <= 0)
                {
                    continue;
                }
                index++;
                // 加牌
                GameObject go = (GameObject)GameObject.Instantiate(PrefabItem);
                if (go != null)
                {
                    // 查找对应的Sprite
                    Transform sc0 = go.transform.FindChild("0");
                    UISprite sprite0 = null;
                    if (sc0)
                    {
                        sprite0 = sc0.GetComponent<UISprite>();
                    }
                    // 查找对应的label
                    Transform sc1 = go.transform.FindChild("1");
                    UILabel lab1 = null;
                    if (sc1)
                    {
                        lab1 = sc1.GetComponent<UILabel>();
                    }
                    int iColor = ((card & 0xF0) / 16) + 1;
                    int iNum = ((card & 0x0F) % 14) + 1;
                    if (iNum == 14)
                    {
                        iNum = 1;
                    }
                    // Colour code 5 and above are the two jokers: the value label is hidden and
                    // the icon is centred horizontally. Value 1 picks the XiaoWang sprite and 2
                    // the DaWang sprite. Example: 0x41 gives colour 5, value 2 and DaWang. Any
                    // other joker value leaves the prefab's sprite.
                    if (iColor >= 5)
                    {
                        // 大小王去掉label
                        if (lab1)
                        {
                            lab1.gameObject.SetActive(false);
                        }
                        if (sprite0)
                        {
                            Vector3 scV3 = sprite0.transform.localPosition;
                            scV3.x = 0f;
                            sprite0.transform.localPosition = scV3;
                            if (iNum == 1)
                            {
                                sprite0.spriteName = "UI_Game_Sign_XiaoWang";
                            }
                            else if (iNum == 2)
                            {
                                sprite0.spriteName = "UI_Game_Sign_DaWang";
                            }
                        }
                    }
                    else
                    {
                        // 设置图标
                        if (sprite0)
                        {
                            if (iColor == 4)
                            {
                                sprite0.spriteName = "UI_Game_Sign_HeiTao";
                            }
                            else if (iColor == 3)
                            {
                                sprite0.spriteName = "UI_Game_Sign_HongXin";
                            }
                            else if (iColor == 2)
                            {
                                sprite0.spriteName = "UI_Game_Sign_MeiHua";
                            }
                            else if (iColor == 1)
                            {
                                sprite0.spriteName = "UI_Game_Sign_FangKuai";
                            }
                        }
                        // 设置数值
                        if (lab1)
                        {
                            // Values 10 to 13 are shown as the single characters "a" to "d"; every
                            // other value is shown as its number.
                            if (iNum == 10)
                            {
                                lab1.text = "a";
                            }
                            else if (iNum == 11)
                            {
                                lab1.text = "b";
                            }
                            else if (iNum == 12)
                            {
                                lab1.text = "c";
                            }
                            else if (iNum == 13)
                            {
                                lab1.text = "d";
                            }
                            else
                            {
                                lab1.text = string.Format("{0}", iNum);
                            }
                        }
                    }
                    // Reparenting keeps the world transform, so the local scale is reset to one
                    // afterwards. repositionNow asks the grid to lay out its children again.
                    go.transform.parent = GridParent.transform;
                    go.transform.localScale = Vector3.one;
                    if (GridParent != null)
                    {
                        GridParent.repositionNow = true;
                    }
                }
            }
            Debug.Log("index=======" + index);
        }

        /// <summary>
        /// Destroys every card item under GridParent. The loop runs from the last child to the
        /// first, and DestroyImmediate removes each one at once, so the grid is empty when this
        /// returns.
        /// </summary>
        public void CleanResult()
        {
            //去掉Grid下的所有牌
            var children = GridParent.GetChildList();
            for (int i = children.Count - 1; i >= 0; i--)
            {
                var child = children[i];
                if (child)
                {
                    UnityEngine.Object.DestroyImmediate(child.gameObject);
                }
            }
        }

        /// <summary>
        /// Sets the tip icon's visibility and sprite, then resizes it to the sprite with
        /// MakePixelPerfect. Every tip except Auto starts the 3-second tip timer, which hides the
        /// icon even when isActive was false, as in ResetUI.
        /// </summary>
        public void GameUIUpdateActiveMsgTip(EMsgTip msgTip, bool isActive = true)
        {
            UICommonHelp.SetIconActiveStatus(isActive, IconGameTip);
            if (IconGameTip)
            {
                switch (msgTip)
                {
                    case EMsgTip.BetYes:
                        IconGameTip.spriteName = "Font_Tips_0";
                        break;
                    case EMsgTip.BetNo:
                        IconGameTip.spriteName = "Font_Tips_3";
                        break;
                    case EMsgTip.Auto:
                        IconGameTip.spriteName = "Font_Tips_1";
                        break;
                    case EMsgTip.CanotToLeave:
                        IconGameTip.spriteName = "Font_Tips_2";
                        break;
                }
                IconGameTip.MakePixelPerfect();
            }
            if (msgTip != EMsgTip.Auto)
            {
                StartTimerTip(delegate()
                {
                    UICommonHelp.SetIconActiveStatus(false, IconGameTip);
                });
            }
        }

        /// <summary>
        /// The label update is delayed by 0.5 s on a timer with no handle, so EndTimer* and
        /// Collection cannot cancel it. v is captured and shown after GoldRateSToC conversion.
        /// </summary>
        public void GameUISetLblCaijingWin(long v)
        {
            vp_Timer.In(0.5f, delegate()
            {
                UpdateActiveLblCaijingWin(true);
                SetLblRateSToC(LblCaijingWin, v);
            }, null);

        }

        /// <summary>
        /// Pushes the current music flags into the settings panel, fetching the cached panel
        /// through GameUIGetGameSet.
        /// </summary>
        public void GameUIUpdateStatueUISet()
        {
            GameObject goSet = GameUIGetGameSet();
            if (goSet != null)
            {
                GameUISet_12205500 uiSet = goSet.GetComponent<GameUISet_12205500>();
                if (uiSet != null)
                {
                    uiSet.UpdateMusicStatus(IsEnableMusicBg, IsEnableMusicEffect);
                }
            }
        }

        #endregion

        #region 声音相关

        /// <summary>
        /// When background music is on, the Background source is enabled and BackgroundBg plays
        /// "/Audio/Common/bg.u3d". Its last PlaySound flag is true, while the other two play
        /// methods pass false. When music is off, the source is disabled instead.
        /// </summary>
        public void GameUIPlayBackgroundSound(EGameSoundName gameSound, params object[] p)
        {
            if (IsEnableMusicBg)
            {
                AudioSource source = GetAudioSource(EAudioSourceName.Background);
                if (source)
                {
                    source.enabled = true;
                    string soundPath = string.Empty;
                    switch (gameSound)
                    {
                        case EGameSoundName.BackgroundBg:
                            soundPath = "/Audio/Common/bg.u3d";
                            break;
                    }
                    PlaySound(soundPath, source, true, true);
                }
            }
            else
            {
                GameUIStopBackgroundSound();
            }
        }

        public void GameUIStopBackgroundSound()
        {
            AudioSource source = GetAudioSource(EAudioSourceName.Background);
            if (source)
            {
                source.enabled = false;
            }
        }

        /// <summary>
        /// Plays a file from /Audio/Common/ named by p[0]. Example: "buttomdown" becomes
        /// "/Audio/Common/buttomdown.u3d". A missing, non-string or empty p[0] leaves the path
        /// empty, and that empty path is still passed to PlaySound.
        /// </summary>
        public void GameUIPlayCommonSound(EGameSoundName gameSound, params object[] p)
        {
            if (IsEnableMusicEffect)
            {
                AudioSource source = GetAudioSource(EAudioSourceName.Common);
                if (source)
                {
                    source.enabled = true;
                    string soundPath = string.Empty;
                    string fileName;
                    switch (gameSound)
                    {
                        case EGameSoundName.Common:
                            if (p != null && p.Length > 0)
                            {
                                fileName = p[0] as string;
                                if (!string.IsNullOrEmpty(fileName))
                                {
                                    soundPath = string.Format("{0}{1}.u3d", "/Audio/Common/", fileName);
                                }
                            }
                            break;
                    }
                    PlaySound(soundPath, source, true, false);
                }
            }
            else
            {
                GameUIStopCommonSound();
            }
        }

        public void GameUIStopCommonSound()
        {
            AudioSource source = GetAudioSource(EAudioSourceName.Common);
            if (source)
            {
                source.enabled = false;
            }
        }

        /// <summary>
        /// Builds a card sound path from a card byte in p[0], which must be a boxed byte; unboxing
        /// a boxed int to byte throws InvalidCastException. Example: 0x23 gives colour 3 → "Heart"
        /// and value 4 → "/Audio/Card/Heart4.u3d". A card of 0 leaves the path empty.
        /// </summary>
        public void GameUIPlayEffectSound(EGameSoundName gameSound, params object[] p)
        {
            if (IsEnableMusicEffect)
            {
                AudioSource source = GetAudioSource(EAudioSourceName.Effect);
                if (source)
                {
                    source.enabled = true;
                    string soundPath = string.Empty;
                    byte card;
                    string fileDir;
                    int iColor, iNum;
                    switch (gameSound)
                    {
                        case EGameSoundName.EffectCard:
                            if (p != null && p.Length > 0)
                            {
                                card = (byte)p[0];
                                if (card <= 0)
                                {
                                    soundPath = string.Empty;
                                    break;
                                }
                                fileDir = string.Empty;
                                iColor = ((card & 0xF0) / 16) + 1;
                                iNum = ((card & 0x0F) % 14) + 1;
                                if (iNum == 14)
                                {
                                    iNum = 1;
                                }
                                // A colour code above 5 leaves fileDir empty, so the path becomes
                                // "/Audio/Card/" followed only by the value.
                                switch (iColor)
                                {
                                    case 1:
                                        fileDir = "Diamond";
                                        break;
                                    case 2:
                                        fileDir = "Club";
                                        break;
                                    case 3:
                                        fileDir = "Heart";
                                        break;
                                    case 4:
                                        fileDir = "Spade";
                                        break;
                                    case 5:
                                        fileDir = "Joker";
                                        break;
                                }
                                soundPath = string.Format("{0}{1}{2}.u3d", "/Audio/Card/", fileDir, iNum);
                            }
                            break;
                    }
                    PlaySound(soundPath, source, true, false);
                }
            }
            else
            {
                GameUIStopEffectSound();
            }
        }

        public void GameUIStopEffectSound()
        {
            AudioSource source = GetAudioSource(EAudioSourceName.Effect);
            if (source)
            {
                source.enabled = false;
            }
        }

        /// <summary>
        /// Maps the enum to an array slot by its integer value. The enum values are never negative,
        /// so only the upper bound is checked.
        /// </summary>
        private AudioSource GetAudioSource(EAudioSourceName sourceName)
        {
            int index = (int)sourceName;
            if (index >= AudioSources.Length)
            {
                Debuger.Log("index is out of ranger");
                return null;
            }
            return AudioSources[index];
        }

        #endregion

        #region 其它

        /// <summary>
        /// Returns the screen to its starting state. It zeroes every label and shows Auto but not
        /// Auto-cancel. It enables every button and hides all seats by passing empty names. It
        /// shows the blank card face, closes the card, sets the first card back and clears the
        /// history grid. It hides the tip and caijing-win labels, stops all three sources and turns
        /// both sound flags on again.
        /// </summary>
        public override void ResetUI()
        {
            base.ResetUI();

            GameUISetLblBank(0);
            GameUISetLblCaijing(0);
            GameUISetLblGetScroe(0);
            GameUISetLblBetScroe(0);
            SetLblTimerCount(0);
            GameUISetLblPaiju(0);
            GameUISetLblCountHeitao(0);
            GameUISetLblCountHongxin(0);
            GameUISetLblCountMeihua(0);
            GameUISetLblCountFangkuai(0);
            GameUISetLblCountKing(0);
            GameUISetLblBetHeitao(0);
            GameUISetLblBetHongxin(0);
            GameUISetLblBetMeihua(0);
            GameUISetLblBetFangkuai(0);
            GameUISetLblBetKing(0);
            GameUISetLblSelfHeitao(0);
            GameUISetLblSelfHongxin(0);
            GameUISetLblSelfMeihua(0);
            GameUISetLblSelfFangkuai(0);
            GameUISetLblSelfKing(0);
            GameUISetLblAllHeitao(0);
            GameUISetLblAllHongxin(0);
            GameUISetLblAllMeihua(0);
            GameUISetLblAllFangkuai(0);
            GameUISetLblAllKing(0);

            UpdateActiveBtnAuto(true);
            UpdateActiveBtnAutoCancel(false);

            GameUISetStatusBtnMenu(true);
            GameUISetStatusBtnHelp(true);
            GameUISetStatusBtnSetting(true);
            GameUISetStatusBtnExit(true);
            GameUISetStatusBtnBank(true);
            GameUISetStatusBtnClean(true);
            GameUISetStatusBtnAuto(true);
            GameUISetStatusBtnAutoCancel(true);
            GameUISetStatusBtnSwitch(true);
            GameUISetStatusBtnHeitao(true);
            GameUISetStatusBtnHongxin(true);
            GameUISetStatusBtnMeihua(true);
            GameUISetStatusBtnFangkuai(true);
            GameUISetStatusBtnKing(true);
            GameUISetStatusBtnContinue(true);

            for (int i = 0; i < ItemPlayers.Length; i++)
            {
                // Name is empty, so the following SetInfoPlayer call receives isShow=false and
                // hides each seat's image and name.
                ItemPlayer player = new ItemPlayer()
                {
                    Index = i,
                    Name = string.Empty,
                    ImageName = -1
                };
                SetInfoPlayer(!string.IsNullOrEmpty(player.Name), player);

            }

            GameUISetCardResult(0);

            GameUIUpdateStatusCard(false);

            GameUISetCardBack(0);

            CleanResult();

            GameUIUpdateActiveMsgTip(EMsgTip.BetYes, false);
        
            UpdateActiveLblCaijingWin(false);

            GameUIStopBackgroundSound();
            GameUIStopCommonSound();
            GameUIStopEffectSound();

            IsEnableMusicBg = true;
            IsEnableMusicEffect = true;

        }

        #endregion

        /// <summary>
        /// Cancels the three timers that hold handles. The 0.5 s delay started by
        /// GameUISetLblCaijingWin has no handle and is not stopped here.
        /// </summary>
        public override void Collection()
        {
            base.Collection();

            EndTimer();
            EndTimerCount();
            EndTimerTip();
        }



    }

}
