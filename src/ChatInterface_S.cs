/*
 * Adds send-status handling to a chat entry. SendingMsg stores the message and shows the sending
 * indicator; while it is shown, ProcessMessageSend counts time each frame and reports failure
 * through SendIngResult after showTime seconds (15 by default) with no result. SendIngResult hides
 * the indicator and shows the error marker on failure. ReSend checks that the recipient is still
 * listed and online before showing the sending state again and passing the stored message back to
 * ChatController.
 */
using UnityEngine;
using MoPhoGames.USpeak.Core;


/// <summary>
/// 发送模块
/// 可发送失败
///继承重写SendingMsg SendIngResult  ChatContontClick方面
/// </summary>
public class ChatInterface_S : ChatInterface
{

    /// <summary>
    /// True while waiting for a send result; the timeout counts only while it is set.
    /// </summary>
    protected bool IsShowed;

    protected float countTime;
    //发送的消息
    protected ChatMsg mChatMsg;

    protected GameObject mObj_Sending;

    protected GameObject mObj_SendError;

    protected float showTime = 15;
    protected override void OnProcessUpdate()
    {
        ProcessMessageSend();
    }

    private void ProcessMessageSend()
    {
        if (IsShowed)
        {
            countTime += Time.deltaTime;
            // A showTime of 0 or less turns off the timeout, leaving the indicator up until a
            // result arrives.
            if (showTime > 0)
            {
                if (countTime > showTime)
                {
                    IsShowed = false;
                    countTime = 0;
                    SendIngResult(false);
                }
            }
        }
    }

    public virtual void SendingMsg(ChatMsg chatMsg=null)
    {
        mChatMsg = chatMsg;

        countTime = 0;
        IsShowed = true;
        // Both indicator objects must be assigned by the subclass before this call, since they are
        // used here without a null check.
        mObj_Sending.SetActive(true);
        mObj_SendError.SetActive(false);
    }
    public virtual void SendIngResult(bool isSucess)
    {
        IsShowed = false;
        mObj_Sending.SetActive(false);
        if (isSucess)
        {
        }
        else
        {
            mObj_SendError.SetActive(true);
        }
        
    }

    public virtual void ReSend(GameObject obj)
    {
        //重发
        if (mChatMsg != null)
        {
            UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
            if (null != uiFriend)
            {
                UIFriendGrid friend = uiFriend.GetFriendGridByUser( mChatMsg.m_unDstInfo);
                if (null == friend)
                {
                    TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Chat_Friend_Out_Chat_List"), 0.5f);
                    return;
                }
                else
                {
                    if (friend.mUserInfo.m_ucOnlineStatus == 0)
                    {
                        TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("FriendOffLine"), 0.5f);
                        return;
                    }
                }
                if (null != mObj_SendError)
                {
                    mObj_SendError.SetActive(false);
                }
                if (null != mObj_Sending)
                {
                    mObj_Sending.SetActive(true);
                }
                SendingMsg(mChatMsg);
                ChatController.Instance.SendData(mChatMsg);
            }
          
        }
    }
}
