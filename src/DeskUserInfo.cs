/// <summary>
/// Fixed-size records for level, room-configuration, seat and desk data, each with a static method
/// that adds up the byte sizes of its fields. LevelStruct comes to 4+8+8+8+4+32 = 64 bytes, and
/// T_RoomCnf to 40+64 = 104. UserInfoStruct comes to 1+4+8+4+64+128+2 = 211; the sum is the same
/// whatever order the fields are added in. DeskUserInfo counts 2+2+64+1 bytes plus 255 seats of 211
/// bytes each, which is 53874 bytes. These lengths are constants and do not depend on the state of
/// any instance.
/// </summary>
public class LevelStruct
{
    public int m_nLevelID;
    public long m_unMinMoney;
    public long m_unMaxMoney;
    public long m_unStartCoins;
    public int m_nFlag;
    //游戏等级名称
    public byte[] m_szName = new byte[32];

    /// <summary>
    /// Resets the numeric fields to 0 and always returns 0. The name array is kept as the same
    /// 32-byte array rather than reallocated.
    /// </summary>
    public int Init()
    {
        m_nLevelID = 0;

        m_unMinMoney = 0;

        m_unMaxMoney = 0;

        m_unStartCoins = 0;

        m_nFlag = 0;

        //游戏等级名称
        m_szName.Initialize();

        return 0;
    }

    public static int GetLength()
    {
        int len = 0;
        len += sizeof(int);
        len += sizeof(long);
        len += sizeof(long);
        len += sizeof(long);
        len += sizeof(int);
        len += 32;
        return len;
    }
}

/// <summary>
/// 配置房间类
/// </summary>
public class T_RoomCnf
{
    public int m_nRoomID;
    public int m_nRoomType;	//房间类型（初级、中级、高级）较少房间种类
    public int m_nLevel;
    public int m_nDeskCount;
    public int m_nSiteNum;
    public int m_nMaxPeople;
    public int m_nBasePoint;
    public int m_nLessPoint;
    public int m_nMoneyPoint;
    public int m_nTax;
    //房间名称
    public byte[] m_szName = new byte[32];

    /// <summary>
    /// Resets every numeric field to 0, keeps the same name array and always returns 0.
    /// </summary>
    public int Init()
    {
        m_nRoomID = 0;

        m_nRoomType = 0;

        m_nLevel = 0;

        m_nDeskCount = 0;

        m_nSiteNum = 0;

        m_nMaxPeople = 0;

        m_nBasePoint = 0;

        m_nLessPoint = 0;

        m_nMoneyPoint = 0;

        m_nTax = 0;

        m_szName.Initialize();

        return 0;
    }

    public static int GetLength()
    {
        int len = 0;
        // The 40 bytes cover the ten 4-byte int fields from m_nRoomID to m_nTax.
        len += 40;
        //房间名称
        len += 64;
        return len;
    }
}
public class UserInfoStruct
{
    public byte m_bDeskStation;
    //用户自己id
    public int m_iUserID;
    //购入钱数
    public long m_iMoney;
    //VIP等级
    public int m_iVipLevel;
    //男or女
    public ushort m_sSex;
    //用户昵称
    public byte[] m_szNickName = new byte[64];
    //s_head.img/1.png--9.png
    public byte[] m_szImageAddr = new byte[128];


    public static int GetLength()
    {
        int iTotalLen = 0;
        iTotalLen += sizeof(byte);
        iTotalLen += sizeof(int);
        iTotalLen += sizeof(long);
        iTotalLen += sizeof(int);
        iTotalLen += 64;
        iTotalLen += 128;
        iTotalLen += sizeof(ushort);
        return iTotalLen;
    }
}
public class DeskUserInfo
{
    public ushort m_sDeskNo;
    public ushort m_bMaxUser;
    public byte m_bUserCount;

    //桌子密码
    public byte[] m_szPassword = new byte[64];

    /// <summary>
    /// All 255 slots start as null, so each seat must be created before its fields are read or
    /// written.
    /// </summary>
    public UserInfoStruct[] m_szUserInfoStruct = new UserInfoStruct[255];

    public static int GetLenth()
    {

        int iTotalLen = 0;
        iTotalLen += sizeof(ushort);
        iTotalLen += sizeof(ushort);
        /////桌子密码
        iTotalLen += 64;
        iTotalLen += sizeof(byte);
        iTotalLen += UserInfoStruct.GetLength() * 255;
        return iTotalLen;




    }

}
