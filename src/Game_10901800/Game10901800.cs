using System.Runtime.InteropServices;
using UnityEngine;
using LitJson;

namespace Game_10901800
{
    #region struct
    public enum NiuCardTypes
    {
        ERROR_POINT = -1,
        NO_POINT = 0,			//没有牛
        BULL_ONE = 1,			//牛一
        BULL_TWO = 2,			//牛二
        BULL_THREE = 3,			//牛三
        BULL_FOUR = 4,			//牛四
        BULL_FIVE = 5,			//牛五
        BULL_SIX = 6,			//牛六
        BULL_SEVEN = 7,			//牛七
        BULL_EIGHT = 8,			//牛八
        BULL_NINE = 9,			//牛九
        BULL_BULL = 10,			//牛牛
        BULL_WUHUANIU = 11,		//五花牛
        BULL_HULU = 12,			//葫芦牛
        BULL_SIZHA = 13,		//四炸牛
        BULL_WUXIAONIU = 14
    }

    public struct GameXiaZhuRsp
    {
        public int itype;
        public int iCountNote;
        public int iNum;
        public byte bDeskStation;
        public int iTotalNote;
        public int iAiNoteNum;
        public byte bIsAiNote;
    }


    /// <summary>
    /// The wait-list array is always 180 entries long; iWaitNtNum travels separately as its own
    /// field.
    /// </summary>
    public struct GameEndMsg
    {
        [MyTypeAttribute(180)]
        public int[] iWaitNtID;
        public int iWaitNtNum;
        public int iNtChageMoney;
        public int iDesktionChageMoney;
        public int iDesktionFanHuanMoney;
        public int iNtCountWin;
        public int iNtCountPlay;
        /// <summary>
        /// In this message the banker's note total is 8 bytes; in GameStation_4/5/6/7 the
        /// same-named iNtCountNote is a 4-byte int.
        /// </summary>
        public long iNtCountNote;
        public int iCountGamePlay;
        /// <summary>
        /// Only 4 entries here, whereas the station snapshots carry 288-entry bIsWin/bIsYaZhu
        /// histories.
        /// </summary>
        [MyTypeAttribute(4)]
        public byte[] bIsWin;

        [MyTypeAttribute(4)]
        public byte[] bIsYaZhu;

        public int iPlayerFanHuan;
    }
    public struct BeginUpgradeStruct
    {
        /// <summary>
        /// iPlayLimit and iBeenPlayGame are single bytes, so each ranges over 0 to 255.
        /// </summary>
        public byte iPlayLimit;
        public byte iBeenPlayGame;
        public int iNtChengJi;
        public int iNtPlayNum;
        public byte bIsHuangZhuang;
        public int iNtOld;
        public int iNtStation;
        [MyTypeAttribute(180)]
        public int[] iWaitNtID;
        public int iWaitNtNum;
        public byte bIsCanShangZhuang;
        public uint iUserID;
        public int iChouMaNum;
        [MyTypeAttribute(10)]
        public int[] iChouMa;
    }


    #region GameStation
    /// <summary>
    /// The GameStation_N structs are different layouts, one per bStation value, and their field
    /// orders differ. For example, iVersion comes right after bStation here but after the history
    /// arrays in GameStation_4. Each one must be decoded with its own struct.
    /// </summary>
    public struct GameStation_2
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;
        public int iCountPlayNum;
        public int iCountBaNum;
        [MyTypeAttribute(288)]
        public byte[] bIsWin;
        [MyTypeAttribute(288)]
        public byte[] bIsYaZhu;
        //开始激动时间
        public int iBeginTime;
        //开牌时间
        public int iTime;
        public int iLeastNtPlay;
        //下注时间限制
        public int iXiaZhuTime;
        //剩余时间
        public int iShengYuTime;

        public int iDeskBasePoint;
        public byte bIsKongXian;
        public int iLeastMoney;
        //庄家id
        public int iNtStation;
        //庄家局数
        public int iNtCountPlay;
        //庄家胜局
        public int iNtWin;
        [MyTypeAttribute(180)]
        public int[] iWaitNtID;
        public int iWaitNtNum;
        public byte bIsCanShangZhuang;
        public uint iUserID;
        public int iEnableLastChouMaCount;
        public int iChouMaNum;
        [MyTypeAttribute(10)]
        public int[] iChouMa;
        /// <summary>
        /// The banker's money is 8 bytes and is the last field of every GameStation_N layout.
        /// </summary>
        public long zhuangMoney;
    }
    public struct GameBeginXiaZhu
    {
        public int iDiZhuNote;
        //((庄家是否连庄的状态;
        public int bZhuangJiaStation;
        //((如果连庄,连庄次数
        public long iMaxNum;

        /// <summary>
        /// The array holds 5 entries, matching the 5-entry per-seat arrays (iNoteNum, iXiaZhuNum,
        /// iCountCard) used elsewhere in this game.
        /// </summary>
        [MyTypeAttribute(5)]
        public byte[] bUserID;
        public byte bIsNewTurn;
    }
    public struct GameShangZhuang
    {
        public int station;
        public byte shang;
        [MyTypeAttribute(180)]
        public int[] zhuangstation;
        public int iCountNum;
        public int iNtStaton;
        public long iCountNtNote;
        public byte bIsHuangZhuang;
        public byte bIsRobot;
    }


    public struct GameBeginKaiPai
    {
        //查看牌的位置
        public byte bDeskStation;
        //((牌的类型,默认10神虎
        public byte bCardType;
        /// <summary>
        /// There are 3 hand cards and 2 point cards per seat. That gives 5 seats × 3 = 15 for
        /// iHandCard and 5 × 2 = 10 for iPointCard in GameStation_6.
        /// </summary>
        [MyTypeAttribute(3)]
        public byte[] bCardHand;
        public int iCountCardHand;

        [MyTypeAttribute(2)]
        public byte[] bCardPoint;
        public int iCountCardPoint;
    }
    public struct GameStation_4
    {
        public byte bStation;
        //开始激动时间
        public int iBeginTime;
        public int iLeastNtPlay;
        public int iXiaZhuTime;
        public int iTime;
        //剩余时间
        public int iShengYuTime;

        //庄家id
        public int iNtStation;
        //庄家下注数
        public int iNtCountNote;
        //庄家局数
        public int iNtCountPlay;
        //庄家胜局
        public int iNtWin;
        //庄家总下分数
        public int iAllNote;
        //玩家下分数
        public int iPlayerNote;
        //统计局数
        public int iCountPlayNum;
        public int iCountBaNum;
        /// <summary>
        /// The 288-entry history arrays appear in every station struct of this game, so all of them
        /// must keep the same length.
        /// </summary>
        [MyTypeAttribute(288)]
        public byte[] bIsWin;
        [MyTypeAttribute(288)]
        public byte[] bIsYaZhu;
        public byte iVersion;
        public byte iVersion2;
        public long iMaxNum;
        [MyTypeAttribute(5)]
        public int[] iXiaZhuNum;
        public int iDiZhu;
        public int iCountNote;
        [MyTypeAttribute(180)]
        public int[] iWaitNtID;
        public int iWaitNtNum;
        [MyTypeAttribute(5)]
        public int[] iNoteNum;
        /// <summary>
        /// In this layout the task index is a single byte; GameStation_5 and GameStation_6 carry
        /// nTaskIndex as a 4-byte int.
        /// </summary>
        public byte iTaskIndex;
        public uint iUserID;
        public int iEnableLastChouMaCount;
        public int iChouMaNum;
        [MyTypeAttribute(10)]
        public int[] iChouMa;
        public long zhuangMoney;
    }
    public struct GameStation_5
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;
        //开始激动时间
        public int iBeginTime;
        public int iLeastNtPlay;
        public int iXuanZhuangTime;
        public int iTime;
        public int iXiaZhuTime;

        //庄家id
        public int iNtStation;
        //庄家下注数
        public int iNtCountNote;
        //庄家局数
        public int iNtCountPlay;
        //庄家胜局
        public int iNtWin;
        [MyTypeAttribute(5)]
        public int[] iNoteNum;
        public int iCountPlayNum;
        public int iCountBaNum;
        public int iAllNote;
        public int iPlayerNote;
        [MyTypeAttribute(288)]
        public byte[] bIsWin;
        [MyTypeAttribute(288)]
        public byte[] bIsYaZhu;
        public int iShengYuTime;

        /// <summary>
        /// The 25 cards are 5 seats × 5 cards, and iCoutCard gives one count per seat.
        /// </summary>
        [MyTypeAttribute(25)]
        public byte[] bCard;
        [MyTypeAttribute(5)]
        public int[] iCoutCard;
        [MyTypeAttribute(5)]
        public int[] iXiaZhuNum;
        public int nTaskIndex;
        [MyTypeAttribute(180)]
        public int[] iWaitNtID;
        public int iWaitNtNum;
        public int iFirstSendCardStation;
        public uint iUserID;
        public int iEnableLastChouMaCount;
        public int iChouMaNum;
        [MyTypeAttribute(10)]
        public int[] iChouMa;
        public long zhuangMoney;
    }

    public struct SendAllCardMsg
    {
        //((第几个位置的牌
        public byte bDeskStation;
        //((牌
        [MyTypeAttribute(25)]
        public byte[] bCard;
        [MyTypeAttribute(5)]
        public int[] iCountCard;
        public byte bCardMing;
        public int nTaskIndex;
    }
    public struct GameStation_6
    {
        public byte bStation;
        public int iBeginTime;
        public int iXuanZhuangTime;
        public int iXiaZhuTime;
        public int iTime;
        public int iLeastNtPlay;
        public int iShengYuTime;
        public int iNtStation;
        public int iNtCountNote;
        public int iNtCountPlay;
        public int iNtWin;
        [MyTypeAttribute(5)]
        public int[] iNoteNum;
        public int iCountPlayNum;
        public int iCountBaNum;
        public int iAllNote;
        public int iPlayerNote;
        public byte iVersion;
        public byte iVersion2;
        [MyTypeAttribute(25)]
        public byte[] bCard;
        [MyTypeAttribute(5)]
        public int[] iCoutCard;
        [MyTypeAttribute(5)]
        public int[] iXiaZhuNum;
        [MyTypeAttribute(180)]
        public int[] iWaitNtID;
        public int iWaitNtNum;
        public int iCurShowStation;
        [MyTypeAttribute(288)]
        public byte[] bIsWin;
        [MyTypeAttribute(288)]
        public byte[] bIsYaZhu;
        //((本局玩家手中已经明牌的牌
        [MyTypeAttribute(15)]
        public byte[] iHandCard;
        /// <summary>
        /// 10 = 5 seats × 2 cards, the same per-seat shape as bCardPoint.
        /// </summary>
        [MyTypeAttribute(10)]
        public byte[] iPointCard;
        //(((每个玩家的牛牛的大小                                          
        [MyTypeAttribute(5)]
        public int[] byType;
        public int nTaskIndex;
        public uint iUserID;
        public int iEnableLastChouMaCount;
        public int iChouMaNum;
        [MyTypeAttribute(10)]
        public int[] iChouMa;
        public long zhuangMoney;
    }
    public struct GameStation_7
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;
        public int iCountPlayNum;
        public int iCountBaNum;
        [MyTypeAttribute(288)]
        public byte[] bIsWin;
        [MyTypeAttribute(288)]
        public byte[] bIsYaZhu;
        public int iBeginTime;
        public int iXuanZhuangTime;
        public int iXiaZhuTime;
        public int iTime;
        public int iLeastNtPlay;
        public int iShengYuTime;
        public int iDeskBasePoint;
        public byte bIsKongXian;
        [MyTypeAttribute(5)]
        public int[] iNoteNum;
        public int iNtStation;
        public int iNtCountNote;
        public int iNtCountPlay;
        public int iNtWin;
        [MyTypeAttribute(180)]
        public int[] iWaitNtID;
        public int iWaitNtNum;
        public uint iUserID;
        public int iEnableLastChouMaCount;
        public int iChouMaNum;
        [MyTypeAttribute(10)]
        public int[] iChouMa;
        public long zhuangMoney;

    }
    #endregion

    public struct MSG_GR_R_UserPoint
    {
        public uint dwUserID;
        public int dwPoint;
        public int nExp;
        public int dwMoney;
        public byte bWinCount;
        public byte bLostCount;
        public byte bMidCount;
        public byte bCutCount;
        public int iTaxCom;
        public int iState;

        public int iTaskIndex;
        public int iTaskAwardUnit;
        public int iPerformLevel;
        public int iPlayerPlayCnt;
    };

    /// <summary>
    /// The codes are not declared in numeric order; 106 comes before 104. Each value is matched by
    /// number, not by position.
    /// </summary>
    public enum GAME_MSG_TYPE
    {
        ASS_GAME_BEGIN = 51,
        ASS_SEND_CARD_MSG = 54,
        ASS_SEND_BEGIN_XIAZHU = 55,//开始下注
        ASS_XIAZHU_RSP = 56,

        ASS_QUEDING_NT = 62,
        ASS_GETMAXTYPE_MSG = 71,
        ASS_REPLACE_OUT_CARD = 80,
        ASS_CONTINUE_END = 84,
        ASS_BEGIN_XIAZHU = 96,		//申请下注
        ASS_BEGIN_KAIPAI = 98,		//申请推换牌
        ASS_XIAZHU_RESULT = 106,		//下注返回
        ASS_SHANG_ZHUANG = 104,		//上庄返回
        ASS_NT_CHANGE_ACCEPT = 108,		//下庄返回
    };
    /// <summary>
    /// The in-game states start at 20, leaving 0 and 1 for the generic waiting states.
    /// </summary>
    public enum GAME_STATE
    {
        GS_WAIT_SETGAME = 0,	//游戏没有开始状态
        GS_WAIT_ARGEE = 1,		//等待玩家开始状态
        GS_XIAZHU = 20,	//玩家下注状态
        GS_FAPAI = 21,//发牌状态
        GS_KAIPAI = 22,		//开牌状态
        GS_WAIT_NEXT = 23,		//等待下一盘开始
    };
    #endregion
}
