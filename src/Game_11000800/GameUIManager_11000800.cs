/*
 * Runs the client screen for a betting round on a 28-cell lamp board. It turns server messages
 * into bet totals, balance, records and multipliers, sends the player's bet, repeat and cancel
 * requests, and plays the lamp run, animal animations and sounds when prizes open. HandleGameData
 * receives the network data: a join snapshot goes to UpdateGameStation and each live phase change
 * goes to UpdateGameState, both keyed by a station value where 1 allows betting, 2 opens prizes
 * and 3 settles. Opening runs through StartGame, OpenPrizeLogic, the run coroutines, PlayFlash,
 * StartAnimalAnimation and, after a delay, StopAnimalAnimation, taking prize cells from mListPrize
 * and recording highlighted cells in mLastIndex for cleanup. Listening for data starts only at the
 * end of the asset-loading coroutine launched in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game_11000800
{
    /// <summary>
    /// Scene component reached through the static Instance property; Awake stores itself there, so
    /// exactly one copy is expected in the scene.
    /// </summary>
    public class GameUIManager_11000800 : MonoBehaviour
    {
        /// <summary>
        /// 关于音源
        /// </summary>
        public AudioSource[] Audio_Game;

        /// <summary>
        /// Looping background source filled by _playBackgroundMusic; entering a betting station
        /// restarts it only when neither it nor slot 0 of Audio_Game is playing, so a long clip in
        /// slot 0 is not overlapped.
        /// </summary>
        public AudioSource Audio_GameBG;

        //转盘声音
        public AudioSource ZhuanDengSound;

        //钮扣声音
        public AudioSource BtnSound;

        //计时器声音
        public AudioSource TimeSound;

        public GameObject Game_Group;

        public GameObject PanelSecond;//二级面板

        #region UI屏幕显示部分
        //除过走马灯和玩家列表，之上的显示
        public UILabel UILb_MyName;//玩家自己昵称

        public UILabel UILb_MyMoney;//玩家自己金币

        /// <summary>
        /// Shows mAllNoteMoney; it is reset to 0 at each betting start and grows with every
        /// accepted bet, repeat or cancel message for this seat.
        /// </summary>
        public UILabel UILb_AllNoteMoney;//玩家自己总下注

        /// <summary>
        /// StartAnimalAnimation reads this text back with int.TryParse to add the second win/loss,
        /// so it must hold a plain integer or stay empty, which parses as 0.
        /// </summary>
        public UILabel UILb_LastWinLose;//玩家自己上局成绩

        /// <summary>
        /// Shown as "x" plus a multiplier only while a prize or jackpot animation runs;
        /// StopAnimalAnimation and StopCaiJinAnimation hide it again.
        /// </summary>
        public UILabel UILb_Base;//当前倍率

        public UIButton UIBtn_PD;//跑道开关

        public UIButton UIBtn_Set;//设置

        public UIButton UIBtn_Help;//帮助

        public UIButton UIBtn_Exit;//退出

        public UIButton UIBtn_Bank;//银行按钮

        public UIButton UIBtn_Switch;//下注额度选择

        public UIButton UIBtn_SwitchBet;//点击更改下注额度

        public UIButton UIBtn_Continue;//继续押注

        public UIButton UIBtn_Cancel;//取消押注

        /// <summary>
        /// Only one of UIBtn_Auto and UIBtn_CancelAuto is active at a time; both are toggled from
        /// IsAuto in OnBtnAutoPress and OnBtnAutoCancelPressDo.
        /// </summary>
        public UIButton UIBtn_Auto;//自动押注开关

        public UIButton UIBtn_CancelAuto;//自动押注开关

        /// <summary>
        /// Both handlers use the panel's world y position to pick a direction: "Up" plays only
        /// while y is below 0, and "Down" plays only while y is 0 or above.
        /// </summary>
        public UIButton UIBtn_BetUp;//下注按钮展开

        public UIButton UIBtn_BetDown;//下注按钮收回

        #endregion

        #region UI界面元素部分

        //下注面板开关
        public GameObject Obj_Bet;
        //下注按钮集
        public GameObject[] Obj_Bets;
        //总下注显示框集
        public UILabel[] UILb_TotalBets;
        //玩家自己当前下注
        public UILabel[] UILb_MyBets;
        //各区域总下注显示
        public UILabel[] UILb_MyBets_ZY;
        //概率集
        public UILabel[] UILb_MyBets_GL;
        //倍率集
        public UILabel[] UILb_Bases;

        //奖金界面
        public UICaijing UI_Caijin;

        //显示下注数
        public UILabel UILb_Switch;

        //计时器obj
        public GameObject Obj_TimeClock;
        /// <summary>
        /// Started with the same timeout and callback as the clock on Obj_TimeClock, so both show
        /// the same countdown.
        /// </summary>
        public UIClock_11000800 UICl_XiaZTimeClcok;
        /// <summary>
        /// 动画大小动画
        /// </summary>
        public GameObject[] Obj_Flash;

        /// <summary>
        /// 动物静止图片
        /// </summary>
        public GameObject[] Obj_Animal;

        /// <summary>
        /// 总动画
        /// </summary>
        public UIAnimation AnimationPlayer;

        /// <summary>
        /// Plays the "Light_2" clip for area 1 and 2 prizes and "Light_1" for the jackpot path.
        /// </summary>
        public GameObject Obj_Light;

        /// <summary>
        /// 动画闪烁背景
        /// </summary>
        public UITexture UITxt_BG;

        /// <summary>
        /// Swapped into UITxt_BG when the opened area is 4 or higher and its cell lies in the first
        /// half of the board.
        /// </summary>
        Texture UI_Game_ZS_BG;

        /// <summary>
        /// Swapped into UITxt_BG when the opened area is 4 or higher and its cell lies in the
        /// second half of the board.
        /// </summary>
        Texture UI_Game_FQ_BG;
        #endregion

        /// <summary>
        /// Hidden while UITxt_BG shows a group background and shown again in StopAnimalAnimation;
        /// null is allowed and is checked each time.
        /// </summary>
        public GameObject Obj_BG;

        Texture2D UI_Fish_BG;

        /// <summary>
        /// Receives the texture loaded from "/Images/BG/UI_Fish_BG.u3d" in the loading coroutine.
        /// </summary>
        public UITexture uiTex_FishBG;

        /// <summary>
        /// 超级链接
        /// </summary>
        public UIButton UIBtn_Super;
        #region 5个值

        /// <summary>
        /// Win/loss from the opening or snapshot message, after GoldRateSToC; when positive it is
        /// added to the balance once during the prize display and then set to 0, so the amount is
        /// not counted twice.
        /// </summary>
        int mWinLose;

        /// <summary>
        /// Second win/loss of the round; StartAnimalAnimation adds it to the shown result and, when
        /// positive, to the balance, then clears it.
        /// </summary>
        int mSecondWinLose;

        /// <summary>
        /// Jackpot multiplier from the opening message, shown by StopJsAnimation and reset to 0 at
        /// each betting start.
        /// </summary>
        int mCaiJinPoint;

        /// <summary>
        /// Client-side balance; bets subtract from it locally and wins add to it, and
        /// UpdateGameStation overwrites it from MyUserInfo.iMoney.
        /// </summary>
        long mCurMoney;
        /// <summary>
        /// Use this setter instead of assigning mCurMoney so the money label always matches the
        /// stored value.
        /// </summary>
        public long SetMoney //刷新玩家金币显示
        {
            get
            {
                return mCurMoney;
            }
            set
            {
                mCurMoney = value;
                UILb_MyMoney.text = mCurMoney.ToString();
            }
        }

        /// <summary>
        /// Sum of this player's bets in the current round; while it is above 0, exit and the bank
        /// are refused.
        /// </summary>
        int mAllNoteMoney;

        #endregion

        /// <summary>
        /// Seconds left before the bank button works again; set to 1 at each betting start and
        /// counted down in Update.
        /// </summary>
        float _forbidUseBankRestTime;

        #region 奖项

        /// <summary>
        /// Queue of board cells to open this round; UpdateGameState appends the cells, and
        /// StartGame, StopJsYsAnimation and StopLightAnimation remove them from the front.
        /// </summary>
        List<int> mListPrize = new List<int>();//开奖顺序

        /// <summary>
        /// Cells lit during the current opening, kept so StopAnimalAnimation can restore their
        /// sprites and stop their button flashes, and cleared afterwards.
        /// </summary>
        List<int> mLastIndex = new List<int>();

        int mCurPrizeIndex;

        /// <summary>
        /// Cell where the lamp currently rests; the next run starts here, and prize animations use
        /// it as the active cell.
        /// </summary>
        int mLastPrizeIndex;

        #endregion

        /// <summary>
        /// Per-area multipliers for the 12 areas, overwritten from every station snapshot and
        /// betting-phase update; RefreshBase shows them.
        /// </summary>
        static byte[] mBase = new byte[] { 2, 24, 24, 2, 4, 8, 8, 12, 12, 8, 8, 4 };

        /// <summary>
        /// Chip values chosen by mCheckIndex; replaced from the server's selectable notes in each
        /// snapshot, so the numbers here apply only until the first one arrives.
        /// </summary>
        static int[] mChips = new int[] { 100, 500, 1000, 15000, 20000 };

        /// <summary>
        /// Maps each of the 28 board cells to a bet area 0–11; for example cell 3 gives area 8 and
        /// cell 7 gives area 1. View2BetIndex and UnChangePrize read it.
        /// </summary>
        static int[] viewIndex = new int[] { 1, 8, 8, 8, 2, 9, 9, 1, 10, 10, 2, 11, 11, 11, 1, 4, 4, 4, 2, 5, 5, 1, 6, 6, 2, 7, 7, 7 };

        /// <summary>
        /// Indexed by area 0–11, in the same units as the converted server amounts.
        /// </summary>
        int[] mMyBets = new int[12];//自己已下注额

        /// <summary>
        /// Table total per area, including this player's own bets; filled from snapshots and
        /// increased by every note, repeat and cancel message.
        /// </summary>
        public int[] AllAreaNoteChip = new int[12];//桌面各区域总下注

        /// <summary>
        /// Index into mChips, cycled 0 to 4 by the switch buttons and sent as NoteKind with each
        /// bet.
        /// </summary>
        int mCheckIndex;//当前下注额度索引

        public int AllNoteChip = 0;//桌面所有人下注总金额

        /// <summary>
        /// Set once a betting station has been seen; StartGame then stops the background and slot-0
        /// sources before playing the opening sound.
        /// </summary>
        bool isShowAllUI = false;

        /// <summary>
        /// 1 allows betting (OnBtnBetPress and AutoContinueNote check it), 2 runs the prize
        /// opening, and 3 settles and requests the balance.
        /// </summary>
        public int mStation;//游戏状态

        /// <summary>
        /// Record strip, redrawn from mListRecord through ReSet.
        /// </summary>
        public UIRecord Table_Ludan;//路单

        /// <summary>
        /// Per-area hit counts shown by UpdateGL; replaced by statistics messages and increased
        /// locally by NoteMoneyStatisticsCount.
        /// </summary>
        public int[] m_PrizesCount = new int[12];

        /// <summary>
        /// Openings counted since the last statistics message; above 100 the counts and records are
        /// cleared.
        /// </summary>
        int m_CurGameCount = 0;

        /// <summary>
        /// Shared sound sequence; the PlayGameMusic coroutine iterates this same list and clears it
        /// at the end, so clearing or refilling it elsewhere changes a sequence that is still
        /// playing.
        /// </summary>
        List<AudioInfo> listAudio = new List<AudioInfo>();

        //转灯声音
        UnityEngine.AudioClip ZhandengClip;

        //动物动画的声音
        string[] AnimationAudio = new string[] {
        "/Audio/Game/OpenPrize_FeiQin.u3d",
        "/Audio/Game/Animation_JinYinSa.u3d",
        "/Audio/Game/Animation_JinYinSa.u3d",
        "/Audio/Game/OpenPrize_ZouShou.u3d",
        "/Audio/Game/Animation_YanZi.u3d",
        "/Audio/Game/Animation_GeZi.u3d",
        "/Audio/Game/Animation_KongQue.u3d",
        "/Audio/Game/Animation_LaoYin.u3d",
        "/Audio/Game/Animation_ShiZi.u3d",
        "/Audio/Game/Animation_XiongMao.u3d",
        "/Audio/Game/Animation_HouZi.u3d",
        "/Audio/Game/Animation_TuZi.u3d",
    };

        //开奖的声音
        string[] PrizeAudio = new string[] {
        "/Audio/Game/OpenPrize_FeiQin.u3d",
        "/Audio/Game/OpenPrize_JinShaYinSha.u3d",
        "/Audio/Game/OpenPrize_JinShaYinSha.u3d",
        "/Audio/Game/OpenPrize_ZouShou.u3d",
        "/Audio/Game/OpenPrize_YinXiao.u3d",
        "/Audio/Game/OpenPrize_YinXiao_1.u3d",
        "/Audio/Game/OpenPrize_FeiQin1.u3d",
        "/Audio/Game/OpenPrize_ZouShou1.u3d"
    };

        //报出动物名字的声音
        string[] PeopleAudio = new string[] {
        "/Audio/Game/People_FeiQin.u3d",
        "/Audio/Game/People_JinSa.u3d",
        "/Audio/Game/People_YinSa.u3d",
        "/Audio/Game/People_ZouShou.u3d",
        "/Audio/Game/People_YanZi.u3d",
        "/Audio/Game/People_GeZi.u3d",
        "/Audio/Game/People_KongQue.u3d",
        "/Audio/Game/People_LaoYin.u3d",
        "/Audio/Game/People_ShiZi.u3d",
        "/Audio/Game/People_XiongMao.u3d",
        "/Audio/Game/People_HouZi.u3d",
        "/Audio/Game/People_TuZi.u3d",
    };

        #region 新的参数优化

        int mBetTime = 15;

        int mLockTime = 6;

        #endregion

        /// <summary>
        /// Record of opened areas, oldest first, as area indexes from View2BetIndex rather than
        /// board cells.
        /// </summary>
        List<byte> mListRecord = new List<byte>();//记录

        /// <summary>
        /// Record icons by area; slots 1, 2 and 4–11 are loaded from bundles, and slots 0 and 3 are
        /// set to null after loading.
        /// </summary>
        public Texture[] strIcon = new Texture[12];

        /// <summary>
        /// Lamp run timing in seconds per step: in the final stretch of RunNormalPrizeListAnimation
        /// the delay goes from a1 to a2 and is held at a3 for the last steps.
        /// </summary>
        public float a1 = 0.017f;//第一阶段

        public float a2 = 0.2f;//第二阶段

        public float a3 = 0.5f;//第三阶段

        /// <summary>
        /// Fastest step delay, used as the floor while accelerating and as the fixed speed of
        /// RunBigPrizeListAnimation.
        /// </summary>
        public float Jisu = 0.016f;//普通速度

        /// <summary>
        /// Amount the step delay drops per step while accelerating; from 0.3 s the delays run 0.3,
        /// 0.25, 0.2, 0.15, 0.1, 0.05 and then stay at Jisu.
        /// </summary>
        public float JiasuSpeed = 0.05f;//加速速度

        /// <summary>
        /// Remaining-step count at which the run stops accelerating and starts to slow down; with
        /// 20, slowing starts when fewer than 20 cells remain.
        /// </summary>
        public float tep = 20;//总圈数

        /// <summary>
        /// Remaining-step count below which the step delay is held at a3 and the lamp sound plays
        /// every step.
        /// </summary>
        public float jiansuTep = 3;//减速总圈数

        /// <summary>
        /// 玩家信息
        /// </summary>

        public UserNoteInfo[] AllPlayerInfoTag = new UserNoteInfo[8];

        /// <summary>
        /// Prize cells of the current opening in message order; replaced with a new list on each
        /// opening message.
        /// </summary>
        public List<int> CurrentPrize = new List<int>();//得奖项

        /// <summary>
        /// Per-seat bet breakdowns from the user note message; note, repeat and cancel messages add
        /// to the entry whose mDeskStation matches.
        /// </summary>
        List<UserNoteInfo> mListBetInfo = new List<UserNoteInfo>();//押注信息

        /// <summary>
        /// Paths whose load has already been started through PlayMusic, so a second call during
        /// loading does not start another load.
        /// </summary>
        List<string> playMusicList = new List<string>();

        /// <summary>
        /// Loaded bundles for one-shot sounds keyed by path; OnDestroy unloads them.
        /// </summary>
        Dictionary<string, AssetBundleCreateRequest> dicPlayMusic = new Dictionary<string, AssetBundleCreateRequest>();

        /// <summary>
        /// Paths whose load has already been started through PlayGameMusic; a path stays here even
        /// if its clip fails to load.
        /// </summary>
        List<string> playGameList = new List<string>();

        /// <summary>
        /// Clips for slot 0 of Audio_Game keyed by path, so repeat plays skip the bundle load.
        /// </summary>
        public Dictionary<string, AudioClip> AudioClipMap = new Dictionary<string, AudioClip>();

        /// <summary>
        /// Loaded bundles for slot-0 sounds keyed by path; OnDestroy unloads them with their
        /// assets.
        /// </summary>
        public Dictionary<string, AssetBundleCreateRequest> listAssetBundle = new Dictionary<string, AssetBundleCreateRequest>();

        /// <summary>
        /// Gives all 8 seats an empty tag with a 12-area note array; Check2PlayEffect reads mNote
        /// on every seat, so this must run before any prize effect check.
        /// </summary>
        void InitAllPlayInfoTag()
        {
            for (int i = 0; i < 8; i++)
            {
                AllPlayerInfoTag[i] = new UserNoteInfo();
                AllPlayerInfoTag[i].mNote = new int[12];
            }
        }

        /// <summary>
        /// Set in Awake; the Instance getter falls back to a scene search while it is still null.
        /// </summary>
        static GameUIManager_11000800 myInstance;

        /// <summary>
        /// Parent for the settings and help popups; it stays null when the camera check in Awake
        /// fails.
        /// </summary>
        Transform Parent_SecondUI;

        /// <summary>
        /// Must be assigned before Start, because Start calls RefreshIconHead, which loops over it.
        /// </summary>
        [System.NonSerialized]
        public SUserBaseInfo[] DeskUsers;

        /// <summary>
        /// Records the singleton, resolves the popup parent under the game manager, and starts
        /// asset loading, which ends by starting network listening.
        /// </summary>
        void Awake()
        {
            myInstance = this;

            if (UICamera.list[0] != null)
            {
                Transform GameMain = GameManager_11000800.Instance.transform;
                Parent_SecondUI = GameMain.FindChild("UI_Game/PanelSecond/UIStretch/Group");
            }

            // Network data starts only when this coroutine ends, so textures and the lamp clip are
            // requested before any message is handled.
            StartCoroutine(LoadFuckAssets());
        }

        /// <summary>
        /// Draws this player's seat first and then every other seated user; seat numbers are
        /// iDeskStation + 1, so station 0 fills UIPlayer slot 0.
        /// </summary>
        public void RefreshIconHead()
        {
            SUserBaseInfo item = TSingleton<User>.Instance.UserInfo;
            // UpdateUIPlayer takes 1 for the boy head picture and any other value for the other
            // picture.
            byte bBoy = (byte)(item.bBoy ? 1 : 0);
            Instance.UpdateUIPlayer(item.iDeskStation + 1, true, item.szNickName, bBoy);

            for (int i = 0; i < DeskUsers.Length; i++)
            {
                item = DeskUsers[i];
                // Empty entries and this player's own entry are skipped; the player was already
                // drawn above.
                if (item != null && item.uiUserID != TSingleton<User>.Instance.UserInfo.uiUserID)
                {

                }
                else
                {
                    continue;
                }

                bBoy = (byte)(item.bBoy ? 1 : 0);
                Instance.UpdateUIPlayer(item.iDeskStation + 1, true, item.szNickName, bBoy);
            }
        }
        /// <summary>
        /// Applies the current volume settings; slot 0 of Audio_Game uses the background volume
        /// when its clip is longer than 15 seconds, the same rule PlayGameMusic uses to treat long
        /// clips as looping music.
        /// </summary>
        public void ChangeMusicVolome()
        {
            for (int i = 0; i < Audio_Game.Length; i++)
            {
                if (i == 0)
                {
                    if (Audio_Game[i].clip.length > 15)
                    {
                        Audio_Game[i].volume = GameSet.BGMusicVolume;
                    }
                    else
                    {
                        Audio_Game[i].volume = GameSet.GameMusicVolume;
                    }

                }
                else
                {
                    Audio_Game[i].volume = GameSet.GameMusicVolume;
                }
            }
            Audio_GameBG.volume = GameSet.BGMusicVolume;
            ZhuanDengSound.volume = GameSet.GameMusicVolume;
            BtnSound.volume = GameSet.GameMusicVolume;
            TimeSound.volume = GameSet.GameMusicVolume;
        }

        /// <summary>
        /// Requests the seat head textures, the record icons and the three background textures
        /// through CommonManager callbacks, then, one frame later, the lamp clip for the current
        /// room, and finally starts network listening.
        /// </summary>
        private IEnumerator LoadFuckAssets()
        {
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/Head/0_0.u3d", (tex_) => { Head0_0 = tex_; });

            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/Head/1_0.u3d", (tex_) => { Head1_0 = tex_; });

            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/LD/LD_JS.u3d", (tex_) => { strIcon[1] = tex_; });
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/LD/LD_YS.u3d", (tex_) => { strIcon[2] = tex_; });
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/LD/LD_Yan.u3d", (tex_) => { strIcon[4] = tex_; });
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/LD/LD_Ge.u3d", (tex_) => { strIcon[5] = tex_; });
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/LD/LD_Kongque.u3d", (tex_) => { strIcon[6] = tex_; });
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/LD/LD_Ying.u3d", (tex_) => { strIcon[7] = tex_; });
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/LD/LD_Lion.u3d", (tex_) => { strIcon[8] = tex_; });
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/LD/LD_Panda.u3d", (tex_) => { strIcon[9] = tex_; });
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/LD/LD_Monkey.u3d", (tex_) => { strIcon[10] = tex_; });
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/LD/LD_Rabit.u3d", (tex_) => { strIcon[11] = tex_; });

            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/BG/UI_Fish_BG.u3d", (tex_) => { uiTex_FishBG.mainTexture = tex_; });

            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/BG/UI_Game_ZS_BG.u3d", (tex_) => { UI_Game_ZS_BG = tex_; });
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, "/Images/BG/UI_Game_FQ_BG.u3d", (tex_) => { UI_Game_FQ_BG = tex_; });

            // Waits one frame between the texture requests and the remaining steps.
            yield return null;

            // Slots 0 and 3 get no icon.
            strIcon[0] = null;
            strIcon[3] = null;
            CommonManager.CreateAudioFromAssetBundleImmediate(true, "/Audio/Sound/zhuandeng.u3d", (clip) => { ZhandengClip = clip; }, GameManager.Instance.CurrentRoomInfo.uNameID);
            GameManager_11000800.Instance.GameBase_StartListenData();
        }

        /// <summary>
        /// Escape acts like the exit button, and the bank lockout timer counts down by frame time
        /// until it is no longer positive.
        /// </summary>
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnBtnGameExit();
            }

            if (_forbidUseBankRestTime > 0)
            {
                _forbidUseBankRestTime -= Time.deltaTime;
            }
        }

        /// <summary>
        /// 从a开始跑到b结束
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        IEnumerator RunBigPrizeListAnimation(int a, int b, CBDelegate OnComplete)
        {

            // Runs the lamp backwards from cell a down to cell b at fixed speed and calls
            // OnComplete once the lamp has reached b.
            bool isLoop = true;

            // Cells are kept as unbounded counters and reduced modulo 28 when used; raising a
            // above b lets the loop simply count down.
            if (a < b) a += 28;

            // Forces at least 14 steps; for a = 12 and b = 10, a becomes 40 and the lamp lights 31
            // cells, from 40 down to 10, ending on cell 10.
            if (a - b < 14) a += 28;

            // The first step waits 0.3 s, and later steps wait Jisu.
            float t = 0.3f;
            while (isLoop)
            {

                // The check runs before the body, so the pass with a == b still lights cell b
                // before the loop ends.
                if (a < b + 1) isLoop = false;

                yield return new WaitForSeconds(t);

                // Each step switches on cell a % 28.
                Obj_Flash[a % 28].SetActive(true);

                UIEntity entity = Obj_Flash[a % 28].GetComponent<UIEntity>();

                entity.Flash_Show(true);

                // Clears the cell 6 behind the head; while a counts down that is a + 6, and 28 is
                // added before the modulo.
                entity = Obj_Flash[(a + 28 + 6) % 28].GetComponent<UIEntity>();

                entity.Flash_Show(false);

                // Only starts the lamp clip when the previous one has finished, so fast steps do
                // not stack sounds.
                if (!ZhuanDengSound.isPlaying)
                {
                    ZhuanDengSound.PlayOneShot(ZhandengClip);
                }
                t = Jisu;
                a--;

            }

            if (OnComplete != null)
                OnComplete();

            yield return null;
        }

        /// <summary>
        /// 从a开始跑到b结束
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        IEnumerator RunNormalPrizeListAnimation(int a, int b, CBDelegate OnComplete)
        {
            // Runs the lamp forward from cell a to cell b, accelerating at first and slowing near
            // the end, then waits 0.2 s and calls OnComplete.
            bool isLoop = true;

            // Moves b ahead of a by at least 14 cells; for a = 3 and b = 10, b becomes 38.
            if (b < a)
            {
                b = b + 28;
                if (b - a < 14)
                    b = b + 28;
            }
            else if (b - a < 14)
            {
                b = b + 28;
            }

            // Adds five full rounds of 28; in the example b becomes 178, so 176 cells light and
            // the lamp stops on cell 178 % 28 = 10.
            b = b + 140;

            // Delay before the first step; later delays are computed at the end of each pass and
            // used on the next wait.
            float t = 0.3f;

            while (isLoop)
            {
                // Checked before the body, so the final pass with a == b still lights cell b.
                if (a > b - 1) isLoop = false;

                yield return new WaitForSeconds(t);

                Obj_Flash[a % 28].SetActive(true);

                UIEntity entity = Obj_Flash[a % 28].GetComponent<UIEntity>();

                entity.Flash_Show(true);

                // Clears the cell 6 behind the head; 28 is added before subtracting so the modulo
                // stays positive.
                entity = Obj_Flash[(a + 28 - 6) % 28].GetComponent<UIEntity>();

                entity.Flash_Show(false);

                // b - a is the number of steps still to go; from tep steps left onwards the run
                // slows down instead of speeding up.
                if (b - a < tep)
                {
                    if (b - a < jiansuTep)
                    {
                        // Mathf.Lerp clamps its factor to 1, so with the defaults the factor is
                        // 18/3 = 6 at 2 steps left and the delay is a3, 0.5 s.
                        t = Mathf.Lerp(a2, a3, (((float)tep - (float)(b - a)) / (float)jiansuTep));
                    }
                    else
                    {
                        // With the defaults, 10 steps left gives a factor of 10/17, about 0.59,
                        // and a delay of about 0.017 + 0.183 × 0.59 ≈ 0.125 s; 3 steps left gives
                        // a factor of 1, a delay of a2.
                        t = Mathf.Lerp(a1, a2, (((float)tep - (float)(b - a)) / (float)(tep - jiansuTep)));
                    }
                    // Plays the lamp clip on each of the last steps, without the isPlaying guard
                    // used in the big run.
                    if (b - a < 3)
                    {
                        ZhuanDengSound.PlayOneShot(ZhandengClip);
                    }
                }
                else
                {
                    // Acceleration phase: the delay shrinks by JiasuSpeed each step and is clamped
                    // at Jisu.
                    t -= JiasuSpeed;
                    if (t <= Jisu)
                    {
                        t = Jisu;
                    }
                }

                a++;

            }

            // Short pause on the final cell before the callback starts the next stage.
            yield return new WaitForSeconds(0.2f);

            if (OnComplete != null)
                OnComplete();

            yield return null;
        }

        /// <summary>
        /// Sets up the idle screen: background music, empty seat tags, button wiring and seat
        /// widgets, all board lamps off, static animal sprites, cleared totals and multipliers, a
        /// zero clock and seat pictures.
        /// </summary>
        void Start()
        {
            PlayBackgroundMusic("/Audio/BGM/BGM.u3d");
            InitAllPlayInfoTag();

            InitEvent();

            InitUIPlayerObj();

            UILb_Switch.text = 0.ToString();

            // All lamp cells start hidden; the run coroutines activate cells as the lamp passes.
            for (int i = 0; i < Obj_Flash.Length; i++)
            {
                Obj_Flash[i].SetActive(false);
            }

            // Puts each animal back to its static sprite by disabling the child sprite animation
            // and its sprite; StopAnimalAnimation and UpdateGameState repeat this pattern.
            for (int i = 0; i < Obj_Animal.Length; i++)
            {
                UISpriteAnimation tt = Obj_Animal[i].GetComponentInChildren<UISpriteAnimation>();
                if (null != tt)
                {
                    tt.enabled = false;
                    UISprite tempSprite = tt.gameObject.GetComponent<UISprite>();
                    if (null != tempSprite)
                    {
                        tempSprite.enabled = false;
                    }

                }
                Obj_Animal[i].GetComponent<UISprite>().enabled = true;
            }

            UILb_Base.gameObject.SetActive(false);

            mAllNoteMoney = 0;

            UILb_AllNoteMoney.text = mAllNoteMoney.ToString();

            UILb_LastWinLose.text = string.Empty;

            RefreshBase();

            UpdateBet();

            // Zero timeout with an empty callback just resets both clocks.
            StartClock(0, () => { });

            RefreshUserInfo();

            RefreshIconHead();
        }

        /// <summary>
        /// Wires every button to its handler and gives each bet object a UIXiaZhu_11000800 with its
        /// area index, which is the index later sent as AreaIndex.
        /// </summary>
        void InitEvent()
        {
            EventDelegate.Set(UIBtn_Switch.onClick, OnBtnSwitchPress);
            EventDelegate.Set(UIBtn_SwitchBet.onClick, OnBtnSwitchBetPress);

            EventDelegate.Set(UIBtn_Exit.onClick, OnBtnGameExit);
            EventDelegate.Set(UIBtn_Set.onClick, OnBtnGameSet);
            EventDelegate.Set(UIBtn_Help.onClick, OnBtnGameHelp);
            EventDelegate.Set(UIBtn_Bank.onClick, OnBtnBankPress);
            // The bank button stays hidden when the UI configuration disables the bank.
            if (!TSingleton<UIConfigMgr>.Instance.IsShowBank)
                UIBtn_Bank.gameObject.SetActive(false);

            EventDelegate.Set(UIBtn_BetUp.onClick, OnBetUpPress);
            EventDelegate.Set(UIBtn_BetDown.onClick, OnBetDownPress);

            int Len = Obj_Bets.Length;
            for (int i = 0; i < Len; i++)
            {
                Obj_Bets[i].AddComponent<UIXiaZhu_11000800>().Init(i);
            }


            EventDelegate.Set(UIBtn_Continue.onClick, OnBtnContinuePress);
            EventDelegate.Set(UIBtn_Cancel.onClick, OnBtnCancelPress);
            EventDelegate.Set(UIBtn_Super.onClick, OnSuperBtnPress);
            UIBtn_Super.gameObject.SetActive(false);
            // Bet, repeat, cancel and auto buttons start disabled; the betting station enables
            // them.
            EnabledBtn(false);
            EventDelegate.Set(UIBtn_Auto.onClick, OnBtnAutoPress);
            EventDelegate.Set(UIBtn_CancelAuto.onClick, OnBtnAutoCancelPress);
            // Starts with auto repeat off, without the click sound of the button handler.
            OnBtnAutoCancelPressDo();//自动取消
        }

        /// <summary>
        /// True when this player has a positive bet in at least one area this round.
        /// </summary>
        public bool IsBet
        {
            get
            {
                for (int i = 0; i < mMyBets.Length; i++)
                {
                    if (0 < mMyBets[i])
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Runs the lamp from the resting cell to the first prize cell, then either starts the
        /// flash and animal stage for a single prize or, for a pair of prizes whose first is area 1
        /// or 2, plays that area's show and runs the lamp backwards to the second prize.
        /// </summary>
        private void OpenPrizeLogic()
        {
            UISpriteAnimation anima = Obj_Flash[mLastPrizeIndex].GetComponent<UISpriteAnimation>();
            // Cells whose index is a multiple of 7 keep their own frame prefix; other cells pick
            // the green set in the first half of the board and the red set in the second.
            if (mLastPrizeIndex % 7 != 0)
            {
                anima.namePrefix = mLastPrizeIndex < Obj_Flash.Length / 2 ? "GreenBig_" : "RedBig_";
                anima.ResetToBeginning();
            }
            anima.enabled = true;
            // CurrentPrize[0] is the same cell that StartGame or StopJsYsAnimation has just
            // removed from the front of mListPrize.
            StartCoroutine(RunNormalPrizeListAnimation(mLastPrizeIndex, CurrentPrize[0], () =>
            {
                Debug.LogWarning("从" + mLastPrizeIndex + "到" + CurrentPrize[0] + "跑圈完毕!!!!!!!!!!!!!!!!!!!!");
                // The lamp now rests on the first prize, so later stages and the next round start
                // from here, and the cell is kept for cleanup.
                mLastPrizeIndex = CurrentPrize[0];
                mLastIndex.Add(mLastPrizeIndex);
                // A single prize goes straight to the flash stage, which calls
                // StartAnimalAnimation after three flash cycles.
                if (CurrentPrize.Count == 1)
                {
                    Debug.LogWarning("CurrentPrize.Count==1");

                    var index = View2BetIndex(CurrentPrize[0]);
                    PlayFlash();
                }
                // With two prizes the first one's players get their effect and its cell keeps
                // looping while the second prize is reached.
                if (CurrentPrize.Count == 2)
                {
                    int prizeId = View2BetIndex(CurrentPrize[0]);
                    if (CurrentPrize.Count > 0)
                    {
                        Check2PlayEffect(CurrentPrize[0]);
                    }

                    UIEntity cjf = Obj_Flash[CurrentPrize[0]].gameObject.GetComponent<UIEntity>();

                    cjf.PlayLoop();

                    // Area 1 and area 2 take the same steps and differ only in the flashed button
                    // and the animation number passed to AnimationPlayer.
                    if (prizeId == 1)
                    {
                        Debug.LogWarning(mLastPrizeIndex + "金鲨闪动画" + prizeId);
                        anima.enabled = true;
                        anima.ResetToBeginning();
                        PlayBetBtnFlash(1);
                        UILb_Base.text = "x" + mBase[prizeId];
                        UILb_Base.gameObject.SetActive(true);
                        if (0 < mWinLose)
                        {
                            UILb_LastWinLose.text = mWinLose.ToString();
                            // Adds the win once and clears it, so StartAnimalAnimation later finds
                            // mWinLose at 0 and does not add it again.
                            SetMoney = mCurMoney + mWinLose;
                            mWinLose = 0;
                        }

                        // Queues the announcement, the animation sound and the prize sound with
                        // 0.5 s, 1 s and 0.6 s gaps for the PlayGameMusic coroutine.
                        listAudio.Clear();
                        AudioInfo info;
                        info = new AudioInfo();
                        info.strAudio = PeopleAudio[prizeId];
                        info.time = 0.5f;
                        listAudio.Add(info);
                        info = new AudioInfo();
                        info.strAudio = AnimationAudio[prizeId];
                        info.time = 1;
                        listAudio.Add(info);
                        Debug.LogError("mLastPrizeIndex" + mLastPrizeIndex);
                        info = new AudioInfo();
                        info.strAudio = PrizeAudio[prizeId];
                        info.time = 0.6f;
                        listAudio.Add(info);
                        StartCoroutine(PlayGameMusic(listAudio));
                        // Animation 3 and animation 1 are both started for 6; the lamp run waits
                        // for the completion of animation 1.
                        AnimationPlayer.StartAnimation(3, 6, () => { });
                        Obj_Light.animation.Play("Light_2");
                        AnimationPlayer.StartAnimation(1, 6, () =>
                        {
                            // mListPrize[0] is now the second prize cell; StopLightAnimation
                            // removes it and moves on to the flash stage.
                            StartCoroutine(RunBigPrizeListAnimation(mLastPrizeIndex, mListPrize[0], () =>
                            {
                                UILb_MyMoney.text = GameManager_11000800.Instance.MyUserInfo.iMoney.ToString();
                                StopLightAnimation();
                            }));
                        });
                    }
                    else if (prizeId == 2)
                    {
                        PlayBetBtnFlash(2);
                        UIEntity cjf1 = Obj_Flash[CurrentPrize[0]].gameObject.GetComponent<UIEntity>();
                        cjf1.PlayLoop();
                        UILb_Base.text = "x" + mBase[prizeId];
                        UILb_Base.gameObject.SetActive(true);
                        if (0 < mWinLose)
                        {
                            UILb_LastWinLose.text = mWinLose.ToString();
                            SetMoney = mCurMoney + mWinLose;
                            mWinLose = 0;
                        }
                        listAudio.Clear();
                        AudioInfo info2;
                        info2 = new AudioInfo();
                        info2.strAudio = PeopleAudio[prizeId];
                        info2.time = 0.5f;
                        listAudio.Add(info2);
                        info2 = new AudioInfo();
                        info2.strAudio = AnimationAudio[prizeId];
                        info2.time = 1;
                        listAudio.Add(info2);
                        info2 = new AudioInfo();
                        info2.strAudio = PrizeAudio[prizeId];
                        info2.time = 0.6f;
                        listAudio.Add(info2);
                        StartCoroutine(PlayGameMusic(listAudio));
                        AnimationPlayer.StartAnimation(3, 6, () => { });
                        Obj_Light.animation.Play("Light_2");
                        AnimationPlayer.StartAnimation(2, 6, () =>
                        {
                            StartCoroutine(RunBigPrizeListAnimation(mLastPrizeIndex, mListPrize[0], () =>
                            {
                                UILb_MyMoney.text = GameManager_11000800.Instance.MyUserInfo.iMoney.ToString();
                                StopLightAnimation();
                            }));
                        });
                    }
                }
            }));
        }

        /// <summary>
        /// Starts the opening of the queued prizes: when the first cell maps to area 0, 1 or 2, it
        /// first plays animation 0 for 10 and flashes every bet button, leaving the queue for
        /// StopJsYsAnimation; otherwise it removes the cell and starts the run at once.
        /// </summary>
        public void StartGame()
        {
            if (0 < mListPrize.Count)
            {
                int index = mListPrize[0];
                int kk = View2BetIndex(index);
                // View2BetIndex gives 0 only for cells past the table, so in practice this path is
                // taken for areas 1 and 2.
                if (kk <= 2)
                {
                    PlayGameMusic(PrizeAudio[5]);
                    AnimationPlayer.StartAnimation(0, 10, () =>
                    {
                        StopJsYsAnimation();
                    });
                    for (int i = 0; i < Obj_Bets.Length; i++)
                    {
                        PlayBetBtnFlash(i);
                    }
                }
                else
                {
                    // The front cell is removed before OpenPrizeLogic, which runs to
                    // CurrentPrize[0], the same cell.
                    mListPrize.RemoveAt(0);
                    Debug.LogWarning("开始跑圈!!!!!!!!!!!!!!!!!!!!");
                    OpenPrizeLogic();
                    // Once a betting station has been seen, background and slot-0 sounds are
                    // stopped so the opening sound plays alone.
                    if (isShowAllUI)
                    {
                        Audio_GameBG.Stop();
                        Audio_Game[0].Stop();
                    }
                    PlayMusic("/Audio/Game/OpenPrize_YinXiao.u3d");
                }
            }
        }

        /// <summary>
        /// Turns the 12 area buttons and the repeat, cancel and auto buttons on or off together;
        /// the switch buttons are not affected.
        /// </summary>
        public void EnabledBtn(bool bEnabled)
        {
            for (int i = 0; i < Obj_Bets.Length; i++)
            {
                Obj_Bets[i].GetComponent<UIButton>().isEnabled = bEnabled;
            }
            UIBtn_Continue.isEnabled = bEnabled;
            UIBtn_Cancel.isEnabled = bEnabled;
            UIBtn_Auto.isEnabled = bEnabled;
        }

        /// <summary>
        /// 灯闪
        /// </summary>
        public void PlayFlash(int ViewIndex = -1)
        {
            // A negative index, the default, means the cell where the lamp rests.
            int head = ViewIndex;

            if (head < 0)
            {
                head = mLastPrizeIndex;
            }

            Obj_Flash[head].animation.wrapMode = WrapMode.Loop;
            Obj_Flash[head].animation.Play("Shan");

            // Waits three lengths of the "Shan" clip before the animal stage; with a 0.5 s clip
            // that is 1.5 s.
            float temp = Obj_Flash[head].animation.GetClip("Shan").length * 3;

            Invoke("StartAnimalAnimation", temp);
        }

        #region 动物开奖动画
        /// <summary>
        /// Shows the prize at the resting cell: player effects, the animal's sprite animation, the
        /// multiplier, flashing buttons, a background and sound sequence chosen by area, the
        /// win/loss update, and StopAnimalAnimation 12 seconds later.
        /// </summary>
        public void StartAnimalAnimation()
        {
            int head = mLastPrizeIndex;
            Debug.LogWarning("播放普通动物动画");
            // With two prizes the effects are checked for the second one, because OpenPrizeLogic
            // has already checked the first.
            if (0 < CurrentPrize.Count)
            {
                if (CurrentPrize.Count == 1)
                {
                    Check2PlayEffect(CurrentPrize[0]);
                }
                if (CurrentPrize.Count == 2)
                {
                    Check2PlayEffect(CurrentPrize[1]);
                }
            }
            Obj_Flash[head].animation.wrapMode = WrapMode.Once;
            // Swaps the static sprite for the child sprite animation and restarts it from its
            // first frame.
            Obj_Animal[head].GetComponent<UISprite>().enabled = false;
            UISpriteAnimation tt1 = Obj_Animal[head].GetComponentInChildren<UISpriteAnimation>();
            if (null != tt1)
            {
                UISprite tempSprite = tt1.gameObject.GetComponent<UISprite>();
                if (null != tempSprite)
                {
                    tempSprite.enabled = true;
                }
                tt1.enabled = true;
                tt1.ResetToBeginning();
            }
            int BetIndex = View2BetIndex(head);
            // The multiplier label uses mBase for the same area; with a multiplier of 12 the label
            // reads "x12".
            AnimationPlayer.StartAnimation(BetIndex, 12, () => { });
            UILb_Base.text = "x" + mBase[BetIndex];
            UILb_Base.gameObject.SetActive(true);
            PlayBetBtnFlash(BetIndex);
            // Areas 4 and above also light a group button and background: cells in the first half
            // of the board use group button 3 and the UI_Game_ZS_BG texture, the others group
            // button 0 and the UI_Game_FQ_BG texture.
            if (3 < BetIndex)
            {
                if (head < Obj_Flash.Length / 2)
                {
                    UITxt_BG.mainTexture = null;
                    UITxt_BG.mainTexture = UI_Game_ZS_BG;
                    PlayBetBtnFlash(3);

                    listAudio.Clear();
                    AudioInfo info;
                    info = new AudioInfo();
                    info.strAudio = PeopleAudio[BetIndex];
                    info.time = 0.8f;
                    listAudio.Add(info);
                    info = new AudioInfo();
                    info.strAudio = PeopleAudio[3];//走兽
                    info.time = 0.8f;
                    listAudio.Add(info);
                    info = new AudioInfo();
                    info.strAudio = AnimationAudio[BetIndex];
                    info.time = 1;
                    listAudio.Add(info);
                    info = new AudioInfo();
                    // Random.Range(0, 10) returns 0–9, so each of the two prize sounds is chosen
                    // half of the time.
                    info.strAudio = UnityEngine.Random.Range(0, 10) < 5 ? PrizeAudio[3] : PrizeAudio[7];
                    info.time = 0.8f;
                    listAudio.Add(info);

                    StartCoroutine(PlayGameMusic(listAudio));
                }
                else
                {
                    UITxt_BG.mainTexture = null;
                    UITxt_BG.mainTexture = UI_Game_FQ_BG;
                    PlayBetBtnFlash(0);

                    listAudio.Clear();
                    AudioInfo info;
                    info = new AudioInfo();
                    info.strAudio = PeopleAudio[BetIndex];
                    info.time = 0.8f;
                    listAudio.Add(info);
                    info = new AudioInfo();
                    info.strAudio = PeopleAudio[0];//飞禽
                    info.time = 0.8f;
                    listAudio.Add(info);
                    info = new AudioInfo();
                    info.strAudio = AnimationAudio[BetIndex];
                    info.time = 1;
                    listAudio.Add(info);
                    info = new AudioInfo();
                    info.strAudio = UnityEngine.Random.Range(0, 10) < 5 ? PrizeAudio[0] : PrizeAudio[6];
                    info.time = 0.8f;
                    listAudio.Add(info);
                    StartCoroutine(PlayGameMusic(listAudio));
                }
                UITxt_BG.gameObject.SetActive(true);
                if (Obj_BG != null)
                {
                    Obj_BG.SetActive(false);
                }
            }
            else
            {
                UITxt_BG.gameObject.SetActive(false);
                listAudio.Clear();
                AudioInfo info;
                info = new AudioInfo();
                info.strAudio = PeopleAudio[BetIndex];
                info.time = 0.5f;
                listAudio.Add(info);
                info = new AudioInfo();
                info.strAudio = AnimationAudio[BetIndex];
                info.time = 1;
                listAudio.Add(info);
                info = new AudioInfo();
                info.strAudio = PrizeAudio[BetIndex];
                info.time = 0.6f;
                listAudio.Add(info);

                StartCoroutine(PlayGameMusic(listAudio));
            }
            // Flashes the area of the first cell opened this round; with two prizes this lights
            // the first prize's button again.
            if (0 < mLastIndex.Count)
            {
                BetIndex = View2BetIndex(mLastIndex[0]);
                PlayBetBtnFlash(BetIndex);
            }
            // A positive win is shown and added once, then cleared. Otherwise the shown value
            // becomes the current label plus the second win/loss: with "0" on the label and 300
            // pending it shows 300 and adds 300 to the balance.
            if (0 < mWinLose)
            {
                UILb_LastWinLose.text = mWinLose.ToString();
                SetMoney = mCurMoney + mWinLose;
                OnBetUpPress();
                mWinLose = 0;
            }
            else
            {
                int a = 0;
                int.TryParse(UILb_LastWinLose.text, out a);
                UILb_LastWinLose.text = (a + mSecondWinLose).ToString();
                if (0 < mSecondWinLose)
                {
                    SetMoney = mCurMoney + mSecondWinLose;
                    mSecondWinLose = 0;
                }
                OnBetUpPress();
            }
            // Scheduled by method name, so renaming StopAnimalAnimation breaks this call without a
            // compile error.
            Invoke("StopAnimalAnimation", 12);
        }

        /// <summary>
        /// Restores every cell opened this round to its static animal, plain lamp and non-flashing
        /// buttons, then empties mLastIndex and hides the multiplier; it does nothing when no cell
        /// was opened.
        /// </summary>
        public void StopAnimalAnimation()
        {
            // Clearing the shared listAudio also shortens any sound sequence still playing from
            // it.
            if (mLastIndex.Count > 0)
            {
                if (0 < listAudio.Count)
                {
                    listAudio.Clear();
                }
            }
            else
            {
                return;
            }

            UITxt_BG.gameObject.SetActive(false);
            if (Obj_BG != null)
            {
                Obj_BG.SetActive(true);
            }


            // For each opened cell the static sprite comes back, the animation is stopped and its
            // lamp shows only the background.
            for (int i = 0; i < mLastIndex.Count; i++)
            {
                int head = mLastIndex[i];
                Obj_Animal[head].GetComponent<UISprite>().enabled = true;
                UISpriteAnimation tt1 = Obj_Animal[head].GetComponentInChildren<UISpriteAnimation>();
                if (null != tt1)
                {
                    UISprite tempSprite = tt1.gameObject.GetComponentInChildren<UISprite>();
                    if (null != tempSprite)
                    {
                        tempSprite.enabled = false;
                    }
                    tt1.enabled = false;
                }
                Obj_Animal[head].GetComponent<UISprite>().enabled = true;

                UIEntity flash = Obj_Flash[head].gameObject.GetComponent<UIEntity>();
                flash.OnlyShowBG();
                int BetIndex = View2BetIndex(head);
                StartCoroutine(StopBetBtnFlash(BetIndex));
                // Stops the group button (3 or 0) that StartAnimalAnimation lit for areas 4 and
                // above, using the same half-board rule.
                if (3 < BetIndex)
                {
                    StartCoroutine(StopBetBtnFlash(head < Obj_Flash.Length / 2 ? 3 : 0));
                }
            }
            // Emptying the list makes a second call return at once, so the 12-second Invoke and
            // the call at betting start do not conflict.
            mLastIndex.Clear();
            UILb_Base.gameObject.SetActive(false);
        }

        /// <summary>
        /// Restarts the "Fresh" clip from the beginning on one bet button and loops it; nBetIndex
        /// must be a valid index into Obj_Bets.
        /// </summary>
        public void PlayBetBtnFlash(int nBetIndex)
        {
            // Stops a running "Fresh" first so Play starts it again from the beginning.
            if(Obj_Bets[nBetIndex].animation.IsPlaying("Fresh")==true)
            {
                Obj_Bets[nBetIndex].animation.Stop("Fresh");
            }
            Obj_Bets[nBetIndex].animation.wrapMode = WrapMode.Loop;
            Obj_Bets[nBetIndex].animation.Play("Fresh");
        }

        /// <summary>
        /// Switches the button's animation wrap mode to Once, the counterpart of the Loop mode set
        /// by PlayBetBtnFlash, then waits 0.5 s.
        /// </summary>
        public IEnumerator StopBetBtnFlash(int nBetIndex)
        {
            Obj_Bets[nBetIndex].animation.wrapMode = WrapMode.Once;
            yield return new WaitForSeconds(0.5f);
        }

        /// <summary>
        /// 结束金鲨银鲨动画
        /// </summary>
        public void StopJsYsAnimation()
        {

            // Ends the all-button flash that StartGame started for the area 1 and 2 path.
            for (int i = 0; i < Obj_Bets.Length; i++)
            {
                StartCoroutine(StopBetBtnFlash(i));
            }
            // Removes the first prize cell here because StartGame left it queued on this path,
            // then starts the run.
            if (0 < mListPrize.Count)
            {
                int index = mListPrize[0];
                mListPrize.RemoveAt(0);
                Debug.LogWarning("开始跑圈!!!!!!!!!!!!!!!!!!!!");

                OpenPrizeLogic();

                PlayMusic("/Audio/Game/OpenPrize_YinXiao.u3d");
            }
        }
        #endregion

        #region 彩金开奖

        /// <summary>
        /// Shows the jackpot multiplier, plays "Light_1" and animation 12 for 8, and then continues
        /// in StopCaiJinAnimation.
        /// </summary>
        public void StopJsAnimation()
        {

            UILb_Base.text = "x" + mCaiJinPoint;
            UILb_Base.gameObject.SetActive(true);

            Obj_Light.animation.Play("Light_1");
            AnimationPlayer.StartAnimation(12, 8, () =>
            {
                StopCaiJinAnimation();
            });
        }

        /// <summary>
        /// Hides the multiplier and plays animations 3 and 1; StopLightAnimation follows when
        /// animation 1 completes.
        /// </summary>
        public void StopCaiJinAnimation()
        {
            UILb_Base.gameObject.SetActive(false);
            AnimationPlayer.StartAnimation(3, 6, () => { });
            AnimationPlayer.StartAnimation(1, 6, () =>
            {
                StopLightAnimation();
            });
        }

        /// <summary>
        /// Moves on to the next queued prize: removes it, makes it the resting cell, resets its
        /// alpha tween, switches the first opened cell to its animal animation and starts the flash
        /// stage.
        /// </summary>
        public void StopLightAnimation()
        {
            if (mListPrize.Count > 0)
            {
                int index = mListPrize[0];
                mListPrize.RemoveAt(0);
                // The lamp is placed on this cell directly, with no run, so PlayFlash and
                // StartAnimalAnimation work on it.
                mLastPrizeIndex = index;
                mLastIndex.Add(mLastPrizeIndex);
                // Resets and stops the fade on this cell so the lamp stays fully visible during
                // the flash.
                TweenAlpha alpha = Obj_Flash[index].GetComponent<TweenAlpha>();
                alpha.ResetToBeginning();
                alpha.enabled = false;
                // mLastIndex[0] is the first cell opened this round; this cell has just been
                // added, so the list is never empty at this point.
                if (0 < mLastIndex.Count)
                {
                    Debug.LogWarning(index + "----播金鲨 跳动画:" + mLastIndex.Count);
                    Obj_Animal[mLastIndex[0]].GetComponent<UISprite>().enabled = false;
                    UISpriteAnimation tt1 = Obj_Animal[mLastIndex[0]].GetComponentInChildren<UISpriteAnimation>();
                    if (null != tt1)
                    {
                        UISprite tempSprite = tt1.gameObject.GetComponent<UISprite>();
                        if (null != tempSprite)
                        {
                            tempSprite.enabled = true;
                        }
                        tt1.enabled = true;
                        tt1.ResetToBeginning();
                    }
                }
                PlayFlash();
            }
        }
        #endregion

        #region 记录
        public void SecondPrize(SecondPrizeData msg)
        {
        }

        /// <summary>
        /// Cell index to area through viewIndex; cells at 28 or above give area 0.
        /// </summary>
        public int View2BetIndex(int nViewIndex)
        {
            return nViewIndex < viewIndex.Length ? viewIndex[nViewIndex] : 0;
        }
        #endregion

        #region 分离

        /// <summary>
        /// Starts the loader by name, so the coroutine method name must stay _playBackgroundMusic.
        /// </summary>
        public void PlayBackgroundMusic(string audioPath)
        {
            StartCoroutine("_playBackgroundMusic", audioPath);
        }
        /// <summary>
        /// Unpacks the room's bundle for the path, plays its main clip on the background source in
        /// a loop at background volume, and unloads the bundle with false so the loaded clip stays
        /// usable.
        /// </summary>
        IEnumerator _playBackgroundMusic(string path)
        {
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, path));
            yield return assets;
            AudioClip audioClip = assets.assetBundle.mainAsset as AudioClip;
            Audio_GameBG.clip = audioClip;
            Audio_GameBG.volume = GameSet.BGMusicVolume;
            Audio_GameBG.loop = true;
            Audio_GameBG.Play();
            assets.assetBundle.Unload(false);

            Debug.Log("play music PlayBackgroundMusic:" + path + "   end========================");
        }

        /// <summary>
        /// Loads a one-shot clip, caches its bundle under the path and plays it on the first idle
        /// source from slot 1 upwards; when all those sources are busy the clip is not played.
        /// </summary>
        IEnumerator _playMusic(string path)
        {
            // Another load of the same path may have finished while this one waited to start; the
            // cached bundle is then used and no second copy is kept.
            if (dicPlayMusic.ContainsKey(path))
            {
                yield break;
            }
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, path));
            yield return assets;
            if (assets.assetBundle == null)
            {
                throw new Exception("AssetBundleCreateRequest assetbundle is nil ===========");
            }
            // The bundle is kept loaded, not unloaded, so PlayMusic can read its clip again
            // without unpacking.
            dicPlayMusic[path] = assets;

            AudioClip audioClip = assets.assetBundle.mainAsset as AudioClip;
            // Slot 0 is left alone because PlayGameMusic owns it.
            for (int i = 1; i < Audio_Game.Length; i++)
            {
                if (!Audio_Game[i].isPlaying)
                {
                    Audio_Game[i].PlayOneShot(audioClip, GameSet.GameMusicVolume);
                    Debug.Log("play music audioPath:" + path + "音量大小:  " + GameSet.GameMusicVolume);
                    break;
                }
            }
        }

        /// <summary>
        /// Plays a one-shot sound: it uses the cached bundle when present, otherwise starts one
        /// load. A call made while that load is still running neither plays nor loads again; the
        /// load itself plays the clip once it is done.
        /// </summary>
        public void PlayMusic(string audioPath)
        {
            if (dicPlayMusic.ContainsKey(audioPath))
            {
                AssetBundleCreateRequest assets = dicPlayMusic[audioPath];
                AudioClip audioClip = assets.assetBundle.mainAsset as AudioClip;
                for (int i = 1; i < Audio_Game.Length; i++)
                {
                    if (!Audio_Game[i].isPlaying)
                    {
                        Audio_Game[i].PlayOneShot(audioClip, GameSet.GameMusicVolume);
                        Debug.Log("play music audioPath:" + audioPath + "音量大小:  " + GameSet.GameMusicVolume + "clip:" + audioClip);
                        break;
                    }
                }

            }
            else if (!playMusicList.Contains(audioPath))
            {
                // Marks the path before starting the coroutine so repeated calls in the same frame
                // start only one load.
                playMusicList.Add(audioPath);
                StartCoroutine("_playMusic", audioPath);
            }
            Debug.Log("play music audioPath:" + audioPath + "   end========================");
        }

        /// <summary>
        /// Loads a clip for slot 0 of Audio_Game, caches it in AudioClipMap and plays it, replacing
        /// whatever slot 0 was playing.
        /// </summary>
        IEnumerator _playGameMusic(string path)
        {
            if (listAssetBundle.ContainsKey(path))
            {
                yield break;
            }

            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, path));
            yield return assets;

            if (assets.assetBundle == null)
            {
                throw new Exception("AssetBundleCreateRequest assetbundle is nil ===========");
            }

            AudioClip audioClip = assets.assetBundle.mainAsset as AudioClip;

            // A bundle without an AudioClip is logged and dropped; its path stays in playGameList,
            // so later PlayGameMusic calls for it do nothing.
            if (null == audioClip)
            {
                Debug.LogError(path + " error!");
                yield break;
            }

            // Cached before playing; OnDestroy unloads this bundle with its assets.
            listAssetBundle[path] = assets;
            Audio_Game[0].Stop();
            Audio_Game[0].clip = audioClip;
            Audio_Game[0].loop = false;
            Audio_Game[0].volume = GameSet.GameMusicVolume;
            Debug.Log("PlayGameMusic audioPath:音量大小:  " + GameSet.GameMusicVolume);
            // Clips longer than 15 seconds count as music: they loop and use the background
            // volume, and ChangeMusicVolome uses the same test.
            if (audioClip.length > 15)
            {
                Audio_Game[0].loop = true;
                Audio_Game[0].volume = GameSet.BGMusicVolume;
            }
            Audio_Game[0].Play();
            // Dictionary.Add throws on a duplicate key; the ContainsKey check at the top and the
            // playGameList guard in PlayGameMusic keep each path to one entry.
            AudioClipMap.Add(path, audioClip);
        }

        /// <summary>
        /// Releases every cached sound bundle with true, which also frees the clips loaded from
        /// them, and stops all coroutines so no load finishes after the caches are gone.
        /// </summary>
        void OnDestroy()
        {
            playGameList.Clear();
            playMusicList.Clear();
            foreach (var item in listAssetBundle)
            {
                item.Value.assetBundle.Unload(true);
            }
            foreach (var item in dicPlayMusic)
            {
                item.Value.assetBundle.Unload(true);
            }
            dicPlayMusic.Clear();
            listAssetBundle.Clear();
            StopAllCoroutines();
        }

        /// <summary>
        /// Plays a clip on slot 0 of Audio_Game: a cached clip restarts at once with the same
        /// 15-second loop rule as the loader; an uncached path starts one load that plays it when
        /// done.
        /// </summary>
        public void PlayGameMusic(string audioPath)
        {
            Debug.Log("播放音效提醒====================================PlayGameMusic");
            if (AudioClipMap.ContainsKey(audioPath))
            {
                Audio_Game[0].Stop();
                Audio_Game[0].clip = AudioClipMap[audioPath];
                Audio_Game[0].loop = false;
                Audio_Game[0].volume = GameSet.GameMusicVolume;
                if (AudioClipMap[audioPath].length > 15)
                {
                    Audio_Game[0].loop = true;
                    Audio_Game[0].volume = GameSet.BGMusicVolume;
                }
                Debug.Log("PlayGameMusic audioPath:音量大小:  " + GameSet.GameMusicVolume);
                Audio_Game[0].Play();
            }
            else if (!playGameList.Contains(audioPath))
            {
                // Recorded before the load starts, so repeated requests while loading are ignored
                // and do not queue.
                playGameList.Add(audioPath);
                StartCoroutine("_playGameMusic", audioPath);
            }
        }

        public void StopGameMusic()
        {
            if (Audio_Game[0].isPlaying)
            {
                Audio_Game[0].Stop();
            }
        }

        #endregion

        /// <summary>
        /// Plays each entry of the list in turn on slot 0, waiting the entry's time before the
        /// next, and empties the list at the end; each new entry replaces the sound before it.
        /// </summary>
        public IEnumerator PlayGameMusic(List<AudioInfo> listAudio)
        {
            for (int i = 0; i < listAudio.Count; i++)
            {
                PlayGameMusic(listAudio[i].strAudio);
                yield return new WaitForSeconds(listAudio[i].time);
            }
            // Callers pass the shared listAudio field, so this clears the same list they fill.
            listAudio.Clear();
        }
        #region 计时器
        /// <summary>
        /// Starts both countdowns with the same timeout and callback and makes the betting clock
        /// visible.
        /// </summary>
        public void StartClock(int timeOut, UIClock_11000800.TimeOutEvent timeOutEvent)
        {
            Obj_TimeClock.GetComponent<UIClock_11000800>().StartClock(timeOut, timeOutEvent);
            UICl_XiaZTimeClcok.gameObject.SetActive(true);
            UICl_XiaZTimeClcok.StartClock(timeOut, timeOutEvent);
        }

        public void StopClock()
        {
            if (Obj_TimeClock.activeInHierarchy)
            {
                Debug.LogError("暂时注释，需要修复");
            }
        }

        #endregion

        #region 其他玩家押注

        /// <summary>
        /// Parses the user note payload: a 4-byte integer count, then packed UserNoteInfo records
        /// that replace mListBetInfo. A payload of 4 bytes or less, or one that is not a byte
        /// array, is ignored.
        /// </summary>
        public void OnUserNotInfo(object data)
        {
            byte[] mainMsg = data as byte[];

            if (mainMsg == null || mainMsg.Length <= 4)
            {
                return;
            }

            int mUserCount = System.BitConverter.ToInt32(mainMsg, 0);

            // Everything after the 4-byte count is parsed as records; a 100-byte payload gives 96
            // bytes of records.
            int infolen = mainMsg.Length - 4;
            byte[] mainInfo = new byte[infolen];

            Array.Copy(mainMsg, 4, mainInfo, 0, infolen);
            mListBetInfo.Clear();
            mListBetInfo = DataParse.ByteListToStructList<UserNoteInfo>(mainInfo);

            UIBtn_Super.gameObject.SetActive(true);

            Debug.LogError("暂时注释，需要修复");
        }

        void OnSuperBtnPress()
        {
            Debug.LogError("暂时注释，需要修复");
        }
        #endregion

        #region btnFun
        void OnBtn_NULL()
        {
            // do nothing 
        }

        /// <summary>
        /// Refuses to leave while this player has bets in the round; otherwise it asks for
        /// confirmation and quits the game on yes.
        /// </summary>
        void OnBtnGameExit()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            if (0 < mAllNoteMoney)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("您已经下注！请等待开奖后再退出！", 0.5f);
                return;
            }
            ShowBoxData showbox = new ShowBoxData();
            showbox.message = TextManager.GetTextByKey("11000108_Message");
            showbox.title = TextManager.GetTextByKey("11000108_Tips");
            showbox.actionYes = () =>
            {
                GameManager_11000800.Instance.GameBase_QuitGame();
            };
            showbox.isShowNo = true;
            TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(showbox, (ui) =>
            {
                // Moves the dialog's parent hierarchy to the "UI" layer once it is created.
                NGUITools.SetChildLayer(ui.gameObject.transform.parent, LayerMask.NameToLayer("UI"));
            });
        }

        /// <summary>
        /// Creates the settings prefab under the popup parent at local origin and unit scale.
        /// </summary>
        void OnBtnGameSet()
        {
            SoundManager.Instance.PlaySound("ButtonClick");

            CommonManager.CreateGameObjectFromAssetBundleImmediate(
                true, "/Prefab/Game/Game_Set.u3d", (go) =>
                {
                    go.transform.parent = Parent_SecondUI;

                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                });
        }

        /// <summary>
        /// Loads the help prefab from the room's bundle, places it under the popup parent at local
        /// origin and unit scale, and unloads the bundle with false so the new instance keeps its
        /// assets.
        /// </summary>
        void OnBtnGameHelp()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            AssetBundle bundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/Game/Game_Help.u3d"));
            GameObject prefab = GameObject.Instantiate(bundle.mainAsset) as GameObject;
            prefab.transform.parent = Parent_SecondUI;

            prefab.transform.localPosition = Vector3.zero;
            prefab.transform.localScale = Vector3.one;
            bundle.Unload(false);
        }

        /// <summary>
        /// Cycles the chip index through mChips and wraps to 0; from index 4 the next press gives
        /// index 0 and shows mChips[0].
        /// </summary>
        void OnBtnSwitchPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            mCheckIndex++;
            if (mChips.Length <= mCheckIndex)
            {
                mCheckIndex = 0;
            }
            UILb_Switch.text = mChips[mCheckIndex].ToString();
        }

        /// <summary>
        /// Same cycling as OnBtnSwitchPress, and it also changes the button icon to the sprite
        /// named "UI_Game_CM_" plus the index, so sprites 0 to 4 must exist in the atlas.
        /// </summary>
        void OnBtnSwitchBetPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            mCheckIndex++;
            if (mChips.Length <= mCheckIndex)
            {
                mCheckIndex = 0;
            }
            UILabel caption = UIBtn_SwitchBet.GetComponentInChildren<UILabel>();
            if (null != caption)
            {
                caption.text = mChips[mCheckIndex].ToString();
            }
            string iconStr = "UI_Game_CM_" + mCheckIndex;
            UISprite icon = UIBtn_SwitchBet.GetComponentInChildren<UISprite>();
            icon.spriteName = iconStr;
            UIBtn_SwitchBet.normalSprite = iconStr;
        }

        /// <summary>
        /// Opens the bank view only when the one-second lockout after the betting start has passed
        /// and this player has no bet in the round.
        /// </summary>
        void OnBtnBankPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            if (_forbidUseBankRestTime > 0)
            {
                return;
            }

            if (0 < mAllNoteMoney)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("GameYaFenXiaZhuBankTip"), 0.5f);
                return;
            }

            GameManager.Instance.GameShowRank();
        }

        /// <summary>
        /// Auto repeat flag; when set, AutoContinueNote sends a repeat request at each betting
        /// start.
        /// </summary>
        bool IsAuto;

        /// <summary>
        /// Set to false at each betting start and to true at settlement.
        /// </summary>
        public bool isLockZXZFlag;

        /// <summary>
        /// True after a snapshot joined during the opening, so the next settlement update skips
        /// redrawing the records and hit counts.
        /// </summary>
        bool isReshowrecord;

        /// <summary>
        /// Turns auto repeat on and shows the cancel button in place of the auto button.
        /// </summary>
        void OnBtnAutoPress()
        {

            SoundManager.Instance.PlaySound("ButtonClick");
            IsAuto = true;
            UIBtn_Auto.gameObject.SetActive(!IsAuto);
            UIBtn_CancelAuto.gameObject.SetActive(IsAuto);
        }

        void OnBtnAutoCancelPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            OnBtnAutoCancelPressDo();
        }

        /// <summary>
        /// Turns auto repeat off and restores the buttons; InitEvent calls this without the click
        /// sound.
        /// </summary>
        void OnBtnAutoCancelPressDo()
        {
            IsAuto = false;
            UIBtn_Auto.gameObject.SetActive(!IsAuto);
            UIBtn_CancelAuto.gameObject.SetActive(IsAuto);
        }

        /// <summary>
        /// Each Auto2Bet method places one chip of the current size on a fixed area through
        /// OnBtnBetPress.
        /// </summary>
        void Auto2Bet()
        {
            OnBtnBetPress(0, 1);
        }
        void Auto2Bet1()
        {
            OnBtnBetPress(1, 1);
        }
        void Auto2Bet2()
        {
            OnBtnBetPress(2, 1);
        }
        void Auto2Bet3()
        {
            OnBtnBetPress(3, 1);
        }
        void Auto2Bet4()
        {
            OnBtnBetPress(4, 1);
        }
        void Auto2Bet5()
        {
            OnBtnBetPress(5, 1);
        }
        void Auto2Bet6()
        {
            OnBtnBetPress(6, 1);
        }
        void Auto2Bet7()
        {
            OnBtnBetPress(7, 1);
        }
        void Auto2Bet8()
        {
            OnBtnBetPress(8, 1);
        }
        void Auto2Bet9()
        {
            OnBtnBetPress(9, 1);
        }
        void Auto2Bet10()
        {
            OnBtnBetPress(10, 1);
        }
        void Auto2Bet11()
        {
            OnBtnBetPress(11, 1);
        }

        /// <summary>
        /// Sends a bet of nFlag chips of the current size for an area, only during the betting
        /// station. A flag of 0 or less asks to take chips back and is refused when the area holds
        /// less than one chip.
        /// </summary>
        public void OnBtnBetPress(int index, int nFlag)
        {
            Debug.LogError("下注: " + index);
            SoundManager.Instance.PlaySound("ButtonClick");
            if (mStation != 1)
            {
                return;
            }

            // For example, with a 1000 chip and 500 on the area, a flag of -1 is refused; with
            // 2000 on the area it sends -1000.
            if (nFlag <= 0 && mMyBets[index] < mChips[mCheckIndex])
            {
                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = index;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            // The amount is signed: flag 1 with a 500 chip sends 500, flag -1 sends -500. The
            // balance changes only when the server echoes the note back.
            data.NoteMoney = nFlag * mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBetUpPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            if (Obj_Bet.transform.position.y < 0)
            {
                Obj_Bet.animation.Play("Up");
            }
        }

        void OnBetDownPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            if (0 <= Obj_Bet.transform.position.y)
            {
                Obj_Bet.animation.Play("Down");
            }
        }

        /// <summary>
        /// Fixed-area bet handlers: each sends one chip of the current size for its area during
        /// betting, with no take-back check; only this one plays the click sound.
        /// </summary>
        void OnBtnBet0Press()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 0;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet1Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 1;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet2Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 2;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet3Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 3;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet4Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 4;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet5Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 5;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet6Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 6;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet7Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 7;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet8Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 8;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet9Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 9;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet10Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 10;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }

        void OnBtnBet11Press()
        {
            if (mStation != 1)
            {

                return;
            }

            NoteMoneyData data = new NoteMoneyData();
            data.AreaIndex = 11;
            data.nDeskStation = GameManager_11000800.Instance.MyUserInfo.iDeskStation;
            data.NoteKind = mCheckIndex;
            data.NoteMoney = mChips[mCheckIndex];
            GameManager_11000800.Instance.SendGameData(data, USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE);
        }
        /// <summary>
        /// Asks the server to repeat the previous bets; the reply arrives as
        /// ASS_PLAYER_CONTINUE_NOTE and updates the totals there.
        /// </summary>
        void OnBtnContinuePress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            GameManager_11000800.Instance.SendGameData(USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_CONTINUE_NOTE);
        }
        /// <summary>
        /// Asks the server to cancel this round's bets; the reply arrives as
        /// ASS_PLAYER_CANCEL_NOTE.
        /// </summary>
        void OnBtnCancelPress()
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            GameManager_11000800.Instance.SendGameData(USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_CANCEL_NOTE);
        }

        /// <summary>
        /// Sends a repeat request at a betting start only while auto repeat is on and the station
        /// is 1.
        /// </summary>
        void AutoContinueNote()
        {
            Debug.LogError("自动押注日志:===============================:");
            if (!IsAuto || mStation != 1)
            {
                Debug.LogError("自动押注日志:return===============================:auto:" + IsAuto + " Station:" + mStation);
                return;
            }
            GameManager_11000800.Instance.SendGameData(USER_ASS_CMD.GAME_NETWORK_MAIN, (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_CONTINUE_NOTE);
        }
        #endregion

        #region 数据
        //游戏状态
        public void UpdateGameStation(byte[] mainMsg)
        {
            // The common header gives the station; the full message is then parsed again as the
            // struct for that station.
            GameStation_Head head = DataParse.BytesToStruct<GameStation_Head>(mainMsg);
            mStation = (int)head.bStation;
            
            // The balance is first taken from the player's stored money; the betting and opening
            // branches then subtract bets already placed.
            SetMoney = GameManager_11000800.Instance.MyUserInfo.iMoney;
            Debug.LogError("mStation::::::::" + mStation);
            if (mStation == 1) { //下注状态
                // Betting snapshot: it loads multipliers, chips, own and table bets, the record
                // ring, the clock, the jackpot state, audio and buttons, so a player who joins
                // mid-round sees the current round.
                GameManager_11000800.Instance.HasReceiveConfigData = true;
                SetMoney = GameManager_11000800.Instance.MyUserInfo.iMoney;
                // Money arrays go through GoldRateSToCArray before use, matching the single
                // amounts converted with GoldRateSToC elsewhere.
                GameStateData_Note msg = DataParse.BytesToStruct<GameStateData_Note>(mainMsg);
                CommonManager.GoldRateSToCArray(msg.SelfAreaNotes);
                CommonManager.GoldRateSToCArray(msg.AreaNotes);
                CommonManager.GoldRateSToCArray(msg.iCanSelectNotes);
                CommonManager.GoldRateSToCArray(msg.mHandselData);

                AnimationPlayer.StopAnimation();
                // Copies only as many values as the local arrays hold: 12 multipliers and 5 chips.
                Array.Copy(msg.iNotePoint, mBase, mBase.Length);
                RefreshBase();
                Array.Copy(msg.iCanSelectNotes, mChips, mChips.Length);
                UILabel caption = UIBtn_SwitchBet.GetComponentInChildren<UILabel>();
                if (null != caption)
                {
                    caption.text = mChips[mCheckIndex].ToString();
                }

                // Copied as the totals, not added, replacing whatever the client had.
                Array.Copy(msg.SelfAreaNotes, mMyBets, mMyBets.Length);
                Array.Copy(msg.AreaNotes, AllAreaNoteChip, AllAreaNoteChip.Length);
                UpdateBet();
                mListRecord.Clear();
                int BetIndex = 255;
                // The record data is a ring, and mCurRecordIndex is its newest slot; reading
                // starts one slot after it, at the oldest.
                int index = (msg.mCurRecordIndex + 1) % msg.mRecordData.Length;
                // Fixed after the start index is computed. For -1, the start is (−1 + 1) % len = 0
                // and the end becomes len − 1, so the whole ring is read in order.
                if (msg.mCurRecordIndex < 0) { msg.mCurRecordIndex = msg.mRecordData.Length - 1; }
                // For len 5, newest slot 1 and data [a, b, 255, c, d], slots 2, 3, 4 and 0 are
                // visited with 255 skipped, giving c, d, a, then b below.
                while (index != msg.mCurRecordIndex)
                {
                    BetIndex = msg.mRecordData[index];
                    if (BetIndex != 255)
                    {
                        mListRecord.Add((byte)View2BetIndex(BetIndex));
                        Debug.LogError("-----------mListRecord = " + mListRecord);
                    }
                    index = (index = ((index + 1) % msg.mRecordData.Length));
                }
                // The newest slot is added last, so mListRecord ends with the latest result.
                BetIndex = msg.mRecordData[msg.mCurRecordIndex];
                if (BetIndex != 255)
                {
                    mListRecord.Add((byte)View2BetIndex(BetIndex));
                }
                Table_Ludan.ReSet(mListRecord);

                // The server tick is divided by 1000 for the clock, so 14500 becomes a 14-unit
                // timeout.
                StartClock(msg.iLeftTick / 1000, () => { });
                // Bets already placed are shown and, when smaller than the stored money, taken off
                // the shown balance.
                if (0 < msg.SelfTotalNotes)
                {
                    if (msg.SelfTotalNotes < GameManager_11000800.Instance.MyUserInfo.iMoney)
                    {
                        SetMoney = mCurMoney - msg.SelfTotalNotes;
                        RefreshUserInfo();
                    }
                    mAllNoteMoney = msg.SelfTotalNotes;
                    UILb_AllNoteMoney.text = mAllNoteMoney.ToString();
                }

                UI_Caijin.StatUpdate(msg.mHandselData, msg.mHandselCount, msg.mLastHandsel, msg.iLeftTick);

                GameManager_11000800.Instance.GameBase_HideGameLoadingScene();

                // Turns on the audio sources, marks the full UI as shown and starts background
                // music only when nothing is playing on it or slot 0.
                Audio_GameBG.enabled = true;
                Audio_Game[0].enabled = true;
                Audio_Game[1].enabled = true;
                Audio_Game[2].enabled = true;
                ZhuanDengSound.enabled = true;

                isShowAllUI = true;

                if (!Audio_GameBG.isPlaying && !Audio_Game[0].isPlaying)
                {
                    Audio_GameBG.Play();
                }

                EnabledBtn(true);
                OnBetUpPress();
            }


            else if (mStation == 2)// 开奖状态
            {
                // Opening snapshot: instead of running the lamp, it places the lamp on the
                // previous prize cell and goes straight to the animal stage with the received
                // win/loss.
                GameStateData_OpenPrize msg = DataParse.BytesToStruct<GameStateData_OpenPrize>(mainMsg);
                msg.iWinLose = CommonManager.GoldRateSToC(msg.iWinLose);
                CommonManager.GoldRateSToCArray(msg.SelfAreaNotes);
                CommonManager.GoldRateSToCArray(msg.AreaNotes);
                CommonManager.GoldRateSToCArray(msg.iCanSelectNotes);
                CommonManager.GoldRateSToCArray(msg.mHandselData);
                // Multipliers, chips, bets and the record ring are loaded the same way as in the
                // betting snapshot.
                Array.Copy(msg.iNotePoint, mBase, mBase.Length);
                RefreshBase();
                Array.Copy(msg.iCanSelectNotes, mChips, mChips.Length);
                UILabel caption = UIBtn_SwitchBet.GetComponentInChildren<UILabel>();
                if (null != caption)
                {
                    caption.text = mChips[mCheckIndex].ToString();
                }

                Array.Copy(msg.SelfAreaNotes, mMyBets, mMyBets.Length);
                Array.Copy(msg.AreaNotes, AllAreaNoteChip, AllAreaNoteChip.Length);
                UpdateBet();
                mListRecord.Clear();
                int BetIndex = 255;
                int index = (msg.mCurRecordIndex + 1) % msg.mRecordData.Length;
                if (msg.mCurRecordIndex < 0) { msg.mCurRecordIndex = msg.mRecordData.Length - 1; }
                while (index != msg.mCurRecordIndex)
                {
                    BetIndex = msg.mRecordData[index];
                    if (BetIndex != 255)
                    {
                        mListRecord.Add((byte)View2BetIndex(BetIndex));
                    }
                    index = (index = ((index + 1) % msg.mRecordData.Length));
                }

                BetIndex = msg.mRecordData[msg.mCurRecordIndex];
                if (BetIndex != 255)
                {
                    mListRecord.Add((byte)View2BetIndex(BetIndex));
                }
                Table_Ludan.ReSet(mListRecord);
                // Makes the next settlement update skip redrawing the records already drawn here.
                isReshowrecord = true;//重新显示记录
                // The prize is added to mListRecord after ReSet, so it is drawn only on a later
                // ReSet.
                InsertRecordIterm((byte)View2BetIndex(msg.PrePrizeIndex));
                mLastPrizeIndex = msg.PrePrizeIndex;
                mLastIndex.Add(mLastPrizeIndex);
                Debug.LogWarning(mLastPrizeIndex);
                // Shows the cell and stops its fade so it stays visible during the animal stage.
                Obj_Flash[mLastPrizeIndex].SetActive(true);
                TweenAlpha aaaaa = Obj_Flash[mLastPrizeIndex].GetComponent<TweenAlpha>();
                aaaaa.enabled = false;
                mWinLose = msg.iWinLose;
                // mWinLose is set just before this call, so the win is shown and added to the
                // balance inside StartAnimalAnimation.
                StartAnimalAnimation();
                StartClock(0, () => { });
                if (0 < msg.SelfTotalNotes)
                {
                    if (msg.SelfTotalNotes < GameManager_11000800.Instance.MyUserInfo.iMoney)
                    {
                        SetMoney = mCurMoney - msg.SelfTotalNotes;
                        RefreshUserInfo();
                    }
                    mAllNoteMoney = msg.SelfTotalNotes;
                    UILb_AllNoteMoney.text = mAllNoteMoney.ToString();
                }

                UI_Caijin.EndUpdate(msg.mLastHandsel);
            }
            else if (mStation == 3)//结算状态
            {
                Debug.Log("结算结算结算结算");
                // Settlement snapshot: same as the opening snapshot, but no record is added and
                // the balance is not reduced by bets already placed.
                GameStateData_Account msg = DataParse.BytesToStruct<GameStateData_Account>(mainMsg);
                msg.iWinLose = CommonManager.GoldRateSToC(msg.iWinLose);
                CommonManager.GoldRateSToCArray(msg.SelfAreaNotes);
                CommonManager.GoldRateSToCArray(msg.AreaNotes);
                CommonManager.GoldRateSToCArray(msg.iCanSelectNotes);
                CommonManager.GoldRateSToCArray(msg.mHandselData);
                Array.Copy(msg.iNotePoint, mBase, mBase.Length);
                RefreshBase();
                Array.Copy(msg.iCanSelectNotes, mChips, mChips.Length);
                UILabel caption = UIBtn_SwitchBet.GetComponentInChildren<UILabel>();
                if (null != caption)
                {
                    caption.text = mChips[mCheckIndex].ToString();
                }

                Array.Copy(msg.SelfAreaNotes, mMyBets, mMyBets.Length);
                Array.Copy(msg.AreaNotes, AllAreaNoteChip, AllAreaNoteChip.Length);
                UpdateBet();
                mListRecord.Clear();
                int BetIndex = 255;
                int index = (msg.mCurRecordIndex + 1) % msg.mRecordData.Length;
                if (msg.mCurRecordIndex < 0)
                {
                    msg.mCurRecordIndex = msg.mRecordData.Length - 1;
                }
                while (index != msg.mCurRecordIndex)
                {
                    BetIndex = msg.mRecordData[index];
                    if (BetIndex != 255)
                    {
                        mListRecord.Add((byte)View2BetIndex(BetIndex));
                    }
                    index = (index = ((index + 1) % msg.mRecordData.Length));
                }

                BetIndex = msg.mRecordData[msg.mCurRecordIndex];
                if (BetIndex != 255)
                {
                    mListRecord.Add((byte)View2BetIndex(BetIndex));
                }
                Table_Ludan.ReSet(mListRecord);
                mLastPrizeIndex = msg.PrePrizeIndex;
                mLastIndex.Add(mLastPrizeIndex);
                Obj_Flash[mLastPrizeIndex].SetActive(true);
                TweenAlpha aaaaa = Obj_Flash[mLastPrizeIndex].GetComponent<TweenAlpha>();
                aaaaa.enabled = false;
                mWinLose = msg.iWinLose;
                StartAnimalAnimation();
                StartClock(0, () => { });
                if (0 < msg.SelfTotalNotes)
                {
                    mAllNoteMoney = msg.SelfTotalNotes;
                    UILb_AllNoteMoney.text = mAllNoteMoney.ToString();
                }

                UI_Caijin.EndUpdate(msg.mLastHandsel);


            }
            else if (0 < mainMsg.Length)//start of next round 
            {
                Debug.LogWarning("下一局下一局下一局下一局");
                // Any other station with data is treated as waiting: only multipliers, chips and
                // the switch caption are refreshed.
                GameStateData_Wait msg = DataParse.BytesToStruct<GameStateData_Wait>(mainMsg);
                CommonManager.GoldRateSToCArray(msg.iCanSelectNotes);
                Array.Copy(msg.iNotePoint, mBase, mBase.Length);
                RefreshBase();
                Array.Copy(msg.iCanSelectNotes, mChips, mChips.Length);
                UILabel caption = UIBtn_SwitchBet.GetComponentInChildren<UILabel>();
                if (null != caption)
                {
                    caption.text = mChips[mCheckIndex].ToString();
                }
                StartClock(0, () => { });
            }
        }

        /// <summary>
        /// Writes own and table bets per area; it reads mMyBets and AllAreaNoteChip at the index of
        /// each label, so both arrays need at least as many entries as UILb_MyBets.
        /// </summary>
        public void UpdateBet()
        {
            for (int i = 0; i < UILb_MyBets.Length; i++)
            {
                UILb_MyBets[i].text = mMyBets[i].ToString();
                UILb_MyBets_ZY[i].text = AllAreaNoteChip[i].ToString();
            }
        }

        /// <summary>
        /// Shows the per-area hit counts; m_PrizesCount needs at least one entry per label.
        /// </summary>
        public void UpdateGL()
        {
            for (int i = 0; i < UILb_MyBets_GL.Length; i++)
            {
                UILb_MyBets_GL[i].text = m_PrizesCount[i].ToString();
            }
        }

        /// <summary>
        /// Writes each area's multiplier to its label.
        /// </summary>
        public void RefreshBase()
        {
            for (int i = 0; i < UILb_Bases.Length; i++)
            {
                UILb_Bases[i].text = mBase[i].ToString();
            }
            // Area 1's label is overwritten with the text "24+" whatever its multiplier value.
            UILb_Bases[1].text = "24+";
        }
        /// <summary>
        /// Adds to the record list without redrawing; ReSet on Table_Ludan shows the change later.
        /// </summary>
        public void InsertRecordIterm(byte iterm)
        {
            mListRecord.Add(iterm);
        }

        //游戏数据
        public void UpdateGameState(byte[] mainMsg)
        {
            // Live phase change: the header gives the new station, and the message is parsed again
            // as the struct for that station below.
            GameStateUpdate head = DataParse.BytesToStruct<GameStateUpdate>(mainMsg);
            mStation = (int)head.iState;
            // New betting round: it clears the last round's animations, effects and bets, loads
            // multipliers, clock and jackpot state, enables betting and, when auto is on, repeats
            // the last bets.
            if (mStation == 1)
            {
                GameManager_11000800.Instance.HasReceiveConfigData = true;
                isLockZXZFlag = false;
                // Sends a cancel request at each betting start, before the totals below are
                // cleared.
                OnBtnCancelPress();
                AnimationPlayer.StopAnimation();
                GameManager_11000800.Instance.GameBase_HideGameLoadingScene();
                // Puts every animal back to its static sprite before StopAnimalAnimation cleans up
                // the cells opened last round.
                for (int i = 0; i < Obj_Animal.Length; i++)
                {
                    UISpriteAnimation tt1 = Obj_Animal[i].GetComponentInChildren<UISpriteAnimation>();
                    if (null != tt1)
                    {
                        tt1.enabled = false;
                        UISprite tempSprite = tt1.gameObject.GetComponent<UISprite>();
                        if (null != tempSprite)
                        {
                            tempSprite.enabled = false;
                        }

                    }
                    Obj_Animal[i].GetComponent<UISprite>().enabled = true;
                }
                StopAnimalAnimation();
                AnimationPlayer.StopAnimation();
                Debug.LogWarning("停止所有的动画");
                Audio_GameBG.enabled = true;
                Audio_Game[0].enabled = true;
                Audio_Game[1].enabled = true;
                Audio_Game[2].enabled = true;
                ZhuanDengSound.enabled = true;

                isShowAllUI = true;

                if (!Audio_GameBG.isPlaying && !Audio_Game[0].isPlaying)
                {
                    Audio_GameBG.Play();
                }

                // Hides the win effects of any seat that still shows one; seats are passed
                // 1-based.
                for (int i = 0; i < 8; i++)
                {
                    if (UIPlayer[i].playerEffect0.gameObject.activeSelf || UIPlayer[i].playerEffect1.gameObject.activeSelf)
                    {
                        HidePlayerEffect(i + 1);
                    }
                }
                // Returns the last prize cell to its plain background and, after a pair, turns off
                // the previous cell's flash.
                if (CurrentPrize.Count != 0)
                {
                    UIEntity cjf = Obj_Flash[CurrentPrize[CurrentPrize.Count - 1]].gameObject.GetComponent<UIEntity>();
                    cjf.OnlyShowBG();
                    if (CurrentPrize.Count > 1)
                    {
                        cjf = Obj_Flash[CurrentPrize[CurrentPrize.Count - 2]].gameObject.GetComponent<UIEntity>();
                        cjf.Flash_Show(false);
                    }
                }

                GameStateUpdate_Note msg = DataParse.BytesToStruct<GameStateUpdate_Note>(mainMsg);
                Array.Copy(msg.BasePoint, mBase, mBase.Length);
                RefreshBase();

                // The record ring is read only when the local list is empty, on the first round or
                // after the reset every 100 openings; otherwise the list kept during openings is
                // used.
                if (mListRecord.Count <= 0)
                {
                    int BetIndex = 255;
                    int index = (msg.mCurRecord + 1) % msg.RecordData.Length;
                    if (msg.mCurRecord < 0) { msg.mCurRecord = msg.RecordData.Length - 1; }
                    while (index != msg.mCurRecord)
                    {
                        BetIndex = msg.RecordData[index];
                        if (BetIndex != 255)
                        {
                            mListRecord.Add((byte)View2BetIndex(BetIndex));
                        }
                        index = (index = ((index + 1) % msg.RecordData.Length));
                    }
                    BetIndex = msg.RecordData[msg.mCurRecord];
                    if (BetIndex != 255)
                    {
                        mListRecord.Add((byte)View2BetIndex(BetIndex));
                    }
                    Table_Ludan.ReSet(mListRecord);
                }

                UI_Caijin.StatUpdate(msg);
                StartClock(msg.Tick / 1000, () => { });
                // All bets, totals and win/loss values from the last round are cleared before
                // betting opens again.
                Array.Clear(mMyBets, 0, mMyBets.Length);
                Array.Clear(AllAreaNoteChip, 0, AllAreaNoteChip.Length);
                UpdateBet();
                mAllNoteMoney = 0;
                UILb_AllNoteMoney.text = mAllNoteMoney.ToString();
                // Blocks the bank button for one second after betting opens.
                _forbidUseBankRestTime = 1.0f;
                mWinLose = 0;
                mSecondWinLose = 0;
                mCaiJinPoint = 0;
                UILb_LastWinLose.text = "0";
                
                // Keeps the seat entries but empties their per-area notes, so later note messages
                // add from 0.
                for (int i = 0; i < mListBetInfo.Count; i++)
                {
                    Array.Clear(mListBetInfo[i].mNote, 0, mListBetInfo[i].mNote.Length);
                }
                EnabledBtn(true);
                OnBetUpPress();
                // Runs after the buttons are enabled and mStation is already 1, so the repeat
                // request passes its station check.
                AutoContinueNote();
                // Sets every bet button's animation wrap mode to Once, as StopBetBtnFlash does for
                // one button.
                for (int i = 0; i < Obj_Bets.Length; i++)
                {
                    if (Obj_Bets[i].animation.wrapMode != WrapMode.Once)
                    {
                        Obj_Bets[i].animation.wrapMode = WrapMode.Once;
                    }
                }

            }
            else if (mStation == 2)
            {
                //关闭银行
                var bankObj = GameObject.Find("UI_Game/PanelSecond/UIStretch/Group/Game_Bank");
                // An open bank panel found at this path is closed through its own close handler.
                if (bankObj != null)
                {
                    var bank = bankObj.GetComponent<UIBank>();
                    if (bank != null)
                        bank.OnBtnClosePress();
                }
                GameStateUpdate_OpenPrize msg = DataParse.BytesToStruct<GameStateUpdate_OpenPrize>(mainMsg);
                Debug.Log(" 开奖 开奖 开奖");
                // Win/loss amounts are converted before being stored for the prize display.
                msg.WinLoseMoney = CommonManager.GoldRateSToC(msg.WinLoseMoney);
                msg.SecondWinLoseMoney = CommonManager.GoldRateSToC(msg.SecondWinLoseMoney);

                mWinLose = msg.WinLoseMoney;
                mSecondWinLose = msg.SecondWinLoseMoney;
                mCaiJinPoint = msg.mCaiJinPoint;

                UI_Caijin.EndUpdate();
                // On the 101st opening since the last reset, hit counts and records are cleared
                // and counting starts again.
                m_CurGameCount++;
                if (m_CurGameCount > 100)
                {
                    Array.Clear(m_PrizesCount, 0, m_PrizesCount.Length);
                    mListRecord.Clear();
                    m_CurGameCount = 0;
                }

                // A new list, so earlier references to the old CurrentPrize stay unchanged.
                CurrentPrize = new List<int>();


                // Negative prize entries are skipped; each valid cell is queued for opening, added
                // to CurrentPrize and added to the records as its area.
                for (int i = 0; i < msg.PrizeIndex.Length; i++)
                {
                    if (0 <= msg.PrizeIndex[i])
                    {
                        mListPrize.Add(msg.PrizeIndex[i]);
                        Debug.LogWarning(msg.PrizeIndex[i] + "test:" + CurrentPrize.Count);
                        CurrentPrize.Add(msg.PrizeIndex[i]);
                        InsertRecordIterm((byte)View2BetIndex(msg.PrizeIndex[i]));
                    }

                }

                isReshowrecord = false;



                // Counts the first prize's area in the hit statistics; the second is counted only
                // when its cell index is above 0.
                NoteMoneyStatisticsCount(UnChangePrize(msg.PrizeIndex[0]));
                Debug.LogError("--------=====------------msg.PrizeIndex[1] = " + UnChangePrize(msg.PrizeIndex[1]) + "     msg.PrizeIndex[0] = " + UnChangePrize(msg.PrizeIndex[0]));
                if (msg.PrizeIndex[1] > 0)
                {
                    NoteMoneyStatisticsCount(UnChangePrize(msg.PrizeIndex[1]));
                }

                StartClock(0, () => { });
                // Clears last round's opened cells just before the new opening adds its own.
                mLastIndex.Clear();
                // Starts the opening, then disables betting and lowers the bet panel.
                StartGame();
                EnabledBtn(false);
                OnBetDownPress();
            }
            else if (mStation == 3)
            {
                // Redraws records and hit counts unless a snapshot joined during the opening has
                // already drawn them.
                if (!isReshowrecord)
                {
                    Table_Ludan.ReSet(mListRecord);
                    UpdateGL();
                }

                //结算之后主动更新玩家金币，防止断线等服务器不通用自己玩家信息
                isLockZXZFlag = true;
                // Asks the game manager for the current balance.
                GameManager.Instance.RequestGetUserMoney();
                Accounttag msg = DataParse.BytesToStruct<Accounttag>(mainMsg);
                StartClock(0, () => { });
            }
        }

        /// <summary>
        /// Dispatches one game message by its assistant ID; the ID decides which struct the bytes
        /// are parsed as.
        /// </summary>
        public void HandleGameData(NetMessageHead headStruct, byte[] mainMsg)
        {
            switch (headStruct.dwAssistantID)
            {
                case (int)ASS_GAME_MSG_TYPE.ASS_GM_GAME_STATION:
                    // Extends the loading panel's showing time to 60 before the snapshot is
                    // applied.
                    GameLoading jjj = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.GameLoading, true) as GameLoading;
                    jjj.SetShowingTime(60.0f);
                    UpdateGameStation(mainMsg);
                    break;
                case (int)ASS_GAME_MSG_TYPE.ASS_GAMESTATE_UPDATE:
                    UpdateGameState(mainMsg);
                    break;
                case (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE:
                    {
                        NoteMoneyData msg = DataParse.BytesToStruct<NoteMoneyData>(mainMsg);
                        // Amounts from -1 to 0 are failure codes, checked before conversion: a
                        // negative value means the bet limit was exceeded and 0 means there was
                        // not enough money. Only the player who bet sees the message.
                        if (-1 <= msg.NoteMoney && msg.NoteMoney <= 0)
                        {
                            if (GameManager_11000800.Instance.MyUserInfo.iDeskStation == msg.nDeskStation)
                            {
                                TSingleton<UIManager>.Instance.ShowNoteMessage(msg.NoteMoney < 0 ? "超过下注额度限制！" : "身上的钱不足，下注失败！", 0.5f);
                            }
                        }
                        else
                        {
                            // Accepted bet: the converted amount is added to own totals for this
                            // seat and to table totals for everyone.
                            msg.NoteMoney = CommonManager.GoldRateSToC(msg.NoteMoney);

                            if (GameManager_11000800.Instance.MyUserInfo.iDeskStation == msg.nDeskStation)
                            {
                                mMyBets[msg.AreaIndex] += msg.NoteMoney;
                                mAllNoteMoney += msg.NoteMoney;
                                // When the deduction is larger than the shown balance, the balance
                                // is set to 0.
                                if (mCurMoney < msg.NoteMoney)
                                {
                                    SetMoney = 0;
                                    Debug.LogError("异常，身上的钱为负数！");
                                }
                                else
                                {
                                    SetMoney = mCurMoney - msg.NoteMoney;
                                }
                                RefreshUserInfo();
                            }

                            // Table totals change for every seat's bet, including this player's.
                            AllAreaNoteChip[msg.AreaIndex] += msg.NoteMoney;
                            AllNoteChip += msg.NoteMoney;
                            UpdateBet();
                            UILb_AllNoteMoney.text = mAllNoteMoney.ToString();
                            // Adds the bet to the first seat entry in mListBetInfo with the same
                            // station.
                            for (int i = 0; i < mListBetInfo.Count; i++)
                            {
                                if (msg.nDeskStation == mListBetInfo[i].mDeskStation)
                                {
                                    mListBetInfo[i].mNote[msg.AreaIndex] += msg.NoteMoney;
                                    break;
                                }
                            }

                        }
                    }
                    break;
                case (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_KEY_NOTE:
                    {

                    }
                    break;
                case (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_CONTINUE_NOTE:
                    {
                        // Repeat reply: each area's converted amount is added to own totals when
                        // the seat is this player and to table totals in every case, with the same
                        // zero clamp on the balance.
                        ContinueNotetag msg = DataParse.BytesToStruct<ContinueNotetag>(mainMsg);
                        for (int i = 0; i < msg.AreaNoteMoney.Length; i++)
                        {
                            msg.AreaNoteMoney[i] = CommonManager.GoldRateSToC(msg.AreaNoteMoney[i]);
                            if (msg.nDeskStation == GameManager_11000800.Instance.MyUserInfo.iDeskStation)
                            {
                                mMyBets[i] += msg.AreaNoteMoney[i];
                                mAllNoteMoney += msg.AreaNoteMoney[i];
                                if (mCurMoney < msg.AreaNoteMoney[i])
                                {
                                    SetMoney = 0;
                                    Debug.LogError("异常，身上的钱为负数！");
                                }
                                else
                                {
                                    SetMoney = mCurMoney - msg.AreaNoteMoney[i];
                                }
                            }
                            AllAreaNoteChip[i] += msg.AreaNoteMoney[i];
                            AllNoteChip += msg.AreaNoteMoney[i];
                        }
                        UILb_AllNoteMoney.text = mAllNoteMoney.ToString();
                        UpdateBet();
                        Debug.LogError("自动或继押更新身上的钱！");
                        RefreshUserInfo();
                        for (int j = 0; j < mListBetInfo.Count; j++)
                        {
                            if (msg.nDeskStation == mListBetInfo[j].mDeskStation)
                            {
                                for (int k = 0; k < msg.AreaNoteMoney.Length; k++)
                                {
                                    mListBetInfo[j].mNote[k] += msg.AreaNoteMoney[k];
                                }
                                break;
                            }
                        }
                        Debug.LogError("暂时注释，需要修复");
                    }
                    break;
                case (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_CANCEL_NOTE:
                    {
                        // Cancel reply: amounts are added just as received, so the totals go down
                        // only when the server sends negative values; with -500 on an area, that
                        // area and the total fall by 500 and the balance rises by 500.
                        CancelNotetag msg = DataParse.BytesToStruct<CancelNotetag>(mainMsg);
                        for (int i = 0; i < msg.NoteMoney.Length; i++)
                        {
                            msg.NoteMoney[i] = CommonManager.GoldRateSToC(msg.NoteMoney[i]);
                            // Areas with 0 are skipped for own totals but still added to the table
                            // totals, where adding 0 leaves them unchanged.
                            if (msg.nDeskStation == GameManager_11000800.Instance.MyUserInfo.iDeskStation && msg.NoteMoney[i] != 0)
                            {
                                mMyBets[i] += msg.NoteMoney[i];
                                mAllNoteMoney += msg.NoteMoney[i];
                                if (mCurMoney < msg.NoteMoney[i])
                                {
                                    SetMoney = 0;
                                    Debug.LogError("异常，身上的钱为负数！");
                                }
                                else
                                {
                                    SetMoney = mCurMoney - msg.NoteMoney[i];
                                }
                            }
                            AllAreaNoteChip[i] += msg.NoteMoney[i];
                            AllNoteChip += msg.NoteMoney[i];
                        }
                        UILb_AllNoteMoney.text = mAllNoteMoney.ToString();
                        UpdateBet();
                        RefreshUserInfo();
                        for (int j = 0; j < mListBetInfo.Count; j++)
                        {
                            if (msg.nDeskStation == mListBetInfo[j].mDeskStation)
                            {
                                for (int k = 0; k < msg.NoteMoney.Length; k++)
                                {
                                    mListBetInfo[j].mNote[k] += msg.NoteMoney[k];
                                }
                                break;
                            }
                        }
                    }
                    break;

                case (int)ASS_GAME_MSG_TYPE.ASS_SAFE_FINISH:

                    break;
                case (int)ASS_GAME_MSG_TYPE.ASS_SUPPER_APPLY:
                    break;
                case (int)ASS_GAME_MSG_TYPE.ASS_USER_NOTEINFO:
                    {
                        OnUserNotInfo(mainMsg);
                    }
                    break;
                case (int)ASS_GAME_MSG_TYPE.ASS_PLAYER_INFOTAG:
                    {
                        Debug.Log("[" + DateTime.Now.ToString("hh-mm-ss") + "]: 处理75消息");

                        //获取 UserNoteInfotag 结构体长度
                        int len1 = DataParse.GetStructLength<UserNoteInfotag>();
                        // Payloads shorter than the header struct are ignored.
                        if (mainMsg.Length < len1)
                        {
                            return;
                        }
                        //分离  UserNoteInfotag 结构体数据段
                        byte[] userNoteInfotagBuff = new byte[len1];
                        // Splits the payload into the fixed header and the packed seat records
                        // that follow it.
                        DataParse.MemCpy(userNoteInfotagBuff, mainMsg, 0, 0, len1);

                        UserNoteInfotag userNoteinfoTag = DataParse.BytesToStruct<UserNoteInfotag>(userNoteInfotagBuff);

                        //UserNoteInfo结构体是，分离的数据段
                        int len2 = mainMsg.Length - len1;
                        byte[] userNoteInfoBuff = new byte[len2];
                        DataParse.MemCpy(userNoteInfoBuff, mainMsg, 0, len1, len2);

                        List<UserNoteInfo> userNoteInfoList = DataParse.ByteListToStructList<UserNoteInfo>(userNoteInfoBuff);

                        // Every seat is reset to empty notes first, so seats missing from this
                        // message lose their old bets.
                        InitAllPlayInfoTag();

                        // Copies the first mUserCount parsed records into the seat slots in order.
                        for (int i = 0; i < userNoteinfoTag.mUserCount; i++)
                        {
                            AllPlayerInfoTag[i] = userNoteInfoList[i];
                        }

                    }
                    break;
                case (int)ASS_GAME_MSG_TYPE.ASS_GM_GAME_STATISTICS:
                    Debug.LogError("============统计信息");
                    // A statistics message replaces the local hit counts and game count.
                    NoteMoneyStatistics(mainMsg);        //显示统计的数据
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Cell to area for statistics; cells outside 0–27 give -1 instead of the 0 returned by
        /// View2BetIndex.
        /// </summary>
        public int UnChangePrize(int Prize)
        {
            if (Prize < 0 || Prize >= 28)
            {
                return -1;
            }
            return viewIndex[Prize];
        }

        /// <summary>
        /// Replaces the hit counts array with the message's array and sets the game count from it,
        /// then redraws the labels.
        /// </summary>
        public void NoteMoneyStatistics(byte[] mainData)
        {
            Debug.Log("    @@@@@@@ 统计 ");
            GameStateDataStatistics msg = DataParse.BytesToStruct<GameStateDataStatistics>(mainData);
            m_PrizesCount = msg.mPrizePro;
            m_CurGameCount = msg.mTotalGames;

            UpdateGL();
        }

        /// <summary>
        /// Adds one hit to the area and to its group: areas 4–7 also count in area 0, and areas 8
        /// and above in area 3. For area 9, counts 9 and 3 each grow by 1.
        /// </summary>
        public void NoteMoneyStatisticsCount(int PrizeIndex)
        {
            m_PrizesCount[PrizeIndex]++;

            if (PrizeIndex > 3 && PrizeIndex < 8)
            {
                m_PrizesCount[0]++;
            }
            else if (PrizeIndex >= 8)
            {
                m_PrizesCount[3]++;
            }
        }

        public void RefreshUserInfo(object data = null)
        {
        }

        GameManager_11000800 m_GameManager
        {
            get
            {
                return GameManager_11000800.Instance;
            }
        }

        /// <summary>
        /// Returns the instance stored by Awake or, when none is stored yet, searches the scene
        /// once and keeps the result.
        /// </summary>
        public static GameUIManager_11000800 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = GameObject.FindObjectOfType(typeof(GameUIManager_11000800)) as GameUIManager_11000800;
                }
                return myInstance;
            }
        }

        /// <summary>
        /// 玩家区
        /// </summary>
        public GameObject PlayerTeam;
        /// <summary>
        /// Seat widgets in seat order; slot i belongs to seat number i + 1.
        /// </summary>
        private UIPlayer[] UIPlayer;
        /// <summary>
        /// Head pictures chosen by UpdateUIPlayer: Head1_0 when bBoy is 1, Head0_0 otherwise.
        /// </summary>
        public Texture Head0_0;
        public Texture Head1_0;

        /// <summary>
        /// Builds the 8 seat widgets from children named "Player_01" to "Player_08". If a child is
        /// missing it logs and returns, leaving that seat and the later seats null.
        /// </summary>
        private void InitUIPlayerObj()
        {
            if (PlayerTeam == null) {
                Debug.LogError("PlayerTeam Obj is null");
                return;
            }
            UISprite num = null;
            UITexture head = null;
            UILabel name = null;
            UISpriteAnimation playerEffect0 = null;
            UISpriteAnimation playerEffect1 = null;
            UIPlayer = new UIPlayer[8];
            for (int i = 0; i < 8; i++)
            {
                // The name is "Player_0" plus the 1-based seat number, which only gives two-digit
                // names for seats 1 to 9.
                Transform t = PlayerTeam.transform.FindChild("Player_0" + (i + 1) + "/Num");
                if (t != null)
                {
                    num = t.GetComponent<UISprite>();
                    num.spriteName = "UI_Game_Num_" + (i + 1);
                }
                else
                {
                    Debug.LogError("Player_0" + (i + 1) + "/Num不存在");
                    return;
                }

                t = PlayerTeam.transform.FindChild("Player_0" + (i + 1) + "/Head");
                if (t != null)
                {
                    head = t.GetComponent<UITexture>();
                    // Heads and names start hidden; UpdateUIPlayer shows them when a user sits.
                    head.mainTexture = Head1_0;
                    head.enabled = false;
                }
                else
                {
                    Debug.LogError("Player_0" + (i + 1) + "/Head不存在");
                    return;
                }

                t = PlayerTeam.transform.FindChild("Player_0" + (i + 1) + "/Label");
                if (t != null)
                {
                    name = t.GetComponent<UILabel>();
                    name.enabled = false;
                }
                else
                {
                    Debug.LogError("Player_0" + (i + 1) + "/Label不存在");
                    return;
                }

                t = PlayerTeam.transform.FindChild("Player_0" + (i + 1) + "/PlayerEffect01");
                if (t != null)
                {
                    playerEffect0 = t.GetComponent<UISpriteAnimation>();
                    name.enabled = false;
                }
                else
                {
                    Debug.LogError("Player_0" + (i + 1) + "/PlayerEffect01不存在");
                    return;
                }

                t = PlayerTeam.transform.FindChild("Player_0" + (i + 1) + "/PlayerEffect02");
                if (t != null)
                {
                    playerEffect1 = t.GetComponent<UISpriteAnimation>();
                    name.enabled = false;
                }
                else
                {
                    Debug.LogError("Player_0" + (i + 1) + "/PlayerEffect02不存在");
                    return;
                }
                // Seat numbers passed here are 1-based, as in all the seat methods.
                UIPlayer[i] = new UIPlayer(i + 1, num, head, name, playerEffect0, playerEffect1);

            }
        }

        /// <summary>
        /// Shows or hides a seat's name and head, shortens the nickname and picks the head picture;
        /// id is 1-based and anything above 8 is ignored.
        /// </summary>
        public void UpdateUIPlayer(int id, bool isAlive, string name, byte bBoy)
        {
            if (8 < id)
            {
                Debug.Log("桌位号:" + id + "  大于8 ------跳过执行");
                return;
            }
            UIPlayer[id - 1].Name.enabled = isAlive;
            UIPlayer[id - 1].Head.enabled = isAlive;
            name = GlobleConst.GetUserNickNameUnique(name);
            // Names longer than 7 characters are cut to 7 plus "...": "abcdefghij" becomes
            // "abcdefg...".
            if (name != null && name.Length > 7)
            {
                name = name.Substring(0, 7) + "...";
            }

            UIPlayer[id - 1].Name.text = name;
            UIPlayer[id - 1].Head.mainTexture = bBoy == 1 ? Head1_0 : Head0_0;
        }

        /// <summary>
        /// Gives seat id the "UI_Game_HeadBox_Me" frame and every other seat the plain frame; the
        /// frame is the sprite on the head's parent.
        /// </summary>
        public void ShowOwner(int id)
        {
            if (8 < id)
            {
                Debug.Log("桌位号:" + id + "  大于8 ------跳过执行");
                return;
            }
            Debug.LogError("ShowOwner,id:" + id);

            for (int i = 0; i < 8; i++)
            {
                if (i == id - 1)
                {
                    UIPlayer[i].Head.transform.parent.GetComponent<UISprite>().spriteName = "UI_Game_HeadBox_Me";
                }
                else
                {
                    UIPlayer[i].Head.transform.parent.GetComponent<UISprite>().spriteName = "UI_Game_HeadBox";
                }
            }
        }
        /// <summary>
        /// 动画显示
        /// </summary>
        /// <param name="info"></param>
        /// <param name="type"></param>
        private void ShowPlayerEffect(UserNoteInfo info, byte type)
        {
            Debug.LogError("显示玩家特效");
            // Seat numbers are station + 1, and stations above 7 are skipped.
            int deskNum = info.mDeskStation + 1;

            if (8 < deskNum)
            {
                Debug.Log("桌位号:" + deskNum + "  大于8 ------跳过执行");
                return;
            }
            // The effect is shown only when the player is among the game manager's users with the
            // same user ID, and only once, for the first match.
            foreach (var item in GameManager_11000800.Instance.UserInfos)
            {
                if(item == null)
                {
                    continue;
                }

                Debug.LogError("item.uiUserID:" + item.uiUserID + " |info.mUserID: " + info.mUserID); 

                if (item.uiUserID == info.mUserID)
                {
                    // Empty seats (no name text or no head texture) get no effect.
                    if (UIPlayer[deskNum - 1].Name.text.Length <= 0 || UIPlayer[deskNum - 1].Head.mainTexture == null)
                    {
                        return;
                    }
                    Debug.LogError(UIPlayer[deskNum - 1].Name.text + " " + UIPlayer[deskNum - 1].Name.text.Length);
                    // Type 0 plays the first effect with the "b_" frames; any other type plays the
                    // second with the "gx" frames, both at 14 frames per second, hiding the other
                    // effect.
                    if (type == 0)
                    {
                        UIPlayer[deskNum - 1].playerEffect1.gameObject.SetActive(false);
                        UIPlayer[deskNum - 1].playerEffect0.gameObject.SetActive(true);
                        UIPlayer[deskNum - 1].playerEffect0.namePrefix = "b_";
                        UIPlayer[deskNum - 1].playerEffect0.framesPerSecond = 14;
                        UIPlayer[deskNum - 1].playerEffect0.Play();
                    }
                    else
                    {
                        UIPlayer[deskNum - 1].playerEffect0.gameObject.SetActive(false);
                        UIPlayer[deskNum - 1].playerEffect1.gameObject.SetActive(true);
                        UIPlayer[deskNum - 1].playerEffect1.namePrefix = "gx";
                        UIPlayer[deskNum - 1].playerEffect1.framesPerSecond = 14;
                        UIPlayer[deskNum - 1].playerEffect1.Play();
                    }
                    return;
                }
            }

            Debug.LogError("暂时注释，需要修复");
        }

        /// <summary>
        /// 隐藏指定玩家的动画
        /// </summary>
        public void HidePlayerEffect(GameUser userinfo)
        {
            // Hides the seat's effects that are active, pausing each first; stations above 7 are
            // skipped.
            int deskNum = userinfo.iDeskStation + 1;
            if (8 < deskNum)
            {
                Debug.Log("桌位号:" + deskNum + "  大于8 ------跳过执行");
                return;
            }

            if (UIPlayer[deskNum - 1].playerEffect0.gameObject.activeInHierarchy)
            {
                UIPlayer[deskNum - 1].playerEffect0.Pause();
                UIPlayer[deskNum - 1].playerEffect0.gameObject.SetActive(false);
            }
            if (UIPlayer[deskNum - 1].playerEffect1.gameObject.activeInHierarchy)
            {
                UIPlayer[deskNum - 1].playerEffect1.Pause();
                UIPlayer[deskNum - 1].playerEffect1.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 隐藏自己的动画
        /// </summary>
        /// <param name="id"></param>
        private void HidePlayerEffect(int id)
        {
            // Hides both effects of the 1-based seat whatever their state; ids above 8 are
            // skipped.
            if (8 < id)
            {
                Debug.Log("桌位号:" + id + "  大于8 ------跳过执行");
                return;
            }
            UIPlayer[id - 1].playerEffect0.Pause();
            UIPlayer[id - 1].playerEffect0.gameObject.SetActive(false);
            UIPlayer[id - 1].playerEffect1.Pause();
            UIPlayer[id - 1].playerEffect1.gameObject.SetActive(false);
        }

        /// <summary>
        /// For each of the 8 seat tags, checks whether that player bet on the area of the prize
        /// cell or on its group, and shows the matching effect.
        /// </summary>
        private void Check2PlayEffect(int prizeIndex)
        {
            int prizeID = View2BetIndex(prizeIndex);

            for (int i = 0; i < AllPlayerInfoTag.Length; i++)
            {
                // Areas 1 and 2 use effect type 1, only for players who bet on that same area.
                if (prizeID == 1 || prizeID == 2)
                {
                    if ((prizeID == 1 && AllPlayerInfoTag[i].mNote[1] > 0) || (prizeID == 2 && AllPlayerInfoTag[i].mNote[2] > 0))
                    {
                        ShowPlayerEffect(AllPlayerInfoTag[i], 1);
                    }
                }
                else if (prizeID <= 7)
                {
                    // Areas 0 and 3–7 match a bet on area 0 or on the same area among 4–7; for
                    // area 6, a bet on area 0 or area 6 qualifies.
                    if (AllPlayerInfoTag[i].mNote[0] > 0 || (prizeID == 4 && AllPlayerInfoTag[i].mNote[4] > 0) ||
                        (prizeID == 5 && AllPlayerInfoTag[i].mNote[5] > 0) || (prizeID == 6 && AllPlayerInfoTag[i].mNote[6] > 0) ||
                        (prizeID == 7 && AllPlayerInfoTag[i].mNote[7] > 0))
                    {
                        ShowPlayerEffect(AllPlayerInfoTag[i], 0);
                    }
                }
                else if (AllPlayerInfoTag[i].mNote[3] > 0 || (prizeID == 8 && AllPlayerInfoTag[i].mNote[8] > 0) ||
                    (prizeID == 9 && AllPlayerInfoTag[i].mNote[9] > 0) || (prizeID == 10 && AllPlayerInfoTag[i].mNote[10] > 0) ||
                    (prizeID == 11 && AllPlayerInfoTag[i].mNote[11] > 0))
                {
                    // Areas 8 and above match a bet on area 3 or on the same area; for area 10, a
                    // bet on area 3 or area 10 qualifies.
                    ShowPlayerEffect(AllPlayerInfoTag[i], 0);
                }
            }
        }
    }
}
