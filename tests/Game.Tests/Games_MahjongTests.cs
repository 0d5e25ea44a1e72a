using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// Mahjong (20600400) through the Player: sit down, the round starts, draw and discard, claim the other seats'
	/// discards, until a win or the wall ends it, the result panel, another round, leave. Every round is dealt anew, so
	/// the tests play rounds until what they look for comes: the player discards to keep the hand as near a win as it
	/// can, and each round it does not win is checked against the rules.
	public class Games_MahjongTests : IClassFixture<ServerFixture>
	{
		const string Desk = "Grid4/DeskItem_4_Phone/UIDeskSeatArrays";
		const string Game = "GameGroup(Clone)/";
		const string Hand = Game + "PlayerGroup_0/Hand_Card_Panel/";
		const string Buttons = Game + "LanPai_Buttons";
		const string Result = Game + "GameJS/Content/";

		readonly ServerFixture fixture;

		public Games_MahjongTests(ServerFixture f) { fixture = f; }

		/// Each test sits at a station of its own at the first desk (a player who just quits keeps the seat).
		PlayerRun Seated(string name, int station)
		{
			PlayerRun run = GameSeat.LoggedIn(fixture, name, 100000);
			GameSeat.Sit(run, 20600400, Desk + station);
			Assert.True(run.WaitFor(() => Tiles(run, Hand + "MoPai_Parent").Count == 1, 30), "no tiles:\n" + run.Show() + run.Log());
			return run;
		}

		/// Every tile kind: 1-9 of the three suits, the seven honours.
		static readonly byte[] Kinds = Enumerable.Range(1, 0x37).Where(b => b % 16 >= 1 && b % 16 <= (b < 0x30 ? 9 : 7)).Select(b => (byte)b).ToArray();

		/// The tiles (object name → tile byte: suit × 16 + number) shown face up to the player under that path.
		static Dictionary<string, byte> Tiles(PlayerRun run, string path)
		{
			Dictionary<string, byte> tiles = new Dictionary<string, byte>();
			foreach (Match m in Regex.Matches(run.Show(path) ?? "", "(Pre_MahJong\\d+) \\[sprite[^\\n]*\\n[^\\n]*\\n\\s*MJ_Card \\[sprite \"0_ZM_(\\d)_(\\d)\"\\]"))
				tiles[m.Groups[1].Value] = (byte)(int.Parse(m.Groups[2].Value) * 16 + int.Parse(m.Groups[3].Value));
			return tiles;
		}

		/// The offered action button showing that sprite (UI_BT_Hu, UI_BT_Guo, UI_BT_Peng, UI_BT_Gang), or null.
		static string ActionButton(PlayerRun run, string sprite)
		{
			Match m = Regex.Match(run.Show(Buttons) ?? "", "(Pre_LanPaiButton\\d+)[^\\n]*\\n\\s*Background \\[sprite \"" + sprite + "\"\\]");
			return m.Success ? Buttons + "/" + m.Groups[1].Value : null;
		}

		/// The tiles the player holds (the drawn one too).
		static int Held(PlayerRun run) { return Tiles(run, Hand + "Hand_Parent").Count + Tiles(run, Hand + "MoPai_Parent").Count; }

		/// How many discards lie before the seats of those screen directions.
		static int Discards(PlayerRun run, params int[] directions)
		{
			return directions.Sum(d => Regex.Matches(run.Show(Game + "PlayerGroup_" + d + "/Hand_Card_Panel/Out_Parent") ?? "", "Pre_MahJong\\d+").Count);
		}

		/// Discards the tile that leaves the hand waiting on the most tile kinds (by the rule of a win), else the one with
		/// the fewest neighbours (the same tile, or within two in its suit; the highest of equals): a click raises it, a
		/// second sends it, again until it lands among the discards or an offer comes first.
		static void Discard(PlayerRun run)
		{
			Dictionary<string, byte> drawn = Tiles(run, Hand + "MoPai_Parent");
			List<KeyValuePair<string, byte>> hand = Tiles(run, Hand + "Hand_Parent").Concat(drawn).ToList();
			List<byte> all = hand.Select(t => t.Value).ToList();
			Func<byte, int> waits = d => { List<byte> rest = all.ToList(); rest.Remove(d); return Kinds.Count(k => Server.Game_20600400.Wins(rest.Append(k).ToList())); };
			KeyValuePair<string, byte> worst = hand.OrderByDescending(t => waits(t.Value))
				.ThenBy(t => all.Count(y => y == t.Value || (t.Value < 0x30 && y / 16 == t.Value / 16 && Math.Abs(y - t.Value) <= 2)))
				.ThenByDescending(t => t.Value).First();
			string tile = Hand + (drawn.ContainsKey(worst.Key) ? "MoPai_Parent/" : "Hand_Parent/") + worst.Key;
			int discards = Discards(run, 0);
			run.Click(tile);
			Assert.True(run.WaitFor(() =>
			{
				if (Discards(run, 0) > discards || ActionButton(run, "UI_BT_Guo") != null) return true;
				// The answer may come between the look and the click: the tile has then left the hand.
				try { run.Click(tile); }
				catch (Xunit.Sdk.XunitException) when (run.Show(tile) == null) { }
				return false;
			}, 10), "not discarded:\n" + run.Show(Game) + run.Log());
		}

		/// Takes the offered pung or kong (its button's sprite): the three or four tiles are laid open, the discard leaves
		/// the discarder's row and two or three tiles the hand; the player discards next, after a kong on a tile drawn anew.
		static void Claim(PlayerRun run, string sprite)
		{
			byte tile = Tiles(run, ActionButton(run, sprite)).Values.Single();
			int taken = sprite == "UI_BT_Gang" ? 3 : 2, held = Held(run), melds = Tiles(run, Hand + "LanPai_Parent").Count, discards = Discards(run, 1, 2, 3);
			int left = int.Parse(run.Label(Game + "Center/Label_LeftMJCount"));
			run.Click(ActionButton(run, sprite));
			Assert.True(run.WaitFor(() => Tiles(run, Hand + "LanPai_Parent").Count == melds + taken + 1 && Tiles(run, Hand + "MoPai_Parent").Count == 1, 10),
				"not laid open:\n" + run.Show(Game) + run.Log());
			Assert.Equal(taken + 1, Tiles(run, Hand + "LanPai_Parent").Values.Count(t => t == tile));
			Assert.Equal((held - taken + taken / 3, discards - 1), (Held(run), Discards(run, 1, 2, 3)));
			Assert.Equal(left - taken / 3, int.Parse(run.Label(Game + "Center/Label_LeftMJCount")));
		}

		/// The claim taken of those offered on a discard: the kong while the wall keeps a tile to draw after it (on an empty
		/// wall the kong ends the round drawn), else the pung; null when neither is offered.
		static string PungOrKong(PlayerRun run)
		{
			if (ActionButton(run, "UI_BT_Gang") != null && run.Label(Game + "Center/Label_LeftMJCount") != "0") return "UI_BT_Gang";
			return ActionButton(run, "UI_BT_Peng") != null ? "UI_BT_Peng" : null;
		}

		/// Passes the offer: after a self-drawn win the player discards on; after a seat's discard play goes on (the wall
		/// shrinks, or the round ends).
		static void Pass(PlayerRun run)
		{
			string left = run.Label(Game + "Center/Label_LeftMJCount");
			run.Click(ActionButton(run, "UI_BT_Guo"));
			Assert.True(run.WaitFor(() => run.Show(Result) != null || run.Label(Game + "Center/Label_LeftMJCount") != left
				|| (ActionButton(run, "UI_BT_Guo") == null && Tiles(run, Hand + "MoPai_Parent").Count == 1), 10), "not passed:\n" + run.Show(Game) + run.Log());
		}

		/// Plays on until the result panel shows (false) or an offer it is told to stop at comes (true): a self-drawn win,
		/// or a pung, kong or win on a seat's discard. It takes the other pungs and kongs, passes the other wins and
		/// discards each turn.
		static bool PlayUntil(PlayerRun run, bool selfDrawn, bool onADiscard)
		{
			for (int turn = 0; turn < 100; turn++)
			{
				bool ended = false, offered = false, drawn = false;
				Assert.True(run.WaitFor(() => (ended = run.Show(Result) != null) | (offered = ActionButton(run, "UI_BT_Guo") != null)
					| (drawn = Tiles(run, Hand + "MoPai_Parent").Count == 1), 15), "no turn:\n" + run.Show(Game) + run.Log());
				if (ended) return false;
				if (offered && (drawn ? selfDrawn : onADiscard)) return true;
				string claim = !offered || drawn ? null : PungOrKong(run);
				if (claim != null) Claim(run, claim);
				else if (offered) Pass(run);
				else Discard(run);
			}
			throw new Xunit.Sdk.XunitException("the round did not end:\n" + run.Show(Game));
		}

		/// The result panel: its title sprite (0 won, 1 lost, 2 drawn) and the player's row (name, score).
		static (string title, string name, string score) ResultShown(PlayerRun run, int station)
		{
			Assert.True(run.WaitFor(() => run.Show(Result) != null, 15), "no result:\n" + run.Show(Game) + run.Log());
			string title = Regex.Match(run.Show(Result + "Title_TargetBox"), "UI_Game_JS_Title\\d").Value;
			string row = Result + "JS_Panel/JS" + station + "/JSItem(Clone)/";
			return (title, run.Label(row + "Label_Name"), run.Label(row + "Label_Score"));
		}

		/// The result of a round the player did not win, by the rules: a seat's self-drawn win (title 1) takes the stake
		/// from the player, a drawn round (title 2) nothing; the money follows.
		static void NotWon(PlayerRun run, int station, Server.Account account, long before)
		{
			(string title, _, string score) = ResultShown(run, station);
			Assert.Equal(title == "UI_Game_JS_Title1" ? "-100" : title == "UI_Game_JS_Title2" ? "0" : title, score);
			Assert.Equal(before + long.Parse(score), account.Money);
		}

		/// The start button readies the player again: a new round is dealt.
		static void NextRound(PlayerRun run)
		{
			run.Click(Result + "Button_Start");
			Assert.True(run.WaitFor(() => run.Show(Result) == null && Tiles(run, Hand + "Hand_Parent").Count == 13 && Tiles(run, Hand + "MoPai_Parent").Count == 1, 15),
				run.Show(Game) + run.Log());
		}

		/// Plays rounds until a self-drawn win is offered; the money before that round.
		static long ToASelfDrawnWin(PlayerRun run, int station, Server.Account account)
		{
			for (int round = 1; ; round++)
			{
				long before = account.Money;
				if (PlayUntil(run, true, false)) return before;
				NotWon(run, station, account, before);
				Assert.True(round < 50, "no self-drawn win in 50 rounds");
				NextRound(run);
			}
		}

		[Fact]
		public void Round_PlayUntilTheSelfDrawnWin_TheStakeIsWonFromEachSeat_ThenAnotherRound_ThenLeave()
		{
			using (PlayerRun run = Seated("mj46", 0))
			{
				Server.Account account = fixture.Server.Accounts.Find("mj46");
				Assert.Equal("100000", run.Label(Game + "PlayerGroup_0/HeadBox/Label_Money"));
				Assert.Equal(13, Tiles(run, Hand + "Hand_Parent").Count);

				long before = ToASelfDrawnWin(run, 0, account);
				run.Click(ActionButton(run, "UI_BT_Hu"));
				Assert.Equal(("UI_Game_JS_Title0", "Nmj46", "300"), ResultShown(run, 0));
				Assert.Equal(before + 300, account.Money);

				NextRound(run);

				run.Click(Game + "Button_Exit");
				Assert.True(run.WaitFor(() => run.Show(Game) == null && run.Show(GameSeat.Desks + "RoomNameBox") != null, 15), run.Show() + run.Log());
				Assert.Null(Server.Rooms.SeatOf(account));
			}
		}

		[Fact]
		public void ResultPanel_ThePlayerPassingEveryWin_ASeatOfTheServerWinsOrTheWallRunsOut()
		{
			using (PlayerRun run = Seated("mj10", 1))
			{
				Assert.False(PlayUntil(run, false, false));
				NotWon(run, 1, fixture.Server.Accounts.Find("mj10"), 100000);
				Assert.Equal("Nmj10", ResultShown(run, 1).name);
			}
		}

		[Fact]
		public void Claims_APungOrKongIsLaidOpenAndPlayGoesOn_AWinOnADiscardTakesTheStakeFromTheDiscarder()
		{
			using (PlayerRun run = Seated("mj21", 2))
			{
				Server.Account account = fixture.Server.Accounts.Find("mj21");
				bool laid = false, won = false;
				for (int round = 1; !(laid && won); round++)
				{
					Assert.True(round <= 20, "no pung or kong and win on a discard in 20 rounds");
					if (round > 1) NextRound(run);
					long before = account.Money;
					bool offered;
					while ((offered = PlayUntil(run, false, true)) && ActionButton(run, "UI_BT_Hu") == null)
					{
						Claim(run, PungOrKong(run));
						laid = true;
					}
					if (!offered)
					{
						NotWon(run, 2, account, before);
						continue;
					}
					// The win on a discard comes with a pass first; taken, the discarder alone pays the stake.
					Assert.Matches("Pre_LanPaiButton\\d+[^\\n]*\\n\\s*Background \\[sprite \"UI_BT_Guo\"\\][\\s\\S]*UI_BT_Hu", run.Show(Buttons));
					run.Click(ActionButton(run, "UI_BT_Hu"));
					Assert.Equal(("UI_Game_JS_Title0", "Nmj21", "100"), ResultShown(run, 2));
					Assert.Equal(new[] { "-100", "0", "0", "100" },
						Enumerable.Range(0, 4).Select(s => run.Label(Result + "JS_Panel/JS" + s + "/JSItem(Clone)/Label_Score")).OrderBy(x => x, StringComparer.Ordinal));
					Assert.Equal(before + 100, account.Money);
					won = true;
				}
			}
		}

		[Fact]
		public void OfferedWin_ComesWithPassFirst_AndAfterPassingTheDiscardIsAllowed_HelpOpensAndCloses()
		{
			using (PlayerRun run = Seated("mj83", 3))
			{
				Server.Account account = fixture.Server.Accounts.Find("mj83");
				long before = ToASelfDrawnWin(run, 3, account);
				Assert.Matches("Pre_LanPaiButton\\d+[^\\n]*\\n\\s*Background \\[sprite \"UI_BT_Guo\"\\][\\s\\S]*UI_BT_Hu", run.Show(Buttons));

				run.Click(ActionButton(run, "UI_BT_Guo"));
				Assert.True(run.WaitFor(() => ActionButton(run, "UI_BT_Hu") == null, 10), run.Show(Buttons));
				Discard(run);
				Assert.Equal(before, account.Money);

				// The help panel opens over the table and closes again.
				run.Click(Game + "Button_Help");
				Assert.NotNull(run.Show(Game + "GameHelp"));
				run.Click(Game + "GameHelp/Content/Button_Close");
				Assert.Null(run.Show(Game + "GameHelp"));
			}
		}

		[Fact]
		public void Tiles_SuitIsTheHighNibbleAndNumberTheLow_AndHandsSortHighestFirst()
		{
			MahJong east = new MahJong(0x31);
			Assert.Equal((3, 1), (east.Color, east.Num));
			MahJong sevenOfDots = new MahJong(0x17);
			Assert.Equal((1, 7), (sevenOfDots.Color, sevenOfDots.Num));

			List<MahJong> hand = new[] { 0x01, 0x31, 0x17, 0x12, 0x29 }.Select(b => new MahJong((byte)b)).ToList();
			hand.Sort();
			Assert.Equal(new byte[] { 0x31, 0x29, 0x17, 0x12, 0x01 }, hand.Select(m => m.Data));
		}
	}
}
