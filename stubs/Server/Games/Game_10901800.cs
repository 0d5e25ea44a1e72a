// Stand-in for the game server of 10901800 (hundred-player Niu-Niu): a plain round at the player's table with a robot
// banker: waiting (51), betting on the four areas (96, 106), five cards to each of banker and areas (54, 98), the end (84).
using System;
using System.Collections.Generic;
using G = Game_10901800;

namespace Server
{
	public sealed class Game_10901800 : TableRound
	{
		/// Phase lengths in game seconds.
		public const int BeginTime = 3, BetTime = 15, OpenTime = 12, EndTime = 8;
		public static readonly int[] Chips = { 100, 1000, 10000, 100000, 1000000 };

		public override uint GameId { get { return 10901800; } }

		sealed class NiuTable : Table
		{
			public byte State = (byte)G.GAME_STATE.GS_WAIT_ARGEE;
			public int Banker, BankerRounds, BankerWin;
			public long BankerMoney = 50000000;
			public readonly int[] MyBets = new int[5];
			public readonly List<int> Waiting = new List<int>();
			public byte[] Cards = new byte[25];
			public readonly byte[] Road = new byte[288], MyRoad = new byte[288];
			public int Rounds;
			public Random Shoe;
		}

		protected override Table Open(Session s, int station)
		{
			return new NiuTable { Station = station, Banker = station == 1 ? 2 : 1, Shoe = new Random() };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			NiuTable t = (NiuTable)table;
			if (main == 150 && assistant == 1)
			{
				SeatRobot(t, t.Banker, "Banker", t.BankerMoney);
				Send(t, 2, Station(t));
				if (t.Next == null) After(t, BeginTime, Begin);
			}
			else if (main == 180 && assistant == (uint)G.GAME_MSG_TYPE.ASS_XIAZHU_RESULT)
				Bet(t, Read<G.GameXiaZhuRsp>(data));
			else if (main == 180 && assistant == (uint)G.GAME_MSG_TYPE.ASS_SHANG_ZHUANG)
				Banker(t, Read<G.GameShangZhuang>(data));
		}

		G.GameStation_2 Station(NiuTable t)
		{
			G.GameStation_2 m = new G.GameStation_2();
			m.bStation = (byte)G.GAME_STATE.GS_WAIT_ARGEE;
			m.iCountBaNum = t.Rounds;
			m.bIsWin = (byte[])t.Road.Clone();
			m.bIsYaZhu = (byte[])t.MyRoad.Clone();
			m.iBeginTime = BeginTime; m.iTime = EndTime; m.iXiaZhuTime = BetTime;
			m.iNtStation = t.Banker;
			m.iNtCountPlay = t.BankerRounds;
			m.iNtWin = t.BankerWin;
			m.iWaitNtID = WaitList(t);
			m.iWaitNtNum = t.Waiting.Count;
			m.bIsCanShangZhuang = 1;
			m.iUserID = (uint)t.S.Account.Uin;
			m.iEnableLastChouMaCount = Chips.Length;
			m.iChouMaNum = Chips.Length;
			m.iChouMa = new int[10];
			Array.Copy(Chips, m.iChouMa, Chips.Length);
			m.zhuangMoney = t.BankerMoney;
			return m;
		}

		static int[] WaitList(NiuTable t)
		{
			int[] w = new int[180];
			for (int i = 0; i < w.Length; i++) w[i] = i < t.Waiting.Count ? t.Waiting[i] : -1;
			return w;
		}

		void Begin(Table table)
		{
			NiuTable t = (NiuTable)table;
			t.State = (byte)G.GAME_STATE.GS_WAIT_ARGEE;
			Array.Clear(t.MyBets, 0, t.MyBets.Length);
			G.BeginUpgradeStruct m = new G.BeginUpgradeStruct();
			m.iNtChengJi = t.BankerWin;
			m.iNtPlayNum = t.BankerRounds;
			m.iNtStation = t.Banker;
			m.iWaitNtID = WaitList(t);
			m.iWaitNtNum = t.Waiting.Count;
			m.bIsCanShangZhuang = 1;
			m.iUserID = (uint)t.S.Account.Uin;
			m.iChouMaNum = Chips.Length;
			m.iChouMa = new int[10];
			Array.Copy(Chips, m.iChouMa, Chips.Length);
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_GAME_BEGIN, m);
			After(t, BeginTime, OpenBets);
		}

		void OpenBets(Table table)
		{
			NiuTable t = (NiuTable)table;
			t.State = (byte)G.GAME_STATE.GS_XIAZHU;
			G.GameBeginXiaZhu m = new G.GameBeginXiaZhu();
			m.bZhuangJiaStation = t.Banker;
			m.iMaxNum = MaxBet(t);
			m.bUserID = new byte[5];
			m.bIsNewTurn = 1;
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_BEGIN_XIAZHU, m);
			After(t, BetTime, Deal);
		}

		// A loss costs up to ten times the bet (Niu-Niu pays by the hand), so all bets stay within a tenth of the money.
		static long MaxBet(NiuTable t) { return t.S.Account.Money / 10; }

		// A bet is taken while betting is open, on one of the four areas (1-4), within a tenth of the player's money.
		void Bet(NiuTable t, G.GameXiaZhuRsp bet)
		{
			int mine = 0;
			foreach (int b in t.MyBets) mine += b;
			if (t.State != (byte)G.GAME_STATE.GS_XIAZHU || bet.itype < 1 || bet.itype > 4 || bet.iNum <= 0 || mine + bet.iNum > MaxBet(t))
				return;
			t.MyBets[bet.itype] += bet.iNum;
			G.GameXiaZhuRsp m = new G.GameXiaZhuRsp();
			m.itype = bet.itype;
			m.iNum = bet.iNum;
			m.iCountNote = mine + bet.iNum;
			m.bDeskStation = (byte)t.Station;
			m.iTotalNote = t.MyBets[bet.itype];
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_XIAZHU_RESULT, m);
		}

		void Banker(NiuTable t, G.GameShangZhuang req)
		{
			if (req.shang == 1 && !t.Waiting.Contains(t.Station) && t.S.Account.Money > 0) t.Waiting.Add(t.Station);
			else if (req.shang == 0 && t.Waiting.Contains(t.Station)) t.Waiting.Remove(t.Station);
			G.GameShangZhuang m = new G.GameShangZhuang();
			m.station = t.Station;
			m.shang = req.shang;
			m.zhuangstation = WaitList(t);
			m.iCountNum = t.Waiting.Count;
			m.iNtStaton = t.Banker;
			m.iCountNtNote = t.BankerMoney;
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_SHANG_ZHUANG, m);
			if (req.shang == 0) Send(t, (uint)G.GAME_MSG_TYPE.ASS_NT_CHANGE_ACCEPT, new byte[0]);
		}

		void Deal(Table table)
		{
			NiuTable t = (NiuTable)table;
			t.State = (byte)G.GAME_STATE.GS_FAPAI;
			t.Cards = Shuffle(t.Shoe, 25);
			G.SendAllCardMsg m = new G.SendAllCardMsg();
			m.bDeskStation = 0;
			m.bCard = (byte[])t.Cards.Clone();
			m.iCountCard = new[] { 5, 5, 5, 5, 5 };
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_SEND_CARD_MSG, m);
			After(t, 4, Show);
		}

		void Show(Table table)
		{
			NiuTable t = (NiuTable)table;
			t.State = (byte)G.GAME_STATE.GS_KAIPAI;
			for (int seat = 0; seat < 5; seat++)
			{
				byte[] hand = Hand(t.Cards, seat);
				int[] order = Order(hand);
				G.GameBeginKaiPai m = new G.GameBeginKaiPai();
				m.bDeskStation = (byte)seat;
				m.bCardType = (byte)Type(hand);
				m.bCardHand = new[] { hand[order[0]], hand[order[1]], hand[order[2]] };
				m.iCountCardHand = 3;
				m.bCardPoint = new[] { hand[order[3]], hand[order[4]] };
				m.iCountCardPoint = 2;
				Send(t, (uint)G.GAME_MSG_TYPE.ASS_BEGIN_KAIPAI, m);
			}
			After(t, OpenTime, End);
		}

		void End(Table table)
		{
			NiuTable t = (NiuTable)table;
			t.State = (byte)G.GAME_STATE.GS_WAIT_NEXT;
			byte[] banker = Hand(t.Cards, 0);
			G.GameEndMsg m = new G.GameEndMsg();
			m.bIsWin = new byte[4];
			m.bIsYaZhu = new byte[4];
			int net = 0;
			for (int area = 1; area <= 4; area++)
			{
				byte[] hand = Hand(t.Cards, area);
				bool win = Beats(hand, banker);
				m.bIsWin[area - 1] = (byte)(win ? 1 : 0);
				m.bIsYaZhu[area - 1] = (byte)(t.MyBets[area] > 0 ? 1 : 0);
				net += win ? t.MyBets[area] * Times(Type(hand)) : -t.MyBets[area] * Times(Type(banker));
			}
			t.S.Account.Money += net;
			t.BankerMoney -= net;
			t.BankerWin -= net;
			t.BankerRounds++;
			t.Rounds = t.Rounds % 72 + 1;
			Array.Copy(m.bIsWin, 0, t.Road, (t.Rounds - 1) * 4, 4);
			Array.Copy(m.bIsYaZhu, 0, t.MyRoad, (t.Rounds - 1) * 4, 4);
			m.iWaitNtID = WaitList(t);
			m.iWaitNtNum = t.Waiting.Count;
			m.iNtChageMoney = -net;
			m.iDesktionChageMoney = net;
			m.iNtCountWin = t.BankerWin;
			m.iNtCountPlay = t.BankerRounds;
			m.iNtCountNote = t.BankerMoney;
			m.iCountGamePlay = t.Rounds;
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_CONTINUE_END, m);
			After(t, EndTime, Begin);
		}

		// ---- the rule: a card is suit << 4 | (rank - 1), rank 2 .. 14 (ace 14, as UICard_10901800 draws it) ----

		static byte[] Shuffle(Random shoe, int n)
		{
			List<byte> deck = new List<byte>();
			for (int s = 0; s < 4; s++) for (int r = 2; r <= 14; r++) deck.Add((byte)(s << 4 | (r - 1)));
			byte[] c = new byte[n];
			for (int i = 0; i < n; i++) { int k = shoe.Next(deck.Count); c[i] = deck[k]; deck.RemoveAt(k); }
			return c;
		}

		static byte[] Hand(byte[] cards, int seat) { byte[] h = new byte[5]; Array.Copy(cards, seat * 5, h, 0, 5); return h; }

		static int Rank(byte card) { return (card & 0x0f) + 1; }

		/// A card's count: ace 1, ten and faces 10.
		public static int Value(byte card) { int r = Rank(card); return r == 14 ? 1 : Math.Min(r, 10); }

		// The three cards that make a ten first (else the hand as dealt), then the other two.
		static int[] Order(byte[] hand)
		{
			for (int a = 0; a < 5; a++)
				for (int b = a + 1; b < 5; b++)
					for (int c = b + 1; c < 5; c++)
						if ((Value(hand[a]) + Value(hand[b]) + Value(hand[c])) % 10 == 0)
						{
							List<int> o = new List<int> { a, b, c };
							for (int i = 0; i < 5; i++) if (!o.Contains(i)) o.Add(i);
							return o.ToArray();
						}
			return new[] { 0, 1, 2, 3, 4 };
		}

		/// The hand's Niu: 0 when no three cards make a ten, else the other two cards' count mod 10 (10 for Niu-Niu).
		public static int Type(byte[] hand)
		{
			int[] o = Order(hand);
			if ((Value(hand[o[0]]) + Value(hand[o[1]]) + Value(hand[o[2]])) % 10 != 0) return 0;
			int n = (Value(hand[o[3]]) + Value(hand[o[4]])) % 10;
			return n == 0 ? 10 : n;
		}

		/// The multiple a hand pays: its Niu number, at least 1.
		public static int Times(int type) { return Math.Max(1, type); }

		static int Top(byte[] hand)
		{
			int top = 0;
			foreach (byte c in hand) top = Math.Max(top, Rank(c) * 4 + (c >> 4));
			return top;
		}

		/// An area beats the banker with a higher Niu, or the same Niu and the higher top card.
		public static bool Beats(byte[] area, byte[] banker)
		{
			int a = Type(area), b = Type(banker);
			return a != b ? a > b : Top(area) > Top(banker);
		}
	}
}
