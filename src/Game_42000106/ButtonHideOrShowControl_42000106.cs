/*
 * A button that slides two side panels out or back in. On hide it plays the first TweenPosition on
 * each panel and runs the button's own rotation and position tweens forward over 0.5 s. On show it
 * plays the second TweenPosition and reverses the button tweens over 0.35 s. Start expects leftGo
 * and rightGo to each carry at least two TweenPosition components, in order.
 */
using UnityEngine;

namespace Game_42000106
{
	public class ButtonHideOrShowControl_42000106 : MonoBehaviour
	{
		public GameObject leftGo;
		public GameObject rightGo;
		private TweenPosition[] _leftTPArray;
		private TweenPosition[] _rightTPArray;
		public TweenRotation thisTR;
		public TweenPosition thisTP;
		public UIButton thisBtn;
		private bool _isHide;
		private bool _isCanClick = true;
		public TweenPosition[] leftTPArray
		{
			get { return _leftTPArray; }
		}
		public bool isHide
		{
			get { return _isHide; }
		}
		// Use this for initialization
		void Start ()
		{
			EventDelegate.Set(thisBtn.onClick, BtnClickHandler);
			_leftTPArray = leftGo.GetComponents<TweenPosition>();
			_rightTPArray = rightGo.GetComponents<TweenPosition>();
		}
		

		void Update ()
		{
			
		}

		public void BtnClickHandler()
		{
			if (!_isCanClick)
			{
				return;
			}
			
			_isHide = !_isHide;
			if (_isHide)
			{
				_leftTPArray[0].ResetToBeginning();
				_leftTPArray[0].enabled = true;
				_rightTPArray[0].ResetToBeginning();
				_rightTPArray[0].enabled = true;

				thisTR.duration = 0.5f;
				thisTR.PlayForward();
				thisTP.duration = 0.5f;
				thisTP.PlayForward();
			}
			else
			{
				_leftTPArray[1].ResetToBeginning();
				_leftTPArray[1].enabled = true;
				_rightTPArray[1].ResetToBeginning();
				_rightTPArray[1].enabled = true;
				thisTR.duration = 0.35f;
				thisTR.PlayReverse();
				thisTP.duration = 0.35f;
				thisTP.PlayReverse();
			}
			
			// Further clicks are ignored for 0.6 s, which outlasts the longest 0.5 s tween, so a
			// toggle cannot start mid-animation.
			_isCanClick = false;
			Invoke("CanClick", 0.6f);

		}

		void CanClick()
		{
			_isCanClick = true;
		}
	}
}
