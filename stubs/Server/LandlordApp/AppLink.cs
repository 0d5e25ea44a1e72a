// Stand-in for the landlord app's servers (100003300): a TCP listener on a loopback address and its connections, framed as
// NetSocket_100003300 cuts them (a little-endian 24-byte NetMessageHead whose first field is the frame length, then the body).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Define_100003300;

namespace Server.LandlordApp
{
	/// One client connection of an app server.
	public sealed class AppLink
	{
		readonly Socket socket;
		readonly object sendGate = new object();
		/// The account logged in on this connection (null before login).
		public Account Account;

		internal AppLink(Socket socket) { this.socket = socket; }

		public void Send(int main, int assistant, byte[] body = null, int handleCode = 0)
		{
			body = body ?? new byte[0];
			NetMessageHead head = new NetMessageHead { dwMessageSize = (uint)(24 + body.Length), dwMainID = (uint)main, dwAssistantID = (uint)assistant, dwHandleCode = (uint)handleCode };
			byte[] frame = new byte[24 + body.Length];
			DataParse_100003300.StructToBytes(head).CopyTo(frame, 0);
			body.CopyTo(frame, 24);
			try { lock (sendGate) socket.Send(frame); }
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
		}

		public void Send<T>(int main, int assistant, T body, int handleCode = 0) where T : struct
		{
			Send(main, assistant, DataParse_100003300.StructToBytes(body), handleCode);
		}

		internal void Close() { try { socket.Close(); } catch (ObjectDisposedException) { } }

		internal async Task Run(AppListener server)
		{
			byte[] head = new byte[24];
			try
			{
				while (await Fill(head, 24))
				{
					NetMessageHead h = DataParse_100003300.BytesToStruct<NetMessageHead>(head);
					if (h.dwMessageSize < 24) break;
					byte[] body = new byte[h.dwMessageSize - 24];
					if (!await Fill(body, body.Length)) break;
					server.Dispatch(this, h, body);
				}
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
			finally { server.Gone(this); Close(); }
		}

		async Task<bool> Fill(byte[] buf, int n)
		{
			for (int at = 0; at < n; )
			{
				int got = await socket.ReceiveAsync(new ArraySegment<byte>(buf, at, n - at), SocketFlags.None);
				if (got <= 0) return false;
				at += got;
			}
			return true;
		}
	}

	/// One app server: handlers by (main id, assistant id); every answer runs under the server stand-in's lock.
	public sealed class AppListener : IDisposable
	{
		public delegate void Handler(AppLink link, NetMessageHead head, byte[] body);

		readonly TcpListener listener;
		readonly Server server;
		readonly string name;
		readonly Dictionary<long, Handler> handlers = new Dictionary<long, Handler>();
		readonly List<AppLink> links = new List<AppLink>();
		/// Runs when a client connects.
		public Action<AppLink> Connected;
		public readonly int Port;

		internal AppListener(Server server, string name, IPAddress address, int port)
		{
			this.server = server;
			this.name = name;
			listener = new TcpListener(address, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Task.Run(Accept);
		}

		public void On(int main, int assistant, Handler h) { handlers[(long)main << 32 | (uint)assistant] = h; }

		async Task Accept()
		{
			while (true)
			{
				Socket socket;
				try { socket = await listener.AcceptSocketAsync(); }
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { return; }
				socket.NoDelay = true;
				AppLink link = new AppLink(socket);
				lock (links) links.Add(link);
				if (Connected != null) lock (server.Gate) Connected(link);
				_ = Task.Run(() => link.Run(this));
			}
		}

		internal void Dispatch(AppLink link, NetMessageHead head, byte[] body)
		{
			Handler h;
			if (!handlers.TryGetValue((long)head.dwMainID << 32 | head.dwAssistantID, out h)) { server.Log(name + ": no handler for " + head.dwMainID + "," + head.dwAssistantID); return; }
			try { lock (server.Gate) h(link, head, body); }
			catch (Exception e) { server.Log(name + ": " + head.dwMainID + "," + head.dwAssistantID + ": " + e); }
		}

		internal void Gone(AppLink link) { lock (links) links.Remove(link); }

		public void Dispose()
		{
			listener.Stop();
			AppLink[] open;
			lock (links) open = links.ToArray();
			foreach (AppLink l in open) l.Close();
		}
	}
}
