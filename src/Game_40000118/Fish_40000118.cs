/*
 * Drives one fish along a path of FishPoints, segment by segment, with speed scaled by half the
 * screen height. Each Update decides, in order, whether the fish is hidden, dead, swept away by a
 * scene change, frozen with its freeze group, lockable on screen, gone past the screen edge, or
 * waiting at a stop point before it moves. Pressing the fish sends a lock on it and starts firing
 * after a short hold. InitMoveData must run after FishPointList and FishData are set. Other
 * methods handle the formation delay, the death animation, gold number popups, depth and scale,
 * and FishManager_40000118 removes the fish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game_Fish;

namespace Game_40000118
{
    public class Fish_40000118 : MonoBehaviour
    {
        [HideInInspector]
        public List<FishPoint> FishPointList;
        [HideInInspector] 
        public CMD_S_FishTrace FishData;

        protected Vector3 MoveDirection;
        protected float MoveSpeed;
        /// <summary>
        /// Seconds the fish waits at the start of the current segment, counted from
        /// start_move_time.
        /// </summary>
        protected float _stopTime = 0;

        /// <summary>
        /// After SetMoveData, this is the index of the point the fish is heading to, one past the
        /// segment's start.
        /// </summary>
        protected int PointIndex = 0;
        protected Transform MyTransform;
        [HideInInspector]
        public bool IsCanMove = false;
        [HideInInspector] 
        public bool IsCanSeen = false;
        [HideInInspector] 
        public bool IsCanLock = false;  // 是否可锁定
        [HideInInspector] 
        public uint FishStopID = 0; // 所属冰冻组

        protected bool _IsDead = false;
        public float GroupFishScale = 1;
        public float TargetFishScale = 1;

        public bool IsHasDeadAnimation = true;

        protected bool WaveGo = false;

        public UIWidget[] UISpriteFishArray; // 添加了的发光效果出现了材质取值不正确的问题，所以获取UISprite的时候，需要取第一层级
        public Transform[] GroupFishParentArray;  // 鱼阵小鱼的父对象，用来设置倍镜下的鱼的大小
        [HideInInspector] 
        public Fish_40000118[] GroupFishArray; // 鱼阵小鱼
        [HideInInspector]
        public bool isReadyInYuZhen = true;
        public int DeadFramerate = 18;
        /// <summary>
        /// Last squared distance to the target point. It is set very large at each segment start so
        /// the first comparison in Move never switches segment.
        /// </summary>
        protected float OldMagnitude = 0;
        protected float _speedChangeRate = 1;
        public bool IsShake = false;

        /// <summary>
        /// Half the configured width of this fish kind. It widens the removal bounds so the fish is
        /// fully past the edge before it is removed.
        /// </summary>
        protected int HalfFishSize = 0;

        protected TweenAlpha Tween_Alpha;
        protected BoxCollider[] boxColliderArray;
        [HideInInspector]
        public bool isYuZhenYu = false;
        public UILabel UILbl_Num;

        protected float _speedRate;
        void Awake()
        {
            Tween_Alpha = GetComponent<TweenAlpha>();
            boxColliderArray = GetComponents<BoxCollider>();
            // Read once here and used as a speed factor in Move, so a resolution change after
            // Awake is not picked up.
            _speedRate = GameManager_40000118.Instance.ResolutionHeightHalf;
        }

        #region 锁定和连射
        /// <summary>
        /// OnPress arrives on both press and release. A press on a lockable fish that is not yet
        /// the target sends a lock request and starts the hold timer. A press on the current target
        /// starts firing unless auto shot is on. A release, or a press while locking is
        /// unavailable, cancels the timer and passes the press state straight through.
        /// </summary>
        void OnPress(bool isPress)
        {
            if (GameUIManager_40000118.Instance.IsCanLockFish && isPress && GameUIManager_40000118.Instance.IsCanUseLockFish)
            {
                if (GameManager_40000118.Instance.CurrentGameState != GameState_40000118.GameState_Jiesuan && IsCanLock)
                {
                    if (!this.Equals(GameUIManager_40000118.Instance.MyPlayerGroup.FollowTargetFish))
                    {                        
                        GameUIManager_40000118.Instance.Send_LockFish(true, FishData.dwFishID, this);
                        // Started by name so StopCoroutine("LockFishAndShoop") on release can
                        // cancel it; releasing within 0.2 s locks without firing.
                        StartCoroutine("LockFishAndShoop");
                    }
                    else
                    {
                        if (!GameUIManager_40000118.Instance.IsAutoShot)
                        {
                            GameUIManager_40000118.Instance.IsPressMouse = isPress;
                        }
                    }
                }
            }
            else
            {
                StopCoroutine("LockFishAndShoop");
                if (!GameUIManager_40000118.Instance.IsAutoShot)
                {
                    GameUIManager_40000118.Instance.IsPressMouse = isPress;
                }
            }
        }

        /// <summary>
        /// Turns firing on only if the press lasts 0.2 s after a new lock, so a quick tap only
        /// changes the target.
        /// </summary>
        IEnumerator LockFishAndShoop()
        {
            yield return new WaitForSeconds(0.2f);
            if (!GameUIManager_40000118.Instance.IsAutoShot)
            {
                GameUIManager_40000118.Instance.IsPressMouse = true;
            }
        }
        #endregion
        #region 鱼移动
        /// <summary>
        /// Needs at least two path points and a valid FishData.btFishKind. It resets the fish to
        /// the first segment, faces it along that segment, makes it movable and hittable, and
        /// clears the seen, lock and dead flags.
        /// </summary>
        public void InitMoveData()
        {
            MyTransform = transform;
            PointIndex = 0;
            SetMoveData();

            float Angle = GetFishRotateAngle(MoveDirection, GameUIManager_40000118.Instance.Parent_FirstUI);
            MyTransform.localEulerAngles = new Vector3(Angle, 90, 0);
            // Stays false until the fish first enters the widened screen area, so a fish spawned
            // outside it is not removed before it appears.
            IsCanSeen = false;
            HalfFishSize = GetHalfFishSize();

            WaveGo = false;

            IsCanMove = true;
            IsCanLock = false;
            _IsDead = false;

            SetColliderEnable(true);
        }

        /// <summary>
        /// Sets every listed widget and the fish's own sprite to depth. The "Sprite_Gamefish" child
        /// goes one higher so it draws above the fish.
        /// </summary>
        public void SetFishDepth(int depth)
        {
            int UISpriteFishCount = UISpriteFishArray.Length;
            for (int i = 0; i < UISpriteFishCount; i++)
            {
                UISpriteFishArray[i].depth = depth;
            }
            UISprite MySprite = GetComponent<UISprite>();
            if (MySprite)
            {
                MySprite.depth = depth;
            }
            Transform ProtoFishTrans = transform.FindChild("Sprite_Gamefish");
            if (ProtoFishTrans != null)
            {
                ProtoFishTrans.GetComponent<UISprite>().depth = depth + 1;
            }
        }

        /// <summary>
        ///  获取鱼自己的坐标
        /// </summary>
        /// <returns></returns>
        public Vector3 GetFishLocalPosition()
        {
            // Position in Parent_FirstUI space, the space all the screen-bound checks use.
            // MyTransform is null before InitMoveData, hence the fallback.
            if (MyTransform != null)
            {
                return GameUIManager_40000118.Instance.Parent_FirstUI.InverseTransformPoint(MyTransform.position);
            }
            return GameUIManager_40000118.Instance.Parent_FirstUI.InverseTransformPoint(this.transform.position);
        }

        /// <summary>
        /// 设置移动数据
        /// </summary>
        protected virtual void SetMoveData()
        {
            // The segment from PointIndex to PointIndex + 1 is normalised, so speed comes only
            // from MoveSpeed. PointIndex + 1 must be in range.
            MoveDirection = (FishPointList[PointIndex + 1].MovePoint - FishPointList[PointIndex].MovePoint).normalized;
            MoveSpeed = FishPointList[PointIndex].MoveSpeed;
            _stopTime = FishPointList[PointIndex].StopTime;
            // Real time is used for the stop wait, so timeScale does not slow it.
            start_move_time = Time.realtimeSinceStartup;
            PointIndex++;
            OldMagnitude = 900000000;
        }

        /// <summary>
        /// 获取鱼的旋转角度
        /// </summary>
        /// <param name="moveDirection"></param>
        /// <param name="parentTrans"></param>
        /// <returns></returns>
        public float GetFishRotateAngle(Vector3 moveDirection, Transform parentTrans)
        {
            // Vector3.Angle gives 0 to 180 from the parent's right, and the sign flips when the
            // heading is within 90° of up. For example, heading right gives 0, heading down gives
            // 90, and heading up gives -90.
            float angle = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
            float angleHorizontal = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up));
            if (angleHorizontal < 90)
            {
                angle = -angle;
            }
            return angle;
        }

        /// <summary>
        /// 设置鱼只移动 不能被打
        /// </summary>
        public void MakeFishOnlyMove()
        {
            SetColliderEnable(false);
        }

        /// <summary>
        /// Setting true disables the colliders and locking at once. Setting false only clears the
        /// flag; the colliders come back through InitMoveData.
        /// </summary>
        public bool IsDead
        {
            get { return _IsDead; }
            set
            {
                _IsDead = value;
                if (_IsDead)
                {
                    SetColliderEnable(false);
                    IsCanLock = false;
                }
            }
        }

        protected int GetHalfFishSize()
        {
           // Fish kinds are 1-based, so kind 1 reads entry 0 of fishTypeBaseMul.
           return  GameManager_40000118.Instance.ConfigData.fishTypeBaseMul[FishData.btFishKind - 1].nFishWidth / 2;
        }

        public void ChangeSpeedRate(float speedChangeRate)
        {
            _speedChangeRate = speedChangeRate;
        }

        /// <summary>
        /// On a scene change, a boss change doubles this fish's speed. The fish then fades, stops
        /// taking hits and is removed after one second.
        /// </summary>
        public void ChangeSceneHandler(bool isBoss)
        {
            if (isBoss)
            {
                _speedChangeRate = 2;
            }
            if (Tween_Alpha != null)
            {
                Tween_Alpha.enabled = true;
            }
            MakeFishOnlyMove();
            // Invoke works by method name, so AppearAfterDestroy must keep its name.
            Invoke("AppearAfterDestroy", 1);
        }

        protected void AppearAfterDestroy()
        {
            FishManager_40000118.Instance.DestroyFish(this, 10);
        }

        void Update()
        {
            // Hidden formation fish and dead fish do nothing at all, including moving.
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
                // The layer is forced back to "Fish" every frame.
                gameObject.layer = LayerMask.NameToLayer("Fish");
            }

            Vector3 localPos = GetFishLocalPosition();
            // WaveGo makes this block act once per fish. In competition mode every fish fades out.
            // Otherwise only fish at or right of the water wave's x fade, and fish still left of
            // it are checked again each frame. Either way, removal follows 0.7 s later.
            if ((GameManager_40000118.Instance.CurrentGameState == GameState_40000118.GameState_Jiesuan) && !WaveGo)
            {
                if (GameUIManager_40000118.Instance.ChangeSceneOverState == GameState_40000118.GameState_FishCompetition)
                {
                    if (Tween_Alpha != null)
                    {
                        Tween_Alpha.enabled = true;
                    }
                    collider.enabled = false;
                    WaveGo = true;
                    Invoke("AppearAfterDestroy", 0.7f);
                }
                else
                {
                    if (localPos.x >= GameUIManager_40000118.Instance.Trans_WaterWave.localPosition.x)
                    {
                        if (Tween_Alpha != null)
                        {
                            Tween_Alpha.enabled = true;
                        }
                        collider.enabled = false;
                        IsCanLock = false;
                        WaveGo = true;
                        Invoke("AppearAfterDestroy", 0.7f);

                        // Fish with group 98 also fade their "Sprite_Gamefish" overlay, which has
                        // its own TweenAlpha.
                        if (FishData.FishKindGroup2 == 98)
                        {
                            Transform ProtoFishTrans = transform.FindChild("Sprite_Gamefish");
                            if (ProtoFishTrans != null)
                            {
                                ProtoFishTrans.GetComponent<TweenAlpha>().PlayForward();
                            }
                        }
                    }
                }
            }
            // While a freeze is active, fish in the frozen group skip everything below, including
            // lock state, removal and movement.
            if (GameUIManager_40000118.Instance.FishStopTime > 0)
            {
                if (FishStopID == GameUIManager_40000118.Instance.FishStopID)
                {
                    return;
                }
            }
            // Inside the half-resolution rectangle the fish can be locked. Outside it, the fish
            // loses lockability and, if it is the local player's target, the lock is released.
            if (localPos.x > GameManager_40000118.Instance.ResolutionWidthHalf || localPos.x < -GameManager_40000118.Instance.ResolutionWidthHalf || localPos.y > GameManager_40000118.Instance.ResolutionHeightHalf || localPos.y < -GameManager_40000118.Instance.ResolutionHeightHalf)
            {
                if (this.Equals(GameUIManager_40000118.Instance.MyPlayerGroup.FollowTargetFish))
                {
                    GameUIManager_40000118.Instance.Send_LockFish(false, FishData.dwFishID, null);
                }
                IsCanLock = false;
            }
            else
            {
                IsCanLock = true;
            }

            // The removal bound adds half the fish width plus 40 units: with ResolutionWidthHalf
            // 640 and width 200, the fish goes at x beyond ±780. Removal only happens after the
            // fish has been seen.
            if (localPos.x > GameManager_40000118.Instance.ResolutionWidthHalf + HalfFishSize + 40f || localPos.x < -(GameManager_40000118.Instance.ResolutionWidthHalf + HalfFishSize + 40f) || localPos.y > GameManager_40000118.Instance.ResolutionHeightHalf + HalfFishSize + 40f || localPos.y < -(GameManager_40000118.Instance.ResolutionHeightHalf + HalfFishSize + 40f))
            {
                if (IsCanSeen == true)
                {
                    FishManager_40000118.Instance.DestroyFish(this, 0);
                    return;
                }
            }
            else
            {
                if (IsCanSeen == false)
                {
                    IsCanSeen = true;
                }
            }
            
            // Holds the fish in place until StopTime seconds have passed since the segment
            // started; for example, StopTime 2 keeps it still for two real seconds.
            if (_stopTime > Time.realtimeSinceStartup - start_move_time)
            {
                return;
            }
            if (!IsCanMove)
            {
                return;
            }

            Move();
        }
        float start_move_time;

        protected virtual void Move()
        {
            // The squared distance is enough here, since only whether it grows matters.
            var mag = (MyTransform.localPosition - FishPointList[PointIndex].MovePoint).sqrMagnitude;

            // Once the distance starts to grow, the fish has passed its target point and the next
            // segment begins. On the last segment the fish keeps its direction until it leaves the
            // screen.
            if (OldMagnitude - (mag) < 0 && PointIndex < FishPointList.Count - 1)
            {
                SetMoveData();
            }
            else
            {
                OldMagnitude = mag ;
            }

            // Blends the current facing toward the segment direction by deltaTime * 4 each frame,
            // so turns are smooth; at 60 fps each step covers about 7% of the gap.
            Vector3 moveDirection = Vector3.Lerp(MyTransform.TransformDirection(Vector3.forward), MoveDirection, Time.deltaTime * 4);
            // The per-axis Speed factors stretch the x and y motion; the facing set below uses the
            // unstretched direction.
            Vector3 localDirection = new Vector3(moveDirection.x * GameUIManager_40000118.Instance.Speed.x, moveDirection.y * GameUIManager_40000118.Instance.Speed.y, moveDirection.z);

            // Step = deltaTime × MoveSpeed × half screen height × speed change factor, along the
            // blended direction.
            MyTransform.localPosition += Time.deltaTime * MoveSpeed * localDirection * _speedRate * _speedChangeRate;

            float Angle = GetFishRotateAngle(moveDirection, GameUIManager_40000118.Instance.Parent_FirstUI);
            MyTransform.localEulerAngles = new Vector3(Angle, 90, 0);
        }

        #endregion



        #region 鱼阵相关
        
        // 收到鱼阵消息后，等一会繁殖，才显示鱼
        public IEnumerator YuZhenStartWait(float waitTime) 
        {
            // The fish stays hidden and still for waitTime seconds, then is shown and allowed to
            // move.
            YuZhenUnReady();
            yield return new WaitForSeconds(waitTime);
            YuZhenReady();
        }

        /// <summary>
        /// 没准备好，见不到鱼的样子
        /// </summary>
        public void YuZhenUnReady() 
        {
            // GetComponentInChildren also checks this object. With a UIRect the fish becomes
            // transparent; without one it is parked at (-2000, 0, 500).
            UIRect UIRect_Self = GetComponentInChildren<UIRect>();
            if (UIRect_Self != null)
            {
                UIRect_Self.alpha = 0;
            }
            else
            {
                transform.localPosition = new Vector3(-2000, 0, 500);
            }
            isReadyInYuZhen = false;
        }

        /// <summary>
        /// 准备好，飞到屏幕位置
        /// </summary>
        public void YuZhenReady() 
        {
            UIRect UIRect_Self = GetComponentInChildren<UIRect>();
            if (UIRect_Self != null)
            {
                UIRect_Self.alpha = 1;
            }
            else
            {
                // Without a UIRect, the parked fish is moved back to its path start.
                transform.localPosition = FishPointList[0].MovePoint;
            }

            isReadyInYuZhen = true;
            int UISpriteAnimationCount = UISpriteFishArray.Length;
            for (int i = 0; i < UISpriteAnimationCount; i++)
            {
                // Restarts each sprite animation so the formation's frames begin together.
                UISpriteAnimation SpriteAnimationTemp = UISpriteFishArray[i].gameObject.GetComponent<UISpriteAnimation>();
                if (SpriteAnimationTemp)
                {
                    SpriteAnimationTemp.ResetToBeginning();
                }
            }
        }
        #endregion

        #region 死亡和时间影响相关
        /// <summary>
        /// Kinds 25 and below play the death effect and may be reparented; higher kinds only change
        /// depth. Group fish get the same treatment recursively at depth 2500.
        /// </summary>
        public void PlayDeadAnimation(int depth = 2300)
        {
            SetFishDepth(depth);

            int fishKind = FishData.btFishKind;
            if (fishKind <= 25)
            {
                if (IsHasDeadAnimation)
                {
                    // Child order matters here. Kind 21 uses children 0 and 1, kind 23 uses
                    // children 0, 2 and 3, and other kinds use child 0 with a UISpriteAnimation.
                    Transform ProtoFishTrans = transform.GetChild(0);
                    if (fishKind == 21)
                    {
                        TweenRotation tempTweenRotation = GetComponent<TweenRotation>();
                        tempTweenRotation.enabled = true;

                        TweenScale tweenScale = GetComponent<TweenScale>();
                        tweenScale.enabled = true;

                        ProtoFishTrans.GetComponent<FishSpriteAnimation_40000118>().enabled = false;
                        ProtoFishTrans = transform.GetChild(1);
                        ProtoFishTrans.GetComponent<FishSpriteAnimation_40000118>().enabled = false;
                       
                    }
                    else if (fishKind == 23)
                    {
                        ProtoFishTrans.GetComponent<FishSpriteAnimation_40000118>().enabled = false;
                        ProtoFishTrans.GetComponent<TweenPosition>().enabled = true;

                        ProtoFishTrans = transform.GetChild(2);
                        ProtoFishTrans.GetComponent<FishSpriteAnimation_40000118>().enabled = false;
                        ProtoFishTrans.GetComponent<TweenPosition>().enabled = true;

                        ProtoFishTrans = transform.GetChild(3);
                        ProtoFishTrans.GetComponent<FishSpriteAnimation_40000118>().enabled = false;
                        ProtoFishTrans.GetComponent<TweenPosition>().enabled = true;
                    }
                    else
                    {
                        UISpriteAnimation SpriteAnimationTemp = ProtoFishTrans.GetComponent<UISpriteAnimation>();
                        // Switches to the death frames at DeadFramerate; for example, kind 7 uses
                        // the prefix "FishDead07".
                        SpriteAnimationTemp.namePrefix = "FishDead" + fishKind.ToString("00");
                        SpriteAnimationTemp.framesPerSecond = DeadFramerate;
                        SpriteAnimationTemp.ResetToBeginning();
                    }
                }
                // Moves the fish to Parent_Fish only when it sits under some other child of
                // Parent_FirstUI.
                if (transform.parent != GameUIManager_40000118.Instance.Parent_Fish && transform.parent && transform.parent.parent == GameUIManager_40000118.Instance.Parent_FirstUI)
                {
                    transform.parent = GameUIManager_40000118.Instance.Parent_Fish;
                }
            }

            if (GroupFishArray != null && GroupFishArray.Length > 0)
            {
                int len = GroupFishArray.Length;
                for (int i = 0; i < len; i++)
                {
                    GroupFishArray[i].PlayDeadAnimation(2500);
                }
            }
        }

        // 显示金币数目
        public IEnumerator ShowGoldNumDelay(float delay, int totalMoney, int fishId = -1, bool isChangeParent = false, bool isMine = false, int gunRate = 1000)
        {
            yield return new WaitForSeconds(delay);
            ShowGoldNum(totalMoney, fishId, isChangeParent, isMine, gunRate);
        }

        // 显示金币数目
        public void ShowGoldNum(int totalMoney, int fishId = -1, bool isChangeParent = false, bool isMine = false, int gunRate = 1000)
        {
            // -1 means use this fish's own kind to pick the size tier.
            fishId = fishId == -1 ? FishData.btFishKind : fishId;
            Transform newTrans = GamePoolManager_40000118.Instance.GoldNumSpawnPool.Spawn(GamePoolManager_40000118.Instance.Trans_MoneyNum);
            Vector3 localPos = GetFishLocalPosition();
            newTrans.localPosition = new Vector3(localPos.x, localPos.y, -1100);

            // Size tiers: kinds 1–6 at 0.45, 7–10 at 0.6, 11–14 at 0.8, and others at full size.
            if (fishId <= 6)
            {
                newTrans.localScale = Vector3.one * 0.45f;
            }
            else if (fishId <= 10)
            {
                newTrans.localScale = Vector3.one * 0.6f;
            }
            else if (fishId <= 14)
            {
                newTrans.localScale = Vector3.one * 0.8f;
            }
            else
            {
                newTrans.localScale = Vector3.one;
            }

            newTrans.GetChild(0).GetComponent<UILabel>().text = totalMoney.ToString();

            newTrans.GetComponent<Animation>().PlayQueued(newTrans.GetComponent<Animation>().clip.name);
            // The popup returns to the pool after one play of its clip.
            GamePoolManager_40000118.Instance.GoldNumSpawnPool.Despawn(newTrans, newTrans.GetComponent<Animation>().clip.length);
        }


        /// <summary>
        /// 添加TweenPosition
        /// </summary>
        /// <param name="targetPos"></param>
        /// <param name="duration"></param>
        public TweenPosition AddTweenPosition(Vector3 targetPos, float duration, bool isPlayMusic = false)
        {
            // Adds a new component on each call. The from value is the current position in
            // Parent_FirstUI space.
            TweenPosition returnTweenPos = gameObject.AddComponent<TweenPosition>();
            returnTweenPos.from = GetFishLocalPosition();
            returnTweenPos.to = targetPos;
            returnTweenPos.duration = duration;
            returnTweenPos.method = UITweener.Method.EaseInOut;
            return returnTweenPos;
        }

        public TweenRotation  AddTweenRotation()
        {
          TweenRotation tempRotaionTween = gameObject.AddComponent<TweenRotation>();
          // One full turn about x every 1.5 s, with y kept at 90 as in the path facing.
          tempRotaionTween.from = new Vector3(0, 90, 0);
          tempRotaionTween.to = new Vector3(-360, 90, 0);
          tempRotaionTween.duration = 1.5f;
          tempRotaionTween.style = UITweener.Style.Loop;

          return tempRotaionTween;
        }

        public void DepthUpGun()
        {
            // Toggling active runs OnDisable and OnEnable, so the widgets refresh under the new
            // parent; DepthDownGun reverses this.
            transform.parent = GameUIManager_40000118.Instance.Parent_GameUI; // 要记得在回到本炮台之后改回原来的父对象
            gameObject.SetActive(false);
            gameObject.SetActive(true);
            SetFishDepth(2000); // 要记得在回到本炮台之后改回原来的Depth
        }

        public void DepthDownGun(int depth = 1000)
        {
            transform.parent = GameUIManager_40000118.Instance.Parent_Fish;
            gameObject.SetActive(false);
            gameObject.SetActive(true);
            SetFishDepth(depth);
        }

        /// <summary>
        /// 鱼阵中能用到，记录在某个点停止的时间
        /// </summary>
        public float StopTime
        {
            set { _stopTime = value; }
            get { return _stopTime; }
        }

        /// <summary>
        /// 重新设置当前段的移动数据
        /// </summary>
        public void ResetCurMoveData()
        {
            // Steps back one point so SetMoveData rebuilds the same segment and restarts its stop
            // timer. InitMoveData must have run first so PointIndex is at least 1.
            PointIndex--;
            SetMoveData();
        }

        protected void SetColliderEnable(bool val)
        {
            // The array is null until Awake has run.
            if (boxColliderArray == null)
            {
                return;
            }
            int colliderCount = boxColliderArray.Length;
            for (int i = 0; i < colliderCount; i++)
            {
                boxColliderArray[i].enabled = val;
            }
        }

        /// <summary>
        /// 逐渐加大鱼阵中其他鱼的尺寸
        /// </summary>
        public void SetGroupFishScale()
        {
            // x stays at 1; only y and z take the group scale.
            transform.localScale = new Vector3(1, GroupFishScale, GroupFishScale);
        }

        /// <summary>
        /// 逐渐加大鱼阵中其他鱼的尺寸
        /// </summary>
        public void SetTargetFishScale()
        {
            transform.localScale = new Vector3(1, TargetFishScale, TargetFishScale);
        }

        /// <summary>
        /// 黄金鲨会有红色鱼，设置为红的
        /// </summary>
        public void SetRedFish()
        {
            UISpriteFishArray[0].color = new Color(255.0f, 0.0f, 0.0f);
        }

        /// <summary>
        /// A negative num clears the label, and depth -1 leaves the label's depth unchanged.
        /// </summary>
        public void SetLabelNumText(int num, int depth = -1)
        {
            if (UILbl_Num)
            {
                if (num >= 0)
                {
                    UILbl_Num.text = num.ToString();
                }
                else
                {
                    UILbl_Num.text = string.Empty;
                }
                if (depth != -1)
                {
                    UILbl_Num.depth = depth;
                }
            }
        }
        #endregion

    }
}
