/*
 * Runs the chat connection on top of ChatSocket. Each frame, Update drives either a login-resend
 * and timeout timer or a reconnect countdown, decodes one queued incoming buffer, and sends at
 * most one outgoing packet. Incoming messages are routed by message ID and type to handlers that
 * build ChartContent entries for the friend panel; image and audio payloads arrive in slices that
 * are put back together in one shared 512000-byte buffer, keyed by pack ID. Outgoing payloads over
 * 500 bytes are cut into 500-byte slices, and each next slice goes out only after a 2303
 * acknowledgement, so SendData queues messages submitted while a multi-slice send is in flight.
 * Disconnect handling closes the socket, clears the queue and restarts the reconnect countdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TDebuger = Debuger;
using System.Net;
using UnityEngine;
using Ionic.Zlib;
using MoPhoGames.USpeak.Core;
using LitJson;


/// <summary>
/// Single scene instance reached through Instance, which is assigned in Awake, so other code can
/// use it only after this component has awoken.
/// </summary>
public class ChatController : MonoBehaviour
{
    public static ChatController Instance;

    public ChatSocket mChatSocket;

    /// <summary>
    /// Pack ID of the image or audio message being reassembled; 0 means no reassembly is in
    /// progress, so an incoming pack ID of 0 always takes the start-new-message branch.
    /// </summary>
    int m_unPackID;

    /// <summary>
    /// Capacity of msz_Assemble; FitsAssembleBuffer rejects any slice whose offset plus length
    /// would pass it.
    /// </summary>
    static int m_Length = 512000;

    /// <summary>
    /// Running sum of slice lengths received for the current reassembly, compared with
    /// m_unPackTotalLen to detect completion or overrun.
    /// </summary>
    int PackageAllLength;

    public bool m_IsLogin;
    //发送数据包
    

    ChatMsg m_ChatHead;

    /// <summary>
    /// Set by SendData, and by an acknowledgement when slices remain; Update consumes it by writing
    /// exactly one packet and clearing it.
    /// </summary>
    bool isSendingMessage;

    /// <summary>
    /// Number of 500-byte slices in the message being sent, rounded up; set to 0 on a failed
    /// acknowledgement or a disconnect, so SendData no longer sees a send in flight.
    /// </summary>
    int PackageCount;

    /// <summary>
    /// Zero-based index of the next slice; slice k covers bytes k*500 up to k*500+500 of the
    /// payload.
    /// </summary>
    int m_CurrentPKCount;

    //分包发送中等待发送的消息
    Queue<ChatMsg> mWaitSendList = new Queue<ChatMsg>();



	void Awake () 
    {
        // Last component to wake becomes the shared instance.
        Instance = this;	
	}
	
	// Use this for initialization
	void Start () 
    {
	}


    public void InitSocket()
    {
        // Replaces any existing socket object without closing it; ConnectNetWork calls this only
        // when none exists.
        mChatSocket = new ChatSocket();
    }

    //待发送数据列表
    public List<byte[]> MessageData = new List<byte[]>();

    //待处理数据
    byte[] msz_Assemble = new byte[m_Length];

    #region 聊天心跳
    //心跳时间
    float mCurHeartTime;     //当前计算心跳时间
    //心跳间隔时间
    float mHeartTime = 14f;

    /// <summary>
    /// True while disconnected: ChatHeart then counts down to a reconnect instead of running the
    /// login and timeout timers. Only a 2301 login response sets it to false.
    /// </summary>
    bool mIsBeginReConnect = true;   //是否开启重连机制

    //聊天服重连时间
    float mCurConnectCalTime;

    /// <summary>
    /// Seconds between reconnect attempts.
    /// </summary>
    float mConnectCalTime = 3f;

    /// <summary>
    /// Time since the last login packet; once it reaches mSendLoginCountTime (10 s), ChatHeart
    /// resends the login and restarts it from 0.
    /// </summary>
    float mCurLoginSendTime = 0;               //登陆登陆服时间间隔

    float mSendLoginCountTime = 10f;

    /// <summary>
    /// Frame time cached by Update; ChatHeart's login timer reads this field and its timeout timer
    /// reads the parameter, which holds the same value.
    /// </summary>
    float mDeltaTime;

    #endregion

    // Update is called once per frame
    void Update()
    {
        // Nothing runs until InitSocket or ConnectNetWork has created the socket.
        if (mChatSocket == null)
        {
            return;
        }

        mDeltaTime = Time.deltaTime;

        if (mIsBeginReConnect == false)
        {        //当认为连接正常时
            // While the connection is thought to be live, a socket object that reports it is not
            // connected sends control down the disconnect path, which starts reconnecting.
            if (mChatSocket.ClientSocket != null && mChatSocket.IsConnect == false)
            {  //socket已建立
                ChatDisConnectHandle();
            }
        }

        ChatHeart(mDeltaTime);

        // One received buffer is decoded per frame, oldest first, so a burst of packets is drained
        // over several frames.
        if (0 < MessageData.Count)
        {
            HandleData(MessageData[0]);
            //显示列表中移除已经处理的内容
            MessageData.RemoveAt(0);
        }

        if (isSendingMessage)
        {
            // Cleared before sending, so the next slice waits until HandleChatBanck sets the flag
            // again on acknowledgement.
            isSendingMessage = false;
            // Payloads of 500 bytes or less go out whole; if Encode returns null, nothing is sent.
            if (m_ChatHead.m_unPackTotalLen <= 500)
            {
                byte[] szBuffer = m_ChatHead.Encode();
                if (szBuffer == null)
                {
                    return;
                }
                mChatSocket.SendMsg(szBuffer, szBuffer.Length);
            }
            else
            {
                Debug.Log("==========================当前发包次数:" + m_CurrentPKCount+"//总共几个包："+PackageCount);
              
                // Example: a 1200-byte payload gives PackageCount 3; slice 0 copies bytes 0-499,
                // slice 1 bytes 500-999, and slice 2 takes Min(500, 1200-1000)=200 bytes from
                // offset 1000.
                int mLength = Mathf.Min(500, m_ChatHead.m_szMesage.Length - m_CurrentPKCount * 500);
              
                int nOffSet = m_CurrentPKCount * 500;
              
                byte[] mBufferAssemble = new byte[mLength];

                Array.Copy(m_ChatHead.m_szMesage, nOffSet, mBufferAssemble, 0, mLength);

                // Each slice goes out as its own ChatMsg that carries the full total length and
                // its own offset, which the receiver uses to place it.
                SplictPackage(m_ChatHead, mBufferAssemble, nOffSet);
            }
            
        }
    }
    /// <summary>
    /// Creates the socket if none exists and starts an asynchronous connect to ConfigInfo's server
    /// address on port 2100; ChatHeart calls this each time the reconnect countdown runs out.
    /// </summary>
    public void ConnectNetWork()
    {
        Debug.LogError("连接聊天服");

        string m_serverIP = "192.168.0.210";
        IPAddress ip;
        IPAddress.TryParse(m_serverIP, out ip);

        ip = ConfigInfo.ServerAddress.ServerIPAddress;

        int port = 2100;
        if (mChatSocket == null)
        {
            InitSocket();
        }
        mChatSocket.Async_Connect(ip, port);
    }

    public void HandleData(byte[] szBuffer)
    {
        Decode(szBuffer, 0);
    }

    /// <summary>
    /// Logs the bytes from index length up to, but not including, endLength as comma-separated
    /// numbers, starting a new line every ten bytes.
    /// </summary>
    public void PrintBuffer(byte[] mBuffer,int length,int endLength)
    {
        string szTT = string.Empty;
        for (int i = length; i < endLength; i++)
        {
            if ((i - length)%10==0)
            {
            szTT += "\n";
            }
            szTT += "," + mBuffer[i];
        }
        Debug.Log("buff:"+szTT);
    }

    public void Decode(byte[] szBuffer, int sLeftLength)
    {
        // Parses one received buffer and dispatches it: ID 2301 goes to login handling, 2302 to a
        // handler chosen by message type, and 2303 to the send acknowledgement; other IDs and
        // unlisted types are dropped.
        ChatMsg msg = new ChatMsg();
        msg.Decode(szBuffer);

        if (msg.m_unMsgID == 2301)
        {

            HandleLoginChatServer(msg);

        }
        else if (msg.m_unMsgID == 2302)
        {
            TDebuger.LogTip("m_unMsgType====" + msg.m_unMsgType);
            // Types 0 and 4 share the text path; 6 and 7 share the red packet result handler, and
            // 10 and 11 the bomb result handler, which work out success from the type.
            if (msg.m_unMsgType == 0)
            {
                HandleText(msg);
            }
            else if (msg.m_unMsgType == 1)
            {
                HandleAudio(msg);
            }
            else if (msg.m_unMsgType == 2)
            {
                HandleTexture2D(msg);
            }
            else if (msg.m_unMsgType == 3)
            {
                //收到红包
                HandleHongBao(msg);
            }
            else if (msg.m_unMsgType == 4)
            {
                //机器人文本
                HandleText(msg);
            }
            else if (msg.m_unMsgType == 5)
            {
                //收到确认请求
                HandleRedPacketBegin(msg);
            }
            else if (msg.m_unMsgType == 6 || msg.m_unMsgType == 7)
            {
                //收到结果请求
                HandleRedPacketResult(msg);
            }
            else if (msg.m_unMsgType == 8)
            {
                //炸弹
                TDebuger.LogTip("炸弹 请求确认 可发送 消息====>");
                HandleBomb(msg);
            }
            else if (msg.m_unMsgType == 9)
            {
                //请求已经确认可发送
                TDebuger.LogTip("炸弹 已经确认 可发送 消息====>");
                HandleBombBegin(msg);
            }
            else if (msg.m_unMsgType == 10)
            {
                //收到结果请求
                TDebuger.LogTip("炸弹 发送结果 状态 失败消息====>");
                HandleBombResult(msg);
            }
            else if (msg.m_unMsgType == 11)
            {
                //收到结果请求
                TDebuger.LogTip("炸弹 发送结果 状态 成功消息====>");
                HandleBombResult(msg);

            }

        }
        else if (msg.m_unMsgID == 2303)
        {
            HandleChatBanck(msg);
        }
    }

    #region 相关消息
    public void HandleText(ChatMsg msgaa)
    {
        // Turns the payload bytes into a string and shows it in the friend panel obtained from
        // UIManager.
        ChartContent mChartContent = new ChartContent();
        mChartContent.PackID = msgaa.m_unPackID;
        mChartContent.Uin = msgaa.m_unSrcUin;
        mChartContent.mMessageType = (_talk_content_type_e)msgaa.m_unMsgType;
        mChartContent.mText = CommonManager.ByteArrayToString(msgaa.m_szMesage);
        UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        uiFriend.ShowTalkMessage(mChartContent, false);
    }

    //红包
    public void HandleHongBao(ChatMsg msgaa)
    {
        ChartContent mChartContent = new ChartContent();
        mChartContent.PackID = msgaa.m_unPackID;
        mChartContent.Uin = msgaa.m_unSrcUin;
        mChartContent.mMessageType = (_talk_content_type_e)msgaa.m_unMsgType;
        string TextContont = CommonManager.ByteArrayToString(msgaa.m_szMesage);
        string Space = "_";
        string SpaceSymbol = "&/&";
        char[] split = { '_' };
        // Payload is underscore-separated as gold_nickname_message, with underscores inside the
        // name or text written as &/& and restored here. Fewer than three fields throws, and so
        // does a non-numeric first field in int.Parse; extra fields are ignored. Example:
        // "100_ab&/&c_hi" gives GoldNum 100, nickName ab_c, FriendMsg hi.
        string[] message = TextContont.Split(split);
        mChartContent.GoldNum = int.Parse(message[0]);
        mChartContent.nickName = message[1].Replace(SpaceSymbol, Space);
        mChartContent.FriendMsg = message[2].Replace(SpaceSymbol, Space);
        UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        uiFriend.AddRedPacketByID(mChartContent);
        // After the packet is added to the panel, a type-5 reply goes back to its sender.
        HandleReceiveRedPacketMsg(msgaa);
    }

    //炸弹
    public void HandleBomb(ChatMsg msgaa)
    {
        ChartContent mChartContent = new ChartContent();
        mChartContent.PackID = msgaa.m_unPackID;
        mChartContent.Uin = msgaa.m_unSrcUin;
        mChartContent.mMessageType = (_talk_content_type_e)msgaa.m_unMsgType;
        string TextContont = CommonManager.ByteArrayToString(msgaa.m_szMesage);
        string Space = "_";
        string SpaceSymbol = "&/&";
        char[] split = { '_' };
        // Same gold_nickname layout as a red packet, but any message field after the name is
        // ignored.
        string[] message = TextContont.Split(split);
        mChartContent.GoldNum = int.Parse(message[0]);
        mChartContent.nickName = message[1].Replace(SpaceSymbol, Space);
        mChartContent.FriendMsg = string.Empty;
        UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        uiFriend.AddBombByID(mChartContent);

        //发送确认可
        byte[] textByte = CommonManager.StringToByteArray("1");
        // Type-9 reply with payload "1" under the same pack ID; passing the received destination
        // as source and the received sender as destination addresses it back to the sender.
        ChatMsg szText = ReqSendChatMessage(9, msgaa.m_unDstInfo, 0, msgaa.m_unSrcUin, textByte,msgaa.m_unPackID);
        SendData(szText);
    }


    //响应发送消息
    private void HandleReceiveRedPacketMsg(ChatMsg mChatMsg)
    {
        byte[] textByte = CommonManager.StringToByteArray("1");
        // Type-5 counterpart of the bomb's type-9 reply: it goes back to the original sender under
        // the same pack ID, so the sender can find its pending item.
        ChatMsg szText = ChatController.Instance.ReqSendChatMessage(5, mChatMsg.m_unDstInfo, 0, mChatMsg.m_unSrcUin, textByte, mChatMsg.m_unPackID);
        ChatController.Instance.SendData(szText);
    }
    /// <summary>
    ///红包准备好可发送
    /// </summary>
    /// <param name="mChatMsg"></param>
    public void HandleRedPacketBegin(ChatMsg mChatMsg)
    {

        UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        // Looks up the panel item by sender and pack ID; a missing item, or one that is not a
        // ChatMoneyItem_S, is ignored.
        ChatMoneyItem_S item = uiFriend.GetChatContent(mChatMsg.m_unSrcUin, mChatMsg.m_unPackID) as ChatMoneyItem_S;
        if (item!=null)
        {
            
            item.SendRedMessage();
        }

    }

    public void HandleBombBegin(ChatMsg mChatMsg)
    {

        UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        // Same lookup as HandleRedPacketBegin; a bomb confirmation also calls SendRedMessage on
        // the matching item.
        ChatMoneyItem_S item = uiFriend.GetChatContent(mChatMsg.m_unSrcUin, mChatMsg.m_unPackID) as ChatMoneyItem_S;
        if (item != null)
        {

            item.SendRedMessage();
        }

    }

    /// <summary>
    /// 响应接受红包
    /// </summary>
    /// <param name="mChatMsg"></param>
    public void HandleRedPacketResult(ChatMsg mChatMsg)
    {
        // Type 7 means success and 6 failure; either way the pending packet is removed from the
        // panel, but only a successful one is then shown as a chat message.
        bool isSucess = mChatMsg.m_unMsgType == 7 ? true : false;
        UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        int PackID = mChatMsg.m_unPackID;
        ChartContent mChatContent = uiFriend.GetRedPacketByID(PackID);
        if (mChatContent != null)
        {
            mChatContent.isSuccess = isSucess;
            //删除红包，增加红包文本
            uiFriend.RemoveRedPacketByID(PackID);
            if (isSucess)
            {
                uiFriend.ShowTalkMessage(mChatContent, false);
            }
           
        }

    }


    public void HandleBombResult(ChatMsg mChatMsg)
    {
        // Type 11 means success and 10 failure; the bomb is removed in both cases and shown as a
        // message only on success.
        bool isSucess = mChatMsg.m_unMsgType == 11 ? true : false;
        UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        int PackID = mChatMsg.m_unPackID;
        ChartContent mChatContent = uiFriend.GetBombByID(PackID);
        if (mChatContent != null)
        {
            mChatContent.isSuccess = isSucess;
            //删除炸弹，增加炸弹文本
            uiFriend.RemoveBombByID(PackID);
            if (isSucess)
            {
                uiFriend.ShowTalkMessage(mChatContent, false);
            }
        }

    }

    /// <summary>
    /// Places image slices into msz_Assemble at each slice's offset. A slice arriving with no
    /// active pack ID clears the buffer and adopts its pack ID; later slices must carry that pack
    /// ID, and the image is shown once the summed slice lengths equal the declared total. A sum
    /// larger than the total, or a slice with another pack ID, abandons the reassembly.
    /// </summary>
    public void HandleTexture2D(ChatMsg msgaa)
    {
        // A slice that would write outside the buffer resets all reassembly state before it is
        // counted.
        if (!FitsAssembleBuffer(msgaa))
        {
            ResetAssemble();
            return;
        }
        // Counted before the branch, so the first slice's length is part of the sum.
        PackageAllLength += msgaa.m_szMesage.Length;
        Debug.Log("一个包长度：" + msgaa.m_szMesage.Length);
        Debug.Log("偏移：" + msgaa.m_unCurrentOffSet);

        if (m_unPackID == 0)
        {

            Debug.Log("图像总长度：" + msgaa.m_unPackTotalLen);

            Array.Clear(msz_Assemble, 0, m_Length);
            m_unPackID = msgaa.m_unPackID;
            //长度记录
            Array.Copy(msgaa.m_szMesage, 0, msz_Assemble, msgaa.m_unCurrentOffSet, msgaa.m_szMesage.Length);

            //接收图片完成
            if (msgaa.m_unPackTotalLen < 500)
            {
                PackageAllLength = 0;
                m_unPackID = 0;
                ShowTextureMessage(msgaa);
            }

        }
        else if (m_unPackID == msgaa.m_unPackID && m_unPackID != 0)
        {

            Array.Copy(msgaa.m_szMesage, 0, msz_Assemble, msgaa.m_unCurrentOffSet, msgaa.m_szMesage.Length);
            Debug.Log("数据总长度:" + PackageAllLength + "标志长度：" + msgaa.m_unPackTotalLen);
            if (msgaa.m_unPackTotalLen < PackageAllLength)
            {
                m_unPackID = 0;
                PackageAllLength = 0;
                Array.Clear(msz_Assemble, 0, m_Length);
                Debug.Log("数据接收错误");

            }
            else if (msgaa.m_unPackTotalLen == PackageAllLength)
            {
                m_unPackID = 0;
                PackageAllLength = 0;
                Debug.Log("数据包接收完成,合成图片");
                ShowTextureMessage(msgaa);
            }


        }
        else
        {
            // A slice with a different pack ID while one is in progress throws away both the
            // partial data and that slice; the next slice then starts a new reassembly.
            m_unPackID = 0;
            PackageAllLength = 0;
            Array.Clear(msz_Assemble, 0, m_Length);
            Debug.LogError("数据包出现穿插");
        }
    }

    /// <summary>
    /// Same reassembly as HandleTexture2D, sharing msz_Assemble, m_unPackID and PackageAllLength,
    /// so interleaved image and audio transfers abandon each other; completion calls
    /// ShowAudioMessage.
    /// </summary>
    public void HandleAudio(ChatMsg msgaa)
    {
        if (!FitsAssembleBuffer(msgaa))
        {
            ResetAssemble();
            return;
        }
        PackageAllLength += msgaa.m_szMesage.Length;
        Debug.Log("一个包长度：" + msgaa.m_szMesage.Length);
        Debug.Log("偏移：" + msgaa.m_unCurrentOffSet);

        if (m_unPackID == 0)
        {

            Debug.Log("语音包总长度：" + msgaa.m_unPackTotalLen);

            Array.Clear(msz_Assemble, 0, m_Length);
            m_unPackID = msgaa.m_unPackID;
            //长度记录
            Array.Copy(msgaa.m_szMesage, 0, msz_Assemble, msgaa.m_unCurrentOffSet, msgaa.m_szMesage.Length);

            //接收完成
            if (msgaa.m_unPackTotalLen < 500)
            {
                Debug.Log("发送短语音");
                PackageAllLength = 0;
                m_unPackID = 0;
                ShowAudioMessage(msgaa);
            }

        }
        else if (m_unPackID == msgaa.m_unPackID && m_unPackID != 0)
        {

            Array.Copy(msgaa.m_szMesage, 0, msz_Assemble, msgaa.m_unCurrentOffSet, msgaa.m_szMesage.Length);
            Debug.Log("数据总长度:" + PackageAllLength + "标志长度：" + msgaa.m_unPackTotalLen);
            if (msgaa.m_unPackTotalLen < PackageAllLength)
            {
                m_unPackID = 0;
                PackageAllLength = 0;
                Array.Clear(msz_Assemble, 0, m_Length);
                Debug.Log("数据接收错误");

            }
            else if (msgaa.m_unPackTotalLen == PackageAllLength)
            {
                m_unPackID = 0;
                PackageAllLength = 0;
                Debug.Log("数据包接收完成,合成语音");
                ShowAudioMessage(msgaa);
            }


        }
        else
        {
            m_unPackID = 0;
            PackageAllLength = 0;
            Array.Clear(msz_Assemble, 0, m_Length);
            Debug.LogError("数据包出现穿插");
        }

    }

    private bool FitsAssembleBuffer(ChatMsg msgaa)
    {
        // Written as offset <= m_Length - length instead of offset + length <= m_Length, so a huge
        // offset cannot overflow int. Example: a 500-byte slice is accepted at offsets 0 through
        // 511500.
        return msgaa.m_szMesage != null
            && msgaa.m_unCurrentOffSet >= 0
            && msgaa.m_unCurrentOffSet <= m_Length - msgaa.m_szMesage.Length;
    }

    private void ResetAssemble()
    {
        m_unPackID = 0;
        PackageAllLength = 0;
        Array.Clear(msz_Assemble, 0, m_Length);
        Debug.LogError("数据接收错误");
    }

    public void ShowAudioMessage(ChatMsg msgaa)
    {
        Debug.Log("播放声音");
        ChartContent mChartContent = new ChartContent();
        mChartContent.PackID = msgaa.m_unPackID;
        mChartContent.Uin = msgaa.m_unSrcUin;
        // Decompresses from index 0 of the whole assembly buffer with USpeak narrow-band settings,
        // not just the received length.
        AudioClip audioClip = USpeakAudioClipCompressor.DecompressAudioClip(msz_Assemble, 0, 1, false, BandMode.Narrow, 1f);
        mChartContent.mClip = audioClip;
        mChartContent.mMessageType = (_talk_content_type_e)msgaa.m_unMsgType;
        UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        uiFriend.ShowTalkMessage(mChartContent, false);
    }

    public void ShowTextureMessage(ChatMsg msgaa)
    {
        Debug.Log("显示一张图片");
        ChartContent mChartContent = new ChartContent();
        mChartContent.PackID = msgaa.m_unPackID;
        mChartContent.Uin = msgaa.m_unSrcUin;
        // The 900x1600 size is only initial; LoadImage resizes the texture to the decoded image.
        Texture2D tex2D = new Texture2D(900, 1600);

        Debug.Log("图片长度：" + msz_Assemble.Length);
        // The whole buffer is passed; bytes past the received image are zero, because the buffer
        // is cleared whenever a reassembly starts.
        tex2D.LoadImage(msz_Assemble);


        mChartContent.mTex2D = tex2D;
        mChartContent.mMessageType = (_talk_content_type_e)msgaa.m_unMsgType;

        UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        uiFriend.ShowTalkMessage(mChartContent, false);
    }

    //解析好友是否发送成功
    public void HandleChatBanck(ChatMsg msgaa)
    {
        //返回信息错误
        if (msgaa.m_nResult < 0)
        {
            // A -1 result also sets the destination friend's state to 0 and marks the message
            // failed. Any negative result shows the failure note, ends a multi-slice send by
            // zeroing PackageCount, and moves on to the next queued message.
            if (msgaa.m_nResult == -1)
            {
                UIFriendPanel uiFriend = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;

                if (null != uiFriend)
                {
                    //通知对应好友的状态
                    uiFriend.UpdateFriendState(msgaa.m_unDstInfo, 0);


                    uiFriend.isSendSucess(msgaa, false);
                }
            }
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Chat_Fial"), 0.5f);
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);
            PackageCount = 0;
            SendWaitData();
            return;
        }


        // Slices remain, so the next one is released for Update. Example: with PackageCount 3,
        // acknowledgements at index 0 and 1 advance to 1 and 2, and the one at index 2 falls
        // through to report success.
        if (m_CurrentPKCount < PackageCount - 1)
        {
            isSendingMessage = true;
            m_CurrentPKCount++;
            return;
        }
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);


        UIFriendPanel uiFriend1 = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;

        uiFriend1.isSendSucess(msgaa, true);
        SendWaitData();
    }

    void SendWaitData()
    {
        // Sends at most one queued message; the acknowledgement of that message releases the next.
        if (mWaitSendList.Count > 0)
        {
            SendData(mWaitSendList.Dequeue());
        }
    }


    #endregion

    public void HandleLoginChatServer(ChatMsg msgaa)
    {
        // A 2301 response marks the connection live: reconnecting stops, and the login and timeout
        // timers restart from 0.
        mIsBeginReConnect = false;
        mCurHeartTime = 0;
        mCurLoginSendTime = 0;
    }




    public void SendData(ChatMsg mChatHead)
    {
        // A pending packet or remaining slices mean a send is in flight, so the message waits for
        // SendWaitData.
        if (isSendingMessage || m_CurrentPKCount < PackageCount - 1)
        {
            Debug.Log("正在发送数据");
            mWaitSendList.Enqueue(mChatHead);
            return;
        }
        // With the socket down, the message is reported as failed and the disconnect path starts
        // reconnecting.
        if (!mChatSocket.IsConnect)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("NetWorkOrrer"), 0.5f);
            UIFriendPanel uiFriend1 = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;

            uiFriend1.isSendSucess(mChatHead, false);
            Debug.LogError("发送消息失败，网络为连接");
            ChatDisConnectHandle();
            return;
        }
        m_CurrentPKCount = 0;
        // Ceiling of total/500: 1000 gives 2, 1001 gives 3, 0 gives 0.
        PackageCount = (mChatHead.m_unPackTotalLen % 500) != 0 ? mChatHead.m_unPackTotalLen / 500 + 1 : mChatHead.m_unPackTotalLen / 500;
        m_ChatHead = mChatHead;
        isSendingMessage = true;
    }
    public void SplictPackage(ChatMsg mChatHead, byte[] buffer,int CurrentOffSet)
    {
        // Copies the whole message's header fields into a slice message, sets the slice bytes and
        // offset, and recomputes the total length for the slice.
        ChatMsg msg = new ChatMsg();
        msg.m_unStart = mChatHead.m_unStart;
        msg.m_unMsgID = mChatHead.m_unMsgID;
        msg.m_unMsgType = mChatHead.m_unMsgType;
        msg.m_unSrcUin = mChatHead.m_unSrcUin;
        msg.m_unDstType = mChatHead.m_unDstType;
        msg.m_unDstInfo = mChatHead.m_unDstInfo;
        msg.m_szLoginState = mChatHead.m_szLoginState;
        msg.m_szMesage = buffer;
        msg.m_nResult = 0;
        msg.m_unPackID = mChatHead.m_unPackID;

        msg.m_unPackTotalLen = mChatHead.m_unPackTotalLen;
        msg.m_unCurrentOffSet = CurrentOffSet;

        msg.m_unTotalLen = msg.GetLength();
        byte[] szBuffer = msg.Encode();
        if (szBuffer == null)
        {
            return;
        }
        mChatSocket.SendMsg(szBuffer, szBuffer.Length);
    }
    /// <summary>
    /// GZip解压缩
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    static byte[] unzip(byte[] data)
    {
        // Decompresses GZip data with Ionic.Zlib by copying the decompressing stream into a memory
        // stream.
        GZipStream stream1 = new GZipStream(new System.IO.MemoryStream(data), CompressionMode.Decompress);
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        CopyStream(stream1, ms);
        return ms.ToArray();
    }
    private static void CopyStream(System.IO.Stream input, System.IO.Stream output)
    {
        byte[] buffer = new byte[32768];
        int read;
        // Copies in 32 KB chunks until Read returns 0 at the end of the stream.
        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, read);
        }

    }

    public void CloseSocket()
    {
        if (mChatSocket != null)
        {
            mChatSocket.CloseSocket(false);
        }
    }

    public void DisConnect()
    {
        if (mChatSocket != null)
        {
            mChatSocket.DisConnect();
        }
    }


    public ChatMsg ReqSendChatMessage(int m_unMsgType, int m_unSrcUin, int m_unDstType, int m_unDstUin, byte[] textByte,int messagePackId)
    {

        // Builds a single 2302 message with offset 0, whose pack total comes from textByte, so
        // textByte must not be null; the login state is copied from NetController's header. Update
        // cuts it into slices later if needed.
        ChatMsg cSTextMsg = new ChatMsg();
        cSTextMsg.m_unStart = 1751685512;
        cSTextMsg.m_unMsgID = 2302;
        cSTextMsg.m_unMsgType = m_unMsgType;
        cSTextMsg.m_unSrcUin = m_unSrcUin;
        cSTextMsg.m_unDstType = m_unDstType;
        cSTextMsg.m_unDstInfo = m_unDstUin;
        cSTextMsg.m_szLoginState = NetController.Instance.s_stCSHead.m_szLoginState;
        cSTextMsg.m_szMesage = textByte;
        cSTextMsg.m_nResult = 0;
        cSTextMsg.m_unPackID = messagePackId;

        cSTextMsg.m_unPackTotalLen = textByte.Length;
        cSTextMsg.m_unCurrentOffSet = 0;

        cSTextMsg.m_unTotalLen = cSTextMsg.GetLength();
        return cSTextMsg;
    }
    private void ChatHeart(float deltaTime)
    {
        // While connected, the login packet is resent every 10 s. If 14 s pass without a login
        // response resetting mCurHeartTime, the connection is dropped.
        if (false == mIsBeginReConnect)
        {
            mCurLoginSendTime += mDeltaTime;
            //登陆包
            if (mCurLoginSendTime >= mSendLoginCountTime)
            {
                mChatSocket.LoginChatServer();
                mCurLoginSendTime = 0;
            }
            //心跳
            mCurHeartTime += deltaTime;
            if (mCurHeartTime >= mHeartTime)
            {    //防止连线超时用的
                ChatDisConnectHandle();
            }
        }
        //重连机制
        if (true == mIsBeginReConnect)
        {
            // While reconnecting, ConnectNetWork runs when the countdown reaches 0 and then every
            // 3 s.
            mCurConnectCalTime -= deltaTime;
            if (mCurConnectCalTime <= 0)
            {
                mCurConnectCalTime = mConnectCalTime;
                ConnectNetWork();
            }
        }

    }

    //聊天服处理
    private void ChatDisConnectHandle()
    {
        //关闭原socket
        DisConnect();
        CloseSocket();

        //开始重连机制
        mIsBeginReConnect = true;

        //重连状态相关变量重置
        mCurConnectCalTime = 0;
        // The countdown was just set to 0, so the next frame reconnects; zeroing PackageCount and
        // clearing the queue drop any send in progress and every waiting message.
        PackageCount = 0;
        mWaitSendList.Clear();
    }

    /// <summary>
    /// 使用聊天服打开主城后进行初始化
    /// </summary>
    public void ChatHeartInit()
    {
        // Starts in reconnect mode with a full 3 s countdown, so the first connect attempt comes 3
        // s after this call.
        mIsBeginReConnect = true;
        mCurConnectCalTime = mConnectCalTime;
        mCurLoginSendTime = 0f;
    }

}
