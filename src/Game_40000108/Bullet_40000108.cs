/*
 * Moves one pooled cannon bullet across the fish screen and reports the fish it hits. InitData
 * must run after each spawn: it binds the bullet to its player group, id, optional locked fish and
 * robot chair, and resets the hit and flight state. Update then either bounces the bullet off the
 * screen edges and flies it forward, or steers it straight at a locked fish that is still alive
 * and hittable. The first trigger with a fish sets HasHit and calls DestroyBullet, which leaves a
 * net, drops the bullet from the group's DicBullets and despawns it. After that, a hit message is
 * sent for this player's own bullet or for a robot bullet. No hit counts while the game is in
 * GameState_Jiesuan.
 */
using UnityEngine;
using Game_Fish;
using CMD_C_RobotHitFishFromUser = Game_40000112.CMD_C_RobotHitFishFromUser;

namespace Game_40000108
{
	public class Bullet_40000108 : MonoBehaviour
	{
		/// <summary>
		/// Forward speed factor; in locked flight it instead scales how fast wait_long grows.
		/// </summary>
		private float BulletSpeed = 2;
		private Transform MyTransform;
		private bool IsMyBullet;
		private bool IsTwoBullet;
		private ushort BulletID;
		private UIPlayerGroup_40000108 PlayerGroup;
		private Fish_40000108 FollowTargetFish;
		private Transform BeginPos;
		/// <summary>
		/// Stops a bullet from reporting more than one hit; InitData clears it, so a pooled bullet
		/// can hit again.
		/// </summary>
		private bool HasHit;
		private bool IsCanMove;
		private bool IsJiQiRen;
		private byte btProcUserChairID;
		/// <summary>
		/// While locked, this grows by deltaTime × BulletSpeed each frame, and the bullet sits at
		/// muzzle + 400 × direction × wait_long; after 0.5 s at speed 2 it is 400 units along the
		/// line.
		/// </summary>
		private float wait_long;

		void Awake()
		{
			MyTransform = transform;
		}

		public void InitData(Fish_40000108 followTarget, UIPlayerGroup_40000108 playerGroup, ushort bulletID, bool isTwoBullet, bool JiQiRen, byte ChairID)
		{
			FollowTargetFish = followTarget;
			PlayerGroup = playerGroup;
			IsMyBullet = playerGroup.IsMyGroup;
			BulletID = bulletID;
			IsTwoBullet = isTwoBullet;
			HasHit = false;
			BeginPos = playerGroup.Trans_BulletPosition;
			// DestroyBullet clears this, so a despawned bullet stays still until InitData runs
			// again.
			IsCanMove = true;
			// Resetting this makes a new locked flight start at the muzzle.
			wait_long = 0;
			IsJiQiRen = JiQiRen;
			btProcUserChairID = ChairID;
		}

		void Update()
		{
			if (!IsCanMove)
			{
				return;
			}
			float halfWidth = GameManager_40000108.Instance.ResolutionWidth / 2f;
			float halfHeight = GameManager_40000108.Instance.ResolutionHeigth / 2f;
			// Crossing a side edge mirrors the yaw, crossing the top or bottom edge the pitch; the bullet is put back on the edge.
			if (MyTransform.localPosition.x > halfWidth || MyTransform.localPosition.x < -halfWidth)
			{
				MyTransform.localEulerAngles = new Vector3(MyTransform.eulerAngles.x, -MyTransform.eulerAngles.y, 0);
				MyTransform.localPosition = new Vector3(Mathf.Clamp(MyTransform.localPosition.x, -halfWidth, halfWidth), MyTransform.localPosition.y, MyTransform.localPosition.z);
			}
			if (MyTransform.localPosition.y > halfHeight || MyTransform.localPosition.y < -halfHeight)
			{
				MyTransform.localEulerAngles = new Vector3(-MyTransform.eulerAngles.x, MyTransform.eulerAngles.y, 0);
				MyTransform.localPosition = new Vector3(MyTransform.localPosition.x, Mathf.Clamp(MyTransform.localPosition.y, -halfHeight, halfHeight), MyTransform.localPosition.z);
			}
			// A bullet locked on a live, hittable fish flies straight from the muzzle to the fish's current position.
			if (FollowTargetFish != null && !FollowTargetFish.IsDead && FollowTargetFish.IsCanHit && GameManager_40000108.Instance.CurrentGameState != GameState.GameState_Jiesuan)
			{
				Vector3 fishpos = FollowTargetFish.GetFishLocalPosition();
				// The muzzle is converted into the bullet pool's local space every frame, so the
				// flight line starts from where the muzzle is now.
				Vector3 offsetpos = GamePoolManager_40000108.Instance.BulletSpawnPool.transform.InverseTransformPoint(BeginPos.position);
				Vector3 dir = (new Vector3(fishpos.x, fishpos.y, 0) - new Vector3(offsetpos.x, offsetpos.y, 0)).normalized;
				// The pitch is the angle from the right axis, made negative when the direction is
				// more than 90° from down; a shot straight up gives 90, then −90.
				float f1 = Vector3.Angle(dir, Vector3.right);
				if (Vector3.Angle(dir, Vector3.down) > 90)
					f1 = -f1;
				MyTransform.localEulerAngles = new Vector3(f1, 90, 0);
				wait_long += Time.deltaTime * BulletSpeed;
				// Only x and y follow the line; z keeps its current value.
				MyTransform.localPosition = new Vector3(offsetpos.x + 400 * dir.x * wait_long, offsetpos.y + 400 * dir.y * wait_long, MyTransform.localPosition.z);
			}
			else
			{
				// Free flight moves along the bullet's own forward axis in world space; the edge
				// checks above turn that axis at the screen border.
				MyTransform.Translate(transform.TransformDirection(Vector3.forward) * Time.deltaTime * BulletSpeed, Space.World);
			}
		}

		void OnTriggerEnter(Collider other)
		{
			// A bullet that has already hit, or any bullet during GameState_Jiesuan, ignores the
			// trigger.
			if (HasHit || GameManager_40000108.Instance.CurrentGameState == GameState.GameState_Jiesuan)
			{
				return;
			}
			if (other.gameObject.layer == LayerMask.NameToLayer("Fish"))
			{
				Fish_40000108 fish = other.gameObject.GetComponent<Fish_40000108>();
				// A bullet locked on a live, hittable fish passes through the others.
				if (FollowTargetFish != null && !FollowTargetFish.Equals(fish) && FollowTargetFish.IsCanHit && !FollowTargetFish.IsDead)
				{
					return;
				}
				// HasHit is set first, so a second trigger in the same frame returns early; the
				// hit point is then taken from the fish, not the bullet.
				HasHit = true;
				DestroyBullet();

				Vector3 fishpos = fish.GetFishLocalPosition();
				float hitFishNetX = fishpos.x;
				float hitFishNetY = fishpos.y;
				// The fish position is converted in place and then cast to short for the message.
				GameManager_40000108.Instance.RealPointToScreenPoint(ref hitFishNetX, ref hitFishNetY);
				// Own bullets are reported by this client; robot bullets by the client the robot follows.
				if (IsMyBullet && !IsJiQiRen)
				{
					CMD_C_HitFish hitFishMsg = new CMD_C_HitFish();
					hitFishMsg.dwBulletID = BulletID;
					hitFishMsg.dwFishID = fish.FishData.dwFishID;
					hitFishMsg.nCaptureNetX = (short)hitFishNetX;
					hitFishMsg.nCaptureNetY = (short)hitFishNetY;
					// Bullets from other players' groups send nothing from this client.
					GameManager_40000108.Instance.SendGameData(hitFishMsg, 180, (int)ASS_GAME_TYPE.SUB_C_HIT_FISH);
				}
				else if (IsJiQiRen && GameUIManager_40000108.Instance.MyPlayerGroup.Direction == GameManager_40000108.Instance.GetFishPlayerDirection(PlayerGroup.HelJiQiRen_ID))
				{
					CMD_C_RobotHitFishFromUser robotHitMsg = new CMD_C_RobotHitFishFromUser();
					// The robot's chair comes from the ChairID passed to InitData.
					robotHitMsg.btRobotChairID = btProcUserChairID;
					robotHitMsg.dwBulletID = BulletID;
					robotHitMsg.dwFishID = fish.FishData.dwFishID;
					robotHitMsg.nCaptureNetX = (short)hitFishNetX;
					robotHitMsg.nCaptureNetY = (short)hitFishNetY;
					GameManager_40000108.Instance.SendGameData(robotHitMsg, 180, (int)ASS_GAME_TYPE.SUB_C_ROBOT_HIT_FISH);
				}
			}
		}

		/// <summary>
		/// Leaves a net where the bullet ends (the small one for a two-barrel cannon) and takes the bullet off the
		/// player's table and back to the pool.
		/// </summary>
		public void DestroyBullet()
		{
			GamePoolManager_40000108 pool = GamePoolManager_40000108.Instance;
			// Two-barrel bullets leave Trans_Net_2 and all others leave Trans_Net_3.
			Transform net = pool.NetSpawnPool.Spawn(IsTwoBullet ? pool.Trans_Net_2 : pool.Trans_Net_3);
			net.localPosition = MyTransform.localPosition;
			net.localScale = Vector3.one;
			net.GetComponent<UINet_40000108>().PlayAni();
			IsCanMove = false;
			// The bullet may already be gone from DicBullets, so removal is checked first.
			if (PlayerGroup.DicBullets.ContainsKey(BulletID))
				PlayerGroup.DicBullets.Remove(BulletID);
			// The net goes back to its pool after 0.75 s, which leaves time for PlayAni; the
			// bullet goes back at once.
			pool.NetSpawnPool.Despawn(net, 0.75f);
			pool.BulletSpawnPool.Despawn(MyTransform);
		}
	}
}
