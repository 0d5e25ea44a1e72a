/*
 * Counters for five seats, sent when card comparison begins: bobo counts, this round's bets and
 * each player's total bets.
 */
namespace Game_10306600
{
	public struct EZP_Game_Begin_CompareCard
	{
		[MyType(5)]
		public int[] llBoBoNum;//波波个数
		[MyType(5)]
		public int[] llOneTurnNum;//当前轮的下注个数
		[MyType(5)]
		public int[] llXiaZhuNum;//玩家总下注个数

		/// <summary>
		/// Ignores its argument and allocates all three five-element arrays, which stay null under
		/// default construction.
		/// </summary>
		public EZP_Game_Begin_CompareCard(int a)
		{
			llBoBoNum = new int[5];
			llOneTurnNum = new int[5];
			llXiaZhuNum = new int[5];
		}
	}
}
