// Stand-in for the game's hall server: TCP on the loopback, frames of CCSHead + CMsgHead + body (big-endian) as NetSocket cuts them.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using ComDef;

namespace Server
{
	/// One client frame: the heads' fields and the body.
	public sealed class Request
	{
		public int MsgId;
		public ushort MsgType, SrcFE, DstFE, SrcID, DstID;
		public int Seq;
		public uint Uin;
		public byte[] Frame;
		public int BodyStart;

		public Reader Body() { return new Reader(Frame, BodyStart); }
	}

	/// A part of the hall server (login, bank, mail, ...): registers its handlers by message id.
	public interface IHallPart
	{
		void Register(HallServer hall);
	}

	/// One client connection.
	public sealed class Session
	{
		readonly Socket socket;
		readonly object sendGate = new object();
		public readonly HallServer Hall;
		/// The account logged in on this connection (null before login).
		public Account Account;

		internal Session(HallServer hall, Socket socket) { Hall = hall; this.socket = socket; }

		/// Sends a frame: the CS head (34 bytes, no device id), the message head, the body.
		public void Send(int msgId, byte[] body, ushort srcFE = (ushort)E_EntityFE.FE_OPENLOGIN_SERVER, ushort srcID = 0, ushort dstID = 0, E_MSG_TYPE type = E_MSG_TYPE.Response)
		{
			CMsgHead head = CMsgHead.CreateNew();
			head.m_sMsgID = msgId;
			head.m_sMsgType = (ushort)type;
			head.m_bSrcFE = srcFE;
			head.m_bDstFE = (ushort)E_EntityFE.FE_CLIENT;
			head.m_sSrcID = srcID;
			head.m_sDstID = dstID;
			int total = 34 + head.GetLength() + body.Length;
			byte[] frame = new byte[total];
			Writer cs = new Writer().Short(total).Short(0).Int(0).Short(Hall.AreaID).Short(Hall.AgentID)
				.Int(Account == null ? 0 : Account.Uin).Byte(0).Bytes(new byte[CCSHead.MAX_LOGINSTATE_LENGTH]).Byte(0);
			cs.ToArray().CopyTo(frame, 0);
			int at = head.Encode(frame, 34);
			body.CopyTo(frame, at);
			try { lock (sendGate) socket.Send(frame); }
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
		}

		/// Resets the connection, as a broken network does.
		public void Drop()
		{
			try { socket.LingerState = new LingerOption(true, 0); socket.Close(); }
			catch (ObjectDisposedException) { }
		}

		internal async Task Run()
		{
			byte[] head = new byte[2];
			try
			{
				while (true)
				{
					if (!await Fill(head, 0, 2)) break;
					int total = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(head, 0));
					if (total < 2) break;
					byte[] frame = new byte[total];
					head.CopyTo(frame, 0);
					if (!await Fill(frame, 2, total - 2)) break;
					Hall.Dispatch(this, Parse(frame));
				}
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
			finally { Hall.Gone(this); try { socket.Close(); } catch (ObjectDisposedException) { } }
		}

		async Task<bool> Fill(byte[] buf, int at, int n)
		{
			while (n > 0)
			{
				int got = await socket.ReceiveAsync(new ArraySegment<byte>(buf, at, n), SocketFlags.None);
				if (got <= 0) return false;
				at += got; n -= got;
			}
			return true;
		}

		static Request Parse(byte[] frame)
		{
			Request r = new Request { Frame = frame };
			Reader cs = new Reader(frame, 10);
			r.Uin = cs.UInt();
			// CCSHead.Decode skips the CS head (total, version, time, region, agent, uin, flag, login state, device id).
			Reader m = new Reader(frame, CCSHead.CreateNew().Decode(frame, 0));
			r.MsgId = m.Int(); r.MsgType = m.UShort(); r.Seq = m.Int();
			r.SrcFE = m.UShort(); r.DstFE = m.UShort(); r.SrcID = m.UShort(); r.DstID = m.UShort();
			r.BodyStart = m.Position;
			return r;
		}
	}

	public sealed class HallServer : IDisposable
	{
		public delegate void Handler(Session s, Request r);

		readonly Dictionary<int, Handler> handlers = new Dictionary<int, Handler>();
		readonly Dictionary<int, int> received = new Dictionary<int, int>();
		readonly List<Session> sessions = new List<Session>();
		readonly TcpListener listener;
		public readonly Server Server;
		public readonly int Port;
		public int AreaID = 1, AgentID = 1;
		/// The bank part (its money refresh tells a client the account's balances).
		internal Bank Bank;

		internal HallServer(Server server, IPAddress ip, int port)
		{
			Server = server;
			listener = new TcpListener(ip, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			foreach (Type t in typeof(HallServer).Assembly.GetTypes())
				if (typeof(IHallPart).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface)
					((IHallPart)Activator.CreateInstance(t)).Register(this);
			Task.Run(Accept);
		}

		public void On(E_MSG_ID id, Handler h) { handlers[(int)id] = h; }
		public void On(int id, Handler h) { handlers[id] = h; }

		/// How many messages of that id came in.
		public int Received(E_MSG_ID id) { lock (received) { int n; return received.TryGetValue((int)id, out n) ? n : 0; } }

		/// The connections open now.
		public Session[] Sessions { get { lock (sessions) return sessions.ToArray(); } }

		/// Resets every connection (the client sees its network drop).
		public void DropAll() { foreach (Session s in Sessions) s.Drop(); }

		async Task Accept()
		{
			while (true)
			{
				Socket socket;
				try { socket = await listener.AcceptSocketAsync(); }
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { return; }
				socket.NoDelay = true;
				Session s = new Session(this, socket);
				lock (sessions) sessions.Add(s);
				_ = Task.Run(s.Run);
			}
		}

		internal void Dispatch(Session s, Request r)
		{
			Handler h;
			lock (received) { int n; received.TryGetValue(r.MsgId, out n); received[r.MsgId] = n + 1; }
			lock (handlers) handlers.TryGetValue(r.MsgId, out h);
			if (h == null && r.MsgId % 100 == (int)GameToPlatformType.DataForServer) h = Games.Data;
			if (h == null) { Server.Log("hall: no handler for message " + r.MsgId); return; }
			try { lock (Server.Gate) h(s, r); }
			catch (Exception e) { Server.Log("hall: message " + r.MsgId + ": " + e); }
		}

		internal void Gone(Session s) { lock (sessions) sessions.Remove(s); }

		public void Dispose()
		{
			listener.Stop();
			DropAll();
		}
	}
}
