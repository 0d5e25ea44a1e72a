/*
 * Pays out the Fish29 bonus score in a per-frame drain once started. InitData stores the total,
 * shows it on the fish's label, turns the fish for the seat and locks the owner's controls. The
 * SetStart coroutine, started with a delay by Fish29DeadGunEffect_40000118, lets Update begin.
 * Each frame then moves one gun rate of score from the label to the player's money and spawns
 * coins every 0.2 seconds. When the remainder reaches zero or below, it shows the total reward,
 * unlocks the owner's controls and destroys itself.
 */
using System.Collections;
using UnityEngine;
namespace Game_40000118
{
	public class Fish29DeadEffectControl_40000118 : MonoBehaviour
	{
		private Fish_40000118 _fishItem;

		private int _totalScore;

		private int _getScore;

		private UIPlayerGroup_40000118 _playerGroup;

		private bool _isMine;

		private int _gunRate;

		private bool _isReverse;

		private Vector3 _goldTargetPos;

		private float _goldIntervalTime;

		private bool _isStart;

		public IEnumerator SetStart(float delay)
		{
			yield return new WaitForSeconds(delay);
			_isStart = true;
		}

		private void Start()
		{
		}

		private void Update()
		{
			if (!_isStart)
			{
				return;
			}
			// With a total of 1000 and gun rate 100, the drain takes ten frames, and the eleventh
			// frame finds 0 and finishes.
			if (_getScore <= 0)
			{
				_playerGroup.ShowMoneyRewardEffect(_totalScore);
				if (_isMine)
				{
					GameUIManager_40000118.Instance.EnableShotGun();
					GameUIManager_40000118.Instance.EnableChangeGunRate();
					GameUIManager_40000118.Instance.EnableCanUseLockFish();
					GameUIManager_40000118.Instance.EnableAutoUpdateScore(true);
				}
				Object.Destroy(base.gameObject);
				return;
			}
			_getScore -= _gunRate;
			_fishItem.SetLabelNumText(_getScore, -1);
			// Money is added here whether or not this seat is the owner's.
			_playerGroup.ChangeMoney(_gunRate);
			_goldIntervalTime -= Time.deltaTime;
			if (_goldIntervalTime <= 0f)
			{
				CreateGold();
				_goldIntervalTime = 0.2f;
			}
		}

		public void InitData(Fish_40000118 fishItem, int getScore, UIPlayerGroup_40000118 playerGroup, bool isMine, int gunRate)
		{
			_fishItem = fishItem;
			_totalScore = getScore;
			_playerGroup = playerGroup;
			_isMine = isMine;
			_gunRate = gunRate;
			_getScore = _totalScore;
			_goldTargetPos = _playerGroup.Trans_Center.transform.position;
			// Starting at 0 makes the first draining frame spawn coins at once.
			_goldIntervalTime = 0f;
			_fishItem.SetLabelNumText(_getScore, 2710);
			// The upper seat's fish gets an extra 180 degree turn, and _isReverse flips the coin
			// offset to match.
			if (_playerGroup.IsUpPlayer)
			{
				_fishItem.transform.localEulerAngles = new Vector3(0f, 90f, 180f);
				_isReverse = true;
			}
			else
			{
				_fishItem.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
				_isReverse = false;
			}
			if (_isMine)
			{
				GameUIManager_40000118.Instance.DisableShotGun();
				GameUIManager_40000118.Instance.DisableChangeGunRate();
				GameUIManager_40000118.Instance.DisableCanUseLockFish();
				GameUIManager_40000118.Instance.DisableAutoUpdateScore(100f);
			}
		}

		private void CreateGold()
		{
			if (_isMine)
			{
				AudioManager_40000118.Instance.PlayEffectFish29_Gold();
			}
			for (int i = 0; i < 4; i++)
			{
				// Four coins at x -108, -36, 36 and 108, placed 90 units below the object (above
				// it for the upper seat), fly to the player center at z -1100.
				Vector3 vector = base.transform.localPosition + new Vector3(0f, _isReverse ? 90 : (-90));
				Transform transform = Object.Instantiate(GamePoolManager_40000118.Instance.Money5Assets) as Transform;
				transform.parent = base.transform.parent;
				transform.localScale = Vector3.one;
				transform.localPosition = vector + new Vector3(-108 + 72 * i, 0f, -1100f);
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -1100f);
				transform.GetComponent<UIWidget>().depth = 2600;
				transform.GetComponent<MoneyGold_40000118>().Init(new Vector3(_goldTargetPos.x, _goldTargetPos.y, transform.position.z), false);
			}
		}
	}
}
