/*
 * Runs the table screen of a five-card game: it hides and shows seats, buttons, the clock and tip
 * bubbles, plays dealing and banker animations and sounds, and sends the local player's choices to
 * the game manager through SendGameData. Start calls Init, which hides every panel and wires each
 * button. The game manager then drives the screen through Instance. Dealing ends by showing the
 * reveal buttons and a clock whose timeout reveals the hand. Revealing runs OnQuickOpenPress, then
 * DestroyOpenCard, then OnLiangPaiPress, which scores the hand with CanSum and sends it.
 * PlayWinLostSound leads to DestroyWinLostObj, which offers Continue under a clock whose timeout
 * quits. Loaded sound clips are cached in AudioClipMap by path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game_10900500;

namespace Game_10900200
{
    public class GameUIManager_10900200 : MonoBehaviour
    {
        /// <summary>
        /// 牛的数量
        /// </summary>
        int CarSumNum = 0;

        /// <summary>
        /// 玩家组
        /// </summary>
        public UIPlayerGroup_10900200[] PlayerGroups;

        /// <summary>
        /// 单例
        /// </summary>
        private static GameUIManager_10900200 myInstance;

        /// <summary>
        /// 下注按钮列表
        /// </summary>
        public GameObject[] Obj_Bets;

        /// <summary>
        /// 计时器
        /// </summary>
        public GameObject Obj_TimeClock;

        /// <summary>
        /// 发牌对象
        /// </summary>
        public GameObject Obj_SendCard;

        /// <summary>
        /// 庄动画对象
        /// </summary>
        public GameObject Obj_ZhuangImg;

        /// <summary>
        /// 提示气泡
        /// </summary>
        public GameObject Obj_TishiNote;

        /// <summary>
        /// 任务框
        /// </summary>
        public GameObject Obj_TaskBox;

        /// <summary>
        /// 加入游戏对象
        /// </summary>
        public GameObject Obj_JoinGameLoading;

        /// <summary>
        /// 游戏UI独立实例
        /// </summary>
        UIShowBox UI_ShowBox;

        /// <summary>
        /// 换桌按钮
        /// </summary>
        public UIButton UIBtn_ChangeDesk;

        /// <summary>
        /// 继续按钮
        /// </summary>
        public UIButton UIBtn_Continue;

        /// <summary>
        /// 开始按钮
        /// </summary>
        public UIButton UIBtn_KS;

        /// <summary>
        /// 提示按钮
        /// </summary>
        public UIButton UIBtn_SlowOpen;

        /// <summary>
        /// 立即亮牌按钮
        /// </summary>
        public UIButton UIBtn_QuickOpen;

        /// <summary>
        /// 设置按钮
        /// </summary>
        public UIButton UIBtn_GameSet;

        /// <summary>
        /// 退出按钮
        /// </summary>
        public UIButton UIBtn_GameExit;

        /// <summary>
        /// 聊天按钮
        /// </summary>
        public UIButton UIBtn_GameChat;

        /// <summary>
        /// 抢庄按钮
        /// </summary>
        public UIButton UIBtn_QiangZhuang;

        /// <summary>
        /// 不抢庄按钮
        /// </summary>
        public UIButton UIBtn_BuQiangZhuang;

        /// <summary>
        /// 取消加入游戏按钮
        /// </summary>
        public UIButton UIBtn_CancelJoinLoading;

        /// <summary>
        /// 动画父类
        /// </summary>
        public Transform Parent_Animation;

        /// <summary>
        /// 游戏加载界面父类
        /// </summary>
        public Transform Parent_GameLoading;

        /// <summary>
        /// 游戏UI界面父类
        /// </summary>
        public Transform Parent_GameUI;

        /// <summary>
        /// 游戏音频实例
        /// </summary>
        public AudioSource Audio_Game;

        /// <summary>
        /// 游戏背景音效实例
        /// </summary>
        public AudioSource Audio_GameBG;

        /// <summary>
        /// Banker badge's world position, recorded in Init before the badge is hidden; each banker
        /// animation starts from here.
        /// </summary>
        Vector3 ObjZhuangOriginPos;

        /// <summary>
        /// Positions, within the hand, of the three cards whose points add to a multiple of ten;
        /// CanSum replaces this array on every call.
        /// </summary>
        private byte[] NiuCarIndexs = new byte[3];

        /// <summary>
        /// Cache of clips already loaded from bundles, keyed by the path string each method builds.
        /// A second load of the same path skips the bundle.
        /// </summary>
        public Dictionary<string, AudioClip> AudioClipMap = new Dictionary<string, AudioClip>();

        /// <summary>
        /// Card object that DestroyOpenCard destroys before it shows the fifth card again.
        /// </summary>
        GameObject Instan_OpenCard;

        /// <summary>
        /// Win/lose animation object; DestroyWinLostObj and ShowOrHideJoinGameLoading destroy it
        /// when it is set.
        /// </summary>
        GameObject Instan_WinLost;

        /// <summary>
        /// True while the reveal buttons are shown. Update then treats an upward drag as a reveal,
        /// and clears this flag so a drag fires only once.
        /// </summary>
        bool IsCuoPaiStatus = false;

        /// <summary>
        /// Pointer position and time recorded at button-down. Update uses them to measure the drag
        /// distance and speed.
        /// </summary>
        Vector3 OriginPosition = Vector3.zero;

        Vector3 CurrentPosition = Vector3.zero;

        float OriginTime = 0;

        /// <summary>
        /// Set on button-down in reveal mode and cleared on button-up. A drag only counts while the
        /// button stays held.
        /// </summary>
        bool IsMove = false;

        /// <summary>
        /// 发送聊天的时间间隔
        /// </summary>
        public float SendChatIntervalTime = 0;

        /// <summary>
        /// 默认头像1
        /// </summary>
        public Texture Head0_0;

        /// <summary>
        /// 默认头像2
        /// </summary>
        public Texture Head1_0;

        /// <summary>
        /// Unity entry point: builds the hidden initial layout, then starts the looping background
        /// music at the saved volume.
        /// </summary>
        void Start()
        {
            // Runs before the music so that every panel is hidden and every button is wired before
            // the first frame.
            Init();
            Audio_GameBG.volume = GameSet.BGMusicVolume;
            Audio_GameBG.loop = true;
            Audio_GameBG.Play();
        }
        /// <summary>
        /// 初始化UI
        /// </summary>
        void Init()
        {
            //设置下注按钮的显示规则

            ShowOrHideBetButtons(false);
            // Every seat starts hidden; later calls turn on only the occupied seats, and the
            // dealing loop skips seats left inactive.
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
            // Read before Obj_ZhuangImg is hidden, so the badge's layout position is kept for
            // later moves.
            ObjZhuangOriginPos = Obj_ZhuangImg.transform.position;
            Obj_TishiNote.SetActive(false);
            Obj_SendCard.SetActive(false);
            Obj_ZhuangImg.SetActive(false);

            
            // EventDelegate.Set replaces any earlier handler instead of adding one, so each button
            // runs a single method.
            EventDelegate.Set(UIBtn_ChangeDesk.onClick, OnChangeDeskPress);
            EventDelegate.Set(UIBtn_Continue.onClick, OnContinuePress);
            EventDelegate.Set(UIBtn_KS.onClick, OnAgreeBtnPress);
            EventDelegate.Set(UIBtn_SlowOpen.onClick, OnTiShiPress);
            EventDelegate.Set(UIBtn_QuickOpen.onClick, OnQuickOpenPress);
            EventDelegate.Set(UIBtn_QiangZhuang.onClick, OnQiangZhuangPress);
            EventDelegate.Set(UIBtn_BuQiangZhuang.onClick, OnBuQiangPress);
            EventDelegate.Set(UIBtn_GameSet.onClick, OnGameSetBtnPress);
            EventDelegate.Set(UIBtn_GameChat.onClick, OnGameChatBtnPress);
            EventDelegate.Set(UIBtn_GameExit.onClick, OnQuitBtnPress);
            // Cancelling the join screen uses the same path as Exit, so it is refused while a
            // round is running.
            EventDelegate.Set(UIBtn_CancelJoinLoading.onClick, OnQuitBtnPress);
        }
        /// <summary>
        /// Runs each frame: swipe-to-reveal handling, Escape to quit, release of the drag, and the
        /// chat cooldown countdown.
        /// </summary>
        void Update()
        {

            #region 手机搓牌
            if (IsCuoPaiStatus)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    OriginPosition = Input.mousePosition;
                    OriginTime = Time.time;
                    IsMove = true;
                }
                if (IsMove && Input.GetMouseButton(0))
                {
                    // An upward move of more than 10 pixels counts as a swipe. Example: pressing
                    // at y=200 and moving to y=260 in 0.05 s gives a speed of 1200 px/s.
                    if (Input.mousePosition.y - OriginPosition.y > 10)
                    {
                        float speed = (Input.mousePosition.y - OriginPosition.y) / (Time.time - OriginTime);
                        // Cleared before revealing, so further frames of the same drag cannot
                        // reveal the hand again.
                        IsCuoPaiStatus = false;
                        Debug.Log("  speed:" + speed);
                        // The speed is only logged; both branches call OnQuickOpenPress.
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
           

            // On Android Escape is the Back key, so it goes through the same quit check as the
            // Exit button.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnQuitBtnPress();
            }
            //鼠标抬起，取消拖拽牌
            if (IsMove && Input.GetMouseButtonUp(0))
            {
                IsMove = false;
            }
            // Chat cooldown counts down in real seconds. It stops once it reaches zero or below,
            // so the value can end slightly negative.
            if (SendChatIntervalTime > 0)
            {
                SendChatIntervalTime -= Time.deltaTime;
            }

        }
        /// <summary>
        /// 继续初始化UI
        /// </summary>
        public void ReStartGameInitUI()
        {
            // Clears the pending timeout action before the seats reset, so an old clock cannot
            // fire into the new round.
            ResetClockTimeOutEvent();
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                // Only seats shown in the current game are reset.
                if (PlayerGroups[i].gameObject.activeInHierarchy)
                {
                    PlayerGroups[i].ResetReadyPlayerGroup();
                }
            }
        }


        /// <summary>
        /// 显示或隐藏抢庄按钮
        /// </summary>
        public void ShowOrHideQiangNtBtn(bool bFlag)
        {
            // Showing needs the player's money to be strictly above NtMoneyLess; otherwise both
            // buttons stay hidden. Hiding always applies.
            if (bFlag)
            {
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
        /// 显示或隐藏下注按钮
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideBetButtons(bool isShow)
        {
            // Bet amounts halve from the last button toward the first, using integer division.
            // Example: 4 buttons and MaxXiaZhu 800 give 100, 200, 400 and 800.
            for (int i = 0; i < Obj_Bets.Length; i++)
            {
                Obj_Bets[i].gameObject.SetActive(isShow);
                if (isShow)
                {
                    float number = Mathf.Pow(2, Obj_Bets.Length - (i + 1));
                    int bet = m_GameManager_10900500.MaxXiaZhu / (int)number;
                    // The amount is stored on the button and also written to its label, so the two
                    // always match.
                    Obj_Bets[i].GetComponent<UIBet_10900200>().BetNum = bet;
                    Obj_Bets[i].GetComponent<UIBet_10900200>().Label_Bets.text = bet.ToString();
                }
            }
        }

        /// <summary>
        /// 显示或隐藏搓牌按钮
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideCuoPaiButtons(bool isShow)
        {
            // The swipe gesture in Update is tied to the visibility of these buttons.
            IsCuoPaiStatus = isShow;
            UIBtn_SlowOpen.gameObject.SetActive(isShow);
            UIBtn_QuickOpen.gameObject.SetActive(isShow);
        }

        /// <summary>
        /// 显示或隐藏提示框
        /// </summary>
        public void ShowOrHideTishiNote(bool isShow, string noteText)
        {
            Obj_TishiNote.SetActive(isShow);
            if (isShow)
            {
                // The text is written only when showing; hiding leaves the old text in place.
                Obj_TishiNote.transform.FindChild("Label_Note").GetComponent<UILabel>().text = noteText;
            }
        }
        /// <summary>
        /// 显示或隐藏游戏继续按钮
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideContinueBtns(bool isShow)
        {
            // Change Desk is always hidden. When Continue is shown, Change Desk is also disabled.
            UIBtn_ChangeDesk.gameObject.SetActive(false);
            UIBtn_Continue.gameObject.SetActive(isShow);
            if (isShow)
            {
                UIBtn_ChangeDesk.isEnabled = false;
                UIBtn_Continue.isEnabled = true;
            }
        }

        /// <summary>
        /// 显示或隐藏加载UI
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowOrHideJoinGameLoading(bool isShow)
        {
            Obj_JoinGameLoading.SetActive(isShow);
            // The clock is muted while the join screen is up and unmuted when it closes.
            SetClockMute(isShow);
            if (isShow)
            {
                ShowOrHideContinueBtns(false);
                ShowOrHideTishiNote(false, string.Empty);
                if (Instan_WinLost != null)
                {
                    // Cancels a pending DestroyWinLostObj. Otherwise that call would show Continue
                    // and start a quit timer on top of the loading screen.
                    CancelInvoke("DestroyWinLostObj");
                    m_GameManager_10900500.DestroyGameObject(Instan_WinLost);
                }
                // Open chat and settings panels are found by their instance names and destroyed,
                // so none stays over the loading screen.
                GameObject gameChat = GameObject.Find("Game_Chat(Clone)");
                if (gameChat != null)
                {
                    UnityEngine.Object.Destroy(gameChat);
                }
                GameObject gameSet = GameObject.Find("Game_Set(Clone)");
                if (gameSet != null)
                {
                    UnityEngine.Object.Destroy(gameSet);
                }
            }
            else
            {
                //暂时不做处理
            }
        }


        /// <summary>
        /// 初始化任务界面
        /// </summary>
        public void InitGameTask()
        { }
        /// <summary>
        /// 刷新游戏任务信息
        /// </summary>
        public void FlashGameTaskTime()
        { }
        /// <summary>
        /// 显示游戏任务
        /// </summary>
        /// <param name="tishiMsg"></param>
        public void ShowTaskBox(string tishiMsg)
        {
            // Each call restarts a 3-second hide timer. The newest message then stays for the full
            // 3 seconds and is not hidden early by an older timer.
            Obj_TaskBox.SetActive(true);
            Obj_TaskBox.transform.FindChild("Lbl_Task").GetComponent<UILabel>().text = tishiMsg;
            if (IsInvoking("HideTaskBox"))
            {
                CancelInvoke("HideTaskBox");
            }
            Invoke("HideTaskBox", 3f);
        }
        /// <summary>
        /// Called by name through Invoke, so renaming it stops the task box from hiding.
        /// </summary>
        void HideTaskBox()
        {
            if (Obj_TaskBox.activeInHierarchy)
            {
                Obj_TaskBox.SetActive(false);
            }
        }


        /// <summary>
        /// 开始计时
        /// </summary>
        public void StartClock(int timeOut, UIClock_10900200.TimeOutEvent timeOutEvent)
        {
            Debug.Log("开启计时器  timeOut:"+timeOut);
            // A timeout of zero or less leaves the clock hidden and registers no timeout action.
            if (timeOut > 0)
            {
                Obj_TimeClock.SetActive(true);
                Obj_TimeClock.GetComponent<UIClock_10900200>().StartClock(timeOut, timeOutEvent);
            }
        }
        /// <summary>
        /// 重置计时器
        /// </summary>
        public void ResetClockTimeOutEvent()
        {
            // The reset is skipped while the clock is hidden.
            if (Obj_TimeClock.activeInHierarchy)
            {
                Obj_TimeClock.GetComponent<UIClock_10900200>().ResetTimeOutEvent();
            }
        }
         //静音计时器
        public void SetClockMute(bool state)
        {
            // The null check lets this run even if the clock object has no UIClock_10900200
            // component.
            UIClock_10900200 us = Obj_TimeClock.GetComponent<UIClock_10900200>();
            if (us != null)
            {
                us.IsMute = state;
            }
        }

        /// <summary>
        /// 播放赢或输音效
        /// </summary>
        /// <param name="winLost"></param>
        public void PlayWinLostSound(int winLost)
        {
            // The cache key includes the ".u3d" suffix here, while the other sound methods key
            // without it; each method only meets its own keys.
            string audioPath = "/Audio/Game/";
            if (winLost > 0)
            {
                audioPath += "win.u3d";
            }
            else
            {
                audioPath += "lost.u3d";
            }


            if (AudioClipMap.ContainsKey(audioPath))
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.clip = AudioClipMap[audioPath];
                Audio_Game.PlayOneShot(AudioClipMap[audioPath]);
                Audio_Game.loop = false;
                float time = 0f;
                // With a zero delay the end-of-round step runs on a later frame. On the bundle
                // path it is only scheduled once the clip has loaded.
                Invoke("DestroyWinLostObj", time);
            }
            else
            {
                CommonManager.CreateAudioFromAssetsBundleImmediate(true,
                   audioPath,
                   (AudioClip audioClip_) =>
                   {
                       Audio_Game.volume = GameSet.GameMusicVolume;
                       Audio_Game.clip = audioClip_;
                       Audio_Game.PlayOneShot(audioClip_);
                       Audio_Game.loop = false;
                       float time = 0f;
                       AudioClipMap.Add(audioPath, audioClip_);
                       Invoke("DestroyWinLostObj", time);
                   }
                   , 255u);
            }
        }
        /// <summary>
        /// 销毁输赢动画事件
        /// </summary>
        void DestroyWinLostObj()
        {
            if (Instan_WinLost != null)
            {
                m_GameManager_10900500.DestroyGameObject(Instan_WinLost);
            }


            ShowOrHideCuoPaiButtons(false);
            ShowOrHideContinueBtns(true);
            StartClock(m_GameManager_10900500.TimeTypes.BeginTime, () => { OnQuitBtnPress(); });
        }

        /// <summary>
        /// 播放游戏开始音效
        /// </summary>
        public void PlayStartSound()
        {
            // Cached under the path without ".u3d" but loaded from the bundle with it.
            string pathstring = "/Audio/Game/Effect/start";
            //直接从资源中加载
            if (AudioClipMap.ContainsKey(pathstring))
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.clip = AudioClipMap[pathstring];
                Audio_Game.PlayOneShot(AudioClipMap[pathstring]);
                Audio_Game.loop = false;
                Audio_Game.Play();
            }
            else//从Bundle中去加载
            {
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, pathstring + ".u3d",
                    (AudioClip audioClip_) =>
                    {
                        Audio_Game.volume = GameSet.GameMusicVolume;
                        Audio_Game.clip = audioClip_;
                        Audio_Game.PlayOneShot(audioClip_);
                        AudioClipMap.Add(pathstring, audioClip_);
                        Audio_Game.loop = false;
                        Audio_Game.Play();
                    },
                    255u);
            }
        }

        /// <summary>
        /// 播放庄家动画
        /// </summary>
        public void PlayZhuangImgMoveAnimation(int zhuangDirection)
        {
            // Only directions 0, 1 and 2 are accepted; any other value returns without moving or
            // showing anything.
            if (zhuangDirection > 2 || zhuangDirection < 0)
            {
                return;
            }
            // Moved back to the start point first, so the 1-second iTween move always begins from
            // the same place.
            Obj_ZhuangImg.transform.position = ObjZhuangOriginPos;
            Vector3 movePosition = PlayerGroups[zhuangDirection].Obj_Zhuang.transform.position;
            iTween.MoveTo(Obj_ZhuangImg, movePosition, 1.0f);
            // The end event is scheduled with zero delay, so it does not wait for the 1-second
            // move.
            Invoke("PlayZhuanbgImgMoveEndAnimationEvent", 0f);
        }
        /// <summary>
        /// Hides the badge and marks the banker seat, which comes from ZhuangStation mapped to a
        /// view index rather than from the direction passed in.
        /// </summary>
        void PlayZhuanbgImgMoveEndAnimationEvent()
        {
            Obj_ZhuangImg.SetActive(false);
            int viewPos = m_GameManager_10900500.GetPlayerDirectionView(m_GameManager_10900500.ZhuangStation);
            PlayerGroups[viewPos].ShowOrHideZhuangTishi(true);
            PlayerGroups[viewPos].PlayMyZhuangAudio();
        }
       
        /// <summary>
        /// 播放发牌动画
        /// </summary>
        public IEnumerator PlaySendCardAnimation()
        {
            Obj_SendCard.SetActive(true);
            GameObject cardObj = Obj_SendCard.transform.FindChild("Card").gameObject;
            cardObj.SetActive(false);
            // The moving card stays hidden for half a second after the dealer object appears.
            yield return new WaitForSeconds(0.5f);
            cardObj.SetActive(true);
            string animationNameHead = "SendCard";
            //播放发牌声音
            string pathstring = "/Audio/Game/sendcard";
            //直接从资源中加载
            if (AudioClipMap.ContainsKey(pathstring))
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.clip = AudioClipMap[pathstring];
                Audio_Game.PlayOneShot(AudioClipMap[pathstring]);
                // The dealing sound loops and is stopped only after the last card is dealt.
                Audio_Game.loop = true;
                Audio_Game.Play();
            }
            else//从Bundle中去加载
            {
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, pathstring + ".u3d",
                    (AudioClip audioClip_) =>
                    {
                        Audio_Game.volume = GameSet.GameMusicVolume;
                        Audio_Game.clip = audioClip_;
                        Audio_Game.PlayOneShot(audioClip_);
                        Audio_Game.loop = true;
                        Audio_Game.Play();
                        AudioClipMap.Add(pathstring, audioClip_);
                    },
                    255u);
            }
            
            for (int i = 0; i < 5; i++)
            {
                int len = PlayerGroups.Length;
                // Seats are dealt from the highest index down to 0, so seat 0 gets its card last
                // in each round.
                for (int j = len - 1; j >= 0; j--)
                {
                    if (PlayerGroups[j].gameObject.activeInHierarchy)
                    {
                        // Each seat has its own clip, named by seat index. Example: seat 2 uses
                        // "SendCard2_ErRenNiuNiu".
                        string animationName = animationNameHead + j + "_ErRenNiuNiu";
                        Obj_SendCard.animation[animationName].speed = 2.4f;
                        Obj_SendCard.animation.Play(animationName);
                        Obj_SendCard.animation.PlayQueued(animationName);
                        // The wait is the clip length divided by the 2.4 playback speed. Example:
                        // a 1.2-second clip gives 0.5 seconds before the card appears.
                        float waitTime = Obj_SendCard.animation.clip.length / 2.4f;
                        
                        yield return new WaitForSeconds(waitTime);
                        // Both branches show card i face down.
                        if ((i == 4) && (j == 0))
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
            Obj_SendCard.SetActive(false);

            //停止播放发牌声音
            if (Audio_Game.isPlaying)
            {
                Audio_Game.Stop();
            }
            // Reveal buttons and the swipe gesture turn on only after the last card is dealt. If
            // the ShowCardTime clock runs out, the hand is revealed automatically.
            ShowOrHideCuoPaiButtons(true);
            StartClock(m_GameManager_10900500.TimeTypes.ShowCardTime, () => { OnQuickOpenPress(); });
        }
        /// <summary>
        /// 显示经验信息
        /// </summary>
        public void ShowExpInfo()
        {
        }
        
        void OnBtnTaskPress()
        {
            
        }
        /// <summary>
        /// 点击立即亮牌
        /// </summary>
        public void OnQuickOpenPress()
        {

            // Called by the Reveal button, the swipe, and the clock timeout. Resetting the timeout
            // first stops the clock from triggering a second reveal.
            ResetClockTimeOutEvent();

            ShowOrHideCuoPaiButtons(false);

            byte tmp = PlayerGroups[0].GetCardData(4);
            // The fifth card is hidden, and DestroyOpenCard shows it again on a later frame.
            PlayerGroups[0].HideCards(4);
            Invoke("DestroyOpenCard", 0f);
        }
        /// <summary>
        /// Called by name through Invoke. It removes the reveal card object, shows seat 0's fifth
        /// card, then sends the hand through OnLiangPaiPress.
        /// </summary>
        void DestroyOpenCard()
        {
            m_GameManager_10900500.DestroyGameObject(Instan_OpenCard);
            if (PlayerGroups[0].gameObject.activeInHierarchy)
            {
                PlayerGroups[0].ShowCards(4, false);
            }
            Debug.Log("@@@@@@@@@   销毁搓牌对象");

            OnLiangPaiPress();           

        }


        /// <summary>
        /// 点击开始游戏按钮
        /// </summary>
        public void OnAgreeBtnPress()
        {
            // Start sends the same message as Continue. It also hides the Start button and the
            // clock.
            m_GameManager_10900500.SendGameData(180, 1);
            GameUIManager_10900200.Instance.UIBtn_KS.gameObject.SetActive(false);
            ResetClockTimeOutEvent();
            Obj_TimeClock.SetActive(false);
            ShowOrHideContinueBtns(false);
            ReStartGameInitUI();
        }
        /// <summary>
        /// 继续游戏
        /// </summary>
        public void OnContinuePress()
        {
            m_GameManager_10900500.SendGameData(180, 1);
            ShowOrHideContinueBtns(false);
            ReStartGameInitUI();
        }
        //换桌按钮
        public void OnChangeDeskPress()
        {

        }
        /// <summary>
        /// 点击抢庄
        /// </summary>
        public void OnQiangZhuangPress()
        {
            QiangZhuangAction(1);
        }
        /// <summary>
        /// 不抢按钮
        /// </summary>
        public void OnBuQiangPress()
        {
            QiangZhuangAction(0);
        }

        /// <summary>
        /// 抢庄动作
        /// </summary>
        void QiangZhuangAction(byte isQiang)
        {
            // Hides both banker buttons at once so a second choice cannot be sent. The flag is 1
            // for claim and 0 for pass.
            ShowOrHideQiangNtBtn(false);
            ResetClockTimeOutEvent();
            Obj_TishiNote.SetActive(false);

            NoteUserQiangNTRsp note = new NoteUserQiangNTRsp();
            note.bIsQiang = isQiang;
            note.uDeskStation = m_GameManager_10900500.MyUserInfo.iDeskStation;
            m_GameManager_10900500.SendGameData<NoteUserQiangNTRsp>(note, 180, 53);

            
        }
        /// <summary>
        /// 点击亮牌按钮
        /// </summary>
        public void OnLiangPaiPress()
        {
            

            UIBtn_SlowOpen.gameObject.SetActive(false);
            ResetClockTimeOutEvent();

            //做牌型判断
            int carSum = CanSum(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length, ref NiuCarIndexs);
            Debug.LogWarning("note:" + carSum);
            // CanSum returns the points of the two leftover cards, or -1. In C#, -1 % 10 stays -1.
            // Example: leftover points 5 and 8 give 13, then 3, so the type is 3.
            CarSumNum = carSum % 10;


            NoteKaiPaiRsp note = new NoteKaiPaiRsp(0);

            int cardType;
            // A remainder of 0 means the leftover pair also adds to a multiple of ten, which is
            // sent as type 10.
            if (CarSumNum == 0)
            {
                cardType = 10;
            }
            else
            {
                cardType = CarSumNum;
            }
            // No triple found gives CarSumNum = -1, which is sent as type 0.
            if (cardType == -1)
            {
                cardType = 0;
            }

            note.iCardType = cardType;
            note.uDeskStation = m_GameManager_10900500.MyUserInfo.iDeskStation;
            string carNtStr = string.Empty;
            string carPointStr = string.Empty;
            byte[] carNt = new byte[3];
            byte[] carPoint = new byte[2];
            // When CanSum returned -1, both arrays are sent as zeros.
            if (CarSumNum >= 0)
            {
                for (int i = 0; i < NiuCarIndexs.Length; i++)
                {
                    int value = NiuCarIndexs[i];
                    carNt[i] = m_GameManager_10900500.MyCardData[value];
                    carNtStr += carNt[i] + ",";
                }
                int pointIndex = 0;
                // Collects the two cards outside the triple, in hand order. Example: triple
                // positions {0,2,3} put cards 1 and 4 into carPoint. This relies on exactly five
                // cards, since carPoint has room for two.
                for (byte i = 0; i < 5; i++)
                {
                    bool bFlag = false;
                    for (byte j = 0; j < 3; j++)
                    {
                        if (NiuCarIndexs[j] == i)
                        {
                            bFlag = true;
                            break;
                        }
                    }

                    if (!bFlag)
                    {
                        carPoint[pointIndex] = m_GameManager_10900500.MyCardData[i];
                        carPointStr = carPointStr + carPoint[pointIndex] + ",";
                        pointIndex++;
                    }
                }
            }
            note.iCardNt = carNt;
            note.iCardPoint = carPoint;

            m_GameManager_10900500.SendGameData<NoteKaiPaiRsp>(note, 180, 60);

            Debug.Log(" @@@@@@@@@@  CarSumNum:" + CarSumNum + "  note:" + carSum + " carNTStr:" + carNtStr + " carPointStr:" + carPointStr);

            string pathstring = "/Audio/Game/Effect/liangpai";
            //直接从资源中加载
            if (AudioClipMap.ContainsKey(pathstring))
            {
                Audio_Game.volume = GameSet.GameMusicVolume;
                Audio_Game.clip = AudioClipMap[pathstring];
                Audio_Game.loop = false;
                Audio_Game.PlayOneShot(AudioClipMap[pathstring]);
            }
            else//从Bundle中去加载
            {
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, pathstring + ".u3d",
                    (AudioClip audioClip_) =>
                    {
                        Audio_Game.volume = GameSet.GameMusicVolume;
                        Audio_Game.clip = audioClip_;
                        Audio_Game.PlayOneShot(audioClip_);
                        Audio_Game.loop = false;
                        AudioClipMap.Add(pathstring, audioClip_);
                    },
                    255u);
            }
        }

        /// <summary>
        /// Plays a clip by its full bundle path and caches it under that path. Nothing plays while
        /// the join screen is up.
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
            {
                CommonManager.CreateAudioFromAssetsBundleImmediate(true,
                   audioPath,
                   (AudioClip audioClip) =>
                   {
                       // A failed load is logged and not cached, so the next call tries the bundle
                       // again.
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
                       GameUIManager_10900200.Instance.Audio_Game.Play();
                   }
                   , 255u);

            }

        }

        /// <summary>
        /// 搓牌提示
        /// </summary>
        public void OnTiShiPress()
        {
            int carSum = CommonManager_10900200.CanSum(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length, ref NiuCarIndexs);
            bool kSF = CommonManager_10900200.IsGoldBull(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);
            bool hLF = CommonManager_10900200.IsHuLu(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);
            bool zDF = CommonManager_10900200.IsFourBomb(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);
            bool wXF = CommonManager_10900200.IsWuXiaoBull(m_GameManager_10900500.MyCardData, m_GameManager_10900500.MyCardData.Length);
            // Base type is 1 to 10 from the leftover pair, with 0 mapped to 10. A hand with no
            // triple stays at -1 unless a special check below matches.
            CarSumNum = carSum % 10;
            if (CarSumNum == 0)
            {
                CarSumNum = 10;
            }

            // Special checks run in order and later ones overwrite earlier ones, so 14 wins over
            // 13, 12 and 11. Example: a hand passing both the 11 and the 12 checks shows 12.
            if (kSF)
            {
                CarSumNum = 11;
            }
            if (hLF)
            {
                CarSumNum = 12;
            }
            if (zDF)
            {
                CarSumNum = 13;
            }
            if (wXF)
            {
                CarSumNum = 14;
            }

            //搓牌不设置音效，搓牌完成后统一设置
            if (CarSumNum > 0)
            {
                byte[] carNt = new byte[3];
                for (int i = 0; i < NiuCarIndexs.Length; i++)
                {
                    int value = NiuCarIndexs[i];
                    carNt[i] = m_GameManager_10900500.MyCardData[value];
                }
                if (zDF)
                {
                    List<byte> tmp = new List<byte>(4);
                    List<byte> list = new List<byte>(4);
                    foreach (var item in m_GameManager_10900500.MyCardData)
                    {
                        list.Add(item);
                    }

                    carNt = new byte[4];

                    // Finds the first two neighbouring cards in hand order with equal GetCardBulk
                    // values, then collects every card sharing that value into carNt.
                    for (int i = 0; i < m_GameManager_10900500.MyCardData.Length - 1; i++)
                    {
                        if (CommonManager_10900200.GetCardBulk(m_GameManager_10900500.MyCardData[i], false) == CommonManager_10900200.GetCardBulk(m_GameManager_10900500.MyCardData[i + 1], false))
                        {
                            tmp.Add(m_GameManager_10900500.MyCardData[i]);
                            break;
                        }
                    }

                    carNt = list.FindAll(item => CommonManager_10900200.GetCardBulk(item, false) == CommonManager_10900200.GetCardBulk(tmp[0], false)).ToArray();

                    Debug.LogWarning(carNt[0] + "|" + carNt[1] + "|" + carNt[2] + "|" + carNt[3]);


                    PlayerGroups[0].SetCardNtUp(carNt);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    UIBtn_SlowOpen.isEnabled = true;
                }
                else if (wXF || kSF)
                {
                    // These types lift no subset, so null is passed.
                    PlayerGroups[0].SetCardNtUp(null);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    UIBtn_SlowOpen.isEnabled = true;
                }
                else if (hLF)
                {
                    byte tmp = new byte();
                    Debug.LogWarning("葫芦");

                    List<byte> list = new List<byte>(4);
                    foreach (var item in m_GameManager_10900500.MyCardData)
                    {
                        list.Add(item);
                    }

                    // Stops at the first card whose GetCardBulk value appears exactly three times
                    // in the hand, then collects those three cards.
                    foreach (var item in m_GameManager_10900500.MyCardData)
                    {
                        int rightCount = 0;
                        Debug.LogWarning("葫芦" + item);
                        for (int i = 0; i < m_GameManager_10900500.MyCardData.Length; i++)
                        {
                            if (CommonManager_10900200.GetCardBulk(m_GameManager_10900500.MyCardData[i], false) == CommonManager_10900200.GetCardBulk(item, false))
                            {
                                rightCount++;
                                Debug.LogWarning("rightCount:" + rightCount + "|              " + (CommonManager_10900200.GetCardBulk(m_GameManager_10900500.MyCardData[i], false)));
                                if (rightCount == 3)
                                {
                                    tmp = m_GameManager_10900500.MyCardData[i];
                                }

                            }
                        }
                        if (rightCount == 3)
                        {
                            break;
                        }
                    }
                    carNt = new byte[3];
                    carNt = list.FindAll(item => CommonManager_10900200.GetCardBulk(item, false) == CommonManager_10900200.GetCardBulk(tmp, false)).ToArray();

                    PlayerGroups[0].SetCardNtUp(carNt);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    UIBtn_SlowOpen.isEnabled = true;
                }
                else
                {
                    PlayerGroups[0].SetCardNtUp(carNt);
                    PlayerGroups[0].ShowNiuPai(CarSumNum);
                    UIBtn_SlowOpen.isEnabled = true;
                }
            }
            else
            {
                NoteKaiPaiRsp note = new NoteKaiPaiRsp(0);
                note.iCardType = 0;
                note.uDeskStation = m_GameManager_10900500.MyUserInfo.iDeskStation;
                m_GameManager_10900500.SendGameData<NoteKaiPaiRsp>(note, 180, 60);
            }
        }

        /// <summary>
        /// 点击退出按钮
        /// </summary>
        void OnQuitBtnPress()
        {

            // Leaving is refused while a round is running, with a half-second notice; otherwise
            // the game base's quit runs.
            if (m_GameManager_10900500.IsGameBegin)
            {

                TSingleton<UIManager>.Instance.ShowNoteMessage("正在游戏中，无法退出", 0.5f);

            }
            else
            {
                m_GameManager_10900500.GameBase_QuitGame();
            }
        }
        /// <summary>
        /// 点击设置按钮
        /// </summary>
        void OnGameSetBtnPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            CommonManager.CreateGameObjectFromAssetBundleImmediate(
                    true,
                    "/Prefab/Game/Game_Set.u3d"
                    , (GameObject go) =>
                    {
                        // The loaded panel is placed under the game UI root at zero local position
                        // and unit scale, so it fits the UI layout.
                        go.transform.parent = Parent_GameUI;
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localScale = Vector3.one;
                    }
                    , 255u);
        }
        /// <summary>
        /// 点击财富排行按钮
        /// </summary>
        void OnBankBtnPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            GameManager.Instance.GameShowRank();
        }
        /// <summary>
        /// 点击商城按钮
        /// </summary>
        void OnShopBtnPress()
        {
        }
        /// <summary>
        /// 点击游戏聊天按钮
        /// </summary>
        void OnGameChatBtnPress()
        {
            
            CommonManager.CreateAssetsFromAssetsBundleImmediate(true,
                "/Prefab/Game/Game_Chat.u3d",
                (GameObject go_) =>
                {
                    go_.transform.parent = Parent_GameUI;
                    go_.transform.localPosition = Vector3.zero;
                    go_.transform.localScale = Vector3.one;
                },
                GameManager.Instance.CurrentRoomInfo.uNameID,
                true);
        }

        /// <summary>
        /// 计算牌型的牛数
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="carIndexs"></param>
        /// <returns></returns>
        public int CanSum(byte[] iCardList, int iCardCount, ref byte[] carIndexs)
        {
            int total = CountPoint(iCardList, iCardCount);
            // carIndexs is always a fresh zeroed array, so a -1 result leaves indices {0,0,0}.
            carIndexs = new byte[3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = i + 1; j < 4; j++)
                {
                    for (int k = j + 1; k < iCardCount; k++)
                    {
                        int carSum = GetPoint(iCardList[i]) + GetPoint(iCardList[j]) + GetPoint(iCardList[k]);
                        if (carSum == 30 || carSum == 10 || carSum == 20)
                        {
                            carIndexs[0] = (byte)i;
                            carIndexs[1] = (byte)j;
                            carIndexs[2] = (byte)k;
                            return total - carSum;
                        }
                    }
                }
            }
            return -1;
        }
	
        /// <summary>
        /// 计算手牌的总点数
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <returns></returns>
        public static int CountPoint(byte[] iCardList, int iCardCount)
        {
            int sum = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                sum += GetPoint(iCardList[i]);
            }
            return sum;
        }
        /// <summary>
        /// 计算每张牌的点值，用于计算点数相加
        /// </summary>
        /// <param name="bCard"></param>
        /// <returns></returns>
        public static int GetPoint(byte bCard)
        {
            int i = bCard & 15;
            i++;
            switch (i)
            {
                case 11: return 10;
                case 12: return 10;
                case 13: return 10;
                case 14: return 1;
                case 15: return 10;
                case 16: return 10;
            }
            return i;
        }

        /// <summary>
        /// Clears the cached singleton so the next Instance access searches the scene again rather
        /// than returning a destroyed object.
        /// </summary>
        void OnDestroy()
        {
            myInstance = null;
        }
        GameManager_10900200 m_GameManager_10900500
        {
            get { return GameManager_10900200.Instance; }
        }
        /// <summary>
        /// Lazy singleton: the first access, or any access after OnDestroy, finds the scene object
        /// with FindObjectOfType. It returns null when none exists.
        /// </summary>
        public static GameUIManager_10900200 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(GameUIManager_10900200)) as GameUIManager_10900200;
                }
                return myInstance;
            }
        }
    }
}
