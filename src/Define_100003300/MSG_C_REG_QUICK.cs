/*
 * Quick-registration request: fixed-length byte buffers followed by two ints, with MyType and
 * SizeConst giving the same length for each array.
 */
namespace Define_100003300
{
    using System.Runtime.InteropServices;

    public struct MSG_C_REG_QUICK
    {
        public byte bBoy;
        [MyType(20), MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] szName;
        [MyType(20), MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] nickName;
        [MyType(50), MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] szMD5Pass;
        [MyType(128), MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] szToken;
        public int iAreaID;
        public int iWBFlag;

        /// <summary>
        /// The int is not read. The constructor exists to allocate each array at its declared
        /// length; default(MSG_C_REG_QUICK) leaves the arrays null.
        /// </summary>
        public MSG_C_REG_QUICK(int a) : this()
        {
            szName = new byte[20];
            nickName = new byte[20];
            szMD5Pass = new byte[50];
            szToken = new byte[128];
        }
    }
}
