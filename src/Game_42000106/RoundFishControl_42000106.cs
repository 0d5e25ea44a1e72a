/*
 * Spins a group of fish for a set time and then sends them off. InitData stores the timing and
 * speeds, records the start time and enables Update, which rotates this transform until RotateTime
 * seconds have passed. A coroutine then moves each living fish in MyFishList under the shared fish
 * parent and gives it a straight two-point path along its facing. Half a second later it destroys
 * the group object. Fish must be in MyFishList before the rotation ends, or they are not released.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game_Fish;

namespace Game_42000106
{
    public class RoundFishControl_42000106 : MonoBehaviour
    {
        public float RotateTime;
        public float RotateSpeed;
        public float LeaveSpeed;
        public Vector3 RotateDirection;
        public bool CanStartMove = false;
        public List<Fish_42000106> MyFishList = new List<Fish_42000106>();
        float start_rotate_time;
        Transform MyTransform;

        public void SetRotateTime(float _time)
        {
            RotateTime = _time;
        }

        void Start()
        {

        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData(float rotateTime, float rotateSpeed, float leaveSpeed, Vector3 rotateDirection)
        {
            RotateTime = rotateTime;
            RotateSpeed = rotateSpeed;
            LeaveSpeed = leaveSpeed;
            RotateDirection = rotateDirection;

            MyTransform = transform;

            CanStartMove = true;
            // realtimeSinceStartup ignores timeScale, so the spin lasts RotateTime real seconds.
            // The per-frame rotation still uses deltaTime, so the total angle depends on the time
            // scale.
            start_rotate_time = Time.realtimeSinceStartup;
        }

        void Update()
        {
            if (CanStartMove)
            {
                float passed = Time.realtimeSinceStartup - start_rotate_time;
                // For example, with RotateTime 5 the group spins until 5 real seconds after
                // InitData and then switches once to the release step.
                if (RotateTime > passed)
                {
                    MyTransform.Rotate(RotateDirection * Time.deltaTime * RotateSpeed);
                }
                else
                {
                    // Cleared before starting the coroutine so ChangeFishParent runs only once.
                    CanStartMove = false;
                    StartCoroutine(ChangeFishParent());
                }
            }
        }

        IEnumerator ChangeFishParent()
        {
            for (int i = 0; i < MyFishList.Count; i++)
            {
                Fish_42000106 fish = MyFishList[i];
                // Null or dead fish are skipped, so they get no path and stay under this object
                // when it is destroyed.
                if (fish == null || fish.IsDead)
                    continue;

                fish.transform.parent = GameUIManager_42000106.Instance.Parent_Fish;
                List<FishPoint> fishPointList = new List<FishPoint>();
                FishPoint fishPoint = new FishPoint();
                // The first path point is the fish's local position after reparenting, so it
                // starts moving from where it already is.
                fishPoint.MovePoint = fish.transform.localPosition;
                fishPoint.MoveSpeed = LeaveSpeed;
                fishPointList.Add(fishPoint);
                FishPoint fishPoint2 = new FishPoint();
                fishPoint2.MoveSpeed = LeaveSpeed;
                // Turns the fish's world forward direction into the local space of this object's
                // parent. This object must have a parent here.
                Vector3 forwordDirct = MyTransform.parent.InverseTransformDirection(fish.transform.TransformDirection(Vector3.forward));
                // The second point lies 10 units ahead along that direction, so each fish swims
                // straight out at LeaveSpeed.
                fishPoint2.MovePoint = fish.transform.localPosition + (forwordDirct * 10);
                fishPointList.Add(fishPoint2);
                fish.FishPointList = fishPointList;
                fish.InitMoveData();
            }

            yield return new WaitForSeconds(0.5f);
            // The released fish are no longer children, so destroying the group leaves them alive.
            Destroy(gameObject);
        }
    }
}
