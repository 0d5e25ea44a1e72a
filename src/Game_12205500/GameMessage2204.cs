/*
 * Holds the message ids and payloads of a five-area betting game. These cover the free, bet,
 * open-prize and account state updates, the bet, clear-bet and continue-bet results, bet
 * broadcasts, lottery pool updates and the full scene snapshot. Per-area arrays are sized by
 * WXHH_WIN_TYPE.Max, which gives five slots indexed by the WIN_ members, so slot 0 is diamonds and
 * slot 4 is kings. None of these structs sets a StructLayout, so they keep C#'s default sequential
 * order, and changing field order changes the layout.
 */
using System;
using BYTE = System.Byte;

namespace Game_12205500
{
	#region 数据结构定义

	#region 服务器数据结构
	/// <summary>
	/// Server ids run from 51 to 60, plus scene id 2, and client ids from 151 to 154. Bet and
	/// clear-bet requests (151, 152) share their last digit with the result ids 51 and 52.
	/// Continue-bet breaks that pattern: it is 154 from the client and 60 from the server.
	/// </summary>
	public enum ASS_GAME_TYPE
	{
		SUB_S_GAME_SCENE = 2,                                    //场景消息
		CMD_S_PLAYER_BET_RESULT = 51,                            //玩家下注结果
		CMD_S_PLAYER_CLEAR_BET_RESULT = 52,                      //玩家清空下注结果
		CMD_S_PLAYER_BET_BROADCAST = 53,                         //玩家下注广播
		CMD_S_STATE_UPDATE_FREE = 54,                            //空闲状态信息  
		CMD_S_STATE_UPDATE_BET = 55,                             //下注状态信息
		CMD_S_STATE_UPDATE_OPENPRIZE = 56,                       //开奖状态信息
		CMD_S_STATE_UPDATE_ACCOUNT = 57,                         //结算状态信息
		CMD_S_LOTTERY_POOL_UPDATE = 58,                          //彩金池更新
		CMD_S_PLAYER_WIN_LOTTERY = 59,                           //玩家赢得彩金

		CMD_S_PLAYER_CONTINUE_BET = 60,                          //玩家续投下注

		CMD_C_PLAYER_BET = 151,                                  //玩家下注
		CMD_C_PLAYER_CLEAR_BET = 152,                            //玩家清空下注
		CMD_C_PLAYER_EXIT = 153,                                 //玩家退出
		CMD_C_PLAYER_CONTINUE_BET = 154                          //玩家续投下注

	};
	#endregion

	#region 服务器命令结构体

	//空闲状态信息
	public struct CMD_S_State_Update_Free
	{
		/// <summary>
		/// byState is a byte and GameState is byte-backed, so (GameState)byState maps it with no
		/// range loss. The same holds in the other state updates.
		/// </summary>
		public byte byState;
		public int nTime;
	};

	//下注状态信息
	public struct CMD_S_State_Update_Bet
	{
		public byte byState;
		public int nTime;
		public int nGameStageCount;
		public int nGameCount;
	}

	/// 开奖状态信息
	public struct CMD_S_State_Update_OpenPrize
	{
		public byte byState;
		public int nTime;
		public byte byResultCard;
		public int nResultIndex;
		/// <summary>
		/// nAreaWinCount has one slot per WXHH_WIN_TYPE member, five in all, because
		/// WXHH_WIN_TYPE.Max is 5.
		/// </summary>
		[MyType( (int) WXHH_WIN_TYPE.Max )]
		public Int32[] nAreaWinCount;
	}
	
	//结算状态信息
	public struct CMD_S_State_Update_Account
	{
		public byte byState;
		public int nTime;
		public int nPrizeIndex;
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64PlayerAreaBet;
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64PlayerAreaWin;
		public Int64 n64PlayerTotalWin;
		public Int64 n64PlayerMoney;
		/// <summary>
		/// Eight bytes give 64 bits, more than the eight players that WXHH_CommonVar.PLAY_COUNT
		/// names. Per the field comment, a bit of 1 means that player did not win.
		/// </summary>
		[MyType(8)]
		public byte[] bPlayerWin;			// (UL) 每个比特表示一个玩家本局的输赢情况 0表示赢(或和) 1表示未赢
	};


	//彩金池更新
	public struct CMD_S_Lottery_Pool_Update
	{
        public Int64 n64LotterySum;
	};

	//玩家赢得彩金
	public struct CMD_S_Player_Win_Lottery
	{
        public Int64 n64PlayerWinLotteryNum;
        public Int64 n64PlayerMoney;
	};

	//玩家下注
	public struct CMD_C_Player_Bet
	{
		public int nDeskStation;
		public int nAreaIndex;                                                                           //下注区域索引
        public int nBetMoneyIndex;                                                                       //下注金额索引
	};

	//玩家下注结果
	public struct CMD_S_Player_Bet_Result
	{
		public int nDeskStation;                                                                         //桌子位置
		public int nAreaIndex;                                                                           //下注区域索引
        public int nBetMoneyIndex;                                                                       //下注金额索引
		public int nErrorCode;                                                                           //错误码    
        /// <summary>
        /// n64AreaBetMax is a single cap for all areas, while the two arrays after it give per-area
        /// totals in WIN_ order.
        /// </summary>
        public Int64 n64AreaBetMax;                                                                      //下注区域最大值
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64PlayerAreaBet;                                                                 //玩家区域下注情况
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64AreaTotalBet;                                                                  //各个区域下注情况     
	};

	//玩家清空下注结果
	public struct CMD_S_Player_Clear_Bet_Result
	{
		public byte byResultCode;                                                                         //清空结果码
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64PlayerAreaBet;                                                                 //玩家区域下注情况
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64AreaTotalBet;                                                                  //各个区域下注情况     
	};

	//玩家下注广播
	public struct CMD_S_Player_Bet_Broadcast
	{
		public byte byOperateType;                                                                       //操作类型
		public int nAreaIndex;                                                                           //下注区域索引
		public int nBetMoneyIndex;                                                                       //下注金额索引
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64AreaTotalBet;                                                                  //各个区域下注情况     
	};

	//玩家清空奖励续投下注信息
	public struct CMD_S_Player_Continue_Bet
	{
		public Int32 nErrorCode;															// 错误码
																							// 0 续投成功
																							// 1 续投下注金额不足
																							// 2 续投金额已达到本局限制值
																							// 3 本局续投已达到玩家上局下注额(如玩家A上局xx1区域下注100，续投后xx1区域总下注200，达到上局下注2被)
																							// 4 游戏状态错误，续投失败
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64PlayerAreaBet;                                                                 //玩家区域下注情况
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64AreaTotalBet;                                                                  //各个区域下注情况
		/// <summary>
		/// Only slots 0 to 5 follow the described scheme for five areas. Slot 0 is the reset mode
		/// and area k is at slot k+1, so WIN_SPADES (3) is read from nBetData[4]. Slots 6 to 24
		/// fall outside that scheme. The client's CMD_C_Player_Continue_Bet uses the same 25-int
		/// size.
		/// </summary>
		[MyType(25)]
		public int[] nBetData;																// 客户端据此处理续投:
																							// value[0] 该局续投处理结果重置方式 [0:无操作(直接叠加数据) 1:重置场景筹码数据2:重置场景筹码和赢点数据]
																							// value[1+area] 对应area的续投下注值
	};
	#endregion

	#endregion

    #region 场景数据包

    public struct SUB_S_GAME_SCENE
    {
        public byte byState;             //游戏状态
        public byte byDeskStation;       //桌子座位号
        public Int64 n64PlayerMoney;        //玩家金额
        public byte bPlayerInThisGame;
        /// <summary>
        /// The history holds HISTORY_RECORD_COUNT entries, 100 bytes, one per past result.
        /// </summary>
        [MyType((int)WXHH_CommonVar.HISTORY_RECORD_COUNT)]
        public byte[] byGameResultRecords;  //开奖历史  

        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64AreaTotalBet;  //区域总下注
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64PlayerAreaBet;  //玩家区域下注
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public int[] nAreaOdds; //区域赔率
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public int[] nBetNum;                          //可下注次数
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public int[] nAreaWinCount;                 //区域获胜金额
        
        
        public Int64 nMax64AreaBet;       //每个区域最大限额

        public int nGameStageCount;     //局数
        public int nGameCount;          //当前执行局数
        /// <summary>
        /// nRemainTimeSec is the time left in the current state. The four stage lengths that follow
        /// describe the whole cycle of free, bet, open-prize and account.
        /// </summary>
        public int nRemainTimeSec;      //剩余时间（秒）
        public int nFreeTime;           //空闲时间
        public int nBetTime;            //下注时间
        public int nOpenPrizeTime;      //开奖时间
        public int nAccountTime;        //结算时间
        public Int64 n64LotterySum;         //彩金值
        public byte byResultCard;       //开奖结果
        public int nPrizeIndex;         //开奖标识
        [MyType((int)WXHH_WIN_TYPE.Max)]
        public Int64[] n64PlayerAreaWin;         //玩家每个区域当前赢得金额  
        public Int64 n64PlayerTotalWin;          //玩家当前总赢钱   


    };
    #endregion
}
