/*
 * Sends a game heartbeat through NetController at a fixed interval and tracks the time since the
 * last reply. FixedUpdate advances both timers. When the reply timer passes its limit, it clears
 * the connected flag. If the socket is open, no reconnect is running and the flag still reads
 * false, it then disconnects. HeartBeartReturn, ReSetTime and ReSetBackTime zero the timers from
 * outside.
 */
using UnityEngine;

public class HeartBeat : MonoBehaviour {

    private float m_TimeCount;
    public static HeartBeat Instance;

    private float m_TimeCount_Back;

    [SerializeField]
    private int m_Frequency=5;//心跳发送频率
    [SerializeField]
    private float m_Frequency_Back=11;//心跳接受频率

	// Use this for initialization
    void Awake()
    {
        Instance = this;
        m_TimeCount = 0;
        m_TimeCount_Back = 0;
    }
	// Update is called once per frame
    void FixedUpdate()
    {
		if(NetController.Instance==null)
			return;
        // With the default 11 seconds, this trips on the first fixed step after about 11 seconds
        // without a reply, and the reply count restarts from zero.
        if (m_TimeCount_Back > m_Frequency_Back)
        {
            NetController.Instance.isConnectedSucess = false;
            Debug.LogError("没有收到服务器心跳，时间为 = " + m_TimeCount_Back);
            m_TimeCount_Back = 0;
            if (!NetController.Instance.isConnect())
            {
                Debug.LogError("socket，已经断开");
                return;
            }
            else//socket 已成功，但是发来的斗志已经超过指定时间。
            {
                if (ReConnectNet.Instance.GetConnectState())//正在重连
                {
                    Debug.LogError("连接成功，正在发送登录消息");
                    return;
                }
                else
                {
                    if (NetController.Instance.isConnectedSucess)//已经收到心跳回复
                    {
                        Debug.LogError("发送心跳，连接成功");
                        return;
                    }
                    else//长时间没收到心跳回复，直接重连
                    {
                        NetController.Instance.Disconnect();
                    }
                }
            }
        }
        else
        {
            m_TimeCount_Back += Time.deltaTime;
        }
        if (m_TimeCount > m_Frequency)
        {
            m_TimeCount = 0;
            NetController.Instance.ReqSendHeartGame();
        }
        else
        {
            // Inside FixedUpdate, Unity's deltaTime returns the fixed step, so both timers advance
            // equally.
            m_TimeCount += Time.fixedDeltaTime;
        }
    }

    public void ReSetTime()
    {
        m_TimeCount = 0;
    }

    public void ReSetBackTime()
    {
        m_TimeCount_Back = 0;
    }

    public void HeartBeartReturn(IMsgPara mMsgPara)
    {
        CReqHeartBeatGamePara mHeartbeat = (CReqHeartBeatGamePara)mMsgPara;
        if (mHeartbeat == null)
        {
            Debug.Log("消息解析失败");
            return;
        }
        m_TimeCount_Back = 0;
    }
}
