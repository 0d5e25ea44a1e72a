/*
 * Declares two structs, each holding an esk and a dsk uint array of 32 or 96 entries.
 */
namespace Game_11301800
{
	public struct des_context { public uint[] esk, dsk; public des_context(int a){esk=new uint[32]; dsk=new uint[32];} };
	public struct des3_context { public uint[] esk, dsk; public des3_context(int a){esk=new uint[96]; dsk=new uint[96];} };
}
