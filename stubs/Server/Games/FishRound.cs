// Stand-in for the fish games' server (40000108, 40000112, 40000118, 42000106, 42000116): the plain round they share.
// Sitting down brings the sea scene, the config and a shoal of fish; a shot costs the cannon's value; a fish is caught
// by as many hits as its multiple and pays the cannon's value times its multiple; settlement, lock and score requests.
// Each game gives its own struct types (they differ in layout, not in field names), so values are set by field name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ComDef;

namespace Server
{
	public abstract class FishRound : IGameRound
	{
		// The fish games' message ids (main 180; the client's sit-down is main 150, assistant 1).
		public const uint SceneS = 2, ConfigS = 536870918, MoneyS = 536870917, TraceS = 536870920;
		public const uint ShootC = 268435457, ShootS = 536870913, HitC = 268435458, HitS = 536870914;
		public const uint InfoC = 268435459, InfoS = 536870915, LockC = 268435465, LockS = 536870921, ScoreC = 268435461;
		public const uint LuckBombC = 285212673, LuckBombS = 553648129;

		/// The cannon levels: money per shot (server units).
		public static readonly int[] Cannons = { 10, 20, 50, 100 };
		/// The fish kinds a shoal holds, in turn; a kind's multiple is its kind + 1.
		protected virtual byte[] Kinds { get { return SmallFish; } }
		static readonly byte[] SmallFish = { 1, 2, 3, 4, 5, 6 };
		/// Fish in the sea at a time; each swims once across the screen, which takes it about Crossing seconds at
		/// Speed (the clients move a fish Speed hundredths of half the screen's height a second).
		public const int Shoal = 6;
		public const double Crossing = 30;
		public const short Speed = 12;

		public static int Multiple(int kind) { return kind + 1; }

		public sealed class Fish
		{
			public uint Id;
			public byte Kind;
			public int Hits;
			public double Gone;
		}

		/// One seated player: the bullets in flight (id → cannon level), the fish in the sea, what was won and caught.
		public sealed class Table
		{
			public Session S;
			public int Room, Desk, Chair;
			public readonly Dictionary<ushort, byte> Bullets = new Dictionary<ushort, byte>();
			public readonly Dictionary<uint, Fish> Sea = new Dictionary<uint, Fish>();
			public readonly SortedDictionary<byte, uint> Caught = new SortedDictionary<byte, uint>();
			public long Won;
			public uint NextFish = 1;
		}

		readonly Dictionary<Session, Table> tables = new Dictionary<Session, Table>();

		public abstract uint GameId { get; }

		/// The game's struct type of that name: from the game's namespace, else from Game_Fish (as the game's own code binds them).
		protected virtual Type T(string name)
		{
			Assembly a = typeof(DataParse).Assembly;
			return a.GetType("Game_" + GameId + "." + name) ?? a.GetType("Game_Fish." + name);
		}

		/// The player's table, if the player sits in this game.
		public Table Of(Session s) { lock (tables) { Table t; return tables.TryGetValue(s, out t) ? t : null; } }

		public void Data(Session s, Request r, NetMessageHead head, byte[] data)
		{
			Table t = Of(s);
			if (head.dwMainID == 150 && head.dwAssistantID == 1)
			{
				Rooms.Seat seat = Rooms.SeatOf(s.Account);
				t = seat == null ? new Table { S = s, Room = r.SrcID, Desk = r.DstID } : new Table { S = s, Room = seat.Room, Desk = seat.Desk, Chair = seat.Station };
				lock (tables) tables[s] = t;
				SitDown(t);
				return;
			}
			if (t == null || head.dwMainID != 180) return;
			switch (head.dwAssistantID)
			{
				case ShootC: Shoot(t, data); break;
				case HitC: Hit(t, data); break;
				case InfoC: Settlement(t); break;
				case LockC: Lock(t, data); break;
				case ScoreC: MoneyNotify(t); break;
				case LuckBombC: LuckBomb(t, data); break;
			}
		}

		// The fish's time runs on the server's clock: the Player (another process in the tests) may run its game time faster.
		static double Now { get { return Environment.TickCount64 / 1000.0; } }

		void SitDown(Table t)
		{
			Send(t, SceneS, Make("CMD_S_GameScene", "btCureSeaSceneKind", 0, "btStatus", 0));
			Send(t, ConfigS, Config());
			MoneyNotify(t);
			TopUp(t);
		}

		byte[] Config()
		{
			object c = Make("CMD_S_CONFIG_INFO", "nCannonLevelValSize", Cannons.Length, "nBulletCountInSereen", 20, "btFixTimes", 5,
				"iClientNotOperateTipTimes", 600, "iClientExitTimes", 60, "iClientLessMoneyTip", Cannons[0]);
			Type ct = c.GetType();
			Array vals = (Array)ct.GetField("nCannonLevelValList").GetValue(c);
			Array shows = (Array)ct.GetField("nCannonShowNumList").GetValue(c);
			for (int i = 0; i < Cannons.Length; i++)
			{
				vals.SetValue(Convert.ChangeType(Cannons[i], vals.GetType().GetElementType()), i);
				shows.SetValue(Convert.ChangeType(i + 1, shows.GetType().GetElementType()), i);
			}
			Array kinds = (Array)ct.GetField("fishTypeBaseMul").GetValue(c);
			for (int i = 0; i < kinds.Length; i++)
				kinds.SetValue(Make(kinds.GetType().GetElementType(), "btFishKind", i + 1, "nBaseMultiple", Multiple(i + 1), "nFishWidth", 80, "nFishHeight", 40), i);
			return Pack(c);
		}

		/// Sends fish until the sea holds a shoal again: each swims from the left edge to the right (file coordinates
		/// 1440×900); one that has had the time to cross counts as gone.
		void TopUp(Table t)
		{
			foreach (Fish gone in t.Sea.Values.Where(f => f.Gone <= Now).ToList()) t.Sea.Remove(gone.Id);
			List<byte> batch = new List<byte>();
			Type point = T("FishTracePoint");
			while (t.Sea.Count < Shoal)
			{
				uint id = t.NextFish++;
				Fish f = new Fish { Id = id, Kind = Kinds[(id - 1) % Kinds.Length], Gone = Now + Crossing };
				t.Sea[f.Id] = f;
				int y = 150 + (int)(id % 5) * 150;
				batch.AddRange(DataParse.StructToBytes(Make("CMD_S_FishTrace", "btFishKind", f.Kind, "dwFishID", f.Id, "iBaseMul", Multiple(f.Kind), "nInitCount", 2)));
				batch.AddRange(DataParse.StructToBytes(Make(point, "nInitX", -100, "nInitY", y, "nSpead", Speed)));
				batch.AddRange(DataParse.StructToBytes(Make(point, "nInitX", 1540, "nInitY", y, "nSpead", Speed)));
			}
			if (batch.Count > 0) Send(t, TraceS, batch.ToArray());
		}

		/// A shot: paid from the account when the money covers the cannon, then shown to the others at the desk.
		void Shoot(Table t, byte[] data)
		{
			object shot = Read("CMD_C_UserShoot", data);
			int level = (int)Get(shot, "byCannonLevelIndex");
			if (level >= Cannons.Length || t.S.Account.Money < Cannons[level]) return;
			t.S.Account.Money -= Cannons[level];
			t.Bullets[(ushort)Get(shot, "dwBulletID")] = (byte)level;
			byte[] echo = DataParse.StructToBytes(Make("CMD_S_UserShoot", "wChairID", t.Chair, "fAngle", Get(shot, "fAngle"),
				"byCannonLevelIndex", level, "dwBulletID", Get(shot, "dwBulletID"), "btCurCannonType", Get(shot, "btCurCannonType")));
			foreach (Table o in Others(t)) Send(o, ShootS, echo);
			TopUp(t);
		}

		/// A bullet of the player's hit a fish: the fish is caught on its multiple-th hit and pays cannon × multiple.
		void Hit(Table t, byte[] data)
		{
			object hit = Read("CMD_C_HitFish", data);
			ushort bullet = (ushort)Get(hit, "dwBulletID");
			byte level;
			Fish f;
			if (!t.Bullets.TryGetValue(bullet, out level) || !t.Sea.TryGetValue((uint)Get(hit, "dwFishID"), out f)) return;
			t.Bullets.Remove(bullet);
			if (++f.Hits < Multiple(f.Kind)) return;
			t.Sea.Remove(f.Id);
			int score = Cannons[level] * Multiple(f.Kind);
			t.S.Account.Money += score;
			t.Won += score;
			uint n;
			t.Caught.TryGetValue(f.Kind, out n);
			t.Caught[f.Kind] = n + 1;
			byte[] caught = DataParse.StructToBytes(Make("CMD_S_HitFish", "wChairID", t.Chair, "dwBulletID", bullet, "dwFishID", f.Id,
				"btFishKind", f.Kind, "iFishScore", score, "nCaptureNetX", Get(hit, "nCaptureNetX"), "nCaptureNetY", Get(hit, "nCaptureNetY"),
				"byCannonLevelIndex", level));
			foreach (Table o in Others(t).Concat(new[] { t })) Send(o, HitS, caught);
			MoneyNotify(t);
		}

		/// The settlement panel's request: what the player won and the fish caught by kind (at least one item, as the client reads it).
		void Settlement(Table t)
		{
			List<byte> b = new List<byte>();
			b.AddRange(DataParse.StructToBytes(Make("CMD_S_CptrFishInfo", "iWinMoney", t.Won, "iListCount", Math.Max(1, t.Caught.Count))));
			if (t.Caught.Count == 0) b.AddRange(DataParse.StructToBytes(Make("CMD_S_CptrFishItem", "btFishKind", Kinds[0], "wFishCount", 0)));
			foreach (KeyValuePair<byte, uint> c in t.Caught)
				b.AddRange(DataParse.StructToBytes(Make("CMD_S_CptrFishItem", "btFishKind", c.Key, "wFishCount", c.Value)));
			Send(t, InfoS, b.ToArray());
		}

		void Lock(Table t, byte[] data)
		{
			object l = Read("CMD_C_LockFish", data);
			byte[] notify = DataParse.StructToBytes(Make("CMD_S_LockFish", "wChairID", t.Chair, "dwFishID", Get(l, "dwFishID"), "btLock", Get(l, "btLock")));
			foreach (Table o in Others(t).Concat(new[] { t })) Send(o, LockS, notify);
		}

		void MoneyNotify(Table t)
		{
			byte[] m = DataParse.StructToBytes(Make("CMD_S_MONEY_NOTIFY", "wChairID", t.Chair, "iMoney", t.S.Account.Money));
			foreach (Table o in Others(t).Concat(new[] { t })) Send(o, MoneyS, m);
		}

		/// The accounts hold no lucky bombs: a request is refused with none left.
		void LuckBomb(Table t, byte[] data)
		{
			CMD_C_LUCK_BOMB_REQ_OPERATE req = DataParse.BytesToStruct<CMD_C_LUCK_BOMB_REQ_OPERATE>(data);
			Send(t, LuckBombS, DataParse.StructToBytes(new CMD_S_LUCK_BOMB_RES_OPERATE { byOpType = req.byOpType, byCode = 1 }));
		}

		/// The other players seated at the same desk of this game (still connected and still in their seat).
		IEnumerable<Table> Others(Table t)
		{
			Session[] open = t.S.Hall.Sessions;
			int fe = Games.FE(GameId);
			lock (tables)
				return tables.Values.Where(o => o != t && o.Room == t.Room && o.Desk == t.Desk && Array.IndexOf(open, o.S) >= 0
					&& Rooms.SeatOf(o.S.Account) is Rooms.Seat seat && seat.FE == fe && seat.Room == o.Room && seat.Desk == o.Desk).ToList();
		}

		void Send(Table t, uint assistant, object st)
		{
			Games.Send(t.S, GameId, 180, assistant, st as byte[] ?? DataParse.StructToBytes(st));
		}

		// ---- the game's structs, by field name ----

		object Make(string type, params object[] nameValues) { return Make(T(type), nameValues); }

		/// A struct of the type with the named fields set; array fields get the length their MyType attribute gives.
		static object Make(Type type, params object[] nameValues)
		{
			object o = Activator.CreateInstance(type);
			foreach (FieldInfo f in type.GetFields())
			{
				MyTypeAttribute len = f.GetCustomAttribute<MyTypeAttribute>();
				if (f.FieldType.IsArray && len != null) f.SetValue(o, Array.CreateInstance(f.FieldType.GetElementType(), len.Pet));
			}
			for (int i = 0; i + 1 < nameValues.Length; i += 2)
			{
				FieldInfo f = type.GetField((string)nameValues[i]);
				if (f != null) f.SetValue(o, Convert.ChangeType(nameValues[i + 1], f.FieldType));
			}
			return o;
		}

		static long Get(object o, string name)
		{
			FieldInfo f = o.GetType().GetField(name);
			return f == null ? 0 : Convert.ToInt64(f.GetValue(o));
		}

		/// The client's message as the game's struct (a short message reads as zeros past its end).
		object Read(string type, byte[] data)
		{
			Type t = T(type);
			byte[] full = new byte[Math.Max(data.Length, DataParse.GetStructLength(t))];
			data.CopyTo(full, 0);
			return DataParse.BytesToStruct(full, t);
		}

		/// The struct's bytes in DataParse's order, for structs that hold arrays of structs (which StructToBytes cannot write).
		static byte[] Pack(object o)
		{
			List<byte> b = new List<byte>();
			foreach (FieldInfo f in o.GetType().GetFields())
			{
				object v = f.GetValue(o);
				if (v is Array a && !(v is byte[]) && !a.GetType().GetElementType().IsPrimitive)
					foreach (object e in a) b.AddRange(DataParse.StructToBytes(e));
				else
				{
					object one = Activator.CreateInstance(typeof(Box<>).MakeGenericType(f.FieldType));
					one.GetType().GetField("V").SetValue(one, v);
					b.AddRange(DataParse.StructToBytes(one));
				}
			}
			return b.ToArray();
		}

		/// One field on its own, so that DataParse writes it.
		struct Box<TV> { public TV V; }
	}
}
