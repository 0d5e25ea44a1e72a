/*
 * Declares the enums and plain data structs used by game 10301800: sound ids, card ranks, win-area
 * and road codes, and records for user bet lists, AI control settings, game-station snapshots,
 * statistics and result history. None of these types has methods; they only hold data. Array
 * fields carry a count through MyTypeAttribute. The three station snapshots are built from the
 * same parts: each starts with tagGameBaseInfo, the send-card and playing snapshots add
 * tagBeginSendCard, and only the playing snapshot adds tagUpdateClientView.
 */
using UnityEngine;

namespace Game_10301800
{
    /// <summary>
    /// Values are grouped by range: 1–9 are round results, banker points 0–9 are 10 plus the point,
    /// player points 0–9 are 50 plus the point, event sounds sit at 80–98 and the betting
    /// background is 200. For example, a banker 7 gives 10 + 7 = 17 (Sound_MAN_ZSeven) and a player
    /// 7 gives 50 + 7 = 57 (Sound_MAN_XSeven). Any arithmetic on these values must stay inside the
    /// 0–9 point range, or it reaches an unrelated id.
    /// </summary>
    public enum GameSound
    {
        Sound_MoveButton =0,            //移动按钮音乐
        Sound_MAN_HeJu = 1,             //合局
        Sound_MAN_ZYing = 2,            //庄赢
        Sound_MAN_ZDuiZi = 3,           //庄对子
        Sound_MAN_ZTianWang = 4,        //庄天王
        Sound_MAN_XYing = 5,            //闲赢
        Sound_MAN_XTianWang = 6,        //闲天王
        Sound_MAN_XDuiZi = 7,           //闲对子
        Sound_MAN_He = 8,               //和
        Sound_MAN_TongDianHe = 9,       //同点和
        Sound_MAN_ZZero = 10,           //庄0
        Sound_MAN_ZOne = 11,            //庄1
        Sound_MAN_ZTwo = 12,            //庄2
        Sound_MAN_ZThree = 13,          //庄3
        Sound_MAN_ZFour = 14,           //庄4
        Sound_MAN_ZFive = 15,           //庄5
        Sound_MAN_ZSix = 16,            //庄6
        Sound_MAN_ZSeven = 17,          //庄7
        Sound_MAN_ZEight = 18,          //庄8
        Sound_MAN_ZNine = 19,           //庄9
        Sound_MAN_XZero = 50,           //闲0
        Sound_MAN_XOne = 51,            //闲1
        Sound_MAN_XTwo = 52,            //闲2
        Sound_MAN_XThree = 53,          //闲3
        Sound_MAN_XFour = 54,           //闲4
        Sound_MAN_XFive = 55,           //闲5
        Sound_MAN_XSix = 56,            //闲6
        Sound_MAN_XSeven = 57,          //闲7
        Sound_MAN_XEight = 58,          //闲8
        Sound_MAN_XNine = 59,           //闲9
        Sound_MAN_begingame = 80,       //开始
        Sound_MAN_chou500w = 81,        //抽500W
        Sound_MAN_chouma = 82,          //筹码事件
        Sound_MAN_dachouma = 83,        //倒计时
        Sound_MAN_gamebegin = 84,       //开始
        Sound_MAN_gameover = 85,        //结束
        Sound_MAN_he = 86,              //和
        Sound_MAN_lost = 87,            //输
        Sound_MAN_movebutton = 88,      //移动按钮
        Sound_MAN_sendcard = 89,        //发牌
        Sound_MAN_sound100w = 90,       //百万和弦
        Sound_MAN_sound500w = 91,       //500万和弦
        Sound_MAN_warning = 92,         //警报
        Sound_MAN_win = 93,             //赢
        Sound_MAN_xiazhubeijing = 94,   //下注背景
        Sound_MAN_xiazhujieshu = 95,    //下注结束
        Sound_MAN_huanhu1 = 96,         //欢呼1
        Sound_MAN_huanhu2 = 97,         //欢呼2
        Sound_MAN_huanhu3 = 98,         //欢呼3

        Sound_XiaZhuBeiJing = 200,      //下注背景
    }

    /// <summary>
    /// Carries a slice of UserNoteInfo rows; MyTypeAttribute gives 10 for sNoteInfo, while iCount,
    /// iBeginIndex and bSendFinish travel beside it as plain numbers.
    /// </summary>
    public struct UserListMsg
    {
        public int iCount;
        public int iBeginIndex;
        public byte bSendFinish;
        [MyTypeAttribute(10)]
        public UserNoteInfo[] sNoteInfo;
    }

    /// <summary>
    /// Holds one row per user: money at entry and now, win amount, and one bet amount per betting
    /// area; the robot flag is a byte, not a bool.
    /// </summary>
    public struct UserNoteInfo
    {
        public int iUserID;
        public int iDeskStation;
        public int iUserMoneyCome;
        public int iUserMoneyNow;
        public int iWinMoney;
        public int iXianNoteMoney;
        public int iHeNote;
        public int iNtNoteMoney;
        public int iXianTianWNoteMoney;
        public int iXianDuiNoteMoney;
        public int iTongDianHeNoteMoney;
        public int iNtTianWNoteMoney;
        public int iNtDuiNoteMoney;
        public int iXiaZhuCount;//为庄家当做庄家次数 为闲家统计下注
        public byte bIsRobot;
    }
     /// <summary>
     /// Starts at 1, not 0. Banker is 1 here but 0 in eWinArea, so the two enums cannot be cast
     /// into each other.
     /// </summary>
     public enum _BPWinIndex
    {
        _win_index_banker = 1, 
        _win_index_player = 2, 
        _win_index_peace = 3, 
    }
     /// <summary>
     /// Ranks run from A = 1 to K = 13, so for 2–10 the value equals the number on the card; two
     /// separate joker entries follow at 14 and 15, and 0 means no card.
     /// </summary>
     public enum eCardNumber
     {
         ECN_NUMBER_NONE = 0,
         ECN_NUMBER_A = 1,
         ECN_NUMBER_2 = 2,
         ECN_NUMBER_3 = 3,
         ECN_NUMBER_4 = 4,
         ECN_NUMBER_5 = 5,
         ECN_NUMBER_6 = 6,
         ECN_NUMBER_7 = 7,
         ECN_NUMBER_8 = 8,
         ECN_NUMBER_9 = 9,
         ECN_NUMBER_10 = 10,
         ECN_NUMBER_J = 11,
         ECN_NUMBER_Q = 12,
         ECN_NUMBER_K = 13,
         ECN_NUMBER_Joker = 14,
         ECN_NUMBER_JOKER = 15,
     }
     /// <summary>
     /// Numbering differs from eWinArea: 0 here is _super_area_normal, banker is 1 here and 0
     /// there, and peace is 7 here and 6 there, so a value must be mapped by name, not cast.
     /// </summary>
     public enum eSuperSetWinArea
     {
         _super_area_normal = 0,
         _super_area_banker = 1,
         _super_area_player = 2,
         _super_area_small = 3,
         _super_area_banker_double = 4,
         _super_area_biger = 5,
         _super_area_player_double = 6,
         _super_area_peace = 7,
     }
     /// <summary>
     /// Real areas use 0–6, while _win_area_err sits at 100, so a check for 0–6 keeps the error
     /// value out.
     /// </summary>
     public enum eWinArea
     {
         _win_area_banker = 0, 
         _win_area_big = 1, 
         _win_area_banker_double = 2, 
         _win_area_player = 3, 
         _win_area_small = 4, 
         _win_area_player_double = 5, 
         _win_area_peace = 6, 
         _win_area_err = 100,
     }
     enum road_type
     {
         _road_type_big_eye = 0, 
         _road_type_small = 1, 
         _road_type_small_strong = 2, 
     }

     /// <summary>
     /// The three byte members are flags stored as bytes, not bools, and bDeskStation is an int
     /// despite its prefix.
     /// </summary>
     public struct tagAICtrlInfo
     {
         public int bDeskStation;
         public byte bAIWinAndLostAutoCtrl;
         public int iAIWantWinMoney;
         public int iAIHaveWinMoney;
         public int iAIMaxWinInOne;
         public int iAICtrlCount;
         public byte bIsClearAIWinMoney;
         public byte bIsSetAICtrl;
     }

     /// <summary>
     /// zhuangstation is a short array given 181 by MyTypeAttribute, one more than the 180 on
     /// abySeatID in tagUpdateClientView; m_iNtWin is the only long field among this file's
     /// structs.
     /// </summary>
     public struct tagDengDai
     {
         [MyTypeAttribute(181)]
         public short[] zhuangstation;
         public long m_iNtWin;
         public int m_iZhuangBaShu;
     }

     public struct tagGameBaseInfo
     {
         public byte byHighVersion;
         public byte byLowVersion;
         public byte bySendCardOrder;
         public int iSendCardInterval;
         public int iThinkTime;
         public int iAlarmTime;
         public int iBeginTime;
         public int iSendCardTime;
         public int iSendCardZhen;
     }

     /// <summary>
     /// Adds tagUpdateClientView after the same two members that tagGameStationSendCard holds, so
     /// the shared members keep the same order in both.
     /// </summary>
     public struct tagGameStationPlaying
     {
         public tagGameBaseInfo sBaseInfo;
         public tagBeginSendCard sSendCard;
         public tagUpdateClientView sUpdateClientView;
     }

     public struct tagGameStationSendCard
     {
         public tagGameBaseInfo sBaseInfo;
         public tagBeginSendCard sSendCard;
     }

     public struct tagGameStationWaiting
     {
         public tagGameBaseInfo sBaseInfo;
     }

     public struct tagGameStatisInfo
     {
         public int iTotalCnt;
         public int iTotalBankerCnt;
         public int iTotalPlayerCnt;
         public int iTotalPeaceCnt;
         public int iTotalBigCnt;
         public int iTotalSmallCnt;
         public int iTotalBankerDCnt;
         public int iTotalPlayerDCnt;
     }

     /// <summary>
     /// Each history array has its own MyTypeAttribute count, from 100 up to 800; m_iNowBaShu is
     /// the only scalar.
     /// </summary>
     public struct tagResultData
     {
         [MyTypeAttribute(300)]
         public int[] Z_Pai;
         [MyTypeAttribute(300)]
         public int[] X_Pai;
         [MyTypeAttribute(100)]
         public int[] m_iWinner;
         [MyTypeAttribute(100)]
         public int[] m_iKaiPai;
         [MyTypeAttribute(500)]
         public int[] m_iZPaiXing;
         [MyTypeAttribute(500)]
         public int[] m_iXPaiXing;
         [MyTypeAttribute(800)]
         public int[] m_iWinQuYu;
         [MyTypeAttribute(200)]
         public int[] m_CardCount;
         public int m_iNowBaShu;
     }

     public struct tagSuperState
     {
         public int bDeskStation;
         public int bEnable;
     }

     public struct tagTest
     {
         public int type;
     }

     public struct tagUpdateClientView
     {
         [MyTypeAttribute(180)]
         public byte[] abySeatID;
     }

}
