/*
 * Queues notification infos and shows them one at a time in the Notify panel. UpdateNotify must be
 * called repeatedly; it takes the oldest queued item when nothing is showing and the current scene
 * is not Login. The panel's end callback then clears the busy flag and hides the panel so the next
 * item can follow.
 */
using UnityEngine;

/// <summary>
/// 通知管理器
/// </summary>
public class NotifyManager : TSingleton<NotifyManager>
{
    /// <summary>
    /// 是否正在通知消息
    /// </summary>
    public bool mIsNotifying = false;
    /// <summary>
    /// 通知消息列表
    /// </summary>
    private BetterList<TNotificationInfo> mNotifyList = new BetterList<TNotificationInfo>();

    /// <summary>
    /// 构造函数
    /// </summary>
    public NotifyManager()
    {
        mNotifyList.Clear();
        this.mIsNotifying = false;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Initilize()
    {
    }
    /// <summary>
    /// 加入通知消息列表
    /// </summary>
    /// <param name="notifyInfo">通知消息信息</param>
    public void AddNotifyList(TNotificationInfo notifyInfo)
    {
        if (notifyInfo != null)
        {
            // Null entries are dropped, and the same info can be queued more than once.
            this.mNotifyList.Add(notifyInfo);
        }
    }

    /// <summary>
    /// 清空通知消息列表
    /// </summary>
    public void ClearNotifyList()
    {
        this.mNotifyList.Clear();
    }
    /// <summary>
    /// 列表是否含有通知消息
    /// </summary>
    /// <param name="notify">通知消息</param>
    /// <returns>含有返回真,否则返回假</returns>
    private bool IsContainNotify(TNotificationInfo notify)
    {
        if (notify != null)
        {
            // Linear scan by m_unId, so two distinct objects with the same id count as a match.
            for (int i = 0; i < this.mNotifyList.size; i++)
            {
                if (this.mNotifyList[i].m_unId == notify.m_unId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 通知消息Update
    /// </summary>
    public void UpdateNotify()
    {
        //没有在通知消息,并且通知列表中有消息要通知,并且当前场景不是登陆场景,进行通知
        if (!this.mIsNotifying && this.mNotifyList.size > 0 && UIManager.Instance.SceneType != UIPanelDefine.SceneType.Login)
        {
            this.mIsNotifying = true;
            // Items are removed from the front, so they are shown in the order they were added.
            // While the Login scene is active, items wait in the queue.
            TNotificationInfo notify = this.mNotifyList[0];
            this.mNotifyList.RemoveAt(0);
            //显示通知面板并赋值
            System.Action<BaseUIPanel> ahandler = delegate (BaseUIPanel uiPanel)
            {
                UINotifyPanel uiNotify = (UINotifyPanel)uiPanel;
                System.Action aend = delegate
                {
                    NotifyEnd();
                };
                // The next notification appears only after the panel invokes this end callback. If
                // the panel never calls it, the queue stays paused.
                uiNotify.SetPanelData(notify, aend);
            };
            UIManager.Instance.ShowPanel(UIPanelDefine.PanelID.Notify, ahandler);
        }
    }
    /// <summary>
    /// 通知结束
    /// </summary>
    private void NotifyEnd()
    {
        this.mIsNotifying = false;
        UIManager.Instance.HidePanel(UIPanelDefine.PanelID.Notify, null);
    }
}
