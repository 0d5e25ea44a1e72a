/*
 * Runs the local client's side of a four-seat fish-shooting table. Awake builds the seat panels
 * into PlayerGroups and wires the shared button bar. Start turns off same-layer collisions, fills
 * the object pools and hooks touch input. Update then acts as the clock for the scene-change
 * waits, the freeze timer, the fire cooldown and the idle-exit countdown, and it also drives
 * aiming and cannon-rate changes for MyPlayerGroup. A shot goes from IsPlayShotGun through
 * MyPlayerGroup.ShotGun and then out as a shoot message through the game manager. A scene change
 * runs from ChangeSence through the ChangeSceneTime and _changeSceneEndTime countdowns to
 * InvokeChangeSceneEnd, and change_scene_over_state tells that path to insert the competition
 * countdowns.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Game_Fish;

namespace Game_42000116
{

    public class GameUIManager_42000116 : MonoBehaviour
    {

        /// <summary>
        /// Prefab for the upper row. Awake instantiates it twice, for seats 2 and 3, and turns each
        /// copy 180 degrees about z.
        /// </summary>
        public GameObject Pre_PlayerGroup_Up;            // 武器
        /// <summary>
        /// Prefab for the lower row. Awake instantiates it twice, for seats 0 and 1, with no
        /// rotation.
        /// </summary>
        public GameObject Pre_PlayerGroup_Down;

        /// <summary>
        /// Start hides this warning. While IsYuZhenNote is true, IsPlayShotGun refuses to fire.
        /// </summary>
        public GameObject Obj_YuZhenNote;

        /// <summary>
        /// Shown by Update once no shooting action has happened for
        /// ConfigData.iClientNotOperateTipTimes seconds. It is hidden again in the first frame that
        /// IsShotAction becomes true.
        /// </summary>
        public GameObject Obj_ExitNote;

        /// <summary>
        /// Shows the whole seconds left before the idle countdown calls GameBase_QuitGame.
        /// </summary>
        public UILabel UILbl_ExitTime;

        /// <summary>
        /// 各座位的玩家面板
        /// </summary>
        [HideInInspector]
        public UIPlayerGroup_42000116[] PlayerGroups;
        public Transform Parent_GameUI;             // 用于放置各种UI的父节点
        public Transform Parent_FirstUI;               // 最顶层
        public Transform Parent_SecondUI;               // 功能用
        public Transform Parent_Fish;                // 鱼


        /// <summary>
        /// First phase of a scene change. ChangeSence sets it to 4, and Update counts it down and
        /// then starts the one-second _changeSceneEndTime phase.
        /// </summary>
        private float ChangeSceneTime;          // 目前的场景切换特效所用的时间
        /// <summary>
        /// Fire cooldown in seconds. IsPlayShotGun fires only when it is at or below zero, then
        /// sets it to 0.095, 0.17 or 1 depending on speed mode and whether the player had enough
        /// money.
        /// </summary>
        private float ShotGunIntervalTime;      //发炮间隔
        [HideInInspector]
        public float FishStopTime = 0;         // 鱼停住的剩余时间
        [HideInInspector]
        public uint FishStopID;                // 停止的鱼的ID


        /// <summary>
        /// InvokeChangeSceneEnd clears this list. CreateCircleFish looks for an entry whose fish ID
        /// matches the incoming message and removes it.
        /// </summary>
        private List<Fish_42000116> DeadRedFishList = new List<Fish_42000116>();       // 死亡的红波浪鱼



        [HideInInspector]
        public UIPlayerGroup_42000116 MyPlayerGroup;
        /// <summary>
        /// Unit vector from the gun centre to the cursor. RotationGun recomputes it only on frames
        /// where the cursor actually moved.
        /// </summary>
        private Vector3 MouseDiretion;          // 鼠标的方向

        /// <summary>
        /// RotationGun casts a ray from this camera through the cursor, and the gun does not turn
        /// while that ray hits a collider tagged "paozuo".
        /// </summary>
        public Camera UICamera;         // UI的摄像机
        public Camera FishCamera;       // 鱼的摄像机

        [HideInInspector]
        public bool IsAutoShot = false;                 // 是否是自动远
        [HideInInspector]
        public bool IsShotAction = false;                // 是否动作发射 ，是自动或者长按发射

        public CameraShake ShakeControl;                 //UI部分镜头抖动控制器

        public ChangeSceneControl_42000116 changeSceneControl;     //切换场景的控制器

        [HideInInspector]
        public bool IsLock = true;
        [HideInInspector]
        public bool IsCanLockFish = true;       // 是否允许锁定鱼
        [HideInInspector]
        public bool IsCanRotateGun = true;      // 是否允许旋转道具
        [HideInInspector]
        public bool IsCanChangeGunRate = true;      //是否能够切换枪的倍率
        [HideInInspector]
        public bool IsCanAutoUpdateScore = true;    // 是否可以自动刷新用户的分数，主要用于断线重连的时候，给予缓冲时间
        [HideInInspector]
        public bool IsCanUseLockFish = true;

        [HideInInspector]
        public FishGameUISettlement UI_Settlement;          // 结算对话框
        private int FishLayer = 30;
        /// <summary>
        /// The one loaded pop-up box, currently the competition panel. Opening a settlement,
        /// opening the competition panel or switching auto-fire on destroys it first, so a new box
        /// replaces the old one rather than stacking on it.
        /// </summary>
        private GameObject CurrentBoxObj;       // 当前的盒子

        [HideInInspector]
        public bool IsYuZhenNote = false;       // 是否有鱼阵注意提示
        [HideInInspector]
        public bool IsPressMouse = false;       // 目前鼠标按键是不是按下状态
        [HideInInspector]
        public bool IsCanShoop;      //是否能发炮
        /// <summary>
        /// Seconds left before automatic score refresh is switched back on. It is counted down only
        /// while IsCanAutoUpdateScore is false.
        /// </summary>
        private float _autoUpdateScoreCountDown;        //请求刷新分数的倒计时
        /// <summary>
        /// Seconds since the last shooting action. It grows in every input frame and is reset
        /// whenever IsShotAction is true.
        /// </summary>
        private float ShotTimeOut = 0.0f;       // 发炮超时计时器 文档0868 
        /// <summary>
        /// Seconds since the idle warning appeared. Zero means the warning is not running, and
        /// shooting resets it to zero.
        /// </summary>
        private float ExitTimeOut = 0.0f;       // 退出游戏超时计时器 文档0869


        /// <summary>
        /// Destroyed at the end of a scene change if it exists.
        /// </summary>
        private GameObject Obj_DingEffect;      // 定屏特效
        /// <summary>
        /// Cursor position last used for aiming. Because RotationGun re-aims only when the cursor
        /// differs from this value, a gun turned with the arrow keys keeps its angle until the
        /// mouse really moves.
        /// </summary>
        private Vector3 OldMouseVect;
        private Vector3 NewMouseVect;

        private bool IsJiaSuShot = false;       // 当前发炮是不是加速的

        [HideInInspector]
        public bool isSpeed = false;                 // 是否是加速  ，显示先不加速
        [HideInInspector]
        public int WuKon_Num = 0;                 // 无孔鱼的数量
        [HideInInspector]
        public int curBgIndex;       //背景切换专用参数
        [HideInInspector]
        public Vector3 Speed;
        //比赛开赛倒计时
        private int competition_start_count_down;
        [HideInInspector]
        public UICompetition_42000116 UI_Competition;
        /// <summary>
        /// Notice shown while waiting for a running competition to end. SetCompetitionNote toggles
        /// it, and WaitComOver fills in its countdown label.
        /// </summary>
        public GameObject Obj_CompetitionNote;
        /// <summary>
        /// In-round countdown label. Its active state also tells CompetitionStart that a round is
        /// already being counted, so a second start returns at once.
        /// </summary>
        public UILabel UILbl_CompetitionCountDown;
        /// <summary>
        /// Awake overwrites this with the button bar's competition button. InitEvent binds
        /// OnBtnCompetition to that button, not to the inspector value.
        /// </summary>
        public UIButton UIBtn_Competition;
        //比赛结束炸裂特效
        private ParticleSystem particle_coin_boom;
        /// <summary>
        /// Parent for the coin-burst particle that InitPartCoinBoom creates once.
        /// </summary>
        public Transform particle_coin_boom_parent;

        /// <summary>
        /// Pre-round panel created by WaitCompetitionCountDown if none exists. It is destroyed and
        /// nulled when the game state leaves competition or CompetitionBreakLine runs.
        /// </summary>
        private UICompetitionReward_42000116 ui_competition_reward;

        /// <summary>
        /// Prefab instantiated for ui_competition_reward.
        /// </summary>
        public GameObject competition_reward;
        /// <summary>
        /// Carries the ButtonHideOrShowControl_42000116 that reports and toggles whether the
        /// right-hand button group is hidden.
        /// </summary>
        public UIButton button_right;

        //左侧按钮缩放相关
        public GameObject left_btn_parent;
        public GameObject right_btn_parent;
        /// <summary>
        /// ClickLeftRetractBtn flips this on each click, which decides whether the retract or the
        /// expand tween plays on left_btn_parent.
        /// </summary>
        private bool is_retract_left_btn = false;       //是否缩回LEFT按钮
        /// <summary>
        /// PlayRetractParentAni reads this to choose between playing the button's rotation and
        /// position tweens forward or in reverse.
        /// </summary>
        private bool is_retract_right_btn = false;      //是否缩回right按钮


        //已经锁定过的鱼
        private Fish_42000116 last_lock_fish;

        [HideInInspector]
        public GameObject JS_GroupObject;                //大招

        [HideInInspector]
        public GameObject GameSet_GroupObject;          //设置
        [HideInInspector]
        public GameObject FishBase_GroupObject;         //图鉴
        [HideInInspector]
        public GameObject ShowBox_GroupObject;              //新手引导与声明

        /* 鱼潮切换前等待，类似黑场等效果存在时间 */
        internal bool _isChangeEndStart;    //是否开启计时器
        /// <summary>
        /// Second phase of a scene change, set to 1 second when ChangeSceneTime runs out. Update
        /// counts it down while _isChangeEndStart is set and calls InvokeChangeSceneEnd at zero.
        /// </summary>
        internal float _changeSceneEndTime;     //执行鱼潮切换前等待的时间参数

        /*切换鱼潮至比赛状态切换*/
        private GameState_42000116 change_scene_over_state = GameState_42000116.GameState_Init;

        /// <summary>
        /// 比赛倒计时60秒参数
        /// </summary>
        private int competition_count_down = 60;

        //获取比赛参数
        public GameState_42000116 ChangeSceneOverState
        {
            // This file only ever resets the state to GameState_Init. A value of
            // GameState_FishCompetition makes ChangeSence run the competition countdown first and
            // makes InvokeChangeSceneEnd enter competition instead of GameState_FishZhen.
            get { return change_scene_over_state; }
            set { change_scene_over_state = value; }
        }

        public void SetCompetitionStartCountDown(int _time)
        {
            // Seconds until a competition round starts. ChangeSence waits half of it, and
            // WaitCompetitionCountDown takes one off each second.
            this.competition_start_count_down = _time;
        }

        public int CompetitionCountDown
        {
            // Length of the in-round countdown in seconds. WaitCompetitionCountDown sets it to 60,
            // and it is zeroed when the competition is dropped.
            get { return competition_count_down; }
        }

        /// <summary>
        /// 特殊指定预加载的特效
        /// </summary>
        public Dictionary<string, UnityEngine.Object> Dic_Assets_Particle = new Dictionary<string, UnityEngine.Object>();

        /// <summary>
        /// 双重暴击声音源管理
        /// </summary>
        private List<AudioSource> double_hit_audio_source = new List<AudioSource>();

        /// <summary>
        /// Awake runs before any Start, so the seats, the button bar and UIBtn_Competition exist
        /// before Start binds events to them.
        /// </summary>
        protected void Awake()
        {
            //提示系统初始化
            InitPromptSystem();

            // Worked example for a 1920x1080 screen: the ratios are 1.690 and 1.6875, and the
            // second step gives Speed = (about 1.0015, 1, 0). On 1136x640 it comes out as exactly
            // (1, 1, 0).
            Speed = new Vector3(Screen.width / 1136.0f, Screen.height / 640.0f, 0).normalized;
            Speed = new Vector3(Speed.x / Speed.y, 1, 0);

            // The table always has four seats: indexes 0 and 1 in the lower row, and 2 and 3 in
            // the upper row.
            PlayerGroups = new UIPlayerGroup_42000116[4];

            // Lower row: seat 0 sits at x -290 and seat 1 at x 220.
            for (int i = 0; i < 2; i++)
            {
                float tmpPosX = 0;
                if (i == 0)
                {
                    tmpPosX = -290;
                }
                else if (i == 1)
                {
                    tmpPosX = 220;
                }

                var tmpObj = Instantiate(Pre_PlayerGroup_Down) as GameObject;
                // Setting parent keeps the world position. The local position, scale and rotation
                // are then written explicitly, so the prefab's own transform has no effect on
                // where the seat ends up.
                tmpObj.transform.parent = Parent_GameUI;
                tmpObj.transform.localPosition = new Vector3(tmpPosX, 0, 0);
                tmpObj.transform.localScale = Vector3.one;
                tmpObj.transform.localEulerAngles = Vector3.zero;
                // Object names Player_0 to Player_3 match the array index, which is also passed to
                // Init.
                tmpObj.name = "Player_" + i;

                PlayerGroups[i] = tmpObj.GetComponent<UIPlayerGroup_42000116>();
                PlayerGroups[i].Init(i);
            }

            // The loop runs i = 1 and then i = 0. Seat 3 is therefore created first, at x -290,
            // and seat 2 next, at x 220. Seat 2 shares seat 1's x and seat 3 shares seat 0's x,
            // with both upper seats turned 180 degrees.
            for (int i = 1; i >= 0; i--)
            {
                float tmpPosX = 0;
                if (i == 0)
                {
                    tmpPosX = 220;
                }
                else if (i == 1)
                {
                    tmpPosX = -290;
                }

                var tmpObj = Instantiate(Pre_PlayerGroup_Up) as GameObject;
                tmpObj.transform.parent = Parent_GameUI;
                tmpObj.transform.localPosition = new Vector3(tmpPosX, 0, 0);
                tmpObj.transform.localScale = Vector3.one;
                tmpObj.transform.localEulerAngles = new Vector3(0, 0, 180);
                tmpObj.name = "Player_" + (i + 2);

                PlayerGroups[(i + 2)] = tmpObj.GetComponent<UIPlayerGroup_42000116>();
                PlayerGroups[(i + 2)].Init((i + 2));
            }
            this.gameObject.AddComponent<GoldEffectManager_42000116>();
            this.gameObject.AddComponent<FishManager_42000116>();

            // Hands this class's settlement, auto-fire, speed and lock handlers to the shared
            // button bar under Parent_GameUI. The next call then hides the bar at once.
            FishGameButtonManager.Instance.ShowButtonUI(this.Parent_GameUI, JieSuanHandler, SetIsAutoShot, OnBtnSpeed, OnBtnLockFish, false);
            FishGameButtonManager.Instance.ShowOrHideButtonUI(false);

            // Must follow ShowButtonUI, which creates the button. Start's InitEvent relies on this
            // assignment when it binds the click.
            UIBtn_Competition = FishGameButtonManager.Instance.Button_Competition;

            gameObject.AddComponent<AssignDefaultFont>();
        }

        private void InitPromptSystem()
        {
        }

        /// <summary>
        /// InitEvent runs first because it needs UIBtn_Competition from Awake. The pools are filled
        /// before OptimizeInit attaches input and may show the newbie guide.
        /// </summary>
        protected void Start()
        {

            //事件注册
            InitEvent();

            // With fish-to-fish and bullet-to-bullet collisions off, overlapping fish or
            // overlapping bullets produce no contacts with each other.
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Fish"), LayerMask.NameToLayer("Fish"));
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Bullet"), LayerMask.NameToLayer("Bullet"));

            Obj_YuZhenNote.SetActive(false);
            Obj_ExitNote.SetActive(false);
            // InitAsset runs before the bullet, net, gold and number pools are filled.
            GamePoolManager_42000116.Instance.InitAsset();
            GamePoolManager_42000116.Instance.InitBulletPool();
            GamePoolManager_42000116.Instance.InitNetPool();
            GamePoolManager_42000116.Instance.InitMoneyGoldPool();
            GamePoolManager_42000116.Instance.InitMoneyNumPool();

            OptimizeInit();
        }

        void InitEvent()
        {
            EventDelegate.Set(UIBtn_Competition.onClick, OnBtnCompetition);

        }

        /// <summary>
        /// 鱼场切换行为处理
        /// </summary>
        protected void Update()
        {


            // Example of the timing: ChangeSence sets 4 seconds. At 60 fps, about 240 frames each
            // call CreateYuZhenFishAhead. The frame that crosses zero starts the one-second second
            // phase, which keeps calling it, and only then does InvokeChangeSceneEnd run, about 5
            // seconds after the change started.
            if (ChangeSceneTime > 0)
            {
                ChangeSceneTime -= Time.deltaTime;
                m_GameManager.CreateYuZhenFishAhead();
                if (ChangeSceneTime <= 0)
                {
                    _isChangeEndStart = true;
                    _changeSceneEndTime = 1;
                }
            }
            /* 如果还在等待之中，等待时间结束，执行切换场景 */
            if (_isChangeEndStart)
            {
                _changeSceneEndTime -= Time.deltaTime;
                m_GameManager.CreateYuZhenFishAhead();
                if (_changeSceneEndTime <= 0)
                {
                    _isChangeEndStart = false;
                    InvokeChangeSceneEnd();
                }
            }
            if (FishStopTime > 0)
            {
                FishStopTime -= Time.deltaTime;
            }

            // Any release of button 0 or 1 ends a press, including one set by SetIsPressMouse from
            // touch input.
            if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
            {
                IsPressMouse = false;
            }

            // The game manager's PaoDianLeftTime is ticked down here, so it only advances while
            // this component updates.
            if (m_GameManager.PaoDianLeftTime > 0)
            {
                m_GameManager.PaoDianLeftTime -= Time.deltaTime;
            }
            if (ShotGunIntervalTime > 0)
            {
                ShotGunIntervalTime -= Time.deltaTime;
            }
            // Everything below reads ConfigData, including the idle limits and the cannon lists.
            // Input is ignored until the configuration has arrived and a seat is assigned.
            if (MyPlayerGroup != null && m_GameManager.HasReceiveConfigData)
            {
                // Escape first unlocks any followed fish and then hands over to the button bar's
                // return handler.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    //按下退出  ，先完成现行的组件功能
                    if (MyPlayerGroup.FollowTargetFish != null)
                    {
                        Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
                    }
                    FishGameButtonManager.Instance.ReturnBtnClickHandler();
                }

                IsShotAction = IsPressMouse || IsAutoShot;

                ShotTimeOut += Time.deltaTime;


                if (IsShotAction)
                {
                    ShotTimeOut = 0.0f;

                    // The warning is hidden only if the exit countdown was running. ExitTimeOut is
                    // then zeroed so the next idle period starts from scratch.
                    if (ExitTimeOut > 0)
                    {
                        Obj_ExitNote.SetActive(false);
                    }
                    // 取消退出钩子
                    ExitTimeOut = 0.0f;
                }

                // Example with iClientNotOperateTipTimes 60 and iClientExitTimes 10. After 60 idle
                // seconds the warning appears in that frame. ExitTimeOut then grows while
                // ShotTimeOut keeps growing too, so this branch stays active until a shot happens.
                if (ShotTimeOut >= m_GameManager.ConfigData.iClientNotOperateTipTimes)
                {
                    // 如果超过 ClientNotOperateTipTimes 时间没有操作 ，弹出提示弹出一个 Obj_ExitNote
                    // 在Obj_ExitNote中显示剩余的退出倒计时
                    if (ExitTimeOut <= 0)
                    {
                        ExitTimeOut = 0.0f;
                        Obj_ExitNote.SetActive(true);
                    }
                    // 在抛弹出框后设置退出计时器
                    ExitTimeOut += Time.deltaTime;

                    // The cast truncates the elapsed time. ExitTimeOut 3.7 gives 10 - 3 = 7 on the
                    // label, and the game quits in the frame ExitTimeOut reaches 10.0.
                    int iClientExitTimes = m_GameManager.ConfigData.iClientExitTimes - (int)ExitTimeOut;

                    if (iClientExitTimes <= 0)
                    {
                        //倒计时结束，退出游戏
                        m_GameManager.GameBase_QuitGame();
                        // Returning here skips aiming, firing and rate changes in the frame the
                        // game quits.
                        return;
                    }
                    else
                    {
                        UILbl_ExitTime.text = iClientExitTimes.ToString();
                    }
                }

                // Aiming runs every frame before firing, so a shot in this frame uses the angle
                // just set.
                RotationGun();

                if (IsShotAction)
                {
                    IsPlayShotGun();
                }

                // A downward wheel, comma, minus or PageDown lowers the level, wrapping at the
                // bottom. The else-if means a down input wins when both directions arrive in one
                // frame.
                if (Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKeyDown(KeyCode.Comma) || Input.GetKeyDown(KeyCode.Minus)
                    || Input.GetKeyDown(KeyCode.PageDown))   //下
                {
                    //鼠标滚轮向前，切换的洗
                    ChangGunCode(true);
                }
                else if (Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetKeyDown(KeyCode.Period) ||
                    Input.GetKeyDown(KeyCode.Equals) ||
                    Input.GetKeyDown(KeyCode.PageUp))//上
                {
                    //鼠标滚轮向后，则切换上
                    ChangGunCode(false);
                }

                //方便调试 ， 快捷键测试当前鱼雷倍率
                if (Input.GetKeyDown(KeyCode.Home))
                {
                    // Home jumps to the highest level and End to level 0. Both skip
                    // IsCanChangeGunRate and the rate-change sound.
                    m_GameManager.MyGunLevel = (byte)(m_GameManager.ConfigData.nCannonLevelValSize - 1);
                    MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel]);
                }
                else if (Input.GetKeyDown(KeyCode.End))
                {
                    m_GameManager.MyGunLevel = 0;
                    MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel]);
                }
            }


            //等待一段时间，刷新一次金额
            if (!IsCanAutoUpdateScore)
            {
                // Runs outside the config guard, so the refresh delay counts down even before a
                // seat is assigned.
                _autoUpdateScoreCountDown -= Time.deltaTime;
                if (_autoUpdateScoreCountDown <= 0)
                {
                    EnableAutoUpdateScore(true);
                }
            }

        }

        public void RotationGun()
        {
            // When the gun is following a fish, this method leaves its angle alone. Otherwise the
            // arrow keys take priority over the mouse.
            if (!IsCanRotateGun)
            {
                return;
            }


            //*** 移动的部分

            Ray ray = ((Component)this.UICamera).GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // The ray is limited to 1100 units. While the cursor is over a collider tagged
            // "paozuo", the gun is not turned this frame.
            if (Physics.Raycast(ray, out hit, 1100) && hit.transform.tag == "paozuo")
            {
                return;
            }

            if (MyPlayerGroup.FollowTargetFish == null) //没有锁定
            {
                if (Input.GetKey(KeyCode.LeftArrow))
                {
                    // 左键旋转炮台

                    float paopaoAngle = MyPlayerGroup.Parent_Gun.localEulerAngles.z;
                    // Turns at 40 degrees per second. Left raises the z angle and right lowers it.
                    paopaoAngle += Time.deltaTime * 40;
                    // localEulerAngles.z reads back in 0 to 360, so the allowed arc is up to 90 on
                    // one side and from 270 on the other. Example with 0.016 s frames: 89.7
                    // becomes 90.34, which is rejected, so the gun stops. From 0, turning right
                    // gives -0.64, which is still inside -5 and is stored and reported again as
                    // 359.36.
                    if ((paopaoAngle >= -5 && paopaoAngle <= 90) || (paopaoAngle >= 270 && paopaoAngle <= 365))
                    {
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, paopaoAngle);
                    }
                }
                else if (Input.GetKey(KeyCode.RightArrow))
                {
                    // 右键旋转炮台

                    float paopaoAngle = MyPlayerGroup.Parent_Gun.localEulerAngles.z;
                    paopaoAngle -= Time.deltaTime * 40;
                    if ((paopaoAngle >= -5 && paopaoAngle <= 90) || (paopaoAngle >= 270 && paopaoAngle <= 365))
                    {
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, paopaoAngle);
                    }
                }
                else
                {
                    //鼠标控制炮口方向=====

                    NewMouseVect = Input.mousePosition;
                    // Ignores cursor positions outside the screen, and skips the work when the
                    // cursor has not moved since the last aim.
                    if (NewMouseVect.x >= 0 && NewMouseVect.x <= Screen.width && NewMouseVect.y >= 0 && NewMouseVect.y <= Screen.height &&
                    !NewMouseVect.Equals(OldMouseVect)) //不让它接受值有误的鼠标
                    {
                        OldMouseVect = NewMouseVect;
                        // Converts the cursor into the same space as LocalTransCenterPos. The z is
                        // copied so the direction is purely in the x-y plane.
                        Vector3 nowMousePoint = m_GameManager.ScreenPointToRealPoint2(Input.mousePosition.x, Input.mousePosition.y, 0);
                        MouseDiretion = (nowMousePoint - new Vector3(MyPlayerGroup.LocalTransCenterPos.x, MyPlayerGroup.LocalTransCenterPos.y, nowMousePoint.z)).normalized;

                        // Vector3.Angle is unsigned, 0 to 180. A cursor straight above the gun
                        // gives 90, so z is 0. A cursor to the right gives 0, so z is -90.
                        // Directions mirrored below the gun give the same angle as those above.
                        float degAngle = Vector3.Angle(MouseDiretion, Vector3.right);

                        //输出炮  的位置
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, degAngle - 90);
                    }
                }
            }

        }

        /// <summary>
        /// 切换枪支倍率
        /// true 减
        /// false 加
        /// </summary>
        /// <param name="UpOrDown"></param>
        public void ChangGunCode(bool UpOrDown)
        {
            // true steps down and false steps up, each wrapping around. With nCannonLevelValSize
            // 5, stepping down from 0 gives 4 and stepping up from 4 gives 0. Each change then
            // passes the level's value and display number to the seat.
            if (!IsCanChangeGunRate)
            {
                return;
            }

            // The sound plays on every accepted change, before the level moves.
            AudioManager_42000116.Instance.PlayChangeGunRate();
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
                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel]);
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
                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel]);
            }
        }

        /// <summary>
        /// 长按时的发炮的周期行为
        /// </summary>
        public void IsPlayShotGun()
        {
            // A shot needs three things: firing enabled, the game not in GameState_Jiesuan (which
            // ChangeSence sets during a scene change), and no formation warning.
            if (IsCanShoop && (m_GameManager.CurrentGameState != GameState_42000116.GameState_Jiesuan) && !IsYuZhenNote)
            {
                if (ShotGunIntervalTime <= 0)
                {
                    // Firing is allowed when the balance covers the current level's value, or when
                    // the seat is free.
                    if (MyPlayerGroup.UserInfo.iMoney >= m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel] || MyPlayerGroup.IsFree)
                    {
                        // At the on-screen bullet cap nothing happens and the cooldown is not
                        // reset, so the shot is retried the next frame.
                        if (MyPlayerGroup.BulletShotNotDestroyCount < m_GameManager.ConfigData.nBulletCountInSereen)
                        {

                            // IDs cycle from 1 to 60001. When the counter holds 60001 it is set to
                            // 0 and then incremented to 1. The same ID is used for the local
                            // bullet and the message.
                            if (GameManager_42000116.Instance.BulletIDControl > 60000)
                            {
                                GameManager_42000116.Instance.BulletIDControl = 0;
                            }
                            GameManager_42000116.Instance.BulletIDControl++;

                            // The status is read once, so the sound, the interval choice and the
                            // message all see the same value.
                            int _gunStatus = MyPlayerGroup.gunStatus;

                            //播放发射音效
                            AudioManager_42000116.Instance.PlayShotGun(_gunStatus);
                            //自己开炮,
                            MyPlayerGroup.ShotGun(m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel],
                                GameManager_42000116.Instance.BulletIDControl,
                                m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel],
                                MyPlayerGroup.Parent_Gun.localRotation.eulerAngles.z, false, 0, -1);
                            //设置发炮间隔，加速能够缩短发炮间隔
                            if (isSpeed && _gunStatus != 2)
                            {
                                ShotGunIntervalTime = 0.095f;
                            }
                            else
                            {
                                ShotGunIntervalTime = 0.17f;
                            }

                            //发送子弹射出消息
                            CMD_C_UserShoot msg = new CMD_C_UserShoot();
                            msg.byCannonLevelIndex = (byte)m_GameManager.MyGunLevel;
                            msg.dwBulletID = GameManager_42000116.Instance.BulletIDControl;
                            // The angle is sent in tenths of a degree. For example, 37.26 becomes
                            // 373, and 0 to 360 degrees fits easily in a short.
                            msg.fAngle = (short)Mathf.RoundToInt(MyPlayerGroup.Parent_Gun.localRotation.eulerAngles.z * 10.0f);
                            msg.btCurCannonType = (byte)_gunStatus;
                            m_GameManager.SendGameData(msg, 180, 268435457);
                        }
                    }
                    else
                    {
                        // Without enough money, the next try waits a full second, a short notice
                        // is shown, and auto-fire is switched off through the button bar.
                        ShotGunIntervalTime = 1;
                        TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("GameFishMoneyNotEnough"), 0.5f);
                        //当前金币不足时停止发射子弹
                        FishGameButtonManager.Instance.AutoChangeHandler(false);
                    }

                }
            }
        }

        public void Send_LockFish(bool isLock, uint fishID, Fish_42000116 lockFish = null)
        {
            //  文档5-0877 	【请求】锁定、解锁
            CMD_C_LockFish msg = new CMD_C_LockFish();
            // The seat's target is updated locally before the message goes out. Every unlock call
            // in this file passes null, which clears the target.
            MyPlayerGroup.SetLockFish(lockFish);
            // 1 requests a lock and 0 an unlock, for the given fish ID.
            msg.btLock = isLock ? (byte)1 : (byte)0;
            msg.dwFishID = fishID;
            m_GameManager.SendGameData(msg, 180, 268435465);
        }
        private void InvokeChangeSceneEnd()
        {
            // Enters GameState_FishZhen unless a competition is pending. In that case the stored
            // competition state is entered instead.
            if (change_scene_over_state != GameState_42000116.GameState_FishCompetition)
            {
                m_GameManager.CurrentGameState = GameState_42000116.GameState_FishZhen;
            }
            else
            {
                m_GameManager.CurrentGameState = change_scene_over_state;
            }
            // Clears the freeze, formation and red-fish state left over from the old scene before
            // new fish are loaded.
            FishStopID = 0;
            FishStopTime = 0;
            if (Obj_DingEffect != null)
            {
                Destroy(Obj_DingEffect);
            }
            WuKon_Num = 0;
            DeadRedFishList.Clear();

            AudioManager_42000116.Instance.PlayBGMusic(curBgIndex);

            // LoadFishXml runs as a coroutine, so the formation restart and the scene-end visuals
            // below run before it finishes.
            StartCoroutine(m_GameManager.LoadFishXml(0));

            //切场景结束后的数据协议，文档 5-0876
            m_GameManager.CreateYuZhenFishRestAndStart();
            changeSceneControl.ChangeSceneEnd(curBgIndex);
            // Unused assets are unloaded and a collection is forced after the old scene's
            // references have been dropped.
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        /// <summary>
        /// 切换场景处理
        /// </summary>
        /// <param name="imgIndex"></param>
        /// <returns></returns>
        public IEnumerator ChangeSence(int imgIndex, Action _action = null)
        {
            // With a competition pending, the countdown coroutine starts in parallel and the
            // change itself waits half the start countdown. That division is on integers, so 9
            // seconds waits 4.
            if (change_scene_over_state == GameState_42000116.GameState_FishCompetition)
            {
                StartCoroutine(WaitCompetitionCountDown());
                yield return new WaitForSeconds(competition_start_count_down / 2);
            }
            if (_action != null)
            {
                // The caller's action runs after any competition wait and before the scene change
                // begins.
                _action();
            }
            curBgIndex = imgIndex;
            changeSceneControl.ChangeSceneStart(imgIndex);
            FishManager_42000116.Instance.ChangeSceneFishHandler(false);
            // Setting GameState_Jiesuan stops IsPlayShotGun from firing for the whole change.
            GameManager_42000116.Instance.CurrentGameState = GameState_42000116.GameState_Jiesuan;
            // Hands the rest of the change to Update's two countdowns, which end in
            // InvokeChangeSceneEnd.
            ChangeSceneTime = 4;
            // Background track 5 plays during the change. InvokeChangeSceneEnd switches to the
            // track for curBgIndex.
            AudioManager_42000116.Instance.PlayBGMusic(5);
            yield return null;
        }

        /// <summary>
        /// 下载鱼局背景图片
        /// </summary>
        /// <param name="imgIndex"></param>
        /// <returns></returns>
        public IEnumerator DownLoadBackgroundIMG(int imgIndex)
        {
            curBgIndex = imgIndex;
            // The background is shown only after the load coroutine has finished.
            yield return StartCoroutine(changeSceneControl.LoadSceneBG(curBgIndex));
            changeSceneControl.ShowSceneBg(curBgIndex);
        }

        /// <summary>
        /// 生成有鱼阵
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="depth"></param>
        public IEnumerator CreaterCircleFish_YuZhen(CMD_S_FishSpecialTrace2 msg, int depth, List<uint> FishID, int rotateAngle, float aheadTime = 0)
        {
            // Every fish in the formation starts at this centre point. Its second point lies on
            // the ring around it.
            Vector3 centerPoint = m_GameManager.ScreenPointToRealPoint(msg.nCenterPX, (msg.nCenterPY), true);

            FishPoint point0 = new FishPoint();
            point0.MovePoint = centerPoint;
            point0.MoveSpeed = msg.nSpead * 0.01f;

            // When there is lead time, fish are held unready as they spawn and released one ring
            // at a time.
            bool tmpTag = aheadTime > 0 ? true : false;

            //生成各个圆圈
            for (int i = 0; i < msg.btTotalCircleCount; i++)
            {
                // A zero count skips every ring, which also avoids dividing by zero below.
                if (msg.nFishCountEveryCircle == 0)
                {
                    continue;
                }

                // Rotates the leftward start direction about z by rotateAngle. For example, 90
                // gives (0, -1, 0).
                Vector3 beginDirect = Quaternion.AngleAxis(rotateAngle, Vector3.forward) * Vector3.left;
                // Even spacing around the ring: 8 fish give 45 degrees each.
                float angle = 360.0f / msg.nFishCountEveryCircle;

                List<Fish_42000116> tmpFishList = new List<Fish_42000116>();
                //生成每一个圆圈中的鱼 按暂时规定都是2个点
                for (int j = 0; j < msg.nFishCountEveryCircle; j++)
                {
                    List<FishPoint> fishPointList = new List<FishPoint>();
                    fishPointList.Add(point0);
                    //现根据FishPoint的数量来规划points
                    float degAngle = angle * j * Mathf.Deg2Rad;
                    float sinDegAngle = Mathf.Sin(degAngle);
                    float cosDegAngle = Mathf.Cos(degAngle);

                    // A standard 2D rotation of beginDirect by j times the spacing. With (-1, 0)
                    // and 90 degrees, x = 0 and y = -1.
                    Vector3 newDirect = new Vector3(((beginDirect.x * cosDegAngle) - (beginDirect.y * sinDegAngle)),
                        ((beginDirect.x * sinDegAngle) + (beginDirect.y * cosDegAngle)), beginDirect.z);

                    // The target point is 10 units out from the centre, so each fish travels
                    // outward along its spoke.
                    Vector3 newPoint = (newDirect * 10) + centerPoint;

                    FishPoint point1 = new FishPoint();
                    point1.MovePoint = newPoint;
                    point1.MoveSpeed = msg.nSpead * 0.01f;

                    //现在是2个点
                    fishPointList.Add(point1);

                    // FishID must hold at least btTotalCircleCount times nFishCountEveryCircle
                    // entries, or the lookup below throws. For example, ring 1 with 6 fish per
                    // ring and j = 2 reads index 8.
                    CMD_S_FishTrace FishData = new CMD_S_FishTrace();
                    // IDs come from FishID by position across all rings, so each ring takes its
                    // own run of nFishCountEveryCircle entries.
                    FishData.dwFishID = FishID[(i * msg.nFishCountEveryCircle) + j];
                    FishData.btFishKind = msg.btFishKind;
                    FishData.FishKindGroup1 = 0;
                    FishData.FishKindGroup2 = 0;
                    FishData.FishKindGroup3 = 0;
                    FishData.FishKindGroup4 = 0;
                    // The initial count of 2 matches the two points in fishPointList.
                    FishData.nInitCount = 2;

                    // When reconnecting inside a formation, no fish are created, but the loop
                    // still runs its lead-time waits.
                    if (!m_GameManager.isReconnectInYuZhen)
                    {

                        Fish_42000116 tmpFish = FishManager_42000116.Instance.CreateFish(FishData, fishPointList, depth, true, true, true, false);
                        if (tmpFish && tmpTag)
                        {
                            tmpFish.YuZhenUnReady();
                            tmpFishList.Add(tmpFish);
                        }
                    }

                    // Each fish uses up 0.05 seconds of lead time. With 0.12, the values go 0.12,
                    // 0.07, 0.02, then -0.03, so only three waits happen. tmpTag is fixed at the
                    // start, so later fish are still held unready.
                    if (aheadTime > 0)
                    {
                        aheadTime -= 0.05f;
                        yield return new WaitForSeconds(0.05f);
                    }
                }

                // The whole ring is released together, so its fish start moving at the same
                // moment.
                if (!m_GameManager.isReconnectInYuZhen)
                {
                    int tmpCount = tmpFishList.Count;
                    for (int k = 0; k < tmpCount; k++)
                    {
                        tmpFishList[k].YuZhenReady();
                    }
                }
                // Waits one frame between rings even when there is no lead time.
                yield return null;
            }
        }

        /// <summary>
        /// 生成非鱼阵的鱼潮行为
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public IEnumerator CreateCircleFish(CMD_S_FishSpecialTrace2 msg, int depth)
        {
            Fish_42000116 redFish = DeadRedFishList.Find(item => item.FishData.dwFishID == msg.dwFishID);

            int tempCount = 0;
            while (redFish != null)
            {
                if (tempCount > 20)
                {
                    break;
                }
                tempCount++;
                yield return new WaitForSeconds(0.1f);
            }
            DeadRedFishList.Remove(redFish);


            Vector3 centerPoint = m_GameManager.ScreenPointToRealPoint(msg.nCenterPX, (msg.nCenterPY), true);

            // Pause between rings by fish kind: 1.2 seconds for kinds up to 4, 1.5 for kinds 5 to
            // 8, and 2.0 for everything else.
            float waitTime = 2.0f;
            if (msg.btFishKind <= 4)
            {
                waitTime = 1.2f;
            }
            else if (msg.btFishKind > 4 && msg.btFishKind <= 8)
            {
                waitTime = 1.5f;
            }

            FishPoint point0 = new FishPoint();
            point0.MovePoint = centerPoint;
            point0.MoveSpeed = msg.nSpead * 0.01f;

            //生成各个圆圈
            for (int i = 0; i < msg.btTotalCircleCount; i++)
            {
                if (msg.nFishCountEveryCircle == 0)
                {
                    continue;
                }

                Vector3 beginDirect = Vector3.left;
                // The state is checked before each ring. Once the game leaves GameState_FishZhen,
                // the remaining rings are skipped with no pause.
                if (m_GameManager.CurrentGameState == GameState_42000116.GameState_FishZhen)
                {
                    float angle = 360 / msg.nFishCountEveryCircle;
                    //生成每一个圆圈中的鱼 按暂时规定都是2个点
                    for (int j = 0; j < msg.nFishCountEveryCircle; j++)
                    {
                        List<FishPoint> fishPointList = new List<FishPoint>();
                        fishPointList.Add(point0);
                        //现根据FishPoint的数量来规划points
                        float degAngle = angle * j * Mathf.Deg2Rad;
                        float sinDegAngle = Mathf.Sin(degAngle);
                        float cosDegAngle = Mathf.Cos(degAngle);

                        Vector3 newDirect = new Vector3(((beginDirect.x * cosDegAngle) - (beginDirect.y * sinDegAngle)),
                            ((beginDirect.x * sinDegAngle) + (beginDirect.y * cosDegAngle)), beginDirect.z);

                        Vector3 newPoint = (newDirect * 10) + centerPoint;

                        FishPoint point1 = new FishPoint();
                        point1.MovePoint = newPoint;
                        point1.MoveSpeed = msg.nSpead * 0.01f;

                        //现在是2个点
                        fishPointList.Add(point1);

                        CMD_S_FishTrace FishData = new CMD_S_FishTrace();
                        // IDs are sequential across rings. With start ID 1000, 6 fish per ring,
                        // ring 1 and j = 2, the ID is 1008.
                        FishData.dwFishID = (uint)(msg.dwStartFishID + (i * msg.nFishCountEveryCircle) + j);
                        // The one fish whose ID equals dwRedFishID is created as kind 21 and
                        // carries the message's kind in FishKindGroup1. All the others use the
                        // message's kind directly.
                        if (FishData.dwFishID == msg.dwRedFishID)
                        {
                            FishData.btFishKind = 21;
                            FishData.FishKindGroup1 = msg.btFishKind;
                            FishData.FishKindGroup2 = 0;
                        }
                        else
                        {
                            FishData.btFishKind = msg.btFishKind;
                            FishData.FishKindGroup1 = 0;
                            FishData.FishKindGroup2 = 0;
                        }
                        FishData.nInitCount = 2;

                        FishManager_42000116.Instance.CreateFish(FishData, fishPointList, depth, true, true, false, false);
                    }
                    yield return new WaitForSeconds(waitTime);
                }
            }
        }



        /// <summary>
        /// 产生特殊鱼组中的单条成员
        /// </summary>
        /// <param name="specialTrace"></param>
        /// <param name="pointsList"></param>
        /// <param name="depth"></param>
        public void CreateSpecialFish(CMD_S_FishSpecialTrace1 specialTrace, List<FishPoint> pointsList, int depth)
        {
            // Two points are needed to get the group's direction. With fewer, an error is logged
            // and no fish are made.
            if (pointsList.Count < 2)
            {
                Debug.LogError("CreateSpecialFish  pointsList.Count:" + pointsList.Count);
                return;
            }
            // Points from the second path point back toward the first, which is the direction
            // opposite to travel.
            Vector3 directVect = (pointsList[0].MovePoint - pointsList[1].MovePoint).normalized;

            for (uint i = 0; i < specialTrace.nFishCount; i++)
            {
                CMD_S_FishTrace fishTrace = new CMD_S_FishTrace();
                fishTrace.btFishKind = specialTrace.btFishKind;
                fishTrace.dwFishID = specialTrace.dwStartFishID + i;
                fishTrace.nInitCount = (short)pointsList.Count;
                // A new list is made for each fish, so inserting a start point leaves pointsList
                // unchanged for the next fish.
                List<FishPoint> newPointList = new List<FishPoint>(pointsList);

                // Fish 0 uses the path as given. Fish i gets an extra starting point i times
                // nFishDistance behind the first point. With a path from (0,0) to (10,0), a
                // distance of 2 and i = 3, that point is (-6, 0), so the group reaches the path in
                // a line.
                if (i != 0)
                {
                    FishPoint newPoint0 = new FishPoint();
                    newPoint0.MovePoint = (directVect * specialTrace.nFishDistance * i) + pointsList[0].MovePoint;
                    newPoint0.MoveSpeed = pointsList[0].MoveSpeed;

                    newPointList.Insert(0, newPoint0);
                }

                FishManager_42000116.Instance.CreateFish(fishTrace, newPointList, depth, true, true, false, false);
            }
        }


        /// <summary>
        /// Switching auto-fire off changes only the flag. Switching it on closes an open settlement
        /// and stops there, or else destroys the current box.
        /// </summary>
        private void SetIsAutoShot(bool isSetAutoShot)
        {
            IsAutoShot = isSetAutoShot;

            if (!IsAutoShot) return;

            if (this.UI_Settlement != null)
            {
                UI_Settlement.OnBtnClose();
                return;
            }
            if (CurrentBoxObj != null)
            {
                Destroy(CurrentBoxObj);
            }
        }


        private void JieSuanHandler(FishGameUISettlement settlement)
        {

            // If a settlement is already open, this press closes it and discards the dialog just
            // passed in.
            if (this.UI_Settlement != null)
            {
                UI_Settlement.OnBtnClose();
                Destroy(settlement.gameObject);
                return;
            }
            if (CurrentBoxObj != null)
            {
                Destroy(CurrentBoxObj);
            }
            // Any followed fish is unlocked before the settlement opens.
            if (MyPlayerGroup.FollowTargetFish != null)
            {
                Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
            }
            // Places the dialog under the function layer at the origin and unscaled, stores it,
            // then requests the settlement data.
            settlement.transform.parent = Parent_SecondUI;
            settlement.transform.localPosition = Vector3.zero;
            settlement.transform.localScale = Vector3.one;

            UI_Settlement = settlement;

            Debug.Log("请求结算信息 time:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            m_GameManager.SendGameData(180, 268435459);
        }

        /// <summary>
        /// 新加特殊的是否锁定按钮的按键事件的控制
        /// </summary>
        /// <param name="IsCanLock"></param>
        public void OnBtnLockFish(bool IsCanLock)
        {
            // Turning locking off also releases the current target through an unlock message.
            IsCanLockFish = IsCanLock;
            if (!IsCanLockFish)
            {
                if (MyPlayerGroup.FollowTargetFish != null)
                {
                    Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
                }
            }
        }

        private void OnBtnSpeed(bool isSpeed)
        {
            // The flag is stored in every case. The gun status (1 for speed, 0 for normal) is
            // changed and sent only for a seat that is not free.
            this.isSpeed = isSpeed;
            if (MyPlayerGroup)
            {
                if (!MyPlayerGroup.IsFree)
                {
                    int gunState = isSpeed ? 1 : 0;
                    MyPlayerGroup.ChangeGunStatus(gunState);
                    ChangeGunToServer(gunState);
                    AudioManager_42000116.Instance.PlaySwitchGunSpeed();
                }
            }
        }

        public void ChangeGunToServer(int gunStatus)
        {
            // Tells the server the local seat's chair, taken from MyUserInfo.iDeskStation, and the
            // new cannon status.
            CMD_C_CannonChanged msg = new CMD_C_CannonChanged();
            msg.btChairID = (byte)GameManager_42000116.Instance.MyUserInfo.iDeskStation;
            msg.btCurCannonType = (byte)gunStatus;
            GameManager_42000116.Instance.SendGameData(msg, 180, 268435506);
        }

        #region 一系列封装好的外部调用的功能

        /// <summary>
        /// 关闭发炮动作
        /// </summary>
        public void DisableShotGun()
        {
            // Auto-fire is also switched off through the button bar, so firing does not resume
            // until it is switched on again.
            IsCanShoop = false;
            FishGameButtonManager.Instance.AutoChangeHandler(false);
        }

        /// <summary>
        /// 启用发炮动作
        /// </summary>
        public void EnableShotGun()
        {
            IsCanShoop = true;
        }

        /// <summary>
        /// 禁止修改炸弹倍率
        /// </summary>
        public void DisableChangeGunRate()
        {
            IsCanChangeGunRate = false;
        }

        /// <summary>
        /// 启动修改炸弹倍率
        /// </summary>
        public void EnableChangeGunRate()
        {
            IsCanChangeGunRate = true;
        }

        /// <summary>
        /// 关闭自动刷新分数的标记（当前不做处理）
        /// </summary>
        /// <param name="countDown"></param>
        public void DisableAutoUpdateScore(float countDown)
        {
        }

        /// <summary>
        /// 开启自动刷新分数的标记
        /// </summary>
        /// <param name="isRequestUpdateScore">是否马上请求刷新的分数</param>
        public void EnableAutoUpdateScore(bool isRequestUpdateScore = false)
        {
            // The default call only sets the flag. Passing true also sends a score refresh request
            // at once.
            IsCanAutoUpdateScore = true;
            if (isRequestUpdateScore)
            {
                GameManager_42000116.Instance.SendGameData(180, 268435461);
            }
        }

        /// <summary>
        /// 禁止使用锁定功能
        /// </summary>
        public void DisableCanUseLockFish()
        {
            // Releases any current target along with blocking further use.
            IsCanUseLockFish = false;
            if (MyPlayerGroup.FollowTargetFish != null)
            {
                Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
            }
        }

        /// <summary>
        /// 解禁鱼锁定功能
        /// </summary>
        public void EnableCanUseLockFish()
        {
            IsCanUseLockFish = true;
        }

        /// <summary>
        /// 重连时，调用这个方法首先解禁掉之前禁掉的功能
        /// </summary>
        public void ReconnectInit()
        {
            // Re-enables rate changes, firing, score refresh (without requesting one), locking and
            // gun rotation, then resets the button bar.
            EnableChangeGunRate();
            EnableShotGun();
            EnableAutoUpdateScore();
            EnableCanUseLockFish();
            IsCanRotateGun = true;

            //按钮UI初始化
            FishGameButtonManager.Instance.InitButtonUI();
        }

        #endregion

        /// <summary>
        /// 打开或关闭比赛面板
        /// </summary>
        public void OnBtnCompetition()
        {
            // The button acts as a toggle. An open panel is closed, and otherwise any other box is
            // destroyed before loading.
            if (UI_Competition != null)
            {
                UI_Competition.DestroyGameObject();
                return;
            }
            if (CurrentBoxObj != null)
            {
                Destroy(CurrentBoxObj);
            }
            StartCoroutine(CompetitionLoad());
        }

        IEnumerator CompetitionLoad()
        {
            // The bundle is built from the unpacked file bytes. The coroutine waits on the
            // creation request before reading assetBundle from it.
            var ie = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(42000116u, true, "/Prefab/NGUI/Fish_Competition.u3d"));

            yield return ie;
            AssetBundle bundle = ie.assetBundle;
            CurrentBoxObj = Instantiate(bundle.Load("Fish_Competition")) as GameObject;
            CurrentBoxObj.transform.parent = Parent_SecondUI;
            CurrentBoxObj.transform.localPosition = Vector3.zero;
            CurrentBoxObj.transform.localScale = Vector3.one;
            UI_Competition = CurrentBoxObj.GetComponent<UICompetition_42000116>();
            // The panel receives the bundle, which this method does not unload. Auto-fire is then
            // switched off while the panel is open.
            UI_Competition.assetBundle = bundle;
            FishGameButtonManager.Instance.AutoChangeHandler(false);
        }

        public void CompetitionRule(CMD_S_CompetitionRule _rule)
        {
            // The button shows only when iIsOpen is exactly 1.
            UIBtn_Competition.gameObject.SetActive(_rule.iIsOpen == 1 ? true : false);
            LeftButtonLayout();
            // The rule is kept as static data on the panel class, so an open panel can refresh
            // from it and WaitComOver can read it.
            UICompetition_42000116.CompetitionRuleData = _rule;
            if (UI_Competition != null)
            {
                UI_Competition.RefreshUI();
            }
            // A positive iWaitComOverTime means a competition is already running, so the wait
            // notice and its countdown are shown.
            SetCompetitionNote(_rule.iWaitComOverTime > 0);
        }

        public void InitCompetitionParticle(AssetBundle _asset)
        {
            List<string> _names = new List<string>();
            _names.Add("Particle_CoinBoom_Big");
            _names.Add("Particle_CoinBoom");

            // Dictionary.Add rejects existing keys, so a second call throws. Unload(false) keeps
            // the loaded prefabs usable after the bundle is released.
            for (int i = 0; i < _names.Count; i++)
            {
                UnityEngine.Object _obj = _asset.Load(_names[i], typeof(GameObject));
                Dic_Assets_Particle.Add(_names[i], _obj);
            }
            _asset.Unload(false);
        }

        IEnumerator WaitCompetitionCountDown()
        {
            // The in-round length is reset to 60 each time a countdown starts. The reward panel is
            // created only if none exists.
            competition_count_down = 60;
            if (ui_competition_reward == null)
            {
                var _reward_panel = Instantiate(competition_reward) as GameObject;
                _reward_panel.transform.parent = Parent_SecondUI;
                _reward_panel.transform.localPosition = Vector3.zero;
                _reward_panel.transform.localScale = Vector3.one;
                ui_competition_reward = _reward_panel.GetComponent<UICompetitionReward_42000116>();
                ui_competition_reward.Show(competition_start_count_down);
            }

            // Example starting at 5: the panel shows 4, 3, 2, 1, 0, one per second, with a tick
            // sound each time. Leaving the competition state stops the loop, and then neither
            // CompetitionStart nor InvokeChangeSceneEnd runs.
            while (competition_start_count_down > 0)
            {
                if (change_scene_over_state != GameState_42000116.GameState_FishCompetition)
                {
                    yield break;
                }
                competition_start_count_down--;

                if (ui_competition_reward != null)
                {
                    ui_competition_reward.UpdateTime(competition_start_count_down);
                }
                AudioManager_42000116.Instance.PlayCountDown();

                // With one second left the panel is hidden. If the right buttons are hidden, they
                // are toggled first and the panel hides only when the second TweenPosition on
                // left_btn_parent finishes. That handler clears itself after one use.
                if (competition_start_count_down == 1 && ui_competition_reward != null)
                {
                    if (IsRetractRightBtn())
                    {
                        ClickRightRetractBtn();
                        TweenPosition _tweenr = left_btn_parent.GetComponents<TweenPosition>()[1];
                        _tweenr.AddOnFinished(() =>
                        {
                            ui_competition_reward.Hide(UIBtn_Competition.gameObject);
                            _tweenr.onFinished.Clear();
                        });
                    }
                    else
                    {
                        ui_competition_reward.Hide(UIBtn_Competition.gameObject);
                    }
                }
                yield return new WaitForSeconds(1);
            }
            StartCoroutine(CompetitionStart());
            InvokeChangeSceneEnd();
        }

        IEnumerator CompetitionStart()
        {
            // An active label means a round is already counting down, so a second start does
            // nothing.
            if (UILbl_CompetitionCountDown.gameObject.activeSelf)
            {
                yield break;
            }
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                PlayerGroups[i].SetIsCompetition(true);
            }
            // Uses real time, so time scale does not affect the countdown. With 60 seconds the
            // label shows 60, 59 and so on, and the tick sound plays each second once fewer than
            // 10 remain.
            float _start_time = Time.realtimeSinceStartup;
            float _has_pass_time = Time.realtimeSinceStartup - _start_time;
            UILbl_CompetitionCountDown.gameObject.SetActive(true);
            UILbl_CompetitionCountDown.transform.localScale = Vector3.one;
            UILbl_CompetitionCountDown.GetComponent<TweenScale>().Play();
            while (competition_count_down > _has_pass_time)
            {
                UILbl_CompetitionCountDown.text = Mathf.Max(0, (int)(competition_count_down - _has_pass_time)).ToString();
                if (competition_count_down - _has_pass_time < 10)
                {
                    AudioManager_42000116.Instance.PlayCountDown();
                }
                yield return new WaitForSeconds(1);
                _has_pass_time = Time.realtimeSinceStartup - _start_time;
            }

            UILbl_CompetitionCountDown.gameObject.SetActive(false);
        }

        public void CompetitionOver(List<One_AwardCompetition> _reward_list)
        {
            // A seat counts as rewarded when the entry found for its user has a non-zero userID.
            // Empty seats never match.
            bool _have_show_reward = false;
            for (int i = 0; i < PlayerGroups.Length; i++)
            {

                UIPlayerGroup_42000116 _ui_player = PlayerGroups[i];
                One_AwardCompetition _one_reward = _reward_list.Find((One_AwardCompetition a) =>
                {
                    if (_ui_player.UserInfo == null)
                    {
                        return false;
                    }
                    return _ui_player.UserInfo.uiUserID == a.userID;
                });
                if (_one_reward.userID != 0)
                {
                    _ui_player.ShowCompetitionRank(_one_reward);

                    MoneyPoint _money_point = new MoneyPoint();
                    _money_point.FishPos = Vector3.zero;
                    // Coins fly from the origin to the seat's centre, scaled by the reward's
                    // returnBeas.
                    _money_point.TargetPos = _ui_player.Trans_Center.position;
                    _money_point.FishBeilv = _one_reward.returnBeas;
                    GoldEffectManager_42000116.Instance.PlayGoldEffect(_money_point, 0.6f, 13);

                    _have_show_reward = true;
                }
                // Every seat, rewarded or not, is told the competition is over, and the pending
                // competition state is then cleared.
                _ui_player.CompetitionOver();
            }
            ChangeSceneOverState = GameState_42000116.GameState_Init;
            if (_have_show_reward)
            {
                StartCoroutine(InitPartCoinBoom());
            }
        }

        /// <summary>
        /// 显示比赛获得的奖励金币的炸裂效果
        /// </summary>
        /// <returns></returns>
        IEnumerator InitPartCoinBoom()
        {
            // The burst comes half a second after the rewards. It needs InitCompetitionParticle to
            // have run first, or the dictionary lookup throws.
            yield return new WaitForSeconds(0.5f);
            AudioManager_42000116.Instance.PlayCompetitionReward();
            if (particle_coin_boom == null)
            {
                var _coin_boom = Instantiate(Dic_Assets_Particle["Particle_CoinBoom_Big"]) as GameObject;
                _coin_boom.transform.parent = particle_coin_boom_parent;
                _coin_boom.transform.localScale = Vector3.one;
                _coin_boom.transform.localPosition = Vector3.zero;

                particle_coin_boom = _coin_boom.GetComponent<ParticleSystem>();
            }
            // The burst is created once and reused, and it is reactivated before each play.
            particle_coin_boom.gameObject.SetActive(true);
            particle_coin_boom.Play(true);
        }

        private void PlayTweenAlpha(GameObject _obj, Action _action = null)
        {
            // Only one finish handler is kept: earlier ones are cleared, and alpha is set back to
            // 1 after the action runs.
            var _tweener = _obj.GetComponent<TweenAlpha>();
            if (_tweener == null)
            {
                Debug.LogWarning("_tweener is null");
                return;
            }
            _tweener.Play();
            _tweener.onFinished.Clear();
            _tweener.onFinished.Add(new EventDelegate(() =>
            {
                if (_action != null)
                {
                    _action();
                }
                _tweener.alpha = 1;
            }));
        }

        /// <summary>
        /// 更新单个玩家比赛积分
        /// </summary>
        /// <param name="_data"></param>
        public void RefreshCompetitionScore(CMD_S_CompetitionScores _data)
        {
            // Scores are applied only while a competition is pending. The first seat with a
            // matching user is updated, and scores of zero or below are ignored.
            if (change_scene_over_state != GameState_42000116.GameState_FishCompetition)
            {
                return;
            }
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                SUserBaseInfo _user_info = PlayerGroups[i].UserInfo;
                if (_user_info == null)
                {
                    continue;
                }
                if (_user_info.uiUserID == _data.iUserID)
                {
                    if (_data.iScores > 0)
                    {
                        PlayerGroups[i].ShowCompetitionScore(_data.iScores);
                    }
                    break;
                }
            }
        }

        public bool CurrentStateIsCompetition
        {
            get
            {
                return m_GameManager.CurrentGameState == GameState_42000116.GameState_FishCompetition;
            }
        }

        /// <summary>
        /// 收到游戏状态的通知，不能作为是否开启比赛唯一标准
        /// </summary>
        /// <param name="_game_state"></param>
        public void ReceiveGameState(CMD_S_GameState _game_state)
        {
            // A non-zero start time replaces the start countdown. An end time with no start time
            // zeroes a remaining countdown.
            if (_game_state.CurGameState == (int)GameState_42000116.GameState_FishCompetition)
            {
                if (_game_state.iCompetitionStartTs != 0)
                {
                    competition_start_count_down = _game_state.iCompetitionStartTs;
                }
                else if (_game_state.iCompetitionEndTs != 0 && competition_start_count_down != 0)
                {
                    competition_start_count_down = 0;
                }
            }
            else
            {
                // Any state other than competition drops all competition countdowns, the pending
                // state and the pre-round panel.
                competition_start_count_down = 0;
                competition_count_down = 0;
                change_scene_over_state = GameState_42000116.GameState_Init;
                UILbl_CompetitionCountDown.gameObject.SetActive(false);
                if (ui_competition_reward != null)
                {
                    Destroy(ui_competition_reward.gameObject);
                    ui_competition_reward = null;
                }
            }
        }

        public void SetRoundFishControlTime(RoundFishControl_42000116 roundControl)
        {
            if (change_scene_over_state == GameState_42000116.GameState_FishCompetition)
            {

            }
        }

        public void CompetitionBreakLine()
        {
            // The countdowns are reset only if one was running, but every seat is told about the
            // break either way.
            if (competition_start_count_down > 0 || competition_count_down > 0)
            {
                competition_start_count_down = 0;
                competition_count_down = 0;
                change_scene_over_state = GameState_42000116.GameState_Init;
                UILbl_CompetitionCountDown.gameObject.SetActive(false);
                if (ui_competition_reward != null)
                {
                    Destroy(ui_competition_reward.gameObject);
                    ui_competition_reward = null;
                }
            }
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                PlayerGroups[i].CompetitionBreakLine();
            }
        }

        public void CompetitionOtherBreakLine(int _user_id)
        {
            // Every seat whose user matches is told about the break. Empty seats are skipped.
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

        public void SetCompetitionNote(bool _active)
        {
            // Does nothing if the note is already in the requested state, so a repeated rule
            // message does not start a second WaitComOver.
            if (Obj_CompetitionNote.activeSelf == _active)
            {
                return;
            }
            Obj_CompetitionNote.SetActive(_active);
            if (_active)
            {
                // Records the real-time start used by WaitComOver, and marks every seat as in a
                // competition.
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
        float start_wait_com_over_time = 0;
        IEnumerator WaitComOver()
        {
            // Example: with 30 seconds to wait and 12.4 seconds gone, the label shows 17. When it
            // reaches 0 the note turns itself off.
            int _wait_time = UICompetition_42000116.CompetitionRuleData.iWaitComOverTime;
            UILabel _label = Obj_CompetitionNote.transform.FindChild("LabelTime").GetComponent<UILabel>();
            _label.transform.localScale = Vector3.one;
            float _has_pass_time = Time.realtimeSinceStartup - start_wait_com_over_time;
            int _show_time = Mathf.Max(0, (int)(_wait_time - _has_pass_time));
            _label.GetComponent<TweenScale>().Play();
            while (_show_time > 0)
            {
                _has_pass_time = Time.realtimeSinceStartup - start_wait_com_over_time;
                _show_time = Mathf.Max(0, (int)(_wait_time - _has_pass_time));
                _label.text = _show_time.ToString();
                yield return new WaitForSeconds(1);
            }
            SetCompetitionNote(false);
        }

        #region 预读，一些挽回特效面板内容
        IEnumerator PreLoadFishZhen()
        {
            // Creates formation fish ahead once per frame while the start countdown is positive.
            while (competition_start_count_down > 0)
            {
                yield return null;
                m_GameManager.CreateYuZhenFishAhead();
            }
        }

        #endregion

        public GameManager_42000116 m_GameManager
        {
            // Shortcut to the game manager singleton used throughout this class.
            get
            {
                return GameManager_42000116.Instance;
            }
        }

        #region 兼容左侧按钮侧边缩放
        private void LeftButtonLayout()
        {
        }

        //缩进左侧按钮动画
        private void ClickLeftRetractBtn()
        {
            // Each click flips between retracting and expanding the left group.
            is_retract_left_btn = !is_retract_left_btn;
            PlayRetractParentAni(left_btn_parent, null, is_retract_left_btn);
        }

        private void ClickRightRetractBtn()
        {
            // Does nothing if button_right has no hide/show control.
            ButtonHideOrShowControl_42000116 _show_or_hide_control = button_right.GetComponent<ButtonHideOrShowControl_42000116>();
            if (_show_or_hide_control != null)
            {
                _show_or_hide_control.BtnClickHandler();
            }
        }
        private void PlayRetractParentAni(GameObject _parent, UIButton _btn, bool _is_retract)
        {
            // Index 0 is the retract tween and index 1 the expand tween, so the object needs both
            // TweenPosition components. The button tweens play only when a button is passed in.
            TweenPosition[] _tweeners = _parent.GetComponents<TweenPosition>();
            if (_is_retract)
            {
                _tweeners[0].ResetToBeginning();
                _tweeners[0].Play();
            }
            else
            {
                _tweeners[1].ResetToBeginning();
                _tweeners[1].Play();
            }
            if (_btn == null)
            {
                return;
            }

            TweenRotation _tweener_rotater = _btn.GetComponent<TweenRotation>();
            TweenPosition _tweener = _btn.GetComponent<TweenPosition>();
            if (is_retract_right_btn)
            {
                if (_tweener_rotater != null)
                {
                    _tweener_rotater.Play();
                }
                if (_tweener != null)
                {
                    _tweener.Play();
                }
            }
            else
            {
                if (_tweener_rotater != null)
                {
                    _tweener_rotater.PlayReverse();
                }
                if (_tweener != null)
                {
                    _tweener.PlayReverse();
                }
            }

        }
        #endregion

        #region 优化重指定的方法内容
        /// <summary>
        /// 优化新初始化
        /// 事件监听注册与新手引导
        /// </summary>
        private void OptimizeInit()
        {
            EventRegister(true);
            //新手引导
            ShowNewbieGuide();
        }

        /// <summary>
        /// 事件注册
        /// </summary>
        /// <param name="_register"></param>
        private void EventRegister(bool _register)
        {
            // The input manager is added once and reused, so a later call with false removes the
            // same handlers.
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

        public void InitInputManager()
        {
            // Needs MyPlayerGroup to be assigned. Before EventRegister has run, the input manager
            // does not exist and this does nothing.
            if (input_manager != null)
            {
                input_manager.Init(MyPlayerGroup.gameObject, FishGameButtonManager.Instance.Button_Turn,
                    Parent_Fish.gameObject);
            }
        }

        /// <summary>
        /// 移动鼠标切换炮管转动幅度
        /// </summary>
        /// <param name="_is_left"></param>
        private void MoveMouseChangePao(bool _is_left)
        {
            if (MyPlayerGroup == null)
            {
                return;
            }
            if (_is_left)
            {
                // Turns the gun the same way as the seat's left and right buttons.
                MyPlayerGroup.leftbutton.OnClick();
            }
            else
            {
                MyPlayerGroup.rightbutton.OnClick();
            }
        }

        /// <summary>
        /// 长按触发自动射击
        /// </summary>
        private void TouchLongTime()
        {
            // A long press switches auto-fire to the opposite of its current state through the
            // button bar.
            FishGameButtonManager.Instance.AutoChangeHandler(!IsAutoShot);
        }

        /// <summary>
        /// 长短点击，控制加速射击
        /// </summary>
        /// <param name="_is_fast"></param>
        private void TouchFast(bool _is_fast)
        {
            // Hands the quick-tap speed choice to the button bar.
            FishGameButtonManager.Instance.SpeedChangeHandler(_is_fast);
        }

        /// <summary>
        /// 移动鼠标缩放手柄的按钮
        /// </summary>
        /// <param name="_is_left"></param>
        private void TouchRetractMove(bool _is_left)
        {

        }
        /// <summary>
        /// 右侧缩进按钮是否处于隐藏状态
        /// </summary>
        /// <returns></returns>
        private bool IsRetractRightBtn()
        {
            // Reports false when button_right has no hide/show control.
            ButtonHideOrShowControl_42000116 _show_or_hide_control = button_right.GetComponent<ButtonHideOrShowControl_42000116>();
            if (_show_or_hide_control != null)
            {
                return _show_or_hide_control.IsHide;
            }
            return false;
        }

        /// <summary>
        /// 设置是否鼠标按下状态
        /// </summary>
        /// <param name="_is_press"></param>
        public void SetIsPressMouse(bool _is_press)
        {
            IsPressMouse = _is_press;
        }
        #endregion
        #region 新手引导
        /// <summary>
        /// 首次进入房间时显示新手引导
        /// </summary>
        private void ShowNewbieGuide()
        {
            // Keyed by the room's name ID plus "_NewGuide". A missing or zero value shows the
            // guide.
            int newbie_guide = PlayerPrefs.GetInt(GameManager.Instance.CurrentRoomInfo.uNameID + "_NewGuide", 0);
            if (newbie_guide == 0)
            {
                StartCoroutine(CreateNewbieGuide());
            }
        }

        /// <summary>
        /// 创建新手引导
        /// </summary>
        /// <returns></returns>
        IEnumerator CreateNewbieGuide()
        {
            Transform _tips = Parent_FirstUI.FindChild("Tips_01");
            _tips.gameObject.SetActive(true);
            UIButton _btn = _tips.GetComponent<UIButton>();
            // Clicking the tips object hides it and stores 1 for this room, so the guide is not
            // shown again.
            EventDelegate.Set(_btn.onClick, () =>
            {
                HideNewbieGuide(_tips.gameObject);
            });
            yield return new WaitForEndOfFrame();
        }

        private void HideNewbieGuide(GameObject _go)
        {
            Debug.Log("点击了tips");
            PlayerPrefs.SetInt(GameManager.Instance.CurrentRoomInfo.uNameID + "_NewGuide", 1);
            _go.SetActive(false);
        }

        #endregion

        #region 双重暴击处理
        /// <summary>
        /// 双重暴击
        /// </summary>
        /// <param name="_count"></param>
        public void DoubleHit(int _count)
        {
            // Plays the sound for this count, then passes the count to the local seat.
            AudioManager_42000116.Instance.PlayDoubleHit(_count);
            MyPlayerGroup.DoubleHit(_count);
        }

        #endregion

        private void OnDestroy()
        {
            // Clears the cached instance, so the next Instance call searches the scene again.
            myInstance = null;
        }
        private static GameUIManager_42000116 myInstance;

        public static GameUIManager_42000116 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    // Found once and cached. The result is null if no such component exists in the
                    // scene.
                    myInstance = FindObjectOfType(typeof(GameUIManager_42000116)) as GameUIManager_42000116;
                }

                return myInstance;
            }
        }

        /// <summary>
        /// 输入管理者
        /// </summary>
        private FishInputManager input_manager;
    }

}
