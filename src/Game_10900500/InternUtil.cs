/*
 * Structs holding paired uint arrays esk and dsk, 32 entries each in des_context and 96 in
 * des3_context; only the int constructor allocates them.
 */
using ICSharpCode.SharpZipLib.GZip;
using UnityEngine;

namespace  Game_10900500
{
    public struct des_context
    {
        public uint[] esk;
        public uint[] dsk;
        public des_context(int a)
        {
            esk = new uint[32];
            dsk = new uint[32];
        }
    }

    public struct des3_context
    {
        public uint[] esk;
        public uint[] dsk;
        public des3_context(int a)
        {
            esk = new uint[96];
            dsk = new uint[96];
        }
    }
}
