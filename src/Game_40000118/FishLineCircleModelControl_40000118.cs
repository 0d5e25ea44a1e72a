/*
 * Spins a group of fish around this object and releases each fish once it has turned a set angle.
 * `InitData` must run before the first `LateUpdate`, giving the ordered fish queue, the spin
 * direction, the speed in degrees per second, and the angle each fish must turn. `LateUpdate`
 * takes the front fish once its `StopTime` is positive, faces it along the circle, reparents it
 * here and records the spin at entry; the first capture starts the rotation. `Update` turns this
 * object about z and, when the front captured fish has turned far enough, hands it back to the
 * fish layer with a path that continues straight ahead. The object destroys itself when both lists
 * are empty, or after 300 seconds.
 */
using Game_Fish;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game_40000118
{
    public class FishLineCircleModelControl_40000118 : MonoBehaviour
    {

        private Vector3 _direct;
        private int _totalNeedAngle;
        /// <summary>
        /// This default is replaced by the speed passed to `InitData`.
        /// </summary>
        private float _speed = 100;
        private List<Fish_40000118> _fishList;
        private List<Fish_40000118> _enterCircleFishList;
        private List<float> _offsetAngleList;
        /// <summary>
        /// Both accumulators start at 0 and grow by the same step, so the offset stored at capture
        /// equals the spin total at that moment.
        /// </summary>
        private float _rotateAngleTotal;
        private float _rotateAngleOffset;
        private bool _isStartRotate;

        // Use this for initialization
         void Start()
        {
            //安全代码
            Invoke("AutoDestroy", 300);
        }
        private void AutoDestroy()
        {
            Destroy(gameObject);
        }
        // Update is called once per frame
         void Update()
        {
            if (!_isStartRotate)
            {
                return;
            }
            // The z component is ±1 times speed times frame time; for example, a speed of 100 with
            // a 0.02 s frame turns 2 degrees.
            var rotateDirect = _direct * Time.deltaTime * _speed;
            transform.Rotate(rotateDirect);
            // The absolute value makes counterclockwise spin count up too, so the thresholds below
            // work in both directions.
            _rotateAngleTotal += Mathf.Abs(rotateDirect.z);
            _rotateAngleOffset += Mathf.Abs(rotateDirect.z);

            //检测到达指定角度的鱼
            if (_enterCircleFishList.Count <= 0)
            {
                //不用检测
                if (_fishList.Count <= 0)
                {
                    //销毁
                    Destroy(gameObject);
                }
                return;
            }

            // Fish enter with rising offsets, so the front fish is always the first one due, and
            // at most one fish is released per frame.
            Fish_40000118 fish = _enterCircleFishList[0];
            // Unity's bool conversion is false for destroyed objects, so destroyed fish are
            // dropped here along with dead ones.
            while (!fish || fish.IsDead)
            {
                //如果已经销毁的，直接移除
                _enterCircleFishList.RemoveAt(0);
                _offsetAngleList.RemoveAt(0);
                if (_enterCircleFishList.Count <= 0)
                {
                    if (_fishList.Count <= 0)
                    {
                        //销毁
                        Destroy(gameObject);
                    }
                    return;
                }
                fish = _enterCircleFishList[0];
            }

            // A fish is released after turning the needed angle since it entered. For example,
            // with 720 degrees needed and capture at 90, it leaves when the total reaches 810.
            if (_rotateAngleTotal >= _totalNeedAngle + _offsetAngleList[0])
            {
                //离开圆心

                fish.transform.parent = GameUIManager_40000118.Instance.Parent_Fish;
                var fishPointList = fish.FishPointList;
                int fishPointCount = fishPointList.Count;
                // The fish's world-space forward direction is converted into the local space of
                // this object's parent, the space its path points use.
                Vector3 enterDirect = transform.parent.InverseTransformDirection(fish.transform.TransformDirection(Vector3.forward));

                // The second-to-last path point becomes the current position with no stop, and the
                // last point lies 10 units ahead along the heading, so the fish leaves in a
                // straight line. This needs a path of at least two points.
                fish.FishPointList[fishPointCount - 2].MovePoint = fish.transform.localPosition;
                fish.FishPointList[fishPointCount - 2].StopTime = 0f;
                fishPointList[fishPointCount - 1].MovePoint = fish.transform.localPosition + enterDirect * 10;

                Vector3 moveDir = (fish.FishPointList[fishPointCount - 1].MovePoint - fish.FishPointList[fishPointCount - 2].MovePoint).normalized;
                float r = fish.GetFishRotateAngle(moveDir, GameUIManager_40000118.Instance.Parent_FirstUI);
                fish.transform.localEulerAngles = new Vector3(r, 90, 0);
                fish.ResetCurMoveData();

                _enterCircleFishList.RemoveAt(0);
                _offsetAngleList.RemoveAt(0);
            }

        }

         void LateUpdate()
        {
            if (_fishList.Count <= 0)
            {
                //没有要检测的鱼
                return;
            }

            Fish_40000118 fish = _fishList[0];

            while (!fish || fish.IsDead)
            {
                //如果已经销毁的，直接移除
                _fishList.RemoveAt(0);
                if (_fishList.Count <= 0)
                {
                    return;
                }
                fish = _fishList[0];
            }

            // The queue is handled strictly in order: a later fish waits until the front fish is
            // captured, and only one fish is captured per frame.
            if (fish.StopTime > 0)
            {
                //刚到时间
                Vector3 dis = fish.GetFishLocalPosition() - transform.localPosition;
                // Turning the offset from the center by ±90 degrees about z gives the tangent. For
                // example, an offset of (100, 0) with a direction of 1 becomes (0, 100).
                Vector3 directDis = Quaternion.AngleAxis(_direct.z * 90, Vector3.forward) * dis;

                float r = fish.GetFishRotateAngle(directDis, GameUIManager_40000118.Instance.Parent_FirstUI);
                fish.transform.localEulerAngles = new Vector3(r, 90, 0);

                // Setting the parent keeps the fish's world position, so rotating this transform
                // then carries the fish around the center.
                fish.transform.parent = transform;

                if (!_isStartRotate)
                {
                    //如果未开始旋转，现在开始
                    _isStartRotate = true;
                }

                _enterCircleFishList.Add(fish);
                // The spin total at capture is stored so the release check in `Update` can measure
                // each fish's own turn.
                _offsetAngleList.Add(_rotateAngleOffset);
                //检测已经到达的
                _fishList.RemoveAt(0);
            }

        }

        //direct表示顺时针还是逆时针转，1顺时针，-1，逆时针
        //speed表示转动的速度
        //totalAngle表示要转动的角度，并不是一定要转满360，比如5秒钟到达，转动720度的时候，主要是因为不会停下，这时候在执行其他的动作了。
        public void InitData(List<Fish_40000118> fishList, int direct, float speed, int totalAngle)
        {
            // Only the z axis is set, so the rotation stays in the screen plane.
            _direct = new Vector3(0, 0, direct);
            _speed = speed;
            _fishList = fishList;
            _totalNeedAngle = totalAngle;
            _rotateAngleOffset = 0;
            _rotateAngleTotal = 0;
            _isStartRotate = false;
            _enterCircleFishList = new List<Fish_40000118>();
            _offsetAngleList = new List<float>();
        }
    }
}
