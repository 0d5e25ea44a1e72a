// Stand-in for the game server of 12000100 (gem elimination): the player's stake (52), a board of gems drawn per column,
// its clears by the elimination rule paid from the game's own score table (54 → 55), the round's end (56 → 61), the exit (59).
using System;
using System.Collections.Generic;
using G = GameDefine_12000100;

namespace Server
{
	public sealed class Game_12000100 : TableRound
	{
		/// The room base (server units), the stake and lines the player starts with, the lines a round may have.
		public const int RoomBase = 10, MaxLines = 5;
		/// Gem kinds 1..5 (6 and up would be the drill, which this round never draws).
		public const int Kinds = 5;
		/// The level this stand-in plays: the wall is level + 3 cells wide and high.
		public const int Level = 1;
		/// Cascade steps one round may take, so the columns of the board (bStone) never run dry.
		const int MaxSteps = 8;

		// The score table is the client's own (GameUIManager_12000100.InitScoreTable / GetClearGemSocre).
		static readonly GameUIManager_12000100 Rules = NewTable();

		public override uint GameId { get { return 12000100; } }

		sealed class GemTable : Table
		{
			public int Bet = RoomBase, Lines = 1;
			public Random Stones;
		}

		static GameUIManager_12000100 NewTable()
		{
			GameUIManager_12000100 t = new GameUIManager_12000100();
			t.InitScoreTable();
			return t;
		}

		protected override Table Open(Session s, int station)
		{
			return new GemTable { Station = station, Stones = new Random((int)GameId) };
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
				Send(t, (uint)G.ASS_GAME_TYPE.ASS_GAMEUPDATEINFO, Update(t));
			else if (assistant == (uint)G.ASS_GAME_TYPE.ASS_GetReward_End)
				Send(t, (uint)G.ASS_GAME_TYPE.ASS_GetReward_End, new byte[0]);
			else if (assistant == (uint)G.ASS_GAME_TYPE.ASS_KeepState_Exit)
				Close(t);
		}

		G.GameStation_2 Station(GemTable t)
		{
			G.GameStation_2 m = new G.GameStation_2();
			m.bStation = (byte)G.CodeStation.GS_NORMAL;
			m.iRoomBase = RoomBase;
			m.iUserMoney = t.S.Account.Money;
			m.uGameGuan = Level;
			m.uCurSelNum = t.Lines;
			m.uCurSelBeiLv = t.Bet;
			m.uDuoBaoMinMony = 10000;
			return m;
		}

		G.GameUpdateInfo Update(GemTable t)
		{
			G.GameUpdateInfo m = new G.GameUpdateInfo();
			m.uUserMoney = t.S.Account.Money;
			m.uGameGuan = Level;
			m.uCurSelNum = t.Lines;
			m.uCurSelBeiLv = t.Bet;
			return m;
		}

		// One round: the stake is taken, the board drawn and cleared, the clears paid; the player sees the result
		// in 55 (Game_PlayInfo, then one Game_StoneClearInfo a clear) and the money in 61 after the client's 56.
		void Play(GemTable t)
		{
			long stake = (long)t.Bet * t.Lines;
			if (t.S.Account.Money < stake)
			{
				Send(t, (uint)G.ASS_GAME_TYPE.ASS_USERMONEY_NOTENOUGH, new byte[0]);
				return;
			}
			byte[] stones = new byte[15 * 12];
			for (int i = 0; i < stones.Length; i++) stones[i] = (byte)(1 + t.Stones.Next(Kinds));
			List<G.Game_StoneClearInfo> clears = Clears(stones, Level);
			long win = 0;
			foreach (G.Game_StoneClearInfo c in clears) win += Score(c, t.Bet, t.Lines);
			t.S.Account.Money += win - stake;

			G.Game_PlayInfo info = new G.Game_PlayInfo();
			info.iGameGuan = Level;
			info.bStone = stones;
			info.uClearNum = (byte)clears.Count;
			Writer w = new Writer().Bytes(DataParse.StructToBytes(info));
			foreach (G.Game_StoneClearInfo c in clears) w.Bytes(DataParse.StructToBytes(c));
			Send(t, (uint)G.ASS_GAME_TYPE.ASS_Send_PlayInfo, w.ToArray());
		}

		/// What a clear pays: the table value for its count and stone kind times the stake over ten, for each line.
		public static long Score(G.Game_StoneClearInfo c, int bet, int lines)
		{
			return Rules.GetClearGemSocre(c.bClearNum, c.bStoneType, Level) * bet * lines / 10;
		}

		/// The clears of a board as the client plays them. The wall is level + 3 cells square, row 0 at the bottom; cell
		/// (row, col) is index row * width + col. Column c takes its gems from stones[c], stones[c + width], ... in turn
		/// (as GetNewGem takes them): the first width fill the column bottom up, the next waits above it and falls
		/// in when a gem below is cleared. Each step clears every group of width or more gems of one kind joined side
		/// by side (one record a group, all with the step as bIndex), then the columns close up and refill.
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
						List<int> group = Group(columns, r, c, width);
						if (group.Count < width) continue;
						G.Game_StoneClearInfo info = new G.Game_StoneClearInfo();
						info.bIndex = (byte)step;
						info.bStoneType = columns[c][r];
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
