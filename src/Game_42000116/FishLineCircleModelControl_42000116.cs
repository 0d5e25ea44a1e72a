/*
 * Circles a group of fish around this object and releases them one by one. LateUpdate takes the
 * front waiting fish once its StopTime is positive, turns it to face along the circle, parents it
 * here and records the rotation done so far. Update spins this object about z. When the total
 * rotation reaches the required angle plus a fish's recorded offset, it reparents that fish to the
 * fish parent and aims its last two path points straight ahead. The object destroys itself when
 * both lists are empty, or after 300 seconds in any case. InitData must be called before the first
 * frame.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game_42000116
{
    public class FishLineCircleModelControl_42000116 : MonoBehaviour
    {
        /// <summary>
        /// Only z is set, to the direction argument. Its sign picks the spin direction, and it also
        /// scales the 90-degree turn applied when a fish enters.
        /// </summary>
        Vector3 _direct;
        int _totalNeedAngle;
        List<Fish_42000116> _fishList;
        List<Fish_42000116> _enterCircleFishList;
        /// <summary>
        /// Runs parallel to _enterCircleFishList: entry i is the rotation already done when fish i
        /// entered. Because both counters grow together, each fish turns exactly the required angle
        /// after joining.
        /// </summary>
        List<float> _offsetAngleList;

        float _rotateAngleTotal;
        float _rotateAngleOffset;
        bool _isStartRotate = false;
        float _speed = 100;

        void Start()
        {
            Invoke("AutoDestroy", 300);
        }

        void AutoDestroy()
        {
            Destroy(gameObject);
        }

        void Update()
        {
            if (!_isStartRotate)
            {
                return; 
            }
            // For example, speed 100 at 60 fps turns about 1.67 degrees per frame, so a required
            // angle of 360 takes about 3.6 s after a fish enters.
            Vector3 needRotate = _direct * Time.deltaTime * _speed;
            transform.Rotate(needRotate);
            _rotateAngleTotal += Mathf.Abs(needRotate.z);
            _rotateAngleOffset += Mathf.Abs(needRotate.z);
            if (_enterCircleFishList.Count <= 0)
            {
                if (_fishList.Count <= 0)
                {
                    Destroy(gameObject);
                }
                return;
            }
            Fish_42000116 fish = _enterCircleFishList[0];
            // Dead or destroyed fish are removed from both parallel lists together so their
            // entries stay aligned.
            while (fish == null || fish.IsDead)
            {
                _enterCircleFishList.RemoveAt(0);
                _offsetAngleList.RemoveAt(0);
                if (_enterCircleFishList.Count <= 0)
                {
                    if (_fishList.Count <= 0)
                    {
                        Destroy(gameObject);
                    }
                    return;
                }
                fish = _enterCircleFishList[0];
            }
            // Only the front fish is checked, so at most one fish is released per frame, in entry
            // order.
            if (_rotateAngleTotal >= _totalNeedAngle + _offsetAngleList[0])
            {
                fish.transform.parent = GameUIManager_42000116.Instance.Parent_Fish;
                List<Game_Fish.FishPoint> fishPointList = fish.FishPointList;
                int fishPointListCount = fishPointList.Count;
                // Converts the fish's world forward direction into the space of this object's
                // parent.
                Vector3 localPos = transform.parent.InverseTransformDirection(fish.transform.TransformDirection(Vector3.forward));
                // The last two path points become the release spot and a point 10 units ahead
                // along the fish's forward, with no stop, so the fish leaves in a straight line.
                // The path needs at least two points.
                fish.FishPointList[fishPointListCount - 2].MovePoint = fish.transform.localPosition;
                fish.FishPointList[fishPointListCount - 2].StopTime = 0;
                fishPointList[fishPointListCount - 1].MovePoint = fish.transform.localPosition + localPos * 10f;
                Vector3 forwardNow = (fish.FishPointList[fishPointListCount - 1].MovePoint - fish.FishPointList[fishPointListCount - 2].MovePoint).normalized;
                float eulerZ = fish.GetFishRotateAngle(forwardNow, GameUIManager_42000116.Instance.Parent_FirstUI);
                fish.transform.localEulerAngles = new Vector3(eulerZ, 90, 0);
                fish.ResetCurMoveData();
                _enterCircleFishList.RemoveAt(0);
                _offsetAngleList.RemoveAt(0);
            }
        }

        void LateUpdate()
        {
            if (_fishList.Count <= 0)
            {
                return;
            }
            Fish_42000116 fish = _fishList[0];
            while (fish == null || fish.IsDead)
            {
                _fishList.RemoveAt(0);
                if (_fishList.Count <= 0)
                {
                    return;
                }
                fish = _fishList[0];
            }
            // Only the front fish can join. Fish behind it wait even if their own StopTime is
            // already positive.
            if (fish.StopTime > 0)
            {
                Vector3 lastForward = fish.GetFishLocalPosition() - transform.localPosition;
                // Rotating the offset from the center by 90 degrees times the direction gives the
                // tangent the fish faces while circling.
                Vector3 lastForwards = Quaternion.AngleAxis(_direct.z * 90, Vector3.forward) * lastForward;
                float eulerZ = fish.GetFishRotateAngle(lastForwards, GameUIManager_42000116.Instance.Parent_FirstUI);
                fish.transform.localEulerAngles = new Vector3(eulerZ, 90, 0);
                fish.transform.parent = transform;
                if (!_isStartRotate)
                {
                    _isStartRotate = true;
                }
                _enterCircleFishList.Add(fish);
                _offsetAngleList.Add(_rotateAngleOffset);
                _fishList.RemoveAt(0);
            }
        }

        public void InitData(List<Fish_42000116> fishList, int direct, float speed, int totalAngle)
        {
            // The given fish list is stored by reference, so removals made here also change the
            // caller's list.
            _direct = new Vector3(0, 0, direct);
            _speed = speed;
            _fishList = fishList;
            _totalNeedAngle = totalAngle;
            _rotateAngleOffset = 0;
            _rotateAngleTotal = 0;
            _isStartRotate = false;
            _enterCircleFishList = new List<Fish_42000116>();
            _offsetAngleList = new List<float>();
        }
    }
}
