/*
 * Card storage for three seats: one BYTE_45 buffer and one card count per seat.
 */
namespace Game_10306600
{
	public struct UserCardInfo
	{
		[MyType(3)]
		public BYTE_45[] Card;
		[MyType(3)]
		public byte[] CardNum;
		public UserCardInfo(int a)
		{
			Card = new BYTE_45[3];
			// Builds each BYTE_45 through its constructor, since the array alone holds only
			// default-valued structs.
			for (int i = 0; i < 3; ++i)
			{
				Card[i] = new BYTE_45(0);
			}
			CardNum = new byte[3];
		}
	};
}
