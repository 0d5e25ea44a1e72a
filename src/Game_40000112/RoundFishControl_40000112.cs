/*
 * Spins a group of fish around this object for a set time. It then releases each living fish onto
 * the shared fish parent with a two-point straight path and destroys the group object. InitData
 * starts the spin at once or after a delay. InitDataOnly sets the same values but leaves
 * CanStartMove alone, so something else must set it. The caller fills MyFishList before the spin
 * ends.
 */
using System.Collections.Generic;
using System.Collections;
using Game_Fish;
using UnityEngine;

namespace Game_40000112
{
    public class RoundFishControl_40000112 : MonoBehaviour
    {
        #region Common

        //旋转剩余时间
        public float RotateTime;
        //旋转速度
        public float RotateSpeed;
        //离开速度
        public float LeaveSpeed;
        //方向
        public Vector3 RotateDirection;

        //这群鱼
        public List<Fish_40000112> MyFishList = new List<Fish_40000112>();

        //可以开始转了
        public bool CanStartMove;

        #endregion Common

        private Transform MyTransform;

        private bool _isStart;

        private void Start()
        {
        }

        /// <summary>
        /// With the default waitTime of 0, rotation starts on the next Update. With waitTime 2, the
        /// DelaySetStart coroutine enables it after 2 seconds.
        /// </summary>
        public void InitData(float rotateTime,float rotateSpeed,float leaveSpeed, Vector3 rotateDirection,float waitTime=0)
        {
            RotateTime = rotateTime;
            RotateSpeed = rotateSpeed;
            LeaveSpeed = leaveSpeed;
            RotateDirection = rotateDirection;
            MyTransform = transform;
            if (waitTime > 0)
            {
                StartCoroutine(DelaySetStart(waitTime));
            }
            else {
                CanStartMove = true;
            }
        }
        /// <summary>
        /// Does not set CanStartMove, so Update does nothing until that flag is set elsewhere.
        /// </summary>
        public void InitDataOnly(float rotateTime, float rotateSpeed, float leaveSpeed, Vector3 rotateDirection)
        {
            RotateTime = rotateTime;
            RotateSpeed = rotateSpeed;
            LeaveSpeed = leaveSpeed;
            RotateDirection = rotateDirection;
            MyTransform = transform;
            
        }
        IEnumerator DelaySetStart(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            CanStartMove = true;
        }

        private void Update()
        {
            if(CanStartMove && RotateTime>0)
            {
                // The angle per frame is RotateDirection × RotateSpeed × deltaTime in degrees. For
                // example, direction (0,0,1) at speed 30 turns 30° per second about z.
                MyTransform.Rotate(RotateDirection* Time.deltaTime * RotateSpeed);
                RotateTime -= Time.deltaTime;
                // This fires only once, because RotateTime is now ≤ 0 and the outer check blocks
                // later frames.
                if (RotateTime<=0)
                {
                    StartCoroutine(ChangeFishParent());
                }
                
            }
        }
        IEnumerator ChangeFishParent()
        {
            for (int i = 0; i < MyFishList.Count; i++)
            {
                Fish_40000112 fish = MyFishList[i];
                // Skipped fish stay children of this object and are removed along with it when the
                // group is destroyed.
                if (fish == null|| fish.IsDead)
                {
                    continue;
                }
                // The fish is reparented first, so the localPosition read below is in the fish
                // parent's space.
                fish.transform.parent = GameUIManager_40000112.Instance.Parent_Fish;

                List<FishPoint> fishPointList = new List<FishPoint>();
                FishPoint fp = new FishPoint();
                fp.MovePoint = fish.transform.localPosition;
                fp.MoveSpeed = this.LeaveSpeed;
                FishPoint fp1 = new FishPoint();
                fp1.MoveSpeed = this.LeaveSpeed;

                //方向根据中间的坐标系空间下的鱼的相对方向决定
               Vector3 forwordDirct = this.MyTransform.parent.InverseTransformDirection(fish.transform.TransformDirection(Vector3.forward));
                // The exit point lies 10 units along the converted direction. A fish at (0,0,0)
                // facing (1,0,0) gets the path (0,0,0) → (10,0,0).
                fp1.MovePoint = fish.transform.localPosition + forwordDirct * 10;

                fishPointList.Add(fp);
                fishPointList.Add(fp1);

                fish.FishPointList = fishPointList;
                fish.InitMoveData();
               
            }
            // The group object survives 0.5 s after all fish have been released.
            yield return new WaitForSeconds(0.5f);
            Destroy(gameObject);
            
        }
    }
}
