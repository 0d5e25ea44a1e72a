/*
 * Defines the message numbers, game states and wire structs for a four-seat mahjong game; per-seat
 * arrays such as bIsAgree, byOtherSeatMjCount and userDetail hold four entries each. GAME_MSG_TYPE
 * names each message. Its SUB_S_ values come from the server, and SUB_C_USER_DO_ACTION is the only
 * client value; most messages have a struct of a matching name, such as CMD_S_GameStart or
 * CMD_S_TouchMj. The numbered GameStation structs are snapshot layouts: each opens with bStation,
 * iVersion, iVersion2, the banker seat and the two round counters, then adds what that snapshot
 * needs. GameStation_6 embeds a whole CMD_S_GameEnd. The MyType attributes give every array a
 * fixed element count.
 */
namespace Game_20600400
{
    /// <summary>
    /// The members use Chinese identifiers and take the values 0 to 3 with no gaps.
    /// </summary>
    public enum GamePoolNames
    {
        飞鸟动画 = 0,
        拦牌按钮 = 1,
        麻将对象 = 2,
        结算麻将 = 3,
    }

    //////////////////////////////////////////////////////////////////////////
    //游戏状态
    public enum GAME_STATE
    {
        //等待
        GS_WAIT_SETGAME = 0,
        //等待东家下注
        GS_WAIT_ARGEE = 1,
        //骰子动画
        GS_NT_TOUZEZI = 20,
        //发牌
        GS_SEND_CARD = 21,
        /// <summary>
        /// The values jump from 1 to 20, and 23 is unused, so the states are not consecutive and
        /// cannot be stepped through by adding one.
        /// </summary>
        GS_PLAY_GAME = 22,
        //一局结束后的等待
        GS_WAIT_NEXT = 24,
    };

    //消息类型
    public enum GAME_MSG_TYPE
    {
        /// <summary>
        /// The two ASS_GM values and the net-cut notice use the low numbers 1, 2 and 5, apart from
        /// the 5xx SUB_S_ range.
        /// </summary>
        ASS_GM_AGREE_GAME = 1,          /* 游戏开始 */
        ASS_GM_GAME_STATION = 2,            /* 游戏状态 */
        ASS_NOTIFY_USER_NET_CUT = 5,        //通州麻将玩家断线通知
        SUB_S_GAME_START = 513,             //游戏开始

        SUB_S_SEND_MJ = 515,                //轮询发麻将
        /// <summary>
        /// Declaration order is not numeric order: 528 is listed between 515 and 516.
        /// </summary>
        SUB_S_NOTIFY_TIME = 528,            //倒计时

        SUB_S_TOUCH_MJ = 516,               //摸麻将
        SUB_S_NOTIFY_USER_OPERATE = 517,    //通知玩家操作(及倒计时)

        /// <summary>
        /// 262 is the only client-sent value and sits apart from the server's 513 to 528 range;
        /// CMD_C_USER_DO_ACTION shares its name.
        /// </summary>
        SUB_C_USER_DO_ACTION = 262,         //玩家操作
        SUB_S_USER_ACTION_R_FAIL = 518,     //玩家操作通知(失败)
        SUB_S_USER_ACTION_R_SUCC = 519,     //玩家操作通知(成功)


        SUB_S_GAME_END = 521,               //游戏结算
    };
    ////////////////////////////////////////////////////////////////////////////

    //玩家状态
    public struct GameStation
    {
        /// <summary>
        /// Every GameStation variant repeats these three header bytes first, then byBankerSeatNo,
        /// iTotalRound and iLeftRound.
        /// </summary>
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;

        public byte byBankerSeatNo;
        public int iTotalRound;
        public int iLeftRound;
    }

    //////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////

    public struct GameStation_2
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;

        public byte byBankerSeatNo;
        public int iTotalRound;
        public int iLeftRound;
        /// <summary>
        /// One byte per seat for four seats.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 4)]
        public byte[] bIsAgree;
    }
    //////////////////////////////////////////////////////////////////////////

    public struct GameStation_3
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;

        public byte byBankerSeatNo;
        public int iTotalRound;
        public int iLeftRound;

        public byte bySatrtIndex;
        public byte byEndIndex;
        public int iLeftMjCount;
    };

    ///////////////////////////////////////////////////////////////////////////////


    public struct GameStation_4
    {
        /// <summary>
        /// Field for field, this is identical to GameStation_3.
        /// </summary>
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;

        public byte byBankerSeatNo;
        public int iTotalRound;
        public int iLeftRound;

        public byte bySatrtIndex;
        public byte byEndIndex;
        public int iLeftMjCount;
    }

    /////////////////////////////////////////////////////////////////////////////////

    public struct GameStation_5
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;

        //游戏变量
        public byte byBankerSeatNo;
        public int iTotalRound;
        public int iLeftRound;

        /// <summary>
        /// Two dice bytes, the same length as byDicePoint in CMD_S_GameStart.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 2)]
        public byte[] byDicePoint;
        //4个方位的最小Index和最大Index
        public byte bySatrtIndex;
        public byte byEndIndex;
        public int iLeftMjCount;

        public byte bySeatNo;//当前是谁在出牌

        public int iDjsTimes;

        /// <summary>
        /// 16 and 48 are four times the 4 and 12 used for the same lists in stOneUserEndInfo, which
        /// leaves room for four seats.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 16)]
        public byte[] byPengCardList;//已经碰的牌
        [MyType(MyType.BufferType.eType_ArrayCustom, 16)]
        public byte[] byMingGangCardList;//明杠
        [MyType(MyType.BufferType.eType_ArrayCustom, 16)]
        public byte[] byAnGangCardList;//暗杠
        [MyType(MyType.BufferType.eType_ArrayCustom, 48)]
        public byte[] byChiList;//吃的牌
        [MyType(MyType.BufferType.eType_ArrayCustom, 4)]
        public byte[] byOtherSeatMjCount;//其它玩家的手牌个数

        [MyType(MyType.BufferType.eType_ArrayCustom, 14)]
        public byte[] byMyHandMjs;//自己手里的麻将
        /// <summary>
        /// 34 * 4 = 136 bytes of discards, split by the factor 4 as 34 per player.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 34 * 4)]
        public byte[] byOutCardList;//各个玩家的出牌

        public byte byCurMjShowSeat;//是谁刚出的牌
        public byte byCurOperateStation;//当前手里是否有提示,0无1有
        public byte byCurOpStatus;//吃碰
    }

    //////////////////////////////////////////////////////////////////////////

    public struct GameStation_6
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;

        //游戏变量
        public byte byBankerSeatNo;
        public int iTotalRound;
        public int iLeftRound;

        [MyType(MyType.BufferType.eType_ArrayCustom, 4)]
        public byte[] bIsAgree;

        /// <summary>
        /// Embeds a full CMD_S_GameEnd, so this snapshot includes four stOneUserEndInfo records and
        /// ten stZhuaNiaoCard slots.
        /// </summary>
        public CMD_S_GameEnd sGameEndInfo;
    };

    //开局
    public struct CMD_S_GameStart
    {
        public byte byBankerSeatNo;
        public int iTotalRound;
        public int iLeftRound;
        [MyType(MyType.BufferType.eType_ArrayCustom, 2)]
        public byte[] byDicePoint;

        public byte byStartSeat;
        public byte byStartPos;
        public int iLeftMjCount;
    };
    //轮询后的新牌
    public struct CMD_S_SendMj
    {
        /// <summary>
        /// Always 14 slots, whatever byMjCount holds; this is the same length as byMyHandMjs and
        /// byHandMjs.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 14)]
        public byte[] byMjs;
        public byte byMjCount;

        //其他信息
        public byte byBankerSeatNo;
        //4个方位的最小Index和最大Index
        public byte bySatrtIndex;
        public byte byEndIndex;
        public int iLeftMjCount;
    };

    //玩家摸牌
    public struct CMD_S_TouchMj
    {
        public byte byTouchMj;
        public byte byCurUserSeatNo;
        //4个方位的最小Index和最大Index
        public byte bySatrtIndex;
        public byte byEndIndex;
        public int iLeftMjCount;
    };

    //通知玩家操作及计时
    public struct CMD_S_NOTIFY_USER_OPERATE
    {
        /// <summary>
        /// A uint, the same type as dwAction in CMD_C_USER_DO_ACTION and CMD_S_USER_ACTION_R_SUCC.
        /// </summary>
        public uint dwEnableAction;
        public byte byOutMjSetaNo;
        public byte byOutMj;
        public byte byCardNum;
    };

    //玩家操作提交
    public struct CMD_C_USER_DO_ACTION
    {
        public uint dwAction;
        public byte byCardNum;
        /// <summary>
        /// Always 4 slots, whatever byCardNum says.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 4)]
        public byte[] byCards;
    };

    //玩家操作wrong
    public struct CMD_S_USER_ACTION_R_FAIL
    {
        /// <summary>
        /// The failure notice carries nothing but this int code.
        /// </summary>
        public int iCode;
    };

    //玩家操作的发牌等操作通知情况
    public struct CMD_S_USER_ACTION_R_SUCC
    {
        public byte bySeatNo;
        public uint dwAction;

        public byte byOutMjSetaNo;
        public byte byOutMj;
        //4个方位的最小Index和最大Index
        public byte bySatrtIndex;
        public byte byEndIndex;
        public int iLeftMjCount;

        public byte byCardNum;

        [MyType(MyType.BufferType.eType_ArrayCustom, 4)]
        public byte[] byCard;
    };

    public struct MSG_NOTIFY_USER_NET_CUT
    {
        /// <summary>
        /// Both fields are bytes, so the true and false of the comment below arrive as nonzero and
        /// zero.
        /// </summary>
        public byte byNetCutSeatNo;//就玩家
        //true断线 false进入游戏房间 
        public byte bIsNetCut;
    }

    public struct stOpCardList
    {
        /// <summary>
        /// Keeps the spelling byCardltType; the card array is fixed at 4 slots.
        /// </summary>
        public byte byCardltType;
        [MyType(MyType.BufferType.eType_ArrayCustom, 4)]
        public byte[] byCard;
    }

    //结算信息
    public struct stOneUserEndInfo
    {
        /// <summary>
        /// The two money totals are longs despite their i prefix; iTax is an int.
        /// </summary>
        public int iTotalPan;
        public long iCurTotalMoney;
        public long iTotalMoney;          //扣了服务费

        public int iTax;//服务费

        [MyType(MyType.BufferType.eType_ArrayCustom, 4)]
        public byte[] byPengCardList;//已经碰的牌
        [MyType(MyType.BufferType.eType_ArrayCustom, 4)]
        public byte[] byMingGangCardList;//明杠
        [MyType(MyType.BufferType.eType_ArrayCustom, 4)]
        public byte[] byAnGangCardList;//暗杠
        [MyType(MyType.BufferType.eType_ArrayCustom, 12)]
        public byte[] byChiList;//吃的牌

        [MyType(MyType.BufferType.eType_ArrayCustom, 14)]
        public byte[] byHandMjs;//出局玩家手里的牌

        /// <summary>
        /// The nickname is 20 raw bytes; turning them into text needs an encoding chosen by the
        /// reader.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 20)]
        public byte[] szUserNick;//玩家昵称
        /// <summary>
        /// A 20-byte array despite its int-style prefix.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 20)]
        public byte[] iDetailCount;//结算信息类型
    };

    /// <summary>
    /// Three bytes per card: the card, the hit flag and the seat.
    /// </summary>
    public struct stZhuaNiaoCard
    {
        public byte byNiaoMj;
        public byte byIsZhongNiao;
        public byte bySeatNo;
    }
    public struct CMD_S_ZHUA_NIAO
    {
        /// <summary>
        /// Carries only a count.
        /// </summary>
        public int iNiaoMjCount;
    };


    public struct CMD_S_GameEnd
    {
        //是否流局
        public byte byIsLiuJu;
        public byte byBankerSeatNo;
        public byte byZhuaNiaoSeatNo;

        /// <summary>
        /// Exactly four records, one per seat.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 4)]
        public stOneUserEndInfo[] userDetail;

        //抓鸟信息
        public byte byZhuaNiaoCount;
        /// <summary>
        /// Always 10 slots; the array length does not follow byZhuaNiaoCount.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 10)]
        public stZhuaNiaoCard[] lsZhuaNiao;
    };

    public struct CMD_S_NOTIFY_TIME
    {
        public byte bySeatNo;
        /// <summary>
        /// An int countdown, the same type as iDjsTimes in GameStation_5.
        /// </summary>
        public int iDjsTimes;
    };
}
