/*
 * Deal message for one seat: its position, up to three cards, the card count and a task index.
 */
namespace Game_10306600
{
	public struct SendCardStruct
	{
		public byte bDeskStation ;				//位置
		[MyType(3)]
		public	byte []bCard;				    //牌张
		public int iCardCount;			//牌数
		public int nTaskIndex;

		public SendCardStruct(int a) : this()
		{
			bCard = new byte[3 ];
		}

	};
}
