using System;
namespace Game_11301800
{
    /// <summary>
    /// State values 0..3 are live states. STATE_MAX (4) marks the end of the range and is never a
    /// state itself.
    /// </summary>
    internal enum GAME_STATUS
    {
        STATE_NONE = 0,
        STATE_NOTE = 1,
        STATE_OPEN_PRIZE = 2,
        STATE_ACCONT = 3,
        STATE_MAX = 4
    }

    /// <summary>
    /// These are the assistant codes for this game. The values are not contiguous (61..63 and
    /// 74..200 are absent), so never derive a code by counting.
    /// </summary>
    public enum ASS_GAME_MSG_TYPE
    {
        ASS_GM_AGREE_GAME  = 1,   //用户选择游戏座位
        ASS_GM_GAME_STATION = 2,//微软接口
        ASS_CD_BEGIN = 50,
        ASS_GAME_BEGIN = 51,//游戏开始
        ASS_SEND_GAMESTATE = 52,//发送游戏数据  	
        ASS_GAMESTATE_UPDATE = 53, // 游戏状态改变
        ASS_HOURSE_RUNNING = 54,        //跑马状态
        ASS_GAMEDATA = 55,				//游戏主状态
        ASS_PLAYER_NOTE = 56,			//玩家下注
        ASS_GAMEINFO = 57,				//游戏信息
        ASS_SUPPER_APPLY = 58,//庄家请求
        ASS_USER_NOTEINFO = 59,//用户投注信息
        ASS_HIDE_NOTE = 60,//隐藏玩家投注金额
        ASS_PLAY_MUSIC = 64,//播放背景音乐
        ASS_SHUFFLE_CARD = 65,//洗牌
        ASS_ACCOUNT = 66,	//游戏结算
        ASS_HUCARD = 67,	//和
        ASS_ACCOUNT_NORMAL = 68, //直接结算
        ASS_ACCOUNT_BARREN = 69,//结算通赔
        ASS_GAME_PLAY = 70,//游戏开始
        ASS_AUTO = 71, //自动游戏
        ASS_SAFE_FINISH = 72,//玩家退出游戏结束
        ASS_ROBOT_CHANGEDESK = 73,//机器人换桌
        ASS_GM_SEND_USERLOST_INFO = 201,
    }

    public struct GameBeginStruct
    {
        //游戏是否有效
        public Byte iBeenPlayGame;
        public int iLimitNote;
        public int iRandomTaskIndex;
        public int MaxSearchDepth;
        public int iThinkForAnswer;
        public int iGameTime;
    }

    public struct BeginPlayStruct
    {
        public Byte bDeskStation;
    }

    public struct CDBeginStruct
    {
        public Boolean bStartGame;
        public Byte bDeskStation;
    }

    public struct GameStateUpdate
    {
        /// <summary>
        /// iState is a uint here, while GAME_STATUS is an int enum, so compare them through a cast.
        /// </summary>
        public uint iState;
        public Int32 Tick;
    }
    /// <summary>
    /// This state update carries the bet-phase fields. The leading iState and Tick are laid out the
    /// same as in GameStateUpdate.
    /// </summary>
    public struct GameStateUpdate_Note
    {
        public uint iState;
        public Int32 Tick;
        public Int32 PlayAniTick;
        public Int32 AniKind;
        public byte bControl;
    }
    /// <summary>
    /// This state update carries the open-prize phase fields: the two cards and the result index.
    /// </summary>
    public struct GameStateUpdate_OpenPrize
    {
        public uint iState;
        public Int32 Tick;
        public byte bGGCard;
        public byte bQQCard;
        public byte bPrizeIndex;
    }
    /// <summary>
    /// This state update adds AddPointTick after the same leading iState and Tick.
    /// </summary>
    public struct GameStateUpdate_Run
    {
        public uint iState;
        public Int32 Tick;
        public Int32 AddPointTick;
    }

    /// <summary>
    /// Full table snapshot for the settlement state. Its leading fields match
    /// GameStateData_OpenPrize up to bPrizeIndex, but here the history totals sit before the cards
    /// and there is no TotalTick.
    /// </summary>
    public struct GameStateData_Account
    {
        /// <summary>
        /// The record holds 66 result bytes. mCurIndex selects the current slot, so it must stay
        /// below 66.
        /// </summary>
        [MyTypeAttribute(66)]
        public byte[] mPrizRecord;
        public byte mCurIndex;
        /// <summary>
        /// There are five bet amounts a player can pick.
        /// </summary>
        [MyTypeAttribute(5)]
        public Int32[] NoteMoneyKind;
        /// <summary>
        /// 下注总限制
        /// </summary>
        public Int32 TotalNoteLimit;


        /// <summary>
        /// 下注个人限制
        /// </summary>
        public Int32 SelfNoteLimit;

        /// <summary>
        /// 一次下注的最低限制
        /// </summary>
        public Int32 NoteMoney_LowerLimit;

        /// <summary>
        /// 龙虎下注比例间距 开牌后改变
        /// </summary>
        public Int32 LimitInterval;

        /// <summary>
        /// 和 下注比例间距 开牌后 比较之后改变
        /// </summary>
        public Int32 LimitInterval_Peace;

        public Int32 LongNote; //龙 下注金额 只是当局投注
        public Int32 HuNote;	//胡 下注金额
        public Int32 PeaceNote;//和 为1的总投注

        public Int32 GameStageCount;//游戏阶段数
        public Int32 GameCount;	//游戏局数统计 
        /// <summary>
        /// The streak history holds 19 BYTE_2 entries. CurLinkPrizeHistory indexes it and must stay
        /// below 19.
        /// </summary>
        [MyTypeAttribute(19)]
        public BYTE_2[] LinkPrizeHistory;//连开记录
        public byte CurLinkPrizeHistory;//连开数组当前索引

        /// <summary>
        /// Every three-element array is indexed by area, using the order given in
        /// NoteMoneyData.NoteKind (0, 1, 2).
        /// </summary>
        [MyTypeAttribute(3)]
        public Int32[] mWin;//玩家本场游戏赢钱 统计


        [MyTypeAttribute(3)]
        public Int32[] mNote; // 玩家本次牌局每个区域下的注

        [MyTypeAttribute(3)]
        public Int32[] mNoteCount;  // 玩家本次牌局每个区域下的注 分出区域数

        [MyTypeAttribute(3)]
        public Int32[] mWinNoteCount; // 玩家本次牌局每个区域赢的注 分出区域数

        [MyTypeAttribute(3)]
        public Int32[] mBigWins; //本次牌局单注赢钱最多的情况

        public Int32 mBigWin; //玩家本场游戏单注赢最大值 统计


        [MyTypeAttribute(3)]
        public byte[] mPrizeCount;//每个区域中奖 的局数 客户端 龙 虎和 出现计数

        /// <summary>
        /// Tie history of 5*3*2 = 30 bytes. A byte set to 1 marks a tie that won.
        /// </summary>
        [MyTypeAttribute(5 * 3 * 2)]
        public byte[] mHePrizeIndex; //30个和 历史状况 中了 1 和局中奖历史纪录

        /// <summary>
        /// bStation is a uint, matching the iState type in the GameStateUpdate structs.
        /// </summary>
        public uint bStation;//游戏状态
        public byte iVersion;//游戏接口版本
        public byte iVersion2;
        public byte bDeskStation;//游戏椅子号
        public Int32 Tick;//游戏时间


        [MyTypeAttribute(3)]
        public Int32[] NoteMoney;// 玩家当前投的注的总值 龙 和 虎的总注

        [MyTypeAttribute(3)]
        public Int32[] AreaNotes; //玩家的下注


        public Int32 PlayAniTick;//播放动画的时间
        public byte bControlPrize;//PC端控制庄家输赢
        public byte mHideNote;//游戏隐藏 玩家投注功能
        /// <summary>
        /// The history totals are Int64, while the per-round amounts above are Int32.
        /// </summary>
        public Int64 WinMoney1; //历史记录 龙虎120局 统计值
        public Int64 NoteMoney1; //历史记录 龙虎120局 统计值
        [MyTypeAttribute(3)]
        public Int64[] mWin1; //历史记录 龙虎120局 统计值
        public byte bGGCard;//大概牌
        public byte bQQCard;//前 牌
        public byte bPrizeIndex;//最后结果
    }


    /// <summary>
    /// Snapshot for the open-prize state. It ends with TotalTick after the card fields, so it is
    /// one Int32 longer than the settlement snapshot's tail.
    /// </summary>
    public struct GameStateData_OpenPrize
    {
        /// <summary>
        /// The record holds 66 result bytes, with mCurIndex below 66.
        /// </summary>
        [MyTypeAttribute(66)]
        public byte[] mPrizRecord;
        public byte mCurIndex;
        [MyTypeAttribute(5)]
        public Int32[] NoteMoneyKind;
        /// <summary>
        /// 下注总限制
        /// </summary>
        public Int32 TotalNoteLimit;


        /// <summary>
        /// 下注个人限制
        /// </summary>
        public Int32 SelfNoteLimit;

        /// <summary>
        /// 一次下注的最低限制
        /// </summary>
        public Int32 NoteMoney_LowerLimit;

        /// <summary>
        /// 龙虎下注比例间距 开牌后改变
        /// </summary>
        public Int32 LimitInterval;

        /// <summary>
        /// 和 下注比例间距 开牌后 比较之后改变
        /// </summary>
        public Int32 LimitInterval_Peace;

        public Int32 LongNote; //龙 下注金额 只是当局投注
        public Int32 HuNote;	//胡 下注金额
        public Int32 PeaceNote;//和 为1的总投注

        public Int32 GameStageCount;//游戏阶段数
        public Int32 GameCount;	//游戏局数统计 
        /// <summary>
        /// The streak history holds 19 entries, with CurLinkPrizeHistory below 19.
        /// </summary>
        [MyTypeAttribute(19)]
        public BYTE_2[] LinkPrizeHistory;//连开记录
        public byte CurLinkPrizeHistory;//连开数组当前索引

        [MyTypeAttribute(3)]
        public Int32[] mWin;//玩家本场游戏赢钱 统计


        [MyTypeAttribute(3)]
        public Int32[] mNote; // 玩家本次牌局每个区域下的注

        [MyTypeAttribute(3)]
        public Int32[] mNoteCount;  // 玩家本次牌局每个区域下的注 分出区域数

        [MyTypeAttribute(3)]
        public Int32[] mWinNoteCount; // 玩家本次牌局每个区域赢的注 分出区域数

        [MyTypeAttribute(3)]
        public Int32[] mBigWins; //本次牌局单注赢钱最多的情况

        public Int32 mBigWin; //玩家本场游戏单注赢最大值 统计


        [MyTypeAttribute(3)]
        public byte[] mPrizeCount;//每个区域中奖 的局数 客户端 龙 虎和 出现计数

        /// <summary>
        /// Tie history of 5*3*2 = 30 bytes.
        /// </summary>
        [MyTypeAttribute(5 * 3 * 2)]
        public byte[] mHePrizeIndex; //30个和 历史状况 中了 1 和局中奖历史纪录

        public uint bStation;//游戏状态
        public byte iVersion;//游戏接口版本
        public byte iVersion2;
        public byte bDeskStation;//游戏椅子号
        public Int32 Tick;//游戏时间


        [MyTypeAttribute(3)]
        public Int32[] NoteMoney;// 玩家当前投的注的总值 龙 和 虎的总注

        [MyTypeAttribute(3)]
        public Int32[] AreaNotes; //玩家的下注

        public Int32 PlayAniTick;//播放动画的时间
        public byte bControlPrize;//PC端控制庄家输赢
        public byte mHideNote;//游戏隐藏 玩家投注功能
        public byte bGGCard;//大概牌
        public byte bQQCard;//前 牌
        public byte bPrizeIndex;//最后结果

        public Int32 TotalTick;//游戏总时间
    }
    /// <summary>
    /// Wrapper for five bytes, sized by MyTypeAttribute(5).
    /// </summary>
    public struct BYTE_5
    {
        [MyTypeAttribute(5)]
        public byte[] data;
    }

    /// <summary>
    /// 点击下注消息
    /// </summary>
	public struct NoteMoneyData
    {
        /// <summary>
        /// 座位号
        /// </summary>
        public Int32 nDeskStation;
        
        /// <summary>
        /// 下注区域
        /// </summary>
        public Int32 AreaIndex; // -1 不是固定地方

        /// <summary>
        /// 表示
        /// </summary>
        public Int32 NoteKind; //0 1 2 开始 依次是 龙 和 虎   0: 不通赔 1通赔
    };
    /// <summary>
    /// NoteTotal is the bet total after the charge has been taken.
    /// </summary>
    public struct CollectNoteStruct
    {
        public int NoteTotal; //下注成功之后的 一次下注的总额（扣完钱后的总额）
        public Byte bDeskStation;
    };

    /// <summary>
    /// 自动下注
    /// </summary>
    public struct AutoStruct
    {
        public Byte bDeskStation;
        public Boolean bAuto;
    };
}
