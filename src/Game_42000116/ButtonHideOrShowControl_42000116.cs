/*
 * Collapses or restores the left and right button groups. Each click flips the state, plays the
 * first TweenPosition of both groups to hide them or the second to show them, and runs this
 * button's own rotation and position tweens forward or in reverse. Clicks are ignored for 0.6 s
 * after each toggle, which outlasts the 0.5 s hide and the 0.35 s show.
 */
using UnityEngine;

namespace Game_42000116
{
	//左右按钮上下收缩功能
	public class ButtonHideOrShowControl_42000116 : MonoBehaviour
	{
		public GameObject leftGo, rightGo;
		
		private TweenPosition[] _leftTPArray;
		private TweenPosition[] _rightTPArray;
		
		public TweenRotation thisTR;
		public TweenPosition thisTP;
		public UIButton thisBtn;
		
		private bool isHide = false;
		private bool _isCanClick = true;
		
		public bool IsHide
		{
			get
			{
				return isHide;
			}
		}
		
		void Start()
		{
			EventDelegate.Set(thisBtn.onClick, BtnClickHandler);
			
			if (leftGo != null)
			{
				_leftTPArray = leftGo.GetComponents<TweenPosition>();
			}
			if (rightGo != null)
			{
				_rightTPArray = rightGo.GetComponents<TweenPosition>();
			}
		}
		
		void Update()
		{
		}
		
		public void BtnClickHandler()
		{
			if (!_isCanClick)
			{
				return;
			}
			
			isHide = !isHide;
			
			if (isHide)
			{
				// Expects leftGo and rightGo each to have at least two TweenPosition components:
				// index 0 hides and index 1 shows.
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
			
			_isCanClick = false;
			Invoke("CanClick", 0.6f);
		}
		
		private void CanClick()
		{
			_isCanClick = true;
		}
    }
}
