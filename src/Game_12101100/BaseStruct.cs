using System;

namespace Game_12101100
{
    //动画类型
    public enum AnimationKind
    {
        /// <summary>
        /// Values are implicit from 0 to 11. ANIMATION_KIND_MAX = 12 matches
        /// CommonVar.ANIMATION_COUNT, so add members before MAX and update both.
        /// </summary>
        ANIMATION_KIND_10,     // 10
        ANIMATION_KIND_J,
        ANIMATION_KIND_Q,
        ANIMATION_KIND_K,
        ANIMATION_KIND_A,
        ANIMATION_KIND_YURUYI, // 如意
        ANIMATION_KIND_CHANGCHENG, // 长城
        ANIMATION_KIND_YUXI,   // 玉玺
        ANIMATION_KIND_HUANGDI,// 皇帝
        ANIMATION_KIND_LONGTOU,// 龙头
        ANIMATION_KIND_TONGQIAN,// 铜钱
        ANIMATION_KIND_SHENGZHI,// 圣旨

        ANIMATION_KIND_MAX,     // 动画类型数量
    }

    //扑克信息
    public enum CARD_TYPE
    {
        /// <summary>
        /// CARD_MAX (3) is the count of card results and is never a result itself.
        /// </summary>
        CARD_XIAO = 0,        //牌小
        CARD_DA = 1,        //牌大
        CARD_PING = 2,        //和牌
        CARD_MAX = 3,        // 牌型数量
    };

    //服务器命令结构
    public enum ASS_GAME_TYPE
    {
        //场景消息
        SUB_S_GAME_SCENE = 2,   //游戏场景数据

        /// <summary>
        /// Server-to-client codes are 0x20000000 plus n and client-to-server codes are 0x10000000
        /// plus n. A request and its reply share n; for example, a shot is 0x10000001 and its reply
        /// is 0x20000001.
        /// </summary>
        SUB_S_CONFIG_INFO = (0x20000000 + 6),    //游戏参数配置
        SUB_S_CHANGE_SCENE = (0x20000000 + 7),   //游戏场景变换（后台重新设置了参数）
        SUB_S_MONEY_NOTIFY = (0x20000000 + 5), //玩家游戏币改变
        SUB_S_TRACE_POINT = (0x20000000 + 8),  //电脑弹道追踪

        SUB_C_USER_SHOOT = (0x10000000 + 1),   //玩家开炮
        SUB_S_USER_SHOOT = (0x20000000 + 1),   //玩家开炮

        SUB_C_HIT_FISH = (0x10000000 + 2),           //游戏碰撞
        SUB_S_HIT_FISH = (0x20000000 + 2),           //游戏碰撞

        SUB_S_SPECIAL_TRACE1 = (0x20000000 + 10),    //特殊鱼追踪1
        SUB_S_SPECIAL_TRACE2 = (0x20000000 + 11),    //特殊鱼追踪2

        /// <summary>
        /// This is written as a decimal number but equals 0x20000000 + 12, which is 536870912 + 12.
        /// </summary>
        SUB_S_CANNON_EN_ZL = (536870924),               //子弹蓄能和炮台引擎

        SUB_C_LOCK_FISH = (0x10000000 + 9),        // 锁鱼
        SUB_S_LOCK_FISH_NOTIFY = (0x20000000 + 9),   //锁鱼通知

        SUB_C_GET_CAPTURE_INFO = (0x10000000 + 3),  // 统计收获信息
        SUB_S_FISH_CAPTURED_COUNT = (0x20000000 + 3),   //统计收获信息
    }

    //提示类型
    public enum AutoMode
    {
        AUTO_MODE_NORMAL = 0,      // 正常
        AUTO_MODE_AUTO = 1,        // 自动(8s)
        AUTO_MODE_FASTAUTO = 2,    // 快速
        AUTO_MODE_HANDUP_AUTO = 3, //挂机自动
    }

    //公共变量
    public enum CommonVar
    {
        /// <summary>
        /// Fixed counts used elsewhere. ANIMATION_COUNT has to stay equal to
        /// AnimationKind.ANIMATION_KIND_MAX.
        /// </summary>
        ANIMATION_COUNT = 12,     // 动画数量
        LINE_COUNT_MAX = 25,      // 线数
        NOTE_MONEY_COUNT = 10,    // 下注金额 
        HELE_PAGE_COUNT = 3,      // 和类型的数量
        OBJECT_COUNT = 15,        // 物件的类型
    }

    //颜色牌
    public enum ColorCard
    {
        /// <summary>
        /// Values 0..3 are the four suits and 4..5 are the two colours. COLORCARD_MAX (6) is the
        /// count.
        /// </summary>
        COLORCARD_FANGKUAI = 0,
        COLORCARD_MEIHUA = 1,
        COLORCARD_HONGTAO = 2,
        COLORCARD_HEITAO = 3,
        COLORCARD_RED = 4,
        COLORCARD_BLACK = 5,
        COLORCARD_MAX = 6,
    }

    //鱼碰撞结构
    public struct CMD_S_HitFish
    {
        public Byte wChairID;  //玩家椅子  服务器->客户端
        public UInt16 dwBulletID;  //子弹ID

        public UInt32 dwFishID;    //被碰撞的鱼  服务器->客户端
        public Byte btFishKind;    //鱼类kind  服务器->客户端

        public Byte FishKindGroup1;
        public Byte FishKindGroup2;

        public Int32 iFishScore;  //捕获鱼以后收获的分数  服务器->客户端

        public Int16 nCaptureNetX;//撒网的坐标x
        public Int16 nCaptureNetY;//撒网的坐标Y
        public Byte byCannonLevelIndex;//炮弹等级
        /// <summary>
        /// This count says how many HitSubFishItem entries follow this struct.
        /// </summary>
        public Int16 nFloatFishCount;//被浮动的鱼数量
    };
    public struct HitSubFishItem
    {
        public UInt32 dwFishID;        // 被捕获的子鱼ID
        public Byte btFishKind;       // 被捕获的子鱼kind
        public Int32 iFishScore;       // 被捕获的子鱼收获分数
    };
    //开炮结构 - 服务器
    public struct CMD_S_UserShoot
    {
        /// <summary>
        /// 椅子身份ID
        /// </summary>
        public Byte wChairID; //玩家椅子  服务器只得到这个东西 

        /// <summary>
        /// 子弹角度
        /// </summary>
        public Int16 fAngle;  //把角度传到别的电脑上给别的电脑显示

        /// <summary>
        ///子弹金额对应炮弹级别
        /// </summary>
        public Byte byCannonLevelIndex; 
        /// <summary>
        /// The bullet ID is 16 bits, so it wraps after 65535.
        /// </summary>
        public UInt16 dwBulletID;  //子弹ID
    };

    //开炮结构 - 客户
    public struct CMD_C_UserShoot
    {
        public UInt16 dwBulletID;  //子弹ID

        /// <summary>
        /// The angle is carried as Int16, not as a float.
        /// </summary>
        public Int16 fAngle;  //开炮角度

        public Byte byCannonLevelIndex;
    };

    //蓄能炮台 服务器->客户端
    public struct CMD_S_CannonEnergyAndZhongli
    {
        /// <summary>
        /// 玩家位置
        /// </summary>
        public Byte wChairID;

        /// <summary>
        /// 0x01蓄能 0x02中力
        /// </summary>
        public Byte btFlag;
    };

    // 玩家请求扣费
    public struct CMD_C_HitFish
    {//点击到鱼
        public UInt16 dwBulletID;  //子弹ID

        public UInt32 dwFishID;   // 碰撞的鱼ID
        public Int16 nCaptureNetX;//撒网的坐标x
        public Int16 nCaptureNetY;//撒网的坐标Y
    };

    /// <summary>
    /// btLock is a byte: nonzero locks the fish and zero unlocks it.
    /// </summary>
    public struct CMD_C_LockFish
    {
        public UInt32 dwFishID;   // 碰撞的鱼ID
        public Byte btLock;       // 要锁定则传TRUE，解锁传FALSE
    };
    public struct CMD_S_LockFish
    {
        public Byte wChairID;  //玩家椅子  服务器->客户端
        public UInt32 dwFishID;    //被碰撞的鱼  服务器->客户端
        public Byte btLock;       // 要锁定则传TRUE，解锁传FALSE
    };
    public struct CMD_S_CptrFishItem
    {
        public Byte btFishKind;
        /// <summary>
        /// The count is capped at 65535 even though the field is 32 bits wide.
        /// </summary>
        public UInt32 wFishCount; // min(65535, nCaptureCount + added_count)
    };

    public struct CMD_S_CptrFishInfo
    {
        // 捕获鱼信息
        public Int32 iWinMoney; // 总收获
        /// <summary>
        /// Number of CMD_S_CptrFishItem entries that follow.
        /// </summary>
        public Int32 iListCount;
    };

    //玩家抢中大奖 服务端->客户端
    public struct CMD_S_Player_Win_Lottery
    {
        /// <summary>
        /// 类型
        /// </summary>
        public Int32 nLotteryType;

        /// <summary>
        /// 转盘对应序号
        /// </summary>
        public Int32 nLotteryNum;
    }
}
