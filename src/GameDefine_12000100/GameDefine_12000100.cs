using System;

namespace GameDefine_12000100
{
    /// <summary>
    /// Two codes repeat earlier values. ASS_GR_LHDB_UserRewardMsg is 1, the same as
    /// ASS_GM_AGREE_GAME, and ASS_GR_LHDB_UpdateReward is 2, the same as ASS_GM_GAME_STATION.
    /// Telling them apart has to come from context, not from the value.
    /// </summary>
    public enum ASS_GAME_TYPE
    {
        ASS_GM_AGREE_GAME=1,//游戏开始
        ASS_GM_GAME_STATION=2,//游戏场景

        ASS_GAME_BEGIN =51,//游戏开始
        ASS_Game_SetDataInfo = 52,//玩家设置
        ASS_GAME_AUTOCAOZUO = 53,//游戏自动操作
        
        ASS_Get_DataInfo=54,//获取玩起数据
        ASS_Send_PlayInfo = 55,//游戏玩耍信息
        ASS_ClearStone_End = 56,//消除游戏结束
        ASS_SEND_RewardInfo=57,//发送奖金信息

        ASS_GetReward_End = 58,//玩家领取宝箱奖励
        /// <summary>
        /// This is the same value as ASS_GM_AGREE_GAME.
        /// </summary>
        ASS_GR_LHDB_UserRewardMsg = 1,//玩家选择的宝箱下标值
        /// <summary>
        /// This is the same value as ASS_GM_GAME_STATION.
        /// </summary>
        ASS_GR_LHDB_UpdateReward = 2,//每次淘汰奖池更新

        ASS_KeepState_Exit = 59,

        ASS_USERMONEY_NOTENOUGH = 60,//玩家钱不够
        ASS_GAMEUPDATEINFO = 61,//发送游戏更新信息
        ASS_CONTINUE_END = 62,//游戏正常结束

        ASS_Refresh_Point=72,
    }
    /// <summary>
    /// Room levels start at 1, so the default value 0 is not a valid level.
    /// </summary>
    public enum GAME_LEVEL
    {
        GAME_LEVEL_1=1,//低等级场
        GAME_LEVEL_2=2,//中等级场
        GAME_LEVEL_3=3//高等级常
    }

    /// <summary>
    /// 消除宝石的位置范围
    /// </summary>
    public struct GemArrayRange
    {
        public int nRowBegin;//行宝石开始的下标
        public int nRowEnd;//行宝石结束的下标
        public int nColBegin;//列宝石开始的下标
        public int nColEnd;//列宝石结束的下标
    }
    /// <summary>
    /// 玩家信息结构
    /// </summary>
    public struct SUserInfo
    {
        /// 玩家 ID，在ALL程序启动时静态分配，数据库中的UserNum字段（唯一索引）
        public uint uiUserID;

		//公共属性，无论玩家在哪他都可能会要看到的数据                                                                      
        //类型      名称			大小   说明
        public Int32 iImageNO;           //玩家头像                              1	图像
        /// <summary>
        /// Fixed 122-byte text buffer, as declared by MyType. The other text fields use 64 or 122
        /// bytes.
        /// </summary>
        [MyType(122)]
        public Byte[] szNickName;        //玩家昵称                              122	昵称
        public uint uiAge;               //玩家年龄                              4	年龄
        public Byte bBoy;                //玩家性别                              1	性别
        public long dwBirthday;          //玩家生日值（上层构造YYYYMMDD的int值）	4	生日
        public Int32 StarTag;
        public Int32 BornTag;
        public Int32 BloodTag;
        [MyType(64)]
        public Byte[] szCountry;         //玩家国家名                            64	国家
        [MyType(122)]
        public Byte[] szProvince;        //玩家生源地的省名                      122	省
        [MyType(122)]
        public Byte[] szCity;            //玩家生源地的城市名                    122	城市
        [MyType(122)]
        public Byte[] szGameSign;        //玩家签名                              122	签名
        public Int32 iLevel;             //玩家等级积分                          4	等级积分
		//游戏动态属性 鉴于目前游戏中玩家的属性不多，而且是连续的字段，就暂时不将其作为共用数据             
        public Int32 iDeskNO;            //玩家所在的桌号                        4	桌号
        public Int32 iDeskStation;       //玩家所在的桌子中的位置                4	位置
        public Int32 iRoomID;            //所在的服务器ID                        4	房间ID
        /// <summary>
        /// 玩家状态，
        /// </summary>
        public Int32 iUserState;         

        /// <summary>
        /// Money, bank and points are signed 32-bit here, unlike the 64-bit money fields in the
        /// station structs.
        /// </summary>
        public Int32 iMoney;             //玩家游戏币数量(包含银行中的钱)        4	钱(包含银行的)
        public Int32 iBank;              //玩家银行中的游戏币数量        
        public Int32 iTreasure;          //玩家游戏宝石数量                      4	宝石
        public Int32 iExchangeBill;      //玩家游戏红利数量                      4	红利
        public Int32 iFlag;              //玩家状态标识（注册时中所请求的）      4	状态标识
        public Int32 iWinCount;          //玩家赢的局数                          4	本月赢牌局数
        public Int32 iLostCount;         //玩家输的局数                          4	本月输牌局数
        public Int32 iDrawCount;         //玩家平的局数                          4	本月和牌局数
        public Int32 iPoint;             //玩家游戏积分，注意如果是桌子上的         //玩家，此积分来自不同的服务器可能与实际不一致 4 积分
        public Int32 nMedalID;
        /// <summary>
        /// These are arrays with fixed slot counts: 10 show IDs and 20 performance values.
        /// </summary>
        [MyType(10)]
        public Int32[] arrShowID;
        //添加经验显示
        public Int32 iActiveVal;
        public Int32 iSunshineVal;
        [MyType(20)]
        public Int32[] arrPerformaceInLevel;
        public Int32 iExpVal;
        public Int32 iMaxExpVal;

		//旁观时的数据

        [MyType(122)]
        public Byte[] szUserName;        //玩家的用户名
        public long tmAvoidWar;          // 是非之地的免战时间到期时间点

        public Int32 iVipLevel;
        public Int32 iVipFace;
        public Int32 iVipAnimation;
    }

    /// <summary>
    /// 游戏基础结构变量
    /// </summary>
    public struct GameStation_2
    {
        public Byte bStation;		//桌子号  
        //游戏时间
        public Byte iBeginTime;			//游戏开始时间
        public Int32 iRoomBase;		//房间倍率-->房间底分
        public long iUserMoney;			//玩家身上的钱
        public Int32 uGameGuan;			//关卡 
        public Int32 uGamePlayCount;			//玩耍次数
        public Int32 uCurZuanCount;			//玩耍次数
        public Int32 uCurSelNum;			//界面选择允许
        public Int32 uCurSelBeiLv;		//界面选择倍数
        public Int32 uGameCurWinPoint;		//游戏当前赢得分数
        public Int64 uGameRewardCount;	//游戏奖池数目
        public Int32 uDuoBaoMinMony;	//参加游戏最小金额
    }

    /// <summary>
    /// 游戏玩家数据数据
    /// </summary>
    public struct Game_PlayInfo
    {
        /// <summary>
        /// The level, clear count and play count are bytes, so each one is limited to 0 to 255.
        /// </summary>
        public byte iGameGuan;    //玩家记录关卡值
        public byte uClearZuanNum; //玩家记录消除宝石值
        public byte uGamePlayCount;//玩家记录游戏未消除局数
        /// <summary>
        /// This is the board: 15 * 12 = 180 bytes, one per gem cell.
        /// </summary>
        [MyType(15 * 12)]
        public Byte[] bStone;      ////当前玩家所有宝石数据
        public byte uClearNum;//玩家每次可消除最大个数
        public long nPond;      //游戏前奖池

    }

    public struct Game_StoneClearInfo
    {
        public byte bIndex;    //消除的宝石类型坐标
        public byte bStoneType;    //消除的宝石类型
        public byte bClearNum;    //消除的宝石个数
        /// <summary>
        /// Cleared cell positions: 6 * 6 = 36 bytes. bClearNum gives how many are filled.
        /// </summary>
        [MyType(6 * 6)]
        public Byte[] bClearIndex;       //消除的宝石类型坐标
    }

    public struct SetGameDataInfo
    {
        public int GamePoint;    //游戏输赢分数
        public int GameNum;    //游戏未消除局数
    }

    /// <summary>
    /// 更新游戏信息
    /// </summary>
    public struct GameUpdateInfo
    {
        public long uUserMoney;			//玩家该局游戏最新钱数
        public Int32 uGameGuan;			//关卡
        public Int32 uCurZuanCount;			//玩耍次数
        public Int32 uCurSelNum;			//界面选择允许
        public Int32 uCurSelBeiLv;		//界面选择倍数
        public Int32 uGameCurWinPoint;		//游戏当前赢得分数
    }

    /// <summary>
    /// 游戏踢人数据结构
    /// </summary>
    public struct KeepStateExit
    {
        public byte bState;//看消除完玩家选择选择状态值（只是消消乐判断奖池使用）
    }

    /// <summary>
    /// 游戏奖池上涨数值
    /// </summary>
    public struct MSG_GR_LHDB_UpdateReward
    {
        public int uLuckRewardCount;//游戏奖池上涨值
    }

    /// <summary>
    /// 游戏开始结束结构
    /// </summary>
    public struct BeginUpgradeStruct
    {
        public int iMoney;			//已经时时游戏开局次数
        public int iGameBasePoint;		//已经时时游戏开局次数	
    }

    /// <summary>
    /// 游戏自动操作结构
    /// </summary>
    public struct GameAutoCaoZuo
    {
        /// <summary>
        /// A bool field. Its width on the wire depends on how the message is serialized, not on the
        /// C# size alone.
        /// </summary>
        public bool bAuto;			//闲家上庄要求
    }
	
}
