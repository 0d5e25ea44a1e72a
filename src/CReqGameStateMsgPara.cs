/*
 * Describes a header of six 32-bit values: size, main ID, assistant ID, handle code, client IP and
 * check. Its message ID and destination entity are set at run time through SetMsgID and SetDstFE.
 * GetLength reports 24 bytes, but Encode and Decode both return -1 without touching the buffer.
 */
using System;

//DDZ第二代消息
public class CReqGameStateMsgPara : IMsgPara
{
    public UInt32 dwMessageSize;
    public UInt32 dwMainID;			//主标识
    public UInt32 dwAssistantID;	//网络消息附加标识
    public UInt32 dwHandleCode;		//网络消息处理码
    public UInt32 dwClientIP;       //客户端 IP
    public UInt32 dwCheck;			//网络消息附加标识

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    public CReqGameStateMsgPara()
        : base()
    {
        // Zeroes every field explicitly; uint fields already start at zero, so this only spells
        // out the initial state.
        dwMessageSize = 0;
        dwMainID = 0;
        dwAssistantID = 0;
        dwHandleCode = 0;
        dwClientIP = 0;
        dwCheck = 0;
    }

    public static CReqGameStateMsgPara CreateNew()
    {
        CReqGameStateMsgPara ptrNew = new CReqGameStateMsgPara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqGameStateMsgPara()
    {
    }

    public void Init()
    {
    }

    //取消息类型
    public Int16 GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }

    //取消息号
    public int GetMsgID()
    {
        return Convert.ToInt32(m_MSG_ID);
    }

    //取消息目的entity
    public byte GetDstFE()
    {
        // Convert.ToByte throws OverflowException if the entity value set earlier is above 255.
        return Convert.ToByte(m_EntityFE);
    }

    //设置消息号
    public void SetMsgID(int mMSG_ID)
    {
        m_MSG_ID = (ComDef.E_MSG_ID)mMSG_ID;
    }

    //设置消息目的entity
    public void SetDstFE(int mEntityFE)
    {
        m_EntityFE = (ComDef.E_EntityFE)mEntityFE;
    }

    //取指定消息的长度
    public int GetLength()
    {
        int iLength = 0;											//初始化长度
        iLength += sizeof(UInt32);
        iLength += sizeof(UInt32);
        iLength += sizeof(UInt32);
        iLength += sizeof(UInt32);
        iLength += sizeof(UInt32);
        // 6 * 4 = 24 bytes.
        iLength += sizeof(UInt32);

        return iLength;
    }

    //打包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    //解包
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    //打印
    public void Print()
    {
    }
};
