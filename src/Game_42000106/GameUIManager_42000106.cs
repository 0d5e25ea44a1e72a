/*
 * Runs the in-game screen of a six-seat fish shooting game as a scene singleton. Awake builds the
 * seats, and Start begins coroutines that load fish prefabs, particles and sounds from unpacked
 * bundles and only then start listening for server data. Update drains the timers and turns keys
 * and mouse into aiming, shooting, gun-level changes and lock messages, which go out through the
 * game manager. Server results arrive through public handlers: these spawn fish into the shared
 * FishList, kill them by kind and send coins flying to the hitting seat. The same handlers run
 * background scene wipes, the competition countdown, the round and the awards.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using Game_Fish;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
namespace Game_42000106
{
    public class GameUIManager_42000106 : MonoBehaviour
    {
        /// <summary>
        /// Six seats in fixed order: 0 to 2 along the bottom from left to right, and 3 to 5 along
        /// the top from right to left, each turned 180 degrees. An index here is the seat direction
        /// that HandleHitFish gets from GetFishPlayerDirection, and an index above 2 marks a top
        /// seat.
        /// </summary>
        [HideInInspector]
        public UIPlayerGroup_42000106[] PlayerGroups;
        public GameObject Pre_PlayerGroup_Up;
        public GameObject Pre_PlayerGroup_Down;
        public GameObject Pre_MoneyAniDown;
        public GameObject Pre_MoneyAniUp;
        public GameObject Obj_YuZhenNote;      //遇鲨鱼提示
        public GameObject Obj_ExitNote;        //自动退出提示
        public GameObject Obj_SceneWave;       //水波效果
        /// <summary>
        /// Shows the whole seconds left before the idle quit; Update rewrites it every frame while
        /// the exit countdown runs.
        /// </summary>
        public UILabel UILbl_ExitTime;
        public Transform Parent_GameUI;
        public Transform Parent_FirstUI, Parent_SecondUI;
        public Transform Parent_Fish;
        public Transform Trans_WaterWave;
        /// <summary>
        /// Scene-change wipe: backgroundWidget receives the incoming background and
        /// foregroundWidget keeps the current one. Lowering value from 1 toward 0 uncovers the new
        /// scene, and the thumb marks the moving edge.
        /// </summary>
        public UISlider BackgroundSlider;
        public AudioSource Audio_GameBG;        //游戏背景音乐
        public AudioSource Audio_HitAudio;      //碰撞声
        public AudioSource Audio_ShotAudio;     //发炮声
        public AudioSource Audio_BigEffect;     //大鱼奖励音效
        public AudioSource Audio_Wave;          //海浪声
        public AudioSource Audio_Gun;           //炮台音效
        public AudioSource[] Audio_DeadFishs;   //死鱼音效
      
        [HideInInspector]
        public List<Fish_42000106> FishList = new List<Fish_42000106>();  //当前场景中的鱼
        /// <summary>
        /// Seconds left in the background wipe. ChangeSence sets it to 4 and Update drains it while
        /// moving the slider 0.25 per second, so the 4 seconds take value from 1 down to 0.
        /// </summary>
        private float ChangeSceneTime = 0;                      //背景图片切换倒计时
        /// <summary>
        /// Cooldown before the next shot, drained in Update. IsPlayShotGun sets it to 0.095 s in
        /// speed mode, 0.17 s otherwise, and 1 s after a shot refused for lack of money.
        /// </summary>
        private float ShotGunIntervalTime;      //打炮间隔时间
        [HideInInspector]
        public float FishStopTime = 0;                          //鱼停止时间
        [HideInInspector]
        public uint FishStopID = 0;                             //停止的ID
        [HideInInspector]
        public UIPlayerGroup_42000106 MyPlayerGroup;                 //自己分组
        /// <summary>
        /// Unit vector from the own seat's center to the mouse, recomputed in RotationGun only when
        /// the mouse has moved.
        /// </summary>
        private Vector3 MouseDiretion;
        public Camera UICamera;
        public Camera FishCamera;
        [HideInInspector]
        public bool IsAutoShot = false;                         //自动开炮
        [HideInInspector]
        public bool IsShotAction = false;                       //是否有发射炮弹行为
        public CameraShake ShakeControl;
        /// <summary>
        /// Fish prefabs indexed directly by fish kind. InitAsset fills slots 1 to 22, so slot 0 and
        /// the slots above 22 stay empty after loading.
        /// </summary>
        private UnityEngine.Object[] Assets_Fish = new UnityEngine.Object[32];         //鱼资源数组
        private Dictionary<string, UnityEngine.Object> Dic_Assets_FishDead = new Dictionary<string, UnityEngine.Object>();    //鱼死亡资源路径记录
        /// <summary>
        /// Particle prefabs keyed by prefab name, filled with five entries by InitAsset. The effect
        /// code instantiates by these names and so relies on loading having finished.
        /// </summary>
        public Dictionary<string, UnityEngine.Object> Dic_Assets_Particle = new Dictionary<string, UnityEngine.Object>();    //粒子效果资源路径记录
        [HideInInspector]
        public FishGameUISettlement UI_Settlement;             //结算界面
        [HideInInspector]
        public UIChat UI_Chat = null;
        /// <summary>
        /// The one popup panel opened from this class, either the settlement or the competition
        /// panel; opening either one destroys the previous one first.
        /// </summary>
        private GameObject CurrentBoxObj;

        [HideInInspector]
        public bool IsYuZhenNote = false;           //是否显示遇鲨鱼提示

        [HideInInspector]
        public bool IsPressMouse = false;           //是否按下鼠标
        [HideInInspector]
        public bool IsLock = true;                 //锁定
        [HideInInspector]
        public bool IsCanLockFish = true;          //是否能锁定
        /// <summary>
        /// Seconds since the last frame with shooting activity. Once it reaches the configured tip
        /// time, the exit countdown starts.
        /// </summary>
        private float ShotTimeOut = 0f;             //长时间没有操作下线 
        /// <summary>
        /// Seconds into the exit countdown; zero means no countdown is on screen.
        /// </summary>
        private float ExitTimeOut = 0f;             //触发自动下线倒计时

        /// <summary>
        /// Starts at -1, which no track index equals, so the first random pick is accepted at once.
        /// </summary>
        private int OldBGAudioIndex = -1;       //上次背景音乐下标
        private GameObject Obj_DingEffect;      //换场景特效
        /// <summary>
        /// Last fish of kinds 14 to 20 locked by the W or Up hotkey. The next press looks for a
        /// larger ID, so from this start value the first press takes the first listed fish with an
        /// ID above 10000, or the first listed fish when none is higher.
        /// </summary>
        private uint BigFishID = 10000;         //首个被锁定大鱼ID
        /// <summary>
        /// The same cycling cursor for the S or Down hotkey, which targets kind 21.
        /// </summary>
        private uint RedFishID = 10000;         //首个被锁定红鱼ID

        /// <summary>
        /// Checked and trimmed by CreateCircleFish before a formation spawns, and cleared when a
        /// scene change ends.
        /// </summary>
        List<Fish_42000106> DeadRedFishList = new List<Fish_42000106>(); //死掉的红鱼

        /// <summary>
        /// Mouse position last used to aim. Aiming is skipped while the new position equals it, so
        /// a still mouse does not undo an arrow-key turn.
        /// </summary>
        private Vector3 OldMouseVect;
        private Vector3 NewMouseVect;
        private bool IsJiaSuShot = false;       //判断是否加速状态

        public AudioClip AudioClip_HitCoin;     //碰撞声
        public AudioClip AudioClip_Shot;        //发炮声
        public AudioClip AudioClip_Shot2;       //发炮声2
        public AudioClip AudioClip_SwitGun;     //切换炮台音效
        AudioClip AudioClip_BigEffect;     //大鱼奖励音效
        [HideInInspector]
        public bool isSpeed;                    //锁定加速状态
        [HideInInspector]
        public int WuKon_Num = 0;

        //---------------------------比赛相关参数--------------------------//
        private int competition_start_count_down = 0;       //比赛开始倒计时（秒）
        /// <summary>
        /// Length of the competition round in seconds. WaitCompetitionCountDown sets it to 60 and
        /// state resets set it to 0. It also serves as the stop time for boss fish and the rotate
        /// time for round fish during a competition.
        /// </summary>
        private int competition_count_down = 60;
        [HideInInspector]
        public UICompetition UI_Competition;
        public AudioClip AudioClip_CountDown;
        public AudioClip AudioClip_CompetitionRewards;
        public GameObject Obj_CompetitionNote;
        public UILabel UILbl_CompetitionCountDown;
        public UIButton UIBtn_Competition;
        public AudioSource Audio_CountDown;
        public AudioSource Audio_CompetitionReward;
        private ParticleSystem particle_coin_boom;
        public Transform particle_coin_boom_parent;
        public GameObject competition_reward;
        private UICompetition_Reward ui_competition_reward;
        private UnityEngine.Object competition_fish;
        private UnityEngine.Object competition_little_boss_fish;
        private UnityEngine.Object competition_big_boss_fish;
        /// <summary>
        /// Last depth handed out by GetFishLayer; it advances by 2 per read and restarts once it
        /// reaches 2000.
        /// </summary>
        private int FishLayer = 1;
        public ButtonHideOrShowControl_42000106 buttonHideOrShowControl;
        //------------------------------------------------------//
        private Dictionary<int, Texture> BgTexture = new Dictionary<int, Texture>();  //背景图片资源

        /// <summary>
        /// Non-null while a dead-fish sound bundle is loading. GetFishAudioPathByFishKind polls it
        /// so that these loads run one after another.
        /// </summary>
        AssetBundleCreateRequest AudioAssets;
        /// <summary>
        /// Non-null while DownLoadBackgroundIMG is loading; a call arriving meanwhile returns
        /// without loading anything.
        /// </summary>
        AssetBundleCreateRequest BGAssets;
        AudioClip audioClip_Wave;
        /// <summary>
        /// Realtime stamp taken when the competition note is shown; WaitComOver measures the
        /// remaining wait from it.
        /// </summary>
        float start_wait_com_over_time = 0;                        //开始比赛等待倒计时时间

        /// <summary>
        /// Pre-built inactive fish for competition formations, keyed by fish kind. PreLoadFishZhen
        /// fills it, GetFishInPool takes from it and ClearFishZhenPool destroys whatever is left.
        /// </summary>
        private Dictionary<int, List<GameObject>> fish_zhen_pool = new Dictionary<int, List<GameObject>>();

        /// <summary>
        /// Added once by EventRegister and kept for the component's life. Its touch events drive
        /// gun turning, auto shot and speed.
        /// </summary>
        FishInputManager input_manager;

        //--------------------------- others --------------------------//
        private List<AudioSource> double_hit_audio_source = new List<AudioSource>();
        /// <summary>
        /// Combo sounds keyed by combo count 2 to 8, filled by LoadDoubleHitAudioCilp.
        /// </summary>
        private Dictionary<int, AudioClip> double_hit_clip_dic = new Dictionary<int, AudioClip>();

        #region "属性"

        /// <summary>
        /// State applied to the game manager when a scene change finishes.
        /// GameState_FishCompetition here also means a competition is pending or running, which
        /// several competition methods check.
        /// </summary>
        private GameState_42000106 change_scene_over_state = GameState_42000106.GameState_Init;       //换场景结束后状态
        /// <summary>
        /// Sets the seconds left before a competition starts. While this is above zero,
        /// IsPlayShotGun refuses to fire, and WaitCompetitionCountDown counts it down.
        /// </summary>
        public void SetCompetitionStartCountDown(int _time)
        {
            competition_start_count_down = _time;
        }
        public GameState_42000106 ChangeSceneOverState
        {
            get { return change_scene_over_state; }
            set { change_scene_over_state = value; }
        }

        /// <summary>
        /// Each read has side effects: it adds 2 to FishLayer and returns it, so successive fish
        /// get depths 3, 5, 7 and so on from the start value 1. Once the counter has reached 2000,
        /// it restarts at 0 and renumbers every fish in FishList by reading itself again, then
        /// returns the last number given out. The nested reads take the add-2 branch because the
        /// counter is then small, and with an empty FishList the reset read returns 0.
        /// </summary>
        public int GetFishLayer
        {
            get
            {
                if (FishLayer >= 2000)
                {
                    FishLayer = 0;
                    foreach (Fish_42000106 item in FishList)
                    {
                        // A kind-21 fish carries a group child. The child takes the new depth and
                        // the parent three less, the same split CreateFish uses, e.g. child 8 and
                        // parent 5.
                        if (item.GroupFish1 != null)
                        {
                            int fishlayer = this.GetFishLayer;        //获取下条鱼的深度
                            item.GroupFish1.GetComponent<Fish_42000106>().SetFishDepth(fishlayer);
                            item.SetFishDepth(fishlayer - 3);         //深度减3保证前面的背景总是在计时器后面
                        }
                        else
                        {
                            item.SetFishDepth(this.GetFishLayer);
                        }
                    }
                }
                else
                {
                    FishLayer += 2;
                }
                return FishLayer;
            }
        }

        #endregion

        #region "初始化"
        public List<uint> temp_list = new List<uint>();
        /// <summary>
        /// Builds all six seats before Start runs. Bottom seats 0, 1 and 2 sit at x -380, -30 and
        /// 320, and top seats 3, 4 and 5 at x 320, -30 and -380. This places seat 3 above seat 2,
        /// seat 4 above seat 1 and seat 5 above seat 0.
        /// </summary>
        void Awake()
        {

            InitPromptSystem();

            PlayerGroups = new UIPlayerGroup_42000106[6];
            GameObject _tempPre;
            float LocalPosX;


            for (int i = 0; i < 3; i++)
            {
                if (i == 0)
                {
                    LocalPosX = -380f;
                }
                else if (i == 1)
                {
                    LocalPosX = -30f;
                }
                else if (i == 2)
                {
                    LocalPosX = 320f;
                }
                else
                {
                    LocalPosX = 0f;
                }

                // Each seat is parented under Parent_GameUI, given unit scale and named Player_
                // plus its index before Init receives that same index.
                _tempPre = Instantiate(Pre_PlayerGroup_Down) as GameObject;

                _tempPre.transform.parent = Parent_GameUI;

                _tempPre.transform.localPosition = new Vector3(LocalPosX, 0, 0);

                _tempPre.transform.localScale = Vector3.one;

                _tempPre.transform.localEulerAngles = Vector3.zero;

                _tempPre.name = "Player_" + i;

                PlayerGroups[i] = _tempPre.GetComponent<UIPlayerGroup_42000106>();

                PlayerGroups[i].Init(i);

                PlayerGroups[i].Direction = i;
            }
            for (int i = 0; i < 3; i++)
            {
                if (i == 0)
                {
                    LocalPosX = 320f;
                }
                else if (i == 1)
                {
                    LocalPosX = -30f;
                }
                else if (i == 2)
                {
                    LocalPosX = -380f;
                }
                else
                {
                    LocalPosX = 0f;
                }

                // Top seats use the up prefab turned 180 degrees about z, so they face the bottom
                // row.
                _tempPre = Instantiate(Pre_PlayerGroup_Up) as GameObject;

                _tempPre.transform.parent = Parent_GameUI;

                _tempPre.transform.localPosition = new Vector3(LocalPosX, 0, 0);

                _tempPre.transform.localScale = Vector3.one;

                _tempPre.transform.localEulerAngles = new Vector3(0, 0, 180);

                _tempPre.name = "Player_" + (i + 3);

                PlayerGroups[i + 3] = _tempPre.GetComponent<UIPlayerGroup_42000106>();

                PlayerGroups[i + 3].Init(i + 3);

                PlayerGroups[i + 3].Direction = i + 3;
            }

            // Gives the button manager the callbacks for settlement, auto shot, speed and fish
            // lock. The competition button is read back here so that InitEvent in Start can attach
            // its click handler, which depends on Awake running first.
            FishGameButtonManager.Instance.ShowButtonUI(Parent_GameUI, JieSuanHandler, SetIsAutoShot, OnBtnSpeed, OnBtnLockFish, false);
            UIBtn_Competition = FishGameButtonManager.Instance.Button_Competition;

            gameObject.AddComponent<AssignDefaultFont>();
        }

        private void InitPromptSystem()
        {
        }

        /// <summary>
        /// Start runs after Awake, so the seats and UIBtn_Competition exist here. Collisions inside
        /// the Fish layer and inside the Bullet layer are turned off, so fish do not collide with
        /// fish nor bullets with bullets. The pools are set up while the fish assets are still
        /// loading in a coroutine.
        /// </summary>
        void Start()
        {

            InitEvent();
            UnityEngine.Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Fish"), LayerMask.NameToLayer("Fish"));      //碰撞层次忽略设置
            UnityEngine.Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Bullet"), LayerMask.NameToLayer("Bullet"));  //碰撞层次忽略设置

            BackgroundSlider.thumb.gameObject.SetActive(false);
            Obj_YuZhenNote.SetActive(false);
            Obj_ExitNote.SetActive(false);
            StartCoroutine(PlayBackgroundMusic());        //加载游戏背景音乐

            StartCoroutine(InitAsset());            //初始化资源

            GamePoolManager_42000106.Instance.InitAsset();

            GamePoolManager_42000106.Instance.InitBulletPool();

            GamePoolManager_42000106.Instance.InitNetPool();

            GamePoolManager_42000106.Instance.InitMoneyGoldPool();

            GamePoolManager_42000106.Instance.InitMoneyNumPool();

            if (GameSet.QualityLevel == 0)       //普通模式取消水波纹效果
            {
                Obj_SceneWave.SetActive(false);
            }

            // Registers the touch handlers, shows the newbie guide once per room and starts
            // loading the combo sounds.
            OptimizeInit();
        }

        /// <summary>
        /// Picks a track index 0, 1 or 2 (the int overload of Random.Range excludes its upper
        /// bound) that differs from the last one, trying up to five times. If all five tries repeat
        /// the old index, the same track plays again. The clip is then loaded from its unpacked
        /// bundle and played at the music volume read before loading.
        /// </summary>
        public IEnumerator PlayBackgroundMusic()
        {
            float bgvolume = 0;

            bgvolume = GameSet.BGMusicVolume;

            for (int i = 0; i < 5; i++)
            {
                int _index = UnityEngine.Random.Range(0, 3);

                if (_index != OldBGAudioIndex)
                {
                    OldBGAudioIndex = _index;
                    break;
                }
            }

            AssetBundleCreateRequest _assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/BackGround/BG" + OldBGAudioIndex + ".u3d"));
            yield return _assets;
            AudioClip _audioClip = _assets.assetBundle.mainAsset as AudioClip;
            Audio_GameBG.clip = _audioClip;
            Audio_GameBG.volume = bgvolume;
            Audio_GameBG.Play();
            // Unload(false) frees the bundle but keeps the clip just taken from it, so playback
            // continues.
            _assets.assetBundle.Unload(false);
        }

        //初始化游戏资源
        IEnumerator InitAsset()
        {
            // The bar is set up for five steps, and the body calls LoadProgress five times: once
            // at the start, and once after each of the fish A, B and C bundles and the big-effect
            // sound.
            FishGameLoadingBarManager.Instance.Init(5);
            Debug.Log("开始初始化鱼 111111");
            LoadProgress();
            AssetBundleCreateRequest _assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/FishA.u3d"));
            yield return _assets;

            // Loads Fish_01 to Fish_14 into the slots of the same number; the D2 format pads the
            // number, so 7 becomes Fish_07.
            for (int i = 1; i <= 14; i++)
            {
                yield return Assets_Fish[i] = _assets.assetBundle.Load("Fish_" + string.Format("{0:D2}", i));
            }
            // Both competition boss prefabs are the kind-10 fish. CreateFish tells them apart by
            // FishKindGroup2 99 or 100 and scales them by 1.8.
            competition_little_boss_fish = Assets_Fish[10];
            competition_big_boss_fish = Assets_Fish[10];
            _assets.assetBundle.Unload(false);
            LoadProgress();

            _assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/FishB.u3d"));
            yield return _assets;
            // Kinds 15 and 16 come from the second bundle.
            yield return Assets_Fish[15] = _assets.assetBundle.Load("Fish_15");
            yield return Assets_Fish[16] = _assets.assetBundle.Load("Fish_16");
            _assets.assetBundle.Unload(false);
            LoadProgress();

            _assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/FishC.u3d"));
            yield return _assets;
            // Kinds 17 to 22 come from the third bundle, which also holds the variant used for
            // competition fish (FishKindGroup2 98).
            for (int i = 17; i <= 22; i++)
            {
                yield return Assets_Fish[i] = _assets.assetBundle.Load("Fish_" + string.Format("{0:D2}", i));
            }
            competition_fish = _assets.assetBundle.Load("Fish_17B");
            _assets.assetBundle.Unload(false);
            LoadProgress();
            _assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/BigEffect.u3d"));
            yield return _assets;
            AudioClip_BigEffect = _assets.assetBundle.mainAsset as AudioClip;
            _assets.assetBundle.Unload(false);
            LoadProgress();

            //初始化粒子预设
            _assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/Particles.u3d"));
            yield return _assets;
            List<string> particleNameList = new List<string>();
            particleNameList.Add("Particle_Boom");           //炸弹爆炸效果
            particleNameList.Add("Particle_Hainabaichuan");  //百川海纳效果
            particleNameList.Add("Particle_Tooth");          //一网打尽效果
            particleNameList.Add("Particle_CoinBoom_Big");
            particleNameList.Add("Particle_CoinBoom");       //比赛获奖粒子
            for (int i = 0; i < particleNameList.Count; i++)
            {
                Object obj_Particle = null;
                // Each particle is loaded as a GameObject and stored under its own name.
                yield return obj_Particle = _assets.assetBundle.Load(particleNameList[i], typeof(GameObject));
                Dic_Assets_Particle.Add(particleNameList[i], obj_Particle);
            }

            _assets.assetBundle.Unload(false);
            Debug.Log("初始化资源完成!!!!");
            // Data listening starts only here, after every fish slot, the big-effect clip and the
            // particle table are filled, and isAssetLoadComplete is set right after it.
            GameManager_42000106.Instance.GameBase_StartListenData();

            GameManager_42000106.Instance.isAssetLoadComplete = true;
        }

        void LoadProgress()
        {
            FishGameLoadingBarManager.Instance.UpdateProgress();
        }

        public void HideLoading()
        {
            FishGameLoadingBarManager.Instance.HideLoadingBar();
        }

        //初始化页面事件
        void InitEvent()
        {
            // A click on the competition button opens or closes the competition panel.
            EventDelegate.Set(UIBtn_Competition.onClick, OnBtnCompetition);
        }

        /// <summary>
        /// Each frame drains the scene-wipe, stop, PaoDianLeftTime and shot timers. Once the own
        /// seat is known and config data has arrived, it also handles the hotkeys, idle exit,
        /// aiming, firing and gun level. The idle-quit path returns early and skips the rest.
        /// </summary>
        void Update()
        {
            if (ChangeSceneTime > 0)
            {
                ChangeSceneTime -= Time.deltaTime;

                BackgroundSlider.value -= 0.25f * Time.deltaTime;



                // Runs once, on the frame the wipe time crosses zero: the thumb tween replays, and
                // outside a competition InvokeChangeSceneEnd runs one second later. For a
                // competition, WaitCompetitionCountDown calls it instead when the start countdown
                // ends.
                if (ChangeSceneTime <= 0)
                {
                    BackgroundSlider.thumb.GetComponent<TweenPosition>().enabled = true;

                    BackgroundSlider.thumb.GetComponent<TweenPosition>().ResetToBeginning();

                    BackgroundSlider.thumb.GetComponent<TweenPosition>().PlayForward();

                    float _delayTime = 1f;

                    if (change_scene_over_state != GameState_42000106.GameState_FishCompetition)
                    {
                        Invoke("InvokeChangeSceneEnd", _delayTime);
                    }
                }
            }

            if (FishStopTime > 0)
            {
                FishStopTime -= Time.deltaTime;
            }

            // Releasing either mouse button ends a press; the press itself is set through
            // SetIsPressMouse.
            if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
            {
                IsPressMouse = false;
            }

            if (m_GameManager.PaoDianLeftTime > 0)
            {
                m_GameManager.PaoDianLeftTime -= Time.deltaTime;
            }
            if (ShotGunIntervalTime > 0)
            {
                ShotGunIntervalTime -= Time.deltaTime;
            }

            if (MyPlayerGroup != null && m_GameManager.HasReceiveConfigData)
            {
                // Escape releases any lock with the server before the return-button logic runs.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    if (MyPlayerGroup.FollowTargetFish != null)
                    {
                        Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
                    }
                    FishGameButtonManager.Instance.ReturnBtnClickHandler();
                }

                // The lock hotkeys are ignored during settlement and while the chat window is
                // open.
                if (m_GameManager.CurrentGameState != GameState_42000106.GameState_Jiesuan && UI_Chat == null)
                {
                    // Locks the next fish of kinds 14 to 20: the first in list order whose ID is
                    // above BigFishID, or else the first in the list. Example: IDs 105, 103 and
                    // 110 with BigFishID 105 lock 110; the next press finds nothing above 110 and
                    // locks 105.
                    if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))            //水鱼
                    {
                        List<Fish_42000106> FishyuList = new List<Fish_42000106>();
                        for (int i = 0; i < FishList.Count; i++)
                        {
                            if (FishList[i].FishData.btFishKind >= 14 && FishList[i].FishData.btFishKind <= 20)
                            {
                                FishyuList.Add(FishList[i]);
                            }
                        }
                        bool hasBiggerFish = false;

                        for (int i = 0; i < FishyuList.Count; i++)
                        {
                            if (FishyuList[i].FishData.dwFishID > BigFishID)
                            {
                                hasBiggerFish = true;
                                BigFishID = FishyuList[i].FishData.dwFishID;
                                Send_LockFish(true, FishyuList[i].FishData.dwFishID, FishyuList[i]);
                                break;
                            }
                        }
                        if (!hasBiggerFish)
                        {
                            if (FishyuList.Count > 0)
                            {
                                BigFishID = FishyuList[0].FishData.dwFishID;
                                Send_LockFish(true, FishyuList[0].FishData.dwFishID, FishyuList[0]);
                            }
                        }
                    }
                    else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))     //海星
                    {
                        // The same cycling over kind-21 fish, tracked by RedFishID.
                        List<Fish_42000106> FishRed = new List<Fish_42000106>();
                        for (int i = 0; i < FishList.Count; i++)
                        {
                            if (FishList[i].FishData.btFishKind == 21)
                            {
                                FishRed.Add(FishList[i]);
                            }
                        }
                        bool hasBiggerFish = false;

                        for (int i = 0; i < FishRed.Count; i++)
                        {
                            if (FishRed[i].FishData.dwFishID > RedFishID)
                            {
                                hasBiggerFish = true;
                                RedFishID = FishRed[i].FishData.dwFishID;
                                Send_LockFish(true, FishRed[i].FishData.dwFishID, FishRed[i]);
                                break;
                            }
                        }
                        if (!hasBiggerFish)
                        {
                            if (FishRed.Count > 0)
                            {
                                RedFishID = FishRed[0].FishData.dwFishID;
                                Send_LockFish(true, FishRed[0].FishData.dwFishID, FishRed[0]);
                            }
                        }
                    }
                }
                if (UI_Chat == null)                //聊天室开启情况下，不能发送解锁指令
                {
                    // A lock lasts only while the hotkey is held: releasing W, S, Up or Down sends
                    // an unlock for the followed fish.
                    if (Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
                    {
                        if (MyPlayerGroup.FollowTargetFish != null)
                        {
                            Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
                        }
                    }
                }



                // Holding a mouse button or having auto shot on counts as activity, and it also
                // decides whether a shot is attempted this frame.
                IsShotAction = (IsPressMouse == true || IsAutoShot == true) ? true : false;

                // Idle check, e.g. with iClientNotOperateTipTimes 30 and iClientExitTimes 10:
                // after 30 s without activity the note appears and counts 10, 9 and so on. When
                // the truncated ExitTimeOut reaches 10, the client quits. Any activity resets both
                // timers and hides the note.
                ShotTimeOut += Time.deltaTime;

                if (IsShotAction == true)       //如果有发射炮弹动作就取消下线倒计时
                {
                    ShotTimeOut = 0;
                    if (ExitTimeOut > 0)
                    {
                        Obj_ExitNote.SetActive(false);
                    }

                    ExitTimeOut = 0;
                }

                if (ShotTimeOut >= m_GameManager.ConfigData.iClientNotOperateTipTimes)        //开始下线倒计时
                {
                    // ExitTimeOut is zero only on the first frame of a countdown, so the note is
                    // switched on once.
                    if (ExitTimeOut <= 0)
                    {
                        ExitTimeOut = 0;
                        Obj_ExitNote.SetActive(true);
                    }

                    ExitTimeOut += Time.deltaTime;
                    int _tempTime = m_GameManager.ConfigData.iClientExitTimes - (int)ExitTimeOut;
                    if (_tempTime <= 0)         //客户端请求下线
                    {
                        // Returning here skips aiming and firing on the frame the quit is
                        // requested.
                        m_GameManager.GameBase_QuitGame();
                        return;
                    }

                    UILbl_ExitTime.text = _tempTime.ToString();
                }

                // Aiming runs every frame and before firing, so a shot uses this frame's gun
                // angle.
                RotationGun();


                if (IsShotAction)
                {
                    IsPlayShotGun();
                }

                if (UI_Chat == null)                //聊天室开启情况下，不能切换炮，防止自己弄错发炮数据
                {
                    // Scroll down, comma, minus or PageDown steps the level down, and the opposite
                    // inputs step it up; both directions wrap around in ChangGunCode.
                    if (Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKeyDown(KeyCode.Comma) || Input.GetKeyDown(KeyCode.Minus) || Input.GetKeyDown(KeyCode.PageDown))
                    {
                        ChangGunCode(true);
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetKeyDown(KeyCode.Period) || Input.GetKeyDown(KeyCode.Equals) || Input.GetKeyDown(KeyCode.PageUp))
                    {
                        ChangGunCode(false);
                    }
                }

                // Home jumps to the highest level index, nCannonLevelValSize minus 1, and End
                // jumps to level 0. An nCannonShowNumList value of 2 is passed to ChangeGunLevel
                // as true.
                if (Input.GetKeyDown(KeyCode.Home))
                {
                    m_GameManager.MyGunLevel = (byte)(m_GameManager.ConfigData.nCannonLevelValSize - 1);

                    MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel],
                        m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);
                }
                else if (Input.GetKeyDown(KeyCode.End))
                {
                    m_GameManager.MyGunLevel = 0;

                    MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel],
                        m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);
                }

            }
        }

        #endregion
        /// <summary>
        /// Aims the own gun when no fish is locked. A ray from the UI camera that hits an object
        /// tagged paozuo ends the method, so the gun is not turned while the pointer is over that
        /// object. Left and Right arrows turn the gun at 40 degrees per second; otherwise the mouse
        /// aims it.
        /// </summary>
        public void RotationGun()
        {
            Ray ray = UICamera.camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 100f)) //检测射线和碰撞器（Raycast的一个重载方法）);
            {
                #region 如果射线碰撞检测到了UI上物体
                if (hit.transform.tag == "paozuo")
                {
                    return;
                }
                #endregion
            }

            #region  UI上看不到箭头，调整炮
            if (MyPlayerGroup.FollowTargetFish == null)      //当没有锁定瞄准UI时候炮控制方向
            {

                if (Input.GetKey(KeyCode.LeftArrow))
                {
                    float tempz = MyPlayerGroup.Parent_Gun.localEulerAngles.z;


                    tempz += Time.deltaTime * 40f;           //发炮旋转速度
                    // A turn is applied only while the new z angle stays within -5 to 90 or 270 to
                    // 365, which keeps the gun in its upper half. A step that would leave that
                    // range is dropped and the gun keeps its angle, e.g. 89.5 plus 0.7 gives 90.2
                    // and is refused.
                    if ((tempz >= -5) && (tempz <= 90) || (tempz >= 270) && (tempz <= 365))
                    {
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, tempz);
                    }
                }
                else if (Input.GetKey(KeyCode.RightArrow))
                {
                    float tempz = MyPlayerGroup.Parent_Gun.localEulerAngles.z;
                    tempz -= Time.deltaTime * 40f;
                    if ((tempz >= -5) && (tempz <= 90) || (tempz >= 270) && (tempz <= 365))
                    {
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, tempz);
                    }
                }
                else
                {
                    NewMouseVect = Input.mousePosition;
                    // The mouse aims only while it is inside the screen and has moved since the
                    // last aim.
                    if ((NewMouseVect.x >= 0 && NewMouseVect.x <= Screen.width) && (NewMouseVect.y >= 0 && NewMouseVect.y <= Screen.height) && !NewMouseVect.Equals(OldMouseVect))
                    {
                        OldMouseVect = NewMouseVect;

                        Vector3 mousePosition = m_GameManager.ScreenPointToRealPoint2(Input.mousePosition.x, Input.mousePosition.y, 0f);

                        MouseDiretion = (mousePosition - new Vector3(MyPlayerGroup.LocalTransCenterPos.x, MyPlayerGroup.LocalTransCenterPos.y, mousePosition.z)).normalized;

                        // Vector3.Angle is unsigned, 0 to 180, so subtracting 90 maps the
                        // direction to -90 to 90: straight up gives 0, right gives -90 and left
                        // gives 90. A point below the seat center gets the same angle as its
                        // mirror image above.
                        float tempz = UnityEngine.Vector3.Angle(MouseDiretion, Vector3.right);
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, tempz - 90);
                    }
                }
            }
            #endregion
        }

        //切换炮
        public void ChangGunCode(bool UpOrDown)
        {
            PlayerChangGunCodeAudio();
            if (UpOrDown)
            {
                if (m_GameManager.MyGunLevel > 0)
                {
                    m_GameManager.MyGunLevel--;
                }
                else
                {
                    m_GameManager.MyGunLevel = (byte)(m_GameManager.ConfigData.nCannonLevelValSize - 1);
                }

                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel],
                        m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);
            }
            else
            {
                if (m_GameManager.MyGunLevel < m_GameManager.ConfigData.nCannonLevelValSize - 1)
                {
                    m_GameManager.MyGunLevel++;
                }
                else
                {
                    m_GameManager.MyGunLevel = 0;
                }

                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel],
                        m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);

            }
        }

        //切换炮台音效
        private void PlayerChangGunCodeAudio()
        {
            Audio_Gun.volume = GameSet.GameMusicVolume;
            Audio_Gun.PlayOneShot(AudioClip_SwitGun);
        }

        //发射炮弹控制
        public void IsPlayShotGun()
        {
            if (m_GameManager.CurrentGameState != GameState_42000106.GameState_Jiesuan && IsYuZhenNote == false && competition_start_count_down <= 0 && ShotGunIntervalTime <= 0)       //游戏状态ok
            {
                if (MyPlayerGroup.UserInfo.iMoney >= m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel])      //钱足够发射      
                {
                    if (MyPlayerGroup.DicBullets.Count < m_GameManager.ConfigData.nBulletCountInSereen)                         //屏幕子弹在数量限制内
                    {
                        // Bullet IDs wrap around. The check happens before the increment, so IDs
                        // run from 1 to 60001; after 60001 the counter resets to 0 and the next ID
                        // is 1.
                        if (GameManager_42000106.Instance.BulletIDControl > 60000)
                        {
                            GameManager_42000106.Instance.BulletIDControl = 0;
                        }

                        GameManager_42000106.Instance.BulletIDControl++;

                        #region  开炮声音播放
                        // PowerFlag 1 selects the second shot clip.
                        if (MyPlayerGroup.PowerFlag == 1)
                        {
                            Audio_ShotAudio.volume = GameSet.GameMusicVolume;
                            Audio_ShotAudio.PlayOneShot(AudioClip_Shot2);
                        }
                        else
                        {
                            Audio_ShotAudio.volume = GameSet.GameMusicVolume;
                            Audio_ShotAudio.PlayOneShot(AudioClip_Shot);
                        }
                        #endregion

                        MyPlayerGroup.ShotGun(m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2,
                                              GameManager_42000106.Instance.BulletIDControl,
                                              m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel],
                                              MyPlayerGroup.Parent_Gun.localRotation.eulerAngles.z, false, 0);

                        #region 射击间隔时间
                        if (UI_Chat == null)//聊天室开启情况下，不能开启加速模式，防止在聊天室中狂轰滥炸。
                        {
                            if (Input.GetKey(KeyCode.D) || isSpeed)
                            {
                                ShotGunIntervalTime = 0.095f;
                            }
                            else
                            {
                                ShotGunIntervalTime = 0.17f;
                            }
                        }
                        else
                        {
                            ShotGunIntervalTime = 0.17f;
                        }
                        #endregion
                        CMD_C_UserShoot tempMsg = new CMD_C_UserShoot();
                        tempMsg.byCannonLevelIndex = m_GameManager.MyGunLevel;
                        tempMsg.dwBulletID = GameManager_42000106.Instance.BulletIDControl;
                        // The angle is sent in tenths of a degree, rounded, so 45.26 degrees
                        // becomes 453. Euler z lies in 0 to 360, so the value fits in a short.
                        tempMsg.fAngle = (short)Mathf.RoundToInt(MyPlayerGroup.Parent_Gun.localRotation.eulerAngles.z * 10);          //记录炮角度

                        m_GameManager.SendGameData(tempMsg, (int)EMClientToGameMsgType.MDM_GF_GAME_C, (int)eMdmGfGameSub.ASS_C_USER_SHOOT); //发送消息
                    }
                }
                else
                {
                    // Without enough money, further tries are held off for one second, the note
                    // shows, and auto shot is switched off through the button manager.
                    ShotGunIntervalTime = 1.0f;
                    TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("GameFishMoneyNotEnough"), 0.5f);

                    FishGameButtonManager.Instance.AutoChangeHandler(false);
                }
            }
        }

        /// <summary>
        /// 发送锁定请求
        /// </summary>
        public void Send_LockFish(bool isLock, uint fishID, Fish_42000106 lockFish)
        {
            MyPlayerGroup.SetLockFish(lockFish);

            CMD_C_LockFish _msg = new CMD_C_LockFish();
            _msg.btLock = (byte)(isLock == true ? 1 : 0);
            _msg.dwFishID = fishID;
            m_GameManager.SendGameData(_msg, (int)EMClientToGameMsgType.MDM_GF_GAME_C, (int)eMdmGfGameSub.ASS_C_LOCK_FISH);
        }


        #region  "处理服务器推送过来的捕鱼信息  HandleHitFish"

        /// <summary>
        /// 打死一条鱼
        /// </summary>
        /// <param name="hitFishMsg"></param>
        /// <param name="hitFishItemList"></param>
        public void HandleHitFish(CMD_S_HitFish hitFishMsg, List<HitSubFishItem> hitFishItemList)
        {
            Fish_42000106 fishItem = null;

            int fishPlayerDirection = m_GameManager.GetFishPlayerDirection(hitFishMsg.wChairID);


            if (fishPlayerDirection < 0 || fishPlayerDirection > 5)
            {
                return;
            }
            if (PlayerGroups[fishPlayerDirection].gameObject.activeInHierarchy && (!CurrentStateIsCompetition))
            {
                PlayerGroups[fishPlayerDirection].ChangeMoney(hitFishMsg.iFishScore);
            }

            if (GameSet.GameMusicVolume > 0 && hitFishMsg.wChairID == m_GameManager.MyUserInfo.iDeskStation)
            {
                StartCoroutine(GetFishAudioPathByFishKind(hitFishMsg.btFishKind));
            }
            // Coins from this hit fly to the center of the hitting player's seat.
            Vector3 targetPos = PlayerGroups[fishPlayerDirection].Trans_Center.position;

            List<MoneyPoint> moneyPointList = new List<MoneyPoint>();
            float timer = 0;
            // Random.Range(0, 2) gives 0 or 1.
            int effectType = UnityEngine.Random.Range(0, 2);

            int fishCount = FishList.Count;
            for (int count = 0; count < fishCount; count++)
            {
                if (FishList[count] == null)
                {
                    continue;
                }
                if (FishList[count].FishData.dwFishID == hitFishMsg.dwFishID)                //查找能打到的那条鱼
                {
                    fishItem = FishList[count];

                    switch (hitFishMsg.btFishKind) //死亡动画特殊处理  死亡时间设置0的  会遵循动画播放时长
                    {
                        case 19:
                            // fishTypeBaseMul is indexed by kind minus 1. The award is the base
                            // multiple times the cannon value of the level used for the shot, e.g.
                            // 100 times 10 gives 1000.
                            int _beiLv = m_GameManager.ConfigData.fishTypeBaseMul[fishItem.FishData.btFishKind - 1].nBaseMultiple;
                            int _totalMoney = _beiLv * m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                            // timer is passed by ref. Kind 19 is destroyed at once inside
                            // PlayDeadAnimation, so timer stays 3 and becomes the delay for the
                            // sweep and the coins.
                            timer = 3;
                            PlayDeadAnimation(fishItem, targetPos, _totalMoney, _beiLv, moneyPointList, ref timer);

                            // StopCoroutine with a string stops only coroutines started with that
                            // same string; here it halts any formation spawning started that way.
                            StopCoroutine("CreateCircleFish");

                            StartCoroutine(DestroyBombFishs(hitFishMsg, hitFishItemList, targetPos, fishItem.GetFishLocalPosition(), moneyPointList, effectType, timer));

                            //--------------播放炸弹爆炸粒子-------------------
                            GameObject go1 = (GameObject)GameObject.Instantiate(Dic_Assets_Particle["Particle_Boom"]);
                            go1.transform.parent = Parent_FirstUI;
                            go1.transform.position = fishItem.gameObject.transform.position;
                            go1.transform.localScale = Vector3.one;
                            Destroy(go1, 5F);
                            //--------------播放炸弹爆炸粒子结束---------------------

                            break;
                        case 21:
                            // Kind 21 uses the same base-multiple award with 2 s. DestroyRedFishs
                            // receives 1.9 s as the destroy time of the fish it kills.
                            _beiLv = m_GameManager.ConfigData.fishTypeBaseMul[fishItem.FishData.btFishKind - 1].nBaseMultiple;
                            _totalMoney = _beiLv * m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                            timer = 2;
                            PlayDeadAnimation(fishItem, targetPos, _totalMoney, _beiLv, moneyPointList, ref timer);

                            GameObject go2 = (GameObject)GameObject.Instantiate(Dic_Assets_Particle["Particle_Hainabaichuan"]);
                            go2.transform.parent = Parent_FirstUI;
                            go2.transform.position = fishItem.gameObject.transform.position;
                            go2.transform.localScale = Vector3.one;
                            Destroy(go2, 5F);

                            bool isYellowThunder = false;
                            DestroyRedFishs(hitFishMsg, targetPos, fishItem.GetFishLocalPosition(), moneyPointList, effectType, timer - 0.1f, isYellowThunder);

                            break;
                        case 22:
                            timer = 0.2f;

                            // Here the multiple comes from the server's score by integer division,
                            // e.g. 1500 over a cannon value of 10 gives 150.
                            int testBeilv = hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                            PlayDeadAnimation(fishItem, targetPos, hitFishMsg.iFishScore, testBeilv, moneyPointList, ref timer);

                            // A new fish record of kind FishKindGroup1 is shown dying at the hit
                            // fish's position after 0.2 s.
                            CMD_S_FishTrace _newFishData = new CMD_S_FishTrace();
                            _newFishData.btFishKind = hitFishMsg.FishKindGroup1;

                            StartCoroutine(DaSiHaiDan(_newFishData, fishItem.GetFishLocalPosition(), timer));
                            break;
                        default:
                            testBeilv = hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                            PlayDeadAnimation(fishItem, targetPos, hitFishMsg.iFishScore, testBeilv, moneyPointList, ref timer);
                            break;
                    }
                    // Stops at the first fish with the matching ID.
                    break;
                }
            }

            if (fishItem != null && fishItem.IsShake)
            {
                ShakeControl.Shake();
            }
            #region    特殊鱼按照种类死亡 播放特殊动画
            // When the bomb or red fish is not on this client, the effects still run, centered on
            // the net position converted from screen coordinates.
            if (hitFishMsg.btFishKind == 19 && fishItem == null)    //雷电鲨鱼   死亡
            {
                ShakeControl.Shake();
                Vector3 hitPos = m_GameManager.ScreenPointToRealPoint(hitFishMsg.nCaptureNetX, hitFishMsg.nCaptureNetY);
                timer = 3;

                StartCoroutine(DestroyBombFishs(hitFishMsg, hitFishItemList, targetPos, hitPos, moneyPointList, effectType, timer));
            }
            else if (hitFishMsg.btFishKind == 21 && fishItem == null)                //百川海纳  死亡
            {
                Vector3 hitPos = m_GameManager.ScreenPointToRealPoint(hitFishMsg.nCaptureNetX, hitFishMsg.nCaptureNetY);
                timer = 2;
                bool isYellowThunder = true;
                DestroyRedFishs(hitFishMsg, targetPos, hitPos, moneyPointList, effectType, timer, isYellowThunder);
            }
            #endregion

            //生成钱块
            if (moneyPointList.Count > 0)
            {
                // Coins wait for the effect timer, or 2 s when none was set, and start 0.1 s
                // before it ends. They are left out in a competition or when the hit fish was not
                // found.
                if (timer == 0)
                {
                    timer = 2;
                }

                if (!CurrentStateIsCompetition && fishItem != null)
                {
                    StartCoroutine(CreateMoneyGameObjectList(moneyPointList, timer - 0.1f, fishItem.FishData.btFishKind));
                }
            }

            // With no fish found, only a net is shown at the capture point: the second net prefab
            // when the cannon's display count is 2, the third otherwise. It returns to the pool
            // after 0.75 s.
            if (fishItem == null)        //鱼没看到 未命中炮弹消失动画
            {
                Transform _net;
                if (m_GameManager.ConfigData.nCannonShowNumList[hitFishMsg.byCannonLevelIndex] == 2)
                {
                    _net = GamePoolManager_42000106.Instance.NetSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_Net_2);
                }
                else
                {
                    _net = GamePoolManager_42000106.Instance.NetSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_Net_3);
                }
                _net.localPosition = m_GameManager.ScreenPointToRealPoint(hitFishMsg.nCaptureNetX, hitFishMsg.nCaptureNetY, -400f, false);
                _net.localScale = Vector3.one;
                GamePoolManager_42000106.Instance.NetSpawnPool.Despawn(_net, 0.75f);
            }

            // The seat's money animation uses the score over the cannon value as its multiple; the
            // last argument is true for top seats 3 to 5.
            int _myTempBeiLv = hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
            PlayerGroups[fishPlayerDirection].AddMoneyAnimation(hitFishMsg.iFishScore, _myTempBeiLv, fishPlayerDirection > 2);       //右上

            bool isPlayBigEffect = false;
            #region 播放奖励特效并设置自己技能状态
            // Kinds 18 to 21 get the big reward effect on the seat and the big-effect sound.
            if (hitFishMsg.btFishKind == 18 || hitFishMsg.btFishKind == 19 || hitFishMsg.btFishKind == 20 || hitFishMsg.btFishKind == 21)
            {
                isPlayBigEffect = true;
                PlayerGroups[fishPlayerDirection].ShowMoneyRewardEffect(hitFishMsg.iFishScore, false);
            }
            #endregion


            if (isPlayBigEffect == true)
            {
                Audio_BigEffect.volume = GameSet.GameMusicVolume;
                Audio_BigEffect.PlayOneShot(AudioClip_BigEffect);
            }
        }

        /// <summary>
        /// Waits, then builds a one-point fish from the record at Vect with the fixed depth 215.
        /// The fish neither moves nor joins FishList, so it cannot be hit. It shows its dead sprite
        /// and is destroyed 2.5 s later.
        /// </summary>
        IEnumerator DaSiHaiDan(CMD_S_FishTrace newFishData, Vector3 Vect, float waitimer)
        {
            yield return new WaitForSeconds(waitimer);
            List<FishPoint> Fish_Poin = new List<FishPoint>();
            FishPoint _fishPoin4 = new FishPoint();
            _fishPoin4.MovePoint = Vect;
            Fish_Poin.Add(_fishPoin4);
            GameObject FishGone = CreateFish(newFishData, Fish_Poin, 215, false, false);
            Fish_42000106 FishGone_fish = FishGone.GetComponent<Fish_42000106>();
            if (FishGone_fish)
            {
                FishGone_fish.UISprite_Fishs[0].enabled = false;
                FishGone_fish.UISprite_FishDead.gameObject.SetActive(true);
            }

            Destroy(FishGone, 2.5f);
        }

        /// <summary>
        /// 根据鱼的种类播放死鱼音效
        /// </summary>
        /// <param name="fishKind">fish kind.</param>
        public IEnumerator GetFishAudioPathByFishKind(byte fishKind)
        {
            string deadFishAudioPath = string.Empty;
            if (fishKind >= 10)
            {
                deadFishAudioPath = "Fish" + UnityEngine.Random.Range(0, 12);
            }

            if (!string.IsNullOrEmpty(deadFishAudioPath))
            {
                // 防止AudioAssets未解压完成而出错
                if (AudioAssets != null)
                {
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        if (AudioAssets == null)
                        {
                            break;
                        }
                    }
                }

                AudioClip audioClip_Fish = null;
                AudioAssets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Dead/" + deadFishAudioPath + ".u3d"));
                yield return AudioAssets;
                audioClip_Fish = AudioAssets.assetBundle.mainAsset as AudioClip;
                AudioAssets.assetBundle.Unload(false);
                AudioAssets = null;

                for (int i = 0; i < Audio_DeadFishs.Length; i++)
                {
                    if (!Audio_DeadFishs[i].isPlaying)
                    {
                        if (audioClip_Fish)
                        {
                            Audio_DeadFishs[i].volume = GameSet.GameMusicVolume;
                            Audio_DeadFishs[i].PlayOneShot(audioClip_Fish);
                        }

                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 打死 红鱼
        /// </summary>
        /// <param name="hitFishMsg"></param>
        /// <param name="targetPos"></param>
        /// <param name="fishLocalPos"></param>
        /// <param name="moneyPointList"></param>
        /// <param name="effectType"></param>
        /// <param name="effectTime"></param>
        /// <param name="isYellowThunder"></param>
        void DestroyRedFishs(CMD_S_HitFish hitFishMsg, Vector3 targetPos, Vector3 fishLocalPos, List<MoneyPoint> moneyPointList, int effectType, float effectTime, bool isYellowThunder)
        {
            // Works on a copy because PlayDeadAnimation and DestroyFish remove entries from
            // FishList.
            List<Fish_42000106> tempFishList = new List<Fish_42000106>(FishList);
            for (int i = 0; i < tempFishList.Count; i++)
            {
                Fish_42000106 tempFish = tempFishList[i];
                if (tempFish.FishData.btFishKind == hitFishMsg.FishKindGroup1)
                {
                    // The fish's own script is disabled, so its per-frame updates stop while it
                    // dies.
                    tempFish.enabled = false;
                    if (tempFish.IsCanSeen)
                    {
                        int _totalMoney = 0;
                        int _fishBeiLv = 0;
                        _fishBeiLv = m_GameManager.ConfigData.fishTypeBaseMul[tempFish.FishData.btFishKind - 1].nBaseMultiple;
                        _totalMoney = _fishBeiLv * m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];

                        PlayDeadAnimation(tempFish, targetPos, _totalMoney, _fishBeiLv, moneyPointList, ref effectTime);
                    }
                    else
                    {
                        DestroyFish(tempFish, 0f);
                    }
                }
            }
            // Removing at j and stepping j back keeps the next entry from being skipped: removing
            // index 2 of 5 shifts the old index 3 down to 2, which the loop visits next.
            for (int j = 0; j < GameManager_42000106.Instance.FishByteDataList.Count; j++)
            {
                GameManager_42000106.FishDataS _fishData = GameManager_42000106.Instance.FishByteDataList[j];
                if (_fishData.tempMsg.btFishKind == hitFishMsg.FishKindGroup1)
                {
                    //隐藏鱼的显示 
                    GameManager_42000106.Instance.FishByteDataList.Remove(GameManager_42000106.Instance.FishByteDataList[j]);
                    j--;
                }
            }
        }

        /// <summary>
        /// Bomb sweep. After 0.02 s, and only outside a competition, it plays the sweep particle at
        /// the world origin and kills every fish except competition fish (FishKindGroup2 98).
        /// Visible fish take their score from the server item with the same ID, or a computed award
        /// when no item matches; hidden fish are destroyed at once. All queued fish data is then
        /// cleared, so none of it spawns later.
        /// </summary>
        IEnumerator DestroyBombFishs(CMD_S_HitFish hitFishMsg, List<HitSubFishItem> hitFishItemList, Vector3 targetPos, Vector3 fishLocalPos, List<MoneyPoint> moneyPointList, int effectType, float effectTime)
        {

            yield return new WaitForSeconds(0.02f);

            if (CurrentStateIsCompetition == true)
                yield break;

            #region 特效播放
            GameObject swordObj = (GameObject)GameObject.Instantiate(Dic_Assets_Particle["Particle_Tooth"]);

            swordObj.transform.parent = Parent_FirstUI;

            swordObj.transform.position = Vector3.zero;

            swordObj.transform.localScale = Vector3.one;

            Destroy(swordObj, 5F);
            #endregion
            List<Fish_42000106> tempFishList = new List<Fish_42000106>(FishList);
            for (int i = 0; i < tempFishList.Count; i++)
            {
                Fish_42000106 tempFish = tempFishList[i];

                if (tempFish.FishData.FishKindGroup2 == 98)     //不处理比赛鱼
                {
                    continue;
                }

                // Removed up front; the later DestroyFish call removes it again, and List.Remove
                // simply reports that as not found.
                FishList.Remove(tempFish);
                if (tempFish.IsCanSeen)
                {
                    bool hasValue = false;                                  //判断items中是否有这个鱼 无的话 补一个

                    int tempBeilv = 0;

                    for (int j = 0; j < hitFishItemList.Count; j++)      //循环扫描客户端现有的鱼，播放死亡，无的为漏掉的鱼   播放死亡
                    {
                        if (hitFishItemList[j].dwFishID == tempFish.FishData.dwFishID)
                        {
                            hasValue = true;
                            // The multiple is the server item's score over the cannon value, by
                            // integer division.
                            tempBeilv = hitFishItemList[j].iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];

                            // Kind 22 leaves its group-kind fish dying in place and uses its own
                            // 0.2 s timer instead of the shared effectTime.
                            if (tempFish.FishData.btFishKind == 22)
                            {
                                CMD_S_FishTrace _newFishData = new CMD_S_FishTrace();
                                _newFishData.btFishKind = tempFish.FishData.FishKindGroup1;

                                StartCoroutine(DaSiHaiDan(_newFishData, tempFish.GetFishLocalPosition(), 0.2f));

                                float timerHD = 0.2f;
                                PlayDeadAnimation(tempFish, targetPos, hitFishItemList[j].iFishScore, tempBeilv, moneyPointList, ref timerHD);
                            }
                            else
                            {
                                // effectTime is shared by ref and arrives as 3 from HandleHitFish,
                                // so these fish are all destroyed 3 s later.
                                PlayDeadAnimation(tempFish, targetPos, hitFishItemList[j].iFishScore, tempBeilv, moneyPointList, ref effectTime);
                            }
                        }
                    }
                    if (!hasValue)
                    {
                        int totalMoney = 0;
                        int fishBeiLv = 0;

                        // For kinds 21 and 22, the fallback award uses the base multiple of the
                        // group kind they carry instead of their own kind.
                        if (tempFish.FishData.btFishKind == 21 || tempFish.FishData.btFishKind == 22)
                        {
                            fishBeiLv = m_GameManager.ConfigData.fishTypeBaseMul[tempFish.FishData.FishKindGroup1 - 1].nBaseMultiple;
                            totalMoney = fishBeiLv * m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                        }
                        else
                        {
                            fishBeiLv = m_GameManager.ConfigData.fishTypeBaseMul[tempFish.FishData.btFishKind - 1].nBaseMultiple;
                            totalMoney = fishBeiLv * m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                        }

                        if (tempFish.FishData.btFishKind == 22)
                        {
                            CMD_S_FishTrace _newFishData = new CMD_S_FishTrace();
                            _newFishData.btFishKind = tempFish.FishData.FishKindGroup1;


                            StartCoroutine(DaSiHaiDan(_newFishData, tempFish.GetFishLocalPosition(), 0.2f));

                            float timerHD = 0.2f;
                            PlayDeadAnimation(tempFish, targetPos, totalMoney, fishBeiLv, moneyPointList, ref timerHD);
                        }
                        else
                        {
                            PlayDeadAnimation(tempFish, targetPos, totalMoney, fishBeiLv, moneyPointList, ref effectTime);
                        }
                    }
                }
                else
                {
                    DestroyFish(tempFish, 0f);
                }
            }

            m_GameManager.FishByteDataList.Clear();
            m_GameManager.SpecailFishByteDataList.Clear();

            WuKon_Num = 0;
        }

        /// <summary>
        /// Switches a fish to its dying look. Sprite fish with a dead sprite hide every normal
        /// sprite and show the dead one. Other fish queue their animation clip, except kinds 19 and
        /// 21, which hide their first sprite.
        /// </summary>
        private void AddFishDeadAnimation(Fish_42000106 fishItem, bool isGroupFish)
        {
            if (fishItem.UISprite_FishDead != null)      //帧动画鱼  
            {
                foreach (UISprite item in fishItem.UISprite_Fishs)
                {
                    if (item)
                    {
                        item.enabled = false;
                    }
                }

                fishItem.UISprite_FishDead.gameObject.SetActive(true);
            }
            else                                       //动画鱼
            {
                int fishKind = fishItem.FishData.btFishKind;

                if (fishKind != 21 && fishKind != 19)  //不是百川海纳 和 雷电鱼
                {
                    if (fishItem.gameObject.GetComponent<Animation>() != null && fishItem.gameObject.GetComponent<Animation>().clip != null)
                    {
                        fishItem.gameObject.GetComponent<Animation>().PlayQueued(fishItem.gameObject.GetComponent<Animation>().clip.name);
                    }
                }
                else
                {
                    fishItem.UISprite_Fishs[0].enabled = false;
                }

            }
        }
        /// <summary>
        /// 碰撞过程中 鱼死亡 添加不同死亡动画 
        /// </summary>
        private void PlayDeadAnimation(Fish_42000106 fishItem, Vector3 targetPos, int totalMoney, int beiLv, List<MoneyPoint> moneyPointList, ref float destroyTime)
        {
            fishItem.SetFishDepth(2350);

            AddFishDeadAnimation(fishItem, false);
            if (!fishItem.transform.parent.Equals(Parent_Fish))
            {
                fishItem.transform.parent = Parent_Fish;
            }
            if (fishItem.GroupFish1 != null)//是分组鱼
            {
                Fish_42000106 NowGetComPonentFish = fishItem.GroupFish1.GetComponent<Fish_42000106>();
                NowGetComPonentFish.enabled = true;
                NowGetComPonentFish.SetFishDepth(2350);
                NowGetComPonentFish.enabled = false;
                AddFishDeadAnimation(NowGetComPonentFish, true);
            }

            #region 播放动画死亡
            if (fishItem.gameObject.animation != null)
            {
                fishItem.gameObject.animation.PlayQueued(fishItem.gameObject.animation.clip.name);
            }

            #endregion

            #region 鱼死亡结算金币

            if (totalMoney > 0)
            {
                Transform _Money = GamePoolManager_42000106.Instance.GoldNumSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_MoneyNum);

                Vector3 _tempVect = fishItem.GetFishLocalPosition();
                _Money.localPosition = new Vector3(_tempVect.x, _tempVect.y, -1100);

                // The number grows with kind: kinds up to 6 get 0.45, 7 to 10 get 0.6, 11 to 14
                // get 0.8, and larger kinds 1.
                if (fishItem.FishData.btFishKind <= 6)
                {
                    _Money.localScale = Vector3.one * 0.45f;
                }
                else if (fishItem.FishData.btFishKind <= 10)
                {
                    _Money.localScale = Vector3.one * 0.6f;
                }
                else if (fishItem.FishData.btFishKind <= 14)
                {
                    _Money.localScale = Vector3.one * 0.8f;
                }
                else
                {
                    _Money.localScale = Vector3.one;
                }

                _Money.GetChild(0).GetComponent<UILabel>().text = totalMoney.ToString();
                _Money.animation.PlayQueued(_Money.animation.clip.name);

                // The number goes back to its pool when its animation clip ends.
                GamePoolManager_42000106.Instance.GoldNumSpawnPool.Despawn(_Money, _Money.animation.clip.length);
            }
            #endregion

            // Only positive multiples add a coin point; CreateMoneyGameObjectList later turns each
            // point into coins flying from the fish to targetPos.
            if (beiLv > 0)
            {
                MoneyPoint newMoneyPoint = new MoneyPoint();
                newMoneyPoint.FishPos = fishItem.GetFishLocalPosition();
                newMoneyPoint.TargetPos = targetPos;
                newMoneyPoint.FishBeilv = beiLv;
                moneyPointList.Add(newMoneyPoint);
            }

            // Destroy delay: kind 19 goes at once and a positive destroyTime is kept as is.
            // Otherwise it is the clip length plus 0.3 s, or 1.5 s without animation, written back
            // through ref; e.g. a 1.2 s clip gives 1.5 s. A caller that passes one variable for
            // several fish therefore gives the later ones this computed delay.
            if (fishItem.FishData.btFishKind == 19)      //5电鲨需要特殊处理死亡方式
            {
                DestroyFish(fishItem, 0);
            }
            else if (destroyTime > 0)     //特殊鱼死亡
            {
                DestroyFish(fishItem, destroyTime);
                fishItem.DestroyFishTime = destroyTime;
            }
            else          //普通鱼死亡
            {
                if (fishItem.gameObject.animation != null)
                {
                    destroyTime = fishItem.gameObject.animation.clip.length + 0.3f;
                }
                else
                {
                    destroyTime = 1.5f;
                }
                DestroyFish(fishItem, destroyTime);           //锁定的鱼判定死亡时间
                fishItem.DestroyFishTime = destroyTime;
            }
        }

        /// <summary>
        /// Marks the fish dead and motionless, takes it out of FishList, sends an unlock when it is
        /// the own seat's locked fish, and destroys its GameObject now or after time seconds. A
        /// second call finds nothing to remove from the list.
        /// </summary>
        public void DestroyFish(Fish_42000106 fishItem, float time)
        {
            fishItem.IsCanMove = false;         //鱼 控制不能再做运动
            fishItem.FishStopID = 0;            //改时间
            fishItem.IsDead = true;             //是死鱼状态,不被旋转炮屏蔽箭头

            FishList.Remove(fishItem);           //从列表里面移除将要死亡的鱼

            if (fishItem.Equals(Instance.MyPlayerGroup.FollowTargetFish))
            {
                Instance.Send_LockFish(false, fishItem.FishData.dwFishID, null);
            }

            if (time > 0)
            {
                Destroy(fishItem.gameObject, time);
            }
            else
            {
                Destroy(fishItem.gameObject);
            }
        }

        //计算分配钱块
        IEnumerator CreateMoneyGameObjectList(List<MoneyPoint> moneyPointList, float waitTime, int FishID)
        {
            yield return new WaitForSeconds(waitTime);

            for (int i = 0; i < moneyPointList.Count; i++)
            {
                MoneyPoint moneyPoint = moneyPointList[i];

                int moneyNum = moneyPoint.FishBeilv;
                if (moneyNum >= 10)
                {
                    moneyNum = 3;
                    // FishID holds the fish kind here; CompetitionOver passes 13, which gives 4
                    // large coins.
                    switch (FishID)
                    {
                        case 10:
                            moneyNum = 2;
                            break;
                        case 11:
                        case 12:
                            moneyNum = 3;
                            break;
                        case 13:
                            moneyNum = 4;
                            break;
                        case 14:
                        case 15:
                            moneyNum = 5;
                            break;
                        case 16:
                            moneyNum = 6;
                            break;
                        case 17:
                            moneyNum = 8;
                            break;
                        case 18:
                            moneyNum = 11;
                            break;
                        case 20:
                            moneyNum = 11;
                            break;
                    }
                }

                Vector3 newDirect = new Vector3(1, 0.3f, 1);

                for (int count = 0; count < moneyNum; count++)
                {
                    int distance = 0;
                    Transform moneyTrans;
                    if (moneyPoint.FishBeilv >= 10)
                    {
                        moneyTrans = GamePoolManager_42000106.Instance.Money5Assets;
                        distance = 70 * count - moneyNum * 70 / 2;
                    }
                    else
                    {
                        moneyTrans = GamePoolManager_42000106.Instance.Money1Assets;
                        // Integer arithmetic sets the row: five small coins give 50 * count - 125,
                        // so offsets of -125, -75, -25, 25 and 75.
                        distance = 50 * count - moneyNum * 50 / 2;
                    }

                    Transform moneyGoTrans = GamePoolManager_42000106.Instance.GoldSpawnPool.Spawn(moneyTrans);

                    moneyGoTrans.localScale = Vector3.one;

                    moneyGoTrans.localPosition = newDirect * distance + moneyPoint.FishPos;

                    // Each coin flies to the target's x and y but keeps its own z.
                    moneyGoTrans.GetComponent<MoneyGold_42000106>().Init(new Vector3(moneyPoint.TargetPos.x, moneyPoint.TargetPos.y, moneyGoTrans.position.z));
                }
            }
        }
        #endregion
        private void PlaySplitAnimation(Fish_42000106 fishItem, int effectType)
        {
            GameObject go;
            if (effectType == 0)
            {
                go = (GameObject)GameObject.Instantiate(Dic_Assets_Particle["Particle_PopoBlue"]);
            }
            else
            {
                go = (GameObject)GameObject.Instantiate(Dic_Assets_Particle["Particle_PopoGreen"]);
            }


            go.transform.parent = Parent_FirstUI;
            go.transform.localScale = Vector3.one;
            go.transform.position = fishItem.gameObject.transform.position;
            Destroy(go, 5F);
        }
        private void PlayThunder(Vector3 sourceVect, Vector3 targetVect, int randInt, float effectTime, bool isYellow)
        {
            Vector3 directVect = targetVect - sourceVect;
            Transform thunderTrans;
            if (isYellow)
            {
                thunderTrans = GamePoolManager_42000106.Instance.ThunderSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_ThunderYellow);
            }
            else if (randInt == 0)
            {
                thunderTrans = GamePoolManager_42000106.Instance.ThunderSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_ThunderBlue);
            }
            else
            {
                thunderTrans = GamePoolManager_42000106.Instance.ThunderSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_ThunderPink);
            }

            thunderTrans.localScale = Vector3.one;
            thunderTrans.localPosition = sourceVect;
            float angle = UnityEngine.Vector3.Angle(directVect, UnityEngine.Vector3.right);
            float thunderAngle = targetVect.y > sourceVect.y ? angle : -angle;
            thunderTrans.localEulerAngles = new Vector3(0, 0, thunderAngle);

            EffectThunder_42000106 effectThunder = thunderTrans.GetComponent<EffectThunder_42000106>();
            effectThunder.StartEffect((int)directVect.magnitude, effectTime);
        }


        /// <summary>
        /// Ends a scene change. It applies the pending state, copies the new background into the
        /// foreground so the slider at 1 shows it, hides the thumb, and clears the stop data and
        /// every fish. It then restarts the music and the fish XML load and frees unused assets.
        /// </summary>
        private void InvokeChangeSceneEnd()
        {
            m_GameManager.CurrentGameState = change_scene_over_state;

            BackgroundSlider.foregroundWidget.mainTexture = BackgroundSlider.backgroundWidget.mainTexture;

            BackgroundSlider.thumb.gameObject.SetActive(false);

            BackgroundSlider.value = 1;

            FishStopID = 0;

            FishStopTime = 0;

            if (Obj_DingEffect != null)
            {
                Destroy(Obj_DingEffect);
            }

            // Copied first, since DestroyFish removes entries from FishList.
            List<Fish_42000106> tempFishList = new List<Fish_42000106>(FishList);
            for (int i = 0; i < tempFishList.Count; i++)
            {
                DestroyFish(tempFishList[i], 0);
            }

            FishList.Clear();

            WuKon_Num = 0;

            DeadRedFishList.Clear();


            StartCoroutine(PlayBackgroundMusic());

            StartCoroutine(m_GameManager.LoadFishXml());

            Resources.UnloadUnusedAssets();

            System.GC.Collect();
        }

        /// <summary>
        /// Starts a scene change to background imgIndex. For a pending competition, it first starts
        /// the start countdown and the pool preload, then waits half the countdown by integer
        /// division, so 7 gives 3 s and 1 gives 0. After that it runs _action, starts the 4 s wipe,
        /// puts the new texture into the background widget with the slider at 1, and plays the wave
        /// sound.
        /// </summary>
        public IEnumerator ChangeSence(int imgIndex, Action _action = null)
        {
            if (change_scene_over_state == GameState_42000106.GameState_FishCompetition)
            {
                StartCoroutine(WaitCompetitionCountDown());

                StartCoroutine(PreLoadFishZhen());

                yield return new WaitForSeconds(competition_start_count_down / 2);
            }

            if (_action != null)
            {
                _action();
            }

            ChangeSceneTime = 4f;

            AssetBundleCreateRequest _assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Image/BG/Backgroud_" + imgIndex + ".u3d"));
            yield return _assets;
            if (_assets != null)
            {
                BackgroundSlider.backgroundWidget.mainTexture = _assets.assetBundle.mainAsset as Texture;
                BackgroundSlider.value = 1;
                BackgroundSlider.thumb.GetComponent<TweenPosition>().enabled = false;
                // The wipe edge is shown only outside competitions.
                BackgroundSlider.thumb.gameObject.SetActive(change_scene_over_state != GameState_42000106.GameState_FishCompetition);
                _assets.assetBundle.Unload(false);
            }

            _assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/Wave.u3d"));
            yield return _assets;
            if (_assets != null)
            {
                AudioClip _audioClip = _assets.assetBundle.mainAsset as AudioClip;
                Audio_Wave.volume = GameSet.GameMusicVolume;
                Audio_Wave.PlayOneShot(_audioClip);
                _assets.assetBundle.Unload(false);
            }
        }

        /// <summary>
        /// Sets the background texture directly, loading the asset by its name. A call arriving
        /// while another load is in progress returns at once, so that image is not loaded.
        /// </summary>
        public IEnumerator DownLoadBackgroundIMG(int imgIndex)
        {
            if (BGAssets != null)
            {
                yield break;
            }
            BGAssets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Image/BG/Backgroud_" + imgIndex + ".u3d"));
            yield return BGAssets;
            if (BGAssets != null)
            {
                if (BGAssets.assetBundle != null)
                {
                    BackgroundSlider.backgroundWidget.mainTexture = BGAssets.assetBundle.Load("Backgroud_" + imgIndex) as Texture;
                    BGAssets.assetBundle.Unload(false);
                }
            }
            BGAssets = null;
        }

        //鱼生成-----------------------------------
        public void CreateFish()
        {
        }

        /// <summary>
        /// Spawns a formation of btTotalCircleCount circles with nFishCountEveryCircle fish each,
        /// one circle per frame. Every fish gets a two-point path from the center to a point 10
        /// units out, at 360/n times its slot, rotated from the left vector. With n = 4, the points
        /// lie left, down, right and up of the center. Speed is nSpead / 100, e.g. 150 gives 1.5.
        /// </summary>
        public IEnumerator CreaterCircleFish_YuZhen(CMD_S_FishSpecialTrace2 msg, int depth, List<uint> FishID)
        {

            Vector3 centerPoint = m_GameManager.ScreenPointToRealPoint(msg.nCenterPX, msg.nCenterPY);      //鱼阵中心点
            FishPoint centerFishPoint = new FishPoint();
            centerFishPoint.MovePoint = centerPoint;
            centerFishPoint.MoveSpeed = msg.nSpead * (0.01f);

            for (int curCircle = 0; curCircle < msg.btTotalCircleCount; curCircle++)																//计算发送过来圆数
            {
                // With zero fish per circle, the circle is skipped before 360 would be divided by
                // zero.
                if (msg.nFishCountEveryCircle == 0)
                {
                    continue;
                }

                Vector3 beginDirect = Vector3.left;              //鱼阵角度开始点
                float angle = 360F / msg.nFishCountEveryCircle;
                for (int i = 0; i < msg.nFishCountEveryCircle; i++)              //每圆鱼的条数
                {
                    List<FishPoint> fishPointList = new List<FishPoint>();
                    fishPointList.Add(centerFishPoint);

                    float degAngle = angle * i * Mathf.Deg2Rad;
                    float sinDegAngle = Mathf.Sin(degAngle);
                    float cosDegAngle = Mathf.Cos(degAngle);
                    Vector3 newDirect = new Vector3(beginDirect.x * cosDegAngle - beginDirect.y * sinDegAngle, beginDirect.x * sinDegAngle + beginDirect.y * cosDegAngle, beginDirect.z);

                    Vector3 newPoint = newDirect * 10 + centerPoint;
                    FishPoint newFishPoint = new FishPoint();
                    newFishPoint.MovePoint = newPoint;
                    newFishPoint.MoveSpeed = msg.nSpead * (0.01f);

                    fishPointList.Add(newFishPoint);

                    CMD_S_FishTrace fishData = new CMD_S_FishTrace();

                    // IDs come from FishID by circle, then slot, so the list must hold one ID
                    // for every fish of every circle.
                    fishData.dwFishID = FishID[curCircle * msg.nFishCountEveryCircle + i];

                    fishData.btFishKind = msg.btFishKind;

                    fishData.FishKindGroup1 = 0;

                    fishData.FishKindGroup2 = 0;

                    fishData.FishKindGroup3 = 0;

                    fishData.FishKindGroup4 = 0;

                    fishData.nInitCount = 2;

                    // CreateFish replaces depth with GetFishLayer because isAddToFishList is true.
                    CreateFish(fishData, fishPointList, depth, true, true);

                }
                yield return null;
            }
        }

        /// <summary>
        /// 生成鱼阵
        /// </summary>
        /// <param name="msg">鱼阵数据</param>
        /// <param name="depth">鱼的深度</param>
        public IEnumerator CreateCircleFish(CMD_S_FishSpecialTrace2 msg, int depth)
        {

            #region 伤害鱼阵等待打死的红鱼
            // If the fish with msg.dwFishID is in DeadRedFishList, this waits in 0.1 s steps and
            // stops after the 21st, about 2.1 s, before removing it from that list.
            Fish_42000106 redFish = DeadRedFishList.Find(delegate(Fish_42000106 item) { return item.FishData.dwFishID == msg.dwFishID; });
            int tempCount = 0;

            while (redFish != null)        //双方协议200毫秒
            {
                if (tempCount > 20)
                {
                    break;
                }
                tempCount++;

                yield return new WaitForSeconds(0.1f);
            }

            DeadRedFishList.Remove(redFish);

            #endregion


            Vector3 centerPoint = m_GameManager.ScreenPointToRealPoint(msg.nCenterPX, msg.nCenterPY);

            // Delay between circles: kinds up to 4 wait 1.2 s, kinds 5 to 8 wait 1.5 s, and the
            // others wait 2 s.
            float waitTime = 2.0f;

            if (msg.btFishKind <= 4)
            {
                waitTime = 1.2f;
            }
            else if (msg.btFishKind > 4 && msg.btFishKind <= 8)
            {
                waitTime = 1.5f;
            }

            // The last live fish with that ID supplies the center.
            for (int i = 0, length = FishList.Count; i < length; i++)
            {
                if (FishList[i].FishData.dwFishID == msg.dwFishID)                              //查找到了雷达
                {
                    Debug.LogError(" 查找到了这条百发百中的鱼！");
                    centerPoint = FishList[i].gameObject.transform.localPosition;
                }
            }

            FishPoint centerFishPoint = new FishPoint();
            centerFishPoint.MovePoint = centerPoint;
            centerFishPoint.MoveSpeed = msg.nSpead * (0.01f);

            for (int curCircle = 0; curCircle < msg.btTotalCircleCount; curCircle++)																//计算发送过来圆数
            {
                if (msg.nFishCountEveryCircle == 0)
                {
                    continue;
                }

                Vector3 beginDirect = Vector3.left;              //鱼阵角度开始点

                // Circles are only spawned while the state is a formation (FishZhen). In any other state
                // the loop still runs but creates nothing and does not wait.
                if ((int)m_GameManager.CurrentGameState == (int)GameState_42000106.GameState_FishZhen)         //创建时候的状态在等待 或者打鱼的过程     游戏状态在中场
                {

                    float angle = 360F / msg.nFishCountEveryCircle;
                    for (int i = 0; i < msg.nFishCountEveryCircle; i++)              //每圆鱼的条数
                    {
                        List<FishPoint> fishPointList = new List<FishPoint>();
                        fishPointList.Add(centerFishPoint);

                        float degAngle = angle * i * Mathf.Deg2Rad;
                        float sinDegAngle = Mathf.Sin(degAngle);
                        float cosDegAngle = Mathf.Cos(degAngle);
                        Vector3 newDirect = new Vector3(beginDirect.x * cosDegAngle - beginDirect.y * sinDegAngle, beginDirect.x * sinDegAngle + beginDirect.y * cosDegAngle, beginDirect.z);

                        Vector3 newPoint = newDirect * 10 + centerPoint;
                        FishPoint newFishPoint = new FishPoint();
                        newFishPoint.MovePoint = newPoint;
                        newFishPoint.MoveSpeed = msg.nSpead * (0.01f);

                        fishPointList.Add(newFishPoint);

                        CMD_S_FishTrace fishData = new CMD_S_FishTrace();

                        // IDs follow circle and slot: start 500 with 12 per circle gives circle 1,
                        // slot 3 the ID 515.
                        fishData.dwFishID = (uint)(msg.dwStartFishID + (curCircle * msg.nFishCountEveryCircle) + i);

                        // The slot holding dwRedFishID becomes a kind-21 fish carrying the
                        // formation kind as its group kind.
                        if (fishData.dwFishID ==  msg.dwRedFishID)
                        {
                            fishData.btFishKind = 21;

                            fishData.FishKindGroup1 = msg.btFishKind;

                            fishData.FishKindGroup2 = 0;
                        }
                        else
                        {
                            fishData.btFishKind = msg.btFishKind;

                            fishData.FishKindGroup1 = 0;

                            fishData.FishKindGroup2 = 0;
                        }
                        fishData.nInitCount = 2;
                        CreateFish(fishData, fishPointList, depth, true, true);
                    }
                    yield return new WaitForSeconds(waitTime);
                }
            }
        }

        /// <summary>
        /// Spawns nFishCount fish in a line on one path. The unit vector from the second point to
        /// the first points back along the path. Each fish i &gt; 0 gets an extra start point
        /// nFishDistance * i behind the first point, e.g. distance 50 puts fish 2 at 100 units
        /// back, so the fish enter one after another. IDs count up from dwStartFishID.
        /// </summary>
        public void CreateSpecialFish(CMD_S_FishSpecialTrace1 specialTrace, List<FishPoint> pointsList, int depth)       //创建银鲨鱼
        {
            // Two points are needed to form the direction.
            if (pointsList.Count < 2)
            {
                Debug.LogError("CreateSpecialFish  pointsList.Count:" + pointsList.Count);
                return;
            }

            Vector3 directVect = (pointsList[0].MovePoint - pointsList[1].MovePoint).normalized;

            for (uint i = 0; i < specialTrace.nFishCount; i++)
            {
                CMD_S_FishTrace newMsg = new CMD_S_FishTrace();
                newMsg.btFishKind = specialTrace.btFishKind;
                newMsg.dwFishID = specialTrace.dwStartFishID + i;
                // nInitCount stays the original point count even when a point is inserted.
                newMsg.nInitCount = (short)pointsList.Count;

                List<FishPoint> newPointList = new List<FishPoint>(pointsList);

                if (i != 0)
                {
                    FishPoint newPoint = new FishPoint();
                    newPoint.MovePoint = directVect * specialTrace.nFishDistance * i + pointsList[0].MovePoint;
                    newPoint.MoveSpeed = pointsList[0].MoveSpeed;
                    newPointList.Insert(0, newPoint);
                }
                CreateFish(newMsg, newPointList, depth, true, true);
            }
        }
        /// <summary>
        /// Random.Range with ints excludes the upper bound. Kinds up to 7 get 49 to 51, kinds 8 to
        /// 16 and 28 get 47 to 50, kind 29 gets 40, kind 26 gets 11, and all others get 12 or 13.
        /// </summary>
        public int GetFishDepthByFishKind(int fishKind)
        {
            if (fishKind <= 7)
            {
                return UnityEngine.Random.Range(49, 52);             //鱼的深度   鱼 49 炮 50  动画 51  特效 52-58 正常
            }
            if ((fishKind > 7 && fishKind <= 16) || (fishKind == 28))
            {
                return UnityEngine.Random.Range(47, 51);
            }
            else if (fishKind == 29)
            {
                return 40;
            }
            else if (fishKind == 26)       //大型鱼深度
            {
                return 11;
            }
            else
            {
                return UnityEngine.Random.Range(12, 14);
            }
        }

        /// <summary>
        /// Kind 23 gets 10; other kinds mirror the normal depth around 60, so a kind-3 fish gets 9
        /// to 11.
        /// </summary>
        public int GetYuZhenFishDepthByFishKind(int fishKind)
        {
            if (fishKind == 23)
            {
                return 10;
            }
            return 60 - GetFishDepthByFishKind(fishKind);                            //鱼的深度   鱼 49 炮 50  动画 51  特效 52-58 正常
        }
        /// <summary>
        /// Spawns one fish from a server record and returns its GameObject, or null when rejected.
        /// The rejections come after depth is taken, so a rejected call still consumes a layer from
        /// GetFishLayer. The fish starts at the first path point under Parent_Fish, on the Fish
        /// layer, named Fish_ plus kind and ID.
        /// </summary>
        public GameObject CreateFish(CMD_S_FishTrace fishData, List<FishPoint> pointsList, int depth, bool isInitMove, bool isAddToFishList,bool _is_clone=false)
        {
            if (isAddToFishList)
            {
                depth = GetFishLayer;
            }
            // No fish spawn during settlement or before config data arrives.
            if (m_GameManager.CurrentGameState == GameState_42000106.GameState_Jiesuan)
                return null;

            if (!m_GameManager.HasReceiveConfigData)
                return null;

            // Only one competition fish (FishKindGroup2 98) may be alive at a time, and none is
            // accepted while a competition is pending; clones skip both checks.
            if (fishData.FishKindGroup2 == 98 && _is_clone==false)
            {
                if (change_scene_over_state == GameState_42000106.GameState_FishCompetition)                                //在换比赛场之后 游戏未开始 过来的鱼丢弃
                    return null;

                Fish_42000106 _fish = FishList.Find(a => { return a.FishData.FishKindGroup2 == 98; });
                if (_fish != null)
                {
                    return null;
                }
            }
            GameObject _go;
            Vector3 _zoom = Vector3.one;

            // During a competition, fish come from the formation pool when one of their kind is
            // left. Bosses 99 and 100 use the boss prefabs at 1.8 scale, and other fish use their
            // kind's prefab at 0.5 scale.
            if (CurrentStateIsCompetition)
            {
                if (fishData.FishKindGroup2 == 99)
                {
                    _go = GetFishInPool(fishData.btFishKind);
                    if (_go == null)
                    {
                        _go = Instantiate(competition_little_boss_fish) as GameObject;
                    }
                    _zoom = Vector3.one * 1.8f;
                }
                else if (fishData.FishKindGroup2 == 100)
                {
                    _go = GetFishInPool(fishData.btFishKind);
                    if (_go == null)
                    {
                        _go = Instantiate(competition_big_boss_fish) as GameObject;
                    }
                    _zoom = Vector3.one * 1.8f;
                }
                else
                {
                    _go = GetFishInPool(fishData.btFishKind);
                    if (_go == null)
                    {
                        Debug.LogWarning("没从内存池中拿鱼");
                        _go = Instantiate(Assets_Fish[fishData.btFishKind]) as GameObject;
                    }
                    _zoom = Vector3.one * 0.5f;

                }
                // The box width is divided by the zoom, so its scaled x stays as in the prefab:
                // width 200 at 0.5 becomes 400 local, which is still 200 after scaling. y and z
                // scale with the fish.
                Vector3 _box_zoom = _go.GetComponent<BoxCollider>().size;
                _go.GetComponent<BoxCollider>().size = new Vector3(_box_zoom.x / _zoom.x, _box_zoom.y, _box_zoom.z);
            }
            else if (fishData.FishKindGroup2 == 98)
            {
                _go = Instantiate(competition_fish) as GameObject;
            }
            else
            {
                _go = Instantiate(Assets_Fish[fishData.btFishKind]) as GameObject;
            }

            _go.transform.parent = Parent_Fish;
            _go.layer = LayerMask.NameToLayer("Fish");
            _go.transform.localPosition = pointsList[0].MovePoint;
            _go.transform.localScale = _zoom;
            _go.name = "Fish_" + fishData.btFishKind + "_" + fishData.dwFishID.ToString();         //鱼的名字
            Fish_42000106 fishItem = _go.GetComponent<Fish_42000106>();
            fishItem.FishPointList = pointsList;
            fishItem.FishData = fishData;

            bool isYellowThunder = false;
            #region  设置 数据同步
            // Kind 21 takes a second, higher layer for its group child, and the parent is drawn 3
            // below it, e.g. child 102 and parent 99.
            if (fishData.btFishKind == 21)       //百川海纳
            {
                isYellowThunder = true;

                if (isAddToFishList)
                {
                    depth = GetFishLayer;
                }
                fishItem.GroupFish1 = CreateGroupFish(fishData.FishKindGroup1, fishItem.Parent_GroupFish1, true, depth);
            }
            #endregion

            if (!isYellowThunder)
            {
                fishItem.SetFishDepth(depth);           //鱼的深度
            }
            else
            {
                fishItem.SetFishDepth(depth - 3);           //红鱼深度 - 3  保证显示先后问题
            }
            if (isInitMove)
            {
                fishItem.InitMoveData();

                if (fishData.FishKindGroup2 == 99 || fishData.FishKindGroup2 == 100)
                {
                    fishItem.SetStopTime(competition_count_down);
                }
            }
            if (isAddToFishList)
            {
                FishList.Add(fishItem);
            }

            return _go;
        }

        /// <summary>
        /// Builds the carried child at the parent's origin. With its collider and script off, it
        /// takes no hits and moves only as the parent's child.
        /// </summary>
        private GameObject CreateGroupFish(byte groupKind, Transform parentTrans, bool isRed, int depth)
        {
            GameObject _go;

            _go = Instantiate(Assets_Fish[groupKind]) as GameObject;
            _go.transform.parent = parentTrans;
            _go.transform.localPosition = Vector3.zero;
            _go.transform.localEulerAngles = Vector3.zero;
            _go.collider.enabled = false;

            Fish_42000106 fishItem = _go.GetComponent<Fish_42000106>();
            fishItem.SetFishDepth(depth);
            fishItem.GroupFishKind = groupKind;
            fishItem.SetGroupFishScale();
            fishItem.enabled = false;

            return _go;
        }

        /// <summary>
        /// 设置是否自动开炮
        /// </summary>
        private void SetIsAutoShot(bool isSetAutoShot)
        {
            IsAutoShot = isSetAutoShot;
        }
        /// <summary>
        /// 结算界面事件
        /// </summary>
        private void JieSuanHandler(FishGameUISettlement settlement)
        {
            if (UI_Settlement != null)
            {
                UI_Settlement.OnBtnClose();

                Destroy(settlement.gameObject);
            }
            else
            {
                if (CurrentBoxObj != null)
                {
                    Destroy(CurrentBoxObj);
                }

                // 中途强退时发送请求停止锁定的消息
                if (MyPlayerGroup.FollowTargetFish != null)
                {
                    Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
                }

                settlement.transform.parent = Parent_SecondUI;
                settlement.transform.localPosition = Vector3.zero;
                settlement.transform.localScale = Vector3.one;

                UI_Settlement = settlement;

                Debug.Log("请求结算信息 time:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                m_GameManager.SendGameData((int)EMClientToGameMsgType.MDM_GF_GAME_S,
                    (int)eMdmGfGameSub.ASS_S_SETTLEMENT);
            }
        }

        /// <summary>
        /// Turning locking off also releases the current lock.
        /// </summary>
        public void OnBtnLockFish(bool IsCanLock)
        {
            IsCanLockFish = IsCanLock;

            if (!IsCanLockFish)
            {
                if (MyPlayerGroup.FollowTargetFish != null)
                {
                    Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
                }
            }
        }
        /// <summary>
        /// 是否加速
        /// </summary>
        /// <param name="isSpeed"></param>
        void OnBtnSpeed(bool isSpeed)
        {
            this.isSpeed = isSpeed;
        }

        /// <summary>
        /// Toggles the competition panel: destroys it when open, or else removes other popups and
        /// loads it.
        /// </summary>
        public void OnBtnCompetition()
        {
            if (UI_Competition != null)
            {
                UI_Competition.DestroyGameObject();
            }
            else
            {
                if (CurrentBoxObj != null)
                {
                    Destroy(CurrentBoxObj);
                }

                StartCoroutine(CompetitionLoad());
            }
        }

        /// <summary>
        /// Loads the panel from its bundle, keeps it as both CurrentBoxObj and UI_Competition, and
        /// turns auto shot off.
        /// </summary>
        private IEnumerator CompetitionLoad()
        {
            AssetBundleCreateRequest _assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/NGUI/Fish_Competition.u3d"));
            yield return _assets;

            CurrentBoxObj = Instantiate(_assets.assetBundle.Load("Fish_Competition")) as GameObject;
            CurrentBoxObj.transform.parent = Parent_SecondUI;
            CurrentBoxObj.transform.localPosition = Vector3.zero;
            CurrentBoxObj.transform.localScale = Vector3.one;
            UI_Competition = CurrentBoxObj.GetComponent<UICompetition>();
            _assets.assetBundle.Unload(false);
            FishGameButtonManager.Instance.AutoChangeHandler(false);
        }

        /// <summary>
        /// 收到比赛规则
        /// </summary>
        /// <param name="_rule"></param>
        public void CompetitionRule(CMD_S_CompetitionRule _rule)
        {
            #region 兑换比例转换
            // Converts the five gold amounts from the server rate to the client rate before
            // storing the rule. It then shows the competition button when iIsOpen is 1, refreshes
            // an open panel, and shows the waiting note while iWaitComOverTime is positive.
            _rule.iCompetitionLowScore = CommonManager.GoldRateSToC(_rule.iCompetitionLowScore);
            _rule.iFirstAward = CommonManager.GoldRateSToC(_rule.iFirstAward);
            _rule.iSecondAward = CommonManager.GoldRateSToC(_rule.iSecondAward);
            _rule.iThirdAward = CommonManager.GoldRateSToC(_rule.iThirdAward);
            _rule.iExtraScore = CommonManager.GoldRateSToC(_rule.iExtraScore);
            #endregion

            UIBtn_Competition.gameObject.SetActive(_rule.iIsOpen == 1 ? true : false);
            LeftButtonLayout();

            UICompetition.CompetitionRuleData = _rule;

            if (UI_Competition != null)
            {
                UI_Competition.RefreshUI();
            }

            SetCompetitionNote(_rule.iWaitComOverTime > 0);
        }

        /// <summary>
        /// 等待比赛开始
        /// </summary>
        IEnumerator WaitCompetitionCountDown()
        {
            // Counts the start countdown down once per second, updating the reward panel and
            // ticking, and stops if the pending state is no longer a competition. At 1 the panel
            // hides; if the button bar is collapsed, the bar is expanded first and the panel hides
            // when its tween finishes. At zero the round timer starts and the scene change ends;
            // e.g. from 5 it shows 4, 3, 2, 1 and 0 over about five seconds.
            competition_count_down = 60;    //紧急处理
            #region 创建Slider并监听
            // The panel is created once and kept until a state reset destroys it.
            if (ui_competition_reward == null)
            {
                GameObject _reward_panel = Instantiate(competition_reward) as GameObject;
                _reward_panel.transform.parent = Parent_SecondUI;
                _reward_panel.transform.localPosition = Vector3.zero;
                _reward_panel.transform.localScale = Vector3.one;
                ui_competition_reward = _reward_panel.GetComponent<UICompetition_Reward>();

                ui_competition_reward.Show(competition_start_count_down);
            }
            #endregion
            TweenPosition tweenr;
            while (competition_start_count_down > 0)
            {
                if (change_scene_over_state != GameState_42000106.GameState_FishCompetition)
                {
                    yield break;
                }

                competition_start_count_down--;

                ui_competition_reward.UpdateTime(competition_start_count_down);

                if ((AudioClip_CountDown != null))
                {
                    Audio_CountDown.volume = GameSet.GameMusicVolume;
                    Audio_CountDown.PlayOneShot(AudioClip_CountDown);
                }

                if (competition_start_count_down == 1 && ui_competition_reward != null)     //通知界面消失
                {
                    if (buttonHideOrShowControl.isHide)                           //如果是收起状态先显示主按钮序列 ，等待其完成后再删除
                    {
                        buttonHideOrShowControl.BtnClickHandler();               //显示主按钮隐藏序列
                        tweenr = buttonHideOrShowControl.leftTPArray[1];
                        tweenr.AddOnFinished(() =>
                        {
                            ui_competition_reward.Hide(UIBtn_Competition.gameObject);         //显示完成就消失
                            // Clearing onFinished inside the callback makes it run only once.
                            tweenr.onFinished.Clear();
                        });
                    }
                    else
                    {
                        ui_competition_reward.Hide(UIBtn_Competition.gameObject);         //显示完成就消失
                    }
                }

                yield return new WaitForSeconds(1);
            }
            #region 通知比赛开始
            StartCoroutine(CompetitionStart());
            #endregion
            InvokeChangeSceneEnd();
        }

        /// <summary>
        /// 比赛开始
        /// </summary>
        /// <returns></returns>
        private IEnumerator CompetitionStart()
        {

            // Runs the round timer once; a visible label means it is already running. Elapsed time
            // comes from realtimeSinceStartup, which ignores timeScale. The label shows the whole
            // seconds left, e.g. 60 minus 52.3 shows 7, with a tick each second during the last
            // ten.
            if (UILbl_CompetitionCountDown.gameObject.activeSelf)
            {
                yield break;
            }

            // All seats switch to competition display.
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                PlayerGroups[i].SetIsCompetition(true);
            }

            float _start_time = Time.realtimeSinceStartup;
            float _has_pass_time = Time.realtimeSinceStartup - _start_time;

            UILbl_CompetitionCountDown.gameObject.SetActive(true);
            UILbl_CompetitionCountDown.transform.localScale = Vector3.one;
            UILbl_CompetitionCountDown.GetComponent<TweenScale>().PlayForward();
            while (competition_count_down > _has_pass_time)
            {
                UILbl_CompetitionCountDown.text = Mathf.Max(0, (int)(competition_count_down - _has_pass_time)).ToString();
                if (competition_count_down - _has_pass_time < 10)
                {
                    Audio_CountDown.volume = GameSet.GameMusicVolume;
                    Audio_CountDown.PlayOneShot(AudioClip_CountDown);
                }
                yield return new WaitForSeconds(1);

                _has_pass_time = Time.realtimeSinceStartup - _start_time;
            }
            UILbl_CompetitionCountDown.gameObject.SetActive(false);
        }

        /// <summary>
        /// 比赛结束领奖
        /// </summary>
        public void CompetitionOver(List<One_AwardCompetition> _reward_list)
        {
            // Shows each seat's award. A seat whose user ID appears in the list shows its rank and
            // gets coins from the local origin to its center, with returnBeas as the multiple and
            // the kind-13 table, so 10 or more gives 4 large coins. Every seat then leaves
            // competition mode, the pending state resets, the coin burst plays when anyone won,
            // and the formation pool is cleared 5 s later.
            bool _get_award = false;

            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                UIPlayerGroup_42000106 _ui_player = PlayerGroups[i];
                // Seats without a user never match.
                One_AwardCompetition _user_award = _reward_list.Find(a => { if (_ui_player.UserInfo == null) { return false; } return _ui_player.UserInfo.uiUserID == a.userID; });
                if (_user_award.userID != 0)
                {
                    _ui_player.ShowCompetitionRank(_user_award);

                    MoneyPoint _mp = new MoneyPoint();
                    _mp.FishPos = Vector3.zero;
                    _mp.TargetPos = _ui_player.Trans_Center.position;
                    _mp.FishBeilv = _user_award.returnBeas;
                    List<MoneyPoint> _mp_list = new List<MoneyPoint>();
                    _mp_list.Add(_mp);
                    StartCoroutine(CreateMoneyGameObjectList(_mp_list, 0.6F, 13));
                    _get_award = true;
                }

                _ui_player.CompetitionOver();
            }

            ChangeSceneOverState = GameState_42000106.GameState_Init;

            if (_get_award)
            {
                StartCoroutine(InitPartCoinBoom());
            }
            Invoke("ClearFishZhenPool", 5);
        }

        private IEnumerator InitPartCoinBoom()
        {
            // The burst object is created on first use and reused afterwards.
            yield return new WaitForSeconds(0.5f);
            Audio_CompetitionReward.volume = GameSet.GameMusicVolume;
            Audio_CompetitionReward.PlayOneShot(AudioClip_CompetitionRewards);
            if (particle_coin_boom == null)
            {
                GameObject _coin_boom = Instantiate(Dic_Assets_Particle["Particle_CoinBoom_Big"]) as GameObject;

                _coin_boom.transform.parent = particle_coin_boom_parent;
                _coin_boom.transform.localScale = Vector3.one;
                _coin_boom.transform.localPosition = Vector3.zero;

                particle_coin_boom = _coin_boom.GetComponent<ParticleSystem>();
            }
            particle_coin_boom.gameObject.SetActive(true);

            particle_coin_boom.Play(true);
        }

        private void PlayTweenAlpha(GameObject _obj, Action _action = null)
        {
            TweenAlpha _tweener = _obj.GetComponent<TweenAlpha>();
            if (_tweener == null)
            {
                Debug.LogWarning("_tweener is null");
                return;
            }
            _tweener.PlayForward();
            _tweener.onFinished.Clear();
            _tweener.onFinished.Add(new EventDelegate(delegate()
            {
                if (_action != null)
                {
                    _action();
                }
                _tweener.value = 1;
            }));
        }

        /// <summary>
        /// 刷新比赛分数
        /// </summary>
        /// <param name="_data"></param>
        public void RefreshCompetitionScore(CMD_S_CompetitionScores _data)
        {
            // Scores are shown only during a pending or running competition, on the first seat
            // whose user matches.
            if (change_scene_over_state != GameState_42000106.GameState_FishCompetition)
            {
                return;
            }

            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                SUserBaseInfo _user = PlayerGroups[i].UserInfo;
                if (_user == null)
                {
                    continue;
                }
                if (_user.uiUserID == _data.iUserID)
                {
                    PlayerGroups[i].ShowCompetitionScore(_data.iScores);
                    break;
                }
            }
        }

        /// <summary>
        /// Checks the game manager's current state, while change_scene_over_state holds the pending
        /// one; the two differ until a scene change ends.
        /// </summary>
        private bool CurrentStateIsCompetition
        {
            get { return m_GameManager.CurrentGameState == GameState_42000106.GameState_FishCompetition; }
        }
        /// <summary>
        /// 收到游戏状态
        /// </summary>
        public void ReceiveGameState(CMD_S_GameState _game_state)
        {
            // CurGameState 2 carries competition times: a non-zero start timestamp becomes the
            // start countdown, and an end timestamp with a countdown still set clears that
            // countdown. Any other state resets all competition data and removes the reward panel.
            if (_game_state.CurGameState == 2)
            {
                if (_game_state.iCompetitionStartTs != 0)       //正在比赛
                {
                    competition_start_count_down = _game_state.iCompetitionStartTs;
                }
                else if (_game_state.iCompetitionEndTs != 0 && competition_start_count_down != 0)           //在断线后再游戏中受到的比赛信息
                {
                    competition_start_count_down = 0;
                }
            }
            else
            {
                competition_start_count_down = 0;           //不在比赛时间内

                competition_count_down = 0;

                change_scene_over_state = GameState_42000106.GameState_Init;

                UILbl_CompetitionCountDown.gameObject.SetActive(false);

                if (ui_competition_reward != null)
                {
                    Destroy(ui_competition_reward.gameObject);
                    ui_competition_reward = null;
                }
            }
        }

        public void SetRoundFishControlTime(RoundFishControl_42000106 roundControl)
        {
            // Round fish rotate for the competition length while a competition is pending or
            // running.
            if (change_scene_over_state == GameState_42000106.GameState_FishCompetition)
            {
                roundControl.SetRotateTime(competition_count_down);
            }
        }


        /// <summary>
        /// 自己断线比赛不算
        /// </summary>
        public void CompetitionBreakLine()
        {
            // On the player's own disconnect, if either countdown is running, all competition
            // state and UI reset; every seat then drops its competition status.
            if (competition_start_count_down > 0 || competition_count_down > 0)
            {
                #region 除了比赛状态外更改下
                competition_start_count_down = 0;

                competition_count_down = 0;

                change_scene_over_state = GameState_42000106.GameState_Init;

                UILbl_CompetitionCountDown.gameObject.SetActive(false);

                if (ui_competition_reward != null)
                {
                    Destroy(ui_competition_reward.gameObject);
                    ui_competition_reward = null;
                }
                #endregion
            }
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                PlayerGroups[i].CompetitionBreakLine();
            }
        }

        /// <summary>
        /// 别的玩家断线比赛不算
        /// </summary>
        public void CompetitionOtherBreakLine(int _user_id)
        {
            // Only seats whose user matches drop their competition status; empty seats are
            // skipped.
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                if (PlayerGroups[i].UserInfo == null)
                {
                    continue;
                }
                if (PlayerGroups[i].UserInfo.uiUserID == _user_id)
                {
                    PlayerGroups[i].CompetitionBreakLine();
                }
            }
        }

        /// <summary>
        /// 右中提示开心比赛
        /// </summary>
        /// <param name="_active">If set to <c>true</c> _active.</param>
        public void SetCompetitionNote(bool _active)
        {
            // Calls that do not change the note return early, so repeating the same value does not
            // start a second WaitComOver.
            if (Obj_CompetitionNote.activeSelf == _active)
            {
                return;
            }

            Obj_CompetitionNote.SetActive(_active);
            if (_active)
            {
                start_wait_com_over_time = Time.realtimeSinceStartup;

                StartCoroutine(WaitComOver());
                for (int i = 0; i < PlayerGroups.Length; i++)
                {
                    PlayerGroups[i].SetIsCompetition(true);
                }
            }
            else
            {
                start_wait_com_over_time = 0;
            }
        }

        /// <summary>
        /// 等待比赛
        /// </summary>
        /// <returns></returns>
        private IEnumerator WaitComOver()
        {
            // Counts down the rule's wait from the stamp taken when the note appeared, once per
            // second, then hides the note; e.g. a 30 s wait shown 12.4 s ago displays 17.
            int _wait_time = UICompetition.CompetitionRuleData.iWaitComOverTime;

            UILabel _label = Obj_CompetitionNote.transform.FindChild("LabelTime").GetComponent<UILabel>();
            _label.transform.localScale = Vector3.one;

            float _has_pass_time = Time.realtimeSinceStartup - start_wait_com_over_time;
            int _show_time = Mathf.Max(0, (int)(_wait_time - _has_pass_time));
            _label.GetComponent<TweenScale>().PlayForward();
            while (_show_time > 0)
            {
                _has_pass_time = Time.realtimeSinceStartup - start_wait_com_over_time;
                _show_time = Mathf.Max(0, (int)(_wait_time - _has_pass_time));
                _label.text = _show_time.ToString();
                yield return new WaitForSeconds(1);
            }
            SetCompetitionNote(false);
        }

        /// <summary>
        /// 根据有无比赛决定按钮布局是否改变
        /// </summary>
        private void LeftButtonLayout()
        {
        }

        //---------------------------------优化相关代码--------------------------------//

        /// <summary>
        /// 字典key记录鱼的种类   列表中可以重用的鱼实例
        /// </summary>
        private GameObject GetFishInPool(int _btFishKind)
        {
            // Returns the last inactive instance of the kind, activated and removed from the list.
            // It returns null when the kind has no entry or none are left, and callers then
            // instantiate.
            if (fish_zhen_pool.ContainsKey(_btFishKind))
            {
                List<GameObject> _list = fish_zhen_pool[_btFishKind];
                if (_list.Count < 1)
                {
                    return null;
                }
                GameObject _go = _list[_list.Count - 1];
                _go.SetActive(true);
                _list.Remove(_go);
                return _go;
            }
            return null;
        }

        /// <summary>
        /// Destroys only the instances still in the pool; fish already taken out are not touched.
        /// </summary>
        private void ClearFishZhenPool()
        {
            List<int> _fish_key_type = new List<int>(fish_zhen_pool.Keys);
            for (int i = 0; i < _fish_key_type.Count; i++)
            {
                List<GameObject> _list = fish_zhen_pool[_fish_key_type[i]];
                for (int j = 0; j < _list.Count; j++)
                {
                    Destroy(_list[j]);
                }
            }
            fish_zhen_pool.Clear();
        }

        /// <summary>
        /// Rebuilds the pool with the count per kind from FishZhenDic, creating one inactive
        /// instance per frame under the pool manager so the cost is spread over frames.
        /// </summary>
        private IEnumerator PreLoadFishZhen()
        {

            ClearFishZhenPool();

            List<int> _fish_type_list = new List<int>(m_GameManager.FishZhenDic.Keys);

            for (int i = 0; i < _fish_type_list.Count; i++)
            {
                int _bt_fish_kind = _fish_type_list[i];
                int _fish_count = m_GameManager.FishZhenDic[_bt_fish_kind];
                List<GameObject> _fish_list = new List<GameObject>();
                for (int j = 0; j < _fish_count; j++)
                {
                    GameObject _go = Instantiate(Assets_Fish[_bt_fish_kind]) as GameObject;
                    _go.transform.parent = GamePoolManager_42000106.Instance.transform;
                    _go.SetActive(false);
                    _fish_list.Add(_go);
                    yield return null;
                }
                // The pool was cleared above, so each kind is added only once.
                fish_zhen_pool.Add(_bt_fish_kind, _fish_list);
            }
        }

        private void OptimizeInit()
        {
            EventRegister(true);
            ShowNewbieGuide();
            StartCoroutine(LoadDoubleHitAudioCilp());
        }

        /// <summary>
        /// Adds the input component on first use. Registering and unregistering the same four
        /// handlers keeps the subscriptions balanced, and OnDestroy unregisters them.
        /// </summary>
        private void EventRegister(bool _register)
        {
            if (input_manager == null)
            {
                input_manager = gameObject.AddComponent<FishInputManager>();
            }
            if (_register)
            {
                input_manager.EventTouchMove += MoveMouseChangePao;
                input_manager.EventLongTouch += TouchLongTime;
                input_manager.EventFastTouch += TouchFast;
                input_manager.EventTouchRetract += TouchRetractMove;
            }
            else
            {
                input_manager.EventTouchMove -= MoveMouseChangePao;
                input_manager.EventLongTouch -= TouchLongTime;
                input_manager.EventFastTouch -= TouchFast;
                input_manager.EventTouchRetract -= TouchRetractMove;
            }
        }

        /// <summary>
        /// 初始化UIInputManager的值
        /// </summary>
        public void InitInputManager()
        {
            // Requires MyPlayerGroup to be set, since its GameObject is passed to the input
            // component.
            if (input_manager != null)
            {
                input_manager.Init(MyPlayerGroup.gameObject, FishGameButtonManager.Instance.Button_Turn, Parent_GameUI.parent.gameObject);
            }
        }

        private void MoveMouseChangePao(bool _is_left)
        {
            if (MyPlayerGroup == null)
            {
                return;
            }
            if (_is_left)
            {
                MyPlayerGroup.rightbutton.OnClick();        //手指左移 炮台右转
            }
            else
            {
                MyPlayerGroup.leftbutton.OnClick();
            }
        }

        /// <summary>
        /// A long touch flips auto shot.
        /// </summary>
        private void TouchLongTime()
        {
            FishGameButtonManager.Instance.AutoChangeHandler(!IsAutoShot);
        }

        private void TouchFast(bool _is_fast)
        {
            FishGameButtonManager.Instance.SpeedChangeHandler(_is_fast);
        }

        private void TouchRetractMove(bool _is_left)
        {
        }

        public void SetIsPressMouse(bool _is_press)
        {
            IsPressMouse = _is_press;
        }

        private void ShowNewbieGuide()
        {
            // The flag is stored per room ID. 0, the default, shows the guide, and HideNewbieGuide
            // stores 1 so it is not shown again.
            int _is_close_guide = PlayerPrefs.GetInt(GameManager.Instance.CurrentRoomInfo.uNameID + "_NewGuide", 0);
            if (_is_close_guide == 0)
            {
                StartCoroutine(CreateNewbieGuide());
            }
        }

        private IEnumerator CreateNewbieGuide()
        {
            Transform _tips = Parent_FirstUI.FindChild("Tips_01");
            _tips.gameObject.SetActive(true);
            UIButton _btn = _tips.GetComponent<UIButton>();
            EventDelegate.Set(_btn.onClick, delegate()
            {
                HideNewbieGuide(_tips.gameObject);
            });

            yield return new WaitForEndOfFrame();
        }

        private void HideNewbieGuide(GameObject _go)
        {
            PlayerPrefs.SetInt(GameManager.Instance.CurrentRoomInfo.uNameID + "_NewGuide", 1);
            _go.SetActive(false);
        }

        /// <summary>
        /// Plays the combo sound for _count, clamped to 8. Clips exist only for counts 2 to 8, so
        /// _count must be at least 2. The first idle combo source plays it; if all are busy no
        /// sound plays, but the seat's combo display still runs.
        /// </summary>
        public void DoubleHit(int _count)
        {
            AudioClip _clip;
            if (_count > 8)
            {
                _clip = double_hit_clip_dic[8];
            }
            else
            {
                _clip = double_hit_clip_dic[_count];
            }
            for (int i = 0; i < double_hit_audio_source.Count; i++)
            {
                AudioSource _source = double_hit_audio_source[i];
                if (!_source.isPlaying)
                {
                    _source.volume = GameSet.GameMusicVolume;
                    _source.PlayOneShot(_clip);
                    break;
                }
            }
            MyPlayerGroup.DoubleHit(_count);
        }

        /// <summary>
        /// Collects whichever of the sources KillAudio1 to KillAudio4 exist, then loads clips kill2
        /// to kill8 into the dictionary under their numbers.
        /// </summary>
        private IEnumerator LoadDoubleHitAudioCilp()
        {
            for (int i = 0; i < 4; i++)
            {
                Transform _tran = transform.FindChild("AudioManger/KillAudio" + (i + 1));
                if (_tran != null)
                {
                    double_hit_audio_source.Add(_tran.GetComponent<AudioSource>());
                }
            }

            for (int i = 2; i <= 8; i++)
            {
                AssetBundleCreateRequest _assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/kill" + i + ".u3d"));
                yield return _assets;
                AudioClip _audioClip = _assets.assetBundle.mainAsset as AudioClip;
                double_hit_clip_dic.Add(i, _audioClip);
                _assets.assetBundle.Unload(false);
            }
        }

        /// <summary>
        /// Shortcut to the game manager singleton used throughout this class.
        /// </summary>
        public GameManager_42000106 m_GameManager
        {
            get
            {
                return GameManager_42000106.Instance;
            }
        }

        /// <summary>
        /// Unsubscribes from the input events and clears the cached instance, so a later Instance
        /// read searches again.
        /// </summary>
        private void OnDestroy()
        {
            EventRegister(false);
            myInstance = null;
        }

        /// <summary>
        /// Cached by Instance on first read through FindObjectOfType; null again after OnDestroy.
        /// </summary>
        private static GameUIManager_42000106 myInstance;
        /// <summary>
        /// 加载本场景依赖资源
        /// </summary>
        public static GameUIManager_42000106 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(GameUIManager_42000106)) as GameUIManager_42000106;
                }
                return myInstance;
            }
        }
    }
}
