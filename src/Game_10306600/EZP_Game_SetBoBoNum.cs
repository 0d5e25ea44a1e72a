/*
 * Names the next player to act and sets that turn's bobo count.
 */
namespace Game_10306600
{
	public struct EZP_Game_SetBoBoNum
	{
		public byte byPlayer; //确定下个玩家是谁.	
		public int iBoBoNum; //波波个数	

		public EZP_Game_SetBoBoNum(int a) : this()
		{
		}
	};
}
