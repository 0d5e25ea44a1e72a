/*
 * Holds a player's game-session state for a game response: seat and room, win, loss and draw
 * record, points, VIP settings, location strings, match sign-ups and several fixed arrays. All
 * fields are public, and the arrays are allocated at their fixed sizes when the object is created.
 * GetLength reports a constant total that does not depend on any field value. GetMsgType, GetMsgID
 * and GetDstFE give the fixed routing values for this response.
 */
using System;

//* 包名:CRspGetGameInfoMsgPara
//* 用途:定义消息包结构
public class CRspGetGameInfoMsgPara : IMsgPara
{
    public short sResultID;
    public int iDeskNo;         //玩家所在的桌号
    public int iDeskStation;    //玩家所在游戏逻辑中的玩家座位号
    public int iRoomID;
    public int iUserState;
    public int iWinCount;
    public int iLostCount;
    public int iDrawCount;
    public int iPoint;
    public int iShowLevel;
    public int iMedalID;    //配置的荣誉奖章
    public int iActiveValue;    //配置的活跃度
    public int iSunshineValue;    //配置的阳光值
    public Int64 i64AvoidWarTime;    //避战时间，秒为单位，0为可以抢座，
    public int iCutRoomID;  //-1表示不会掉线
    public byte bCertificateFlag;//实名验证控制器，0为关闭，1为开启
    public int iUserCertificateMoney;//超额度金额
    public int iMaxExpValue;//经验上限
    public int iVIPLevel;       //玩家身上的VIPLevel
    public int iVIPFace;        //vip表情 1：金装表情 2：白银表情 3：铂金表情 4：黑金表情 5：黑金表情 6：鑫皇表情 7：皇冠表情
    public int iVIPAnimation;   //vip动画 1：炸金花普通场次动画 2：自行车普通场次动画 3：推筒子普通场次动画 4：斗地主普通场次动画 5：玛雅普通场次动画
    /// <summary>
    /// The country, province, city and title buffers are each fixed 32-byte arrays created together
    /// with the object.
    /// </summary>
    public byte[] szCountry = new byte[32];       //国家省份城市信息
    public byte[] szProvince = new byte[32];
    public byte[] szCity = new byte[32];
    public int iSignupMatchID; //报名的比赛ID
    public int iSignupMatchRoomID; //报名的比赛的房间ID
    public int iCurMatchID; //当前正在参加的比赛ID
    public byte[] szTitle = new byte[32];         //称号
    /// <summary>
    /// Ten-element int array allocated with the object.
    /// </summary>
    public int[] szShowID = new int[10];          //展示鱼ID
    public byte iIsYouke;          //是否是游客
    public int iCurUseCarLevel;   //当前使用的座驾档次
    /// <summary>
    /// 32-element int array allocated with the object.
    /// </summary>
    public int[] szPerformanceInLevelArray = new int[32];
    public int iViewDirection;     //视角方向： 1 顺时针
    public int iTotalGiveMoney;   //支持该房间的玩家今日已经领取的救济金总数
    public int iUnlockGiveMoney;   //需要解锁的救济金
    public CRspGetGameInfoMsgPara()
    { }

    public static CRspGetGameInfoMsgPara CreateNew()
    {
        CRspGetGameInfoMsgPara pPara = new CRspGetGameInfoMsgPara();
        pPara.Init();
        return pPara;
    }

    ~CRspGetGameInfoMsgPara()
    {
    }

    public void Init()
    {
    }

    public short GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Response);
    }

    public int GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_GAME_101_GET_GAME_INFO);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_FISH_YAOQIANSHU);
    }

    public void SetMsgID(int mMSG_ID)
    {
    }

    public void SetDstFE(int mEntityFE)
    {
    }

    /// <summary>
    /// Adds only fixed amounts, so the result never depends on field values: 2 + 4×32 + 10×4 + 10 +
    /// 2×4 + 32 + 8 + 4 + 1 + 8×4 + 1 + 4×4 = 282 bytes.
    /// </summary>
    public int GetLength()
    {
        int iReturnValue = 0;

        iReturnValue += sizeof(short);
        iReturnValue += 32;
        iReturnValue += 32;
        iReturnValue += 32;
        iReturnValue += 32;
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += 10;
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += 32;
        iReturnValue += sizeof(Int64);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(byte);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(byte);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);

        return iReturnValue;
    }

    //让服务器反解
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    //让服务器反解
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    public void Print()
    {
    }
}
