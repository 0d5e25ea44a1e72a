/*
 * Message sub-ids, game states and message structs for game 10905800: level tables, agree and
 * countdown notices, bet requests, a control request, and the prize and settlement results. C#
 * lays structs out sequentially by default, so in each struct here the declared field order is
 * also its layout order. Reordering or inserting a field moves every field after it.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using LitJson;


namespace Game_10905800
{
    #region string

    public struct MSG_LEVEL_ITEM
    {
        public int iLevel;
        public int iMaxExpVal;
    }

    public struct MSG_LEVEL_RELATE_GRADE_ITEM
    {
        public int iGradeID;
        public int iMinLevel;
        public int iMaxLevel;
        [MyTypeAttribute(31)]
        public byte[] szGradeName;
    }
    /// <summary>
    /// Every value is explicit, and they are not in rising order (201 sits between 52 and 53), so
    /// check a new id against the whole list, not only the last entry.
    /// </summary>
    public enum ASS_10905800_MSG_TYPE
    {
        ASS_GM_AGREE_GAME = 1, //同意游戏
        ASS_GM_GAME_STATION = 2,
        ASS_CD_BEGIN = 50,
        ASS_GAME_BEGIN = 51,

        ASS_GAME_NOTE_USERBET = 52,//玩家下注请求
        ASS_GM_SEND_USERLOST_INFO = 201,
        ASS_GAME_USER_BET_REQ = 53,
        ASS_GAME_CONTINUE_BET_REQ = 54,
        ASS_GAME_CANCEL_BET_REQ = 55,
        ASS_GAME_CHANGE_BET = 56,
        ASS_GAME_OPEN_PRISE = 57,
        ASS_GAME_ACCOUNTS = 58,
        ASS_SUPPER_APPLY = 60,
        ASS_USER_NOTEINFO = 61,	//玩家下注信息
        ASS_USERS_BET = 62,
        ASS_GAME_STATISTICS = 80,
    };



    public enum ASS_BANK_MSG
    {
        IPC_SUB_CHECK_IN_MONEY = 1,				//携入
        IPC_SUB_CHECK_OUT_MONEY = 2,				//携出
        IPC_SUB_CHECKIN_ERROR = 3,				//取出出错
        IPC_SUB_CHECKIN_ERROR_PLAYING = 4,				//取出出错，正在游戏
        IPC_SUB_CHECKOUT_ERROR = 5,				//取出出错
        IPC_SUB_CHECKOUT_ERROR_PASSWORD = 6,				//取出密码错误
        IPC_SUB_ACCOUNT_IS_LOCK = 7,				//账号锁定
        IPC_SUB_BANK_NO_MONEY = 8,				//银行无金币
    };

    #endregion
    #region 协议
    public struct UserArgeeGame
    {
        public byte iPlayCount;
        public byte iCardCount;
    }
    public struct CDBeginStruct
    {
        public bool bStartGame;
        public byte bDeskStation;
    }
    public struct Game_MessageHead_t
    {
        public int uMessageSize;
        public int uMainID;
        public int uAssistantID;
        public int uHandleCode;
        public int uCheck;
    }
    public struct SupperTag
    {
        public ControlInfo Control;
        public int			mDeskStation;
        public int			mRet;
    }
    //玩家下注
    public struct UserBetReq
    {
        public int nDeskStation;
        public int nBetIndex;
        public int nMoney;
    }

    /// <summary>
    /// Internal, unlike the other types here, so only this assembly can name these states; they run
    /// from 20 to 23.
    /// </summary>
    internal enum GAME_STATUS_10905800
    {
        GS_WAIT_BET = 20,   //下注
        GS_WAIT_PRISE = 21,   //开奖
        GS_WAIT_ACCOUNTS = 22,   //结算
        GS_WAIT_NEXT = 23,   //等待下局开始
    };
    #region statestation


    /// <summary>
    /// Begins with the same nine fields as OpenPrise, in the same order and with the same types,
    /// then adds one seat's result; code that reads the shared part finds it at the same offsets
    /// only while the two prefixes stay alike.
    /// </summary>
    public struct GameAccounts
    {
        public byte bStation;
        public	int		iLeaveTime;
        public	byte	chZXHIndex;
        public	byte	chPriseIndex;
        public	byte	chAnimalIndex;
        public	byte	chColorIndex;
        public	int		nChunYuBase;
        public	int		nAnimalLight;
        public	int		nColorLight;
        public int nDeskStation;
        public int nPoint;
        /// <summary>
        /// The balance is a long while the win is an int, so the balance can go beyond the int
        /// range the win is held in.
        /// </summary>
        public long nUserMoney;
        public int nUserWinMoney;
    }

    public struct OpenPrise
    {
        public byte bStation;
        public	int		iLeaveTime;
        public	byte	chZXHIndex;
        public	byte	chPriseIndex;
        public	byte	chAnimalIndex;
        public	byte	chColorIndex;
        public	int		nChunYuBase;
        public	int		nAnimalLight;
        public	int		nColorLight;

    };

    #endregion
    #endregion

}
