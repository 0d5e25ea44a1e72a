/*
 * Declares the 16-byte encryption header, whose int constructor sets the magic constant, a zero
 * length and an 8-byte zeroed field.
 */
namespace Define_100003300
{
    using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Sequential)]
	public struct EncryptHead //加密头
	{
		public uint dwMagic;//头标志
		public int dwEncryptMsgLen;
		[MyType(8), MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
		public byte[] szEncryptPw2;
		public EncryptHead(int a)
		{
			this.dwMagic = DataParse.ENCRYPT_MAGIC;
			this.dwEncryptMsgLen = 0;
			this.szEncryptPw2 = new byte[8];
		}
	}
}
