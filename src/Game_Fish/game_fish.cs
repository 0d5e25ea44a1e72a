namespace Game_Fish
{
    public enum ASS_GAME_TYPE
    {
        /// <summary>
        /// Only the base fish codes are here; the game-specific enums reuse the same values and add
        /// more.
        /// </summary>
        SUB_S_GAME_SCENE = 2,
        // 主命令
        SUB_S_CONFIG_INFO = 536870918,        //游戏配置信息
        SUB_S_CHANGE_SCENE = 536870919,       //鱼阵通知
        SUB_S_MONEY_NOTIFY = 536870917,       //金钱通知
        SUB_S_TRACE_POINT = 536870920,       //游鱼的通知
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

        //机器人开枪
        SUB_S_ROBOT_SHOOT =  536870931,
        SUB_C_ROBOT_HIT_FISH = 268435476,
    }

    public struct CMD_C_HitFish
    {
        public ushort dwBulletID;				//子弹ID
        public uint dwFishID;					//鱼ID
        public short nCaptureNetX;				//捕获网络的数量
        public short nCaptureNetY;
    }

    public struct CMD_C_LockFish
    {
        public uint dwFishID;					//鱼ID
        public byte btLock;	//锁定状态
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
    }

    public struct CMD_S_CONFIG_INFO
    {
        public short nCannonLevelValSize;//大炮等级数组大小
        [MyType(10)]
        public int[] nCannonLevelValList; //大炮等级数组
        [MyType(10)]
        public short[] nCannonShowNumList;  //大炮冰冻目
        public int nBulletCountInSereen;   //正常情况客户端子弹数量
        /// <summary>
        /// This base config carries 31 fish entries and has no iTipBaoJiMoney field.
        /// </summary>
        [MyType(31)]
        public tagFishBaseCfgItem[] fishTypeBaseMul;   //鱼的前倍数
        public byte btFixTimes;			//冰冻时间 单位：秒
        public short iClientNotOperateTipTimes;//X秒不操作提示客户端动画（本次游戏一次）
        public short iClientExitTimes; //X秒不操作退出（每次操作游戏）
        public int iClientLessMoneyTip;  //金额不足多少时提示（本次游戏只提示一次）
    }


    /// <summary>
    /// 大炮能量 钟离个数信息
    /// </summary>
    public struct CMD_S_CannonEnergyAndZhongli
    {
        public byte wChairID;				
        public byte btFlag;//1：个数判断 2：能量值判断
    }

    public struct CMD_S_ChangeScene
    {
        public byte CureSeaSceneKind;
        public byte bLToR;  //鱼出现的方向  0：左到右 1：右到左
        [MyType(30)]
        public byte[] szTraceFile;  //鱼阵路线文件名称
        public int szFileVersion;     // 文件版本 
    }

    /// <summary>
    /// 大赛捕获鱼信息
    /// </summary>
    public struct CMD_S_CptrFishInfo
    {
        public int iWinMoney;  //赢分
        public int iListCount;    //个数
    }

    /// <summary>
    /// 大赛捕获鱼信息元素
    /// </summary>
    public struct CMD_S_CptrFishItem
    {
        public byte btFishKind;  //鱼ID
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
        public short nInitCount;
    }

    /// <summary>
    /// 发送红色炸弹鱼阵-构成大圈的小圈的数量一样多
    /// </summary>
    public struct CMD_S_FishSpecialTrace2
    {
        public uint dwFishID;			//自身FishID	 为了计算该佷简单就使用下面的FishID当做自身的FishID
        public byte btFishKind;        //鱼种类
        public uint dwStartFishID;			//起始鱼ID	
        public short nFishCountEveryCircle;          //每一个小圈里面的鱼的数量
        public byte btTotalCircleCount;         //总的小圈的个数
        public uint dwRedFishID;          //红色炸弹鱼的ID
        public short nCenterPX;         //大圆的中心点坐标场
        public short nCenterPY;
        public short nSpead;      //鱼的移动速度
    }

    /// <summary>
    /// 时间点轨迹信息中间转换信息
    /// </summary>
    public struct CMD_S_FishTrace
    {
        public byte btFishKind;        //鱼种类
        /// <summary>
        /// Only two group bytes, unlike the four in the per-game CMD_S_FishTrace.
        /// </summary>
        public byte FishKindGroup1;
        public byte FishKindGroup2;
        public uint dwFishID;					//鱼ID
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
        public int iFishScore;					//鱼的分数
        public short nCaptureNetX;				//捕获网络的数量
        public short nCaptureNetY;
        public byte byCannonLevelIndex;  //炮台等级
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

	public struct FishTracePoint
	{
		public short nInitX;
		public short nInitY;
		public short nSpead;
	}

    //游戏状态
    public enum GameState
    {
        /// <summary>
        /// Values are implicit: FishQun 0, FishZhen 1, Jiesuan 2, Init 3. This differs from the
        /// per-game enums, where Jiesuan is 3.
        /// </summary>
        GameState_FishQun,//游鱼
        GameState_FishZhen,//鱼阵
        GameState_Jiesuan,//结算
        GameState_Init,//初始值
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
    /// 房间等级名
    /// </summary>
    public enum RoomLevelNames
    {
        /// <summary>
        /// The member names are the level names, and the values run 0 to 8.
        /// </summary>
        体验场 = 0, 新手场 = 1, 初级场 = 2, 中级场 = 3, 高级场 = 4, 大侠场 = 5, 宗师场 = 6, 富豪场 = 7, 财富场 = 8,
    }

    /// <summary>
    /// 鱼的基础倍数
    /// </summary>
    public struct tagFishBaseCfgItem
    {
        public byte btFishKind;			//鱼的种类
        public short nBaseMultiple;		//鱼的基础倍数
        public short nFishWidth;			//鱼的宽度
        public short nFishHeight;			//鱼的高度
    }


}
