/*
 * Counts a label's number toward a target by a fixed step each frame, optionally over a chain of
 * segments. Show with arrays starts at numList[0], treats each later entry as a target, and uses
 * offsetList[k] as the step for segment k. When a target is reached the TweenScale pop plays. Its
 * finish, or a direct call if there is no tween, moves on to the next segment, and the callback
 * fires after the last segment.
 */
namespace Game_40000118{
public class LabelNumDynamicChange_40000118 : UnityEngine.MonoBehaviour
{
	private UILabel _numTxt;
	private TweenScale _numTS;
	
	/// <summary>
	/// This is added once per frame with no Time.deltaTime, so counting speed follows the frame
	/// rate.
	/// </summary>
	private int _curOffset = 1;
	private int[] _numList;
	private int[] _offsetList;
	private int _index = 0;
	private int _curNum = 0;
	private int _targetNum = 0;
	private bool _isCanChange = false;
	
	// 回调
	public delegate void LabelNumChangeEnd();
 	private LabelNumChangeEnd _endCallBack = null;
	
	private bool _isMine = false;
	private int _musicIndex = 0;
	
	// Use this for initialization
	void Start ()
	{
		_numTxt = this.GetComponent<UILabel>();
		_numTS = this.GetComponent<TweenScale>();
		_numTxt.text = _curNum.ToString();
		if(_numTS)
		{
			_numTS.SetOnFinished(ScaleEnd);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(_isCanChange == false)
			return;
		
		if( _isMine && _musicIndex == -1 ) {
		}
		
		// Any overshoot is clamped one frame late: step 7 from 0 toward 20 shows 7, 14, 21, then
		// 20.
		if(_curNum >= _targetNum)
		{
			_curNum = _targetNum;
			_isCanChange = false;
			if(_numTS)
			{
				_numTS.ResetToBeginning();
				_numTS.enabled = true;
				
				if( _isMine && _musicIndex != -1 ) {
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
		
		this._numTxt.text = _curNum.ToString();
	}
	
	public void Add(int score)
	{
		_targetNum += score;
		_isCanChange = true;
	}
	
	public void Show(int score, int offset = -1)
	{
		_targetNum = score;
		if(offset != -1)
			this._curOffset = offset;
		_isCanChange = true;
	}
	public void Show(int[] numList, int[] offsetList, LabelNumChangeEnd endCallBack = null, bool isMine = false)
	{
		// There must be one more number than steps, e.g. {0, 100, 500} with {5, 20}.
		if(numList.Length < 2 || numList.Length != offsetList.Length + 1)
		{
			UnityEngine.Debug.LogError("LabelNumDynamicChange_40000118.Show()参数不对");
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
		_index++;
		if(_numTxt)
			this._numTxt.text = _curNum.ToString();
		
		_isMine = isMine;
		_musicIndex = -1;
	}
	
	void ScaleEnd()
	{
		if(_numList == null || this._offsetList == null)
			return;
		
		// All segments are done; the callback is cleared so it fires only once.
		if(_index >= this._offsetList.Length)
		{
			if(_endCallBack != null)
				this._endCallBack();
			this._endCallBack = null;
			return;
		}
		
		_curOffset = _offsetList[_index];
		_targetNum = _numList[_index + 1];
		_index ++;
		_isCanChange = true;
	}
}
}
