/*
 * Owns sockets for three server types and moves their events from socket worker threads onto the
 * main thread. ConnectBServer reaches the B server, whose gateway-list reply fills
 * ZServerAddressList, closes B and tells TheHallManager; ConnnectZServer then opens one test
 * socket per address. Worker threads only append to mConnected and mMessages under lock(this).
 * Update drains both lists each frame: a connection starts the Z heartbeat or sends the room
 * logon, and each packet is dispatched through HandleData.
 */
using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine;
using Library_100003300;
using Define_100003300;

public class NetController_100003300 : MonoBehaviour
{
    /// <summary>
    /// Set from outside. While it is null, the W logon result and all Z and W packets are dropped,
    /// and the room logon sends an empty password.
    /// </summary>
    [NonSerialized]
    public HallManager_100003300 TheHallManager;

    /// <summary>
    /// Created in Awake; the Z and W sockets are later replaced by whichever test socket reports
    /// success.
    /// </summary>
    public NetSocket_100003300 BServerSocket;
    public NetSocket_100003300 ZServerSocket;
    public NetSocket_100003300 WServerSocket;

    /// <summary>
    /// 房间服务器地址
    /// </summary>
    public List<Library_100003300.ServerAddress> WServerAddressList = new List<Library_100003300.ServerAddress>();

    /// <summary>
    /// 大厅服务器地址（中心服务器发来）
    /// </summary>
    private List<Library_100003300.ServerAddress> ZServerAddressList = new List<Library_100003300.ServerAddress>();

    /// <summary>
    /// Reset to false at the start of every connect attempt.
    /// </summary>
    [NonSerialized]
    public bool HasConnectSuccess = false;

    /// <summary>
    /// Incremented before each test socket is made, so IDs start at 1 and tell the success callback
    /// which socket connected.
    /// </summary>
    private int mSocketID = 0;
    private List<NetSocket_100003300> mTestSockets = new List<NetSocket_100003300>();
    private List<Library_100003300.ServerTypes> mConnected = new List<Library_100003300.ServerTypes>();
    private List<KeyValuePair<Library_100003300.ServerTypes, byte[]>> mMessages = new List<KeyValuePair<Library_100003300.ServerTypes, byte[]>>();

    private static NetController_100003300 myInstance;
    /// <summary>
    /// Never searches the scene: the first call creates a fresh GameObject, and its Awake builds
    /// the three sockets.
    /// </summary>
    public static NetController_100003300 Instance
    {
        get
        {
            if (myInstance == null)
            {
                GameObject obj = new GameObject("NetController_100003300");
                myInstance = obj.AddComponent<NetController_100003300>();
            }
            return myInstance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        BServerSocket = new NetSocket_100003300(this, Library_100003300.ServerTypes.B_SERVER);
        ZServerSocket = new NetSocket_100003300(this, Library_100003300.ServerTypes.Z_SERVER);
        WServerSocket = new NetSocket_100003300(this, Library_100003300.ServerTypes.W_SERVER);
    }

    /// <summary>
    /// 连接中心服务器；启动参数里有中心服务器地址时用它
    /// </summary>
    public void ConnectBServer(string ip, int port)
    {
        // An address in the launch extras overrides the arguments. It must have the form
        // "IP:port": a value with no colon fails at strs[1], and a non-numeric port makes
        // int.Parse throw.
        string address = JavaManager_100003300.Instance.GetExtrasValue(JavaManager_100003300.Key_BServerAddress);
        if (!string.IsNullOrEmpty(address))
        {
            string[] strs = address.Split(':');
            ip = strs[0];
            port = int.Parse(strs[1]);
        }
        HasConnectSuccess = false;
        BServerSocket.Async_Connect(ip, port, true);
    }

    /// <summary>
    /// 连接大厅服务器
    /// </summary>
    public void ConnnectZServer()
    {
        // Uses the list from the last gateway reply; if no reply has arrived the list is empty and
        // no socket is opened.
        Test_ConnectServer(ZServerAddressList, ServerTypes.Z_SERVER);
    }

    /// <summary>
    /// 同时连接所有地址，先连上的为准
    /// </summary>
    public void Test_ConnectServer(List<Library_100003300.ServerAddress> serverAddressList, ServerTypes serverType)
    {
        HasConnectSuccess = false;
        for (int i = 0; i < serverAddressList.Count; i++)
        {
            NetSocket_100003300 socket = new NetSocket_100003300(this, (Library_100003300.ServerTypes)serverType, false, ++mSocketID);
            // Success callbacks read this list on worker threads, so every access to it is locked.
            lock (this)
            {
                mTestSockets.Add(socket);
            }
            socket.Async_Connect(serverAddressList[i].ServerIPAddress, serverAddressList[i].ServerPort, true);
        }
    }

    /// <summary>
    /// 连接成功（在套接字的工作线程上调用）
    /// </summary>
    public void Test_ConnectServerSuccess(IPAddress ip, int port, Library_100003300.ServerTypes serverType, int socketID)
    {
        lock (this)
        {
            // A socket that is no longer pending is not installed, but its server type is still
            // queued. Every success installs its own socket, so a later winner for the same type
            // replaces an earlier one and queues another OnConnected.
            NetSocket_100003300 socket = mTestSockets.Find(s => s.SocketID == socketID);
            if (serverType == Library_100003300.ServerTypes.Z_SERVER && socket != null)
            {
                ZServerSocket = socket;
            }
            else if (serverType == Library_100003300.ServerTypes.W_SERVER && socket != null)
            {
                WServerSocket = socket;
            }
            mTestSockets.RemoveAll(s => s.SocketID == socketID);
            mConnected.Add(serverType);
        }
    }

    /// <summary>
    /// 收到一个完整的包（在套接字的工作线程上调用）
    /// </summary>
    public void AddMessage(Library_100003300.ServerTypes serverType, byte[] buffer)
    {
        lock (this)
        {
            mMessages.Add(new KeyValuePair<Library_100003300.ServerTypes, byte[]>(serverType, buffer));
        }
    }

    public void SendData<T>(T t, int mainId, int assistantID, ServerTypes serverType) where T : struct
    {
        if (serverType == ServerTypes.B_SERVER)
        {
            BServerSocket.SendData(t, mainId, assistantID);
        }
        else if (serverType == ServerTypes.Z_SERVER)
        {
            ZServerSocket.SendData(t, mainId, assistantID);
        }
        else
        {
            WServerSocket.SendData(t, mainId, assistantID);
        }
    }

    /// <summary>
    /// 大厅服务器心跳
    /// </summary>
    void CS_SEND_ZHEART_BEAT()
    {
        ZServerSocket.SendData(MDM.MDM_CONNECT, (int)Define_100003300.ASS_MSG_TYPE.ASS_NET_TEST);
    }

    void Update()
    {
        List<Library_100003300.ServerTypes> connected;
        List<KeyValuePair<Library_100003300.ServerTypes, byte[]>> messages;
        lock (this)
        {
            // Copies and clears the lists under the lock, so handlers run unlocked and worker
            // threads never wait on them. Items added in the meantime wait for the next frame, and
            // connections are handled before packets.
            connected = new List<Library_100003300.ServerTypes>(mConnected);
            mConnected.Clear();
            messages = new List<KeyValuePair<Library_100003300.ServerTypes, byte[]>>(mMessages);
            mMessages.Clear();
        }
        for (int i = 0; i < connected.Count; i++)
        {
            OnConnected(connected[i]);
        }
        for (int i = 0; i < messages.Count; i++)
        {
            // A failing packet is logged, and the rest of the batch is still handled.
            try
            {
                HandleData(messages[i].Key, messages[i].Value);
            }
            catch (Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }
    }

    private void OnConnected(Library_100003300.ServerTypes serverType)
    {
        if (serverType == Library_100003300.ServerTypes.Z_SERVER)
        {
            // Cancelling first keeps reconnects from stacking timers. The heartbeat starts 5 s
            // after connecting and repeats every 5 s. InvokeRepeating finds the method by name, so
            // renaming CS_SEND_ZHEART_BEAT silently stops the heartbeat.
            if (IsInvoking("CS_SEND_ZHEART_BEAT"))
            {
                CancelInvoke("CS_SEND_ZHEART_BEAT");
            }
            InvokeRepeating("CS_SEND_ZHEART_BEAT", 5f, 5f);
        }
        else if (serverType == Library_100003300.ServerTypes.W_SERVER)
        {
            //登录房间
            MSG_GR_S_RoomLogon logon = new MSG_GR_S_RoomLogon(0);
            logon.uNameID = CommonBase_100003300._CurrentRoomInfo.uNameID;
            // Falls back to HallManager_100003300.UserID while _MyUserInfo has no ID.
            logon.dwUserID = CommonBase_100003300._MyUserInfo.uiUserID > 0 ? CommonBase_100003300._MyUserInfo.uiUserID : HallManager_100003300.UserID;
            logon.uRoomVer = 4;
            string pass = TheHallManager != null ? TheHallManager.Password : string.Empty;
            string md5 = string.Empty;
            byte[] cbBuffer = CommonManager.EncryptPwd(pass == null ? string.Empty : pass);
            // Each of at most 16 bytes becomes two lowercase hex digits (e.g. 10 gives "0a"), so
            // the text is at most 32 characters long.
            for (int i = 0; i < 16 && i < cbBuffer.Length; i++)
            {
                md5 += cbBuffer[i].ToString("x2");
            }
            logon.szMD5Pass = CommonManager.StringToByteArray(md5, 50);
            WServerSocket.SendData(logon, (int)Define_100003300.MAIN_MSG_TYPE.MDM_GP_LOGON, (int)Define_100003300.ASS_MSG_TYPE.ASS_GR_LOGON_BY_ID);
        }
    }

    private void HandleData(Library_100003300.ServerTypes serverType, byte[] buffer)
    {
        byte[] mainMsg;
        // ReceiveData returns the head bytes and passes the body out as mainMsg.
        byte[] headBuffer = DataParse_100003300.ReceiveData(buffer, out mainMsg, 24);
        NetMessageHead head = DataParse_100003300.BytesToStruct<NetMessageHead>(headBuffer);
        // From the B server only the gateway list is acted on; other B packets are ignored.
        if (serverType == Library_100003300.ServerTypes.B_SERVER)
        {
            if (head.dwMainID == (uint)Define_100003300.MAIN_MSG_TYPE.MDM_BSRV_GW_ADDR_LIST)
            {
                ZServerAddressList.Clear();
                List<GwAddrInfo> addrList = DataParse_100003300.ByteListToStructList<GwAddrInfo>(mainMsg);
                for (int i = 0; i < addrList.Count; i++)
                {
                    Library_100003300.ServerAddress serverAddress = new Library_100003300.ServerAddress();
                    // IPAddress.Parse throws on malformed text. Update then logs the error,
                    // leaving the list partly filled, B still open and the manager unnotified.
                    serverAddress.ServerIPAddress = IPAddress.Parse(CommonManager.ByteArrayToString(addrList[i].szGwIP));
                    serverAddress.ServerPort = addrList[i].iPort;
                    ZServerAddressList.Add(serverAddress);
                }
                BServerSocket.CloseSocket();
                if (TheHallManager != null)
                {
                    TheHallManager.ConnectBServerSuccess();
                }
            }
        }
        else if (TheHallManager != null)
        {
            if (serverType == Library_100003300.ServerTypes.W_SERVER && head.dwMainID == (uint)Define_100003300.MAIN_MSG_TYPE.MDM_GP_LOGON)
            {
                // Other assistant IDs under this main ID on W fall through both branches and are
                // dropped, not forwarded.
                if (head.dwAssistantID == (uint)Define_100003300.ASS_MSG_TYPE.ASS_GR_LOGON_SUCCESS)
                {
                    TheHallManager.OnLoginWServerEvent();
                }
                else if (head.dwAssistantID == (uint)Define_100003300.ASS_MSG_TYPE.ASS_GR_LOGON_ERROR)
                {
                    TheHallManager.ConnectWServerFail();
                }
            }
            else
            {
                TheHallManager.HandleData(head, mainMsg);
            }
        }
    }
}
