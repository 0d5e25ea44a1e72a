/*
 * Wraps a ten-byte buffer that the constructor allocates; the int argument is ignored.
 */
namespace Game_10306600
{
	public struct CHAR_10
	{
		[MyType(sizeof(byte) * 10)]
		public byte []data;

		public CHAR_10(int a)
		{
			data = new byte[(sizeof(byte) * 10)];
		}
	}
}
