/*
 * Exchanges length-prefixed chat packets with a chat server over one TCP socket. ChatMsg turns a
 * 60-byte big-endian header plus an optional body into bytes and back. ChatSocket connects
 * asynchronously and logs in as soon as the connection succeeds, then keeps one receive pending.
 * Each received chunk is appended to DataBuff, and DismantleData cuts complete packets out of it
 * by their total-length field and adds them to ChatController.Instance.MessageData. Sends go
 * through SendMsg, which drops the data when not connected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;

using System.Net.NetworkInformation;
using UnityEngine;

/// <summary>
/// 消息头信息
/// </summary>
class chatMSGID
{
    public const int MSG_ID_CS_USER_LOGIN = 2301;// 用户登录
    public const int MSG_ID_CS_CHAT = 2302;// 聊天 
    public const int MSG_ID_CS_CHAT_BACK = 2303;// 聊天 

    /// <summary>
    /// Every packet must start with this value, and DismantleData discards all buffered data when
    /// the first four bytes do not match it.
    /// </summary>
    public const int CHAT_START_FLAG = 0x68689988;   //  消息头标识
    public const int MAX_PACKAGE_LENGTH = 500;           // 每个包的最大长度
}

public class ChatMsg
{
    public int m_unStart;          // 起始标志
    public int m_unTotalLen;       // 本消息的长度
    public int m_unMsgID;          // 消息Id
    public int m_unMsgType;        // 填写消息类型  比如文本 语音 视频 聊天内容  好友列表一下都用到 但好像没用
    public int m_unSrcUin;         // 填写着发送端用户iUin。
    public int m_unDstType;        // 填写目标类型  1为单聊   2为群聊   3为广播
    public int m_unDstInfo;        // 填写目标 Uin    如果单聊 则为对方Uin  群聊为群队ID 广播为0
    public int m_nResult;          //  服务器返回0成功   非0错误码
    public int m_unPackID;         // 这些ID 包ID 在发送的短信时候 由客户端自己产生
    public int m_unPackTotalLen;   // 消息包的总长度  如果超过 MAX_PACKAGE_LENGTH 则分割
    public int m_unCurrentOffSet;  // 本包消息大的长度
    public byte[] m_szLoginState = new byte[16];    // 登录密匙 客户端在登录的时候 服务器会产生一个密匙

    public byte[] m_szMesage;       // 发送消息信息
    /// <summary>
    /// The fixed part is eleven 4-byte integers plus the 16-byte m_szLoginState, 60 bytes in all,
    /// which is the minimum DismantleData waits for. The body adds one byte per element of
    /// m_szMesage.
    /// </summary>
    public int GetLength()
    {
        int nLen = 0;
        nLen += 4;       //m_unStart
        nLen += 4;       //m_unTotalLen
        nLen += 4;       //m_unMsgID
        nLen += 4;       //m_unMsgType
        nLen += 4;       //m_unSrcUin
        nLen += 4;       //m_unDstType
        nLen += 4;       //m_unDstInfo
        nLen += 4;       //m_nResult
        nLen += 4;       //m_unPackID
        nLen += 4;       //m_unPackTotalLen
        nLen += 4;       //m_unCurrentOffSet
        nLen += 16;      //m_szLoginState
        if (m_szMesage != null)
        {
            nLen += 1 * m_szMesage.Length;  //m_szMessage
        }

        return nLen;
    }


    /// <summary>
    /// 编码   把志附值数据组制成数据包
    /// </summary>
    /// <returns></returns>
    public byte[] Encode()
    {
        // Fields are written in declaration order, each integer converted to network (big-endian)
        // byte order. m_unTotalLen is copied as set, so callers fill it from GetLength first, as
        // LoginChatServer does.
        byte[] buffer = new byte[GetLength()];

        int nOffSet = 0;
        byte[] newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unStart));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unTotalLen));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unMsgID));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unMsgType));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unSrcUin));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unDstType));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unDstInfo));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_nResult));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unPackID));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unPackTotalLen));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        newbuff = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unCurrentOffSet));
        newbuff.CopyTo(buffer, nOffSet);
        nOffSet += 4;

        // m_szLoginState must hold at least 16 bytes or Array.Copy throws.
        Array.Copy(m_szLoginState, 0, buffer, nOffSet, 16);
        nOffSet += 16;

        if (m_szMesage != null)
        {
            Array.Copy(m_szMesage, 0, buffer, nOffSet, m_szMesage.Length);
            nOffSet += m_szMesage.Length * 1;
        }

        return buffer;
    }

    /// <summary>
    /// 解码  拆分出包里的数据值
    /// </summary>
    public int Decode(byte[] szBuffer)
    {
        // szBuffer must hold at least 60 bytes. The header is read in the same order and byte
        // order that Encode writes it.
        int nOffSet = 0;
        m_unStart = IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        m_unTotalLen = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        m_unMsgID = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        m_unMsgType = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        m_unSrcUin = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        m_unDstType = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        m_unDstInfo = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        m_nResult = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        m_unPackID = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        m_unPackTotalLen = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        m_unCurrentOffSet = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, nOffSet));
        nOffSet += 4;

        Array.Copy(szBuffer, nOffSet, m_szLoginState, 0, 16);
        nOffSet += 16;

        // Every byte after the header becomes m_szMesage regardless of m_unTotalLen, so callers
        // pass exactly one packet. With a header-only buffer, m_szMesage keeps its previous value
        // and the result is 60.
        if (nOffSet < szBuffer.Length)
        {
            m_szMesage = new byte[szBuffer.Length - nOffSet];
            Array.Copy(szBuffer, nOffSet, m_szMesage, 0, m_szMesage.Length);
            nOffSet += m_szMesage.Length * 1;
        }

        return nOffSet;
    }





}

public class ChatSocket
{
    /// <summary>
    /// Pairs the receive buffer for one read with the socket it was issued on, and is passed as the
    /// async state to ReceiveCallback.
    /// </summary>
    class StateObject
    {
        public byte[] sBuffer;
        public Socket sSocket;
        internal StateObject(int size, Socket sock)
        {
            sBuffer = new byte[size];
            sSocket = sock;
        }
    }

    // 连接服务器
    public Socket ClientSocket;
    /// <summary>
    /// Counts the valid bytes at the start of DataBuff, where incomplete packets wait between
    /// reads.
    /// </summary>
    private int CurDataLen = 0;
    /// <summary>
    /// This accumulation buffer holds 204800 bytes, and a read that would overflow it is dropped
    /// and ends the receive loop.
    /// </summary>
    private byte[] DataBuff = new byte[2048*100];

    void Start()
    {



    }

    void Update()
    {

    }

    /// <summary>
    /// 异步获得连接
    /// </summary>
    /// <param name="ipAddress"></param>
    /// <param name="port"></param>
    public void Async_Connect(IPAddress ipAddress, int port)
    {
        try
        {
            // Any existing connection is shut down first so only one socket is live. CurDataLen is
            // reset so leftover bytes from the old stream are not parsed as part of the new one.
            if (IsConnect)
            {
                CloseSocket(true);
            }


            Debug.Log("开始连接语音服务器:、、、IP:地址" + ipAddress + ",,,端口:" + port);
            CurDataLen = 0;

            IPEndPoint endPoint = new IPEndPoint(ipAddress, port);
            ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Completion runs in ConnectCallBack with the socket as its state. Exceptions thrown
            // here are logged and rethrown to the caller.
            IAsyncResult asyncConnect = ClientSocket.BeginConnect(endPoint, new AsyncCallback(ConnectCallBack), ClientSocket);
        }
        catch (System.Exception ex)
        {
            
                Debug.Log("连接失败  ex:" + ex.ToString());
            throw ex;
        }
    }

    private void ConnectCallBack(IAsyncResult asyncConnect)
    {
        try
        {
            Socket m_s = (Socket)asyncConnect.AsyncState;
            // EndConnect throws if the connection failed, and the catch blocks only log, so in
            // that case no login or receive is started.
            m_s.EndConnect(asyncConnect);



            if (m_s != null && m_s.Connected)
            {


              // The login packet goes out before the first read is posted, and any reply is picked
              // up by that read.
              LoginChatServer();
            }

            Receive();
        }
        catch (SocketException ex)
        {
            Debug.Log(" SocketException ErrorCode:" + ex.ErrorCode + "  SocketErrorCode:" + ex.SocketErrorCode + " ex:" + ex.ToString());

        }
        catch (System.Exception ex)
        {
            
                Debug.Log(" Exception ex:" + ex.ToString());
        }
    }

    /// <summary>
    /// 异步获得消息   buff: 最大40K, 
    /// </summary>
    private void Receive()
    {

        if (ClientSocket != null && ClientSocket.Connected)
        {
            // Each read gets a fresh 40960-byte buffer. ReceiveCallback posts Receive again after
            // each handled chunk, so one read is outstanding at a time.
            StateObject state = new StateObject(2048*20, ClientSocket);

            ClientSocket.BeginReceive(state.sBuffer, 0, state.sBuffer.Length, SocketFlags.None, ReceiveCallback, state);
        }
    }

    public void LoginChatServer()
    {
        ChatMsg msg = new ChatMsg();
        // This is a header-only login packet, so m_unTotalLen from GetLength is 60. Fields not
        // assigned here keep their defaults.
        msg.m_unStart = chatMSGID.CHAT_START_FLAG;
        msg.m_unMsgID = chatMSGID.MSG_ID_CS_USER_LOGIN;
        msg.m_unSrcUin = TSingleton<User>.Instance.UserInfo.uiUserID;
        msg.m_unTotalLen = msg.GetLength();
        byte[] buff = msg.Encode();
        SendMsg(buff, buff.Length);
    }

    private void ReceiveCallback(IAsyncResult asyncReceive)
    {


        try
        {
            StateObject state = (StateObject)asyncReceive.AsyncState;
            if (state.sSocket == null)
            {
                Debug.Log("套接字为空，获得消息失败");
                return;
            }

            if (!state.sSocket.Connected)
            {
                Debug.Log("连接断开");
                return;
            }

            // The early returns above and below leave the method before the Receive at its end. So
            // a closed socket, an empty read or a full DataBuff stops the receive loop.
            int length = state.sSocket.EndReceive(asyncReceive);

            if (length <= 0)
            {

                Debug.LogError("length error  接收到的数据小于0" );
                return;
            }

            // Example: CurDataLen 200000 plus a 5000-byte read exceeds 204800, so the chunk is
            // logged and dropped.
            if(length + CurDataLen>DataBuff.Length)
            {
                Debug.LogError("缓冲太小  length:"+length+"  CurDataLen:"+CurDataLen+"  DataBuff.Length:"+DataBuff.Length);
                return;
            }

            MemCpy(DataBuff, state.sBuffer, CurDataLen, 0, length);

            CurDataLen += length;


            //拆包
            DismantleData();
        }
        catch (System.Exception ex)
        {
            // Any exception closes the socket and sets ClientSocket to null, so the Receive call
            // below posts nothing.
            CloseSocket(false);
            Debug.LogError("语音聊天   ReceiveCallback:" + ex.ToString());
        }

        Receive();
    }


    /// <summary>
    ///  对数据 进行拆包
    /// </summary>
    public void DismantleData()
    {
        // Loops so that a chunk holding several packets is split completely. It stops when fewer
        // than 60 bytes remain, the header size.
        while (CurDataLen >= 60)
        {
        int a = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(DataBuff, 0));

        if (a != chatMSGID.CHAT_START_FLAG)
        {
            Debug.LogError("消息头不对");
            Array.Clear(DataBuff, 0, 2048*100);
            CurDataLen = 0;
            return;
        }

        int len = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(DataBuff, 4));

        // A negative value means the packet's tail has not arrived yet, so the bytes stay buffered
        // for the next read.
        int nDisLen=CurDataLen-len;

        if (nDisLen < 0)
        {
            Debug.LogError("数据未接收完!!!");
            return;
        }

        // This check comes after the completeness test. A non-positive length makes nDisLen at
        // least CurDataLen, so such a packet reaches this check and clears the buffer.
        if (len <= 0 || len > DataBuff.Length)
        {
            Debug.LogError("2数据异常!!!");
            Array.Clear(DataBuff, 0, 2048*100);
            CurDataLen = 0;
            return;
        }


        byte[] thtBytes = new byte[len];
        Array.Copy(DataBuff, thtBytes, len);

        // Each element is one full packet including its header, in the form ChatMsg.Decode reads.
        ChatController.Instance.MessageData.Add(thtBytes);

        Array.Clear(DataBuff, 0, len);

        if (nDisLen > 0)
        {
            // Moves the remaining bytes to the front. Example: CurDataLen 150 and len 100 give
            // nDisLen 50, so bytes 100..149 move to 0..49 and CurDataLen becomes 50. That ends the
            // loop until more data arrives.
            MemCpy(DataBuff, DataBuff, 0, len, nDisLen);
        }
        
        CurDataLen = nDisLen;
    }

    }


    /// <summary>
    /// Copies length bytes from sou starting at start2 into des starting at start1. If either range
    /// would run past its array, nothing is copied and no error is raised. The forward loop lets
    /// DismantleData shift data toward the start of the same array, because the destination index
    /// is lower than the source.
    /// </summary>
    public static void MemCpy(byte[] des, byte[] sou, int start1, int start2, int length)
    {
        if ((des.Length - start1 < length) || sou.Length - start2 < length)
        {

            return;
        }

        for (int i = 0; i < length; i++)
        {
            des[start1 + i] = sou[start2 + i];
        }
    }




    /// <summary>
    ///  发送信息
    /// </summary>
    /// <param name="SendBuf"></param>
    /// <param name="iSendLength"></param>
    public void SendMsg(byte[] SendBuf, int iSendLength)
    {
        try
        {
            // Invalid lengths and a missing or closed socket return silently, so callers get no
            // signal that nothing was sent.
            if (SendBuf == null || iSendLength < 0 || iSendLength > SendBuf.Length)
            {
                return;
            }

            if (ClientSocket == null || !ClientSocket.Connected)
            {
                return;
            }
            // Completion is seen only by SendCallback, which only logs when the socket is gone.
            IAsyncResult asyncSend = ClientSocket.BeginSend(SendBuf, 0, iSendLength, SocketFlags.None, new AsyncCallback(SendCallback), ClientSocket);

        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    private void SendCallback(IAsyncResult asyncSend)
    {
        try
        {
            Socket m_s = (Socket)asyncSend.AsyncState;
            if (m_s != null && m_s.Connected)
            {
                
            }
            else
            {
                Debug.Log("  发送消息出错");
            }
        }
        catch (System.Exception ex)
        {
            
                Debug.Log("  发送消息出错 ex:" + ex.ToString());
        }
    }



    /// <summary>
    /// 得到连接状态
    /// </summary>
    public bool IsConnect
    {
        get
        {
            // Reflects Socket.Connected, which gives the state as of the last I/O operation rather
            // than a live check.
            if (ClientSocket == null)
            {
                return false;
            }

            return ClientSocket.Connected;
        }
    }


    /// <summary>
    /// 断开连接
    /// </summary>
    public void DisConnect()
    {
        if (ClientSocket != null)
        {
            // Disconnect(true) allows the socket to be reused, and unlike CloseSocket this keeps
            // ClientSocket pointing at it.
            ClientSocket.Disconnect(true);
        }
    }

    /// <summary>
    /// 关闭连接
    /// </summary>
    /// <param name="isHandClose">是否手动关闭</param> 
    public void CloseSocket(bool isHandClose)
    {
        if (ClientSocket == null)
        {
            return;
        }

        // Shutdown and Close run only on a connected socket. In every case the reference is
        // dropped, so IsConnect reports false afterwards.
        if (ClientSocket != null && ClientSocket.Connected)
        {
           ClientSocket.Shutdown(SocketShutdown.Both);
           ClientSocket.Close();
        }

        ClientSocket = null;


    }
}
