/*
 * Controls one fish on screen: once FishPointList and FishData are filled in, InitMoveData aims
 * the fish at the first path segment, and Update then runs it each frame. Update checks formation
 * readiness, death and the global freeze, derives lockability and off-screen removal from the
 * fish's position in Parent_FirstUI space, waits out each point's stop time and lets Move steer
 * the fish segment by segment. Pressing the fish asks GameUIManager_42000116 to lock it and then
 * starts firing. The remaining methods serve the scene-change fade, formation entry, death
 * animation, score pop-ups, tweens and draw depth, with much of the state read from the shared
 * GameManager_42000116 and GameUIManager_42000116 singletons.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Game_Fish;


/// <summary>
/// 鱼类的生成与移动
/// </summary>
namespace Game_42000116
{

	/// <summary>
	/// 每条鱼的具体消息
	/// </summary>
    public class Fish_42000116 : MonoBehaviour
    {
        [HideInInspector]
        public List<FishPoint> FishPointList = null;
        [HideInInspector]
        public CMD_S_FishTrace FishData;
        protected Vector3 MoveDirection;
        protected float MoveSpeed;
        protected float _stopTime = 0;
        /// <summary>
        /// After SetMoveData this is the index of the point the fish is heading for, one past the
        /// segment's start point.
        /// </summary>
        protected int PointIndex = 0;
        protected Transform MyTransform;
        [HideInInspector]
        public bool IsCanMove = false;      //是否可以动
        [HideInInspector]
        public bool IsCanSeen;              //是否可见
        [HideInInspector]
        public bool IsCanLock;              //是否可以锁定
        [HideInInspector]
        public uint FishStopID;
        protected bool _IsDead = false;
        public UIWidget UISprite_Fish;
        [HideInInspector]
        public Fish_42000116 GroupFish;     //随从鱼
        /// <summary>
        /// Squared distance to the target on the previous frame; Move compares against it to notice
        /// when the fish has passed the point.
        /// </summary>
        protected float OldMagnitude;
        public bool IsShake;
        public float FishScaleVar1 = 1;        //鱼的大小调整1
        public float FishScaleVar2 = 1;        //鱼的大小调整2
        protected int HalfFishSize;             //鱼体1/2 size
        protected TweenAlpha Tween_Alpha;	//场景切换显示效果
        protected BoxCollider[] boxColliderArray;
        [HideInInspector]
        public bool isReadyInYuZhen = true;
        [HideInInspector]
        public bool isYuZhenYu = false; //渔阵鱼进行减速运动
        public UILabel goldNum;		//鱼死后金币数量
        public int DeadFramerate = 18;	//鱼死亡动画播放速度
        /// <summary>
        /// Set to half the screen height in Awake, so GameManager_42000116 must exist before any
        /// fish wakes.
        /// </summary>
        protected float _speedRate;
        protected float _speedChangeRate = 1;	//鱼的移速倍率
        /// <summary>
        /// Real time at which the current segment began; the segment's stop time is measured from
        /// here.
        /// </summary>
        private float start_move_time;

        void Awake()
        {
            Tween_Alpha = GetComponent<TweenAlpha>();
            boxColliderArray = GetComponents<BoxCollider>();
            _speedRate = GameManager_42000116.Instance.ResolutionHeightHalf;
        }

        /// <summary>
        /// When locking is enabled, pressing a lockable fish that is not yet the target sends a
        /// lock request and schedules firing 0.2 seconds later, while pressing the current target
        /// sets mouse-down at once. A release, or any press while locking is off, cancels the
        /// pending start and mirrors the button state unless auto fire is on. During settlement, or
        /// when the fish is not lockable, a press does nothing.
        /// </summary>
        void OnPress(bool isPress)
        {
            if (GameUIManager_42000116.Instance.IsCanLockFish && isPress && GameUIManager_42000116.Instance.IsCanUseLockFish)
            {
                if (GameManager_42000116.Instance.CurrentGameState != GameState_42000116.GameState_Jiesuan)
                {
                    if (IsCanLock)
                    {
                        if (!this.Equals(GameUIManager_42000116.Instance.MyPlayerGroup.FollowTargetFish))
                        {
                            GameUIManager_42000116.Instance.Send_LockFish(true, this.FishData.dwFishID, this);
                            StartCoroutine("LockFishAndShoop");
                        }
                        else
                        {
                            if (!GameUIManager_42000116.Instance.IsAutoShot)
                            {
                                GameUIManager_42000116.Instance.IsPressMouse = isPress;
                            }
                        }
                    }
                }
            }
            else
            {
                // Stopping by name matches the string form used to start the coroutine, so a
                // release within 0.2 seconds locks the fish without starting to fire.
                StopCoroutine("LockFishAndShoop");
                if (!GameUIManager_42000116.Instance.IsAutoShot)
                {
                    GameUIManager_42000116.Instance.IsPressMouse = isPress;
                }
            }
        }

        IEnumerator LockFishAndShoop()
        {
            yield return new WaitForSeconds(0.2f);
            if (!GameUIManager_42000116.Instance.IsAutoShot)
            {
                GameUIManager_42000116.Instance.IsPressMouse = true;
            }
        }

        /// <summary>
        /// 初始化移动路线
        /// </summary>
        public void InitMoveData()
        {
            // Call only after FishPointList holds at least two points and FishData is set.
            MyTransform = transform;
            PointIndex = 0;
            this.SetMoveData();
            float angle = this.GetFishRotateAngle(MoveDirection, GameUIManager_42000116.Instance.Parent_FirstUI);
            MyTransform.localEulerAngles = new Vector3(angle, 90, 0);
            // The fish starts out unseen and unlockable; Update sets both once the fish is within
            // the screen.
            IsCanSeen = false;
            HalfFishSize = this.GetHalfFishSize();
            IsCanMove = true;
            IsCanLock = false;
            _IsDead = false;
            SetColliderEnable(true);
        }

		/// <summary>
		/// 设置鱼的显示层级
		/// </summary>
		/// <param name="depth"></param>
        public void SetFishDepth(int depth)
        {
            UISprite_Fish.depth = depth;
            // The optional "Sprite_Gamefish" child is drawn one level above the main sprite.
            Transform Alpha_Hitlayer = transform.FindChild("Sprite_Gamefish");
            if (Alpha_Hitlayer != null)
            {
                Alpha_Hitlayer.GetComponent<UISprite>().depth = depth + 1;
            }
        }

		/// <summary>
		/// 获得鱼的本地坐标
		/// </summary>
		/// <returns>The fish local position.</returns>
        public Vector3 GetFishLocalPosition()
        {
            // The result is always in Parent_FirstUI space, whatever the fish's parent is, so
            // bound checks stay correct after DepthUpGun or DepthDownGun reparent it; before
            // InitMoveData the uncached transform is used.
            if (MyTransform != null)
            {
                return GameUIManager_42000116.Instance.Parent_FirstUI.InverseTransformPoint(MyTransform.position);
            }
            return GameUIManager_42000116.Instance.Parent_FirstUI.InverseTransformPoint(transform.position);
        }

        protected virtual void SetMoveData()
        {
            // Example: with PointIndex 0 the direction is P1 minus P0, speed and stop time come
            // from P0, and PointIndex becomes 1, so P1 is the target.
            MoveDirection = (FishPointList[this.PointIndex + 1].MovePoint - FishPointList[this.PointIndex].MovePoint).normalized;
            MoveSpeed = FishPointList[this.PointIndex].MoveSpeed;
            _stopTime = FishPointList[this.PointIndex].StopTime;
            this.PointIndex++;
            // A huge starting value makes the first comparison in Move count as approaching, so a
            // segment is not skipped on its first frame.
            OldMagnitude = 900000000;
            // Restarting the clock means each point's StopTime holds the fish at the start of its
            // segment.
            start_move_time = Time.realtimeSinceStartup;
        }

        public float GetFishRotateAngle(Vector3 moveDirection, Transform parentTrans)
        {
            //计算夹角
            float angle = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
            // Example: heading straight up in an unrotated parent gives 90 degrees from right and
            // 0 from up, so the result is -90; callers use it as the X Euler angle with Y fixed at
            // 90.
            float angle2 = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up));
            if (angle2 < 90)
            {
                angle = -angle;
            }
            return angle;
        }

		/// <summary>
		/// 只能动功能
		/// </summary>
        public void MakeFishOnlyMove()
        {
            //这是为了不在锁定的catch中，主要用在场景切换
            SetColliderEnable(false);
            IsCanLock = false;
        }

        public bool IsDead
        {
            get
            {
                return this._IsDead;
            }
            // Setting true turns off colliders and locking; setting false does not turn them back
            // on, which InitMoveData does.
            set
            {
                this._IsDead = value;
                if (this._IsDead)
                {
                    SetColliderEnable(false);
                    IsCanLock = false;
                }
            }
        }

        /// <summary>
        /// 获得V1自身半径大小
        /// </summary>
        /// <returns></returns>
        protected int GetHalfFishSize()
        {
            // btFishKind is a 1-based index into the config table, and integer division halves the
            // width; for example, a width of 151 gives 75.
            return GameManager_42000116.Instance.ConfigData.fishTypeBaseMul[FishData.btFishKind - 1].nFishWidth / 2;
        }

        public void ChangeSpeedRate(float speedChangeRate)
        {
            _speedChangeRate = speedChangeRate;
        }

		/// <summary>
		/// 场景切换中处理
		/// </summary>
		public void ChangeSceneHandler(bool isBoss)
		{
			if (isBoss)
			{
				// A boss scene change doubles the movement speed factor.
				_speedChangeRate = 2;
			}
			if (Tween_Alpha != null)
			{
				Tween_Alpha.enabled = true;
			}
            // Fish of kind group 98 also fade their Sprite_Gamefish child.
            if (FishData.FishKindGroup2 == 98)
            {
                Transform Sprite_Gamefish = transform.FindChild("Sprite_Gamefish");
                if (Sprite_Gamefish != null)
                {
                    TweenAlpha tmpTweenAlpha = Sprite_Gamefish.GetComponent<TweenAlpha>();
                    tmpTweenAlpha.PlayForward();
                }
            }
			MakeFishOnlyMove();
            // The fish stays visible and keeps moving but cannot be hit for one second before
            // FishManager_42000116 removes it.
            Invoke("AppearAfterDestroy", 1f);
		}

		/// <summary>
		/// 1秒后直接消失
		/// </summary>
        protected void AppearAfterDestroy()
        {
            FishManager_42000116.Instance.DestroyFish(this, 10);
        }

        // Update is called once per frame
        void Update()
        {
            // Formation fish that are waiting to appear, and dead fish, are neither moved nor
            // checked against the screen.
            if (!isReadyInYuZhen)
            {
                return;
            }
            if (_IsDead)
            {
                return;
            }
            if (gameObject)
            {
                gameObject.layer = LayerMask.NameToLayer("Fish");
            }
            Vector3 diePosition = GetFishLocalPosition();
            // While a freeze is running, fish carrying the current freeze ID keep their position
            // and lock state unchanged.
            if (GameUIManager_42000116.Instance.FishStopTime > 0 && FishStopID == GameUIManager_42000116.Instance.FishStopID)
            {
                return;
            }
            // Inside the exact screen rectangle the fish is lockable; outside it, the fish loses
            // lockability and, if it is the local player's target, an unlock is sent.
            if (diePosition.x > GameManager_42000116.Instance.ResolutionWidthHalf || diePosition.x < -GameManager_42000116.Instance.ResolutionWidthHalf
                || diePosition.y > GameManager_42000116.Instance.ResolutionHeightHalf || diePosition.y < -GameManager_42000116.Instance.ResolutionHeightHalf)
            {
                if (this.Equals(GameUIManager_42000116.Instance.MyPlayerGroup.FollowTargetFish))
                {
                    GameUIManager_42000116.Instance.Send_LockFish(false, FishData.dwFishID, null);
                }
                IsCanLock = false;
            }
            else
            {
                IsCanLock = true;
            }

            // Removal uses a wider box of half the screen plus half the fish plus 40, for example
            // 640 + 75 + 40 = 755 on x. It applies only after the fish has been seen, so fish
            // spawned off-screen are not removed before they enter.
            if (diePosition.x > GameManager_42000116.Instance.ResolutionWidthHalf + HalfFishSize + 40 || diePosition.x < -(GameManager_42000116.Instance.ResolutionWidthHalf + HalfFishSize + 40)
                || diePosition.y > GameManager_42000116.Instance.ResolutionHeightHalf + HalfFishSize + 40 || diePosition.y < -(GameManager_42000116.Instance.ResolutionHeightHalf + HalfFishSize + 40))
            {
                if (IsCanSeen)
                {
                    FishManager_42000116.Instance.DestroyFish(this, 0);
                    return;
                }
            }
            else
            {
                if (!IsCanSeen)
                    IsCanSeen = true;
            }
            // realtimeSinceStartup ignores Time.timeScale, so stop times run on real time.
            float way_time = Time.realtimeSinceStartup - start_move_time;
            if (_stopTime > way_time)
                return;
			if (!IsCanMove)
				return;
            Move();
        }

        protected virtual void Move()
        {
            // The target switches when the squared distance grows compared with last frame, which
            // is just after closest approach. At the last point no switch happens, and the fish
            // keeps its final direction until Update removes it off-screen.
            float magnitude = (MyTransform.localPosition - FishPointList[PointIndex].MovePoint).sqrMagnitude;
            if (OldMagnitude - magnitude < 0 && PointIndex < FishPointList.Count - 1)
            {
                this.SetMoveData();
            }
            else
            {
                this.OldMagnitude = magnitude;
            }
            // Blends the fish's current forward axis toward MoveDirection by four times the frame
            // time, so the heading turns gradually instead of snapping at each point.
            Vector3 speedVector = Vector3.Lerp(MyTransform.TransformDirection(Vector3.forward), MoveDirection, Time.deltaTime * 4);
            // x and y are scaled separately by GameUIManager_42000116.Speed, while z is left
            // unscaled.
            Vector3 posVector = new Vector3(speedVector.x * GameUIManager_42000116.Instance.Speed.x, speedVector.y * GameUIManager_42000116.Instance.Speed.y, speedVector.z);
            MyTransform.localPosition += Time.deltaTime * MoveSpeed * posVector * _speedRate * _speedChangeRate;
            float angle = this.GetFishRotateAngle(speedVector, GameUIManager_42000116.Instance.Parent_FirstUI);
            MyTransform.localEulerAngles = new Vector3(angle, 90, 0);
        }

        /// <summary>
        /// 专门为鱼阵设计的启动就绪方法
        /// </summary>
        public IEnumerator YuZhenStartWait(float waitTime)
        {
            YuZhenUnReady();
            yield return new WaitForSeconds(waitTime);
            YuZhenReady();
        }
        public void YuZhenUnReady()
        {
            // GetComponentInChildren also checks this object itself. Widget fish are hidden by
            // alpha, and others are parked far away at (-2000, 0, 500).
            UIRect uiRectTmp = GetComponentInChildren<UIRect>();
            if (uiRectTmp != null)
            {
                uiRectTmp.alpha = 0;
            }
            else
            {
                transform.localPosition = new Vector3(-2000, 0, 500);
            }
            // Clearing the flag makes Update return before any movement or bound check.
            isReadyInYuZhen = false;
        }
        public void YuZhenReady()
        {
            UIRect uiRectTmp = GetComponentInChildren<UIRect>();
            if (uiRectTmp != null)
            {
                uiRectTmp.alpha = 1;
            }
            else
            {
                // Non-widget fish are put back at the first path point.
                transform.localPosition = this.FishPointList[0].MovePoint;
            }
            isReadyInYuZhen = true;
            // Restarts the swim animation at its first frame.
            UISpriteAnimation tmpUISpriteAnimation = UISprite_Fish.gameObject.GetComponent<UISpriteAnimation>();
            if (tmpUISpriteAnimation)
            {
                tmpUISpriteAnimation.ResetToBeginning();
            }
        }

        /// <summary>
        /// 播放死亡动画
        /// </summary>
        public void PlayDeadAnimation()
        {
            SetFishDepth(2300);
            int index = FishData.btFishKind;
            // Example: kind 7 uses the frames "FishDead07", while kinds 14 to 16 borrow 02 to 04,
            // so kind 15 gives "FishDead03".
            if (index <= 19)
            {
                Transform _childTrans = transform.GetChild(0);
                UISpriteAnimation spriteAnim = _childTrans.GetComponent<UISpriteAnimation>();
                spriteAnim.namePrefix = "FishDead" + (index >= 14 && index <= 16 ? (index - 12).ToString("00") : index.ToString("00"));
                spriteAnim.framesPerSecond = DeadFramerate;
                spriteAnim.ResetToBeginning();
                // A fish sitting under another direct child of Parent_FirstUI is moved back under
                // Parent_Fish for the death animation.
                if (transform.parent != GameUIManager_42000116.Instance.Parent_Fish && transform.parent && transform.parent.parent == GameUIManager_42000116.Instance.Parent_FirstUI)
                {
                    transform.parent = GameUIManager_42000116.Instance.Parent_Fish;
                }
            }
            else if (index <= 25)
            {
                // Kinds 20 to 25 play clip 0 of their own animator once; higher kinds get no death
                // animation here.
                Transform _childTrans = transform.GetChild(0);
                FishAnim_42000116 fishAnimTmp = _childTrans.GetComponent<FishAnim_42000116>();
                fishAnimTmp.PlayAnim(0, false);
            }
            //添加随从死亡动作，如果有的话
            if (GroupFish)
            {
                // An escort fish dies along with its leader through the same method, recursively.
                GroupFish.PlayDeadAnimation();
            }
        }

        /// <summary>
        /// 播放金币数量
        /// </summary>
        public void ShowGoldNum(int val, int fishId = -1, bool isChangeParent = false, bool isMine = false, int gunRate = 1000)
        {
            Transform MoneyNumTran = null;
            // A fishId of -1 means this fish's own kind is used.
            fishId = fishId == -1 ? FishData.btFishKind : fishId;
            // Kinds up to 13 show a plain label with a restarted scale pop, kinds 14 to 18 a
            // counter running from 0 to val at the given gun rate, and kind 19 a large label.
            if (fishId <= 13)
            {
                MoneyNumTran = GamePoolManager_42000116.Instance.GoldNumSpawnPool.Spawn(GamePoolManager_42000116.Instance.Trans_MoneyNum);
                MoneyNumTran.GetComponent<UILabel>().text = val.ToString();
                TweenScale tmpTs = MoneyNumTran.GetComponent<TweenScale>();
                tmpTs.ResetToBeginning();
                tmpTs.enabled = true;
            }
            else if (fishId <= 18)
            {
                MoneyNumTran = GamePoolManager_42000116.Instance.GoldNumSpawnPool.Spawn(GamePoolManager_42000116.Instance.Trans_MoneyNum_Bg);
                LabelNumDynamicChange_42000116 labelNumDynamicChange_42000116 = MoneyNumTran.GetComponent<LabelNumDynamicChange_42000116>();
                labelNumDynamicChange_42000116.Show(new int[2] { 0, val }, new int[1] { gunRate }, null, isMine);
            }
            else if (fishId <= 19)
            {
                MoneyNumTran = GamePoolManager_42000116.Instance.GoldNumSpawnPool.Spawn(GamePoolManager_42000116.Instance.Trans_MoneyNum_Big);
                MoneyNumTran.GetComponent<UILabel>().text = val.ToString();
            }
            // The spawned label is told which fish it belongs to.
            MoneyNumTran.GetComponent<FishDeadGoldMoneyControl_42000116>().FishTrans = transform;
            if (isChangeParent)
            {
                MoneyNumTran.parent = transform.parent;
            }
            // Placed at the fish's local x and y, which are in the fish's parent space, with z set
            // to -1000.
            MoneyNumTran.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -1000);
            MoneyNumTran.localScale = Vector3.one;
        }

        /// <summary>
        /// 添加位置动画
        /// </summary>
        public TweenPosition AddTweenPosition(Vector3 targetPos, float duration, bool isPlayMusic = false)
        {
            // Each call adds a new TweenPosition component rather than reusing an existing one.
            TweenPosition tmpTP = gameObject.AddComponent<TweenPosition>();
            // The tween starts from the position in Parent_FirstUI space, so targetPos is expected
            // in that space too.
            tmpTP.from = GetFishLocalPosition();
            tmpTP.to = targetPos;
            tmpTP.duration = duration;
            tmpTP.method = UITweener.Method.EaseInOut;
            if (isPlayMusic)
            {
                tmpTP.SetOnFinished(AudioManager_42000116.Instance.PlayFishScoreGet);
            }
            return tmpTP;
        }

        /// <summary>
        /// 添加旋转动画
        /// </summary>
        public TweenRotation AddTweenRotation()
        {
            TweenRotation tmpTR = this.gameObject.AddComponent<TweenRotation>();
            // Spins around X with Y held at 90, the same axis convention Move uses for facing,
            // making one full turn every 1.5 seconds and repeating.
            tmpTR.from = new Vector3(0, 90, 0);
            tmpTR.to = new Vector3(-360, 90, 0);
            tmpTR.duration = 1.5f;
            tmpTR.style = UITweener.Style.Loop;
            return tmpTR;
        }

		/// <summary>
		/// 鱼的层级上升到大炮之上
		/// </summary>
		public void DepthUpGun()
		{
			transform.parent = GameUIManager_42000116.Instance.Parent_GameUI;
            // Deactivating and then reactivating runs the disable and enable handlers again under
            // the new parent before the depth is set.
            gameObject.SetActive(false);
            gameObject.SetActive(true);
			SetFishDepth(2000);
		}
		/// <summary>
		/// 鱼的层级降到炮下方
		/// </summary>
        public void DepthDownGun(int depth = 1000)
		{
            transform.parent = GameUIManager_42000116.Instance.Parent_Fish;
            gameObject.SetActive(false);
            gameObject.SetActive(true);
			SetFishDepth(depth);
		}

        public float StopTime
        {
            get { return this._stopTime; }
            set { this._stopTime = value; }
        }
        public void ResetCurMoveData()
        {
            // Steps back one point so SetMoveData recomputes the current segment and restarts its
            // stop-time clock; this needs a prior SetMoveData, or the index becomes -1.
            PointIndex--;
            this.SetMoveData();
        }

        protected void SetColliderEnable(bool val)
        {
            // The colliders are cached in Awake; before then there is nothing to toggle.
            if (boxColliderArray == null) return;
            for (int i = 0, max = boxColliderArray.Length; i < max; i++)
            {
                boxColliderArray[i].enabled = val;
            }
        }
    }
}
