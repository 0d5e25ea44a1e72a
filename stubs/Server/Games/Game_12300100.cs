// Stand-in for the game server of 12300100 (line slot): a spin of five reels of three icons paid on the game's nine lines
// (159 → 51), taking the win (152 → 52), the dice gamble of the win (153 → 53, 154 → 54, ending in 55), the exit (158).
using System;
using System.Collections.Generic;
using Game_12300100;

namespace Server
{
	public sealed class Game_12300100 : TableRound
	{
		public const int Reels = 5, Rows = 3, LineCount = (int)SHZ_CommonVar.LINE_COUNT;
		/// The bet per line the room allows (server units).
		public const int BetMin = 10, BetMax = 100;
		/// Icons 1..9 (EIconName); what a line pays per unit bet for 3, 4, 5 like icons from the first reel.
		public static readonly int[][] Pays =
		{
			null, new[] { 2, 5, 20 }, new[] { 3, 10, 40 }, new[] { 5, 15, 60 }, new[] { 7, 20, 100 }, new[] { 10, 30, 160 },
			new[] { 15, 40, 200 }, new[] { 20, 80, 400 }, new[] { 50, 200, 1000 }, new[] { 100, 500, 2000 },
		};
		/// Gamble choices (EBetValue): big (two dice over 7), even (7), small (under 7); 0 ends the gamble.
		public const byte Big = (byte)EBetValue.BetDa, Even = (byte)EBetValue.BetHe, Small = (byte)EBetValue.BetXiao;

		/// The cells (server order: row * 5 + reel) of each line, from the client's own line table
		/// (GameUIManager_12300100.GameUIGetItemData, which numbers cells reel * 3 + row).
		public static readonly int[][] Lines = ClientLines();

		public override uint GameId { get { return 12300100; } }

		sealed class LineTable : Table
		{
			public int LineCount = Game_12300100.LineCount, Bet = BetMin;
			public byte[] Icons = new byte[Reels * Rows];
			/// The win not yet taken, and the stake the gamble plays for.
			public long Win, Stake;
			public byte GambleType;
			public readonly List<byte> History = new List<byte>();
			public Random Draw;
		}

		static int[][] ClientLines()
		{
			GameUIManager_12300100 ui = new GameUIManager_12300100();
			int[][] lines = new int[LineCount][];
			for (int i = 0; i < LineCount; i++)
			{
				lines[i] = new int[Reels];
				BetterList<GameUIManager_12300100.ItemData> cells = ui.GameUIGetItemData(i, new byte[Reels]);
				for (int reel = 0; reel < Reels; reel++) lines[i][reel] = cells[reel].Index % Rows * Reels + cells[reel].Index / Rows;
			}
			return lines;
		}

		protected override Table Open(Session s, int station)
		{
			LineTable t = new LineTable { Station = station, Draw = new Random((int)GameId) };
			for (int i = 0; i < t.Icons.Length; i++) t.Icons[i] = (byte)(1 + t.Draw.Next(9));
			return t;
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			LineTable t = (LineTable)table;
			if (main == 150 && assistant == 1)
				Send(t, (uint)ASS_GAME_TYPE.SUB_S_GAME_SCENE, Station(t));
			else if (main != 180) return;
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_PLAYER_PLAYGAME_NEW)
				Spin(t, Read<CMD_C_Player_PlayGame>(data));
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_PLAYGAME_GETSCORE)
				TakeScore(t);
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_INTO_GAMBLE)
				IntoGamble(t, Read<CMD_C_Into_Gamble>(data).byGambleType);
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_PLAY_GAMBLE)
				Gamble(t, Read<CMD_C_Play_Gamble>(data).byPlayerChoose);
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_EXIT_GAME)
				Close(t);
		}

		static T New<T>() where T : struct
		{
			return DataParse.BytesToStruct<T>(new byte[DataParse.GetStructLength<T>()]);
		}

		GameStation_Play Station(LineTable t)
		{
			GameStation_Play m = New<GameStation_Play>();
			m.bStation = (byte)GameState.GAMESTATION_PLAY;
			m.bDeskStation = (byte)t.Station;
			m.bySubGameStation = (byte)GameManager_12300100.EGameState.GAMEPLAY;
			m.byGameResult = (byte[])t.Icons.Clone();
			m.nBetLineCount = t.LineCount;
			m.nBetMinLimit = BetMin;
			m.nBetMaxLimit = BetMax;
			m.nPlayerBet = t.Bet;
			m.nPlayerMoney = t.S.Account.Money;
			m.nWinScore = (int)t.Win;
			return m;
		}

		// A spin of bet per line on the lines: the stake is taken and the win paid at once (the money sent includes it).
		void Spin(LineTable t, CMD_C_Player_PlayGame req)
		{
			long stake = (long)req.nPlayerBet * req.nLineCount;
			if (req.nLineCount < 1 || req.nLineCount > LineCount || req.nPlayerBet < BetMin || req.nPlayerBet > BetMax || stake > t.S.Account.Money)
				return;
			t.LineCount = req.nLineCount;
			t.Bet = req.nPlayerBet;
			for (int i = 0; i < t.Icons.Length; i++) t.Icons[i] = (byte)(1 + t.Draw.Next(9));
			CMD_S_PlayGame_Result_New m = New<CMD_S_PlayGame_Result_New>();
			m.nDeskStation = t.Station;
			m.nLineCount = t.LineCount;
			m.nPlayerBet = t.Bet;
			m.byGameResult = (byte[])t.Icons.Clone();
			long win = 0;
			for (int line = 0; line < t.LineCount; line++)
			{
				int count = Count(t.Icons, line);
				int pay = Pay(t.Icons[Lines[line][0]], count);
				if (pay == 0) continue;
				m.byWinLine[line] = 1;
				for (int reel = 0; reel < count; reel++) m.byLineData[line * Reels + reel] = 1;
				m.nLineWinScore[line] = pay * t.Bet;
				win += pay * t.Bet;
			}
			t.Win = win;
			t.S.Account.Money += win - stake;
			m.nPlayerMoney = t.S.Account.Money;
			m.nTotalWinScore = (int)win;
			m.byGameSubStatus = (byte)GameManager_12300100.EGameState.GAMEPLAY;
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_PLAYGAME_RESULT, m);
		}

		/// How many like icons the line has from the first reel.
		public static int Count(byte[] icons, int line)
		{
			int count = 1;
			while (count < Reels && icons[Lines[line][count]] == icons[Lines[line][0]]) count++;
			return count;
		}

		/// What a line of count like icons pays per unit bet (3 or more).
		public static int Pay(byte icon, int count)
		{
			return count < 3 || icon < 1 || icon >= Pays.Length ? 0 : Pays[icon][count - 3];
		}

		// The win is the player's (it is in the money already); the score shown goes back to 0.
		void TakeScore(LineTable t)
		{
			CMD_S_GameScore_Result m = new CMD_S_GameScore_Result();
			m.nDeskStation = t.Station;
			m.nGameScore = (int)t.Win;
			m.nProfit = (int)(t.Win - (long)t.Bet * t.LineCount);
			m.nPlayerMoney = t.S.Account.Money;
			m.nBetLimitMin = BetMin;
			m.nBetLimitMax = BetMax;
			t.Win = 0;
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_GAMESCORE_RESULT, m);
		}

		// The gamble plays for twice (type 1), all (2) or half (3) of the win; more than the win comes from the money.
		void IntoGamble(LineTable t, byte type)
		{
			if (t.Win <= 0) return;
			t.GambleType = type;
			t.Stake = type == 1 ? Math.Min(2 * t.Win, t.S.Account.Money) : type == 3 ? Math.Max(1, t.Win / 2) : t.Win;
			CMD_S_Into_Gamble m = New<CMD_S_Into_Gamble>();
			m.nDeskStation = t.Station;
			m.nPlayerMoney = t.S.Account.Money;
			m.nPlayerBet = (int)t.Stake;
			m.byGambleType = type;
			t.History.CopyTo(m.byHistory);
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_INTO_GAMBLE, m);
		}

		// Two dice: a right guess wins the stake (even: four times), a wrong one loses it; the gamble ends when the player
		// turns back (after a loss the client does so itself): the win left is the player's.
		void Gamble(LineTable t, byte choice)
		{
			if (choice == (byte)EBetGambleChoose.RETURN || t.Stake <= 0)
			{
				Finish(t);
				return;
			}
			int d1 = 1 + t.Draw.Next(6), d2 = 1 + t.Draw.Next(6);
			byte result = Dice(d1, d2);
			long gain = GambleGain(choice, result, t.Stake);
			t.S.Account.Money += gain;
			t.Win = Math.Max(0, t.Win + gain);
			t.Stake = gain > 0 ? t.Stake + gain : 0;
			if (t.History.Count == (int)SHZ_CommonVar.GAMBLE_HISTORY_COUNT) t.History.RemoveAt(0);
			t.History.Add(result);
			CMD_S_Gamble_Result m = New<CMD_S_Gamble_Result>();
			m.nDeskStation = t.Station;
			m.nPlayerMoney = t.S.Account.Money;
			m.nPlayerBet = (int)t.Stake;
			m.byGambleType = t.GambleType;
			m.nPoint1 = d1;
			m.nPoint2 = d2;
			m.byResultType = result;
			m.byPlayerChooseType = choice;
			t.History.CopyTo(m.byHistory);
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_GAMBLE_RESULT, m);
		}

		/// What two dice show: big over 7, even at 7, small under 7.
		public static byte Dice(int d1, int d2)
		{
			int sum = d1 + d2;
			return sum > 7 ? Big : sum == 7 ? Even : Small;
		}

		/// What a gamble adds to the money: the stake (even: four times) when the guess is right, else minus the stake.
		public static long GambleGain(byte choice, byte result, long stake)
		{
			if (choice != result) return -stake;
			return result == Even ? 4 * stake : stake;
		}

		void Finish(LineTable t)
		{
			CMD_S_Gamble_Finish m = new CMD_S_Gamble_Finish();
			m.nDeskStation = t.Station;
			m.nPlayerMoney = t.S.Account.Money;
			m.nPlayerBet = (int)t.Win;
			m.nPlayerLineCount = t.LineCount;
			m.nPlayerBetPerLine = t.Bet;
			t.Win = 0;
			t.Stake = 0;
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_GAMBLE_FINISH, m);
		}
	}
}
