/*
 * Keeps one TCP connection for the controller. Async_Connect opens it, and ConnectCallBack reports
 * success and starts receiving. Each ReceiveCallback appends its chunk to DataBuff and calls
 * DismantleData, which moves complete length-prefixed frames into the controller's MessageData
 * list before the next receive is posted. DataBuff and CurDataLen hold the unparsed stream bytes
 * from offset 0. SendMsg sends on its own, apart from the receive loop.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Net;
using UnityEngine;

public class NetSocket
{
    /// <summary>
    /// 数据缓冲区长度
    /// </summary>
    private int CurDataLen = 0;

    /// <summary>
    /// Stream accumulation buffer of 81920 bytes; CurDataLen counts its valid bytes from the start.
    /// </summary>
    private byte[] DataBuff = new byte[10 * 1024 * 8];   

    /// <summary>
    /// 客户端套接字
    /// </summary>
    public Socket ClientSocket;

    /// <summary>
    /// 是否加密
    /// </summary>
    private bool IsNeedCrypt;

    private NetController mNetController;

    public NetSocket( NetController m_mNetController)
    {
        this.mNetController = m_mNetController;
    }

    private class StateObject
    {
        internal byte[] sBuffer;
        internal Socket sSocket;

        internal StateObject(int size, Socket sock)
        {
            sBuffer = new byte[size];
            sSocket = sock;
        }
    }

    #region 网络连接
    System.Net.IPAddress IP;
    int Port;
    /// <summary>
    /// 异步连接
    /// </summary>
    /// <param name="ipAddress">IP地址</param>
    /// <param name="port">端口</param>
    public void Async_Connect(IPAddress ipAddress, int port)
    {

        try
        {
            // Any old connection is closed and the buffer cleared first, so leftover partial
            // frames are not parsed as the start of the new stream.
            if (IsConnect)
            {
                CloseSocket(true);
            }
            this.IP = ipAddress;
            this.Port = port;
            CurDataLen = 0;
            Array.Clear(DataBuff, 0, DataBuff.Length);
            IPEndPoint remotePoint = new IPEndPoint(ipAddress, port);
            ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IAsyncResult result = ClientSocket.BeginConnect(remotePoint, new AsyncCallback(ConnectCallBack), ClientSocket);         
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogError("连接失败  ex:" + ex.ToString());
            throw ex;
        }
    }

    /// <summary>
    /// 连接回调
    /// </summary>
    /// <param name="asyncConnect"></param>
    private void ConnectCallBack(IAsyncResult asyncConnect)
    {
        try
        {
            UnityEngine.Debug.Log("Beginning connectCallback " + "IP:" + this.IP + " " + "Port:" + Port);
            Socket client = (Socket)asyncConnect.AsyncState;
            // EndConnect throws on a failed connection; the catch blocks below log it and the
            // receive loop is never started.
            client.EndConnect(asyncConnect);
            if (client != null && client.Connected)
            {
                this.mNetController.ConnectedCallBack();               
            }
            this.Receive();
        }
        catch (SocketException ex)
        {
            UnityEngine.Debug.Log(" SocketException " + "ErrorCode:" + ex.ErrorCode + "  SocketErrorCode:" + ex.SocketErrorCode + " ex:" + ex.ToString());
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(" Exception ex:" + ex.ToString());
        }
    }
    #endregion
    #region 发送数据
    public void DismantleData()
    {
        // Parsing only goes on while at least 46 bytes are buffered; with fewer, the bytes wait
        // for the next receive.
        while (CurDataLen >= 46)
        {
            // The first two bytes are a big-endian 16-bit frame length that counts the whole frame
            // from offset 0; for example 0x00 0x50 gives 80, and with 120 bytes buffered ret is
            // 40.
            Int16 iLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(DataBuff, 0));
            int ret = CurDataLen - iLength;

            if (ret < 0)          //数据不完整
            {
                break;
            }
            // A non-positive or oversized length returns without consuming anything, so the same
            // header is read again on the next call.
            if (iLength <= 0 || iLength > DataBuff.Length)
            {
                UnityEngine.Debug.Log("数据异常!!!  Length " + iLength + " DataBuff.Length  " + DataBuff.Length);
                return;
            }

            byte[] Buff = new byte[iLength];
            Array.Copy(DataBuff, Buff, iLength);

            // Each frame, its length bytes included, is handed over as its own array.
            mNetController.MessageData.Add(Buff);
            Array.Clear(DataBuff, 0, iLength);

            if (ret > 0)
            {
                // Shifts the remaining ret bytes down to offset 0 so the next header sits at the
                // start; the ascending copy in MemCpy handles this overlap because the source lies
                // above the destination.
                MemCpy(DataBuff, DataBuff, 0, iLength, ret);
            }

            CurDataLen = ret;

        }
    }


    public void SendMsg(byte[] SendBuf, int iSendLength)
    {
        if (ClientSocket == null)
            return;
        if (!ClientSocket.Connected)
            return;
        if (HeartBeat.Instance != null)
            HeartBeat.Instance.ReSetTime();
        try
        {            
            if (SendBuf == null || iSendLength < 0 || iSendLength > SendBuf.Length)
            {
               
                return;
            }

            if (ClientSocket == null && ! ClientSocket.Connected)
            {
                return;
            }
            IAsyncResult asyncSend = ClientSocket.BeginSend(SendBuf, 0, iSendLength, SocketFlags.None, new AsyncCallback(SendCallback), ClientSocket);
      
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.Message);

        }
    }   

    /// <summary>
    /// 发送消息回调
    /// </summary>
    /// <param name="asyncSend"></param>
    private void SendCallback(IAsyncResult asyncSend)
    {
        try
        {
            Socket client = (Socket)asyncSend.AsyncState;

            if (client == null)
                return;
            client.EndSend(asyncSend);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogError("  发送消息出错 ex:" + ex.ToString());
        }
    }

    public  string GetIPByBytes(byte[] byteData)
    {
        IPAddress ip = new IPAddress(byteData);        
        return ip.ToString();
    }

    

    #endregion

    #region 接收数据

    /// <summary>
    /// 接收数据
    /// </summary>
    private void Receive()
    {
        Socket receiveSocket = ClientSocket;
        if (receiveSocket != null && receiveSocket.Connected)
        {
            // A fresh 2048-byte chunk buffer is used for each receive, and its contents are copied
            // into DataBuff before the next receive is posted.
            StateObject state = new StateObject(2 * 1024, receiveSocket);
            receiveSocket.BeginReceive(state.sBuffer, 0, state.sBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), state);
        }
    }


    /// <summary>
    /// 接收数据回调
    /// </summary>
    /// <param name="asyncReceive"></param>
    private void ReceiveCallback(IAsyncResult asyncReceive)
    {
        try
        {
            StateObject state = (StateObject)asyncReceive.AsyncState;
            if (state.sSocket == null)
            {
                UnityEngine.Debug.Log("套接字为空，获得消息失败");
                return;
            }
            if (!state.sSocket.Connected)
            {
                UnityEngine.Debug.LogError("连接断开");
                return;
            }
           int iLength = state.sSocket.EndReceive(asyncReceive);
           // Zero bytes means the peer closed the stream; returning here skips the Receive call at
           // the end, so the loop stops.
           if (iLength <= 0)
           {
               return;
           }
           // A chunk that would overflow DataBuff is dropped, and because this returns, no further
           // receive is posted.
           if (iLength + CurDataLen > DataBuff.Length)
           {
               UnityEngine.Debug.Log("缓冲太小  length:" + iLength + "  CurDataLen:" + CurDataLen + "  DataBuff.Length:" + DataBuff.Length);
               return;
           }
           MemCpy(DataBuff, state.sBuffer, CurDataLen, 0, iLength);
           CurDataLen = CurDataLen + iLength;
           DismantleData();
            
        }
        catch (Exception ex)
        {
            // Clearing ClientSocket here makes the Receive call below find no socket, which ends
            // the receive loop.
            CloseSocket(false);
            UnityEngine.Debug.LogError("   ReceiveCallback:" + ex.ToString());
        }
        // Reached only after a full pass or a caught exception, since the early returns above
        // leave the method.
        Receive();
    }

    /// <summary>
    /// Copies length bytes from sou at start2 to des at start1 in ascending order; if either range
    /// runs past its array, nothing is copied and no error is raised.
    /// </summary>
    public static void MemCpy(byte[] des, byte[] sou, int start1, int start2, int length)
    {
        if (des.Length - start1 < length || sou.Length - start2 < length)
        {
            return;
        }
        for (int i = 0; i < length; i++)
        {
            des[start1 + i] = sou[start2 + i];
        }
    }
    #endregion
    /// <summary>
    /// 判断连接状态
    /// </summary>
    public bool IsConnect
    {
        get
        {
            if (ClientSocket == null)
            {
                return false;
            }
            return ClientSocket.Connected;
        }
    }



    /// <summary>
    /// 关闭Socket
    /// </summary>
    public void CloseSocket(bool isHandClose)
    {
        if (ClientSocket == null)
        {
            return;
        }
        // Only a connected socket is shut down and closed; the field is cleared either way, so
        // IsConnect then reports false.
        if (ClientSocket != null && ClientSocket.Connected)
        {
            ClientSocket.Shutdown(SocketShutdown.Both);
            ClientSocket.Close();
        }
        ClientSocket = null;
    }
}
