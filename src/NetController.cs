/*
 * Client-side network hub for the game platform: it owns one NetSocket, encodes outgoing messages
 * into byte buffers and decodes queued incoming buffers, then routes each reply to a handler that
 * updates the User data, GameManager state or an open UI panel. Incoming data arrives in
 * MessageData, and FixedUpdate handles one buffer per fixed step through HandleData, which calls
 * Decode and then picks a handler by message ID. Sending and receiving share the same s_stCSHead,
 * m_stHead and m_stMsgPara objects, so routing set on m_stHead by one request stays in effect for
 * the next until it is changed or overwritten by a decode. InitSocket must run before Connect,
 * ReConnect or any send, because those methods use mNetSocket without a null check. Paged list
 * requests for friends, notices and mail keep their own index and count fields and chain the next
 * page from the reply handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using ComDef;
using UnityEngine;
using LitJson;

/// <summary>
/// Persistent MonoBehaviour that is reached through the static Instance property; it mixes
/// transport, packet coding and protocol handling in one class.
/// </summary>
public class NetController : MonoBehaviour
{
    /// <summary>
    /// Queue of raw received packets; only the front element is handled per FixedUpdate, then
    /// removed.
    /// </summary>
    public List<byte[]> MessageData = new List<byte[]>();

	/// <summary>
	/// Outer packet header shared by every send and decode; Encode and Decode fail with -5 or a
	/// null reference until Connect or ReConnect creates it.
	/// </summary>
	public CCSHead s_stCSHead = null;
	/// <summary>
	/// Message header reused for both directions: request methods set its source, destination and
	/// ID fields before sending, and Decode overwrites it with each received header.
	/// </summary>
	public CMsgHead m_stHead = null;
	/// <summary>
	/// Body of the current message: SendData stores the outgoing body here, and Decode replaces it
	/// with the decoded reply that HandleData passes to its handler.
	/// </summary>
	public IMsgPara m_stMsgPara = null;

    /// <summary>
    /// Not serialized by Unity, so its value in the inspector is not saved with the scene or
    /// prefab.
    /// </summary>
    [NonSerialized]
    public bool HasConnectSuccess = false;

    private NetSocket mNetSocket = null;

    /// <summary>
    /// Page counters for the chained list requests; each Begin method resets its counter to 1 and
    /// every request post-increments it.
    /// </summary>
    private short mReqFriendListIndex = 1;
    private short mReqNotifyIndex = 1;
    private short mReqMailIndex = 1;

    /// <summary>
    /// Set by ConnectedCallBack and cleared by Connect and ReConnect; FixedUpdate polls it to run
    /// the once-per-connection steps.
    /// </summary>
    public bool isConnectedSucess = false;

    void Awake()
    {
        // Keeps the controller and its socket alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Guards FixedUpdate so the after-connect steps run once per connection; ReConnect clears it
    /// so they run again.
    /// </summary>
    private bool isShowLogin = false;

    void FixedUpdate()
    {
        // At most one packet is handled per fixed step, so a burst of 5 queued packets takes 5
        // fixed steps to drain.
        if (0 < MessageData.Count)
        {
            // A failing handler is logged but does not stop the queue: the packet is still removed
            // below.
            try
            {
                HandleData(MessageData[0]);
            }
            catch (Exception ex)
            {
                Debug.LogError(ex.ToString());
            }

            // The count is checked again because HandleData clears the whole queue when the socket
            // is down.
            if (MessageData.Count > 0)
                MessageData.RemoveAt(0);
        }
        // Runs once after each successful connect: it hides the network wait panel and, if a
        // reconnect is in progress, tells ReConnectNet and resends the platform login.
        if (false == isShowLogin)
        {
            if (true == isConnectedSucess)
            {
                isShowLogin = true;
                TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);

                if (ReConnectNet.Instance != null && ReConnectNet.Instance.IsReconnecting())
                {
                    Debug.Log("请求登录平台消息");
                    ReConnectNet.Instance.Connected();
                    ReConnectNet.Instance.SendLoginMessage();
                }
            }
        }
    }

    /// <summary>
    /// Handles one received buffer: it drops everything if the socket is closed, resets the
    /// heartbeat timer, decodes the headers and body, then calls the handler that matches the
    /// message ID.
    /// </summary>
    public void HandleData(byte[] szBuffer)
    {
        // With no connection the whole queue is discarded, not just this packet.
        if (false == isConnect())
        {
            MessageData.Clear();
            return;
        }
        if (HeartBeat.Instance != null)
            HeartBeat.Instance.ReSetBackTime();
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);
        // Decode returns a negative code for failures and also -7 for inside-game packets it has
        // already passed to GameBaseManager, so both cases stop here.
        int result = Decode(MessageData[0], 0);
        if (0 > result)
        {
            return;
        }
        // A source FE value that matches a GameTypeID marks a game-server reply, which is routed
        // by its ID modulo 100 rather than by this platform ID chain; heartbeats are kept out of
        // that path.
        GameTypeID destID = GetMessageType(m_stHead.m_bSrcFE);
        //处理是否是游戏的消息
        if (destID != GameTypeID.NONE && (m_stHead.m_sMsgID != (int)E_MSG_ID.MSG_ID_HEART_BEAT))
        {
            HandleGame_PlatFormMsg();
            return;
        }
        // Each branch compares the header's ID with one E_MSG_ID value and passes the decoded body
        // to its handler; the first match wins and unknown IDs are logged as errors.
        if (Convert.ToInt32(E_MSG_ID.MSG_ID_INVALID) == m_stHead.m_sMsgID)
        {
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SC_USER_INFO) == m_stHead.m_sMsgID)
        {
            HandleLoginMessage(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_NOTIFY_REFLUSHMONEY) == m_stHead.m_sMsgID)
        {
            Debug.Log("用户金钱变更");
            HandleUserInfoChange(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_APPLY_SAVE_MONEY_TO_BANK) == m_stHead.m_sMsgID)
        {
            Debug.Log("存钱");
            HandleUserSaveMoneyBack(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_GET_MONEY_FROM_BANK) == m_stHead.m_sMsgID)
        {
            Debug.Log("取钱");
            HandleUserGetMoneyBack(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_TRANSFER_MONEY_TO_OTHER) == m_stHead.m_sMsgID)
        {
            Debug.Log("转账");
            RspTransferMoneyToOther(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_UPDATE_PLAYER_INFO) == m_stHead.m_sMsgID)
        {
            Debug.Log("更新用户信息");
            ResUpdateUserInfo(m_stMsgPara);

        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_SET_PASSWORD) == m_stHead.m_sMsgID)
        {
            Debug.Log("修改密码");
            HandlerUserChangePassword(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_FORCE_NOTIFY_LOGOUT) == m_stHead.m_sMsgID)
        {
            Debug.Log("强制用户下线");
            GameManager.Instance.FourceLogoutGamePlatform(m_stMsgPara);

        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_QUERY_RECHARGELIST) == m_stHead.m_sMsgID)
        {
            Debug.Log("请求排行榜");
            ResUserRank(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_ADD_FRIEND) == m_stHead.m_sMsgID)
        {
            Debug.Log("请求添加好友");
            ResFriendOperation(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_DELETE_FRIEND) == m_stHead.m_sMsgID)
        {
            Debug.Log("批量删除好友");
            ResDeleteFriend(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_MAKE_SURE_FRIEND) == m_stHead.m_sMsgID)
        {
            Debug.Log("服务器发送给添加的好友，通知对方添加好友方的信息");
            ResMakeSureFriend(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_NOTIFY_RESULT_OF_MAKEFRIEND) == m_stHead.m_sMsgID)
        {
            Debug.Log("通知添加好友结果返回");
            ResNotifyMakeFriendResult(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_REQUEST_FRIEND_LIST) == m_stHead.m_sMsgID)
        {
            Debug.Log("请求好友列表返回");
            ResFriendList(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_NOTIFY_DELETE_FRIEND) == m_stHead.m_sMsgID)
        {
            Debug.Log("服务器通知客户端你被别人删除好友");
            NotifyDeteleFriend(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_NOTIFY_FRIEND_OFFLINE) == m_stHead.m_sMsgID)
        {
            Debug.Log("服务器通知客户端好友下线");
            NotifyFriendOffLine(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_CHECK_PAYMENT) == m_stHead.m_sMsgID)
        {
            Debug.Log("验单返回");
            RspCheckPayment(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_NOTIFY_NOTIFICATION_INFO) == m_stHead.m_sMsgID)
        {

            NotifyNotificationMsg(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_HEART_BEAT) == m_stHead.m_sMsgID)
        {

            // Heartbeat replies reach here even from game sources because the game branch above
            // excludes the heartbeat ID.
            HeartBeat.Instance.HeartBeartReturn(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_NOTIFY_NOTIFICATION_INFO_REPLAY) == m_stHead.m_sMsgID)
        {
            Debug.Log("请求公告板响应");
            ResNotifyNotificationMsg(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_CLIENT_SERVER_REQUEST_EMAIL_LIST_REPLAY) == m_stHead.m_sMsgID)
        {
            Debug.Log("请求邮件列表响应");
            ResMailList(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_EMAIL_NOTIFY_REPLAY) == m_stHead.m_sMsgID)
        {
            Debug.Log("服务器广播邮件响应");
            ResNotifyEmailMsgPara(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_CLIENT_SERVER_REQUEST_EMAIL_DETAIL_REPLAY) == m_stHead.m_sMsgID)
        {
            Debug.Log("响应查询邮件的详细信息");
            ResGetEmailDetail(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_CLIENT_SERVER_REQUEST_FUZZY_QUERY_USERINFO_REPLAY) == m_stHead.m_sMsgID)
        {
            Debug.Log("响应查询好友返回");
            RspSearchFriend(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_NOTIFY_USER_SAVE_STATE) == m_stHead.m_sMsgID)
        {
            Debug.Log("响应上次强退游戏，");
            GameManager.Instance.CheckLastGameInfo(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_AUTOUSER_SET_ACCRAPASSWORD) == m_stHead.m_sMsgID)
        {
            Debug.Log("响应设置账号");
            ResBindAccount(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_CLIENT_SERVER_ACCRA_NAME_PASSWORD_SET) == m_stHead.m_sMsgID)
        {
            Debug.Log("用户修改帐号密码");
            RspModifyUserPassword(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_DAILY_LOTTERY) == m_stHead.m_sMsgID)
        {
            RspDailyCJOperation(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_DAILY_LOTTERY_RESULT) == m_stHead.m_sMsgID)
        {
            RspDailyCJResultOperation(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_QUERY_USER_GAME_ROOM_DESK) == m_stHead.m_sMsgID)
        {
            RspTrackFriend(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_EXPERIENCE_TIME) == m_stHead.m_sMsgID)
        {
            GameManager.Instance.ResExperienceTime(m_stMsgPara);
        }
        else if (10110 == m_stHead.m_sMsgID)
        {
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_EXCHANGE) == m_stHead.m_sMsgID)
        {
            RspExchangeMoney(m_stMsgPara);
        }
        else if (Convert.ToInt32(E_MSG_ID.MSG_ID_SERVER_CLIENT_QUERY_ACCOUNT_TYPE_EXCHANGE_REAL_MONEY_RATE) == m_stHead.m_sMsgID)
        {
            RspQueryAccountType(m_stMsgPara);
        }
        else
        {
            Debug.LogError("找不到对应的消息ID");
        }

    }

    /// <summary>
    /// Creates the socket wrapper once; later calls keep the existing one.
    /// </summary>
    public void InitSocket()
    {
        Debug.Log("初始化Socket");
        if (mNetSocket != null)
        {
            return;
        }
        mNetSocket = new NetSocket(this);
    }

    /// <summary>
    /// Only sets the flag; the UI and login steps that follow a connect run later in FixedUpdate on
    /// the main loop.
    /// </summary>
    public void ConnectedCallBack()
    {
        Debug.Log("连接服务器成功");
        isConnectedSucess = true;
    }

    /// <summary>
    /// False when InitSocket has not run yet, otherwise whatever NetSocket.IsConnect reports.
    /// </summary>
    public bool isConnect()
    {
        if (mNetSocket == null)
        {
            return false;
        }
        return mNetSocket.IsConnect;
    }

    /// <summary>
    /// Starts a new asynchronous connect after a drop: it clears both connect flags so FixedUpdate
    /// repeats its after-connect steps, creates the headers if they are missing, and shows the wait
    /// panel with the given action.
    /// </summary>
    public void ReConnect(int WaitingTime, BackAction action = null)
    {
        Debug.LogError("开始重新连接");
        isConnectedSucess = false;
        isShowLogin = false;
        if (null == s_stCSHead)
        {
            s_stCSHead = CCSHead.CreateNew();
            s_stCSHead.Init();
        }
        if (null == m_stHead)
        {
            m_stHead = CMsgHead.CreateNew();
        }

        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Connect_Server"), 2, TextManager.GetTextByKey("Connect_Server_Fail"), action);
        mNetSocket.Async_Connect(ConfigInfo.ServerAddress.ServerIPAddress, ConfigInfo.ServerAddress.ServerPort);
    }

    /// <summary>
    /// First connect to the configured server: it shows the wait panel with DealNoNetWork as the
    /// action passed to ShowNetWorkMessage, creates the headers if missing and starts the
    /// asynchronous connect.
    /// </summary>
    public void Connect()
    {
        Debug.Log("开始连接服务器");
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Connect_Server"), 2, TextManager.GetTextByKey("Connect_Server_Fail"), DealNoNetWork);
        // isShowLogin is not reset here, unlike ReConnect.
        isConnectedSucess = false;
        if (null == s_stCSHead)
        {
            s_stCSHead = CCSHead.CreateNew();
            s_stCSHead.Init();
        }
        if (null == m_stHead)
        {
            m_stHead = CMsgHead.CreateNew();
        }
        Debug.Log("服务器IP == " + ConfigInfo.ServerAddress.ServerIPAddress + "端口 == " + ConfigInfo.ServerAddress.ServerPort);
        mNetSocket.Async_Connect(ConfigInfo.ServerAddress.ServerIPAddress, ConfigInfo.ServerAddress.ServerPort);
    }

    /// <summary>
    /// Passes true to NetSocket.CloseSocket; nothing happens when InitSocket was never called.
    /// </summary>
    public void CloseSocket()
    {
        Debug.LogError("关闭socket");
        if (null != mNetSocket)
        {
            mNetSocket.CloseSocket(true);
        }
    }

    /// <summary>
    /// 处理网络连接不上
    /// </summary>
    public void DealNoNetWork()
    {
        Debug.LogError("DealNoNetWork");
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NoteMsg);


        ShowBoxData showDataBox = new ShowBoxData()
        {
            title = TextManager.GetTextByKey("Prompt"),
            message = TextManager.GetTextByKey("CheckNetWork"),
            buttonYesName = TextManager.GetTextByKey("ReConnect"),
            buttonNoName = TextManager.GetTextByKey("Quit_Game"),
            isShowNo = true,
            actionYes = delegate ()
            {
                ReConnect(2);
            },
            actionNo = delegate ()
            {
                Application.Quit();
                Debug.Log("退出游戏");
            }
        };
        TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(showDataBox);
    }

    /// <summary>
    /// Null bodies are ignored; otherwise the body becomes m_stMsgPara and is encoded with the
    /// shared headers and sent.
    /// </summary>
    public void SendData(IMsgPara stMsgPara)
    {
        if (stMsgPara == null)
        {
            return;
        }
        m_stMsgPara = stMsgPara;
        SendMsg();
    }

    public void SendMsg()
    {
        // Fixed 40960-byte buffer; Encode returns the end offset, which is the number of bytes to
        // send.
        byte[] szBuffer = new byte[40960];
        int mEncode = Encode(szBuffer, 0);

        if (0 > mEncode)
        {
            Debug.LogError("数据封包失败");
            return;
        }
        mNetSocket.SendMsg(szBuffer, mEncode);
    }

    public void Disconnect()
    {
        if (mNetSocket != null && mNetSocket.ClientSocket != null)
        {
            mNetSocket.ClientSocket.Shutdown(SocketShutdown.Both);
            mNetSocket.ClientSocket.Disconnect(false);

        }
    }

    #region 数据封包
    /// <summary>
    /// Writes CS header, message header and body in that order starting at iStartLength and returns
    /// the end offset, or -1 for a bad buffer or start, -5 when a header or body is missing, and
    /// -2, -3 or -4 when one of the three parts fails to encode.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        if (null == s_stCSHead || null == m_stMsgPara || null == m_stHead)
        {
            return -5;
        }
        // The user-info message ID triggers SetSZLoginState on the CS header before it is encoded.
        if (m_stMsgPara.GetMsgID() == Convert.ToInt32(E_MSG_ID.MSG_ID_SC_USER_INFO))
        {
            s_stCSHead.SetSZLoginState();
        }
        // Total length is the sum of the three part lengths, cast to Int16, so it must stay below
        // 32768; for example 20 + 16 + 100 gives 136.
        s_stCSHead.m_shTotalLength = (Int16)(s_stCSHead.GetLength() + m_stHead.GetLength() + m_stMsgPara.GetLength());
        int result = s_stCSHead.Encode(szBuffer, iStartLength);
        if (0 > result)
        {
            return -2;
        }
        // Type, ID and destination FE come from the body, while source and destination IDs set
        // earlier on m_stHead are kept.
        m_stHead.m_sMsgType = (ushort)m_stMsgPara.GetMsgType();
        m_stHead.m_sMsgID = m_stMsgPara.GetMsgID();
        m_stHead.m_bDstFE = m_stMsgPara.GetDstFE();
        iStartLength = result;
        result = m_stHead.Encode(szBuffer, iStartLength);
        if (0 > result)
        {
            return -3;
        }
        iStartLength = result;


        result = m_stMsgPara.Encode(szBuffer, iStartLength);
        // A body returning -1 has no custom encoder, so the body object is turned into bytes by
        // DataParse.StructToBytes and appended; other negative results fail with -4.
        if (result == -1)
        {
            //如果没有解码成功就取代为结构体编码成byte[]
            byte[] data = DataParse.StructToBytes(m_stMsgPara);
            data.CopyTo(szBuffer, iStartLength);
            iStartLength += data.Length;
        }
        else
        {
            if (0 > result)
            {
                return -4;
            }
            iStartLength = result;
        }

        return iStartLength;
    }


    /// <summary>
    /// Logs bytes from index length up to endLength, comma separated, with a line break before
    /// every tenth byte counted from length.
    /// </summary>
    public void PrintBuffer(byte[] mBuffer, int length, int endLength)
    {
        string msg = string.Empty;
        for (int i = length; i < endLength; i++)
        {
            if ((i - length) % 10 == 0)
            {
                msg += "\n";
            }
            msg += "," + mBuffer[i];
        }
        Debug.Log("buff:" + msg);
    }

    #endregion

    #region 数据解析
    /// <summary>
    /// --1 表示数组超出了边界
    /// -2 表示CS头解析失败
    /// -3 表示Head头解析失败
    /// -4 表示MsgPara头解析失败
    /// -5 表示没有找到对应的消息处理类
    /// </summary>
    /// <param name="szBuffer"></param>
    /// <param name="sLeftLength"></param>
    /// <returns></returns>
    public int Decode(byte[] szBuffer, int sLeftLength)
    {
        int result = 0;
        try
        {
            if ((null == szBuffer) || (0 > sLeftLength) || sLeftLength > szBuffer.Length)
            {
                Debug.Log("sLeftLength error!  sLeftLength:" + sLeftLength);
                return -1;
            }
            // Decoding writes into the shared headers, so the previous header values are lost from
            // this point on.
            result = s_stCSHead.Decode(szBuffer, sLeftLength);
            if (0 > result)
            {
                Debug.Log("CSHead Decode failed!");
                Debug.Log(szBuffer);
                return -2;
            }
            sLeftLength = result;
            result = m_stHead.Decode(szBuffer, sLeftLength);
            if (0 > result)
            {
                Debug.Log("Head Decode failed!");
                Debug.Log(szBuffer);
                return -3;
            }

            // Packets whose ID modulo 100 is INSIDE_SERVER carry a NetMessageHead struct followed
            // by raw game data; both go to GameBaseManager.HandleData and -7 stops HandleData from
            // dispatching again.
            if (HandleGame_InSideMsg())
            {
                //解析内部游戏包头
                sLeftLength = result;
                int size = DataParse.GetStructLength<NetMessageHead>();
                byte[] head = new byte[size];
                Array.Copy(szBuffer, sLeftLength, head, 0, size);
                NetMessageHead mHead = DataParse.BytesToStruct<NetMessageHead>(head);
                sLeftLength += size;
                // The game payload is everything after the NetMessageHead up to the end of the
                // buffer; for a 200-byte buffer with the struct ending at offset 80, 120 bytes are
                // copied.
                int realLength = szBuffer.Length - sLeftLength;
                if (realLength < 0)
                {
                    return -6;
                }
                byte[] mysStructBBB = new byte[realLength];

                Array.Copy(szBuffer, sLeftLength, mysStructBBB, 0, realLength);

                if (null != GameManager.Instance.GameBaseManager)
                {
                    GameManager.Instance.GameBaseManager.HandleData(mHead, mysStructBBB);
                }
                return -7;
            }
            //先判断结构体的srcFE
            GameTypeID destID = GetMessageType(m_stHead.m_bSrcFE);

            //处理是否是游戏的消息
            if (destID != GameTypeID.NONE && (m_stHead.m_sMsgID != (int)E_MSG_ID.MSG_ID_HEART_BEAT))
            {
                // Game replies are built from the ID modulo 100, so 1203 and 2203 both map to body
                // ID 3 with the header's message type.
                int msgId = m_stHead.m_sMsgID % 100;
                m_stMsgPara = CMsgFactory.CreateNew(msgId, m_stHead.m_sMsgType);

            }
            else
            {
                m_stMsgPara = CMsgFactory.CreateNew(m_stHead.m_sMsgID, m_stHead.m_sMsgType);

            }
            // No body class for this ID and type pair gives -5, which HandleData treats as a drop.
            if (null == m_stMsgPara)
            {
                Debug.Log("msgpara  null   msgID:" + m_stHead.m_sMsgID + "   msgType:" + m_stHead.m_sMsgType);
                Debug.Log(szBuffer);
                return -5;
            }
            sLeftLength = result;
            result = m_stMsgPara.Decode(szBuffer, sLeftLength);
            // A -1 from the body's decoder means it has no custom decoder: the rest of the buffer
            // is converted into a new instance of the same type through DataParse.BytesToStruct,
            // and the returned value is that byte count, not an absolute offset.
            if (result == -1)
            {
                //如果没有解码成功就取代为结构体，反射获取解码
                byte[] datas = new byte[szBuffer.Length - sLeftLength];
                datas.Initialize();
                Array.Copy(szBuffer, sLeftLength, datas, 0, datas.Length);
                Type type = m_stMsgPara.GetType();
                m_stMsgPara = (IMsgPara)DataParse.BytesToStruct(datas, type);

                return datas.Length;
            }

            if (0 > result)
            {

                Debug.Log("Decode  failed!   msgID:" + m_stHead.m_sMsgID + "   msgType:" + m_stHead.m_sMsgType);
                Debug.Log(szBuffer);
                return -4;
            }
        }
        catch (Exception e)
        {
            Debug.Log("catch   msgID:" + m_stHead.m_sMsgID + "   msgType:" + m_stHead.m_sMsgType);
            Debug.LogError("数据解析错误" + e.ToString());
            Debug.Log(szBuffer);
        }
        sLeftLength = result;
        return sLeftLength;
    }

    #endregion

    /// <summary>
    /// 判断是 大厅 ，还是 游戏
    /// </summary>
    /// <param name="srcFE"></param>
    /// <returns></returns>
    private GameTypeID GetMessageType(ushort srcFE)
    {
        GameTypeID mGameType = GameTypeID.NONE;
        if (Enum.IsDefined(typeof(GameTypeID), (int)srcFE))
        {
            mGameType = (GameTypeID)srcFE;
        }
        return mGameType;
    }
    /// <summary>
    /// Routes a game-server reply by its ID modulo 100 to the matching GameManager method;
    /// EnterGame and ChooseDesk share one handler, PlayerList is accepted with no action, and
    /// unmatched values are ignored silently.
    /// </summary>
    public void HandleGame_PlatFormMsg()
    {
        int dstFE = m_stHead.m_sMsgID % 100;

        if (dstFE == (int)GameToPlatformType.GameLevel)
        {

            GameManager.Instance.HandlerGameLevel(m_stMsgPara);
        }
        else if (dstFE == (int)GameToPlatformType.RoomList)
        {

            GameManager.Instance.HandlerRoomList(m_stMsgPara);

        }
        else if (dstFE == (int)GameToPlatformType.LeaveDesk)
        {

            GameManager.Instance.HandlerLeaveRoom(m_stMsgPara);

        }
        else if (dstFE == (int)GameToPlatformType.DeskList)
        {

            GameManager.Instance.HandlerDeskList(m_stMsgPara);
        }
        else if (dstFE == (int)GameToPlatformType.EnterGame
            || dstFE == (int)GameToPlatformType.ChooseDesk)
        {

            GameManager.Instance.HandlerEnterGame(m_stMsgPara);
        }
        else if (dstFE == (int)GameToPlatformType.DELETE_PLAYERRLIST)
        {

            GameManager.Instance.LeaveGame(m_stMsgPara);
        }

        else if (dstFE == (int)GameToPlatformType.Response_EnterRoom)
        {
            GameManager.Instance.PlayerEnterRoom(m_stMsgPara);
        }

        else if (dstFE == (int)GameToPlatformType.Response_LeaveRoom)
        {
            GameManager.Instance.PlayerLeaveRoom(m_stMsgPara);
        }

        else if (dstFE == (int)GameToPlatformType.PlayerList)
        {

        }
        else if (dstFE == (int)GameToPlatformType.CheckGameState)
        {
            GameManager.Instance.CheckLastGameInfo(m_stMsgPara);
        }
    }

    /// <summary>
    /// True when the ID modulo 100 equals INSIDE_SERVER; Decode calls it right after decoding the
    /// message header.
    /// </summary>
    public bool HandleGame_InSideMsg()
    {
        bool back = false;
        int dstFE = m_stHead.m_sMsgID % 100;
        if (dstFE == (int)GameToPlatformType.INSIDE_SERVER)
        {
            back = true;

        }
        return back;
    }

    /// <summary>
    /// Sends a game command with only the NetMessageHead and no payload.
    /// </summary>
    public void SendData(int mainId, int assistantID)
    {
        SendData((byte[])null, mainId, assistantID);
    }

    /// <summary>
    /// Serializes a struct payload with DataParse.StructToBytes and sends it through the byte-array
    /// overload, returning its result.
    /// </summary>
    public int SendData<T>(T t, int mainId, int assistantID) where T : struct
    {
        byte[] tmpStr = DataParse.StructToBytes(t);
        return SendData(tmpStr, mainId, assistantID);

    }

    /// <summary>
    /// Builds an inside-game packet: CS header, message header routed by InitHead, a NetMessageHead
    /// with main and assistant IDs, then the optional payload; it returns the bytes sent or -1, -3
    /// or -4 on a header failure.
    /// </summary>
    public int SendData(byte[] mainMsg, int mainId, int assistantID)
    {
        if (null == s_stCSHead || null == m_stHead)
        {
            return -1;
        }

        // Game packets use a 4096-byte buffer, so header plus payload must fit in it.
        byte[] pSendBuffer = new byte[4096];
        if (null == pSendBuffer)
        {
            return -2;
        }
        int iSendLength = 0;
        int len = 0;
        if (null != mainMsg)
        {
            len = mainMsg.Length;
        }

        // 24 is added both to the total length and to dwMessageSize below, so the outer header and
        // the NetMessageHead agree; a 16-byte payload gives dwMessageSize 40.
        s_stCSHead.m_shTotalLength = (short)(s_stCSHead.GetLength() + m_stHead.GetLength() + len + 24);
        int result = s_stCSHead.Encode(pSendBuffer, iSendLength); //编码CS头


        // Unlike Encode, a zero result also counts as failure here.
        if (0 >= result)
        {
            return -3;
        }
        iSendLength = result;

        InitHead();
        result = m_stHead.Encode(pSendBuffer, iSendLength);  //编码head

        if (0 >= result)
        {
            return -4;
        }
        iSendLength = result;
        NetMessageHead netHead;
        netHead = new NetMessageHead();
        netHead.dwMessageSize = (uint)(24 + len);
        netHead.dwMainID = (uint)mainId;
        netHead.dwAssistantID = (uint)assistantID;
        byte[] mTmpB = DataParse.StructToBytes(netHead);
        Array.Copy(mTmpB, 0, pSendBuffer, iSendLength, mTmpB.Length);
        iSendLength += mTmpB.Length;
        if (0 < len)
        {
            Array.Copy(mainMsg, 0, pSendBuffer, iSendLength, len);
            iSendLength += len;
        }

        mNetSocket.SendMsg(pSendBuffer, iSendLength);

        return iSendLength;
    }


    /// <summary>
    /// Routes m_stHead to the current room and desk and sets the ID to bDstFE * 100 plus
    /// DataForServer, so that ID modulo 100 yields DataForServer; with bDstFE 12 the ID is 1200
    /// plus that value, as long as it is below 100.
    /// </summary>
    private void InitHead()
    {
        m_stHead.SetSrcDstID(GameManager.Instance.mEnterGameInfo.m_usRoomID, GameManager.Instance.mEnterGameInfo.m_usDeskIndex);
        m_stHead.m_sMsgType = 0;
        m_stHead.m_sMsgID = GameManager.Instance.CurrentRoomInfo.bDstFE * 100 + (ushort)GameToPlatformType.DataForServer;
        m_stHead.m_bDstFE = GameManager.Instance.CurrentRoomInfo.bDstFE;
    }

    #region 部分协议处理
    /// <summary>
    /// Lazily creates a GameObject named NetController with this component on first access.
    /// </summary>
    public static NetController Instance
    {
        get
        {
            if (myInstance == null)
            {
                GameObject obj = new GameObject("NetController");
                myInstance = obj.AddComponent<NetController>();
            }
            return myInstance;

        }
    }

    private static NetController myInstance;

    /// <summary>
    /// 请求登录
    /// </summary>
    /// <param name="account">账号</param>
    /// <param name="password">密码</param>
    /// <param name="nickName">昵称</param>
    public void LoginMsg(string account, string password, E_ACCOUNT_TYPE loginType, string nickName)
    {
        string macCard = string.Empty;
        macCard = SystemInfo.deviceUniqueIdentifier;
        Debug.Log("macCard  == " + macCard);
        // For an auto-login on a device that GlobleConst.IsSpecialIOSAccount flags, login waits
        // until the Key_DeviceUniqueIdentifier preference holds a value; the dialog opens the
        // recommend-code panel, and its completion calls LoginMsg again with the same arguments.
        if (GlobleConst.IsSpecialIOSAccount(macCard) && loginType == E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_AUTO)
        {
            string keyGuid = PlayerPrefs.GetString("Key_DeviceUniqueIdentifier", string.Empty);
            if (string.IsNullOrEmpty(keyGuid))
            {
                ShowBoxData showDataBox = new ShowBoxData()
                {
                    title = TextManager.GetTextByKey("WarmPrompt"),
                    message = TextManager.GetTextByKey("SystemNOOnlySignGOSetting"),
                    buttonYesName = TextManager.GetTextByKey("Sure"),
                    actionYes = delegate ()
                    {
                        
                        System.Action onComplete = delegate ()
                        {
                            LoginMsg(account, password, loginType, nickName);
                        };
                        System.Action<BaseUIPanel> callBack = delegate (BaseUIPanel uiPanel)
                        {
                            UIBankRecommendCode win = uiPanel as UIBankRecommendCode;
                            win.SetPanelData(onComplete, 2);
                        };
                        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.SetRecommendCode, callBack);
                    }
                };
                TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(showDataBox);

                return;
            }
        }

        // A nickname that is empty or contains the text <unknown> is replaced with a random name
        // from NameManager.
        if (string.IsNullOrEmpty(nickName) || nickName.Contains("<unknown>"))
        {
            nickName = TSingleton<NameManager>.Instance.GetRandomName();
        }
        GameManager.Instance.mLoginInfo.Init(account, password, loginType, nickName);
        // Recommend login maps the type into the 100 range using its last digit, so type 3 becomes
        // 103 and type 12 becomes 102; the value stored in mLoginInfo keeps the original type.
        if (GlobleConst.IsRecommentLogin)
        {
            loginType = (E_ACCOUNT_TYPE)((int)loginType % 10 + 100);
        }

        Debug.Log("account =="+account + " //loginType=="+loginType + "//nickName ==" + nickName );
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Login_Account_Ing"), 2, TextManager.GetTextByKey("Login_Account_Error"), null);
        CReqOpenLoginMsgPara loginMsg = CReqOpenLoginMsgPara.CreateNew();
        // InitUniqueIdentifier is called on the CS header before login; DisInitUniqueIndentifier
        // is called on success in HandleLoginMessage.
        s_stCSHead.InitUniqueIdentifier();
        loginMsg.m_unType = (int)loginType;
        string accountUser = account;
        UTF8Encoding utf8 = new UTF8Encoding();
        utf8.GetBytes(accountUser).CopyTo(loginMsg.m_szLoginName, 0);
        utf8.GetBytes(nickName).CopyTo(loginMsg.m_szNickName, 0);
        // The same timestamp goes into m_unCheckTime and into the password hash, so the server can
        // rebuild the hash; the plain password is not sent.
        int loginTime = CommonManager.DateTimeToStamp();
        loginMsg.m_unCheckTime = loginTime;
        string passwd = password;
        string passwdNew = CommonManager.GetMd5SDyLoginPasswd(passwd, loginTime, CommonManager.mLoginSalt);
        Encoding.Default.GetBytes(passwdNew).CopyTo(loginMsg.m_szLoginPasswd, 0);

        loginMsg.m_unAreaID = (ushort)ConfigInfo.AreaID;
        loginMsg.m_unAgentID = (ushort)ConfigInfo.WBFlag;
        loginMsg.m_usChannelID = (ushort)ConfigInfo.ChannelID;
        // The recommend code saved in preferences is sent in m_unTime; HandleLoginMessage deletes
        // it when the account does not exist.
        loginMsg.m_unTime = PlayerPrefs.GetInt("RecommendCode");

        byte[] osType = CommonManager.StringToByteArray("Android");
        loginMsg.m_ucDeviceOSTypeLen = (byte)osType.Length;
        osType.CopyTo(loginMsg.m_szDeviceOSType, 0);
        byte[] osVersion = CommonManager.StringToByteArray("Android6.0");
        loginMsg.m_ucDeviceOSVersionLen = (byte)osVersion.Length;
        osVersion.CopyTo(loginMsg.m_szDeviceOSVersion, 0);

        byte[] deviceModel = CommonManager.StringToByteArray("小米5");
        loginMsg.m_ucDeviceModelLen = (byte)deviceModel.Length;
        deviceModel.CopyTo(loginMsg.m_szDeviceModel, 0);

        byte[] country = CommonManager.StringToByteArray("中国");
        loginMsg.m_ucCountryLen = (byte)country.Length;
        country.CopyTo(loginMsg.m_szCountry, 0);

        byte[] provience = CommonManager.StringToByteArray("江西");
        loginMsg.m_ucProvienceLen = (byte)provience.Length;
        provience.CopyTo(loginMsg.m_szDeviceModel, 0);
        SendData(loginMsg);
    }
    /// <summary>
    /// Handles the login reply: a reconnect outside the login scene goes to
    /// HandleLoginMessage_ReLogin, a first login sets up the session and hall, and any failure
    /// shows the server's result code.
    /// </summary>
    public void HandleLoginMessage(IMsgPara msg)
    {
        CRspOpenLoginMsgPara loginMsg = (CRspOpenLoginMsgPara)msg;
        Debug.LogError("登录返回：" + loginMsg.m_sResultID + "  Uin " + loginMsg.m_unUin);
        Debuger.LogTip("IsShowTurnLuckyBoom=" + TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom);
        if (loginMsg.m_sResultID == 0)
        {//登录成功
            s_stCSHead.DisInitUniqueIndentifier();
            //是否是一个重新连接
            if (ReConnectNet.Instance != null && ReConnectNet.Instance.GetConnectState() && TSingleton<UIManager>.Instance.SceneType != UIPanelDefine.SceneType.Login)
            {
                Debug.LogError("收到登录平台返回消息");

                HandleLoginMessage_ReLogin(msg);
                GameManager.Instance.RequestGetUserMoney();
                return;
            }

            ConfigInfo.AreaID = loginMsg.m_usAreaID;
            ConfigInfo.WBFlag = loginMsg.m_usAgentID;

            // Reconnect, heartbeat and chat scripts are added only on a first login.
            GameManager.Instance.AddReConnectScript();
            GameManager.Instance.AddHeartBeatScript();
            GameManager.Instance.AddChatScript();
            TSingleton<User>.Instance.Initilize(loginMsg);
            Login login = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Login) as Login;
            if (null != login)
            {
                login.LoginBackAction();
            }

            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Login);
            GameManager.Instance.ShowGameHall();
            // Friend and mail paging start here, and the server login state is copied into the CS
            // header and saved so later packets carry it.
            BeginReqContact();
            BeginReqMailList();
            loginMsg.m_szLoginState.CopyTo(s_stCSHead.m_szLoginState, 0);
            CommonManager.SaveLoginState(s_stCSHead.m_szLoginState);
            s_stCSHead.m_uiUin = (uint)loginMsg.m_unUin;
            // With the turntable enabled, ReqDailyCJOperation is sent here and the reply handler
            // may show the bind-account prompt; otherwise that prompt is shown at once.
            if (ConfigInfo.IsShowTurnTable)
            {
                ReqDailyCJOperation();
            }
            else
            {
                GameManager.Instance.ShowPromptBindAccount();
            }

            if (TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom)
            {
                if (TSingleton<User>.Instance != null && TSingleton<User>.Instance.UserInfo != null)
                {
                    ReqGetUserMoney(TSingleton<User>.Instance.UserInfo.uiUserID);
                }
                ReqQueryAccountType();
            }

            ChatController.Instance.ChatHeartInit();
            ChatController.Instance.ConnectNetWork();
            StartCoroutine(GetShareData());
            // After the hall is shown, a saved game seat from the login reply triggers a state
            // check with that game server.
            CheckPlayingState(loginMsg);
            GameManager.Instance.GetExperienceTime();
        }
        else
        {
            // Result -102 deletes the saved recommend code before the server message is shown.
            if (loginMsg.m_sResultID == -102)
            {//账号不存在
                PlayerPrefs.DeleteKey("RecommendCode");
            }
            GameManager.Instance.ServerBackPrompt(loginMsg.m_sResultID);
        }
    }

    /// <summary>
    ///  检查  用户玩状态
    /// </summary>
    public void CheckPlayingState(CRspOpenLoginMsgPara msgpaa)
    {

        if (msgpaa.m_usGameID == 0)
        {
            Debug.Log("没有保存上次再玩状态");
            return;
        }



        CReqCheckUserPlayingMsgPara checkData = new CReqCheckUserPlayingMsgPara();
        checkData.m_unUin = (uint)TSingleton<User>.Instance.UserInfo.uiUserID;
        checkData.m_unGameID = msgpaa.m_usGameID;
        checkData.m_unRoomID = msgpaa.m_usRoomID;
        checkData.m_unDeskIndex = msgpaa.m_usDeskIndex;
        checkData.m_unDeskStation = msgpaa.m_usDeskStation;
        // CurrentRoomInfo receives the game, room and FE from the saved seat; the FE is the raw
        // game ID cast to byte.
        GameManager.Instance.CurrentRoomInfo.uNameID = (uint)CommonManager.GameIDChange(checkData.m_unGameID);
        GameManager.Instance.CurrentRoomInfo.uRoomID = checkData.m_unRoomID;
        GameManager.Instance.CurrentRoomInfo.bDstFE = (byte)checkData.m_unGameID;


        checkData.SetDstFE(checkData.m_unGameID);
        checkData.SetMsgID(CommonManager.GetMessageID(checkData.m_unGameID, EnterGameMsgType.ChECk_GAME_STATE));
        m_stHead.SetSrcDstID(checkData.m_unRoomID, checkData.m_unDeskIndex);
        m_stHead.SetSrcFE_ID(checkData.m_unGameID);
        SendData(checkData);
    }

    /// <summary>
    /// 请求获取分享数据
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetShareData()
    {

        List<Parameter> param = new List<Parameter>();

        param.Add(new Parameter("areaid", ConfigInfo.AreaID.ToString()));
        param.Add(new Parameter("agentid", ConfigInfo.WBFlag.ToString()));
        param.Add(new Parameter("itime", CommonManager.DateTimeToStamp() + string.Empty));
        // The code parameter is a check value that CommonManager.GenMd5CheckCode builds from the
        // area ID and a fresh timestamp.
        param.Add(new Parameter("code", CommonManager.GenMd5CheckCode((uint)ConfigInfo.AreaID, CommonManager.DateTimeToStamp(), "our-secret") + string.Empty));
        Debug.Log("ConfigInfo.WEB_SERVICE_URL   ==  " + ConfigInfo.WEB_SERVICE_URL);
        string webStr = ConfigInfo.WEB_SERVICE_URL;
        // The API path is formed by removing Pay/ from the configured web service URL, then spaces
        // are stripped from the full URL.
        webStr = webStr.Replace("Pay/", string.Empty);
        string webUrl = webStr + "API/get_extend_link/" + ParameterUtils.GetParamesQuery_SyveTix(param);

        Debug.Log("获取分享链接:" + webUrl);
        webUrl = webUrl.Replace(" ", string.Empty);

        WWW www = new WWW(webUrl);

        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("获取分享链接，网络错误");
        }
        else
        {
            try
            {
                string dataStr = www.text;
                Debug.Log("dataStr:" + dataStr);
                JsonData jd = JsonMapper.ToObject(dataStr);
                string code = jd["retcode"].ToString();
                string msg = jd["msg"].ToString();

                Debug.Log("  @@@@@@@@@ dataStr:" + dataStr + "code == " + code + "  list==");
                if (code.Equals("0") && msg.Equals("success"))
                {
                    JsonData titleData = jd["title"];
                    JsonData textData = jd["desc"];
                    JsonData imageData = jd["imglink"];
                    JsonData webUrlData = jd["weblink"];

                    // A missing JSON field leaves the matching ConfigInfo value empty.
                    ConfigInfo.title = titleData != null ? titleData.ToString() : string.Empty;
                    ConfigInfo.shareText = textData != null ? textData.ToString() : string.Empty;
                    ConfigInfo.imageUrl = imageData != null ? imageData.ToString() : string.Empty;
                    ConfigInfo.webUrl = webUrlData != null ? webUrlData.ToString() : string.Empty;

                }
                else
                {
                    Debug.Log("获取分享链接，不成功");
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("获取分享链接 Error " + ex.Message);
            }

        }
    }

    /// <summary>
    /// Completes a reconnect login: in the hall it resets the reconnect state, in a game it resends
    /// the game login, and on success user data and login state are restored as in a first login.
    /// </summary>
    public void HandleLoginMessage_ReLogin(IMsgPara msg)
    {
        CRspOpenLoginMsgPara loginMsg = (CRspOpenLoginMsgPara)msg;
        Debug.LogError("重新连接登录，消息返回：" + loginMsg.m_sResultID + "重新连接登录，返回的Uin：" + loginMsg.m_unUin + "///时间戳:" + CommonManager.DateTimeToStamp());
        if (loginMsg.m_sResultID == 0)
        {//登录成功
            if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Hall)
            {
                ReConnectNet.Instance.ReSetState();
            }
            else if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
            {
                ReConnectNet.Instance.SendLoginGameMessage();
            }
            TSingleton<User>.Instance.Initilize(loginMsg);
            loginMsg.m_szLoginState.CopyTo(s_stCSHead.m_szLoginState, 0);
            CommonManager.SaveLoginState(s_stCSHead.m_szLoginState);
        }
        else
        {
            Debug.LogError("重新连接登录，失败：");
            GameManager.Instance.ServerBackPrompt(loginMsg.m_sResultID, null);
        }
    }


    /// <summary>
    /// 请求每日抽奖
    /// </summary>
    public void ReqDailyCJOperation()
    {
        CReqDailyCJMsgPara reqMsg = new CReqDailyCJMsgPara();
        reqMsg.m_unTime = CommonManager.DateTimeToStamp();
        SendData(reqMsg);
    }


    /// <summary>
    /// 每日抽奖返回响应
    /// </summary>
    public void RspDailyCJOperation(IMsgPara msg)
    {
        CRspDailyCJMsgPara rswMsg = (CRspDailyCJMsgPara)msg;


        if (rswMsg.m_sResultId == 0)
        {
            switch (rswMsg.m_iLotteryResult)
            { 
                case 0:
                    Debuger.LogTip("CJ_Opera_Tip_No=" + TextManager.GetTextByKey("CJ_Opera_Tip_No"));
                    GameManager.Instance.ShowPromptBindAccount();
                    break;
                case 1:
                    // The panel is opened only if not already showing, and the list is filled in
                    // the callback once it loads.
                    if (!TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_CJ))
                    {
                        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_CJ, delegate (BaseUIPanel pnl)
                        {
                            UIHallCJ rswrswpanel = pnl as UIHallCJ;
                            if (rswrswpanel != null)
                            {
                                List<TagDWRouletteInfo> cjlist = new List<TagDWRouletteInfo>();
                                // Awards are read from positions 0 to m_iAwardCount - 1 and
                                // numbered from 1 in iRewardIndex; null entries are skipped, and
                                // amounts pass through GoldRateSToC.
                                for (int i = 1; i <= rswMsg.m_iAwardCount; i++)
                                {
                                    CRspDailyCJMsgPara.TAwardInfo info = rswMsg.m_AwardList[i - 1];
                                    if (info != null)
                                    {
                                        TagDWRouletteInfo tag = new TagDWRouletteInfo()
                                        {
                                            iGameMoeny = CommonManager.GoldRateSToC(info.m_un64Amount),
                                            iRewardIndex = i,
                                            iUIIndex = info.m_iAwardId,
                                            Note = CommonManager.ByteArrayToStringNoEmpty(info.m_szAwardDesc)
                                        };
                                        cjlist.Add(tag);
                                    }
                                }

                                rswrswpanel.UpdateCJList(cjlist, rswMsg.m_iAwardId);
                            }
                        });
                    }
                    break;
                case 2:
                    Debuger.LogTip("CJ_Opera_Tip_Done=" + TextManager.GetTextByKey("CJ_Opera_Tip_Done"));
                    GameManager.Instance.ShowPromptBindAccount();
                    break;
                default:
                    break;

            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rswMsg.m_sResultId);
        }
    }


    /// <summary>
    /// 请求中奖纪录
    /// </summary>
    public void ReqDailyCJResultOperation()
    {
        Debuger.LogTip("=>ReqDailyCJResultOperation");
        CReqDailyCJResultMsgPara reqMsg = new CReqDailyCJResultMsgPara();
        reqMsg.m_unTime = CommonManager.DateTimeToStamp();
        SendData(reqMsg);
    }


    /// <summary>
    /// 每日抽奖返回响应
    /// </summary>
    public void RspDailyCJResultOperation(IMsgPara msg)
    {
        CRspDailyCJResultMsgPara rswMsg = (CRspDailyCJResultMsgPara)msg;

        Debuger.LogTip("=>RspDailyCJResultOperation 结果下标 message.m_sResultId=" + rswMsg.m_sResultId);
        if (rswMsg.m_sResultId == 0)
        {
            if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_CJ))
            {
                UIHallCJ rswpanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_CJ) as UIHallCJ;
                if (rswpanel != null)
                {
                    rswpanel.SetCJResult(string.Empty);
                }
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rswMsg.m_sResultId);
        }
    }

    /// <summary>
    /// Sends several profile fields at once: the field bits are ORed together and the values are
    /// joined with commas in the dictionary's key order, so values a and b give a,b; null or empty
    /// input sends nothing.
    /// </summary>
    public void ReqUpdateUserInfo(Dictionary<E_ACCOUNT_TABLE_FIELD_BIT, string> valDic)
    {
        if (valDic == null || valDic.Count == 0)
        {
            return;
        }
        CReqUpdatePlayerInfoMsgPara reqMsg = new CReqUpdatePlayerInfoMsgPara();
        int fieldType = 0;
        string val = string.Empty;
        int count = 0;
        foreach (E_ACCOUNT_TABLE_FIELD_BIT fieldItem in valDic.Keys)
        {
            fieldType |= (int)fieldItem;
            if (count == 0)
            {
                val += valDic[fieldItem];
            }
            else
            {
                val += ("," + valDic[fieldItem]);
            }
            ++count;
        }
        byte[] strByte = System.Text.Encoding.UTF8.GetBytes(val);
        reqMsg.m_unUIN = TSingleton<User>.Instance.UserInfo.uiUserID;
        reqMsg.m_unTime = CommonManager.DateTimeToStamp();
        reqMsg.m_unFieldTypeBits = fieldType;
        reqMsg.m_usInfoLen = (short)strByte.Length;
        strByte.CopyTo(reqMsg.m_szInfo, 0);
        SendData(reqMsg);
    }

    /// <summary>
    /// Single-field form of the update: the value is sent as UTF-8 with its byte length.
    /// </summary>
    public void ReqUpdateUserInfo(E_ACCOUNT_TABLE_FIELD_BIT type, string strVal)
    {
        CReqUpdatePlayerInfoMsgPara reqMsg = new CReqUpdatePlayerInfoMsgPara();
        byte[] strByte = System.Text.Encoding.UTF8.GetBytes(strVal);
        reqMsg.m_unUIN = TSingleton<User>.Instance.UserInfo.uiUserID;
        reqMsg.m_unTime = CommonManager.DateTimeToStamp();
        reqMsg.m_unFieldTypeBits = (int)type;
        reqMsg.m_usInfoLen = (short)strByte.Length;
        strByte.CopyTo(reqMsg.m_szInfo, 0);
        SendData(reqMsg);
    }

    /// <summary>
    /// On success it shows a note and applies the returned fields, bits and raw info to the local
    /// User.
    /// </summary>
    public void ResUpdateUserInfo(IMsgPara msg)
    {
        CRspUpdatePlayerInfoMsgPara rspMsg = (CRspUpdatePlayerInfoMsgPara)msg;
        if (rspMsg.sResultID == 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("UserInfo_Modify_Success"), 0.5f);
            TSingleton<User>.Instance.UpdateUserInfo(rspMsg.m_unFieldTypeBits, rspMsg.m_szInfo, rspMsg.m_usInfoLen);
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rspMsg.sResultID, null);
        }
    }


    /// <summary>
    /// Requests a ranking list for the given data type, money type and count, tagged with the agent
    /// ID.
    /// </summary>
    public void ReqUserRank(byte m_ucDataType, byte m_ucMoneyType, short m_usReqUserCount)
    {

        CReqQueryRechargeListPara reqMsg = new CReqQueryRechargeListPara();
        reqMsg.m_unUIN = TSingleton<User>.Instance.UserInfo.uiUserID;
        reqMsg.m_usAgentId = (ushort)ConfigInfo.WBFlag;
        reqMsg.m_ucDataType = m_ucDataType;
        reqMsg.m_ucMoneyType = m_ucMoneyType;
        reqMsg.m_usReqUserCount = m_usReqUserCount;
        SendData(reqMsg);
    }

    /// <summary>
    /// Fills the rank panel if it exists; the result is cast to short before the error prompt.
    /// </summary>
    public void ResUserRank(IMsgPara msg)
    {

        CRspQueryRechargeListPara rspMsg = (CRspQueryRechargeListPara)msg;
        if (rspMsg.m_sResult == 0)
        {
            UIRankPanel rankPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Rank) as UIRankPanel;
            if (null != rankPanel)
            {

                rankPanel.SetPanelData(rspMsg.m_RspUserList);
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt((short)rspMsg.m_sResult, null);
        }
    }


    /// <summary>
    /// Sends a friend operation of the given type from one UIN to another.
    /// </summary>
    public void ReqFriendOperation(int m_unSrcUIN, int m_unDstUIN, byte m_ucType)
    {
        CReqAddFriendMsgPara reqMsg = new CReqAddFriendMsgPara();
        reqMsg.m_unSrcUIN = m_unSrcUIN;
        reqMsg.m_unDstUIN = m_unDstUIN;
        reqMsg.m_unTime = (int)DateTime.Now.Ticks;
        reqMsg.m_ucType = m_ucType;
        SendData(reqMsg);
    }

    /// <summary>
    /// Type 2 with result 0 removes the friend from the panel; result 1 only logs, 3, 4 and 5 drop
    /// the pending temp friend and show a note, and other codes are ignored.
    /// </summary>
    public void ResFriendOperation(IMsgPara msg)
    {
        CRspAddFriendMsgPara rspMsg = (CRspAddFriendMsgPara)msg;
        if (rspMsg.m_sResultId == 0)
        {
            if (rspMsg.m_ucType == 2)
            {
                Debug.Log("删除好友成功");
                UIFriendPanel friendPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend) as UIFriendPanel;
                if (null != friendPanel)
                {
                    friendPanel.DeleteFriendOperation(rspMsg.m_unDstUIN);
                }

            }
        }
        else if (rspMsg.m_sResultId == 1)
        {
            Debug.Log("添加好友等待对方确认中");
        }
        else if (rspMsg.m_sResultId == 3)
        {
            TSingleton<User>.Instance.RemoveTempFriendList(rspMsg.m_unDstUIN);
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("System_Error"), 0.5f);
        }
        else if (rspMsg.m_sResultId == 4)
        {
            TSingleton<User>.Instance.RemoveTempFriendList(rspMsg.m_unDstUIN);
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Can_Not_Add_Friend_Self"), 0.5f);
        }
        else if (rspMsg.m_sResultId == 5)
        {
            TSingleton<User>.Instance.RemoveTempFriendList(rspMsg.m_unDstUIN);
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Have_Be_Friend"), 0.5f);
        }
    }

    /// <summary>
    /// 请求 批量删除好友
    /// </summary>
    /// <param name="m_unRequestUIN"></param>
    /// <param name="m_unDstUINCount"></param>
    /// <param name="m_DstUINLIst"></param>
    public void ReqDeleteFriend(int m_unRequestUIN, int m_unDstUINCount, int[] m_DstUINLIst)
    {
        CReqDeleteFriendMsgPara reqMsg = new CReqDeleteFriendMsgPara();
        reqMsg.m_unRequestUIN = m_unRequestUIN;
        reqMsg.m_unDstUINCount = m_unDstUINCount;
        reqMsg.m_DstUINLIst = m_DstUINLIst;
        SendData(reqMsg);
    }

    /// <summary>
    /// 响应 批量删除好友
    /// </summary>
    /// <param name="msg"></param>
    public void ResDeleteFriend(IMsgPara msg)
    {
        CRspDeleteFriendMsgPara rspMsg = (CRspDeleteFriendMsgPara)msg;
        if (rspMsg.sResultId == 0)
        {
            UIFriendPanel friendPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend) as UIFriendPanel;
            if (null != friendPanel)
            {
                friendPanel.DeleteFriendOperation(rspMsg.m_DstUINLIst);
            }

        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rspMsg.sResultId, null);
        }

    }

    /// <summary>
    /// 响应 服务器通知客户端你被别人删除好友
    /// </summary>
    /// <param name="msg"></param>
    public void NotifyDeteleFriend(IMsgPara msg)
    {
        CDeleteFriendNotifyMsgPara rspMsg = (CDeleteFriendNotifyMsgPara)msg;
        UIFriendPanel friendPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend) as UIFriendPanel;
        if (null != friendPanel)
        {
            friendPanel.DeleteFriendOperation(rspMsg.m_unOppositeUIN);
        }

        if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Rank))
        {
            UIRankPanel rankPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Rank) as UIRankPanel;
            if (null != rankPanel)
            {
                rankPanel.UpdateFriendRequest(rspMsg.m_unOppositeUIN, UserRelationType.Stranger);
            }
        }
    }


    /// <summary>
    /// Sends the reply to a friend request between the two UINs.
    /// </summary>
    public void ReqMakeSureFriend(int m_unRequestUIN, int m_unResponseUIN, byte m_ucReply)
    {
        CReqMakeSureFriend reqMsg = new CReqMakeSureFriend();
        reqMsg.m_unRequestUIN = m_unRequestUIN;
        reqMsg.m_unResponseUIN = m_unResponseUIN;
        reqMsg.m_ucReply = m_ucReply;
        SendData(reqMsg);
    }

    /// <summary>
    /// 响应 服务器发送给添加的好友，通知对方添加好友方的信息
    /// </summary>
    /// <param name="msg"></param>
    public void ResMakeSureFriend(IMsgPara msg)
    {
        CRspMakeSureFriend rspMsg = (CRspMakeSureFriend)msg;
        if (null != rspMsg)
        {
            UIFriendPanel friendPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend) as UIFriendPanel;
            if (null != friendPanel)
            {
                TUserInfo[] requestList = { rspMsg.m_ReqUserInfo };
                friendPanel.CreateFriendRequestList(requestList);
            }
        }
    }

    /// <summary>
    /// 响应 通知添加好友结果返回
    /// </summary>
    /// <param name="msg"></param>
    public void ResNotifyMakeFriendResult(IMsgPara msg)
    {
        CRspNotifyMakeFriendResult rspMsg = (CRspNotifyMakeFriendResult)msg;
        TUserInfo opposite = rspMsg.m_stOppositeUserInfo;

        if (rspMsg.m_sResultId == 0)
        {

            if (rspMsg.m_ucYourRole == 1 || rspMsg.m_ucYourRole == 2)
            {
                // The contact entry is created only when AddFriendList returns true.
                var isExist = TSingleton<User>.Instance.AddFriendList(opposite);
                if (isExist)
                {
                    UIFriendPanel friendPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend) as UIFriendPanel;
                    if (null != friendPanel)
                    {
                        TUserInfo[] requestList = { opposite };
                        friendPanel.CreateContactList(requestList);
                    }
                }
                TSingleton<User>.Instance.RemoveTempFriendList(opposite);
                if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Rank))
                {
                    UIRankPanel rankPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Rank) as UIRankPanel;
                    if (null != rankPanel)
                    {
                        rankPanel.UpdateFriendRequest(opposite, UserRelationType.Friend);
                    }
                }
            }
            Debug.Log("添加成功");
        }
        else if (rspMsg.m_sResultId == 2)
        {
            Debug.Log("对方拒绝被添加");
            if (rspMsg.m_ucYourRole == 1)
            {
                TSingleton<User>.Instance.RemoveTempFriendList(opposite);
                if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Rank))
                {
                    UIRankPanel rankPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Rank) as UIRankPanel;
                    if (null != rankPanel)
                    {
                        rankPanel.UpdateFriendRequest(opposite, UserRelationType.Stranger);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 请求 好友列表
    /// </summary>
    public void BeginReqContact()
    {
        mReqFriendListIndex = 1;
        mReqFriendCount = 0;
        this.ReqFriendList(TSingleton<User>.Instance.UserInfo.uiUserID, mReqFriendListIndex++, 32);
    }
    private int mReqFriendCount = 0;
    public void ReqFriendList(int m_unUIN, short m_usIndex, short m_usCount)
    {
        CReqFriendListMsgPara reqMsg = new CReqFriendListMsgPara();
        reqMsg.m_unUIN = m_unUIN;
        reqMsg.m_usIndex = m_usIndex;
        reqMsg.m_usCount = m_usCount;
        SendData(reqMsg);
    }

    /// <summary>
    /// 响应 请求好友列表
    /// </summary>
    /// <param name="msg"></param>
    public void ResFriendList(IMsgPara msg)
    {
        // Adds this page's count and requests the next page while the sum is below the total; with
        // 70 friends the pages return 32, 32 and 6, and the third reply marks the list complete.
        CRspFriendListMsgPara rspMsg = (CRspFriendListMsgPara)msg;
        if (rspMsg.m_sResultId == 0)
        {
            mReqFriendCount += rspMsg.m_usThisReturnNum;
            bool isReqComplete = false;
            if (mReqFriendCount < rspMsg.m_usTotalFriendNum)
            {
                ReqFriendList(TSingleton<User>.Instance.UserInfo.uiUserID, mReqFriendListIndex++, 32);
            }
            else
            {
                isReqComplete = true;
            }
            for (int i = 0; i < rspMsg.m_FriendInfoList.Length; i++)
            {
                // Entries are added to User even when the panel is closed, so the list is ready
                // when it opens.
                bool isExist = TSingleton<User>.Instance.AddFriendList(rspMsg.m_FriendInfoList[i]);
            }

            UIFriendPanel friendPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend) as UIFriendPanel;
            if (null != friendPanel && friendPanel.IsVisible())
            {
                friendPanel.CreateContactList(rspMsg.m_FriendInfoList, rspMsg.m_usTotalFriendNum, isReqComplete);
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rspMsg.m_sResultId, null);
        }
    }


    /// <summary>
    /// 响应 好友通知下线
    /// </summary>
    /// <param name="msg"></param>
    public void NotifyFriendOffLine(IMsgPara msg)
    {
        CReqNotifyFriendOffline reqMsg = (CReqNotifyFriendOffline)msg;
        UIFriendPanel friendPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend) as UIFriendPanel;
        if (null != friendPanel)
        {
            friendPanel.UpdateFriendState(reqMsg.m_unOfflineFriendUIN, (byte)(UserOnlineState.offline));
        }
    }





    /// <summary>
    /// Starts the notice paging at page 1 with 10 entries per page.
    /// </summary>
    public void BeginReqNotifyMsg()
    {
        mReqNotifyIndex = 1;
        mReqNotifyCount = 0;
        Instance.ReqNotifyNotificationMsg(TSingleton<User>.Instance.UserInfo.uiUserID, mReqNotifyIndex++, 10);
    }
    private short mReqNotifyCount = 0;
    public void ReqNotifyNotificationMsg(int m_unUIN, short m_usThisReqStartIndex, short m_usThisReqCount)
    {
        CReqNotifyNotificationMsgPara reqMsg = new CReqNotifyNotificationMsgPara();
        reqMsg.m_unUIN = m_unUIN;
        reqMsg.m_usThisReqStartIndex = m_usThisReqStartIndex;
        reqMsg.m_usThisReqCount = m_usThisReqCount;
        SendData(reqMsg);
    }

    /// <summary>
    /// 响应 请求公告信息
    /// </summary>
    /// <param name="msg"></param>
    public void ResNotifyNotificationMsg(IMsgPara msg)
    {
        CRspNotifyNotificationMsgPara rspMsg = (CRspNotifyNotificationMsgPara)msg;
        if (rspMsg.m_sResultId == 0)
        {
            for (int i = 0; i < rspMsg.m_NotificationList.Length; i++)
            {
                TSingleton<NotifyManager>.Instance.AddNotifyList(rspMsg.m_NotificationList[i]);
            }
            mReqNotifyCount += rspMsg.m_usThisReturnNum;
            if (mReqNotifyCount < rspMsg.m_usTotal)
            {
                ReqNotifyNotificationMsg(TSingleton<User>.Instance.UserInfo.uiUserID, mReqNotifyIndex++, 10);
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rspMsg.m_sResultId, null);
        }
    }

    /// <summary>
    /// 响应 服务器广播公告
    /// </summary>
    /// <param name="msg"></param>
    public void NotifyNotificationMsg(IMsgPara msg)
    {

        CNotifyNotificationMsg rspMsg = (CNotifyNotificationMsg)msg;
        TSingleton<NotifyManager>.Instance.AddNotifyList(rspMsg.m_NotificationInfo);
    }


    /// <summary>
    /// Starts the mail paging at page 1, 10 entries per page, mail type 1, for a 15-day range.
    /// </summary>
    public void BeginReqMailList()
    {
        mReqMailIndex = 1;
        mReqMailCount = 0;
        this.ReqMailList(TSingleton<User>.Instance.UserInfo.uiUserID, (short)TSingleton<User>.Instance.UserInfo.uAreaID, 1, (short)15/*近天15*/, mReqMailIndex++, 10);
    }
    private int mReqMailCount = 0;
    public void ReqMailList(int m_unUIN, short areaID, byte m_ucEmailType, short m_usDayRange, short m_usThisReqStartIndex, short m_usThisReqCount)
    {
        CReqQueryEmailMsgPara reqMsg = new CReqQueryEmailMsgPara();

        reqMsg.m_unUIN = m_unUIN;
        reqMsg.m_usAreaId = areaID;
        reqMsg.m_ucEmailType = m_ucEmailType;
        reqMsg.m_usDayRange = m_usDayRange;
        reqMsg.m_usThisReqStartIndex = m_usThisReqStartIndex;
        reqMsg.m_usThisReqCount = m_usThisReqCount;
        SendData(reqMsg);
    }

    /// <summary>
    /// 响应 请求邮件列表
    /// </summary>
    /// <param name="msg"></param>
    public void ResMailList(IMsgPara msg)
    {
        CRspQueryEmailMsgPara rspMsg = (CRspQueryEmailMsgPara)msg;
        if (rspMsg.m_sResultId == 0)
        {
            mReqMailCount += rspMsg.m_usThisReturnNum;
            if (mReqMailCount < rspMsg.m_unTotal)
            {
                ReqMailList(TSingleton<User>.Instance.UserInfo.uiUserID, (short)TSingleton<User>.Instance.UserInfo.uAreaID, 1, (short)15/*近天15*/, mReqMailIndex++, 10);
            }
            if (rspMsg.m_unTotal > 0)
            {
                UIMailPanel mailPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Mail) as UIMailPanel;
                if (null != mailPanel)
                {
                    mailPanel.CreateMailList(rspMsg.m_UserEmailList);
                }
            }
            if (mReqMailCount >= rspMsg.m_unTotal)
            {
                TSingleton<MailManager>.Instance.GetNewMailCount();
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rspMsg.m_sResultId, null);
        }
    }

    /// <summary>
    /// Acknowledges a broadcast mail to the server with the user and mail ID.
    /// </summary>
    public void ResNotifyEmailMsgPara(int m_unUIN, int m_unEmailId)
    {
        CRspNotifyEmailMsgPara reqMsg = new CRspNotifyEmailMsgPara();
        reqMsg.m_unUIN = m_unUIN;
        reqMsg.m_unEmailId = m_unEmailId;
        SendData(reqMsg);
    }


    /// <summary>
    /// 响应 服务器广播邮件
    /// </summary>
    /// <param name="msg"></param>
    public void ResNotifyEmailMsgPara(IMsgPara msg)
    {

        CNotifyEmailMsgPara rspMsg = (CNotifyEmailMsgPara)msg;
        this.ResNotifyEmailMsgPara(TSingleton<User>.Instance.UserInfo.uiUserID, rspMsg.m_MailInfo.m_unEmailId);

        UIMailPanel mailPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Mail) as UIMailPanel;
        if (null != mailPanel)
        {
            mailPanel.AddOneMail(rspMsg.m_MailInfo);
        }

    }

    /// <summary>
    /// 请求 获取邮件详细信息
    /// </summary>
    /// <param name="m_unUIN"></param>
    /// <param name="m_unEmailId"></param>
    public void ReqGetEmailDetail(int m_unUIN, short m_areaID, int m_unEmailId)
    {
        CReqGetEmailDetailMsgPara reqMsg = new CReqGetEmailDetailMsgPara();
        reqMsg.m_unUIN = m_unUIN;
        reqMsg.m_areaID = m_areaID;
        reqMsg.m_unEmailId = m_unEmailId;
        SendData(reqMsg);
    }

    /// <summary>
    /// 响应 查询邮件的详细信息
    /// </summary>
    /// <param name="msg"></param>
    public void ResGetEmailDetail(IMsgPara msg)
    {
        CRspGetEmailDetailMsgPara rspMsg = (CRspGetEmailDetailMsgPara)msg;
        if (rspMsg.m_sResultId == 0)
        {
            UIMailPanel mailPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Mail) as UIMailPanel;
            if (null != mailPanel)
            {
                rspMsg.m_EmailDetailInfo.m_ucEmailStatus = 1;
                mailPanel.UpdateMail(rspMsg.m_EmailDetailInfo);
                mailPanel.OpenMailDetail(rspMsg.m_EmailDetailInfo);
            }
        }
        else
        {
            if (rspMsg.m_sResultId == -70)
            {
                UIMailPanel mailPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Mail) as UIMailPanel;
                mailPanel.DeleteCurrentGrid();
            }
            GameManager.Instance.ServerBackPrompt(rspMsg.m_sResultId, null);
        }
    }


    /// <summary>
    /// 请求 通过关键字查找玩家
    /// </summary>
    /// <param name="m_unQueryType">1 表示根据UIN查找玩家, 2 表示通过昵称查找玩家</param>
    /// <param name="searchKey">查找的关键字UIN或昵称</param>
    /// <param name="m_unPageIndex">页码</param>
    /// <param name="m_unPageSize">每页数据大小</param>
    public void ReqSearchFriend(int m_unQueryType, string searchKey, int m_unPageIndex, int m_unPageSize)
    {
        CReqFuzzyQueryUserInfo reqMsg = new CReqFuzzyQueryUserInfo();
        reqMsg.m_unQueryType = m_unQueryType;
        byte[] strByte = System.Text.Encoding.UTF8.GetBytes(searchKey);
        strByte.CopyTo(reqMsg.m_szQueryCondition, 0);
        reqMsg.m_unPageIndex = m_unPageIndex;
        reqMsg.m_unPageSize = m_unPageSize;
        SendData(reqMsg);
    }

    /// <summary>
    /// 响应 查询好友信息
    /// </summary>
    /// <param name="msg"></param>
    public void RspSearchFriend(IMsgPara msg)
    {

        CRspFuzzyQueryUserInfo rspMsg = (CRspFuzzyQueryUserInfo)msg;
        if (rspMsg.m_sResultId == 0)
        {
            UIFriendPanel friendPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend) as UIFriendPanel;
            if (null != friendPanel)
            {
                friendPanel.CreateFriendSearchList(rspMsg.m_UserList, rspMsg.m_unThisReturnCount, rspMsg.m_unTotal);
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rspMsg.m_sResultId, null);
        }
    }




    /// <summary>
    /// 请求 房间等级
    /// </summary>
    public void GetRoomLevel(uint gameID, bool isPrompt = true)
    {
        if (isPrompt)
        {
            TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_Enter_Room"), 2, TextManager.GetTextByKey("Enter_Room_Failure"), null);
        }
        GameManager.Instance.CurrentGameID = gameID;
        CReqGetGameLevelMsgPara reqMsg = new CReqGetGameLevelMsgPara();
        short newGameID = (short)CommonManager.GameIDChange(gameID);
        reqMsg.m_uGameID = newGameID;
        reqMsg.SetDstFE(newGameID);
        reqMsg.SetMsgID(CommonManager.GetMessageID(newGameID, EnterGameMsgType.GET_ROOM_LEVEL));
        Instance.m_stHead.SetSrcFE_ID((ushort)newGameID);
        m_stHead.SetSrcDstID(1, 1);
        SendData(reqMsg);
    }


    /// <summary>
    /// Requests rooms of a game; the wait panel is shown with -1 and no failure text, and the game
    /// ID serves both as FE and in the message ID.
    /// </summary>
    public void ReqRoomList(int gameid, int roomCount, int roomIndex)
    {
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Information_To_Room"), -1, string.Empty, null);

        CReqGetRoomListMsgPara reqMsg = new CReqGetRoomListMsgPara();
        reqMsg.m_usGameID = (ushort)gameid;
        reqMsg.m_usRoomCount = (ushort)roomCount;
        reqMsg.m_usRoomIndex = (ushort)roomIndex;

        reqMsg.SetDstFE(gameid);

        reqMsg.SetMsgID(CommonManager.GetMessageID(gameid, EnterGameMsgType.GET_ROOM_LIST));
        m_stHead.SetSrcFE_ID((ushort)gameid);
        SendData(reqMsg);

    }



    /// <summary>
    /// Leaves a room: the header is routed to the room with desk 0 and to the game FE.
    /// </summary>
    public void ReqLogoutRoom(int uin, short gameID, short roomID)
    {
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("LeaveGameRoom"), 2, TextManager.GetTextByKey("LeaveGameRoom_Errom"), null);

        CReqLogoutRoomPara reqMsg = new CReqLogoutRoomPara();
        reqMsg.m_unUin = uin;
        reqMsg.m_usGameID = gameID;
        reqMsg.m_usRoomID = roomID;
        reqMsg.SetDstFE((short)reqMsg.m_usGameID);
        this.m_stHead.SetSrcDstID((ushort)reqMsg.m_usRoomID, 0);
        int messageID = CommonManager.GetMessageID(reqMsg.m_usGameID, EnterGameMsgType.LEAVE_ROOM);
        reqMsg.SetMsgID(messageID);
        m_stHead.SetSrcFE_ID((ushort)reqMsg.m_usGameID);
        SendData(reqMsg);
    }




    /// <summary>
    /// 请求 房间玩家列表
    /// </summary>
    /// <param name="roomID">房间ID</param>
    /// <param name="deskIndex">桌子索引</param>
    /// <param name="deskCount">桌子数量</param>
    public void ReqRoomPlayerList(ushort roomID, ushort deskIndex, byte deskCount, int bDstFE)
    {
        CReqGetRoomPlayerListMsgPara reqMsg = new CReqGetRoomPlayerListMsgPara();
        reqMsg.RoomID = roomID;
        reqMsg.DeskIndex = deskIndex;
        reqMsg.DeskCount = deskCount;
        GameManager.Instance.mRequestDestInfo.RoomID = roomID;
        GameManager.Instance.mRequestDestInfo.DeskIndex = deskIndex;
        GameManager.Instance.mRequestDestInfo.DeskCount = deskCount;
        int dstFE = bDstFE;
        reqMsg.SetDstFE(dstFE);
        reqMsg.SetMsgID(CommonManager.GetMessageID(dstFE, EnterGameMsgType.GET_DEST_LIST));
        m_stHead.SetSrcDstID(reqMsg.RoomID, deskIndex);
        m_stHead.SetSrcFE_ID((ushort)dstFE);
        SendData(reqMsg);
    }


    /// <summary>
    /// 选择桌子进入
    /// </summary>
    public CReqEnterGameMsgPara ReqChooseDeskEnterGame(int m_unUin, ushort m_usGameID, ushort m_usRoomID, ushort m_usDeskIndex, ushort m_bDeskStation, long m_iMoney, int m_bFlag, string nickName, ushort m_usSex, int mEntityFE, int mMSG_ID)
    {
        Debug.Log("m_usDeskIndex == " + m_usDeskIndex + "m_bDeskStation == " + m_bDeskStation);
        CReqEnterGameMsgPara reqMsg = new CReqEnterGameMsgPara();
        reqMsg.m_unUin = m_unUin;
        reqMsg.m_usGameID = m_usGameID;
        reqMsg.m_usRoomID = m_usRoomID;
        reqMsg.m_usDeskIndex = m_usDeskIndex;
        reqMsg.m_bDeskStation = m_bDeskStation;
        GameManager.Instance.isExperienceGame = false;
        // Money is the user's balance converted by GoldRateCToS, unless the current level has
        // m_nFlag 1, in which case the level's start coins are sent.
        long userMoney = CommonManager.GoldRateCToS(TSingleton<User>.Instance.UserInfo.iMoney);
        LevelStruct tmpLevelStruct = GameManager.Instance.m_GameLevelInfo[GameManager.Instance.CurrentRoomInfo.iRoomLevel];
        if (tmpLevelStruct.m_nFlag == 1)
        {
            userMoney = tmpLevelStruct.m_unStartCoins;
        }
        reqMsg.m_iMoney = userMoney;
        reqMsg.m_bFlag = m_bFlag;
        reqMsg.m_szNickName = CommonManager.StringToByteArray(nickName);
        reqMsg.m_usSex = m_usSex;
        reqMsg.SetDstFE(mEntityFE);
        Debug.Log("目标服务器 == " + mEntityFE);
        reqMsg.SetMsgID(mMSG_ID);
        m_stHead.SetSrcDstID(m_usRoomID, m_usDeskIndex);
        m_stHead.SetSrcFE_ID(m_usGameID);

        SendData(reqMsg);
        GameManager.Instance.InitmEnterGameInfo(reqMsg);
        return reqMsg;
    }




    /// <summary>
    /// 绑定账号
    /// </summary>
    /// <param name="userName">账号</param>
    /// <param name="userPassword">密码</param>
    public void ReqBindAccount(string userName, string userPassword)
    {
        CReqAutoUserSetAccountInfo reqMsg = new CReqAutoUserSetAccountInfo();
        byte[] nameByte = CommonManager.StringToByteArray(userName);
        Array.Copy(nameByte, 0, reqMsg.m_szLoginName, 0, nameByte.Length);
        string tmpMD5 = CommonManager.GetMd5StaticLoginPasswd(userName, userPassword, CommonManager.mLoginSalt);
        byte[] pwdByte = CommonManager.StringToByteArray(tmpMD5);
        Array.Copy(pwdByte, 0, reqMsg.m_szLoginPassword, 0, pwdByte.Length);
        SendData(reqMsg);
    }

    /// <summary>
    /// 响应 绑定账号
    /// </summary>
    /// <param name="msg"></param>
    public void ResBindAccount(IMsgPara msg)
    {
        CRspAutoUserSetAccountInfo rspMsg = (CRspAutoUserSetAccountInfo)msg;
        if (rspMsg.m_sResultId == 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Setting_Account_Success"), 0.5f);

            Action completeCall = delegate()
            {
                UIBindAccountPanel uiBindAccountPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.BindAccount) as UIBindAccountPanel;
                uiBindAccountPanel.BindAccountOnComplete();
            };
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.BindAccount, completeCall);

            //更新信息
            TSingleton<UIManager>.Instance.RefleshUserInfo();
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rspMsg.m_sResultId, null);
        }
    }



    /// <summary>
    /// 用户修改保险柜密码
    /// </summary>
    public void ReqModifyBankPassword(string oldPsd, string psd, short m_sDstAccountType = 1)
    {
        CReqSetPasswordMsgPara reqMsg = new CReqSetPasswordMsgPara();
        reqMsg.m_iTime = CommonManager.DateTimeToStamp();
        reqMsg.m_iUin = TSingleton<User>.Instance.UserInfo.uiUserID;
        reqMsg.m_sDstAccountType = m_sDstAccountType;
        string tmpStr = CommonManager.GenMd5SDyPasswd(reqMsg.m_iUin, reqMsg.m_iTime, oldPsd, CommonManager.mstate);
        reqMsg.m_szOldPassword = CommonManager.StringToByteArray(tmpStr);
        string newStr = CommonManager.GenMd5StaticPasswd(reqMsg.m_iUin, psd, CommonManager.mstate);
        reqMsg.m_szNewPassword = CommonManager.StringToByteArray(newStr);
        TSingleton<User>.Instance.KeepTempPsd(newStr, true);
        SendData(reqMsg);
    }

    /// <summary>
    /// 响应 修改保险柜密码
    /// </summary>
    /// <param name="msg"></param>
    public void HandlerUserChangePassword(IMsgPara msg)
    {
        CRspSetPasswordMsgPara rspMsg = (CRspSetPasswordMsgPara)msg;
        if (rspMsg.m_sResult == 0)
        {
            Debug.Log("修改密码成功");
            TSingleton<User>.Instance.KeepBankPsd();
            if (!TSingleton<User>.Instance.UserInfo.isSetPasswordFlag)
            {
                //首次设置保险柜
                TSingleton<User>.Instance.UserInfo.isSetPasswordFlag = true;
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Set_Password_Success"), 0.5f);
                UIBankSetPasswordPanel safeSetPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.BankSetPassword) as UIBankSetPasswordPanel;
                if (safeSetPanel != null)
                {
                    safeSetPanel.ResFleshPanel();
                }
            }
            else
            {
                //普通更改保险柜
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Modify_Psd_Success"), 0.5f);
                UIBank bank = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Bank) as UIBank;
                if (null != bank)
                {
                    bank.ResModifyPsd();
                }
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rspMsg.m_sResult, null);
        }
    }



    /// <summary>
    /// 转账到其他人
    /// </summary>
    /// <param name="sourUin">转出者uin</param>
    /// <param name="dstUin">转入者uin</param>
    /// <param name="time"></param>
    /// <param name="iDstAccountType">转入帐户类型 1现金币转账 2保险箱转账 3幸运币转账</param>
    /// <param name="staticPsd">静态密码</param>
    /// <param name="moneyCount">发送金额</param>
    /// <param name="useType">发送类型：私聊，世界聊天，红包 </param>
    public void ReqTransferMoneyToOther(int sourUin, int dstUin, int time, short iDstAccountType, string staticPsd, long moneyCount, short useType, int messageID)
    {
        CReqTransferMoneyToOtherMsgPara reqMsg = new CReqTransferMoneyToOtherMsgPara();
        reqMsg.m_iUin = sourUin;
        reqMsg.m_iDstUin = dstUin;
        reqMsg.m_UseType = useType;
        reqMsg.m_unSequence = messageID;
        reqMsg.m_iTime = time;
        reqMsg.m_iDstAccountType = iDstAccountType;
        string tmpStr = CommonManager.GenMd5SDyPasswd(staticPsd, time, CommonManager.mstate);
        reqMsg.m_szPassword = CommonManager.StringToByteArray(tmpStr);
        reqMsg.m_iCount = moneyCount;
        SendData(reqMsg);
    }

    /// <summary>
    /// 接受聊天验证返回结果
    /// </summary>
    /// <param name="msg"></param>
    public void RspTransferMoneyToOther(IMsgPara msg)
    {
        CRspTransferMoneyToOtherMsgPara rspMsg = (CRspTransferMoneyToOtherMsgPara)msg;
        short resultID = rspMsg.m_sResult;
        if (rspMsg.m_UseType == 3)
        {
            bool res = resultID == 0 ? true : false;
            string bufferStr = res ? "1" : "0";
            byte[] buffer = CommonManager.StringToByteArray(bufferStr);
            int messageType = res ? 7 : 6;
            ChatMsg SendMsg = ChatController.Instance.ReqSendChatMessage(messageType, rspMsg.m_iUin, 0, rspMsg.m_iDstUin, buffer, rspMsg.m_unSequence);
            ChatController.Instance.SendData(SendMsg);

        }
        if (rspMsg.m_UseType == 5)
        {
            bool res = resultID == 0 ? true : false;
            string bufferStr = res ? "1" : "0";
            byte[] buffer = CommonManager.StringToByteArray(bufferStr);
            int messageType = res ? 11 : 10;
            ChatMsg SendMsg = ChatController.Instance.ReqSendChatMessage(messageType, rspMsg.m_iUin, 0, rspMsg.m_iDstUin, buffer, rspMsg.m_unSequence);
            ChatController.Instance.SendData(SendMsg);

        }
        if (resultID == 0)
        {
            // Coin and bank balances pass through GoldRateSToC; the lucky bomb count is stored as
            // received.
            TSingleton<User>.Instance.UserInfo.iMoney = CommonManager.GoldRateSToC(rspMsg.m_i64CoinBalance);
            TSingleton<User>.Instance.UserInfo.iBank = CommonManager.GoldRateSToC(rspMsg.m_i64BankBalance);
            TSingleton<User>.Instance.UserInfo.iLuckyBomb = rspMsg.m_un64AuxiliaryBalance;

            TSingleton<User>.Instance.KeepBankPsd();
            TSingleton<UIManager>.Instance.RefleshUserInfo();
            // In a game scene the game server is told of the balance change through
            // RequestAccountChangeNotify.
            if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
            {
                this.RequestAccountChangeNotify();
            }
            UIFriendPanel friendPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend) as UIFriendPanel;
            switch (rspMsg.m_UseType)
            {
                case 6:
                    if (friendPanel != null)
                        friendPanel.UpdateLuckyBombCount();
                    TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Success__Send_Ok_Bomb"), 1.5f);
                    break;
                case 4:
                    if (friendPanel != null)
                    {
                        friendPanel.Close_RedPacket();
                    }
                    TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Success__Send_Ok_RedPackage"), 1.5f);
                    break;
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(resultID, null);
        }
    }




    /// <summary>
    /// 用户取钱
    /// </summary>
    /// <param name="uin">UIN</param>
    /// <param name="sDstAccountType">转入帐户类型 1现金币转账 2保险箱转账</param>
    /// <param name="moneyCount">取款金额</param>
    /// <param name="time"></param>
    /// <param name="staticPsd">静态密码</param>
    public void ReqGetMoneyToBank(int uin, short sDstAccountType, long moneyCount, int time, string staticPsd)
    {
        CReqGetMoneyToBankMsgPara reqMsg = new CReqGetMoneyToBankMsgPara();
        reqMsg.m_bCount = CommonManager.GoldRateCToS(moneyCount);
        reqMsg.m_sDstAccountType = sDstAccountType;
        reqMsg.m_iUin = uin;
        reqMsg.m_iTime = time;
        string tmpStr = CommonManager.GenMd5SDyPasswd(staticPsd, time, CommonManager.mstate);
        reqMsg.m_szPassword = CommonManager.StringToByteArray(tmpStr);
        SendData(reqMsg);
    }

    /// <summary>
    /// 响应 用户取钱
    /// </summary>
    /// <param name="msg"></param>
    public void HandleUserGetMoneyBack(IMsgPara msg)
    {
        CRspGetMoneyToBankMsgPara rspMsg = (CRspGetMoneyToBankMsgPara)msg;
        Debug.Log("取钱返回" + rspMsg.m_sResult);
        short resultID = rspMsg.m_sResult;
        if (resultID == 0)
        {
            Debug.Log("用户信息" + rspMsg.m_iUin);
            if (rspMsg.m_iUin != TSingleton<User>.Instance.UserInfo.uiUserID)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("User_Info_Wrong"), 0.5f);
                return;
            }
            //填充TUserInfo数量
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("GetMoneySucess"), 0.5f);
            TSingleton<User>.Instance.UserInfo.iMoney = CommonManager.GoldRateSToC(rspMsg.m_i64CoinBalance);
            TSingleton<User>.Instance.UserInfo.iBank = CommonManager.GoldRateSToC(rspMsg.m_i64BankBalance);

            TSingleton<User>.Instance.KeepBankPsd();

            TSingleton<UIManager>.Instance.RefleshUserInfo();
            if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
            {
                this.RequestAccountChangeNotify();
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(resultID, null);
        }
    }



    /// <summary>
    /// 用户存钱
    /// </summary>
    /// <param name="uin">UIN</param>
    /// <param name="sDstAccountType">转出帐户类型 1现金币转账 2保险箱转账</param>
    /// <param name="moneyCount">存款金额</param>
    /// <param name="time"></param>
    /// <param name="staticPsd">静态密码</param>
    public void ReqSaveMoneyToBank(int uin, short sDstAccountType, long moneyCount, int time, string staticPsd)
    {
        CReqSaveMoneyToBankMsgPara reqMsg = new CReqSaveMoneyToBankMsgPara();
        reqMsg.m_bCount = CommonManager.GoldRateCToS(moneyCount);
        reqMsg.m_iUin = uin;
        reqMsg.m_iTime = time;
        reqMsg.m_sSourceAccountType = sDstAccountType;
        string tmpStr = CommonManager.GenMd5SDyPasswd(staticPsd, time, CommonManager.mstate);
        reqMsg.m_szPassword = CommonManager.StringToByteArray(tmpStr);
        SendData(reqMsg);
    }


    /// <summary>
    /// 响应 用户存钱
    /// </summary>
    /// <param name="msg"></param>
    public void HandleUserSaveMoneyBack(IMsgPara msg)
    {
        CRspSaveMoneyToBankMsgPara rspMsg = (CRspSaveMoneyToBankMsgPara)msg;
        Debug.Log("存钱返回" + rspMsg.m_sResult);
        short resultID = rspMsg.m_sResult;
        if (resultID == 0)
        {
            Debug.Log("用户信息" + rspMsg.m_iUin);
            if (rspMsg.m_iUin != TSingleton<User>.Instance.UserInfo.uiUserID)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("User_Info_Wrong"), 0.5f);
                return;
            }
            //填充TUserInfo数量
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Access_Money_Success"), 0.5f);
            TSingleton<User>.Instance.UserInfo.iMoney = CommonManager.GoldRateSToC(rspMsg.m_i64CoinBalance);
            TSingleton<User>.Instance.UserInfo.iBank = CommonManager.GoldRateSToC(rspMsg.m_i64BankBalance);
            TSingleton<User>.Instance.KeepBankPsd();
            TSingleton<UIManager>.Instance.RefleshUserInfo();
            if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
            {
                this.RequestAccountChangeNotify();
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(resultID, null);
        }
    }


    /// <summary>
    /// Sends an order for server-side payment check with user, order ID and amount.
    /// </summary>
    public void ReqCheckPayment(int uin, int orderID, int amount)
    {
        CReqCheckPaymentMsgPara reqMsg = new CReqCheckPaymentMsgPara();
        reqMsg.m_unUin = uin;
        reqMsg.m_unOrderID = orderID;
        reqMsg.m_unAmount = amount;
        SendData(reqMsg);
    }


    /// <summary>
    /// On success it shows the recharge note, updates both balances, refreshes the UI and notifies
    /// the game server in a game scene.
    /// </summary>
    public void RspCheckPayment(IMsgPara msg)
    {
        CRspCheckPaymentMsgPara rspMsg = (CRspCheckPaymentMsgPara)msg;
        Debug.Log("验单返回" + rspMsg.m_sResult);
        Debug.Log("用户信息" + rspMsg.m_unUin);
        short resultID = rspMsg.m_sResult;
        if (resultID == 0)
        {
            if (rspMsg.m_unUin != TSingleton<User>.Instance.UserInfo.uiUserID)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("User_Info_Wrong"), 0.5f);
            }
            //填充TUserInfo数量
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("ReChargeSucess"), 0.5f);
            TSingleton<User>.Instance.UserInfo.iMoney = CommonManager.GoldRateSToC(rspMsg.m_un64CoinBalance);
            TSingleton<User>.Instance.UserInfo.iBank = CommonManager.GoldRateSToC(rspMsg.m_un64BankBalance);
            TSingleton<UIManager>.Instance.RefleshUserInfo();
            if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
            {
                this.RequestAccountChangeNotify();
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(resultID, null);
        }
    }
    #endregion
    #region 心跳

    /// <summary>
    /// Sends a game heartbeat stamped with the current time.
    /// </summary>
    public void ReqSendHeartGame()
    {
        CReqHeartBeatGamePara reqMsg = new CReqHeartBeatGamePara();
        reqMsg.m_TimeStamep = CommonManager.DateTimeToStamp();

        SendData(reqMsg);

    }
    #endregion

    #region 用户资料
    /// <summary>
    /// Asks the server for the current balances of a user.
    /// </summary>
    public void ReqGetUserMoney(int uin)
    {
        CReqGetUserMoneyDataMsgPara reqMsg = new CReqGetUserMoneyDataMsgPara();
        reqMsg.m_unUin = (uint)uin;
        SendData(reqMsg);
    }

    /// <summary>
    /// Applies pushed balances: bank and coin through GoldRateSToC, lucky bomb as received, then
    /// refreshes the UI and notifies the game server when in a game scene.
    /// </summary>
    public void HandleUserInfoChange(IMsgPara msg)
    {
        CRspReFlushMoneyMsgPara rspMsg = (CRspReFlushMoneyMsgPara)msg;
        short resultID = rspMsg.m_sResult;
        if (resultID == 0)
        {
            TSingleton<User>.Instance.UserInfo.iBank = CommonManager.GoldRateSToC(rspMsg.m_i64BankBalance);
            TSingleton<User>.Instance.UserInfo.iMoney = CommonManager.GoldRateSToC(rspMsg.m_i64CoinBalance);
            TSingleton<User>.Instance.UserInfo.iLuckyBomb = rspMsg.m_i64LuckyBomb;
            TSingleton<UIManager>.Instance.RefleshUserInfo();
            if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
            {
                this.RequestAccountChangeNotify();
            }
            Debug.Log("收到用户信息变更//" + rspMsg.m_iUin + " iLuckyBomb=" + TSingleton<User>.Instance.UserInfo.iLuckyBomb);
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(resultID, null);
        }
    }

    #endregion

    #region 登录相关

    /// <summary>
    /// Changes the login password: the old one is sent as a hash with iTime, the new one as a
    /// static hash, and iTime goes into m_unCheckTime.
    /// </summary>
    public void ReqModifyUserPassword(string userName, string userOldPsd, string userNewPsd, int iTime)
    {
        CReqUserChangeAccountPassword reqMsg = new CReqUserChangeAccountPassword();
        byte[] nameByte = CommonManager.StringToByteArray(userName);
        Array.Copy(nameByte, 0, reqMsg.m_szLoginName, 0, nameByte.Length);

        string oldMd5 = CommonManager.GetMd5SDyLoginPasswd(userName, userOldPsd, iTime, CommonManager.mLoginSalt);
        byte[] pwdByte = CommonManager.StringToByteArray(oldMd5);
        Array.Copy(pwdByte, 0, reqMsg.m_szOldLoginPassword, 0, pwdByte.Length);
        string newMd5 = CommonManager.GetMd5StaticLoginPasswd(userName, userNewPsd, CommonManager.mLoginSalt);
        byte[] pwdByteNew = CommonManager.StringToByteArray(newMd5);
        Array.Copy(pwdByteNew, 0, reqMsg.m_szNewLoginPassword, 0, pwdByteNew.Length);
        reqMsg.m_unCheckTime = iTime;
        SendData(reqMsg);
    }

    /// <summary>
    /// On success it hides the panel and runs its completion once hidden.
    /// </summary>
    public void RspModifyUserPassword(IMsgPara msg)
    {
        CRspUserChangeAccountPassword rspMsg = (CRspUserChangeAccountPassword)msg;
        if (rspMsg.m_sResultId == 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Login_Password_Modify_Success"), 0.5f);
            Action completeCall = delegate()
            {
                UIModifyUserPasswordPanel modifyUserPassword = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.ModifyUserPassword) as UIModifyUserPasswordPanel;
                modifyUserPassword.ModifyOnComplete();
            };
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.ModifyUserPassword, completeCall);
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rspMsg.m_sResultId, null);
        }
    }


    #endregion
    #region 跟踪好友


    /// <summary>
    /// Asks the server where a user is playing.
    /// </summary>
    public void ReqTrackFriend(int uin)
    {
        CReqQueryUserGameRoomDeskPara reqMsg = new CReqQueryUserGameRoomDeskPara();
        reqMsg.m_unUin = uin;
        SendData(reqMsg);
    }

    /// <summary>
    /// Tracks a friend into their game: the game must be installed, a desk index of 0x7FFE takes
    /// the not-playing branch, and tracking works only from the hall.
    /// </summary>
    public void RspTrackFriend(IMsgPara msg)
    {
        CRspQueryUserGameRoomDeskPara rspMsg = (CRspQueryUserGameRoomDeskPara)msg;
        if (rspMsg.m_sResultID == 0)
        {
            int gameID = CommonManager.GameIDChange((uint)rspMsg.m_usGameID);
            bool res = DownLoad.Instance.CheckGameIsInstall((uint)gameID);

            if (!res)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("CurrentGameNotInstalled"), 0.5f);
              
            }
            else
            {
                if (rspMsg.m_usDeskIndex != 0x7FFE)
                {
                    //跟踪好友状态
                    if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Hall)
                    {
                        // The friend's seat is stored in mEnterGameInfo and tracking is flagged;
                        // if the desk panel is open the player first leaves the room, otherwise
                        // room levels are requested.
                        GameManager.Instance.isReStartGame = true;
                        GameManager.Instance.mEnterGameInfo.m_unUin = TSingleton<User>.Instance.UserInfo.uiUserID;
                        GameManager.Instance.mEnterGameInfo.m_usGameID = (ushort)rspMsg.m_usGameID;
                        GameManager.Instance.mEnterGameInfo.m_usRoomID = (ushort)rspMsg.m_usRoomID;
                        GameManager.Instance.mEnterGameInfo.m_usDeskIndex = (ushort)rspMsg.m_usDeskIndex;
                        GameManager.Instance.mEnterGameInfo.m_iMoney = TSingleton<User>.Instance.UserInfo.iMoney;
                        GameManager.Instance.mEnterGameInfo.m_szNickName = CommonManager.StringToByteArray(TSingleton<User>.Instance.UserInfo.szNickName);
                        GameManager.Instance.isBeginTrack = true;
                        if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_Desk) == true)
                        {
                            Instance.ReqLogoutRoom(TSingleton<User>.Instance.UserInfo.uiUserID, (short)GameManager.Instance.mEnterGameInfo.m_usGameID, (short)GameManager.Instance.mEnterGameInfo.m_usRoomID);
                        }
                        else
                        {
                            GameManager.Instance.RequestRoomLevel();
                        }

                    }
                    else
                    {
                        TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Now_CanNot_Track_Back_Hall"), 0.5f);
                     
                    }
                }
                else
                {
                    TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Player_No_Playing"), 0.5f);
                }
            }
            
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(rspMsg.m_sResultID);
        }
    }
    #endregion

    #region 刷新资金通知
    /// <summary>
    /// Tells the current game server, through mEnterGameInfo's game, room and desk, that balances
    /// changed; m_stHead is routed there before sending.
    /// </summary>
    public void RequestAccountChangeNotify()
    {
        CReqAccountChangesNotifyMsgPara reqMsg = new CReqAccountChangesNotifyMsgPara();
        reqMsg.m_unUin = (uint)TSingleton<User>.Instance.UserInfo.uiUserID;
        ushort dst = GameManager.Instance.mEnterGameInfo.m_usGameID;
        ushort roomID = GameManager.Instance.mEnterGameInfo.m_usRoomID;
        ushort deskIndex = GameManager.Instance.mEnterGameInfo.m_usDeskIndex;
        reqMsg.SetDstFE((ushort)dst);
        int messageID = CommonManager.GetMessageID(dst, EnterGameMsgType.AccountChangeNotify);
        reqMsg.SetMsgID(messageID);
        m_stHead.SetSrcDstID(roomID, deskIndex);
        m_stHead.SetSrcFE_ID(dst);
        Instance.SendData(reqMsg);
    }
    #endregion


    #region 幸运币兑换
    /// <summary>
    /// 保险柜兑换幸运币
    /// </summary>
    /// <param name="luckyBombCount">幸运币数量</param>
    /// <param name="pwd">保险柜密码</param>
    public void ReqExchangeMoney(long luckyBombCount, string pwd)
    {
        CReqExchangeMoneyMsgPara reqMsg = new CReqExchangeMoneyMsgPara();
        Debuger.LogTip("=======request=====ReqExchangeMoney");
        reqMsg.m_iUin = TSingleton<User>.Instance.UserInfo.uiUserID;
        reqMsg.m_sOriginAccountType = 2;
        reqMsg.m_sDestAccountType = 3;
        reqMsg.m_bCount = luckyBombCount;
        reqMsg.m_iTime = CommonManager.DateTimeToStamp();
        string Psd = CommonManager.GenMd5SDyPasswd(pwd, reqMsg.m_iTime, CommonManager.mstate);
        reqMsg.m_szPassword = CommonManager.StringToByteArray(Psd);
        SendData(reqMsg);
    }
    /// <summary>
    /// On success it checks the UIN, then updates coin, bank, treasure and lucky bomb balances and
    /// notifies the game server when in a game scene.
    /// </summary>
    private void RspExchangeMoney(IMsgPara msg)
    {
        CRspExchangeMoneyMsgPara rspMsg = (CRspExchangeMoneyMsgPara)msg;
        Debuger.LogTip("=======reponse=====RspExchangeMoney m_sResult=" + rspMsg.m_sResult + " m_i64LuckyBomb=" + rspMsg.m_i64LuckyBomb);
        short resultID = rspMsg.m_sResult;
        if (resultID == 0)
        {
            Debuger.LogTip("用户信息" + rspMsg.m_iUin);
            if (rspMsg.m_iUin != TSingleton<User>.Instance.UserInfo.uiUserID)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("User_Info_Wrong"), 0.5f);
                return;
            }
            //填充TUserInfo数量
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Exchange_Money_Success"), 0.5f);
            TSingleton<User>.Instance.UserInfo.iMoney = CommonManager.GoldRateSToC(rspMsg.m_i64CoinBalance);
            TSingleton<User>.Instance.UserInfo.iBank = CommonManager.GoldRateSToC(rspMsg.m_i64BankBalance);
            TSingleton<User>.Instance.UserInfo.iTreasure = CommonManager.GoldRateSToC(rspMsg.m_i64TreasureBalance);
            TSingleton<User>.Instance.UserInfo.iLuckyBomb = rspMsg.m_i64LuckyBomb;
            TSingleton<User>.Instance.KeepBankPsd();
            TSingleton<UIManager>.Instance.RefleshUserInfo();
            if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
            {
                this.RequestAccountChangeNotify();
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(resultID);
        }
    }

    /// <summary>
    /// Asks for the account type exchange rates of the user.
    /// </summary>
    public void ReqQueryAccountType()
    {
        CReqQueryAccountTypeExchangeRateMsgPara reqMsg = new CReqQueryAccountTypeExchangeRateMsgPara();
        Debug.Log("=======request=====ReqQueryAccountType=" + TSingleton<User>.Instance.UserInfo.uiUserID);
        reqMsg.m_iUin = TSingleton<User>.Instance.UserInfo.uiUserID;
        SendData(reqMsg);
    }
    /// <summary>
    /// Reads the entry at position 3 of the rate list and, when its type is 3, stores its rate
    /// through GoldRateSToC as the lucky bomb cost.
    /// </summary>
    private void RspQueryAccountType(IMsgPara msg)
    {
        CRspQueryAccountTypeExchangeRateMsgPara rspMsg = (CRspQueryAccountTypeExchangeRateMsgPara)msg;
        short resultID = rspMsg.m_sResultId;
        if (resultID == 0)
        {
            CRspQueryAccountTypeExchangeRateMsgPara.TagAccountTypeExchangeRate tagRate = rspMsg.TagAccountTypeExchangeRateList[3];
            if (tagRate != null && tagRate.m_iType == 3)
            {
                ConfigInfo.LuckyBoomCost = CommonManager.GoldRateSToC(tagRate.m_iRate);
            }
        }
        else
        {
            GameManager.Instance.ServerBackPrompt(resultID);
        }
        Debug.Log("ConfigInfo.LuckyBoomCost=" + ConfigInfo.LuckyBoomCost + "  resultID=" + resultID);
    }
    #endregion
}
