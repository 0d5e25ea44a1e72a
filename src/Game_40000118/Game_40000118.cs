/*
 * Defines message numbers, state values and payload layouts for a fish-shooting game with boss
 * scenes, several special fish and a competition mode. ASS_GAME_TYPE numbers every message; the
 * CMD_C_ structs are client payloads and the CMD_S_ structs are server payloads. Four kill notices
 * (GU, DaCaiJin, EYU and HJLP) begin with an embedded CommomFishKill and then add their own
 * fields, while the LuckSeat notice does not. GameState_40000118 names six states, and the
 * competition structs carry rules, scores and awards. The MyType attributes fix the array lengths,
 * and trace positions use Game_Fish.FishTracePoint.
 */
namespace Game_40000118
{
    public enum ASS_GAME_TYPE
    {
        SUB_S_GAME_SCENE = 2,           //游戏场景
        SUB_S_CONFIG_INFO = 536870918,  //配置消息
        SUB_S_CHANGE_SCENE = 536870919,//切换场景
        SUB_S_MONEY_NOTIFY = 536870917,//玩家积分通知
        SUB_S_TRACE_POINT = 536870920,//轨迹点消息

        SUB_C_USER_SHOOT = 268435457,//用户射击
        SUB_S_USER_SHOOT = 536870913,//射击消息

        SUB_C_HIT_FISH = 268435458,//击中鱼
        SUB_S_HIT_FISH = 536870914,//击中鱼

        SUB_S_SPECIAL_TRACE1 = 536870922,//特殊轨迹鱼1
        SUB_S_SPECIAL_TRACE2 = 536870923,//特殊轨迹鱼2(召唤阵)
        SUB_S_CANNON_EN_ZL = 536870924,//通知炮台能量 是否充能
        SUB_C_LOCK_FISH = 268435465,
        SUB_S_LOCK_FISH_NOTIFY = 536870921,
        SUB_C_GET_CAPTURE_INFO = 268435459,//请求捕获金额信息
        SUB_S_FISH_CAPTURED_COUNT = 536870915,//服务器广播击中鱼的个数 用于同步玩家得分
        SUB_C_SEND_PARTBOMB_KILLED_LT = 268435469,
        SUB_S_SEND_PARTBOMB_KILLED_LT = 536870925,//发送炸弹清理列表

        SUB_S_ROBOT_SHOOT = 536870931,//机器人射击
        SUB_C_ROBOT_HIT_FISH = 268435476,//机器人击中鱼


        SUB_S_LIKUI_EATFISH_CONFIG = 536870926,
        SUB_C_LIKUI_EATFISH_HIT = 268435471,
        SUB_S_LIKUI_EATFISH_BROADCAST = 536870927,


        /// <summary>
        /// The added values are not in numeric order: 536870964 (0x20000034) is declared before
        /// 536870945 (0x20000021).
        /// </summary>
        SUB_S_SPECIAL_BOSS_TRACE = 536870964,//特殊轨迹鱼2(BOSS)
        SUB_S_DLX_TRACE_POINT = 536870945,//大轮盘子鱼消息
        SUB_S_CHANGE_BOSS = 536870960,//进入BOSS场景
        SUB_S_NOTIFY_FISH_INVALID = 536870965,
        /// <summary>
        /// 268435506 is 0x10000032 and 536870962 is 0x20000032, so the cannon-type request and
        /// notice share a low part. So do SUB_C_PAI_GU and SUB_S_PAI_GU_NTF (0x42), and
        /// SUB_C_EYU_EAT_FISH and SUB_S_EYU_EAT_FISH_NTF (0x45).
        /// </summary>
        SUB_C_CANNON_TYPE_CHANGED = 268435506,
        SUB_S_CANNON_TYPE_CHANGED = 536870962,
        SUB_S_LYFB_FREE_END_NOTIFY = 536870946,
        SUB_S_SDLS_CAPTURE_FISH_NOTIFY = 536870966,
        SUB_S_ZTP_FREE_END_NOTIFY = 536870947,
        SUB_S_LHZDX_HIT_FISH = 536870944,//龙虎斩大厅击中鱼
        SUB_S_SPECIAL_TRACE3 = 536870949,//xfy 寻发鱼
        SUB_S_SPECIAL_TRACE4 = 536870950,//bs 黑水鱼
        SUB_S_KILL_FISH_GU_NTF = 536870977,
        SUB_C_PAI_GU = 268435522,
        SUB_S_PAI_GU_NTF = 536870978,
        SUB_S_PAI_GU_END_NTF = 536870979,
        SUB_S_KILL_FISH_EYU_NTF = 536870980,
        SUB_C_EYU_EAT_FISH = 268435525,
        SUB_S_EYU_EAT_FISH_NTF = 536870981,
        SUB_S_KILL_FISH_HJLP_NTF = 536870982,
        SUB_S_KILL_FISH_LUCK_SEAT_NTF = 536870983,
        SUB_S_DACAIJIN_SCORE_CHG_NTF = 536870984,
        SUB_S_KILL_FISH_DACAIJIN_NTF = 536870985,

        /// <summary>
        /// The competition values are written in hex. The two requests, 0x10000083 and 0x10000084,
        /// have replies that share their low parts, 0x20000083 and 0x20000084.
        /// </summary>
        SUB_S_CHANGE_COMPETITION = 0x20000080,    // 进入比赛场
        SUB_S_AWAD_COMPEIION = 0x20000081,    // 比赛结束之后的通知
        SUB_S_COMPETITION_SCORES = 0x20000082,    // 每一帧的分数
        SUB_C_GET_COMETITION_RULE = 0x10000083,    // 获取比赛规则
        SUB_S_COMPETITION_RULE = 0x20000083,    // 比赛规则
        SUB_C_GET_GAME_STATE = 0x10000084,    // 获取比赛状态
        SUB_S_RSP_GAME_STATE = 0x20000084,    // 比赛状态

        /// <summary>
        /// 0x10000005 is the client counterpart of SUB_S_MONEY_NOTIFY, since 536870917 is
        /// 0x20000005.
        /// </summary>
        SUB_C_MONEY_NOTIFY = 0x10000005


    }

    //////////////////////////////////////////////////////////////////////////

    public struct CMD_C_CannonChanged
    {
        /// <summary>
        /// The same two bytes as CMD_S_CannonChangedNotify.
        /// </summary>
        public byte btChairID;            // 椅子ID
        public byte btCurCannonType;      // 当前炮类型
    };

    //饿了么
    public struct CMD_C_LIKUI_EATFISH_HIT
    {
        public uint dwLiKuiFishID;              //去吃鱼鱼的ID
        public uint dwHitFishID;                //在捕鱼完成之后去吃

        public byte btHitKindID;                //捕鱼完成之后吃鱼
    };

    public struct CMD_C_PaiGu
    {
        public int nFinalMul;                         //总倍率
    }

    public struct CMD_C_PartBombKilledList
    {
        /// <summary>
        /// Unlike CMD_C_PartBombKilledList in Game_40000112, this one starts with btFishKind, so
        /// the two layouts differ by a leading byte.
        /// </summary>
        public byte btFishKind;
        public uint dwBombFishID;
        public short nListCount;
    }

    internal struct CMD_C_RobotHitFishFromUser
    {
        public byte btRobotChairID;
        public ushort dwBulletID;
        public uint dwFishID;
        public short nCaptureNetX;
        public short nCaptureNetY;
    };

    public struct CMD_C_UserShoot
    {
        public ushort dwBulletID;				// 玩家发射子弹ID
        /// <summary>
        /// fAngle is a 16-bit integer, as it is in CMD_S_UserShoot and CMD_S_RobotShoot.
        /// </summary>
        public short fAngle;					// 玩家发射角度
        public byte byCannonLevelIndex;			// 炮等级
        public byte btCurCannonType;            // 炮的类型
    };

    //////////////////////////////////////////////////////////////////////////
    //游戏配置
    public struct CMD_S_CONFIG_INFO
    {
        ///////////////////////////////////////////
        //排行榜房间使用
        ///////////////////////////////////////////
        public short nCannonLevelValSize;                            // 炮等级个数

        [MyType(MyType.BufferType.eType_ArrayCustom, 10)]
        public int[] nCannonLevelValList;                            // 炮击中级分

        [MyType(MyType.BufferType.eType_ArrayCustom, 10)]
        public short[] nCannonShowNumList;							// 炮显示数

        public int nBulletCountInSereen;                            //玩家一次能发射的子弹上限

        /// <summary>
        /// 33 fish config entries, against 28 in Game_40000112; the count is part of the layout.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 33)]
        public Game_Fish.tagFishBaseCfgItem[] fishTypeBaseMul;          // 鱼的倍率和产生个数设置

        public byte btFixTimes;				//客户端倍率

        public short iClientNotOperateTipTimes;//国庆版本 执行多长时间不操作。客户端弹提示

        public short iClientExitTimes;//国庆版本 多长时间不操作，退出到控制台

        public int iClientLessMoneyTip;//国庆版本 余额少于多少金额，弹提示框

        public int iTipBaoJiMoney;//结算金币提示 暴击

    };

    public struct CMD_S_CannonChangedNotify
    {
        public byte btChairID;            // 椅子ID
        public byte btCurCannonType;    // 当前炮类型
    };

    /// <summary>
    /// The same two bytes as CMD_S_GameScene in Game_40000108.
    /// </summary>
    public struct CMD_S_ChangeBoss
    {
        public byte btCureSeaSceneKind; //场景大类型
        public byte btStatus;          	// 当前场景轨迹点状态
    };

    internal struct CMD_S_ChangeCompetition
    {
        public byte CureSeaSceneKind;// 比赛环境
        public byte bLToR;// 左游还是右游

        /// <summary>
        /// Unlike every other array in this namespace, szTraceFile uses eType_Array rather than
        /// eType_ArrayCustom, with 30 bytes.
        /// </summary>
        [MyType(MyType.BufferType.eType_Array, 30)]
        public byte[] szTraceFile; // 比赛环境文件

        /// <summary>
        /// szFileVersion is an int despite its sz prefix.
        /// </summary>
        public int szFileVersion;	 // 环境文件版本

        public byte bStatus;

        public int delay_time;
    }

    public struct CMD_S_CompetitionRule
    {
        /// <summary>
        /// All nine rule values are ints, including the iIsOpen flag.
        /// </summary>
        public int iIsOpen;  // 当前房间是否开放比赛场
        public int iCompetitionTime;  // 比赛场的总时间
        public int iCompetitionLowScore;  // 比赛场进入分数的限制
        public int iFirstAward;  // 第一名奖励
        public int iSecondAward;  // 第二名奖励
        public int iThirdAward;   // 第三名奖励
        public int iCompetitionFrameDisPpayTs;  // 比赛场发包时间间隔
        public int iExtraScore;  // 比赛场赠送分数
        public int iWaitComOverTime;   //比赛场画面推迟加速结束时间
    };

    public struct CMD_S_CompetitionScores
    {
        public int iUserID;
        public int iScores;
    };

    //大轮盘子鱼
    public struct CMD_S_DLX_ChildFishTrace
    {
        public byte btDlxFishKind;
        public uint dwDlxFishID;
        /// <summary>
        /// Carries only the child count, not the children.
        /// </summary>
        public short nChildCount;
    }

    public struct CMD_S_DaCaiJinScoreChg_Ntf
    {
        public uint dwFishID;
        public int nCurScore;
    }
    public struct CMD_S_EYuEatFishNtf
    {
        public byte nChairID;
        /// <summary>
        /// nEYuID is a signed int, while nKillFishID is a uint like the other fish IDs.
        /// </summary>
        public int nEYuID;
        public uint nKillFishID;
        public byte bIsEnd;
        public int nCurScore;
        public int nTotalScore;
    }

    public struct CMD_S_FishSpecialTrace3
    {
        public byte btFishKind;
        public uint dwStartFishID;
        /// <summary>
        /// Trace3 and Trace4 both name the fish dwXfyFishID; Trace3 counts with nInitCount, while
        /// Trace4 uses sFishCount and sInitCount.
        /// </summary>
        public uint dwXfyFishID;
        public short nInitCount;
    }

    public struct CMD_S_FishSpecialTrace4
    {
        public byte btFishKind;
        public uint dwStartFishID;
        public uint dwXfyFishID;
        public short sFishCount;
        public short sFishDistance;
        public byte btTurnDirect;
        public short sRoundAgent;
        /// <summary>
        /// ptRoundCenter is an embedded Game_Fish.FishTracePoint value, not a reference, so its
        /// fields are part of this layout.
        /// </summary>
        public Game_Fish.FishTracePoint ptRoundCenter;
        public short sInitCount;
    }

    public struct CMD_S_FishTrace
    {
        public byte btFishKind;      // 鱼的类型 35-52
        public byte FishKindGroup1;  // 鱼的类型
        public byte FishKindGroup2;  // 鱼的类型
        public byte FishKindGroup3;  // 鱼的类型
        public byte FishKindGroup4;  // 鱼的类型
        public uint dwFishID;         // 鱼的唯一标识
        public int iBaseMul;      // 这条鱼的倍率
        public short nInitCount;
    };

    public struct CMD_S_GameState
    {
        public byte CurGameState;
        public int iCompetitionStartTs;
        public int iCompetitionEndTs;
    }

    public struct CMD_S_HitFish
    {
        public byte wChairID;				// 击中鱼的椅子ID
        public ushort dwBulletID;			// 击中鱼所属的子弹ID
        public uint dwFishID;				// 击中鱼的ID

        public byte btFishKind;				// 击中鱼的种类
        public byte FishKindGroup1;			// 击中鱼的种类
        public byte FishKindGroup2;			// 击中鱼的种类
        public byte FishKindGroup3;			// 击中鱼的种类
        public byte FishKindGroup4;			// 击中鱼的种类
        public int iFishScore;			// 击中鱼的分数

        public short nCaptureNetX;
        public short nCaptureNetY;

        public byte byCannonLevelIndex;		//用户炮当前档位
        public byte btPropMark;				//捕获时是否加倍
        /// <summary>
        /// btCurCannonType sits between btPropMark and nFloatFishCount, a field that CMD_S_HitFish
        /// in Game_40000112 does not have.
        /// </summary>
        public byte btCurCannonType;          // 当前炮类型

        public short nFloatFishCount;
    };

    public struct CMD_S_HitLhzdxFish
    {
        public byte btChairID;				// 击中鱼的椅子ID
        public ushort usBulletID;			// 击中鱼所属的子弹ID
        public uint dwFishID;				// 击中鱼的ID

        public byte btFishKind;				// 击中鱼的种类
        public int iFishScore;			// 击中鱼的分数
        public short nCaptureNetX;
        public short nCaptureNetY;

        public byte btCannonLevelIndex;		//用户炮当前档位
        public byte btPropMark;				//捕获时是否加倍
        public short nBombCount;            // 炸死的静止鱼的个数
    }

    public struct CMD_S_KillFishGU_Ntf
    {
        /// <summary>
        /// CommomFishKill comes first here, as it does in the DaCaiJin, EYU and HJLP notices; the
        /// LuckSeat notice carries only a chair and an award.
        /// </summary>
        public CommomFishKill commmonFishKill;
        public int nContinueTime;
        public int nMaxMul;
    }

    public struct CMD_S_KillFish_DaCaiJin_Ntf
    {
        public CommomFishKill commmonFishKill;
        public int iDiceNum;
        public int iExtraScore;
    }

    public struct CMD_S_KillFish_EYU_Ntf
    {
        public CommomFishKill commmonFishKill;
        /// <summary>
        /// The fish ID range is carried as signed ints, although fish IDs elsewhere are uints.
        /// </summary>
        public int nMinFishID;
        public int nMaxFishID;
    }

    public struct CMD_S_KillFish_HJLP_Ntf
    {
        public CommomFishKill commmonFishKill;
        public byte paoDanType;
        public int nBaoZhaTimes;
    }

    public struct CMD_S_KillFish_LuckSeat_Ntf
    {
        public byte btChairID;
        public int nAwardScore;
    }

    public struct CMD_S_LIKUI_EATFISH_BROADCAST
    {
        public uint dwLiKuiFishID;
        public uint dwEatFishID;
        public byte btEatKindID;
        public int iLiKuiBaseMul;
    };

    public struct CMD_S_LIKUI_EATFISH_CONFIG
    {
        public uint dwLiKuiFishID;
        public byte btProcEatChairID;
        public byte bEnableEatFish;             //0--客户端可以直接自动吃鱼
        //1--只可以吃min -- max范围的鱼
        //2--其他情况不可以自动吃鱼
        public byte btEatFishKindMin;
        public byte btEatFishKindMax;
    };

    public struct CMD_S_LYFB_EndShootNotify
    {
        public byte btChairID;
        public int iFishScore;
        public byte btCurRate;
    }

    public struct CMD_S_NotifyFishInvalid
    {
        public uint unFishID;
    };

    public struct CMD_S_PaiGuEndNtf
    {
        /// <summary>
        /// Chair IDs are ints in the PaiGu notices, but single bytes everywhere else in this
        /// namespace.
        /// </summary>
        public int nChairID;
        public int nFinalScore;
        public int nExtraScore;
    }

    public struct CMD_S_PaiGuNtf
    {
        public int nChairID;
        public int nFinalScore;
    }

    internal struct CMD_S_PartBombKilledList
    {
        public byte btChairID;
        public ushort dwBulletID;
        public byte btFishKind;
        public uint dwBombFishID;
        public int iFishScore;
        public short nCaptureNetX;
        public short nCaptureNetY;
        public byte byCannonLevelIndex;
        public byte btPropMark;
        public short nListCount;
    }

    internal struct CMD_S_RobotShoot
    {
        public byte btRobotChairID;
        public short fAngle;
        public byte btCannonLevelIndex;
        public ushort dwBulletID;

        public byte btProcUserChairID;
        /// <summary>
        /// btCurCannonType follows btProcUserChairID, a byte that CMD_S_RobotShoot in Game_40000112
        /// does not have.
        /// </summary>
        public byte btCurCannonType;          // 当前炮类型
    }

    public struct CMD_S_SDLS_CaptureFishNotify
    {
        public byte btChairID;				// 寻发鱼遇到闪电的渔船
        public uint dwFishID;				// 寻发鱼的ID
        public byte btIsEnd;			    // 中雷
        public int iFishScore;			// 寻发鱼的分数
    }

    public struct CMD_S_SPECIAL_BossFishTrace
    {
        public byte btFishKind;      // 鱼的类型 35-52
        public byte FishKindGroup1;  // 鱼的类型
        public uint dwFishID;         // 鱼的唯一标识
        public int iBaseMul;      // 这条鱼的倍率
        public byte btEndCannonIndex;//被攻击结束的档位
        public short nInitCount;
    };

    public struct CMD_S_UserShoot
    {
        public byte wChairID;				// 发射子弹的玩家
        public short fAngle;						// 发射角度
        public byte byCannonLevelIndex;	// 炮等级
        public ushort dwBulletID;			// 发射子弹的ID
        public byte btCurCannonType;			// 炮类型
    };

    public struct CMD_S_ZTP_EndShootNotify
    {
        public byte btChairID;
    }

    /// <summary>
    /// Its fields match CMD_S_HitLhzdxFish in the same order up to btPropMark; CMD_S_HitLhzdxFish
    /// then adds nBombCount.
    /// </summary>
    public struct CommomFishKill
    {
        public byte btChairID;				// 击中鱼的椅子ID
        public ushort usBulletID;			// 击中鱼所属的子弹ID
        public uint dwFishID;				// 击中鱼的ID

        public byte btFishKind;				// 击中鱼的种类
        public int iFishScore;			// 击中鱼的分数
        public short nCaptureNetX;
        public short nCaptureNetY;

        public byte btCannonLevelIndex;		//用户炮当前档位
        public byte btPropMark;				//捕获时是否加倍
    }

    public enum GameState_40000118
    {
         /// <summary>
         /// default(GameState_40000118) is GameState_FishQun (0), not GameState_Init (4).
         /// </summary>
         GameState_FishQun = 0,
         GameState_FishZhen = 1,
         GameState_FishCompetition = 2,
         GameState_Jiesuan  = 3,
         GameState_Init = 4,
         GameState_Boss = 5		// BOSS模式
    }

    public struct One_AwardCompetition
    {
        public int rank;
        public int userID;
        public int returnBeas;
        public int award;
    }

    public struct stDlxChildTracePoint
    {
        public byte btFishKind;
        public uint dwFishID;
        public byte btBelongCount;

        public Game_Fish.FishTracePoint tracePointInfo;
    }

    public struct stLhzdxZhenItem
    {
        /// <summary>
        /// All three arrays hold 40 slots (40 * 1 is 40), so one index addresses the matching entry
        /// in each.
        /// </summary>
        [MyType(MyType.BufferType.eType_ArrayCustom, 40 * 1)]
        public byte[] btArrFishKind;

        [MyType(MyType.BufferType.eType_ArrayCustom, 40)]
        public uint[] dwArrFishID;

        [MyType(MyType.BufferType.eType_ArrayCustom, 40 * 1)]
        public byte[] btKilledByBomb;
    }
}
