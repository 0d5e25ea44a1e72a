/*
 * Scrolls one notification text from right to left across the notify panel, frame by frame. When
 * the text has fully passed the end point, it calls a callback, which lets the caller load the
 * next message. SetPanelData starts a message and sets the end point from the label width, and
 * Update drives PlayNotify every frame.
 */
using UnityEngine;

public class UINotifyPanel : BaseUIPanel
{
    protected UIPanel mPanel_Notify;
    protected UILabel mLabel_Notify;
    protected System.Action onFinished;

    /// <summary>
    /// Distance moved so far. It starts at 0 and grows more negative.
    /// </summary>
    protected float mMoveDis;
    protected float mMoveSpeed = 150f;
    protected float mBaseFrom = 700f;                   //消息的初始位置
    protected float mBaseTo = -700f;                    //消息的最终位置
    protected float mTo = -700f;                        //消息的最终位置

    //---------------------------------------------------------
    #region common
    protected override void InitUI()
    {
        base.InitUI();
        mPanelType = UIPanelDefine.PanelType.Notify;
        mPanel_Notify = mTran.FindChild("Content/NotifyPanel").GetComponent<UIPanel>();
        mLabel_Notify = mTran.FindChild("Content/NotifyPanel/Label_Notify").GetComponent<UILabel>();
    }

    public override void ShowPanel(System.Action action = null)
    {
        mPanel_Notify.depth = Depth + 1;
        // Clears any old callback, so nothing fires until SetPanelData supplies one.
        onFinished = null;
        base.ShowPanel(action);
    }

    /// <summary>
    /// 重置面板状态，清空消息列表
    /// </summary>
    public override void ResetPanel()
    {
        base.ResetPanel();
        TSingleton<NotifyManager>.Instance.ClearNotifyList();
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }

    public override void HidePanel(System.Action action = null)
    {
        // Marks the manager as no longer notifying when the panel hides.
        TSingleton<NotifyManager>.Instance.mIsNotifying = false;
        base.HidePanel(action);
    }

    public virtual void Update()
    {
        PlayNotify();
    }

    /// <summary>
    /// 弹出消息
    /// </summary>
    public virtual void PlayNotify()
    {
        // The label sits at x = mBaseFrom + mMoveDis and moves left at mMoveSpeed units per second
        // until it reaches mTo. A label 200 wide ends at -900 after 1600 units, which takes about
        // 10.7 seconds.
        if (mBaseFrom + mMoveDis > mTo)
        {
            mMoveDis -= Time.deltaTime * mMoveSpeed;
            mLabel_Notify.transform.localPosition = new Vector3(mBaseFrom + mMoveDis, 0f, 0f);
        }
        else   //加载下一个
        {
            // Once past the end, the callback is called on every frame until something changes
            // this state.
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }

    /// <summary>
    /// 显示滚动信息
    /// </summary>
    /// <param name="notifyInfo"></param>
    /// <param name="action"></param>
    public virtual void SetPanelData(TNotificationInfo notifyInfo, System.Action action = null)
    {
        if (notifyInfo != null)
        {
            mLabel_Notify.text = notifyInfo.m_szContent;
            mLabel_Notify.transform.localPosition = new Vector3(mBaseFrom, 0f, 0f);
            mMoveDis = 0;
            // The end point is pushed left by the label width so the whole text leaves the view.
            mTo = mBaseTo - mLabel_Notify.width;
            onFinished = action;
        }
    }

    #endregion
}
