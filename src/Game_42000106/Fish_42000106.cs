/*
 * A fish that follows a server-supplied path (FishPointList), turning smoothly onto each next
 * segment and waiting StopTime seconds at each point. Each frame Update first runs the
 * DestroyFishTime fade-out countdown. It then stops for dead fish, fades fish out during
 * GameState_Jiesuan, and freezes fish whose FishStopID matches the active global stop. Next it
 * marks the fish hittable only inside the screen, destroys it once it has been seen and leaves
 * beyond a margin, and finally moves it. InitMoveData must run after FishData and FishPointList
 * are set, and before Update moves the fish. Pressing a fish lets the local player lock onto it
 * and start firing.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Game_Fish;


namespace Game_42000106
{
	/// <summary>
	/// 游动的目标鱼
	/// </summary>
	public class Fish_42000106 : MonoBehaviour
	{
		/// <summary>
		/// Needs at least two points, since SetMoveData reads the point after the current index.
		/// </summary>
		[HideInInspector] public List<FishPoint> FishPointList;
		[HideInInspector] public CMD_S_FishTrace FishData;


		Vector3 MoveDirection;
		float MoveSpeed;
		float StopTime;
		int PointIndex;


		Transform MyTransform;
		[HideInInspector]
		public bool IsCanMove;


		[HideInInspector]
		public bool IsCanSeen;

		[HideInInspector]
		public bool IsCanHit;
		public bool ISPlayBgAuodio = false;
		[HideInInspector]
		public uint FishStopID;
		/// <summary>
		/// Written through IsDead, which disables the collider and IsCanHit when set to true.
		/// </summary>
		bool _IsDead;

		/// <summary>
		/// Set once the fade tween is enabled, so the fade is started only one time.
		/// </summary>
		bool WaveGo;

		public UISprite[] UISprite_Fishs;
		public UISprite[] UISprite_Shadows;

		public UISprite UISprite_FishDead;
		public GameObject MyChildObj;
		[HideInInspector]
		public GameObject GroupFish1;
		public GameObject[] GroupFish2s;

		public Transform Parent_GroupFish1;
		public Transform[] Parent_GroupFish2s;
		public float GroupFishScale = 1;
		public float TargetFishScale = 1;


		/// <summary>
		/// Squared distance to the current target point on the previous frame; the large reset
		/// value keeps the first frame of a segment from advancing.
		/// </summary>
		float OldMagnitude;

		public bool IsShake;


		 int HalfFishSize;

		[HideInInspector]
		public float DestroyFishTime;
		[HideInInspector]
		public byte GroupFishKind;

		TweenAlpha Tween_Alpha;

		/// <summary>
		/// Set for fish kind 19; Update then forces the z rotation back to 0.
		/// </summary>
		bool IsCannotDown = false;

		/// <summary>
		/// Segment start, in real time, so StopTime waits ignore Time.timeScale.
		/// </summary>
		float start_move_time;
		public void SetStopTime(float _time)
		{
			StopTime = _time;
		}

		void Awake()
		{
			Tween_Alpha = GetComponent<TweenAlpha>();
		}

		public void SetFishLayer(int Layout)
		{
			// The body sprite is drawn one depth above all shadows.
			MyChildObj.GetComponent<UISprite>().depth = Layout + 1;
			foreach (var item in UISprite_Shadows)
			{
				item.depth = Layout;
			}
		}

		/// <summary>
		/// A press on a hittable fish outside GameState_Jiesuan, while locking is allowed, either
		/// sends a lock request or holds fire. A new target gets a lock request, and fire is held
		/// after 0.2 s unless auto-shot is on. The current target gets fire held at once. Releases,
		/// and presses while locking is off, cancel the pending coroutine and pass the state
		/// through.
		/// </summary>
		void OnPress(bool isPress)
		{
		    if (GameUIManager_42000106.Instance.IsCanLockFish && isPress)
			{
				if (GameManager_42000106.Instance.CurrentGameState != GameState_42000106.GameState_Jiesuan && IsCanHit)
				{
					if (!this.Equals(GameUIManager_42000106.Instance.MyPlayerGroup.FollowTargetFish))
					{
						
						GameUIManager_42000106.Instance.Send_LockFish(true, FishData.dwFishID, this);
						StartCoroutine("LockFishAndShoop");
					}
					else
					{
						if (!GameUIManager_42000106.Instance.IsAutoShot)
						{
							GameUIManager_42000106.Instance.SetIsPressMouse(isPress);
						}
					}
				}
			}
			else
			{
				StopCoroutine("LockFishAndShoop");
				if (!GameUIManager_42000106.Instance.IsAutoShot)
				{
					GameUIManager_42000106.Instance.SetIsPressMouse(isPress);
				}
			}
		}

		IEnumerator LockFishAndShoop()
		{
			yield return new WaitForSeconds(0.2f);
			if (!GameUIManager_42000106.Instance.IsAutoShot)
			{
				GameUIManager_42000106.Instance.SetIsPressMouse(true);
			}
		}
		/// <summary>
		/// PointIndex goes from 0 to 1 inside SetMoveData, so the first target is point 1. The fish
		/// starts unseen and unhittable, and Update sets both flags from its position.
		/// </summary>
		public void InitMoveData()
		{
			MyTransform = transform;

			PointIndex = 0;


			SetMoveData();

			float Angle = GetFishRotateAngle(MoveDirection, GameUIManager_42000106.Instance.Parent_FirstUI);
			MyTransform.localEulerAngles = new Vector3(Angle, 90, 0);

			IsCanSeen = false;

			 HalfFishSize = GetHalfFishSize();

			WaveGo = false;

			IsCanMove = true;

			IsCanHit = false;

			_IsDead = false;

			collider.enabled = true;

            if (IsSpecailFish(FishData.btFishKind))
            {
				IsCannotDown = true;
            }
		}

        /// <summary>
        /// True only when FishData.btFishKind is 19.
        /// </summary>
        public bool IsSpecailFish(int fishKind)
        {
			if (FishData.btFishKind == 19)
			{
				return true;
			}

			return false;
		}

        public void SetFishDepth(int depth)
		{
			// Fish sprites count down from depth, and shadows sit below them. With one sprite and
			// depth 10 the shadow is at 9, or 8 when Parent_GroupFish1 is set. Shadows are hidden
			// unless GameSet.QualityLevel is 2.
			for (byte i = 0; i < UISprite_Fishs.Length; i++)
			{
				if (i == 0 && Parent_GroupFish1 != null)
				{
					UISprite_Fishs[i].depth = depth - i;
				}
				else
				{
					if (UISprite_Fishs[i] != null)
					{
						UISprite_Fishs[i].depth = depth - i;
					}
				}
			}

			if (UISprite_FishDead != null)
			{
				UISprite_FishDead.depth = depth;
			}

			for (byte i = 0; i < UISprite_Shadows.Length; i++)
			{
				if (Parent_GroupFish1 != null)
				{
					UISprite_Shadows[i].depth = depth - i -2;
				}
				else
				{
					UISprite_Shadows[i].depth = depth - i - 1;
				}

				if (GameSet.QualityLevel != 2)
				{
					UISprite_Shadows[i].gameObject.SetActive(false);
				}
			}
		}

		public void ShowOrHideShadow(bool isShow)
		{
			for (byte i = 0; i < UISprite_Shadows.Length; i++)
			{
				UISprite_Shadows[i].gameObject.SetActive(isShow);
			}
		}
		public void SetGroupFishScale()
		{
			transform.localScale = new Vector3(1, GroupFishScale, GroupFishScale);
		}

		public void SetTargetFishScale()
		{
			transform.localScale = new Vector3(1, TargetFishScale, TargetFishScale);
		}
		public Vector3 GetFishLocalPosition()
		{
			// Position in Parent_FirstUI space, which Bullet_42000106 uses for homing; it falls
			// back to transform before InitMoveData has cached MyTransform.
			if (MyTransform != null)
				return GameUIManager_42000106.Instance.Parent_FirstUI.InverseTransformPoint(MyTransform.position);
			else
				return GameUIManager_42000106.Instance.Parent_FirstUI.InverseTransformPoint(transform.position);
		}

		/// <summary>
		/// 设置成血红色的鱼
		/// </summary>
		public void SetRedFish()
		{

			UISprite_Fishs[0].color = new Color(255,0,0);
		}

		/// <summary>
		/// Heads from the current point toward the next, taking speed and wait time from the
		/// current point, then advances the index.
		/// </summary>
		private void SetMoveData()
		{
			MoveDirection = (FishPointList[PointIndex + 1].MovePoint - FishPointList[PointIndex].MovePoint).normalized;
			MoveSpeed = FishPointList[PointIndex].MoveSpeed;
			StopTime = FishPointList[PointIndex].StopTime;
			start_move_time = Time.realtimeSinceStartup;
			
			PointIndex++;
			
			OldMagnitude = 900000000;
		}

		public float GetFishRotateAngle(Vector3 moveDirection, Transform parentTrans)
		{

			// For a direction equal to the parent's up, the angle is 90 and the vertical angle 0,
			// so -90 is returned.
			float angle = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
			float AngleVertical = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up));

			if (AngleVertical < 90)
				angle = -angle;
			return angle;
		}

		public bool IsDead
		{
			get { return _IsDead; }
			set
			{

				_IsDead = value;
				if (_IsDead)
				{
					if (collider == null)
					{
						Debug.LogError("  collider == null");
					}
					collider.enabled = false;
					IsCanHit = false;
				}
			}
		}

		int GetHalfFishSize()
		{
			// btFishKind is 1-based here: kind 1 reads entry 0, so kinds below 1 fall outside the
			// table.
			return GameManager_42000106.Instance.ConfigData.fishTypeBaseMul[FishData.btFishKind - 1].nFishWidth / 2;
		}

		public int FishMaxDepth()
		{
			// Returns 0 when no sprite is assigned; null entries are skipped.
			int depth = 0;
			for (byte i = 0; i < UISprite_Fishs.Length; i++)
			{
				var item = UISprite_Fishs[i];
				if(item == null)
				{
					continue;
				}
				depth = Mathf.Max(depth, item.depth);
			}

			return depth;
		}
		void Update()
		{
			// The countdown runs even on dead fish; the fade starts once 0.15 s or less remains.
			if (DestroyFishTime > 0)
			{
				DestroyFishTime -= Time.deltaTime;

				if (DestroyFishTime <= 0.15f && !WaveGo)
				{
					WaveGo = true;
					if (Tween_Alpha != null)
					{
						Tween_Alpha.enabled = true;
					}
				}

			}

			if (_IsDead)
			{
				return;
			}

			Vector3 fishLocalPositon = GetFishLocalPosition();
			// In GameState_Jiesuan, during a fish-competition scene change every fish fades at
			// once. Otherwise fish fade only once the water wave's x has reached them, and each
			// fading fish loses its collider.
			if (GameManager_42000106.Instance.CurrentGameState == GameState_42000106.GameState_Jiesuan&&!WaveGo)
			{
				if (GameUIManager_42000106.Instance.ChangeSceneOverState == GameState_42000106.GameState_FishCompetition)
				{
					if (Tween_Alpha != null)
					{
						Tween_Alpha.enabled = true;
					}
					collider.enabled = false;
					WaveGo = true;
				}
				else if (fishLocalPositon.x >= GameUIManager_42000106.Instance.Trans_WaterWave.localPosition.x)
				{
					if (Tween_Alpha != null)
					{
						Tween_Alpha.enabled = true;
					}
					collider.enabled = false;
					WaveGo = true;
				}
			}

            // While the global stop applies to this fish, it keeps its hittable state and stays in
            // place.
            if (GameUIManager_42000106.Instance.FishStopTime > 0 && FishStopID == GameUIManager_42000106.Instance.FishStopID)
            {
				return;
			}

            // A fish outside the screen half-extents cannot be hit; if it is the local lock
            // target, an unlock is sent so the server can choose the next fish.
            if (fishLocalPositon.x > GameManager_42000106.Instance.ResolutionWidth / 2f || fishLocalPositon.x < -GameManager_42000106.Instance.ResolutionWidth / 2f || fishLocalPositon.y > GameManager_42000106.Instance.ResolutionHeigth / 2f || fishLocalPositon.y < -GameManager_42000106.Instance.ResolutionHeigth / 2f)
			{
				//炮台锁定的鱼要发送一个失去额消息 让服务端算出下一条鱼 现在是再屏幕外视角内
				if (this.Equals(GameUIManager_42000106.Instance.MyPlayerGroup.FollowTargetFish))
				{
					GameUIManager_42000106.Instance.Send_LockFish(false, FishData.dwFishID, null);
				}
				IsCanHit = false;
			}
			else
			{
				IsCanHit = true;
			}

			// The removal margin is half the fish width plus 40. With ResolutionWidth 1440 and a
			// fish width of 200, removal happens past x = 720 + 100 + 40 = 860. Fish not yet seen
			// are kept so they can swim in, but they do not move during GameState_Jiesuan.
			if (fishLocalPositon.x > GameManager_42000106.Instance.ResolutionWidth / 2f + HalfFishSize + 40 ||
								  fishLocalPositon.x < -(GameManager_42000106.Instance.ResolutionWidth / 2f + HalfFishSize + 40) ||
								  fishLocalPositon.y > GameManager_42000106.Instance.ResolutionHeigth / 2f + HalfFishSize + 40 ||
								  fishLocalPositon.y < -(GameManager_42000106.Instance.ResolutionHeigth / 2f + HalfFishSize + 40))
			{
				if (IsCanSeen)
				{
					GameUIManager_42000106.Instance.DestroyFish(this, 0);
					return;
				}
				else
				{
					if (GameManager_42000106.Instance.CurrentGameState == GameState_42000106.GameState_Jiesuan)
					{
						return;
					}
				}


			}
			else if (!IsCanSeen)
			{

				IsCanSeen = true;
			}
			
			
			float current_time = Time.realtimeSinceStartup - start_move_time;
			if (StopTime > current_time)
			{
				return;
			}

			if (!IsCanMove)
			{
				return;
			}

			Vector3 distancePoint = MyTransform.localPosition - FishPointList[PointIndex].MovePoint;

			// The fish switches to the next segment once its distance to the current point starts
			// growing, meaning it has passed the point; it never advances past the last point.
			if (OldMagnitude - distancePoint.sqrMagnitude <0 && PointIndex < FishPointList.Count - 1)
			{
				SetMoveData();
			}
			else
			{
				OldMagnitude = distancePoint.sqrMagnitude;
			}

			// Blending with weight deltaTime * 4 turns the fish gradually rather than snapping to
			// the new segment.
			Vector3 lerpDirection = Vector3.Lerp(MyTransform.TransformDirection(Vector3.forward), MoveDirection, Time.deltaTime * 4);
			// Scales x by the ratio of (Screen.width/1440) to (Screen.height/900) and y by 1.1. At
			// 1440×900 the x scale is 1; at 1920×1080 it is about 1.11.
			Vector3 normal = new Vector3(Screen.width / 1440f, Screen.height / 900f, 0).normalized;
			normal = new Vector3(normal.x / normal.y,1.1f,0);
			lerpDirection = new Vector3(lerpDirection.x* normal.x, lerpDirection.y* normal.y,lerpDirection.z);
			MyTransform.Translate(Time.deltaTime * MoveSpeed * lerpDirection, Space.World);

			float angle = GetFishRotateAngle(lerpDirection, GameUIManager_42000106.Instance.Parent_FirstUI);
			MyTransform.localEulerAngles = new Vector3(angle, 90, 0);

			if (IsCannotDown)
			{
				if (MyTransform.localEulerAngles.z != 0)
				{
					MyTransform.localEulerAngles = new Vector3(MyTransform.localEulerAngles.x,MyTransform.localEulerAngles.y,0);
				}
			}
		}
	}
}
