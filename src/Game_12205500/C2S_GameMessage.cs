/*
 * Holds the client requests for repeating earlier bets and for leaving the game.
 */
namespace Game_12205500
{
	//玩家续投下注
	public struct CMD_C_Player_Continue_Bet
	{
		public int nDeskStation;
		public int nUserID;
		[MyType(25)]
		public int[] nBetData;
	};

	//玩家退出
	public struct CMD_C_Player_Exit
	{
		public int nDeskStation;
		public int nUserID;
	};
}
