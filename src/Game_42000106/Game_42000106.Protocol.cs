namespace Game_42000106
{
    using Game_Fish;

/*
 * 文件说明：这是捕鱼-游动鱼的协议文件
 */

    /// <summary>
    /// 用户开枪
    /// </summary>
    public struct CMD_C_UserShoot
    {
        /// <summary>
        /// Field order and widths follow the packet layout for this game; reordering or widening a
        /// field shifts every later field.
        /// </summary>
        public ushort dwBulletID;			//子弹ID
        public short fAngle;					//角度 
        public byte byCannonLevelIndex;
    }

    /// <summary>
    /// 游戏配置信息
    /// </summary>
    public struct CMD_S_CONFIG_INFO
    {
        public short nCannonLevelValSize;//大炮等级数组大小
        /// <summary>
        /// The 10 in MyType is the fixed element count for this array in the packet;
        /// nCannonLevelValSize tells how many of those entries are in use.
        /// </summary>
        [MyType(10)]
        public int[] nCannonLevelValList; //大炮等级数组
        [MyType(10)]
        public short[] nCannonShowNumList;  //大炮冰冻数目
        public int nBulletCountInSereen;   //正常情况客户端子弹数量
        /// <summary>
        /// This game's config carries 22 fish entries, against 30 in Game_42000116 and 31 in
        /// Game_Fish, so each game needs its own struct.
        /// </summary>
        [MyType(22)]
        public tagFishBaseCfgItem[] fishTypeBaseMul;   //鱼的前倍数
        public byte btFixTimes;			//冰冻时间 单位：秒
        public short iClientNotOperateTipTimes;//X秒不操作提示客户端动画（本次游戏一次）
        public short iClientExitTimes; //X秒不操作退出（每次操作游戏）
        public int iClientLessMoneyTip;  //金额不足多少时提示（本次游戏只提示一次）
        /// <summary>
        /// Game_Fish's CMD_S_CONFIG_INFO ends before this field, so the two configs differ in
        /// length.
        /// </summary>
        public int iTipBaoJiMoney;       //爆机金额
    }

    /// <summary>
    /// 大炮能量 钟离个数信息
    /// </summary>
    public struct CMD_S_CannonEnergyAndZhongli
    {
        public byte wChairID;
        /// <summary>
        /// Only 1 and 2 are listed values for this flag.
        /// </summary>
        public byte btFlag;//1：个数判断 2：能量值判断
    }

    /// <summary>
    /// 鱼阵通知
    /// </summary>
    internal struct CMD_S_ChangeCompetition
    {
        public byte CureSeaSceneKind;
        /// <summary>
        /// Only 0 and 1 are listed directions.
        /// </summary>
        public byte bLToR;  //鱼出现的方向  0：左到右 1：右到左
        /// <summary>
        /// Fixed 30-byte name field.
        /// </summary>
        [MyType(30)]
        public byte[] szTraceFile;  //鱼阵路线文件名称
        public int szFileVersion;     // 文件版本 
        public byte bStatus;
        public int delay_time;//延迟时间
    }
    /// <summary>
    /// Same leading fields as CMD_S_ChangeCompetition, without bStatus and delay_time at the end.
    /// </summary>
    public struct CMD_S_ChangeScene
    {
        public byte CureSeaSceneKind;
        public byte bLToR;  //鱼出现的方向  0：左到右 1：右到左
        [MyType(30)]
        public byte[] szTraceFile;  //鱼阵路线文件名称
        public int szFileVersion;     // 文件版本 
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
        public int iScores; //玩家的具体的得分
    }

    /// <summary>
    /// 大赛捕获鱼信息
    /// </summary>
    public struct CMD_S_CptrFishInfo
    {
        public int iWinMoney;  //输赢
        /// <summary>
        /// Count of CMD_S_CptrFishItem entries that belong to this message.
        /// </summary>
        public int iListCount;    //个数
    }

    /// <summary>
    /// 大赛捕获鱼信息元素
    /// </summary>
    public struct CMD_S_CptrFishItem
    {
        public byte btFishKind;  //鱼id
        public uint wFishCount; //鱼数量
    }

    /// <summary>
    /// 发送大鱼聚集阵-确保所有的鱼连续性的发送
    /// </summary>
    public struct CMD_S_FishSpecialTrace1
    {
        public byte btFishKind;        //鱼种类
        public uint dwStartFishID;			//起始鱼ID	
        public short nFishCount;          //鱼的数量
        public short nFishDistance;   	//两条鱼的鳍间距
        //以下是数据包的dwMaxTickCountPerPack之前的
        public short nInitCount;        //预先初始化阵型的范围
    }

    /// <summary>
    /// 发送红色炸弹鱼阵-构成大圈的小圈的数量一样多
    /// </summary>
    public struct CMD_S_FishSpecialTrace2
    {
        /// <summary>
        /// The trailing comment says the start fish ID below is used as this fish's own ID.
        /// </summary>
        public uint dwFishID;			//自身FishID	 为了计算该佷简单就使用下面的FishID当做自身的FishID
        public byte btFishKind;        //鱼种类
        public uint dwStartFishID;			//起始鱼ID	
        public short nFishCountEveryCircle;          //每一个小圈里面的鱼的数量
        public byte btTotalCircleCount;         //总的小圈的个数
        public uint dwRedFishID;          //红色炸弹鱼的ID
        public short nCenterPX;         //大圆的中心点坐标cengshu为1的地方
        public short nCenterPY;
        public short nSpead;      //鱼的移动速度
    }

    /// <summary>
    /// 时间点坐标信息中间转换结构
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
        /// <summary>
        /// The four group bytes above put dwFishID at a different offset than in Game_Fish's
        /// CMD_S_FishTrace, which has only two group bytes.
        /// </summary>
        public short nInitCount;
    }

    /// <summary>
    /// 游戏场景
    /// </summary>
    public struct CMD_S_GameScene
    {
        public byte btCureSeaSceneKind;			//场景类型ID
        public byte btStatus;						//开始状态：发送场景消息时的场景状态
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
        /// Compared with Game_Fish's CMD_S_HitFish, this adds FishKindGroup3 and FishKindGroup4
        /// before iFishScore.
        /// </summary>
        public short nFloatFishCount;	//小游戏的时候的当前金的个数
    }
    public struct CMD_S_LockFish
    {
        public byte wChairID;					//椅子号
        public uint dwFishID;					//鱼ID
        public byte btLock;	//锁定状态
    }

    public struct CMD_S_MONEY_NOTIFY
    {
        public byte wChairID;				//用户椅子号
        /// <summary>
        /// 64-bit here, while the other money and score fields in these files are 32-bit.
        /// </summary>
        public long iMoney;				//用户带上分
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
        /// <summary>
        /// This is the chair of the player tied to the robot shot, not the robot's own chair.
        /// </summary>
        public byte btProcUserChairID;					//被机器人带动的玩家的StoolID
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
    }

	/// <summary>
	/// 鱼轨迹坐标
	/// </summary>
	public struct FishTracePoint
	{
		public short nInitX;
		public short nInitY;
		public short nSpead;
	}

    //游戏状态
    public enum GameState_42000106
    {
        /// <summary>
        /// Values are explicit here; Init is 4, whereas in GameState_42000116 Boss takes 4 and Init
        /// becomes 5.
        /// </summary>
        GameState_FishQun = 0,//游鱼
        GameState_FishZhen = 1,//鱼阵
        GameState_FishCompetition = 2,//比赛
	    GameState_Jiesuan = 3,//结算
        GameState_Init = 4,//初始值
    }

    /// <summary>
    /// 打死带赔付的鱼
    /// </summary>
    public struct HitSubFishItem
    {
        public uint dwFishID;					//鱼ID
        public byte btFishKind;        //鱼种类
        public int iFishScore;					//鱼的分数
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
}
