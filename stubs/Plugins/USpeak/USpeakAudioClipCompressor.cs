// Replaces USpeak's core: USpeakAudioClipCompressor packs a clip's samples (band rate, 16-bit PCM via ICodec, Deflate) and unpacks them into a clip.
using System;
using System.IO;
using System.IO.Compression;
using MoPhoGames.USpeak.Codec;
using UnityEngine;

namespace MoPhoGames.USpeak.Core
{
	/// <summary>Sample rate of the packed voice: 8, 16 or 32 kHz.</summary>
	public enum BandMode { Narrow, Wide, UltraWide }

	public static class USpeakAudioClipCompressor
	{
		static readonly ICodec codec = new PcmCodec();

		/// <summary>
		/// Layout: frame count, rate, channels (each a little-endian int), then the codec's bytes deflated. The
		/// deflate stream ends itself, so zero bytes after it (a larger receive buffer) do no harm.
		/// </summary>
		public static byte[] CompressAudioClip(AudioClip clip, out int samples, BandMode mode, float gain)
		{
			int channels = clip.channels;
			float[] data = new float[clip.samples * channels];
			clip.GetData(data, 0);
			int rate = Rate(mode);
			samples = (int)((long)clip.samples * rate / clip.frequency);
			short[] pcm = new short[samples * channels];
			for (int i = 0; i < samples; i++)
			{
				float pos = (float)i * clip.frequency / rate;
				int a = (int)pos, b = Math.Min(a + 1, clip.samples - 1);
				for (int c = 0; c < channels; c++)
				{
					float v = Mathf.Lerp(data[a * channels + c], data[b * channels + c], pos - a) * gain;
					pcm[i * channels + c] = (short)(Mathf.Clamp(v, -1f, 1f) * short.MaxValue);
				}
			}
			MemoryStream output = new MemoryStream();
			BinaryWriter head = new BinaryWriter(output);
			head.Write(samples);
			head.Write(rate);
			head.Write(channels);
			using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
			{
				byte[] encoded = codec.Encode(pcm);
				deflate.Write(encoded, 0, encoded.Length);
			}
			return output.ToArray();
		}

		/// <summary>Rate and channels come from the packed bytes; samples, channels and mode are USpeak's parameters.</summary>
		public static AudioClip DecompressAudioClip(byte[] data, int samples, int channels, bool threeD, BandMode mode, float gain)
		{
			MemoryStream input = new MemoryStream(data);
			BinaryReader head = new BinaryReader(input);
			int frames = head.ReadInt32();
			int rate = head.ReadInt32();
			int packedChannels = head.ReadInt32();
			byte[] encoded = new byte[frames * packedChannels * 2];
			using (DeflateStream inflate = new DeflateStream(input, CompressionMode.Decompress))
				inflate.ReadExactly(encoded, 0, encoded.Length);
			short[] pcm = codec.Decode(encoded);
			float[] floats = new float[pcm.Length];
			for (int i = 0; i < pcm.Length; i++)
				floats[i] = Mathf.Clamp(pcm[i] / (float)short.MaxValue * gain, -1f, 1f);
			AudioClip clip = AudioClip.Create("USpeak", frames, packedChannels, rate, threeD, false);
			clip.SetData(floats, 0);
			return clip;
		}

		static int Rate(BandMode mode)
		{
			return mode == BandMode.Narrow ? 8000 : mode == BandMode.Wide ? 16000 : 32000;
		}
	}
}
