// Stand-in for the game server of 12000100 (gem elimination): the player's stake (52), a board of gems and drills drawn per
// column, its clears by the elimination rule paid from the game's own score table (54 → 55), the round's end (56 → 61), the
// drills that pass a level (three levels, the wall one gem wider each), the treasure after the third (57, its end 58), the exit (59).
using System;
using System.Collections.Generic;
using G = GameDefine_12000100;

namespace Server
{
	public sealed class Game_12000100 : TableRound
	{
		/// The room base (server units), the stake and lines the player starts with, the lines a round may have.
		public const int RoomBase = 10, MaxLines = 5;
		/// Gem kinds 1..5; stone 6 is the drill, one stone in DrillChance.
		public const int Kinds = 5, Drill = 6, DrillChance = 12;
		/// The levels (the wall is level + 3 cells wide and high) and the drills that pass one.
		public const int Levels = 3, DrillsToPass = 5;
		/// The treasure's five chests pay the stake (bet times lines) times these; the chances of each in a hundred; the
		/// money the player needs to take part (uDuoBaoMinMony).
		public static readonly int[] ChestTimes = { 5, 10, 20, 50, 100 }, ChestChances = { 40, 30, 18, 9, 3 };
		public const int TreasureMinMoney = 10000;
		/// Cascade steps one round may take, so the columns of the board (bStone) never run dry.
		const int MaxSteps = 8;

		// The score table is the client's own (GameUIManager_12000100.InitScoreTable / GetClearGemSocre).
		static readonly GameUIManager_12000100 Rules = ScoreTable();

		public override uint GameId { get { return 12000100; } }

		sealed class GemTable : Table
		{
			public int Bet = RoomBase, Lines = 1;
			public int Level = 1, Drills;
			/// The treasure's reward, paid when the player has opened it (58).
			public long Reward;
			public readonly Random Stones = new Random();
		}

		static GameUIManager_12000100 ScoreTable()
		{
			GameUIManager_12000100 ui = new GameUIManager_12000100();
			ui.InitScoreTable();
			return ui;
		}

		protected override Table Open(Session s, int station)
		{
			return new GemTable { Station = station };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			GemTable t = (GemTable)table;
			if (main == 150 && assistant == 1)
				Send(t, (uint)G.CodeStation.GS_NORMAL, Station(t));
			else if (main != 180) return;
			else if (assistant == (uint)G.ASS_GAME_TYPE.ASS_Game_SetDataInfo)
			{
				G.SetGameDataInfo set = Read<G.SetGameDataInfo>(data);
				if (set.GamePoint >= RoomBase && set.GamePoint <= RoomBase * 20 && set.GameNum >= 1 && set.GameNum <= MaxLines)
				{
					t.Bet = set.GamePoint;
					t.Lines = set.GameNum;
				}
			}
			else if (assistant == (uint)G.ASS_GAME_TYPE.ASS_Get_DataInfo)
				Play(t);
			else if (assistant == (uint)G.ASS_GAME_TYPE.ASS_ClearStone_End)
				End(t);
			else if (assistant == (uint)G.ASS_GAME_TYPE.ASS_GetReward_End)
			{
				t.S.Account.Money += t.Reward;
				t.Reward = 0;
				Send(t, (uint)G.ASS_GAME_TYPE.ASS_GetReward_End, new byte[0]);
				Send(t, (uint)G.ASS_GAME_TYPE.ASS_GAMEUPDATEINFO, Update(t));
			}
			else if (assistant == (uint)G.ASS_GAME_TYPE.ASS_KeepState_Exit)
				Close(t);
		}

		G.GameStation_2 Station(GemTable t)
		{
			G.GameStation_2 m = new G.GameStation_2();
			m.bStation = (byte)G.CodeStation.GS_NORMAL;
			m.iRoomBase = RoomBase;
			m.iUserMoney = t.S.Account.Money;
			m.uGameGuan = t.Level;
			m.uCurZuanCount = t.Drills;
			m.uCurSelNum = t.Lines;
			m.uCurSelBeiLv = t.Bet;
			m.uDuoBaoMinMony = TreasureMinMoney;
			return m;
		}

		G.GameUpdateInfo Update(GemTable t)
		{
			G.GameUpdateInfo m = new G.GameUpdateInfo();
			m.uUserMoney = t.S.Account.Money;
			m.uGameGuan = t.Level;
			m.uCurZuanCount = t.Drills;
			m.uCurSelNum = t.Lines;
			m.uCurSelBeiLv = t.Bet;
			return m;
		}

		// One round: the stake is taken, the board drawn and cleared, the clears paid and the drills counted; the player
		// sees the result in 55 (Game_PlayInfo, then one Game_StoneClearInfo a clear) and the money in 61 after the client's 56.
		void Play(GemTable t)
		{
			long stake = (long)t.Bet * t.Lines;
			if (t.S.Account.Money < stake)
			{
				Send(t, (uint)G.ASS_GAME_TYPE.ASS_USERMONEY_NOTENOUGH, new byte[0]);
				return;
			}
			byte[] stones = new byte[15 * 12];
			for (int i = 0; i < stones.Length; i++) stones[i] = (byte)(t.Stones.Next(DrillChance) == 0 ? Drill : 1 + t.Stones.Next(Kinds));
			List<G.Game_StoneClearInfo> clears = Clears(stones, t.Level);
			long win = 0;
			foreach (G.Game_StoneClearInfo c in clears)
				if (c.bStoneType == Drill) t.Drills++;
				else win += Score(c, t.Bet, t.Lines, t.Level);
			t.S.Account.Money += win - stake;

			G.Game_PlayInfo info = new G.Game_PlayInfo();
			info.iGameGuan = (byte)t.Level;
			info.bStone = stones;
			info.uClearNum = (byte)clears.Count;
			Writer w = new Writer().Bytes(DataParse.StructToBytes(info));
			foreach (G.Game_StoneClearInfo c in clears) w.Bytes(DataParse.StructToBytes(c));
			Send(t, (uint)G.ASS_GAME_TYPE.ASS_Send_PlayInfo, w.ToArray());
		}

		// The round's end (56): the money and level in 61. Drills enough pass the level; after the last the treasure (57)
		// opens for a player with the money for it, its chest drawn and paid when opened (58), and play starts over at level 1.
		void End(GemTable t)
		{
			if (t.Drills >= DrillsToPass)
			{
				t.Drills = 0;
				t.Level++;
			}
			bool treasure = t.Level > Levels;
			if (treasure) t.Level = 1;
			Send(t, (uint)G.ASS_GAME_TYPE.ASS_GAMEUPDATEINFO, Update(t));
			if (!treasure) return;
			G.RewardInfo reward = new G.RewardInfo(0);
			if (t.S.Account.Money >= TreasureMinMoney)
			{
				reward.bCanSend = 1;
				reward.iRewardIndex = Weighted(t.Stones, ChestChances);
				for (int i = 0; i < ChestTimes.Length; i++) reward.iRewardVal[i] = t.Bet * t.Lines * ChestTimes[i];
				t.Reward = reward.iRewardVal[reward.iRewardIndex];
			}
			Send(t, (uint)G.ASS_GAME_TYPE.ASS_SEND_RewardInfo, reward);
		}

		/// What a clear pays: the table value for its count and stone kind on the level times the stake over ten, for each line.
		public static long Score(G.Game_StoneClearInfo c, int bet, int lines, int level)
		{
			return Rules.GetClearGemSocre(c.bClearNum, c.bStoneType, level) * bet * lines / 10;
		}

		/// The clears of a board as the client plays them. The wall is level + 3 cells square, row 0 at the bottom; cell
		/// (row, col) is index row * width + col. Column c takes its gems from stones[c], stones[c + width], ... in turn
		/// (as GetNewGem takes them): the first width fill the column bottom up, the next waits above it and falls
		/// in when a gem below is cleared. Each step clears every group of width or more gems of one kind joined side
		/// by side and every drill on the wall (one record a group or drill, all with the step as bIndex), then the columns
		/// close up and refill.
		public static List<G.Game_StoneClearInfo> Clears(byte[] stones, int level)
		{
			int width = level + 3;
			List<G.Game_StoneClearInfo> clears = new List<G.Game_StoneClearInfo>();
			List<byte>[] columns = new List<byte>[width];
			int[] next = new int[width];
			for (int c = 0; c < width; c++)
			{
				columns[c] = new List<byte>();
				while (columns[c].Count < width) { columns[c].Add(stones[c + next[c] * width]); next[c]++; }
			}
			int perColumn = stones.Length / width;
			for (int step = 0; step < MaxSteps; step++)
			{
				bool[,] gone = new bool[width, width];
				int found = 0;
				for (int r = 0; r < width; r++)
					for (int c = 0; c < width; c++)
					{
						if (gone[r, c]) continue;
						byte kind = columns[c][r];
						List<int> group = kind == Drill ? new List<int> { r * width + c } : Group(columns, r, c, width);
						if (kind != Drill && group.Count < width) continue;
						G.Game_StoneClearInfo info = new G.Game_StoneClearInfo();
						info.bIndex = (byte)step;
						info.bStoneType = kind;
						info.bClearNum = (byte)group.Count;
						info.bClearIndex = new byte[36];
						for (int i = 0; i < group.Count; i++)
						{
							info.bClearIndex[i] = (byte)group[i];
							gone[group[i] / width, group[i] % width] = true;
						}
						clears.Add(info);
						found++;
					}
				if (found == 0) break;
				bool dry = false;
				for (int c = 0; c < width; c++)
				{
					for (int r = width - 1; r >= 0; r--) if (gone[r, c]) columns[c].RemoveAt(r);
					while (columns[c].Count < width)
					{
						// The gem waiting above the column (next[c]) must stay in the stones too.
						if (next[c] + 1 >= perColumn) { dry = true; break; }
						columns[c].Add(stones[c + next[c] * width]);
						next[c]++;
					}
				}
				if (dry) break;
			}
			return clears;
		}

		// The cells joined to (row, col) by sides through gems of its kind, as indexes row * width + col, in the order found.
		static List<int> Group(List<byte>[] columns, int row, int col, int width)
		{
			byte kind = columns[col][row];
			List<int> group = new List<int> { row * width + col };
			for (int i = 0; i < group.Count; i++)
			{
				int r = group[i] / width, c = group[i] % width;
				foreach (int[] d in new[] { new[] { 1, 0 }, new[] { -1, 0 }, new[] { 0, 1 }, new[] { 0, -1 } })
				{
					int nr = r + d[0], nc = c + d[1];
					if (nr < 0 || nc < 0 || nr >= width || nc >= width) continue;
					int index = nr * width + nc;
					if (columns[nc][nr] == kind && !group.Contains(index)) group.Add(index);
				}
			}
			return group;
		}
	}
}
