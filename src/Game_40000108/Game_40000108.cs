/*
 * Defines message numbers and two small server structs for a fish-shooting game. Apart from
 * SUB_S_GAME_SCENE (2), server messages are 0x2000xxxx (536870913 is 0x20000001) and client
 * messages are 0x1000xxxx (268435457 is 0x10000001). A request and its reply often share the low
 * part; for example, SUB_C_HIT_FISH and SUB_S_HIT_FISH both end in 2.
 */
namespace Game_40000108
{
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

        SUB_S_SPECIAL_TRACE2 = 536870923,//特殊轨迹鱼2(年兽)

        SUB_S_CANNON_EN_ZL = 536870924,//通知炮台能量 是否充能

        SUB_C_LOCK_FISH = 268435465,
        SUB_S_LOCK_FISH_NOTIFY = 536870921,


        SUB_C_GET_CAPTURE_INFO = 268435459,//请求捕获金额信息
        SUB_S_FISH_CAPTURED_COUNT = 536870915,//服务器广播击中鱼的个数 用于同步玩家得分

        SUB_C_SEND_PARTBOMB_KILLED_LT = 268435469,
        SUB_S_SEND_PARTBOMB_KILLED_LT = 536870925,//发送炸弹清理列表

        SUB_S_ROBOT_SHOOT = 536870931,//机器人射击
        SUB_C_ROBOT_HIT_FISH = 268435476,//机器人击中鱼


    }

    //////////////////////////////////////////////////////////////////////////

    public struct CMD_S_GameScene
    {
        public byte btCureSeaSceneKind; //场景大类型
        public byte btStatus;          	// 当前场景轨迹点状态
    }

    public struct CMD_S_CannonEnergyAndZhongli
    {
        /// <summary>
        /// wChairID is a single byte despite its prefix.
        /// </summary>
        public byte wChairID;
        public byte btFlag;   //0 表示首次进去，1表示充能完成，2表示不中离，3标识中离
    }
}
