// Stand-in for the game server of 10306600 (three-card poker): a plain round with one robot at the player's desk: antes,
// the player's bets, looks, calls, folds and compares, the robot calling each bet, the settlement of the pot.
using System;
using System.Net;
using G = Game_10306600;

namespace Server
{
	public sealed class Game_10306600 : TableRound
	{
		/// Phase lengths in game seconds (the client's clocks), the ante, the largest bet of one action, the turns before
		/// the hands are compared by themselves (server units).
		public const int BeginTime = 30, ThinkTime = 15, Ante = 10, MaxNotes = 40, Cap = 2 * MaxNotes, MaxTurns = 5;
		public const long RobotMoney = 100000;
		const int Seats = 5;

		enum Phase { Wait, Bet }

		sealed class ThreeCards : Table
		{
			internal Phase Phase;
			internal int Robot, Turn, CurBet;
			internal bool Looked;
			internal long RobotMoney = Game_10306600.RobotMoney;
			internal int[] Stakes = new int[Seats];
			internal byte[][] Cards = new byte[Seats][];
			internal readonly Random Deck = new Random();
		}

		// The game's own hand types (GetCardShape) are read from a GameManager_10306600 of the server's own.
		static readonly GameManager_10306600 Rules = new GameManager_10306600();

		public override uint GameId { get { return 10306600; } }

		protected override Table Open(Session s, int station)
		{
			Rooms.Seat seat = Rooms.SeatOf(s.Account);
			return new ThreeCards { Station = seat != null ? seat.Station : station };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			ThreeCards t = (ThreeCards)table;
			if (main == 150 && assistant == 1) Sit(t);
			else if (main != 180) return;
			else if (assistant == 1) Agree(t);
			else if (assistant == (uint)G.sendAndRecvCard.GAME_CHECKRESULT) Act(t, Read<G.EZP_Game_ChectResult>(data));
			else if (assistant == 301 && data.Length <= DataParse.GetStructLength<MSG_GR_RS_NormalTalk>()) Send(t, 301, data);
		}

		// Sitting down: the robot takes the next seat; the table waits for the player's agree (GameStation_2, built by hand:
		// the record is internal to the game).
		void Sit(ThreeCards t)
		{
			t.Phase = Phase.Wait;
			t.Next = null;
			t.Robot = (t.Station + 1) % Seats;
			SeatRobot(t, t.Robot, "Robot" + t.Robot, t.RobotMoney);
			Writer w = new Writer().Byte((int)G.GAME_STATE.GS_WAIT_ARGEE).Byte(0).Byte(0).Byte(BeginTime).Byte(ThinkTime)
				.Int(Ante).Int(Ante).Int(Cap).Int(Cap * MaxTurns).Int(t.Robot).Int(0).Int(MaxTurns).Byte(0)
				.Bytes(new byte[5]).Int(0);
			for (int i = 0; i < Seats; i++) w.Int(0);
			Send(t, 2, w.ToArray());
			Send(t, 3, new G.GameDeskUserMoney { lUserCoins = Money(t) });
			Send(t, 1, Agreed(t.Robot));
		}

		static MSG_GR_R_UserAgree Agreed(int station)
		{
			return new MSG_GR_R_UserAgree { bDeskStation = (byte)station, bAgreeGame = 1 };
		}

		long[] Money(ThreeCards t)
		{
			long[] money = new long[Seats];
			money[t.Station] = t.S.Account.Money;
			money[t.Robot] = t.RobotMoney;
			return money;
		}

		// Start or continue: antes, three cards a seat, the player bets first.
		void Agree(ThreeCards t)
		{
			if (t.Phase == Phase.Bet) return;
			Send(t, 1, Agreed(t.Station));
			t.Phase = Phase.Bet;
			t.Turn = 0;
			t.CurBet = 0;
			t.Looked = false;
			Array.Clear(t.Stakes, 0, Seats);
			Deal(t);
			G.BeginUpgradeStruct m = new G.BeginUpgradeStruct();
			m.byZhuang = (byte)t.Robot;
			m.iSkin = Ante; m.iDizhu = Ante; m.iDingZhu = Cap;
			m.iPlayerJinBiNum = new int[Seats];
			m.iMaxXiaZhu = Cap * MaxTurns;
			m.nDeskStation = t.Station;
			m.iMaxTurnCount = MaxTurns;
			Send(t, (uint)G.SEND_STATE_TO_CLIENT.s2c_begin_upgrade, m);
			foreach (int s in new[] { t.Station, t.Robot }) t.Stakes[s] = Ante;
			// BeginXiaZhuStruct (internal): first bettor, largest bet, largest note, turn.
			Send(t, (uint)G.SEND_STATE_TO_CLIENT.s2c_begin_member, new Writer().Int(t.Station).Int(Cap).Int(MaxNotes).Int(1).ToArray());
			After(t, ThinkTime + 5, x => Fold(t));
		}

		void Deal(ThreeCards t)
		{
			byte[] pack = new byte[52];
			for (int i = 0; i < 52; i++) pack[i] = (byte)((i / 13) << 4 | (i % 13 + 1));
			for (int i = 51; i > 0; i--)
			{
				int j = t.Deck.Next(i + 1);
				byte c = pack[i]; pack[i] = pack[j]; pack[j] = c;
			}
			Array.Clear(t.Cards, 0, Seats);
			t.Cards[t.Station] = new[] { pack[0], pack[1], pack[2] };
			t.Cards[t.Robot] = new[] { pack[3], pack[4], pack[5] };
		}

		// The player's action on their turn (iFlag): 0 fold, 1 first bet, 2 raise, 3 call, 4 compare, 5 look.
		void Act(ThreeCards t, G.EZP_Game_ChectResult a)
		{
			if (t.Phase != Phase.Bet) return;
			switch (a.iFlag)
			{
				case (int)G.PlayType.QiPai:
					Fold(t);
					break;
				case (int)G.PlayType.KaiPai:
					if (t.Looked) return;
					t.Looked = true;
					G.EZP_Game_ChectResult look = Result(t, t.Station, a.iFlag, 0);
					look.byCard = (byte[])t.Cards[t.Station].Clone();
					look.iCardCount = 3;
					Send(t, (uint)G.SEND_STATE_TO_CLIENT.s2c_check_result, look);
					break;
				case (int)G.PlayType.XiaZhu:
				case (int)G.PlayType.JiaZhu:
					// A bet or a raise: more than the bet to call, at most the cap.
					if (a.iXiaZhuNum <= t.CurBet || a.iXiaZhuNum > Cap) return;
					if (!Stake(t, a.iFlag, a.iXiaZhuNum)) return;
					Turn(t);
					break;
				case (int)G.PlayType.GenZhu:
					if (t.CurBet == 0 || !Stake(t, a.iFlag, t.CurBet)) return;
					Turn(t);
					break;
				case (int)G.PlayType.BiPaiFail:
					if (t.Turn == 0 || !Stake(t, a.iFlag, t.CurBet)) return;
					Compare(t);
					break;
			}
		}

		G.EZP_Game_ChectResult Result(ThreeCards t, int station, int flag, int money)
		{
			G.EZP_Game_ChectResult m = new G.EZP_Game_ChectResult(0);
			m.byCurDesktion = station;
			m.iFlag = flag;
			m.iXiaZhuNum = money;
			m.iMaxNotes = MaxNotes;
			m.iCanXiaZhu = t.CurBet;
			m.iCountXiaZhuNum = t.Stakes[station];
			return m;
		}

		// The player puts money in (within what they have); every seat is told.
		bool Stake(ThreeCards t, int flag, int money)
		{
			if (t.Stakes[t.Station] + money > t.S.Account.Money) return false;
			t.Stakes[t.Station] += money;
			if (flag != (int)G.PlayType.BiPaiFail) t.CurBet = money;
			Send(t, (uint)G.SEND_STATE_TO_CLIENT.s2c_check_result, Result(t, t.Station, flag, money));
			return true;
		}

		// The robot calls; after the last turn the hands are compared, else a new turn and the player's move again.
		void Turn(ThreeCards t)
		{
			t.Stakes[t.Robot] += t.CurBet;
			Send(t, (uint)G.SEND_STATE_TO_CLIENT.s2c_check_result, Result(t, t.Robot, (int)G.PlayType.GenZhu, t.CurBet));
			t.Turn++;
			if (t.Turn >= MaxTurns) { Compare(t); return; }
			// EZP_Game_NewTurn (internal): the stakes, the turn.
			Writer w = new Writer();
			foreach (int s in t.Stakes) w.Int(s);
			Send(t, (uint)G.SEND_STATE_TO_CLIENT.s2c_xiazhu_request_more, w.Int(t.Turn).ToArray());
			G.EZP_Game_CheckResultRsp m = new G.EZP_Game_CheckResultRsp(0);
			m.byCurDesktion = t.Robot;
			m.byNextDesktion = t.Station;
			m.iMaxXiaZhu = t.CurBet;
			m.iCanXiaZhu = t.CurBet;
			m.iMaxNotes = MaxNotes;
			m.bIsCanJia = 1; m.bIsCanOpenCard = 1; m.bIsCanLookCard = (byte)(t.Looked ? 0 : 1);
			m.iBiPaiStation[t.Robot] = 1;
			m.iBiPaiCount = 1;
			Send(t, (uint)G.SEND_STATE_TO_CLIENT.s2c_gameround_onemore, m);
			After(t, ThinkTime + 5, x => Fold(t));
		}

		// The player folds: the robot takes the pot.
		void Fold(ThreeCards t)
		{
			if (t.Phase != Phase.Bet) return;
			Send(t, (uint)G.SEND_STATE_TO_CLIENT.s2c_check_result, Result(t, t.Station, (int)G.PlayType.QiPai, 0));
			Settle(t, t.Robot, true);
		}

		// The player's hand against the robot's (EZP_Game_CompareCard), then the settlement.
		void Compare(ThreeCards t)
		{
			int win = Beats(t.Cards[t.Station], t.Cards[t.Robot]) ? t.Station : t.Robot;
			G.EZP_Game_CompareCard m = new G.EZP_Game_CompareCard();
			m.byFirstPlayer = (byte)t.Station;
			m.bySencondPlayer = (byte)t.Robot;
			m.byWinPlayer = (byte)win;
			m.byLostPlayer = (byte)(win == t.Station ? t.Robot : t.Station);
			m.byIsMing = t.Looked ? 1 : 0;
			m.iNotes = t.CurBet;
			m.bCard = (byte[])t.Cards[win].Clone();
			Send(t, (uint)G.SEND_STATE_TO_CLIENT.s2c_compare_status, m);
			Settle(t, win, false);
		}

		/// Whether the challenger's three cards beat the other's: the better type by the game's GetCardShape (a lower
		/// Game_Pai_Type), then the higher ranks from the top (a pair's rank before the odd card's); equal hands lose for
		/// the challenger.
		public static bool Beats(byte[] challenger, byte[] other)
		{
			byte[] a = (byte[])challenger.Clone(), b = (byte[])other.Clone();
			int ta = (int)Rules.GetCardShape(a), tb = (int)Rules.GetCardShape(b);
			if (ta != tb) return ta < tb;
			Rules.sortCard(a);
			Rules.sortCard(b);
			if (ta == (int)G.Game_Pai_Type.PTYPE_DOUBLE) { PairFirst(a); PairFirst(b); }
			for (int i = 0; i < 3; i++)
				if (Rules.GetCardNum(a[i]) != Rules.GetCardNum(b[i])) return Rules.GetCardNum(a[i]) > Rules.GetCardNum(b[i]);
			return false;
		}

		// A sorted pair with the odd card on top turns to the pair, then the odd card.
		static void PairFirst(byte[] hand)
		{
			if (Rules.GetCardNum(hand[1]) == Rules.GetCardNum(hand[2])) { byte odd = hand[0]; hand[0] = hand[2]; hand[2] = odd; }
		}

		// The winner takes the pot; everyone's cards are shown (GameCutStruct).
		void Settle(ThreeCards t, int winner, bool folded)
		{
			t.Phase = Phase.Wait;
			t.Next = null;
			int pot = 0;
			foreach (int s in t.Stakes) pot += s;
			G.GameCutStruct m = new G.GameCutStruct();
			m.llBoBoNum = new int[Seats]; m.iTurePoint = new int[Seats]; m.llXiaZhuCount = (int[])t.Stakes.Clone();
			m.iBasePoint = Ante;
			m.bCard = new byte[3 * Seats]; m.iCountCard = new int[Seats]; m.iFuWuMoney = new int[Seats]; m.bIsDiu = new byte[Seats];
			foreach (int s in new[] { t.Station, t.Robot })
			{
				m.iTurePoint[s] = s == winner ? pot - t.Stakes[s] : -t.Stakes[s];
				t.Cards[s].CopyTo(m.bCard, 3 * s);
				m.iCountCard[s] = 3;
			}
			if (folded) m.bIsDiu[t.Station] = 1;
			t.S.Account.Money += m.iTurePoint[t.Station];
			t.RobotMoney += m.iTurePoint[t.Robot];
			m.curMoney = Money(t);
			Send(t, (uint)G.SEND_STATE_TO_CLIENT.s2C_UpStruct, m);
		}
	}
}
