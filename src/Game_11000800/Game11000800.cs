/*
 * Message sub-ids, game states and message structs for game 11000800, whose bets are spread over
 * twelve areas. The state snapshots are layered. GameStation_Head holds the fields every snapshot
 * starts with, and GameStateData_Wait repeats exactly those. GameStateData_Note and
 * GameStateData_Account add the same own-bet, all-bet, previous-bet, record and handsel fields.
 * GameStateData_OpenPrize adds one byte more at the end. The GameStateUpdate structs are shorter
 * and start with the same iState and Tick pair.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using LitJson;

namespace Game_11000800
{
    #region string
    /// <summary>
    /// Every id is explicit; 80 and 201 lie apart from the 50 to 75 run, and 63 and 74 have no name
    /// here, so check a new id against the whole list.
    /// </summary>
    public enum ASS_GAME_MSG_TYPE
    {
        ASS_GM_GAME_STATION = 2,
        ASS_CD_BEGIN = 50,
        ASS_GAME_BEGIN = 51,
        ASS_SEND_GAMESTATE = 52,
        ASS_GAMESTATE_UPDATE = 53,
        ASS_HOURSE_RUNNING = 54,
        ASS_GAMEDATA = 55,
        ASS_PLAYER_NOTE = 56,
        ASS_PLAYER_KEY_NOTE = 57,
        ASS_PLAYER_CONTINUE_NOTE = 58,
        ASS_PLAYER_CANCEL_NOTE = 59,
        ASS_SUPPER_APPLY = 60,
        ASS_USER_NOTEINFO = 61,
        ASS_SECOND_PRIZE = 62,
        ASS_PLAY_MUSIC = 64,
        ASS_SHUFFLE_CARD = 65,
        ASS_ACCOUNT = 66,
        ASS_HUCARD = 67,
        ASS_ACCOUNT_NORMAL = 68,
        ASS_ACCOUNT_BARREN = 69,
        ASS_GAME_PLAY = 70,
        ASS_AUTO = 71,
        ASS_SAFE_FINISH = 72,
        ASS_ROBOT_CHANGEDESK = 73,
        ASS_PLAYER_INFOTAG = 75,
        ASS_GM_GAME_STATISTICS = 80,
        ASS_GM_SEND_USERLOST_INFO = 201,
    };
    /// <summary>
    /// Embeds a UserInfoStruct by value between uLessPoint and nVirtualUser, so the size of that
    /// struct decides where every later field sits.
    /// </summary>
    public struct MSG_GR_R_LogonResult
    {
        public int dwGamePower;
        public int dwMasterPower;
        public int dwRoomRule;
        public int uLessPoint;
        public UserInfoStruct pUserInfoStruct;
        public int nVirtualUser;
        public int nPresentCoinNum;
        public uint uTaskAwardType;
        public uint uTaskAwardUnit;
    };
    public struct SecondPrizeData
    {
        /// <summary>
        /// The seat is a byte here, while NoteMoneyData and the note tags carry it as an int.
        /// </summary>
        public byte nDeskStation;
        public int mPrize;
        public int WinLoseMoney;
    };
    // 游戏状态
    public enum GameState
    {
        STATE_NONE = 0,//空闲状态
        STATE_NOTE = 1,//下注状态
        STATE_OPENPRIZE = 2,//开牌状态
        STATE_ACCONT = 3,//结算状态
        STATE_WAIT = 4,//等待下一局
        /// <summary>
        /// STATE_MAX has no explicit value, so it takes 5, one past STATE_WAIT, which equals the
        /// number of states above it.
        /// </summary>
        STATE_MAX,
    };

    /// <summary>
    /// 更新状态域
    /// </summary>
    public struct GameStateUpdate
    {
        public uint iState;
        public int Tick;
    };
    /// <summary>
    /// After the shared iState and Tick pair, it carries the same record, control and handsel
    /// fields as the tail of GameStateData_Note, in the same order and types, under slightly
    /// different names (RecordData, mCurRecord, mControlPrize).
    /// </summary>
    public struct GameStateUpdate_Note
    {
        public uint iState;
        public int Tick;
        [MyTypeAttribute(12)]
        public byte[] BasePoint;
        [MyTypeAttribute(18)]
        public byte[] RecordData;
        public int mCurRecord;
        public byte mControlPrize;
        public int mNoteLimit;
        [MyTypeAttribute(20)]
        public int[] mHandselData;
        public int mHandselCount;
        public int mLastHandsel;
    };

    /// <summary>
    /// PrizeIndex holds two ints, where the snapshots keep a single PrePrizeIndex.
    /// </summary>
    public struct GameStateUpdate_OpenPrize
    {
        public uint iState;
        public int Tick;
        [MyTypeAttribute(2)]
        public int[] PrizeIndex;
        public int StartIndex;
        public int WinLoseMoney;
        public int SecondWinLoseMoney;

        public int mCaiJinPoint;
        public int mHandselMoney;
    };
    /// <summary>
    /// Has exactly the fields of GameStateUpdate, but is a separate type.
    /// </summary>
    public struct Accounttag
    {
        public uint iState;
        public int Tick;
    };

    /// <summary>
    /// 游戏状态域
    /// </summary>
    public struct GameStation_Head
    {
        //可选下注分数
        [MyTypeAttribute(5)]
        public int[] iCanSelectNotes;
        //中奖记录
        [MyTypeAttribute(12)]
        public byte[] iNotePoint;   //此项有效数据为 PRIZE_MAXCOUNT个
        public int iWinLose;
        public uint bStation;
        public byte iVersion;
        public byte iVersion2;
        public byte bDeskStation;  //玩家位置
        public int iLeftTick;
        public int iTick;
    };

    public struct GameStateData_Note
    {
        //可选下注分数
        [MyTypeAttribute(5)]
        public int[] iCanSelectNotes;
        //中奖记录
        [MyTypeAttribute(12)]
        public byte[] iNotePoint;   //此项有效数据为 PRIZE_MAXCOUNT个
        public int iWinLose;
        public uint bStation;
        public byte iVersion;
        public byte iVersion2;
        public byte bDeskStation;  //玩家位置
        public int iLeftTick;
        /// <summary>
        /// iLeftTick and iTick sit at the same place in every snapshot, right after the seat byte,
        /// so the head part reads alike whichever state arrived.
        /// </summary>
        public int iTick;
        //下注分数
        [MyTypeAttribute(12)]
        public int[] SelfAreaNotes; //玩家下注每人分数
        public int SelfTotalNotes; //个人下注总分数
        //所有玩家下注统计
        [MyTypeAttribute(12)]
        public int[] AreaNotes;
        public int TotalNotes;

        [MyTypeAttribute(12)]
        public int[] PreNote;
        public int PreTotalNote;
        public int PrePrizeIndex;

        //中奖记录
        [MyTypeAttribute(18)]
        public byte[] mRecordData;   //此项有效数据为 PRIZE_MAXCOUNT个
        public int mCurRecordIndex;
        public byte mConrolPrize;
        public int mNoteLimit;

        [MyTypeAttribute(20)]
        public int[] mHandselData;
        public int mHandselCount;
        public int mLastHandsel;
    };
    public struct GameStateData_OpenPrize
    {
        //可选下注分数
        [MyTypeAttribute(5)]
        public int[] iCanSelectNotes;
        //中奖记录
        [MyTypeAttribute(12)]
        public byte[] iNotePoint;   //此项有效数据为 PRIZE_MAXCOUNT个
        public int iWinLose;
        public uint bStation;
        public byte iVersion;
        public byte iVersion2;
        public byte bDeskStation;  //玩家位置
        public int iLeftTick;
        public int iTick;
        //下注分数
        [MyTypeAttribute(12)]
        public int[] SelfAreaNotes; //玩家下注每人分数
        public int SelfTotalNotes; //个人下注总分数
        //所有玩家下注统计
        [MyTypeAttribute(12)]
        public int[] AreaNotes;
        public int TotalNotes;

        [MyTypeAttribute(12)]
        public int[] PreNote;
        public int PreTotalNote;
        public int PrePrizeIndex;

        //中奖记录
        [MyTypeAttribute(18)]
        public byte[] mRecordData;   //此项有效数据为 PRIZE_MAXCOUNT个
        public int mCurRecordIndex;
        public byte mConrolPrize;
        public int mNoteLimit;

        [MyTypeAttribute(20)]
        public int[] mHandselData;
        public int mHandselCount;
        public int mLastHandsel;

        /// <summary>
        /// The only field OpenPrize has beyond the Note snapshot; because it comes last, every
        /// earlier field keeps its place.
        /// </summary>
        public byte mSpecialPrize;

    };
    public struct GameStateData_Wait
    {
        //可选下注分数
        [MyTypeAttribute(5)]
        public int[] iCanSelectNotes;
        //中奖记录
        [MyTypeAttribute(12)]
        public byte[] iNotePoint;   //此项有效数据为 PRIZE_MAXCOUNT个
        public int iWinLose;
        public uint bStation;
        public byte iVersion;
        public byte iVersion2;
        public byte bDeskStation;  //玩家位置
        public int iLeftTick;
        public int iTick;
    };
    public struct GameStateData_Account
    {
        //可选下注分数
        [MyTypeAttribute(5)]
        public int[] iCanSelectNotes;
        //中奖记录
        [MyTypeAttribute(12)]
        public byte[] iNotePoint;   //此项有效数据为 PRIZE_MAXCOUNT个
        public int iWinLose;
        public uint bStation;
        public byte iVersion;
        public byte iVersion2;
        public byte bDeskStation;  //玩家位置
        public int iLeftTick;
        public int iTick;
        //下注分数
        [MyTypeAttribute(12)]
        public int[] SelfAreaNotes; //玩家下注每人分数
        public int SelfTotalNotes; //个人下注总分数
        //所有玩家下注统计
        [MyTypeAttribute(12)]
        public int[] AreaNotes;
        public int TotalNotes;

        [MyTypeAttribute(12)]
        public int[] PreNote;
        public int PreTotalNote;
        public int PrePrizeIndex;

        //中奖记录
        [MyTypeAttribute(18)]
        public byte[] mRecordData;   //此项有效数据为 PRIZE_MAXCOUNT个
        public int mCurRecordIndex;
        public byte mConrolPrize;
        public int mNoteLimit;

        [MyTypeAttribute(20)]
        public int[] mHandselData;
        public int mHandselCount;
        public int mLastHandsel;
    };
    /// <summary>
    /// 总体游戏状态域(statistics)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GameStateDataStatistics
    {
        //下注分数
        [MyTypeAttribute(12)]
        public int[] AreaNotes;
        /// <summary>
        /// This is the only struct in the file marked StructLayout Pack = 1, which removes padding
        /// between its fields.
        /// </summary>
        public int TotalNotes;
        //开出的大小奖个数 
        [MyTypeAttribute(12)]
        public int[] mPrizePro;
        public int mTotalGames;
    };

    /// <summary>
    /// 玩家接受的数据域
    /// </summary>
    public struct ContinueNotetag
    {
        public int nDeskStation;
        [MyTypeAttribute(12)]
        public int[] AreaNoteMoney;
    };

    public struct CancelNotetag
    {
        /// <summary>
        /// ContinueNotetag puts the seat before its area array and CancelNotetag puts it after, so
        /// the two are not interchangeable even though they hold the same kinds of data.
        /// </summary>
        [MyTypeAttribute(12)]
        public int[] NoteMoney;
        public int nDeskStation;
    };
    public struct NoteMoneyData
    {
        public int nDeskStation;
        public int AreaIndex;
        public int NoteKind;
        public int NoteMoney;
    };

    public struct KeyNoteMoneytag
    {
        /// <summary>
        /// KeyDown holds one byte per area, while the reply struct KeyNoteMoneyResulttag holds one
        /// int per area in AreaIndex and a single NoteMoney for all areas.
        /// </summary>
        [MyTypeAttribute(12)]
        public byte[] KeyDown;
        public int NoteKind;
        public int nDeskStation;
    };

    public struct KeyNoteMoneyResulttag
    {
        [MyTypeAttribute(12)]
        public int[] AreaIndex;
        public int NoteMoney;
        public int nDeskStation;
    };

    //自动状态
    public struct AutoStruct
    {
        public byte bDeskStation;
        public bool bAuto;
    };
    //玩家接受的数据域
    public struct GameBeginStruct
    {
        public byte iBeenPlayGame;
        public int iLimitNote;
        public int iRandomTaskIndex;
        public int MaxSearchDepth;
        public int iThinkForAnswer;
        public int iGameTime;
    };

    public struct BeginPlayStruct
    {
        public byte bDeskStation;
    };
    //替换ai确定下注值
    public struct CollectNoteStruct
    {
        public int NoteTotal;
        public byte bDeskStation;
    };

    //准备开始
    public struct CDBeginStruct
    {
        /// <summary>
        /// Has the same two fields as Game_10905800.CDBeginStruct, but is a separate type in this
        /// namespace, so a value of one cannot be used as the other without copying.
        /// </summary>
        public bool bStartGame;
        public byte bDeskStation;
    };

    //可选下注index域
    public struct CanSelectNotetag
    {
        /// <summary>
        /// These are the first three fields of every state snapshot, in the same order.
        /// </summary>
        [MyTypeAttribute(5)]
        public int[] iCanSelectNotes;
        [MyTypeAttribute(12)]
        public byte[] iNotePoint;
        public int iWinLose;
    };

    //在账户状态小车到达获奖区域之后发送给客户端
    public struct AccountTag
    {
        //	玩家在12个区域的押分分数或者押分亏损金额
        [MyTypeAttribute(180)]
        public int[] WinLoseMoney;
        //	玩家在12个区域的押分需要交税额
        [MyTypeAttribute(180)]
        public int[] iTax;
        //	结算类型 0表示结算大图标小车 1表示结算大图标 2 表示结算小图标 3 表示结算小图标（有两个） 4 表示结算小车
        public int iKind;
    };
    //下注过程中记录每个玩家不同区域下分情况
    public struct AllNoteDatatag
    {
        //每个区域的累计下分
        [MyTypeAttribute(12)]
        public int[] AreaNotes;
        /// <summary>
        /// This is the same pair as the AreaNotes and TotalNotes of the Note, OpenPrize and Account
        /// snapshots.
        /// </summary>
        public int TotalNotes;
    };

    /// <summary>
    /// This is the same pair as the PreNote and PreTotalNote of the Note, OpenPrize and Account
    /// snapshots.
    /// </summary>
    public struct PreNoteDatatag
    {
        //12个分别的下注累计分数
        [MyTypeAttribute(12)]
        public int[] PreNote;
        //所有的下注分数之和
        public int PreTotalNote;
    };

    #endregion
    #region 音频
    /// <summary>
    /// time is a float, unlike the int Tick and iLeftTick counters of the state structs.
    /// </summary>
    public struct AudioInfo
    {
        public string strAudio;
        public float time;
    };
    #endregion
}
