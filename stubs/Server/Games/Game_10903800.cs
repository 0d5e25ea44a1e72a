// Stand-in for the game server of 10903800 (hundred-player Er-Ba-Gang): a plain round at the player's table with a robot
// banker: waiting (51), betting on the doors, bridge and corners (96, 106), two tiles to each hand (54, 98), the end (84).
using System;
using System.Collections.Generic;
using GameDefine_10903800;

namespace Server
{
	public sealed class Game_10903800 : TableRound
	{
		/// Phase lengths in game seconds; the hands open when the client's deal has ended (the first tile's clip and a
		/// second, then a clip and a tenth for each of the eight tiles).
		public const int BeginTime = 3, BetTime = 15, DealTime = 12, OpenTime = 10, EndTime = 8;
		public static readonly long[] Chips = { 100, 1000, 10000, 100000, 1000000 };
		/// The hands: shun (0), banker (1), dao (2), tian (3).
		const int Banker = (int)Card_Type.Card_Type_Zhuang;

		public override uint GameId { get { return 10903800; } }

		sealed class GangTable : Table
		{
			public byte State = (byte)GAME_STATE.GS_WAIT_ARGEE;
			public int BankerSeat, BankerRounds;
			public long BankerMoney = 50000000, BankerWin;
			public readonly long[] MyBets = new long[6];
			public readonly List<int> Waiting = new List<int>();
			public byte[] Tiles = new byte[8];
			public int Rounds;
			public Random Wall;
		}

		protected override Table Open(Session s, int station)
		{
			return new GangTable { Station = station, BankerSeat = station == 1 ? 2 : 1, Wall = new Random() };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			GangTable t = (GangTable)table;
			if (main == 150 && assistant == 1)
			{
				SeatRobot(t, t.BankerSeat, "Banker", t.BankerMoney);
				Send(t, 2, Station(t));
				if (t.Next == null) After(t, BeginTime, Begin);
			}
			else if (main == 180 && assistant == (uint)GAME_MSG_TYPE.ASS_XIAZHU_RESULT)
				Bet(t, Read<GameXiaZhuRsp>(data));
			else if (main == 180 && assistant == (uint)GAME_MSG_TYPE.ASS_SHANG_ZHUANG)
				Apply(t, Read<GameShangZhuang>(data));
		}

		GameStation_2 Station(GangTable t)
		{
			GameStation_2 m = new GameStation_2();
			m.bStation = (byte)GAME_STATE.GS_WAIT_ARGEE;
			m.iCountBaNum = t.Rounds;
			m.bIsWin = new byte[288];
			m.bIsYaZhu = new byte[288];
			m.iBeginTime = BeginTime; m.iTime = EndTime; m.iXiaZhuTime = BetTime;
			m.iNtStation = t.BankerSeat;
			m.iNtCountPlay = t.BankerRounds;
			m.iNtWin = t.BankerWin;
			m.iWaitNtID = WaitList(t);
			m.iWaitNtNum = t.Waiting.Count;
			m.bIsCanShangZhuang = 1;
			m.iUserID = (uint)t.S.Account.Uin;
			m.iPlayerNoteLimit = t.S.Account.Money;
			m.iAllNoteLimit = t.BankerMoney / 2;
			m.iChouMaNum = Chips.Length;
			m.iChouMa = new long[10];
			Array.Copy(Chips, m.iChouMa, Chips.Length);
			m.iPeiLv = new[] { 1, 1, 1, 1, 1, 1, 0, 0, 0, 0 };
			m.CardCol = new byte[80];
			m.zhuangMoney = t.BankerMoney;
			return m;
		}

		static int[] WaitList(GangTable t)
		{
			int[] w = new int[180];
			for (int i = 0; i < w.Length; i++) w[i] = i < t.Waiting.Count ? t.Waiting[i] : -1;
			return w;
		}

		void Begin(Table table)
		{
			GangTable t = (GangTable)table;
			t.State = (byte)GAME_STATE.GS_WAIT_ARGEE;
			Array.Clear(t.MyBets, 0, t.MyBets.Length);
			BeginUpgradeStruct m = new BeginUpgradeStruct();
			m.iNtChengJi = t.BankerWin;
			m.iNtPlayNum = t.BankerRounds;
			m.iNtStation = t.BankerSeat;
			m.iWaitNtID = WaitList(t);
			m.iWaitNtNum = t.Waiting.Count;
			m.bIsCanShangZhuang = 1;
			m.iUserID = (uint)t.S.Account.Uin;
			m.iChouMaNum = Chips.Length;
			m.iChouMa = new long[10];
			Array.Copy(Chips, m.iChouMa, Chips.Length);
			Send(t, (uint)GAME_MSG_TYPE.ASS_GAME_BEGIN, m);
			After(t, BeginTime, OpenBets);
		}

		void OpenBets(Table table)
		{
			GangTable t = (GangTable)table;
			t.State = (byte)GAME_STATE.GS_XIAZHU;
			GameBeginXiaZhu m = new GameBeginXiaZhu();
			m.bZhuangJiaStation = t.BankerSeat;
			m.iMaxNum = t.S.Account.Money;
			m.bUserID = new byte[5];
			m.bIsNewTurn = 1;
			Send(t, (uint)GAME_MSG_TYPE.ASS_BEGIN_XIAZHU, m);
			After(t, BetTime, Deal);
		}

		// A bet is taken while betting is open, on one of the six places (eNoteType 0-5), within the player's money.
		void Bet(GangTable t, GameXiaZhuRsp bet)
		{
			long mine = 0;
			foreach (long b in t.MyBets) mine += b;
			if (t.State != (byte)GAME_STATE.GS_XIAZHU || bet.itype < 0 || bet.itype > 5 || bet.iNum <= 0 || mine + bet.iNum > t.S.Account.Money)
				return;
			t.MyBets[bet.itype] += bet.iNum;
			GameXiaZhuRsp m = new GameXiaZhuRsp(0);
			m.itype = bet.itype;
			m.iNum = bet.iNum;
			m.iCountNote = t.MyBets[bet.itype];
			m.bDeskStation = (byte)t.Station;
			m.iTotalNote = t.MyBets[bet.itype];
			m.iCanNote = t.S.Account.Money - mine - bet.iNum;
			Send(t, (uint)GAME_MSG_TYPE.ASS_XIAZHU_RESULT, m);
		}

		void Apply(GangTable t, GameShangZhuang req)
		{
			if (req.shang == 1 && !t.Waiting.Contains(t.Station)) t.Waiting.Add(t.Station);
			else if (req.shang == 0 && t.Waiting.Contains(t.Station)) t.Waiting.Remove(t.Station);
			GameShangZhuang m = new GameShangZhuang();
			m.station = t.Station;
			m.shang = req.shang;
			m.zhuangstation = WaitList(t);
			m.iCountNum = t.Waiting.Count;
			m.iNtStaton = t.BankerSeat;
			m.iCountNtNote = t.BankerMoney;
			Send(t, (uint)GAME_MSG_TYPE.ASS_SHANG_ZHUANG, m);
			if (req.shang == 0) Send(t, (uint)GAME_MSG_TYPE.ASS_NT_CHANGE_ACCEPT, new byte[0]);
		}

		void Deal(Table table)
		{
			GangTable t = (GangTable)table;
			t.State = (byte)GAME_STATE.GS_FAPAI;
			t.Tiles = Shuffle(t.Wall);
			SendAllCardMsg m = new SendAllCardMsg();
			m.bCard = (byte[])t.Tiles.Clone();
			m.iCountCard = new[] { 2, 2, 2, 2 };
			Send(t, (uint)GAME_MSG_TYPE.ASS_SEND_CARD_MSG, m);
			After(t, DealTime, Show);
		}

		void Show(Table table)
		{
			GangTable t = (GangTable)table;
			t.State = (byte)GAME_STATE.GS_KAIPAI;
			for (int hand = 0; hand < 4; hand++)
			{
				byte[] h = Hand(t.Tiles, hand);
				GameBeginKaiPai m = new GameBeginKaiPai();
				m.bDeskStation = (byte)hand;
				m.etype = Type(h);
				m.bValue = Points(h);
				m.bCardHand = h;
				m.iCountCardHand = 2;
				Send(t, (uint)GAME_MSG_TYPE.ASS_BEGIN_KAIPAI, m);
			}
			After(t, OpenTime, End);
		}

		void End(Table table)
		{
			GangTable t = (GangTable)table;
			t.State = (byte)GAME_STATE.GS_WAIT_NEXT;
			bool[] wins = new bool[4];
			byte[] banker = Hand(t.Tiles, Banker);
			GameEndMsg m = new GameEndMsg();
			m.bIsWin = new byte[4];
			m.bIsYaZhu = new byte[4];
			for (int hand = 0; hand < 4; hand++)
			{
				if (hand == Banker) continue;
				wins[hand] = Beats(Hand(t.Tiles, hand), banker);
				m.bIsWin[hand] = (byte)(wins[hand] ? 1 : 255);
			}
			long net = Net(t.MyBets, wins);
			for (int i = 0; i < 4; i++) m.bIsYaZhu[i] = (byte)(t.MyBets[i] > 0 ? 1 : 0);
			t.S.Account.Money += net;
			t.BankerMoney -= net;
			t.BankerWin -= net;
			t.BankerRounds++;
			t.Rounds++;
			m.iWaitNtID = WaitList(t);
			m.iWaitNtNum = t.Waiting.Count;
			m.iNtChageMoney = -net;
			m.iDesktionChageMoney = net;
			m.iNtCountWin = t.BankerWin;
			m.iNtCountPlay = t.BankerRounds;
			m.iNtCountNote = t.BankerMoney;
			m.iCountGamePlay = t.Rounds;
			m.bCard = (byte[])t.Tiles.Clone();
			Send(t, (uint)GAME_MSG_TYPE.ASS_CONTINUE_END, m);
			After(t, EndTime, Begin);
		}

		// ---- the rule: forty tiles, the dots 1-9 and the white, four of each; a tile is 0x10 | (dots - 1), white 0x19 ----

		static byte[] Shuffle(Random wall)
		{
			List<byte> tiles = new List<byte>();
			for (int v = 1; v <= 10; v++) for (int k = 0; k < 4; k++) tiles.Add((byte)(0x10 | (v - 1)));
			byte[] c = new byte[8];
			for (int i = 0; i < 8; i++) { int j = wall.Next(tiles.Count); c[i] = tiles[j]; tiles.RemoveAt(j); }
			return c;
		}

		static byte[] Hand(byte[] tiles, int hand) { return new[] { tiles[hand * 2], tiles[hand * 2 + 1] }; }

		/// A tile's dots; the white counts none.
		public static int Dots(byte tile) { int v = (tile & 0x0f) + 1; return v == 10 ? 0 : v; }

		public static int Points(byte[] hand) { return (Dots(hand[0]) + Dots(hand[1])) % 10; }

		/// A pair (eCardType.Card28_duizi) or the points (Card28_0d .. Card28_9d).
		public static int Type(byte[] hand) { return hand[0] == hand[1] ? (int)eCardType.Card28_duizi : Points(hand); }

		// The rank of a hand: a pair above all points (the white pair highest), then the points; the banker wins ties.
		static int Rank(byte[] hand) { return hand[0] == hand[1] ? 100 + (hand[0] & 0x0f) : Points(hand); }

		public static bool Beats(byte[] hand, byte[] banker) { return Rank(hand) > Rank(banker); }

		/// A door pays 1:1; the bridge (shun and dao), the left corner (shun and tian) and the right corner (dao and tian)
		/// win when both their doors win, lose when both lose, and are returned otherwise.
		public static long Net(long[] bets, bool[] wins)
		{
			bool shun = wins[0], dao = wins[2], tian = wins[3];
			long net = 0;
			net += shun ? bets[(int)eNoteType.note_shun] : -bets[(int)eNoteType.note_shun];
			net += dao ? bets[(int)eNoteType.note_dao] : -bets[(int)eNoteType.note_dao];
			net += tian ? bets[(int)eNoteType.note_tian] : -bets[(int)eNoteType.note_tian];
			net += Pair(shun, dao, bets[(int)eNoteType.note_qiao]);
			net += Pair(shun, tian, bets[(int)eNoteType.note_zuojiao]);
			net += Pair(dao, tian, bets[(int)eNoteType.note_youjiao]);
			return net;
		}

		static long Pair(bool a, bool b, long bet) { return a && b ? bet : !a && !b ? -bet : 0; }
	}
}
