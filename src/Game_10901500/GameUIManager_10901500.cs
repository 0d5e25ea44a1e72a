/*
 * Drives the in-game table screen for a five-card bull game: it shows and hides the buttons,
 * clock, dealer marker and popups, and turns button presses into messages sent through the game
 * manager singleton. A round runs through the dealer-grab buttons, the bet buttons, the coroutine
 * that deals five cards to each active seat, and then the card reveal. The reveal starts from a
 * button, an upward mouse drag or the clock running out, and ends by sending the hand's bull value
 * and card split. Sound clips are loaded once from asset bundles and cached by path in
 * AudioClipMap. Timed steps are chained with Invoke by method name, so renaming those methods
 * breaks the timers silently.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NoteKaiPaiRsp = Game_10900500.NoteKaiPaiRsp;

namespace Game_10901500
{
    public class GameUIManager_10901500 : MonoBehaviour
    {
        /// <summary>
        /// Last hand value worked out by OnLiangPaiPress or OnTiShiPress. It is overwritten on each
        /// reveal or hint, so it only describes the most recent one.
        /// </summary>
        private int CarSumNum;
        /// <summary>
        /// Resolves the game manager singleton on every access instead of caching it, so it always
        /// reaches the current instance.
        /// </summary>
        private GameManager_10901500 m_GameManager_10900500 { get { return GameManager_10901500.Instance; } }
        /// <summary>
        /// Seat views indexed by on-screen direction. Index 0 is treated as the local player's seat
        /// by the reveal and hint code, and the deal loop visits indexes 4 down to 0.
        /// </summary>
        public UIPlayerGroup_10901500[] PlayerGroups;
        /// <summary>
        /// Backing field for Instance. It is filled lazily and cleared in OnDestroy.
        /// </summary>
        private static GameUIManager_10901500 myInstance;

        public GameObject[] Obj_Bets;
        public GameObject Obj_TimeClock;
        public GameObject Obj_SendCard;
        public GameObject Obj_ZhuangImg;
        public GameObject Obj_TishiNote;

        public GameObject Obj_TaskBox;
        public GameObject Obj_JoinGameLoading;
        UIShowBox UI_ShowBox;
        public UIButton UIBtn_ChangeDesk;
        public UIButton UIBtn_Continue;
        public UIButton UIBtn_KS;
        public UIButton UIBtn_SlowOpen;
        public UIButton UIBtn_QuickOpen;
        public UIButton UIBtn_GameSet;
        public UIButton UIBtn_GameExit;
        public UIButton UIBtn_GameChat;
        public UIButton UIBtn_QiangZhuang;
        public UIButton UIBtn_BuQiangZhuang;
        public UIButton UIBtn_CancelJoinLoading;


        public Transform Parent_Animation;
        public Transform Parent_GameLoading;
        public Transform Parent_GameUI;

        public UITaskTime_10901500 UITaskTime_Obj;
        public UISlider UISlider_Level;

        public AudioSource Audio_Game;
        public AudioSource Audio_GameBG;
        /// <summary>
        /// Dealer marker position captured in Init before the marker is hidden. Every dealer move
        /// animation starts again from this point.
        /// </summary>
        private Vector3 ObjZhuangOriginPos;

        private GameObject Instan_OpenCard;
        private GameObject Instan_WinLost;
        private Vector3 OriginPosition = Vector3.zero;

        private Vector3 CurrentPosition = Vector3.zero;
        /// <summary>
        /// True while the rub-card step is open. ShowOrHideCuoPaiButtons sets it, and Update
        /// watches for a drag only while it holds.
        /// </summary>
        bool IsCuoPaiStatus = false;
        /// <summary>
        /// Time.time at mouse-down, used to work out the drag speed.
        /// </summary>
        private float OriginTime = 0.0f;
        /// <summary>
        /// True between a mouse-down in the rub-card step and the next mouse-up, so a drag only
        /// counts if it started while the step was open.
        /// </summary>
        private bool IsMove = false;

        /// <summary>
        /// Indexes into MyCardData of the three cards whose points make the bull. CanSum replaces
        /// the array through its ref parameter, and it comes back all zeros when no triple is
        /// found.
        /// </summary>
        private byte[] NiuCarIndexs = new byte[3];

        /// <summary>
        /// Chat cooldown in seconds. Update counts it down each frame and stops once it reaches
        /// zero or a little below.
        /// </summary>
        public float SendChatIntervalTime = 0f;

        /// <summary>
        /// Clip cache keyed by the exact path string each method looks up. Some callers use keys
        /// without ".u3d" but load with it, so each sound has only one key per caller.
        /// </summary>
        public Dictionary<string, AudioClip> AudioClipMap = new Dictionary<string, AudioClip>();

        public Texture Head0_0;
        public Texture Head1_0;
        
        public UILabel DizhuTxt;

        #region  Unity 生命周期
        void Start()
        {
            // Init must run before the background music and before any game message can reach this
            // UI, because it hides every control and wires the buttons.
            Init();

            //背景音乐
            Audio_GameBG.volume = GameSet.BGMusicVolume;
            // Background music repeats until the scene ends; its volume is read from GameSet once,
            // at start.
            Audio_GameBG.loop = true;
            Audio_GameBG.Play();
        }

        /// <summary>
        /// Puts the table into its idle layout and binds the NGUI buttons. EventDelegate.Set
        /// replaces any handlers already on a button, so calling it again does not stack handlers.
        /// </summary>
        private void Init()
        {
            ShowOrHideBetButtons(false);
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                PlayerGroups[i].gameObject.SetActive(false);
            }
            ShowOrHideContinueBtns(false);
            ShowOrHideCuoPaiButtons(false);
            Obj_TimeClock.SetActive(false);
            UIBtn_QiangZhuang.gameObject.SetActive(false);
            UIBtn_BuQiangZhuang.gameObject.SetActive(false);
            Obj_TaskBox.SetActive(false);
            // The position must be read here, before the marker is deactivated on the following
            // lines, because PlayZhuangImgMoveAnimation relies on it.
            ObjZhuangOriginPos = Obj_ZhuangImg.transform.position;
            Obj_TishiNote.SetActive(false);
            Obj_SendCard.SetActive(false);
            Obj_ZhuangImg.SetActive(false);


            EventDelegate.Set(UIBtn_ChangeDesk.onClick, OnChangeDeskPress);
            EventDelegate.Set(UIBtn_Continue.onClick, OnContinuePress);
            EventDelegate.Set(UIBtn_KS.onClick, OnAgreeBtnPress);
            // The slow-open button shows the hint (OnTiShiPress) rather than opening the card.
            EventDelegate.Set(UIBtn_SlowOpen.onClick, OnTiShiPress);
            EventDelegate.Set(UIBtn_QuickOpen.onClick, OnQuickOpenPress);
            EventDelegate.Set(UIBtn_QiangZhuang.onClick, OnQiangZhuangPress);
            EventDelegate.Set(UIBtn_BuQiangZhuang.onClick, OnBuQiangPress);

            EventDelegate.Set(UIBtn_GameSet.onClick, OnGameSetBtnPress);
            EventDelegate.Set(UIBtn_GameChat.onClick, OnGameChatBtnPress);
            EventDelegate.Set(UIBtn_GameExit.onClick, OnQuitBtnPress);
            // Cancelling the join loading screen goes through the same quit path, so it is also
            // refused while a game is running.
            EventDelegate.Set(UIBtn_CancelJoinLoading.onClick, OnQuitBtnPress);
        }

        /// <summary>
        /// Handles the rub-card drag, the Escape key and the chat cooldown every frame.
        /// </summary>
        void Update()
        {
            #region 游戏搓牌操作，通过鼠标按下拖动
            //搓牌操作
            if (IsCuoPaiStatus)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Records where and when the press began; the drag check below measures from
                    // this point.
                    OriginPosition = Input.mousePosition;
                    OriginTime = Time.time;
                    IsMove = true;
                }
                if (IsMove && Input.GetMouseButton(0))
                {
                    // Only an upward movement of more than 10 pixels counts. For example, a press
                    // at y=200 fires once the pointer passes y=210, and moving down or sideways
                    // never fires.
                    if ((Input.mousePosition.y - OriginPosition.y) > 10)
                    {
                        float speed = (Input.mousePosition.y - OriginPosition.y) / (Time.time - OriginTime);

                        // Clearing the flag before opening makes one drag fire only once, even
                        // though the button is still held.
                        IsCuoPaiStatus = false;
                        Debug.Log("  speed:" + speed);
                        // A drag of 40 pixels over 0.05 s gives a speed of 800. Both speed
                        // branches go to the quick open.
                        if (speed > 700)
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
            #endregion


            // The Escape key (the back button on Android) follows the quit rules in
            // OnQuitBtnPress.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnQuitBtnPress();
            }

            // Releasing the mouse ends the drag, so the next drag must start with a fresh press.
            if (IsMove && Input.GetMouseButtonUp(0))
            {
                IsMove = false;
            }

            //发送信息时间间隔
            if (SendChatIntervalTime > 0)
            {
                SendChatIntervalTime -= Time.deltaTime;
            }
        }
        #endregion



        /// <summary>
        /// 开始游戏时初始化UI设置
        /// </summary>
        public void ReStartGameInitUI()
        {
            // Drops the pending timeout handler first, so a clock left over from the last round
            // cannot fire into the new one.
            ResetClockTimeOutEvent();
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                // Only seats that are currently shown are reset; hidden seats keep their state.
                if (PlayerGroups[i].gameObject.activeInHierarchy)
                {
                    PlayerGroups[i].ResetReadyPlayerGroup();
                }
            }
        }


        /// <summary>
        /// 是否显示抢庄按钮
        /// </summary>
        /// <param name="bFlag"></param>
        public void ShowOrHideQiangNtBtn(bool bFlag)
        {
            if (bFlag)
            {
                // The buttons appear only if the player's money is strictly above NtMoneyLess. If
                // it is not, a show request leaves the buttons unchanged, and they stay hidden
                // after Init.
                if (m_GameManager_10900500.MyUserInfo.iMoney > m_GameManager_10900500.NtMoneyLess)
                {
                    UIBtn_QiangZhuang.gameObject.SetActive(bFlag);
                    UIBtn_BuQiangZhuang.gameObject.SetActive(bFlag);
                }
            }
            else
            {
                UIBtn_QiangZhuang.gameObject.SetActive(bFlag);
                UIBtn_BuQiangZhuang.gameObject.SetActive(bFlag);
            }
        }

        /// <summary>
        /// 显示或者隐藏下注按钮
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideBetButtons(bool isShow)
        {
            // Bet values halve from the last button to the first: button i divides MaxXiaZhu by
            // 2^(count-i-1). With 4 buttons and MaxXiaZhu 800 this gives 100, 200, 400 and 800,
            // each truncated to an int.
            for (int i = 0; i < Obj_Bets.Length; i++)
            {
                Obj_Bets[i].gameObject.SetActive(isShow);
                if (isShow)
                {
                    int num = (int)(Mathf.Pow(2, (Obj_Bets.Length) - (i + 1)));
                    int tmp = (int)(m_GameManager_10900500.MaxXiaZhu / num);
                    // The value is stored on the button for sending and is also shown in its
                    // label, so the two always agree.
                    Obj_Bets[i].GetComponent<UIBet_10901500>().BetNum = tmp;
                    Obj_Bets[i].GetComponent<UIBet_10901500>().Label_Bets.text = tmp.ToString();
                }
            }
        }

        /// <summary>
        /// 显示或者隐藏搓牌和继续按钮
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideCuoPaiButtons(bool isShow)
        {
            // Showing the reveal buttons also turns on the drag check in Update, and hiding them
            // turns it off.
            IsCuoPaiStatus = isShow;
            
            UIBtn_SlowOpen.gameObject.SetActive(isShow);
            UIBtn_QuickOpen.gameObject.SetActive(isShow);
        }

        /// <summary>
        /// 控制提醒Note
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideTishiNote(bool isShow, string noteText)
        {
            Obj_TishiNote.SetActive(isShow);
            if (isShow)
            {
                // The label is found by the child name "Label_Note" on each call, so renaming that
                // child in the prefab breaks the text update.
                Obj_TishiNote.transform.FindChild("Label_Note").GetComponent<UILabel>().text = noteText;
            }
        }

        /// <summary>
        /// 显示或者隐藏继续游戏按钮
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideContinueBtns(bool isShow)
        {
            // Change-desk is always hidden. When the buttons are shown it is also disabled, so
            // only Continue can be used.
            UIBtn_ChangeDesk.gameObject.SetActive(false);
            UIBtn_Continue.gameObject.SetActive(isShow);

            if (isShow)
            {
                UIBtn_ChangeDesk.isEnabled = false;
                UIBtn_Continue.isEnabled = true;
            }
        }

        /// <summary>
        /// 显示或者隐藏加载退出Loading界面
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideJoinGameLoading(bool isShow)
        {
            Obj_JoinGameLoading.SetActive(isShow);
            // The clock is muted while the loading screen is up and unmuted when it goes away.
            SetClockMute(isShow);

            if (isShow)
            {
                ShowOrHideContinueBtns(false);
                ShowOrHideTishiNote(false, string.Empty);

                // Cancelling the pending DestroyWinLostObj call stops it from showing the Continue
                // button and starting the quit clock on top of the loading screen.
                if (Instan_WinLost != null)
                {
                    CancelInvoke("DestroyWinLostObj");
                    m_GameManager_10900500.DestroyGameObject(Instan_WinLost);
                }

                // Chat and settings popups are found by their instance names and destroyed, so
                // none stay over the loading screen.
                GameObject gameChatObj = GameObject.Find("Game_Chat(Clone)");

                if (gameChatObj != null)
                {
                    GameObject.Destroy(gameChatObj);
                }

                GameObject gameSetObj = GameObject.Find("Game_Set(Clone)");

                if (gameSetObj != null)
                {
                    GameObject.Destroy(gameSetObj);
                }
            }
        }

        #region Task

        /// <summary>
        /// 初始化游戏任务
        /// </summary>
        public void InitGameTask()
        {
        }

        /// <summary>
        /// 刷新体验场任务时间
        /// </summary>
        public void FlashGameTaskTime()
        {
            // The task limit is multiplied by 60 before it is given to the timer; for example, 5
            // becomes 300. The remaining time is passed through unchanged.
            UITaskTime_Obj.MaxTime = GameTaskManager_10901500.Instance.TaskDailyInfo.iTaskTimes * 60;
            UITaskTime_Obj.LeftTime = GameTaskManager_10901500.Instance.TaskUserRecord.iTaskTmLeft;
        }

        /// <summary>
        /// 显示任务结果
        /// </summary>
        public void ShowTaskBox(string tishiMsg)
        {
            Obj_TaskBox.SetActive(true);
            Obj_TaskBox.transform.FindChild("Lbl_Task").GetComponent<UILabel>().text = tishiMsg;

            // Restarts the 3-second hide timer, so a new message stays up for a full 3 seconds
            // even if an earlier one was still showing.
            if (IsInvoking("HideTaskBox"))
            {
                CancelInvoke("HideTaskBox");
            }
            Invoke("HideTaskBox", 3.0f);
        }

        /// <summary>
        /// Runs from the Invoke in ShowTaskBox; the name string there must match this method.
        /// </summary>
        private void HideTaskBox()
        {
            if (Obj_TaskBox.activeInHierarchy)
            {
                Obj_TaskBox.SetActive(false);
            }
        }

        #endregion

        #region 计时器管理
        /// <summary>
        /// 开启计时器
        /// </summary>
        public void StartClock(int timeOut, UIClock_10901500.TimeOutEvent timeOutEvent)
        {
            Debug.Log("开启计时器  timeOut:" + timeOut);
            // A timeout of zero or less leaves the clock hidden and never calls the timeout
            // handler.
            if (timeOut > 0)
            {
                Obj_TimeClock.SetActive(true);
                Obj_TimeClock.GetComponent<UIClock_10901500>().StartClock(timeOut, timeOutEvent);
            }
        }
        /// <summary>
        /// 重置计时器倒计时时间句柄
        /// </summary>
        public void ResetClockTimeOutEvent()
        {
            // Resets the handler only while the clock is visible; a hidden clock keeps whatever
            // handler it had.
            if (Obj_TimeClock.activeInHierarchy)
            {
                Obj_TimeClock.GetComponent<UIClock_10901500>().ResetTimeOutEvent();
            }
        }
        /// <summary>
        /// 设置计时器静音
        /// </summary>
        /// <param name="state"></param>
        public void SetClockMute(bool state)
        {
			// Checks that the clock component exists before setting it, because this can run from
			// the loading screen as well as during play.
			UIClock_10901500 clock = Obj_TimeClock.GetComponent<UIClock_10901500>();
			if( clock != null)
			{
				clock.IsMute = state;
			}
        }
        #endregion

        #region 游戏动画及音效API

        /// <summary>
        /// 播放赢或者输的音效
        /// </summary>
        /// <param name="winLost"></param>
        public void PlayWinLostSound(int winLost)
        {
            //播放音效Win或者Lost
            string audioPath = "/Audio/Game/";

            // Any positive result plays the win sound; zero or negative plays the loss sound.
            if (winLost > 0)
            {
                audioPath += "win.u3d";
            }
            else
            {
                audioPath += "lost.u3d";
            }

            //播放音效
            if (AudioClipMap.ContainsKey(audioPath))
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.clip = AudioClipMap[audioPath];
                Audio_Game.PlayOneShot(AudioClipMap[audioPath]);
                Audio_Game.loop = false;

                float timeOut = 0;
                // With zero delay, the clean-up after a win or loss is handed to Unity's Invoke
                // scheduler rather than called directly; the audio clip keeps playing on its own.
                Invoke("DestroyWinLostObj", timeOut);
            }
            else
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, audioClip_ =>
                {
                    Audio_Game.volume = GameSet.GameMusicVolume;
                    Audio_Game.clip = audioClip_;
                    Audio_Game.PlayOneShot(audioClip_);
                    Audio_Game.loop = false;

                    float timeOut = 0;

                    // The loaded clip is cached under its path, so later calls play it without
                    // loading it again.
                    AudioClipMap.Add(audioPath, audioClip_);
                    Invoke("DestroyWinLostObj", timeOut);
                }, 0xff);
        }


        /// <summary>
        /// 销毁输赢动画
        /// </summary>
        private void DestroyWinLostObj()
        {
            // Clears the result animation and moves the table to the between-rounds state. The
            // BeginTime clock then quits the table if the player does not continue in time.
            if (Instan_WinLost != null)
            {
                m_GameManager_10900500.DestroyGameObject(Instan_WinLost);
            }
            ShowOrHideCuoPaiButtons(false);
            ShowOrHideContinueBtns(true);
            StartClock(m_GameManager_10900500.TimeTypes.BeginTime, () =>
            {
                OnQuitBtnPress();
            });
        }
        /// <summary>
        /// 播放游戏开始音效
        /// </summary>
        public void PlayStartSound()
        {
            // The clip is cached under a key without ".u3d" but loaded with it, so lookup and load
            // use different strings for the same sound.
            string audioPath = "/Audio/Game/Effect/";

            string pathstring = audioPath + "start";

            if (AudioClipMap.ContainsKey(pathstring))
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.clip = AudioClipMap[pathstring];
                Audio_Game.PlayOneShot(AudioClipMap[pathstring]);
                Audio_Game.loop = false;
                Audio_Game.Play();
            }
            else
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, pathstring + ".u3d", audioClip_ =>
                {
                    Audio_Game.volume = GameSet.GameMusicVolume;
                    Audio_Game.clip = audioClip_;
                    Audio_Game.PlayOneShot(audioClip_);

                    AudioClipMap.Add(pathstring, audioClip_);
                    Audio_Game.loop = false;
                    Audio_Game.Play();
                }, 0xff);
        }


        /// <summary>
        /// 播放庄家移动座位动画
        /// </summary>
        public void PlayZhuangImgMoveAnimation(int zhuangDirection)
        {
            // Only directions 0 to 5 are accepted; anything else returns without moving the
            // marker.
            if (zhuangDirection > 5 || zhuangDirection < 0)
            {
                return;
            }
            // Puts the marker back at its starting point so each move begins from the same place,
            // whoever was dealer before.
            Obj_ZhuangImg.transform.position = ObjZhuangOriginPos;
            Vector3 tartgetPos = PlayerGroups[zhuangDirection].Obj_Zhuang.transform.position;
            iTween.MoveTo(Obj_ZhuangImg, tartgetPos, 1.0f);

            // The end event is scheduled with zero delay, not after the 1-second tween.
            Invoke("PlayZhuanbgImgMoveEndAnimationEvent", 0f);
        }

        /// <summary>
        /// Hides the marker and highlights the dealer seat. The seat comes from ZhuangStation
        /// through GetPlayerDirectionView, not from the direction passed to
        /// PlayZhuangImgMoveAnimation.
        /// </summary>
        private void PlayZhuanbgImgMoveEndAnimationEvent()
        {
            Obj_ZhuangImg.SetActive(false);
            int dirdection = m_GameManager_10900500.GetPlayerDirectionView(m_GameManager_10900500.ZhuangStation);
            PlayerGroups[dirdection].ShowOrHideZhuangTishi(true);
            PlayerGroups[dirdection].PlayMyZhuangAudio();
        }

        /// <summary>
        /// 播放发牌动画
        /// </summary>
        public IEnumerator PlaySendCardAnimation()
        {
            // Coroutine that deals five rounds of cards with an animation per card. At the end it
            // opens the reveal step and starts its clock.
            Obj_SendCard.SetActive(true);
            GameObject cardObj = Obj_SendCard.transform.FindChild("Card").gameObject;
            cardObj.SetActive(false);
            // The card sprite stays hidden for half a second before the first throw.
            yield return new WaitForSeconds(0.5f);
            cardObj.SetActive(true);
            string animationNameHead = "SendCard";


            //发牌音效
            string audioPath = "/Audio/Game/";

            string pathstring = audioPath + "sendcard";

            if (AudioClipMap.ContainsKey(pathstring))
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.clip = AudioClipMap[pathstring];
                Audio_Game.PlayOneShot(AudioClipMap[pathstring]);
                // The deal sound loops for the whole deal and is stopped after the last card.
                Audio_Game.loop = true;
                Audio_Game.Play();
            }
            else
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, pathstring + ".u3d", audioClip_ =>
                {
                    Audio_Game.volume = GameSet.GameMusicVolume;
                    Audio_Game.clip = audioClip_;
                    Audio_Game.PlayOneShot(audioClip_);
                    Audio_Game.loop = true;
                    Audio_Game.Play();

                    AudioClipMap.Add(pathstring, audioClip_);
                }, 0xff);

            // Deals card 0 to every active seat, then card 1, and so on. Within a round, seats go
            // from index 4 down to 0.
            for (int cardIndex = 0; cardIndex < 5; cardIndex++)
            {
                for (int j = 4; j >= 0; j--)
                {
                    if (PlayerGroups[j].gameObject.activeInHierarchy)
                    {
                        string animationName = animationNameHead + j + "_TongBiNiuNiu";
                        // Each seat has its own clip, named "SendCard" plus the seat index plus
                        // "_TongBiNiuNiu", and it plays at 2.4 times normal speed.
                        Obj_SendCard.animation[animationName].speed = 2.4f;
                        Obj_SendCard.animation.Play(animationName);
                        Obj_SendCard.animation.PlayQueued(animationName);

                        // The wait uses the length of the component's default clip, not the named
                        // clip. For example, a 1.2 s default clip gives 0.5 s per card, so five
                        // active seats take about 12.5 s plus the initial 0.5 s.
                        float waitTime = Obj_SendCard.animation.clip.length / 2.4f;
                        yield return new WaitForSeconds(waitTime);

                        if (cardIndex == 4 && j == 0)
                        {
                            // The card appears only after its throw animation has finished.
                            PlayerGroups[j].ShowCards(cardIndex, false);
                        }
                        else
                        {
                            PlayerGroups[j].ShowCards(cardIndex, false);
                        }
                    }
                }
            }

            Obj_SendCard.SetActive(false);

            if (Audio_Game.isPlaying)
            {
                Audio_Game.Stop();
            }

            // Opens the reveal step. If the player does nothing before ShowCardTime runs out, the
            // cards open automatically.
            ShowOrHideCuoPaiButtons(true);
            StartClock(m_GameManager_10900500.TimeTypes.ShowCardTime, () =>
            {
                OnQuickOpenPress();
            });
        }
        #endregion

        /// <summary>
        /// 显示经验信息
        /// </summary>
        public void ShowExpInfo()
        {
        }

        private void OnBtnTaskPress()
        {
        }

        public void OnQuickOpenPress()
        {
            // Drops the clock handler first, so the timeout cannot trigger a second open after a
            // manual one.
            ResetClockTimeOutEvent();

            // Hiding the reveal buttons also clears IsCuoPaiStatus, which stops Update from
            // opening again on a drag.
            ShowOrHideCuoPaiButtons(false);

            var cardData = PlayerGroups[0].GetCardData(4);
            // The fifth card is hidden, then shown again by DestroyOpenCard on a later Invoke
            // tick.
            PlayerGroups[0].HideCards(4);
            Invoke("DestroyOpenCard", 0f);
        }

        /// <summary>
        /// 销毁搓牌对象
        /// </summary>
        private void DestroyOpenCard()
        {
            // Shows the local fifth card again if the seat is visible, then reports the hand
            // through OnLiangPaiPress, so every open path ends by sending the result.
            m_GameManager_10900500.DestroyGameObject(Instan_OpenCard);
            if (PlayerGroups[0].gameObject.activeInHierarchy)
            {
                PlayerGroups[0].ShowCards(4, false);
            }
            Debug.Log("@@@@@@@@@   销毁搓牌对象");
            OnLiangPaiPress();
        }

        /// <summary>
        /// 同意按钮按下
        /// </summary>
        public void OnAgreeBtnPress()
        {
            // Sends the same message as OnContinuePress, then also hides the start button and the
            // clock.
            m_GameManager_10900500.SendGameData(180, 1);
            UIBtn_KS.gameObject.SetActive(false);

            ResetClockTimeOutEvent();
            Obj_TimeClock.SetActive(false);
            ShowOrHideContinueBtns(false);
            ReStartGameInitUI();

        }

        public void OnContinuePress()
        {
            m_GameManager_10900500.SendGameData(180, 1);
            ShowOrHideContinueBtns(false);
            ReStartGameInitUI();
        }

        public void OnChangeDeskPress()
        {
        }

        /// <summary>
        /// 抢庄按钮按下
        /// </summary>
        public void OnQiangZhuangPress()
        {
            QiangZhuangAction(1);
        }

        /// <summary>
        /// 不抢庄按钮按下
        /// </summary>
        public void OnBuQiangPress()
        {
            QiangZhuangAction(0);
            
        }

        /// <summary>
        /// 抢庄与不抢庄的请求
        /// </summary>
        /// <param name="isQiang">是否抢庄.1表示抢庄 0不抢庄</param>
        private void QiangZhuangAction(byte isQiang)
        {
            // The buttons are hidden before the request is sent, so the player cannot choose twice
            // in one round.
            ShowOrHideQiangNtBtn(false);
            ResetClockTimeOutEvent();
            Obj_TishiNote.SetActive(false);
            // The message carries 1 for grab or 0 for pass, together with the player's own desk
            // station.
            NoteUserQiangNTRsp rsp = new NoteUserQiangNTRsp();
            rsp.bIsQiang = isQiang;
            rsp.uDeskStation = m_GameManager_10900500.MyUserInfo.iDeskStation;
            m_GameManager_10900500.SendGameData<NoteUserQiangNTRsp>(rsp, 180, 53);

        }

        /// <summary>
        /// 搓牌亮牌处理
        /// </summary>
        public void OnLiangPaiPress()
        {
            UIBtn_SlowOpen.gameObject.SetActive(false);
            ResetClockTimeOutEvent();

            // Uses this class's CanSum on the local hand. The hint uses
            // CommonManager_10901500.CanSum instead.
            int note = CanSum(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length, ref NiuCarIndexs);
            Debug.LogWarning("note:" + note);
            // Reduces the remainder to its last digit. For points 3, 7, 10, 5 and 4, CanSum
            // returns 29 - 20 = 9, so the value is 9.
            CarSumNum = note % 10;

            NoteKaiPaiRsp rsp = new NoteKaiPaiRsp(new byte());
            int note2;
            // A remainder that is a multiple of 10 is sent as 10. With no bull, CanSum gives -1;
            // since -1 % 10 is -1 in C#, note2 becomes -1 and is then set to 0 below.
            if (CarSumNum == 0)
            {
                note2 = 10;
            }
            else
            {
                note2 = CarSumNum;
            }
            if (note2 == -1)
            {
                note2 = 0;
            }

            rsp.iCardType = note2;

            rsp.uDeskStation = m_GameManager_10900500.MyUserInfo.iDeskStation;
            string carNTStr = string.Empty;
            string carPointStr = string.Empty;

            byte[] iCardNt = new byte[3];
            byte[] iCardPoint = new byte[2];

            #region 试牌
            // With no bull, CarSumNum is -1, so both card arrays are sent as all zeros.
            if (CarSumNum >= 0)
            {
                // Copies the three bull cards in index order. With indexes {0,1,2}, iCardNt holds
                // cards 0, 1 and 2.
                for (int i = 0; i < NiuCarIndexs.Length; i++)
                {
                    int a = NiuCarIndexs[i];
                    iCardNt[i] = m_GameManager_10900500.MyCardData[a];
                    carNTStr += iCardNt[i] + ",";
                }

                int j = 0;
                // Collects the cards not in the bull triple into iCardPoint in ascending index
                // order; with the triple {0,1,2}, those are cards 3 and 4. The loop is fixed at 5
                // cards, and iCardPoint has room for exactly two.
                for (byte i = 0; i < 5; i++)
                {
                    bool isCardNiu = false;
                    for (byte k = 0; k < 3; k++)
                    {
                        if (NiuCarIndexs[k] == i)
                        {
                            isCardNiu = true;
                            break;
                        }
                    }

                    if (!isCardNiu)
                    {
                        iCardPoint[j] = m_GameManager_10900500.MyCardData[i];
                        carPointStr += iCardPoint[j] + ",";
                        j++;
                    }
                }
            }
            #endregion


            rsp.iCardNt = iCardNt;
            rsp.iCardPoint = iCardPoint;

            // The reveal message goes out before the reveal sound starts, so the sound plays even
            // if the message is delayed.
            m_GameManager_10900500.SendGameData<NoteKaiPaiRsp>(rsp, 180, 60);

            Debug.Log(" @@@@@@@@@@  CarSumNum:" + CarSumNum + "  note:" + note + " carNTStr:" + carNTStr + " carPointStr:" + carPointStr);

            string audioPath = "/Audio/Game/Effect/";

            string pathstring = audioPath + "liangpai";

            if (AudioClipMap.ContainsKey(pathstring))
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.clip = AudioClipMap[pathstring];
                Audio_Game.loop = false;
                Audio_Game.PlayOneShot(AudioClipMap[pathstring]);
            }
            else
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, pathstring + ".u3d", audioClip_ =>
                {
                    Audio_Game.volume = GameSet.GameMusicVolume;
                    Audio_Game.clip = audioClip_;
                    Audio_Game.PlayOneShot(audioClip_);
                    Audio_Game.loop = false;

                    AudioClipMap.Add(pathstring, audioClip_);
                }, 0xff);
        }

        /// <summary>
        /// Plays a one-shot game sound by asset path. Nothing plays while the join loading screen
        /// is active.
        /// </summary>
        public void PlayGameMusic(string audioPath)
        {
            if (Obj_JoinGameLoading.active)
            {
              return;
            }
            if (AudioClipMap.ContainsKey(audioPath))
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.clip = AudioClipMap[audioPath];
                Audio_Game.PlayOneShot(AudioClipMap[audioPath]);
                Audio_Game.loop = false;
                Audio_Game.Play();
            }
            else
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, audioClip =>
                {
                    // A failed load logs an error and stops; nothing is cached, so the next call
                    // tries to load again.
                    if (null == audioClip)
                    {
                        Debug.LogError(audioPath + " error!");
                        return;
                    }
                    Audio_Game.volume = GameSet.GameMusicVolume;
                    Audio_Game.clip = audioClip;
                    Audio_Game.PlayOneShot(audioClip);

                    AudioClipMap.Add(audioPath, audioClip);
                    Audio_Game.loop = false;
                    Instance.Audio_Game.Play();
                }, 0xff);
        }


        /// <summary>
        /// 提示
        /// </summary>
        public void OnTiShiPress()
        {
            //计算是什么牛
            int niu = CommonManager_10901500.CanSum(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length, ref NiuCarIndexs);

            bool b = CommonManager_10901500.IsGoldBull(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);
            
            bool c = CommonManager_10901500.IsHuLu(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);

            bool d = CommonManager_10901500.IsFourBomb(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);

            bool e = CommonManager_10901500.IsWuXiaoBull(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);
            CarSumNum = niu % 10;

            if (CarSumNum == 0)
            {
                CarSumNum = 10;
            }

            if (b)
            {
                CarSumNum = 11;
            }

            if (c)
            {
                CarSumNum = 12;
            }

            if (d)
            {
                CarSumNum = 13;
            }

            if (e)
            {
                CarSumNum = 14;
            }


            // A value of zero or less means the checks above found no hand type. That case goes to
            // the else branch, which sends a type-0 reveal.
            if (CarSumNum > 0)
            {
                //确定牛牌字节，遍历牌组字节数组找到哪三张是牛牌
                byte[] niuCards = new byte[3];
                // Reads the card bytes at the three bull indexes, for the normal bull case.
                for (int i = 0; i < NiuCarIndexs.Length; i++)
                {
                    int index = NiuCarIndexs[i];
                    niuCards[i] = m_GameManager_10900500.MyCardData[index];
                }

                //炸弹牛牌的处理
                if (d)
                {
                    // The first pair of neighbouring cards with equal bulk gives the reference
                    // card, and every card whose bulk matches it is raised.
                    List<byte> main = new List<byte>(4);//确定炸弹点数的集合
                    List<byte> minor = new List<byte>(4);//5张牌的集合
                    //转成 list 好处理
                    foreach (byte item in m_GameManager_10900500.MyCardData)
                    {
                        minor.Add(item);
                    }

                    niuCards = new byte[4];//初始化一个4个指的 byte 数组

                    //遍历5张牌
                    for (int i = 0; i < m_GameManager_10900500.MyCardData.Length - 1; i++)
                    {
                        //确定炸弹牌的点数 main 集合存储 的就是点数
                        if (CommonManager_10901500.GetCardBulk(m_GameManager_10900500.MyCardData[i],false) ==
                            CommonManager_10901500.GetCardBulk(m_GameManager_10900500.MyCardData[i + 1],false))
                        {
                            main.Add(m_GameManager_10900500.MyCardData[i]);
                            break;
                        }
                    }

                    //查找牌
                    niuCards = minor.FindAll(item =>
                    {
                        // FindAll keeps cards in their hand order. The array it returns replaces
                        // the 4-element array created above.
                        return CommonManager_10901500.GetCardBulk(item, false) == CommonManager_10901500.GetCardBulk(main[0], false);
                    }).ToArray();
                    Debug.LogWarning(niuCards[0] + "|" + niuCards[1] + "|" + niuCards[2] + "|" + niuCards[3]);
                    PlayerGroups[0].SetCardNtUp(niuCards);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    UIBtn_SlowOpen.isEnabled = true;
                }
                else if (e)//五小牛
                {
                    PlayerGroups[0].SetCardNtUp(null);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    UIBtn_SlowOpen.isEnabled = true;
                }
                else if (b)//金牛
                {
                    PlayerGroups[0].SetCardNtUp(null);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    UIBtn_SlowOpen.isEnabled = true;
                }
                else if (c)//葫芦
                {
                    // Stays 0x00 unless a card with a count of exactly three is found below.
                    byte bulk = 0x00;//点数
                    Debug.LogWarning("葫芦");
                    List<byte> main = new List<byte>(4);//5张牌的集合
                    //转成 list 好处理
                    foreach (byte item in m_GameManager_10900500.MyCardData)
                    {
                        main.Add(item);
                    }

                    //找出出现3次的牌，确定三个牌的点数

                    foreach (byte item in m_GameManager_10900500.MyCardData)
                    {
                        int rightCount = 0;
                        Debug.LogWarning("葫芦" + item);
                        for (int i = 0; i < m_GameManager_10900500.MyCardData.Length; i++)
                        {
                            if (CommonManager_10901500.GetCardBulk(m_GameManager_10900500.MyCardData[i], false) == CommonManager_10901500.GetCardBulk(item, false))
                            {
                                rightCount += 1;
                                Debug.LogWarning("rightCount:" + rightCount + "|              " + CommonManager_10901500.GetCardBulk(m_GameManager_10900500.MyCardData[i], false));
                                if (rightCount == 3)
                                {
                                    bulk = m_GameManager_10900500.MyCardData[i];
                                }
                            }
                        }
                        if (rightCount == 3)
                        {
                            break;
                        }
                    }

                    //此为指定的牌值牌组
                    niuCards = new byte[3];
                    // Raises the three cards that share the triple's bulk and leaves the pair
                    // down.
                    niuCards = main.FindAll(item =>
                    {
                        return CommonManager_10901500.GetCardBulk(item, false) == CommonManager_10901500.GetCardBulk(bulk, false);
                    }).ToArray();
                    PlayerGroups[0].SetCardNtUp(niuCards);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    UIBtn_SlowOpen.isEnabled = true;
                }
                else//正常牛牌
                {
                    PlayerGroups[0].SetCardNtUp(niuCards);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    UIBtn_SlowOpen.isEnabled = true;
                }
            }
            else   //没牛的 ： 啥牛也不是
            {
                // No hand type was found, so a reveal of type 0 is sent at once with no card
                // arrays filled in.
                NoteKaiPaiRsp rsp = new NoteKaiPaiRsp(new byte());
                rsp.iCardType = 0;
                rsp.uDeskStation = m_GameManager_10900500.MyUserInfo.iDeskStation;
                m_GameManager_10900500.SendGameData<NoteKaiPaiRsp>(rsp, 180, 60);
            }
        }
        /// <summary>
        /// 退出按钮
        /// </summary>
        void OnQuitBtnPress()
        {
            // Quitting is refused with a short on-screen message while a game is running.
            // Otherwise the game base quit is called.
            if (m_GameManager_10900500.IsGameBegin)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("正在游戏中，无法退出", 0.5f);
            }
            else
            {
                m_GameManager_10900500.GameBase_QuitGame();
            }
        }

        void OnGameSetBtnPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            // Loads the settings prefab and attaches it to the game UI root at local zero with
            // unit scale. ShowOrHideJoinGameLoading destroys it by name.
            CommonManager.CreateGameObjectFromAssetBundleImmediate(true, "/Prefab/Game/Game_Set.u3d", go =>
            {
                go.transform.parent = Parent_GameUI;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
            }, 0xff);
        }
        void OnBankBtnPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            GameManager.Instance.GameShowRank();
        }
        void OnShopBtnPress()
        {
        }
        void OnGameChatBtnPress()
        {
            // Loads the chat prefab for the current room's uNameID and places it under the game UI
            // root, the same way as the settings panel.
            CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Prefab/Game/Game_Chat.u3d", go_ =>
            {
                go_.transform.parent = Parent_GameUI;
                go_.transform.localPosition = Vector3.zero;
                go_.transform.localScale = Vector3.one;
            }, GameManager.Instance.CurrentRoomInfo.uNameID, true);
        }


        /// <summary>
        /// 核心算法，计算牛牌
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="carIndexs"></param>
        /// <returns></returns>
        public int CanSum(byte[] iCardList, int iCardCount, ref byte[] carIndexs)
        {
            // Finds the first three cards whose points add up to 10, 20 or 30, and returns the
            // total points minus those three. The caller takes that result mod 10 to get the bull
            // value.
            int iSum = CountPoint(iCardList, iCardCount);

            // A new array is always assigned, so the caller's indexes are all zeros when -1 is
            // returned.
            carIndexs = new byte[3];

            // The fixed bounds (i below 3, j below 4) visit every triple of a five-card hand in
            // index order, and the first match wins. For points 3, 7, 10, 5 and 4, the triple
            // {0,1,2} adds to 20 and is returned first.
            for (int i = 0; i < 3; i++)
            {
                for (int j = i + 1; j < 4; j++)
                {
                    for (int k = j + 1; k < iCardCount; k++)
                    {
                        int isum = GetPoint(iCardList[i]) + GetPoint(iCardList[j]) + GetPoint(iCardList[k]);

                        // No single point value here is above 10, so three cards add up to at most
                        // 30, and these three checks cover every multiple of 10 in that range.
                        if (isum == 30 || isum == 10 || isum == 20)  //三张牌点数和为10的倍数即有牛
                        {
                            //返回牛牌三张牌的索引和所有牌点数减去牛牌点数
                            carIndexs[0] = (byte)i;
                            carIndexs[1] = (byte)j;
                            carIndexs[2] = (byte)k;

                            return iSum - isum;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 计算总点数
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <returns></returns>
        public static int CountPoint(byte[] iCardList, int iCardCount)
        {
            // Adds up GetPoint for the first iCardCount entries. For points 3, 7, 10, 5 and 4 the
            // total is 29.
            int point_ = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                point_ += GetPoint(iCardList[i]);
            }
            return point_;
        }


        /// <summary>
        /// 获取每张牌的点数
        /// </summary>
        /// <param name="bCard"></param>
        /// <returns></returns>
        public static int GetPoint(byte bCard)
        {
            // Keeps the low four bits and adds one, giving 1 to 16. For example, a low nibble of 5
            // gives 6, and 0x0C gives 13, which scores 10.
            int iValue = bCard & 0x0F;//0x0F--> 0000 1111  与牌值 做 与运算
            iValue++;
            switch (iValue)
            {
                case 11:
                    return 10;
                case 12:
                    return 10;
                case 13:
                    return 10;
                // A low nibble of 0x0D gives 14, which is the only value here that scores 1.
                case 14:
                    return 1;
                case 15:
                    return 10;
                case 16:
                    return 10;
                default:
                    // Values 1 to 10 score their own value.
                    return iValue; //返回本身
            }
        }

        private void OnDestroy()
        {
            // Clears the cached instance so the Instance getter looks it up again instead of
            // returning a destroyed object.
            myInstance = null;
        }

        public static GameUIManager_10901500 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    // The first lookup searches the scene. Later calls use the cached reference
                    // until OnDestroy clears it, and the lookup gives null if no instance is
                    // present.
                    myInstance = FindObjectOfType(typeof(GameUIManager_10901500)) as GameUIManager_10901500;
                }
                return myInstance;
            }
        }
    }
}
