/*
 * A waiting indicator with an optional timeout. SetPanelData sets the message and starts the
 * timer. Update adds frame time while IsShowed is true and, once the timeout passes, shows a note,
 * runs the callback and hides the indicator. ShowOrHide resets all state whenever the visibility
 * actually changes.
 */
using UnityEngine;
using System;

public class UIRequestLoadGrid : BaseUIGrid
{
    private UILabel mLabel_Message;
    private bool IsShowed;
    private float showTime;
    private float countTime;
    private string mNoteMessage;
    private Action DoAction;
    protected override void InitUI()
    {
        base.InitUI();
        mLabel_Message = mTran.FindChild("Label_Message").GetComponent<UILabel>();
    }

    void Update()
    {
        if (IsShowed)
        {
            countTime += Time.deltaTime;
            // A showTime of zero or less, including the default -1, means no timeout. With 5, the
            // timeout fires on the first frame after more than 5 seconds have passed.
            if (showTime > 0 && countTime > showTime)
            {
                //超时提示
                TSingleton<UIManager>.Instance.ShowNoteMessage(mNoteMessage, 0.5f);
                if (DoAction != null)
                {
                    DoAction();
                }
                ShowOrHide(false);
            }
        }
    }
    /// <summary>
    /// Does not activate the object. Call it after ShowOrHide(true), because a real show resets
    /// IsShowed and showTime.
    /// </summary>
    public void SetPanelData(string msg, float showingTime = -1, string noteMessage = "", Action action = null)
    {
        mLabel_Message.text = msg;
        showTime = showingTime;
        IsShowed = true;
        countTime = 0;
        mNoteMessage = noteMessage;
        DoAction = action;
    }

    /// <summary>
    /// http：异步请求显示、隐藏
    /// </summary>
    public void ShowOrHide(bool isShow)
    {
        //重复显示和关闭，没有什么意义
        if (gameObject.activeSelf != isShow)
        {
            // Resets happen only on a real change, so calling ShowOrHide with the current state
            // keeps any timer that is running.
            IsShowed = false;
            countTime = 0;
            mLabel_Message.text = string.Empty;
            showTime = 0;
            gameObject.SetActive(isShow);
        }
    }
}
