/*
 * Drives a looping vertical reel of Items that scroll downward each frame and stop with the chosen
 * entry at local y 0. StartScroll stores the result index and callback and enters the speed-up
 * state. Update then runs a state machine: accelerate to MaxSpeed, hold it for over 2 seconds
 * until the result entry nears ItemHeight, decelerate, then creep until that entry is within half
 * a unit of 0. At that point it stops and runs the callback once. ScrollToResult does the same
 * stop instantly by shifting every entry.
 */
using UnityEngine;

public class EffectRoll : MonoBehaviour
{
    public enum ScrollState : int
    {
        SCROLL_SPEED_ZERO,         //停止状态
        SCROLL_SPEED_UP,           //加速状态
        SCROLL_SPEED_DOWN,         //减速状态
        SCROLL_SPEED_CONSTANT,     //匀速状态
        SCROLL_POSITION_BACK,       //位置回弹
    }

    /// <summary>
    /// The wrap step in Update lifts an entry by ItemHeight times the item count, so a seamless
    /// loop needs the entries stacked ItemHeight apart.
    /// </summary>
    public GameObject[] Items = new GameObject[] { };
    /// <summary>
    /// Top speed, multiplied by deltaTime for each frame's Translate; StartScroll clamps it to
    /// 0..1.
    /// </summary>
    public float MaxSpeed = 0.12f;
    public int ItemHeight = 45;

    private AudioClip _audioClip;
    private float _moveSpeed;
    /// <summary>
    /// Index into Items of the entry the reel must stop on; Update reads it in the constant and
    /// position-back states, so it must be a valid index.
    /// </summary>
    private int _result;
    private ScrollState _scrollState = ScrollState.SCROLL_SPEED_ZERO;
    /// <summary>
    /// Seconds spent at constant speed; reset on entering and leaving that state.
    /// </summary>
    private float _time;

    private EventDelegate.Callback _onFinishScroll;

    #region 函数

    /// <summary>
    /// Speed restarts from 0, so a call while already scrolling restarts the acceleration phase and
    /// replaces any pending callback.
    /// </summary>
    public void StartScroll(int result = 0, EventDelegate.Callback onFinishScroll = null)
    {
        Debug.Log("play start sound");

        _result = result;
        _moveSpeed = 0f;
        _onFinishScroll = onFinishScroll;

        SetScrollState(ScrollState.SCROLL_SPEED_UP);
        MaxSpeed = Mathf.Clamp01(MaxSpeed);
    }

    public void ScrollToResult(int index)
    {
        if (index >= Items.Length)
        {
            Debug.LogError("out of rang index=" + index);
            return;
        }
        // Offset that brings the chosen entry to y 0; adding it to every entry keeps their
        // spacing, e.g. an entry at 90 gives -90 for all.
        float moveY = -1 * Items[index].transform.localPosition.y;
        for (var i = 0; i < Items.Length; i++)
        {
            Vector3 pos = Items[i].transform.localPosition;
            pos.y += moveY;
            Items[i].transform.localPosition = pos;
        }
        SetScrollState(ScrollState.SCROLL_SPEED_ZERO);

        if (_onFinishScroll != null)
        {
            EventDelegate.Callback onFinish = _onFinishScroll;
            // Cleared before the call so that a later stop cannot run the same callback a second
            // time.
            _onFinishScroll = null;
            onFinish();
        }
    }

    /// <summary>
    /// Each state only changes _moveSpeed or switches state; the shared loop at the end moves the
    /// entries, and it is skipped on the frame the reel stops.
    /// </summary>
    private void Update()
    {
        if (_scrollState == ScrollState.SCROLL_SPEED_ZERO)
        {
            _moveSpeed = 0f;
            return;
        }

        Vector3 dir = Vector3.down;

        if (_scrollState == ScrollState.SCROLL_SPEED_UP)
        {
            // Gains 0.4 per second, so the default MaxSpeed of 0.12 is reached after 0.3 seconds.
            _moveSpeed += (Time.deltaTime * 0.4f);

            if (_moveSpeed >= MaxSpeed)
            {
                _moveSpeed = MaxSpeed;
                _time = 0f;
                SetScrollState(ScrollState.SCROLL_SPEED_CONSTANT);
            }
        }
        else if (_scrollState == ScrollState.SCROLL_SPEED_DOWN)
        {
            // Loses 0.2 per second, so from 0.12 it hits the 0.07 floor after 0.25 seconds.
            _moveSpeed -= (Time.deltaTime * 0.2f);

            if (_moveSpeed <= 0.07f)
            {
                _moveSpeed = 0.07f;
                SetScrollState(ScrollState.SCROLL_POSITION_BACK);
            }
        }
        else if (_scrollState == ScrollState.SCROLL_SPEED_CONSTANT)
        {
            _moveSpeed = MaxSpeed;
            _time += Time.deltaTime;

            float positionY = Items[_result].transform.localPosition.y;

            // Slowing starts only once the result entry is one ItemHeight (±5) above the stop
            // line, leaving that distance for the slow-down and creep.
            if (_time > 2f && positionY <= (ItemHeight + 5) && positionY >= (ItemHeight - 5))
            {
                _time = 0f;
                SetScrollState(ScrollState.SCROLL_SPEED_DOWN);
            }
        }
        else if (_scrollState == ScrollState.SCROLL_POSITION_BACK)
        {
            // Loses 0.01 per second; once it falls to 0.05 it is held at 0.04, so the reel keeps
            // moving until the stop test passes.
            _moveSpeed -= Time.deltaTime * (0.01f);

            if (_moveSpeed <= 0.05f)
            {
                _moveSpeed = 0.04f;
            }

            float positionY = Items[_result].transform.localPosition.y;

            // The half-unit window must be wider than one frame's step, or the result entry could
            // skip past it and wrap around again.
            if (positionY <= 0.5f && positionY >= -0.5f)
            {
                Debug.Log("play stop sound");

                SetScrollState(ScrollState.SCROLL_SPEED_ZERO);

                if (_onFinishScroll != null)
                {
                    EventDelegate.Callback onFinish = _onFinishScroll;
                    _onFinishScroll = null;
                    onFinish();
                }
                return;
            }
        }

        for (var i = 0; i < Items.Length; i++)
        {
            Vector3 pos = Items[i].transform.localPosition;
            // Checked before moving: with 4 entries of height 45, an entry at -45 jumps to 135,
            // above the others.
            if (pos.y <= -ItemHeight)
            {
                Items[i].transform.localPosition = new Vector3(pos.x, pos.y + ItemHeight * Items.Length, pos.z);
            }

            //移动
            Items[i].transform.Translate((Time.deltaTime * _moveSpeed) * dir);
        }
    }

    private void SetScrollState(ScrollState state)
    {
        _scrollState = state;
    }

    #endregion
}
