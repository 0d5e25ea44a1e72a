/*
 * Runs the client side of a six-seat fish-shooting table. It builds the seat UI and loads fish
 * prefabs, particles and sounds from packed asset bundles. It turns mouse, keyboard and touch
 * input into gun rotation, shots and fish locks sent through m_GameManager, and answers server hit
 * messages with death animations, coins and score changes. Awake builds the seats and Start begins
 * loading; InitAsset tells the game manager to start listening only once Assets_Fish is filled.
 * FishList is the shared set of live fish: CreateFish adds to it, DestroyFish removes from it, and
 * loops that kill many fish walk a copy.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game_Fish;
using CMD_C_PartBombKilledList = Game_40000112.CMD_C_PartBombKilledList;
using CMD_S_FishTrace = Game_40000112.CMD_S_FishTrace;
using CMD_S_HitFish = Game_40000112.CMD_S_HitFish;
using Object = UnityEngine.Object;

namespace Game_40000108
{
    /// <summary>
    /// Scene singleton reached through Instance; its state is shared between Update, the server
    /// message handlers and the coroutines it starts.
    /// </summary>
    public class GameUIManager_40000108 : MonoBehaviour {
        /// <summary>
        /// Seat prefabs: the Down prefab fills seats 0 to 2, and the Up prefab fills seats 3 to 5,
        /// turned 180 degrees.
        /// </summary>
        public GameObject Pre_PlayerGroup_Up;
        public GameObject Pre_PlayerGroup_Down;
        public GameObject Pre_MoneyAniDown;
        public GameObject Pre_MoneyAniUp;
        [HideInInspector]
        public List<Fish_40000108> FishList = new List<Fish_40000108>();
        public GameObject Obj_YuZhenNote;
        public GameObject Obj_ExitNote;
        public GameObject Obj_SceneWave;
        public UILabel UILbl_ExitTime;
        /// <summary>
        /// Fish prefabs indexed directly by fish kind number. InitAsset fills kinds 1 to 27;
        /// CreateFish catches a failed instantiate for a slot left empty, logs it and returns null.
        /// </summary>
        private Object[] Assets_Fish = new Object[32];
        public AudioSource Audio_GameBG;
        public AudioSource Audio_HitAudio;
        public AudioSource Audio_ShotAudio;
        public AudioSource Audio_BigEffect;
        public AudioSource Audio_Wave;

        public AudioSource Audio_Gun;
        public AudioSource[] Audio_DeadFishs;
        [NonSerialized]
        public Texture Texture_AimBlue;
        [NonSerialized]
        public Texture Texture_AimGreen;
        private Dictionary<string, Object> Dic_Assets_FishDead = new Dictionary<string, Object>();
        /// <summary>
        /// Filled by InitAsset with six particle prefabs by name; looked up when a hit spawns a
        /// burst effect.
        /// </summary>
        private Dictionary<string, Object> Dic_Assets_Particle = new Dictionary<string, Object>();
        [HideInInspector]
        public bool IsLock = true;
        [HideInInspector]
        public UIPlayerGroup_40000108[] PlayerGroups;
        public Transform Parent_GameUI;
        public Transform Parent_FirstUI;
        public Transform Parent_SecondUI;
        public Transform Parent_Fish;
        public Transform Trans_WaterWave;
        public UISlider BackgroundSlider;
        /// <summary>
        /// Index of the last background track played; starting at -1 means the first random pick
        /// always counts as different.
        /// </summary>
        private int OldBGAudioIndex = -1;
        /// <summary>
        /// Seconds left in the background sweep, which ChangeSence sets to 4. Update drains it
        /// together with the slider and fires the scene-end step when it runs out.
        /// </summary>
        private float ChangeSceneTime = 0;
        /// <summary>
        /// Cooldown in seconds before IsPlayShotGun may fire again. Update counts it down every
        /// frame, even before the local seat is known.
        /// </summary>
        private float ShotGunIntervalTime = 0;
        [HideInInspector]
        public float FishStopTime = 0;
        [HideInInspector]
        public uint FishStopID = 0;
        [HideInInspector]
        public UIPlayerGroup_40000108 MyPlayerGroup;
        /// <summary>
        /// Unit vector from the seat center to the pointer, recomputed only when the pointer moves.
        /// </summary>
        private Vector3 MouseDiretion;
        public Camera UICamera;
        public Camera FishCamera;
        [HideInInspector]
        public bool IsAutoShot = false;
        [HideInInspector]
        public bool IsShotAction = false;
        public CameraShake ShakeControl;
        [HideInInspector]
        public FishGameUISettlement UI_Settlement;
        [HideInInspector]
        public UIChat UI_Chat;
        private GameObject CurrentBoxObj;
        [HideInInspector]
        public bool IsYuZhenNote = false;
        [HideInInspector]
        public bool IsPressMouse = false;
        /// <summary>
        /// Seconds since the last frame with a shot action; reaching the configured tip time starts
        /// the exit countdown.
        /// </summary>
        private float ShotTimeOut = 0;
        /// <summary>
        /// Seconds the exit warning has been showing; zero means no countdown is running.
        /// </summary>
        private float ExitTimeOut = 0;
        /// <summary>
        /// Searched by CreateCircleFish for the fish with the message's id, and emptied when a
        /// scene change finishes.
        /// </summary>
        private List<Fish_40000108> DeadRedFishList = new List<Fish_40000108>();
        [HideInInspector]
        public bool IsCanLockFish = true;
        /// <summary>
        /// Draw-depth counter advanced by GetFishLayer; starting at 1 means the first fish gets
        /// depth 3.
        /// </summary>
        private int FishLayer = 1;
        private GameObject Obj_DingEffect;
        /// <summary>
        /// Id of the big fish last locked with W or Up. The next press looks for a fish with a
        /// larger id, so repeated presses move through the big fish.
        /// </summary>
        private uint BigFishID = 0;
        /// <summary>
        /// Same role as BigFishID, for the S or Down key and kind 21 fish.
        /// </summary>
        private uint RedFishID = 0;
        /// <summary>
        /// Pointer positions compared each frame, so the gun is re-aimed only when the mouse
        /// actually moves.
        /// </summary>
        private Vector3 OldMouseVect;
        private Vector3 NewMouseVect;
        private bool IsJiaSuShot = false;
        public AudioClip AudioClip_HitCoin;
        public AudioClip AudioClip_Shot;
        public AudioClip AudioClip_Shot2;
        public AudioClip SwitchSilo;
        private AudioClip AudioClip_BigEffect;
        private Dictionary<int, Texture> BgTexture = new Dictionary<int, Texture>();
        /// <summary>
        /// Request for a dead-fish sound bundle. It is non-null only while one is loading, which
        /// GetFishAudioPathByFishKind uses to run loads one at a time.
        /// </summary>
        private AssetBundleCreateRequest AudioAssets;

        /// <summary>
        /// Hands out increasing draw depths two apart, so each new fish renders above the ones
        /// before it. Once the counter is at or above 2000 it restarts at 30 and re-reads itself
        /// for every live fish, repacking their depths from 32 upward in list order. A group fish
        /// gets the fresh value on its inner fish and that value minus 3 on itself, as CreateFish
        /// does. Dying fish use 2350 and 2380 in PlayDeadAnimation, above this range.
        /// </summary>
        public int GetFishLayer
        {
            get
            {
                if (FishLayer >= 2000)
                {
                    FishLayer = 30;
                    foreach (Fish_40000108 item in FishList)
                    {
                        if (item)
                        {
                            if (item.GroupFish1 != null)
                            {
                                // Reading the property inside the loop advances the counter, so
                                // each fish in turn gets a higher depth.
                                int yuzhenDepth = GetFishLayer;
                                item.GroupFish1.GetComponent<Fish_40000108>().SetFishDepth(yuzhenDepth);
                                item.SetFishDepth(yuzhenDepth - 3);
                            }
                            else
                            {
                                item.SetFishDepth(GetFishLayer);
                            }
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

        [HideInInspector]
        public Vector3 Speed;
        [HideInInspector]
        public bool isSpeed = false;

        [HideInInspector]
        public int WuKon_Num = 0;

        void Awake()
        {
            // Builds an aspect factor against a 1440 by 900 reference: after normalizing, x is
            // divided by y, so Speed ends as ((width/1440)/(height/900), 1, 0). At 1440 by 900
            // that is (1, 1, 0); at 1920 by 1080 it is about (1.11, 1, 0).
            Speed = new Vector3((float)Screen.width / 1440f, (float)Screen.height / 900f, 0);

            Speed = Speed.normalized;
            Speed = new Vector3(Speed.x / Speed.y, 1, 0);

            InitPromptSystem();
            // Six seat slots. This first loop fills the bottom row, seats 0 to 2 from left to
            // right, at x -380, -30 and 320.
            PlayerGroups = new UIPlayerGroup_40000108[6];
            for (int i = 0; i < 3; i++) {
                float posx = 0;
                if (i == 0)
                    posx = -380;
                else if (i == 1)
                    posx = -30;
                else if (i == 2)
                    posx = 320;

                GameObject obj = (GameObject)Instantiate(Pre_PlayerGroup_Down);
                obj.transform.parent = Parent_GameUI;
                obj.transform.localPosition = new Vector3(posx, 0, 0);
                obj.transform.localScale = Vector3.one;
                obj.transform.localEulerAngles = Vector3.zero;
                obj.name = "Player_" + i;
                PlayerGroups[i] = obj.GetComponent<UIPlayerGroup_40000108>();
                PlayerGroups[i].Init();
                // Direction matches the seat's array index.
                PlayerGroups[i].Direction = i;
            }
            // Top row seats 3 to 5 use the mirrored x order 320, -30, -380, sit at y -1 and are
            // turned 180 degrees about z.
            for (int i = 0; i < 3; i++) {
                float posx = 0;
                if (i == 0)
                    posx = 320;
                else if (i == 1)
                    posx = -30;
                else if (i == 2)
                    posx = -380;

                GameObject obj = (GameObject)Instantiate(Pre_PlayerGroup_Up);
                obj.transform.parent = Parent_GameUI;
                obj.transform.localPosition = new Vector3(posx, -1f, 0);
                obj.transform.localScale = Vector3.one;
                obj.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
                obj.name = "Player_" + (i + 3);
                PlayerGroups[i + 3] = obj.GetComponent<UIPlayerGroup_40000108>();
                PlayerGroups[i + 3].Init();
                PlayerGroups[i + 3].Direction = i + 3;
            }

            // Hands the shared button bar its callbacks, so the settlement panel, auto fire, fast
            // fire and fish locking all land back in this class.
            FishGameButtonManager.Instance.ShowButtonUI(Parent_GameUI,
                new FishGameButtonManager.BtnClickHandlerGo(JieSuanHandler),
                new FishGameButtonManager.BtnClickHandler(SetIsAutoShot),
                new FishGameButtonManager.BtnClickHandler(OnBtnSpeed),
                new FishGameButtonManager.BtnClickHandler(OnBtnLockFish),false);

            gameObject.AddComponent<AssignDefaultFont>();
        }

        private void InitPromptSystem()
        {
        }

        void Start () {
            InitEvent();
            // Fish never collide with fish, and bullets never collide with bullets.
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Fish"), LayerMask.NameToLayer("Fish"));
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Bullet"), LayerMask.NameToLayer("Bullet"));
            BackgroundSlider.thumb.gameObject.SetActive(false);
            Obj_YuZhenNote.SetActive(false);
            Obj_ExitNote.SetActive(false);
            // Music and fish loading run as coroutines and overlap; the pool setup below runs at
            // once without waiting for them.
            StartCoroutine(PlayBackgroundMusic());

            StartCoroutine(InitAsset());
            GamePoolManager_40000108.Instance.InitAsset();
            GamePoolManager_40000108.Instance.InitBulletPool();
            GamePoolManager_40000108.Instance.InitNetPool();
            GamePoolManager_40000108.Instance.InitMoneyGoldPool();
            GamePoolManager_40000108.Instance.InitMoneyNumPool();

            // The lowest quality setting hides the scene wave object.
            if (GameSet.QualityLevel == 0)
            {
                Obj_SceneWave.SetActive(false);
            }

            OptimizeInit();
        }
    void OnDestroy()
    {
        // Clearing the cached singleton lets Instance search the scene again after this object is
        // gone.
        myInstance  =null;
    }

    #region Background Music
    /// <summary>
    /// Picks one of three background tracks, loads its bundle from the unpacked room file and plays
    /// it at the stored music volume. Unload(false) frees the bundle but keeps the loaded clip, so
    /// playback continues.
    /// </summary>
    public IEnumerator PlayBackgroundMusic()
        {
            float bgvolume=0f;
            bgvolume = GameSet.BGMusicVolume;

            //random BG==3 Bg music
            for (int i = 0; i < 5; i++)
            {
                // Up to five random draws from 0 to 2 try to avoid repeating the last track; for
                // example, last 1 with draws 1, 1, 2 picks 2. If all five draws repeat it,
                // OldBGAudioIndex keeps its value and the same track plays again.
                int index = UnityEngine.Random.Range(0, 3);
                if (index != OldBGAudioIndex)
                {
                    OldBGAudioIndex = index;
                    break;
                }
            }

            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/BackGround/BG" + OldBGAudioIndex + ".u3d"));
            yield return assets;
            AudioClip audioClip = assets.assetBundle.mainAsset as AudioClip;
            Audio_GameBG.clip = audioClip;
            Audio_GameBG.volume = bgvolume;
            Audio_GameBG.Play();
            assets.assetBundle.Unload(false);
        }
        #endregion
        #region Load Assets
        /// <summary>
        /// Loads assets in five bundle steps, matching the loading bar's five-step Init, and ticks
        /// the bar before each step. Fish prefabs land in Assets_Fish by kind number: bundle A
        /// holds 1 to 16 and 24 to 26, B holds 17, 21 to 23 and 27, and C holds 18 to 20. The game
        /// manager starts listening and is flagged complete only after the last step, once the
        /// prefabs are in place.
        /// </summary>
        private IEnumerator InitAsset() {
            FishGameLoadingBarManager.Instance.Init(5);

            Debug.Log("开始初始化鱼 111111");
            LoadProgress();
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/FishA.u3d"));
            yield return assets;
            for (int i = 1; i <= 16; i++) {
                // Names are zero-padded to two digits, so i = 7 loads Fish_07.
                string path = "Fish_" + string.Format("{0:D2}", i);
                Assets_Fish[i] = assets.assetBundle.Load(path);
            }
            Assets_Fish[24] = assets.assetBundle.Load("Fish_24");
            Assets_Fish[25] = assets.assetBundle.Load("Fish_25");
            Assets_Fish[26] = assets.assetBundle.Load("Fish_26");
            assets.assetBundle.Unload(false);

            LoadProgress();
            assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/FishB.u3d"));
            yield return assets;
            Assets_Fish[17] = assets.assetBundle.Load("Fish_17");
            Assets_Fish[21] = assets.assetBundle.Load("Fish_21");
            Assets_Fish[22] = assets.assetBundle.Load("Fish_22");
            Assets_Fish[23] = assets.assetBundle.Load("Fish_23");
            Assets_Fish[27] = assets.assetBundle.Load("Fish_27");
            assets.assetBundle.Unload(false);

            LoadProgress();
            assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/FishC.u3d"));
            yield return assets;
            Assets_Fish[18] = assets.assetBundle.Load("Fish_18");
            Assets_Fish[19] = assets.assetBundle.Load("Fish_19");
            Assets_Fish[20] = assets.assetBundle.Load("Fish_20");
            assets.assetBundle.Unload(false);

            LoadProgress();
            assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/BigEffect.u3d"));
            yield return assets;
            AudioClip_BigEffect = assets.assetBundle.mainAsset as AudioClip;
            assets.assetBundle.Unload(false);

            LoadProgress();
            assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/Particles.u3d"));
            yield return assets;
            List<string> particleNameList = new List<string>();
            particleNameList.Add("Particle_Boom");
            particleNameList.Add("Particle_Gem");
            particleNameList.Add("Particle_Hainabaichuan");
            particleNameList.Add("Particle_Sword");
            particleNameList.Add("Particle_Sword_old");
            particleNameList.Add("Particle_Tooth");
            for (int i = 0; i < particleNameList.Count; i++) {
                Object obj_Particle = null;
                // Each particle is loaded as a GameObject, so HandleHitFish can cast the
                // instantiated copy.
                obj_Particle = assets.assetBundle.Load(particleNameList[i], typeof(GameObject));
                Dic_Assets_Particle.Add(particleNameList[i], obj_Particle);
            }
            assets.assetBundle.Unload(false);
            Debug.Log("初始化资源完成!!!!");
            m_GameManager.GameBase_StartListenData();
            m_GameManager.isAssetLoadComplete = true;
        }
        private void LoadProgress()
        {
            FishGameLoadingBarManager.Instance.UpdateProgress();
        }
        public void HideLoading()
        {
            FishGameLoadingBarManager.Instance.HideLoadingBar();
        }
        #endregion

        private void InitEvent()
        {
        }

    #region Update

    /// <summary>
    /// Per-frame hub. Timers at the top run on every frame; everything after the two early returns
    /// needs the local seat and the received config. It then handles lock keys, the idle exit
    /// countdown, gun aiming and firing, and gun level keys, in that order.
    /// </summary>
    void Update() {
            if (ChangeSceneTime > 0) {
                ChangeSceneTime -= Time.deltaTime;
                // The slider drains 0.25 per second, so from 1 it reaches 0 in the 4 seconds
                // ChangeSceneTime starts with. Then the thumb tween plays, and
                // InvokeChangeSceneEnd follows a second later.
                BackgroundSlider.value -= 0.25f * Time.deltaTime;

                if (ChangeSceneTime <= 0) {
                    BackgroundSlider.thumb.GetComponent<TweenPosition>().enabled = true;
                    BackgroundSlider.thumb.GetComponent<TweenPosition>().ResetToBeginning();
                    BackgroundSlider.thumb.GetComponent<TweenPosition>().PlayForward();
                    Invoke("InvokeChangeSceneEnd", 1f);
                }
            }
            if (FishStopTime > 0)
                FishStopTime -= Time.deltaTime;

            // Releasing either mouse button stops held fire; pressing is set through
            // SetIsPressMouse.
            if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)) {
                IsPressMouse = false;
            }

            if (m_GameManager.PaoDianLeftTime > 0) {
                m_GameManager.PaoDianLeftTime -= Time.deltaTime;
            }
            if (ShotGunIntervalTime > 0) {
                ShotGunIntervalTime -= Time.deltaTime;
            }

            // Nothing below works without the local seat and the config it reads from.
            if (MyPlayerGroup == null)
                return;
            if (m_GameManager.HasReceiveConfigData == false) {
                return;
            }

            #region
            // Escape first drops any lock on the server, then runs the same handler as the return
            // button.
            if (Input.GetKeyDown(KeyCode.Escape)) {
                if (MyPlayerGroup.FollowTargetFish != null) {
                    Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
                }
                FishGameButtonManager.Instance.ReturnBtnClickHandler();
            }

            // Lock cycling is off during settlement and while the chat panel exists, so typing in
            // chat does not lock fish.
            if (m_GameManager.CurrentGameState != GameState.GameState_Jiesuan && UI_Chat == null)
            {
                // W or Up locks a fish of kind 14 to 20: the first one in FishList order whose id
                // is above BigFishID, or else the first such fish, which wraps the cycle. For
                // example, with big fish ids 5, 9, 3 in list order and BigFishID 5, it locks 9.
                // The next press finds nothing above 9 and locks 5.
                if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
                {
                    List<Fish_40000108> bigFishList = new List<Fish_40000108>();
                    for (int i = 0; i < FishList.Count; i++)
                    {
                        if (FishList[i].FishData.btFishKind >= 14 && FishList[i].FishData.btFishKind <= 20)
                        {
                            bigFishList.Add(FishList[i]);
                        }
                    }
                    bool isExistBiggerID = false;
                    for (int i = 0; i < bigFishList.Count; i++)
                    {
                        if (bigFishList[i].FishData.dwFishID > BigFishID)
                        {
                            isExistBiggerID = true;
                            BigFishID = bigFishList[i].FishData.dwFishID;
                            Send_LockFish(true, bigFishList[i].FishData.dwFishID, bigFishList[i]);
                            break;
                        }
                    }
                    if (isExistBiggerID == false)
                    {
                        if (bigFishList.Count > 0)
                        {
                            BigFishID = bigFishList[0].FishData.dwFishID;
                            Send_LockFish(true, bigFishList[0].FishData.dwFishID, bigFishList[0]);
                        }
                    }
                }
                else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    // S or Down cycles the same way through kind 21 fish, tracked by RedFishID.
                    List<Fish_40000108> redFishList = new List<Fish_40000108>();
                    for (int i = 0; i < FishList.Count; i++)
                    {
                        if (FishList[i].FishData.btFishKind == 21)
                        {
                            redFishList.Add(FishList[i]);
                        }
                    }
                    bool isExistBiggerID = false;
                    for (int i = 0; i < redFishList.Count; i++)
                    {
                        if (redFishList[i].FishData.dwFishID > RedFishID)
                        {
                            isExistBiggerID = true;
                            RedFishID = redFishList[i].FishData.dwFishID;
                            Send_LockFish(true, redFishList[i].FishData.dwFishID, redFishList[i]);
                            break;
                        }
                    }
                    if (isExistBiggerID == false)
                    {
                        if (redFishList.Count > 0)
                        {
                            RedFishID = redFishList[0].FishData.dwFishID;
                            Send_LockFish(true, redFishList[0].FishData.dwFishID, redFishList[0]);
                        }
                    }
                }
            }
            if (UI_Chat == null)
            {
                // Releasing any of the four lock keys releases the lock, so a key-held lock lasts
                // only while the key is down.
                if (Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
                {
                    if (MyPlayerGroup.FollowTargetFish != null)
                    {
                        Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
                    }
                }
            }

            // Any frame with held or auto fire resets the idle timer and cancels a running exit
            // countdown, hiding its note.
            IsShotAction = IsPressMouse | IsAutoShot;
            ShotTimeOut += Time.deltaTime;
            if (IsShotAction) {
                ShotTimeOut = 0;
                if (ExitTimeOut > 0)
                {
                    Obj_ExitNote.SetActive(false);
                }
                ExitTimeOut = 0;
            }
            // After the configured idle time, the exit note appears and counts down whole seconds.
            // With iClientExitTimes 10 and 3.4 seconds elapsed it shows 7; at 10 seconds the game
            // quits and Update stops for this frame.
            if (ShotTimeOut >= m_GameManager.ConfigData.iClientNotOperateTipTimes) {
                if (ExitTimeOut <= 0) {
                    ExitTimeOut = 0;
                    Obj_ExitNote.SetActive(true);
                }
                ExitTimeOut += Time.deltaTime;
                int lastShowTime = m_GameManager.ConfigData.iClientExitTimes - (int)ExitTimeOut;
                if (lastShowTime <= 0) {
                    m_GameManager.GameBase_QuitGame();
                    return;
                }
                UILbl_ExitTime.text = lastShowTime.ToString();
            }

            // Aiming runs every frame and firing only on frames with a shot action; IsPlayShotGun
            // applies its own cooldown.
            RotationGun();
            if (IsShotAction) {
                IsPlayShotGun();
            }

            if (UI_Chat == null) { 
                // Scroll down, comma, minus or PageDown lower the gun level, and the opposite
                // inputs raise it; ChangGunCode wraps at both ends.
                if (Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKeyDown(KeyCode.Comma) || Input.GetKeyDown(KeyCode.Minus) || Input.GetKeyDown(KeyCode.PageDown)) {
                    ChangGunCode(true);
                }
                else if (Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetKeyDown(KeyCode.Period) || Input.GetKeyDown(KeyCode.Equals) || Input.GetKeyDown(KeyCode.PageUp)) {
                    ChangGunCode(false);
                }
            }

            // Home jumps to the highest configured level and End to level 0, without the switch
            // sound that ChangGunCode plays.
            if (Input.GetKeyDown(KeyCode.Home)) {
                m_GameManager.MyGunLevel = (byte)(m_GameManager.ConfigData.nCannonLevelValSize - 1);
                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);
            }
            else if (Input.GetKeyDown(KeyCode.End)) {
                m_GameManager.MyGunLevel = 0;
                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// Aims the local gun. When the pointer is over an object tagged paozuo, the gun is left
        /// alone, and while a fish is locked nothing here moves it. Otherwise the arrow keys turn
        /// it at 40 degrees per second; with no arrow held, the pointer direction from the seat
        /// center sets the angle.
        /// </summary>
        public void RotationGun() {
            Ray ray = UICamera.camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.transform.tag == "paozuo") {
                    return;
                }
            }

            if (MyPlayerGroup.FollowTargetFish == null) {
                if (Input.GetKey(KeyCode.LeftArrow)) {
                    float eulerZ = MyPlayerGroup.Parent_Gun.localEulerAngles.z;
                    eulerZ += Time.deltaTime * 40;
                    // localEulerAngles.z reads back in 0 to 360, so this accepts 0 to 90 and 270
                    // to 360 plus a few degrees of slack. For example, 89.8 plus 0.5 is refused,
                    // while 0.2 minus 0.5 is accepted as -0.3.
                    if ((eulerZ >= -5f && eulerZ <= 90f) || (eulerZ >= 270f && eulerZ <= 365f)) {
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, eulerZ);
                    }
                }
                else if (Input.GetKey(KeyCode.RightArrow)) {
                    float eulerZ = MyPlayerGroup.Parent_Gun.localEulerAngles.z;
                    eulerZ -= Time.deltaTime * 40;
                    if ((eulerZ >= -5f && eulerZ <= 90f) || (eulerZ >= 270f && eulerZ <= 365f)) {
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, eulerZ);
                    }
                }
                else {

                    // The pointer must be inside the window and must have moved since the last
                    // aim, so a still mouse does not override a keyboard turn.
                    NewMouseVect = Input.mousePosition;
                    if (NewMouseVect.x >= 0 && NewMouseVect.x <= Screen.width
                        && NewMouseVect.y >= 0 && NewMouseVect.y <= Screen.height) {

                        if (!NewMouseVect.Equals(OldMouseVect)) {
                            OldMouseVect = NewMouseVect;
                            Vector3 mousePoint = m_GameManager.ScreenPointToRealPoint2(Input.mousePosition.x, Input.mousePosition.y, 0f);

                            MouseDiretion = (mousePoint - new Vector3(MyPlayerGroup.LocalTransCenterPos.x, MyPlayerGroup.LocalTransCenterPos.y, mousePoint.z)).normalized;
                            // Vector3.Angle returns 0 to 180 without a sign, so subtracting 90
                            // gives -90 to 90. Pointer straight right gives -90, straight up gives
                            // 0 and straight left gives 90; a pointer below the seat center aims
                            // like its mirror above.
                            float tempAngle = Vector3.Angle(MouseDiretion, Vector3.right);
                            MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, tempAngle - 90f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Steps the shared gun level and pushes the new value, and whether its show-num entry
        /// equals 2, to the seat. true moves down and wraps from 0 to the top; false moves up and
        /// wraps from the top to 0. With five levels, 0 down gives 4 and 4 up gives 0.
        /// </summary>
        public void ChangGunCode(bool UpOrDown) {
            PlayerChangGunCodeAudio();
            if (UpOrDown)
            {
                if (m_GameManager.MyGunLevel > 0) {
                    m_GameManager.MyGunLevel--;
                }
                else {
                    m_GameManager.MyGunLevel = (byte)(m_GameManager.ConfigData.nCannonLevelValSize - 1);
                }
                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);
            }
            else
            {
                if (m_GameManager.MyGunLevel < m_GameManager.ConfigData.nCannonLevelValSize - 1) {
                    m_GameManager.MyGunLevel++;
                }
                else {
                    m_GameManager.MyGunLevel = 0;
                }
                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);
            }
        }


        private void PlayerChangGunCodeAudio()
        {
            Audio_Gun.volume = GameSet.GameMusicVolume;
            Audio_Gun.PlayOneShot(SwitchSilo);
        }

        /// <summary>
        /// Fires one local shot if allowed: not in settlement, no note blocking and the cooldown
        /// spent. It checks money against the current level's cost, caps bullets on screen and
        /// assigns the next bullet id. It then plays the sound, spawns the bullet on the seat and
        /// tells the server with the same id and angle.
        /// </summary>
        public void IsPlayShotGun() {
            if (m_GameManager.CurrentGameState == GameState.GameState_Jiesuan || IsYuZhenNote || ShotGunIntervalTime > 0)
                return;

            // Too little money sets a one-second cooldown, so the message is not repeated every
            // frame, and switches auto fire off.
            if (MyPlayerGroup.UserInfo.iMoney < m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel]) {
                ShotGunIntervalTime = 1f;//1 shot time
                UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("GameFishMoneyNotEnough"), 0.5f);
                FishGameButtonManager.Instance.AutoChangeHandler(false);
                return;
            }

            // At the on-screen cap the shot is skipped with no cooldown, so it is retried next
            // frame.
            if (MyPlayerGroup.DicBullets.Count >= m_GameManager.ConfigData.nBulletCountInSereen)
                return;

            // Bullet ids run from 1 to 60001: once the counter is past 60000 it resets to 0, and
            // the increment below makes it 1.
            if (GameManager_40000108.Instance.BulletIDControl > 60000) {
                GameManager_40000108.Instance.BulletIDControl = 0;
            }
            GameManager_40000108.Instance.BulletIDControl++;

            // PowerFlag 1 selects the second shot sound.
            if (MyPlayerGroup.PowerFlag == 1) {
                Audio_ShotAudio.volume = GameSet.GameMusicVolume;
                Audio_ShotAudio.PlayOneShot(AudioClip_Shot2);
            }
            else {
                Audio_ShotAudio.volume = GameSet.GameMusicVolume;
                Audio_ShotAudio.PlayOneShot(AudioClip_Shot);
            }
            MyPlayerGroup.ShotGun(m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2, GameManager_40000108.Instance.BulletIDControl, m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], MyPlayerGroup.Parent_Gun.localRotation.eulerAngles.z, false,0);

            // D or the speed toggle shortens the gap to 0.095 s, about ten shots a second instead
            // of about six at 0.17 s. With chat open both are ignored and 0.17 s applies.
            if (UI_Chat == null)
            {
                if (Input.GetKey(KeyCode.D) || isSpeed == true)
                {
                    ShotGunIntervalTime = 0.095F;
                }
                else
                {
                    ShotGunIntervalTime = 0.17F;
                }
            }
            else {
                ShotGunIntervalTime = 0.17F;
            }

            
            CMD_C_UserShoot userShoot= new CMD_C_UserShoot();
            userShoot.byCannonLevelIndex = m_GameManager.MyGunLevel;
            userShoot.dwBulletID = GameManager_40000108.Instance.BulletIDControl;
            // The angle is sent in tenths of a degree, so 45.26 degrees becomes 453.
            userShoot.fAngle = (short)Mathf.RoundToInt(MyPlayerGroup.Parent_Gun.localRotation.eulerAngles.z * 10);//round_to_int

            m_GameManager.SendGameData(userShoot, 180, 268435457);
        }

        /// <summary>
        /// Sets the seat's local target first, null to release, then reports lock or release with
        /// the fish id to the server; the id is sent on release too.
        /// </summary>
        public void Send_LockFish(bool isLock, uint fishID, Fish_40000108 lockFish) {
            MyPlayerGroup.SetLockFish(lockFish);

            CMD_C_LockFish lockMsg = new CMD_C_LockFish();
            lockMsg.btLock = (byte)(isLock ? 1 : 0);
            lockMsg.dwFishID = fishID;

            m_GameManager.SendGameData(lockMsg, 180, 268435465);
        }

        /// <summary>
        /// Applies a server hit result for any seat. It finds the hit fish in FishList by id and
        /// picks an effect by the message's fish kind, queuing coin points and a wait time that
        /// later steps share. Then it updates the seat's money, shakes for shaking fish and runs
        /// the kill-all and group paths. It spawns coins, shows a net when the fish is not on
        /// screen, and plays the floating score and reward effects.
        /// </summary>
        public void HandleHitFish(CMD_S_HitFish hitFishMsg, List<HitSubFishItem> hitFishItemList) {
            Fish_40000108 hitFish = null;
            int viewPlayerIndex = m_GameManager.GetFishPlayerDirection(hitFishMsg.wChairID);
            // Only view seats 0 to 5 exist; anything else is logged and dropped.
            if (viewPlayerIndex < 0 || viewPlayerIndex > 5) {
                Debug.LogError("HandleHitFish " + viewPlayerIndex);
                return;
            }

            //Play audio
            if (GameSet.GameMusicVolume > 0 && hitFishMsg.wChairID == m_GameManager.MyUserInfo.iDeskStation) {
                Audio_HitAudio.volume = GameSet.GameMusicVolume;
                Audio_HitAudio.PlayOneShot(AudioClip_HitCoin);
                StartCoroutine(GetFishAudioPathByFishKind(hitFishMsg.btFishKind));
            }

            // Coins fly toward the center of the hitting seat.
            Vector3 _targetPoint = PlayerGroups[viewPlayerIndex].Trans_Center.position;
            List<MoneyPoint> moneyPointList = new List<MoneyPoint>();
            // waitTime defaults to 2 s and each branch may change it; later steps use it to delay
            // coins and the reward effect.
            float waitTime = 2f;
            int randInt = UnityEngine.Random.Range(0, 2);
            for (int i = 0, count = FishList.Count; i < count; i++) {
                if (FishList[i] == null)
                    continue;
                if (FishList[i].FishData.dwFishID == hitFishMsg.dwFishID) {
                    hitFish = FishList[i];
                    switch (hitFishMsg.btFishKind)
                    {
                        // Kind 23 takes its multiplier from the base table at index kind minus 1
                        // and plays the gem burst. It then kills every live fish of
                        // FishKindGroup1, 0.1 s ahead of this fish's own removal time.
                        case 23:
                            int yuzhenfishBeiLv = m_GameManager.ConfigData.fishTypeBaseMul[hitFish.FishData.btFishKind - 1].nBaseMultiple;
                            waitTime = 2f;
                            PlayDeadAnimation(hitFish, _targetPoint, hitFishMsg.iFishScore, yuzhenfishBeiLv, moneyPointList, ref waitTime);
                            GameObject yuzhenParticleGem = (GameObject)Instantiate(Dic_Assets_Particle["Particle_Gem"]);
                            yuzhenParticleGem.transform.parent = Parent_FirstUI;
                            yuzhenParticleGem.transform.position = hitFish.gameObject.transform.position;
                            yuzhenParticleGem.transform.localScale = Vector3.one;
                            Destroy(yuzhenParticleGem, 5f);
                            bool isYellowThunder = false;

                            DestroyRedFishs(hitFishMsg, _targetPoint, hitFish.GetFishLocalPosition(), moneyPointList, randInt, waitTime - 0.1f, isYellowThunder);
                            break;
                        case 24:
                        case 25:
                        case 26:
                            // Kinds 24 to 26 derive the multiplier from the score: 3000 at a
                            // cannon value of 100 gives 30, with integer division dropping
                            // remainders.
                            waitTime = 2.5f;
                            int fishGroupBeiLv = (int)hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                            PlayDeadAnimation(hitFish, _targetPoint, hitFishMsg.iFishScore, fishGroupBeiLv, moneyPointList, ref waitTime);
                            CMD_S_FishTrace newFishData1 = new CMD_S_FishTrace();
                            newFishData1.btFishKind = hitFishMsg.FishKindGroup1;

                            GameObject groupParticleGem = (GameObject)Instantiate(Dic_Assets_Particle["Particle_Gem"]);
                            groupParticleGem.transform.parent = Parent_FirstUI;
                            groupParticleGem.transform.position = hitFish.gameObject.transform.position;
                            groupParticleGem.transform.localScale = Vector3.one;
                            Destroy(groupParticleGem, 5f);

                            break;
                        case 27:
                            // Kind 27 uses a short 0.2 s delay, after which DaSiHaiDan shows a
                            // dead copy of FishKindGroup1 at the same spot.
                            waitTime = 0.2f;
                            int fishDasiHaiBeiLv = (int)hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                            PlayDeadAnimation(hitFish, _targetPoint, hitFishMsg.iFishScore, fishDasiHaiBeiLv, moneyPointList, ref waitTime);

                            CMD_S_FishTrace newFishData3 = new CMD_S_FishTrace();
                            newFishData3.btFishKind = hitFishMsg.FishKindGroup1;
                            StartCoroutine(DaSiHaiDan(newFishData3, hitFish.GetFishLocalPosition(), waitTime));
                            break;
                        case 21:
                        case 22:

                            // Kinds 21 and 22 collect nearby fish for the server instead of
                            // animating here. Kind 21 takes kinds up to 10 within 500 units; kind
                            // 22 takes kinds up to 15 within 650. Kind 21 fish are never taken,
                            // and the bomb fish itself falls outside both limits.
                            int bombCountHD = 10;
                            float distanceHD = 500;
                            if (hitFishMsg.btFishKind == 22) {
                                distanceHD = 650;
                                bombCountHD = 15;
                            }
                            List<uint> bombFishIDListHD = new List<uint>();
                            CMD_C_PartBombKilledList partMsgHD = new CMD_C_PartBombKilledList();
                            partMsgHD.dwBombFishID = hitFish.FishData.dwFishID;

                            foreach (Fish_40000108 item in FishList)
                            {
                                if (item && item.FishData.btFishKind != 21)
                                {
                                    if (item.FishData.btFishKind <= bombCountHD && Vector3.Distance(item.transform.localPosition, hitFish.transform.localPosition) < distanceHD)
                                    {
                                        bombFishIDListHD.Add(item.FishData.dwFishID);
                                    }
                                }
                            }
                            partMsgHD.nListCount = (short)bombFishIDListHD.Count;
                            // The ids follow the struct as 4-byte values from BitConverter, in the
                            // platform's byte order, so three ids add 12 bytes; nListCount gives
                            // how many follow.
                            byte[] idBytesHD = new byte[bombFishIDListHD.Count * 4];
                            int id_Index_HD = 0;
                            foreach (uint _ID_HD in bombFishIDListHD)
                            {
                                byte[] tempIDByte = BitConverter.GetBytes(_ID_HD);
                                Array.Copy(tempIDByte, 0, idBytesHD, id_Index_HD * 4, 4);
                                id_Index_HD++;
                            }
                            byte[] msgBytesHD = DataParse.StructToBytes(partMsgHD);
                            byte[] allBytesHD = new byte[msgBytesHD.Length + idBytesHD.Length];
                            Array.Copy(msgBytesHD, 0, allBytesHD, 0, msgBytesHD.Length);
                            Array.Copy(idBytesHD, 0, allBytesHD, msgBytesHD.Length, idBytesHD.Length);

                            m_GameManager.SendGameData(allBytesHD, 180, 268435469);
                            // Returning here skips the money update and effects below, so these
                            // kinds change no score in this call.
                            return;
                        case 99:

                            // Kind 99 plays the sword burst, or the gem burst when its group kind
                            // is 22, before the kill-all step below.
                            int fishBeiLv99 = (int)hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                            waitTime = 1f;
                            PlayDeadAnimation(hitFish, _targetPoint, hitFishMsg.iFishScore, fishBeiLv99, moneyPointList, ref waitTime);
                            string path99 = "Particle_Sword";
                            if (hitFishMsg.FishKindGroup1 == 22)
                            {
                                path99 = "Particle_Gem";
                            }
                            GameObject swordObj = (GameObject)Instantiate(Dic_Assets_Particle[path99]);
                            swordObj.transform.parent = Parent_FirstUI;
                            swordObj.transform.position = hitFish.gameObject.transform.position;
                            swordObj.transform.localScale = Vector3.one;
                            Destroy(swordObj, 5f);
                            break;
                        default:
                            // Kinds 18 to 20 keep their body and coins on screen longer: 2.5 s
                            // instead of 2.
                            if (hitFishMsg.btFishKind == 18 || hitFishMsg.btFishKind == 19 || hitFishMsg.btFishKind == 20)
                            {
                                waitTime = 2.5f;
                            }
                            int fishNormalBeiLv = (int)hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];

                            PlayDeadAnimation(hitFish, _targetPoint, hitFishMsg.iFishScore, fishNormalBeiLv, moneyPointList, ref waitTime);
                            break;
                    }
                    // The search stops at the first fish with a matching id.
                    break;
                }
            }

            // Seats hidden in the hierarchy skip the money change.
            if (PlayerGroups[viewPlayerIndex].gameObject.activeInHierarchy) {
                PlayerGroups[viewPlayerIndex].ChangeMoney(hitFishMsg.iFishScore);
            }
            if (hitFish != null && hitFish.IsShake) {
                ShakeControl.Shake();
            }

            //Kill all fishs
            if (hitFishMsg.btFishKind == 99) {
                Vector3 localPos99;
                if (hitFish == null) {
                    ShakeControl.Shake();
                    localPos99 = m_GameManager.ScreenPointToRealPoint(hitFishMsg.nCaptureNetX, hitFishMsg.nCaptureNetY);
                    waitTime = 3f;
                }
                else {
                    waitTime = 2f;
                    localPos99 = hitFish.GetFishLocalPosition();
                }

                foreach (HitSubFishItem n in hitFishItemList)
                {
                    // A copy is walked because kills remove fish from FishList.
                    List<Fish_40000108> tempFishList = new List<Fish_40000108>(FishList);
                    foreach (Fish_40000108 fishListItem in tempFishList)
                    {
                        if (fishListItem != null)
                        {
                            if (n.dwFishID == fishListItem.FishData.dwFishID)
                            {
                                StartCoroutine(waitorforkillfish(fishListItem, _targetPoint, hitFishMsg.byCannonLevelIndex, waitTime, 1));
                            }
                        }
                        else
                        {
                            for (int i = 0; i < m_GameManager.FishByteDataList.Count; i++)
                            {
                                GameManager_40000108.FishDataS tempFish = m_GameManager.FishByteDataList[i];
                                if (tempFish.tempMsg.dwFishID == n.dwFishID)
                                {
                                    m_GameManager.FishByteDataList.Remove(m_GameManager.FishByteDataList[i]);
                                }
                            }
                        }
                    }
                }
            }
            else if (hitFishMsg.btFishKind == 23 && hitFish == null) {
                Vector3 localPos23 = m_GameManager.ScreenPointToRealPoint(hitFishMsg.nCaptureNetX, hitFishMsg.nCaptureNetY);
                waitTime = 2f;
                bool isYellowThunder = true;
                DestroyRedFishs(hitFishMsg, _targetPoint, localPos23, moneyPointList, randInt, waitTime, isYellowThunder);
            }

            // Coins spawn only when the hit fish was found. A wait of 0 falls back to 2 s, and
            // coins start 0.1 s before the fish is removed.
            if (moneyPointList.Count > 0) {
                if (waitTime == 0) {
                    waitTime = 2f;
                }
                if (hitFish != null) {
                    StartCoroutine(CreateMoneyGameObjectList(moneyPointList, waitTime - 0.1f, hitFish.FishData.btFishKind));
                }
            }


            // When the fish is not on screen, the net is shown at the capture point and returned
            // to the pool after 0.75 s, and queued data for that fish id is removed from
            // FishByteDataList.
            if (hitFish == null) {
                Transform tempNetTrans;
                if (m_GameManager.ConfigData.nCannonShowNumList[hitFishMsg.byCannonLevelIndex] == 2) {
                    tempNetTrans = GamePoolManager_40000108.Instance.NetSpawnPool.Spawn(GamePoolManager_40000108.Instance.Trans_Net_2);
                }
                else {
                    tempNetTrans = GamePoolManager_40000108.Instance.NetSpawnPool.Spawn(GamePoolManager_40000108.Instance.Trans_Net_3);
                }
                tempNetTrans.localPosition = m_GameManager.ScreenPointToRealPoint(hitFishMsg.nCaptureNetX, hitFishMsg.nCaptureNetY, -400f, false);
                tempNetTrans.localScale = Vector3.one;
                GamePoolManager_40000108.Instance.NetSpawnPool.Despawn(tempNetTrans, 0.75f);

                for (int i = 0; i < m_GameManager.FishByteDataList.Count; i++)
                {
                    GameManager_40000108.FishDataS tempFish = m_GameManager.FishByteDataList[i];
                    if (tempFish.tempMsg.dwFishID == hitFishMsg.dwFishID)
                    {
                        m_GameManager.FishByteDataList.Remove(m_GameManager.FishByteDataList[i]);
                    }
                }
            }

            // Multiplier for the floating score: for example, score 500 at cannon value 50 gives
            // 10. Seats 3 to 5 get the top-row flag.
            int fishBeiLv = (int)hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];

            bool _up_down = viewPlayerIndex > 2;
            PlayerGroups[viewPlayerIndex].AddMoneyAnimation(hitFishMsg.iFishScore, fishBeiLv, _up_down);

            // Kind 17 and up, except 27, get the big reward effect once waitTime passes.
            if (hitFishMsg.btFishKind >= 17 && hitFishMsg.btFishKind != 27) {
                StartCoroutine(ShowMoneyRewardEffect(viewPlayerIndex, hitFishMsg.iFishScore, waitTime));
            }
        }

        /// <summary>
        /// Kills one fish after timeswait seconds. The score comes from the base table: base 20 at
        /// cannon value 50 gives 1000. Coins spawn after waitTime, which PlayDeadAnimation replaces
        /// when it is not positive.
        /// </summary>
        private IEnumerator waitorforkillfish(Fish_40000108 fish_List, Vector3 _targetPoint, byte byCannonLevelIndex,
float waitTime, float timeswait)
        {
            yield return new WaitForSeconds(timeswait);

            int fishBeiLv = m_GameManager.ConfigData.fishTypeBaseMul[fish_List.FishData.btFishKind - 1].nBaseMultiple;
            int totalMoney = fishBeiLv * m_GameManager.ConfigData.nCannonLevelValList[byCannonLevelIndex];
            List<MoneyPoint> moneyPointList_ = new List<MoneyPoint>();
            PlayDeadAnimation(fish_List, _targetPoint, totalMoney, fishBeiLv, moneyPointList_, ref waitTime);
            float waitTime_ = waitTime;
            StartCoroutine(CreateMoneyGameObjectList(moneyPointList_, waitTime_, fish_List.FishData.btFishKind));
        }
        /// <summary>
        /// Delays the big reward sound and seat effect so they follow the fish death.
        /// </summary>
        private IEnumerator ShowMoneyRewardEffect(int direction, int iFishScore, float timer) {
            yield return new WaitForSeconds(timer);
            Audio_BigEffect.volume = GameSet.GameMusicVolume;
            Audio_BigEffect.PlayOneShot(AudioClip_BigEffect);
            PlayerGroups[direction].ShowMoneyRewardEffect(iFishScore, false);
        }

        /// <summary>
        /// After the delay, spawns a fish of the given kind at one point without adding it to
        /// FishList or starting movement. It shows only the fish's dead sprite and destroys it
        /// after 2.5 s. Depth 215 is used as passed, since CreateFish replaces depth only when a
        /// fish joins the list.
        /// </summary>
        private IEnumerator DaSiHaiDan(CMD_S_FishTrace newFishData, Vector3 Vect, float waitimer) {
            yield return new WaitForSeconds(waitimer);
            List<FishPoint> Fish_Poin = new List<FishPoint>();
            Fish_Poin.Add(new FishPoint(){
                MovePoint = Vect,
            });
            GameObject FishGone = CreateFish(newFishData, Fish_Poin, 215, false, false);
            Fish_40000108 FishGone_fish = FishGone.GetComponent<Fish_40000108>();
            if (FishGone_fish)
            {
                FishGone_fish.UISprite_Fishs[0].enabled = false;
                FishGone_fish.UISprite_FishDead.gameObject.SetActive(true);
            }

            Destroy(FishGone, 2.5f);
        }
        // Get dead fish' sounds by fish types

        public IEnumerator GetFishAudioPathByFishKind(byte fishKind) {
            // Only kinds 10 and up get a death sound, picked at random from Fish0 to Fish11, since
            // Range's int upper bound is exclusive. Loads run one at a time: while another load
            // holds AudioAssets, this polls every 0.1 s. The clip plays on the first idle source
            // in Audio_DeadFishs; if all are busy, it is not played.
            string deadFishAudioPath = string.Empty;
            if (fishKind >= 10) {
                deadFishAudioPath = "Fish"+ UnityEngine.Random.Range(0, 12);
            }

            if (string.IsNullOrEmpty(deadFishAudioPath) == false) {
                if (AudioAssets != null) {
                    while (true) {
                        yield return new WaitForSeconds(0.1f);
                        if (AudioAssets == null) {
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
                if (audioClip_Fish != null) {
                    for (int i = 0; i < Audio_DeadFishs.Length; i++) { // 播放鱼被击中死亡的声音
                        if (!Audio_DeadFishs[i].isPlaying) {
                            if (audioClip_Fish) {
                                Audio_DeadFishs[i].volume = GameSet.GameMusicVolume;
                                Audio_DeadFishs[i].PlayOneShot(audioClip_Fish);
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Kills every live fish whose kind equals the message's FishKindGroup1. Visible ones play
        /// their death, scored as base multiple times cannon value, and add coin points to the
        /// shared list; fish off screen are destroyed at once. effectTime is passed by reference,
        /// so if it starts at 0 or below, the first death sets it and later ones reuse that value.
        /// </summary>
        private void DestroyRedFishs(CMD_S_HitFish hitFishMsg, Vector3 targetPos, Vector3 fishLocalPos, List<MoneyPoint> moneyPointList, int effectType, float effectTime, bool isYellowThunder) {
            List<Fish_40000108> tempList = new List<Fish_40000108>(FishList);
            for (int i = 0; i < tempList.Count; i++) {
                Fish_40000108 tempFish = tempList[i];
                if (tempFish.FishData.btFishKind == hitFishMsg.FishKindGroup1) {
                    // Disabling the script first stops the fish's own per-frame updates.
                    tempFish.enabled = false;
                    if (tempFish.IsCanSeen) {
                        int fishTotalMoney = 0;
                        int fishBeiLv = 0;
                        fishBeiLv = m_GameManager.ConfigData.fishTypeBaseMul[tempFish.FishData.btFishKind - 1].nBaseMultiple;
                        fishTotalMoney = fishBeiLv * m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];

                        PlayDeadAnimation(tempFish, targetPos, fishTotalMoney, fishBeiLv, moneyPointList, ref effectTime);
                    }
                    else {
                        DestroyFish(tempFish, 0f);
                    }
                }
            }

            // Queued data of the same kind is removed too; i is stepped back after each removal so
            // the next entry is not skipped.
            for (int i = 0; i < m_GameManager.FishByteDataList.Count; i++)
            {
                GameManager_40000108.FishDataS tempFish = m_GameManager.FishByteDataList[i];
                if (tempFish.tempMsg.btFishKind == hitFishMsg.FishKindGroup1)
                {
                    m_GameManager.FishByteDataList.Remove(m_GameManager.FishByteDataList[i]);
                    i--;
                }
            }
        }

        /// <summary>
        /// After a 0.02 s pause, plays the tooth effect at the world origin and kills every fish on
        /// screen. Listed fish use the server score; others use a score from the base table, where
        /// kinds 21 and 22 use their group kind's base. Kind 22 also gets DaSiHaiDan after 0.2 s.
        /// Off-screen fish are destroyed at once, and finally all fish lists and queues are emptied
        /// and WuKon_Num is reset.
        /// </summary>
        private IEnumerator DestroyBombFishs(CMD_S_HitFish hitFishMsg, List<HitSubFishItem> hitFishItemList, Vector3 targetPos, Vector3 fishLocalPos, List<MoneyPoint> moneyPointList, int effectType, float effectTime) {
            yield return new WaitForSeconds(0.02f);
            GameObject swordObj = (GameObject)Instantiate(Dic_Assets_Particle["Particle_Tooth"]);
            swordObj.transform.parent = Parent_FirstUI;
            swordObj.transform.position = Vector3.zero;
            swordObj.transform.localScale = Vector3.one;
            Destroy(swordObj, 5f);

            List<Fish_40000108> tempFishList = new List<Fish_40000108>(FishList);
            for (int fishIndex = 0; fishIndex < tempFishList.Count; fishIndex++) {
                Fish_40000108 tempFish = tempFishList[fishIndex];
                if (tempFish.IsCanSeen) {
                    bool hasValue = false;
                    int tempBeilv = 0;
                    for (int i = 0; i < hitFishItemList.Count; i++) {
                        if (hitFishItemList[i].dwFishID == tempFish.FishData.dwFishID) {
                            hasValue = true;
                            // Multiplier is the listed score divided by the cannon value, as an
                            // integer.
                            tempBeilv = (int)hitFishItemList[i].iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                            if (tempFish.FishData.btFishKind == 22) {
                                CMD_S_FishTrace newFishData3 = new CMD_S_FishTrace();
                                newFishData3.btFishKind = tempFish.FishData.FishKindGroup1;
                                StartCoroutine(DaSiHaiDan(newFishData3, tempFish.GetFishLocalPosition(), 0.2f));
                                float daSiHaiDanTimer2 = 0.2f;
                                PlayDeadAnimation(tempFish, targetPos, hitFishItemList[i].iFishScore, tempBeilv, moneyPointList, ref daSiHaiDanTimer2);
                            }
                            else {
                                PlayDeadAnimation(tempFish, targetPos, hitFishItemList[i].iFishScore, tempBeilv, moneyPointList, ref effectTime);
                            }
                        }
                    }
                    if (hasValue == false) {
                        int fishTotalMoney = 0;
                        int fishBeiLv = 0;

                        if (tempFish.FishData.btFishKind == 21 || tempFish.FishData.btFishKind == 22) {
                            fishBeiLv = m_GameManager.ConfigData.fishTypeBaseMul[tempFish.FishData.FishKindGroup1 - 1].nBaseMultiple;
                            fishTotalMoney = fishBeiLv * m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                        }
                        else {
                            fishBeiLv = m_GameManager.ConfigData.fishTypeBaseMul[tempFish.FishData.btFishKind - 1].nBaseMultiple;
                            fishTotalMoney = fishBeiLv * m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                        }

                        if (tempFish.FishData.btFishKind == 22) {
                            CMD_S_FishTrace newFishData3 = new CMD_S_FishTrace();
                            newFishData3.btFishKind = tempFish.FishData.FishKindGroup1;
                            StartCoroutine(DaSiHaiDan(newFishData3, tempFish.GetFishLocalPosition(), 0.2f));
                            float daSiHaiDanTimer3 = 0.2f;
                            PlayDeadAnimation(tempFish, targetPos, fishTotalMoney, fishBeiLv, moneyPointList, ref daSiHaiDanTimer3);
                        }
                        else {
                            PlayDeadAnimation(tempFish, targetPos, fishTotalMoney, fishBeiLv, moneyPointList, ref effectTime);
                        }
                    }
                }
                else {
                    DestroyFish(tempFish, 0f);
                }
            }
            m_GameManager.FishByteDataList.Clear();
            m_GameManager.SpecailFishByteDataList.Clear();
            FishList.Clear();
            WuKon_Num = 0;
        }

        /// <summary>
        /// Hides every live sprite and shows the dead sprite; fish without a dead sprite are left
        /// as they are, and isGroupFish does not change the result.
        /// </summary>
        private void AddFishDeadAnimation(Fish_40000108 fishItem, bool isGroupFish) {
            if (fishItem.UISprite_FishDead != null) {
                foreach (UISprite tempSprite in fishItem.UISprite_Fishs) {
                    if (tempSprite)
                        tempSprite.enabled = false;
                }
                fishItem.UISprite_FishDead.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Starts one fish's death. It lifts the fish to depth 2350 and its group children to 2380,
        /// swaps sprites and replays the animation clip. It shows a pooled score label when
        /// totalMoney is positive and queues a coin point when beiLv is positive. destroyTime is by
        /// reference: a positive value is used as given; otherwise it becomes the clip length plus
        /// 0.3 s, or 1.5 s with no animation, and the caller sees the new value.
        /// </summary>
        private void PlayDeadAnimation(Fish_40000108 fishItem, Vector3 targetPos, int totalMoney, int beiLv, List<MoneyPoint> moneyPointList, ref float destroyTime) {
            if (fishItem == null || fishItem.transform == null)
                return;
            fishItem.SetFishDepth(2350);
            AddFishDeadAnimation(fishItem, false);

            // Re-parented under Parent_Fish if it sits elsewhere.
            if (!fishItem.transform.parent.Equals(Parent_Fish)) {
                fishItem.transform.parent = Parent_Fish;
            }

            if (fishItem.GroupFish1 != null) {
                Fish_40000108 tempGroupFish = fishItem.GroupFish1.GetComponent<Fish_40000108>();
                // Group children are enabled only around SetFishDepth and then disabled again,
                // staying inert as CreateGroupFish left them.
                tempGroupFish.enabled = true;
                tempGroupFish.SetFishDepth(2380);
                tempGroupFish.enabled = false;
                AddFishDeadAnimation(tempGroupFish, true);

                // Starts at 1 because CreateFish fills GroupFish2s from index 1 and leaves slot 0
                // empty.
                for (int i = 1; i < fishItem.GroupFish2s.Length; i++) {
                    if (fishItem.GroupFish2s[i]) {
                        Fish_40000108 groupItem = fishItem.GroupFish2s[i].GetComponent<Fish_40000108>();
                        if (groupItem) {
                            groupItem.enabled = true;
                            groupItem.SetFishDepth(2380);
                            groupItem.enabled = false;
                            AddFishDeadAnimation(groupItem, true);
                        }
                    }
                }
            }

            if (fishItem.gameObject.animation != null) {
                fishItem.gameObject.animation.PlayQueued(fishItem.gameObject.animation.clip.name);
            }

            if (totalMoney > 0) {
                Transform moneyNumTrans = GamePoolManager_40000108.Instance.GoldNumSpawnPool.Spawn(GamePoolManager_40000108.Instance.Trans_MoneyNum);
                Vector3 tempFishPos = fishItem.GetFishLocalPosition();

                moneyNumTrans.localPosition = new Vector3(tempFishPos.x, tempFishPos.y, -1100f);
                // Label scale grows with kind: up to 6 is 0.45, up to 10 is 0.6, up to 14 is 0.8
                // and larger kinds are 1.
                if (fishItem.FishData.btFishKind <= 6) {
                    moneyNumTrans.localScale = Vector3.one * 0.45f;
                }
                else if (fishItem.FishData.btFishKind <= 10) {
                    moneyNumTrans.localScale = Vector3.one * 0.6f;
                }
                else if (fishItem.FishData.btFishKind <= 14) {
                    moneyNumTrans.localScale = Vector3.one * 0.8f;
                }
                else {
                    moneyNumTrans.localScale = Vector3.one;
                }
                moneyNumTrans.GetChild(0).GetComponent<UILabel>().text = totalMoney.ToString();
                moneyNumTrans.animation.PlayQueued(moneyNumTrans.animation.clip.name);
                // The label returns to the pool after its clip length.
                GamePoolManager_40000108.Instance.GoldNumSpawnPool.Despawn(moneyNumTrans, moneyNumTrans.animation.clip.length);
            }

            if (beiLv > 0) {
                MoneyPoint point = new MoneyPoint();
                point.FishPos = fishItem.GetFishLocalPosition();
                point.TargetPos = targetPos;
                point.FishBeilv = beiLv;

                moneyPointList.Add(point);
            }

            if (destroyTime > 0) {
                DestroyFish(fishItem, destroyTime);
                fishItem.DestroyFishTime = destroyTime;
            }
            else {
                if (fishItem.gameObject.animation != null) {
                    // For example, a 1.2 s clip gives 1.5 s.
                    destroyTime = fishItem.gameObject.animation.clip.length + 0.3f;
                }
                else {
                    destroyTime = 1.5f;
                }
                DestroyFish(fishItem, destroyTime);
                fishItem.DestroyFishTime = destroyTime;
            }
        }

        /// <summary>
        /// Marks the fish stopped and dead, drops it from FishList and, if it is the local lock
        /// target, sends a release. A positive time delays destruction; otherwise Unity destroys it
        /// at the end of the frame.
        /// </summary>
        public void DestroyFish(Fish_40000108 fishItem, float time) {
            fishItem.IsCanMove = false;
            fishItem.FishStopID = 0;
            fishItem.IsDead = true;
            FishList.Remove(fishItem);
            if (fishItem.Equals(Instance.MyPlayerGroup.FollowTargetFish)) {
                Instance.Send_LockFish(false, fishItem.FishData.dwFishID, null);
            }

            if (time > 0) {
                Destroy(fishItem.gameObject, time);
            }
            else {
                Destroy(fishItem.gameObject);
            }
        }

        /// <summary>
        /// After the delay, spawns pooled coins for each queued point and starts each toward its
        /// seat. Below multiplier 10, the coin count is the multiplier itself, in small coins. From
        /// 10 up, the count comes from the kind (FishID holds the kind here), in big coins: kind 23
        /// uses the multiplier and unlisted kinds use 12.
        /// </summary>
        private IEnumerator CreateMoneyGameObjectList(List<MoneyPoint> moneyPointList, float waitTime, int FishID) {

            yield return new WaitForSeconds(waitTime);

            for (int i = 0; i < moneyPointList.Count; i++)
            {
                MoneyPoint moneyPoint = moneyPointList[i];

                int moneyNum = moneyPoint.FishBeilv;

                if (moneyNum >= 10)
                {
                    moneyNum = 3;
                    switch (FishID)
                    {
                        case 10: moneyNum = 2; break;
                        case 11: moneyNum = 3; break;
                        case 12: moneyNum = 3; break;
                        case 13: moneyNum = 4; break;
                        case 14: moneyNum = 5; break;
                        case 15: moneyNum = 5; break;
                        case 16: moneyNum = 6; break;
                        case 17: moneyNum = 7; break;
                        case 19: moneyNum = 11; break;
                        case 20: moneyNum = 11; break;
                        case 26: moneyNum = 11; break;
                        case 24: moneyNum = 9; break;
                        case 18: moneyNum = 10; break;
                        case 25: moneyNum = 10; break;
                        case 23: moneyNum = moneyPoint.FishBeilv; break;
                        default: moneyNum = 12; break;
                    }
                }
                // Coins spread along (1, 0.3, 1), centered on the fish. Three big coins at 70
                // spacing give offsets -105, -35 and 35; four small ones at 50 give -100, -50, 0
                // and 50.
                Vector3 newDirect = new Vector3(1.0f, 0.3f, 1.0f);

                for (int k = 0; k < moneyNum; k++)
                {
                    int distance = 0;
                    Transform moneyTrans;
                    if (moneyPoint.FishBeilv >= 10)
                    {
                        moneyTrans = GamePoolManager_40000108.Instance.Money5Assets;
                        distance = 70 * k - moneyNum * 70 / 2;
                    }
                    else
                    {
                        moneyTrans = GamePoolManager_40000108.Instance.Money1Assets;
                        distance = 50 * k - moneyNum * 50 / 2;
                    }
                    Transform moneyGoTrans = GamePoolManager_40000108.Instance.GoldSpawnPool.Spawn(moneyTrans);
                    moneyGoTrans.localScale = Vector3.one;
                    moneyGoTrans.localPosition = newDirect * distance + moneyPoint.FishPos;
                    // The target takes the seat's x and y and the coin's own z.
                    moneyGoTrans.GetComponent<MoneyGold_40000108>().Init(new Vector3(moneyPoint.TargetPos.x, moneyPoint.TargetPos.y, moneyGoTrans.position.z));
                }
            }
        }

        /// <summary>
        /// Spawns a blue burst for effect type 0 and a green one for any other value at the fish's
        /// world position, destroyed after 5 s.
        /// </summary>
        private void PlaySplitAnimation(Fish_40000108 fishItem, int effectType) {
            GameObject splitEffect;
            if (effectType == 0) {
                splitEffect = (GameObject)Instantiate(Dic_Assets_Particle["Particle_PopoBlue"]);
            }
            else {
                splitEffect = (GameObject)Instantiate(Dic_Assets_Particle["Particle_PopoGreen"]);
            }
            splitEffect.transform.parent = Parent_FirstUI;
            splitEffect.transform.localScale = Vector3.one;
            splitEffect.transform.position = fishItem.gameObject.transform.position;
            Destroy(splitEffect, 5f);
        }
        /// <summary>
        /// Spawns a pooled bolt at the source: yellow when isYellow, else blue for randInt 0 and
        /// pink otherwise. It turns the bolt toward the target and starts it with the distance as
        /// length. Vector3.Angle has no sign, so the sign comes from comparing y: from (0,0) to
        /// (100,-100) the angle is 45, turned to -45.
        /// </summary>
        private void PlayThunder(Vector3 sourceVect, Vector3 targetVect, int randInt, float effectTime, bool isYellow) {
            Vector3 dir = targetVect - sourceVect;
            Transform thunderTrans;
            if (isYellow) {
                thunderTrans = GamePoolManager_40000108.Instance.ThunderSpawnPool.Spawn(GamePoolManager_40000108.Instance.Trans_ThunderYellow);
            }
            else  if (randInt == 0) {
                thunderTrans = GamePoolManager_40000108.Instance.ThunderSpawnPool.Spawn(GamePoolManager_40000108.Instance.Trans_ThunderBlue);
            }
            else {
                thunderTrans = GamePoolManager_40000108.Instance.ThunderSpawnPool.Spawn(GamePoolManager_40000108.Instance.Trans_ThunderPink);
            }
            thunderTrans.localScale = Vector3.one;
            thunderTrans.localPosition = sourceVect;

            float angle = Vector3.Angle(dir, Vector3.right);
            float realAngle = targetVect.y > sourceVect.y ? angle : -angle;
            thunderTrans.localEulerAngles = new Vector3(0f, 0f, realAngle);

            EffectThunder_40000108 thunderControl = thunderTrans.GetComponent<EffectThunder_40000108>();
            thunderControl.StartEffect((int)dir.magnitude, effectTime);
        }

        /// <summary>
        /// Finishes a scene change one second after the sweep. It sets the state to
        /// GameState_FishZhen, copies the new background to the foreground, resets the slider and
        /// fish stop state, and destroys every live fish. Then it starts new music and the fish
        /// data load before freeing unused assets.
        /// </summary>
        private void InvokeChangeSceneEnd() {
            m_GameManager.CurrentGameState = GameState.GameState_FishZhen;
            BackgroundSlider.foregroundWidget.mainTexture = BackgroundSlider.backgroundWidget.mainTexture;
            BackgroundSlider.thumb.gameObject.SetActive(false);
            BackgroundSlider.value = 1f;
            FishStopID = 0;
            FishStopTime = 0;

            if (Obj_DingEffect != null) {
                Destroy(Obj_DingEffect);
            }

            // DestroyFish removes fish from FishList, so a copy is walked.
            List<Fish_40000108> tempFishList = new List<Fish_40000108>(FishList);
            for (int i = 0; i < tempFishList.Count; i++) {
                DestroyFish(tempFishList[i], 0);
            }
            FishList.Clear();
            WuKon_Num = 0;
            DeadRedFishList.Clear();


            StartCoroutine(PlayBackgroundMusic());


            StartCoroutine(m_GameManager.LoadFishXml());


            Resources.UnloadUnusedAssets();
            GC.Collect();
        }

        /// <summary>
        /// Starts a background change. It loads the new image into the slider's background widget,
        /// shows the thumb, and sets the value to 1 with 4 s on ChangeSceneTime, which Update then
        /// drains. The image must be in place before InvokeChangeSceneEnd copies it. The wave sound
        /// is loaded and played afterwards.
        /// </summary>
        public IEnumerator ChangeSence(int imgIndex)
        {
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Image/BG/Backgroud_" + imgIndex + ".u3d"));
            yield return assets;
            if (assets != null)
            {
                BackgroundSlider.backgroundWidget.mainTexture = assets.assetBundle.mainAsset as Texture;
                assets.assetBundle.Unload(false);
            }

            BackgroundSlider.thumb.GetComponent<TweenPosition>().enabled = false;
            BackgroundSlider.thumb.gameObject.SetActive(true);
            ChangeSceneTime = 4;
            BackgroundSlider.value = 1f;

            //为场景切换添加音效
            assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/Wave.u3d"));
            yield return assets;
            if (assets != null)
            {
                AudioClip audioClip = assets.assetBundle.mainAsset as AudioClip;
                Audio_Wave.volume = GameSet.GameMusicVolume;
                Audio_Wave.PlayOneShot(audioClip);

                assets.assetBundle.Unload(false);
            }
        }

        /// <summary>
        /// Non-null while a background load runs; a second call during that time exits without
        /// loading its image.
        /// </summary>
        private AssetBundleCreateRequest BGAssets;
        public IEnumerator DownLoadBackgroundIMG(int imgIndex)
        {
            if (BGAssets != null)
                yield break;
            BGAssets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Image/BG/Backgroud_" + imgIndex + ".u3d"));
            yield return BGAssets;
            if (BGAssets != null && BGAssets.assetBundle != null)
            {
                // Loads the texture named Backgroud_ plus the index from the bundle, and keeps it
                // after the bundle unloads.
                BackgroundSlider.backgroundWidget.mainTexture = BGAssets.assetBundle.Load("Backgroud_" + imgIndex) as Texture;
                BGAssets.assetBundle.Unload(false);
            }

            BGAssets = null;
        }

        /// <summary>
        /// Spawns rings of fish around a center from the message. In each ring, fish are spaced
        /// 360/count degrees apart by rotating Vector3.left, each with a path from the center to a
        /// point 10 units out. Ids come from FishID at ring times count plus index, so the list
        /// must hold rings times count ids. One frame passes between rings.
        /// </summary>
        public IEnumerator CreaterCircleFish_YuZhen(CMD_S_FishSpecialTrace2 msg, int depth, List<uint> FishID)
        {
            Vector3 centerPoint = m_GameManager.ScreenPointToRealPoint(msg.nCenterPX, msg.nCenterPY);
            FishPoint fishPoint0 = new FishPoint();
            fishPoint0.MovePoint = centerPoint;
            // nSpead is in hundredths, so 150 gives a speed of 1.5.
            fishPoint0.MoveSpeed = (float)(msg.nSpead * 0.01);

            for (int k = 0; k < msg.btTotalCircleCount; k++)
            {
                // Rings with no fish are skipped, which also keeps the angle step finite.
                if (msg.nFishCountEveryCircle == 0)
                    continue;

                Vector3 beginDirect = Vector3.left;
                float angle = 360f / msg.nFishCountEveryCircle;
                for (int i = 0; i < msg.nFishCountEveryCircle; i++)
                {
                    List<FishPoint> fishPointList = new List<FishPoint>();
                    fishPointList.Add(fishPoint0);

                    float degAngle = angle * i * Mathf.Deg2Rad;
                    float sinDegAngle = Mathf.Sin(degAngle);
                    float cosDegAngle = Mathf.Cos(degAngle);
                    // Standard 2D rotation of the left vector: with 8 fish, i = 2 turns it 90
                    // degrees to (0, -1), so that fish heads to the center plus (0, -10).
                    Vector3 newDirect = new Vector3(beginDirect.x * cosDegAngle - beginDirect.y * sinDegAngle, beginDirect.x * sinDegAngle + beginDirect.y * cosDegAngle, beginDirect.z);
                    Vector3 newPoint = newDirect * 10 + centerPoint;
                    FishPoint fishPoint1 = new FishPoint();
                    fishPoint1.MovePoint = newPoint;
                    fishPoint1.MoveSpeed = (float)(msg.nSpead * 0.01);
                    fishPointList.Add(fishPoint1);

                    CMD_S_FishTrace fishData = new CMD_S_FishTrace();
                    fishData.dwFishID = FishID[(int)(k * msg.nFishCountEveryCircle + i)];
                    fishData.btFishKind = msg.btFishKind;

                    fishData.FishKindGroup1 = 0;
                    fishData.FishKindGroup2 = 0;
                    fishData.FishKindGroup3 = 0;
                    fishData.FishKindGroup4 = 0;
                    fishData.nInitCount = 2;

                    CreateFish(fishData, fishPointList, depth, true, true);
                }

                yield return null;
            }
        }

        /// <summary>
        /// Spawns rings of fish like CreaterCircleFish_YuZhen, but ids count up from dwStartFishID.
        /// The fish whose id equals dwRedFishID becomes kind 21, carrying the ring kind as its
        /// group kind. The ring center moves to the live fish with the message's id if one exists.
        /// </summary>
        public IEnumerator CreateCircleFish(CMD_S_FishSpecialTrace2 msg, int depth) {
            Fish_40000108 redFish = DeadRedFishList.Find(delegate(Fish_40000108 item) {
                return item.FishData.dwFishID == msg.dwFishID;
            });

            int tempCount = 0;
            while (redFish != null) {
                if (tempCount > 20)
                    break;
                tempCount++;
                yield return new WaitForSeconds(0.1f);
            }

            DeadRedFishList.Remove(redFish);

            Vector3 centerPoint = m_GameManager.ScreenPointToRealPoint(msg.nCenterPX, msg.nCenterPY);
//			y_wait 获取鱼死亡后需要的等待时间
            float waitTime = 2f;
            // Wait between rings: kinds up to 4 wait 1.2 s, kinds 5 to 8 wait 1.5 s, and others
            // wait 2 s.
            if (msg.btFishKind <= 4) {
                waitTime = 1.2f;
            }
            else if (msg.btFishKind > 4 && msg.btFishKind <= 8) {
                waitTime = 1.5f;
            }

            for (int i = 0; i < FishList.Count; i++) {
                if (FishList[i].FishData.dwFishID == msg.dwFishID) {
                    Debug.LogError(" 查找到了这条百发百中的鱼！");
                    centerPoint = FishList[i].gameObject.transform.localPosition;
                }
            }

            FishPoint fishPoint0 = new FishPoint();
            fishPoint0.MovePoint = centerPoint;
            fishPoint0.MoveSpeed = (float)(msg.nSpead * 0.01);

            for (int k = 0; k < msg.btTotalCircleCount; k++) {
                if (msg.nFishCountEveryCircle == 0)
                    continue;

                Vector3 beginDirect = Vector3.left;
                // Outside GameState_FishZhen a ring is skipped with no wait.
                if (m_GameManager.CurrentGameState == GameState.GameState_FishZhen) {
                    float angle = 360f / msg.nFishCountEveryCircle;
                    for (int i = 0; i < msg.nFishCountEveryCircle; i++) {
                        List<FishPoint> fishPointList = new List<FishPoint>();
                        fishPointList.Add(fishPoint0);

                        float degAngle = angle * i * Mathf.Deg2Rad;
                        float sinDegAngle = Mathf.Sin(degAngle);
                        float cosDegAngle = Mathf.Cos(degAngle);
                        Vector3 newDirect = new Vector3(beginDirect.x * cosDegAngle - beginDirect.y * sinDegAngle, beginDirect.x * sinDegAngle + beginDirect.y * cosDegAngle, beginDirect.z);
                        Vector3 newPoint = newDirect * 10 + centerPoint;
                        FishPoint fishPoint1 = new FishPoint();
                        fishPoint1.MovePoint = newPoint;
                        fishPoint1.MoveSpeed = (float)(msg.nSpead * 0.01);
                        fishPointList.Add(fishPoint1);

                        CMD_S_FishTrace fishData = new CMD_S_FishTrace();
                        // For example, start id 100 with 8 fish per ring gives ring 1, fish 3 the
                        // id 111.
                        fishData.dwFishID = (uint)(msg.dwStartFishID + k * msg.nFishCountEveryCircle + i);
                        if (fishData.dwFishID == msg.dwRedFishID) {
                            fishData.btFishKind = 21;
                            fishData.FishKindGroup1 = msg.btFishKind;
                            fishData.FishKindGroup2 = 0; 
                        }
                        else {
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
        /// Spawns nFishCount fish in a line on one shared path, with ids counted from
        /// dwStartFishID. The direction runs from the second point back to the first, so fish i
        /// gets an extra first point nFishDistance times i behind the path start. With distance 50,
        /// fish 2 starts 100 units back and follows the same points. At least two points are needed
        /// to get that direction.
        /// </summary>
        public void CreateSpecialFish(CMD_S_FishSpecialTrace1 specialTrace, List<FishPoint> pointsList, int depth) {
            if (pointsList.Count < 2) {
                Debug.LogError("CreateSpecialFish  pointsList.Count:" + pointsList.Count);
                return;
            }
            Vector3 direct = (pointsList[0].MovePoint - pointsList[1].MovePoint).normalized;
            for (uint i = 0; i < specialTrace.nFishCount; i++) {
                CMD_S_FishTrace fishData = new CMD_S_FishTrace();

                fishData.btFishKind = specialTrace.btFishKind;
                fishData.dwFishID = specialTrace.dwStartFishID + i;
                // nInitCount keeps the shared path length, not counting the inserted lead-in
                // point.
                fishData.nInitCount = (short)pointsList.Count;

                List<FishPoint> newPointList = new List<FishPoint>(pointsList);
                if (i != 0) {
                    FishPoint fPoint = new FishPoint();
                    fPoint.MovePoint = direct * specialTrace.nFishDistance * i + pointsList[0].MovePoint;
                    fPoint.MoveSpeed = pointsList[0].MoveSpeed;

                    newPointList.Insert(0, fPoint);
                }

                CreateFish(fishData, newPointList, depth, true, true);
            }


        }

        /// <summary>
        /// Depth by kind, with int Range excluding its upper bound: kinds up to 7 get 49 to 51,
        /// kinds 8 to 16 and 28 get 47 to 50, kind 29 gets 40, kind 26 gets 11 and all others get
        /// 12 or 13.
        /// </summary>
        public int GetFishDepthByFishKind(int fishKind) {
            if (fishKind <= 7) {
                return UnityEngine.Random.Range(49, 52);
            }
            if ((fishKind > 7 && fishKind <= 16) || fishKind == 28) {
                return UnityEngine.Random.Range(47, 51);
            }
            else if (fishKind == 29) {
                return 40;
            }
            else if (fishKind == 26) {
                return 11;
            }
            else {
                return UnityEngine.Random.Range(12, 14);
            }
        }
        /// <summary>
        /// Kind 23 is fixed at 10; others mirror the normal value against 60, so kind 5 gives 9 to
        /// 11.
        /// </summary>
        public int GetYuZhenFishDepthByFishKind(int fishKind) {
            if (fishKind == 23)
                return 10;

            return 60 - GetFishDepthByFishKind(fishKind);
        }

        /// <summary>
        /// Instantiates a fish of the message's kind at the first path point under Parent_Fish.
        /// Fish added to the list take their depth from GetFishLayer, ignoring the argument.
        /// Nothing is created during settlement or before the config arrives. Kinds 23 to 26 carry
        /// child fish and sit 3 below the depth given to their children. isInitMove starts the path
        /// movement.
        /// </summary>
        public GameObject CreateFish(CMD_S_FishTrace fishData, List<FishPoint> pointsList, int depth, bool isInitMove, bool isAddToFishList) {
            if (isAddToFishList) {
                // Read before the early returns, so the counter advances even when no fish is
                // made.
                depth = GetFishLayer;
            }

            if (m_GameManager.CurrentGameState == GameState.GameState_Jiesuan)
                return null;

            if (m_GameManager.HasReceiveConfigData == false)
                return null;

            GameObject tempFish = null;
            try {
                tempFish = (GameObject)Instantiate(Assets_Fish[fishData.btFishKind]);
            }
            catch {
                Debug.LogError("生成鱼时出错   btFishKind:" + fishData.btFishKind);
                return null;
            }
            tempFish.transform.parent = Parent_Fish;
            tempFish.layer = LayerMask.NameToLayer("Fish");
            tempFish.transform.localPosition = pointsList[0].MovePoint;
            tempFish.transform.localScale = Vector3.one;
            tempFish.name = "Fish_" + fishData.btFishKind + "_" + fishData.dwFishID;

            Fish_40000108 tempFishControl = tempFish.GetComponent<Fish_40000108>();
            tempFishControl.FishPointList = pointsList;
            tempFishControl.FishData = fishData;

            bool isGroupFish = false;
            if (fishData.btFishKind == 24 || fishData.btFishKind == 25 || fishData.btFishKind == 26) {
                isGroupFish = true;
                tempFishControl.GroupFish1 = CreateGroupFish(fishData.FishKindGroup1, tempFishControl.Parent_GroupFish1, false, depth);
                // Slot 0 of GroupFish2s stays null and children fill index 1 onward, which
                // PlayDeadAnimation's loop expects.
                tempFishControl.GroupFish2s = new GameObject[tempFishControl.Parent_GroupFish2s.Length];
                for (int i = 1; i < tempFishControl.Parent_GroupFish2s.Length; i++) {
                    tempFishControl.GroupFish2s[i] = CreateGroupFish(fishData.FishKindGroup2, tempFishControl.Parent_GroupFish2s[i], false, depth);
                }
            }
            if (fishData.btFishKind == 23) {
                isGroupFish = true;
                // Kind 23 reads GetFishLayer a second time, so its depth is two above the one read
                // at the top.
                if (isAddToFishList) {
                    depth = GetFishLayer;
                }
                tempFishControl.GroupFish1 = CreateGroupFish(fishData.FishKindGroup1, tempFishControl.Parent_GroupFish1, true, depth);
            }

            if (isGroupFish == false) {
                tempFishControl.SetFishDepth(depth);
            }
            else {
                tempFishControl.SetFishDepth(depth - 3);
            }

            //decidefishMoveType
            if (isInitMove) {
                tempFishControl.InitMoveData();
            }

            if (isAddToFishList) {
                FishList.Add(tempFishControl);
            }


            return tempFish;
        }

        /// <summary>
        /// Creates a child fish under a group parent: its collider is off so only the container
        /// takes hits, its script is disabled so it does not run on its own, and red children sit
        /// 25 units left.
        /// </summary>
        private GameObject CreateGroupFish(byte groupKind, Transform parentTrans, bool isRed, int depth) {
            GameObject tempFish = (GameObject)Instantiate(Assets_Fish[groupKind]);
            tempFish.transform.parent = parentTrans;
            if (isRed) {
                tempFish.transform.localPosition = new Vector3(-25f, 0f, 0f);
            }
            else {
                tempFish.transform.localPosition = Vector3.zero;
            }
            tempFish.collider.enabled = false;
            Fish_40000108 fish = tempFish.GetComponent<Fish_40000108>();
            fish.SetFishDepth(depth);
            fish.GroupFishKind = groupKind;
            fish.SetGroupFishScale();
            fish.enabled = false;
            return tempFish;
        }

        #region Turntable

        /// <summary>
        /// Callback from the auto-fire button.
        /// </summary>
        private void SetIsAutoShot(bool isSetAutoShot) {
            IsAutoShot = isSetAutoShot;
        }

        /// <summary>
        /// Settlement button callback that toggles. With a panel already open, it closes that panel
        /// and destroys the passed object. Otherwise it clears any box, releases a lock, places the
        /// passed panel under Parent_SecondUI, keeps it in UI_Settlement and asks the server for
        /// settlement data.
        /// </summary>
        private void JieSuanHandler(FishGameUISettlement settlement) {
            if (UI_Settlement != null) {
                //取消按钮特效发生的点击事件

                UI_Settlement.OnBtnClose();
                Destroy(settlement.gameObject);
                return;
            }
            if (CurrentBoxObj != null)
                Destroy(CurrentBoxObj);
            if (MyPlayerGroup.FollowTargetFish != null) {
                Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
            }
            settlement.transform.parent = Parent_SecondUI;
            settlement.transform.localPosition = Vector3.zero;
            settlement.transform.localScale = Vector3.one;
            UI_Settlement = settlement;

            Debug.Log("请求结算信息 time:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            m_GameManager.SendGameData(180, 268435459);
        }
        /// <summary>
        /// Switching locking off also releases the current target on the server.
        /// </summary>
        public void OnBtnLockFish(bool IsCanLock) {
            IsCanLockFish = IsCanLock;

            if (IsCanLockFish == false && MyPlayerGroup.FollowTargetFish != null) {
                Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
            }
        }

        /// <summary>
        /// Fast-fire flag that IsPlayShotGun reads for the 0.095 s interval.
        /// </summary>
        private void OnBtnSpeed(bool isSpeed) {
            this.isSpeed = isSpeed;
        }

        #endregion

        #region input mode

        /// <summary>
        /// optimization
        /// </summary>
        void OptimizeInit()  
        {
            // Touch handlers are hooked before the guide may show.
            EventRegister(true);
            ShowNewbieGuide();
        }

        /// <summary>
        /// Adds the input component on first use; passing false removes the same four handlers that
        /// true adds.
        /// </summary>
        void EventRegister(bool _register)
        {
            if(input_manager == null)
            {
                input_manager = gameObject.AddComponent<FishInputManager>();
            }

            if(_register)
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
        /// Call once the local seat is known, since it passes that seat's object.
        /// </summary>
        public void InitInputManager()
        {
            if(input_manager != null)
            {
                input_manager.Init(MyPlayerGroup.gameObject, FishGameButtonManager.Instance.Button_Turn, Parent_GameUI.parent.gameObject);
            }
        }

        FishInputManager input_manager;

        /// <summary>
        /// Touch drags turn the gun by clicking the seat's left or right button.
        /// </summary>
        void MoveMouseChangePao(bool _is_left)
        {
            if(MyPlayerGroup == null){
                return;
            }

            if(_is_left){
                MyPlayerGroup.leftbutton.OnClick();
            }else{
                MyPlayerGroup.rightbutton.OnClick();
            }
        }

        /// <summary>
        /// A long touch asks the button manager for the opposite of the current auto-fire state.
        /// </summary>
        void TouchLongTime()
        {
            FishGameButtonManager.Instance.AutoChangeHandler(!IsAutoShot);
        }

        /// <summary>
        /// Passes the fast-touch state to the speed button handler.
        /// </summary>
        void TouchFast(bool _is_fast)
        {
            FishGameButtonManager.Instance.SpeedChangeHandler(_is_fast);
        }

        void TouchRetractMove(bool _is_left)
        {
        }

        /// <summary>
        /// Update clears this on mouse release, whatever set it.
        /// </summary>
        public void SetIsPressMouse(bool _is_press)
        {
            IsPressMouse = _is_press;
        }

        void ShowNewbieGuide()
        {
            // The guide flag is stored per room id. A missing key reads as 0, so the guide shows
            // until dismissed.
            int _is_new = PlayerPrefs.GetInt(GameManager.Instance.CurrentRoomInfo.uNameID + "_NewGuide",0);
            if(_is_new == 0)
            {
                StartCoroutine(CreateNewbieGuide());
            }
       }

        IEnumerator CreateNewbieGuide()
        {
            // Shows the Tips_01 child and makes a click on it dismiss it.
            Transform _tips = Parent_FirstUI.FindChild("Tips_01");
            _tips.gameObject.SetActive(true);
            UIButton _btn = _tips.GetComponent<UIButton>();
            EventDelegate.Set(_btn.onClick, delegate(){
                HideNewbieGuide(_tips.gameObject);
            });

            yield return new WaitForEndOfFrame();
        }

        void HideNewbieGuide(GameObject _go)
        {
            // Setting 1 keeps the guide hidden in later sessions for this room.
            PlayerPrefs.SetInt(GameManager.Instance.CurrentRoomInfo.uNameID + "_NewGuide",1);
            _go.SetActive(false);
        }

        /// optimization add double hit effect
        public void DoubleHit(int _count)
        {
            // Passes the hit count to the local seat.
            MyPlayerGroup.DoubleHit(_count);
        }
        #endregion

        public GameManager_40000108 m_GameManager
        {
            get
            {
                // Shortcut to the game manager singleton used throughout this class.
                return GameManager_40000108.Instance;
            }
        }

        private static GameUIManager_40000108 myInstance;
        /// <summary>
        /// Finds the scene's instance on first use and caches it until OnDestroy clears it.
        /// </summary>
        public static GameUIManager_40000108 Instance { 
            get {
                if (myInstance == null) {
                    myInstance = FindObjectOfType(typeof(GameUIManager_40000108)) as GameUIManager_40000108;
                }
                return myInstance;
            } 
        }
    }
}
