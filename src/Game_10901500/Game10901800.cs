using System.Runtime.InteropServices;
using UnityEngine;
using LitJson;

namespace Game_10901500
{
    #region 协议

    /// <summary>
    /// Every struct here is a fixed wire layout. Its fields are read in declaration order, so
    /// inserting, removing or retyping a field shifts every field after it.
    /// </summary>
    public struct MSG_PROP_C_GETSAVED
    {
        public int dwUserID;
    }
    public struct MSG_PROP_SELL_PRO_REQ
    {
        public int iUserID;
        public int iProID;
    }
    public struct MSG_PROP_SELL_PRO_RSP
    {
        public int iUserID;
        public int iProID;
        public int iTotalSellMoney;
        public int iSellCount;
    }
    public struct MSG_S_REFRASH_VIP_INFO_RSP
    {
        public int iUserID;
        public int iVipLevel;
        public int iLevelTreasure;

        public int iNexVipLevel;
        public int iNextLevelTreasure;

        public int iRechangeNum;
        public int iDiamondRewardMomey;
        public int iDiamondTrearsure;

        public byte ucGoldSpreeStatus;
        public byte ucDiamonSpreeStatus;

        public byte ucVipFace;
        public byte ucVipAnimation;
        public int iCurUseCarLevel;

        /// <summary>
        /// The array is always sent with 15 elements, whatever the current VIP level.
        /// </summary>
        [MyTypeAttribute(15)]
        public MSG_VIP_INFO_DATA_ITEM[] vipListData;

    };
    public struct MSG_S_OPEN_VIP_DIAMONDSPREE_RSP
    {
        public int iResult;
        public int iRewardMoney;
        public int iDeductionTrearsure;
    };
    public struct MSG_S_OPEN_VIP_GOLDSPREE_RSP
    {
        public int iResult;
        public int iVipLevel;
        public int iAmount;
    };

    public struct MSG_S_OPEN_VIP_RECIVESPREET_RSP
    {
        public int iResult;
        public int iVipLevel;
        public int iWeaponPropID;
        public int iWeaponPropNum;
        public int iShowPropID;
        public int iShowPropNum;
    };
    public struct MSG_S_GET_VIP_PRIVILEGE_REQ
    {
        public int iAmount;
    };
    public struct MSG_S_VIP_VIRTUAL_LIST_RSP//充值返回，虚拟房间
    {
        public int iAmount;
    };
    public struct VIPVirtualPeople
    {
        public int iVipLevel;
        public int iPepoleNum;
    }

    public struct MSG_VIP_INFO_DATA_ITEM
    {
        public byte ucExpAddStatus;
        public int iCarUseLeftDays;
    }


    public struct MSG_MONEY_TRANS_CONFIG
    {
        public int iTransFlag;
        public int iTransMin;
        public int iTransTax;
    }
    public struct MSG_TRANS_MONEY
    {
        /// <summary>
        /// Fixed 61-byte name buffer. The same width is used for both names in MSG_TRANS_MONEY_RES,
        /// so a name that fits here also fits there.
        /// </summary>
        [MyTypeAttribute(61)]
        public byte[] szDestName;
        /// <summary>
        /// Unsigned here, while the tax in the reply is a signed int.
        /// </summary>
        public uint uMoney;
        [MyTypeAttribute(50)]
        public byte[] szMD5Pass;
        [MyTypeAttribute(50)]
        public byte[] szCertifyCode;
    }
    public struct MSG_TRANS_MONEY_RES
    {
        public int iUserID;
        public int iDestUserID;
        [MyTypeAttribute(61)]
        public byte[] szSrcName;
        [MyTypeAttribute(61)]
        public byte[] szDestName;
        public uint uMoney;
        public int iTranTax;
    }
    #region  支付
    public struct MSG_WEB_EXCHANGE
    {
        public int iUserID;
        public int iCostExchangBill;
        public int iAddGold;
    }


    #endregion
    public struct MSG_MAQ_MSG
    {
        //消息展示唯一性
        public int iSortID;
        //展示类型   从下往上0  右上40  跳马67   
        public int iShowType;
        //展示范围   本房间1  本游戏2   全大厅3  
        public int iMaqShowRange;
        //游戏ID
        public int iGameID;
        //房间ID
        public int iRoomID;
        //内容
        [MyTypeAttribute(200)]
        public byte[] szMsgContent;
        //马奎类型（1：系统，2：玩家兑换，3：玩家大奖,4:玩家分享）
        public int iMaqType;
        /// <summary>
        /// The name buffer here is 20 bytes, narrower than the 61-byte names used in money
        /// transfers.
        /// </summary>
        [MyTypeAttribute(20)]
        public byte[] szUserName;
        //跳马展现停留次数
        public int iTalkShowStopTimes;
        //广播区域
        public int iAreaID;
    }


    public struct UnReadEmailNotify
    {
        public int iUnReadCount;
        public int iFlag;//0为普通未读邮件提示，1为系统邮件未读提示//
    }

    public struct MSG_GR_S_CheckMoney
    {
        public uint uCount;
        public int UserID;
    }
    public struct MSG_GR_R_UserAgree
    {
        public byte bDeskNO;
        public byte bDeskStation;
        public byte bAgreeGame;
    };
    public struct MSG_GR_R_UserCut
    {
        public int dwUserID;
        public byte bDeskNO;
        public byte bDeskStation;
    };
    public struct MSG_GR_R_UserLeft
    {
        public int dwUserID;
    }
    public struct MSG_GR_R_UserSit
    {
        public int dwUserID;
        public byte bLock;
        public byte bDeskIndex;
        public byte bDeskStation;
        public byte bUserState;
        public byte bIsDeskOwner;

    }
    public struct MSG_GR_TaskUserRecord
    {
        public int TaskDailyID;
        public int iFinishCount;
        public int Status;
        public long tmStartData;
        public int iTaskTmLeft;
    }
    public struct MSG_GR_VipUserGameSettleCtrlWin
    {
        public int iUserID;
        public int iRoomID;
        public int iProctype;
        public int iVipChangeMoney;
    }
    #region struct
    /// <summary>
    /// The same values are declared again in Game_10901800.NiuCardTypes. Values above BULL_BULL are
    /// special hands, not point counts.
    /// </summary>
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
        /// <summary>
        /// No comment is given for 14; it follows BULL_SIZHA as the highest listed type.
        /// </summary>
        BULL_WUXIAONIU = 14
    }
    #region 战绩
    public struct StrResultInfo
    {
        public int iMoney;
        public int iDeskStation;
        public int iUserID;
    }
    #endregion
    public struct NoteNTMsg
    {
        public int iNtStation;
    }
    public struct NoteXiaZhuMsg
    {
        public int uNtStation;
        public int iMaxXiaZhu;
    }

    public struct NoteXiaZhuRsp
    {
        public int uDeskStation;
        public int iMoney;

    }

    public struct NoteUserQiangNTMsg
    {
        public int NtMoneyLess;
    }

    public struct NoteUserQiangNTRsp
    {
        public int uDeskStation;
        public byte bIsQiang;
    }

    /// <summary>
    /// Only -1 means failure; the positive values are non-error outcomes such as "no task" or "all
    /// done".
    /// </summary>
    public enum TASKDAILY_CUR_TASK_CODE
    {
        ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR = -1,		//失败
        ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC = 0,		//成功
        ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET = 1,		//条件不足
        ASS_RES_TASKDAILY_CUR_TASK_CODE_NOTASK = 2,		//无任务
        ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD = 3,  //领取奖励中
        ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP = 4,	//所有任务都完成
    };
    /// <summary>  
    /// 数据缓冲区结构  
    /// </summary>  
    public struct NetMessageHead
    {
        /// <summary>
        /// Six uint fields make a 24-byte header. Game_MessageHead_t in Game_10905800 has five
        /// signed ints (20 bytes) and no client IP, so the two headers are not interchangeable.
        /// </summary>
        public uint dwMessageSize;
        public uint dwMainID;
        public uint dwAssistantID;
        public uint dwHandleCode;
        public uint dwClientIP;
        public uint dwCheck;
    }

    public struct MSG_GR_R_LogonResult
    {
        public int dwGamePower;
        public int dwMasterPower;
        public int dwRoomRule;
        public int uLessPoint;
        /// <summary>
        /// This field is a nested struct, so its whole layout is embedded inline at this position.
        /// </summary>
        public UserInfoStruct pUserInfoStruct;
        public int nVirtualUser;
        public int nPresentCoinNum;
        public uint uTaskAwardType;
        public uint uTaskAwardUnit;
    };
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

    public struct TAG_PROP_BUY
    {
        public int dwUserID;
        public int nPropID;
        public int iPropPayMoney;
        public int nPropBuyCount;
        public int iPresentGold;
        public int nIPC;
    }
    /// <summary>
    /// The values are not contiguous and not in declaration order: 5 is declared after 6, and
    /// disconnect and playing start at 20.
    /// </summary>
    public enum USER_STATE
    {
        USER_NO_STATE = 0,	//没有状态
        USER_LOOK_STATE = 1,	//正在游戏房间中
        USER_SITTING = 2,	//坐在位置上没有开始状态
        USER_ARGEE = 3,	//玩家同意开始状态
        USER_WATCH_GAME = 4,	//玩家旁观状态
        USER_WATCH_SIT = 6,	//玩家旁观坐下状态
        /// <summary>
        /// 5 = USER_ARGEE (3) + USER_SITTING (2), as the trailing note says.
        /// </summary>
        USER_DESK_AGREE = 5,	//等于3+USER_SITTING(桌子上)
        USER_CUT_GAME = 20,	//玩家断线
        USER_PLAY_GAME = 21,	//玩家正在游戏中
    };
    #region 等级系统
    public struct Msg_LevelReq
    {
        public int iUserID;
    }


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
    #endregion

    #region VIP系统

    public struct PRIVILEGE_ITERM
    {
        public int iVipLevel;
        public int iVipSpreed;
        public int iWeaponPropID;
        public int iShowPropID;
        public int iTreasure;
        public int iDiamondRewardMomey;
        public int iDiamondTrearsure;
        public int iAddExpVal;
        [MyTypeAttribute(120)]
        public byte[] szCarFunDesc;
    }

    public struct REWARD_GOLD_SPRESS_ITERM
    {
        public int iRewardType;
        public int iRewardAmount;
        public int iPropID;
        [MyTypeAttribute(16)]
        public byte[] szRewardDesc;
    }

    #endregion

    #endregion
    #endregion
}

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



    /// <summary>
    /// Several codes share the generic "error" meaning but are distinct values; 4, 6 and 7 narrow
    /// the cause.
    /// </summary>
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
        /// <summary>
        /// This bool sits in the packed layout between other fields, so its encoded width affects
        /// the offset of bDeskStation.
        /// </summary>
        public bool bStartGame;
        public byte bDeskStation;
    }
    /// <summary>
    /// This header is signed and five fields long, so it is not the same layout as NetMessageHead.
    /// </summary>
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
        /// <summary>
        /// ControlInfo is embedded inline, so its size decides where mDeskStation starts.
        /// </summary>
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

    internal enum GAME_STATUS_10905800
    {
        GS_WAIT_BET = 20,   //下注
        GS_WAIT_PRISE = 21,   //开奖
        GS_WAIT_ACCOUNTS = 22,   //结算
        GS_WAIT_NEXT = 23,   //等待下局开始
    };
    #region statestation


    /// <summary>
    /// The first nine fields match OpenPrise exactly, followed by per-player settlement fields.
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
        /// The player's money is 8 bytes while the win amount of the round is 4 bytes.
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
namespace Game_11000800
{
    #region string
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
        STATE_MAX,
    };

    /// <summary>
    /// 更新状态域
    /// </summary>
    public struct GameStateUpdate
    {
        /// <summary>
        /// The state is sent as uint while the GameState enum is int-based; the values 0 to 4 fit
        /// either.
        /// </summary>
        public uint iState;
        public int Tick;
    };
    public struct GameStateUpdate_Note
    {
        public uint iState;
        public int Tick;
        /// <summary>
        /// The 12-byte base points match the 12 betting areas used by the per-area arrays below.
        /// </summary>
        [MyTypeAttribute(12)]
        public byte[] BasePoint;
        [MyTypeAttribute(18)]
        public byte[] RecordData;
        public int mCurRecord;
        public byte mControlPrize;
        public int mNoteLimit;
        /// <summary>
        /// The array always holds 20 entries; mHandselCount is sent as its own field next to it.
        /// </summary>
        [MyTypeAttribute(20)]
        public int[] mHandselData;
        public int mHandselCount;
        public int mLastHandsel;
    };

    public struct GameStateUpdate_OpenPrize
    {
        public uint iState;
        public int Tick;
        /// <summary>
        /// Exactly two prize indices are carried per open.
        /// </summary>
        [MyTypeAttribute(2)]
        public int[] PrizeIndex;
        public int StartIndex;
        public int WinLoseMoney;
        public int SecondWinLoseMoney;

        public int mCaiJinPoint;
        public int mHandselMoney;
    };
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

    /// <summary>
    /// This layout extends GameStation_Head with per-area note data. GameStateData_Account has the
    /// same fields in the same order, and GameStateData_OpenPrize adds one trailing byte.
    /// </summary>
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
        /// This is the only field that makes this layout longer than GameStateData_Note and
        /// GameStateData_Account.
        /// </summary>
        public byte mSpecialPrize;

    };
    /// <summary>
    /// In the wait state only the common header is sent, with no note data.
    /// </summary>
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

    /// <summary>
    /// The field order is the reverse of ContinueNotetag (array first, seat last), although both
    /// carry a seat and 12 area amounts.
    /// </summary>
    public struct CancelNotetag
    {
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

    /// <summary>
    /// The selection is one byte per area across 12 areas; the result struct below reports the
    /// areas as ints.
    /// </summary>
    public struct KeyNoteMoneytag
    {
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
        /// <summary>
        /// As with CDBeginStruct, the width of this bool in the encoding affects the struct size.
        /// </summary>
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
        public bool bStartGame;
        public byte bDeskStation;
    };

    //可选下注index域
    public struct CanSelectNotetag
    {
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
        public int TotalNotes;
    };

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
    /// This struct holds a managed string, so it is not one of the fixed-size wire layouts.
    /// </summary>
    public struct AudioInfo
    {
        public string strAudio;
        public float time;
    };
    #endregion
}
