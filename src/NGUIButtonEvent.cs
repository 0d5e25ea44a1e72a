/*
 * Button component that NGUI calls on click and press. A click runs OnActived, plays the click
 * sound and then runs OnTriggerActivedAfter. It can throttle clicks by IntervalSecond, sending
 * clicks that come too fast to OnQuickClick instead. Press and release call the before and after
 * handlers.
 */
using UnityEngine;
using System;

public class NGUIButtonEvent : MonoBehaviour
{
    /// <summary>
    /// 按钮事件
    /// </summary>
    public delegate void ButtonEvent();

    /// <summary>
    /// 按钮起作用之前或，连续点击之间的间隔秒数
    /// </summary>
    [HideInInspector]
    public int IntervalSecond = 0;

    /// <summary>
    /// 允许连点
    /// </summary>
    [HideInInspector]
    public bool CanQuickClick = true;

    /// <summary>
    /// 按钮作用
    /// </summary>
    public ButtonEvent OnActived;

    /// <summary>
    /// 之后的事件，在OnActived监听了很多事件时使用
    /// </summary>
    public ButtonEvent OnTriggerActivedAfter;

    /// <summary>
    /// 快速点击
    /// </summary>
    public ButtonEvent OnQuickClick;

    /// <summary>
    /// 按下前
    /// </summary>
    public ButtonEvent OnPressBefore;

    /// <summary>
    /// 松开后
    /// </summary>
    public ButtonEvent OnPressAfter;

    /// <summary>
    /// Time of the last accepted click. A default DateTime has year 1, which marks that no click
    /// has been accepted yet.
    /// </summary>
    private DateTime m_BeginTime;

    void OnClick()
    {
        if (!CanQuickClick)
        {
            if (m_BeginTime.Year != 1)
            {
                // Elapsed seconds are truncated. With IntervalSecond at 2, a click 2.9 s later
                // counts as 2 and passes, while one 1.9 s later counts as 1 and goes to
                // OnQuickClick.
                if ((int) (DateTime.Now - m_BeginTime).TotalSeconds < IntervalSecond)
                {
                    if (OnQuickClick != null)
                    {
                        OnQuickClick();
                    }
                    return;
                }
            }
            m_BeginTime = DateTime.Now;
        }

        if (OnActived != null)
        {
            // The sound and the after-handler run only when OnActived is set.
            OnActived();
            SoundManager.Instance.PlaySound("ButtonClick");
            if (OnTriggerActivedAfter != null)
            {
                OnTriggerActivedAfter();
            }
        }
    }

    void OnMouseDown()
    {
        if (OnActived != null)
        {
            OnActived();
        }
    }

    public void OnPress(bool pressed)
    {
        if (pressed)
        {
            if (OnPressBefore != null)
            {
                OnPressBefore();
            }
        }
        else
        {
            if (OnPressAfter != null)
            {
                OnPressAfter();
            }
        }
    }
}
