// Stand-in for the server of game 20600400, mahjong: a plain round of four seats, the player's and three played by the
// server itself (not seated in the hall, so the table shows only the player). The player is the banker, dealt first:
// 13 tiles and the first draw. Each turn the player draws, may win on a self-drawn hand (four sets and a pair) or
// discards; the other seats draw and discard in turn, unseen, and win the same way. A win takes the stake from each
// other seat; an empty wall ends the round drawn. Claims (pung, kong, win on a discard) are not offered.
using System;
using System.Collections.Generic;
using System.Linq;
using ComDef;
using Game_20600400;

namespace Server
{
	public sealed class Game_20600400 : IGameRound
	{
		// Message ids (main 180; the sit-down is main 150, assistant 1; agree is 180, 1).
		const uint AgreeS = 1, SceneS = 2, StartS = 513, SendMjS = 515, TouchS = 516, NotifyS = 517, FailS = 518, SuccS = 519, EndS = 521, TimeS = 528;
		const uint ActionC = 262;
		const uint Discard = 1, SelfDrawn = 256, Pass = 1024;
		const int Seats = 4, TurnSeconds = 15;

		/// One player's table: the wall, every seat's hand, and where the round is.
		public sealed class Table
		{
			public Session S;
			public int Room, Desk, Station, Round;
			public bool Playing;
			public List<byte> Wall = new List<byte>();
			public readonly List<byte>[] Hands = new List<byte>[Seats];
			/// The player holds 14 tiles and must act (discard, or win when offered).
			public bool ToAct;
		}

		readonly Dictionary<Session, Table> tables = new Dictionary<Session, Table>();

		public uint GameId { get { return 20600400; } }

		/// The money a win takes from each other seat: 100 a room level.
		public static long Stake(int room) { return 100 * Math.Max(1, room); }

		/// The player's table, if the player sits in this game.
		public Table Of(Session s) { lock (tables) { Table t; return tables.TryGetValue(s, out t) ? t : null; } }

		public void Data(Session s, Request r, NetMessageHead head, byte[] data)
		{
			Table t = Of(s);
			if (head.dwMainID == 150 && head.dwAssistantID == 1)
			{
				Rooms.Seat seat = Rooms.SeatOf(s.Account);
				t = seat == null ? new Table { S = s, Room = r.SrcID, Desk = r.DstID } : new Table { S = s, Room = seat.Room, Desk = seat.Desk, Station = seat.Station };
				lock (tables) tables[s] = t;
				GameStation_2 scene = new GameStation_2 { bStation = 1, byBankerSeatNo = (byte)t.Station, iTotalRound = 1, iLeftRound = 1, bIsAgree = new byte[Seats] };
				Send(t, SceneS, DataParse.StructToBytes(scene));
				return;
			}
			if (t == null || head.dwMainID != 180) return;
			if (head.dwAssistantID == 1) Agree(t);
			else if (head.dwAssistantID == ActionC) Act(t, Read<CMD_C_USER_DO_ACTION>(data));
		}

		/// The player is ready: the other seats are too, so the round starts.
		void Agree(Table t)
		{
			if (t.Playing) return;
			Send(t, AgreeS, DataParse.StructToBytes(new MSG_GR_R_UserAgree { bDeskNO = (byte)t.Desk, bDeskStation = (byte)t.Station, bAgreeGame = 1 }));
			t.Round++;
			t.Playing = true;
			t.Wall = Shuffled(new Random(Seed(t.S.Account.Name, t.Round)));
			for (int i = 0; i < Seats; i++)
			{
				t.Hands[(t.Station + i) % Seats] = t.Wall.Take(13).ToList();
				t.Wall.RemoveRange(0, 13);
			}
			byte[] dice = { (byte)(t.Round % 6 + 1), (byte)((t.Round + 2) % 6 + 1) };
			Send(t, StartS, DataParse.StructToBytes(new CMD_S_GameStart { byBankerSeatNo = (byte)t.Station, iTotalRound = 1, iLeftRound = 1,
				byDicePoint = dice, byStartSeat = (byte)t.Station, byStartPos = 0, iLeftMjCount = t.Wall.Count }));
			byte[] mjs = new byte[14];
			t.Hands[t.Station].CopyTo(mjs);
			Send(t, SendMjS, DataParse.StructToBytes(new CMD_S_SendMj { byMjs = mjs, byMjCount = 13, byBankerSeatNo = (byte)t.Station, iLeftMjCount = t.Wall.Count }));
			PlayerDraws(t);
		}

		/// The shuffle of the account's round: the same name and round give the same wall.
		public static int Seed(string name, int round)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)(h ^ (uint)round * 7919);
		}

		/// All 136 tiles: 1-9 of the three suits (0x01, 0x11, 0x21 up) and the seven honours (0x31-0x37), four each.
		public static List<byte> Shuffled(Random random)
		{
			List<byte> wall = new List<byte>();
			for (int copy = 0; copy < 4; copy++)
			{
				for (int suit = 0; suit < 3; suit++)
					for (int n = 1; n <= 9; n++) wall.Add((byte)(suit * 16 + n));
				for (int n = 1; n <= 7; n++) wall.Add((byte)(0x30 + n));
			}
			for (int i = wall.Count - 1; i > 0; i--)
			{
				int j = random.Next(i + 1);
				byte x = wall[i]; wall[i] = wall[j]; wall[j] = x;
			}
			return wall;
		}

		void PlayerDraws(Table t)
		{
			if (t.Wall.Count == 0) { End(t, -1); return; }
			byte tile = t.Wall[0];
			t.Wall.RemoveAt(0);
			t.Hands[t.Station].Add(tile);
			t.ToAct = true;
			Send(t, TouchS, DataParse.StructToBytes(new CMD_S_TouchMj { byTouchMj = tile, byCurUserSeatNo = (byte)t.Station, iLeftMjCount = t.Wall.Count }));
			uint enable = Wins(t.Hands[t.Station]) ? Discard | SelfDrawn | Pass : Discard;
			Send(t, NotifyS, DataParse.StructToBytes(new CMD_S_NOTIFY_USER_OPERATE { dwEnableAction = enable, byOutMjSetaNo = (byte)t.Station }));
			Send(t, TimeS, DataParse.StructToBytes(new CMD_S_NOTIFY_TIME { bySeatNo = (byte)t.Station, iDjsTimes = TurnSeconds }));
		}

		/// The player's action: a discard of a tile held, a self-drawn win when the hand wins, or a pass of the win.
		void Act(Table t, CMD_C_USER_DO_ACTION a)
		{
			List<byte> hand = t.Playing ? t.Hands[t.Station] : null;
			byte card = a.byCards == null ? (byte)0 : a.byCards[0];
			if (hand == null || !t.ToAct
				|| (a.dwAction == Discard && !hand.Contains(card))
				|| (a.dwAction == SelfDrawn && !Wins(hand))
				|| (a.dwAction != Discard && a.dwAction != SelfDrawn && a.dwAction != Pass))
			{
				Send(t, FailS, DataParse.StructToBytes(new CMD_S_USER_ACTION_R_FAIL { iCode = 1 }));
				return;
			}
			byte[] cards = new byte[4];
			if (a.dwAction == Discard) cards[0] = card;
			Send(t, SuccS, DataParse.StructToBytes(new CMD_S_USER_ACTION_R_SUCC { bySeatNo = (byte)t.Station, dwAction = a.dwAction,
				byOutMjSetaNo = (byte)t.Station, byOutMj = cards[0], iLeftMjCount = t.Wall.Count, byCardNum = (byte)(a.dwAction == Discard ? 1 : 0), byCard = cards }));
			if (a.dwAction == SelfDrawn) { End(t, t.Station); return; }
			if (a.dwAction == Pass) return;
			hand.Remove(card);
			t.ToAct = false;
			for (int i = 1; i < Seats; i++)
			{
				int seat = (t.Station + i) % Seats;
				if (t.Wall.Count == 0) { End(t, -1); return; }
				List<byte> h = t.Hands[seat];
				h.Add(t.Wall[0]);
				t.Wall.RemoveAt(0);
				if (Wins(h)) { End(t, seat); return; }
				h.Remove(Worst(h));
			}
			PlayerDraws(t);
		}

		/// The round ends: the winner (-1: drawn, the wall is empty) takes the stake from each other seat.
		void End(Table t, int winner)
		{
			t.Playing = false;
			t.ToAct = false;
			long stake = Stake(t.Room);
			long mine = winner < 0 ? 0 : winner == t.Station ? stake * (Seats - 1) : -stake;
			t.S.Account.Money += mine;
			Writer w = new Writer().Byte(winner < 0 ? 1 : 0).Byte(t.Station).Byte(0);
			for (int seat = 0; seat < Seats; seat++)
			{
				long change = winner < 0 ? 0 : seat == winner ? stake * (Seats - 1) : -stake;
				byte[] hand = new byte[14];
				t.Hands[seat].Take(14).ToArray().CopyTo(hand, 0);
				byte[] detail = new byte[20];
				if (seat == winner) detail[0] = 1;
				byte[] nick = new byte[20];
				System.Text.Encoding.UTF8.GetBytes(seat == t.Station ? t.S.Account.NickName : "Robot " + (seat + Seats - t.Station) % Seats).Take(20).ToArray().CopyTo(nick, 0);
				w.Bytes(DataParse.StructToBytes(new stOneUserEndInfo { iTotalPan = seat == winner ? 1 : 0, iCurTotalMoney = change, iTotalMoney = change,
					byPengCardList = new byte[4], byMingGangCardList = new byte[4], byAnGangCardList = new byte[4], byChiList = new byte[12],
					byHandMjs = hand, szUserNick = nick, iDetailCount = detail }));
			}
			w.Byte(0);
			for (int i = 0; i < 10; i++) w.Bytes(DataParse.StructToBytes(new stZhuaNiaoCard()));
			Send(t, EndS, w.ToArray());
		}

		/// Whether 14 tiles make four sets (three alike, or a run of three in one suit) and a pair.
		public static bool Wins(List<byte> tiles)
		{
			if (tiles.Count % 3 != 2) return false;
			int[] count = new int[0x40];
			foreach (byte b in tiles) count[b]++;
			for (int p = 0; p < count.Length; p++)
			{
				if (count[p] < 2) continue;
				count[p] -= 2;
				bool sets = Sets(count);
				count[p] += 2;
				if (sets) return true;
			}
			return false;
		}

		static bool Sets(int[] count)
		{
			int i = Array.FindIndex(count, c => c > 0);
			if (i < 0) return true;
			if (count[i] >= 3)
			{
				count[i] -= 3;
				bool ok = Sets(count);
				count[i] += 3;
				if (ok) return true;
			}
			if (i < 0x30 && i % 16 <= 7 && count[i + 1] > 0 && count[i + 2] > 0)
			{
				count[i]--; count[i + 1]--; count[i + 2]--;
				bool ok = Sets(count);
				count[i]++; count[i + 1]++; count[i + 2]++;
				if (ok) return true;
			}
			return false;
		}

		/// The tile a server seat gives up: the one with the fewest neighbours (same tile, or within two in its suit).
		static byte Worst(List<byte> hand)
		{
			return hand.OrderBy(x => hand.Count(y => y == x || (x < 0x30 && y / 16 == x / 16 && Math.Abs(y - x) <= 2)))
				.ThenByDescending(x => x).First();
		}

		void Send(Table t, uint assistant, byte[] data)
		{
			Games.Send(t.S, GameId, 180, assistant, data);
		}

		static T Read<T>(byte[] data) where T : struct
		{
			byte[] full = new byte[Math.Max(data.Length, DataParse.GetStructLength<T>())];
			data.CopyTo(full, 0);
			return DataParse.BytesToStruct<T>(full);
		}
	}
}
