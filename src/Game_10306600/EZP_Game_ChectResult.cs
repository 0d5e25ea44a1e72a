/*
 * Betting snapshot for a turn: totals and limits, the player's three cards, whose turn it is,
 * whether the bet was a call, the seats eligible for comparison, and the player's coins.
 */
namespace Game_10306600
{
	public struct EZP_Game_ChectResult
	{
		public int iAllXiaZhuNum;     //所有的下注个数	
		public int iMaxXiaZhu;          //最大下注额度	
		public int iCanXiaZhu;  //当前玩家可下注的金额	
		public int byCompareDesktion; //本局比牌的开始位置.	
		[MyType(3)]
		public byte[] byCard;//手中牌	
		public int iCardCount;//有的手中牌	
		public byte bIsTeShuDiu;  //特殊底	
		public int iCountXiaZhuNum; //玩家所有下注个数.	
		public int iShengBoBoNum;//剩下个数	
		public int byCurDesktion;//谁的回合	
		public int iXiaZhuNum;// 下注个数	
		public int iFlag;//是否是跟注 0:非跟注 1：跟注 3：扣除个数时有用	
		/// <summary>
		/// Five seat entries allocated by the constructor; iBiPaiCount holds the number of
		/// comparison targets.
		/// </summary>
		[MyType(5)]
		public int[] iBiPaiStation;		//比牌的对象
		public int iBiPaiCount;                //比牌对象个数
		public int iPlayerJinBiNum;//玩家金币数	
		public int iMaxNotes;//当前能押的最大注	
		public int iNotes;	//当前需要下的注

		public int iUserNoteIndex;
		public EZP_Game_ChectResult(int a) : this()
		{
			byCard = new byte[3];
			iBiPaiStation = new int[5];
		}
	};
}
