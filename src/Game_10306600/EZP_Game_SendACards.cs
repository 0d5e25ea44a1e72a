/*
 * Deal message: the seat that receives cards first, a five-byte card buffer and the round number.
 */
namespace Game_10306600
{
	public struct EZP_Game_SendACards
	{
		public byte byFirstSendPos;// 首家发牌位置
		[MyType(5)]
		public byte[] byCard;
		public int iTurnTimes;     //轮数	

		public EZP_Game_SendACards(int a) : this()
		{
			byCard = new byte[5];
		}
	};
}
