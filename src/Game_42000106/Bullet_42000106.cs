/*
 * A pooled projectile that either flies straight along its facing, bouncing off the play-area
 * edges, or homes on a locked fish. It homes only while that fish is alive and hittable and the
 * game is not in GameState_Jiesuan. InitData must run after each spawn because pooled instances
 * keep old field values. OnTriggerEnter accepts only Fish-layer colliders, ignores other fish
 * while the locked target is still valid, and calls DestroyBullet. DestroyBullet spawns a net
 * effect and returns the bullet to its pool. The hit is then reported to the server for the local
 * player's own bullets, or for IsJiQiRen bullets this client handles.
 */
using UnityEngine;

namespace Game_42000106
{
	public class Bullet_42000106 : MonoBehaviour
	{
		/// <summary>
		/// Speed along the facing, in world units per second; in homing mode it also drives
		/// wait_long, which is scaled by 400 local units.
		/// </summary>
		private float BulletSpeed = 2;
		private Vector3 MoveDirection;
		private bool IsTwoBullet = false;
		private byte PowerFlag = 0;


		private Transform MyTransform;
		bool IsMyBullet;
		ushort BulletID;
		UIPlayerGroup_42000106 PlayerGroup;
		float TempTime;
		//追踪目标鱼
		Fish_42000106 FollowTargetFish;
		float MaxDestroyTime;

		bool ControlValue;

		/// <summary>
		/// The owning player's bullet position; each homing frame recomputes the path from here, so
		/// the bullet stays on the line from the cannon to the fish.
		/// </summary>
		Transform BeginPos;
		private bool HasHit;
		bool IsCanMove;
		private bool IsJiQiRen;
		private byte btProcUserChairID;
		/// <summary>
		/// Homing progress accumulated from BulletSpeed; reset to 0 in InitData so a reused bullet
		/// starts again at the cannon.
		/// </summary>
		private float wait_long;
		void Awake()
		{
			MyTransform = transform;
		}

		/// <summary>
		/// Set the rotation before calling, because MoveDirection is taken from the current facing;
		/// HasHit, IsCanMove and wait_long are reset so a despawned instance becomes live again.
		/// </summary>
		public void InitData(Fish_42000106 followTarget, UIPlayerGroup_42000106 playerGroup, Vector3 beginPos, bool isMyBullet, ushort bulletID, byte powerFlag, bool isTwoBullet, bool JiQiRen, byte ChairID)
		{
			FollowTargetFish = followTarget;
			PlayerGroup = playerGroup;
			IsMyBullet = isMyBullet;
			BulletID = bulletID;
			PowerFlag = powerFlag;
			IsTwoBullet = isTwoBullet;
			MoveDirection = transform.TransformDirection(Vector3.forward);
			MaxDestroyTime = 0;
			HasHit = false;
			ControlValue = false;
			BeginPos = playerGroup.Trans_BulletPosition;
			IsCanMove = true;
			TempTime = 0.02f;

			wait_long = 0;

			IsJiQiRen = JiQiRen;
			btProcUserChairID = ChairID;

		}

		void Update()
		{
			if(!IsCanMove)
			{
				return;
			}

			// Leaving the left or right edge mirrors the yaw to bounce horizontally. Clamping to
			// exactly the edge makes the strict comparison false next frame, so the bounce happens
			// once.
			if (MyTransform.localPosition.x > GameManager_42000106.Instance.ResolutionWidth / 2f || MyTransform.localPosition.x < -GameManager_42000106.Instance.ResolutionWidth / 2f)
			{

				MyTransform.localEulerAngles = new Vector3(MyTransform.eulerAngles.x, -MyTransform.eulerAngles.y, 0);
				if (MyTransform.localPosition.x > GameManager_42000106.Instance.ResolutionWidth / 2f)
				{
					MyTransform.localPosition = new Vector3(GameManager_42000106.Instance.ResolutionWidth / 2f, MyTransform.localPosition.y, MyTransform.localPosition.z);
				}
				if (MyTransform.localPosition.x < -GameManager_42000106.Instance.ResolutionWidth / 2f)
				{
					MyTransform.localPosition = new Vector3(-GameManager_42000106.Instance.ResolutionWidth / 2f, MyTransform.localPosition.y, MyTransform.localPosition.z);
				}

			}

			// Same bounce for the top and bottom edges, mirroring the pitch instead.
			if (MyTransform.localPosition.y > GameManager_42000106.Instance.ResolutionHeigth / 2f || MyTransform.localPosition.y < -GameManager_42000106.Instance.ResolutionHeigth / 2f)
			{

				MyTransform.localEulerAngles = new Vector3(-MyTransform.eulerAngles.x, MyTransform.eulerAngles.y, 0);
				if (MyTransform.localPosition.y > GameManager_42000106.Instance.ResolutionHeigth / 2f)
				{
					MyTransform.localPosition = new Vector3(MyTransform.localPosition.x, GameManager_42000106.Instance.ResolutionHeigth / 2f, MyTransform.localPosition.z);
				}
				if (MyTransform.localPosition.y < -GameManager_42000106.Instance.ResolutionHeigth / 2f)
				{
					MyTransform.localPosition = new Vector3(MyTransform.localPosition.x, -GameManager_42000106.Instance.ResolutionHeigth / 2f, MyTransform.localPosition.z);
				}
			}
			// Homing mode sets the position directly rather than translating. The bullet sits 400
			// * wait_long local units from BeginPos along the current direction to the fish. With
			// BulletSpeed 2 at 60 fps, wait_long grows by about 0.033 per frame, about 13 units
			// per frame.
			if (FollowTargetFish != null && !FollowTargetFish.IsDead && FollowTargetFish.IsCanHit&&GameManager_42000106.Instance.CurrentGameState!=GameState_42000106.GameState_Jiesuan)
			{
				Vector3 fishpos = FollowTargetFish.GetFishLocalPosition();
				Vector3 offsetpos = GamePoolManager_42000106.Instance.BulletSpawnPool.transform.InverseTransformPoint(BeginPos.position);
				Vector3 bulletPos = new Vector3(fishpos.x, fishpos.y, MyTransform.localPosition.z);

				Vector3 standardPos = new Vector3(offsetpos.x, offsetpos.y, MyTransform.localPosition.z);
				Vector3 dir = (bulletPos - standardPos).normalized;
				float f1 = Vector3.Angle(dir, Vector3.right);
				float f2 = Vector3.Angle(dir, Vector3.down);

				// The angle to down exceeds 90° when dir points upward, so upward directions get a
				// negative pitch. For example, dir (0,1,0) gives f1 90, f2 180, pitch -90.
				if (f2 > 90)
					f1 = -f1;

				MyTransform.localEulerAngles = new Vector3(f1, 90, 0);
				float ss = Time.deltaTime * BulletSpeed;
				wait_long += ss;

				this.gameObject.transform.localPosition = new Vector3(offsetpos.x + 400 * dir.x * wait_long, offsetpos.y + 400 * dir.y * wait_long, MyTransform.localPosition.z);
			}
			else
			{
				// Straight mode: no valid target, so the bullet moves along its own forward axis
				// in world space.
				MyTransform.Translate(transform.TransformDirection(Vector3.forward) * Time.deltaTime * BulletSpeed, Space.World);
			}

		}

		/// <summary>
		/// Returns the unsigned angle between moveDirection and the parent's right, negated when
		/// within 90° of the parent's up; moveDirection equal to the parent's up gives -90. This
		/// matches the sign convention of Fish_42000106.GetFishRotateAngle.
		/// </summary>
		public float GetBulletRotateAngle(Vector3 moveDirection, Transform parentTrans)
		{

			float angle = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
			float angleVertical = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up));
			if (angleVertical < 90)
				angle = -angle;
			return angle;

		}


		void OnTriggerEnter(Collider other)
		{
			// HasHit stops a second trigger from the same bullet producing another net or another
			// hit message before the despawn takes effect.
			if(HasHit ||GameManager_42000106.Instance.CurrentGameState==GameState_42000106.GameState_Jiesuan)
			{
				return;
			}
			if (other.gameObject.layer == LayerMask.NameToLayer("Fish"))
			{
				Fish_42000106 fish = other.gameObject.GetComponent<Fish_42000106>();
				// While the locked target is still alive and hittable, the bullet passes through
				// any other fish it touches.
				if (FollowTargetFish != null && !FollowTargetFish.Equals(fish) && FollowTargetFish.IsCanHit && !FollowTargetFish.IsDead)
				{
					return;
				}

				HasHit = true;
				DestroyBullet();

				Vector3 fishpos = fish.GetFishLocalPosition();
				float hitFishNetX = fishpos.x;
				float hitFishNetY = fishpos.y;

				// Only the owner's client reports a normal bullet. Positions are converted with
				// RealPointToScreenPoint and truncated to short.
				if (IsMyBullet&&!IsJiQiRen)
				{
					GameManager_42000106.Instance.RealPointToScreenPoint(ref hitFishNetX, ref hitFishNetY);

					// 发送一个击中鱼的消息
					CMD_C_HitFish pHitFish;
					pHitFish = new CMD_C_HitFish();
					pHitFish.dwBulletID = BulletID;
					pHitFish.dwFishID = fish.FishData.dwFishID;
					pHitFish.nCaptureNetX = (short)hitFishNetX;
					pHitFish.nCaptureNetY = (short)hitFishNetY;


					GameManager_42000106.Instance.SendGameData(pHitFish, 180, 268435458);
				}
				else if(GameUIManager_42000106.Instance.MyPlayerGroup.Direction == GameManager_42000106.Instance.GetFishPlayerDirection(PlayerGroup.HelJiQiRen_ID) && IsJiQiRen)
				{
					GameManager_42000106.Instance.RealPointToScreenPoint(ref hitFishNetX, ref hitFishNetY);

					CMD_C_RobotHitFishFromUser pHitjiqirenFish;
					pHitjiqirenFish = new CMD_C_RobotHitFishFromUser();
					pHitjiqirenFish.btRobotChairID = btProcUserChairID;
					pHitjiqirenFish.dwBulletID = BulletID;
					pHitjiqirenFish.dwFishID = fish.FishData.dwFishID;
					pHitjiqirenFish.nCaptureNetX = (short)hitFishNetX;
					pHitjiqirenFish.nCaptureNetY = (short)hitFishNetY;

					GameManager_42000106.Instance.SendGameData(pHitjiqirenFish, 180, 268435476);
				}
			}
		}
		/// <summary>
		/// The net prefab is chosen by PowerFlag first (1 blue, 2 red). Otherwise the owner's
		/// iDeskStation picks a colour for seats 0–5, and any other seat keeps the default net.
		/// IsTwoBullet selects the _2 prefab set, else the _3 set.
		/// </summary>
		public void DestroyBullet()
		{
			Transform net;
			if (IsTwoBullet)
			{
				if (PowerFlag == 1)
				{
					net = GamePoolManager_42000106.Instance.NetSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_NetBlue_2);
				}
				else if (PowerFlag == 2)
				{
					net = GamePoolManager_42000106.Instance.NetSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_NetRed_2);
				}
				else
				{
					Transform net2 = GamePoolManager_42000106.Instance.Trans_Net_2;
					switch (PlayerGroup.UserInfo.iDeskStation)
					{
						case 0:
							net2 = GamePoolManager_42000106.Instance.Trans_Net_2;
							break;
						case 1:
							net2 = GamePoolManager_42000106.Instance.Trans_NetGreen_2;
							break;
						case 2:
							net2 = GamePoolManager_42000106.Instance.Trans_NetPurple_2;
							break;
						case 3:
							net2 = GamePoolManager_42000106.Instance.Trans_NetYellow_2;
							break;
						case 4:
							net2 = GamePoolManager_42000106.Instance.Trans_NetPink_2;
							break;
						case 5:
							net2 = GamePoolManager_42000106.Instance.Trans_NetOrange_2;
							break;
						default:
							break;
					}
					
					net = GamePoolManager_42000106.Instance.NetSpawnPool.Spawn(net2);
				}
			}
			else
			{
				if (PowerFlag == 1)
				{
					net = GamePoolManager_42000106.Instance.NetSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_NetBlue_3);
				}
				else if (PowerFlag == 2)
				{
					net = GamePoolManager_42000106.Instance.NetSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_NetRed_3);
				}
				else
				{
					Transform net3 = GamePoolManager_42000106.Instance.Trans_Net_3;
					switch (PlayerGroup.UserInfo.iDeskStation)
					{
						case 0:
							net3 = GamePoolManager_42000106.Instance.Trans_Net_3;
							break;
						case 1:
							net3 = GamePoolManager_42000106.Instance.Trans_NetGreen_3;
							break;
						case 2:
							net3 = GamePoolManager_42000106.Instance.Trans_NetPurple_3;
							break;
						case 3:
							net3 = GamePoolManager_42000106.Instance.Trans_NetYellow_3;
							break;
						case 4:
							net3 = GamePoolManager_42000106.Instance.Trans_NetPink_3;
							break;
						case 5:
							net3 = GamePoolManager_42000106.Instance.Trans_NetOrange_3;
							break;
						default:
							break;
					}
					net = GamePoolManager_42000106.Instance.NetSpawnPool.Spawn(net3);
				}
			}
			// The net appears where the bullet was and plays its animation. It is despawned 0.75 s
			// later, while the bullet itself goes back to its pool at once.
			net.localPosition = transform.localPosition;
			net.localScale = Vector3.one;
			net.GetComponent<UINet_42000106>().PlayAni();
			// Clearing IsCanMove stops Update from moving this instance until InitData runs again.
			IsCanMove = false;
			// The bullet is dropped from its owner's DicBullets table by BulletID, so it is no
			// longer counted as live.
			if (PlayerGroup.DicBullets.ContainsKey(BulletID))
				PlayerGroup.DicBullets.Remove(BulletID);
			GamePoolManager_42000106.Instance.NetSpawnPool.Despawn(net, 0.75f);
			GamePoolManager_42000106.Instance.BulletSpawnPool.Despawn(transform);
		}
	}
}
