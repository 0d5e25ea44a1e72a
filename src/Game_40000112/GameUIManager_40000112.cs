/*
 * Runs the in-room screen of the fish-shooting game. Awake builds six seat groups. Start fills the
 * object pools and runs InitAsset, which loads fish prefabs, sounds and the particle bundle and
 * only then tells GameManager_40000112 to start listening for data. Each frame Update counts down
 * the scene-change, stop and fire-interval timers, reads keys and mouse to lock fish, aim, fire
 * and change cannon level, and leaves the room after the configured idle time. Server messages
 * come in through HandleHitFish, the circle and special builders and LiKuiEatFish, which add fish
 * with CreateFish and remove them through PlayDeadAnimation and DestroyFish, with FishList as the
 * live set they share.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Game_Fish;



namespace Game_40000112{
/// <summary>
/// One scene component reached through the static Instance, which falls back to FindObjectOfType
/// when nothing is cached. OnDestroy clears the cached reference, so a reloaded scene finds its new
/// copy.
/// </summary>
public class GameUIManager_40000112 : MonoBehaviour {

	/// <summary>
	/// Live fish on screen. CreateFish adds a fish only when isAddToFishList is true, and
	/// DestroyFish removes it. Loops that may destroy fish while they walk the set
	/// (DestroyRedFishs, the kind-99 branch of HandleHitFish) walk a copy instead.
	/// </summary>
	[HideInInspector] public List<Fish_40000112> FishList = new List<Fish_40000112>();


    //外部依赖到的资源包
    public GameObject Pre_PlayerGroup_Up;
    public GameObject Pre_PlayerGroup_Down;
	public GameObject Obj_YuZhenNote;
	public GameObject Obj_ExitNote;
	public GameObject Obj_SceneWave;
    public UILabel    UILbl_ExitTime;

    public AudioSource Audio_GameBG;
    public AudioSource Audio_HitAudio;
    public AudioSource Audio_ShotAudio;
    public AudioSource Audio_BigEffect;
    public AudioSource Audio_Wave;
    public AudioSource Audio_Gun;
    public AudioSource[] Audio_DeadFishs;

    [HideInInspector]
    public Texture Texture_AimBlue;
    [HideInInspector]
    public Texture Texture_AimGreen;

    [HideInInspector]
    public UIPlayerGroup_40000112[] PlayerGroups;

    /// <summary>
    /// Fish prefabs indexed by fish kind. InitAsset fills slots 1–28 only, so slot 0 and slots
    /// 29–31 stay null. For any kind without a prefab, Instantiate throws inside CreateFish's try
    /// and CreateFish returns null.
    /// </summary>
    UnityEngine.Object[] FishAssets = new UnityEngine.Object[32];
    [HideInInspector]
    public bool IsLock = true;

    public Transform Parent_GameUI;
    public Transform Parent_FirstUI;
    public Transform Parent_SecondUI;
    public Transform Parent_Fish;
    public Transform Trans_WaterWave;

    public UISlider BackgroundSlider;
    /// <summary>
    /// Seconds left of the background slide started by ChangeSence, which sets it to 4. While it is
    /// positive, Update lowers BackgroundSlider by 0.25 per second, so the slider goes from 1 to 0
    /// in exactly those 4 s.
    /// </summary>
    private float ChangeSceneTime = 0;
    /// <summary>
    /// Cooldown before the next shot. IsPlayShotGun sets it to 0.17 s, to 0.095 s when sped up, or
    /// to 1 s when money runs short, and Update counts it down.
    /// </summary>
    private float ShotGunIntervalTime = 0;

    [HideInInspector]
    public float FishStopTime = 0;
    [HideInInspector]
    public uint FishStopID;

    /// <summary>
    /// Index (0–2) of the background track now playing. It starts at -1, so the first pick in
    /// PlayBackgroundMusic always counts as different.
    /// </summary>
    private int OldBGAudioIndex = -1;

    [HideInInspector]
    public UIPlayerGroup_40000112 MyPlayerGroup;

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
    public GameObject UI_Chat;

    private GameObject CurrentBoxObj;

    /// <summary>
    /// Searched and pruned by CreateCircleFish to hold back a ring whose centre fish is listed.
    /// InvokeChangeSceneEnd clears it at the end of each scene change.
    /// </summary>
    List<Fish_40000112> DeadRedFishList = new List<Fish_40000112>();
    /// <summary>
    /// Kind-20 fish by ID, so LiKuiEatFish can update their multiplier label without scanning
    /// FishList. CreateFish adds an entry for each non-zero ID and DestroyFish removes it.
    /// </summary>
    Dictionary<uint, Fish_40000112> _liKuiFishDic = new Dictionary<uint, Fish_40000112>();

    [HideInInspector]
    public bool IsYuZhenNote = false;
    [HideInInspector]
    public bool IsPressMouse = false;
    [HideInInspector]
	public bool IsCanShoop = false;

	[HideInInspector]
	public bool IsCanLockFish = true;
	/// <summary>
	/// Rolling depth counter read through GetFishLayer: 35, 40, ... up to 2000, then back to 30.
	/// </summary>
	int FishLayer = 30;

	#region 超时清除相关
	/// <summary>
	/// Seconds since the player last fired, by mouse or by auto-fire. Update resets it on every
	/// frame with IsShotAction.
	/// </summary>
	private float ShotTimeOut = 0;
	/// <summary>
	/// Seconds the idle exit countdown has run. Zero or less means the exit note is not yet
	/// showing, and any shot hides the note and zeroes this.
	/// </summary>
	private float ExitTimeOut = 0;
	#endregion

	private GameObject Obj_DingEffect;

    /// <summary>
    /// ID of the last fish locked by W or Up. The next press takes the first kind 14–20 fish in
    /// FishList with a larger ID.
    /// </summary>
    private uint BigFishID;
    /// <summary>
    /// Same as BigFishID, but for kind-21 fish and the S or Down keys.
    /// </summary>
    private uint RedFishID;

    private Vector3 OldMouseVect;
    private Vector3 NewMouseVect;

    bool IsJiaSuShot;

    /// <summary>
    /// The next two fields are not read or written anywhere in this class.
    /// </summary>
    private bool _isPressedAlt;
    private bool _isPressedEnter;

    [HideInInspector]
    public Vector3 Speed;

    private UnityEngine.Object JS_GroupObject;
    private UnityEngine.Object Help_GroupObject;
    private UnityEngine.Object GameSet_GroupObject;
    private UnityEngine.Object FishBase_GroupObject;
    private UnityEngine.Object ShowBox_GroupObject;

    //死鱼音效缓存
    Dictionary<string, AudioClip> FishAudio = new Dictionary<string, AudioClip>();
    //背景图片缓存
    Dictionary<int, Texture> BgTexture = new Dictionary<int, Texture>();

    /// <summary>
    /// Cached instance. Instance fills it lazily and OnDestroy sets it back to null.
    /// </summary>
    private static GameUIManager_40000112 myInstance;

    public static GameUIManager_40000112 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameUIManager_40000112)) as GameUIManager_40000112;
            }
            return myInstance;
        }
    }

    public GameManager_40000112 m_GameManager 
    {
        get { return GameManager_40000112.Instance; }
    }

    //每次取用时递增鱼的层级
    public int GetFishLayer
    {
        get
        {
            if (FishLayer >= 2000)
            {
                FishLayer = 30;
            }
            else
            {
                FishLayer += 5;
            }
            return FishLayer;
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Screen size as a ratio of 1440×900, rescaled so y is 1. This makes x the aspect ratio
        // relative to 16:10. Example: 1920×1080 gives (1.333, 1.2), and after the division x =
        // 1.111 (normalizing does not change the ratio).
        Speed = new Vector3((float)Screen.width / (1440f), (float)Screen.height / 900f, 0f);
        Speed = Speed.normalized;
        Speed = new Vector3(Speed.x / Speed.y, 1, 0);


        PlayerGroups = new UIPlayerGroup_40000112[6];

        #region 初始化炮座
        // Bottom row: seat 0 at x -400, seat 1 at 0 and seat 2 at 375, all unrotated. Each seat is
        // named Player_i, and Init and Direction get the same index i.
        for (int i = 0; i < 3; i++)
        {
            float movex = 0;
            if (i == 0)
            {
                movex = -400;
            }
            else if (i == 1)
            {
                movex = 0;
            }
            else if (i == 2)
            {
                movex = 375;
            }

            GameObject gopg = Instantiate(Pre_PlayerGroup_Down) as GameObject;
            gopg.transform.parent = Parent_GameUI;
            gopg.transform.localPosition = new Vector3(movex, 0, 0);
            gopg.transform.localScale    = Vector3.one;
            gopg.transform.localEulerAngles = Vector3.zero;
            gopg.name = "Player_" + i;
            PlayerGroups[i] = gopg.GetComponent<UIPlayerGroup_40000112>();
            PlayerGroups[i].Init(i);

            PlayerGroups[i].Direction = i;
        }
        // Top row, filled at index i+3 with a 180° turn about z. Seat 3 takes seat 2's x (375),
        // seat 4 takes 0, and seat 5 takes seat 0's x (-400).
        for (int i = 2; i >= 0; i--)
        {
            float movex = 0;
            if (i == 0)
            {
                movex = 375;
            }
            else if (i == 1)
            {
                movex = 0;
            }
            else if (i == 2)
            {
                movex = -400;
            }

            GameObject gopg = Instantiate(Pre_PlayerGroup_Up) as GameObject;
            gopg.transform.parent = Parent_GameUI;
            gopg.transform.localPosition = new Vector3(movex, 0, 0);
            gopg.transform.localScale = Vector3.one;
            gopg.transform.localEulerAngles = new Vector3(0, 0, 180);
            gopg.name = "Player_" + (i + 3);
            PlayerGroups[i + 3] = gopg.GetComponent<UIPlayerGroup_40000112>();
            PlayerGroups[i + 3].Init(i + 3);

            PlayerGroups[i + 3].Direction = i + 3;
        }

        //初始化游戏界面
        FishGameButtonManager.Instance.ShowButtonUI(Parent_GameUI, new FishGameButtonManager.BtnClickHandlerGo(JieSuanHandler), new FishGameButtonManager.BtnClickHandler(SetIsAutoShot), new FishGameButtonManager.BtnClickHandler(OnBtnSpeed), new FishGameButtonManager.BtnClickHandler(OnBtnLockFish),true);
        #endregion
        this.gameObject.AddComponent<AssignDefaultFont>();
	}

	// Use this for initialization
    void Start()
    {
		InitEvent ();

        // Fish do not collide with fish, and bullets do not collide with bullets. Kind 20 is put
        // on the FishCollider layer instead, so this rule does not cover it.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Fish"), LayerMask.NameToLayer("Fish"));
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Bullet"), LayerMask.NameToLayer("Bullet"));

        BackgroundSlider.thumb.gameObject.SetActive(false);
        Obj_YuZhenNote.SetActive(false);
        Obj_ExitNote.SetActive(false);
        StartCoroutine(PlayBackgroundMusic());
        // Pools are built in the same frame right after this line. Fish prefabs, sounds and the
        // particle bundle arrive over later frames through the InitAsset coroutine.
        StartCoroutine(InitAsset());
        GamePoolManager_40000112.Instance.InitAsset();
        GamePoolManager_40000112.Instance.InitBulletPool();
        GamePoolManager_40000112.Instance.InitNetPool();    //创建渔网的池子
        GamePoolManager_40000112.Instance.InitMoneyGoldPool();
        GamePoolManager_40000112.Instance.InitThunderPool();
        GamePoolManager_40000112.Instance.InitMoneyNumPool();//初始化游戏金币的数值

        // Registers the touch events, shows the first-visit tips and starts loading the combo
        // sounds.
        OptimizeInit();
	}

    private void Update() { 
        // Scene slide. It runs for ChangeSceneTime seconds, then for one more second under
        // _isChangeEndStart, and then calls InvokeChangeSceneEnd. CreateYuZhenFishAhead is called
        // on every frame of both phases.
        if (ChangeSceneTime > 0)
        {

            ChangeSceneTime -= Time.deltaTime; 
            BackgroundSlider.value -= 0.25f * Time.deltaTime;
			m_GameManager.CreateYuZhenFishAhead();//请求下一次渔阵消息  需要保证 必须替换完场景的背景

			// When the slide ends, the thumb's position tween restarts from its beginning and the
			// one-second end phase starts.
			if (ChangeSceneTime <= 0)
            {
                BackgroundSlider.thumb.GetComponent<TweenPosition>().enabled = true;
                BackgroundSlider.thumb.GetComponent<TweenPosition>().ResetToBeginning();
                BackgroundSlider.thumb.GetComponent<TweenPosition>().PlayForward();

				_isChangeEndStart = true;
				_changeSceneEndTime = 1f;
            } 
        }

		if (_isChangeEndStart) 
		{
			_changeSceneEndTime -= Time.deltaTime;
			m_GameManager.CreateYuZhenFishAhead();
			if (_changeSceneEndTime <= 0 ) 
			{
				_isChangeEndStart = false;
				InvokeChangeSceneEnd ();
			}
		}

        if (FishStopTime > 0)
        {
            FishStopTime -= Time.deltaTime;
        }


        // Releasing either mouse button ends press-to-fire. Pressing is set from outside through
        // SetIsPressMouse.
        if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
        {
            IsPressMouse = false;
        }

		// Counts down a timer kept on the game manager. It is only decremented here.
		if (m_GameManager.PaoDianLeftTime > 0)
		{
			m_GameManager.PaoDianLeftTime -= Time.deltaTime;
		}

		if (ShotGunIntervalTime > 0)
		{
			ShotGunIntervalTime -= Time.deltaTime;	
		}

        // Keys, the idle timeout, aiming and firing only run once this client's seat is known and
        // the config has arrived. The code below indexes ConfigData lists by MyGunLevel.
        if (MyPlayerGroup != null && m_GameManager.HasReceiveConfigData)
        {
            #region 退出游戏与技能快捷键
            // Any lock is released first, so the server stops tracking it before the return
            // handler runs.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                //退出房间的时候取消对鱼的锁定
                if (MyPlayerGroup.FollowTargetFish != null)
                {
                    Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null); 
                }
                FishGameButtonManager.Instance.ReturnBtnClickHandler();
            }

            // Lock keys are ignored during the Jiesuan state and while a chat window exists.
            if (m_GameManager.CurrentGameState != GameState.GameState_Jiesuan && UI_Chat == null)
            {
                // Cycles through fish of kind 14–20 in FishList order. It picks the first fish
                // with an ID above BigFishID, or wraps to the first one when none is above.
                // Example: IDs 5, 9, 3 with BigFishID 5 lock 9, and the next press finds nothing
                // above 9 and wraps to 5.
                if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
                {  
                    //查找选择屏幕中的下一条小三元  
                    List<Fish_40000112> tempXOList = new List<Fish_40000112>();
                    for (int i = 0; i < FishList.Count; i++)
                    { 
                        //小三元鱼的类型
                        if (FishList[i].FishData.btFishKind >= 14 && FishList[i].FishData.btFishKind <= 20)
                        {
                            tempXOList.Add(FishList[i]);
                        }
                    }
                    bool isFind = false;
                    for (int i = 0; i < tempXOList.Count; i++)
                    {
                        if (tempXOList[i].FishData.dwFishID > BigFishID)
                        {
                            isFind = true;
                            BigFishID = tempXOList[i].FishData.dwFishID;
                            Send_LockFish(true, tempXOList[i].FishData.dwFishID, tempXOList[i]);
                            break;
                        }
                    }
                    if (!isFind && tempXOList.Count > 0)
                    {
                        BigFishID = tempXOList[0].FishData.dwFishID;
                        Send_LockFish(true, tempXOList[0].FishData.dwFishID, tempXOList[0]);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    List<Fish_40000112> tempXOList = new List<Fish_40000112>();
                    for (int i = 0; i < FishList.Count; i++)
                    {
                        //红鲨的类型
                        if (FishList[i].FishData.btFishKind == 21)
                        {
                            tempXOList.Add(FishList[i]);
                        }
                    }
                    bool isFind = false;
                    for (int i = 0; i < tempXOList.Count; i++)
                    {
                        if (tempXOList[i].FishData.dwFishID > RedFishID)
                        {
                            isFind = true;
                            RedFishID = tempXOList[i].FishData.dwFishID;
                            Send_LockFish(true, tempXOList[i].FishData.dwFishID, tempXOList[i]);
                            break;
                        }
                    }
                    if (!isFind && tempXOList.Count > 0)
                    {
                        RedFishID = tempXOList[0].FishData.dwFishID;
                        Send_LockFish(true, tempXOList[0].FishData.dwFishID, tempXOList[0]);
                    }

                }
            }

            if (UI_Chat == null)
            {
                //如果是松开
                if (Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
                {
                    if (MyPlayerGroup.FollowTargetFish != null)
                    {
                        Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
                    }
                }
            }


			#endregion

			// Auto-fire counts as activity, so it keeps the idle timer at zero.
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

			// After iClientNotOperateTipTimes idle seconds, the exit note shows and the label
			// counts down from iClientExitTimes. At zero the game quits and Update returns before
			// aiming or firing. Example: iClientExitTimes 10 after 3.4 s of countdown gives 10 - 3
			// = 7.
			if (ShotTimeOut >= m_GameManager.ConfigData.iClientNotOperateTipTimes)
			{
				
				// ExitTimeOut is zero or less only on the first idle frame, so the note is
				// switched on once.
				if (ExitTimeOut <= 0)
				{
					ExitTimeOut = 0;
					Obj_ExitNote.SetActive(true);
				}
				
				ExitTimeOut += Time.deltaTime;
				int timer = m_GameManager.ConfigData.iClientExitTimes - (int)ExitTimeOut;
				if (timer <= 0)
				{
					m_GameManager.GameBase_QuitGame();
					return;
				}
				else
				{
                    UILbl_ExitTime.text = timer.ToString();
				}
			}

            // Aiming runs every frame. Firing runs only while the mouse is held or auto-fire is
            // on.
            RotationGun();

            if (IsShotAction)
			{
				IsPlayShotGun();
			}
 

            #region 炮火等级切换
            if (UI_Chat == null)
            {
                // Wheel down, comma, minus or PageDown lowers the level, and the opposite keys
                // raise it. ChangGunCode wraps at both ends and plays the change sound.
                if (Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKeyDown(KeyCode.Comma) || Input.GetKeyDown(KeyCode.Minus) || Input.GetKeyDown(KeyCode.PageDown))
                {
                    ChangGunCode(true); //减少炮火
                }
                else if (Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetKeyDown(KeyCode.Period) || Input.GetKeyDown(KeyCode.Equals) || Input.GetKeyDown(KeyCode.PageUp))
                {
                    ChangGunCode(false); //增加炮火
                }
            }
            // Home and End jump straight to the last and first level without the change sound.
            // Levels are indexed from 0 to nCannonLevelValSize - 1.
            if (Input.GetKeyDown(KeyCode.Home))//设置最大等级
            {
                m_GameManager.MyGunLevel = (byte)(m_GameManager.ConfigData.nCannonLevelValSize - 1);
                // The flag passed with each level is whether nCannonShowNumList equals 2 for it.
                // IsPlayShotGun passes the same flag to ShotGun, and HandleHitFish uses it to pick
                // the net prefab.
                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);
            }
            else if (Input.GetKeyDown(KeyCode.End))//设置最小等级
            {
                m_GameManager.MyGunLevel = 0;
                MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);
            }
            #endregion

        }
    }

    /// <summary>
    /// Aims the local cannon. It leaves the cannon as is when the cursor ray hits a collider tagged
    /// paozuo or when a fish is locked. Left and Right arrows turn it 40° per second, and otherwise
    /// it follows the mouse.
    /// </summary>
    public void RotationGun()
    {
        //屏蔽按钮对炮台的影响
        Ray ray = UICamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 100))
        {
            if (hit.transform.tag == "paozuo")
            {
                return;
            }
        }

        //选中要打的鱼的时候不旋转炮台
        if (MyPlayerGroup.FollowTargetFish == null)
        {

            if (Input.GetKey(KeyCode.LeftArrow))
            {
                float angle = MyPlayerGroup.Parent_Gun.localEulerAngles.z;
                angle += Time.deltaTime * 40;
                // A turn is accepted only if the new z angle lies in [-5, 90] or [270, 365].
                // localEulerAngles reports 0–360, so this keeps the barrel within about 90° on
                // either side of 0. Example: 89 + 2 = 91 is refused, so the barrel stops just
                // short of 90.
                if ((angle >= -5f && angle <= 90f) || (angle >= 270f && angle <= 365))
                {
                    MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, angle);
                }
            }
            else if (Input.GetKey(KeyCode.RightArrow))
            {
                float angle = MyPlayerGroup.Parent_Gun.localEulerAngles.z;
                angle -= Time.deltaTime * 40;
                if ((angle >= -5f && angle <= 90f) || (angle >= 270f && angle <= 365))
                {
                    MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, angle);
                }
            }
            else
            {

                // Aim is recomputed only when the mouse has moved and is inside the screen, so a
                // still cursor does not undo arrow-key aiming.
                NewMouseVect = Input.mousePosition;
                if (NewMouseVect.x >= 0 && NewMouseVect.x <= Screen.width
                    && NewMouseVect.y >= 0 && NewMouseVect.y <= Screen.height
                    && !NewMouseVect.Equals(OldMouseVect))
                {
                    OldMouseVect = NewMouseVect;

                    //将世界坐标转换为本地坐标
                    Vector3 worldPoint = m_GameManager.ScreenPointToRealPoint2(Input.mousePosition.x, Input.mousePosition.y, 0f);

                    // Direction from the seat centre to the cursor, taken in the cursor's z plane
                    // so only x and y count.
                    MouseDiretion = (worldPoint - new Vector3(MyPlayerGroup.LocalTransCenterPos.x, MyPlayerGroup.LocalTransCenterPos.y, worldPoint.z)).normalized;

                    // Vector3.Angle has no sign (0–180), so the gun angle is that value minus 90.
                    // A cursor straight right gives -90, straight up gives 0 and left gives 90. A
                    // cursor below the seat gives the same angle as its mirror image above.
                    float targetRad = Vector3.Angle(MouseDiretion, Vector3.right);

                    MyPlayerGroup.Parent_Gun.localEulerAngles = new Vector3(0, 0, targetRad - 90);
                }
            }
        }
    }

    /// <summary>
    /// UpOrDown true lowers the level and false raises it, and both wrap. Example: with
    /// nCannonLevelValSize 5, lowering from 0 gives 4 and raising from 4 gives 0.
    /// </summary>
    public void ChangGunCode(bool UpOrDown)
	{
        StartCoroutine(PlayerChangGunCodeAudio());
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
			MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel],m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel]==2);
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
			MyPlayerGroup.ChangeGunLevel(m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel] == 2);
		}


	}

    //切换炮火的音效
    private AudioClip audioClip;
    /// <summary>
    /// Loads the Gun clip from its packed bundle on first use and keeps it in audioClip. Later
    /// calls only set the volume and play it.
    /// </summary>
    IEnumerator PlayerChangGunCodeAudio()
    {
        if (audioClip == null)
        {
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/Gun.u3d"));
            yield return assets;
            audioClip = assets.assetBundle.Load("Gun") as AudioClip;
            // Unload(false) frees the bundle but keeps the clip already loaded from it, so
            // audioClip stays playable.
            assets.assetBundle.Unload(false);
        }
        Audio_Gun.volume = GameSet.GameMusicVolume;
        Audio_Gun.PlayOneShot(audioClip);
    }

    AudioClip AudioClip_HitCoin;
    AudioClip AudioClip_Shot;
    AudioClip AudioClip_Shot2;
    /// <summary>
    /// 每次射击，都需要检测是否可以进行射击操作
    /// 不可以进行射击操作的时机：
    /// （1）刚刚进入房间，等待锁定及第一次射击/游戏结算阶段
    /// </summary>
    public void IsPlayShotGun()
    {
        // A shot goes out only when every gate passes: firing is allowed, the state is not
        // Jiesuan, no YuZhen note is up, the cooldown is over, money covers the level's cost, and
        // this seat has fewer bullets on screen than nBulletCountInSereen.
        if (IsCanShoop)
        {
			if (m_GameManager.CurrentGameState != GameState.GameState_Jiesuan && !IsYuZhenNote)
			{
				if (ShotGunIntervalTime <= 0)
				{
					if (MyPlayerGroup.UserInfo.iMoney >= m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel]) 
					{
						if (MyPlayerGroup.DicBullets.Count < m_GameManager.ConfigData.nBulletCountInSereen)
						{
							// Bullet IDs run 1 to 60001 and then restart: after 60001, the next
							// shot resets to 0 and increments to 1.
							if (GameManager_40000112.Instance.BulletIDControl > 60000)
							{
								GameManager_40000112.Instance.BulletIDControl = 0;
							}
							GameManager_40000112.Instance.BulletIDControl++;

							// PowerFlag 1 picks the Shot2 clip, and any other value picks Shot.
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

							//客户端自己产生一个ID  只是显示用的  一会服务器返回消息了  消息里自带鱼的ID 那样会更新客户端产生的子弹的ID的
							MyPlayerGroup.ShotGun(m_GameManager.ConfigData.nCannonShowNumList[m_GameManager.MyGunLevel]==2, GameManager_40000112.Instance.BulletIDControl, m_GameManager.ConfigData.nCannonLevelValList[m_GameManager.MyGunLevel], MyPlayerGroup.Parent_Gun.localRotation.eulerAngles.z, false, 0);
                            if (UI_Chat == null && (Input.GetKey(KeyCode.D) || isSpeed))
                            {
                                ShotGunIntervalTime = 0.095f; //!!!!!加速状态下的射击间隔！！！
                            }
                            else
                            {
                                ShotGunIntervalTime = 0.17f;//0.17s
                            }

                            CMD_C_UserShoot ShotGun1;
                            ShotGun1 = new CMD_C_UserShoot();
                            ShotGun1.byCannonLevelIndex = m_GameManager.MyGunLevel;
                            ShotGun1.dwBulletID = GameManager_40000112.Instance.BulletIDControl;
                            // The angle is sent as tenths of a degree in a short. Example: 47.26°
                            // becomes 473, and 0–360° needs at most 3600.
                            ShotGun1.fAngle = (short)Mathf.RoundToInt(MyPlayerGroup.Parent_Gun.localRotation.eulerAngles.z * 10f);

                            m_GameManager.SendGameData(ShotGun1, 180, 268435457);
                        }
							
					}
					else
					{

						// Out of money: the next try waits 1 s, a note appears and auto-fire is
						// switched off.
						ShotGunIntervalTime = 1;
						TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("GameFishMoneyNotEnough"), 0.5f);
						FishGameButtonManager.Instance.AutoChangeHandler(false);
					}
				}
			}
        }
    }


    #region UI按钮触发方法

	/// <summary>
	/// Updates the local follow target before telling the server. Unlock calls pass null so the
	/// seat stops following.
	/// </summary>
	public void Send_LockFish(bool isLock, uint fishID, Fish_40000112 lockFish)
    {
		MyPlayerGroup.SetLockFish (lockFish);
        Game_Fish.CMD_C_LockFish LockFish;
        LockFish = new Game_Fish.CMD_C_LockFish();
        LockFish.btLock = (byte)( isLock == true?1:0);
        LockFish.dwFishID = fishID;
        //确定目标服务器的时候能触控射击!!! 不然先锁定的那一瞬间触控不能跟踪鱼!!!
        if (isLock == true)
        {
            input_manager.ResetFastTouch();
        }
        m_GameManager.SendGameData(LockFish, 180, 268435465);
    }



    Fish_40000112 FishItem2;

    /// <summary>
    /// 服务端说打死了一条鱼，客户端需要判断是哪条哪条鱼，然后处理鱼木相关的信息
    /// </summary>
    /// <param name="hitFishMsg"></param>
    public void HandleHitFish(CMD_S_HitFish hitFishMsg, List<Game_Fish.HitSubFishItem> hitFishItemList)
    {
		FishItem2 = null;
		// Messages whose chair maps outside seats 0–5 are ignored.
		int direction = m_GameManager.GetFishPlayerDirection (hitFishMsg.wChairID);//把服务端发过来的椅子ID转换成座位方向
		if (direction < 0 || direction > 5) {return;}
		//修改增加金币（如果是自己的会发送金币汇总消息来修改，但是不是自己的增加金币只能用这样的方式了）
		if (PlayerGroups [direction].gameObject.activeInHierarchy) {//筛选掉自己的椅子ID 因为自己的需要累计用更新用户信息的方式更新
			PlayerGroups [direction].ChangeMoney (hitFishMsg.iFishScore);
		}
		//播放鱼死亡声音
		if (GameSet.GameMusicVolume > 0 && hitFishMsg.wChairID == m_GameManager.MyUserInfo.iDeskStation) {
			// Hit and death sounds play only for this client's own kills and only when game volume
			// is above zero.
			StartCoroutine (GetFishAudioPathByFishKind (hitFishMsg.btFishKind));
		}

		Vector3 targetPos = PlayerGroups [direction].Trans_Center.position;
		List<Game_Fish.MoneyPoint> moneyPointList = new List<Game_Fish.MoneyPoint> ();
		// Passed by ref into PlayDeadAnimation, which works out its own delay only when this is 0
		// or less. The branches below may change it before that.
		float waitDestroyTiems = 1.5f;
		//当前的渔网的类型 决定钱币的数量
		int waveEffectType = UnityEngine.Random.Range (0, 2);

		// Looks for the fish with the hit ID. The break after the switch ends the search, so at
		// most one fish is handled here.
		for (int i = FishList.Count, j = 0; j < i; j++) 
		{
			if (FishList [j] == null) {continue;}
			if (FishList [j].FishData.dwFishID == hitFishMsg.dwFishID) 
			{
				FishItem2 = FishList [j];

				switch (hitFishMsg.btFishKind) 
				{
				// Multiplier is score divided by the cannon value in integers. Example: 500 points
				// at a 10-point cannon gives 50.
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
					//炸金花
					int beilv1 = (int)(hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList [hitFishMsg.byCannonLevelIndex]);
                    PlayDeadAnimation (FishItem2, targetPos, hitFishMsg.iFishScore, beilv1, moneyPointList, ref waitDestroyTiems);
                    playtexiao(FishItem2.gameObject.transform.position, "Particle_BoomCoin");
                    break;
				// Kind 24 uses the configured base multiple of its own kind (slot kind - 1). It
				// also kills every fish of kind FishKindGroup1 through DestroyRedFishs, with a
				// delay 0.1 s shorter than this fish's (1.4 s).
				case 24:
					//冰冻
                    int beilv24 = m_GameManager.ConfigData.fishTypeBaseMul [FishItem2.FishData.btFishKind - 1].nBaseMultiple;
					waitDestroyTiems = 1.5f;
                    PlayDeadAnimation(FishItem2, targetPos, hitFishMsg.iFishScore, beilv24, moneyPointList, ref waitDestroyTiems);
                    playtexiao(FishItem2.gameObject.transform.position, "Particle_Ice");
                    bool tmp = false;
					DestroyRedFishs (hitFishMsg,targetPos ,FishItem2.GetFishLocalPosition (),moneyPointList, waveEffectType , waitDestroyTiems - 0.1f, tmp);
					break;
				case 22:
				case 23:
					//双炮
					waitDestroyTiems = 2f;
					int beilv3 = (int)(hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList [hitFishMsg.byCannonLevelIndex]);
					PlayDeadAnimation (FishItem2, targetPos, hitFishMsg.iFishScore, beilv3, moneyPointList, ref waitDestroyTiems);

					//鱼踪迹消息
					CMD_S_FishTrace info;
					info = new CMD_S_FishTrace ();
					info.btFishKind = hitFishMsg.FishKindGroup1;//把组鱼信息压入进去
                    playtexiao(FishItem2.gameObject.transform.position, "Particle_BoomCoin");
                    break;
				// Bomb kinds play no death here. The client picks visible, living fish of kind up
				// to 10 within 450 local units of the bomb (kind 27: up to 17 within 550), sends
				// their IDs, and returns before any shake, money, net or effect code below.
				case 25:
                case 27:
					int fishmaxID = 10;//死亡鱼的范围
                    float deadR = 450;
                    if (hitFishMsg.btFishKind == 27)
                    {
                        deadR = 550;
                        fishmaxID = 17;
                    }

					List<uint> FishIDList = new List<uint> ();
					CMD_C_PartBombKilledList list;
					list = new CMD_C_PartBombKilledList();
					list.dwBombFishID = FishItem2.FishData.dwFishID;
					//客户端自己遍历所有鱼 选出自己要炸死的鱼 然后把对应的ID传给服务端
					using (var enumer = FishList.GetEnumerator())
					{
						while (enumer.MoveNext())
						{
							Fish_40000112 temp = enumer.Current;
							//当前浪潮中不能被杀死的鱼
							if (!temp.IsCanSeen || temp.IsDead)
							{
                                continue;
							}

							if (temp && temp.FishData.btFishKind <= fishmaxID &&
								Vector3.Distance(temp.transform.localPosition, FishItem2.transform.localPosition) < deadR)
							{
								FishIDList.Add(temp.FishData.dwFishID);
							}
						}
					}
					list.nListCount = (short)FishIDList.Count;
					//客户端准备需要发送的ID字节数组
					byte[] Data1 = new byte[FishIDList.Count * 4];
					int itemp = 0;
					foreach (uint id in FishIDList)
					{
						byte[] betyData = BitConverter.GetBytes(id);
						Array.Copy(betyData, 0, Data1, itemp * 4, 4);
						itemp++;
					}
					//发送数据
					byte[] sendData = DataParse.StructToBytes(list);
					byte[] bytes = new byte[sendData.Length + Data1.Length];
					//复制结构体字节流、ID字节流到同一个数组
					Array.Copy(sendData, 0, bytes, 0, sendData.Length);
					Array.Copy(Data1, 0, bytes, sendData.Length, Data1.Length);
                    m_GameManager.SendGameData(bytes, 180, 268435469);
                    return  ;
				case 26:
					//顶

					int beilv26 = (int)(hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList [hitFishMsg.byCannonLevelIndex]);
					PlayDeadAnimation (FishItem2, targetPos, hitFishMsg.iFishScore, beilv26, moneyPointList, ref waitDestroyTiems);

                    playtexiao(FishItem2.gameObject.transform.position, "Particle_Ding");


						// Starts a 10 s stop and stamps FishStopID on every fish in FishList at
						// this moment.
						FishStopTime = 10;//10秒
						FishStopID = hitFishMsg.dwFishID;

						for (int i26 = 0; i26 < FishList.Count; i26++) {
								FishList [i26].FishStopID = FishStopID;
						}

					break;
                case 28:
                    // Kind 28 removes the fish after 0.2 s, and DaSiHaiDan then puts a dead fish
                    // of kind FishKindGroup1 in its place and pays out. A chair is passed for the
                    // energy gun only when btPropMark is 1.
                    waitDestroyTiems = 0.2f;
                    int beilv99 =  (int)(hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex]);

                    //鱼踪迹消息
                    CMD_S_FishTrace info2;
                    info2 = new CMD_S_FishTrace();
                    info2.btFishKind = hitFishMsg.FishKindGroup1;//把组鱼信息压入进去
                    StartCoroutine(DaSiHaiDan(FishItem2, targetPos, hitFishMsg.iFishScore,
                        beilv99, moneyPointList, info2, FishItem2.GetFishLocalPosition(),
                        waitDestroyTiems, hitFishMsg.btPropMark == 1 ? hitFishMsg.wChairID : -1));
                    break;
				case 99:
					//全屏必杀
					int beilv25 = (int)(hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList [hitFishMsg.byCannonLevelIndex]);
					waitDestroyTiems = 1f;
					PlayDeadAnimation (FishItem2, targetPos, hitFishMsg.iFishScore, beilv25, moneyPointList, ref waitDestroyTiems);
                        // Checks the hit fish's own kind, not the message kind. Kind 27 adds the
                        // pooled Tooth_Animations effect and fireworks on the shooter's seat.
                        if (FishItem2.FishData.btFishKind == 27)
                        {

                            playtexiao(FishItem2.gameObject.transform.position, "Particle_BOOM1");
                            playtexiao(FishItem2.gameObject.transform.position, GamePoolManager_40000112.Instance.Tooth_Animations);

                            PlayerGroups[direction].ShowFireworks();
                        }
                        else
                        {
                            playtexiao(FishItem2.gameObject.transform.position, "Particle_BOOM1");
                        }
                    break;
				default: 
					//单炮
					int beilv = (int)(hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList [hitFishMsg.byCannonLevelIndex]);
					PlayDeadAnimation (FishItem2, targetPos, hitFishMsg.iFishScore, beilv, moneyPointList, ref waitDestroyTiems);
					break;
				}
				break;
			}
		}


        // The hit fish shakes the camera when flagged. When no fish matched, queued entries with
        // that ID are dropped from FishByteDataList.
        if (FishItem2 != null)
        {
            if (FishItem2.IsShake)
            {
                 
                ShakeControl.Shake();
            }

        }
        else
        {
            for (int i = 0; i < GameManager_40000112.Instance.FishByteDataList.Count; i++)
            {
                var item = GameManager_40000112.Instance.FishByteDataList[i];
                if (item.tempMsg.dwFishID == hitFishMsg.dwFishID)
                {
                    GameManager_40000112.Instance.FishByteDataList.Remove(GameManager_40000112.Instance.FishByteDataList[i]);
                }
            }
        }

			//范围必杀不会存在渔网类型（渔网类型是2）
        if (hitFishMsg.btFishKind == 99)
		{
			if (FishItem2 == null)
			{
				ShakeControl.Shake();
				targetPos = m_GameManager.ScreenPointToRealPoint(hitFishMsg.nCaptureNetX, hitFishMsg.nCaptureNetY);
				waitDestroyTiems = 2.5f;
			}
			else
			{
				waitDestroyTiems = 1.5f;
				targetPos = FishItem2.GetFishLocalPosition();
			}  
          
			foreach (var item in hitFishItemList)
			{
                                        
				var FishList2 = new List<Fish_40000112>(FishList);
              
				foreach (var fish_List in FishList2)
				{
					if (fish_List != null)
					{
						if (item.dwFishID == fish_List.FishData.dwFishID)
						{
							StartCoroutine(waitorforkillfish(fish_List, targetPos, hitFishMsg.byCannonLevelIndex, waitDestroyTiems, 1f));
						}
					}
                    else
                    {
                        for (int i = 0; i < GameManager_40000112.Instance.FishByteDataList.Count; i++)
                        {
                            var ttemsg = GameManager_40000112.Instance.FishByteDataList[i];
                            if (ttemsg.tempMsg.dwFishID == item.dwFishID)
                            {
                                GameManager_40000112.Instance.FishByteDataList.Remove(GameManager_40000112.Instance.FishByteDataList[i]);
                            }
                        }
                    }

               }
			}

			}

		// Coins spawn 0.1 s before the fish is removed, and a delay of exactly 0 is treated as 1.5
		// s. With btPropMark 1, an energy-gun icon rises from the first coin point, or for kind 24
		// from the fish itself.
		if (moneyPointList.Count > 0) {
			if (waitDestroyTiems ==0)
			{
				waitDestroyTiems = 1.5f;
			}
				
			StartCoroutine (CreateMoneyGameObjectList (moneyPointList, waitDestroyTiems - 0.1f ,FishItem2.FishData.btFishKind));

			if (hitFishMsg.btPropMark == 1) {
				if (hitFishMsg.btFishKind != 24) {
					StartCoroutine (CreateEnergyGun (waitDestroyTiems - 0.1f, hitFishMsg.wChairID, moneyPointList [0].FishPos));
				} else if (hitFishMsg.btPropMark == 1 && FishItem2) {
					StartCoroutine (CreateEnergyGun (waitDestroyTiems - 0.1f, hitFishMsg.wChairID, FishItem2.GetFishLocalPosition ()));
				}
			}
		}

           
            #region Net池子
			// A net appears at the server's capture point only when no fish matched, and it is
			// despawned after 0.75 s. The prefab depends on the seat and on whether the cannon
			// flag differs from 2.
			if (FishItem2 == null) 
			{
				Transform u = GamePoolManager_40000112.Instance.NetSpawnPool.Spawn (GamePoolManager_40000112.Instance.GetNetTransformByIndex (direction, !(m_GameManager.ConfigData.nCannonShowNumList [hitFishMsg.byCannonLevelIndex] == 2)));
				u.localPosition = m_GameManager.ScreenPointToRealPoint (hitFishMsg.nCaptureNetX, hitFishMsg.nCaptureNetY, -400f,false); ;
				u.localScale = Vector3.one;
				GamePoolManager_40000112.Instance.NetSpawnPool.Despawn (u, 0.75f);
			}
            

                // Every hit, matched or not, plays the money animation on the shooter's seat, with
                // true for seats 3–5. Kinds 17 and up, except 28, also show the reward effect once
                // the removal delay has passed.
                int beilvMoney = (int)(hitFishMsg.iFishScore / m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex]);
			PlayerGroups[direction].AddMoneyAnimation(hitFishMsg.iFishScore, beilvMoney, direction > 2);
			if (hitFishMsg.btFishKind >= 17 && hitFishMsg.btFishKind!= 28)
			{
				StartCoroutine(ShowMoneyRewardEffect(direction, hitFishMsg.iFishScore, waitDestroyTiems));
			}
            #endregion
    }

    /// <summary>
    /// Spawns a named prefab from the particle bundle under Parent_FirstUI at a world position and
    /// destroys it after 5 s. The Transform overload below destroys its copy after 1 s.
    /// </summary>
    void playtexiao(Vector3 weizhi,string psName)
    {

        GameObject firewokerObj = Instantiate(GetParticleByName(psName)) as GameObject;
        firewokerObj.transform.parent = Parent_FirstUI;
        firewokerObj.transform.position = weizhi;
        firewokerObj.transform.localScale = Vector3.one;
        Destroy(firewokerObj, 5);
    }

	void playtexiao(Vector3 weizhi,Transform particleT )
	{

		Transform  firewokerObj = Instantiate(particleT) as Transform;
		firewokerObj.parent = Parent_FirstUI;
		firewokerObj.position = weizhi;
		firewokerObj.localScale = Vector3.one;
		Destroy(firewokerObj.gameObject, 1);
	}

    /// <summary>
    /// Waits for the death delay so the big-win sound and effect start as the coins appear.
    /// </summary>
    IEnumerator ShowMoneyRewardEffect(int direction, int iFishScore, float times)
    {
        yield return new WaitForSeconds(times);


        StartCoroutine(PlayBigEffectAoudio());
        PlayerGroups[direction].ShowMoneyRewardEffect(iFishScore, true);
    }

    /// <summary>
    /// 打死海胆：原鱼消失后在原位置生成死亡的组鱼并吐钱
    /// </summary>
    IEnumerator DaSiHaiDan(Fish_40000112 fishItem, Vector3 targetPos, int totalMoney, int beiLv, List<Game_Fish.MoneyPoint> moneyPointList, CMD_S_FishTrace newFishData, Vector3 Vect, float waitimer, int energyChairId = -1)
    {
        fishItem.enabled = false;
        Destroy(fishItem.gameObject, waitimer);
        yield return new WaitForSeconds(waitimer);

        waitimer = 2.5f;
        List<FishPoint> Fish_Poin = new List<FishPoint>();
        Fish_Poin.Add(new FishPoint() { MovePoint = Vect });
        // Depth 215, not moving and not added to FishList, so lock searches and hit lookups never
        // find it.
        GameObject FishGone = CreateFish(newFishData, Fish_Poin, 215, false, false);
        Fish_40000112 FishGone_fish = FishGone.GetComponent<Fish_40000112>();
        if (FishGone_fish)
        {
            FishGone_fish.UISprite_Fishs[0].enabled = false;
            FishGone_fish.UISprite_FishDead.gameObject.SetActive(true);
        }
        PlayDeadAnimation(FishGone_fish, targetPos, totalMoney, beiLv, moneyPointList, ref waitimer);
        if (moneyPointList.Count > 0)
        {
            StartCoroutine(CreateMoneyGameObjectList(moneyPointList, waitimer - 0.1f, fishItem.FishData.btFishKind));
            if (energyChairId != -1)
            {
                StartCoroutine(CreateEnergyGun(waitimer - 0.1f, energyChairId, moneyPointList[0].FishPos));
            }
        }
    }

    /// <summary>
    /// 全屏必杀时延迟杀死被波及的鱼
    /// </summary>
    IEnumerator waitorforkillfish(Fish_40000112 fish_List, Vector3 targetPos, byte byCannonLevelIndex, float fishDeadTime, float timeswait)
    {
        yield return new WaitForSeconds(timeswait);
        if (fish_List)
        {
            // Money is worked out locally: base multiple of the fish's kind times the cannon
            // value. Example: multiple 20 at a 50-point cannon gives 1000.
            int fishBeiLv = m_GameManager.ConfigData.fishTypeBaseMul[fish_List.FishData.btFishKind - 1].nBaseMultiple;
            int totalMoney = fishBeiLv * m_GameManager.ConfigData.nCannonLevelValList[byCannonLevelIndex];
            List<Game_Fish.MoneyPoint> moneyPointList_ = new List<Game_Fish.MoneyPoint>();
            PlayDeadAnimation(fish_List, targetPos, totalMoney, fishBeiLv, moneyPointList_, ref fishDeadTime);
            StartCoroutine(CreateMoneyGameObjectList(moneyPointList_, fishDeadTime, fish_List.FishData.btFishKind));
        }
    }

    //大奖音效
    IEnumerator PlayBigEffectAoudio()
    {
        // Loads the BigEffect clip in the same frame on first use and keeps it for later calls.
        if (audioClip_BigEffect == null)
        {
            AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/BigEffect.u3d"));
            audioClip_BigEffect = assets.Load("BigEffect") as AudioClip;
            assets.Unload(false);
        }
        Audio_BigEffect.volume = GameSet.GameMusicVolume;
        Audio_BigEffect.PlayOneShot(audioClip_BigEffect);

        yield return null;
    }

    /// <summary>
    /// 播放击中金币音效，大鱼再随机播放一个死亡音效
    /// </summary>
    public IEnumerator GetFishAudioPathByFishKind(byte fishKind)
    {
        Audio_HitAudio.volume = GameSet.GameMusicVolume;
        Audio_HitAudio.PlayOneShot(AudioClip_HitCoin);

        string deadFishAudioPath = string.Empty;
        // Kinds 10 and up also play one of twelve random clips, Fish0 to Fish11, loaded once and
        // cached by name in FishAudio. The clip goes to the first idle source in Audio_DeadFishs,
        // and if every source is busy it is skipped.
        if (fishKind >= 10)
        {
            deadFishAudioPath = "Fish" + UnityEngine.Random.Range(0, 12);
        }

        if (!string.IsNullOrEmpty(deadFishAudioPath))
        {
            AudioClip audioClip_Fish;
            if (!FishAudio.TryGetValue(deadFishAudioPath, out audioClip_Fish))
            {
                AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Dead/" + deadFishAudioPath + ".u3d"));
                audioClip_Fish = assets.Load(deadFishAudioPath) as AudioClip;
                FishAudio.Add(deadFishAudioPath, audioClip_Fish);
                assets.Unload(false);
            }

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
        yield return null;
    }

    /// <summary>
    /// 冰冻：杀死场景中所有同组类型的鱼
    /// </summary>
    private void DestroyRedFishs(CMD_S_HitFish hitFishMsg, Vector3 targetPos, Vector3 fishLocalPos, List<Game_Fish.MoneyPoint> moneyPointList, int effectType, float effectTime, bool isYellowThunder)
    {
        // Walks a copy because DestroyFish, reached from PlayDeadAnimation, removes entries from
        // FishList.
        List<Fish_40000112> tempFishList = new List<Fish_40000112>(FishList);
        for (int i = 0; i < tempFishList.Count; i++)
        {
            Fish_40000112 fish = tempFishList[i];
            // Matches by kind, not by ID, so every fish of FishKindGroup1 dies. Visible ones pay
            // their base multiple times the cannon value, and unseen ones are destroyed at once.
            if (fish.FishData.btFishKind == hitFishMsg.FishKindGroup1)
            {
                fish.enabled = false;
                if (fish.IsCanSeen)
                {
                    int fishBeiLv = m_GameManager.ConfigData.fishTypeBaseMul[fish.FishData.btFishKind - 1].nBaseMultiple;
                    int totalMoney = fishBeiLv * m_GameManager.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
                    PlayDeadAnimation(fish, targetPos, totalMoney, fishBeiLv, moneyPointList, ref effectTime);
                }
                else
                {
                    DestroyFish(fish, 0);
                }
            }
        }

        // Walks backward so each removal leaves the entries not yet visited in place, and drops
        // queued fish of that kind too.
        for (int i = GameManager_40000112.Instance.FishByteDataList.Count - 1; i >= 0; i--)
        {
            var item = GameManager_40000112.Instance.FishByteDataList[i];
            if (item.tempMsg.btFishKind == hitFishMsg.FishKindGroup1)
            {
                GameManager_40000112.Instance.FishByteDataList.Remove(GameManager_40000112.Instance.FishByteDataList[i]);
            }
        }
    }

    //切换成死亡的图片
    private void AddFishDeadAnimation(Fish_40000112 fishItem, bool isGroupFish)
    {
        // Hides every body sprite and shows the dead sprite. A fish without a dead sprite is left
        // as it is.
        if (fishItem.UISprite_FishDead != null)
        {
            foreach (UISprite sprite in fishItem.UISprite_Fishs)
            {
                if (sprite)
                {
                    sprite.enabled = false;
                }
            }
            fishItem.UISprite_FishDead.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 鱼的死亡表现：显示分数、记录吐钱点并延时销毁
    /// </summary>
    private void PlayDeadAnimation(Fish_40000112 fishItem, Vector3 targetPos, int totalMoney, int beiLv, List<Game_Fish.MoneyPoint> moneyPointList, ref float destroyTime)
    {
        // Depth 2300 puts the dying fish above every depth from GetFishLayer (at most 2000), and
        // its inner group fish go to 2500.
        fishItem.SetFishDepth(2300);
        AddFishDeadAnimation(fishItem, false);
        if (fishItem == null)
        {
            return;
        }

        if (!fishItem.transform.parent.Equals(Parent_Fish))
        {
            fishItem.transform.parent = Parent_Fish;
        }

        //组鱼里面的鱼一起死亡
        if (fishItem.GroupFish1 != null || fishItem.GroupFish2s.Length > 0)
        {
            if (fishItem.GroupFish1)
            {
                Fish_40000112 groupFish = fishItem.GroupFish1.GetComponent<Fish_40000112>();
                if (groupFish)
                {
                    // The component is enabled only around SetFishDepth and left disabled, so the
                    // inner fish stays still.
                    groupFish.enabled = true;
                    groupFish.SetFishDepth(2500);
                    groupFish.enabled = false;
                    AddFishDeadAnimation(groupFish, true);
                }
            }
            for (int i = 0; i < fishItem.GroupFish2s.Length; i++)
            {
                if (fishItem.GroupFish2s[i])
                {
                    Fish_40000112 groupFish = fishItem.GroupFish2s[i].GetComponent<Fish_40000112>();
                    if (groupFish)
                    {
                        groupFish.enabled = true;
                        groupFish.SetFishDepth(2500);
                        groupFish.enabled = false;
                        AddFishDeadAnimation(groupFish, true);
                    }
                }
            }
        }

        //显示分数
        if (totalMoney > 0)
        {
            Transform moneyNumTrans = GamePoolManager_40000112.Instance.GoldNumSpawnPool.Spawn(GamePoolManager_40000112.Instance.Trans_MoneyNum);
            Vector3 fishPos = fishItem.GetFishLocalPosition();
            moneyNumTrans.localPosition = new Vector3(fishPos.x, fishPos.y, -1100f);
            // Score label scale by kind: up to 6 gives 0.45, 7–10 gives 0.6, 11–14 gives 0.8 and
            // above that 1. The label is despawned when its animation clip ends.
            if (fishItem.FishData.btFishKind <= 6)
            {
                moneyNumTrans.localScale = Vector3.one * 0.45f;
            }
            else if (fishItem.FishData.btFishKind <= 10)
            {
                moneyNumTrans.localScale = Vector3.one * 0.6f;
            }
            else if (fishItem.FishData.btFishKind <= 14)
            {
                moneyNumTrans.localScale = Vector3.one * 0.8f;
            }
            else
            {
                moneyNumTrans.localScale = Vector3.one;
            }
            moneyNumTrans.GetChild(0).GetComponent<UILabel>().text = totalMoney.ToString();
            Animation moneyAnim = moneyNumTrans.GetComponent<Animation>();
            moneyAnim.PlayQueued(moneyAnim.clip.name);
            GamePoolManager_40000112.Instance.GoldNumSpawnPool.Despawn(moneyNumTrans, moneyAnim.clip.length);
        }

        // A coin point is recorded only for a positive multiple, and CreateMoneyGameObjectList
        // later turns each point into coins.
        if (beiLv > 0)
        {
            MoneyPoint moneyPoint = new MoneyPoint();
            moneyPoint.FishPos = fishItem.GetFishLocalPosition();
            moneyPoint.TargetPos = targetPos;
            moneyPoint.FishBeilv = beiLv;
            moneyPointList.Add(moneyPoint);
        }

        // Works out a delay only when the caller passed 0 or less: the fish animation's length
        // plus 0.3 s, or 1.5 s without one. It is written back through ref so the caller's coin
        // timing matches.
        if (destroyTime <= 0)
        {
            Animation fishAnim = fishItem.gameObject.GetComponent<Animation>();
            if (fishAnim != null)
            {
                destroyTime = fishAnim.clip.length + 0.3f;
            }
            else
            {
                destroyTime = 1.5f;
            }
        }
        DestroyFish(fishItem, destroyTime);
        fishItem.DestroyFishTime = destroyTime;
    }

    public void DestroyFish(Fish_40000112 fishItem, float time = 0)
    {
        // Null fish are ignored, and LiKuiEatFish relies on this when no fish has the eaten ID.
        // Otherwise the fish is marked dead and still, leaves FishList and the kind-20 table, and
        // is unlocked if it is this client's target.
        if (fishItem)
        {
            fishItem.IsCanMove = false;
            fishItem.FishStopID = 0;
            fishItem.IsDead = true;
            FishList.Remove(fishItem);
            if (_liKuiFishDic.ContainsKey(fishItem.FishData.dwFishID))
            {
                _liKuiFishDic.Remove(fishItem.FishData.dwFishID);
            }
            //锁定的鱼死亡时取消锁定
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
    }

    /// <summary>
    /// 能量炮图标从鱼的位置弹起后飞向玩家的炮台
    /// </summary>
    IEnumerator CreateEnergyGun(float waitTime, int chairId, Vector3 fishPos)
    {
        // After waitTime the icon jumps from fishPos: up for seats 0–2, and down for the flipped
        // seats 3–5.
        yield return new WaitForSeconds(waitTime);

        int direction = m_GameManager.GetFishPlayerDirection(chairId);
        if (direction < 0 || direction > 5)
        {
            yield break;
        }

        Transform icon = Instantiate(GamePoolManager_40000112.Instance.EnergyGunIcon) as Transform;
        icon.parent = Parent_GameUI;
        icon.localPosition = fishPos;
        icon.localScale = Vector3.one;

        bool isReversal = direction >= 3;
        if (isReversal)
        {
            icon.Rotate(new Vector3(180f, 0f, 0f));
        }
        int sign = isReversal ? -1 : 1;

        // Rising starts at 1000 u/s and slows by 3333 u/s² to a stop (about 0.3 s and 150 units).
        // The icon then falls back until it reaches 900 u/s (about 0.27 s and 121 units).
        float speed = 1000f;
        float acc = 3333f;
        while (speed > 0)
        {
            icon.localPosition += new Vector3(0f, Time.deltaTime * speed * sign, 0f);
            speed -= acc * Time.deltaTime;
            yield return null;
        }
        while (speed < 900f)
        {
            icon.localPosition -= new Vector3(0f, Time.deltaTime * speed * sign, 0f);
            speed += acc * Time.deltaTime;
            yield return null;
        }
        icon.localPosition = new Vector3(icon.localPosition.x, icon.localPosition.y, -2500f);

        yield return new WaitForSeconds(0.5f);

        TweenPosition tp = icon.GetComponent<TweenPosition>();
        tp.from = icon.localPosition;
        // The target is the second gun's local position plus its parent's and grandparent's, with
        // y flipped for the top seats.
        Transform gunTrans = PlayerGroups[direction].Obj_Gun_Two.transform;
        Vector3 targetPos = gunTrans.localPosition;
        if (gunTrans.parent)
        {
            targetPos += gunTrans.parent.localPosition;
        }
        if (gunTrans.parent.parent)
        {
            targetPos += gunTrans.parent.parent.localPosition;
        }
        tp.to = new Vector3(targetPos.x, targetPos.y * sign, -2500f);
        tp.enabled = true;
        icon.GetComponent<TweenScale>().enabled = true;
        // The icon is destroyed when its tween ends, and the seat gets the same duration for its
        // energy gun.
        Destroy(icon.gameObject, tp.duration);
        PlayerGroups[direction].SetEnergyGun(tp.duration);
    }





    /// <summary>
    /// 服务器规定：吐钱的时间在服务器上也需要等待0.1f，只是用于预览东西掉下来的等待时间，
    /// 服务器也会处理判断是否需要修改金额（比如死亡太久），在客户端需要等待0.1f秒后在根据服务器发的信息补发
    /// 增加金币的Animation和portents事件，死亡时间和创建掉落金币对象时间需要提前0.1f处理
    /// </summary>
    /// <param name="moneyPointList"></param>
    IEnumerator CreateMoneyGameObjectList(List<Game_Fish.MoneyPoint> moneyPointList, float waitTime,int FishID)
    {
        // FishID carries the fish kind here. The wait lets coins appear just before the fish is
        // removed.
        yield return new WaitForSeconds(waitTime);

        for (int i = 0; i < moneyPointList.Count; i++)
        {
            MoneyPoint moneyPoint = moneyPointList[i];
            int moneyNum = moneyPoint.FishBeilv;
            //发送倍率的时候超过10倍认为是 大中鱼的倍率 (此处客户端对此进行分割 只区分 小 中 大)
		if (moneyNum >= 10) {
			moneyNum = 3;

			switch (FishID) {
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
			case 17:
				moneyNum = 6;
				break;	
			case 18:
				moneyNum = 11;
				break;	
			case 19:
				moneyNum = 12;
				break;	
			case 20:
			case 21:
				moneyNum = 11;
				break;	
			case 22:
                    moneyNum = 7;
				break;	
			case 23:
                    moneyNum = 9;
				break;
			case 26:
                case 25:
                    moneyNum = 10;
                    break;
                case 27:
                    moneyNum = 12;
                    break;
                default:
				break;	
			}	
		}	
            Vector3 newDirect;
			newDirect = new Vector3(1, 0.3F, 1);

            // Coins are spaced evenly, starting half the row's width before the fish. Example: 8
            // small coins at 50 apart sit at -200, -150, ..., 150, and 4 big coins at 70 apart sit
            // at -140, -70, 0, 70.
            for (int j = 0; j < moneyNum; j++)
            {
                int distance = 0;
                Transform moneyTrans;
                if (moneyPoint.FishBeilv >= 10)
                {
                    moneyTrans = GamePoolManager_40000112.Instance.Money5Assets;
                    distance = 70 * j - moneyNum * 70 / 2;
                }
                else
                {
                    moneyTrans = GamePoolManager_40000112.Instance.Money1Assets;
                    distance = 50 * j - moneyNum * 50 / 2;
                }

                //对象池生成金币对象
                Transform moneyGoTrans = GamePoolManager_40000112.Instance.GoldSpawnPool.Spawn(moneyTrans);
                moneyGoTrans.localScale = Vector3.one;
                // Offsets run along (1, 0.3, 1), so the row rises slightly to the right. z is then
                // fixed at -1100.
                moneyGoTrans.localPosition = newDirect * distance + moneyPoint.FishPos;

                //设置动画
                moneyGoTrans.localPosition = new Vector3(moneyGoTrans.localPosition.x, moneyGoTrans.localPosition.y, -1100);

                // Each coin flies to its point's TargetPos, kept at the coin's own z.
                moneyGoTrans.GetComponent<MoneyGold_40000112>().Init(new Vector3(moneyPoint.TargetPos.x, moneyPoint.TargetPos.y, moneyGoTrans.position.z));
            }
        }
    }

    

    #endregion




    //隐藏的时候渔阵 下一波的时候显示
	private void InvokeChangeSceneEnd()
	{
		// Last step of a scene change: the YuZhen state starts, the stop is cleared, the music
		// changes, and the next YuZhen is loaded and started. Unused assets are then freed.
		m_GameManager.CurrentGameState = GameState.GameState_FishZhen;
        // Copies the new background into the foreground, so the slider shows a single picture at
        // any value.
        BackgroundSlider.foregroundWidget.mainTexture = BackgroundSlider.backgroundWidget.mainTexture;
        BackgroundSlider.thumb.gameObject.SetActive(false);
        BackgroundSlider.thumb.gameObject.transform.localPosition = new Vector3(568f, 0); ;
        FishStopID = 0;
        FishStopTime = 0;

        if (Obj_DingEffect != null)
        {
            Destroy(Obj_DingEffect);
        }
        WuKon_Num = 0;

        DeadRedFishList.Clear();
        //播放背景音乐
        StartCoroutine(PlayBackgroundMusic());
		StartCoroutine(m_GameManager.LoadFishXml(0));
        m_GameManager.CreateYuZhenFishRestAndStart();

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    //场景的更换
    public IEnumerator ChangeSence(int imgIndex)
    {
        // Starts a scene change. Background imgIndex is loaded once into BgTexture and set as the
        // slider's back layer, and the state becomes Jiesuan.
        curBgIndex = imgIndex;
        if (BgTexture.ContainsKey(imgIndex))
        {
            BackgroundSlider.backgroundWidget.mainTexture = BgTexture[imgIndex];
        }
        else
        {
            AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Image/BG/Backgroud_" + imgIndex + ".u3d"));
            Texture tmp = assets.Load("Backgroud_" + imgIndex) as Texture;
            BackgroundSlider.backgroundWidget.mainTexture = tmp;
            BgTexture.Add(imgIndex, tmp);
            assets.Unload(false);
        }
        BackgroundSlider.thumb.GetComponent<TweenPosition>().enabled = false;
        BackgroundSlider.thumb.gameObject.SetActive(true);
        // Jiesuan makes CreateFish refuse non-YuZhen fish and blocks firing and lock keys until
        // InvokeChangeSceneEnd.
        GameManager_40000112.Instance.CurrentGameState = GameState.GameState_Jiesuan;
        ChangeSceneTime = 4.0f;
        BackgroundSlider.value = 1;

        if (audioClip_Wave == null)
        {
            AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/Wave.u3d"));
            audioClip_Wave = assets.Load("Wave") as AudioClip;
            assets.Unload(false);
        }
        Audio_Wave.volume = GameSet.GameMusicVolume;
        Audio_Wave.PlayOneShot(audioClip_Wave);

        yield return null;
    }

    /// <summary>
    /// 下载背景图片的方法
    /// </summary>
    /// <returns></returns>
    public IEnumerator DownLoadBackgroundIMG(int imgIndex)
    {
        // Sets the foreground texture straight away, without the BgTexture cache or the slide.
        curBgIndex = imgIndex;
        AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Image/BG/Backgroud_" + imgIndex + ".u3d"));
        BackgroundSlider.foregroundWidget.mainTexture = assets.Load("Backgroud_" + imgIndex) as Texture;
        assets.Unload(false);

        yield return null;
    }

    #region 根据参数构建服务端的发过来的鱼的形状
    /// <summary>
    /// 构建圆形的鱼阵
    /// </summary>
    /// <param name="msg"></param>

    public IEnumerator CreaterCircleFish_YuZhen(CMD_S_FishSpecialTrace2 msg, int depth, List<uint> FishID, float aheadTime = 0)
    {
        // Each ring's fish start at the centre and head out toward points 10 units away. Slot j
        // sits j·360/n degrees from the left. Example: n = 4 gives left, down, right and up.
        Vector3 centerPoint = m_GameManager.ScreenPointToRealPoint(msg.nCenterPX, msg.nCenterPY);
        FishPoint fishPoint0 = new FishPoint();
        fishPoint0.MovePoint = centerPoint;
        fishPoint0.MoveSpeed = msg.nSpead * 0.01f;

		//使用于提前创建鱼使用
		bool tmpTag = aheadTime >0?true:false;

        for (int i = 0; i < msg.btTotalCircleCount; i++)
        {
            if (msg.nFishCountEveryCircle == 0)
            {
                continue;
            }
            Vector3 beginDirect = Vector3.left;
            float angle = 360f / msg.nFishCountEveryCircle;

            //暂时存储准备就绪的鱼对象用来做渔阵
            List<Fish_40000112> tmpFishList = new List<Fish_40000112>();

            for (int j = 0; j < msg.nFishCountEveryCircle; j++)
            {
                List<FishPoint> fishPointList = new List<FishPoint>();
                fishPointList.Add(fishPoint0);
                float degAngle = angle * j * Mathf.Deg2Rad;
                float sinDegAngle = Mathf.Sin(degAngle);
                float cosDegAngle = Mathf.Cos(degAngle);

                Vector3 newDirect = new Vector3(beginDirect.x * cosDegAngle - beginDirect.y * sinDegAngle, beginDirect.x * sinDegAngle + beginDirect.y * cosDegAngle, beginDirect.z);

                Vector3 newPoint = newDirect * 10 + centerPoint;

                FishPoint fishPoint1 = new FishPoint();
                fishPoint1.MovePoint = newPoint;
                fishPoint1.MoveSpeed = msg.nSpead * 0.01f;

                fishPointList.Add(fishPoint1);
                CMD_S_FishTrace fishData;
                fishData = new CMD_S_FishTrace();
                // FishID is indexed by ring, then slot, so each ring takes its own run of
                // nFishCountEveryCircle entries.
                fishData.dwFishID = FishID[i * msg.nFishCountEveryCircle + j];
                fishData.btFishKind = msg.btFishKind;
                fishData.FishKindGroup1 = 0;
                fishData.FishKindGroup2 = 0;
                fishData.FishKindGroup3 = 0;
                fishData.FishKindGroup4 = 0;
                fishData.nInitCount = 2;

				// On a reconnect inside a YuZhen no fish are built, but the per-fish waits still
				// run.
				if (!m_GameManager.isReconnectInYuZhen) 
				{
					GameObject fishGO = CreateFish (fishData, fishPointList, depth, true, true,true);
					if (fishGO) {
						Fish_40000112 fish = fishGO.GetComponent<Fish_40000112> ();
						if (tmpTag) 
						{
							fish.YuZhenUnReady ();
							tmpFishList.Add (fish);
						}

					}
				}
				
				if (aheadTime>0) 
				{
					aheadTime -= 0.05f;
					yield return new WaitForSeconds (0.05f);
				}
            }

			if (!m_GameManager.isReconnectInYuZhen) 
			{
				//提前准备完毕的情况才存在要统一设置移动的状态
				int tmpCount = tmpFishList.Count;
				for (int k = 0; k < tmpCount; k++)
				{
					//初始化鱼的移动信息
					tmpFishList[k].YuZhenReady();
				}
			}
            yield return null;
        }
    }


    /// <summary>
    /// 构建圆形的鱼阵
    /// </summary>
    /// <param name="msg"></param>
    public IEnumerator CreateCircleFish(CMD_S_FishSpecialTrace2 msg, int depth)
    {
        //在服务器上存储访问鱼阵的红鱼（百发百中的会存在子弹发出到击中已经大于了5秒）  客户端自行读取丢失的红鱼

        Fish_40000112 redFish = DeadRedFishList.Find(item => item.FishData.dwFishID == msg.dwFishID);

        int tempCount = 0;
        while (redFish != null)
        {
            if (tempCount >20)
            {
                break;
            }
            tempCount++;
            yield return new WaitForSeconds(0.1f);
        }

        DeadRedFishList.Remove(redFish);


        Vector3 centerPoint = m_GameManager.ScreenPointToRealPoint(msg.nCenterPX, msg.nCenterPY);

        //每个鱼群的等待时间
        float waitTime = 2.0f;
        if (msg.btFishKind <= 4)
        {
            waitTime = 1.2f;
        }
        else if (msg.btFishKind > 4 && msg.btFishKind <= 8)
        {
            waitTime = 1.5f;
        }

        // If the centre fish is still alive, its position replaces the message's centre.
        for (int j = 0; j < FishList.Count; j++)
        {
            if (FishList[j].FishData.dwFishID == msg.dwFishID)
            {
                Debug.LogError(" 查找到了这条百发百中的鱼！");

                centerPoint = FishList[j].gameObject.transform.localPosition;

            }
        }

        FishPoint fishPoint0 = new FishPoint();
        fishPoint0.MovePoint = centerPoint;
        fishPoint0.MoveSpeed = msg.nSpead * 0.01f;
        for (int i = 0; i < msg.btTotalCircleCount; i++)
        {
            if (msg.nFishCountEveryCircle == 0)
            {
                continue;
            }
            Vector3 beginDirect = Vector3.left;
            // A ring is only spawned during a formation (FishZhen), with 1.2, 1.5 or 2 s between rings
            // depending on kind.
            if (m_GameManager.CurrentGameState == GameState.GameState_FishZhen)
            {
                float angle = 360f / msg.nFishCountEveryCircle;
                for (int j = 0; j < msg.nFishCountEveryCircle; j++)
                {

                    List<FishPoint> fishPointList = new List<FishPoint>();
                    fishPointList.Add(fishPoint0);
                    float degAngle = angle * j * Mathf.Deg2Rad;
                    float sinDegAngle = Mathf.Sin(degAngle);
                    float cosDegAngle = Mathf.Cos(degAngle);

                    Vector3 newDirect = new Vector3(beginDirect.x * cosDegAngle - beginDirect.y * sinDegAngle, beginDirect.x * sinDegAngle + beginDirect.y * cosDegAngle, beginDirect.z);

                    Vector3 newPoint = newDirect * 10 + centerPoint;

                    FishPoint fishPoint1 = new FishPoint();
                    fishPoint1.MovePoint = newPoint;
                    fishPoint1.MoveSpeed = msg.nSpead * 0.01f;

                    fishPointList.Add(fishPoint1);
                    CMD_S_FishTrace fishData;
                    fishData = new CMD_S_FishTrace();
                    // IDs run on from dwStartFishID across rings: ring i slot j is start + i·n +
                    // j, added in long before narrowing back to uint.
                    fishData.dwFishID = (uint)((long)msg.dwStartFishID + (long)(i * msg.nFishCountEveryCircle) + j);

                    //判断当前创建的鱼是否是红鱼 
                    if (fishData.dwFishID == msg.dwRedFishID)
                    {
                        //心形状红鱼单独做处理:btFishKind  更新外包裹
                        fishData.btFishKind = 21;
                        fishData.FishKindGroup1 = msg.btFishKind;//指定组鱼包裹的ID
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
    /// 在客户端创建组成的鱼群  
    /// 根据服务器特殊鱼  组成特殊形状
    /// </summary>
    /// <param name="specialTrace"></param>
    /// <param name="pointsList"></param>
    public void CreateSpecialFish(CMD_S_FishSpecialTrace1 specialTrace, List<FishPoint> pointsList, int depth)
    {
        if (pointsList.Count < 2)
        {
            Debug.LogError("CreateSpecialFish  pointsList.Count:" + pointsList.Count);
            return;
        }
        // Fish i follows the same path with an extra first point i·nFishDistance behind the first
        // point (from the second toward the first). The fish form a line that enters one after
        // another, and at least two points are needed.
        Vector3 direct = (pointsList[0].MovePoint - pointsList[1].MovePoint).normalized;
        for (uint i = 0; i < specialTrace.nFishCount; i++)
        {
            CMD_S_FishTrace fishData;
            fishData = new CMD_S_FishTrace();
            fishData.btFishKind = specialTrace.btFishKind;
            fishData.dwFishID = specialTrace.dwStartFishID + i;
            fishData.nInitCount = (short)pointsList.Count;
            List<FishPoint> newPointsList = new List<FishPoint>(pointsList);
            if (i != 0)
            {
                FishPoint moveData1 = new FishPoint();
                moveData1.MovePoint = direct * specialTrace.nFishDistance * i + pointsList[0].MovePoint;
                moveData1.MoveSpeed = pointsList[0].MoveSpeed;
                newPointsList.Insert(0, moveData1);
            }
            CreateFish(fishData, newPointsList, depth, true, true);
        }
    }


    /// <summary>
    /// 根据鱼的类型 获取鱼的深度
    /// （还需要根据鱼群组合的类型获取鱼在深度层级中的分布 即鱼头和鱼身的深度已经鱼上面可能会存在的UIWdiget深度分配）
    /// </summary>
    /// <param name="fishKind"></param>
    /// <returns></returns>
    public int GetFishDepthByFishKind(int fishKind)
    {
        if (fishKind <= 7)  //小鱼层级
        {
            // Int Random.Range leaves out the top value. Kinds up to 7 get 49–51, kinds 8–16 and
            // 28 get 47–50, kind 29 gets 40, and the rest get 12–13.
            return UnityEngine.Random.Range(49, 52);
        }
        else if ((fishKind > 7 && fishKind <= 16) || fishKind == 28) //中小层级
        {
            return UnityEngine.Random.Range(47, 51);
        }
        else if (fishKind == 29) //加农炮（特殊鱼的深度）
        {
            return 40;
        }
        else if (fishKind == 28)//小日炸弹
        {
            return 11;
        }
        
        return UnityEngine.Random.Range(12, 14); //大鱼层级
    }

    /// <summary>
    /// 生成渔阵的应该的深度和一般鱼的深度相反
    /// </summary>
    /// <param name="fishKind"></param>
    /// <returns></returns>
	public int GetYuZhenFishDepthByFishKind(int fishKind){
        if (fishKind == 23)
        {
            return 10;
        }
        // Reverses the normal order with 60 minus the depth: small kinds get 9–11 and the default
        // kinds 47–48. Kind 23 is fixed at 10.
        return 60 - GetFishDepthByFishKind(fishKind);
	}

	/// <summary>
	/// 在root下面创建特种鱼，同时挂载上Fish的组件，返回加载完成的Fish组件
	/// </summary>
	/// <param name="fishData"></param>
	/// <param name="pointsList"></param>
	/// <param name="isInitMove"></param>
	/// <param name="isAddToFishList"></param>
	/// <returns></returns>
	/// 
	/// fishData鱼的数据块，pointsList鱼的点数据，depth鱼的深度（等于世界坐标的Z的值）
	/// isInitMove是否初始化移动卖数据（创建对象的时候立即移动后就会设置成false），isAddToFishList是否添加鱼对象到渔阵数组（一般情况下直接加到渔阵数组即可）
	/// isYuZhen是否是创建渔阵类型的鱼
	public GameObject CreateFish(CMD_S_FishTrace fishData, List<FishPoint> pointsList, int depth, bool isInitMove, bool isAddToFishList,bool isYuZhen = false)
    {
        //自动获取鱼的深度
        if (isAddToFishList)
        {
            // Listed fish ignore the depth passed in and take the next GetFishLayer value. Kind 24
            // reads it a second time below, so its depth is one step (5) higher.
            depth = GetFishLayer;
        }

        //如果进入到渔阵转化的时候不创建任何的对象 下个场景 会有服务端自动推送渔阵的消息到这里进行处理
        if (m_GameManager.CurrentGameState == GameState.GameState_Jiesuan && !isYuZhen)
        {
            return null;
        }
        if (!m_GameManager.HasReceiveConfigData)
		{
			return null;
		}
        GameObject fishGo;
        try
        {
            fishGo = Instantiate(FishAssets[fishData.btFishKind]) as GameObject;
        }
        catch (System.Exception)
        {
            Debug.Log(fishData.btFishKind);
            return null;
        }
		fishGo.transform.parent = Parent_Fish;

        //鱼的碰撞层级
        if (fishData.btFishKind == 20)
        {
            fishGo.layer = LayerMask.NameToLayer("FishCollider");
        }
        else
        {
            fishGo.layer = LayerMask.NameToLayer("Fish");
        }

		fishGo.transform.localPosition = pointsList[0].MovePoint;
		fishGo.transform.localScale = Vector3.one;
		// The object name carries kind and ID, for example Fish_12_3051.
		fishGo.name = "Fish_" + fishData.btFishKind + "_"+fishData.dwFishID.ToString();
        Fish_40000112 fish = fishGo.GetComponent<Fish_40000112>();

        fish.FishPointList = pointsList;
        fish.FishData = fishData;
        //标记为渔阵创建的鱼，可以用来处理当进入多个界面的时候做数据处理
        fish.isYuZhenYu = isYuZhen;

        bool isMultiGroupFish = false;

        //对特殊的组合鱼进行初始化处理
        if (fishData.btFishKind == 22 || fishData.btFishKind == 23)
        {
            isMultiGroupFish = true;
            //创建这个组合鱼里面的鱼
            fish.GroupFish2s = new GameObject[fish.Parent_GroupFish2s.Length];
            for (int i = 0; i < fish.Parent_GroupFish2s.Length; i++)
            {
                
                fish.GroupFish2s[i] = CreateGroupFish(fishData.FishKindGroup1, fish.Parent_GroupFish2s[i], false, depth);
            }
        }
        else if (fishData.btFishKind == 24)
        {
            isMultiGroupFish = true;
            if (isAddToFishList)
            {
                depth = GetFishLayer;
            }

            fish.GroupFish1 = CreateGroupFish(fishData.FishKindGroup1, fish.Parent_GroupFish1, true, depth);
        } else if (fishData.btFishKind == 20)
        {
            fish.SetLabelNumText(fishData.iBaseMul);
			FishEatFish_40000112 fishEatFish = fish.gameObject.AddComponent<FishEatFish_40000112> ();
			fishEatFish.dwFishId = fishData.dwFishID;
			// ID 0 is kept out of the kind-20 table.
			if (fishData.dwFishID > 0) {
				_liKuiFishDic.Add (fishData.dwFishID, fish);
			}
        }

        if (!isMultiGroupFish)
        {
            fish.SetFishDepth(depth);
        }
        else
        {
            // Fish that carry group fish sit 3 below the depth given to their inner fish.
            fish.SetFishDepth(depth - 3);
        }

        if (isInitMove)
        {
            fish.InitMoveData();
        }
        if (isAddToFishList)
        {
            FishList.Add(fish);
        }

        return fishGo;
    }

    /// <summary>
    /// 创建组鱼
    /// </summary>
    private GameObject CreateGroupFish(byte groupKind, Transform parentTrans, bool isRed, int depth)
    {
        // Inner fish get their collider and component turned off, so they are neither hit nor
        // moved on their own. The result is null when the kind has no prefab.
        if (FishAssets[groupKind])
        {
            GameObject go = Instantiate(FishAssets[groupKind]) as GameObject;

            go.transform.parent = parentTrans;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            go.GetComponent<Collider>().enabled = false;

            Fish_40000112 fish = go.GetComponent<Fish_40000112>();

            fish.SetFishDepth(depth);
            fish.GroupFishKind = groupKind;
            fish.SetGroupFishScale();
            fish.enabled = false;

            return go;
        }
        return null;
    }
    #endregion


    #region UI按钮

    private void SetIsAutoShot(bool isSetAutoShot)
    {
        IsAutoShot = isSetAutoShot;
    }

    private void JieSuanHandler(FishGameUISettlement settlement)
    {
        // A second press while a settlement is open closes it and destroys the newly passed one.
        // The first press hides the open box, drops any lock, places the settlement under
        // Parent_SecondUI and asks the server for settlement data.
        if (UI_Settlement != null)
        {
            UI_Settlement.OnBtnClose();
            Destroy(settlement.gameObject);
            return;
        }
        //先把进入背包和进入商城的界面隐藏
        if (CurrentBoxObj != null)
        {
            Destroy(CurrentBoxObj);
        }
        //退出房间展示结算界面时一定要将选中的鱼清空
        if (MyPlayerGroup.FollowTargetFish != null)
        {
            Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
        }
        settlement.transform.parent = Parent_SecondUI;
        settlement.transform.localPosition = Vector3.zero;
        settlement.transform.localScale = Vector3.one;

        UI_Settlement = settlement;
        Debug.Log("请求结算信息 time:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        m_GameManager.SendGameData(180, 268435459);
    }

    public void OnBtnLockFish(bool IsCanLock)
    {
        IsCanLockFish = IsCanLock;
        // Turning locking off also releases any fish now locked.
        if (!IsCanLockFish)
        {
            //取消对鱼的锁定
            if (MyPlayerGroup.FollowTargetFish != null)
            {
                Send_LockFish(false, MyPlayerGroup.FollowTargetFish.FishData.dwFishID, null);
            }
        }
    }
    #endregion

	void InitEvent()
	{
	}


	/// <summary>
	/// Second phase of a scene change. Update sets it when the slide ends, with _changeSceneEndTime
	/// at one second, and then calls InvokeChangeSceneEnd.
	/// </summary>
	bool _isChangeEndStart = false;
	float _changeSceneEndTime = 0;


    private void OnBtnSpeed(bool isSpeed) { this.isSpeed = isSpeed; }

    [HideInInspector]
	public bool isSpeed = false;

    #region  挨炸相关  五次加速  和  翻转为8次
    /// <summary>
    /// Reset to 0 by InvokeChangeSceneEnd at the end of every scene change.
    /// </summary>
    [HideInInspector]
	public int WuKon_Num = 0;
    #endregion


    #region  加载背景图片
    AudioClip audioClip_BigEffect;
    AudioClip audioClip_Wave;

    /// <summary>
    /// 背景音效装载
    /// </summary>
    public IEnumerator PlayBackgroundMusic()
    {
        // Up to five random tries (0–2) for a track other than the last. If all five repeat, the
        // same track plays again.
        for (int i = 0; i < 5; i++)
        {
            int t = UnityEngine.Random.Range(0, 3);
            if(t != OldBGAudioIndex)
            {
                OldBGAudioIndex = t;
                break;
            }
        }

        string Dataname = "BG" + OldBGAudioIndex;
        AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/BackGround/" + Dataname + ".u3d"));
        yield return assets;
        AudioClip audioClip = assets.assetBundle.Load(Dataname) as AudioClip;
        // The clip is set before the bundle is unloaded with false, which keeps the loaded clip
        // playable.
        Audio_GameBG.clip = audioClip;
        Audio_GameBG.volume = GameSet.BGMusicVolume;
        Audio_GameBG.Play();

        assets.assetBundle.Unload(false);
    }

    /// <summary>
    /// Last background index passed to ChangeSence or DownLoadBackgroundIMG.
    /// </summary>
    [HideInInspector]
    public int curBgIndex = 0;

    AssetBundle _particleAB;

    IEnumerator InitAsset()
    {
        // Fish prefabs, three shot and hit sounds and the particle bundle load one after another,
        // each waiting for its bundle. The loading bar advances after every step.
        FishGameLoadingBarManager.Instance.Init(6);
        Debug.Log("开始初始化鱼 111111");


        LoadProgress();

        //实例的话会影响显示 即时挂载到对象上的 Collider组件也会引起回调
        AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/FishA.u3d"));
        yield return assets;
        // Kinds 1–17 come from FishA with two-digit names (Fish_01), and kinds 18–28 come from
        // FishB (Fish_18).
        for (int i = 1; i <= 17; ++i)
        {
            FishAssets[i] = assets.assetBundle.Load("Fish_" + string.Format("{0:D2}", i));
        }
        assets.assetBundle.Unload(false);

        LoadProgress();

        assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/FishB.u3d"));
        yield return assets;
        for (int i = 18; i <= 28; ++i)
        {
            FishAssets[i] = assets.assetBundle.Load("Fish_" + i);
        }
        assets.assetBundle.Unload(false);

        LoadProgress();

        //打击金币音效
        assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/HitCoin.u3d"));
        yield return assets;
        AudioClip_HitCoin = assets.assetBundle.Load("HitCoin") as AudioClip;
        assets.assetBundle.Unload(false);

        LoadProgress();

        //普通射击音效
        assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/Shot.u3d"));
        yield return assets;
        AudioClip_Shot = assets.assetBundle.Load("Shot") as AudioClip;
        assets.assetBundle.Unload(false);

        LoadProgress();

        //能量炮射击音效
        assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/Shot2.u3d"));
        yield return assets;
        AudioClip_Shot2 = assets.assetBundle.Load("Shot2") as AudioClip;
        assets.assetBundle.Unload(false);

        LoadProgress();

        //加载时需要用到的粒子效果用另外的AB包
        assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/Particles.u3d"));
        yield return assets;
        // Kept open, unlike the other bundles, because GetParticleByName loads prefabs from it on
        // demand. DestroyParticleAB releases it.
        _particleAB = assets.assetBundle;

        LoadProgress();

        // Server data starts only after every asset above is in place.
        GameManager_40000112.Instance.GameBase_StartListenData();
        GameManager_40000112.Instance.isAssetLoadComplete = true;
    }

    //更新加载进度
    void LoadProgress()
    {
        FishGameLoadingBarManager.Instance.UpdateProgress();
    }

    //关闭Loading界面之后做些什么
    public void HideLoading()
    {
        FishGameLoadingBarManager.Instance.HideLoadingBar();
    }
    #endregion

    #region
    void OptimizeInit()
	{
		//绑定事件监听属性
		EventRegister(true);
		//绘制新手引导
		ShowNewbieGuide();
		//加载双击时的音效
		StartCoroutine (LoadDoubleHitAudioCilp ());
	}

    #endregion

    #region 双击音效的加载

    FishInputManager input_manager;//触屏事件监听

    /// <summary>
    /// Adds FishInputManager once, then attaches or detaches the four touch handlers according to
    /// _register.
    /// </summary>
    void EventRegister(bool _register)
    {
		//捕捉移动事件
		if (input_manager == null) {
			input_manager = base.gameObject.AddComponent<FishInputManager> ();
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
			input_manager.EventFastTouch -=  TouchFast;
			input_manager.EventTouchRetract -= TouchRetractMove;
        }
    }

	//初始化事件监听类  主场景进入的时候
	public void InitInputManager(){
		// Needs MyPlayerGroup to be set. Until EventRegister has added the input component, this
		// does nothing.
		if (input_manager != null) {
			input_manager.Init (this.MyPlayerGroup.gameObject, FishGameButtonManager.Instance.Button_Turn, Parent_GameUI.parent.gameObject);
		}
	}

	void MoveMouseChangePao(bool _is_left)
	{
		// A touch move presses the seat's left or right button. Nothing happens before the seat is
		// known.
		if (MyPlayerGroup == null) {return;}
		if (_is_left)
        {
            MyPlayerGroup.leftbutton.OnClick();
        }
        else
        {
            MyPlayerGroup.rightbutton.OnClick();
        }
    }

    //挨炸一定时间后自动射击切换
    void TouchLongTime()
    {
		FishGameButtonManager.Instance.AutoChangeHandler (!IsAutoShot);
    }
    //挨炸加速
    void TouchFast(bool _is_fast)
    {
        FishGameButtonManager.Instance.SpeedChangeHandler(_is_fast);
    }

    //挨炸瞬移
    void TouchRetractMove(bool _is_left)
    {
    }

    //鼠标点击相关
    public void SetIsPressMouse(bool _is_press)
    {
        IsPressMouse = _is_press;
    }

	#region  新手引导
	void ShowNewbieGuide()
	{
		// The flag is stored per room. While it is 0 the tips show, and HideNewbieGuide writes 1
		// so they don't come back for that room.
		int _show = PlayerPrefs.GetInt (GameManager.Instance.CurrentRoomInfo.uNameID+"_NewGuide", 0);
		if (_show == 0)
		{
			//显示引导文字
			StartCoroutine (CreateNewbieGuide ());
		}
	}

	IEnumerator CreateNewbieGuide()
	{
		Transform _tips = Parent_FirstUI.FindChild("Tips_01");
		_tips.gameObject.SetActive (true);

		UIButton _btn = _tips.GetComponent<UIButton>();

		// Clicking the tips hides them and stores the flag.
		EventDelegate.Set(_btn.onClick,delegate
			{
				HideNewbieGuide(_tips.gameObject);
			});
		yield return new WaitForEndOfFrame ();
	}

	void HideNewbieGuide(GameObject _go)
	{
		PlayerPrefs.SetInt (GameManager.Instance.CurrentRoomInfo.uNameID+"_NewGuide",1);
		_go.SetActive (false);
	}
	#endregion

	#region  3,7,11次连击音效加载
	/// <summary>
	/// 3,7,11次连击音效加载
	/// 由Main方法触发执行
	/// </summary>
	/// <param name="_count">Count.</param>
	public void DoubleHit(int _count)
	{
		// Sounds play only at counts 2, 6 and 10. Counts 2 and 6 use the kill2 and kill6 clips,
		// and 10 uses kill8, the highest loaded. The clip plays on the first free source,
		// otherwise it is skipped, and the seat hears about every count.
		if (_count == 2 || _count == 6 || _count == 10) {
			AudioClip hit_clip = _count > 8 ? double_hit_clip_dic [8] : double_hit_clip_dic [_count];
			for (int i = 0; i < double_hit_audio_source.Count; i++) {
				AudioSource _source = double_hit_audio_source [i];
				if (!_source.isPlaying) {
                    _source.volume = GameSet.GameMusicVolume;
					_source.PlayOneShot (hit_clip);
					break;
				}
			}

		}
		MyPlayerGroup.DoubleHit (_count);
	}

	List<AudioSource> double_hit_audio_source = new List<AudioSource>();
	Dictionary<int,AudioClip> double_hit_clip_dic = new Dictionary<int, AudioClip>();

	IEnumerator LoadDoubleHitAudioCilp()
	{
		// Finds up to four sources by child path, then loads clips kill2 to kill8 keyed by their
		// number, each taken as its bundle's main asset.
		for (int i = 0; i < 4; i++) {
			Transform _tran = transform.FindChild ("AudioManger/KillAudio" + (i + 1));
			if (_tran != null) {
				double_hit_audio_source.Add (_tran.GetComponent<AudioSource> ());
			}
		}

		for (int i = 2; i <= 8; i++)
		{
			AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Audio/Game/kill" + i + ".u3d"));
			yield return assets;
			AudioClip audioClip = assets.assetBundle.mainAsset as AudioClip;
			double_hit_clip_dic.Add (i, audioClip);
			assets.assetBundle.Unload (false);
		}
	}
	#endregion

    #endregion

	//利刃鱼吃鱼发来的广播信息
	public void LiKuiEatFish(CMD_S_LIKUI_EATFISH_BROADCAST eatFishData)
	{
		Fish_40000112 fish;
		// Updates the eater's label with its new multiple, then destroys the eaten fish. If no
		// fish has that ID, DestroyFish gets null and does nothing.
		if (_liKuiFishDic.TryGetValue (eatFishData.dwLiKuiFishID, out fish)) {
			if (fish) {
				fish.SetLabelNumText (eatFishData.iLiKuiBaseMul);
			}
		}
			
		Fish_40000112 eatFish = null;
		foreach (Fish_40000112 tmpFish in FishList) {
			if (tmpFish.FishData.dwFishID == eatFishData.dwEatFishID) {
				eatFish = tmpFish;
				break;
			}
		}
		DestroyFish (eatFish, 0);
	}  


	public GameObject GetParticleByName(string psName)
	{
		GameObject targetParticle = null;
		// Returns null until InitAsset has opened the particle bundle.
		if (_particleAB) {
			targetParticle = _particleAB.Load (psName+"_Prefab") as GameObject;
		}
		return targetParticle;
	}


	void OnDestroy()
	{
		// Unload(true) also frees the prefabs loaded from the particle bundle. Clearing myInstance
		// makes Instance search the scene again.
		DestroyParticleAB ();
		myInstance = null;
	}

    public void DestroyParticleAB()
	{
		if (_particleAB) {
			_particleAB.Unload (true);
		}
		_particleAB = null;
	}
}
}
