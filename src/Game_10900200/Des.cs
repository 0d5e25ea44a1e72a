/*
 * Holds two uint tables per context, 32 entries each in des_context and 96 each in des3_context; a
 * default-constructed struct leaves both arrays null.
 */
namespace Game_10900200
{
	public struct des_context
	{
		public uint[] esk ;
		public uint[] dsk ;
		public des_context(int a)
		{
			esk = new uint[32];
			dsk = new uint[32];
		}
	}

	public struct des3_context
	{
		public uint[] esk ;
		public uint[] dsk ;
		public des3_context(int a)
		{
			esk = new uint[32*3];
			dsk = new uint[32*3];
		}
	}
}
