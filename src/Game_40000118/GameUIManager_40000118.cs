/*
 * Drives the client side of one fish-shooting game table: it builds the four player seats, turns
 * mouse, keyboard and touch input into cannon turns, rate changes and shots, and sends each shot,
 * lock, settlement, cannon-type and money request to the server under main command 180. Each
 * frame, Update counts down the shared timers (scene change, shot interval, idle exit, score
 * refresh) and calls the gun methods only after the local seat is known and config data has
 * arrived. A scene change runs in two steps: the ChangeSence coroutine loads the new background
 * and starts a 4 s slide plus a 1 s end phase in Update, and InvokeChangeSceneEnd then resets the
 * fish state and builds the new formation. Competition rounds share the same path but are ended by
 * WaitCompetitionCountDown instead of Update. Formation and special fish are built from server
 * trace messages by placing points on rings or lines around a center.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using Game_Fish;

namespace Game_40000118
{
    public class GameUIManager_40000118 : MonoBehaviour
    {
        /// <summary>
        /// Main command for every game message this class sends; the sub-command constants below
        /// pick the message type.
        /// </summary>
        private const int MainCmd_FishGame = 180;
        private const int SubCmd_UserShoot = 0x10000001;
        private const int SubCmd_Settle = 0x10000003;
        private const int SubCmd_GetMoney = 0x10000005;
        private const int SubCmd_LockFish = 0x10000009;
        private const int SubCmd_CannonChanged = 0x10000032;

        public GameObject Pre_PlayerGroup_Up;
        public GameObject Pre_PlayerGroup_Down;
        public GameObject Obj_YuZhenNote;
        public GameObject Obj_ExitNote;
        public UILabel UILbl_ExitTime;
        [HideInInspector]
        public UIPlayerGroup_40000118[] PlayerGroups;
        public Transform Parent_GameUI;
        public Transform Parent_FirstUI;
        public Transform Parent_SecondUI;
        public Transform Parent_Fish;
        public Transform Trans_WaterWave;
        public UISlider BackgroundSlider;

        /// <summary>
        /// Seconds left in the 4 s background slide started by ChangeSence; Update reduces it and
        /// starts the 1 s end phase when it reaches zero.
        /// </summary>
        private float ChangeSceneTime = 0;

        /// <summary>
        /// Cooldown between shots; IsPlayShotGun refuses to fire while it is above zero and sets it
        /// to 0.095 s, 0.17 s or 1 s after each try.
        /// </summary>
        private float ShotGunIntervalTime = 0;

        [HideInInspector]
        public float FishStopTime = 0;
        [HideInInspector]
        public uint FishStopID = 0;

         [HideInInspector]
       public UIPlayerGroup_40000118 MyPlayerGroup;

        private Vector3 MouseDiretion;

        /// <summary>
        /// Fish held back from formation creation; CreateCircleFish looks up an entry by fish ID
        /// before building rings, and InvokeChangeSceneEnd empties the list.
        /// </summary>
        private List<Fish_40000118> DeadRedFishList = new List<Fish_40000118>();

        public Camera UICamera;

        public Camera FishCamera;

        /// <summary>
        /// Together with IsPressMouse this decides IsShotAction each frame, so auto-shot fires
        /// without a held button.
        /// </summary>
        public bool IsAutoShot;
        public bool IsShotAction;
        public CameraShake ShakeControl;

        [HideInInspector]
        public FishGameUISettlement UI_Settlement;
        private GameObject CurrentBoxObj;

        [HideInInspector]
        public bool IsYuZhenNote;

        [HideInInspector]
        public bool IsPressMouse;

        [HideInInspector]
        public bool IsLock = true;

        [HideInInspector]
        public bool IsCanShoop = true;
        [HideInInspector]
        public bool IsCanRotateGun = true;
        [HideInInspector]
        public bool IsCanChangeGunRate = true;
        [HideInInspector]
        public bool IsCanAutoUpdateScore = true;
        [HideInInspector]
        public bool IsCanUseLockFish = true;
        /// <summary>
        /// Seconds left before score auto-refresh comes back on; it only counts down while
        /// IsCanAutoUpdateScore is false.
        /// </summary>
        private float _autoUpdateScoreCountDown = 0;

        [HideInInspector]
        public bool IsCanLockFish = true;

        /// <summary>
        /// Seconds since the last shot action; once it reaches the config's idle tip time, the exit
        /// note is shown.
        /// </summary>
        private float ShotTimeOut;
        /// <summary>
        /// Seconds the exit note has been shown; the remaining value shown is iClientExitTimes
        /// minus the whole seconds of this value.
        /// </summary>
        private float ExitTimeOut;
        private GameObject Obj_DingEffect;
        private int FishLayer = 30;
        public Dictionary<string, UnityEngine.Object> Dic_Assets_Particle = new Dictionary<string, UnityEngine.Object>();

        /// <summary>
        /// Last mouse position used for aiming, so the gun angle is only worked out again when the
        /// pointer has moved.
        /// </summary>
        private Vector3 OldMouseVect;
        private Vector3 NewMouseVect;
        private bool IsJiaSuShot;
        [HideInInspector]
        public bool isSpeed;
        [HideInInspector]//累计的鱼王Num
        public int WuKon_Num = 0;
        [HideInInspector]
        public int curBgIndex;
        [HideInInspector]
        public Vector3 Speed;

        // 比赛
        private int competition_start_count_down = 0;
		[HideInInspector]
        public UICompetition_40000118 UI_Competition;
        public GameObject Obj_CompetitionNote;
        public UILabel UILbl_CompetitionCountDown;
        public UIButton UIBtn_Competition;
        /// <summary>
        /// Length in seconds of a running competition; CompetitionStart shows it counting down
        /// against real time.
        /// </summary>
        private int competition_count_down = 60;
        //CompetitionReward
        private ParticleSystem particle_coin_boom;
        public Transform particle_coin_boom_parent;
        private UICompetitionReward_40000118 ui_competition_reward;
        public GameObject competition_reward;
        //场景切换的标识
        private GameState_40000118 change_scene_over_state = GameState_40000118.GameState_Init;
        [HideInInspector]
        public GameObject JS_GroupObject;
        [HideInInspector]
        public GameObject GameSet_GroupObject;
        [HideInInspector]
        public GameObject FishBase_GroupObject;
        [HideInInspector]
        public GameObject ShowBox_GroupObject;

        /// <summary>
        /// True during the 1 s phase that follows the background slide, before InvokeChangeSceneEnd
        /// runs.
        /// </summary>
        private bool _isChangeEndStart;
        private float _changeSceneEndTime;
        private FishInputManager input_manager;
        private List<AudioSource> double_hit_audio_source = new List<AudioSource>();

        /// <summary>
        /// Seeds the start countdown that IsPlayShotGun, ChangeSence and WaitCompetitionCountDown
        /// read.
        /// </summary>
        public void SetCompetitionStartCountDown( int _time )
		{
			competition_start_count_down = _time;		
		}

        /// <summary>
        /// Read and set by other code to pick how the next scene change ends; CompetitionOver
        /// resets it to GameState_Init.
        /// </summary>
        public GameState_40000118 ChangeSceneOverState
        {
            get
            {
                return change_scene_over_state;
            }
            set
            {
                change_scene_over_state = value;
            }
        }

        public int CompetitionCountDown
        {
            get
            {
                return competition_count_down;
            }
        }

        #region Awake Start Update

        private void Awake()
        {
            InitPromptSystem();

            // Normalizing keeps the ratio of the two components, so the result is (width/1136) /
            // (height/640) on x and 1 on y; for 2048 x 1536 that gives about 1.803 / 2.4 = 0.751.
            Speed = new Vector3(Screen.width / 1136f, Screen.height / 640f, 0).normalized;
            Speed = new Vector3(Speed.x / Speed.y, 1, 0);

            // Seats 0 and 1 use the bottom prefab and seats 2 and 3 the top prefab, so the array
            // index is the seat number that PlayerGroups.Init receives.
            PlayerGroups = new UIPlayerGroup_40000118[4];
            for (int i = 0; i < 2; i++)
            {
                float posx = 0;
                if (i == 0)
                {
                    // Bottom seats: seat 0 sits at x = -290 and seat 1 at x = 220 in Parent_GameUI
                    // space.
                    posx = -290;
                }
                else if (i == 1)
                {
                    posx = 220;
                }

                GameObject obj = Instantiate(Pre_PlayerGroup_Down) as GameObject;
                obj.transform.parent = Parent_GameUI;
                obj.transform.localPosition = new Vector3(posx, 0, 0);
                obj.transform.localScale = Vector3.one;
                obj.transform.localEulerAngles = Vector3.zero;
                obj.name = "Player_" + i;

                PlayerGroups[i] = obj.GetComponent<UIPlayerGroup_40000118>();
                PlayerGroups[i].Init(i);
            }

            // Top seats are made in reverse order, so seat 3 (i = 1) goes to x = -290 and seat 2
            // (i = 0) to x = 220; each is turned 180 degrees on z to face down.
            for (int i = 1; i >= 0; i--)
            {
                float posx = 0;
                if (i == 0)
                {
                    posx = 220;
                }
                else if (i == 1)
                {
                    posx = -290;
                }

                GameObject obj = Instantiate(Pre_PlayerGroup_Up) as GameObject;
                obj.transform.parent = Parent_GameUI;
                obj.transform.localPosition = new Vector3(posx, 0, 0);
                obj.transform.localScale = Vector3.one;
                obj.transform.localEulerAngles = new Vector3(0, 0, 180);
                obj.name = "Player_" + (i + 2);

                PlayerGroups[i + 2] = obj.GetComponent<UIPlayerGroup_40000118>();
                PlayerGroups[i + 2].Init(i + 2);
            }

            // The gold effect and fish managers are added to this same object, so their lifetime
            // follows this UI manager.
            gameObject.AddComponent<GoldEffectManager_40000118>();
            gameObject.AddComponent<FishManager_40000118>();
            Parent_Fish.gameObject.AddComponent<UISprite>().depth = 0;
			// Hands the settlement, auto-shot, speed and lock callbacks to the shared button bar;
			// the bar is hidden right after and the competition button is taken from it for
			// InitEvent.
			FishGameButtonManager.Instance.ShowButtonUI(Parent_GameUI, JieSuanHandler, SetIsAutoShot , OnBtnSpeed , OnBtnLockFish ,false);
            FishGameButtonManager.Instance.ShowOrHideButtonUI(false);
            UIBtn_Competition = FishGameButtonManager.Instance.Button_Competition;
			gameObject.AddComponent<AssignDefaultFont>();
        }

        private void InitPromptSystem()
        {

        }
        // Use this for initialization
        void Start()
        {
            InitEvent();

            // Fish never collide with fish and bullets never collide with bullets; only
            // cross-layer hits are left to the physics engine.
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Fish"), LayerMask.NameToLayer("Fish"));
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Bullet"), LayerMask.NameToLayer("Bullet"));

            Obj_YuZhenNote.SetActive(false);
            Obj_ExitNote.SetActive(false);

            // The pool assets must be set up before any bullet, net or money effect is taken from
            // the pools.
            GamePoolManager_40000118.Instance.InitAsset();
            GamePoolManager_40000118.Instance.InitBulletPool();
            GamePoolManager_40000118.Instance.InitNetPool();
            GamePoolManager_40000118.Instance.InitMoneyGoldPool();
            GamePoolManager_40000118.Instance.InitMoneyNumPool();

            // Hooks the touch input events and may show the first-time guide.
            OptimizeInit();
        }

        private void InitEvent()
        {
            EventDelegate.Set(UIBtn_Competition.onClick, OnBtnCompetition);
        }
        // Update is called once per frame
        void Update()
        {
            // Background slide phase: the slider loses 0.25 per second, so from the value 1 set in
            // ChangeSence it reaches 0 after the 4 s timer; in competition the slider is left as
            // it is.
            if (ChangeSceneTime > 0)
            {
                ChangeSceneTime -= Time.deltaTime;
                if (change_scene_over_state != GameState_40000118.GameState_FishCompetition)
                {
                    BackgroundSlider.value -= 0.25f * Time.deltaTime;//转一圈8s不严谨
                }
                //加载渔阵
                m_GameManager.CreateYuZhenFishAhead();

                if (ChangeSceneTime <= 0)
                {
                    // At the end of the slide the thumb tween is restarted from its start and the
                    // 1 s end phase begins.
                    BackgroundSlider.thumb.GetComponent<TweenPosition>().enabled = true;
                    BackgroundSlider.thumb.GetComponent<TweenPosition>().ResetToBeginning();
                    BackgroundSlider.thumb.GetComponent<TweenPosition>().PlayForward();

                    _isChangeEndStart = true;
                    _changeSceneEndTime = 1f;

                }
            }
            if ( _isChangeEndStart)
            {
                _changeSceneEndTime -= Time.deltaTime;

                //加载渔阵
                m_GameManager.CreateYuZhenFishAhead();

                if (_changeSceneEndTime <= 0)
                {
                    _isChangeEndStart = false;
                    // In competition, the end phase does not finish the scene change;
                    // WaitCompetitionCountDown calls InvokeChangeSceneEnd when its countdown
                    // reaches zero.
                    if ( change_scene_over_state != GameState_40000118.GameState_FishCompetition )
                    {
                        InvokeChangeSceneEnd();
                    }
                }
            }

            if (FishStopTime > 0)
            {
                FishStopTime -= Time.deltaTime;
            }

            // Releasing either mouse button stops held fire; pressing is reported through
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
                // Escape first unlocks any locked fish on the server, then runs the bar's return
                // action.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
					if ( MyPlayerGroup.FollowTargetFish != null )
					{
                        Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);

					}
					FishGameButtonManager.Instance.ReturnBtnClickHandler();
                }
                // Any shot action, held or auto, resets the idle timer and hides the exit note if
                // it was showing.
                IsShotAction = IsPressMouse || IsAutoShot;
                ShotTimeOut += Time.deltaTime;
                if (IsShotAction)
                {
                    ShotTimeOut = 0;
                    if (ExitTimeOut > 0)
                    {
                        Obj_ExitNote.SetActive(false);
                    }
                    ExitTimeOut = 0;
                }

                // Idle exit: with, say, a 30 s tip time and a 10 s exit time, the note appears
                // after 30 s idle, counts 10, 9, ... and the player quits once 10 whole seconds
                // have passed; the early return skips the rest of the frame.
                if (ShotTimeOut >= m_GameManager.ConfigData.iClientNotOperateTipTimes)
                {
                    if (ExitTimeOut <= 0)
                    {
                        ExitTimeOut = 0;
                        Obj_ExitNote.SetActive(true);
                    }
                    ExitTimeOut += Time.deltaTime;
                    int exitTime = m_GameManager.ConfigData.iClientExitTimes - (int)ExitTimeOut;
                    if (exitTime <= 0)
                    {
                        m_GameManager.GameBase_QuitGame();
                        return;
                    }
                    UILbl_ExitTime.text = exitTime.ToString();
                }
                // Aiming runs every frame, but firing only while a shot action is active.
                RotationGun();
                if (IsShotAction)
                {
                    IsPlayShotGun();
                }
                // Wheel down or the comma, minus and page-down keys lower the cannon rate; wheel
                // up or period, equals and page-up raise it; lowering is tested first, so it wins
                // when both happen in one frame.
                if (Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKeyDown(KeyCode.Comma) || Input.GetKeyDown(KeyCode.Minus) || Input.GetKeyDown(KeyCode.PageDown))
                {
                    ChangGunCode(true);
                }
                else if (Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetKeyDown(KeyCode.Period) || Input.GetKeyDown(KeyCode.Equals) || Input.GetKeyDown(KeyCode.PageUp))
                {
                    ChangGunCode(false);
                }
                // Home jumps straight to the highest rate index and End to index 0, without the
                // sound played by ChangGunCode and without checking IsCanChangeGunRate.
                if (Input.GetKeyDown(KeyCode.Home))
                {
                    m_GameManager.MyGunLevel = (byte)(m_GameManager.ConfigData.nCannonLevelValSize - 1);
                    MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel]);
                }
                else if (Input.GetKeyDown(KeyCode.End))
                {
                    m_GameManager.MyGunLevel = 0;
                    MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel]);
                }
            }
            // Once the disable countdown runs out, auto-refresh is turned back on and a fresh
            // money value is asked from the server.
            if( IsCanAutoUpdateScore == false )
            {
                _autoUpdateScoreCountDown -= Time.deltaTime;
                if( _autoUpdateScoreCountDown <= 0 )
                {
                    EnableAutoUpdateScore(true);
                }
            }

        }
        #endregion


        #region 炮台旋转
        /// <summary>
        /// 炮台旋转
        /// </summary>
        public void RotationGun()
        {
            // Aiming is skipped while rotation is disabled, while the pointer is over an object
            // tagged paozuo within 1100 units of the UI camera, or while a fish is locked.
            if (IsCanRotateGun == false)
            {
                return;
            }
            Ray ray = UICamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if ( Physics.Raycast( ray , out hit , 1100) && hit.transform.tag == "paozuo") {
                return;
            }

            if ( MyPlayerGroup.FollowTargetFish == null )
            {
                // Arrow keys turn the gun at 40 degrees per second; a step is only applied if the
                // new angle stays within -5..90 or 270..365, so the gun keeps to the upper half
                // and stops at the side limits (for example 89 plus a 2 degree step is rejected).
                if (Input.GetKey(KeyCode.LeftArrow))
                {
                    //逆时针
                    float angle = MyPlayerGroup.Parent_Gun.localEulerAngles.z;
                    angle += Time.deltaTime * 40;
                    if ((angle >= -5 && angle <= 90) || (angle >= 270 && angle <= 365))
                    {
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, angle);
                    }
                }
                else if (Input.GetKey(KeyCode.RightArrow))
                {
                    //顺时针
                    float angle = MyPlayerGroup.Parent_Gun.localEulerAngles.z;
                    angle += -Time.deltaTime * 40;
                    if ((angle >= -5 && angle <= 90) || (angle >= 270 && angle <= 365))
                    {
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, angle);
                    }
                }
                else
                {
                    // Mouse aim only works out the angle again when the pointer is inside the
                    // screen and has moved since the last frame.
                    NewMouseVect = Input.mousePosition;
                    if (NewMouseVect.x >= 0 && NewMouseVect.x <= Screen.width && NewMouseVect.y >= 0 && NewMouseVect.y <= Screen.height && !(NewMouseVect.Equals(OldMouseVect)))
                    {
                        OldMouseVect = NewMouseVect;
                        Vector3 mousePoint = (m_GameManager.ScreenPointToRealPoint2(Input.mousePosition.x, Input.mousePosition.y, 0f));
                        MouseDiretion = (mousePoint - new Vector3(MyPlayerGroup.LocalTransCenterPos.x, MyPlayerGroup.LocalTransCenterPos.y, mousePoint.z)).normalized;
                        // Vector3.Angle gives an unsigned 0 to 180 value from the right axis, so
                        // minus 90 maps straight up to 0, right to -90 and left to 90 on the gun's
                        // z rotation.
                        float angle = Vector3.Angle(MouseDiretion, Vector3.right);
                        MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, angle - 90);
                    }
                }
            }
            
        }
        #endregion

        #region 改变炮的样式
        /// <summary>
        /// 改变炮的样式
        /// </summary>
        /// <param name="UpOrDown">True 降炮 false 升炮</param>
        public void ChangGunCode(bool UpOrDown)
        {
            // The sound plays on every allowed change, before the level moves.
            if ( IsCanChangeGunRate == false )
            {
                return;
            }
			AudioManager_40000118.Instance.PlayChangeGunRate ();
            //降炮
            if (UpOrDown == true)
            {
                // Lowering wraps: below index 0 it goes to the top index, so with 10 levels, 0
                // becomes 9.
                if (m_GameManager.MyGunLevel > 0)
                {
                    m_GameManager.MyGunLevel--;
                }
                else
                {
                    m_GameManager.MyGunLevel = (byte)(m_GameManager.ConfigData.nCannonLevelValSize - 1); ;
                }
                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel]);
            }
            else
            {
                // Raising wraps the other way: from the top index it goes back to 0.
                if (m_GameManager.MyGunLevel < (m_GameManager.ConfigData.nCannonLevelValSize - 1))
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
        #endregion

        #region 炮弹判断是否能够发射
        /// <summary>
        /// 炮弹判断是否能够发射
        /// </summary>
        public void IsPlayShotGun()
        {
            // Shooting is refused during the settlement or transition state, while the formation
            // note is up, before a competition starts, or during the shot cooldown; each check
            // returns without sending anything.
            if ( IsCanShoop == false )
            {
                return;
            }

            if (m_GameManager.CurrentGameState == GameState_40000118.GameState_Jiesuan )
            {
                return;
            }
            if (IsYuZhenNote)
            {
                return;
            }
            #region 比赛
			if ( competition_start_count_down > 0 )
			{
				return;
			}
            #endregion
            if ( ShotGunIntervalTime  > 0)
            {
                return;
            }
            // A shot needs money at least equal to the current rate's value, unless the seat is
            // marked free, and fewer of this seat's bullets on screen than the config allows.
            if (MyPlayerGroup.UserInfo.iMoney >= m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel] || MyPlayerGroup.IsFree)
            {
                if (MyPlayerGroup.BulletShotNotDestroyCount < m_GameManager.ConfigData.nBulletCountInSereen)
                {

					// Bullet IDs run from 1 upward and start again at 1 once the counter has
					// passed 60000.
					if (GameManager_40000118.Instance.BulletIDControl > 60000)
					{
						GameManager_40000118.Instance.BulletIDControl = 0;
					}
					GameManager_40000118.Instance.BulletIDControl++;

					// The cannon status is read once so the sound, the local shot and the server
					// message all use the same value.
					int tempstauts = (int)MyPlayerGroup.gunStatus;

					AudioManager_40000118.Instance.PlayShotGun(tempstauts);
					MyPlayerGroup.ShotGun(m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel], GameManager_40000118.Instance.BulletIDControl, m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], MyPlayerGroup.Parent_Gun.localRotation.eulerAngles.z, false, 0);
					// With speed on, the cooldown is 0.095 s instead of 0.17 s, except for gun
					// status 4, which always keeps 0.17 s.
					if( isSpeed && tempstauts != 4 )//暴击炮台
					{
						ShotGunIntervalTime = 0.095f;
					}else{
						ShotGunIntervalTime = 0.17f;
					}
                    {
                        CMD_C_UserShoot msg = new CMD_C_UserShoot();
                        msg.byCannonLevelIndex = m_GameManager.MyGunLevel;
                        msg.dwBulletID = GameManager_40000118.Instance.BulletIDControl;
                        // The angle is sent in tenths of a degree, rounded, so 123.45 degrees
                        // becomes 1235.
                        msg.fAngle = (short)Mathf.RoundToInt((MyPlayerGroup.Parent_Gun.localRotation.eulerAngles.z * 10));

                        msg.btCurCannonType = (byte)tempstauts;
						m_GameManager.SendGameData<CMD_C_UserShoot>(msg, MainCmd_FishGame, SubCmd_UserShoot);
                    }
                }
            }
            else
            {
                // Without enough money, a 1 s cooldown keeps the note from firing again every
                // frame, and auto-shot is switched off.
                ShotGunIntervalTime = 1;
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("GameFishMoneyNotEnough"), 0.5f);
				FishGameButtonManager.Instance.AutoChangeHandler( false );
            }
        }
        #endregion



        #region 是否锁定
        /// <summary>
        /// The local seat's lock target is set before the message is sent, so unlocking callers
        /// pass null and the fish's ID.
        /// </summary>
        public void Send_LockFish(bool isLock, uint fishID, Fish_40000118 lockFish = null)
        {
			MyPlayerGroup.SetLockFish(lockFish);
            CMD_C_LockFish msg = new CMD_C_LockFish();
            msg.btLock = (byte)(isLock ? 1 : 0);
            msg.dwFishID = fishID;
            m_GameManager.SendGameData<CMD_C_LockFish>(msg, MainCmd_FishGame, SubCmd_LockFish);
        }
        #endregion

		private void InvokeChangeSceneEnd()
        {
			Debug.Log("场景切换结束");
            // Normal scene changes move the game into the formation state and copy the new
            // background to the foreground so the slider no longer shows the old one; competition
            // changes go to the stored state instead.
            if (change_scene_over_state != GameState_40000118.GameState_FishCompetition)
            {
                m_GameManager.CurrentGameState = GameState_40000118.GameState_FishZhen;//活动
                BackgroundSlider.foregroundWidget.mainTexture = BackgroundSlider.backgroundWidget.mainTexture;
                BackgroundSlider.thumb.gameObject.SetActive(false);
                BackgroundSlider.thumb.gameObject.transform.localPosition = new Vector3(604, 0, 0);
            }
            else
            {
                m_GameManager.CurrentGameState = change_scene_over_state;
            }
            //重置锁定
            FishStopID = 0;
            FishStopTime = 0;
            if (Obj_DingEffect != null)
            {
                Destroy(Obj_DingEffect);
            }
           
            WuKon_Num = 0;
            DeadRedFishList.Clear();

            AudioManager_40000118.Instance.PlayBGMusic(false);

            //切换预加载地图所有鱼
            StartCoroutine(m_GameManager.LoadFishXml());

            //加载新鱼阵
            m_GameManager.CreateYuZhenFishRestAndStart();
            //资源回收
            Resources.UnloadUnusedAssets();

            System.GC.Collect();
        }

        /// <summary>
        /// 切换场景
        /// </summary>
        /// <param name="imgIndex"></param>
        /// <param name="_action">切换前调用</param>
        /// <returns></returns>
        public IEnumerator ChangeSence(int imgIndex , Action _action = null )
        {
            // In competition, the start countdown runs next to this coroutine, and the background
            // is only loaded after half of it; this is integer division, so 7 s waits 3 s.
            if (change_scene_over_state == GameState_40000118.GameState_FishCompetition)
            {
                StartCoroutine(WaitCompetitionCountDown());
                yield return new WaitForSeconds( competition_start_count_down/2 );
            }

            // The optional callback runs once the wait is over and before the new background is
            // loaded.
            if( _action != null )
            {
                _action();
            }
            
            curBgIndex = imgIndex;
            //读本地文件
            AssetBundleCreateRequest assetRequest = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(40000118, true, "/Image/BG/Backgroud_" + imgIndex + ".u3d"));
            yield return assetRequest;
            AssetBundle assetBundle = assetRequest.assetBundle;

            BackgroundSlider.backgroundWidget.mainTexture = assetBundle.Load("Backgroud_" + imgIndex) as Texture;
            assetBundle.Unload(false);

            BackgroundSlider.thumb.GetComponent<TweenPosition>().enabled = false;
            if(change_scene_over_state == GameState_40000118.GameState_FishCompetition)
            {
                BackgroundSlider.thumb.gameObject.SetActive(false);
            }
            else
            {
                BackgroundSlider.thumb.gameObject.SetActive(true);
            }

            // Setting the transition state here blocks shooting until InvokeChangeSceneEnd sets
            // the next state, and starting the 4 s timer hands control to Update.
            GameManager_40000118.Instance.CurrentGameState = GameState_40000118.GameState_Jiesuan;//过场
            ChangeSceneTime = 4;
            BackgroundSlider.value = 1;

            AudioManager_40000118.Instance.PlayBGMusic(true);

            yield return null;
        }

        /// <summary>
        /// 切换场景 预加载下载自身背景图
        /// </summary>
        /// <param name="imgIndex"></param>
        /// <returns></returns>
        public IEnumerator DownLoadBackgroundIMG(int imgIndex)
        {
            // Unlike ChangeSence, this puts the texture straight on the foreground, starts no
            // transition, and stops quietly if the bundle has no matching texture.
            curBgIndex = imgIndex;
            //读本地文件
            AssetBundleCreateRequest assetRequest = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(40000118, true, "/Image/BG/Backgroud_" + imgIndex + ".u3d"));
            yield return assetRequest;

            AssetBundle assetBundle = assetRequest.assetBundle;

            UnityEngine.Object _object = assetBundle.Load("Backgroud_" + imgIndex);
            if (_object == null)
            {
                yield break;
            }
            BackgroundSlider.foregroundWidget.mainTexture = _object as Texture;
            assetBundle.Unload(false);
        }

		#region 鱼阵创建
        /// <summary>
        /// 渔阵创建鱼
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="depth"></param>
        /// <param name="FishID"></param>
        /// <param name="rotateAngle"></param>
		public IEnumerator CreaterCircleFish_YuZhen(CMD_S_FishSpecialTrace2 msg, int depth, List<uint> FishID, int rotateAngle, float aheadTime = 0)
        {
            // Each fish gets a two-point path from the shared center to a point 10 units out, both
            // at speed nSpead / 100 (so 250 becomes 2.5).
            Vector3 centerPoint = m_GameManager.ScreenPointToRealPoint(msg.nCenterPX, msg.nCenterPY);
            FishPoint point = new FishPoint();
            point.MovePoint = centerPoint;
            point.MoveSpeed = (float)(msg.nSpead * 0.01);

            // Fixed at the start, so fish built ahead stay held until their whole ring is built,
            // even after aheadTime has run out.
            bool tmpTag = aheadTime > 0 ? true:false;
            for (int x = 0; x < msg.btTotalCircleCount; x++)
            {
                if (msg.nFishCountEveryCircle == 0)
                {
                    continue;
                }
                // The ring's first fish heads left, turned by rotateAngle; the others are spread
                // evenly, so 8 fish per ring are 45 degrees apart.
                Vector3 direct = Quaternion.AngleAxis(rotateAngle, Vector3.forward) * Vector3.left;
                float angle = 360f / msg.nFishCountEveryCircle;
                List<Fish_40000118> tmpFishList = new List<Fish_40000118>();
                for (int i = 0; i < msg.nFishCountEveryCircle; i++)
                {
                    List<FishPoint> pointList = new List<FishPoint>();
                    pointList.Add(point);

                    float degAngle = angle * i * Mathf.Deg2Rad;
                    float sinDegAngle = Mathf.Sin(degAngle);
                    float cosDegAngle = Mathf.Cos(degAngle);

                    //新的位移方向（通过矩阵计算）
                    Vector3 newDirect = new Vector3(direct.x * cosDegAngle - direct.y * sinDegAngle,
                        direct.x * sinDegAngle + direct.y * cosDegAngle, direct.z);
                    Vector3 newPoint = newDirect * 10 + centerPoint;

                    FishPoint pt = new FishPoint();
                    pt.MovePoint = newPoint;
                    pt.MoveSpeed = (float)(msg.nSpead * 0.01);
                    pointList.Add(pt);

                    CMD_S_FishTrace fishData = new CMD_S_FishTrace();
                    // Fish IDs are read from the list in ring order: with 8 fish per ring, ring 1
                    // slot 3 uses FishID[11], so the list must hold at least ring count times fish
                    // per ring IDs.
                    fishData.dwFishID = FishID[x * (int)msg.nFishCountEveryCircle + i];
                    fishData.btFishKind = msg.btFishKind;
                    fishData.FishKindGroup1 = 0;//派系鱼
                    fishData.FishKindGroup2 = 0;
                    fishData.FishKindGroup3 = 0;
                    fishData.FishKindGroup4 = 0;
                    fishData.nInitCount = 2;

					//当前是重连状态不用创建鱼阵
					if( m_GameManager.isReconnectInYuZhen == false )
					{
	                    Fish_40000118 fish = FishManager_40000118.Instance.CreateFish(fishData, pointList, depth, true, true, true ,false);

	                    //使用新的渔阵之前创建的鱼
	                    if( fish && tmpTag )
	                    {
							fish.YuZhenUnReady();
							tmpFishList.Add( fish );
	                    }
					}
                    // While pre-building, each fish waits 0.05 s and takes that much off
                    // aheadTime, so the fish are spread out over the lead time.
                    if (aheadTime > 0)
                    {
                        aheadTime -= 0.05f;
                        yield return new WaitForSeconds(0.05f);
                    }
                }
				// All fish held back in this ring are released together once the ring is complete.
				if( m_GameManager.isReconnectInYuZhen == false )
				{
					int tmpCount = tmpFishList.Count;
					for (int i = 0; i < tmpCount; i++) {
						tmpFishList [i].YuZhenReady ();
					}
				}
                yield return null;
            }
        }
		#endregion
        #region 渔阵创建鱼王
        
        /// <summary>
        /// 渔阵副本鱼阵
        /// -----------逻辑修改-----------
        /// 4.9.2014
        /// 由于在创建鱼阵的协程中添加主循环为异步
        /// 由于鱼王的消亡时间和等待创建的时间 可能出现设计上的bug
        /// 导致鱼王无法等到数据被清空 鱼王消失后才创建
        /// 做简单处理 在结束协程是一直等待数组清空 20次后停止 此时默认bug无法修改
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="depth"></param>
        public IEnumerator CreateCircleFish(CMD_S_FishSpecialTrace2 msg, int depth)
        {
            //----逻辑修改
            Fish_40000118 redFish = DeadRedFishList.Find(item => item.FishData.dwFishID == msg.dwFishID);
            // If a held-back fish with this ID is in the list, the loop waits 0.1 s per pass and
            // gives up after 21 passes (about 2.1 s); the entry is then removed from the list.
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
            //----------
            Vector3 centerPoint = m_GameManager.ScreenPointToRealPoint(msg.nCenterPX, msg.nCenterPY);
            // Pause between rings by fish kind: 1.2 s for kinds up to 4, 1.5 s for 5 to 8, 2 s
            // otherwise.
            float waitTime = 2;
            if (msg.btFishKind <= 4)
            {
                waitTime = 1.2f;
            }
            else if (msg.btFishKind > 4 && msg.btFishKind <= 8)
            {
                waitTime = 1.5f;
            }
            FishPoint point = new FishPoint();
            point.MovePoint = centerPoint;
            point.MoveSpeed = (float)(msg.nSpead * 0.01);
            for (int x = 0; x < msg.btTotalCircleCount; x++)
            {
                if (msg.nFishCountEveryCircle == 0)
                {
                    continue;
                }
                Vector3 direct = Vector3.left;
                // Rings are only built while the game is in the formation state; ring counts that
                // pass outside it are skipped without waiting.
                if (m_GameManager.CurrentGameState == GameState_40000118.GameState_FishZhen)
                {
                    float angle = 360 / msg.nFishCountEveryCircle;
                    for (int i = 0; i < msg.nFishCountEveryCircle; i++)
                    {
                        List<FishPoint> pointList = new List<FishPoint>();
                        pointList.Add(point);

                        float degAngle = angle * i * Mathf.Deg2Rad;
                        float sinDegAngle = Mathf.Sin(degAngle);
                        float cosDegAngle = Mathf.Cos(degAngle);

                        //新的位移方向（通过矩阵计算）
                        Vector3 newDirect = new Vector3(direct.x * cosDegAngle - direct.y * sinDegAngle,
                            direct.x * sinDegAngle + direct.y * cosDegAngle, direct.z);
                        Vector3 newPoint = newDirect * 10 + centerPoint;

                        FishPoint pt = new FishPoint();
                        pt.MovePoint = newPoint;
                        pt.MoveSpeed = (float)(msg.nSpead * 0.01);
                        pointList.Add(pt);

                        CMD_S_FishTrace fishData = new CMD_S_FishTrace();
                        // IDs follow each other from dwStartFishID; the one equal to dwRedFishID
                        // is made as kind 21, with the formation's kind kept in FishKindGroup1.
                        fishData.dwFishID = (uint)(msg.dwStartFishID + x * msg.nFishCountEveryCircle + i);
                        if (fishData.dwFishID == msg.dwRedFishID)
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
                        FishManager_40000118.Instance.CreateFish(fishData, pointList, depth, true ,true , false ,false);
                    }
                    yield return new WaitForSeconds(waitTime);
                }
            }
        }
        #endregion

        #region 创建特殊鱼的特殊修改
		public void CreateSpecialFish(CMD_S_FishSpecialTrace1 specialTrace, List<FishPoint> pointsList, int depth)
        {
            // A line of fish needs at least two path points to find its direction.
            if ( pointsList.Count < 2 )
            {
                Debug.LogError( "CreateSpecialFish  pointsList.Count:" + pointsList.Count);
                return;
            }

            // Unit vector from the second point back to the first, so offsets along it go before
            // the start of the path.
            Vector3 vec = ( pointsList[0].MovePoint - pointsList[1].MovePoint ).normalized;

            for (uint i = 0; i < specialTrace.nFishCount; i++)
            {
                CMD_S_FishTrace fishData = new CMD_S_FishTrace();
                fishData.btFishKind = specialTrace.btFishKind;
                fishData.dwFishID = specialTrace.dwStartFishID + (uint)i;
                fishData.nInitCount = (short)pointsList.Count;
                // Each fish gets its own copy of the list, so the point inserted for one fish does
                // not reach the others or the caller.
                List<FishPoint> tmpPointsList = new List<FishPoint>( pointsList );

                // Fish after the first get an extra starting point i * nFishDistance behind the
                // first point (for example distance 30, i = 2 gives 60 units back), so they follow
                // in a line along the same path.
                if ( i != 0 )
                {
                    FishPoint tmpFishPoint = new FishPoint();
                    tmpFishPoint.MovePoint = vec * specialTrace.nFishDistance * i + pointsList[0].MovePoint;
                    tmpFishPoint.MoveSpeed = pointsList[0].MoveSpeed;

                    tmpPointsList.Insert( 0 , tmpFishPoint );
                }
                FishManager_40000118.Instance.CreateFish(fishData, tmpPointsList, depth , true , true , false,false);
            }
        }
        #endregion


        #region 点击防夹夹手外事件
        private void SetIsAutoShot(bool isSetAutoShot)
        {
            // Turning auto-shot on closes an open settlement panel, or else destroys an open
            // popup; turning it off changes nothing else.
            IsAutoShot = isSetAutoShot;
            if (IsAutoShot == false)
            {
                return;
            }
            if (UI_Settlement != null)
            {
                UI_Settlement.OnBtnClose();
            }
            else if (CurrentBoxObj != null)
            {
                Destroy(CurrentBoxObj);
            }
        }
        #endregion

        #region 点击结算按钮
        private void JieSuanHandler(FishGameUISettlement settlement)
        {
            // If a settlement panel is already open, this click closes it and destroys the new
            // panel passed in, so a second click acts as a close.
            if (UI_Settlement != null)
            {
                UI_Settlement.OnBtnClose();
                Destroy(settlement.gameObject);
                return;
            }
            else if (CurrentBoxObj != null)
            {
                Destroy(CurrentBoxObj);
            }

			// A locked fish is unlocked before the settlement request is sent.
			if( MyPlayerGroup.FollowTargetFish != null )
			{
                Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
			}

            settlement.transform.parent = Parent_SecondUI;
            settlement.transform.localPosition = Vector3.zero;
            settlement.transform.localScale = Vector3.one;
            UI_Settlement = settlement;
            Debug.Log("请求结算信息 time:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            m_GameManager.SendGameData(MainCmd_FishGame, SubCmd_Settle);
        }
        #endregion

        #region 打开锁定
        public void OnBtnLockFish(bool IsCanLock)
        {
            // Turning locking off also releases the fish that is locked now.
            IsCanLockFish = IsCanLock;
            if ( IsCanLockFish == false && MyPlayerGroup.FollowTargetFish != null)
            {
                Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
            }
        }
        #endregion

        #region 打开加速
        private void OnBtnSpeed(bool isSpeed)
        {
            this.isSpeed = isSpeed;
        }
        #endregion
        /// <summary>
        /// 转换服务器的统一转换项
        /// </summary>
        /// <param name="gunStatus"></param>
        public void ChangeGunToServer(int gunStatus)
        {
                CMD_C_CannonChanged msg = new CMD_C_CannonChanged();
				// The chair number is the local player's desk station cast to a byte.
				msg.btChairID = (byte)GameManager_40000118.Instance.MyUserInfo.iDeskStation;
                msg.btCurCannonType = (byte)gunStatus;
                GameManager_40000118.Instance.SendGameData<CMD_C_CannonChanged>(msg, MainCmd_FishGame, SubCmd_CannonChanged);
        }

        #region 禁用射击
        /// <summary>
        /// 禁用射击
        /// </summary>
        public void DisableShotGun()
        {
            // Stopping fire also switches auto-shot off through the button bar.
            IsCanShoop = false;
			FishGameButtonManager.Instance.AutoChangeHandler(false);
        }

        /// <summary>
        /// 启动射击
        /// </summary>
        public void EnableShotGun()
        {
            IsCanShoop = true;
        }
        #endregion

        #region 禁用改变炮倍

        public void DisableChangeGunRate()
        {
            IsCanChangeGunRate = false;
        }

        public void EnableChangeGunRate()
        {
            IsCanChangeGunRate = true;
        }
        #endregion

        #region 禁用自动更新金币
        public void DisableAutoUpdateScore(float countDown)
        {
            IsCanAutoUpdateScore = false;
            // Only a longer countdown replaces the current one, so overlapping disables keep the
            // latest end time (current 3 s, new 2 s stays 3 s).
            if( countDown > _autoUpdateScoreCountDown )
            {
                _autoUpdateScoreCountDown = countDown;
            }
        }

        public void EnableAutoUpdateScore( bool isRequestUpdateScore = false)
        {
            // Turning it back on clears the countdown; passing true also asks the server for the
            // current money.
            IsCanAutoUpdateScore = true;
            _autoUpdateScoreCountDown = 0;
            if (isRequestUpdateScore)
            {
                m_GameManager.SendGameData(MainCmd_FishGame, SubCmd_GetMoney);
            }
        }
        #endregion

        #region 禁用锁定
        public void DisableCanUseLockFish()
        {
            // Also releases any lock that is active now.
            IsCanUseLockFish = false;
            if ( MyPlayerGroup.FollowTargetFish != null)
            {
                Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
            }
        }

        public void EnableCanUseLockFish()
        {
            IsCanUseLockFish = true;
        }
        #endregion

        /// <summary>
        /// Resets all the input gates to enabled after a reconnect, without asking for a money
        /// refresh.
        /// </summary>
        public void ReconnectInit()
        {
            EnableChangeGunRate();
            EnableShotGun();
            EnableAutoUpdateScore(false);
            EnableCanUseLockFish();
            IsCanRotateGun = true;
        }

		public void OnBtnCompetition()
        {
			// The competition button toggles the panel: it loads it when absent (closing any other
			// popup first) and destroys it when present.
			if( UI_Competition == null )
            {
                if (CurrentBoxObj != null)
                {
                    Destroy(CurrentBoxObj);
                }
				StartCoroutine(CompetitionLoad());
            }
            else
            {
                UI_Competition.DestroyGameObject();
            }
        }

        IEnumerator CompetitionLoad()
        {
            //读本地文件
            AssetBundleCreateRequest aa = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(40000118, true, "/Prefab/NGUI/Fish_Competition.u3d"));
            yield return aa;

            AssetBundle bundle = aa.assetBundle;
            // The panel is placed under the second UI layer, and the bundle is given to the panel
            // instead of being unloaded here; auto-shot is switched off while the panel is open.
            CurrentBoxObj = Instantiate(bundle.Load("Fish_Competition")) as GameObject;
            CurrentBoxObj.transform.parent = Parent_SecondUI;
            CurrentBoxObj.transform.localPosition = UnityEngine.Vector3.zero;
            CurrentBoxObj.transform.localScale = UnityEngine.Vector3.one;
            UI_Competition = CurrentBoxObj.GetComponent<UICompetition_40000118>();
            UI_Competition.assetBundle = bundle;
			FishGameButtonManager.Instance.AutoChangeHandler( false );
        }

        #region 比赛
        public void CompetitionRule( CMD_S_CompetitionRule _rule )
        {
            // Every money value in the rule is converted from the server scale to the client scale
            // before it is stored or shown.
            _rule.iCompetitionLowScore = CommonManager.GoldRateSToC(_rule.iCompetitionLowScore);
            _rule.iFirstAward = CommonManager.GoldRateSToC(_rule.iFirstAward);
            _rule.iSecondAward = CommonManager.GoldRateSToC(_rule.iSecondAward);
            _rule.iThirdAward = CommonManager.GoldRateSToC(_rule.iThirdAward);
            _rule.iExtraScore = CommonManager.GoldRateSToC(_rule.iExtraScore);
            UIBtn_Competition.gameObject.SetActive( _rule.iIsOpen == 1 ? true : false );
            LeftButtonLayout();

            // The rule is kept in a static field of the competition panel, so a panel opened later
            // reads the same data.
            UICompetition_40000118.CompetitionRuleData = _rule;
            if( UI_Competition != null )
            {
                UI_Competition.RefreshUI();
            }

            // A positive wait time shows the wait-for-competition note and starts its countdown.
            SetCompetitionNote( _rule.iWaitComOverTime > 0 );
        }


        //加载渔阵中的比赛资源以及奖励
        public void InitCompetitionParticle( AssetBundle _asset )
        {
            // Loads the two coin burst effects by name into Dic_Assets_Particle and unloads the
            // bundle; Add throws on a repeated key, so a second call with the same names fails.
            List<string> _res_name = new List<string>();
            _res_name.Add("Particle_CoinBoom_Big");
            _res_name.Add("Particle_CoinBoom");
            int len = _res_name.Count;
            for (int i = 0; i < len; i++)
            {
                UnityEngine.Object _object = _asset.Load(_res_name[i], typeof(GameObject));
                Dic_Assets_Particle.Add(_res_name[i], _object);
            }
            _asset.Unload(false);
        }

        //加载奖励
        IEnumerator WaitCompetitionCountDown()
        {
            // The competition length is reset to 60 s and the reward panel is made only if it does
            // not exist yet.
            competition_count_down = 60;
            if( ui_competition_reward == null )
            {
                GameObject _reward_panel = Instantiate(competition_reward) as GameObject;
                _reward_panel.transform.parent = Parent_SecondUI;
                _reward_panel.transform.localPosition = UnityEngine.Vector3.zero;
                _reward_panel.transform.localScale = UnityEngine.Vector3.one;
                ui_competition_reward = _reward_panel.GetComponent<UICompetitionReward_40000118>();
                ui_competition_reward.Show(competition_start_count_down);
            }
            // Ticks the start countdown once per second; the coroutine stops early if the
            // next-state value leaves competition.
            while( competition_start_count_down > 0 )
            {
                if( change_scene_over_state != GameState_40000118.GameState_FishCompetition )
                {
                    yield break;
                }
                
                competition_start_count_down--;
                if( ui_competition_reward != null)
                {
                    ui_competition_reward.UpdateTime(competition_start_count_down);
                }
                AudioManager_40000118.Instance.PlayCountDown();
                // At 1 s left the reward panel is hidden toward the competition button, unless the
                // right-side button row is open.
                if(competition_start_count_down == 1 && ui_competition_reward != null )//提前一秒关上奖励
                {
                    if( IsRetractRightBtn() )
                    {
                        ClickRightRetractBtn();
                    }
					else
					{
	                    ui_competition_reward.Hide(UIBtn_Competition.gameObject);
					}
                }
                yield return new WaitForSeconds(1);
            }
            
            // At zero the match timer starts and the scene change is finished here, since Update
            // skips that step in competition.
            StartCoroutine(CompetitionStart());
            InvokeChangeSceneEnd();
            
        }

        //刷新比赛界面 并减少比赛时间
        IEnumerator CompetitionStart()
        {
            // An already visible timer label means a match timer is running, so a second one is
            // not started.
            if( UILbl_CompetitionCountDown.gameObject.activeSelf )
            {
                yield break;
            }
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                PlayerGroups[i].SetIsCompetition(true);
            }
            float _start_time = Time.realtimeSinceStartup;
            float _has_pass_time = Time.realtimeSinceStartup - _start_time;
            UILbl_CompetitionCountDown.gameObject.SetActive(true);
            UILbl_CompetitionCountDown.transform.localScale = Vector3.one;
            UILbl_CompetitionCountDown.GetComponent<TweenScale>().Play();
            // Remaining time is based on real time since start, shown in whole seconds and never
            // below 0; under 10 s a countdown sound plays each tick.
            while (competition_count_down > _has_pass_time)
            {
                UILbl_CompetitionCountDown.text = Mathf.Max( 0 , (int)(competition_count_down - _has_pass_time)).ToString();
                if(competition_count_down - _has_pass_time < 10 )
                {
                    AudioManager_40000118.Instance.PlayCountDown();
                }
                yield return new WaitForSeconds(1);
                _has_pass_time = Time.realtimeSinceStartup - _start_time;
            }
            UILbl_CompetitionCountDown.gameObject.SetActive(false);
        }

        #region 比赛结束
        public void CompetitionOver( List<One_AwardCompetition> _reward_list )
        {
            bool _need_play_particle = false;
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                UIPlayerGroup_40000118 _ui_player = PlayerGroups[i];
                // The award list is matched to seats by user ID, and empty seats never match; the
                // check below relies on a no-match result having userID 0.
                One_AwardCompetition _one = _reward_list.Find(delegate(One_AwardCompetition a)
                {
                    if(_ui_player.UserInfo == null)
                    {
                        return false;
                    }
                    return _ui_player.UserInfo.uiUserID == a.userID;
                });
                if (_one.userID != 0)
                {
                    _ui_player.ShowCompetitionRank(_one);

                    MoneyPoint _point = new MoneyPoint();
                    _point.FishPos = Vector3.zero;
                    _point.TargetPos = _ui_player.Trans_Center.position;
                    // Each winner's payout flies as a gold effect toward the center of that
                    // player's seat.
                    _point.FishBeilv = _one.returnBeas;
                    GoldEffectManager_40000118.Instance.PlayGoldEffect(_point, 0.6f, 13);
                    _need_play_particle = true;
                }
                // Every seat leaves competition mode, whether it won or not.
                _ui_player.CompetitionOver();
            }
            ChangeSceneOverState = GameState_40000118.GameState_Init;

            // The coin burst only plays if at least one seat got an award.
            if (_need_play_particle)
            {
                StartCoroutine(InitPartCoinBoom());
            }
        }

        IEnumerator InitPartCoinBoom()
        {
            //倒计时结束之后 且炮的金币飞到目标位置之后
            yield return new WaitForSeconds(0.5f);
            AudioManager_40000118.Instance.PlayCompetitionReward();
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

        void PlayTweenAlpha( GameObject _obj , Action _action = null )
        {
            // Plays the object's alpha tween and replaces its finish handlers with one that runs
            // the callback and sets alpha back to 1; objects without the tween only log a warning.
            TweenAlpha _tweener = _obj.GetComponent<TweenAlpha>();
            if (_tweener == null)
            {
                Debug.LogWarning( "_tweener is null" );
                return;
            }
            _tweener.Play();
            _tweener.onFinished.Clear();
            _tweener.onFinished.Add(new EventDelegate(() =>
            {
                if ( _action != null )
                {
                    _action();
                }
                _tweener.alpha = 1;
            }));
        }
        #endregion
        #region 比赛积分更新
        public void RefreshCompetitionScore( CMD_S_CompetitionScores _data)
        {
            // Scores are only shown while a competition is next or running; the loop stops at the
            // first matching seat and ignores scores of zero or less.
            if (change_scene_over_state != GameState_40000118.GameState_FishCompetition)
            {
                return;
            }
            for (int i = 0; i < PlayerGroups.Length; i++)
            {
                SUserBaseInfo _sub = PlayerGroups[i].UserInfo;
                if( _sub == null )
                {
                    continue;
                }
                if( _sub.uiUserID == _data.iUserID )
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
                return GameManager_40000118.Instance.CurrentGameState == GameState_40000118.GameState_FishCompetition;
            }
        }
        #endregion

        #region 玩家断线之后在继续玩
        public void ReceiveGameState( CMD_S_GameState _game_state )
        {
            // On the competition state, a start time replaces the start countdown, and an end time
            // alone clears a running start countdown; any other state clears both timers, the
            // next-state value, the timer label and the reward panel.
            if( _game_state.CurGameState == (byte)GAMECARDTYPE.STATECOMPETITION )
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
                competition_start_count_down = 0;
                competition_count_down = 0;
                change_scene_over_state = GameState_40000118.GameState_Init;
                UILbl_CompetitionCountDown.gameObject.SetActive(false);
                if( ui_competition_reward != null)
                {
                    Destroy(ui_competition_reward.gameObject);
                    ui_competition_reward = null;
                }
            }
        }

        public void SetRoundFishControlTime( RoundFishControl_40000118 roundControl )
        {
            if( change_scene_over_state != GameState_40000118.GameState_FishCompetition )
            {
                return;
            }
        }
        #endregion

        #region 比赛期间断线

        /// <summary>
        /// 比赛期间的断线 比赛期间断线 并且重新登录进来
        /// </summary>
        public void CompetitionBreakLine()
        {
            // The same reset as in ReceiveGameState, but only when one of the two timers is still
            // running; each seat is told about the disconnect either way.
            if (competition_start_count_down > 0 || competition_count_down > 0 )
            {
                competition_start_count_down = 0;
                competition_count_down = 0;
                change_scene_over_state = GameState_40000118.GameState_Init;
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

        /// <summary>
        /// 比赛期间的断线 比赛期间断线 并且重新登录进来
        /// </summary>
        /// <param name="_user_id"></param>
        public void CompetitionOtherBreakLine(int _user_id)
        {
            // Tells only the seat whose user ID matches; empty seats are skipped.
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

        #endregion

        public void SetCompetitionNote(bool _active)
        {
            // Does nothing when the note already has the wanted state, so only one WaitComOver
            // coroutine is started per showing.
            if (Obj_CompetitionNote.activeSelf == _active)
            {
                return;
            }
            Obj_CompetitionNote.SetActive(_active);

            if (_active)
            {
                // The real-time start is stored so WaitComOver can work out the remaining time;
                // showing the note also puts every seat into competition mode.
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

        private float start_wait_com_over_time = 0;
        //开始等待倒计时
        IEnumerator WaitComOver()
        {
            int _wait_time = UICompetition_40000118.CompetitionRuleData.iWaitComOverTime;
            UILabel _label = Obj_CompetitionNote.transform.FindChild("LabelTime").GetComponent<UILabel>();
            _label.transform.localScale = Vector3.one;
            // Remaining time is the rule's wait time minus real seconds since the note was shown,
            // in whole seconds and never below 0; for a 30 s wait after 12.4 s it shows 17.
            float _has_pass_time = Time.realtimeSinceStartup - start_wait_com_over_time;
            int _show_time = Mathf.Max(0, (int)(_wait_time - _has_pass_time));
            _label.GetComponent<TweenScale>().Play();
            while ( _show_time > 0 )
            {
                _has_pass_time = Time.realtimeSinceStartup - start_wait_com_over_time;
                _show_time = Mathf.Max(0, (int)(_wait_time - _has_pass_time));
                _label.text = _show_time.ToString();
                yield return new WaitForSeconds(1);
            }
            // When the wait reaches zero the note hides itself.
            SetCompetitionNote(false);
        }

        IEnumerator PreLoadFishZhen()
        {
            // Keeps building the next formation's fish each frame while the start countdown is
            // running.
            while (competition_start_count_down > 0)
            {
                yield return null;
                m_GameManager.CreateYuZhenFishAhead();
            }
        }

        #region 左下角按钮
        /// <summary>
        /// 左下角按钮的布局
        /// </summary>
        void LeftButtonLayout()
        {

        }

        void ClickRightRetractBtn()
        {

        }
        #endregion


        #endregion

        #region 游戏中事件处理集中方法区
        private void OptimizeInit()
        {
            EventRegister(true);
            ShowNewbieGuide();
        }

        private void EventRegister(bool _register)
        {
            // The input component is added the first time only; passing false detaches the same
            // four handlers.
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
        /// 初始化管理器
        /// </summary>
        public void InitInputManager()
        {
            // Needs the local seat to be set; before Start has added the input component, the call
            // does nothing.
            if( input_manager != null )
            {
                input_manager.Init(MyPlayerGroup.gameObject, FishGameButtonManager.Instance.Button_Turn.gameObject , Parent_Fish.gameObject );
            }
        }

        /// <summary>
        /// 移动鼠标 改变鱼炮的倍数
        /// </summary>
        /// <param name="_is_left"></param>
        private void MoveMouseChangePao( bool _is_left )
        {
            if (MyPlayerGroup == null)
            {
                return;
            }
            // A horizontal touch drag acts as a tap on the seat's left or right rate button.
            if (_is_left)
            {
                MyPlayerGroup.leftbutton.OnClick();
            }
            else
            {
                MyPlayerGroup.rightbutton.OnClick();
            }
        }

        /// <summary>
        /// 长按锁定
        /// </summary>
        private void TouchLongTime()
        {
            // A long press flips auto-shot through the button bar, so the bar's callback updates
            // IsAutoShot.
            FishGameButtonManager.Instance.AutoChangeHandler( !IsAutoShot );
        }

        /// <summary>
        /// 滑动加速
        /// </summary>
        /// <param name="_is_fast"></param>
        private void TouchFast( bool _is_fast )
        {
            FishGameButtonManager.Instance.SpeedChangeHandler( _is_fast );
        }

        /// <summary>
        /// 触摸左下角伸缩箭头移动效果
        /// </summary>
        /// <param name="_is_left"></param>
        private void TouchRetractMove(bool _is_left)
        {

        }

        /// <summary>
        /// 右下角的展开键是否开启了展示
        /// </summary>
        /// <returns></returns>
        private bool IsRetractRightBtn()
        {
            return false;
        }

        /// <summary>
        /// 按下的回调，已经已经按下这个动作
        /// </summary>
        /// <param name="_is_press"></param>
        public void SetIsPressMouse( bool _is_press )
        {
            IsPressMouse = _is_press;
        }
        #endregion

        /// <summary>
        /// 显示新手指引
        /// </summary>
        private void ShowNewbieGuide()
        {
            // The guide flag is stored per room name ID; a missing value reads as 0 and shows the
            // guide.
            int _click = PlayerPrefs.GetInt( GameManager.Instance.CurrentRoomInfo.uNameID + "_NewGuide" , 0 );
            if( _click == 0 )
            {
                StartCoroutine(CreateNewbieGuide());
            }
        }

        /// <summary>
        /// 创建out 新手指引
        /// </summary>
        IEnumerator CreateNewbieGuide()
        {

            //提示操作
            Transform _tips = Parent_FirstUI.FindChild("Tips_01");
            _tips.gameObject.SetActive( true );
            UIButton _btn = _tips.GetComponent<UIButton>();
            // Tapping the tip hides it and stores 1, so it is not shown again in that room.
            EventDelegate.Set( _btn.onClick , delegate(){ HideNewbieGuide( _tips.gameObject ); } );

            yield return new WaitForEndOfFrame();
        }

        /// <summary>
        /// 点击之后设置值
        /// </summary>
        /// <param name="_go"></param>
        private void HideNewbieGuide( GameObject _go )
        {
            PlayerPrefs.SetInt(GameManager.Instance.CurrentRoomInfo.uNameID + "_NewGuide", 1);
            _go.SetActive(false);
        }

        /// <summary>
        /// 连射
        /// </summary>
        /// <param name="_count"></param>
        public void DoubleHit( int _count )
        {
            // Plays the sound for the hit count and passes the same count to the local seat.
            AudioManager_40000118.Instance.PlayDoubleHit( _count );
            MyPlayerGroup.DoubleHit( _count );
        }

        #region defaultfunc
        #region Property
        public GameManager_40000118 m_GameManager
        {
            // Short access to the game manager singleton, used by most methods here.
            get { return GameManager_40000118.Instance; }
        }
        #endregion

        private void OnDestroy()
        {
            // Clears the cached instance so the next read searches the scene again.
            myInstance = null;
        }

        private static GameUIManager_40000118 myInstance = null;
        public static GameUIManager_40000118 Instance
        {
            get
            {
                // Found lazily in the scene on first access and cached; it stays null if no such
                // object exists.
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(GameUIManager_40000118)) as GameUIManager_40000118;
                }
                return myInstance;
            }
        }
        #endregion
    }
}
