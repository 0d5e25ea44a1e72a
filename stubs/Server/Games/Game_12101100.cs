// Stand-in for the game server of 12101100 (reel slot): the room's settings and pay table (GameInfo), a spin of five reels
// of three icons paid on 25 lines (56 → 76), the double-up guess of the win (62 → 62/63), the player leaving (66).
using System;
using System.Collections.Generic;
using System.Reflection;
using Game_12101100;

namespace Server
{
	using GameInfo = Game_12101100.GameInfo;

	/// Named Round_12101100, not Game_12101100, so that the class does not hide the game's namespace Game_12101100
	/// from the other files of namespace Server.
	public sealed class Round_12101100 : TableRound
	{
		public const int Reels = 5, Rows = 3, LineCount = 25;
		/// The chips a line bet is made of (server units), the chip and the points per line the player starts with.
		public static readonly int[] Chips = { 1, 10, 100, 1000, 10000 };
		public const int StartChip = 10, StartPoints = 1;
		/// Icon kinds a reel shows (AnimationKind 0..9; the coin and the edict of the free games are not drawn here).
		public const int Kinds = 10;
		/// What a line pays per point and chip: kind * 4 + (count - 2) for 2..5 like icons from the first reel
		/// (the client reads it as GameInfo.mPoint).
		public static readonly int[] Pays =
		{
			0, 5, 10, 25,  0, 5, 10, 30,  0, 5, 15, 35,  0, 10, 20, 40,  0, 10, 25, 50,
			0, 15, 40, 100,  0, 20, 50, 150,  0, 25, 75, 200,  2, 30, 100, 300,  2, 40, 150, 500,
			0, 0, 0, 0,  0, 0, 0, 0,
		};
		/// The row of each reel a line runs through (0 top).
		public static readonly int[][] Lines =
		{
			new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 1, 2, 1, 0 }, new[] { 2, 1, 0, 1, 2 },
			new[] { 1, 0, 0, 0, 1 }, new[] { 1, 2, 2, 2, 1 }, new[] { 0, 0, 1, 2, 2 }, new[] { 2, 2, 1, 0, 0 }, new[] { 1, 2, 1, 0, 1 },
			new[] { 1, 0, 1, 2, 1 }, new[] { 0, 1, 1, 1, 0 }, new[] { 2, 1, 1, 1, 2 }, new[] { 0, 1, 0, 1, 0 }, new[] { 2, 1, 2, 1, 2 },
			new[] { 1, 1, 0, 1, 1 }, new[] { 1, 1, 2, 1, 1 }, new[] { 0, 0, 2, 0, 0 }, new[] { 2, 2, 0, 2, 2 }, new[] { 0, 2, 2, 2, 0 },
			new[] { 2, 0, 0, 0, 2 }, new[] { 1, 0, 2, 0, 1 }, new[] { 1, 2, 0, 2, 1 }, new[] { 0, 2, 0, 2, 0 }, new[] { 2, 0, 2, 0, 2 },
		};
		/// The guess: 0 small (card rank 0..5), 1 big (8..13), 2 even (6, 7) pays 6 times, 3 takes the win.
		public const byte Small = 0, Big = 1, Even = 2, Take = 3;

		public override uint GameId { get { return 12101100; } }

		sealed class SlotTable : Table
		{
			/// The last spin's win, which the guess may double or lose.
			public long Win;
			public Random Draw;
		}

		/// One line's win: the line, the kind, how many like icons from the first reel, the multiplier.
		public struct LineWin
		{
			public int Line, Kind, Count, Pay;
		}

		protected override Table Open(Session s, int station)
		{
			return new SlotTable { Station = station, Draw = new Random((int)GameId) };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			SlotTable t = (SlotTable)table;
			if (main == 150 && assistant == 1)
				Send(t, (uint)ASS_MSG_TYPE.ASS_GM_GAME_STATION, Info(t));
			else if (main != 180) return;
			else if (assistant == (uint)ASS_MSG_TYPE.ASS_PLAYER_ASK)
				Spin(t, Read<StartAsktag>(data));
			else if (assistant == (uint)ASS_MSG_TYPE.ASS_GUESSCARDCOLOR)
				Guess(t, Read<GuessColorCard>(data).mSelectColor);
			else if (assistant == (uint)ASS_MSG_TYPE.ASS_PLAYER_LEFT)
				Close(t);
		}

		GameInfo Info(SlotTable t)
		{
			GameInfo m = DataParse.BytesToStruct<GameInfo>(new byte[DataParse.GetStructLength<GameInfo>()]);
			m.mLineCount = LineCount;
			m.mBaseChouma = StartChip;
			m.mNotePoint = StartPoints;
			m.mMoney = t.S.Account.Money;
			m.mRollWinMoneyTime = 1;
			m.mRollMoneyTime = 2;
			m.mPoolMoney = new long[] { 1000000, 100000, 10000 };
			Array.Copy(Pays, m.mPoint, Pays.Length);
			for (int i = 0; i < m.mInitPrize.Length; i++) m.mInitPrize[i] = (byte)t.Draw.Next(Kinds);
			Array.Copy(Chips, m.NoteMoney, Chips.Length);
			return m;
		}

		// A spin: cost = points per line * lines * chip; the icons (row by row), the lines won, the money after.
		void Spin(SlotTable t, StartAsktag ask)
		{
			long cost = (long)ask.mPoint * ask.mLineCount * ask.mNotePoint;
			object m = New("StartAskResulttag2");
			Set(m, "mDeskStation", ask.mDeskStation);
			Set(m, "mLineCount", ask.mLineCount);
			Set(m, "mAutoPlay", ask.mAutoPlay);
			Set(m, "mPoint", ask.mPoint);
			if (ask.mLineCount < 1 || ask.mLineCount > LineCount || ask.mPoint < 1 || Array.IndexOf(Chips, ask.mNotePoint) < 0 || cost > t.S.Account.Money)
			{
				Set(m, "mState", (byte)1);
				Set(m, "mMoney", t.S.Account.Money);
				Send(t, (uint)ASS_MSG_TYPE.ASS_PLAYER_ASK_64, DataParse.StructToBytes(m));
				return;
			}
			byte[] icons = new byte[Reels * Rows];
			for (int i = 0; i < icons.Length; i++) icons[i] = (byte)t.Draw.Next(Kinds);
			List<LineWin> wins = Wins(icons, ask.mLineCount);
			long points = 0;
			byte[] rows = new byte[125], lines = new byte[25], aniPoints = new byte[25];
			for (int i = 0; i < wins.Count; i++)
			{
				LineWin w = wins[i];
				points += w.Pay;
				lines[i] = (byte)w.Line;
				aniPoints[i] = (byte)(w.Kind + 16 * w.Count);
				for (int reel = 0; reel < w.Count; reel++) rows[i * 5 + reel] = (byte)(Lines[w.Line][reel] + 1);
			}
			long win = points * ask.mPoint * ask.mNotePoint;
			t.Win = win;
			t.S.Account.Money += win - cost;
			Set(m, "mNotePoint", cost);
			Set(m, "mWinPoint", points);
			Set(m, "mAnimation", icons);
			Set(m, "mLineAniCount", rows);
			Set(m, "mPrizeLine", lines);
			Set(m, "mLineAniPoint", aniPoints);
			Set(m, "mPrizeLineCount", (byte)wins.Count);
			Set(m, "mEdictLineIndex", (byte)255);
			Set(m, "mWinMoney", win);
			Set(m, "mMoney", t.S.Account.Money);
			Send(t, (uint)ASS_MSG_TYPE.ASS_PLAYER_ASK_64, DataParse.StructToBytes(m));
		}

		/// The lines won among the first lineCount: like icons on the line from the first reel, paid by Pays.
		public static List<LineWin> Wins(byte[] icons, int lineCount)
		{
			List<LineWin> wins = new List<LineWin>();
			for (int line = 0; line < lineCount && line < Lines.Length; line++)
			{
				int kind = icons[Lines[line][0] * Reels];
				int count = 1;
				while (count < Reels && icons[Lines[line][count] * Reels + count] == kind) count++;
				int pay = count >= 2 ? Pays[kind * 4 + count - 2] : 0;
				if (pay > 0) wins.Add(new LineWin { Line = line, Kind = kind, Count = count, Pay = pay });
			}
			return wins;
		}

		// The double-up of the last win: a card is drawn (suit * 16 + rank 0..13); a right guess adds to the win, a
		// wrong one loses it; Take keeps it.
		void Guess(SlotTable t, byte choice)
		{
			if (t.Win <= 0 || choice > Take)
			{
				GuessColorError e = new GuessColorError();
				e.mState = 1;
				Send(t, (uint)ASS_MSG_TYPE.ASS_GUESSCARDCOLOR_ERROR, e);
				return;
			}
			GuessColorCard m = new GuessColorCard();
			m.mSelectColor = choice;
			if (choice == Take)
			{
				m.mState = 3;
				m.mWinMoney2 = t.Win;
				t.Win = 0;
			}
			else
			{
				int rank = t.Draw.Next(14);
				m.mCard = (byte)(t.Draw.Next(4) * 16 + rank);
				long gain = GuessGain(choice, rank, t.Win);
				if (gain > 0)
				{
					m.mWinMoney = (int)gain;
					m.mWinMoney2 = gain;
					t.Win += gain;
					t.S.Account.Money += gain;
				}
				else
				{
					m.mState = 2;
					t.S.Account.Money -= t.Win;
					t.Win = 0;
				}
			}
			m.mMoney = t.S.Account.Money;
			Send(t, (uint)ASS_MSG_TYPE.ASS_GUESSCARDCOLOR, m);
		}

		/// What a guess adds to the win (0: lost).
		public static long GuessGain(byte choice, int rank, long win)
		{
			if (choice == Small) return rank <= 5 ? win : 0;
			if (choice == Big) return rank >= 8 ? win : 0;
			return rank == 6 || rank == 7 ? win * 5 : 0;
		}

		// StartAskResulttag2 is internal to the game: made and filled by its field names.
		static object New(string name)
		{
			Type type = typeof(GameInfo).Assembly.GetType("Game_12101100." + name);
			return DataParse.BytesToStruct(new byte[DataParse.GetStructLength(type)], type);
		}

		static void Set(object m, string field, object value)
		{
			FieldInfo f = m.GetType().GetField(field);
			f.SetValue(m, Convert.ChangeType(value, f.FieldType));
		}
	}
}
