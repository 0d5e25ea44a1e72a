/*
 * Storage structs for DES and triple-DES, each holding separate encrypt and decrypt word arrays.
 */
using System;
using System.Security.Cryptography;
namespace Game_10306600
{
    public struct des_context
    {
        public UInt32[] esk;
        public UInt32[] dsk;
        /// <summary>
        /// Only this constructor allocates the 32-word arrays; default construction leaves them
        /// null.
        /// </summary>
        public des_context( int a )
        {
            esk = new UInt32[32];
            dsk = new UInt32[32];
        }
    };
    public struct des3_context
    {
        public UInt32[] esk;
        public UInt32[] dsk;
        public des3_context( int a )
        {
            esk = new UInt32[96];
            dsk = new UInt32[96];
        }
    };
}
