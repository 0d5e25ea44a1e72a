/*
 * Wraps a fixed three-byte buffer, which the constructor allocates and zeroes.
 */
using System;
namespace Game_10306600
{
	public struct BYTE_3
	{
		[MyType(sizeof(byte) * 3)]
		public byte[] data;

		public BYTE_3(int a)
		{
			data = new byte[(sizeof(byte) * 3)];
			Array.Clear(data, 0, data.Length);
		}
	}
}
