/*
 * Holds the ids and payloads for a line-based game with a main play, a gamble side game (big/small
 * or two-colour) and a bonus round. ASS_GAME_MAIN (180) is the main id for client sends. Server
 * messages use sub ids 50–58 plus scene id 2, and client commands use 151–159. Per the id
 * comments, a play leads to a score result. From there, either into-gamble leads to gamble results
 * and then a gamble finish, or into-bonus leads to bonus results and then a bonus finish. Money
 * fields are Int64, while bets and wins are Int32.
 */
using System;

namespace Game_12300100
{
	#region 服务器数据结构
	/// <summary>
	/// 服务器数据结构
	/// </summary>
	public enum ASS_GAME_TYPE
	{
		/// <summary>
		/// 180 is also the value of IPC_MAIN_GAMEMASSAGE in Game_12200100.MAIN_MSG_TYPE.
		/// </summary>
		ASS_GAME_MAIN = 180,                       //游戏消息主ID（客户端发送）
		SUB_S_GAME_SCENE = 2,                      //场景消息	         
		CMD_S_PLAYERINFO_UPDATE = 50,              //角色信息
		CMD_S_PLAYGAME_RESULT = 51,                //玩家游戏结果
		CMD_S_GAMESCORE_RESULT = 52,                //游戏分结果，同步金额和玩家当前金额
		CMD_S_INTO_GAMBLE = 53,                    //进入危险（小玛利）
		CMD_S_GAMBLE_RESULT = 54,                  //危险游戏结算
		CMD_S_GAMBLE_FINISH = 55,                  //危险游戏结束
		CMD_S_INTO_BONUS = 56,                     //进入奖池（大玛利）
		CMD_S_BONUS_RESULT = 57,                   //奖池游戏结算
		CMD_S_BONUS_FINISH = 58,                   //奖池游戏结束

		/// <summary>
		/// Both 151 and 159 are described as the start click, but they are distinct ids, so a
		/// handler keyed on one does not see the other.
		/// </summary>
		CMD_C_PLAYER_PLAYGAME = 151,               //玩家点击开始
		CMD_C_PLAYGAME_GETSCORE = 152,             //玩家点击取分
		CMD_C_INTO_GAMBLE = 153,                   //玩家进入危险
		CMD_C_PLAY_GAMBLE = 154,                   //危险开始按键
		CMD_C_INTO_BONUS = 155,                    //玩家进入奖池
		CMD_C_BONUS_PLAY = 156,                    //奖池开始按键
		CMD_C_BONUS_FINISH = 157,                  //奖池游戏结束
		CMD_C_EXIT_GAME = 158,                     //玩家进入后台退出游戏
		CMD_C_PLAYER_PLAYGAME_NEW = 159            //玩家点击开始

	};
	/// <summary>
	/// 玩家点击开始
	/// </summary>
	public struct CMD_C_Player_PlayGame
	{
		public Int32 nDeskStation;                                                                         //桌子位置
		public Int32 nLineCount;                                                                             //线数
		public Int32 nPlayerBet;                                                                          //下注值
	};

	/// <summary>
	/// 玩家退出游戏
	/// </summary>
	public struct CMD_C_Exit_Game
	{
	    /// <summary>
	    /// Unlike CMD_C_Player_Exit in Game_12205500, the user id comes before the desk station
	    /// here, so the two exit messages are not interchangeable byte for byte.
	    /// </summary>
	    public Int32 nUSerID;
        public Int32 nDeskStation;                                                                         //桌子位置
	};

	/// <summary>
	/// 进入危险
	/// </summary>
	public struct CMD_C_Into_Gamble
	{
		public Int32 nDeskStation;                                                                          //桌子位置
		/// <summary>
		/// byGambleType picks the game whose choices CMD_C_Play_Gamble.byPlayerChoose then encodes.
		/// The same choice value reads by game: in game 1 (two colours) a choice of 1 means red,
		/// and in game 0 (big/small) it means big.
		/// </summary>
		public byte byGambleType;                                                                         //危险类别（0猜大小 / 1双色游戏【黑、红】）
	};

	/// <summary>
	/// 玩家猜对游戏
	/// </summary>
	public struct CMD_C_Play_Gamble
	{
		public Int32 nDeskStation;                                                                         //桌子位置
		public byte byPlayerChoose;                                                                        //玩家选择（0黑/小1红/大）
	};


	/// <summary>
	/// 危险游戏结算
	/// </summary>
	public struct CMD_S_Gamble_Result
	{
		public Int32 nDeskStation;                                                                         //桌子位置
		/// <summary>
		/// nPlayerMoney is 64-bit while the bet and both multipliers are 32-bit, so arithmetic that
		/// mixes them should widen to Int64 first.
		/// </summary>
		public Int64 nPlayerMoney;                                                                         //玩家当前总分
		public Int32 nPlayerBet;                                                                           //玩家当前玩家下注金额
		public Int32 nBaseTimes;																			//玩家当前累计倍数
		public Int32 nAddtionalTimes;																		//玩家当前奖励倍数
		public byte byGambleType;																			//危险类对类型
		public Int32 nPoint1;																				//第一张牌的点数（0~3 红桃黑桃梅花方块）
		public Int32 nPoint2;																				//第二张牌的点数
		public byte byResultType;																			//服务器发牌最后剩余的一张牌的颜色类型
		public byte byPlayerChooseType;																	//玩家选择颜色类型
		/// <summary>
		/// byHistory keeps 12 one-byte entries, and the field comment lists the four big/small
		/// pairings as the recorded kinds.
		/// </summary>
		[MyType(12)]
		public byte[] byHistory;                //历史记录BIG_BIG;BIG_SMALL;SMALL_SMALL;SMALL_BIG 
	};

	/// <summary>
	/// 进入奖池
	/// </summary>
	public struct CMD_S_Into_Bonus
	{
		public Int32 nDeskStation;                                                                         //桌子位置
		public Int64 nPlayerMoney;                                                                         //玩家当前金额
		public Int32 nPlayerMainGameWin;                                                                   //玩家主游戏赢得总分
		public Int32 nPlayerTotalBet;                                                                      //玩家主游戏总下注分
		public Int32 nCurrentPosition;                                                                      //当前位置下标
		public Int32 nTotalCount;                                                                          //总局数
		public Int32 nRemianCount;                                                                         //剩余局数
		/// <summary>
		/// nItemMultiply has 8 slots, byPositionItem 24 and nSameIconMultiply 3. nCurrentPosition
		/// is described as a position index over these 24 initial items, so it stays within 0..23
		/// when it indexes byPositionItem.
		/// </summary>
		[MyType(8)]
		public Int32[] nItemMultiply;                                                                      // 转动结果位置物体倍数
		[MyType(24)]
		public byte[] byPositionItem;                                                                             //每个位置的初始物体类型
		[MyType(3)]
		public Int32[] nSameIconMultiply;                                                                  // 相同条数对应倍数
	};

	/// <summary>
	/// 奖池游戏结算
	/// </summary>
	public struct CMD_S_Bonus_Result
	{
		public Int32 nDeskStation;                                                                         //桌子位置
		public Int64 nPlayerMoney;                                                                             //玩家当前金额
		public Int32 nPlayerBonusTotalWin;                                                                 //玩家奖池总盈利
		public Int32 nPlayerTotalBet;                                                                      //玩家奖池总下注分
		/// <summary>
		/// nOldPosition is where the previous round ended, so this round's move runs from
		/// nOldPosition to nNewPosition on the same board as CMD_S_Into_Bonus.nCurrentPosition.
		/// </summary>
		public Int32 nOldPosition;                                                                         //玩家上一轮结束位置
		public Int32 nNewPosition;                                                                         //最新位置索引
		public Int32 nTotalCount;                                                                          //总次数
		public Int32 nRemianCount;                                                                         //剩余局数
		/// <summary>
		/// byFourItemData has four bytes, one per possible item, matching the "at most 4" in its
		/// comment. nFourItemRate is the multiplier for that set.
		/// </summary>
		[MyType(4)]
		public byte[] byFourItemData;                                                                      //红灯笼转动结果数据（最多4个：0 61232 1 60004）
		public Int32 nBonusItemRate;                                                                       //当前位置物体倍数
		public Int32 nFourItemRate;                                                                        //4个物体倍数
	};

	/// <summary>
	/// 奖池游戏结束
	/// </summary>
	public struct CMD_S_Bonus_Finish
	{
		/// <summary>
		/// Both finish messages end with the line count and bet per line chosen at exit. This one
		/// also reports the bonus total win before the total bet.
		/// </summary>
		public Int32 nDeskStation;                                                                         //桌子位置
		public Int64 nPlayerMoney;                                                                         //玩家当前金额
		public Int32 nPlayerMainGameWin;                                                                   //玩家奖池游戏总分
		public Int32 nPlayerTotalBet;                                                                      //玩家奖池下注总分
		public Int32 nPlayerLineCount;                                                                     //奖池结束时选择线数
		public Int32 nPlayerBetPerLine;                                                                    //奖池结束时每条线下注值
	};


	/// <summary>
	/// 危险游戏结束
	/// </summary>
	public struct CMD_S_Gamble_Finish
	{
		/// <summary>
		/// This one has no separate win field, unlike CMD_S_Bonus_Finish, so the two finish structs
		/// differ in length and field offsets after nPlayerMoney.
		/// </summary>
		public Int32 nDeskStation;                                                                         //桌子位置
		public Int64 nPlayerMoney;                                                                              //玩家当前金额
		public Int32 nPlayerBet;                                                                           //玩家总下注分
		public Int32 nPlayerLineCount;                                                                     //危险游戏结束时选择线数
		public Int32 nPlayerBetPerLine;                                                                    //危险游戏结束时每条线下注值
	};

	/// <summary>
	/// 游戏分结果，同步金额和玩家当前金额
	/// </summary>
	public struct CMD_S_GameScore_Result
	{
		/// <summary>
		/// Along with the round result, this carries the player's bet bounds, nBetLimitMin and
		/// nBetLimitMax, as 32-bit values beside the 64-bit nPlayerMoney.
		/// </summary>
		public Int32 nDeskStation;                                                                         //桌子位置
		public Int32 nProfit;                                                                              //此次游戏盈利分
		public Int32 nGameScore;                                                                           //此次游戏得分（包含本金）
		public Int64 nPlayerMoney;                                                                         //玩家当前金额
		public Int32 nBetLimitMin;                                                                         //玩家最低下注额
		public Int32 nBetLimitMax;                                                                         //玩家最高下注额
	};
	#endregion
}
