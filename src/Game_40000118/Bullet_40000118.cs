/*
 * Drives one fired bullet in the fish game. InitData resets every per-shot field, so it must run
 * after each spawn and before the first Update. Update then moves the bullet in one of three ways.
 * A railgun shot flies straight through fish and reports the fish it touched after one second. A
 * drill shot bounces for 35 seconds and then explodes over a radius. Any other shot bounces off
 * the screen edges or homes onto a locked fish. OnTriggerEnter handles contact: it spawns a net
 * and sends a hit message from the owning client, and it sends ordinary bullets back through
 * DestroyBullet.
 */
using System.Collections.Generic;
using Game_Fish;
using UnityEngine;

namespace Game_40000118
{
	/// <summary>
	/// 子弹的控制脚本
	/// </summary>
	public class Bullet_40000118 : MonoBehaviour
	{
		#region private Fields

		// 子弹飞行的速度
		private float BulletSpeed = 2f;

		// 子弹飞行的方向单位向量
		private Vector3 MoveDirection;

		// 枪的状态：0、普通 1、加农炮 2、钻头炮 3、电磁炮
		private int _gunStatus;

		// 枪炮等级
		private int _level;

		// 自身Transform的缓存
		private Transform MyTransform;

		// 是否是我的子弹
		bool IsMyBullet;

		// 子弹的唯一ID
		ushort BulletID;

		// 这个子弹属于哪个玩家
		UIPlayerGroup_40000118 PlayerGroup;

		// 追踪的计时器
		float TempTime;

		// 追踪的鱼的对象
		Fish_40000118 FollowTargetFish;

		// 子弹生存的时间
		float MaxDestroyTime;

		// 控制标志位
		bool ControlValue;

		// 子弹发射位置的引用
		Transform BeginPos;

		// 是否击中鱼了
		bool HasHit;

		// 是否能够移动
		bool IsCanMove;

		// 是否是机器人
		bool IsJiQiRen;

		// 机器人要锁定用户的ChairID
		byte btProcUserChairID;

		// 计时器
		float wait_long;

		// 枪的等级文本
		UILabel _gunLevelLabel;

		// 钻头炮状态：1、飞行阶段 2、爆炸阶段
		int _ZTPStatus = 1;

		// 钻头炮飞行阶段持续时长：35 秒
		float _ZTPDuration1 = 35f;

		// 钻头炮爆炸阶段持续时长：5 秒
		float _ZTPDuration2 = 5f;

		// 钻头炮开始时间
		float _ZTPStartTime;

		// 电磁炮击中的鱼的列表
		List<uint> _railgunHitFishList;

		// 电磁炮开始时间
		float _railgunStartTime;
		#endregion

		void Awake()
		{
			// Cached once, because Update reads the transform many times per frame.
			MyTransform = transform;
		}

		public void SetGunLevel(int gunLevel)
		{
			// Looks the label up lazily on first use. A child named Label_Num carrying a UILabel
			// must exist, or Find returns null and the call throws.
			if (!_gunLevelLabel)
			{
				_gunLevelLabel = transform.Find("Label_Num").GetComponent<UILabel>();
			}
			_gunLevelLabel.text = gunLevel.ToString();
		}

		/// <summary>
		/// 初始化子弹行为模块
		/// </summary>
		public void InitData(Fish_40000118 followTarget, UIPlayerGroup_40000118 playerGroup, Vector3 beginPos, bool isMyBullet, ushort bulletID, int gunStatus, bool JiQiRen, byte ChairID, int level)
		{
			//初始化锁定的鱼
			FollowTargetFish = followTarget;

			//初始化该子弹所属玩家的引用
			PlayerGroup = playerGroup;

			//初始化判断是否是本机玩家的子弹 远程参与者的不发送碰撞的网络数据，后者会带来大量的冗余数据
			IsMyBullet = isMyBullet;

			//初始化子弹的唯一ID
			BulletID = bulletID;

			//初始化炮台的类型
			_gunStatus = gunStatus;

			//获取子弹的前向量
			MoveDirection = transform.TransformDirection(Vector3.forward);

			//初始化子弹的销毁时间为0
			MaxDestroyTime = 0f;

			//初始化为未击中鱼
			HasHit = false;

			//初始化也不是有相应的控制
			ControlValue = false;

			//初始化子弹开始的位置为炮台的位置
			BeginPos = playerGroup.Trans_BulletPosition;

			//初始化设置子弹能够移动
			IsCanMove = true;

			//初始化设置计数器
			TempTime = 0.02f;

			//初始化子弹的等级
			_level = level;

			//设置计数器为0
			wait_long = 0;

			//设置是不是机器人
			IsJiQiRen = JiQiRen;

			//设置机器人的ChairID
			btProcUserChairID = ChairID;

			//钻头炮状态初始化
			if (IsZuanTouPao)
			{
				// Restarts the flight timer, because a reused bullet still holds the previous
				// shot's phase and start time.
				_ZTPStatus = 1;
				_ZTPStartTime = Time.time;
			}

			// 电磁炮击中的鱼的列表初始化
			else if (IsRailgun)
			{
				// A fresh list per shot, so fish touched by an earlier railgun shot are not
				// reported again.
				_railgunHitFishList = new List<uint>();
				_railgunStartTime = Time.time;
			}

			// 根据枪的状态来设置子弹的移动速度
			BulletSpeed = 2f * GetSpeedRatioByGunStatus(gunStatus);
			// BulletSpeed above is 2 times the ratio: a drill shot gets 2 × 2 = 4, status 1 gets
			// 3.2, and any unlisted status gets 2. The drill moving sound starts here and plays
			// again on each wall bounce.
			if (IsMyBullet && IsZuanTouPao)
			{
				AudioManager_40000118.Instance.PlayEffectFish30_ZTP_Move();
			}

			//如果是电磁炮发射并且是我的子弹就播放电磁炮开枪的声音
			if (IsMyBullet && IsRailgun)
			{
				AudioManager_40000118.Instance.PlayEffectFish30_Bomb();
			}
		}

		/// <summary>
		/// 每帧更新子弹飞行的行为
		/// </summary>
		void Update()
		{
			//不能移动的话就直接退出
			if (!IsCanMove) return;

			//钻头炮状态切换
			if (IsZuanTouPao)
			{
				// Phase 1 does not return, so the drill still bounces and moves through the code
				// below. At 35 s it switches to phase 2 and sets HasHit, which makes
				// OnTriggerEnter ignore further contacts.
				if (_ZTPStatus == 1)
				{
					if (Time.time - _ZTPStartTime >= _ZTPDuration1)
					{
						_ZTPStatus = 2; 
						_ZTPStartTime = Time.time;
						HasHit = true;
					}
				}
				// 钻头炮爆炸阶段
				else if(_ZTPStatus == 2)
				{
					// 爆炸并发送服务器消息
					BombFish();

					// 销毁子弹
					DestroyBullet();

					//晃动屏幕
					GameUIManager_40000118.Instance.ShakeControl.Shake();

					//播放钻头炮爆炸的效果
					FishManager_40000118.Instance.playtexiao(transform.position, "Particle_HJLP_BigBoom");

					// 播放钻头炮爆炸的音效
					if (IsMyBullet && IsZuanTouPao)
					{
						// Phase 2 runs on the first frame after the switch. DestroyBullet clears
						// IsCanMove, so every later frame exits at the top of Update.
						AudioManager_40000118.Instance.PlayEffectFish30_Bomb();
					}
				}

			} else if (IsRailgun)
			{
				// 子弹贯穿飞行
				MyTransform.Translate(transform.TransformDirection(Vector3.forward) * Time.deltaTime * BulletSpeed, Space.World);

				// 电磁炮开火超过 1 秒：爆炸击中的鱼
				if (Time.time - _railgunStartTime > 1f)
				{
					// Reported once the shot is more than one second old. Fish that are no longer
					// in FishList, or are hidden or dead by then, are dropped from the report.
					List<uint> killFishList = new List<uint>();
					Dictionary<uint, Fish_40000118> fishList = FishManager_40000118.Instance.FishList;
					int hitCount = _railgunHitFishList.Count;
					for (int i = 0; i < hitCount; ++i)
					{
						Fish_40000118 tempFish = null;
						uint fishId = _railgunHitFishList[i];
						if (fishList.TryGetValue(fishId, out tempFish))
						{
							if (tempFish.IsCanSeen == false || tempFish.IsDead == true)
							{
								continue;
							}
							killFishList.Add(tempFish.FishData.dwFishID);
						}
					}
					// Bomb id 2u marks the railgun report, while BombFish sends 1u; both send kind
					// 30.
					SendBombFishToServer(2u, 30, killFishList);

					// 销毁子弹
					DestroyBullet();
				}

				// 电磁炮只做贯穿飞行：直接返回
				return;
			}
			//判断x轴的值是否已经超过边界了
			if (MyTransform.localPosition.x > GameManager_40000118.Instance.ResolutionWidthHalf || MyTransform.localPosition.x < -GameManager_40000118.Instance.ResolutionWidthHalf)
			{
				//反弹
				MyTransform.localEulerAngles = new Vector3(MyTransform.eulerAngles.x, -MyTransform.eulerAngles.y, 0);
				// Negating the yaw mirrors the horizontal direction. Clamping x back onto the edge
				// stops the next frame from bouncing again. For example, with a half width of 640,
				// an x of 652 becomes 640.
				if (MyTransform.localPosition.x > GameManager_40000118.Instance.ResolutionWidthHalf)
				{
					MyTransform.localPosition = new Vector3(GameManager_40000118.Instance.ResolutionWidthHalf, MyTransform.localPosition.y, MyTransform.localPosition.z);
				}
				if (MyTransform.localPosition.x < -GameManager_40000118.Instance.ResolutionWidthHalf)
				{
					MyTransform.localPosition = new Vector3(-GameManager_40000118.Instance.ResolutionWidthHalf, MyTransform.localPosition.y, MyTransform.localPosition.z);
				}
				if (IsMyBullet && IsZuanTouPao)
				{
					AudioManager_40000118.Instance.PlayEffectFish30_ZTP_Move();
				}
			}

			//判断y轴的值是否已经超过边界了
			if (MyTransform.localPosition.y > GameManager_40000118.Instance.ResolutionHeightHalf || MyTransform.localPosition.y < -GameManager_40000118.Instance.ResolutionHeightHalf)
			{
				//反弹
				MyTransform.localEulerAngles = new Vector3(-MyTransform.eulerAngles.x, MyTransform.eulerAngles.y, 0);
				// Same as the x edge, but the pitch is negated to flip vertical travel, and y is
				// clamped to the half height.
				if (MyTransform.localPosition.y > GameManager_40000118.Instance.ResolutionHeightHalf)
				{
					MyTransform.localPosition = new Vector3(MyTransform.localPosition.x, GameManager_40000118.Instance.ResolutionHeightHalf, MyTransform.localPosition.z);
				}
				if (MyTransform.localPosition.y < -GameManager_40000118.Instance.ResolutionHeightHalf)
				{
					MyTransform.localPosition = new Vector3(MyTransform.localPosition.x, -GameManager_40000118.Instance.ResolutionHeightHalf, MyTransform.localPosition.z);
				}
				if (IsMyBullet && IsZuanTouPao)
				{
					AudioManager_40000118.Instance.PlayEffectFish30_ZTP_Move();
				}
			}

			//锁定的鱼有效时就追踪锁定的鱼
			if (!IsZuanTouPao && FollowTargetFish != null && !FollowTargetFish.IsDead && FollowTargetFish.IsCanLock
				&& GameManager_40000118.Instance.CurrentGameState != GameState_40000118.GameState_Jiesuan)
			{
				//目前的位置
				Vector3 fishPosition = FollowTargetFish.GetFishLocalPosition();

				//求出从起始位置到终点的单位向量
				Vector3 BeginPosition = GamePoolManager_40000118.Instance.BulletSpawnPool.transform.InverseTransformPoint(BeginPos.position);

				//去除z轴属性，求单位向量
				Vector3 UnitDirection = new Vector3(fishPosition.x, fishPosition.y, MyTransform.localPosition.z) - new Vector3(BeginPosition.x, BeginPosition.y, MyTransform.localPosition.z);
				// The direction runs from the spawn point, converted into the bullet pool's local
				// space, to the fish. Both points share the bullet's z, so only x and y count.
				UnitDirection = UnitDirection.normalized;

				//定义当前飞行方向与x轴的夹角
				float AngleWithAxisX = Vector3.Angle(UnitDirection, Vector3.right);

				//定义当前飞行方向与y轴的夹角
				float AngleWithAxisY = Vector3.Angle(UnitDirection, Vector3.down);

				//当Y轴的值大于90度说明是往负方向偏离,反转夹角
				if (AngleWithAxisY > 90)
				{
					// Turns the unsigned angle into a signed one. For direction (0,1,0), the angle
					// to right is 90 and the angle to down is 180, so the result is -90. For
					// (1,0,0), the result stays 0.
					AngleWithAxisX = -AngleWithAxisX;
				}

				//旋转子弹方向
				MyTransform.localEulerAngles = new Vector3(AngleWithAxisX, 90, 0);
				// wait_long accumulates scaled time, and the position is rebuilt from the spawn
				// point each frame instead of being moved step by step. At speed 2, after 0.5 s
				// wait_long is 1, so the bullet sits 300 units from the spawn along the direction
				// to the fish.
				wait_long += Time.deltaTime * BulletSpeed;
				transform.localPosition = new Vector3(BeginPosition.x + 300 * UnitDirection.x * wait_long,
					BeginPosition.y + 300 * UnitDirection.y * wait_long, MyTransform.localPosition.z);
			}
			else
			{
				//子弹移动
				MyTransform.Translate(transform.TransformDirection(Vector3.forward) * Time.deltaTime * BulletSpeed, Space.World);
			}
		}

		/// <summary>
		/// 获取子弹角度
		/// </summary>
		/// <returns></returns>
		public float GetBulletRotateAngle(Vector3 moveDirection, Transform parentTrans)
		{
			// Measures the angle in the parent's space. The sign flips when the direction lies
			// within 90° of the parent's up.
			float AngleWithAxisX = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
			float AngleWithAxisY = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up));
			if (AngleWithAxisY < 90)
			{
				AngleWithAxisX = -AngleWithAxisX;
			}
			return AngleWithAxisX;
		}

		/// <summary>
		/// 子弹碰撞触发的方法 生成网 摧毁子弹 销毁鱼
		/// </summary>
		/// <param name="other"></param>
		void OnTriggerEnter(Collider other)
		{
			//如果判定精确碰撞已经生效了或者是结算状态就无视碰撞消息
			if (HasHit || GameManager_40000118.Instance.CurrentGameState == GameState_40000118.GameState_Jiesuan)
			{
				// HasHit is set by an ordinary hit or by the drill's switch to phase 2. Either
				// way, later contacts are ignored.
				return;
			}
			// Only objects on the two fish layers count as hits.
			if (other.gameObject.layer == LayerMask.NameToLayer("Fish")
				|| other.gameObject.layer == LayerMask.NameToLayer("FishCollider"))
			{
				Fish_40000118 CollisionFish = other.gameObject.GetComponent<Fish_40000118>();

				// 电磁炮逻辑
				if (IsRailgun)
				{
					// 中鱼列表
					if (CollisionFish.FishData.btFishKind <= 14)
					{
						// Only fish of kind 14 or lower are recorded, the same limit BombFish
						// uses. The railgun keeps flying through everything.
						_railgunHitFishList.Add(CollisionFish.FishData.dwFishID);
					}

					// 贯穿飞行时不销毁子弹
					return;
				}

				// 钻头炮：钻头炮逻辑：穿透攻击，飞行35秒，爆炸5秒，不销毁子弹
				if (_gunStatus != 2)
				{
					// While a locked target is still valid, every other fish is passed through
					// untouched.
					if (FollowTargetFish != null && !FollowTargetFish.Equals(CollisionFish)
						&& FollowTargetFish.IsCanLock && !FollowTargetFish.IsDead)
					{
						//锁定鱼但是碰撞鱼不是锁定鱼的话就直接返回
						return;
					}
					//生成渔网
					CreateNet();

					//击中一次
					HasHit = true;

					//摧毁子弹
					DestroyBullet();

				}
				else
				{
					// The drill leaves a net on every fish it touches, but it sets no HasHit and
					// is not destroyed.
					CreateNet();
				}

				//先同步本再发送数据
				Vector3 fishPosition = CollisionFish.GetFishLocalPosition();

				//求本地点再世界点中的映射点，以及更新该像素转换到现实中比例的点
				float screenTestPointX = fishPosition.x;
				// The net point comes from the fish's position, not from the bullet's.
				float screenTestPointY = fishPosition.y;

				//判定必须是本机的子弹才发送此消息
				if (IsMyBullet && !IsJiQiRen)
				{
					//判断再配置中适配之前的点的值
					GameManager_40000118.Instance.RealPointToScreenPoint(ref screenTestPointX, ref screenTestPointY);
					// Only the shooter's own client sends a player hit. Coordinates are converted
					// to screen space and cast to short, which drops the fraction.
					CMD_C_HitFish MyHitFish = new CMD_C_HitFish();
					MyHitFish.dwBulletID = BulletID;
					MyHitFish.dwFishID = CollisionFish.FishData.dwFishID;
					MyHitFish.nCaptureNetX = (short)screenTestPointX;
					MyHitFish.nCaptureNetY = (short)screenTestPointY;

					GameManager_40000118.Instance.SendGameData(MyHitFish, 180, 268435458);

				}
				//判定必须是管理机器人的主玩家才发送此消息
				else if (GameUIManager_40000118.Instance.MyPlayerGroup.index == GameManager_40000118.Instance.GetFishPlayerDirection(PlayerGroup.HelJiQiRen_ID) && IsJiQiRen)
				{
					// A robot's hit is sent only by the client whose player group index matches
					// the direction of the robot's helper seat, so just one client reports it.
					GameManager_40000118.Instance.RealPointToScreenPoint(ref screenTestPointX, ref screenTestPointY);
					CMD_C_RobotHitFishFromUser RobotHitFish = new CMD_C_RobotHitFishFromUser();
					RobotHitFish.btRobotChairID = btProcUserChairID;
					RobotHitFish.dwBulletID = BulletID;
					RobotHitFish.dwFishID = CollisionFish.FishData.dwFishID;
					RobotHitFish.nCaptureNetX = (short)screenTestPointX;
					RobotHitFish.nCaptureNetY = (short)screenTestPointY;

					GameManager_40000118.Instance.SendGameData(RobotHitFish, 180, 268435476);
				}
			}
		}

		/// <summary>
		/// 摧毁子弹
		/// </summary>
		public void DestroyBullet()
		//不管是自己的还是其他的子弹都是运用对象池进行销毁
		{
			// Clearing IsCanMove makes Update return immediately. Each call lowers the owner's
			// unfinished-shot count, so a bullet should reach this method only once.
			IsCanMove = false;

			//子弹引用计数减少一个
			PlayerGroup.BulletShotNotDestroyCount--;

			// A drill bullet is destroyed outright; every other bullet goes back to the pool.
			if (_gunStatus == 2)
			{
				Object.Destroy(gameObject);
				//直接删除
			}
			else
			{
				GamePoolManager_40000118.Instance.BulletSpawnPool.Despawn(transform);
			}
		}

		/// <summary>
		/// 生成网
		/// </summary>
		void CreateNet()
		{
			//从网的对象池中复制一份副本出来
			if (_gunStatus == 2)
			{
				//添加钻头炮对象池
				Transform tempTrans = GamePoolManager_40000118.Instance.NetSpawnPool.Spawn(GamePoolManager_40000118.Instance.netZTP);
				// The pooled drill net is reset to scale zero and alpha 1, and both tweens restart
				// from the beginning so it grows in again. It returns to the pool after 0.75 s.
				tempTrans.localPosition = transform.localPosition;
				tempTrans.localScale = Vector3.zero;
				tempTrans.GetComponent<UISprite>().alpha = 1f;

				tempTrans.GetComponent<TweenScale>().ResetToBeginning();
				tempTrans.GetComponent<TweenScale>().PlayForward();
				tempTrans.GetComponent<TweenAlpha>().ResetToBeginning();
				tempTrans.GetComponent<TweenAlpha>().PlayForward();
				GamePoolManager_40000118.Instance.NetSpawnPool.Despawn(tempTrans, 0.75f);
			}
			else
			{
				// The net prefab depends on the bullet level and the owner's desk station. Its
				// scale is forced to one, and it returns to the pool after 0.75 s.
				Transform tempTransform = GamePoolManager_40000118.Instance.NetSpawnPool.Spawn(GamePoolManager_40000118.Instance.GetNetTransformByGunStatus(_level, PlayerGroup.UserInfo.iDeskStation));
				tempTransform.localPosition = transform.localPosition;
				tempTransform.localScale = Vector3.one;
				GamePoolManager_40000118.Instance.NetSpawnPool.Despawn(tempTransform, 0.75f);
			}
		}

		// 是否是钻头炮
		private bool IsZuanTouPao
		{
			get
			{
				// Status 2 is the drill and status 3 is the railgun; the other statuses share the
				// ordinary path.
				return _gunStatus == 2;
			}
		}

		// 是否是电磁炮
		private bool IsRailgun
		{
			get
			{
				return _gunStatus == 3;
			}
		}

		// 切换钻头炮状态为爆炸状态
		public void ChangeZTPToBombStatus()
		{
			// Triggers the explosion early, leaving the same state the 35 s timeout leaves. Update
			// performs the blast on its next frame.
			_ZTPStatus = 2;
			_ZTPStartTime = Time.time;
			HasHit = true;
		}

		// 钻头炮爆炸范围：800
		private void BombFish()
		{
			// Only fish of kind 14 or lower can be caught by the blast.
			int min = 14;
			float R = 800f;
			// Comparing squared distances against 800² = 640000 avoids a square root.
			float radiusSqrt = Mathf.Pow(R, 2);
			List<uint> killFishList = new List<uint>();
			Dictionary<uint, Fish_40000118> fishList = FishManager_40000118.Instance.FishList;
			var centerPos = transform.localPosition;
			// z is zeroed on both points so depth does not affect the radius.
			centerPos.z = 0;
			foreach (Fish_40000118 fish in fishList.Values)
			{
				// The !fish test also skips fish objects that were destroyed but are still in the
				// dictionary.
				if (!fish || fish.IsCanSeen == false || fish.IsDead == true)
				{
					continue;
				}
				if (fish.FishData.btFishKind > min)
				{
					continue;
				}

				var fishPos = fish.transform.localPosition;
				fishPos.z = 0f;
				if ((fishPos - centerPos).sqrMagnitude < radiusSqrt)
				{
					killFishList.Add(fish.FishData.dwFishID);
				}
			}
			SendBombFishToServer(1u, 30, killFishList);
		}

		// 请求爆炸鱼列表
		private void SendBombFishToServer(uint dwFishId, byte btFishKind, List<uint> KillFishList)
		{
			// The message goes out only for the shooter's own non-robot bullet, or for a robot
			// bullet when this client's desk station equals the robot's helper ID.
			if (!IsMyBullet || IsJiQiRen)
			{
				if (!IsJiQiRen || GameManager_40000118.Instance.MyUserInfo.iDeskStation != PlayerGroup.HelJiQiRen_ID)
				{
					return;
				}
			}
			//发送爆炸消息
			CMD_C_PartBombKilledList PartBombKilledList = new CMD_C_PartBombKilledList();
			PartBombKilledList.btFishKind = btFishKind;
			PartBombKilledList.dwBombFishID = dwFishId;
			// The count goes in the header as a short, and the ID bytes follow it.
			PartBombKilledList.nListCount = (short)KillFishList.Count;
			byte[] CountByte = new byte[KillFishList.Count * 4];
			int i = 0;
			foreach (uint ID in KillFishList)
			{
				//将存储到列表的字节类型反转存储
				byte[] IPByte = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((long)ID));

				//复制四个字节的数据
				System.Array.Copy(IPByte, 4, CountByte, i * 4, 4);
				++i;
			}

			//先得到数据包的头消息
			byte[] HeadByte = DataParse.StructToBytes(PartBombKilledList);
			// The packet is the serialized header followed by 4 bytes for each fish ID.
			byte[] HeadAndListByte = new byte[HeadByte.Length + CountByte.Length];

			//把头消息的数据放置在总的字节中
			System.Array.Copy(HeadByte, 0, HeadAndListByte, 0, HeadByte.Length);

			//把剩余的的FishID列表的字节放置在总的字节中
			System.Array.Copy(CountByte, 0, HeadAndListByte, HeadByte.Length, CountByte.Length);
			GameManager_40000118.Instance.SendGameData(HeadAndListByte, 180, 268435469);
		}

		// 获取基本速度比值
		private float GetSpeedRatioByGunStatus(int gunStatus)
		{
			// Any status not listed keeps ratio 1.
			float ret = 1f;

			switch (gunStatus)
			{
				case 0: // 初级
					ret = 1f;
					break;
				case 1: // 中级
					ret = 1.6f;
					break;
				case 4: // 高级
					ret = 0.8f;
					break;
				case 2: // 钻头炮
					ret = 2f;
					break;
				case 3: // 电磁炮
					ret = 1f;
					break;
			}
			return ret;
		}
	}
}
