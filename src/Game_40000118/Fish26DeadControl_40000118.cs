/*
 * Runs the tapping bonus round that follows a kill of this fish. InitData spawns a
 * Fish26GunEffect_40000118 under the player group, locks the owner's gun controls and starts the
 * effect half a second later through BeatStart. While the effect runs, the owner's clicks and an
 * auto timer raise a multiplier, show gun rate times that multiplier, and spray coins toward the
 * score label. The multiplier is sent to the server every second, and once more when the effect's
 * countdown ends. Seats other than the owner do nothing in Update, and SyncGold(int) redraws the
 * score when a new value arrives. EndHandler then runs a timed chain, EndHandler2 after 3 seconds
 * and EndHandler3 after 1.5 more, that pays out, unlocks controls and removes the objects.
 */
using UnityEngine;
namespace Game_40000118
{
	public class Fish26DeadControl_40000118 : MonoBehaviour
	{
		private const float AutoAddTime = 1000f;

		public UISprite sprite;

		public UISpriteAnimation spriteAnim;

		/// <summary>
		/// Seconds left until the multiplier rises by itself without a click; it is reloaded to the
		/// same value after every rise.
		/// </summary>
		private float _CountDownTimeAdd;

		/// <summary>
		/// Seconds until the next multiplier report to the server; it is reloaded to 1 after each
		/// send.
		/// </summary>
		private float _CountDownTimeSync;

		/// <summary>
		/// Multiplier built from the owner's presses and auto rises; it starts at 0 in InitData, so
		/// the first rise shows one times the gun rate.
		/// </summary>
		private int _getRate;

		private bool _isMine;

		private int _maxRate;

		private UIPlayerGroup_40000118 _playerGroup;

		private int _gunRate;

		private bool _isPressed;

		private bool _isReverse;

		private Vector3 _goldTargetPos;

		private Fish26GunEffect_40000118 _gunEffect;

		private CMD_S_PaiGuEndNtf _hitFishMsg;

		/// <summary>
		/// Last score passed to SyncGold(int); a repeat of the same value is ignored.
		/// </summary>
		private int _syncScore;

		private void Start()
		{
		}

		private void Update()
		{
			// Input is ignored before BeatStart marks the effect started, and after its countdown
			// or EndHandler ends it.
			if (!_gunEffect.isStart || _gunEffect.isEnd)
			{
				return;
			}
			if (_isMine)
			{
				if (!_isPressed && Input.GetMouseButtonDown(0))
				{
					_getRate++;
					_isPressed = true;
					_CountDownTimeAdd = 1000f;
					_gunEffect.ShowScoreTxt(_gunRate * _getRate);
					CreateGold();
				}
				if (Input.GetMouseButtonUp(0))
				{
					_isPressed = false;
				}
				_CountDownTimeAdd -= Time.deltaTime;
				if (_CountDownTimeAdd <= 0f)
				{
					_getRate++;
					_CountDownTimeAdd = 1000f;
					_gunEffect.ShowScoreTxt(_gunRate * _getRate);
					CreateGold();
				}
				// Sending once a second keeps the report rate fixed however fast the owner clicks;
				// the effect's end callback also sends the last value.
				_CountDownTimeSync -= Time.deltaTime;
				if (_CountDownTimeSync <= 0f)
				{
					SyncGold();
					_CountDownTimeSync = 1f;
				}
			}
		}

		/// <summary>
		/// Reports the current multiplier to the server; this parameterless overload is the one the
		/// effect's end callback resolves to.
		/// </summary>
		private void SyncGold()
		{
			CMD_C_PaiGu cMD_C_PaiGu = new CMD_C_PaiGu();
			cMD_C_PaiGu.nFinalMul = _getRate;
			GameManager_40000118.Instance.SendGameData(cMD_C_PaiGu, 180, 268435522);
		}

		private void CreateGold()
		{
			if (_isMine)
			{
				AudioManager_40000118.Instance.PlayEffectFish26();
			}
			for (int i = 0; i < 4; i++)
			{
				// Coins start 85 units below this object, or above it for the upper seat, whose
				// object is turned 180 degrees.
				Vector3 vector = base.transform.localPosition + new Vector3(0f, _isReverse ? 85 : (-85));
				Transform transform = Object.Instantiate(GamePoolManager_40000118.Instance.Money5Assets) as Transform;
				transform.parent = base.transform.parent;
				transform.localScale = Vector3.one;
				// The four coins spread at x offsets -108, -36, 36 and 108 around that point and
				// sit in front at z -2000.
				transform.localPosition = vector + new Vector3(-108 + 72 * i, 0f, -2000f);
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -2000f);
				transform.GetComponent<UIWidget>().depth = 2760;
				// Each coin flies to the score label's world position captured in InitData,
				// keeping its own z.
				transform.GetComponent<MoneyGold_40000118>().Init(new Vector3(_goldTargetPos.x, _goldTargetPos.y, transform.position.z), false);
			}
		}

		public void SyncGold(int score)
		{
			// Only a changed score redraws the label and spawns coins, so a repeated sync of the
			// same value has no visible effect.
			if (_syncScore != score)
			{
				// The effect may already be destroyed by EndHandler2; Unity's bool check is false
				// then, but coins are still spawned.
				if ((bool)_gunEffect)
				{
					_gunEffect.ShowScoreTxt(score);
				}
				CreateGold();
				_syncScore = score;
			}
		}

		public void InitData(CMD_S_KillFishGU_Ntf hitFishMsg, UIPlayerGroup_40000118 playerGroup)
		{
			_playerGroup = playerGroup;
			// The upper seat's object is rotated 180 degrees, and _isReverse flips the coin offset
			// to match.
			if (_playerGroup.IsUpPlayer)
			{
				base.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
				_isReverse = true;
			}
			// Only the seat that made the kill handles clicks, sounds and server reports.
			_isMine = hitFishMsg.commmonFishKill.btChairID == GameManager_40000118.Instance.MyUserInfo.iDeskStation;
			// The gun rate is the configured value for the cannon level index carried in the kill
			// message.
			_gunRate = GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.commmonFishKill.btCannonLevelIndex];
			_maxRate = hitFishMsg.nMaxMul;
			Transform transform = Object.Instantiate(GamePoolManager_40000118.Instance.Fish26GunEffectPrefab) as Transform;
			transform.parent = playerGroup.transform;
			transform.localPosition = Vector3.zero;
			transform.localScale = Vector3.one;
			transform.localEulerAngles = Vector3.zero;
			_gunEffect = transform.GetComponent<Fish26GunEffect_40000118>();
			// When its countdown runs out, the effect calls back the parameterless SyncGold.
			_gunEffect.InitData(hitFishMsg.nContinueTime, SyncGold);
			// The label's position is read after the effect is placed, so the coins aim where the
			// label actually is.
			_goldTargetPos = _gunEffect.ScoreTxt.transform.position;
			if (_isMine)
			{
				GameUIManager_40000118.Instance.DisableShotGun();
				GameUIManager_40000118.Instance.DisableChangeGunRate();
				GameUIManager_40000118.Instance.DisableCanUseLockFish();
				GameUIManager_40000118.Instance.DisableAutoUpdateScore(100f);
				_CountDownTimeAdd = 1000f;
				_CountDownTimeSync = 1f;
				_getRate = 0;
			}
			// BeatStart runs 0.5 seconds later; until then Update ignores input.
			Invoke("BeatStart", 0.5f);
		}

		private void BeatStart()
		{
			_gunEffect.SetStart();
		}

		public void EndHandler(CMD_S_PaiGuEndNtf hitFishMsg)
		{
			_hitFishMsg = hitFishMsg;
			// The server's final score replaces the locally shown product of gun rate and
			// multiplier.
			_gunEffect.ShowScoreTxt(_hitFishMsg.nFinalScore);
			_gunEffect.SetEnd();
			_gunEffect.ShowDiamond();
			Invoke("EndHandler2", 3f);
		}

		private void EndHandler2()
		{
			// Because the effect is destroyed here, OnDestroy's check later finds nothing left to
			// remove.
			Object.Destroy(_gunEffect.gameObject);
			_playerGroup.ShowMoneyRewardEffect(_hitFishMsg.nFinalScore);
			if (_isMine)
			{
				// Every seat shows the reward effect, but only the owner's money changes.
				_playerGroup.ChangeMoney(_hitFishMsg.nFinalScore);
			}
			Invoke("EndHandler3", 1.5f);
		}

		private void EndHandler3()
		{
			if (_isMine)
			{
				GameUIManager_40000118.Instance.EnableShotGun();
				GameUIManager_40000118.Instance.EnableChangeGunRate();
				GameUIManager_40000118.Instance.EnableCanUseLockFish();
				GameUIManager_40000118.Instance.EnableAutoUpdateScore(true);
			}
			// With an extra score, the fish sprite hides, a particle plays and the object stays 3
			// more seconds for the second reward; otherwise it is removed at once.
			if (_hitFishMsg.nExtraScore > 0)
			{
				sprite.enabled = false;
				FishManager_40000118.Instance.playtexiao(base.transform.position, "Particle_GU");
				_playerGroup.ShowMoneyRewardEffect(_hitFishMsg.nExtraScore);
				Object.Destroy(base.gameObject, 3f);
			}
			else
			{
				Object.Destroy(base.gameObject);
			}
		}

		private void OnDestroy()
		{
			// This covers the case where the object is destroyed before EndHandler2 has removed
			// the effect.
			if ((bool)_gunEffect)
			{
				Object.Destroy(_gunEffect.gameObject);
			}
			_gunEffect = null;
		}
	}
}
