// Stand-in for the game servers: what the plain rounds of the games share: one table per seated player, whose round
// phases run on the game clock (the Player's heartbeats, sent every 5 seconds of its game time).
using System;
using System.Collections.Generic;
using System.Threading;
using ComDef;

namespace Server
{
	public abstract class TableRound : IGameRound
	{
		/// One player's table: where the player sits and the round's own state.
		public class Table
		{
			public Session S;
			public int Room, Desk, Station;
			internal double Due;
			internal Action<Table> Next;
			internal bool Closed;
		}

		readonly Dictionary<Session, Table> tables = new Dictionary<Session, Table>();
		Timer timer;

		public abstract uint GameId { get; }

		/// A new table for a player who has just sat down (the first in-game message of the session).
		protected abstract Table Open(Session s, int station);

		/// The player's in-game message on an open table.
		protected abstract void OnData(Table t, uint main, uint assistant, byte[] data);

		public void Data(Session s, Request r, NetMessageHead head, byte[] data)
		{
			Table t;
			lock (tables)
				if (!tables.TryGetValue(s, out t) || t.Closed || t.Room != r.SrcID || t.Desk != r.DstID)
				{
					t = Open(s, Seat(s, r));
					t.S = s; t.Room = r.SrcID; t.Desk = r.DstID;
					if (t.Next != null) t.Due += Now(t);
					tables[s] = t;
				}
			OnData(t, head.dwMainID, head.dwAssistantID, data);
			Start();
		}

		/// The player's station at the desk, as the hall seated it.
		static int Seat(Session s, Request r)
		{
			Rooms.Seat seat = Rooms.SeatOf(s.Account);
			return seat == null ? 0 : seat.Station;
		}

		// The player is still at this table: connected and seated in this game.
		bool Seated(Table t)
		{
			Rooms.Seat seat = Rooms.SeatOf(t.S.Account);
			return Array.IndexOf(t.S.Hall.Sessions, t.S) >= 0 && seat != null && seat.FE == Games.FE(GameId);
		}

		/// Seats a robot at the player's desk as the hall tells the room (CRspOtherPlayerEnterRoom, read in its Decode order).
		protected void SeatRobot(Table t, int station, string nick, long money)
		{
			int fe = Games.FE(GameId);
			byte[] body = new Writer().Int(900000 + station).Short(fe).Short(t.Room).Short(t.Desk).Short(station)
				.Long(money).Int(0).Text(nick, 64).Short(1).ToArray();
			t.S.Send(fe * 100 + (int)GameToPlatformType.Response_EnterRoom, body, (ushort)fe);
		}

		/// Runs next after that many seconds of game time (one step waits at a time).
		protected static void After(Table t, double seconds, Action<Table> next)
		{
			t.Due = (t.S == null ? 0 : Now(t)) + seconds;
			t.Next = next;
		}

		/// The game seconds left before the next step.
		protected static double Left(Table t) { return Math.Max(0, t.Due - Now(t)); }

		/// A place among the weights, each drawn as often as its weight.
		protected static int Weighted(Random random, int[] weights)
		{
			int all = 0;
			foreach (int w in weights) all += w;
			return Weighted(random.Next(all), weights);
		}

		/// The place among the weights that the draw falls in, counted from 0 (weights.Length past them all).
		protected static int Weighted(int draw, int[] weights)
		{
			int i = 0;
			while (i < weights.Length && draw >= weights[i]) draw -= weights[i++];
			return i;
		}

		/// The game clock: the game seconds the hall's players have run, counted by their heartbeats (HeartBeat sends one
		/// every 5 seconds of game time), so that the rounds keep pace with the Player however fast it runs.
		static double Now(Table t) { return t.S.Hall.Received(E_MSG_ID.MSG_ID_CS_HEARTBEAT) * HeartBeatSeconds; }

		const double HeartBeatSeconds = 5;

		/// Sends a game message (main 180) with the struct's bytes.
		protected void Send(Table t, uint assistant, object st, uint main = 180)
		{
			Games.Send(t.S, GameId, main, assistant, Pack(st));
		}

		/// A struct's bytes in the order and byte order of DataParse.StructToBytes, arrays of structs included (which
		/// DataParse leaves out); a null array is written as the length its MyType attribute gives, zeroed.
		protected static byte[] Pack(object st)
		{
			Writer w = new Writer();
			Pack(w, st);
			return w.ToArray();
		}

		static void Pack(Writer w, object st)
		{
			foreach (System.Reflection.FieldInfo f in st.GetType().GetFields())
			{
				object v = f.GetValue(st);
				if (!f.FieldType.IsArray) { Value(w, v); continue; }
				Type et = f.FieldType.GetElementType();
				Array a = (Array)v ?? Array.CreateInstance(et, ((MyTypeAttribute)Attribute.GetCustomAttribute(f, typeof(MyTypeAttribute)))?.Pet ?? 0);
				foreach (object e in a) Value(w, e ?? Activator.CreateInstance(et));
			}
		}

		static void Value(Writer w, object v)
		{
			switch (v)
			{
				case byte b: w.Byte(b); break;
				case short h: w.Short(h); break;
				case ushort uh: w.Short(uh); break;
				case int i: w.Int(i); break;
				case uint ui: w.Int(ui); break;
				case long l: w.Long(l); break;
				default: Pack(w, v); break;
			}
		}

		protected void Send(Table t, uint assistant, byte[] data, uint main = 180)
		{
			Games.Send(t.S, GameId, main, assistant, data);
		}

		protected static T Read<T>(byte[] data) where T : struct
		{
			byte[] full = new byte[Math.Max(data.Length, DataParse.GetStructLength<T>())];
			data.CopyTo(full, 0);
			return DataParse.BytesToStruct<T>(full);
		}

		void Start()
		{
			if (timer == null) timer = new Timer(Tick, null, 20, 20);
		}

		// Every 20 ms of real time: the steps that are due on the game clock run; tables of players who left close.
		void Tick(object _)
		{
			List<Table> due = new List<Table>();
			lock (tables)
				foreach (Table t in tables.Values)
					if (!t.Closed && t.Next != null && t.Due <= Now(t)) due.Add(t);
			foreach (Table t in due)
				lock (t.S.Hall.Server.Gate)
				{
					if (t.Closed || t.Next == null || t.Due > Now(t)) continue;
					if (!Seated(t)) { Close(t); continue; }
					Action<Table> next = t.Next;
					t.Next = null;
					try { next(t); }
					catch (Exception e) { t.S.Hall.Server.Log("game " + GameId + ": " + e); }
				}
		}

		protected void Close(Table t)
		{
			t.Closed = true;
			t.Next = null;
			lock (tables) if (tables.TryGetValue(t.S, out Table x) && x == t) tables.Remove(t.S);
		}
	}
}
