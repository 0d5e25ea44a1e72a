// Stand-in for the game server of 10900500 (table Niu-Niu with bidding for the banker), and the plain round the three
// table Niu-Niu games share (NiuNiuRound): sit, agree, bid for the banker, bet, deal five cards, open, settle with the banker.
using System;
using System.Net;
using N = Game_10900500;

namespace Server
{
	/// The table Niu-Niu round: the player and one robot (who never bids, bets a quarter of the cap when the player banks
	/// and takes the bank when nobody bids). Each player against the banker: the higher hand type wins the bet, a tie goes
	/// to the banker.
	public abstract class NiuNiuRound : TableRound
	{
		/// Phase lengths in game seconds as the client's clocks count them (GameStation_2).
		public const int BeginTime = 30, ThinkTime = 10, NtTime = 5, ShowCardTime = 5;
		/// Least money for bidding for the banker, and the cap of a bet (server units).
		public const int NtMoneyLess = 1000, MaxBet = 800;
		public const long RobotMoney = 100000;

		enum Phase { Wait, Bid, Bet, Open }

		sealed class NiuTable : Table
		{
			internal Phase Phase;
			internal int Robot, Banker;
			internal long RobotMoney = NiuNiuRound.RobotMoney;
			internal int[] Bets;
			internal byte[][] Cards;
			internal readonly Random Deck = new Random();
		}

		/// Seats at a desk of the game.
		protected virtual int Seats { get { return 5; } }

		/// The hand type 0–14 by the game's own rules, as the client's hint computes it (no bull 0, bull 1–9, bull-bull 10,
		/// five faces 11, full house 12, four of a kind 13, five small 14); bull gets the three cards that make ten.
		protected abstract int HandType(byte[] cards, out byte[] bull);

		/// The settlement (GameCutStruct) and the desk's money (GameDeskUserMoney) in the game's own records.
		protected virtual object Cut(int[] points, long[] money)
		{
			N.GameCutStruct m = new N.GameCutStruct();
			m.iTurePoint = points;
			m.curMoneyArray = money;
			return m;
		}

		protected virtual object DeskMoney(long[] money)
		{
			return new N.GameDeskUserMoney { lUserCoins = money };
		}

		/// The type by the client's rule (CarSumNum): the remainder of the sum modulo ten (ten when 0, none when no three
		/// cards make ten), then the special hands override in the client's order.
		protected static int TypeOf(int sum, bool goldBull, bool huLu, bool fourBomb, bool wuXiao)
		{
			int type = sum % 10;
			if (type == 0) type = 10;
			if (goldBull) type = 11;
			if (huLu) type = 12;
			if (fourBomb) type = 13;
			if (wuXiao) type = 14;
			return type < 0 ? 0 : type;
		}

		protected override Table Open(Session s, int station)
		{
			Rooms.Seat seat = Rooms.SeatOf(s.Account);
			return new NiuTable { Station = seat != null ? seat.Station : station };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			NiuTable t = (NiuTable)table;
			if (main == 150 && assistant == 1) Sit(t);
			else if (main != 180) return;
			else if (assistant == 1) Agree(t);
			else if (assistant == 53) Bid(t, Read<N.NoteUserQiangNTRsp>(data).bIsQiang != 0);
			else if (assistant == 56) Bet(t, Read<N.NoteXiaZhuRsp>(data).iMoney);
			else if (assistant == 60) OpenCards(t);
			else if (assistant == 301 && data.Length <= DataParse.GetStructLength<MSG_GR_RS_NormalTalk>()) Send(t, 301, data);
		}

		// Sitting down (the room balance check): the robot takes the next seat, the table waits for the player's agree.
		void Sit(NiuTable t)
		{
			t.Phase = Phase.Wait;
			t.Next = null;
			t.Robot = (t.Station + 1) % Seats;
			SeatRobot(t, t.Robot, "Robot" + t.Robot, t.RobotMoney);
			N.GameStation_2 st = new N.GameStation_2();
			st.bStation = (byte)N.GAME_STATE.GS_WAIT_ARGEE;
			st.iBeginTime = BeginTime; st.iThinkTime = ThinkTime; st.iNtTime = NtTime; st.iShowCardTime = ShowCardTime;
			Send(t, 2, st);
			Send(t, 3, DeskMoney(Money(t)));
			Send(t, 1, Agreed(t.Robot));
		}

		static MSG_GR_R_UserAgree Agreed(int station)
		{
			return new MSG_GR_R_UserAgree { bDeskStation = (byte)station, bAgreeGame = 1 };
		}

		long[] Money(NiuTable t)
		{
			long[] money = new long[5];
			money[t.Station] = t.S.Account.Money;
			money[t.Robot] = t.RobotMoney;
			return money;
		}

		// Start or continue: the round begins and the bidding for the banker opens.
		void Agree(NiuTable t)
		{
			if (t.Phase != Phase.Wait) return;
			Send(t, 1, Agreed(t.Station));
			t.Phase = Phase.Bid;
			t.Bets = new int[Seats];
			t.Cards = new byte[Seats][];
			Send(t, 51, new byte[0]);
			Send(t, 52, BitConverter.GetBytes(IPAddress.HostToNetworkOrder(NtMoneyLess)));
			After(t, NtTime + 1, x => Bid(t, false));
		}

		// The player's bid (a bid counts only with more money than the least); the robot passes; the banker is named and betting opens.
		void Bid(NiuTable t, bool bid)
		{
			if (t.Phase != Phase.Bid) return;
			bid = bid && t.S.Account.Money > NtMoneyLess;
			Send(t, 53, new N.NoteUserQiangNTRsp { uDeskStation = t.Station, bIsQiang = (byte)(bid ? 1 : 0) });
			Send(t, 53, new N.NoteUserQiangNTRsp { uDeskStation = t.Robot, bIsQiang = 0 });
			t.Banker = bid ? t.Station : t.Robot;
			Send(t, 54, new N.NoteRandOneNTMsg { iNtStation = t.Banker, iFlag = bid ? 1 : 0 });
			Send(t, 62, BitConverter.GetBytes(IPAddress.HostToNetworkOrder(t.Banker)));
			Send(t, 55, new N.NoteXiaZhuMsg { uNtStation = t.Banker, iMaxXiaZhu = MaxBet });
			t.Phase = Phase.Bet;
			if (t.Banker == t.Station) Bet(t, t.Robot, MaxBet / 4);
			else After(t, ThinkTime + 1, x => Bet(t, MaxBet / 8));
		}

		// The player's bet: from a player who is not the banker, more than nothing, within the cap and the player's money.
		void Bet(NiuTable t, int money)
		{
			if (t.Phase == Phase.Bet && t.Banker != t.Station && money > 0 && money <= MaxBet && money <= t.S.Account.Money)
				Bet(t, t.Station, money);
		}

		void Bet(NiuTable t, int station, int money)
		{
			t.Bets[station] = money;
			Send(t, 56, new N.NoteXiaZhuRsp { uDeskStation = station, iMoney = money });
			Deal(t);
		}

		// Five cards a seat from a shuffled pack (suit in the high nibble, rank 1–13 in the low); the player sees only their own.
		void Deal(NiuTable t)
		{
			byte[] pack = new byte[52];
			for (int i = 0; i < 52; i++) pack[i] = (byte)((i / 13) << 4 | (i % 13 + 1));
			for (int i = 51; i > 0; i--)
			{
				int j = t.Deck.Next(i + 1);
				byte c = pack[i]; pack[i] = pack[j]; pack[j] = c;
			}
			int n = 0;
			foreach (int s in new[] { t.Station, t.Robot })
			{
				t.Cards[s] = new byte[5];
				Array.Copy(pack, n, t.Cards[s], 0, 5);
				n += 5;
			}
			Send(t, 57, new N.NoteSendCardRsg1 { bCard = (byte[])t.Cards[t.Station].Clone(), iCardCount = 5, iFirstSendStaion = t.Banker });
			Send(t, 58, new byte[0]);
			Send(t, 59, new byte[0]);
			t.Phase = Phase.Open;
			After(t, ShowCardTime + 10, OpenCards);
		}

		// The player opens: both hands are shown with the types the server computes, then the bets are settled.
		void OpenCards(Table table)
		{
			NiuTable t = (NiuTable)table;
			if (t.Phase != Phase.Open) return;
			t.Next = null;
			int[] type = new int[Seats];
			foreach (int s in new[] { t.Station, t.Robot })
			{
				byte[] bull;
				type[s] = HandType(t.Cards[s], out bull);
				N.NoteKaiPaiRsp m = new N.NoteKaiPaiRsp(0);
				m.uDeskStation = s;
				m.iCardType = type[s];
				m.bCard = (byte[])t.Cards[s].Clone();
				if (bull != null)
				{
					m.iCardNt = bull;
					int k = 0;
					foreach (byte c in t.Cards[s])
						if (Array.IndexOf(bull, c) < 0 && k < 2) m.iCardPoint[k++] = c;
				}
				Send(t, 60, m);
			}
			int[] points = new int[Seats];
			int player = t.Station == t.Banker ? t.Robot : t.Station;
			int win = type[player] > type[t.Banker] ? t.Bets[player] : -t.Bets[player];
			points[player] = win;
			points[t.Banker] = -win;
			t.S.Account.Money += points[t.Station];
			t.RobotMoney += points[t.Robot];
			Send(t, 61, Cut(points, Money(t)));
			t.Phase = Phase.Wait;
		}
	}

	public sealed class Game_10900500 : NiuNiuRound
	{
		public override uint GameId { get { return 10900500; } }

		protected override int HandType(byte[] cards, out byte[] bull)
		{
			byte[] idx = new byte[3];
			int sum = CommonManager_10900500.CanSum(cards, 5, ref idx);
			bull = sum < 0 ? null : new[] { cards[idx[0]], cards[idx[1]], cards[idx[2]] };
			return TypeOf(sum, CommonManager_10900500.IsGoldBull(cards, 5), CommonManager_10900500.IsHuLu(cards, 5),
				CommonManager_10900500.IsFourBomb(cards, 5), CommonManager_10900500.IsWuXiaoBull(cards, 5));
		}
	}
}
