// Stand-in for the game's chat server: TCP on 127.0.0.1 port 2100 (ChatController), frames of ChatMsg (60-byte head, magic 0x68689988).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Server
{
	public sealed class ChatServer : IDisposable
	{
		public const int Port = 2100;
		const int MsgLogin = 2301;

		readonly Server server;
		readonly TcpListener listener;
		readonly List<Socket> sockets = new List<Socket>();

		internal ChatServer(Server server)
		{
			this.server = server;
			listener = new TcpListener(IPAddress.Loopback, Port);
			listener.Start();
			Task.Run(Accept);
		}

		async Task Accept()
		{
			while (true)
			{
				Socket socket;
				try { socket = await listener.AcceptSocketAsync(); }
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { return; }
				lock (sockets) sockets.Add(socket);
				_ = Task.Run(() => Run(socket));
			}
		}

		async Task Run(Socket socket)
		{
			byte[] head = new byte[8];
			try
			{
				while (await Fill(socket, head, 0, 8))
				{
					int total = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 4));
					if (total < 60) break;
					byte[] frame = new byte[total];
					head.CopyTo(frame, 0);
					if (!await Fill(socket, frame, 8, total - 8)) break;
					ChatMsg msg = new ChatMsg();
					msg.Decode(frame);
					lock (server.Gate) Handle(socket, msg);
				}
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
			finally { lock (sockets) sockets.Remove(socket); socket.Close(); }
		}

		// A login (sent again every 10 s by the client) is answered with the same head: the client's chat heartbeat.
		void Handle(Socket socket, ChatMsg msg)
		{
			if (msg.m_unMsgID == MsgLogin)
			{
				msg.m_szMesage = null;
				msg.m_unTotalLen = msg.GetLength();
				socket.Send(msg.Encode());
			}
			else server.Log("chat: no handler for message " + msg.m_unMsgID);
		}

		static async Task<bool> Fill(Socket socket, byte[] buf, int at, int n)
		{
			while (n > 0)
			{
				int got = await socket.ReceiveAsync(new ArraySegment<byte>(buf, at, n), SocketFlags.None);
				if (got <= 0) return false;
				at += got; n -= got;
			}
			return true;
		}

		public void Dispose()
		{
			listener.Stop();
			lock (sockets) foreach (Socket s in sockets) { try { s.Close(); } catch (ObjectDisposedException) { } }
		}
	}
}
