/*
 * Defines the constants and fixed-size message layouts for a five-by-three slot game that has a
 * bonus round and a gamble round. Byte-backed enums name the icons and the bet choices, CommonVar
 * and SHZ_CommonVar hold counts, and MessageTypeClient_12300100 numbers the client's button
 * commands. Each CMD_S_ struct is one server message body, and each GameStation_ struct is a state
 * snapshot that opens with the same bStation, iVersion and iVersion2 bytes. The MyType attributes
 * give every array a fixed element count, and those counts line up with the constants here: 15
 * positions, 9 lines and 12 history entries.
 */
namespace Game_12300100
{
    //本地枚举: 图标名称
    public enum EIconName : byte
    {
        /// <summary>
        /// Numbering starts at 1, so 0 is not a named icon. UI_Icon_02 through UI_Icon_09 take the
        /// values 1 to 8, and UI_Icon_01 is placed last at 9. That makes Max 10 and gives nine
        /// named icons, the same as SHZ_CommonVar.ITEM_COUNT.
        /// </summary>
        UI_Icon_02 = 1,
        UI_Icon_03,
        UI_Icon_04,
        UI_Icon_05,
        UI_Icon_06,
        UI_Icon_07,
        UI_Icon_08,
        UI_Icon_09,
        UI_Icon_01,
        Max,
    }
    //公共的数量
    public enum CommonVar
    {
        //动作格子的数量
        ANIMATION_COUNT = 12,
        //线条的数量
        LINE_COUNT_MAX = 25,
        //记录筹码数量
        NOTE_MONEY_COUNT = 10,
        //帮助界面数量
        HELE_PAGE_COUNT = 3,
        //图标的数量
        OBJECT_COUNT = 15
    }

    //游戏状态
    public enum GameState
    {
        //游戏中
        GAMESTATION_PLAY = 1,
        //玩家点击BONUS进行游戏
        GAMESTATION_BONUS,
        //玩家点击方框后进行猜大小(可以一直猜大小直到猜到0或者赢了)
        GAMESTATION_GAMBLE,
    }

    //亿利达的自定义枚举: 客户端按钮操作
    public enum MessageTypeClient_12300100 : uint
    {
        /// <summary>
        /// Min (1001) and Max (10000) are bounds, not commands. The named commands run from 1002 to
        /// 1022 with no gaps, 21 in all.
        /// </summary>
        Min = 1001, //最小号
        GameQuit = 1002,//退出游戏
        Help = 1003,//查看帮助
        Setting = 1004,//系统设置
        Bank = 1005,//存取款
        BetLineMinus = 1006,//减少下注线数
        BetLineAdd = 1007,//增加下注线数
        BetScoreMinus = 1008,//减小单线分数
        BetScoreAdd = 1009,//增加单线分数
        Rate0_5 = 1010,//选择单线分数为0.5
        Rate1_0 = 1011,//选择单线分数为1.0
        Rate2_0 = 1012,//选择单线分数为2.0
        Start = 1013,//开始摇奖 
        Auto = 1014,//自动摇奖
        AutoCancel = 1015,//自动摇奖取消
        AutoClose = 1016,//停止自动摇奖
        Score = 1017,//开奖或押注的分数
        AllStop = 1018,//按下ALL Stop按钮
        MoneyRefresh = 1019,//刷新玩家身上的钱
        BetRate = 1020,//下注倍数(自定义了这条名指令)
        SoundDing = 1021,//获奖时候的声音
        SoundBtn = 1022,//按钮的声音
        Max = 10000, //最大号
    }

    //亿利达选择变量
    public enum EBetValue : byte
    {
        //未选择
        None = 0,
        /// <summary>
        /// None is 0, so a default-initialised EBetValue means no choice has been made; the three
        /// choices take the values 1 to 3.
        /// </summary>
        BetDa=1,
        BetHe=2,
        BetXiao=3,
    }

    //gartavel 动画
    public enum SHZ_CommonVar
    {
        //动画数量
         ANI_COL = 5,
         /// <summary>
         /// ANI_COL times ANI_ROW is 5 × 3 = 15, which equals POSITION_COUNT and the 15-byte
         /// byGameResult arrays below.
         /// </summary>
         ANI_ROW = 3,

        //线条的数量
         LINE_COUNT = 9,

        //图标的总数量
         POSITION_COUNT = 15,

        //图标的总数量
         ITEM_COUNT = 9,

        //Bonus时的总个数量
         BONUS_COUNT = 24,

        //竞猜历史记录的次数
         GAMBLE_HISTORY_COUNT = 12
    }

    //进入猜大小
    public struct CMD_S_Into_Gamble
    {
        public int nDeskStation;
        public long nPlayerMoney;
        public int nPlayerBet;
        public byte byGambleType;
        /// <summary>
        /// Fixed at 12 bytes, the same as SHZ_CommonVar.GAMBLE_HISTORY_COUNT.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 12)]
        public byte[] byHistory;
    }

    //开奖结果
    public struct CMD_S_PlayGame_Result
    {
        public int nDeskStation;
        public int nLineCount;
        public int nPlayerBet;
        /// <summary>
        /// 15 bytes, one per position, from 5 columns × 3 rows.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 15)]
        public byte[] byGameResult;
        /// <summary>
        /// byWinLine and nLineWinScore each hold one entry per line: 9, the same as
        /// SHZ_CommonVar.LINE_COUNT.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 9)]
        public byte[] byWinLine;
        /// <summary>
        /// 45 is 9 lines × 5 columns, which gives each line one byte per column.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 45)]
        public byte[] byLineData;
        [MyType(MyType.BufferType.eType_ArrayCustom, 9)]
        public int[] nLineWinScore;
        public long nPlayerMoney;
        public int nTotalWinScore;
        public byte byGameSubStatus;
    }

    /// <summary>
    /// Has the same fields as CMD_S_PlayGame_Result, but the per-line arrays are doubled: 18 line
    /// entries and 90 = 18 × 5 bytes of line data. The two layouts are therefore not
    /// interchangeable.
    /// </summary>
    public struct CMD_S_PlayGame_Result_New
    {
        public int nDeskStation;
        public int nLineCount;
        public int nPlayerBet;
        [MyType(MyType.BufferType.eType_ArrayCustom, 15)]
        public byte[] byGameResult;
        [MyType(MyType.BufferType.eType_ArrayCustom, 18)]
        public byte[] byWinLine;
        [MyType(MyType.BufferType.eType_ArrayCustom, 90)]
        public byte[] byLineData;
        [MyType(MyType.BufferType.eType_ArrayCustom, 18)]
        public int[] nLineWinScore;
        public long nPlayerMoney;
        public int nTotalWinScore;
        public byte byGameSubStatus;
    }

    public struct CMD_S_PlayerInfo_Update
    {
        public int nDeskStation;
        /// <summary>
        /// Money is an int here, while the other messages in this namespace carry player money as a
        /// long.
        /// </summary>
        public int nMoney;
    }

    public struct GameStation_Bonus
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;

        public byte bDeskStation;
        /// <summary>
        /// Both a byte bDeskStation and an int nDeskStation are carried.
        /// </summary>
        public int nDeskStation;
        public long nPlayerMoney;
        public int nPlayerBonusWin;
        public int nPlayerTotalBet;
        public int nCurrentPosition;
        public int nTotalCount;
        public int nRemianCount;
        [MyType(MyType.BufferType.eType_ArrayCustom, 8)]
        public int[] nItemMultiply;
        /// <summary>
        /// 24 positions, the same as SHZ_CommonVar.BONUS_COUNT.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 24)]
        public byte[] byPositionItem;
        [MyType(MyType.BufferType.eType_ArrayCustom, 3)]
        public int[] nSameIconMultiply;
    }

    public struct GameStation_Gamble
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;

        public byte byGambleMainType;
        [MyType(MyType.BufferType.eType_ArrayCustom, 12)]
        public byte[] byHistory;
        public long nPlayerMoney;
        public int nPlayerGambleScore;
    }

    public struct GameStation_Play
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;

        public byte bDeskStation;
        public byte bySubGameStation;
        [MyType(MyType.BufferType.eType_ArrayCustom, 15)]
        public byte[] byGameResult;
        public int nBetLineCount;
        public int nBetMinLimit;
        public int nBetMaxLimit;
        public int nPlayerBet;
        public long nPlayerMoney;
        public int nWinScore;
    }
}
