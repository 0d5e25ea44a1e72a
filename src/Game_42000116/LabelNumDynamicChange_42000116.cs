/*
 * Counts a label's number up toward a target by a fixed step each frame, in one or more stages.
 * The two-array Show sets the stages: numList holds the start value and each stage's target, and
 * offsetList holds each stage's step. When a stage reaches its target, the TweenScale replays and
 * its finish calls ScaleEnd, which loads the next stage or fires the end callback. Without a
 * TweenScale, ScaleEnd runs at once. For the local player, a counting sound starts on the first
 * counting frame, and its index is passed to PlayNumChangeUp at the end of each stage.
 */
using UnityEngine;
namespace Game_42000116
{
    /// <summary>
    /// 数字动态变化
    /// </summary>
    public class LabelNumDynamicChange_42000116 : MonoBehaviour
    {
		public delegate void LabelNumChangeEnd(); 
    
        private UILabel _numTxt;
        private TweenScale _numTS;
        private int[] _numList;
        private int[] _offsetList;
        private int _index;
        private int _curNum;
        private int _targetNum;
        private int _curOffset = 1;
        private bool _isCanChange;
        private LabelNumChangeEnd _endCallBack;
        private bool _isMine;
        private int _musicIndex;

        // Use this for initialization
        void Start()
        {
            _numTxt = GetComponent<UILabel>();
            _numTS = GetComponent<TweenScale>();
            _numTxt.text = _curNum.ToString();
            if (_numTS)
            {
                _numTS.SetOnFinished(ScaleEnd);
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (!_isCanChange)
            {
                return;
            }
            // -1 means no counting sound is playing, so a sound starts here once per stage.
            if (_isMine && _musicIndex == -1)
            {
                _musicIndex = AudioManager_42000116.Instance.PlayNumDynamicChange();
            }
            // Overshoot is corrected one frame late: counting from 0 toward 20 by 7 shows 7, 14
            // and 21, then the next frame clamps the value to 20 and stops. A stage whose target
            // is at or below its start ends on its first frame, at the target.
            if (_curNum >= _targetNum)
            {
                _curNum = _targetNum;
                _isCanChange = false;
                if (_numTS)
                {
                    _numTS.ResetToBeginning();
                    _numTS.enabled = true;
                    if (_isMine && _musicIndex != -1)
                    {
                        AudioManager_42000116.Instance.PlayNumChangeUp(_musicIndex);
                        _musicIndex = -1;
                    }
                }
                else
                {
                    ScaleEnd();
                }
            }
            else
            {
                _curNum += _curOffset;
            }
            _numTxt.text = _curNum.ToString();
        }
        public void Add(int score)
        {
            // Raises the target by score and resumes counting from the current value with the
            // current step.
            _targetNum += score;
            _isCanChange = true;
        }
        public void Show(int score,int offset = -1)
        {
            _targetNum = score;

            // -1 keeps the step already set. Any other value, including 0, replaces it.
            if (offset != -1)
            {
                _curOffset = offset;
            }
            _isCanChange = true;
        }
        public void Show(int[] numList, int[] offsetList, LabelNumChangeEnd endCallBack = null,bool isMine = false)
        {
            // The number list needs one more entry than the step list. For example, numList
            // {0,100,500} with offsetList {5,20} counts 0→100 by 5, then 100→500 by 20.
            if (numList.Length < 2 || numList.Length != (offsetList.Length + 1))
            {
                Debug.LogError("LabelNumDynamicChange_42000116.Show()参数不对");
                return;
            }
            _numList = numList;
            _offsetList = offsetList;
            _endCallBack = endCallBack;
           
            _index = 0;
            _curNum = _numList[_index];
            _targetNum = _numList[_index + 1];
            _curOffset = _offsetList[_index];
            _isCanChange = true;
            // _index now points at the next stage's step, and ScaleEnd compares it with
            // offsetList.Length to decide whether any stages remain.
            _index++;
            if (_numTxt)
            {
                _numTxt.text = _curNum.ToString();
            }
            _isMine = isMine;
            _musicIndex = -1;
        }

        private void ScaleEnd()
        {
            // Add and the single-target Show never set the arrays, so a component that has only
            // used them does nothing more when the scale finishes.
            if (_numList == null || _offsetList == null)
            {
                return;
            }
            // With two steps, _index is 2 after the second stage, which equals the length, so the
            // callback runs once and is then cleared.
            if (_index >= _offsetList.Length)
            {
                if (_endCallBack != null)
                {
                    _endCallBack();
                }
                _endCallBack = null;
            }
            else
            {
                _curOffset = _offsetList[_index];
                _targetNum = _numList[_index + 1];
                _index++;
                _isCanChange = true;
            }
        }
    }
}
