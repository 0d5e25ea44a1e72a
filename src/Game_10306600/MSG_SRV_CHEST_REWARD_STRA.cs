/*
 * Server message listing chest rewards for a game and room level: a total count and up to ten
 * ChestGetProbability entries.
 */
namespace Game_10306600
{
	public struct MSG_SRV_CHEST_REWARD_STRA
	{
		/// int
		public int iGameID;
		/// int
		public int iRoomLevel;
		/// int
		public int iTotalNum;
		/// ChestGetProbability[10]
		[MyType(10)]
        public ChestGetProbability[] RewardChest ;
        public MSG_SRV_CHEST_REWARD_STRA(int a) : this()
        {
            RewardChest = new ChestGetProbability[10];
            // Each slot is built through its own constructor so that every PropName buffer exists;
            // a plain array of these structs would leave them null.
            for (int i = 0; i < 10; ++i)
            {
                RewardChest[i] = new ChestGetProbability(0);
            }
        }
	}
}
