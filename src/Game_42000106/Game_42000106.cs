/// <summary>
/// 大海龙王3D  2016-11-30
/// 消息结构定义
/// </summary>
namespace Game_42000106
{
    //消息ID
    
    public enum ASS_GAME_TYPE
    {
        SUB_S_GAME_SCENE = 2,           //游戏场景
        SUB_S_CONFIG_INFO = 536870918,  //配置消息
        SUB_S_CHANGE_SCENE = 536870919,//切换场景
        SUB_S_MONEY_NOTIFY = 536870917,//玩家积分通知
        SUB_S_TRACE_POINT = 536870920,//轨迹点消息

        SUB_C_USER_SHOOT = 268435457,//用户射击
        SUB_S_USER_SHOOT = 536870913,//射击消息

        SUB_C_HIT_FISH = 268435458,//击中鱼
        SUB_S_HIT_FISH = 536870914,//击中鱼

        SUB_S_SPECIAL_TRACE1 = 536870922,//特殊轨迹鱼1
        SUB_S_SPECIAL_TRACE2 = 536870923,//特殊轨迹鱼2(龙王)
        SUB_S_CANNON_EN_ZL = 536870924,//通知炮台能量 是否充能
        SUB_C_LOCK_FISH = 268435465,
        SUB_S_LOCK_FISH_NOTIFY = 536870921,
        SUB_C_GET_CAPTURE_INFO = 268435459,//请求捕获金额信息
        SUB_S_FISH_CAPTURED_COUNT = 536870915,//服务器广播击中鱼的个数 用于同步玩家得分


        /// <summary>
        /// Robot shoot is 0x20000013 and robot hit is 0x10000014, so these two do not share a low
        /// part.
        /// </summary>
        SUB_S_ROBOT_SHOOT = 536870931,//机器人射击
        SUB_C_ROBOT_HIT_FISH = 268435476,//机器人击中鱼


        /// <summary>
        /// These competition IDs use the low parts 0x30 to 0x34. 0x20000030 is also the value of
        /// SUB_S_CHANGE_BOSS in Game_40000118, so an ID only has meaning within its own namespace's
        /// enum.
        /// </summary>
        SUB_S_CHANGE_COMPETITION = 0x20000030,    // 进入比赛场
        SUB_S_AWAD_COMPEIION = 0x20000031,    // 比赛结束之后的通知
        SUB_S_COMPETITION_SCORES = 0x20000032,    // 每一帧的分数
        SUB_C_GET_COMETITION_RULE = 0x10000033,    // 获取比赛规则
        SUB_S_COMPETITION_RULE = 0x20000033,    // 比赛规则
        SUB_C_GET_GAME_STATE = 0x10000034,    // 获取比赛状态
        SUB_S_RSP_GAME_STATE = 0x20000034,    // 比赛状态

    }

    //////////////////////////////////////////////////////////////////////////

    /////////// 请求结构体

    // CMD_C_GetCaptureInfo 不需要数据包

    public struct CMD_C_HitFish
    {
        /// <summary>
        /// There is no chair ID here; CMD_C_RobotHitFishFromUser below puts btRobotChairID in front
        /// of the same four fields.
        /// </summary>
        public ushort dwBulletID;		// 击中鱼所属的子弹ID
        public uint dwFishID;			// 击中鱼的ID

        public short nCaptureNetX;
        public short nCaptureNetY;
    }


    public struct CMD_C_LockFish
    {
        public uint dwFishID;     // 鱼锁定的 
        public byte btLock;       // 0表示解锁
    };


    /// <summary>
    /// Internal to the assembly, with the same five fields as the CMD_C_RobotHitFishFromUser
    /// structs in Game_40000112 and Game_40000118.
    /// </summary>
    internal struct CMD_C_RobotHitFishFromUser
    {
        public byte btRobotChairID;
        public ushort dwBulletID;
        public uint dwFishID;
        public short nCaptureNetX;
        public short nCaptureNetY;
    };
}
