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
    #region 战绩
    #endregion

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

