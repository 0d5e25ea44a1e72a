// Stand-in for the game server of 12300100 (line slot): a spin of five reels of three icons paid on the game's nine lines
// (159 → 51), the Mary that a line of 水浒传 opens (155 → 56, each roll 156 → 57, its end 157 → 58), taking the win
// (152 → 52), the dice gamble of the win (153 → 53, 154 → 54, ending in 55), the exit (158).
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
		/// Icons 1..9 (EIconName, as the client names their sounds: 忠义堂, 替天行道, 宋江, 林冲, 鲁智深, 大刀, 双枪, 斧头,
		/// 水浒传); what a line pays per unit bet for 3, 4, 5 like icons from the first reel.
		public static readonly int[][] Pays =
		{
			null, new[] { 50, 200, 1000 }, new[] { 20, 80, 400 }, new[] { 15, 40, 200 }, new[] { 10, 30, 160 }, new[] { 7, 20, 100 },
			new[] { 5, 15, 60 }, new[] { 3, 10, 40 }, new[] { 2, 5, 20 }, new[] { 100, 500, 2000 },
		};
		/// How often the reels show each icon: 水浒传, whose line of 3, 4 or 5 opens the Mary with 1, 2 or 3 rolls, three
		/// times as often as each of the others, so that a few spins reach it.
		public static readonly int[] Weights = { 0, 1, 1, 1, 1, 1, 1, 1, 1, 3 };
		public const byte Shuihu = (byte)EIconName.UI_Icon_01;
		/// The Mary: its ring of 24 cells (0 the exit, else an icon 1..8); a roll lights a cell and turns four reels of
		/// icons 1..8. The cell's icon pays ItemPays (icons 1..8) when a reel shows it, and 2, 3 or 4 reels showing the
		/// third reel's icon pay SamePays; both times the spin's stake; the exit pays nothing.
		public static readonly byte[] Ring = { 0, 8, 7, 6, 5, 4, 0, 3, 2, 1, 8, 7, 0, 6, 5, 4, 3, 8, 0, 7, 6, 2, 1, 5 };
		public static readonly int[] ItemPays = { 200, 100, 70, 50, 20, 10, 5, 2 };
		public static readonly int[] SamePays = { 2, 20, 500 };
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
			/// In the Mary, and its rolls left.
			public bool Mary;
			public int Rolls;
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
			LineTable t = new LineTable { Station = station, Draw = new Random() };
			for (int i = 0; i < t.Icons.Length; i++) t.Icons[i] = Icon(t.Draw);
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
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_INTO_BONUS)
				IntoMary(t);
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_BONUS_PLAY)
				Roll(t);
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_BONUS_FINISH)
				MaryFinish(t);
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

		// A spin of bet per line on the lines: the stake is taken and the win paid at once. The client shows the money
		// less the win until it is taken, taking the stake off the figure sent when the spin won: then the figure is the
		// money before the spin.
		void Spin(LineTable t, CMD_C_Player_PlayGame req)
		{
			long stake = (long)req.nPlayerBet * req.nLineCount;
			if (t.Mary || req.nLineCount < 1 || req.nLineCount > LineCount || req.nPlayerBet < BetMin || req.nPlayerBet > BetMax || stake > t.S.Account.Money)
				return;
			t.LineCount = req.nLineCount;
			t.Bet = req.nPlayerBet;
			for (int i = 0; i < t.Icons.Length; i++) t.Icons[i] = Icon(t.Draw);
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
				if (t.Icons[Lines[line][0]] == Shuihu) t.Rolls = Math.Max(t.Rolls, count - 2);
			}
			t.Mary = t.Rolls > 0;
			t.Win = win;
			t.S.Account.Money += win - stake;
			m.nPlayerMoney = t.S.Account.Money - (win > 0 ? win - stake : 0);
			m.nTotalWinScore = (int)win;
			m.byGameSubStatus = (byte)(t.Mary ? GameManager_12300100.EGameState.GAMEBONUS : GameManager_12300100.EGameState.GAMEPLAY);
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_PLAYGAME_RESULT, m);
		}

		/// An icon of the reels, drawn by Weights.
		public static byte Icon(Random draw)
		{
			return (byte)Weighted(draw, Weights);
		}

		// The Mary opens: the ring, the pays, the rolls; the money shown is the money less the win (as the bank shows it).
		void IntoMary(LineTable t)
		{
			if (!t.Mary) return;
			CMD_S_Into_Bonus m = New<CMD_S_Into_Bonus>();
			m.nDeskStation = t.Station;
			m.nPlayerMoney = t.S.Account.Money - t.Win;
			m.nPlayerMainGameWin = (int)t.Win;
			m.nPlayerTotalBet = t.Bet * t.LineCount;
			m.nTotalCount = t.Rolls;
			m.nRemianCount = t.Rolls;
			Array.Copy(ItemPays, m.nItemMultiply, ItemPays.Length);
			Array.Copy(Ring, m.byPositionItem, Ring.Length);
			Array.Copy(SamePays, m.nSameIconMultiply, SamePays.Length);
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_INTO_BONUS, m);
		}

		// A roll: the win is paid at once and added to the win not yet taken. The client's light runs back from
		// nOldPosition through the ring, which it fills in reverse, so it stops on cell nNewPosition when it starts at 0.
		void Roll(LineTable t)
		{
			if (!t.Mary || t.Rolls <= 0) return;
			CMD_S_Bonus_Result m = New<CMD_S_Bonus_Result>();
			byte[] four = m.byFourItemData;
			for (int i = 0; i < four.Length; i++) four[i] = (byte)(1 + t.Draw.Next(8));
			m.nNewPosition = t.Draw.Next(Ring.Length);
			byte icon = Ring[m.nNewPosition];
			int same = Array.FindAll(four, x => x == four[2]).Length;
			if (icon > 0 && Array.IndexOf(four, icon) >= 0) m.nBonusItemRate = ItemPays[icon - 1];
			if (icon > 0 && same >= 2) m.nFourItemRate = SamePays[same - 2];
			long win = (long)(m.nBonusItemRate + m.nFourItemRate) * t.Bet * t.LineCount;
			t.S.Account.Money += win;
			t.Win += win;
			t.Rolls--;
			m.nDeskStation = t.Station;
			m.nPlayerMoney = t.S.Account.Money - t.Win;
			m.nPlayerBonusTotalWin = (int)t.Win;
			m.nPlayerTotalBet = t.Bet * t.LineCount;
			m.nRemianCount = t.Rolls;
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_BONUS_RESULT, m);
		}

		// The Mary ends: back to play with the whole win to take or gamble (the client takes the stake off the money sent).
		void MaryFinish(LineTable t)
		{
			if (!t.Mary || t.Rolls > 0) return;
			t.Mary = false;
			CMD_S_Bonus_Finish m = New<CMD_S_Bonus_Finish>();
			m.nDeskStation = t.Station;
			m.nPlayerMoney = t.S.Account.Money - t.Win + t.Bet * t.LineCount;
			m.nPlayerMainGameWin = (int)t.Win;
			m.nPlayerTotalBet = t.Bet * t.LineCount;
			m.nPlayerLineCount = t.LineCount;
			m.nPlayerBetPerLine = t.Bet;
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_BONUS_FINISH, m);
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
			if (t.Mary) return;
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
			if (t.Win <= 0 || t.Mary) return;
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
