/*
 * Bundles the game-start message, a private setCard field and a 15-byte user-card buffer; the
 * constructor allocates only that buffer.
 */
namespace Game_10306600
{
	public struct SendAllStructForRec
	{
		/// BeginUpgradeStruct
		public BeginUpgradeStruct beginMsg;
		/// EZP_Game_SetPi
		EZP_Game_SetPi setCard ;
		/// BYTE[15]
		[MyType(15)]
		public byte[] m_iUserCard;

        public SendAllStructForRec(int a) : this()
        {
            m_iUserCard = new byte[15];
        }

	}
}
