/*
 * Moves one fish along a list of waypoints in the fish layer's local space, and manages its sprite
 * depths, press-to-lock targeting and removal once it leaves the screen or the settlement wave
 * reaches it. InitMoveData must run after FishPointList and FishData are set. After that, Update
 * drives everything each frame: formation readiness, the fade countdown, death, the settlement
 * wave, freezing, the hit and removal bounds, waypoint pauses, segment switching, then movement
 * and rotation. State is shared through the GameManager_40000112 and GameUIManager_40000112
 * singletons. YuZhenStartWait hides the fish and pauses it for a set time, then reveals it.
 */
using UnityEngine;
using System.Collections;
using Game_Fish;
using System.Collections.Generic;

namespace Game_40000112
{
    public class Fish_40000112 : MonoBehaviour {
        [HideInInspector]
        public List<FishPoint> FishPointList;
        [HideInInspector]
        public CMD_S_FishTrace FishData;
        /// <summary>
        /// MoveDirection, MoveSpeed and StopTime describe the current segment, taken from waypoint
        /// PointIndex-1; PointIndex is the waypoint being headed for.
        /// </summary>
        private Vector3 MoveDirection;
        private float MoveSpeed;
        private float StopTime;
        private int PointIndex;
        private Transform MyTransform;
        [HideInInspector]
        public bool IsCanMove;				//鱼运动：true

        [HideInInspector]
        public bool IsCanSeen;

        [HideInInspector]
        public bool IsCanHit;

        public bool ISPlayBgAuodio;

        [HideInInspector]
        public uint FishStopID;

        private bool _IsDead;
        public float GroupFishScale = 1;		//小组的缩放
        public float TargetFishScale = 1;

        /// <summary>
        /// Latches so the fade tween and the settlement removal start only once.
        /// </summary>
        private bool WaveGo;

        public UISprite[] UISprite_Fishs;

        public UISprite[] UISprite_Shadows;

        public UIWidget UISprite_Attachment;		//附加元素

        public UISprite UISprite_FishDead;		//死鱼血迹

        public GameObject MyChildObj;

        [HideInInspector]
        public GameObject GroupFish1;

        public GameObject[] GroupFish2s;

        public Transform Parent_GroupFish1;

        public Transform[] Parent_GroupFish2s;

        public UILabel UILbl_Num;

        /// <summary>
        /// Squared distance to the target waypoint on the previous frame; when the distance grows,
        /// the fish has passed the target.
        /// </summary>
        private float OldMagnitude;

        public bool IsShake;

        /// <summary>
        /// Half the configured fish width, used as extra margin so the fish is removed only once it
        /// is fully off screen.
        /// </summary>
        private int HalfFishSize;
        [HideInInspector]
        public float DestroyFishTime;      //鱼的被删除倒计时

        [HideInInspector]
        public byte GroupFishKind;                 //小鱼组     由protocol中获得值

        private TweenAlpha Tween_Alpha;
        private bool IsCannotDown;      //特定鱼 不死鱼
        [HideInInspector]
        public bool isReadyInYuZhen = true;
		[HideInInspector]
		public bool isYuZhenYu;	//是鱼阵里的鱼吗？


		/// <summary>
		/// Movement is multiplied by half the screen height, so the same MoveSpeed covers a
		/// distance proportional to the resolution.
		/// </summary>
		float _speedRate;

        // Use this for initialization
		void Awake () 
		{
            Tween_Alpha = GetComponent<TweenAlpha>();
            _speedRate = GameManager_40000112.Instance.ResolutionHeightHalf;
		}


        public void SetFishLayer(int Layout)
        {
            // The child sprite draws one step above the shadows, which take the given depth.
            MyChildObj.GetComponent<UISprite>().depth = Layout + 1;
            foreach (UISprite sp in UISprite_Shadows)
            {
                sp.depth = Layout;
            }
        }
        /// <summary>
        /// 显示几倍奖励
        /// </summary>
        /// <param name="num"></param>
        public void SetLabelNumText(int num)
        {
            if (UILbl_Num)
            {
                // Pads to three digits, e.g. 7 shows "007"; 1234 still shows "1234".
                UILbl_Num.text = num.ToString("000");
            }
        }

        /// <summary>
        /// On press-down, with locking allowed, outside settlement and while the fish is hittable,
        /// pressing a fish that is not the current target sends a lock request and starts firing
        /// after a delay. Pressing the current target just mirrors the press into IsPressMouse. On
        /// release, the pending delayed fire is cancelled.
        /// </summary>
        private void OnPress(bool isPress)
        {
            if (GameUIManager_40000112.Instance.IsCanLockFish && isPress)
            {
                if (GameManager_40000112.Instance.CurrentGameState != GameState.GameState_Jiesuan && IsCanHit)
                {
                    if (!this.Equals(GameUIManager_40000112.Instance.MyPlayerGroup.FollowTargetFish))
                    {
                        GameUIManager_40000112.Instance.Send_LockFish(true, FishData.dwFishID, this);
                        // Started by name so that StopCoroutine("LockFishAndShoop") can cancel it;
                        // releasing within 0.2 s keeps the shot from starting.
                        StartCoroutine("LockFishAndShoop");
                    }
                    else
                    {
                        if (!GameUIManager_40000112.Instance.IsAutoShot)
                        {
                            GameUIManager_40000112.Instance.IsPressMouse = isPress;
                        }
                    }
                }
            }
            else
            {
                StopCoroutine("LockFishAndShoop");
                if (!GameUIManager_40000112.Instance.IsAutoShot)
                {
                    GameUIManager_40000112.Instance.IsPressMouse = isPress;
                }
            }
        }

        IEnumerator LockFishAndShoop()
        {
            yield return new WaitForSeconds(0.2f);
            if (!GameUIManager_40000112.Instance.IsAutoShot)
            {
                GameUIManager_40000112.Instance.IsPressMouse = true;
            }
        }

        /// <summary>
        /// Needs at least two waypoints; afterwards PointIndex is 1 and the fish faces its first
        /// segment. IsCanHit starts false until Update finds the fish inside the screen rect.
        /// </summary>
        public void InitMoveData()
        {
            MyTransform = transform;
            PointIndex = 0;
            SetMoveData();
            float Angle = GetFishRotateAngle(MoveDirection, GameUIManager_40000112.Instance.Parent_FirstUI);
            MyTransform.localEulerAngles = new Vector3(Angle, 90, 0);
            IsCanSeen = false;
            HalfFishSize = GetHalfFishSize();
            WaveGo = false;
            IsCanMove = true;
            IsCanHit = false;
            _IsDead = false;
            // Re-enables the collider that the IsDead setter disables, so a reused fish can be hit
            // again.
            GetComponent<Collider>().enabled = true;

            if (IsSpecailFish(FishData.btFishKind))
            {
                IsCannotDown = true;
            }
        }

        public bool IsSpecailFish(int fishKind)
        {
            return false;
        }

        /// <summary>
        /// 根据SpriteDepth设置FishACGroup_MuLti中UISprite深度
        /// </summary>
        /// <param name="depth"></param>
        public void SetFishDepth(int depth)
        {
            // Every fish sprite goes to depth-1, the blood to depth, the shadows to depth-2 and
            // the attachment to depth+1. For example, depth 10 gives shadows 8, fish 9, blood 10
            // and attachment 11.
            for (byte i = 0; i < UISprite_Fishs.Length; i++)
            {
                if (i == 0 && Parent_GroupFish1 != null)
                {
                    UISprite_Fishs[i].depth = depth - 1;
                }
                else
                {
                    if (UISprite_Fishs[i] == null)
                    {
                        Debug.LogError("fishGameObject:" + this.gameObject.name);
                    }
                    UISprite_Fishs[i].depth = depth - 1;
                }
            }
            if (UISprite_FishDead != null)
            {
                UISprite_FishDead.depth = depth;
            }
            for (byte i = 0; i < UISprite_Shadows.Length; i++)
            {
                if (Parent_GroupFish1 != null)
                {
                    UISprite_Shadows[i].depth = depth - 2;
                }
                else
                {
                    UISprite_Shadows[i].depth = depth - 2;
                }
                // Shadows stay visible only at quality level 2.
                if (GameSet.QualityLevel != 2)
                {
                    UISprite_Shadows[i].gameObject.SetActive(false);
                }

            }
            if (UISprite_Attachment)
            {
                UISprite_Attachment.depth = depth + 1;
            }

        }

        public void ShowOrHideShadow(bool isShow)
        {
            for (byte i = 0; i < UISprite_Shadows.Length; i++)
            {
                UISprite_Shadows[i].gameObject.SetActive(isShow);
            }
        }

        public void SetGroupFishScale()
        {
            transform.localScale = new Vector3(1, GroupFishScale, GroupFishScale);
        }

        public void SetTargetFishScale()
        {
            transform.localScale = new Vector3(1, TargetFishScale, TargetFishScale);
        }

        /// <summary>
        /// 获取鱼的位置
        /// </summary>
        public Vector3 GetFishLocalPosition()
        {
            // Converts the world position into Parent_FirstUI's local space, the space Update
            // compares against the ±ResolutionWidthHalf/±ResolutionHeightHalf bounds. It falls
            // back to transform before InitMoveData has cached MyTransform.
            if (MyTransform != null)
            {
                return GameUIManager_40000112.Instance.Parent_FirstUI.InverseTransformPoint(MyTransform.position);
            }
            {
                return GameUIManager_40000112.Instance.Parent_FirstUI.InverseTransformPoint(this.transform.position);
            }
        }
        public void SetRedFish()
        {
            UISprite_Fishs[0].color = new Color(255, 0, 0);
        }

        /// <summary>
        /// 设置移动数据
        /// </summary>
        private void SetMoveData()
        {
            // The segment runs from waypoint PointIndex toward PointIndex+1, and speed and pause
            // come from the starting waypoint. Incrementing PointIndex makes the end point the new
            // target. OldMagnitude is reset huge so the first distance check in Update records the
            // distance instead of advancing again.
            MoveDirection = (FishPointList[PointIndex + 1].MovePoint - FishPointList[PointIndex].MovePoint).normalized;
            MoveSpeed = FishPointList[PointIndex].MoveSpeed;
            StopTime = FishPointList[PointIndex].StopTime;
            PointIndex++;
            OldMagnitude = 900000000;
        }
        /// <summary>
        /// 获取旋转角度
        /// </summary>
        /// <param name="moveDirection"></param>
        /// <returns></returns>
        public float GetFishRotateAngle(Vector3 moveDirection, Transform parentTrans)
        {
            //计算夹角
            var Angle = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
            //上方向夹角
            var UpAngle = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up));
            // Vector3.Angle gives 0 to 180 from the right axis (world right expressed in
            // parentTrans's local space). It is negated when the direction is within 90° of the up
            // axis, giving a signed angle. With an unrotated parent, (1,0,0) gives 0, (0,1,0)
            // gives -90 and (0,-1,0) gives 90.
            if (UpAngle < 90)
            {
                Angle = -Angle;
            }
            return Angle;
        }

        /// <summary>
        /// 死鱼状态属性
        /// </summary>
        public bool IsDead
        {
            get { return _IsDead; }
            // Setting true disables the collider and hittability; setting false only clears the
            // flag.
            set
            {
                _IsDead = value;
                if (_IsDead)
                {
                    if (GetComponent<Collider>() == null)
                    {
                        Debug.LogError("  collider == null");
                    }
                    GetComponent<Collider>().enabled = false;
                    IsCanHit = false;
                }
            }
        }

        private int GetHalfFishSize()
        {
           // Fish kinds are 1-based, so kind 1 reads config entry 0; integer division halves the
           // width, e.g. 101 becomes 50.
           return GameManager_40000112.Instance.ConfigData.fishTypeBaseMul[FishData.btFishKind - 1].nFishWidth / 2;
        }

        /// <summary>
        /// Called through Invoke by name from Update's settlement branch, 0.7 s after the fade
        /// begins.
        /// </summary>
        private void AppearAfterDestroy()
        {
            GameUIManager_40000112.Instance.DestroyFish(this, 10);
        }


        void Update()
        {
			// A formation fish does nothing until YuZhenReady sets this flag.
			if (!isReadyInYuZhen) {
				return;
			}
            if (gameObject)
            {
                // Kind 20 goes on the "FishCollider" layer and all others on "Fish"; the layer is
                // reassigned every frame.
                if (FishData.btFishKind == 20)
                {
                    gameObject.layer = LayerMask.NameToLayer("FishCollider");
                }
                else
                {
                    gameObject.layer = LayerMask.NameToLayer("Fish");

                }
            }
            // This countdown runs before the dead check, so dead fish still fade: once 0.15 s or
            // less remains, the alpha tween is enabled once.
            if (DestroyFishTime > 0)
            {
                DestroyFishTime -= Time.deltaTime;
                if (DestroyFishTime <= 0.15f)
                {
                    if (!WaveGo)
                    {
                        WaveGo = true;
                        if (Tween_Alpha != null)
                        {
                            Tween_Alpha.enabled = true;
                        }
                    }
                }
            }

            if (_IsDead)
            {
                return;
            }
            Vector3 NowPosition = GetFishLocalPosition();
            // During settlement, once the fish's x reaches the water wave's x, the fish fades,
            // loses its collider and hittability, and is scheduled for removal.
            if (GameManager_40000112.Instance.CurrentGameState == GameState.GameState_Jiesuan)
            {
                if (NowPosition.x >= GameUIManager_40000112.Instance.Trans_WaterWave.localPosition.x && !WaveGo)
                {
                    if (Tween_Alpha != null)
                    {
                        Tween_Alpha.enabled = true;
                    }
                    GetComponent<Collider>().enabled = false;
                    WaveGo = true;
                    IsCanHit = false;
                    Invoke("AppearAfterDestroy", 0.7f);
                }
            }
            //鱼被定住了
            if (GameUIManager_40000112.Instance.FishStopTime > 0 && FishStopID == GameUIManager_40000112.Instance.FishStopID)
            {
                return;
            }
            // The hit zone is exactly the screen rect; leaving it unlocks this fish if it is the
            // player's target.
            if (NowPosition.x > GameManager_40000112.Instance.ResolutionWidthHalf ||
                NowPosition.x < -GameManager_40000112.Instance.ResolutionWidthHalf ||
                NowPosition.y > GameManager_40000112.Instance.ResolutionHeightHalf ||
                NowPosition.y < -GameManager_40000112.Instance.ResolutionHeightHalf)
            {
                if (this.Equals(GameUIManager_40000112.Instance.MyPlayerGroup.FollowTargetFish))
                {
                    //自动攻击的鱼超出界面后  发送imessage(0)
                    GameUIManager_40000112.Instance.Send_LockFish(false, FishData.dwFishID, null);
                }
                IsCanHit = false;
            }
            else
            {
                IsCanHit = true;
            }
            // The removal zone lies HalfFishSize+40 beyond the screen. With a half width of 640
            // and a fish width of 200, removal happens past x = 780. A fish spawned outside is
            // kept until it has entered this zone (IsCanSeen), except during settlement.
            if (NowPosition.x > GameManager_40000112.Instance.ResolutionWidthHalf + HalfFishSize + 40 ||
            NowPosition.x < -(GameManager_40000112.Instance.ResolutionWidthHalf + HalfFishSize + 40) ||
            NowPosition.y > GameManager_40000112.Instance.ResolutionHeightHalf + HalfFishSize + 40 ||
            NowPosition.y < -(GameManager_40000112.Instance.ResolutionHeightHalf + HalfFishSize + 40))
            {
                if (IsCanSeen)
                {
                    GameUIManager_40000112.Instance.DestroyFish(this, 0);
                    return;
                }
                else
                {
                    if (GameManager_40000112.Instance.CurrentGameState == GameState.GameState_Jiesuan)
                    {
                        GameUIManager_40000112.Instance.DestroyFish(this, 0);
                        return;
                    }
                }
            }
            else
            {
                if (!IsCanSeen)
                {
                    IsCanSeen = true;
                }
            }
            // The waypoint's pause is used up before any movement resumes.
            if (StopTime > 0)
            {
                StopTime -= Time.deltaTime;
                return;
            }
            if (!IsCanMove)
            {
                return;
            }
            float magnitude = (MyTransform.localPosition - FishPointList[PointIndex].MovePoint).sqrMagnitude;
            // When the distance grows, the fish switches to the next segment. At the last waypoint
            // there is no next segment, so it keeps its last direction until removed off screen.
            if (OldMagnitude - magnitude < 0 && PointIndex < FishPointList.Count - 1)
            {
                SetMoveData();
            }
            else
            {
                OldMagnitude = magnitude;
            }
            // The heading eases toward MoveDirection by deltaTime*4 per frame, about 0.067 at 60
            // fps, so turns are smooth rather than instant.
            Vector3 Direction = Vector3.Lerp(MyTransform.TransformDirection(Vector3.forward), MoveDirection, Time.deltaTime * 4);
            // x and y are scaled by the per-axis Speed factors; z is left unchanged.
            Vector3 transDirection = new Vector3(Direction.x * GameUIManager_40000112.Instance.Speed.x, Direction.y * GameUIManager_40000112.Instance.Speed.y, Direction.z);
            // The displacement per frame is deltaTime × MoveSpeed × scaled direction × half screen
            // height.
            MyTransform.localPosition += Time.deltaTime * MoveSpeed * transDirection * _speedRate;
            float Angle = GetFishRotateAngle(Direction, GameUIManager_40000112.Instance.Parent_FirstUI);
            MyTransform.localEulerAngles = new Vector3(Angle, 90, 0);
            if (IsCannotDown)
            {
                if (MyTransform.localEulerAngles.z != 0 && FishData.btFishKind != 20)
                {
                    MyTransform.localEulerAngles = new Vector3(MyTransform.localEulerAngles.x, MyTransform.localEulerAngles.y, 0);
                }
            }
        }

        /// <summary>
        /// Must run through StartCoroutine; the fish stays hidden and Update stays idle for
        /// waitTime seconds.
        /// </summary>
        public IEnumerator YuZhenStartWait(float waitTime)
        {
            YuZhenUnReady();
            yield return new WaitForSeconds(waitTime);
            YuZhenReady();
        }

        public void YuZhenUnReady()
        {
            // A fish with a UIRect child is hidden by alpha; otherwise it is moved to
            // (-2000,0,500). YuZhenReady undoes this with alpha 1 or by placing the fish on its
            // first waypoint.
            UIRect rect = GetComponentInChildren<UIRect>();
            if (rect != null)
            {
                rect.alpha = 0;
            }
            else
            {
                transform.localPosition = new Vector3(-2000, 0, 500);
            }

            isReadyInYuZhen = false;
        }
        public void YuZhenReady()
        {
            UIRect rect = GetComponentInChildren<UIRect>();
            if (rect != null)
            {
                rect.alpha = 1;
            }
            else
            {
                transform.localPosition = FishPointList[0].MovePoint;
            }
            isReadyInYuZhen = true;

            //重置鱼的动画
            for (byte i = 0; i < UISprite_Fishs.Length; i++)
            {
                UISpriteAnimation spriteAnim = UISprite_Fishs[i].gameObject.GetComponent<UISpriteAnimation>();
                if (spriteAnim)
                {
                    spriteAnim.ResetToBeginning();
                }
            }
            for (byte i = 0; i < UISprite_Shadows.Length; i++)
            {
                UISpriteAnimation spriteAnim = UISprite_Shadows[i].gameObject.GetComponent<UISpriteAnimation>();
                if (spriteAnim)
                {
                    spriteAnim.ResetToBeginning();
                }
            }
        }

    }
}
