namespace Game_42000116
{
    using Game_Fish;


    public enum ASS_GAME_TYPE
    {
        /// <summary>
        /// Scene code 2 sits apart from the other codes in this enum.
        /// </summary>
        SUB_S_GAME_SCENE = 2,
        // 主命令
        SUB_S_CONFIG_INFO = 536870918,        //游戏配置信息
        SUB_S_CHANGE_SCENE = 536870919,       //鱼阵通知
        SUB_S_MONEY_NOTIFY = 536870917,       //金钱通知
        SUB_S_TRACE_POINT = 536870920,       //游鱼路线点信息
        /// <summary>
        /// Client-to-server codes are 0x10000000 plus a sub ID, e.g. 268435457 = 0x10000001.
        /// </summary>
        SUB_C_USER_SHOOT = 268435457,        //用户射击
        SUB_S_USER_SHOOT = 536870913,         //用户射击
        SUB_C_HIT_FISH = 268435458,         //击中鱼
        SUB_S_HIT_FISH = 536870914,        //击中鱼
        SUB_S_SPECIAL_TRACE1 = 536870922,        //鱼阵1
        SUB_S_SPECIAL_TRACE2 = 536870923,        //鱼阵2
        SUB_S_CANNON_EN_ZL = 536870924,//大炮能量和钟离个数 
        SUB_C_LOCK_FISH = 268435465,
        SUB_S_LOCK_FISH_NOTIFY = 536870921,
        SUB_C_GET_CAPTURE_INFO = 268435459,
        SUB_S_FISH_CAPTURED_COUNT = 536870915,
        //报组炸弹鱼
        SUB_C_SEND_PARTBOMB_KILLED_LT = 268435469,
        /// <summary>
        /// The reply uses the same low sub ID as its request: 0x2000000D answers 0x1000000D.
        /// </summary>
        SUB_S_SEND_PARTBOMB_KILLED_LT = 536870925,

        //机器人开枪
        SUB_S_ROBOT_SHOOT = 536870931,
        SUB_C_ROBOT_HIT_FISH = 268435476,

        //美人鱼
        SUB_S_LIKUI_EATFISH_CONFIG = 536870926,
        SUB_C_LIKUI_EATFISH_HIT = 268435471,
        SUB_S_LIKUI_EATFISH_BROADCAST = 536870927,

        //虎鲸 包涵 财神鱼(BOSS)
        SUB_S_SPECIAL_BOSS_TRACE = 536870964,

        //大力鱼
        SUB_S_DLX_TRACE_POINT = 536870945,


        //boss切换
        SUB_S_CHANGE_BOSS = 536870960,

        //通知前端临时鱼失效
        SUB_S_NOTIFY_FISH_INVALID = 536870965,

        //客户端炮体发生变化
        SUB_C_CANNON_TYPE_CHANGED = 268435506,

        /// <summary>
        /// Here the low parts differ: the request is 0x10000032 and the notification is 0x20000032.
        /// </summary>
        SUB_S_CANNON_TYPE_CHANGED = 536870962,


        //连环飞弹
        SUB_S_LYFB_FREE_END_NOTIFY = 536870946,

        //西方梦 开始捕获
        SUB_S_SDLS_CAPTURE_FISH_NOTIFY = 536870966,

        //小潜艇捕鱼次数用完
        SUB_S_ZTP_FREE_END_NOTIFY = 536870947,
 
        //列火装甲车
        SUB_S_LHZDX_HIT_FISH = 536870944,

        //龙船
        SUB_S_SPECIAL_TRACE3 = 536870949,

        //女王帆船
        SUB_S_SPECIAL_TRACE4 = 536870950,

        //*****大连比赛场
        //大赛通知
        SUB_S_CHANGE_COMPETITION = 536871040,
        //大赛奖励
        SUB_S_AWAD_COMPEIION = 536871041,
        //大赛分数信息
        SUB_S_COMPETITION_SCORES = 536871042,
        /// <summary>
        /// 268435587 = 0x10000083, and it pairs with 536871043 = 0x20000083.
        /// </summary>
        SUB_C_GET_COMETITION_RULE = 268435587, //获取比赛配置信息
        SUB_S_COMPETITION_RULE = 536871043, //比赛配置信息
        SUB_C_GET_GAME_STATE = 268435588,//获取游戏当前状态
        SUB_S_RSP_GAME_STATE = 536871044, //应答游戏当前状态
        /// <summary>
        /// Client-to-server code with sub ID 5, the same low part as SUB_S_MONEY_NOTIFY.
        /// </summary>
        SUB_C_MONEY_NOTIFY = 268435461, //客户端上传积分信息

    }

    /// <summary>
    /// 用户炮台炮身类型发生变化
    /// </summary>
    public struct CMD_C_CannonChanged
    {
        public byte btChairID;
        public byte btCurCannonType;
    }

    //美人鱼开始捕获鱼
    public struct CMD_C_LIKUI_EATFISH_HIT
    {
        public uint dwLiKuiFishID;
        public uint dwHitFishID;
        public byte btHitKindID;
    }

    /// <summary>
    /// 获取报组炸弹鱼列表
    /// </summary>
    public struct CMD_C_PartBombKilledList
    {
        public byte btFishKind;    //鱼的种类
        public uint dwBombFishID;				//炸弹鱼ID
        public short nListCount;             //列表的个数
    }

    /// <summary>
    /// 机器人打死鱼的命令
    /// </summary>
    internal struct CMD_C_RobotHitFishFromUser
    {
        public byte btRobotChairID;			//用户椅子号
        public ushort dwBulletID;				//子弹ID
        public uint dwFishID;					//	鱼ID
        public short nCaptureNetX;			//	捕获网络的数量
        public short nCaptureNetY;			//	捕获网络的数量
    }

    /// <summary>
    /// 用户开枪
    /// </summary>
    public struct CMD_C_UserShoot
    {
        public ushort dwBulletID;			//子弹ID
        public short fAngle;					//角度 
        public byte byCannonLevelIndex;	//炮台等级
        /// <summary>
        /// The cannon-type byte makes this struct one byte longer than Game_Fish's CMD_C_UserShoot.
        /// </summary>
        public byte btCurCannonType;       //炮筒类型
    }

    /// <summary>
    /// 游戏配置信息
    /// </summary>
    public struct CMD_S_CONFIG_INFO
    {
        public short nCannonLevelValSize;//大炮等级数组大小
        [MyType(10)]
        public int[] nCannonLevelValList; //大炮等级数组
        [MyType(10)]
        public short[] nCannonShowNumList;  //大炮冰冻目
        public int nBulletCountInSereen;   //正常情况客户端子弹数量
        /// <summary>
        /// This game's config carries 30 fish entries.
        /// </summary>
        [MyType(30)]
        public tagFishBaseCfgItem[] fishTypeBaseMul;   //鱼的前倍数
        public byte btFixTimes;			//冰冻时间 单位：秒
        public short iClientNotOperateTipTimes;//X秒不操作提示客户端动画（本次游戏一次）
        public short iClientExitTimes; //X秒不操作退出（每次操作游戏）
        public int iClientLessMoneyTip;  //金额不足多少时提示（本次游戏只提示一次）
        public int iTipBaoJiMoney;       //爆机金额
    }

    /// <summary>
    /// 玩家炮台类型发生变化通知
    /// </summary>
    public struct CMD_S_CannonChangedNotify
    {
        public byte btChairID;
        public byte btCurCannonType;
    }

    /// <summary>
    /// boss切换
    /// </summary>
    public struct CMD_S_ChangeBoss
    {
        public byte btCureSeaSceneKind;
        public byte btStatus;
    }

    /// <summary>
    /// 鱼阵通知
    /// </summary>
    internal struct CMD_S_ChangeCompetition
    {
        public byte CureSeaSceneKind; //海底世界类型
        public byte bLToR;  //从左向右鱼的出现方式
        [MyType(30)]
        public byte[] szTraceFile;  //鱼阵路线文件名称
        public int szFileVersion;     // 文件版本 
        public byte bStatus;
        public int delay_time; //延迟时间
    }


    /// <summary>
    /// 大赛配置规则
    /// </summary>
    public struct CMD_S_CompetitionRule
    {
        public int iIsOpen;
        public int iCompetitionTime;
        public int iCompetitionLowScore;
        public int iFirstAward;
        public int iSecondAward;
        public int iThirdAward;
        public int iCompetitionFrameDisPpayTs;
        public int iExtraScore;
        public int iWaitComOverTime;
    }

    /// <summary>
    /// 分数配置信息
    /// </summary>
    public struct CMD_S_CompetitionScores
    {
        public int iUserID;  //玩家ID
        public int iScores; //玩家的具体
    }

    /*
     * 文件说明：这是捕鱼-游动鱼的协议文件 
     */

    /// <summary>
    /// 时间点坐标信息后式
    /// </summary>
    public struct CMD_S_DLX_ChildFishTrace
    {
        public byte btDlxFishKind; //鱼种类
        public uint dwDlxFishID; //自身FishID
        /// <summary>
        /// Count of stDlxChildTracePoint entries tied to this DLX fish.
        /// </summary>
        public short nChildCount; //子鱼的个数
    }

    /// <summary>
    /// 特殊场景是礼炮穿鱼阵
    /// </summary>
    public struct CMD_S_FishSpecialTrace3
    {
        public byte btFishKind; //鱼的种类
        public uint dwStartFishID; //起始鱼ID
        public uint dwXfyFishID; //小飞鱼的ID
        public short nInitCount;
    }

    /// <summary>
    /// 豪华邮轮到龙船
    /// </summary>
    public struct CMD_S_FishSpecialTrace4
    {
        public byte btFishKind; //鱼的种类
        public uint dwStartFishID; //起始鱼ID
        public uint dwXfyFishID; //小飞鱼的ID
        public short sFishCount; //鱼的数量
        public short sFishDistance; //鱼的鳍间距
        /// <summary>
        /// 0 is clockwise; the shown comment gives no other value.
        /// </summary>
        public byte btTurnDirect; //旋转方向，0表示顺时针方向
        public short sRoundAgent; //每圈鱼的数量
        /// <summary>
        /// A nested FishTracePoint contributes its three shorts in this position.
        /// </summary>
        public FishTracePoint ptRoundCenter; //旋转中心
        public short sInitCount;
    }

    /// <summary>
    /// 时间点坐标信息中间换信息
    /// </summary>
    public struct CMD_S_FishTrace
    {
        public byte btFishKind;
        public byte FishKindGroup1;
        public byte FishKindGroup2;
        public byte FishKindGroup3;
        public byte FishKindGroup4;
        public uint dwFishID;
        public int iBaseMul;
        public short nInitCount;
    }

	/// <summary>
	/// 游戏当前状态
	/// </summary>
	public struct CMD_S_GameState
	{
		public byte CurGameState;
		public int iCompetitionStartTs;
		public int iCompetitionEndTs;
	}

    /// <summary>
    /// 打死鱼的命令
    /// </summary>
    public struct CMD_S_HitFish
    {
        public byte wChairID;					//椅子号
        public ushort dwBulletID;				//子弹ID
        public uint dwFishID;					//鱼ID
        public byte btFishKind;        //鱼种类
        public byte FishKindGroup1;
        public byte FishKindGroup2;
        public byte FishKindGroup3;
        public byte FishKindGroup4;
        public int iFishScore;					//鱼的分数
        public short nCaptureNetX;				//捕获网络的数量
        public short nCaptureNetY;
        public byte byCannonLevelIndex;
        /// <summary>
        /// btPropMark and btCurCannonType come before nFloatFishCount, so the count sits two bytes
        /// later than in Game_42000106.
        /// </summary>
        public byte btPropMark;
        public byte btCurCannonType;
        public short nFloatFishCount;	//小游戏的时候的当前金的个数
    }

    //列火装甲车SubGame打死大量鱼的命令
    public struct CMD_S_HitLhzdxFish
    {
        public byte btChairID; //桌子ID
        public ushort usBulletID; //子弹ID
        public uint dwFishID; //鱼ID
        public byte btFishKind; //鱼种类
        public int iFishScore; //鱼的分数
        public short nCaptureNetX; //捕获炸弹的半径
        public short nCaptureNetY; //捕获炸弹的半径
        public byte btCannonLevelIndex; //大炮等级
        public byte btPropMark; //道具标记
        /// <summary>
        /// Number of fish hit by the bomb.
        /// </summary>
        public short nBombCount; //命中的鱼的个数
    }

    /// <summary>
    /// 美人鱼捕获其他种类鱼通知
    /// </summary>
    public struct CMD_S_LIKUI_EATFISH_BROADCAST
    {
        public uint dwLiKuiFishID;  //美人鱼ID
        public uint dwEatFishID;   //被吃掉的鱼ID
        public byte btEatKindID; //被吃掉的鱼的KindID
        public int iLiKuiBaseMul; //财鱼的前倍数
    }

    /// <summary>
    /// 美人鱼捕获配置信息
    /// </summary>
    public struct CMD_S_LIKUI_EATFISH_CONFIG
    {
        public uint dwLiKuiFishID;				//财神鱼FishID
        public byte btProcEatChairID;  //消耗炮弹发射者的ChairID
        /// <summary>
        /// Byte used as a flag for whether this fish can capture others.
        /// </summary>
        public byte bEnableEatFish;    //能否捕获鱼
        /// <summary>
        /// Capture is limited to fish kinds between this minimum and the maximum below.
        /// </summary>
        public byte btEatFishKindMin;  //捕获鱼种类最小值
        public byte btEatFishKindMax;  //捕获鱼种类最大值
    }

    public struct CMD_S_LYFB_EndShootNotify
    {
        public byte btChairID;
        public int iFishScore;         //鱼的分数
        public byte btCurRate;         //炮筒倍率是否变化
    }

    public struct CMD_S_NotifyFishInvalid
    {
        public uint unFishID; //超时都没有打中的临时鱼
    }

    /// <summary>
    /// 报组炸弹鱼列表
    /// </summary>
    internal struct CMD_S_PartBombKilledList
    {
        public byte btChairID;
        public ushort dwBulletID;				//子弹ID
        public byte btFishKind;        //命中的鱼种类
        public uint dwBombFishID;    // 炸弹ID
        public int iFishScore;					//鱼的分数
        public short nCaptureNetX;    //炸弹力度
        public short nCaptureNetY;
        public byte byCannonLevelIndex;				//炮台等级
        public byte btPropMark;				//道具标记
        /// <summary>
        /// Number of list entries that go with this message.
        /// </summary>
        public short nListCount;            //列表的个数  
    }

    /// <summary>
    /// 机器人开炮
    /// </summary>
    internal struct CMD_S_RobotShoot
    {
        public byte btRobotChairID;					//机器人用户ID
        public short fAngle;							//角度 
        public byte btCannonLevelIndex;
        public ushort dwBulletID;						//子弹ID
        public byte btProcUserChairID;					//被机器人带动的玩家的StoolID
        public byte btCurCannonType;			//玩家炮台类型
    }

    /// <summary>
    /// 西游记开始捕获鱼
    /// </summary>
    public struct CMD_S_SDLS_CaptureFishNotify
    {
        public byte btChairID; //椅子Id
        public uint dwFishID;
        public byte btIsEnd; //是否结束
        public int iFishScore;//鱼的分数
    }

    /// <summary>
    /// boss围绕boss
    /// </summary>
    public struct CMD_S_SPECIAL_BossFishTrace
    {
        public byte btFishKind;
        public byte FishKindGroup1;
        public uint dwFishID;
        public int iBaseMul;
        public byte btEndCannonIndex;
        public short nInitCount;
    }

    /// <summary>
    /// 开炮回复
    /// </summary>
    public struct CMD_S_UserShoot
    {
        public byte wChairID;					//椅子号
        public short fAngle;						//角度
        public byte byCannonLevelIndex;				//炮台等级
        public ushort dwBulletID;					//子弹ID
        /// <summary>
        /// Compared with Game_Fish's CMD_S_UserShoot, this adds a trailing cannon-type byte.
        /// </summary>
        public byte btCurCannonType;           //炮筒类型
    }

    /// <summary>
    /// 特殊场景-螃蟹热舞
    /// </summary>
    public struct CMD_S_ZTP_EndShootNotify
    {
        public byte btChairID;
    }

//游戏状态
    public enum GameState_42000116
    {
        /// <summary>
        /// Values are implicit: FishQun 0, FishZhen 1, FishCompetition 2, Jiesuan 3, Boss 4, Init
        /// 5.
        /// </summary>
        GameState_FishQun,//游鱼
        GameState_FishZhen,//鱼阵
        GameState_FishCompetition,
        GameState_Jiesuan,//结算
        GameState_Boss,
        GameState_Init,//初始值
    }

    /// <summary>
    /// 一名玩家的得奖情况
    /// </summary>
    public struct One_AwardCompetition
    {
        public int rank;  //名次
        public int userID;  //玩家ID
        public int returnBeas; //欢乐豆
        public int award; //奖卷数
    }

    /// <summary>
    /// 时间点坐标信息后式
    /// </summary>
    public struct stDlxChildTracePoint
    {
        public byte btFishKind; //鱼种类
        public uint dwFishID; //自身FishID
        /// <summary>
        /// Number of fish that belong to the main body.
        /// </summary>
        public byte btBelongCount; //属于主体的条数
        public FishTracePoint tracePointInfo; //时间点
    }

    //列火装甲车特殊场景结构
    public struct stLhzdxZhenItem
    {
        /// <summary>
        /// The three arrays each hold 40 entries and run in parallel, so index i in each refers to
        /// the same fish.
        /// </summary>
        [MyType(40)]
        public byte[] btArrFishKind; //鱼种类

        [MyType(40)]
        public uint[] dwArrFishID; //跟随鱼id

        [MyType(40)]
        public byte[] btKilledByBomb;
    }
}
