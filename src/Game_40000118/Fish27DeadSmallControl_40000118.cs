/*
 * Drives one small fish of the Fish27 bonus: it swims to a target fish, plays a bite animation,
 * scores the hit and repeats until told to return. InitData sets the swim animation and, for the
 * owner only, asks FishManager_40000118 for a target; SetTarget then starts the move. Update stops
 * the move once the distance stops shrinking and switches to the bite animation. LateUpdate
 * applies the hit on frame 12, and the animation's end callback asks for the next target. SetEnd
 * tweens the fish to the player center, after which it reports to the shared
 * Fish27GunEffect_40000118 and is destroyed.
 */
using UnityEngine;
namespace Game_40000118
{
	public class Fish27DeadSmallControl_40000118 : MonoBehaviour
	{
		private uint _index;

		public FishSpriteAnimation_40000118 spriteAnim;

		public UISprite fishSprite;

		public TweenPosition thisTP;

		public TweenScale thisTS;

		private int _minFishId;

		private int _maxFishId;

		private UIPlayerGroup_40000118 _playerGroup;

		private Fish27GunEffect_40000118 _gunEffect;

		private Fish_40000118 _targetFish;

		private Vector3 _targetPos;

		private int _addScore;

		private Vector3 _moveDirection;

		private bool _isCanMove;

		/// <summary>
		/// Base speed factor; Start scales it by half the resolution height, so at 360 the fish
		/// moves 144 units per second.
		/// </summary>
		private float _moveSpeed = 0.4f;

		private float _speedRate;

		/// <summary>
		/// Squared distance to the target on the previous frame; SetTarget sets it to 9E+08 so the
		/// first frame always counts as approaching.
		/// </summary>
		protected float OldMagnitude;

		private bool _isAttackStatus;

		private bool _isMine;

		private int _gunRate;

		private int _totalScore;

		/// <summary>
		/// Guards LateUpdate so one bite scores only once, even if frame 12 is shown for several
		/// frames.
		/// </summary>
		private bool _isHasAttacked;

		private void Start()
		{
			_speedRate = GameManager_40000118.Instance.ResolutionHeightHalf;
		}

		private void Update()
		{
			if (_isCanMove)
			{
				float sqrMagnitude = (base.transform.localPosition - _targetPos).sqrMagnitude;
				// A growing distance means the fish has reached or passed the target, so it stops
				// there and bites.
				if (OldMagnitude - sqrMagnitude < 0f)
				{
					_isCanMove = false;
					PlayAttackStatus();
				}
				else
				{
					OldMagnitude = sqrMagnitude;
					base.transform.localPosition += Time.deltaTime * _moveSpeed * _moveDirection * _speedRate;
				}
			}
		}

		private void LateUpdate()
		{
			// Frame 12 of the bite animation is when the hit lands.
			if (_isAttackStatus && spriteAnim.CurFrame == 12 && !_isHasAttacked)
			{
				_isHasAttacked = true;
				_gunEffect.AddScore(_addScore);
				_targetFish.PlayDeadAnimation(2300);
				Game_Fish.MoneyPoint moneyPoint = new Game_Fish.MoneyPoint();
				moneyPoint.FishPos = _targetFish.GetFishLocalPosition();
				moneyPoint.TargetPos = _playerGroup.Trans_Center.position;
				// Integer division turns the added score back into a fish multiplier, e.g. 500
				// with gun rate 10 gives 50.
				moneyPoint.FishBeilv = _addScore / _gunRate;
				FishManager_40000118.Instance.StartCoroutine(FishManager_40000118.Instance.CreateMoneyGold(moneyPoint, 2f, _isMine, false));
				Vector3 position = _targetFish.transform.position;
				position.z = 0f;
				FishManager_40000118.Instance.playtexiao(position, "Particle_EY_Blood");
				if (_isMine)
				{
					AudioManager_40000118.Instance.PlayEffectFish27();
				}
				// The target is removed 2 seconds later, leaving time for its dead animation.
				Object.Destroy(_targetFish.gameObject, 2f);
			}
		}

		public void InitData(uint index, int minFishId, int maxFishId, UIPlayerGroup_40000118 playerGroup, Fish27GunEffect_40000118 gunEffect, bool isMine, int gunRate)
		{
			_index = index;
			_minFishId = minFishId;
			_maxFishId = maxFishId;
			_playerGroup = playerGroup;
			_gunEffect = gunEffect;
			_isMine = isMine;
			_gunRate = gunRate;
			fishSprite.depth = 2700;
			PlayMoveStatus();
			CalculateNextAttackFish();
		}

		public void SetTarget(Fish_40000118 targetFish, int curScore)
		{
			_targetFish = targetFish;
			// Position and direction are taken once, so the fish heads for where the target was at
			// this call.
			_targetPos = _targetFish.GetFishLocalPosition();
			_addScore = curScore;
			_moveDirection = (_targetPos - base.transform.localPosition).normalized;
			float fishRotateAngle = GetFishRotateAngle(_moveDirection, GameUIManager_40000118.Instance.Parent_FirstUI);
			base.transform.localEulerAngles = new Vector3(0f, 0f, fishRotateAngle);
			_isCanMove = true;
			OldMagnitude = 9E+08f;
			_isHasAttacked = false;
		}

		public float GetFishRotateAngle(Vector3 moveDirection, Transform parentTrans)
		{
			// Returns a signed angle from the parent's right axis, negated when the direction is
			// more than 90 degrees from up, so straight down gives -90 and straight up gives 90.
			float num = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
			float num2 = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up));
			if (num2 > 90f)
			{
				num = 0f - num;
			}
			return num;
		}

		private void PlayMoveStatus()
		{
			spriteAnim.NamePrefix = "Fish27_" + _index;
			spriteAnim.RebuildSpriteList();
			spriteAnim.ResetToBeginning();
			spriteAnim.Loop = true;
			spriteAnim.enabled = true;
			_isAttackStatus = false;
		}

		private void PlayAttackStatus()
		{
			spriteAnim.NamePrefix = "FishJump27_" + _index;
			spriteAnim.RebuildSpriteList();
			spriteAnim.ResetToBeginning();
			spriteAnim.Loop = false;
			// The non-looping bite animation calls AttackStatusEndHandler when it finishes, which
			// returns to swimming and asks for a new target.
			spriteAnim.endOnceCallBack = AttackStatusEndHandler;
			spriteAnim.enabled = true;
			_isAttackStatus = true;
		}

		private void AttackStatusEndHandler()
		{
			PlayMoveStatus();
			CalculateNextAttackFish();
		}

		public void CalculateNextAttackFish()
		{
			if (!_isMine)
			{
				return;
			}
			FishManager_40000118.Instance.CalculateBombFish(_index, 27, _minFishId, _maxFishId, 268435525);
		}

		public void SetEnd(int totalScore)
		{
			_totalScore = totalScore;
			// The player center is converted into Parent_FirstUI space, the same space as this
			// fish's local position.
			Vector3 vector = GameUIManager_40000118.Instance.Parent_FirstUI.InverseTransformPoint(_playerGroup.Trans_Center.position);
			Vector3 normalized = (vector - base.transform.localPosition).normalized;
			float fishRotateAngle = GetFishRotateAngle(normalized, GameUIManager_40000118.Instance.Parent_FirstUI);
			base.transform.localEulerAngles = new Vector3(0f, 0f, fishRotateAngle);
			thisTP.from = base.transform.localPosition;
			thisTP.to = vector;
			thisTP.enabled = true;
			thisTS.enabled = true;
			// The position tween's finish drives the hand-off, while the scale tween runs
			// alongside it.
			thisTP.SetOnFinished(MoveScaleEndHandler);
		}

		private void MoveScaleEndHandler()
		{
			_gunEffect.EYuEndHandler(base.transform.position, _isMine, _playerGroup, _totalScore);
			Object.Destroy(base.gameObject);
		}
	}
}
