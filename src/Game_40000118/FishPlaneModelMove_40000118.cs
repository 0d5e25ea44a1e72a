/*
 * Moves a sprite in a straight line along the first segment of a fish path, at that segment's
 * speed scaled by half the screen height, turned to face its heading. It destroys itself after two
 * minutes. SetMovePoint must be given at least two points.
 */
using UnityEngine;
using System.Collections.Generic;
using Game_Fish;

namespace Game_40000118
{
    public class FishPlaneModelMove_40000118 : MonoBehaviour
    {
        protected Vector3 MoveDirection;
        protected float MoveSpeed;
        protected float _speedRate = 0;

        void Start()
        {
           
        }

        void Update()
        {
            // _speedRate stays 0 until SetMovePoint runs, so the object holds still until then.
            transform.localPosition += Time.deltaTime * MoveSpeed * MoveDirection * _speedRate;
        }

        public void SetMovePoint(List<FishPoint> FishPointList)
        {
            MoveDirection = (FishPointList[1].MovePoint - FishPointList[0].MovePoint).normalized;
            MoveSpeed = FishPointList[0].MoveSpeed;

            float Angle = GetFishRotateAngle(MoveDirection, GameUIManager_40000118.Instance.Parent_FirstUI);
            transform.localEulerAngles = new Vector3(0, 0, Angle);

            _speedRate = GameManager_40000118.Instance.ResolutionHeightHalf;

            Destroy(this.gameObject, 2 * 60f); // 两分钟后销毁，防止任何原因飞机不被销毁
        }

        private  float GetFishRotateAngle(Vector3 moveDirection, Transform parentTrans)
        {
            // The angle is 0 to 180 from the parent's right axis and is negated when the heading
            // lies within 90° of down, so straight down gives -90.
            float angle = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
            float angleHorizontal = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.down));
            if (angleHorizontal < 90)
            {
                angle = -angle;
            }
            return angle;
        }
    }
}
