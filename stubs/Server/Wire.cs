// Stand-in for the game's servers: big-endian reading and writing of message bodies, in the field order of the client's Encode/Decode.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Server
{
	/// Reads a request body in the order the client's Encode writes it.
	public sealed class Reader
	{
		readonly byte[] buf;
		int pos;

		public Reader(byte[] buf, int start) { this.buf = buf; pos = start; }

		public int Position { get { return pos; } }
		public byte Byte() { return buf[pos++]; }
		public short Short() { short v = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(buf, pos)); pos += 2; return v; }
		public ushort UShort() { return (ushort)Short(); }
		public int Int() { int v = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(buf, pos)); pos += 4; return v; }
		public uint UInt() { return (uint)Int(); }
		public long Long() { long v = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(buf, pos)); pos += 8; return v; }
		public byte[] Bytes(int n) { byte[] b = new byte[n]; Array.Copy(buf, pos, b, 0, Math.Min(n, buf.Length - pos)); pos += n; return b; }
		/// A fixed text field of n bytes, cut at the first zero.
		public string Text(int n) { return CommonManager.ByteArrayToStringNoEmpty(Bytes(n)); }
		/// The rest of the body.
		public byte[] Rest() { return Bytes(buf.Length - pos); }
	}

	/// Writes a reply body in the order the client's Decode reads it.
	public sealed class Writer
	{
		readonly List<byte> buf = new List<byte>();

		public Writer Byte(int v) { buf.Add((byte)v); return this; }
		public Writer Short(int v) { buf.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)v))); return this; }
		public Writer Int(long v) { buf.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)v))); return this; }
		public Writer Long(long v) { buf.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(v))); return this; }
		public Writer Bytes(byte[] b) { buf.AddRange(b); return this; }
		/// A fixed text field of n bytes (UTF-8, zero padded).
		public Writer Text(string s, int n)
		{
			byte[] b = new byte[n];
			byte[] t = Encoding.UTF8.GetBytes(s ?? "");
			Array.Copy(t, b, Math.Min(t.Length, n));
			return Bytes(b);
		}
		public int Length { get { return buf.Count; } }
		public byte[] ToArray() { return buf.ToArray(); }
	}
}
