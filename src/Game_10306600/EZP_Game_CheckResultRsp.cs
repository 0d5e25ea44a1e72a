/*
 * Tells a player which actions are open (raise, open cards, look at cards), which seat is acting
 * now and which acts next, plus bobo count, bet limits, stake amounts, game state and show-card
 * status.
 */
namespace Game_10306600
{
	public struct EZP_Game_CheckResultRsp
	{
		public byte bIsCanJia   ;//是否允许加注 TRUE:允许 FALSE:不允许
		public byte bIsCanOpenCard  ;//是否允许开牌 TRUE:允许 FALSE:不允许
		public byte bIsCanLookCard  ;//是否允许看牌 TRUE:允许 FALSE:不允许	
		public byte bFlag    ;//是否是暗注回来 1:是暗注引起 0:为 FALSE
		public int byCurDesktion	;//本轮的玩家	
		public int byNextDesktion  ;//下一玩家坐标	
		
		public int iBoBoNum     ;//波波数
		public int iFlag    ;//标志
		public int iMaxXiaZhu;//最大下注额
		public int iCanXiaZhu;//最小下注额	
		public byte bIsFirstXiaZhu;//是否是第一次下注	
		/// <summary>
		/// One entry per seat for five seats, each TRUE or FALSE for whether this player may
		/// compare cards against that seat. Only the constructor allocates it.
		/// </summary>
		[MyType(5)]
		public int[] iBiPaiStation;//用TRUE和FALSE标志是否能和哪些玩家比
		public int iBiPaiCount  ;//用TRUE和FALSE标志是否能和哪些玩家比

		public int iKaiPaiType;//开牌类型0:手动开牌	1:系统开牌	
		public int iMaxNotes;  //最大能押注多少
		public int iNotes;		//当前押了多少
		public int iState;//游戏状态
		public byte bIsMing;	//是否是明牌状态
		/// <summary>
		/// The argument is ignored; this() zeroes every field before iBiPaiStation is allocated.
		/// </summary>
		public EZP_Game_CheckResultRsp(int a) : this()
		{
			iBiPaiStation = new int[5];
		}
	};

}
