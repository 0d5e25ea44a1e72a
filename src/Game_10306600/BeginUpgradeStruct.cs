/*
 * Game-start settings: the dealer seat, play limits, skin and base stakes, a coin count for each
 * of five slots, the betting ceiling, the receiving player's own seat and the maximum number of
 * rounds.
 */
namespace Game_10306600
{
	public struct BeginUpgradeStruct
	{
		public byte byZhuang;	//庄的位置
		public byte iPlayLimit;
		public byte iBeenPlayGame;
		public int iSkin;
		public int iDizhu;
		[MyType(4 + 1)]
		public int[] iPlayerJinBiNum ;
		public int iDingZhu;
		public int iMaxXiaZhu ;//最大下注额 	
		public int nDeskStation;//自已的座位号
		public int iMaxTurnCount;//最大轮数	

		/// <summary>
		/// Has no access modifier, so this constructor is private. It allocates the five-slot coin
		/// array, and the chained this() zeroes every other field.
		/// </summary>
		BeginUpgradeStruct(int a) : this()
		{
			iPlayerJinBiNum  = new int[(4 + 1)];
		}
	};
}
