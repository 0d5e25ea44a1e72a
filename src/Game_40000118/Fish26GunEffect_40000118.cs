/*
 * Shows the countdown and score of the Fish26 bonus and reports when time runs out. InitData
 * resets it, SetStart starts the timer, and Update counts down each frame and calls the end
 * callback once at zero. SetEnd stops it early without calling back.
 */
using UnityEngine;
namespace Game_40000118
{
	public class Fish26GunEffect_40000118 : MonoBehaviour
	{
		public delegate void EndCallBack();

		public UILabel ScoreTxt;

		public UILabel CountDownTxt;

		public TweenScale ScoreTS;

		public GameObject DiamondGO;

		private float _countDown;

		private bool _isStart;

		private bool _isEnd;

		private EndCallBack _endCallBack;

		public bool isStart
		{
			get
			{
				return _isStart;
			}
		}

		public bool isEnd
		{
			get
			{
				return _isEnd;
			}
		}

		private void Start()
		{
		}

		private void Update()
		{
			if (_isStart && !_isEnd && _countDown > 0f)
			{
				_countDown -= Time.deltaTime;
				if (_countDown <= 0f)
				{
					_countDown = 0f;
					_isEnd = true;
					if (_endCallBack != null)
					{
						_endCallBack();
					}
				}
				// The label shows whole seconds rounded up, so 2.3 seconds left shows 3.
				CountDownTxt.text = Mathf.CeilToInt(_countDown).ToString();
			}
		}

		public void InitData(int countDown, EndCallBack endCallBack)
		{
			_countDown = countDown;
			// One second is taken off the given time, so a value of 10 starts the display at 9.
			_countDown--;
			_endCallBack = endCallBack;
			_isStart = false;
			_isEnd = false;
			CountDownTxt.text = "0";
			ScoreTxt.text = "0";
		}

		public void SetStart()
		{
			_isStart = true;
			CountDownTxt.text = _countDown.ToString();
		}

		public void SetEnd()
		{
			_isEnd = true;
			_countDown = 0f;
			CountDownTxt.text = "0";
		}

		public void ShowScoreTxt(int score)
		{
			ScoreTxt.text = score.ToString();
			// Restarting the scale tween makes the label pulse on each score change.
			ScoreTS.ResetToBeginning();
			ScoreTS.enabled = true;
		}

		public void ShowDiamond()
		{
			DiamondGO.SetActive(true);
		}
	}
}
