/*
 * Runs the bomb stage after a kill of fish kind 28: a line sprite is stretched from the player
 * center to the fish, and a 10 second countdown is shown over the fish. The owner's click fires
 * the bomb at once; otherwise it fires one second after the countdown runs out. Firing does
 * something only on the owner's side: it sends the IDs of every visible living fish other than
 * kind 28 to the server through FishManager_40000118, then removes this object.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Game_40000118
{
	public class Fish28DeadBombControl_40000118 : MonoBehaviour
	{
		public UISprite thumbSprite;

		public Transform countDownTrans;

		public UILabel countDownTimeTxt;

		public Transform tipTrans;

		private float _countDownTime;

		private bool _isEnd;

		private bool _isPressed;

		private bool _isBomb;

		private Fish_40000118 _fishItem;

		private bool _isMine;

		private void Start()
		{
		}

		private void Update()
		{
			// A click sets _isEnd, which stops the countdown, so the timed path below cannot fire
			// a second time.
			if (_isMine && !_isPressed && Input.GetMouseButtonDown(0))
			{
				_isPressed = true;
				_isEnd = true;
				StartBomb();
			}
			if (!_isEnd)
			{
				_countDownTime -= Time.deltaTime;
				if (_countDownTime <= 0f)
				{
					// Leaving 0.1 instead of 0 keeps the label at 1 during the one-second wait,
					// since the display rounds up.
					_countDownTime = 0.1f;
					_isEnd = true;
					Invoke("StartBomb", 1f);
				}
				ShowCountDownTimeTxt();
			}
		}

		private void StartBomb()
		{
			if (_isMine)
			{
				AudioManager_40000118.Instance.PlayEffectFish28();
				_isBomb = true;
				Dictionary<uint, Fish_40000118> fishList = FishManager_40000118.Instance.FishList;
				List<uint> list = new List<uint>();
				foreach (Fish_40000118 value in fishList.Values)
				{
					// Destroyed entries fail Unity's bool check and are skipped, along with hidden
					// or dead fish.
					if ((bool)value && value.IsCanSeen && !value.IsDead)
					{
						if (value.FishData.btFishKind == 28)
						{
							continue;
						}
						list.Add(value.FishData.dwFishID);
					}
				}
				FishManager_40000118.Instance.SendBombFishToServer(_fishItem.FishData.dwFishID, 28, list);
				Object.Destroy(base.gameObject);
			}
		}

		public void InitData(UIPlayerGroup_40000118 playerGroup, Fish_40000118 fishItem)
		{
			_fishItem = fishItem;
			_isMine = playerGroup.IsMyGroup;
			// Both ends are taken in Parent_FirstUI space with z set to 0, so the line lies in the
			// UI plane.
			Vector3 vector = GameUIManager_40000118.Instance.Parent_FirstUI.InverseTransformPoint(playerGroup.Trans_Center.position);
			vector.z = 0f;
			Vector3 vector2 = fishItem.GetFishLocalPosition();
			vector2.z = 0f;
			thumbSprite.transform.localPosition = vector;
			Vector3 normalized = (vector2 - vector).normalized;
			float fishRotateAngle = GetFishRotateAngle(normalized, base.transform.parent);
			thumbSprite.transform.localEulerAngles = new Vector3(0f, 0f, fishRotateAngle);
			// The sprite's width equals the distance, so it reaches from the player center to the
			// fish.
			thumbSprite.width = (int)Vector3.Distance(vector2, vector);
			if (playerGroup.IsMyGroup)
			{
				tipTrans.gameObject.SetActive(true);
				tipTrans.localPosition = GameUIManager_40000118.Instance.Parent_FirstUI.InverseTransformPoint(playerGroup.Fish28DeadBombTipsPos.position);
			}
			else
			{
				tipTrans.gameObject.SetActive(false);
			}
			countDownTrans.localPosition = vector2;
			_countDownTime = 10f;
			ShowCountDownTimeTxt();
			_isEnd = false;
		}

		private void ShowCountDownTimeTxt()
		{
			int num = Mathf.CeilToInt(_countDownTime);
			// While the rounded-up time is 10, e.g. at 9.4 seconds, a fixed string is shown
			// instead of the digits.
			if (num == 10)
			{
				countDownTimeTxt.text = "\u5341";
			}
			else
			{
				countDownTimeTxt.text = num.ToString();
			}
		}

		public float GetFishRotateAngle(Vector3 moveDirection, Transform parentTrans)
		{
			float num = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
			float num2 = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up));
			if (num2 > 90f)
			{
				num = 0f - num;
			}
			return num;
		}
	}
}
