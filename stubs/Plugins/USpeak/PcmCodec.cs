// Replaces USpeak's codecs with one plain ICodec: 16-bit samples as little-endian bytes.
using System;

namespace MoPhoGames.USpeak.Codec
{
	internal class PcmCodec : ICodec
	{
		public byte[] Encode(short[] data)
		{
			byte[] bytes = new byte[data.Length * 2];
			Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
			return bytes;
		}

		public short[] Decode(byte[] data)
		{
			short[] samples = new short[data.Length / 2];
			Buffer.BlockCopy(data, 0, samples, 0, samples.Length * 2);
			return samples;
		}
	}
}
