/*
 * Records one card comparison: the challenger, the challenged player and the winner, each as a
 * seat byte.
 */
namespace Game_10306600
{
	public struct EZP_Game_BiPai
	{
		public byte byFirstPlayer;	//发起者
		public byte bySencondPlayer;//被发起者
		public byte byWinPlayer;    //胜利者

		public EZP_Game_BiPai(int a) : this()
		{
		}
	};
}
