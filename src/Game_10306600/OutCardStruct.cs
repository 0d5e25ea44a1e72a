/*
 * Played-card message: a card count and a 45-byte card list that the constructor allocates.
 */
namespace Game_10306600
{
	public struct OutCardStruct
	{
		public int iCardCount;					//个数	
		[MyType(5 * 9)]
		public byte[] iCardList;				//牌数据	

		public OutCardStruct(int a) : this()
		{
			iCardList = new byte[5 * 9];
		}

	};
}
