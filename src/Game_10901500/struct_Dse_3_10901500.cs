/*
 * Each context holds two uint arrays that its constructor allocates: 32 entries each in
 * des_context and 96 each in des3_context.
 */
namespace Game_10901500 {
	public struct des_context
	{
		public uint[] esk;
		public uint[] dsk;
		public des_context(int a){
			esk = new uint[32];
			dsk = new uint[32];

		}
	}

	public struct des3_context
	{
		public uint[] esk;
		public uint[] dsk;
		public des3_context(int a){
			esk = new uint[96];
			dsk = new uint[96];
		}
	}
}
