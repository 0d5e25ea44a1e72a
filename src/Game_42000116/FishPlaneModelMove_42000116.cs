/*
 * Moves a plane in a straight line across the UI. SetMovePoint takes the direction and speed from
 * the first two path points, turns the object to face that way and schedules its destruction after
 * 120 seconds, and from then on Update steps it along that fixed direction every frame.
 */
using UnityEngine;

using Game_Fish;


/// <summary>
/// 鱼类的生成与移动
/// </summary>
namespace Game_42000116
{
	/// <summary>
	/// 飞机移动
	/// </summary>
	public class FishPlaneModelMove_42000116 : MonoBehaviour
	{
		protected Vector3 MoveDirection;
		protected float MoveSpeed;
        protected float _speedRate;

		// Use this for initialization
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{
            // Each step scales with frame time, point speed and half the screen height.
            transform.localPosition += Time.deltaTime * MoveSpeed * MoveDirection * _speedRate;
		}

        public void SetMovePoint(System.Collections.Generic.List<FishPoint> FishPointList)
        {
            // Needs at least two points; any later points are ignored.
            MoveDirection = (FishPointList[1].MovePoint - FishPointList[0].MovePoint).normalized;
            MoveSpeed = FishPointList[0].MoveSpeed;
            float angle = GetFishRotateAngle(MoveDirection, GameUIManager_42000116.Instance.Parent_FirstUI);
            transform.localEulerAngles = new Vector3(0, 0, angle);
            _speedRate = GameManager_42000116.Instance.ResolutionHeightHalf;
            Object.Destroy(gameObject, 120);
        }

        private float GetFishRotateAngle(Vector3 moveDirection, Transform parentTrans)
        {
            //计算夹角
            float angle = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
            // Example: with an unrotated parent, moving straight down gives 90 degrees from right
            // and 0 from down, so the angle becomes -90.
            float angle2 = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.down));
            if (angle2 < 90)
            {
                angle = -angle;
            }
            return angle;
        }
	}
}
