// Stand-in for the game server of 12200100 (car-logo wheel): the player's table runs betting on the twelve car logos and
// banker/tie/player (56 bet, 57 repeat, 59 clear), the wheel's stop (53 state 2) with now and then a special prize, and the
// settlement (53 state 3); the jackpot special lets a player with a bet on the logo pick one of twelve hidden bases (62).
using System;
using System.Collections.Generic;
using Game_12200100;

namespace Server
{
	public sealed class Game_12200100 : TableRound
	{
		/// Phase lengths in game seconds. The client shows a jackpot, big three or big four ten seconds before it turns the
		/// wheel: their stop lasts SpecialWait more, the wheel then stops early in the settlement, and the jackpot's pick
		/// (shown when the wheel has stopped) adds ChoiceTime to the settlement.
		public const int BetTime = 10, OpenTime = 10, SpecialWait = 5, AccountTime = 5, ChoiceTime = 10;
		/// The chips of the five chip buttons (server units).
		public static readonly int[] Chips = { 100, 1000, 10000, 50000, 100000 };
		/// What a winning area returns per unit bet: the logos (car * 3 + colour), then banker, tie, player.
		public static readonly byte[] Base = { 40, 30, 20, 25, 20, 15, 15, 12, 10, 10, 8, 5, 2, 8, 2 };
		/// The wheel's places; place i stops on logo i % 12.
		public const int Places = 24;
		/// PrizeSpecial of a plain round (PRIZE_SPECIAL_TYPE.CARD_SPECIAL_MAX); the chances in a hundred of the specials
		/// (jackpot, big three: the result's car in its three colours, double: the result pays twice, big four: the result's
		/// colour on the four cars).
		public const byte NoSpecial = (byte)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_MAX;
		public static readonly int[] SpecialChances = { 40, 6, 6, 6 };
		const int Areas = GameMainMgr_12200100.AREA_COUNT, Logos = GameMainMgr_12200100.CAR_COUNT;
		const byte Betting = 1, Opening = 2, Accounts = 3;

		public override uint GameId { get { return 12200100; } }

		sealed class WheelTable : Table
		{
			public byte State = Betting;
			public readonly int[] Bets = new int[Areas], LastBets = new int[Areas];
			public readonly List<int> Results = new List<int>();
			public byte Prize, ZXH, Special = NoSpecial;
			/// The jackpot's pick is open (from the wheel's stop to the next betting).
			public bool Choice;
			public readonly Random Wheel = new Random();
		}

		protected override Table Open(Session s, int station)
		{
			return new WheelTable { Station = station };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			WheelTable t = (WheelTable)table;
			if (main == 150 && assistant == 1)
			{
				if (t.Next == null) { t.State = Betting; After(t, BetTime, Open); }
				Send(t, 2, Station(t));
			}
			else if (main != 180) return;
			else if (assistant == 56)
				Bet(t, Read<NoteMoneyData>(data));
			else if (assistant == 57)
				Repeat(t);
			else if (assistant == 59)
				Clear(t);
			else if (assistant == 62)
				Pick(t, Read<SelectPrizeResult>(data).mIndex);
		}

		// The station record while betting (GameStateData_Note; its head is GameStation_Head).
		GameStateData_Note Station(WheelTable t)
		{
			GameStateData_Note m = DataParse.BytesToStruct<GameStateData_Note>(new byte[DataParse.GetStructLength<GameStateData_Note>()]);
			m.bStation = t.State;
			m.bDeskStation = (byte)t.Station;
			m.iLeftTick = (int)(Left(t) * 1000);
			m.iTick = BetTime * 1000;
			Array.Copy(t.Bets, m.SelfAreaNotes, Areas);
			m.SelfTotalNotes = Total(t.Bets);
			Array.Copy(Chips, m.Chip, Chips.Length);
			m.Base = (byte[])Base.Clone();
			for (int i = 0; i < t.Results.Count; i++) m.ResultList[i] = t.Results[i];
			m.ResultCount = t.Results.Count;
			return m;
		}

		static int Total(int[] bets)
		{
			int all = 0;
			foreach (int b in bets) all += b;
			return all;
		}

		// One chip more (NoteMoney 1) or less (-1) on an area; State 0 accepted, 1 refused.
		void Bet(WheelTable t, NoteMoneyData req)
		{
			NoteMoneyDataTag m = new NoteMoneyDataTag();
			m.nDeskStation = t.Station;
			m.AreaIndex = req.AreaIndex;
			m.NoteKind = req.NoteKind;
			m.NoteMoney = req.NoteMoney;
			m.State = 1;
			if (t.State == Betting && req.AreaIndex >= 0 && req.AreaIndex < Areas && req.NoteKind >= 0 && req.NoteKind < Chips.Length
				&& (req.NoteMoney == 1 || req.NoteMoney == -1))
			{
				int money = Chips[req.NoteKind] * req.NoteMoney;
				if (t.Bets[req.AreaIndex] + money >= 0 && Total(t.Bets) + money <= t.S.Account.Money)
				{
					t.Bets[req.AreaIndex] += money;
					m.State = 0;
				}
			}
			Send(t, 56, m);
		}

		// The last round's bets once more (mState 0), if betting is open and the money covers them.
		void Repeat(WheelTable t)
		{
			ContinueNoteTag m = new ContinueNoteTag();
			m.nDeskStation = t.Station;
			m.AreaNoteMoney = new int[Areas];
			int all = Total(t.LastBets);
			m.mState = t.State == Betting && all > 0 && Total(t.Bets) + all <= t.S.Account.Money ? 0 : 1;
			if (m.mState == 0)
				for (int i = 0; i < Areas; i++)
				{
					t.Bets[i] += t.LastBets[i];
					m.AreaNoteMoney[i] = t.LastBets[i];
				}
			Send(t, 57, m);
		}

		// Every bet of the player back (the amounts refunded, by area).
		void Clear(WheelTable t)
		{
			if (t.State != Betting) return;
			CancelAllNoteTag m = new CancelAllNoteTag();
			m.nDeskStation = (byte)t.Station;
			m.NoteMoney = (int[])t.Bets.Clone();
			Array.Clear(t.Bets, 0, Areas);
			Send(t, 59, m);
		}

		// The wheel stops on a logo as its base implies, one of its two places; banker, tie or player as their pays (2, 8, 2)
		// imply; perhaps a special.
		void Open(Table table)
		{
			WheelTable t = (WheelTable)table;
			t.State = Opening;
			int logo = Draw(t.Wheel, 0, Logos);
			t.Prize = (byte)(logo + Logos * t.Wheel.Next(Places / Logos));
			t.ZXH = (byte)(Draw(t.Wheel, Logos, 3) - Logos);
			t.Special = (byte)Weighted(t.Wheel.Next(100), SpecialChances);
			t.Choice = t.Special == (byte)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_PRIZE && t.Bets[logo] > 0;
			int time = OpenTime + (t.Special == NoSpecial || t.Special == (byte)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_DOUBLE ? 0 : SpecialWait);
			GameStateUpdate_OpenPrize m = new GameStateUpdate_OpenPrize();
			m.iState = Opening;
			m.Tick = time * 1000;
			m.PrizeIndex = t.Prize;
			m.PrizeSpecial = t.Special;
			m.mSpecial = new byte[4];
			// Big three and big four land on mSpecial[0].
			m.mSpecial[0] = t.Prize;
			m.PrizeZXH = t.ZXH;
			m.WinLoseMoney = Return(t.Bets, logo, t.ZXH, t.Special);
			Send(t, 53, m);
			After(t, time, Account);
		}

		void Account(Table table)
		{
			WheelTable t = (WheelTable)table;
			t.State = Accounts;
			t.S.Account.Money += Return(t.Bets, t.Prize % Logos, t.ZXH, t.Special) - Total(t.Bets);
			// The history: the result, then a special as a mark of its own (ZXH 3 and up).
			t.Results.Add(t.Prize % Logos | t.ZXH << 8);
			if (t.Special != NoSpecial) t.Results.Add(t.Special + 3 << 8);
			while (t.Results.Count > 20) t.Results.RemoveAt(0);
			Array.Copy(t.Bets, t.LastBets, Areas);
			Array.Clear(t.Bets, 0, Areas);
			GameStateUpdate m = new GameStateUpdate();
			m.iState = Accounts;
			int time = AccountTime + (t.Choice ? ChoiceTime : 0);
			m.Tick = time * 1000;
			Send(t, 53, m);
			After(t, time, Begin);
		}

		// The jackpot's pick: the twelve logos' bases in a shuffled order behind the cards; the card picked pays its base
		// times the bet on the result's logo.
		void Pick(WheelTable t, int index)
		{
			if (!t.Choice || index < 0 || index >= Logos) return;
			t.Choice = false;
			SelectPrizeResultTag m = new SelectPrizeResultTag();
			m.nDeskStation = (byte)t.Station;
			m.nBase = new int[Logos];
			for (int i = 0; i < Logos; i++) m.nBase[i] = Base[i];
			for (int i = Logos - 1; i > 0; i--)
			{
				int j = t.Wheel.Next(i + 1), b = m.nBase[i];
				m.nBase[i] = m.nBase[j];
				m.nBase[j] = b;
			}
			m.winLoseMoney = t.LastBets[t.Prize % Logos] * m.nBase[index];
			t.S.Account.Money += m.winLoseMoney;
			Send(t, 62, m);
			// The client took the money at the settlement, before the pick: the hall's money refresh tells it the new.
			t.S.Send((int)ComDef.E_MSG_ID.MSG_ID_MONEY_REQUEST_CHANGE, t.S.Hall.Bank.Refresh(0, t.S.Account));
		}

		void Begin(Table table)
		{
			WheelTable t = (WheelTable)table;
			t.State = Betting;
			t.Choice = false;
			GameStateUpdate_Note m = new GameStateUpdate_Note();
			m.iState = Betting;
			m.Tick = BetTime * 1000;
			m.Base = (byte[])Base.Clone();
			Send(t, 53, m);
			After(t, BetTime, Open);
		}

		/// What the bets return when the wheel stops on the logo (0..11) with banker (0), tie (1) or player (2) and the special:
		/// the areas it lights (the logo; big three, big four: theirs, CommonTool.GetBlinkListBySpecialIndex) pay Base times
		/// their bets, a double twice that; banker and player twice, tie eight times (as the settlement shows: BetRRp).
		public static int Return(int[] bets, int logo, int zxh, int special)
		{
			int all = bets[Logos + zxh] * (zxh == 1 ? 8 : 2);
			foreach (int area in CommonTool.GetBlinkListBySpecialIndex(special, logo))
				all += bets[area] * Base[area] * (special == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_DOUBLE ? 2 : 1);
			return all;
		}

		// One of the areas from..from + count - 1, each drawn about as often as its base implies (1 in Base).
		static int Draw(Random wheel, int from, int count)
		{
			int[] weights = new int[count];
			for (int i = 0; i < count; i++) weights[i] = 1200 / Base[from + i];
			return from + Weighted(wheel, weights);
		}
	}
}
