/*
 * Drives the client screen for a betting round on twelve prize indices, where index / 3 picks one
 * of four animal sounds and index % 3 one of three colour sounds, plus a three-way side result
 * held in chZXHIndex. Message handlers (SetGameStation, NotyfyUserBet, UpdateUserBetRsp,
 * OpenCutPrize or GameOpenPrize, GameAccounts) update the shared round state in m_CurStation, the
 * 15-slot bet arrays and mCurPrize, then pass display work to UIBetGroup, MyTurn, MyTower and
 * UIRecord. Button handlers check m_CurStation before sending bet, repeat-bet or cancel requests
 * through GameManager_10905800. Opening the prize copies CurMyBet into OldMyBet, the next bet
 * phase clears CurMyBet, and settlement records the result and resets mCurPrize. Popups, banners
 * and sounds are loaded from asset bundles on first use and cached in private fields.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Net;
using GameStation_10905800 = Game_10905800.GAME_STATUS_10905800;

namespace Game_10905800
{
    /// <summary>
    /// class:game ui manager
    /// </summary>
    public class GameUIManager_10905800 : MonoBehaviour
    {
        #region 变量声明
        /// <summary>
        /// Single source for background tracks; each PlayBackgroundMusic call swaps its clip, so
        /// only one background track sounds at a time.
        /// </summary>
        public AudioSource Audio_GameBG = null;
        /// <summary>
        /// Pool of effect sources; PlayGameSound takes the first one that is not playing, so the
        /// pool size caps how many effects overlap.
        /// </summary>
        public AudioSource[] Audio_Game = null;

        public UIButton UIBtn_GameSet;       //游戏设置
        public UIButton UIBtn_Super;
        public UIButton UIBtn_Bank;          //银行
        public UIButton UIBtn_Help;          //帮助
        /// <summary>
        /// The show and hide buttons both act on UIBetGroup; Init wires them without a null check,
        /// so both must be assigned.
        /// </summary>
        public UIButton UIBtn_ShowBet;       //下注按钮
        public UIButton UIBtn_HideBet;       //下注按钮

        public UIButton UIBtn_Exit;          //退出按钮
        //----------------------------------
        public GameObject Obj_GameGroup = null;
        /// <summary>
        /// The private popup fields stay null until LoadGameObj or LoadGameResultObj creates them;
        /// every Play/Show method tests for null to choose between loading the prefab and reusing
        /// the cached instance.
        /// </summary>
        private GameObject Obj_GameResult = null;
        private GameObject Obj_GameNote = null;
        private GameObject Obj_BoxMsg = null;
        private GameObject Obj_BeginBet = null;
        private GameObject Obj_BeginGame = null;
        private GameObject Obj_GameSet = null;
        /// <summary>
        /// Parent for every lazily created popup except the result panel, which LoadGameResultObj
        /// places under Obj_GameGroup.
        /// </summary>
        public GameObject PanelSecond = null;
        //----------------------------------
        [HideInInspector]
        public Texture[] mHeadTexture = new Texture[2];
        /// <summary>
        /// Round phase compared against GAME_STATUS_10905800 values; bet, repeat-bet and cancel
        /// requests are refused unless it equals GS_WAIT_BET.
        /// </summary>
        [HideInInspector]
        public int m_CurStation = (int)GameStation_10905800.GS_WAIT_BET;    //游戏当前状态
        //游戏相关信息
        [HideInInspector]
        public byte[] Base = new byte[15];            //当前庄家倍率
        [HideInInspector]
        public int[] ChipsInfo = new int[3];                                       //可下注的筹码级数
        [HideInInspector]
        public long[] OldMyBet = new long[15];        //上一次我下的注金额
        [HideInInspector]
        public long[] CurMyBet = new long[15];        //当前我下的注金额
        [HideInInspector]
        public long[] CurTotalBet = new long[15];     //当前玩家下注总金额

        public UILabel Label_NickName;
        public UILabel Label_Money;
        public UILabel Label_BetMoney;
        public UISprite Sprite_LevelIcon;

        /// <summary>
        /// Seat widgets; UpdateUIPlayer indexes them by station % 8, while NotyfyUserBet and
        /// OnUsersBet index them by the raw station number.
        /// </summary>
        public UISLWHPlayer[] PlayerHead;
        //多可爱转盘字数
        [HideInInspector]
        public GameObject Obj_Font_XYFB;
        /// <summary>
        /// Banner objects cached after first load by the Play_Font_* methods and hidden again by
        /// their tween's finish callback.
        /// </summary>
        [HideInInspector]
        public GameObject Obj_Font_DSY = null;
        [HideInInspector]
        public GameObject Obj_Font_DSX = null;
        //----------------------------------
        //计时
        private int ClockTime = 0;
        public UILabel UILbl_TimeClock;
        public UILabel UILbl_BetClock;
        //角标、统计
        public UITurnCtrl MyTurn;
        public UITower MyTower;
        //统计
        //开奖情况统计
        public int m_CurGameCount = 0;
        /// <summary>
        /// Twelve counters, one per prize index, filled only by InserGameStatistics.
        /// </summary>
        public int[] m_PrizesCount = new int[12];
        [HideInInspector]
        public bool mAuto = false;
        private GameObject Obj_Help = null;
        private GameObject Obj_bank = null;
        public UIGameRecord UIRecord;
        public UIGameBetPanel UIBetGroup;

        //--------超玩----------
        private UISuperManager SuperManager;

        //-----------------------
        //私有参数区
        private List<UserBetIterm> mListBetInfo = new List<UserBetIterm>();
        /// <summary>
        /// Twelve clips ordered animal-major, so the entry at prize index p is the clip for animal
        /// p / 3 and colour p % 3.
        /// </summary>
        private string[] ResultAudio = { "red_lion", "green_lion", "yellow_lion", "red_panda", "green_panda", "yellow_panda", "red_monkey", "green_monkey", "yellow_monkey", "red_rabbit", "green_rabbit", "yellow_rabbit" };
        /// <summary>
        /// Indexed by prize index / 3, in the same animal order as AnimalAudio.
        /// </summary>
        private string[] AnimalSound = { "Lion", "Panda", "Mokey", "Rabbit" };
        /// <summary>
        /// Indexed directly by chZXHIndex, which must be 0, 1 or 2 to play a sound.
        /// </summary>
        private string[] ZHXAudio = { "Zhuang", "He", "Xian" };
        /// <summary>
        /// Played when the animal turn ends; indexed by prize index / 3.
        /// </summary>
        private string[] AnimalAudio = { "Animal_lion", "Animal_panda", "Animal_monkey", "Animal_rabbit" };
        /// <summary>
        /// Played when the tower turn ends; indexed by prize index % 3.
        /// </summary>
        private string[] ColorAudio = { "Red", "Green", "Yellow" };
        /// <summary>
        /// Prize currently being shown; set when a prize opens, read by the animation-finish
        /// callbacks to choose sounds, and reset to out-of-range values after settlement so late
        /// callbacks stay silent.
        /// </summary>
        private OpenPrise mCurPrize = new OpenPrise();

        //---------------------------
        private static GameUIManager_10905800 myInstance = null;
        private bool isDestroyLoadingFlag = false;
        #endregion
        #region UNITY FUNCTION
        /// <summary>
        /// 加载完毕，初始化数据。
        /// </summary>
        void Start()
        {
            // Init must run before RefreshUserInfo and the load coroutine, because it wires the
            // buttons and clears the clock labels they rely on.
            Init();
            RefreshUserInfo();
            StartCoroutine(LoadReasourse());
        }
        /// <summary>
        /// ESC退出游戏
        /// </summary>
        void Update()
        {
            // Escape goes through the same handler as the exit button, so the bet check that
            // blocks leaving also applies to the key.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnBtnExitPress();
            }
        }
        #endregion

        #region 加载资源
        /// <summary>
        /// 加载资源
        /// </summary>
        /// <returns></returns>
        IEnumerator LoadReasourse()
        {
            // Tower textures and animals are loaded in sequence, and listening for game data
            // starts only after both finish, so incoming messages that drive MyTower arrive after
            // its resources exist.
            yield return StartCoroutine(MyTower.LoadTexture());
            yield return StartCoroutine(MyTower.LoadAnimal());
            // Listening starts here, before isCanStart is raised on the next line.
            GameManager_10905800.Instance.GameBase_StartListenData();

            //通知游戏开始
            GameManager_10905800.Instance.isCanStart = true;

        }
        /// <summary>
        /// Loads the two head textures into mHeadTexture[0] and [1]; a slot stays unchanged when
        /// its bundle fails to load.
        /// </summary>
        IEnumerator LoadHead()
        {
            AssetBundle assets = CreateAssetsFromAssetsBundleImmediate(true, "/Image/Head/0_0.u3d", GameManager.Instance.CurrentRoomInfo.uNameID);
            // Yielding an object that is not a yield instruction makes the coroutine resume on the
            // next frame; the bundle is already fully created at this point.
            yield return assets;
            if (null != assets)
            {
                mHeadTexture[0] = assets.mainAsset as Texture;
                // Unload(false) frees the bundle but keeps the texture taken from mainAsset, so
                // mHeadTexture stays valid.
                assets.Unload(false);
            }
            assets = CreateAssetsFromAssetsBundleImmediate(true, "/Image/Head/0_1.u3d", GameManager.Instance.CurrentRoomInfo.uNameID);
            yield return assets;
            if (null != assets)
            {
                mHeadTexture[1] = assets.mainAsset as Texture;
                assets.Unload(false);
            }
        }
        //初始化
        /// <summary>
        /// 初始化变量
        /// </summary>
        public void Init()
        {
            // Game-set, bank, help and super buttons are optional and wired only when assigned.
            if (null != UIBtn_GameSet)
            {
                // EventDelegate.Set replaces any existing handlers, so calling Init again does not
                // stack duplicate callbacks.
                EventDelegate.Set(UIBtn_GameSet.onClick, OnGameSetBtnPress);//游戏设置
            }
            if (null != UIBtn_Bank)
            {
                EventDelegate.Set(UIBtn_Bank.onClick, OnBankPress);//银行设置
                // The bank button starts hidden; nothing in this class shows it again.
                UIBtn_Bank.gameObject.SetActive(false);
            }
            if (null != UIBtn_Help)
            {
                EventDelegate.Set(UIBtn_Help.onClick, OnHelpPress);//游戏帮助
            }
            EventDelegate.Set(UIBtn_ShowBet.onClick, OnShowBetBtnPress);//显示下注面板
            EventDelegate.Set(UIBtn_HideBet.onClick, OnHideBetBtnPress);//隐藏下注面板

            if (null != UIBtn_Super)
            {
                EventDelegate.Set(UIBtn_Super.onClick, OnSuperBtnPress);//超级管理
                // The super button starts hidden; ShowGmButton or a received OnUserNotInfo message
                // shows it.
                UIBtn_Super.gameObject.SetActive(false);
            }

            EventDelegate.Set(UIBtn_Exit.onClick, OnBtnExitPress);// 退出游戏

            Label_BetMoney.text = "0";
            // Hides the timer label and sets the bet clock to "00" so no countdown shows before
            // the first round message.
            StopClock();
            //角标转盘完成通知
            MyTurn.SetOnFinished(OnZHXTurnFinish);
        }
        /// <summary>
        /// Shows or hides the super button; unlike Init, there is no null check here.
        /// </summary>
        public void ShowGmButton(bool bShow)
        {
            UIBtn_Super.gameObject.SetActive(bShow);
        }
        /// <summary>
        /// 更新用户信息
        /// </summary>
        public void UpdateUIPlayer()
        {
            // Seat i in UserInfos maps to PlayerHead[i]; a null entry passes false as the show
            // flag, which empties that seat.
            SUserBaseInfo[] UserInfos = GameManager_10905800.Instance.UserInfos;
            int nLength = UserInfos.Length;
            for (int i = 0; i < nLength; i++)
            {
                SUserBaseInfo UserInfo = UserInfos[i];
                PlayerHead[i].UpdateUIPlayer(UserInfo != null, UserInfo, mHeadTexture);
            }
        }
        /// <summary>
        /// Refreshes seats after one player at (nDeskNO, nDeskStation) arrives or leaves, but only
        /// when that seat is at this player's desk and in the same group of eight stations.
        /// </summary>
        public void UpdateUIPlayer(bool bShow, int nDeskNO, int nDeskStation)
        {
            // Without a logged-in user there is no desk to compare against, so nothing is updated.
            int userId = CommonBase._MyUserInfo.uiUserID;
            if (userId <= 0)
            {
                Debug.LogError("用户ID为空，不能更新用户信息！！！");
                return;
            }
            List<SUserBaseInfo> listInfo = new List<SUserBaseInfo>();
            listInfo.AddRange(GameManager_10905800.Instance.UserInfos);
            int iMyDeskNO = CommonBase._MyUserInfo.iDeskNO;
            int iMyDeskIndex = CommonBase._MyUserInfo.iDeskStation;

            // Stations are grouped by eight: with this player at 10 and the change at 13, both
            // give 10 / 8 = 13 / 8 = 1, so the update goes ahead and touches PlayerHead[13 % 8] =
            // PlayerHead[5].
            if (nDeskNO != iMyDeskNO || (iMyDeskIndex / 8) != (nDeskStation / 8))
            {
                Debug.LogError("不能更新用户信息！！！ nDeskNO=" + nDeskNO + " iMyDeskNO=" + iMyDeskNO + " iMyDeskIndex=" + iMyDeskIndex + " nDeskStation=" + nDeskStation);
                return;
            }
            if (!bShow)
            {
                // A leaving seat is cleared first; if the user list still holds someone at that
                // station, the loop below passes the false flag to them again.
                PlayerHead[nDeskStation % 8].UpdateUIPlayer(false, null, mHeadTexture);
            }
            // Every user at this desk is redrawn: the changed station gets bShow, and any other
            // station in this player's group of eight is shown.
            for (int i = 0; i < listInfo.Count; i++)
            {
                SUserBaseInfo sUser = listInfo[i];
                if (null != sUser && sUser.iDeskNO == iMyDeskNO)
                {
                    if (nDeskStation == sUser.iDeskStation)
                    {
                        PlayerHead[sUser.iDeskStation % 8].UpdateUIPlayer(bShow, sUser, mHeadTexture);
                    }
                    else if (iMyDeskIndex < 8 && sUser.iDeskStation < 8)
                    {
                        PlayerHead[sUser.iDeskStation % 8].UpdateUIPlayer(true, sUser, mHeadTexture);
                    }
                    else if (iMyDeskIndex / 8 == sUser.iDeskStation / 8)
                    {
                        PlayerHead[sUser.iDeskStation % 8].UpdateUIPlayer(true, sUser, mHeadTexture);
                    }
                }
            }
        }
        /// <summary>
        /// Returns early without a logged-in user; otherwise writes the nickname and the full
        /// iMoney balance, overwriting the reduced balance that UpdateUserBetRsp displays.
        /// </summary>
        public void RefreshUserInfo()
        {
            if (GameManager_10905800.Instance.MyUserInfo.uiUserID <= 0)
            {
                return;
            }
            if (null != Label_NickName)
            {
                Label_NickName.text = GlobleConst.GetUserNickNameUnique(GameManager_10905800.Instance.MyUserInfo.szNickName);
            }
            if (null != Label_Money)
            {
                Label_Money.text = GameManager_10905800.Instance.MyUserInfo.iMoney.ToString();
            }
            Debug.LogError("RefreshUserInfo " + Label_Money.text);
            // Chip buttons are refreshed after every balance change so their state matches the new
            // money value.
            UIBetGroup.UpdateChipBtnStatus();
        }
        /// <summary>
        /// 播放游戏音效
        /// </summary>
        /// <param name="audioPath"></param>
        public void PlayGameSound(string audioPath)
        {
            // The first idle source wins; if every pool source is busy the effect is dropped and
            // only a log line is written.
            AudioSource Audio = null;
            for (int i = 0; i < Audio_Game.Length; i++)
            {
                if (!Audio_Game[i].isPlaying)
                {
                    Audio = Audio_Game[i];
                    break;
                }
            }
            if (null != Audio)
            {
                // The effect volume is read at play time, so a volume change affects the next
                // sound without UpdateVolume.
                StartCoroutine(PlayMusic(Audio, audioPath, GameSet.GameMusicVolume));
            }
            else
            {
                Debug.Log("没有声音！！！" + audioPath);
            }
        }
        public void PlayBackgroundMusic(string audioPath)
        {
            // Uses the background source and background volume; PlayMusic turns looping off, so
            // background tracks also play once.
            StartCoroutine(PlayMusic(Audio_GameBG, audioPath, GameSet.BGMusicVolume));
        }
        /// <summary>
        /// Synchronous bundle load from the current room's package; the caller is responsible for
        /// unloading the result.
        /// </summary>
        public AssetBundle LoadResource(string Path)
        {
            AssetBundle assets = CreateAssetsFromAssetsBundleImmediate(true, Path, GameManager.Instance.CurrentRoomInfo.uNameID);
            return assets;
        }
        /// <summary>
        /// Loads the named clip from "/Audio/&lt;name&gt;.u3d", assigns it with the given volume
        /// and looping off, then plays it; on failure the source is left as it was and the resolved
        /// bundle path is logged.
        /// </summary>
        IEnumerator PlayMusic(AudioSource Audio, string audioPath, float Volume)
        {
            AssetBundle assets = CreateAssetsFromAssetsBundleImmediate(true, "/Audio/" + audioPath + ".u3d", GameManager.Instance.CurrentRoomInfo.uNameID);
            yield return assets;
            if (null != assets && null != assets.mainAsset)
            {
                AudioClip audioClip = assets.mainAsset as AudioClip;
                Audio.clip = audioClip;
                Audio.volume = Volume;
                Audio.loop = false;
                Audio.Play();
                // Unload(false) keeps the clip that was assigned to the source, so playback
                // continues after the bundle is released.
                assets.Unload(false);
            }
            else
            {
                Debug.LogError("音乐错误：" + CommonManager.GetAssetBundleFilePath(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/" + audioPath + ".u3d"));
            }
        }
        public void StopBackgroundMusic()
        {
            // Clearing loop as well as stopping ensures a restarted source does not loop its old
            // clip.
            Audio_GameBG.loop = false;
            Audio_GameBG.Stop();
        }
        public void StopGameSound()
        {
            for (int i = 0; i < Audio_Game.Length; i++)
            {
                Audio_Game[i].Stop();
            }
        }
        /// <summary>
        /// Delegates to the shared UIManager dialog; isOnlyConfirm chooses a single confirm button,
        /// and confirmEvent runs on confirm.
        /// </summary>
        public void ShowBoxMsg(string msg, NGUIButtonEvent.ButtonEvent confirmEvent, bool isOnlyConfirm)
        {
            TSingleton<UIManager>.Instance.ShowNotifyMessage(msg, confirmEvent, isOnlyConfirm, false, false);
        }
        /// <summary>
        /// Reapplies the stored background and effect volumes to all sources, including ones
        /// already playing.
        /// </summary>
        public void UpdateVolume()
        {
            Audio_GameBG.volume = GameSet.BGMusicVolume;
            for (int i = 0; i < Audio_Game.Length; i++)
            {
                Audio_Game[i].volume = GameSet.GameMusicVolume;
            }
        }
        #endregion
        #region 监听回调数据
        /// <summary>
        /// 游戏场景信息
        /// </summary>
        /// <param name="mainMsg"></param>
        public void SetGameStation(byte[] mainMsg)
        {
            // The message starts with a GameStation struct, followed by phase-specific parts: one
            // UserChangeBet while waiting for bets, UserChangeBet plus OpenPrise while waiting for
            // the prize, or UserChangeBet plus GameAccounts while waiting for settlement; each
            // tail length must match exactly.
            int nLength = DataParse.GetStructLength<GameStation>();
            byte[] GameStation_Bytes = new byte[nLength];
            Array.Copy(mainMsg, 0, GameStation_Bytes, 0, nLength);
            GameStation Station = DataParse.BytesToStruct<GameStation>(GameStation_Bytes, null);
            // Chip values are converted in place inside Station before they are copied into
            // ChipsInfo.
            CommonManager.GoldRateSToCArray(Station.Chips);
            m_CurStation = Station.bStation;
            //庄家倍率信息
            Array.Copy(Station.byBase, Base, Base.Length);
            UIBetGroup.UpdateBase();
            //筹码信息
            Array.Copy(Station.Chips, ChipsInfo, ChipsInfo.Length);
            UIBetGroup.UpdateChipBtnStatus();
            //记录更新
            List<RecordIterm> listRecord = new List<RecordIterm>();
            if (null != Station.stRecord && null != listRecord)
            {
                // Stops at byRecordCount or the array length, whichever comes first, so a count
                // larger than the array cannot overrun it.
                for (int i = 0; i < Station.byRecordCount && i < Station.stRecord.Length; i++)
                {
                    listRecord.Add(Station.stRecord[i]);
                }
                this.UIRecord.Init(listRecord);
            }
            //游戏状态
            //角标和动物和塔信息
            MyTower.ResetAnimalAndColor(Station.byAnimal, Station.byColor);
            //钟表
            StopClock();
            if (m_CurStation == (int)GameStation_10905800.GS_WAIT_BET)
            {
                // The leave time arrives in milliseconds; 15000 becomes a 15-second countdown and
                // anything under 1000 becomes 0, which leaves the clock hidden.
                StartClock(Station.iLeaveTime / 1000);
                //长度不够用，证明还包含玩家个人情况
                int nChangBetLen = mainMsg.Length - nLength;
                // A tail of any other size is rejected and the bet panel stays in its previous
                // state.
                if (nChangBetLen != DataParse.GetStructLength<UserChangeBet>())
                {
                    UnityEngine.Debug.LogError("GS_WAIT_BET ERROR!  nChangBetLen:" + nChangBetLen + " UserChangeBet Len: " + DataParse.GetStructLength<UserChangeBet>());
                    return;
                }
                byte[] UserInfo_Bytes = new byte[nChangBetLen];
                Array.Copy(mainMsg, nLength, UserInfo_Bytes, 0, nChangBetLen);
                UserChangeBet ChangeBet = DataParse.BytesToStruct<UserChangeBet>(UserInfo_Bytes, null);
                // This player's and the table's bets are restored from the snapshot, then the bet
                // panel is enabled and shown.
                UpdateUserBetRsp(ChangeBet);
                UIBetGroup.DisableFlash();
                UIBetGroup.UpdateBetBtnStatus(true);
                UIBetGroup.ShowBetGroup();
            }
            else if (m_CurStation == (int)GameStation_10905800.GS_WAIT_PRISE)
            {
                // The tail must equal UserChangeBet plus OpenPrise; the bets are restored and the
                // prize bytes are copied out but not parsed.
                int nChangBetLen = DataParse.GetStructLength<UserChangeBet>();
                int nPriseLen = DataParse.GetStructLength<OpenPrise>();
                if (mainMsg.Length - nLength != nChangBetLen + nPriseLen)
                {
                    Debug.LogError("GS_WAIT_PRISE ERROR!  nPriseLen:" + (mainMsg.Length - nLength) + " UserChangeBet Len: " + nChangBetLen + " OpenPrise:" + nPriseLen);
                    return;
                }
                byte[] ChangeBet_Bytes = new byte[nChangBetLen];
                Array.Copy(mainMsg, nLength, ChangeBet_Bytes, 0, nChangBetLen);
                UserChangeBet ChangeBet = DataParse.BytesToStruct<UserChangeBet>(ChangeBet_Bytes, null);
                UpdateUserBetRsp(ChangeBet);
                // Moves the read offset past the UserChangeBet so the next copy starts at the
                // following struct.
                nLength += nChangBetLen;
                byte[] OpenPrize_Bytes = new byte[nPriseLen];
                Array.Copy(mainMsg, nLength, OpenPrize_Bytes, 0, nPriseLen);
            }
            else if (m_CurStation == (int)GameStation_10905800.GS_WAIT_ACCOUNTS)
            {
                // Same layout check as the prize phase, with GameAccounts in place of OpenPrise;
                // the accounts struct is parsed but not applied.
                int nChangBetLen = DataParse.GetStructLength<UserChangeBet>();
                int nAccounts = DataParse.GetStructLength<GameAccounts>();
                if (mainMsg.Length - nLength != nChangBetLen + nAccounts)
                {
                    Debug.LogError("GS_WAIT_ACCOUNTS ERROR!  nAccounts: " + (mainMsg.Length - nLength) + " UserChangeBet Len: " + nChangBetLen + " GameAccounts :" + nAccounts);
                    return;
                }
                byte[] ChangeBet_Bytes = new byte[nChangBetLen];
                Array.Copy(mainMsg, nLength, ChangeBet_Bytes, 0, nChangBetLen);
                UserChangeBet ChangeBet = DataParse.BytesToStruct<UserChangeBet>(ChangeBet_Bytes, null);
                UpdateUserBetRsp(ChangeBet);
                nLength += nChangBetLen;
                byte[] Accounts_Bytes = new byte[nAccounts];
                Array.Copy(mainMsg, nLength, Accounts_Bytes, 0, nAccounts);
                GameAccounts Accounts = DataParse.BytesToStruct<GameAccounts>(Accounts_Bytes, null);
            }
        }
        /// <summary>
        /// 开始开奖 转盘动画开始
        /// </summary>
        public void OnTurnFinish()
        {
            // Runs when the turn animation finishes: highlights the winning slots, plays the
            // animal clip, then switches the background to the "animal_move" track.
            UIBetGroup.BtnFlash(mCurPrize);
            if (0 <= mCurPrize.chPriseIndex && mCurPrize.chPriseIndex < 12)
            {
                // For prize index 7, 7 / 3 = 2 selects AnimalAudio[2]; indexes outside 0..11,
                // including the 255 reset value, play no animal clip.
                int nAnimalTag = mCurPrize.chPriseIndex / 3;
                PlayGameSound(AnimalAudio[nAnimalTag]);
            }
            // Stopping first clears the loop flag before the new background clip is assigned.
            StopBackgroundMusic();
            PlayBackgroundMusic("animal_move");
        }
        /// <summary>
        /// 开奖动画
        /// </summary>
        public void OnTowerTurnFinish()
        {
            if (0 <= mCurPrize.chPriseIndex && mCurPrize.chPriseIndex < 12)
            {
                // Prize index 7 gives 7 % 3 = 1, so ColorAudio[1] plays.
                int nColorTag = mCurPrize.chPriseIndex % 3;
                PlayGameSound(ColorAudio[nColorTag]);
            }
        }
        /// <summary>
        /// 开庄和闲
        /// </summary>
        public void OnZHXTurnFinish()
        {
            // After settlement chZXHIndex is reset to 255, so this callback is silent until a new
            // prize arrives.
            int nZXHTag = mCurPrize.chZXHIndex;
            if (0 <= nZXHTag && nZXHTag < 3)
            {
                PlayGameSound(ZHXAudio[nZXHTag]);
            }
        }
        /// <summary>
        /// 动物和颜色开奖提示音及动物摇奖音效
        /// </summary>
        public void OnAnimalTurnFinush()
        {
            // Runs as a coroutine because the two sounds are separated by a timed wait.
            StartCoroutine(PlayAnimalTurnFinushMusic());
        }
        public IEnumerator PlayAnimalTurnFinushMusic()
        {
            // Plays the combined clip, then the animal clip 0.8 s later; for index 7 that is
            // ResultAudio[7], then AnimalSound[2].
            int nPrizeIndex = mCurPrize.chPriseIndex;
            if (0 <= nPrizeIndex && nPrizeIndex < 12)
            {
                int nAnimaltype = (nPrizeIndex / 3);
                PlayGameSound(ResultAudio[nPrizeIndex]);
                // The wait lets the first clip get ahead before the second starts on another pool
                // source.
                yield return new WaitForSeconds(0.8f);
                PlayGameSound(AnimalSound[nAnimaltype]);
            }
        }
        /// <summary>
        /// 统计下注金额
        /// </summary>
        /// <returns></returns>
        public long UserBetMoney()
        {
            // Sum of this player's bets over all 15 slots, computed as a long.
            long totalBetMoney = 0;
            for (int i = 0; i < CurMyBet.Length; i++)
            {
                totalBetMoney += CurMyBet[i];
            }
            return totalBetMoney;
        }
        /// <summary>
        /// 开始下注
        /// </summary>
        /// <param name="Note"></param>
        public void NotyfyUserBet(NoteUserBet Note)
        {
            // The station is set first so OnContinueBetBtnPress at the end of this method passes
            // its GS_WAIT_BET check.
            m_CurStation = Note.bStation;
            StopGameSound();
            //清除相关信息
            System.Array.Clear(CurMyBet, 0, CurMyBet.Length);
            System.Array.Clear(CurTotalBet, 0, CurTotalBet.Length);
            Array.Copy(Note.Base, Base, Base.Length);
            Array.Copy(Note.Chips, ChipsInfo, ChipsInfo.Length);
            Label_BetMoney.text = "0";
            PlayBetBegin();
            PlayBackgroundMusic("wait");
            // The leave time is in milliseconds, so 20000 starts a 20-second countdown.
            StartClock(Note.nLeave / 1000);
            if (null != Obj_GameResult)
            {
                Obj_GameResult.SetActive(false);
            }
            // The bet panel is reset before it is enabled and shown for the new round.
            UIBetGroup.Init();
            UIBetGroup.UpdateBetBtnStatus(true);
            UIBetGroup.ShowBetGroup();
            MyTower.NotyfyUserBet(Note);

            // Clears the bet effect on the eight seats in this player's group; station 13 gives
            // group 13 / 8 = 1 and seats 8 through 15.
            if (0 < CommonBase._MyUserInfo.uiUserID)
            {
                int iMyDeskIndex = CommonBase._MyUserInfo.iDeskStation;
                //自己的牌桌内停止
                int iOnceCount = 8;
                int iMyDeskNO = iMyDeskIndex / iOnceCount;
                int startIndex = iMyDeskNO * iOnceCount;
                for (int i = startIndex; i < (iMyDeskNO + 1) * iOnceCount; ++i)
                {
                    PlayerHead[i].PlayEffect(false);
                }
            }
            // Auto mode resends OldMyBet once per round; if the previous round had no bets, the
            // request is skipped.
            if (mAuto)
            {
                OnContinueBetBtnPress();
            }
        }
        /// <summary>
        /// 更新用户下注信息
        /// </summary>
        /// <param name="ChangeBet"></param>
        public void UpdateUserBetRsp(UserChangeBet ChangeBet)
        {
            #region  分数转换
            // Incoming amounts are converted with GoldRateSToC before use; outgoing amounts go
            // through GoldRateCToS in the request methods, so the arrays here stay in the
            // converted unit.
            ChangeBet.nUserChangMoney = CommonManager.GoldRateSToC(ChangeBet.nUserChangMoney);
            CommonManager.GoldRateSToCArray(ChangeBet.MyBet);
            CommonManager.GoldRateSToCArray(ChangeBet.TotalBet);
            #endregion
            // Messages about this player's station update both this player's and the table's
            // totals; other stations update only the table totals.
            if ((GameManager_10905800.Instance.MyUserInfo.iDeskStation == ChangeBet.nDeskStation))
            {
                // A result of 1 or 2 only shows a note and leaves the bets unchanged; 0 applies
                // the change, and other values fall through to the panel refresh only.
                if (ChangeBet.nResult == 1)
                {
                    ShowNoteMsg("下注失败，身上的游戏币不够！", 2);
                }
                else if (ChangeBet.nResult == 2)
                {
                    ShowNoteMsg("下注失败，超过了游戏限制！", 2);
                }
                else if (ChangeBet.nResult == 0)
                {
                    //处理筹码显示问题
                    if (0 <= ChangeBet.nType)
                    {
                        // A non-negative nType is a slot index, and the change is added as a
                        // delta; out-of-range slots are ignored, and the bet sound plays only for
                        // a positive delta.
                        if (ChangeBet.nType < CurMyBet.Length && ChangeBet.nType < CurTotalBet.Length)
                        {
                            CurMyBet[ChangeBet.nType] += ChangeBet.nUserChangMoney;
                            CurTotalBet[ChangeBet.nType] += ChangeBet.nUserChangMoney;
                            if (0 < ChangeBet.nUserChangMoney)
                            {
                                PlayGameSound("bet");
                            }
                        }
                    }
                    else
                    {
                        // A negative nType carries full snapshots, which replace both arrays.
                        Array.Copy(ChangeBet.MyBet, CurMyBet, CurMyBet.Length);
                        //加尺寸不然有问题
                        Array.Copy(ChangeBet.TotalBet, CurTotalBet, CurTotalBet.Length);
                    }
                    // The total is summed as an int from the long slots.
                    int nCurMyBet = 0;
                    for (int i = 0; i < CurMyBet.Length; i++)
                    {
                        nCurMyBet += (int)CurMyBet[i];
                    }
                    Label_BetMoney.text = nCurMyBet.ToString();
                    // Only the label shows money minus bets; iMoney itself is unchanged, so with
                    // 10000 and bets of 300 and 200 the label reads 9500 while iMoney stays 10000.
                    long MyMoney = GameManager_10905800.Instance.MyUserInfo.iMoney;
                    MyMoney -= nCurMyBet;
                    Label_Money.text = MyMoney.ToString();
                }

                UIBetGroup.UpdateUIUserBet();
            }
            else
            {
                // For other players, a delta goes into the table total for its slot, or the full
                // TotalBet snapshot replaces it.
                if (0 <= ChangeBet.nType)
                {
                    if (ChangeBet.nType < CurTotalBet.Length)
                    {
                        CurTotalBet[ChangeBet.nType] += ChangeBet.nUserChangMoney;
                    }
                }
                else
                {
                    Array.Copy(ChangeBet.TotalBet, CurTotalBet, CurTotalBet.Length);
                }
                //更新界面显示
                UIBetGroup.UpdateUIUserBet();
            }
        }

        /// <summary>
        /// Requests a bet of nMoney on slot nIndex; a negative amount takes money back off that
        /// slot.
        /// </summary>
        public void OnUserBet(int nIndex, int nMoney)
        {
            if (m_CurStation != (int)GameStation_10905800.GS_WAIT_BET)
            {
                return;
            }
            // A withdrawal larger than the current stake is refused here: with 100 on the slot, a
            // request of -500 sends nothing.
            if (nMoney < 0 && CurMyBet[nIndex] < -nMoney)
            {
                return;
            }
            UserBetReq UserBet = new UserBetReq();
            UserBet.nDeskStation = GameManager_10905800.Instance.MyUserInfo.iDeskStation;
            UserBet.nBetIndex = nIndex;
            // The amount is converted with GoldRateCToS before sending; CurMyBet changes only when
            // UpdateUserBetRsp applies the server's answer.
            UserBet.nMoney = CommonManager.GoldRateCToS(nMoney);
            // The two numeric codes identify the message to the server; the repeat-bet requests
            // below use 180 with 54, and cancel uses 180 with 55.
            GameManager_10905800.Instance.SendGameData<UserBetReq>(UserBet, 180, 53);
        }
        /// <summary>
        /// 开始摇奖
        /// </summary>
        /// <param name="Prise"></param>
        public void OpenCutPrize(OpenPrise Prise)
        {
            // Starts the prize right away on MyTurn and MyTower, with no banner sequence and no
            // change of m_CurStation.
            mCurPrize = Prise;
            // The current bets are kept for the repeat-bet button before the next round clears
            // CurMyBet.
            Array.Copy(CurMyBet, OldMyBet, OldMyBet.Length);
            UIBetGroup.HideBetGroup();
            UIBetGroup.UpdateBetBtnStatus(false);
            //清除相关信息
            StopClock();
            MyTurn.GameOpenPrize(mCurPrize);
            MyTower.GameOpenPrize(mCurPrize);
            // The "draw" track plays only for a plain prize; special prizes leave the background
            // to their banner methods.
            if (mCurPrize.nAnimalLight < 0 && mCurPrize.nColorLight < 0)
            {
                PlayBackgroundMusic("draw");
            }
        }
        /// <summary>
        /// 开奖
        /// </summary>
        /// <param name="Prise"></param>
        public void GameOpenPrize(OpenPrise Prise)
        {
            // Same bet bookkeeping as OpenCutPrize, but the station comes from the message and the
            // reveal is staged by the OpenPrize coroutine.
            mCurPrize = Prise;
            Array.Copy(CurMyBet, OldMyBet, OldMyBet.Length);
            UIBetGroup.HideBetGroup();
            UIBetGroup.UpdateBetBtnStatus(false);
            //清除相关信息
            StopClock();
            // OpenPrize checks this value after its banners, so the prize is revealed only if the
            // station is still GS_WAIT_PRISE then.
            m_CurStation = Prise.bStation;
            StartCoroutine(OpenPrize());
        }
        //开奖
        public IEnumerator OpenPrize()
        {
            // Shows the start banner, then each special banner in turn, subtracting each wait from
            // iLeaveTime so the remaining time stays in step with the delays.
            PlayGameBegin();
            // 2000 ms here matches the two-second wait that follows.
            mCurPrize.iLeaveTime -= 2000;
            yield return new WaitForSeconds(2);
            // nChunYuBase above 1 shows the multiplier banner; the three banners can play in
            // sequence, adding 2.5 s each.
            if (1 < mCurPrize.nChunYuBase)
            {
                Play_Font_XYFB(mCurPrize.nChunYuBase);
                mCurPrize.iLeaveTime -= 2500;
                yield return new WaitForSeconds(2.5f);
            }
            if (0 <= mCurPrize.nAnimalLight)
            {
                Play_Font_DSY();
                mCurPrize.iLeaveTime -= 2500;
                yield return new WaitForSeconds(2.5f);
            }
            if (0 <= mCurPrize.nColorLight)
            {
                Play_Font_DSX();
                mCurPrize.iLeaveTime -= 2500;
                yield return new WaitForSeconds(2.5f);
            }


            //进入开奖状态
            if (m_CurStation == (int)GameStation_10905800.GS_WAIT_PRISE)
            {
                //角标
                MyTurn.GameOpenPrize(mCurPrize);

                // With 10000 ms left and one banner played, 10000 - 2000 - 2500 = 5500 remains,
                // which is above 1.5 s, so the staged GameOpenPrize1 coroutine runs; with little
                // time left the tower jumps straight to the result.
                if(mCurPrize.iLeaveTime/1000 <= 1.5)
                {
                    MyTower.GameOpenPrize(mCurPrize);
                }
                else
                {
                    StartCoroutine(MyTower.GameOpenPrize1(mCurPrize));
                }
                //动物
                //双字动物点亮
                if (mCurPrize.nAnimalLight < 0 && mCurPrize.nColorLight < 0)
                {
                    // A plain prize gets the "draw" background; special prizes keep the track
                    // their banner started.
                    PlayBackgroundMusic("draw");
                }
            }
        }

        /// <summary>
        /// 游戏结算
        /// </summary>
        /// <param name="Accounts"></param>
        public void GameAccounts(GameAccounts Accounts)
        {
            // The station is updated and the bet panel hidden before the index check, so an
            // out-of-range index still ends betting but skips the record, balance and result
            // display.
            UIBetGroup.HideBetGroup();
            m_CurStation = Accounts.bStation;
            int nColorTag = Accounts.chPriseIndex;
            int nAnimalTag = nColorTag / 3;
            int nColorTag1 = nColorTag % 3;
            // Valid prize indexes are 0..11; prize 7 gives animal 7 / 3 = 2 and colour 7 % 3 = 1.
            if (nColorTag < 0 || 12 <= nColorTag)
            {
                return;
            }
            // Record type by priority: 1 for a multiplier above 1, else 2 for an animal light,
            // else 3 for a colour light, else 0.
            int ScareType = 0;
            if (1 < Accounts.nChunYuBase)
            {
                ScareType = 1;
            }
            else if (0 <= Accounts.nAnimalLight)
            {
                ScareType = 2;
            }
            else if (0 <= Accounts.nColorLight)
            {
                ScareType = 3;
            }
            // The record stores animal, colour, side result and type, the same values
            // UIRecord.Init receives from the scene message.
            RecordIterm record = new RecordIterm(nAnimalTag, nColorTag1, Accounts.chZXHIndex, ScareType);
            UIRecord.InsertRecordIterm(record);
            UIBetGroup.UpdateUIUserBet();
            // The server balance replaces iMoney and RefreshUserInfo redraws it, replacing the
            // money-minus-bets label.
            GameManager_10905800.Instance.MyUserInfo.iMoney = Accounts.nUserMoney;
            RefreshUserInfo();
            // On first use the result panel is loaded by a coroutine that initialises and shows it
            // once the bundle is ready.
            if (null == Obj_GameResult)
            {
                StartCoroutine(LoadGameResultObj(Accounts, Base, CurMyBet, Accounts.nPoint));
            }
            else
            {
                // Base and CurMyBet are passed by reference, so the result panel works on the live
                // arrays.
                Obj_GameResult.GetComponent<UISLWHResult>().Init(Accounts, ref Base, ref CurMyBet, Accounts.nPoint);
                Obj_GameResult.SetActive(true);
            }
            MyTower.GameAccounts(Accounts);
            PlayBackgroundMusic("payout");
            // The win voice is picked from the animal; every value other than 0, 1 and 2 uses the
            // rabbit clip.
            if (0 <= Accounts.nAnimalLight)
            {
                if (nAnimalTag == 0)
                {
                    PlayGameSound("win_lion");
                }
                else if (nAnimalTag == 1)
                {
                    PlayGameSound("win_panda");
                }
                else if (nAnimalTag == 2)
                {
                    PlayGameSound("win_monkey");
                }
                else
                {
                    PlayGameSound("win_rabbit");
                }
            }
            // These values fall outside every range the callbacks accept (index 255, multiplier 1,
            // lights -1), so animation callbacks arriving after settlement play nothing.
            mCurPrize.chPriseIndex = (byte)255;
            mCurPrize.chZXHIndex = (byte)255;
            mCurPrize.nChunYuBase = 1;
            mCurPrize.nAnimalLight = -1;
            mCurPrize.nColorLight = -1;
        }

        //统计
        public void InserGameStatistics(GameStatistics gamestatistics)
        {
            // Copies exactly twelve counters, so gamestatistics.m_PrizesCount must hold at least
            // twelve entries.
            for (int i = 0; i < 12; i++)
            {
                m_PrizesCount[i] = gamestatistics.m_PrizesCount[i];
            }
            m_CurGameCount = gamestatistics.m_CurGameCount;
        }
        //多颜色开奖点亮  
        public void Play_Font_XYFB(int nBase)
        {
            // On first use the banner is loaded and set up inside LoadGameObj; later calls replay
            // the cached object, so a change to one setup path must be repeated in the other.
            if (null == Obj_Font_XYFB)
            {
                StartCoroutine(LoadGameObj("Font_XYFB", nBase.ToString(), true));
            }
            else
            {
                Obj_Font_XYFB.SetActive(true);
                // The multiplier picks the sprite by name; a multiplier of 3 selects "Base_03".
                Obj_Font_XYFB.transform.FindChild("Base").gameObject.GetComponent<UISprite>().spriteName = "Base_0" + nBase;
                PlayGameSound("lightning");
                UISpriteAnimation Animation = Obj_Font_XYFB.GetComponent<UISpriteAnimation>();
                Animation.enabled = true;
                Animation.ResetToBeginning();
                Animation.Play();
                TweenAlpha ta = Obj_Font_XYFB.GetComponent<TweenAlpha>();
                // Set replaces earlier finish handlers, so replaying the banner attaches exactly
                // one hide callback.
                EventDelegate.Set(ta.onFinished, Stop_Font_XYFB);
                ta.enabled = true;
                ta.ResetToBeginning();
            }
        }
        public void Stop_Font_XYFB()
        {
            if (null != Obj_Font_XYFB)
            {
                Obj_Font_XYFB.SetActive(false);
            }
        }
        /// <summary>
        /// 多二三同动物开奖点亮
        /// </summary>
        public void Play_Font_DSY()
        {
            // Same load-or-replay split as the multiplier banner, with no sprite to set.
            if (null == Obj_Font_DSY)
            {
                StartCoroutine(LoadGameObj("Font_DSY", string.Empty, true));
            }
            else
            {
                Obj_Font_DSY.SetActive(true);
                UISpriteAnimation Animation = Obj_Font_DSY.GetComponent<UISpriteAnimation>();
                Animation.enabled = true;
                Animation.ResetToBeginning();
                Animation.Play();
                TweenAlpha ta = Obj_Font_DSY.GetComponent<TweenAlpha>();
                EventDelegate.Set(ta.onFinished, Stop_Font_DSY);
                ta.enabled = true;
                ta.ResetToBeginning();
            }
            // The background track starts in both branches, even while the banner is still
            // loading.
            PlayBackgroundMusic("bigthree");
        }
        public void Stop_Font_DSY()
        {
            if (null != Obj_Font_DSY)
            {
                Obj_Font_DSY.SetActive(false);
            }
        }
        /// <summary>
        /// 多二三四同动物开奖点亮
        /// </summary>
        public void Play_Font_DSX()
        {
            // Same load-or-replay split; this banner's background track is "bigfour".
            if (null == Obj_Font_DSX)
            {
                StartCoroutine(LoadGameObj("Font_DSX", string.Empty, true));
            }
            else
            {
                Obj_Font_DSX.SetActive(true);
                UISpriteAnimation Animation = Obj_Font_DSX.GetComponent<UISpriteAnimation>();
                Animation.enabled = true;
                Animation.ResetToBeginning();
                Animation.Play();
                TweenAlpha ta = Obj_Font_DSX.GetComponent<TweenAlpha>();
                EventDelegate.Set(ta.onFinished, Stop_Font_DSX);
                ta.enabled = true;
                ta.ResetToBeginning();
            }
            PlayBackgroundMusic("bigfour");
        }
        public void Stop_Font_DSX()
        {
            if (null != Obj_Font_DSX)
            {
                Obj_Font_DSX.SetActive(false);
            }
        }

        #endregion
        #region 倒计时，续押，下注，订阅用户下注信息，订阅超级用户
        /// <summary>
        /// 游戏开始显示
        /// </summary>
        public void PlayGameBegin()
        {
            // Shows the round-start banner, which hides itself through StopGameBegin when its fade
            // finishes.
            if (null == Obj_BeginGame)
            {
                StartCoroutine(LoadGameObj("Game_Note_Start", string.Empty, true));
            }
            else
            {
                Obj_BeginGame.SetActive(true);
                TweenAlpha animation = Obj_BeginGame.GetComponent<TweenAlpha>();
                animation.enabled = true;
                // The finish callback is attached before the tween restarts so the banner hides at
                // the end of this play.
                animation.SetOnFinished(StopGameBegin);
                animation.ResetToBeginning();
            }
        }
        public void StopGameBegin()
        {
            if (null != Obj_BeginGame)
            {
                Obj_BeginGame.SetActive(false);
            }
        }
        /// <summary>
        /// 开始下注显示
        /// </summary>
        public void PlayBetBegin()
        {
            // Shows the bet-start banner and plays the start sound on every call, including the
            // first one that only starts the load.
            if (null == Obj_BeginBet)
            {
                StartCoroutine(LoadGameObj("Game_Note_Yafen", string.Empty, true));
            }
            else
            {
                Obj_BeginBet.SetActive(true);
                TweenAlpha animation = Obj_BeginBet.GetComponent<TweenAlpha>();
                animation.enabled = true;
                animation.SetOnFinished(StopBetBegin);
                animation.ResetToBeginning();
            }
            PlayGameSound("start_bet");
        }
        public void StopBetBegin()
        {
            if (null != Obj_BeginBet)
            {
                Obj_BeginBet.SetActive(false);
            }
        }
        /// <summary>
        /// 改变钟表显示
        /// </summary>
        /// <param name="time">改变时间</param>
        public void StartClock(int time)
        {
            // Both labels show two digits, so 7 is drawn as "07".
            ClockTime = time;
            UILbl_TimeClock.text = ClockTime.ToString().PadLeft(2, '0');
            UILbl_BetClock.text = ClockTime.ToString().PadLeft(2, '0');
            // Cancelling first keeps two ReduceTime chains from running at once when the clock is
            // restarted.
            CancelInvoke("ReduceTime");
            // A zero or negative time only writes the labels and starts no countdown.
            if (0 < time)
            {
                UILbl_TimeClock.gameObject.SetActive(true);
                Invoke("ReduceTime", 1);
            }
        }
        /// <summary>
        /// Each tick drops one second and reschedules itself; starting from 3, the labels go 02,
        /// 01, 00, and the clock hides one second after reaching zero.
        /// </summary>
        private void ReduceTime()
        {
            ClockTime -= 1;
            // The countdown sound plays on every tick from 5 down, including the final tick that
            // reaches 0.
            if (ClockTime <= 5)
            {
                PlayGameSound("countdown");
            }
            if (0 < ClockTime)
            {
                UILbl_TimeClock.text = ClockTime.ToString().PadLeft(2, '0');
                UILbl_BetClock.text = ClockTime.ToString().PadLeft(2, '0');
                Invoke("ReduceTime", 1);
            }
            else
            {
                ClockTime = 0;
                UILbl_TimeClock.text = ClockTime.ToString().PadLeft(2, '0');
                UILbl_BetClock.text = ClockTime.ToString().PadLeft(2, '0');
                // The extra second keeps "00" visible before StopClock hides the timer.
                Invoke("StopClock", 1);
            }
        }
        /// <summary>
        /// Cancels pending ticks and hides the timer; the bet clock label stays visible with "00".
        /// </summary>
        public void StopClock()
        {
            CancelInvoke("ReduceTime");
            UILbl_TimeClock.gameObject.SetActive(false);
            UILbl_BetClock.text = "00";
        }
        /// <summary>
        /// 续押按钮按下回调
        /// </summary>
        public void OnContinueBetBtnPress()
        {
            // Resends last round's bets, but only during the bet phase and only if at least one
            // previous slot is above zero.
            if (m_CurStation != (int)GameStation_10905800.GS_WAIT_BET)
            {
                Debug.LogError("续押状态不对！");
                return;
            }
            bool selectFlag = false;
            for (int i = 0; i < OldMyBet.Length; i++)
            {
                if (0 < OldMyBet[i])
                {
                    selectFlag = true;
                    break;
                }
            }
            if (selectFlag == false)
            {
                return;
            }
            // The request carries all slots of OldMyBet, converted for the server in place in the
            // request copy.
            UserContinueBetReq ccb = new UserContinueBetReq(0);
            ccb.nDeskStation = GameManager_10905800.Instance.MyUserInfo.iDeskStation;
            Array.Copy(OldMyBet, ccb.MyBet, OldMyBet.Length);
            CommonManager.GoldRateCToSArray(ccb.MyBet);
            GameManager_10905800.Instance.SendGameData<UserContinueBetReq>(ccb, 180, 54);
        }
        /// <summary>
        /// 重复下注
        /// </summary>
        public void OnAutoBetPress()
        {
            // Sends the current bets as a repeat request; without any current bet it cancels auto
            // mode on the panel and shows a note.
            if (m_CurStation != (int)GameStation_10905800.GS_WAIT_BET)
            {
                return;
            }
            bool selectFlag = false;
            for (int i = 0; i < CurMyBet.Length; i++)
            {
                if (0 < CurMyBet[i])
                {
                    selectFlag = true;
                    break;
                }
            }
            if (selectFlag == false)
            {
                UIBetGroup.OnCancelAutoPress();
                ShowNoteMsg("请先下注！", 2f);
                return;
            }
            UserContinueBetReq ccb = new UserContinueBetReq(0);
            ccb.nDeskStation = GameManager_10905800.Instance.MyUserInfo.iDeskStation;
            Array.Copy(CurMyBet, ccb.MyBet, CurMyBet.Length);
            CommonManager.GoldRateCToSArray(ccb.MyBet);
            GameManager_10905800.Instance.SendGameData<UserContinueBetReq>(ccb, 180, 54);
        }
        /// <summary>
        /// 取消下注
        /// </summary>
        public void OnCancelBetBtnPress()
        {
            // Plays the reset sound and sends the cancel request; the local bet arrays are not
            // touched here.
            if (m_CurStation != (int)GameStation_10905800.GS_WAIT_BET)
            {
                return;
            }
            PlayGameSound("reset_bet");
            GameManager_10905800.Instance.SendGameData(180, 55);
        }
        /// <summary>
        /// 当前玩家下注信息
        /// </summary>
        /// <param name="data"></param>
        public void OnUserNotInfo(object data)
        {
            // The first four bytes are skipped and the rest is parsed as a list of UserBetIterm;
            // messages of four bytes or less are ignored.
            byte[] ReceiverData = data as byte[];
            if (ReceiverData == null || ReceiverData.Length <= 4)
            {
                return;
            }
            // A 12-byte message leaves 8 bytes to parse after the 4-byte prefix.
            int nLen = ReceiverData.Length - 4;
            byte[] tmp_data = new byte[nLen];
            Array.Copy(ReceiverData, sizeof(int), tmp_data, 0, nLen);
            mListBetInfo.Clear();
            mListBetInfo = DataParse.ByteListToStructList<UserBetIterm>(tmp_data);
            // Receiving this message makes the super button visible.
            UIBtn_Super.gameObject.SetActive(true);
            // The super panel is updated only while it is active, so a hidden panel does not
            // receive the new list.
            if (null != SuperManager && SuperManager.gameObject.activeInHierarchy)
            {
                SuperManager.UpdateIterm(mListBetInfo);
            }
        }
        public void OnSupperApply(object data)
        {
            // The result is a 32-bit big-endian int located after a ControlInfo struct plus four
            // bytes; a negative value shows "ERROR！", any other value "OK！".
            byte[] ReceiveData = data as byte[];
            if (ReceiveData == null || ReceiveData.Length <= 0)
            {
                return;
            }
            // 申请结果
            int nLen = DataParse.GetStructLength<ControlInfo>();
            // NetworkToHostOrder converts from network byte order; a message shorter than the
            // offset plus four bytes makes BitConverter throw.
            int nResult = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ReceiveData, nLen + sizeof(int)));
            ShowNoteMsg((nResult < 0) ? "ERROR！" : "OK！", 2f);
        }
        public void OnUsersBet(object data)
        {
            // The payload holds one 64-bit big-endian amount per station, and only the eight
            // stations in this player's group are read.
            byte[] ReceiveData = data as byte[];
            if (ReceiveData == null || ReceiveData.Length <= 0)
            {
                return;
            }

            int userId = CommonBase._MyUserInfo.uiUserID;
            if (userId <= 0)
            {
                Debug.LogError("用户ID为空，不能更新用户信息！！！");
                return;
            }
            int iDeskNO = CommonBase._MyUserInfo.iDeskStation;
            //自己的牌桌内停止
            int iOnceCount = 8;
            // Station 10 gives group 1, so slots 8 to 15 are read at byte offsets 64 to 120.
            int iMyDeskNO = iDeskNO / iOnceCount;
            int startIndex = iMyDeskNO * iOnceCount;
            for (int i = startIndex; i < (iMyDeskNO + 1) * iOnceCount; ++i)
            {
                // A slot whose start offset lies beyond the payload is skipped.
                if (i * sizeof(Int64) < ReceiveData.Length)
                {
                    // A positive amount turns the seat's bet effect on; zero or negative turns it
                    // off.
                    long nMoney = (IPAddress.NetworkToHostOrder(BitConverter.ToInt64(ReceiveData, i * sizeof(Int64))));
                    PlayerHead[i].PlayEffect(0 < nMoney);
                }
            }
        }
        #endregion
        #region 游戏设置、声音调节
        /// <summary>
        /// 游戏设置按钮按下回调
        /// </summary>
        private void OnGameSetBtnPress()
        {
            // The settings panel is loaded once, then reactivated on later presses.
            if (null != Obj_GameSet)
            {
                Obj_GameSet.SetActive(true);
            }
            else
            {
                StartCoroutine(LoadGameObj("Game_Set", string.Empty, true));
            }
        }
        //游戏提示小窗口
        public void ShowNoteMsg(string msg, float time = 2)
        {
            //判断窗口是否存在
            if (null == Obj_GameNote)
            {
                // On first use the note is loaded with its text and hides after a fixed 2 seconds,
                // ignoring the time argument; later calls honour it.
                StartCoroutine(LoadGameObj("Game_Note", msg, true));
            }
            else
            {
                Obj_GameNote.SetActive(true);
                UILabel NoteLabel = Obj_GameNote.transform.FindChild("Label").GetComponent<UILabel>();
                if (null != NoteLabel)
                {
                    NoteLabel.text = msg;
                }
                Obj_GameNote.SetActive(true);
                // A zero or negative time falls back to 2 seconds.
                if (time <= 0)
                {
                    time = 2;
                }
                // Each call schedules another HideNote without cancelling earlier ones, so an
                // older timer can hide a newer note early.
                Invoke("HideNote", time);
            }
        }
        public void HideNote()
        {
            if (null != Obj_GameNote)
            {
                Obj_GameNote.SetActive(false);
            }
        }
        #endregion//游戏设置、声音调节
        /// <summary>
        /// 游戏帮助
        /// </summary>
        private void OnHelpPress()
        {
            //判断窗口是否存在
            if (null != Obj_Help)
            {
                // The help panel is reactivated and its slide tween played forward on every press.
                Obj_Help.SetActive(true);
                TweenPosition pos = Obj_Help.GetComponent<TweenPosition>();
                pos.enabled = true;
                pos.PlayForward();
            }
            else
            {
                StartCoroutine(LoadGameObj("Game_Help", string.Empty, true));
            }
        }
        #region 预设动态加载

        #region  资源直接加载
        /// <summary>
        /// Builds a bundle from the bytes that CommonManager.UnPackFile returns; 255 stands for the
        /// current room's game ID, and a null result is logged and returned.
        /// </summary>
        public static AssetBundle CreateAssetsFromAssetsBundleImmediate(bool isCommon, string relativePath, uint GameID = 255, bool bUnLoad = true)
        {
            if (GameID == 255)
            {
                GameID = GameManager.Instance.CurrentRoomInfo.uNameID;
            }
            // CreateFromMemoryImmediate builds the bundle synchronously, so callers can use it at
            // once.
            AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameID, isCommon, relativePath));
            if (assets != null)
            {
                return assets;
            }
            UnityEngine.Debug.Log(" CreateTextureFromAssetsBundle  relativePath:" + relativePath);
            return null;
        }
        /// <summary>
        /// Loads the prefab "/Prefab/NGUI/&lt;name&gt;.u3d", instantiates it under PanelSecond with
        /// zero offset and unit scale, stores it in the matching field, and runs that popup's
        /// first-show setup.
        /// </summary>
        public IEnumerator LoadGameObj(string strResource, string strParameter = "", bool IsCommon = true)
        {
            AssetBundle assets = CreateAssetsFromAssetsBundleImmediate(IsCommon, "/Prefab/NGUI/" + strResource + ".u3d", GameManager.Instance.CurrentRoomInfo.uNameID);
            yield return assets;
            if (null != assets)
            {
                // Prefixes are tested in order, so "Game_Note_Start" and "Game_Note_Yafen" must
                // stay ahead of "Game_Note", which would also match them.
                if (strResource.StartsWith("Game_Help"))
                {
                    Obj_Help = Instantiate(assets.mainAsset) as GameObject;
                    Obj_Help.transform.parent = PanelSecond.transform;
                    Obj_Help.transform.localPosition = Vector3.zero;
                    Obj_Help.transform.localScale = Vector3.one;
                    TweenPosition pos = Obj_Help.GetComponent<TweenPosition>();
                    pos.enabled = true;
                    pos.PlayForward();
                    assets.Unload(false);
                }
                else if (strResource.StartsWith("Game_Note_Start"))
                {
                    Obj_BeginGame = Instantiate(assets.mainAsset) as GameObject;
                    Obj_BeginGame.transform.parent = PanelSecond.transform;
                    Obj_BeginGame.transform.localPosition = Vector3.zero;
                    Obj_BeginGame.transform.localScale = Vector3.one;
                    TweenAlpha alpha = Obj_BeginGame.GetComponent<TweenAlpha>();
                    alpha.SetOnFinished(StopGameBegin);
                    assets.Unload(false);
                }
                else if (strResource.StartsWith("Game_Note_Yafen"))
                {
                    Obj_BeginBet = Instantiate(assets.mainAsset) as GameObject;
                    Obj_BeginBet.transform.parent = PanelSecond.transform;
                    Obj_BeginBet.transform.localPosition = Vector3.zero;
                    Obj_BeginBet.transform.localScale = Vector3.one;
                    TweenAlpha alpha = Obj_BeginBet.GetComponent<TweenAlpha>();
                    alpha.SetOnFinished(StopBetBegin);
                    assets.Unload(false);
                }
                else if (strResource.StartsWith("Game_Note"))
                {
                    Obj_GameNote = Instantiate(assets.mainAsset) as GameObject;
                    Obj_GameNote.transform.parent = PanelSecond.transform;
                    Obj_GameNote.transform.localPosition = Vector3.zero;
                    Obj_GameNote.transform.localScale = Vector3.one;
                    Obj_GameNote.AddComponent<AssignDefaultFont>();
                    UILabel NoteLabel = Obj_GameNote.transform.FindChild("Label").GetComponent<UILabel>();
                    if (null != NoteLabel)
                    {
                        NoteLabel.text = strParameter;
                    }
                    // The first note always hides after 2 seconds, independent of the time passed
                    // to ShowNoteMsg.
                    Invoke("HideNote", 2.0f);

                    assets.Unload(false);
                }
                else if (strResource.StartsWith("Font_XYFB"))
                {
                    Obj_Font_XYFB = Instantiate(assets.mainAsset) as GameObject;
                    Obj_Font_XYFB.transform.parent = PanelSecond.transform;
                    Obj_Font_XYFB.transform.localPosition = Vector3.zero;
                    Obj_Font_XYFB.transform.localScale = Vector3.one;
                    // strParameter carries the multiplier as text, so "3" gives the sprite
                    // "Base_03".
                    Obj_Font_XYFB.transform.FindChild("Base").gameObject.GetComponent<UISprite>().spriteName = "Base_0" + strParameter;
                    PlayGameSound("lightning");
                    UISpriteAnimation Animation = Obj_Font_XYFB.GetComponent<UISpriteAnimation>();
                    Animation.enabled = true;
                    Animation.ResetToBeginning();
                    Animation.Play();
                    TweenAlpha ta = Obj_Font_XYFB.GetComponent<TweenAlpha>();
                    EventDelegate.Set(ta.onFinished, Stop_Font_XYFB);
                    ta.enabled = true;
                    ta.ResetToBeginning();

                    assets.Unload(false);
                }
                else if (strResource.StartsWith("Game_Bank"))
                {
                    Obj_bank = Instantiate(assets.mainAsset) as GameObject;
                    Obj_bank.transform.parent = PanelSecond.transform;
                    Obj_bank.transform.localPosition = Vector3.zero;
                    Obj_bank.transform.localScale = Vector3.one;
                    assets.Unload(false);
                }
                else if (strResource.StartsWith("Game_Set"))
                {
                    Obj_GameSet = Instantiate(assets.mainAsset) as GameObject;
                    Obj_GameSet.transform.parent = PanelSecond.transform;
                    Obj_GameSet.transform.localPosition = Vector3.zero;
                    Obj_GameSet.transform.localScale = Vector3.one;
                    assets.Unload(false);
                }
                else if (strResource.StartsWith("Font_DSY"))
                {
                    Obj_Font_DSY = Instantiate(assets.mainAsset) as GameObject;
                    Obj_Font_DSY.transform.parent = PanelSecond.transform;
                    Obj_Font_DSY.transform.localPosition = Vector3.zero;
                    Obj_Font_DSY.transform.localScale = Vector3.one;
                    UISpriteAnimation Animation = Obj_Font_DSY.GetComponent<UISpriteAnimation>();
                    Animation.enabled = true;
                    Animation.ResetToBeginning();
                    Animation.Play();
                    TweenAlpha ta = Obj_Font_DSY.GetComponent<TweenAlpha>();
                    EventDelegate.Set(ta.onFinished, Stop_Font_DSY);
                    ta.enabled = true;
                    ta.ResetToBeginning();
                    assets.Unload(false);
                }
                else if (strResource.StartsWith("Font_DSX"))
                {
                    Obj_Font_DSX = Instantiate(assets.mainAsset) as GameObject;
                    Obj_Font_DSX.transform.parent = PanelSecond.transform;
                    Obj_Font_DSX.transform.localPosition = Vector3.zero;
                    Obj_Font_DSX.transform.localScale = Vector3.one;
                    UISpriteAnimation Animation = Obj_Font_DSX.GetComponent<UISpriteAnimation>();
                    Animation.enabled = true;
                    Animation.ResetToBeginning();
                    Animation.Play();
                    TweenAlpha ta = Obj_Font_DSX.GetComponent<TweenAlpha>();
                    EventDelegate.Set(ta.onFinished, Stop_Font_DSX);
                    ta.enabled = true;
                    ta.ResetToBeginning();
                    assets.Unload(false);
                }
                else
                {
                    // An unmatched name is only logged; the bundle is still unloaded and nothing
                    // is instantiated.
                    Debug.Log("LoadGameObj error!!!!" + strResource);
                    assets.Unload(false);
                }
            }
            else
            {
                Debug.Log("LoadGameObj error!!!!" + strResource);
            }
        }
        /// <summary>
        /// Creates the result panel under Obj_GameGroup, then initialises and shows it with the
        /// settlement data.
        /// </summary>
        public IEnumerator LoadGameResultObj(GameAccounts Accounts, byte[] Base, long[] CurMyBet, int nScore, bool IsCommon = true)
        {
            AssetBundle assets = CreateAssetsFromAssetsBundleImmediate(IsCommon, "/Prefab/NGUI/Game_JS.u3d", GameManager.Instance.CurrentRoomInfo.uNameID);
            yield return assets;
            if (null != assets)
            {
                Obj_GameResult = Instantiate(assets.mainAsset) as GameObject;
                // The result panel is the only lazily loaded object parented under Obj_GameGroup
                // rather than PanelSecond.
                Obj_GameResult.transform.parent = Obj_GameGroup.transform;
                Obj_GameResult.transform.localPosition = Vector3.zero;
                Obj_GameResult.transform.localScale = Vector3.one;
                Obj_GameResult.GetComponent<UISLWHResult>().Init(Accounts, ref Base, ref CurMyBet, Accounts.nPoint);
                Obj_GameResult.SetActive(true);
                assets.Unload(false);
            }
        }
        #endregion
        /// <summary>
        /// 显示下注面板
        /// </summary>
        private void OnShowBetBtnPress()
        {
            UIBetGroup.ShowBetGroup();
        }
        private void OnHideBetBtnPress()
        {
            UIBetGroup.HideBetGroup();
        }
        /// <summary>
        /// 超玩管理按钮
        /// </summary>
        private void OnSuperBtnPress()
        {
        }
        /// <summary>
        /// 退出按钮被按下
        /// </summary>
        private void OnBtnExitPress()
        {
            // Leaving is blocked while any bet is on the table; the note differs when the prize is
            // already being drawn.
            long nCurMyBet = 0;
            for (int i = 0; i < CurMyBet.Length; i++)
            {
                nCurMyBet += CurMyBet[i];
            }
            if (nCurMyBet > 0)
            {
                if (m_CurStation == (int)GameStation_10905800.GS_WAIT_PRISE)
                {
                    ShowNoteMsg("亲，正在开奖中哦，请看看结果吧！", 2f);
                }
                else
                {
                    ShowNoteMsg("亲，已下注，无法退出！", 2f);
                }
                return;
            }
            // With no bets the player must confirm in a dialog, and only the confirm action quits.
            ShowBoxMsg("确定要退出游戏？", delegate ()
            {
                ExitGame();
            }, false);
        }
        /// <summary>
        /// 点击退出游戏按钮
        /// </summary>
        void ExitGame()
        {
            // Quitting goes through GameManager_10905800, which handles leaving the game.
            GameManager_10905800.Instance.GameBase_QuitGame();
        }
        /// <summary>
        /// 点击银行按钮
        /// </summary>
        private void OnBankPress()
        {
            // The bank opens in every phase except GS_WAIT_ACCOUNTS; a press during settlement is
            // ignored.
            if (m_CurStation != (int)GameStation_10905800.GS_WAIT_ACCOUNTS)
            {
                //判断窗口是否存在
                if (null == Obj_bank)
                {
                    StartCoroutine(LoadGameObj("Game_Bank", string.Empty, true));
                }
                else
                {
                    Obj_bank.SetActive(true);
                }
            }
        }
        private void OnDestroy()
        {
            // Clearing the cache makes the next Instance access search the scene again instead of
            // returning a destroyed object.
            myInstance = null;
        }
        /// <summary>
        /// Lazily looks up the scene's component on first access and caches it until OnDestroy
        /// clears it; it is null if no such object exists.
        /// </summary>
        public static GameUIManager_10905800 Instance
        {
            get
            {
                if (	myInstance == null)
                {
                    myInstance = (GameUIManager_10905800)FindObjectOfType(typeof(GameUIManager_10905800));
                }
                return myInstance;
            }
        }
        #endregion
    }
}//namespace Game_10905800
