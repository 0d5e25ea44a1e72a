/*
 * Plays the dice sequence of the Fish29 bonus, then hands over to
 * Fish29DeadEffectControl_40000118. InitData sets all three dice to the same face and starts an
 * entry tween, whose end enables the shake animation. LateUpdate counts passes through frame 11
 * and after the second pass shows the opening tween. That tween's end stops the dice sound; one
 * second later the extra score is paid, the effect control is started after 2 seconds, and this
 * object is destroyed.
 */
using UnityEngine;
namespace Game_40000118
{
	public class Fish29DeadGunEffect_40000118 : MonoBehaviour
	{
		public TweenPosition ThisTP;

		public FishSpriteAnimation_40000118 ShakeSA;

		public TweenPosition OpenTP;

		public UISprite Shaizi1;

		public UISprite Shaizi2;

		public UISprite Shaizi3;

		private int _recordCount;

		private bool _tag;

		private Fish29DeadEffectControl_40000118 _effectControl;

		private bool _isMine;

		private int _extraScore;

		private UIPlayerGroup_40000118 _playerGroup;

		private void Start()
		{
		}

		private void Update()
		{
		}

		private void LateUpdate()
		{
			if (ShakeSA.CurFrame == 11)
			{
				// _tag is cleared only when the frame is not 11, so each pass is counted once
				// however many frames it lasts.
				if (!_tag)
				{
					_tag = true;
					_recordCount++;
					if (_recordCount >= 2)
					{
						ShakeSA.gameObject.SetActive(false);
						OpenTP.SetOnFinished(EndMoveEndHandler);
						OpenTP.gameObject.SetActive(true);
					}
				}
			}
			else
			{
				_tag = false;
			}
		}

		public void InitData(int shaizi, int extraScore, Fish29DeadEffectControl_40000118 effectControl, bool isMine, UIPlayerGroup_40000118 playerGroup)
		{
			_effectControl = effectControl;
			_isMine = isMine;
			_extraScore = extraScore;
			_playerGroup = playerGroup;
			// The face number is padded to two digits, so 5 gives ShaiZi_05.
			Shaizi1.spriteName = "ShaiZi_" + shaizi.ToString("00");
			Shaizi2.spriteName = "ShaiZi_" + shaizi.ToString("00");
			Shaizi3.spriteName = "ShaiZi_" + shaizi.ToString("00");
			ThisTP.SetOnFinished(StartMoveEndHandler);
			ThisTP.enabled = true;
			if (_isMine)
			{
				AudioManager_40000118.Instance.PlayEffectFish29_ShaiZi();
			}
		}

		private void StartMoveEndHandler()
		{
			ShakeSA.enabled = true;
			_recordCount = 0;
			_tag = false;
		}

		private void EndMoveEndHandler()
		{
			if (_isMine)
			{
				AudioManager_40000118.Instance.StopEffectFish29_ShaiZi();
			}
			Invoke("EndHandler", 1f);
		}

		private void EndHandler()
		{
			_playerGroup.ShowMoneyRewardEffect(_extraScore);
			_playerGroup.ChangeMoney(_extraScore);
			// The coroutine runs on the effect control, so it keeps going after this object is
			// destroyed.
			_effectControl.StartCoroutine(_effectControl.SetStart(2f));
			Object.Destroy(base.gameObject);
		}
	}
}
