/*
 * Moves a fish along its point list and, at each new segment, decides whether to flip its facing
 * using a parallel list of position indices. Move treats a point as reached when the squared
 * distance stops shrinking, advances through SetMoveData, and parks the fish at the last point.
 * The index list must hold an entry for every PointIndex reached, filled through AddPosIndex or
 * AddPosIndexList.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game_42000116
{
    public class Fish22Move_42000116 : Fish_42000116
    {
        bool _isReverseDirect = false;
        List<int> _posIndexList = new List<int>();

        /// <summary>
        /// Reads the previous entry, so PointIndex must be at least 1 here. Index 7 after 0
        /// reverses, and so does 0 after 1. Index 0 after 7 does not reverse, nor does 7 after any
        /// index other than 0. Otherwise any drop, such as 3 after 4, reverses.
        /// </summary>
        protected override void SetMoveData()
        {
            base.SetMoveData();

            _isReverseDirect = false;
            if (_posIndexList[PointIndex] == 7)
            {
                if (_posIndexList[PointIndex - 1] == 0)
                {
                    _isReverseDirect = true;
                }
            }
            else if (_posIndexList[PointIndex] == 0)
            {
                if (_posIndexList[PointIndex - 1] == 1)
                {
                    _isReverseDirect = true;
                }
            }
            else if (_posIndexList[PointIndex] < _posIndexList[PointIndex - 1])
            {
                _isReverseDirect = true;
            }
        }

        protected override void Move()
        {
            float newMagnitude = (MyTransform.localPosition - FishPointList[PointIndex].MovePoint).sqrMagnitude;
            // The point counts as reached once the squared distance shrinks by less than 0.01
            // since the last frame, meaning the fish is no longer getting closer.
            if (OldMagnitude - newMagnitude < 0.01f)
            {
                if (PointIndex < FishPointList.Count - 1)
                {
                    SetMoveData();
                    _speedChangeRate = 1f;
                }
                else
                {
                    _stopTime = 100000;
                }
            }
            else
            {
                OldMagnitude = newMagnitude;
            }

            Vector3 moveDirect = MoveDirection;
            // Flipping x and y changes only the facing used for rotation. The position update
            // below still advances along the unflipped MoveDirection.
            if (_isReverseDirect)
            {
                moveDirect.x *= -1;
                moveDirect.y *= -1;
            }
            // Turns gradually: each frame the current forward blends toward the target by
            // deltaTime*4, which is about 0.067 at 60 fps.
            Vector3 forwardNow = Vector3.Lerp(MyTransform.TransformDirection(Vector3.forward), moveDirect, Time.deltaTime * 4);
            float eulerZ = GetFishRotateAngle(forwardNow, GameUIManager_42000116.Instance.Parent_FirstUI);
            MyTransform.localEulerAngles = new Vector3(eulerZ, 90, 0);
            MyTransform.localPosition += Time.deltaTime * MoveSpeed * MoveDirection * _speedRate * _speedChangeRate;
        }

        public void AddPosIndex(int posIndex)
        {
            _posIndexList.Add(posIndex);
        }

        public void AddPosIndexList(List<int> posIndexList)
        {
            _posIndexList = posIndexList;
        }
    }
}
