using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// Mahjong (20600400) through the Player: sit down, the round starts, draw and discard until the wall or a
	/// self-drawn hand ends it, the result panel, another round, leave. The server shuffles the wall by account
	/// name and round, so each account below meets the same round every time: the player discards as the server's
	/// own seats do (the tile with the fewest neighbours).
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
			Assert.True(run.WaitFor(() => Tiles(run, "MoPai_Parent").Count == 1, 30), "no tiles:\n" + run.Show() + run.Log());
			return run;
		}

		/// The tiles (object name → tile byte: suit × 16 + number) the player's hand shows under that part.
		static Dictionary<string, byte> Tiles(PlayerRun run, string part)
		{
			Dictionary<string, byte> tiles = new Dictionary<string, byte>();
			foreach (Match m in Regex.Matches(run.Show(Hand + part) ?? "", "(Pre_MahJong\\d+) \\[sprite[^\\n]*\\n[^\\n]*\\n\\s*MJ_Card \\[sprite \"0_ZM_(\\d)_(\\d)\"\\]"))
				tiles[m.Groups[1].Value] = (byte)(int.Parse(m.Groups[2].Value) * 16 + int.Parse(m.Groups[3].Value));
			return tiles;
		}

		/// The offered action button showing that sprite (UI_BT_Hu, UI_BT_Guo), or null.
		static string ActionButton(PlayerRun run, string sprite)
		{
			Match m = Regex.Match(run.Show(Buttons) ?? "", "(Pre_LanPaiButton\\d+)[^\\n]*\\n\\s*Background \\[sprite \"" + sprite + "\"\\]");
			return m.Success ? Buttons + "/" + m.Groups[1].Value : null;
		}

		/// Discards the tile with the fewest neighbours (the same tile, or within two in its suit; the highest of equals):
		/// a click raises it, a second sends it; waits for it to land among the discards.
		static void Discard(PlayerRun run)
		{
			Dictionary<string, byte> held = Tiles(run, "Hand_Parent");
			Dictionary<string, byte> drawn = Tiles(run, "MoPai_Parent");
			List<KeyValuePair<string, byte>> hand = held.Concat(drawn).ToList();
			List<byte> all = hand.Select(t => t.Value).ToList();
			KeyValuePair<string, byte> worst = hand.OrderBy(t => all.Count(y => y == t.Value || (t.Value < 0x30 && y / 16 == t.Value / 16 && Math.Abs(y - t.Value) <= 2)))
				.ThenByDescending(t => t.Value).First();
			string tile = Hand + (drawn.ContainsKey(worst.Key) ? "MoPai_Parent/" : "Hand_Parent/") + worst.Key;
			int discards = Regex.Matches(run.Show(Hand + "Out_Parent") ?? "", "Pre_MahJong\\d+").Count;
			run.Click(tile);
			run.Click(tile);
			Assert.True(run.WaitFor(() => Regex.Matches(run.Show(Hand + "Out_Parent") ?? "", "Pre_MahJong\\d+").Count > discards, 10), "not discarded:\n" + run.Show(Game) + run.Log());
		}

		/// Plays the round: discards each draw until the self-drawn win is offered (then takes it if told to) or the
		/// result panel shows. True when the win was offered.
		static bool PlayUntilWinOrEnd(PlayerRun run, bool takeTheWin)
		{
			for (int turn = 0; turn < 40; turn++)
			{
				Assert.True(run.WaitFor(() => run.Show(Result) != null || ActionButton(run, "UI_BT_Hu") != null || Tiles(run, "MoPai_Parent").Count == 1, 15),
					"no turn:\n" + run.Show(Game) + run.Log());
				if (run.Show(Result) != null) return false;
				if (ActionButton(run, "UI_BT_Hu") != null)
				{
					if (takeTheWin) run.Click(ActionButton(run, "UI_BT_Hu"));
					return true;
				}
				Discard(run);
				run.Wait(0.5);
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

		[Fact]
		public void Round_DiscardUntilTheSelfDrawnWin_TheStakeIsWonFromEachSeat_ThenAnotherRound_ThenLeave()
		{
			using (PlayerRun run = Seated("mj46", 0))
			{
				Server.Account account = fixture.Server.Accounts.Find("mj46");
				Assert.Equal("100000", run.Label(Game + "PlayerGroup_0/HeadBox/Label_Money"));
				Assert.Equal(13, Tiles(run, "Hand_Parent").Count);

				Assert.True(PlayUntilWinOrEnd(run, true));
				Assert.Equal(("UI_Game_JS_Title0", "Nmj46", "300"), ResultShown(run, 0));
				Assert.Equal(100300, account.Money);

				// The start button readies the player again: a new round is dealt.
				run.Click(Result + "Button_Start");
				Assert.True(run.WaitFor(() => run.Show(Result) == null && Tiles(run, "Hand_Parent").Count == 13 && Tiles(run, "MoPai_Parent").Count == 1, 15),
					run.Show(Game) + run.Log());

				run.Click(Game + "Button_Exit");
				Assert.True(run.WaitFor(() => run.Show(Game) == null && run.Show(GameSeat.Desks + "RoomNameBox") != null, 15), run.Show() + run.Log());
				Assert.Null(Server.Rooms.SeatOf(account));
			}
		}

		[Theory]
		[InlineData("mj10", 1, "UI_Game_JS_Title1", "-100")]
		[InlineData("mj0", 2, "UI_Game_JS_Title2", "0")]
		public void ResultPanel_ASeatOfTheServerWins_OrTheWallRunsOut(string name, int station, string title, string score)
		{
			using (PlayerRun run = Seated(name, station))
			{
				Assert.False(PlayUntilWinOrEnd(run, false));
				Assert.Equal((title, "N" + name, score), ResultShown(run, station));
				Assert.Equal(100000 + long.Parse(score), fixture.Server.Accounts.Find(name).Money);
			}
		}

		[Fact]
		public void OfferedWin_ComesWithPassFirst_AndAfterPassingTheDiscardIsAllowed_HelpOpensAndCloses()
		{
			using (PlayerRun run = Seated("mj83", 3))
			{
				Assert.True(PlayUntilWinOrEnd(run, false));
				Assert.Matches("Pre_LanPaiButton\\d+[^\\n]*\\n\\s*Background \\[sprite \"UI_BT_Guo\"\\][\\s\\S]*UI_BT_Hu", run.Show(Buttons));

				run.Click(ActionButton(run, "UI_BT_Guo"));
				Assert.True(run.WaitFor(() => ActionButton(run, "UI_BT_Hu") == null, 10), run.Show(Buttons));
				Discard(run);
				Assert.Equal(100000, fixture.Server.Accounts.Find("mj83").Money);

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
