/*
 * Shows a delayed 10 second countdown for the Fish30 railgun. StartCountDownDelay hides the label,
 * waits, then shows it, starts counting and re-enables the owner's gun. Update counts down each
 * frame and at zero turns on auto shot and destroys itself.
 */
using System.Collections;
using UnityEngine;
namespace Game_40000118
{
	public class Fish30DeadRailgunGunTip_40000118 : MonoBehaviour
	{
		public GameObject countDownTimeGO;

		public UILabel countDownTimeTxt;

		private float _countDown;

		private bool _isStart;

		private void Start()
		{
		}

		private void Update()
		{
			if (_isStart)
			{
				_countDown -= Time.deltaTime;
				// The label shows whole seconds rounded up, so 9.2 shows 10.
				countDownTimeTxt.text = Mathf.CeilToInt(_countDown).ToString();
				if (_countDown <= 0f)
				{
					// Auto shot is set on reaching zero whatever the seat.
					GameUIManager_40000118.Instance.IsAutoShot = true;
					Object.Destroy(base.gameObject);
				}
			}
		}

		public void ChangeCountDownPos(bool isUp)
		{
			Vector3 localPosition = countDownTimeGO.transform.localPosition;
			if (isUp)
			{
				// Only x changes: -155 when isUp is true and 155 otherwise, while y and z are
				// kept.
				countDownTimeGO.transform.localPosition = new Vector3(-155f, localPosition.y, localPosition.z);
			}
			else
			{
				countDownTimeGO.transform.localPosition = new Vector3(155f, localPosition.y, localPosition.z);
			}
		}

		public IEnumerator StartCountDownDelay(float delay, bool isMine)
		{
			countDownTimeGO.SetActive(false);
			yield return new WaitForSeconds(delay);
			countDownTimeGO.SetActive(true);
			_countDown = 10f;
			countDownTimeTxt.text = _countDown.ToString();
			_isStart = true;
			if (isMine)
			{
				GameUIManager_40000118.Instance.EnableShotGun();
			}
		}
	}
}
