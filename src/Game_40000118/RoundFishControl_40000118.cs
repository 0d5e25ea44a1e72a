/*
 * Turns a ring of fish as one group for a set time and then releases them along straight exit
 * paths. InitData also makes Update wait until MyFishList holds listCount fish and then call
 * MakeStart. InitDataOnly sets the same values but leaves movement to a later MakeStart call.
 * Until RotateTime seconds of real time pass, the ring rotates and, when a start index is given,
 * reveals one fish every 0.2 s. Afterwards the fish either leave all at once through
 * ChangeFishParent, or leave one at a time through FishLeaveOne each time the ring turns one
 * fish's share of 360 degrees. In both cases the ring object is then destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game_40000118
{
    public class RoundFishControl_40000118 : MonoBehaviour
    {
        public float RotateTime;   //旋转的时间
        public float RotateSpeed;  //旋转的速度
        public float LeaveSpeed;   //离开的速度
        public Vector3 RotateDirection;    //旋转的方向
        public List<Fish_40000118> MyFishList = new List<Fish_40000118>();


        private bool _canStartMove;
        private Transform MyTransform;
        private bool _isStart;
        private float _intervalTime;
        private int _curIndex;
        private int _totalCount;
        private int _showCount;
        private bool _isAppearOneByOne = false;
        private bool _isJudgeFishCreateComplete = false;
        private int _fishListEnoughCount = 0;
        private float _angleInterval;
        private float _angleIntervalRest;
        private int _curLeaveIndex;
        private int _leaveTotal;
        private bool _isLeaveTogather = true;

        private float start_rotate_time;


        /// <summary>
        /// Changing this during the rotation phase lengthens or shortens that phase, because
        /// elapsed time is compared against RotateTime every frame.
        /// </summary>
        public void SetRotateTime(float _time)
        {
            RotateTime = _time;
        }

        void Start()
        {

        }

        /// <summary>
        /// startIndex and leaveIndex are one-based. A value of 0 means all fish appear or leave
        /// together; otherwise the index minus one is the first fish used, so startIndex 3 starts
        /// the reveal at list index 2.
        /// </summary>
        public void InitData(float rotateTime,float rotateSpeed,float leaveSpeed,Vector3 rotateDirection,int startIndex,int listCount,int leaveIndex)
        {
            RotateTime = rotateTime;
            RotateSpeed = rotateSpeed;
            LeaveSpeed = leaveSpeed;
            RotateDirection = rotateDirection;
            MyTransform = transform;
            _isAppearOneByOne = startIndex == 0 ? false : true;
            _curIndex = startIndex-1;
            _fishListEnoughCount = listCount;
            _isJudgeFishCreateComplete = true;
            _isLeaveTogather = leaveIndex == 0 ? true : false;
            _curLeaveIndex = leaveIndex - 1;
            _leaveTotal = 0;

        }
        public void InitDataOnly(float rotateTime, float rotateSpeed, float leaveSpeed, Vector3 rotateDirection,  int startIndex, int leaveIndex)
        {
            RotateTime = rotateTime;
            RotateSpeed = rotateSpeed;
            LeaveSpeed = leaveSpeed;
            RotateDirection = rotateDirection;
            MyTransform = transform;
            _isAppearOneByOne = startIndex == 0 ? false : true;
            _curIndex = startIndex - 1;
            _isLeaveTogather = leaveIndex == 0 ? true : false;
            _curLeaveIndex = leaveIndex - 1;
            _leaveTotal = 0;
        }

        public void MakeStart()
        {
            _canStartMove = true;
            // The total fixed here bounds the reveal and the one-by-one leave indices, and it sets
            // the angular spacing.
            _totalCount = MyFishList.Count;
            for (int i = 0; i < _totalCount; i++)
            {
                Fish_40000118 fish = MyFishList[i];
                if (fish)
                {
                    fish.YuZhenReady();
                    if (_isAppearOneByOne)
                    {
                        fish.gameObject.SetActive(false);
                    }
                    else
                    {
                        fish.gameObject.SetActive(true);
                    }
                }
            }


            // Each fish gets an equal share of the circle, so 12 fish give 30 degrees. Starting
            // the remainder at 0 makes the first leave-phase frame release a fish at once.
            _angleInterval = 360f / _totalCount;
            _angleIntervalRest = 0;
            _showCount = 0;
            _intervalTime = 0f;
            // Elapsed time is read from the real-time clock, so time scale changes how far the
            // ring turns per frame but not how long the rotation phase lasts.
            start_rotate_time = Time.realtimeSinceStartup;
        }


        void Update()
        {
            if (_isJudgeFishCreateComplete)
            {
                // Polls every frame until enough fish have been added, runs MakeStart once, and
                // skips movement on those frames.
                if (MyFishList.Count >= _fishListEnoughCount)
                {
                    MakeStart();
                    _isJudgeFishCreateComplete = false;
                }
                return;
            }
            if (_canStartMove)
            {
                float need_rotate_time = Time.realtimeSinceStartup - start_rotate_time;
                if (RotateTime > need_rotate_time)
                {
                    MyTransform.Rotate(RotateDirection * Time.deltaTime * RotateSpeed, Space.World);
                    // MakeStart hid the fish, and they are shown here one at a time. Dead fish
                    // stay hidden but are still counted, so the reveal ends after _totalCount
                    // steps.
                    if (_isAppearOneByOne && _showCount < _totalCount)
                    {
                        if (_intervalTime <= 0)
                        {
                            Fish_40000118 fish = MyFishList[_curIndex];
                            if (fish && !fish.IsDead)
                            {
                                fish.gameObject.SetActive(true);
                            }

                            // The index steps down for positive z rotation and up otherwise,
                            // wrapping at both ends; FishLeaveOne walks its index by the same
                            // rule.
                            if (RotateDirection.z > 0)
                            {
                                _curIndex--;
                                _curIndex = _curIndex < 0 ? _totalCount - 1 : _curIndex;
                            }
                            else
                            {
                                _curIndex++;
                                _curIndex = _curIndex >= _totalCount ? 0 : _curIndex;
                            }
                            _showCount++;
                            _intervalTime = 0.2f;
                        }
                        else
                        {
                            _intervalTime -= Time.deltaTime;
                        }
                    }


                }
                else
                {
                    if (!_isLeaveTogather)
                    {
                        // When the remainder reaches zero, the next fish is released and a full
                        // spacing is loaded again.
                        if (_angleIntervalRest <= 0)
                        {
                            FishLeaveOne();
                            _angleIntervalRest = _angleInterval;
                        }
                        if (_leaveTotal < _totalCount)
                        {
                            Vector3 rotateValue = RotateDirection * Time.deltaTime * RotateSpeed;
                            // The step is clamped so the turn lands exactly on the spacing; this
                            // compares the z step's magnitude only, so it assumes rotation about z.
                            float stepZ = Mathf.Abs(rotateValue.z);
                            // With spacing 30, a remainder of 4 and a step of 6, the turn is
                            // exactly 4 and the remainder becomes 0, so the next frame releases a
                            // fish.
                            if (stepZ > _angleIntervalRest)
                            {
                                rotateValue.z = Mathf.Sign(rotateValue.z) * _angleIntervalRest;
                                _angleIntervalRest = 0;
                            }
                            else
                            {
                                _angleIntervalRest -= stepZ;
                            }
                            MyTransform.Rotate(rotateValue, Space.World);
                        }
                        else
                        {
                            // Once every slot has been released, whether or not its fish was
                            // alive, the ring removes itself. With an empty list the total is 0,
                            // so this happens on the first leave frame.
                            Destroy(gameObject);
                        }
                    }
                    else
                    {
                        // Cleared first, so the coroutine is started only once.
                        _canStartMove = false;
                        StartCoroutine(ChangeFishParent());
                    }
                }


            }
        }

        private void FishLeaveOne()
        {
            if (_curLeaveIndex >= _totalCount || MyFishList.Count <= 0)
            {
                return;
            }
            Fish_40000118 fish = MyFishList[_curLeaveIndex];
            if (RotateDirection.z > 0)
            {
                _curLeaveIndex--;
                _curLeaveIndex = _curLeaveIndex < 0 ? _totalCount - 1 : _curLeaveIndex;
            }
            else
            {
                _curLeaveIndex++;
                _curLeaveIndex = _curLeaveIndex >= _totalCount ? 0 : _curLeaveIndex;
            }
            // Counted before the dead check, so null or dead fish still use up their slot and the
            // ring can finish.
            _leaveTotal++;
            if (fish == null || fish.IsDead)
            {
                return;
            }

            // The fish turns a quarter turn about its own x axis before its exit direction is
            // read: -90 when the ring rotates with positive z, 90 otherwise.
            int angel = 90;
            if (RotateDirection.z > 0)
            {
                angel = -90;
            }
            fish.transform.Rotate(new Vector3(angel, 0, 0), Space.Self);
            fish.transform.parent = GameUIManager_40000118.Instance.Parent_Fish;
            // The exit path has two points, both at LeaveSpeed: the fish's position after
            // reparenting, and 10 units further along its forward axis expressed in the ring
            // parent's space.
            List<Game_Fish.FishPoint> fishPointList = new List<Game_Fish.FishPoint>();
            Game_Fish.FishPoint fishPoint1 = new Game_Fish.FishPoint();
            fishPoint1.MovePoint = fish.transform.localPosition;
            fishPoint1.MoveSpeed = LeaveSpeed;
            Game_Fish.FishPoint fishPoint2 = new Game_Fish.FishPoint();
            fishPoint2.MoveSpeed = LeaveSpeed;
            Vector3 forwordDirct = MyTransform.parent.InverseTransformDirection(fish.transform.TransformDirection(Vector3.forward));
            fishPoint2.MovePoint = fish.transform.localPosition + forwordDirct * 10f;
            fishPointList.Add(fishPoint1);
            fishPointList.Add(fishPoint2);
            fish.FishPointList = fishPointList;
            fish.InitMoveData();
        }

        IEnumerator ChangeFishParent()
        {
            // Releases every living fish in the same frame, without the quarter turn, then waits
            // 0.5 s before removing the ring.
            for (int i = 0; i < MyFishList.Count; i++)
            {
                Fish_40000118 fish = MyFishList[i];
                if (fish == null || fish.IsDead)
                {
                    continue;
                }
                fish.transform.parent = GameUIManager_40000118.Instance.Parent_Fish;
                List<Game_Fish.FishPoint> fishPointList = new List<Game_Fish.FishPoint>();
                Game_Fish.FishPoint fishPoint1 = new Game_Fish.FishPoint();
                fishPoint1.MovePoint = fish.transform.localPosition;
                fishPoint1.MoveSpeed = LeaveSpeed;
                Game_Fish.FishPoint fishPoint2 = new Game_Fish.FishPoint();
                fishPoint2.MoveSpeed = LeaveSpeed;
                Vector3 forwordDirct = MyTransform.parent.InverseTransformDirection(fish.transform.TransformDirection(Vector3.forward));
                fishPoint2.MovePoint = fish.transform.localPosition + forwordDirct * 10f;
                fishPointList.Add(fishPoint1);
                fishPointList.Add(fishPoint2);
                fish.FishPointList = fishPointList;
                fish.InitMoveData();

            }
            yield return new WaitForSeconds(0.5f);
            Destroy(gameObject);
        }

    }
}
