/*
 * Keeps one TCP connection to a server for a NetController_100003300 and turns its byte stream
 * into whole packets. Async_Connect starts a connect, and ConnectCallBack, on a worker thread,
 * checks that this instance is still the controller's socket for its ServerType and starts
 * reading. Each ReceiveCallback appends bytes to DataBuff, and DismantleData cuts out complete
 * packets by the length in their 24-byte header and queues them with AddMessage. SendData puts the
 * same 24-byte header in front of each body before Async_Send.
 */
using System;
using System.Net;
using System.Net.Sockets;
using LitJson;
using UnityEngine;


using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Net.Security;


/****************** Description ***********************
 * 套接字数据的发送、接收、分析、断开连接
 *******************************************************/
public class NetSocket_100003300
{
    /// <summary>
    /// Per-read state passed through BeginReceive: the read buffer and the socket the read was
    /// posted on.
    /// </summary>
    class StateObject
    {
        internal byte[] sBuffer;
        internal Socket sSocket;

        internal StateObject(int size, Socket sock)
        {
            sBuffer = new byte[size];
            sSocket = sock;
        }
    }
    #region // 私有属性

    /// <summary>
    /// 数据缓冲
    /// </summary>
    private byte[] DataBuff = new byte[8192];

    /// <summary>
    /// 已经存在的缓冲数据
    /// </summary>
    private int CurDataLen;

    /// <summary>
    /// 密码的二进制
    /// </summary>
    private byte[] ByteCryPassDatas;

    /// <summary>
    /// 加密密码
    /// </summary>
    private string CryPass = "CRYPT_PASS_PLACEHOLDER";

    /// <summary>
    /// 网络控制器
    /// </summary>
    private NetController_100003300 MyNetController;

    /// <summary>
    /// 客户的Socket
    /// </summary>
    private Socket ClientSocket;

    /// <summary>
    /// Chooses which of the controller's sockets ConnectCallBack compares against, and tags every
    /// packet handed to AddMessage.
    /// </summary>
    private Library_100003300.ServerTypes ServerType;

    /// <summary>
    /// 是否需要解密
    /// </summary>
    private bool IsNeedCrypt;

    /// <summary>
    /// 密匙头长度
    /// </summary>
    private int EncryptHeadLength;

    #endregion

    #region // 公开属性

    /// <summary>
    /// 获取此套接字的唯一标识
    /// </summary>
    public int SocketID;

    /// <summary>
    /// IP and Port serve only for log lines and the success notice sent to the controller.
    /// </summary>
    private IPAddress IP;
    private int Port;

    #endregion

    /// <summary>
    /// 实例化NetSocket_100003300 用于创建Client
    /// </summary>
    /// <param name="NetController_100003300"></param>
    /// <param name="isNeedCrypt"></param>
    public NetSocket_100003300(NetController_100003300 NetController_100003300, Library_100003300.ServerTypes serverType, bool isNeedCrypt, int socketID)
    {
        IsNeedCrypt = isNeedCrypt;
        MyNetController = NetController_100003300;
        ServerType = serverType;
        ByteCryPassDatas = System.Text.Encoding.UTF8.GetBytes(CryPass);
        EncryptHeadLength = 16;
        // SocketID lets ConnectCallBack tell this instance apart from another one the controller
        // holds for the same server type.
        SocketID = socketID;
    }

    /// <summary>
    /// This overload leaves SocketID at 0, IsNeedCrypt false and ByteCryPassDatas null.
    /// </summary>
    public NetSocket_100003300(NetController_100003300 NetController_100003300, Library_100003300.ServerTypes serverType)
    {
        MyNetController = NetController_100003300;
        ServerType = serverType;
    }

    /// <summary>
    /// 异步连接
    /// </summary>
    /// <param name="ipAddress">IP地址</param>
    /// <param name="port">端口</param>
    public void Async_Connect(IPAddress ipAddress, int port, bool isNeedCheck)
    {
        try
        {
            // An open connection is shut down first, so an instance holds at most one connection.
            if (IsConnect)
            {
                CloseSocket();
            }

            IP = ipAddress;
            Port = port;

            // Drops bytes left from an old connection so half a packet is not read as the start of
            // a new one. DataBuff always holds CurDataLen unparsed bytes starting at offset 0.
            CurDataLen = 0;
            IPEndPoint endPoint = new IPEndPoint(ipAddress, port);
            ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Only errors raised while starting the connect reach the catch below; a failed
            // connection shows up in ConnectCallBack when EndConnect throws.
            IAsyncResult result = ClientSocket.BeginConnect(endPoint, new
                AsyncCallback(ConnectCallBack), ClientSocket);

        }
        catch (Exception ex)
        {
            Debug.Log("连接失败  ex:" + ex.ToString());
            throw ex;
        }
    }

    public void Async_Connect(string ip, int port, bool isNeedCheck)
    {
        // IPAddress.Parse throws FormatException for text that is not an address, before any
        // socket is touched.
        IPAddress ipAddress = IPAddress.Parse(ip);
        Async_Connect(ipAddress, port, isNeedCheck);
    }

    /// <summary>
    /// 连接回调  这里的回调是在工作线程上执行的
    /// </summary>
    private void ConnectCallBack(IAsyncResult asyncConnect)
    {
        // Locking on the shared controller lets the connect callbacks of all its sockets run one
        // at a time, so the HasConnectSuccess check-and-set is not interleaved.
        lock (MyNetController)
        {
            try
            {
                Debug.Log("Beginning connectCallback IP:" + IP + " Port:" + Port + " SocketID:" + SocketID);
                Socket curSocket = (Socket)asyncConnect.AsyncState;
                // Throws when the connection failed; the catch then closes the socket.
                curSocket.EndConnect(asyncConnect);
                if (curSocket != null && curSocket.Connected)
                {
                    // Only the first successful connection sends the success notice while
                    // HasConnectSuccess stays true.
                    if (!MyNetController.HasConnectSuccess)
                    {
                        MyNetController.HasConnectSuccess = true; MyNetController.Test_ConnectServerSuccess(IP, Port, ServerType, SocketID);
                    }

                    // Looks up the controller's current socket for this server type; a null there
                    // throws and ends in CloseSocket through the catch.
                    NetSocket_100003300 currentSockect = null;
                    if (ServerType == Library_100003300.ServerTypes.B_SERVER)
                    {
                        currentSockect = MyNetController.BServerSocket;
                    }
                    else if (ServerType == Library_100003300.ServerTypes.Z_SERVER)
                    {
                        currentSockect = MyNetController.ZServerSocket;
                    }
                    else
                    {
                        currentSockect = MyNetController.WServerSocket;
                    }

                    // A controller socket with ID 0 has no ID to compare, so this instance is
                    // accepted.
                    if (currentSockect.SocketID == 0)
                    {
                        currentSockect = this;
                    }

                    // Differing IDs mean the controller holds another socket for this type; this
                    // one returns without reading and leaves its connection open.
                    if (SocketID != currentSockect.SocketID)
                    {
                        Debug.LogError("SocketID != currentSockect.SocketID  currentSockect.SocketID:" + currentSockect.SocketID + "  SocketID:" + SocketID);
                        return;
                    }

                    // The receive chain is started only here, so nothing is read until a connect
                    // succeeds and passes the ID check.
                    Receive();
                }
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());

                CloseSocket();
            }
        }
    }

    /// <summary>
    /// 解析网络包
    /// </summary>
    public void DismantleData()
    {
        // 包头 NetMessageHead 的第一个字段是整包长度
        while (CurDataLen >= 24)
        {
            // The first header field is the total packet length including the header, read in the
            // machine's byte order.
            int packetLen = (int)BitConverter.ToUInt32(DataBuff, 0);
            // A length under 24 or above the buffered count stops parsing, and the bytes wait in
            // DataBuff for the next receive.
            if (packetLen < 24 || packetLen > CurDataLen)
            {
                break;
            }
            byte[] packet = new byte[packetLen];
            Array.Copy(DataBuff, 0, packet, 0, packetLen);
            CurDataLen -= packetLen;
            // Example: with 100 bytes buffered and packetLen 40, the packet is copied out,
            // CurDataLen becomes 60, and bytes 40-99 move to offset 0 before the next header is
            // read.
            Array.Copy(DataBuff, packetLen, DataBuff, 0, CurDataLen);
            // Each packet is a new array with its header, so the controller can keep it after
            // DataBuff is overwritten.
            MyNetController.AddMessage(ServerType, packet);
        }
    }

    public void Async_Send(byte[] sendBuffer)
    {
        // While disconnected the buffer is dropped with only a log line.
        if (!IsConnect)
        {
            Debug.Log("  发送消息出错 未连接");
            return;
        }
        ClientSocket.BeginSend(sendBuffer, 0, sendBuffer.Length, SocketFlags.None, new AsyncCallback(SendCallback), ClientSocket);
    }

    public void SendData<T>(T t, int mainId, int assistantID) where T : struct
    {
        // The struct is marshalled by DataParse_100003300.StructToBytes and sent as the body.
        byte[] structBytes = DataParse_100003300.StructToBytes(t);
        SendData(structBytes, mainId, assistantID);
    }

    public void SendData(byte[] mainMsg, int mainId, int assistantID)
    {
        // Example: a 10-byte body gives a 34-byte packet whose dwMessageSize is 34.
        int length = 24 + mainMsg.Length;
        byte[] buffer = new byte[length];
        byte[] head = DataParse_100003300.StructToBytes((new Define_100003300.NetMessageHead
        {
            dwMessageSize = (uint)(24 + mainMsg.Length),
            dwMainID = (uint)mainId,
            dwAssistantID = (uint)assistantID
        }));

        // The first 24 marshalled header bytes go first, then the body; this needs the header to
        // marshal to at least 24 bytes.
        for (int i = 0; i < length; i++)
        {
            if (i < 24)
            {
                buffer[i] = head[i];
            }
            else
            {
                buffer[i] = mainMsg[i - 24];
            }
        }

        Debug.Log("Send    mainId:" + mainId + "    assistantID:" + assistantID + "   mainMsg.Length:" + mainMsg.Length + "   buffer.Length:" + buffer.Length);
        Async_Send(buffer);
    }

    /// <summary>
    /// 发送数据，自动添加包头
    /// </summary>
    public void SendData(int mainId, int assistantID)
    {


        Define_100003300.NetMessageHead head = new Define_100003300.NetMessageHead();
        // Sends a header-only packet of 24 bytes with no body.
        head.dwMessageSize = 24u;
        head.dwMainID = (uint)mainId;
        head.dwAssistantID = (uint)assistantID;

        byte[] at = DataParse_100003300.StructToBytes(head);

        // A message where either ID equals 1 is sent without a log line.
        if (mainId != 1 && assistantID != 1) Debug.Log("Send    mainId:" + mainId + "    assistantID:" + assistantID);

        Async_Send(at);

    }

    /// <summary>
    /// 发送回调  这里的回调是在工作线程上执行的
    /// </summary>
    private void SendCallback(IAsyncResult asyncSend)
    {
        try
        {
            Socket curSocket = (Socket)asyncSend.AsyncState;
            if (curSocket != null && curSocket.Connected)
            {
            }
            else
            {
                Debug.Log("  发送消息出错");
            }
        }
        catch (Exception ex)
        {
            Debug.Log("  发送消息出错 ex:" + ex.ToString());
        }
    }

    public string GetIPByBytes(byte[] byteData)
    {
        IPAddress address = new IPAddress(byteData);
        string ipStr = address.ToString();

        return ipStr;
    }

    /// <summary>
    /// 开始接受数据
    /// </summary>
    private void Receive()
    {
        if (ClientSocket != null && ClientSocket.Connected)
        {
            // Each read gets a new 2048-byte buffer. The next read is posted only after the
            // previous callback ends, so DataBuff and CurDataLen are used by one callback at a
            // time.
            StateObject state = new StateObject(2048, ClientSocket);
            ClientSocket.BeginReceive(state.sBuffer, 0, state.sBuffer.Length, SocketFlags.None,
                    new AsyncCallback(ReceiveCallback), state);
        }
    }

    /// <summary>
    /// 接受数据回调  这里的回调是在工作线程上执行的
    /// </summary>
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
            int length = state.sSocket.EndReceive(asyncReceive);

            // EndReceive returns 0 when the peer closed the connection. Returning inside the try
            // skips the Receive() at the end, so reading stops, as it does for the two returns
            // above.
            if (length <= 0)
            {
                Debug.LogError("length error  接收到的数据小于0");
                return;
            }

            // Data that would overrun the 8192-byte DataBuff is dropped, and this return also ends
            // the receive chain.
            if (length + CurDataLen > DataBuff.Length)
            {
                Debug.LogError("缓冲太小  length:" + length + "  CurDataLen:" + CurDataLen + "  DataBuff.Length:" + DataBuff.Length);
                return;
            }

            byte[] stateBuffer = new byte[length];
            // MemCpy gets CurDataLen as an offset, and CurDataLen grows by length right after, so
            // the new bytes follow those of a packet still incomplete.
            DataParse_100003300.MemCpy(DataBuff, state.sBuffer, CurDataLen, 0, length);

            CurDataLen += length;
            DismantleData();
        }
        catch (Exception ex)
        {
            Debug.Log("   ReceiveCallback:" + ex.ToString());
        }
        // Reached after a normal pass or a caught exception, and posts the next read.
        Receive();
    }

    /// <summary>
    /// IsConnect
    /// </summary>
    public bool IsConnect
    {
        get
        {
            if (ClientSocket == null)
            {
                return false;
            }
            // Connected reflects the last socket operation, so a vanished peer can read as
            // connected until a send or receive fails.
            return ClientSocket.Connected;
        }
    }

    public void CloseSocket()
    {
        // Shutdown and Close run only on a connected socket; the field is cleared in every case,
        // so IsConnect returns false afterwards.
        if (ClientSocket != null && ClientSocket.Connected)
        {
            ClientSocket.Shutdown(SocketShutdown.Both);
            ClientSocket.Close();
        }
        ClientSocket = null;
    }


}
