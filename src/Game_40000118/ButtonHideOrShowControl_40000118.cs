/*
 * Slides two side panels out of view or back in, and rotates and moves this button, each time it
 * is clicked. Each click flips the hidden flag and plays the matching tweens. Further clicks are
 * ignored for 0.6 s while the animation runs.
 */
using UnityEngine;

namespace Game_40000118
{
    public class ButtonHideOrShowControl_40000118 : MonoBehaviour
    {
        public GameObject leftGo;
        public GameObject rightGo;

        private TweenPosition[] _leftTPArray;
        private TweenPosition[] _rightTPArray;

        public TweenRotation thisTR;
        public TweenPosition thisTP;

        public UIButton thisBtn;

        private bool isHide;

        private bool _isCanClick = true;
        public bool IsHide
        {
            get { return isHide; }
        }

        // Use this for initialization
        void Start()
        {
            EventDelegate.Set(thisBtn.onClick, BtnClickHandler);
            // The arrays stay null when an object is unassigned, so a click then needs both leftGo
            // and rightGo to be set.
            if (leftGo != null)
                _leftTPArray = leftGo.GetComponents<TweenPosition>();
            if (rightGo != null)
                _rightTPArray = rightGo.GetComponents<TweenPosition>();
        }

        // Update is called once per frame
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
                // Hiding uses the first TweenPosition on each side object, and showing uses the
                // second. Each object therefore needs at least two of them, in component order.
                _leftTPArray[0].ResetToBeginning();
                _leftTPArray[0].enabled = true;

                _rightTPArray[0].ResetToBeginning();
                _rightTPArray[0].enabled = true;

                // Hiding plays forward over 0.5 s; showing plays in reverse over 0.35 s.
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

            // The 0.6 s lock is longer than either tween duration, so a click cannot start a new
            // toggle mid-animation.
            Invoke("CanClick", 0.6f);
        }

        private void CanClick()
        {
            _isCanClick = true;
        }
    }
}
