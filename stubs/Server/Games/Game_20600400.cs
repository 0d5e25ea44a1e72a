// Stand-in for the server of game 20600400, mahjong: a plain round of four seats, the player's and three played by the
// server itself (not seated in the hall, so the table shows only the player). The player is the banker, dealt first:
// 13 tiles and the first draw. Each turn the player draws, may win on a self-drawn hand (four sets and a pair) or
// discards; the other seats draw and discard in turn (their tiles unseen) and win the same way. When a seat's discard
// makes a pung, a kong or a win with the player's hand, the player is offered it or a pass: a pung is laid open and
// the player discards, a kong is laid open and the player draws again, and the turn goes on from the player; a pass
// lets the next seat play. A self-drawn win takes the stake from each other seat, a win on a discard from the
// discarder; an empty wall ends the round drawn.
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
		const uint Discard = 1, Pung = 16, Kong = 32, SelfDrawn = 256, DiscardWin = 512, Pass = 1024;
		const int Seats = 4, TurnSeconds = 15;

		/// One player's table: the wall, every seat's hand, and where the round is.
		public sealed class Table
		{
			public Session S;
			public int Room, Desk, Station, Round;
			public bool Playing;
			public List<byte> Wall = new List<byte>();
			public readonly List<byte>[] Hands = new List<byte>[Seats];
			/// The player has drawn (or laid a pung open) and must act (discard, or win when offered).
			public bool ToAct;
			/// The seat whose discard the player is offered (-1: none), and the tile.
			public int OutSeat = -1;
			public byte OutMj;
			/// The tiles of the player's open pungs and kongs.
			public readonly List<byte> Pungs = new List<byte>(), Kongs = new List<byte>();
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
			t.Wall = Shuffled(new Random());
			t.Pungs.Clear();
			t.Kongs.Clear();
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
			Offer(t, Enabled(t));
		}

		/// The player is told what may be done (after a seat's discard, with the tiles each pung or kong takes), and the time.
		void Offer(Table t, uint enable, params byte[] list)
		{
			Send(t, NotifyS, DataParse.StructToBytes(new CMD_S_NOTIFY_USER_OPERATE { dwEnableAction = enable, byOutMjSetaNo = (byte)(t.OutSeat < 0 ? t.Station : t.OutSeat),
				byOutMj = t.OutSeat < 0 ? (byte)0 : t.OutMj })
				.Concat(list).ToArray());
			Send(t, TimeS, DataParse.StructToBytes(new CMD_S_NOTIFY_TIME { bySeatNo = (byte)t.Station, iDjsTimes = TurnSeconds }));
		}

		/// What the player may do: on its turn, discard (and win or pass when the hand wins); on a seat's discard, a pung
		/// (two alike held), a kong (three held), a win (the hand wins with it), or a pass; 0 when none.
		uint Enabled(Table t)
		{
			List<byte> hand = t.Hands[t.Station];
			if (t.ToAct) return Wins(hand) ? Discard | SelfDrawn | Pass : Discard;
			if (t.OutSeat < 0) return 0;
			int same = hand.Count(x => x == t.OutMj);
			uint enable = (same >= 2 ? Pung : 0) | (same == 3 ? Kong : 0) | (Wins(hand.Append(t.OutMj).ToList()) ? DiscardWin : 0);
			return enable == 0 ? 0 : enable | Pass;
		}

		/// The player's action, when enabled: a discard of a tile held, a self-drawn win, a pung, kong or win on the
		/// offered discard, or a pass.
		void Act(Table t, CMD_C_USER_DO_ACTION a)
		{
			List<byte> hand = t.Playing ? t.Hands[t.Station] : null;
			byte card = a.byCards == null ? (byte)0 : a.byCards[0];
			bool claim = a.dwAction == Pung || a.dwAction == Kong || a.dwAction == DiscardWin;
			if (hand == null || (Enabled(t) & a.dwAction) == 0
				|| (a.dwAction == Discard && !hand.Contains(card))
				|| (claim && card != t.OutMj)
				|| (!claim && a.dwAction != Discard && a.dwAction != SelfDrawn && a.dwAction != Pass))
			{
				Send(t, FailS, DataParse.StructToBytes(new CMD_S_USER_ACTION_R_FAIL { iCode = 1 }));
				return;
			}
			int cardNum = a.dwAction == Pung ? 3 : a.dwAction == Kong ? 4 : a.dwAction == Discard || a.dwAction == DiscardWin ? 1 : 0;
			byte[] cards = new byte[4];
			for (int i = 0; i < cardNum; i++) cards[i] = card;
			int from = t.OutSeat;
			t.OutSeat = -1;
			Send(t, SuccS, DataParse.StructToBytes(new CMD_S_USER_ACTION_R_SUCC { bySeatNo = (byte)t.Station, dwAction = a.dwAction,
				byOutMjSetaNo = (byte)(claim ? from : t.Station), byOutMj = card, iLeftMjCount = t.Wall.Count, byCardNum = (byte)cardNum, byCard = cards }));
			if (a.dwAction == SelfDrawn) { End(t, t.Station); return; }
			if (a.dwAction == DiscardWin) { hand.Add(card); End(t, t.Station, from); return; }
			if (a.dwAction == Pass)
			{
				if (!t.ToAct) Robots(t, (from - t.Station + Seats) % Seats + 1);
				return;
			}
			if (a.dwAction == Discard) { hand.Remove(card); t.ToAct = false; Robots(t, 1); return; }
			for (int i = 1; i < cardNum; i++) hand.Remove(card);
			(a.dwAction == Pung ? t.Pungs : t.Kongs).Add(card);
			if (a.dwAction == Kong) { PlayerDraws(t); return; }
			t.ToAct = true;
			Offer(t, Discard);
		}

		/// The other seats in turn, from the one `first` places after the player: each draws, and wins or discards; a
		/// discard the player may claim is offered, and play waits for the answer; after the last the player draws.
		void Robots(Table t, int first)
		{
			for (int i = first; i < Seats; i++)
			{
				int seat = (t.Station + i) % Seats;
				if (t.Wall.Count == 0) { End(t, -1); return; }
				List<byte> h = t.Hands[seat];
				h.Add(t.Wall[0]);
				t.Wall.RemoveAt(0);
				Send(t, TouchS, DataParse.StructToBytes(new CMD_S_TouchMj { byCurUserSeatNo = (byte)seat, iLeftMjCount = t.Wall.Count }));
				if (Wins(h)) { End(t, seat); return; }
				byte tile = Worst(h);
				h.Remove(tile);
				Send(t, SuccS, DataParse.StructToBytes(new CMD_S_USER_ACTION_R_SUCC { bySeatNo = (byte)seat, dwAction = Discard,
					byOutMjSetaNo = (byte)seat, byOutMj = tile, iLeftMjCount = t.Wall.Count, byCardNum = 1, byCard = new byte[] { tile, 0, 0, 0 } }));
				t.OutSeat = seat;
				t.OutMj = tile;
				uint enable = Enabled(t);
				if (enable != 0)
				{
					Writer list = new Writer();
					if ((enable & Pung) != 0) list.Bytes(DataParse.StructToBytes(new stOpCardList { byCardltType = 1, byCard = new byte[] { tile, tile, tile, 0 } }));
					if ((enable & Kong) != 0) list.Bytes(DataParse.StructToBytes(new stOpCardList { byCardltType = 2, byCard = new byte[] { tile, tile, tile, tile } }));
					Offer(t, enable, list.ToArray());
					return;
				}
				t.OutSeat = -1;
			}
			PlayerDraws(t);
		}

		/// The round ends: the winner (-1: drawn, the wall is empty) takes the stake from each other seat, or from the
		/// discarder (from) alone on a win on a discard.
		void End(Table t, int winner, int from = -1)
		{
			t.Playing = false;
			t.ToAct = false;
			long stake = Stake(t.Room);
			Func<int, long> change = seat => winner < 0 || (from >= 0 && seat != winner && seat != from) ? 0
				: seat != winner ? -stake : from < 0 ? stake * (Seats - 1) : stake;
			t.S.Account.Money += change(t.Station);
			Writer w = new Writer().Byte(winner < 0 ? 1 : 0).Byte(t.Station).Byte(0);
			for (int seat = 0; seat < Seats; seat++)
			{
				byte[] hand = new byte[14];
				t.Hands[seat].Take(14).ToArray().CopyTo(hand, 0);
				byte[] detail = new byte[20];
				if (seat == winner) detail[from < 0 ? 0 : 2] = 1;
				if (seat == from) detail[1] = 1;
				byte[] pungs = new byte[4], kongs = new byte[4];
				if (seat == t.Station) { t.Pungs.CopyTo(pungs); t.Kongs.CopyTo(kongs); }
				byte[] nick = new byte[20];
				System.Text.Encoding.UTF8.GetBytes(seat == t.Station ? t.S.Account.NickName : "Robot " + (seat + Seats - t.Station) % Seats).Take(20).ToArray().CopyTo(nick, 0);
				w.Bytes(DataParse.StructToBytes(new stOneUserEndInfo { iTotalPan = seat == winner ? 1 : 0, iCurTotalMoney = change(seat), iTotalMoney = change(seat),
					byPengCardList = pungs, byMingGangCardList = kongs, byAnGangCardList = new byte[4], byChiList = new byte[12],
					byHandMjs = hand, szUserNick = nick, iDetailCount = detail }));
			}
			w.Byte(0);
			for (int i = 0; i < 10; i++) w.Bytes(DataParse.StructToBytes(new stZhuaNiaoCard()));
			Send(t, EndS, w.ToArray());
		}

		/// Whether the tiles (14, three fewer for each set laid open) make sets (three alike, or a run of three in one suit)
		/// and a pair.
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
