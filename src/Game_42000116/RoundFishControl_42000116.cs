/*
 * Turns a ring of child fish around this transform for RotateTime seconds, then releases them.
 * InitData arms Update to wait until MyFishList holds listCount fish, and then MakeStart readies
 * them, hiding them if they are to appear one by one. While the ring turns, hidden fish appear
 * every 0.2 seconds. Afterwards the fish leave either all at once through ChangeFishParent, or one
 * each time the ring turns another 360/count degrees. Each leaving fish is moved under Parent_Fish
 * with a two-point path along its forward direction, and this object then destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game_Fish;
namespace Game_42000116
{
	/// <summary>
	/// Round fish control.
	/// </summary>
	public class RoundFishControl_42000116 : MonoBehaviour 
	{
		/// <summary>
		/// The list order sets the ring positions; appearance and departure indices step through it
		/// and wrap around.
		/// </summary>
		public List<Fish_42000116> MyFishList = new List<Fish_42000116>();

		//转圈的时间
		public float RotateTime;
		//转圈的速度
		public float RotateSpeed;
		//离开的速度
		public float LeaveSpeed;
		/// <summary>
		/// Rotate uses the whole vector, but only the sign of z picks which way indices step.
		/// </summary>
		public Vector3 RotateDirection;

		private bool _canStartMove;

		private Transform MyTransform;

		//是否开始转
		private bool _isStart;
		//间隔时间 v为鱼逐渐出现的间隔
		private float _intervalTime;
		//当前显示的index
		private int _curIndex;
		//总的数量
		private int _totalCount;
		//显示了多少个了
		private int _showCount;
		//是否按顺序出现 中间为false，速朗捅视为true
		private bool _isAppearOneByOne;
		//转圈结束是否一起离开，中间为true 速朗捅视为false
		private bool _isLeaveTogather = true;

		private bool _isJudgeFishCreateComplete;
		//当fishList中数量大于这个值的时候开始启动转圈表现
		private int _fishListEnoughCount;

		/// <summary>
		/// In one-by-one leave mode, these are the degrees of turn between two departures and the
		/// degrees still left before the next one.
		/// </summary>
		private float _angleInterval;
		private float _angleIntervalRest;
		private int _curLeaveIndex;
		private int _leaveTotal;

		// Use this for initialization
		void Start () 
		{
		
		}
		
		/// <summary>
		/// Indices are 1-based here: startIndex 3 starts appearing at list index 2, while 0 shows
		/// every fish at once. leaveIndex works the same way, with 0 meaning all fish leave
		/// together.
		/// </summary>
		public void InitData(float rotateTime, float rotateSpeed, float leaveSpeed, Vector3 rotateDirection, int startIndex, int listCount, int leaveIndex)
		{
			RotateTime = rotateTime;
			RotateSpeed = rotateSpeed;
			LeaveSpeed = leaveSpeed;
			RotateDirection = rotateDirection;
			MyTransform = transform;
			_isAppearOneByOne = startIndex == 0 ? false : true;
			_curIndex = startIndex - 1;
			_fishListEnoughCount = listCount;
			_isJudgeFishCreateComplete = true;
			_isLeaveTogather = leaveIndex == 0 ? true : false;
			_curLeaveIndex = leaveIndex - 1;
			_leaveTotal = 0;
			
		}
		
		//由敌群重新设置的配置的时候，由于敌群自己不会再创生鱼，有可能目前场景已经创生了12条了，导致鱼群创生上限直接终止。强制设置之后才可进行预制创生功能
		public void InitDataOnly(float rotateTime, float rotateSpeed, float leaveSpeed, Vector3 rotateDirection, int startIndex, int leaveIndex){
			// Unlike InitData, this sets neither the list threshold nor the wait flag, so on its
			// own it does not make Update call MakeStart.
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

			// The count is fixed here; all later index wrapping uses it, not the current list
			// size.
			_totalCount = MyFishList.Count;

			for (int i = 0; i < _totalCount; i++)
			{
				Fish_42000116 tmpFish = MyFishList[i];
				if (tmpFish)
				{
					tmpFish.YuZhenReady();
					if (_isAppearOneByOne)
					{
						tmpFish.gameObject.SetActive(false);
					}
					else
					{
						tmpFish.gameObject.SetActive(true);
					}

				}
			}

			// With 12 fish, each departure waits for 30 degrees of turn.
			_angleInterval = 360f / _totalCount;
			_angleIntervalRest = 0;


			_showCount = 0;
			_intervalTime = 0;


			start_rotate_time = Time.realtimeSinceStartup;
		}

		float start_rotate_time;

		void Update ()
		{
			// The return skips rotating for the rest of this frame, even on the frame MakeStart
			// runs.
			if (_isJudgeFishCreateComplete)
			{
				if (MyFishList.Count >= _fishListEnoughCount)
				{
					MakeStart();
					_isJudgeFishCreateComplete = false;
				}
				return;
			}

			if (_canStartMove)
			{
				//应该根据开始时间与总进行计算，因为无视帧率继续计算MyTransform.Rotate计算的旋转项目可能不够，执行delete，会导致崩溃
				float move_time = Time.realtimeSinceStartup - start_rotate_time;

				if (RotateTime > move_time)
				{	
					MyTransform.Rotate(RotateDirection * Time.deltaTime * RotateSpeed, Space.World);

					//如果是次次出现而不是一起大片出现
					if (_isAppearOneByOne && _showCount < _totalCount)
					{
						// A dead fish stays hidden but still counts toward _showCount, so the
						// sequence always moves on.
						if (_intervalTime <= 0)
						{
							Fish_42000116 tmpFish = MyFishList[_curIndex];
							if (tmpFish)
							{
								if (!tmpFish.IsDead)
								{
									tmpFish.gameObject.SetActive(true);
								}

							}

							// A positive z steps backward with wrap-around: with 12 fish, index 0
							// becomes 11.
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
						// The remainder starts at 0, so the first fish leaves on the first frame
						// after rotation ends.
						if (_angleIntervalRest <= 0)
						{
							FishLeaveOne();
							_angleIntervalRest = _angleInterval;
						}

						if (_leaveTotal < _totalCount)
						{
							Vector3 tmpRotateTarget = RotateDirection * Time.deltaTime * RotateSpeed;

							// The step is clamped so the ring never overshoots the next departure
							// angle: with 5 degrees left and an 8-degree step, it turns 5 and the
							// next frame sends a fish off.
							if (Mathf.Abs(tmpRotateTarget.z) > _angleIntervalRest)
							{
								tmpRotateTarget.z = Mathf.Sign(tmpRotateTarget.z) * _angleIntervalRest;
								_angleIntervalRest = 0;
							}
							else
							{
								_angleIntervalRest -= Mathf.Abs(tmpRotateTarget.z);
							}

							MyTransform.Rotate(tmpRotateTarget, Space.World);
						}
						else
						{
							// This runs once every index has been counted as left; the live fish
							// were already moved out from under this object.
							Destroy(gameObject);
						}
					}
					else
					{
						// Clearing the flag makes the all-together release run only once.
						_canStartMove = false;
						StartCoroutine(ChangeFishParent());
					}
				}
			}
		}

		void FishLeaveOne()
		{
			if (_curLeaveIndex >= _totalCount || MyFishList.Count <= 0)
			{
				return;
			}

			Fish_42000116 tmpFish = MyFishList[_curLeaveIndex];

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

			// Dead or missing fish are counted too, so _leaveTotal still reaches _totalCount and
			// the ring gets destroyed.
			_leaveTotal++;

			if (tmpFish == null || tmpFish.IsDead)
			{

				return;
			}

			int realRotateX = 90;
			if (RotateDirection.z > 0)
			{
				realRotateX = -90;
			}
			tmpFish.transform.Rotate(new Vector3(realRotateX, 0, 0), Space.Self);

			// Moving the fish under another parent keeps it alive when this object is destroyed.
			tmpFish.transform.parent = GameUIManager_42000116.Instance.Parent_Fish;
			
			List<FishPoint> tmpPointList = new List<FishPoint>();
			
			FishPoint tmpPoint1 = new FishPoint();
			tmpPoint1.MovePoint =  tmpFish.transform.localPosition;
			tmpPoint1.MoveSpeed =  LeaveSpeed;
			
			FishPoint tmpPoint2 = new FishPoint();
			tmpPoint2.MoveSpeed = LeaveSpeed; 
			// The fish's forward direction is expressed in the space of this object's parent, and
			// the end point lies 10 units along it.
			Vector3 forwordDirct =  MyTransform.parent.InverseTransformDirection(tmpFish.transform.TransformDirection(Vector3.forward));	
			tmpPoint2.MovePoint = tmpFish.transform.localPosition + forwordDirct * 10;
			
			tmpPointList.Add(tmpPoint1);
			tmpPointList.Add(tmpPoint2);
			
			tmpFish.FishPointList = tmpPointList;
			tmpFish.InitMoveData();
		}

		IEnumerator ChangeFishParent()
		{
			for (int i = 0; i < MyFishList.Count; i++)
			{
				Fish_42000116 tmpFish = MyFishList[i];
				if (tmpFish == null || tmpFish.IsDead)
				{
					continue;
				}

				tmpFish.transform.parent = GameUIManager_42000116.Instance.Parent_Fish;
				
				List<FishPoint> tmpPointList = new List<FishPoint>();

				
				FishPoint tmpPoint1 = new FishPoint();
				tmpPoint1.MovePoint =  tmpFish.transform.localPosition;
				tmpPoint1.MoveSpeed =  LeaveSpeed;
				
				FishPoint tmpPoint2 = new FishPoint();
				tmpPoint2.MoveSpeed = LeaveSpeed; 
				Vector3 forwordDirct =  MyTransform.parent.InverseTransformDirection(tmpFish.transform.TransformDirection(Vector3.forward));	
				tmpPoint2.MovePoint = tmpFish.transform.localPosition + forwordDirct * 10;
				
				tmpPointList.Add(tmpPoint1);
				tmpPointList.Add(tmpPoint2);
				
				tmpFish.FishPointList = tmpPointList;
				tmpFish.InitMoveData();
				
			}

			// Destroying this object waits half a second after every fish has been handed its
			// path.
			yield return new WaitForSeconds(0.5f);
			Destroy(gameObject);
		}
	}
}
