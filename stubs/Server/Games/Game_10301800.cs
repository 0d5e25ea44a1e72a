// Stand-in for the game server of 10301800 (hundred-player baccarat): a plain round at the player's table with a
// robot banker: waiting, betting (tagXiaZhu), the deal by the third-card rule (tagKaiPai), the settlement (tagJieSuan).
using System;
using System.Collections.Generic;
using G = Game_10301800;

namespace Server
{
	public sealed class Game_10301800 : TableRound
	{
		/// Phase lengths in game seconds.
		public const int FreeTime = 3, BetTime = 15, OpenTime = 25;
		/// The chips the client shows (server units), the cap of each area, what applying for banker needs.
		public static readonly long[] Chips = { 100, 1000, 10000, 100000, 1000000 };
		public const long AreaCap = 1000000, BankerLimit = 1000000;
		/// What one unit bet on each area returns in tenths when the area wins (the client's g_arrAreaBase).
		public static readonly int[] AreaBase = { 20, 15, 120, 20, 25, 120, 90 };
		const int Areas = 7;

		public override uint GameId { get { return 10301800; } }

		sealed class Baccarat : Table
		{
			public byte State = (byte)G.GAME_STATE.GS_WAIT_AGREE;
			public int Banker;
			public long BankerMoney = 50000000, BankerWin;
			public int BankerRounds;
			public readonly long[] MyBets = new long[8];
			public readonly List<short> Waiting = new List<short>();
			public readonly int[] Road = new int[100];
			public G.tagGameStatisInfo Stats;
			public short[] Cards = new short[6];
			public Random Shoe;
		}

		protected override Table Open(Session s, int station)
		{
			return new Baccarat { Station = station, Banker = station == 1 ? 2 : 1, Shoe = new Random() };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			Baccarat t = (Baccarat)table;
			if (main == 150 && assistant == 1)
			{
				SeatRobot(t, t.Banker, "Banker", t.BankerMoney);
				Send(t, 2, Station(t));
				if (t.Next == null) After(t, FreeTime, Begin);
			}
			else if (main == 180 && assistant == (uint)G.GAME_MSG_TYPE.ASS_APPLY_GAME_DATA)
				Send(t, assistant, Station(t));
			else if (main == 180 && assistant == (uint)G.GAME_MSG_TYPE.ASS_XIA_ZHU)
				Bet(t, Read<G.tagXiaZhu>(data));
			else if (main == 180 && assistant == (uint)G.GAME_MSG_TYPE.ASS_SHANG_ZHUANG)
				Banker(t, Read<G.tagShangZhuang>(data));
		}

		// The game station (assistant 2) and the reconnect data (137) as one record.
		G.tagChongLian Station(Baccarat t)
		{
			G.tagChongLian m = new G.tagChongLian(0);
			m.m_bGameStation = t.State;
			m.m_iXiaZhuTime = BetTime; m.m_iKaiPaiTime = OpenTime; m.m_iFreeTime = FreeTime;
			m.m_iSYTime = Math.Max(0, (int)Left(t));
			m.m_iNowNtStation = t.Banker;
			m.m_iNowJuShu = t.BankerRounds; m.m_iZhuangBaShu = t.BankerRounds;
			m.m_iShangZhuangLimit = BankerLimit;
			m.iMaxNote = -1;
			m.m_iNTdata[2] = t.BankerWin;
			Caps(t, m.iMaxZhu, m.m_iQuYuZhu);
			Array.Copy(t.MyBets, m.m_iMeZhu, 8);
			Array.Copy(Chips, m.mChouMaArray, 5);
			Array.Copy(t.Road, m.m_iResultInfoArea, 100);
			WaitList(t, m.zhuangstation);
			Array.Copy(t.Cards, m.pai, 6);
			m.objGameStatisInfo = t.Stats;
			return m;
		}

		// What is left to bet on each area (the area totals are the player's own bets: the robots don't bet).
		static void Caps(Baccarat t, long[] caps, long[] totals)
		{
			for (int i = 0; i < Areas; i++)
			{
				caps[i] = AreaCap - t.MyBets[i];
				if (totals != null) totals[i] = t.MyBets[i];
			}
		}

		void WaitList(Baccarat t, short[] stations)
		{
			for (int i = 0; i < t.Waiting.Count && i < 180; i++) stations[i] = t.Waiting[i];
			stations[180] = (short)t.Waiting.Count;
		}

		void Begin(Table table)
		{
			Baccarat t = (Baccarat)table;
			t.State = (byte)G.GAME_STATE.GS_SEND_CARD;
			Array.Clear(t.MyBets, 0, t.MyBets.Length);
			Array.Clear(t.Cards, 0, t.Cards.Length);
			G.tagBeginData m = new G.tagBeginData(0);
			m.m_iShangZhuangLimit = BankerLimit;
			m.m_iZhuangBaShu = t.BankerRounds;
			m.m_iNowNtStation = t.Banker;
			m.m_iXiaZhuTime = BetTime; m.m_iKaiPaiTime = OpenTime; m.m_iFreeTime = FreeTime;
			m.iMaxNote = -1;
			m.m_iNTdata[2] = t.BankerWin;
			Caps(t, m.m_iMaxZhu, null);
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_BJL_BEGIN, m);
			After(t, BetTime, Open);
		}

		// A bet is taken while betting is open, on a real area, within the area's cap and the player's money.
		void Bet(Baccarat t, G.tagXiaZhu bet)
		{
			long mine = 0;
			foreach (long b in t.MyBets) mine += b;
			if (t.State != (byte)G.GAME_STATE.GS_SEND_CARD || bet.type < 0 || bet.type >= Areas || bet.money <= 0
				|| t.MyBets[bet.type] + bet.money > AreaCap || mine + bet.money > t.S.Account.Money)
				return;
			t.MyBets[bet.type] += bet.money;
			G.tagXiaZhu m = new G.tagXiaZhu(0);
			m.station = t.Station;
			m.money = bet.money;
			m.type = bet.type;
			m.m_iMeZhongZhu = mine + bet.money;
			Caps(t, m.m_iMaxZhu, m.m_iQuYuZhu);
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_XIA_ZHU, m);
		}

		// Applying for banker puts the player on the waiting list (money above the limit); quitting takes them off.
		void Banker(Baccarat t, G.tagShangZhuang req)
		{
			short me = (short)t.Station;
			bool ok = req.shang == 1 ? t.S.Account.Money > BankerLimit && !t.Waiting.Contains(me) : t.Waiting.Contains(me);
			if (ok)
			{
				if (req.shang == 1) t.Waiting.Add(me);
				else t.Waiting.Remove(me);
			}
			G.tagShangZhuang m = new G.tagShangZhuang(0);
			m.shang = req.shang;
			m.station = t.Station;
			m.success = ok ? 1 : 0;
			m.m_iNowNtStation = t.Banker;
			Caps(t, m.m_iMaxZhu, null);
			WaitList(t, m.zhuangstation);
			m.zhuangMoney = t.BankerMoney;
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_SHANG_ZHUANG, m);
		}

		void Open(Table table)
		{
			Baccarat t = (Baccarat)table;
			t.State = (byte)G.GAME_STATE.GS_PLAY_GAME;
			t.Cards = Deal(t.Shoe);
			G.tagKaiPai m = new G.tagKaiPai(0);
			Array.Copy(t.Cards, m.pai, 6);
			m.m_CardCount[0] = (byte)Count(t.Cards, 0);
			m.m_CardCount[1] = (byte)Count(t.Cards, 3);
			Array.Copy(WinAreas(t.Cards), m.m_iWinQuYu, Areas);
			WaitList(t, m.zhuangstation);
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_KAI_PAI, m);
			After(t, 1, Settle);
		}

		void Settle(Table table)
		{
			Baccarat t = (Baccarat)table;
			int[] win = WinAreas(t.Cards);
			long net = Net(t.MyBets, win);
			t.S.Account.Money += net;
			t.BankerMoney -= net;
			t.BankerWin -= net;
			t.BankerRounds++;
			int winner = Winner(t.Cards);
			for (int i = 0; i < t.Road.Length; i++)
				if (t.Road[i] <= 0) { t.Road[i] = winner; break; }
			t.Stats.iTotalCnt++;
			if (winner == 1) t.Stats.iTotalBankerCnt++;
			else if (winner == 2) t.Stats.iTotalPlayerCnt++;
			else t.Stats.iTotalPeaceCnt++;
			if (win[1] > 0) t.Stats.iTotalBigCnt++; else t.Stats.iTotalSmallCnt++;
			if (win[2] > 0) t.Stats.iTotalBankerDCnt++;
			if (win[5] > 0) t.Stats.iTotalPlayerDCnt++;

			G.tagJieSuan m = new G.tagJieSuan(0);
			m.m_iZhuangFen = -net;
			m.m_iUserFen = net;
			m.m_iNtWin = t.BankerWin;
			m.m_iZPaiXing[0] = Points(t.Cards, 0);
			m.m_iXPaiXing[0] = Points(t.Cards, 3);
			Array.Copy(win, m.m_iWinQuYu, Areas);
			WaitList(t, m.zhuangstation);
			m.iCurWinInfo = winner;
			m.zhuangMoney = t.BankerMoney;
			m.objStatisInfo = t.Stats;
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_SHOW_JS, m);
			After(t, OpenTime, Wait);
		}

		void Wait(Table table)
		{
			Baccarat t = (Baccarat)table;
			t.State = (byte)G.GAME_STATE.GS_WAIT_NEXT;
			G.tagDengDai m = new G.tagDengDai();
			m.zhuangstation = new short[181];
			WaitList(t, m.zhuangstation);
			m.m_iNtWin = t.BankerWin;
			m.m_iZhuangBaShu = t.BankerRounds;
			Send(t, (uint)G.GAME_MSG_TYPE.ASS_DENG_DAI, m);
			After(t, FreeTime, Begin);
		}

		// ---- the rule: cards are suit << 4 | rank (A = 1 .. K = 13); banker's three, then the player's three ----

		/// A card's baccarat points: 10 and the faces count 0.
		public static int Point(int card) { int r = card & 0x0f; return r >= 10 ? 0 : r; }

		/// The points of the hand starting at `from` (0 banker, 3 player).
		public static int Points(short[] cards, int from)
		{
			int p = 0;
			for (int i = from; i < from + 3; i++) if (cards[i] > 0) p += Point(cards[i]);
			return p % 10;
		}

		static int Count(short[] cards, int from)
		{
			int n = 0;
			for (int i = from; i < from + 3; i++) if (cards[i] > 0) n++;
			return n;
		}

		/// Deals two cards each, then the third cards by the tableau: the player draws on 0-5; the banker
		/// draws on 0-5 when the player stood, else by the player's third card; a natural 8 or 9 stops both.
		public static short[] Deal(Random shoe)
		{
			List<short> deck = new List<short>();
			for (int s = 0; s < 4; s++) for (int r = 1; r <= 13; r++) deck.Add((short)(s << 4 | r));
			Func<short> draw = () => { int i = shoe.Next(deck.Count); short c = deck[i]; deck.RemoveAt(i); return c; };
			short[] c6 = new short[6];
			c6[3] = draw(); c6[0] = draw(); c6[4] = draw(); c6[1] = draw();
			int player = Points(c6, 3), banker = Points(c6, 0);
			if (player >= 8 || banker >= 8) return c6;
			int third = -1;
			if (player <= 5) { c6[5] = draw(); third = Point(c6[5]); }
			if (BankerDraws(banker, third)) c6[2] = draw();
			return c6;
		}

		/// The banker's third card: `third` is the player's third card's points, -1 when the player stood.
		public static bool BankerDraws(int banker, int third)
		{
			if (third < 0) return banker <= 5;
			switch (banker)
			{
				case 0: case 1: case 2: return true;
				case 3: return third != 8;
				case 4: return third >= 2 && third <= 7;
				case 5: return third >= 4 && third <= 7;
				case 6: return third == 6 || third == 7;
				default: return false;
			}
		}

		/// 1 banker, 2 player, 3 tie (the client's road values).
		public static int Winner(short[] cards)
		{
			int b = Points(cards, 0), p = Points(cards, 3);
			return b > p ? 1 : p > b ? 2 : 3;
		}

		/// The winning areas as the client marks them: AreaBase[i] where area i wins, else 0. Big: five or six
		/// cards; small: four; a pair: the first two cards of a hand share their rank.
		public static int[] WinAreas(short[] cards)
		{
			int[] w = new int[8];
			int winner = Winner(cards);
			int n = Count(cards, 0) + Count(cards, 3);
			if (winner == 1) w[0] = AreaBase[0];
			if (winner == 2) w[3] = AreaBase[3];
			if (winner == 3) w[6] = AreaBase[6];
			if (n > 4) w[1] = AreaBase[1]; else w[4] = AreaBase[4];
			if ((cards[0] & 0x0f) == (cards[1] & 0x0f)) w[2] = AreaBase[2];
			if ((cards[3] & 0x0f) == (cards[4] & 0x0f)) w[5] = AreaBase[5];
			return w;
		}

		/// The player's win or loss: a winning area returns bet * base / 10, a tie returns the banker and player
		/// bets; every other bet is lost.
		public static long Net(long[] bets, int[] win)
		{
			long back = 0, all = 0;
			bool tie = win[6] > 0;
			for (int i = 0; i < Areas; i++)
			{
				all += bets[i];
				if (win[i] > 0) back += bets[i] * win[i] / 10;
				else if (tie && (i == 0 || i == 3)) back += bets[i];
			}
			return back - all;
		}
	}
}
