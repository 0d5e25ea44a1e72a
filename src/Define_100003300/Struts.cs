/*
 * Declares the fixed-layout message structs that DataParse_100003300 reads and writes by
 * reflection in field order. Each byte or uint array carries MyType with the length that DataParse
 * uses; the MarshalAs SizeConst beside it affects only Marshal-based conversion. Constructors
 * taking an unused int allocate every array at its MyType size, so StructToBytes finds no null
 * arrays and writes the expected number of bytes.
 */
using UnityEngine;

using System.Runtime.InteropServices;


namespace Define_100003300
{
    /// <summary>
    /// Packs to 880 bytes under DataParse: nine 4-byte integers (36 bytes) plus arrays totalling
    /// 844 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BCenterMsg//先发中心服务器消息
    {
        //注意 他这里对long和bool处理过了 是int  parse对的时候 记住 要转换成C#类型
        public int m_is_haveZhuanZhang;//是否有转账功能
        [MyType(20), MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] m_strGameSerialNO;

        [MyType(20), MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] m_strMainserverIPAddr;

        public int m_iMainserverPort;

        [MyType(20), MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] m_strMainserverIPAddrCnc;
        public int m_iMainserverPortCnc;


        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] m_strWebRootADDR;

        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] m_strHomeADDR;

        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] m_strHelpADDR;

        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] m_strDownLoadSetupADDR;

        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] m_strDownLoadUpdatepADDR;

        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] m_strRallAddvtisFlashADDR;

        [MyType(200), MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public byte[] m_strRoomRollADDR;

        public int m_nHallInfoShowClass;

        public int m_nEncryptType;//是否加密
        public uint m_nFunction;

        public int m_lNomalIDFrom;
        public int m_lNomalIDEnd;

        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] m_szFtpAddr;

        [MyType(32), MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] m_szFtpUserName;

        [MyType(32), MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] m_szFtpPwd;

        /// <summary>
        /// DataParse reads 50 bytes here, as MyType says; the SizeConst of 32 is not consulted by
        /// that code.
        /// </summary>
        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] m_szHomeFGLYURL;//页面首页URL

        [MyType(20), MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] m_strFriendGwIPAddr;
        public int m_iFriendGwPort;
        /// <summary>
        /// The same applies here and to the next field: 50 bytes are read per MyType, and the
        /// constructor allocates 50.
        /// </summary>
        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] m_strAddr;//充值地址
        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] m_strGameResVersion;//游戏资源版本

        /// <summary>
        /// this() zero-fills every value field first, so the body only has to allocate the arrays;
        /// the int argument is unused.
        /// </summary>
        public BCenterMsg(int a) : this()
        {
            m_strGameSerialNO = new byte[20];
            m_strMainserverIPAddr = new byte[20];
            m_strMainserverIPAddrCnc = new byte[20];
            m_strWebRootADDR = new byte[50];
            m_strHomeADDR = new byte[50];
            m_strHelpADDR = new byte[50];
            m_strDownLoadSetupADDR = new byte[50];
            m_strDownLoadUpdatepADDR = new byte[50];
            m_strRallAddvtisFlashADDR = new byte[50];
            m_strRoomRollADDR = new byte[200];


            m_szFtpAddr = new byte[50];
            m_szFtpUserName = new byte[32];
            m_szFtpPwd = new byte[32];
            m_szHomeFGLYURL = new byte[50];
            m_strFriendGwIPAddr = new byte[20];
            m_strAddr = new byte[50];
            m_strGameResVersion = new byte[50];
        }
    };


  

    /// <summary>
    /// Packs to 311 bytes: four arrays of 61, 128, 50 and 64 bytes followed by two 4-byte values,
    /// with no padding added by DataParse.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MSG_GP_S_LogonByNameStruct //用户登陆1
    {
        [MyType(61), MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
        public byte[] szName;//账户名字
        [MyType(128), MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] TML_SN;
        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] szMD5Pass;//玩家的账户密码

        [MyType(64), MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] szMathineCode;
        public int gsqPs;//游戏启动代号
        public uint uRoomVer;
        public MSG_GP_S_LogonByNameStruct(int a) : this()
        {
            szName = new byte[61];
            TML_SN = new byte[128];
            szMD5Pass = new byte[50];
            szMathineCode = new byte[64];
        }
    }

    /// <summary>
    /// Packs to 623 bytes under DataParse; the three long fields take 8 bytes each through the
    /// Int64 case.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MSG_GP_R_LogonResult //登陆返回3
    {
        public int dwUserID;//用户id
        public int dwGamePower;//游戏权限 普通用户-十倍用户 5默认
        public int dwMasterPower;//管理权限  普通用户0， 1第一级管理，2第二级管理 3第三级管理 默认0
        public int dwMobile;
        public int dwAccID;
        public int dwLastLogonIP;
        public int dwNowLogonIP;
        public int bLogoID;//头像id
        public byte bBoy;//性别
        [MyType(61), MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
        public byte[] szName;//账户名字
        [MyType(128), MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] TML_SN;
        /// <summary>
        /// The constructor allocates 50 bytes to match MyType(50), which is the length DataParse
        /// reads.
        /// </summary>
        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] szMD5Pass;//玩家的账户密码
        [MyType(32), MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] nickName;//账户昵称
        public int dwMoney;//金币
        public int dwBank;//银行
        public int dwTreasure;
        public int dwFascination;//魅力
        public int dwTimeIsMoney;
        public int iVipTime;
        public int iDoublePointTime;//双倍积分时间
        public int iProtectTime;// 保险箱
        public byte bLoginBulletin;
        public int iLockMathine;
        public int iExperience;
        public int iGameLevel;//游戏等级
        [MyType(61), MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
        public byte[] cTitle;//称谓
        public int iExchangeBill;
        public byte byCeritfiyFlag;
        public byte byNeedCertifyCellPhone;
        public byte byMoneyPresentTipFlag;
        public int iPresentGameCnt;
        public int iPresentExchangeBill;
        public int iPresentMoney;
        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] szPresentTip;
        [MyType(80), MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] szPresentMailTip;
        public int iUserCertifyMoney;
        public long tmServer;
        public int iCutRoomID;
        public int iCurMatchID;
        public int iMaxLevelExp;
        public int iVipLevel;
        public int iVipFace;
        public int iVipAnimation;
        public int iSignupMatchID;
        public int iSignupRoomID;
        public int iIsSetPassword;
        public long tmLastLoginTM;
        public long tmCurLoginTM;
        public MSG_GP_R_LogonResult(int a) : this()
        {
            szName = new byte[61];//长度为61的byte[]
            TML_SN = new byte[128];
            szMD5Pass = new byte[50];
            nickName = new byte[32];
            cTitle = new byte[61];
            szPresentTip = new byte[50];
            szPresentMailTip = new byte[80];
        }
    }

    //系统发来的（中心服务器）
    [StructLayout(LayoutKind.Sequential)]
    public struct MSG_GP_GETROOMList1
    {
        /// <summary>
        /// Serialized as a 4-byte count followed by sItem inline, because DataParse recurses into
        /// nested non-array structs.
        /// </summary>
        public int iCount;
        public MSG_GP_SR_GetRoomStruct sItem;
        /// <summary>
        /// Assigns both fields itself, so no this() call is needed; iCount starts at 1 and sItem at
        /// its default value.
        /// </summary>
        public MSG_GP_GETROOMList1(int a)
        {
            iCount = 1;
            sItem = new MSG_GP_SR_GetRoomStruct();
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ComRoomInfo
    {
        /// <summary>
        /// Nested header struct, written and read inline at the front through recursion.
        /// </summary>
        public AssistantHead Head;
        public uint uComType;
        public uint uKindID;
        public uint uNameID;
        public int uRoomID;
        public uint uPeopleCount;
        public uint uDeskPeople;
        public uint uDeskCount;
        public uint uServicePort;
        public uint szServiceIP;
        [MyType(61), MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
        public byte[] szGameRoomName;
        public uint uVirtualUser;
        public int uVirtualGameTime;
        public uint uVer;        //房间版本                  
        public uint dwRoomRule;

        public byte bVIPRoom;

        public int iLessPoint;
        public int iBasePoint;
        public int iLessMoney2Enter;
        public int iMaxMoney2Enter;
        public uint uBattleRoomID;
        public uint uBattleIndex;
        public int iMatchID;
        public int iMatchTpye;

        public int iContestType; //比赛类型，0为本地,1为服务器
        public int iContesPropID;
        public int iContesPropCount;
        public int iContesMoney;
        public int iContestID;
        public int iContestMaxPeople;
        public int iContestStatus;
        [MyType(10), MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public uint[] szProxySrvIP;
        public int iRoomLevel;
        public int iShowRoomTab;

        /// <summary>
        /// The constructor is private, and BytesToStruct creates instances through Activator
        /// without running it, filling both arrays from the data instead.
        /// </summary>
        private ComRoomInfo(int a) : this()
        {

            szGameRoomName = new byte[61];
            szProxySrvIP = new uint[10];
        }
    }


    [StructLayout(LayoutKind.Sequential)]
    public struct MSG_GR_S_RoomLogon//： 玩家发送 连接房间请求
    {
        public uint uNameID;
        public int dwUserID;
        public uint uRoomVer;
        public uint uGameVer;
        /// <summary>
        /// MyType(50) and the 50-byte allocation set this field's length; with four 4-byte values
        /// ahead of it, the struct packs to 66 bytes.
        /// </summary>
        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
        public byte[] szMD5Pass;

        public MSG_GR_S_RoomLogon(int a) : this()
        {
            szMD5Pass = new byte[50];
        }
    }

}
