/*
 * Drives one pooled bullet from spawn to despawn, with the behaviour picked by the gun status
 * given to InitData. Status 3 is a ZuanTouPao shell that passes through fish and explodes on a
 * timer. Status 4 is a railgun that gathers fish for one second. Every other status is an ordinary
 * shot that bounces off the screen bounds or homes on a locked fish. Update moves the bullet each
 * frame, OnTriggerEnter turns fish contacts into nets and hit messages, and area kills go out
 * through SendBombFishToServer. DestroyBullet ends each use, so InitData must run on every spawn
 * to clear the state left over from the last one.
 */
using UnityEngine;
using Game_Fish;
using System.Net;
using System;
using System.Collections.Generic;

namespace Game_42000116
{
	public class Bullet_42000116 : MonoBehaviour
	{
		private Vector3 MoveDirection;
		
		/// <summary>
		/// Overwritten in InitData with 2 × GetSpeedRatioByGunStatus, so this start value is never
		/// used for motion, because Update does nothing until InitData sets IsCanMove.
		/// </summary>
		private float BulletSpeed = 2;
		
		/// <summary>
		/// Selects the path: 3 turns on IsZuanTouPao, 4 turns on IsRailgun, and any other value
		/// takes the ordinary bounce or homing path.
		/// </summary>
		private int _gunStatus;
		
		private Transform MyTransform;
		
		//是否为我的子弹
		private bool IsMyBullet;
		
		//子弹ID
		private ushort BulletID;
		
		//绑定玩家部分
		private UIPlayerGroup_42000116 PlayerGroup;
		
		//计时
		private float TempTime;
		
		//追踪中的鱼
		private Fish_42000116 FollowTargetFish;
		
		//销毁时间
		private float MaxDestroyTime;
		
		//true为水平方向，false为垂直方向
		private bool ControlValue;
		
		/// <summary>
		/// This is the group's live bullet-position transform, so homing measures from the cannon's
		/// current position every frame.
		/// </summary>
		private Transform BeginPos;
		
		//是否已经打中鱼
		private bool HasHit;
		
		//子弹是否可以移动
		private bool IsCanMove = false;
		
		/// <summary>
		/// Together with IsMyBullet and the group's HelJiQiRen_ID, this decides which client
		/// reports hits for this bullet.
		/// </summary>
		private bool IsJiQiRen;
		
		private byte btProcUserChairID;
		
		/// <summary>
		/// Homing distance factor: it grows by deltaTime × BulletSpeed each frame and is scaled by
		/// 300 into local units.
		/// </summary>
		private float wait_long = 0.0f;
		
		/// <summary>
		/// ZuanTouPao phases: in status 1 the shell flies for _ZTPDuration1 seconds, and in status
		/// 2 it spins for _ZTPDuration2 seconds before exploding. _ZTPStartTime marks the start of
		/// the current phase.
		/// </summary>
		private float _ZTPDuration1 = 35f;
		private float _ZTPDuration2 = 5f;
		private float _ZTPStartTime;
		private int _ZTPStatus = 1;
		
		private UILabel _gunLevelLabel;
		
		/// <summary>
		/// Holds the ids of fish the railgun touched. Entries are not de-duplicated, so a fish that
		/// enters the trigger again is added again.
		/// </summary>
		private List<uint> _railgunHitFishList;
		private float _railgunStartTime;
		void Awake()
		{
			MyTransform = transform;
		}
		
		public void SetGunLevel(int gunLevel)
		{
			// Found on the first call from the child named Label_Num, then reused while the pooled
			// object is spawned again.
			if (!_gunLevelLabel)
			{
				_gunLevelLabel = transform.Find("Label_Num").GetComponent<UILabel>();
			}
			_gunLevelLabel.text = gunLevel.ToString();
		}
		
		//初始化数据
		public void InitData(Fish_42000116 followTarget, UIPlayerGroup_42000116 playerGroup, Vector3 beginPos, bool isMyBullet, ushort bulletID ,int gunStatus, bool JiQiRen,byte ChairID)
		{
			// Resets every field a previous use of this pooled object may have changed: the hit
			// flag, the homing distance, the move flag and the per-status timers.
			FollowTargetFish = followTarget;
			PlayerGroup = playerGroup;
			IsMyBullet = isMyBullet;
			BulletID = bulletID;
			_gunStatus = gunStatus;
			//移动方向
			MoveDirection = transform.TransformDirection(Vector3.forward);
			MaxDestroyTime = 0;
			HasHit = false;
			ControlValue = false;
			// Keeps a reference rather than a copied position, so homing follows the cannon if it
			// moves.
			BeginPos = playerGroup.Trans_BulletPosition;
			IsCanMove = true;
			TempTime = 0.02f;
			wait_long=0;
			IsJiQiRen=JiQiRen;
			btProcUserChairID=ChairID;
			
			// Only the active status's state is set up. _railgunHitFishList is read only under
			// IsRailgun, so other statuses never touch it.
			if (IsZuanTouPao)
			{
				_ZTPStatus = 1;
				_ZTPStartTime = Time.time;
			}
			else if (IsRailgun)
			{
				_railgunHitFishList = new List<uint>();
				_railgunStartTime = Time.time;
			}
			
			// For example, status 1 gives 2 × 1.6 = 3.2, and status 3 gives 4, which drops to 2
			// when the shell enters its bomb phase.
			BulletSpeed = 2f * GetSpeedRatioByGunStatus(gunStatus);
		}
		
		// Update is called once per frame
		void Update()
		{
			// Each frame runs the ZuanTouPao timers first, then the railgun path, which returns
			// early. After that come the screen-edge bounce and then either homing or straight
			// flight. A ZuanTouPao shell falls through to the bounce and straight flight, because
			// homing excludes it.
			if (!IsCanMove)
			{
				return;
			}
			
			if (IsZuanTouPao)
			{
				if (_ZTPStatus == 1)
				{
					//计时
					if (Time.time - _ZTPStartTime >= _ZTPDuration1)
					{
						// After 35 s, HasHit stops any further trigger handling, the spin tween on
						// child 0 restarts, and the speed halves. ChangeZTPToBombStatus makes the
						// same switch on demand.
						_ZTPStatus = 2;
						_ZTPStartTime = Time.time;
						HasHit = true;
						
						Transform LuoXuan=this.transform.GetChild(0);//转盘炮有两个孩子,一个淡入淡出,一个旋转
						
						TweenRotation tr = LuoXuan.GetComponent<TweenRotation>();
						tr.ResetToBeginning();
						tr.enabled=true;
						this.BulletSpeed = this.BulletSpeed *0.5f;
					}
				}
				else if (_ZTPStatus == 2)
				{
					// After 5 s of spinning, the spin freezes in a fixed pose, nearby fish are
					// reported, the bullet returns to the pool, and the shake, effect and sound
					// play at its last position.
					if (Time.time - _ZTPStartTime >= _ZTPDuration2)
					{
						Transform LuoXuan=this.transform.GetChild(0);//转盘炮有两个孩子,一个淡入淡出,一个旋转
						
						TweenRotation tr = LuoXuan.GetComponent<TweenRotation>();
						tr.enabled=false;
						
						LuoXuan.localEulerAngles = new Vector3(0,-90,-90);

						BombFish();

						DestroyBullet();
						//震屏
						GameUIManager_42000116.Instance.ShakeControl.Shake();
						//爆炸特效
						FishManager_42000116.Instance.playtexiao(GamePoolManager_42000116.Instance.ZTPBombPrefab, GameUIManager_42000116.Instance.Parent_FirstUI.InverseTransformPoint(transform.position));
						//爆炸声音
						AudioManager_42000116.Instance.PlayBomb();
					}
				}
			}
			else if (IsRailgun)
			{
				// The railgun flies straight, never bounces and never homes.
				MyTransform.Translate(transform.TransformDirection(Vector3.forward) * Time.deltaTime * BulletSpeed, Space.World);
				// After more than one second, the collected ids are checked against the current
				// fish list. Ids no longer present are dropped, as are hidden or dead fish. The
				// rest are sent with kind 30, and an empty list is still sent.
				if (Time.time - _railgunStartTime > 1f)
				{
					List<uint> fishIdList = new List<uint>();
					Dictionary<uint, Fish_42000116> fishList = FishManager_42000116.Instance.FishList;
					for (int i = 0, count = _railgunHitFishList.Count; i < count; i++)
					{
						Fish_42000116 fish = null;
						if (fishList.TryGetValue(_railgunHitFishList[i], out fish))
						{
							if (!fish.IsCanSeen || fish.IsDead)
								continue;
							fishIdList.Add(fish.FishData.dwFishID);
						}
					}
					SendBombFishToServer(0U, 30, fishIdList);
					DestroyBullet();
				}
				return;
			}
			
			//超出子弹生成的水平，垂直范围则沿此范围的反射弧度移动，假应设计X，Y水平，垂直范围一样大。
			if (MyTransform.localPosition.x > GameManager_42000116.Instance.ResolutionWidthHalf
			    || MyTransform.localPosition.x < -GameManager_42000116.Instance.ResolutionWidthHalf)
			{	
				// Crossing the left or right edge negates the yaw to mirror the heading. The
				// position is then clamped back onto the edge, so the next frame does not find it
				// outside again and flip it back.
				MyTransform.localEulerAngles = new Vector3(MyTransform.eulerAngles.x, -MyTransform.eulerAngles.y, 0);
				
				if (MyTransform.localPosition.x > GameManager_42000116.Instance.ResolutionWidthHalf)
				{
					MyTransform.localPosition = new Vector3(GameManager_42000116.Instance.ResolutionWidthHalf, 
					                                        MyTransform.localPosition.y, 
					                                        MyTransform.localPosition.z);
				}
				if (MyTransform.localPosition.x < -GameManager_42000116.Instance.ResolutionWidthHalf)
				{
					MyTransform.localPosition = new Vector3(-GameManager_42000116.Instance.ResolutionWidthHalf, 
					                                        MyTransform.localPosition.y, 
					                                        MyTransform.localPosition.z);
				}
			}
			if (MyTransform.localPosition.y > GameManager_42000116.Instance.ResolutionHeightHalf
			    || MyTransform.localPosition.y < -GameManager_42000116.Instance.ResolutionHeightHalf)
			{
				// The top and bottom edges work the same way, with the pitch negated instead.
				MyTransform.localEulerAngles = new Vector3(-MyTransform.eulerAngles.x, MyTransform.eulerAngles.y, 0);
				
				if (MyTransform.localPosition.y > GameManager_42000116.Instance.ResolutionHeightHalf)
				{
					MyTransform.localPosition = new Vector3(MyTransform.localPosition.x, 
					                                        GameManager_42000116.Instance.ResolutionHeightHalf, 
					                                        MyTransform.localPosition.z);
				}
				if (MyTransform.localPosition.y < -GameManager_42000116.Instance.ResolutionHeightHalf)
				{
					MyTransform.localPosition = new Vector3(MyTransform.localPosition.x, 
					                                        -GameManager_42000116.Instance.ResolutionHeightHalf, 
					                                        MyTransform.localPosition.z);
				}
			}
			
			//bullet跟随目标鱼
			if (!IsZuanTouPao && FollowTargetFish != null && !FollowTargetFish.IsDead && FollowTargetFish.IsCanLock && GameManager_42000116.Instance.CurrentGameState != GameState_42000116.GameState_Jiesuan)
			{
				//瞄准目标的Y轴突变时。精确射出
				Vector3 targetPosit = FollowTargetFish.GetFishLocalPosition();
				
				//玩家大炮的位置
				Vector3 bulletPosit = GamePoolManager_42000116.Instance.BulletSpawnPool.transform.InverseTransformPoint(BeginPos.position);
				
				//方向向量
				Vector3 newDirection = (new Vector3(targetPosit.x, targetPosit.y, MyTransform.localPosition.z) - new Vector3(bulletPosit.x, bulletPosit.y, MyTransform.localPosition.z)).normalized;
										
				// 本地坐标Z轴旋转
				float angle = Vector3.Angle(newDirection, Vector3.right);
				// Vector3.Angle only returns 0–180, so the sign is flipped when the direction is
				// more than 90° from down, that is, when it points upward. For example, (0,1,0) is
				// 90° from right and 180° from down, giving -90, while (1,0,0) gives 0.
				float angle1 = Vector3.Angle(newDirection, Vector3.down);

				if (angle1 > 90)
				{
					angle = -angle;
				}
				
				MyTransform.localEulerAngles = new Vector3(angle, 90, 0);
				wait_long += Time.deltaTime * BulletSpeed;
				// The position is rebuilt from the cannon each frame instead of being advanced, so
				// the path stays a straight line toward the fish's current spot. For example, at
				// speed 2 after 0.5 s, wait_long is 1 and the bullet sits 300 units from the
				// cannon.
				transform.localPosition = new Vector3(bulletPosit.x + 300 * newDirection.x * wait_long, bulletPosit.y + 300 * newDirection.y * wait_long, MyTransform.localPosition.z);
			}
			else
			{
				// This branch runs when there is no usable lock or the game is in the Jiesuan
				// state. The bullet keeps its last rotation, so a homing shot whose target dies
				// carries on along its final heading.
				MyTransform.Translate(transform.TransformDirection(Vector3.forward) * Time.deltaTime * BulletSpeed, Space.World);
			}
		}
		
		/// <summary>
		/// Returns the signed angle of moveDirection from the parent's right axis, negative when
		/// the direction is within 90° of the parent's up. With an unrotated parent, (0,1,0)
		/// returns -90 and (0,-1,0) returns 90.
		/// </summary>
		public float GetBulletRotateAngle(Vector3 moveDirection, Transform parentTrans)
		{
			float angle = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
			float angle1 = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up));
			
			if (angle1 < 90)
			{
				angle = -angle;
			}
			
			return angle;
		}
		
		//碰撞检测
		void OnTriggerEnter(Collider other)
		{
			// Contacts are ignored after a hit, after a ZuanTouPao shell enters its bomb phase,
			// and during the Jiesuan state.
			if (HasHit || GameManager_42000116.Instance.CurrentGameState == GameState_42000116.GameState_Jiesuan)
			{
				return;
			}

			if (other.gameObject.layer == LayerMask.NameToLayer("Fish") || other.gameObject.layer == LayerMask.NameToLayer("FishCollider"))
			{
				Fish_42000116 fish = other.gameObject.GetComponent<Fish_42000116>();
				// The railgun only records fish of kind 10 or lower here. It makes no net and
				// sends no hit message, because reporting happens in Update after one second.
				if (IsRailgun)
				{
					if (fish.FishData.btFishKind <= 10)
						_railgunHitFishList.Add(fish.FishData.dwFishID);
					return;
				}
				
				//只有转盘炮，穿透
				if (_gunStatus != 3)
				{
					// An ordinary bullet locked on a live, lockable fish passes through every
					// other fish.
					if (FollowTargetFish != null && !FollowTargetFish.Equals(fish) && FollowTargetFish.IsCanLock
					    && !FollowTargetFish.IsDead)
					{
						return;
					}

					CreateNet();

					// HasHit is set before the despawn, so a second contact in the same frame is
					// ignored.
					HasHit = true;
					DestroyBullet();
				}
				else
				{
					//转盘炮为穿透性，只产生渔网
					CreateNet();
				}
				
				// The fish's local position is converted by RealPointToScreenPoint and truncated
				// to short to become the capture point sent to the server.
				Vector3 targetPosition = fish.GetFishLocalPosition();
				
				float rotateX = targetPosition.x;
				float rotateY = targetPosition.y;
				
				if (IsMyBullet && IsJiQiRen==false)
				{
					GameManager_42000116.Instance.RealPointToScreenPoint(ref rotateX, ref rotateY);
					
					CMD_C_HitFish data = new CMD_C_HitFish();
					data.dwBulletID = BulletID;
					data.dwFishID = fish.FishData.dwFishID;
					data.nCaptureNetX = (short)rotateX;
					data.nCaptureNetY = (short)rotateY;
					GameManager_42000116.Instance.SendGameData<CMD_C_HitFish>(data, 180, 268435458);
				}
				else
				{
					// A robot bullet is reported, with the robot's chair ID, only when the local
					// group's index matches the direction computed for HelJiQiRen_ID. Other
					// bullets send nothing.
					if((GameUIManager_42000116.Instance.MyPlayerGroup.index==GameManager_42000116.Instance.GetFishPlayerDirection(PlayerGroup.HelJiQiRen_ID))&&IsJiQiRen==true)//辅助机器人有子弹击中
					{
						GameManager_42000116.Instance.RealPointToScreenPoint(ref rotateX, ref rotateY);
						
						CMD_C_RobotHitFishFromUser data = new CMD_C_RobotHitFishFromUser();
						data.btRobotChairID = btProcUserChairID;
						data.dwBulletID = BulletID;
						data.dwFishID = fish.FishData.dwFishID;
						data.nCaptureNetX = (short)rotateX;
						data.nCaptureNetY = (short)rotateY;
						GameManager_42000116.Instance.SendGameData<CMD_C_RobotHitFishFromUser>(data, 180, 268435476);
					}
				} 
			}
		}
		
		//销毁子弹
		public void DestroyBullet()
		{
			// Stops Update, decrements the group's BulletShotNotDestroyCount and returns the
			// object to the pool.
			IsCanMove = false;
			
			PlayerGroup.BulletShotNotDestroyCount--;
			
			GamePoolManager_42000116.Instance.BulletSpawnPool.Despawn(transform);
		}
		
		//产生渔网
		private void CreateNet()
		{
			// The net prefab depends on the gun status. It is placed at the bullet's local
			// position with unit scale, passed to NetHandler with the player's index, and
			// despawned after 0.75 s.
			Transform net = GamePoolManager_42000116.Instance.NetSpawnPool.Spawn(GamePoolManager_42000116.Instance.GetNetTransformByGunStatus(_gunStatus));
			net.localPosition = this.transform.localPosition;
			net.localScale = Vector3.one;
			GamePoolManager_42000116.Instance.NetHandler(net, PlayerGroup.index);
			GamePoolManager_42000116.Instance.NetSpawnPool.Despawn(net, 0.75f);
		}
		
		private bool IsZuanTouPao
		{
			get
			{
				return (_gunStatus == 3);
			}
		}
		
		private bool IsRailgun
		{
			get
			{
				return (_gunStatus == 4);
			}
		}
		
		/// <summary>
		/// Expects child 0 to carry a TweenRotation. Once this runs, Update explodes the shell 5 s
		/// later.
		/// </summary>
		public void ChangeZTPToBombStatus()
		{
			_ZTPStatus = 2;
			_ZTPStartTime = Time.time;
			HasHit = true;
			
			Transform LuoXuan=this.transform.GetChild(0);//转盘炮有两个孩子,一个淡入淡出,一个旋转
			
			TweenRotation tr = LuoXuan.GetComponent<TweenRotation>();
			tr.ResetToBeginning();
			tr.enabled=true;
			this.BulletSpeed = this.BulletSpeed *0.5f;
		}
		
		private void BombFish()
		{
			int bombFishLevel = 8;
			// Distances are compared squared to avoid a square root: 800² = 640000. A fish 600
			// units away gives 360000 and is included.
			float bombRadius = Mathf.Pow(800, 2); 
			List<uint> fishIdList = new List<uint>();
			Dictionary<uint, Fish_42000116> fishList = FishManager_42000116.Instance.FishList;
			foreach (Fish_42000116 fish in fishList.Values)
			{
				if (!fish.IsCanSeen || fish.IsDead)
					continue;
				if (!fish)
					continue;
				// Only fish of kind 8 or lower are caught by the blast.
				if (fish.FishData.btFishKind > bombFishLevel)
					continue;
				if ((fish.transform.localPosition - transform.localPosition).sqrMagnitude < bombRadius)
				{
					fishIdList.Add(fish.FishData.dwFishID);
				}
			}
			SendBombFishToServer(0U, 29, fishIdList);
		}
		
		private void SendBombFishToServer(uint dwFishId, byte btFishKind, List<uint> KillFishList)
		{
			// Sends for the local player's own non-robot bullet, or for a robot bullet when the
			// local desk station equals the group's HelJiQiRen_ID.
			if (!(this.IsMyBullet == true && this.IsJiQiRen == false || this.IsJiQiRen == true && GameManager_42000116.Instance.MyUserInfo.iDeskStation == this.PlayerGroup.HelJiQiRen_ID))
			{
				return;
			}
			// The message is the struct's bytes followed by nListCount ids of four bytes each.
			CMD_C_PartBombKilledList partBombKillFish = new CMD_C_PartBombKilledList();
			partBombKillFish.btFishKind = btFishKind;
			partBombKillFish.dwBombFishID = dwFishId;
			partBombKillFish.nListCount = (short)KillFishList.Count;
			
			byte[] killFishIdBytes = new byte[KillFishList.Count * 4];
			
			int fishNum = 0;
			foreach (uint fishId in KillFishList)
			{
				// Each id is widened to long and put in network byte order, and its last four
				// bytes are kept as the big-endian 32-bit id. For example, 0x01020304 becomes 00
				// 00 00 00 01 02 03 04, and 01 02 03 04 is copied.
				byte[] temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((long)fishId));
				Array.Copy(temp, sizeof(int), killFishIdBytes, fishNum * sizeof(int), sizeof(int));
				++fishNum;
			}
			
			byte[] partBombKillFishBytes = DataParse.StructToBytes(partBombKillFish);
			byte[] partBombKillFishBytesCompact = new byte[partBombKillFishBytes.Length + killFishIdBytes.Length];
			Array.Copy(partBombKillFishBytes, 0, partBombKillFishBytesCompact, 0, partBombKillFishBytes.Length);
			Array.Copy(killFishIdBytes, 0, partBombKillFishBytesCompact, partBombKillFishBytes.Length, killFishIdBytes.Length);
			GameManager_42000116.Instance.SendGameData(partBombKillFishBytesCompact, 180, 268435469);
		}
		
		/// <summary>
		/// InitData multiplies this ratio by 2. Any status outside 0–4 keeps the ratio 1, which
		/// gives a speed of 2.
		/// </summary>
		private float GetSpeedRatioByGunStatus(int gunStatus)
		{
			float ratio = 1f;
			switch (gunStatus)
			{
			case 0:
				ratio = 0.8f;
				break;
			case 1:
				ratio = 1.6f;
				break;
			case 2:
				ratio = 0.8f;
				break;
			case 3:
				ratio = 2f;
				break;
			case 4:
				ratio = 1f;
				break;
			}
			return ratio;
		}
	}
}
