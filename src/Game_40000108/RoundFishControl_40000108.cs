/*
 * Spins a group of fish for a set time and then releases them. InitData stores the rotation
 * settings and enables Update, which rotates this transform each frame and counts RotateTime down.
 * When the count reaches zero, ChangeFishParent moves each live fish in MyFishList under the
 * shared fish parent. It gives each one a two-point straight path along its current facing and
 * destroys this group object half a second later.
 */
using Game_Fish;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace  Game_40000108
{
    public class RoundFishControl_40000108 : MonoBehaviour
    {
        public float RotateTime;
        public float RotateSpeed;
        public float LeaveSpeed;
        public Vector3 RotateDirection;
        public bool CanStartMove;
        public List<Fish_40000108> MyFishList = new List<Fish_40000108>();

        Transform MyTransform;

        // Use this for initialization
        void Start()
        {
        }
        public void InitData(float rotateTime, float rotateSpeed, float leaveSpeed, Vector3 rotateDirection)
        {
            RotateTime = rotateTime;
            RotateSpeed = rotateSpeed;
            LeaveSpeed = leaveSpeed;
            RotateDirection = rotateDirection;
            MyTransform = transform;
            CanStartMove = true;
        }
        void Update()
        {
            if (CanStartMove)
            {
                if (RotateTime > 0)
                { 
                    // Transform.Rotate takes Euler angles in degrees, so a direction of (0,0,1)
                    // with speed 30 turns the group 30 degrees per second around Z.
                    MyTransform.Rotate(RotateDirection * Time.deltaTime * RotateSpeed);
                    RotateTime -= Time.deltaTime;

                    // The coroutine starts only once, because this branch is reached only while
                    // RotateTime is still above zero.
                    if (RotateTime <= 0)
                    {
                        //设置鱼群离开的脚本
                        StartCoroutine(ChangeFishParent());
                    }
                }
            }
        }
        IEnumerator ChangeFishParent()
        {

            for (int i = 0; i < MyFishList.Count; i++)
            {
                Fish_40000108 fish = MyFishList[i];
                // Null or dead fish are skipped; they stay children of this object and go away
                // when it is destroyed.
                if (fish == null || fish.IsDead)
                {
                    continue;
                }

                fish.transform.parent = GameUIManager_40000108.Instance.Parent_Fish;
                List<FishPoint> FishPointList = new List<FishPoint>();
                FishPoint fishPoint1 = new FishPoint();
                // The first point is the fish's current local position, so its path starts where
                // it already stands.
                fishPoint1.MovePoint = fish.transform.localPosition;
                fishPoint1.MoveSpeed = LeaveSpeed;
                FishPoint fishPoint2 = new FishPoint();
                fishPoint2.MoveSpeed = LeaveSpeed;
                // The fish's world forward direction is converted into the local space of this
                // group's parent, so it can be added to a local position.
                Vector3 forwordDirct = MyTransform.parent.InverseTransformDirection(fish.transform.TransformDirection(Vector3.forward));

                // The second point lies 10 local units straight ahead, and both points use
                // LeaveSpeed.
                fishPoint2.MovePoint = fish.transform.localPosition + forwordDirct * 10;
                FishPointList.Add(fishPoint1);
                FishPointList.Add(fishPoint2);
                fish.FishPointList = FishPointList;
                fish.InitMoveData();
            }
            // The short wait lets the released fish start their new paths before the empty group
            // object is destroyed.
            yield return new WaitForSeconds(0.5f);
            Destroy(this.gameObject);
        }

    }
}
