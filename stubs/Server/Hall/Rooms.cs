// Stand-in for the game's room servers: each game's levels, rooms and desks, sitting down (chosen seat or auto-match),
// leaving the room, quitting the game, and the seat kept for a game left unfinished (offered again at the next login).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ComDef;

namespace Server
{
	public sealed class Rooms : IHallPart
	{
		/// Where a player sits: the game's front end, the room, the desk and the station.
		public sealed class Seat
		{
			public int FE, Room, Desk, Station;
		}

		/// Result codes of the room replies (GameManager.ServerBackPrompt shows the text keyed by the number).
		public const short SeatTaken = -110, RoomFull = -111, TooLittleMoney = -112;

		/// The levels of every game: id, name, the money a player needs to enter.
		static readonly string[] LevelNames = { "初级场", "中级场", "体验场" };
		static readonly long[] LevelMinMoney = { 0, 1000, 0 };

		/// The experience room (its level's flag 1), played for the account's experience minutes.
		public const int ExperienceRoom = 3;

		/// Desks in each room.
		public const int DeskCount = 8;

		// The seat of each account that sits at a desk; it stays while the player is away (an unfinished game).
		static readonly ConditionalWeakTable<Account, Seat> seats = new ConditionalWeakTable<Account, Seat>();

		public void Register(HallServer hall)
		{
			foreach (GameTypeID fe in Enum.GetValues(typeof(GameTypeID)))
			{
				if (fe == GameTypeID.NONE) continue;
				int id = (int)fe * 100;
				hall.On(id + (int)EnterGameMsgType.GET_ROOM_LEVEL, Levels);
				hall.On(id + (int)EnterGameMsgType.GET_ROOM_LIST, RoomList);
				hall.On(id + (int)EnterGameMsgType.GET_DEST_LIST, DeskList);
				hall.On(id + (int)EnterGameMsgType.RubbingTable, SitDown);
				hall.On(id + (int)EnterGameMsgType.GET_GAME_INFO, SitDown);
				hall.On(id + (int)EnterGameMsgType.LEAVE_ROOM, LeaveRoom);
				hall.On(id + (int)EnterGameMsgType.LOGOUT_GAME, QuitGame);
				hall.On(id + (int)EnterGameMsgType.ChECk_GAME_STATE, CheckPlaying);
			}
		}

		/// Seats at a desk of the game (jjgamelist id), as many as the game's table has players (its PlayerGroups):
		/// the hundred-player games seat everyone at one table.
		public static int SeatsPerDesk(uint gameId)
		{
			switch (gameId)
			{
				case 10301800: case 10901800: case 11301800: case 10903800: return 100;
				case 10306600: case 10900500: case 10901500: return 5;
				case 10900200: return 2;
				case 20600400: return 4;
				case 10003100: case 10003300: return 3;
				case 12200100: case 12101100: case 11000800: case 12300100: case 12000100: case 10905800: case 12205500: return 8;
				default: return 6;
			}
		}

		/// Where the account sits now (null when at no desk), also while it is away from an unfinished game.
		public static Seat SeatOf(Account a)
		{
			Seat seat;
			return a != null && seats.TryGetValue(a, out seat) ? seat : null;
		}

		/// The unfinished game as the login reply carries it (CRspOpenLoginMsgPara): game, room, desk (2 bytes each), station.
		public static byte[] Unfinished(Account a)
		{
			Seat seat = SeatOf(a);
			return seat == null ? new byte[7] : new Writer().Short(seat.FE).Short(seat.Room).Short(seat.Desk).Byte(seat.Station).ToArray();
		}

		static uint GameOf(int fe) { return (uint)CommonManager.GameIDChange((uint)fe); }

		static void Reply(Session s, int fe, EnterGameMsgType type, Writer body)
		{
			s.Send(fe * 100 + (int)type, body.ToArray(), (ushort)fe);
		}

		/// CReqGetGameLevelMsgPara: the game's levels (CRspGetGameLevelMsgPara).
		static void Levels(Session s, Request r)
		{
			int fe = r.MsgId / 100;
			Writer w = new Writer().Short(0).Short(fe).Short(LevelNames.Length);
			for (int i = 0; i < LevelNames.Length; i++)
				w.Int(i + 1).Long(LevelMinMoney[i]).Long(0).Long(0).Int(i + 1 == ExperienceRoom ? 1 : 0).Text(LevelNames[i], 32);
			Reply(s, fe, EnterGameMsgType.GET_ROOM_LEVEL, w);
		}

		/// CReqGetRoomListMsgPara: one room a level, from the asked index (CRspGetRoomListMsgPara).
		static void RoomList(Session s, Request r)
		{
			Reader b = r.Body();
			int fe = b.UShort();
			int index = b.UShort();
			int count = b.UShort();
			int n = Math.Max(0, Math.Min(count, LevelNames.Length - index));
			Writer w = new Writer().Short(0).Short(fe).Short(index).Short(n);
			for (int i = index; i < index + n; i++)
				w.Int(i + 1).Int(i + 1).Int(i + 1).Int(DeskCount).Int(SeatsPerDesk(GameOf(fe))).Int(DeskCount * SeatsPerDesk(GameOf(fe)))
					.Int(1).Int((int)LevelMinMoney[i]).Int(0).Int(0).Text(LevelNames[i], 32);
			Reply(s, fe, EnterGameMsgType.GET_ROOM_LIST, w);
		}

		/// The accounts seated at the desk, by station.
		static SortedDictionary<int, Account> AtDesk(Session s, int fe, int room, int desk)
		{
			SortedDictionary<int, Account> at = new SortedDictionary<int, Account>();
			foreach (Account a in Seated(s.Hall))
			{
				Seat seat = SeatOf(a);
				if (seat != null && seat.FE == fe && seat.Room == room && seat.Desk == desk) at[seat.Station] = a;
			}
			return at;
		}

		// Every account of this server that has a seat.
		static List<Account> Seated(HallServer hall)
		{
			List<Account> list = new List<Account>();
			foreach (KeyValuePair<Account, Seat> kv in seats)
				if (hall.Server.Accounts.Find(kv.Key.Uin) == kv.Key) list.Add(kv.Key);
			return list;
		}

		/// CReqGetRoomPlayerListMsgPara (room, first desk, desk count): the desks and who sits there (CRspGetRoomPlayerListMsgPara).
		static void DeskList(Session s, Request r)
		{
			Reader b = r.Body();
			int fe = r.MsgId / 100;
			int room = b.UShort();
			int index = b.UShort();
			int count = b.Byte();
			int n = Math.Max(0, Math.Min(count, DeskCount - index));
			int seatsPerDesk = SeatsPerDesk(GameOf(fe));
			Writer w = new Writer().Short(0).Short(room).Short(index).Byte(n);
			for (int desk = index; desk < index + n; desk++)
			{
				SortedDictionary<int, Account> at = AtDesk(s, fe, room, desk);
				w.Short(desk).Short(seatsPerDesk).Bytes(new byte[64]).Byte(at.Count);
				foreach (KeyValuePair<int, Account> kv in at)
					w.Byte(kv.Key).Int(kv.Value.Uin).Long(kv.Value.Money).Int(kv.Value.VipLevel)
						.Text(kv.Value.NickName, 64).Text("", 128).Short(kv.Value.Sex);
			}
			Reply(s, fe, EnterGameMsgType.GET_DEST_LIST, w);
		}

		/// CReqEnterGameMsgPara: sit at the chosen desk and station (GET_GAME_INFO), or at the first free seat of the room
		/// (RubbingTable, the auto-match). The player's own seat of an unfinished game is taken back.
		static void SitDown(Session s, Request r)
		{
			Reader b = r.Body();
			b.Int();
			int fe = b.UShort();
			int room = b.UShort();
			int desk = b.UShort();
			int station = b.UShort();
			EnterGameMsgType type = (EnterGameMsgType)(r.MsgId % 100);
			Account a = s.Account;
			Seat mine = SeatOf(a);
			short result = 0;
			if (a == null) result = HallLogin.NoSuchAccount;
			else if (room < 1 || room > LevelNames.Length) result = RoomFull;
			else if (a.Money < LevelMinMoney[room - 1]) result = TooLittleMoney;
			else if (mine != null && mine.FE == fe && mine.Room == room && (type == EnterGameMsgType.RubbingTable || mine.Desk == desk))
			{
				desk = mine.Desk;
				station = mine.Station;
			}
			else if (type == EnterGameMsgType.RubbingTable)
			{
				if (!FreeSeat(s, fe, room, out desk, out station)) result = RoomFull;
			}
			else if (desk >= DeskCount || station >= SeatsPerDesk(GameOf(fe)) || AtDesk(s, fe, room, desk).ContainsKey(station))
				result = SeatTaken;
			if (result == 0)
			{
				seats.Remove(a);
				seats.Add(a, new Seat { FE = fe, Room = room, Desk = desk, Station = station });
			}
			Writer w = new Writer().Short(result).Short(0).Int(a == null ? 0 : a.Uin).Short(fe).Short(room).Short(desk).Short(station);
			Reply(s, fe, type, w);
		}

		static bool FreeSeat(Session s, int fe, int room, out int desk, out int station)
		{
			int seatsPerDesk = SeatsPerDesk(GameOf(fe));
			for (desk = 0; desk < DeskCount; desk++)
			{
				SortedDictionary<int, Account> at = AtDesk(s, fe, room, desk);
				for (station = 0; station < seatsPerDesk; station++)
					if (!at.ContainsKey(station)) return true;
			}
			station = 0;
			return false;
		}

		/// CReqLogoutRoomPara: back from the desks to the rooms; the player gives up any seat (CRspLogoutRoomPara).
		static void LeaveRoom(Session s, Request r)
		{
			if (s.Account != null) seats.Remove(s.Account);
			Reply(s, r.MsgId / 100, EnterGameMsgType.LEAVE_ROOM, new Writer().Short(0));
		}

		/// CReqEnterGameMsgPara sent as LOGOUT_GAME: the player leaves the game and the seat (CRspLoginGamePara).
		static void QuitGame(Session s, Request r)
		{
			int fe = r.MsgId / 100;
			Seat seat = SeatOf(s.Account);
			if (s.Account != null) seats.Remove(s.Account);
			Writer w = new Writer().Short(0).Short(0).Int(s.Account == null ? 0 : s.Account.Uin).Short(fe)
				.Short(seat == null ? 0 : seat.Room).Short(seat == null ? 0 : seat.Desk).Short(seat == null ? 0 : seat.Station);
			Reply(s, fe, EnterGameMsgType.LOGOUT_GAME, w);
		}

		/// CReqCheckUserPlayingMsgPara: whether the player still has the seat of the game the login reply named
		/// (CRspCheckUserPlayingMsgPara).
		static void CheckPlaying(Session s, Request r)
		{
			int fe = r.MsgId / 100;
			Seat seat = SeatOf(s.Account);
			bool playing = seat != null && seat.FE == fe;
			Writer w = new Writer().Short(0).Short(playing ? 1 : 0).Int(s.Account == null ? 0 : s.Account.Uin)
				.Short(fe).Short(playing ? seat.Room : 0).Short(playing ? seat.Desk : 0).Short(playing ? seat.Station : 0);
			Reply(s, fe, EnterGameMsgType.ChECk_GAME_STATE, w);
		}
	}
}
