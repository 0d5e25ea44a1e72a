// Stand-in for the game's chat server: TCP port 2100 (ChatController) at the hall server's address, frames of ChatMsg (60-byte head, magic 0x68689988).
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
		const int MsgLogin = 2301, MsgChat = 2302, MsgChatBack = 2303;

		readonly Server server;
		readonly TcpListener listener;
		readonly List<Socket> sockets = new List<Socket>();
		// The connection each logged-in uin chats on.
		readonly Dictionary<int, Socket> users = new Dictionary<int, Socket>();

		internal ChatServer(Server server, IPAddress ip)
		{
			this.server = server;
			listener = new TcpListener(ip, Port);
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
			finally
			{
				lock (sockets) sockets.Remove(socket);
				lock (users) foreach (KeyValuePair<int, Socket> u in new List<KeyValuePair<int, Socket>>(users)) if (u.Value == socket) users.Remove(u.Key);
				socket.Close();
			}
		}

		/// Whether the uin is logged in on the chat server.
		public bool IsOnline(int uin) { lock (users) return users.ContainsKey(uin); }

		// A login (sent again every 10 s by the client) is answered with the same head: the client's chat heartbeat.
		// A chat message (each package of a long one) goes on to the receiver as it came; the sender gets the head
		// back as 2303 with result 0, or -1 when the receiver is not logged in (ChatController.HandleChatBanck).
		void Handle(Socket socket, ChatMsg msg)
		{
			if (msg.m_unMsgID == MsgLogin)
			{
				lock (users) users[msg.m_unSrcUin] = socket;
				Reply(socket, msg, MsgLogin, 0);
			}
			else if (msg.m_unMsgID == MsgChat)
			{
				Socket to;
				lock (users) users.TryGetValue(msg.m_unDstInfo, out to);
				if (to != null) Send(to, msg.Encode());
				Reply(socket, msg, MsgChatBack, to == null ? -1 : 0);
			}
			else server.Log("chat: no handler for message " + msg.m_unMsgID);
		}

		static void Reply(Socket socket, ChatMsg msg, int id, int result)
		{
			msg.m_unMsgID = id;
			msg.m_nResult = result;
			msg.m_szMesage = null;
			msg.m_unTotalLen = msg.GetLength();
			Send(socket, msg.Encode());
		}

		static void Send(Socket socket, byte[] frame)
		{
			try { socket.Send(frame); }
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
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
