/*
 * Defines the message codes, phase enum, sound and animation ids, and the field structs used by a
 * table card game, without any methods. Five of the six GameStation_N structs repeat a common core
 * of desk station, version bytes, timers, NT station, waiting list, chip table, card column and
 * zhuangMoney, each in its own order and with its own extra fields. Arrays are declared without a
 * size and tagged with MyType counts, and several sit next to a separate count field such as
 * iWaitNtNum, iChouMaNum or iCardColCnt. The enums at the end give numeric codes for areas and
 * hand types, while struct fields such as etype are plain Int32, not those enum types.
 */
using System;

namespace GameDefine_10903800
{
    /// <summary>
    /// 游戏状态
    /// </summary>
    public enum GAME_STATE
    {
        /// <summary>
        /// Values 0 and 1 are followed by a jump to 20 through 23, so any numeric comparison of
        /// phases has to allow for the gap.
        /// </summary>
        GS_WAIT_SETGAME = 0,				//等待东家设置状态
		GS_WAIT_ARGEE = 1,	                //等待同意设置
		GS_XIAZHU = 20,						//下注状态
		GS_FAPAI = 21,						//发牌状态
		GS_KAIPAI = 22,						//开牌状态
		GS_WAIT_NEXT = 23,					//等待下一盘开始 
    }
    /// <summary>
    /// 游戏动画类型
    /// </summary>
    public enum GameAnimationType
    {
        /// <summary>
        /// Numbering starts at 1, so default(GameAnimationType) is 0, which has no name in this
        /// enum.
        /// </summary>
        Anim_Waiting=1,
        Anim_XiaZhu=2,
        Anim_TongSha=3,         // 通杀
        Anim_TongPei=4, 
    }


    /// <summary>
    /// 游戏音效
    /// </summary>
    public enum GameSound
    {
        /// <summary>
        /// No values are given, so members take 0 to 16 in listing order: Sound_MoveButton is 0 and
        /// Sound_OnBtn is 16, and inserting or moving a member changes the number of every sound
        /// after it.
        /// </summary>
        Sound_MoveButton,    //移动按钮
        Sound_TiXing,        //提醒
        Sound_Time1,         // 倒数计时1秒
        Sound_Time5,         //倒数计时5秒
        Sound_TwoWangNiu,    //二乌牛
        Sound_FaPai,	     //发牌	
        Sound_ShiBai,        //失败
        Sound_MiPai,	     //米牌
        Sound_TongChi,       //通吃
        Sound_TongPei,		 //通赔
        Sound_Start,		//开始1-VS必须有这个
        Sound_TuoGuan,		//托管-VS没有这个音效
        Sound_QueDin,       //确定
        Sound_Chip,         //筹码移动
        Sound_ShengLi,      //胜利 
        Sound_HaveChip,     //下注
        Sound_OnBtn,        //按钮
    }

    public enum GAME_MSG_TYPE
    {
        /// <summary>
        /// Codes are listed out of numeric order, with ASS_GM_AGREE_GAME = 1 and ASS_MAIN_GAME =
        /// 180 near the end, so check the whole list before taking a number.
        /// </summary>
        ASS_GM_GAME_STATION = 2,
        ASS_UG_USER_SET = 50,
        ASS_GAME_BEGIN = 51,
        ASS_GAME_PREPARE = 52,
        ASS_SEND_CARD = 53,
        ASS_SEND_CARD_MSG = 54,
        ASS_SEND_ALL_CARD = 55,
        ASS_SEND_FINISH = 56,
        ASS_REPLACE_CALL_SCORE = 60,
        ASS_REPLACE_ROB_NT = 63,
        ASS_GAME_MULTIPLE = 64,
        ASS_ROB_NT_FINISH = 65,
        ASS_BACK_CARD = 66,
        ASS_BACK_CARD_EX = 67,
        ASS_ADD_DOUBLE = 68,
        ASS_ADD_DOUBLE_RESULT = 69,
        ASS_REPLACE_ADD_DOUBLE = 70,
        ASS_ADD_DOUBLE_FINISH = 71,
        ASS_SHOW_CARD = 72,
        ASS_SHOW_CARD_RESULT = 73,
        ASS_REPLACE_SHOW_CARD = 74,
        ASS_SHOW_CARD_FINISH = 75,
        ASS_GAME_PLAY = 76,
        ASS_OUT_CARD = 77,
        ASS_OUT_CARD_RESULT = 78,
        ASS_REPLACE_OUT_CARD = 80,
        ASS_ONE_TURN_OVER = 81,
        ASS_NEW_TURN = 82,
        ASS_AWARD_POINT = 83,
        ASS_CONTINUE_END = 84,
        ASS_NO_CONTINUE_END = 85,
        ASS_NO_CALL_SCORE_END = 86,
        ASS_CUT_END = 87,
        ASS_SAFE_END = 88,
        ASS_TERMINATE_END = 89,
        ASS_AHEAD_END = 90,
        ASS_AUTO = 91,
        ASS_HAVE_THING = 92,
        ASS_LEFT_RESULT = 93,
        ASS_MESSAGE = 94,
        ASS_AI_STATION = 95,
        ASS_BEGIN_XIAZHU = 96,
        ASS_BEGIN_FAPAI = 97,
        ASS_BEGIN_KAIPAI = 98,
        ASS_BEGIN_BIPAI = 99,
        ASS_BEGIN_KAIPAIZHUBEI = 62,
        /// <summary>
        /// ASS_BEGIN_XUANZHUANG has the same value, 60, as ASS_REPLACE_CALL_SCORE above; the two
        /// names are one value, so a switch can use only one of them as a case label, and ToString
        /// on 60 may return either name.
        /// </summary>
        ASS_BEGIN_XUANZHUANG = 60,
        ASS_XUANZHUANG_RESULT = 61,
        ASS_BIPAI_RESULT = 57,
        ASS_NEWTURN_START = 58,
        ASS_MIPAI_START = 59,
        ASS_XIAZHU_RSP = 100,
        ASS_FAPAI_RSP = 101,
        ASS_KAIPAI_RSP = 102,
        ASS_BIPAI_RSP = 103,
        ASS_SHANG_ZHUANG = 104,
        ASS_REFRESH_ZHUANG = 105,
        ASS_XIAZHU_RESULT = 106,
        ASS_KAIPAI_FINISH = 107,
        ASS_NT_CHANGE_ACCEPT = 108,
        ASS_UPDATE_BILLBOARD = 110,
        ASS_CHOICE_HEGUAN = 111,
        ASS_UPDATE_HEGUAN = 117,
        ASS_SHOW_HEGUAN = 118,
        ASS_UPDATTE_WAITING_ROUND = 119,
        ASS_NO_HEGUAN = 120,
        ASS_DASHANG_HEGUAN = 121,
        ASS_HEGUAN_GUZHANG = 122,
        ASS_GM_SEND_ALL_CARD_AT_END = 200,
        ASS_SEND_USERLIST = 300,
        ASS_REQUEST_USERLIST = 301,
        ASS_RESULT_SET = 302,
        ASS_UPDATE_USERLIST = 303,
        ASS_GM_AGREE_GAME = 1,
        ASS_MAIN_GAME = 180,
    }

    // 玩家信息结构
    public struct MSG_GR_R_UserPoint
    {
        /// <summary>
        /// dwUserID is unsigned while the point, experience and money fields are signed Int32; the
        /// four win, lost, mid and cut counters are single bytes, so each holds at most 255.
        /// </summary>
        public uint dwUserID;			///< 玩家 ID
        public Int32 dwPoint;				///积分
        public Int32 nExp;
        public Int32 dwMoney;
        public Byte bWinCount;
        public Byte bLostCount;
        public Byte bMidCount;
        public Byte bCutCount;

        public Int32 iTaxCom;
        public Int32 iState;
        public Int32 iTaskIndex;
        public Int32 iTaskAwardUnit;
        public Int32 iPerformLevel;
        public Int32 iPlayerPlayCnt;
    }

    ///游戏基本数据
    public struct GameStation_2
    {
        /// <summary>
        /// bStation is a Byte, while iNtStation further down is an Int32.
        /// </summary>
        public Byte bStation;			//桌子号
        public Byte iVersion;
        public Byte iVersion2;
        public Int32 iCountPlayNum;
        public Int32 iCountBaNum;
        /// <summary>
        /// bIsWin and bIsYaZhu are declared as a pair with the same MyType(288) count, and the same
        /// pair recurs in GameStation_4, 5, 6 and 7.
        /// </summary>
        [MyType(288)]
        public Byte[] bIsWin;
        [MyType(288)]
        public Byte[] bIsYaZhu;
        public Int32 iBeginTime;
        public Int32 iTime;
        public Int32 iLeastNtPlay;
        public Int32 iXiaZhuTime;
        public Int32 iShengYuTime;
        public Int32 iDeskBasePoint;
        public Byte bIsKongXian;
        /// <summary>
        /// iLeastMoney is a 64-bit long, as are iNtWin, the two note limits and zhuangMoney in this
        /// struct.
        /// </summary>
        public long iLeastMoney;
        public Int32 iNtStation;
        public Int32 iNtCountPlay;
        public long iNtWin;
        /// <summary>
        /// iWaitNtID carries MyType(180), and iWaitNtNum right after it is a separate Int32;
        /// several structs in this file repeat this pair.
        /// </summary>
        [MyType(180)]
        public Int32[] iWaitNtID;
        public Int32 iWaitNtNum;
        public Byte bIsCanShangZhuang;
        public uint iUserID;
        public long iPlayerNoteLimit;
        public long iAllNoteLimit;
        /// <summary>
        /// iChouMaNum comes before iChouMa and iPeiLv, which both carry MyType(10); iChouMa holds
        /// long values and iPeiLv holds Int32 values.
        /// </summary>
        public Int32 iChouMaNum;
        [MyType(10)]
        public long[] iChouMa;
        [MyType(10)]
        public Int32[] iPeiLv;
        /// <summary>
        /// CardCol is followed by iCardColCnt, in the same order in GameStation_2, 4, 5, 6 and 7.
        /// </summary>
        [MyType(80)]
        public Byte[] CardCol;
        public Int32 iCardColCnt;
        /// <summary>
        /// zhuangMoney is the last field of GameStation_2, 4, 5, 6 and 7.
        /// </summary>
        public long zhuangMoney;
    }

    ///游戏基本数据
    public struct GameStation_7
    {

        /// <summary>
        /// Close to GameStation_2 but adds iXuanZhuangTime, the iNoteNum array and iNtCountNote,
        /// drops iLeastMoney and bIsCanShangZhuang, and lists the timer fields in a different
        /// order.
        /// </summary>
        public Byte bStation;			//桌子号

        ///版本判断
        public Byte iVersion;
        public Byte iVersion2;
        /// 时间标志
        public Int32 iCountPlayNum;
        public Int32 iCountBaNum;
        [MyType(288)]
        public Byte[] bIsWin;
        [MyType(288)]
        public Byte[] bIsYaZhu;
        public Int32 iBeginTime;
        public Int32 iXuanZhuangTime;	//选庄时间
        public Int32 iXiaZhuTime;				//下注时间
        public Int32 iTime;			//发牌时间
        public Int32 iLeastNtPlay;		//最少坐庄局数
        public Int32 iShengYuTime;
        public Int32 iDeskBasePoint;
        public Byte bIsKongXian;
        /// <summary>
        /// iNoteNum is a long array with MyType(6); iXiaZhuNum in other structs uses the same
        /// count.
        /// </summary>
        [MyType(6)]
        public long[] iNoteNum;
        public Int32 iNtStation;
        public Int32 iNtCountNote;
        public Int32 iNtCountPlay;
        public long iNtWin;
        [MyType(180)]
        public Int32[] iWaitNtID;
        public Int32 iWaitNtNum;
        //玩家个人详细信息
        public uint iUserID;//玩家I

        public long iPlayerNoteLimit;
        public long iAllNoteLimit;



        public Int32 iChouMaNum;
        [MyType(10)]
        public long[] iChouMa;
        [MyType(10)]
        public Int32[] iPeiLv;
        [MyType(80)]
        public Byte[] CardCol;
        public Int32 iCardColCnt;

        public long zhuangMoney;



    }
    ///游戏基本数据
    public struct GameStation_6
    {
        /// <summary>
        /// Unlike GameStation_7, this struct has no iDeskBasePoint or bIsKongXian and adds card
        /// data (bCard, iCoutCard, iHandCard, iPointCard, byType) plus iLeastMoney, iAllNote,
        /// iPlayerNote and iXiaZhuNum; its version bytes come midway instead of right after
        /// bStation.
        /// </summary>
        public Byte bStation;			//桌子号  

        public Int32 iBeginTime;
        public Int32 iXuanZhuangTime;		//选庄时间 
        public Int32 iXiaZhuTime;					//牌局时间

        public Int32 iTime;					//牌局时间

        public Int32 iLeastNtPlay;			//最少坐庄局数
        public Int32 iShengYuTime;



        public Int32 iNtStation;
        public Int32 iNtCountNote;
        public Int32 iNtCountPlay;
        public long iLeastMoney;			//最少下注金额
        public long iNtWin;
        [MyType(6)]
        public long[] iNoteNum;					//总下注

        public Int32 iCountPlayNum;
        public Int32 iCountBaNum;
        public long iAllNote;
        public long iPlayerNote;
        public Byte iVersion;
        public Byte iVersion2;
        /// <summary>
        /// bCard with 8 bytes and iCoutCard with 4 Int32 values appear together here, in
        /// GameStation_5 and in SendAllCardMsg, where the second array is named iCountCard.
        /// </summary>
        [MyType(8)]
        public Byte[] bCard;
        [MyType(4)]
        public Int32[] iCoutCard;
        [MyType(6)]
        public long[] iXiaZhuNum;
        [MyType(180)]
        public Int32[] iWaitNtID;
        public Int32 iWaitNtNum;
        public Int32 iCurShowStation;
        [MyType(288)]
        public Byte[] bIsWin;
        [MyType(288)]
        public Byte[] bIsYaZhu;
        [MyType(12)]
        public Byte[] iHandCard;
        [MyType(8)]
        public Byte[] iPointCard;
        [MyType(4)]
        public Int32[] byType;

        public Int32 nTaskIndex;
        /// <summary>
        /// iUserID is a signed Int32 here, whereas GameStation_2, 4, 5 and 7 use uint and
        /// GameStation_3 uses a Byte.
        /// </summary>
        public Int32 iUserID;

        public long iPlayerNoteLimit;
        public long iAllNoteLimit;



        public Int32 iChouMaNum;
        [MyType(10)]
        public long[] iChouMa;
        [MyType(10)]
        public Int32[] iPeiLv;

        [MyType(80)]
        public Byte[] CardCol;
        public Int32 iCardColCnt;




        public long zhuangMoney;



    }

    ///游戏基本数据
    public struct GameStation_5
    {
        /// <summary>
        /// Holds much the same fields as GameStation_6 in another order, without iHandCard,
        /// iPointCard, byType or iCurShowStation, and with iFirstSendCardStation added.
        /// </summary>
        public Byte bStation;			//桌子号  

        ///版本判断
        public Byte iVersion;
        public Byte iVersion2;

        /// 时间标志
        public Int32 iBeginTime;
        public Int32 iLeastNtPlay;			//最少坐庄局数
        public Int32 iXuanZhuangTime;		//选庄时间 
        public Int32 iTime;					//牌局时间
        public Int32 iXiaZhuTime;					//牌局时间
        public Int32 iNtStation;
        public Int32 iNtCountNote;
        public Int32 iNtCountPlay;
        public long iLeastMoney;			//最少下注金额
        public long iNtWin;
        [MyType(6)]
        public long[] iNoteNum;					//总下注

        public Int32 iCountPlayNum;
        public Int32 iCountBaNum;
        public long iAllNote;
        public long iPlayerNote;
        [MyType(288)]
        public Byte[] bIsWin;
        [MyType(288)]
        public Byte[] bIsYaZhu;

        public Int32 iShengYuTime;
        [MyType(8)]
        public Byte[] bCard;
        [MyType(4)]
        public Int32[] iCoutCard;
        [MyType(6)]
        public long[] iXiaZhuNum;
        public Int32 nTaskIndex;
        [MyType(180)]
        public Int32[] iWaitNtID;
        public Int32 iWaitNtNum;
        public Int32 iFirstSendCardStation;

        public uint iUserID;
        public long iPlayerNoteLimit;
        public long iAllNoteLimit;

        public Int32 iChouMaNum;
        [MyType(10)]
        public long[] iChouMa;
        [MyType(10)]
        public Int32[] iPeiLv;

        [MyType(80)]
        public Byte[] CardCol;
        public Int32 iCardColCnt;

        public long zhuangMoney;

    }

    ///游戏基本数据
    public struct GameStation_4
    {

        /// <summary>
        /// Here the version bytes come after bIsYaZhu, and the struct adds iMaxNum, iDiZhu,
        /// iCountNote and iCanNote; iTaskIndex is a Byte here, while GameStation_5 and 6 have an
        /// Int32 nTaskIndex.
        /// </summary>
        public Byte bStation;			//桌子号  

        //时间
        public Int32 iBeginTime;
        public Int32 iLeastNtPlay;
        public Int32 iXiaZhuTime;								//选庄时间
        public Int32 iTime;								//下注时间
        public Int32 iShengYuTime;								//剩余时间

        //游戏中逻辑
        public Int32 iNtStation;
        public Int32 iNtCountNote;
        public Int32 iNtCountPlay;
        public long iLeastMoney;								//最少下注金额
        public long iNtWin;
        public long iAllNote;
        public long iPlayerNote;

        //游戏结果信息
        public Int32 iCountPlayNum;
        public Int32 iCountBaNum;
        [MyType(288)]
        public Byte[] bIsWin;
        [MyType(288)]
        public Byte[] bIsYaZhu;
        public Byte iVersion;//版本信息
        public Byte iVersion2;

        public long iMaxNum;
        [MyType(6)]
        public long[] iXiaZhuNum;
        public Int32 iDiZhu;
        public Int32 iCountNote;
        [MyType(180)]
        public Int32[] iWaitNtID;
        public Int32 iWaitNtNum;

        [MyType(6)]
        public long[] iNoteNum;

        public Byte iTaskIndex;

        public uint iUserID;
        public long iPlayerNoteLimit;
        public long iAllNoteLimit;



        public Int32 iChouMaNum;
        [MyType(10)]
        public long[] iChouMa;
        [MyType(10)]
        public Int32[] iPeiLv;

        [MyType(80)]
        public Byte[] CardCol;
        public Int32 iCardColCnt;

        public long iCanNote;

        public long zhuangMoney;
    }

    ///游戏基本数据
    internal struct GameStation_3
    {

        /// <summary>
        /// The only internal GameStation struct and the smallest: it has no NT station, waiting
        /// list or card column, and iUserID, iPlayerNoteLimit and iAllNoteLimit are single bytes
        /// holding 0 to 255, while the other GameStation structs use wider types for these fields.
        /// </summary>
        public Byte bStation;			//桌子号  

        ///版本判断
        public Byte iVersion;
        public Byte iVersion2;
        public Int32 iBeginTime;               //开始时间
        public Int32 iLeastNtPlay;             //做庄最低局数
        public Int32 iXuanZhuangTime;          //竞选庄时间
        public Int32 iXiaZhuTime;              //竞选庄时间
        public Int32 iTime;                    //下注时间
        public Int32 iShengYuTime;             //剩余时间

        public Byte bIsXuanZhuang;            //是否庄家

        public Byte bIsCanXuanZhuang;         //是否可以选庄
        /// <summary>
        /// bAuto uses the same MyType(180) count as the iWaitNtID arrays elsewhere, but holds
        /// bytes.
        /// </summary>
        [MyType(180)]
        public Byte[] bAuto;               //是否托管	

        public Byte iTaskIndex;
        public Byte iUserID;
        public Byte iPlayerNoteLimit;
        public Byte iAllNoteLimit;



        public Int32 iChouMaNum;
        [MyType(10)]
        public long[] iChouMa;
        [MyType(10)]
        public Int32[] iPeiLv;



    }

    /// <summary>
    /// Groups the NT figures with the waiting list and the chip table; iPlayLimit and iBeenPlayGame
    /// are bytes, so both stay within 0 to 255, while iNtChengJi is a long.
    /// </summary>
    public struct BeginUpgradeStruct
    {
        public Byte iPlayLimit;			//时时游戏开局次数
        public Byte iBeenPlayGame;		//已经时时游戏开局次数	
        public long iNtChengJi;			//庄家成绩
        public Int32 iNtPlayNum;			//庄家游戏局次
        public Byte bIsHuangZhuang;		//庄家是否换庄
        public Int32 iNtOld;				//备用
        public Int32 iNtStation;			//庄家的位置
        [MyType(180)]
        public Int32[] iWaitNtID;     	//排队的庄家
        public Int32 iWaitNtNum;			//排队庄家的数量
        public Byte bIsCanShangZhuang;	//是否可以上庄
        public uint iUserID;  			//玩家ID
        public Int32 iChouMaNum;		//筹码数目
        [MyType(10)]
        public long[] iChouMa;     	//筹码集合

    }
    /// <summary>
    /// station and iNtStaton are Int32, while shang, bIsHuangZhuang and bIsRobot are single bytes;
    /// zhuangstation carries MyType(180) and iCountNum follows it.
    /// </summary>
    public struct GameShangZhuang
    {
        public Int32 station;			//了解这个玩家是否上庄了
        public Byte shang;				//玩家是上庄还是下庄
        [MyType(180)]
        public Int32[] zhuangstation;
        public Int32 iCountNum;
        public Int32 iNtStaton;
        public long iCountNtNote;
        public Byte bIsHuangZhuang;		   //庄家是否自动换庄
        public Byte bIsRobot;
    }
    /// <summary>
    /// bCard and iCountCard use the same MyType counts, 8 and 4, as bCard and iCoutCard in
    /// GameStation_5 and 6.
    /// </summary>
    public struct SendAllCardMsg
    {
        public Byte bDeskStation;
        [MyType(8)]
        public Byte[] bCard;
        [MyType(4)]
        public Int32[] iCountCard;
        public Byte bCardMing;
        public Int32 nTaskIndex;
    }

    public struct UserArgeeGame
    {
        public Byte iPlayCount;
        public Byte iCardCount;
    }

    /// <summary>
    /// bZhuangJiaStation is an Int32 despite its b prefix, iMaxNum is a long, and bUserID carries
    /// MyType(5).
    /// </summary>
    public struct GameBeginXiaZhu
    {
        public Int32 iDiZhuNote;     //当前底注
        public Int32 bZhuangJiaStation;     //庄家位置
        public long iMaxNum;             //当前底注
        [MyType(5)]
        public Byte[] bUserID;     //下注玩家列表
        public Byte bIsNewTurn;        //	庄家第一局为TRUE，其他情况下为FALSE
    }

    /// <summary>
    /// bCardHand carries MyType(2) with iCountCardHand beside it; etype, bValue and bBigValue have
    /// the same names and Int32 type as the three fields of CardType28.
    /// </summary>
    public struct GameBeginKaiPai
    {
        public Byte bDeskStation;    //桌子位置
        public Int32 etype;       //牌型类型
        public Int32 bValue;      //牌型数值
        public Int32 bBigValue;      //牌型数值.reserved
        [MyType(2)]
        public Byte[] bCardHand;     ////玩家刻手牌
        public Int32 iCountCardHand;     //手牌数量
    }

    /// <summary>
    /// etype is a plain int, so turning it into an eCardType takes an explicit cast.
    /// </summary>
    public struct CardType28
    {
        public Int32 etype;
        public Int32 bValue;
        public Int32 bBigValue;
    }

    /// <summary>
    /// Unlike GameEndStruct, the money figures here are long, and bIsWin and bIsYaZhu carry
    /// MyType(4) rather than the 288 used in the GameStation structs.
    /// </summary>
    public struct GameEndMsg
    {
        [MyType(180)]
        public Int32[] iWaitNtID;//玩家ID
        public Int32 iWaitNtNum;//等在做庄家的个数
        public long iNtChageMoney;//庄家金额
        public long iDesktionChageMoney;//桌子金额改变
        public long iDesktionFanHuanMoney;//桌子抽水总额
        public long iNtCountWin;//庄家上庄成绩
        public Int32 iNtCountPlay;//庄家局数
        public long iNtCountNote;//庄家总下注
        public Int32 iCountGamePlay;//游戏局数
        [MyType(4)]
        public Byte[] bIsWin;
        [MyType(4)]
        public Byte[] bIsYaZhu;
        public Int32 iPlayerFanHuan;
        [MyType(8)]
        public Byte[] bCard;
    }

    /// <summary>
    /// Internal, with 32-bit money fields that top out at 2,147,483,647, where GameEndMsg uses long
    /// for the same names; it also adds iBasePoint and the MyType(180) iTurePoint array and has no
    /// bCard.
    /// </summary>
    internal struct GameEndStruct
    {
        public Int32 iBasePoint;
        [MyType(180)]
        public Int32[] iTurePoint;
        public Int32 iNtChageMoney;
        public Int32 iDesktionChageMoney;
        public Int32 iDesktionFanHuanMoney;
        public Int32 iNtCountWin;
        public Int32 iNtCountPlay;
        public Int32 iNtCountNote;
        public Int32 iCountGamePlay;
        [MyType(4)]
        public Byte[] bIsWin;
        [MyType(4)]
        public Byte[] bIsYaZhu;
        public Int32 iPlayerFanHuan;
    }


    //游戏牌型类型
    public enum Card_Type
    {
        /// <summary>
        /// Values 0, 2 and 3 have the same short names (shun, dao, tian) as in eNoteType, but value
        /// 1 is Zhuang here and qiao there, so a cast between the two enums turns Card_Type_Zhuang
        /// into note_qiao.
        /// </summary>
        Card_Type_Shun=0,//顺门 
        Card_Type_Zhuang=1,//庄门
        Card_Type_Dao=2,//倒门 
        Card_Type_Tian=3,//天门
    }

    public enum eNoteType
    {
        /// <summary>
        /// note_zuojiao and note_youjiao extend the run to 0 through 5, and note_error sits apart
        /// at 10.
        /// </summary>
        note_shun=0,//顺门 
        note_qiao=1,//桥门
        note_dao=2,//倒门 
        note_tian=3,//天门
        note_zuojiao = 4,
        note_youjiao = 5,
        note_error=10,
    
    }

    //游戏牌型类型
    public enum eCardType
    {
        /// <summary>
        /// The first ten members take values 0 to 9, matching the digit in each name, so
        /// (eCardType)7 is Card28_7d; the named special types follow at 10 to 19.
        /// </summary>
        Card28_0d=0,//零点
        Card28_1d=1,//1点
        Card28_2d=2,//2点
        Card28_3d=3,//3点
        Card28_4d=4,//4点
        Card28_5d=5,//5点
        Card28_6d=6,//6点
        Card28_7d=7,//7点
        Card28_8d=8,//8点
        Card28_9d=9,//9点
        Card28_tsdg=10,//天上掉宫,已没有了
        Card28_tstg=11,//天上天宫
        Card28_tstjw=12,//天上金王
        Card28_duizi=13,//对子
        Card28_dmei=14,//地煞门
        Card28_hongdui4=15,//到四 
        Card28_hongdui8=16,//到八 
        Card28_taizi=17,//天地金银之天子
        Card28_niangniang=18,//天地金银之贵妃娘娘
        Card28_huangdi=19,//天地金银之皇帝
        /// <summary>
        /// Card28_Error at 100 lies well outside 0 to 19, so it cannot be taken for any other
        /// listed type.
        /// </summary>
        Card28_Error = 100,
    }

}
