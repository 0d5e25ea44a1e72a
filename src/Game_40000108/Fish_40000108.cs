/*
 * Moves one pooled fish along its FishPointList waypoints and tracks whether it can be seen, hit
 * or is dead. InitMoveData must run after FishPointList and FishData are set: it starts the first
 * leg, faces the fish along it and resets the flags. Each Update counts down a pending fade and
 * marks the fish hittable only while it is inside the screen. It removes the fish through
 * GameUIManager_40000108.DestroyFish once the fish has been seen and then leaves, or when the
 * GameState_Jiesuan wave passes it. It honours a point's stop time and the shared freeze, then
 * steers along the current leg. Bullet_40000108 reads IsDead, IsCanHit and GetFishLocalPosition.
 */
using UnityEngine;
using System.Collections.Generic;
using Game_Fish;
using CMD_S_FishTrace = Game_40000112.CMD_S_FishTrace;

namespace Game_40000108
{
    public class Fish_40000108 : MonoBehaviour
    {
        [HideInInspector]
        public List<FishPoint> FishPointList;
        [HideInInspector]
        public CMD_S_FishTrace FishData;
        private Vector3 MoveDirection;
        private float MoveSpeed;
        private float StopTime;
        private int PointIndex;
        private Transform MyTransform;
        [HideInInspector]
        public bool IsCanMove;
        [HideInInspector]
        public bool IsCanSeen;
        [HideInInspector]
        public bool IsCanHit;
        [HideInInspector]
        public uint FishStopID;
        private bool _IsDead;
        /// <summary>
        /// Used by SetGroupFishScale on y and z only; x stays at 1.
        /// </summary>
        public float GroupFishScale = 1;		//小组的缩放
        private bool WaveGo;
        public UISprite[] UISprite_Fishs;
        public UISprite UISprite_FishDead;		//死鱼血迹
        public GameObject MyChildObj;
        [HideInInspector]
        public GameObject GroupFish1;
        public GameObject[] GroupFish2s;
        public Transform Parent_GroupFish1;
        public Transform[] Parent_GroupFish2s;
        /// <summary>
        /// Squared distance to the target point from the last frame, used to detect when the fish
        /// has passed that point.
        /// </summary>
        private float OldMagnitude;
        public bool IsShake;
        /// <summary>
        /// Half the configured width of this fish kind; it widens the off-screen removal margin.
        /// </summary>
        private int HalfFishSize;
        [HideInInspector]
        public float DestroyFishTime;      //鱼的被删除倒计时
        [HideInInspector]
        public byte GroupFishKind;
        private TweenAlpha Tween_Alpha;
        private float _speedRate;

        void Awake()
        {
            Tween_Alpha = GetComponent<TweenAlpha>();
            // Movement is scaled by half the screen height, so a waypoint speed of 1 moves the
            // fish half a screen height per second.
            _speedRate = GameManager_40000108.Instance.ResolutionHeigth / 2f;
        }

        public void InitMoveData()
        {
            MyTransform = transform;
            PointIndex = 0;
            SetMoveData();
            // The fish starts out facing its first leg.
            MyTransform.localEulerAngles = new Vector3(GetFishRotateAngle(MoveDirection, GameUIManager_40000108.Instance.Parent_FirstUI), 90, 0);
            IsCanSeen = false;
            // fishTypeBaseMul is indexed by btFishKind - 1, so kinds start at 1; a configured
            // width of 120 gives 60.
            HalfFishSize = GameManager_40000108.Instance.ConfigData.fishTypeBaseMul[FishData.btFishKind - 1].nFishWidth / 2;
            WaveGo = false;
            IsCanMove = true;
            // Hittable only once Update finds it inside the screen.
            IsCanHit = false;
            _IsDead = false;
            GetComponent<Collider>().enabled = true;
        }

        /// <summary>
        /// Fish sprites at depth-1, the dead mark at depth.
        /// </summary>
        public void SetFishDepth(int depth)
        {
            for (int i = 0; i < UISprite_Fishs.Length; i++)
            {
                // Fish sprites sit one below the given depth, so the dead mark at depth draws over
                // them.
                UISprite_Fishs[i].depth = depth - 1;
            }
            if (UISprite_FishDead != null)
            {
                UISprite_FishDead.depth = depth;
            }
        }

        public void SetGroupFishScale()
        {
            transform.localScale = new Vector3(1, GroupFishScale, GroupFishScale);
        }

        public Vector3 GetFishLocalPosition()
        {
            // Falls back to transform when InitMoveData has not yet set MyTransform; the result is
            // in Parent_FirstUI's local space, the space the screen half-sizes are compared in.
            return GameUIManager_40000108.Instance.Parent_FirstUI.InverseTransformPoint((MyTransform != null ? MyTransform : transform).position);
        }

        private void SetMoveData()
        {
            // PointIndex + 1 must be a valid index, so the list needs at least two points;
            // afterwards PointIndex names the point being headed for, while speed and stop time
            // come from the point just left.
            MoveDirection = (FishPointList[PointIndex + 1].MovePoint - FishPointList[PointIndex].MovePoint).normalized;
            MoveSpeed = FishPointList[PointIndex].MoveSpeed;
            StopTime = FishPointList[PointIndex].StopTime;
            PointIndex++;
            // A very large value, so the first comparison on a new leg can never count as having
            // passed the point.
            OldMagnitude = 900000000;
        }

        /// <summary>
        /// Angle to the parent's right axis, negative for headings with an upward part.
        /// </summary>
        public float GetFishRotateAngle(Vector3 moveDirection, Transform parentTrans)
        {
            float angle = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
            // A heading straight up is 90° from right and 0° from up, so it returns −90.
            if (Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up)) < 90)
            {
                angle = -angle;
            }
            return angle;
        }

        public bool IsDead
        {
            get { return _IsDead; }
            set
            {
                _IsDead = value;
                if (_IsDead)
                {
                    GetComponent<Collider>().enabled = false;
                    // Setting false does not turn the collider back on; InitMoveData does that.
                    IsCanHit = false;
                }
            }
        }

        private void AppearAfterDestroy()
        {
            // Runs through Invoke 0.7 s after the GameState_Jiesuan wave reaches the fish.
            GameUIManager_40000108.Instance.DestroyFish(this, 10);
        }

        void Update()
        {
            // The last 0.15 s of a dying fish fade it out.
            if (DestroyFishTime > 0)
            {
                DestroyFishTime -= Time.deltaTime;
                // WaveGo also guards the wave fade below, so a fish fades at most once between
                // calls to InitMoveData.
                if (DestroyFishTime <= 0.15f && !WaveGo)
                {
                    WaveGo = true;
                    if (Tween_Alpha != null)
                    {
                        Tween_Alpha.enabled = true;
                    }
                }
            }
            // A dead fish only counts down its fade; it neither moves nor is removed here.
            if (_IsDead)
            {
                return;
            }
            Vector3 nowPosition = GetFishLocalPosition();
            // At settlement the water wave sweeps the fish away: each fades and is removed once the wave has passed it.
            if (GameManager_40000108.Instance.CurrentGameState == GameState.GameState_Jiesuan)
            {
                // A fish is swept once its x is at or past the wave's x.
                if (nowPosition.x >= GameUIManager_40000108.Instance.Trans_WaterWave.localPosition.x && !WaveGo)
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
            // A frozen fish stands still.
            if (GameUIManager_40000108.Instance.FishStopTime > 0 && FishStopID == GameUIManager_40000108.Instance.FishStopID)
            {
                return;
            }
            float halfWidth = GameManager_40000108.Instance.ResolutionWidth / 2f;
            float halfHeight = GameManager_40000108.Instance.ResolutionHeigth / 2f;
            if (nowPosition.x > halfWidth || nowPosition.x < -halfWidth || nowPosition.y > halfHeight || nowPosition.y < -halfHeight)
            {
                // A fish that leaves the screen while this player has it locked sends an unlock
                // first.
                if (this.Equals(GameUIManager_40000108.Instance.MyPlayerGroup.FollowTargetFish))
                {
                    GameUIManager_40000108.Instance.Send_LockFish(false, FishData.dwFishID, null);
                }
                IsCanHit = false;
            }
            else
            {
                IsCanHit = true;
            }
            // Removed once wholly off screen after having been seen (or at settlement).
            if (nowPosition.x > halfWidth + HalfFishSize + 40 || nowPosition.x < -(halfWidth + HalfFishSize + 40) ||
                nowPosition.y > halfHeight + HalfFishSize + 40 || nowPosition.y < -(halfHeight + HalfFishSize + 40))
            {
                if (IsCanSeen || GameManager_40000108.Instance.CurrentGameState == GameState.GameState_Jiesuan)
                {
                    // A fish that has never been on screen is kept, so it can still swim in from
                    // outside.
                    GameUIManager_40000108.Instance.DestroyFish(this, 0);
                    return;
                }
            }
            else if (!IsCanSeen)
            {
                IsCanSeen = true;
            }
            // The stop time of the leg just started holds the fish still, after the visibility and
            // removal checks have run.
            if (StopTime > 0)
            {
                StopTime -= Time.deltaTime;
                return;
            }
            if (!IsCanMove)
            {
                return;
            }
            // Once the distance to the target point grows again the fish has passed it and heads for the next one.
            float magnitude = (MyTransform.localPosition - FishPointList[PointIndex].MovePoint).sqrMagnitude;
            // At the last point no new leg is taken, so the fish keeps its heading past it.
            if (OldMagnitude - magnitude < 0 && PointIndex < FishPointList.Count - 1)
            {
                SetMoveData();
            }
            else
            {
                OldMagnitude = magnitude;
            }
            // The heading turns gradually, moving 4 × deltaTime of the way toward MoveDirection
            // each frame, about 7% at 60 fps.
            Vector3 direction = Vector3.Lerp(MyTransform.TransformDirection(Vector3.forward), MoveDirection, Time.deltaTime * 4);
            // GameUIManager_40000108.Speed scales x and y separately; z is unchanged.
            Vector3 transDirection = new Vector3(direction.x * GameUIManager_40000108.Instance.Speed.x, direction.y * GameUIManager_40000108.Instance.Speed.y, direction.z);
            MyTransform.localPosition += Time.deltaTime * MoveSpeed * transDirection * _speedRate;
            // The rotation follows the smoothed heading, not the raw leg direction.
            MyTransform.localEulerAngles = new Vector3(GetFishRotateAngle(direction, GameUIManager_40000108.Instance.Parent_FirstUI), 90, 0);
        }
    }
}
