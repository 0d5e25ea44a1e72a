/*
 * Defines message numbers and payload layouts for a fish-shooting game. Besides the shooting,
 * hitting, locking, scene and capture messages, ASS_GAME_TYPE numbers three eating messages. The
 * CMD_C_ structs are client payloads and the CMD_S_ structs are server payloads. CMD_S_CONFIG_INFO
 * carries the cannon levels and per-fish settings, and the LIKUI structs say which fish may be
 * eaten and report what was eaten. The MyType attributes fix the array lengths, and three of the
 * structs are internal to the assembly.
 */
namespace Game_40000112
{
    public enum ASS_GAME_TYPE
    {
        SUB_S_GAME_SCENE = 2,           //游戏场景
        SUB_S_CONFIG_INFO = 536870918,  //配置消息
        SUB_S_CHANGE_SCENE = 536870919, //切换场景
        SUB_S_MONEY_NOTIFY = 536870917, //玩家积分通知
        SUB_S_TRACE_POINT = 536870920,  //轨迹点消息

        SUB_C_USER_SHOOT = 268435457,   //用户射击
        SUB_S_USER_SHOOT = 536870913,   //射击消息

        SUB_C_HIT_FISH = 268435458,     //击中鱼
        SUB_S_HIT_FISH = 536870914,     //击中鱼

        SUB_S_SPECIAL_TRACE1 = 536870922,//特殊轨迹鱼1


        SUB_S_SPECIAL_TRACE2 = 536870923, //特殊轨迹鱼2(年兽)

        SUB_S_CANNON_EN_ZL = 536870924,   //通知炮台能量 是否充能

        SUB_C_LOCK_FISH = 268435465,     //锁定鱼
        SUB_S_LOCK_FISH_NOTIFY = 536870921,

        SUB_C_GET_CAPTURE_INFO = 268435459,//请求捕获金额信息
        SUB_S_FISH_CAPTURED_COUNT = 536870915,//服务器广播击中鱼的个数 用于同步玩家得分

        SUB_C_SEND_PARTBOMB_KILLED_LT = 268435469,
        SUB_S_SEND_PARTBOMB_KILLED_LT = 536870925,//发送炸弹清理列表

        SUB_S_ROBOT_SHOOT = 536870931,//机器人射击
        SUB_C_ROBOT_HIT_FISH = 268435476,//机器人击中鱼


        /// <summary>
        /// In hex these are 0x2000000E, 0x1000000F and 0x2000000F, so the client hit and the server
        /// broadcast share the low part F.
        /// </summary>
        SUB_S_LIKUI_EATFISH_CONFIG = 536870926,
        SUB_C_LIKUI_EATFISH_HIT = 268435471,
        SUB_S_LIKUI_EATFISH_BROADCAST = 536870927,
    }

    //////////////////////////////////////////////////////////////////////////

    //饿了么
    public struct CMD_C_LIKUI_EATFISH_HIT
    {
        public uint dwLiKuiFishID;              //去吃鱼鱼的ID
        public uint dwHitFishID;                //在捕鱼完成之后去吃

        public byte btHitKindID;                //捕鱼完成之后吃鱼
    };

    public struct CMD_C_PartBombKilledList
    {
        public uint dwBombFishID;
        /// <summary>
        /// Only the count is carried; the struct holds no list elements itself.
        /// </summary>
        public short nListCount;
    }

    internal struct CMD_C_RobotHitFishFromUser
    {
        public byte btRobotChairID;
        /// <summary>
        /// Bullet IDs are 16-bit (0 to 65535) despite the dw prefix, while fish IDs are 32-bit.
        /// </summary>
        public ushort dwBulletID;
        public uint dwFishID;
        public short nCaptureNetX;
        public short nCaptureNetY;
    }

    //////////////////////////////////////////////////////////////////////////
    //游戏配置
    public struct CMD_S_CONFIG_INFO
    {
        ///////////////////////////////////////////
        //排行榜房间使用
        ///////////////////////////////////////////
        public short nCannonLevelValSize;                            // 炮等级个数

        /// <summary>
        /// Both cannon arrays hold 10 slots each, whatever nCannonLevelValSize says.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 10)]
        public int[] nCannonLevelValList;                            // 炮击中级分

        [MyType(MyType.BufferType.eType_ArrayCustom, 10)]
        public short[] nCannonShowNumList;							// 炮显示数

        public int nBulletCountInSereen;                             //玩家一次能发射的子弹上限

        /// <summary>
        /// 28 entries of Game_Fish.tagFishBaseCfgItem; the count is part of the layout.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 28)]
        public Game_Fish.tagFishBaseCfgItem[] fishTypeBaseMul;            // 鱼的倍率和产生个数设置

        public byte btFixTimes;				//客户端倍率

        /// <summary>
        /// Both time limits are 16-bit shorts, while the two money tip values are ints.
        /// </summary>
        public short iClientNotOperateTipTimes;//国庆版本 执行多长时间不操作。客户端弹提示

        public short iClientExitTimes;//国庆版本 多长时间不操作，退出到控制台

        public int iClientLessMoneyTip;//国庆版本 余额少于多少金额，弹提示框

        public int iTipBaoJiMoney;//结算金币提示 暴击

    };

    public struct CMD_S_FishTrace
    {
        public byte btFishKind;      // 鱼的类型 35-52
        public byte FishKindGroup1;  // 鱼的类型
        public byte FishKindGroup2;  // 鱼的类型
        public byte FishKindGroup3;  // 鱼的类型
        public byte FishKindGroup4;  // 鱼的类型
        public uint dwFishID;         // 鱼的唯一标识
        public int iBaseMul;      // 这条鱼的倍率
        public short nInitCount;
    };

    public struct CMD_S_HitFish
    {
        /// <summary>
        /// wChairID is a single byte here too.
        /// </summary>
        public byte wChairID;				// 击中鱼的椅子ID
        public ushort dwBulletID;			// 击中鱼所属的子弹ID
        public uint dwFishID;				// 击中鱼的ID

        public byte btFishKind;				// 击中鱼的种类
        public byte FishKindGroup1;			// 击中鱼的种类
        public byte FishKindGroup2;			// 击中鱼的种类
        public byte FishKindGroup3;			// 击中鱼的种类
        public byte FishKindGroup4;			// 击中鱼的种类
        public int iFishScore;			// 击中鱼的分数

        public short nCaptureNetX;
        public short nCaptureNetY;

        public byte byCannonLevelIndex;		//用户炮当前档位
        public byte btPropMark;				//捕获时是否加倍

        public short nFloatFishCount;
    };

    //////////////////////////////////////////////////////////////////////////
    //荔枝的结构体

    public struct CMD_S_LIKUI_EATFISH_BROADCAST
    {
        public uint dwLiKuiFishID;
        public uint dwEatFishID;
        public byte btEatKindID;
        public int iLiKuiBaseMul;
    };

    public struct CMD_S_LIKUI_EATFISH_CONFIG
    {
        public uint dwLiKuiFishID;
        public byte btProcEatChairID;
        public byte bEnableEatFish;             //0--客户端可以直接自动吃鱼
        //1--只可以吃min -- max范围的鱼
        //2--其他情况不可以自动吃鱼
        public byte btEatFishKindMin;
        public byte btEatFishKindMax;
    };

    /// <summary>
    /// This holds a similar set of capture fields to CMD_S_HitFish, but btFishKind comes before the
    /// fish ID, there are no kind groups, and nListCount ends it.
    /// </summary>
    internal struct CMD_S_PartBombKilledList
    {
        public byte btChairID;
        public ushort dwBulletID;
        public byte btFishKind;
        public uint dwBombFishID;
        public int iFishScore;
        public short nCaptureNetX;
        public short nCaptureNetY;
        public byte byCannonLevelIndex;
        public byte btPropMark;
        public short nListCount;
    }

    internal struct CMD_S_RobotShoot
    {
        public byte btRobotChairID;
        /// <summary>
        /// fAngle is a 16-bit integer, not a floating-point value.
        /// </summary>
        public short fAngle;
        public byte btCannonLevelIndex;
        public ushort dwBulletID;

        public byte btProcUserChairID;
    }
}
