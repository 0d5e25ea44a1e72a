namespace Game_12205500
{
	/// <summary>
	/// 游戏状态定义
	/// </summary>
	public enum GameState : byte
	{ 
		STATE_WAIT_START = 0,																	//等待开始
		STATE_BET = 1,																										//下注阶段
		STATE_OPEN_PRIZE = 2,																						//开奖阶段
		STATE_ACCONT = 3,																									//结算阶段
		STATE_FREE = 4,																										//游戏空闲状态
		STATE_WAITING = 5,																								//等待
		/// <summary>
		/// Backed by byte, so 0xFF is the largest value the state byte can carry.
		/// </summary>
		Max = 0xFF
	}

	/// <summary>
	/// 网络通知类型
	/// </summary>
	public enum EventNetwork : uint
	{
		Min = 0,
		Test = Min + 1,
		Max = 1000
	}

	/// <summary>
	/// 界面事件类型
	/// </summary>
	public enum EventClient : uint
	{ 
		/// <summary>
		/// Starts at 1001, right after EventNetwork.Max, so the two ranges do not overlap.
		/// </summary>
		Min = (uint)EventNetwork.Max + 1,
		Test = Min + 1,
		Max = 10000
	}

	/// <summary>
	/// 界面消息类型
	/// </summary>
	public enum MessageTypeClient_12205500 : uint
	{
		/// <summary>
		/// Starts at 10001; Max is also 10000, which is below Min, so Max is not an upper bound of
		/// this range.
		/// </summary>
		Min = (uint)EventClient.Max + 1,
		GameQuit = Min + 1,										// 退出游戏
		Bank = Min + 2,															// 银行
		Auto = Min + 3,													// 自动下注
		Switch = Min + 4,														// 金币筹码切换
		Continue = Min + 5,											// 续投
		Bet = Min + 6,													// 下注
		Clean = Min + 7,															// 清除
		MusicBg  = Min + 8,										// 背景音乐
		MusicEffect = Min + 9,					// 游戏音效
		Max				= 10000
	}
	public enum WXHH_CommonVar
	{
		NOTE_AREA_COUNT = 5,													// 可以下注的区域
		HISTORY_RECORD_COUNT = 100,													// 历史记录信息
		NOTE_MONEY_COUNT = 5,																					// 下注分值种类个数
		PLAY_COUNT = 8,													// 游戏人数
	}

	/// <summary>
	/// Max is 5, the number of areos 0 to 4; message arrays are sized from it.
	/// </summary>
	public enum WXHH_WIN_TYPE
	{
		WIN_DIAMONDS = 0,																		// 方块赢
		WIN_CLUBS = 1,																			// 梅花赢
		WIN_HEARTS = 2,												// 红桃晕
		WIN_SPADES = 3,																				// 黑桃赢
		WIN_KINGS = 4,																		// 国王赢
		Max=5
	}
}
