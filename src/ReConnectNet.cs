/*
 * Watches the connection each frame and drives reconnection. On a drop it asks NetController to
 * reconnect, and when IsStarteCount is called the next Update shows a dialog. On the login scene
 * the dialog offers a network check or quit; elsewhere it offers reconnect or relogin.
 * isConnecting keeps one attempt in flight, and the dialog buttons clear it so a still-dead
 * connection triggers another attempt. IsReconnectState marks a relogin sent through
 * SendLoginMessage until ReSetState clears it.
 */
using UnityEngine;
using System;

/// <summary>
/// 重连框
/// </summary>
public class ReConnectNet : MonoBehaviour {

    private bool isConnecting = false;
    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one reachable here.
    /// </summary>
    public static ReConnectNet Instance;
    private bool IsReconnectState = false;

    void Awake()
    {
        Instance = this;
    }

    private int waitingTime = 5;

    private float mCountTime = 0f;
    bool isStartCountTime = false;

    void Update()
    {
        // Runs once per drop: isConnecting stays set until a dialog button, Connected,
        // SetConnectFalse or ReSetState clears it.
        if (!NetController.Instance.isConnect() && !isConnecting)
        {
            isConnecting = true;
            isStartCountTime = false;
            //判断当前界面是不是游戏界面
            if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game && GameManager.Instance.GameBaseManager!=null)
            {
                // Auto shooting is stopped only in the game scene and only when a game manager
                // exists.
                GameManager.Instance.GameBaseManager.CloseAutoShot();
            }
            Debug.LogError("弹出重连框");
            NetController.Instance.ReConnect(waitingTime,IsStarteCount);

        }
        // The flag is cleared before acting, so one IsStarteCount call yields one dialog.
        if (isStartCountTime)
        {
           
            isStartCountTime = false;
            if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Login)
            {
                DealNoNetWork();
            }
            else
            {
                ReLogin();
            }

        }

       
    }

    void ReLogin()
    {
        
        // Reconnect clears isConnecting so the next Update retries if the link is still down;
        // relogin leaves the game instead.
        TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData() { title = TextManager.GetTextByKey("Prompt"), message = TextManager.GetTextByKey("disConnect_network_IsReLogin"), buttonYesName = TextManager.GetTextByKey("ReConnect"), buttonNoName = TextManager.GetTextByKey("ReLogin"), isShowNo = true, actionYes = delegate
        {
            //点击重连
            isConnecting = false;
        }, actionNo = delegate
        {
            //回登录界面
            CommonManager.LeaveGame();
            Debug.LogError("返回登录");
        } });
    }
    public void DealNoNetWork()
    {
        
        Debug.LogError("DealNoNetWork");
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NoteMsg);
        TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData() { title = TextManager.GetTextByKey("Prompt"), message = TextManager.GetTextByKey("CheckNetWork"), buttonYesName = TextManager.GetTextByKey("ReConnect"), buttonNoName = TextManager.GetTextByKey("Quit_Game"), isShowNo = true, actionYes = delegate
        {
            //点击重连
            isConnecting = false;
        }, actionNo = delegate
        {
            isConnecting = false;
            //退出游戏
            Application.Quit();
        } });
    }
    public void SetConnectFalse()
    {
        isConnecting = false;
    }
    /// <summary>
    /// Only sets a flag and hides the note panel; the dialog itself is built in Update.
    /// </summary>
    public void IsStarteCount()
    {
        Debug.LogError("开始倒计时");
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NoteMsg);
        isStartCountTime = true;
    }
    public bool IsReconnecting()
    {
        return isConnecting;
    }

    /// <summary>
    /// 连接成功
    /// </summary>
    public void Connected()
    {
        isConnecting = false;
    }

    public bool GetConnectState()
    {
        return IsReconnectState;
    }

    //连接游戏服务器成功，重置是否重连游戏服务器的状态
    public void ReSetState()
    {
        IsReconnectState = false;
        isConnecting = false;
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.MessageBox);
        TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Connect_Server_Sucess"), 0.5f);
    }


    /// <summary>
    /// 发送登录消息
    /// </summary>
    public void SendLoginMessage()
    {
        // Set before the login request so GetConnectState reports a relogin in progress until
        // ReSetState clears it.
        IsReconnectState = true;
        LoginInfo m_mLoginInfo = GameManager.Instance.mLoginInfo;
        NetController.Instance.LoginMsg(m_mLoginInfo.LoginName, m_mLoginInfo.Password, m_mLoginInfo.LoginType, m_mLoginInfo.NickName);
    }

    /// <summary>
    /// 发送登录游戏消息
    /// </summary>
    public void SendLoginGameMessage()
    {
        Debug.LogError("发送登录游戏消息");
        EnterGameInfo TempGameInfo = GameManager.Instance.mEnterGameInfo;

        
        int m_unUin = TempGameInfo.m_unUin;

        UInt16 m_usGameID = TempGameInfo.m_usGameID, m_usRoomID = TempGameInfo.m_usRoomID;

        // The user's boy flag is sent as 1 or 0.
        UInt16 m_bBoy = TSingleton<User>.Instance.UserInfo.bBoy ? (UInt16)1 : (UInt16)0;

        int m_unMsgID = CommonManager.GetMessageID(m_usGameID, EnterGameMsgType.GET_GAME_INFO);
        string szNickName = CommonManager.ByteArrayToString(TempGameInfo.m_szNickName);
        Debug.Log("游戏ID == " + TempGameInfo.m_usGameID + "房间号ID == " + TempGameInfo.m_usRoomID + "桌子号 == " + TempGameInfo.m_usDeskIndex + "座位号 == " + TempGameInfo.m_bDeskStation);
        // Money is converted with GoldRateCToS before sending, and the game ID is passed both as
        // the game and again in the slot before the message ID.
        NetController.Instance.ReqChooseDeskEnterGame(m_unUin, m_usGameID, m_usRoomID, TempGameInfo.m_usDeskIndex, TempGameInfo.m_bDeskStation, CommonManager.GoldRateCToS(TSingleton<User>.Instance.UserInfo.iMoney), TempGameInfo.m_bFlag, szNickName, m_bBoy, m_usGameID, m_unMsgID);
    }



}
