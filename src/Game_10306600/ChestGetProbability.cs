/*
 * One chest reward entry: a prop id, an action attribute, a probability value and a 21-byte name
 * buffer, which only the constructor allocates.
 */
namespace Game_10306600
{
	public struct ChestGetProbability
	{
		/// int
		public int PropID;
		/// int
		public int ActionAttribute;
		/// int
		public int Piobability;
		/// byte[21]
		[MyType(21)]
        public byte[] PropName;
        public ChestGetProbability(int a) : this()
        {
            PropName = new byte[21];
        }
	}
}
