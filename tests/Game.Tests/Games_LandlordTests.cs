using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using L = CUpGradeGameLogic;
using L31 = _10003100.CardLogic_10003100;

namespace Game.Tests
{
	/// The landlord games (10003300 in the hall, 10003100): a round of each through the Player, from the game list to the
	/// desk, the call, the play and the settlement, and back; then the card rules the rounds rest on, computed by each
	/// game's own card logic (CUpGradeGameLogic, CardLogic_10003100).
	public class Games_LandlordTests : IClassFixture<ServerFixture>
	{
		const string Anchor = "UI Root/Camera/UIAnchor/";
		const string MsgBox = Anchor + "Hall_ShowMsgBox/";
		const string Room = Anchor + "Hall_RoomPanel/Content/RoomNameBox";
		const string Desks = Anchor + "Hall_TablePanel/Content/";
		const string FirstSeat = Desks + "Scroll View/Grid4/DeskItem_3_Phone/UIDeskSeatArrays0";
		const string InGame = "GameGroup(Clone)";

		readonly ServerFixture fixture;
		readonly Server.Server server;

		public Games_LandlordTests(ServerFixture f) { fixture = f; server = f.Server; }

		/// Logged in with an account of its own, the game picked, a room and a seat taken (the first of the first desk; a
		/// test of its own takes another desk, as a player who just quit keeps the seat).
		PlayerRun Seated(string name, long money, uint gameId, string seat = FirstSeat)
		{
			PlayerRun run = GameSeat.LoggedIn(fixture, name, money);
			GameSeat.ToRooms(run, gameId);
			run.Click(Room);
			Assert.True(run.WaitFor(() => run.Show(seat) != null, 10), "no desks:\n" + run.Show() + run.Log());
			run.Click(seat);
			return run;
		}

		/// A click on a button that may have gone the moment before (the table runs on between commands).
		static void ClickIfShown(PlayerRun run, string path)
		{
			try { run.Click(path); }
			catch (Xunit.Sdk.XunitException) { }
		}

		static void Shows(PlayerRun run, string path, double seconds = 15)
		{
			Assert.True(run.WaitFor(() => run.Show(path) != null, seconds), "no " + path + ":\n" + run.Show() + run.Log());
		}

		[Fact]
		public void Landlord10003300_CallPlayOnAutoAndSettle_TheMoneyMoves_AReselectLeavesNothingToPlay_ThenChangeDeskLeavesToTheDesks()
		{
			const string Result = InGame + "/MainUI/Game_JS(Clone)";
			using (PlayerRun run = Seated("ddz33", 50000, 10003300))
			{
				Shows(run, InGame + "/BtnBegin");
				Assert.Contains("Nddz33", run.Labels(InGame + "/PlayerGroups0"));
				// The robots' seats come with the server's answer to the sitting down, which may come after the button shows.
				Assert.True(run.WaitFor(() => run.Labels(InGame).Contains("Robot1"), 5), run.Show(InGame) + run.Log());
				run.Click(InGame + "/BtnBegin");
				// The player calls first; calling makes the player the landlord, who leads.
				Shows(run, InGame + "/BtnCall");
				run.Click(InGame + "/BtnCall");
				Shows(run, InGame + "/BtnAuto");
				run.Click(InGame + "/BtnAuto");
				Shows(run, Result, 240);
				string gold = run.Label(Result + "/Gold00");
				long money = server.Accounts.Find("ddz33").Money;
				Assert.NotEqual(50000, money);
				Assert.Equal((money > 50000 ? "+" : "") + (money - 50000), gold);

				// A round with a robot landlord: on the player's turn the hint's cards are chosen, then put back (reselect);
				// the play button then plays nothing and the turn goes on.
				run.Click(Result + "/Continue");
				Shows(run, InGame + "/BtnUnCall");
				run.Click(InGame + "/BtnUnCall");
				Shows(run, InGame + "/BtnGamePass", 60);
				run.Click(InGame + "/BtnAdvise");
				run.Click(InGame + "/BtnChongxuan");
				run.Click(InGame + "/BtnPutCard");
				Assert.NotNull(run.Show(InGame + "/BtnGamePass"));
				run.Click(InGame + "/BtnAuto");
				Shows(run, Result, 240);
				Assert.NotEqual(money, server.Accounts.Find("ddz33").Money);

				run.Click(Result + "/ChangeDesk");
				Assert.True(run.WaitFor(() => run.Show(InGame) == null && run.Show(Desks + "RoomNameBox") != null, 15), run.Show() + run.Log());
				Assert.Null(Server.Rooms.SeatOf(server.Accounts.Find("ddz33")));
			}
		}

		[Fact]
		public void Landlord10003100_BetPassTheCallPlayAndSettle_TheCreditMoves_ThenEscapeLeaves()
		{
			const string Bet = InGame + "/MainUI/UIYafen(Clone)/";
			using (PlayerRun run = Seated("ddz31", 50000, 10003100))
			{
				Shows(run, Bet + "mButtonStartGame");
				Assert.Equal("50000", run.Label(Bet + "mLabelPlayerTotalScore"));
				Assert.Equal("50", run.Label(Bet + "mLabelPlayerBetScore"));
				// The help and the settings open from the bet panel and close again.
				foreach (string panel in new[] { "Help", "Setting" })
				{
					run.Click(Bet + "Btn" + panel);
					Shows(run, InGame + "/MainUI/UI" + panel + "(Clone)/BtnClose");
					run.Click(InGame + "/MainUI/UI" + panel + "(Clone)/BtnClose");
					Assert.True(run.WaitFor(() => run.Show(InGame + "/MainUI/UI" + panel + "(Clone)") == null, 5), run.Show(InGame));
				}
				run.Click(Bet + "mButtonStartGame");
				// Not calling: the computer seat after the player calls and leads. The call is asked once the hand is dealt
				// (6 s on the server's clock, 48 game seconds at the Player's speed).
				Shows(run, InGame + "/BtnRate0", 80);
				run.Click(InGame + "/BtnRate0");
				Server.Account a = server.Accounts.Find("ddz31");
				bool waited = false;
				Assert.True(run.WaitFor(() =>
				{
					if (a.Money != 50000 && run.Show(Bet + "mButtonStartGame") != null) return true;
					// Once, following a play it could beat, the player lets the clock run out: that passes.
					if (!waited && run.Show(InGame + "/BtnAdvise") != null && run.Show(InGame + "/BtnPass") != null)
					{
						waited = true;
						Assert.True(run.WaitFor(() => run.Show(InGame + "/BtnPass") == null, 30), "the turn stays:\n" + run.Show(InGame) + run.Log());
					}
					else if (run.Show(InGame + "/BtnOutCard") != null && run.Show(InGame + "/BtnAdvise") != null)
					{
						ClickIfShown(run, InGame + "/BtnAdvise");
						ClickIfShown(run, InGame + "/BtnOutCard");
					}
					else if (run.Show(InGame + "/BtnPass") != null) ClickIfShown(run, InGame + "/BtnPass");
					return false;
				}, 300), "no settlement:\n" + run.Show() + run.Log());
				// The bet times the multiple (the computer landlord's rate 1, twice per bomb), won or lost.
				long moved = Math.Abs(a.Money - 50000);
				Assert.True(moved >= 50 && moved % 50 == 0, "moved " + moved);
				Assert.Equal(a.Money.ToString(), run.Label(Bet + "mLabelPlayerTotalScore"));

				run.Command("key Escape");
				Shows(run, MsgBox + "Button_OK");
				run.Click(MsgBox + "Button_OK");
				Assert.True(run.WaitFor(() => run.Show(InGame) == null && run.Show(Desks + "RoomNameBox") != null, 15), run.Show() + run.Log());
			}
		}

		/// Cards chosen by hand, as on a phone: a touch on a hand card raises it (its sprite turns to the chosen one), a
		/// tap each or a drag across several; the play button lets out only what the game's own rules allow. Leading
		/// (the player calls and is the landlord), three cards not all of a rank are refused: the button stays grey and
		/// a press on it plays nothing; a pair is played and lies on the table while the computer seats think.
		[Fact]
		public void Landlord10003100_TouchChoosesCards_APairIsPlayed_AMixedPickIsRefused()
		{
			const string Bet = InGame + "/MainUI/UIYafen(Clone)/";
			const string Hand = InGame + "/PlayerGroups0/GirdHandCard/";
			const string Put = InGame + "/PlayerGroups0/PutCards";
			const string Chosen = "[sprite \"pic_card_xuangzhong02\"]";
			using (PlayerRun run = Seated("ddz31t", 50000, 10003100, Desks + "Scroll View/Grid4/DeskItem_3_Phone#1/UIDeskSeatArrays0"))
			{
				Shows(run, Bet + "mButtonStartGame");
				run.Click(Bet + "mButtonStartGame");
				// The call as soon as the button shows (once the hand is dealt); the landlord's three back cards join the
				// hand, raised for 3.5 s.
				Shows(run, InGame + "/BtnRate2", 80);
				run.Click(InGame + "/BtnRate2");
				Assert.True(run.WaitFor(() => run.Show(InGame + "/BtnOutCard") != null && run.Show(Hand + "19") != null, 15), run.Show(InGame) + run.Log());
				run.Wait(4);
				// Each card's rank from its number sprite (none on a joker), the hand sorted high to low.
				Func<string, string> rank = card => Regex.Match(run.Show(card), "Num \\[sprite \"num_\\w+?_(\\d+)_").Groups[1].Value;
				List<string> ranks = Enumerable.Range(0, 20).Select(i => rank(Hand + i)).ToList();
				int mixed = Enumerable.Range(0, 18).First(i => ranks[i] != ranks[i + 2]);
				int pair = Enumerable.Range(0, 19).First(i => ranks[i].Length > 0 && ranks[i] == ranks[i + 1]);

				run.Command("touch " + Hand + mixed + " " + Hand + (mixed + 2) + " 0.3");
				Assert.All(new[] { mixed, mixed + 1, mixed + 2 }, i => Assert.Contains(Chosen, run.Show(Hand + i)));
				Assert.Contains("Sprite_huise", run.Show(InGame + "/BtnOutCard"));
				run.Click(InGame + "/BtnOutCard");
				Assert.NotNull(run.Show(Hand + "19"));
				Assert.Null(run.Show(Put + "0"));
				// The same drag puts them back.
				run.Command("touch " + Hand + mixed + " " + Hand + (mixed + 2) + " 0.3");
				Assert.DoesNotContain(Chosen, run.Show(Hand + mixed));

				run.Command("touch " + Hand + pair + " 0");
				run.Command("touch " + Hand + (pair + 1) + " 0");
				Assert.Contains(Chosen, run.Show(Hand + pair));
				Assert.Contains(Chosen, run.Show(Hand + (pair + 1)));
				Assert.DoesNotContain("Sprite_huise", run.Show(InGame + "/BtnOutCard"));
				run.Click(InGame + "/BtnOutCard");
				// The pair leaves the hand for the table (until the turn comes back).
				Assert.True(run.WaitFor(() => run.Show(Hand + "18") == null, 5), run.Show(InGame) + run.Log());
				Assert.Equal(ranks.Count(r => r == ranks[pair]) - 2, Enumerable.Range(0, 18).Count(i => rank(Hand + i) == ranks[pair]));
				Assert.Equal(new[] { ranks[pair], ranks[pair] }, new[] { rank(Put + "0"), rank(Put + "1") });
			}
		}

		// A card byte: suit in the high nibble (0-3), rank in the low: 2 as 1, 3-10 as 2-9, J Q K as 10-12, the ace as
		// 13; the jokers 0x4E and 0x4F.
		static byte C(string card)
		{
			if (card == "jk") return 0x4E;
			if (card == "JK") return 0x4F;
			string rank = card.Substring(0, card.Length - 1);
			int r = rank == "A" ? 13 : rank == "K" ? 12 : rank == "Q" ? 11 : rank == "J" ? 10 : rank == "2" ? 1 : int.Parse(rank) - 1;
			return (byte)("shdc".IndexOf(card[card.Length - 1]) << 4 | r);
		}

		// "3s 3h 10d jk": rank and suit (s h d c), jk/JK the small and big joker.
		static byte[] Cards(string cards)
		{
			if (cards.Length == 0) return new byte[0];
			return Array.ConvertAll(cards.Split(' '), C);
		}

		/// One game's card logic.
		public sealed class Rules
		{
			public string Game;
			public Func<byte[], int, byte> Shape;
			public Func<byte[], int, byte[], int, byte[], int, bool, bool> CanOut;
			public Func<byte, byte> BackMul;
			public AutoOut Auto;
			public Func<byte[], byte[], byte, bool> Sort;
			public override string ToString() { return Game; }
		}

		public delegate bool AutoOut(byte[] hand, int handCount, byte[] baseCards, int baseCount, byte[] result, ref int resultCount, bool first);

		public static TheoryData<Rules> Games = new TheoryData<Rules>
		{
			new Rules { Game = "10003300", Shape = (c, n) => L.GetCardShape(c, n), CanOut = L.CanOutCard, BackMul = L.GetBkCardMul, Auto = L.AutoOutCard, Sort = (c, u, n) => L.SortCard(c, u, n) },
			new Rules { Game = "10003100", Shape = (c, n) => L31.GetCardShape(c, n), CanOut = L31.CanOutCard, BackMul = L31.GetBkCardMul, Auto = L31.AutoOutCard, Sort = (c, u, n) => L31.SortCard(c, u, n) },
		};

		static int Shape(Rules r, string cards) { byte[] c = Cards(cards); return r.Shape(c, c.Length); }

		[Theory]
		[MemberData(nameof(Games))]
		public void CardShapes_SinglesPairsTriplesRunsPlanesBombs_AndNoShape(Rules r)
		{
			Assert.Equal(1, Shape(r, "7s"));
			Assert.Equal(2, Shape(r, "7s 7h"));
			Assert.Equal(7, Shape(r, "7s 7h 7d"));
			Assert.Equal(8, Shape(r, "7s 7h 7d 3c"));
			Assert.Equal(10, Shape(r, "7s 7h 7d 3c 3s"));
			Assert.Equal(4, Shape(r, "3s 4h 5d 6c 7s"));
			Assert.Equal(12, Shape(r, "3s 3h 4d 4c 5s 5h"));
			Assert.Equal(14, Shape(r, "8s 8h 8d 9c 9s 9h"));
			Assert.Equal(16, Shape(r, "8s 8h 8d 9c 9s 9h 3c 5d"));
			Assert.Equal(24, Shape(r, "Ks Kh Kd Kc 3s 5h"));
			Assert.Equal(39, Shape(r, "Ks Kh Kd Kc"));
			Assert.Equal(41, Shape(r, "jk JK"));
			// No shape: a pair with a stray card, a run with a gap, a run through the 2.
			Assert.Equal(0, Shape(r, "7s 7h 8d"));
			Assert.Equal(0, Shape(r, "3s 4h 5d 6c 8s"));
			Assert.Equal(0, Shape(r, "Js Qh Kd As 2c"));
		}

		static bool Beats(Rules r, string play, string table)
		{
			byte[] p = Cards(play), t = Cards(table);
			return r.CanOut(p, p.Length, t, t.Length, p, p.Length, t.Length == 0);
		}

		[Theory]
		[MemberData(nameof(Games))]
		public void Beating_SameShapeHigherRank_TheTwoAndJokersRankTop_BombsBeatAll(Rules r)
		{
			Assert.True(Beats(r, "9s 9h", "8s 8h"));
			Assert.False(Beats(r, "8d 8c", "8s 8h"));
			Assert.False(Beats(r, "7s 7h", "8s 8h"));
			Assert.True(Beats(r, "2s", "As"));
			Assert.True(Beats(r, "jk", "2s"));
			Assert.True(Beats(r, "JK", "jk"));
			// A triple with one goes by the triple, not the kicker.
			Assert.True(Beats(r, "9s 9h 9d 3c", "8s 8h 8d Ac"));
			// Runs must have the same length.
			Assert.True(Beats(r, "4s 5h 6d 7c 8s", "3s 4h 5d 6c 7s"));
			Assert.False(Beats(r, "4s 5h 6d 7c 8s 9h", "3s 4h 5d 6c 7s"));
			// A plane goes by its lowest triple: the same plane (of a second deck) doesn't beat.
			Assert.False(Beats(r, "3c 3s 3h 4c 4s 4h 9c 10c", "3s 3h 3d 4s 4h 4d 7c 8c"));
			// Another shape doesn't beat; a bomb beats any other shape, a higher bomb a bomb, the jokers everything.
			Assert.False(Beats(r, "9s 9h", "8s"));
			Assert.True(Beats(r, "3s 3h 3d 3c", "Ks Kh Kd 2c 2s"));
			Assert.True(Beats(r, "4s 4h 4d 4c", "3s 3h 3d 3c"));
			Assert.False(Beats(r, "3s 3h 3d 3c", "4s 4h 4d 4c"));
			Assert.True(Beats(r, "jk JK", "2s 2h 2d 2c"));
			// Leading, any shape goes; no shape never does.
			Assert.True(Beats(r, "3s 4h 5d 6c 7s", ""));
			Assert.False(Beats(r, "3s 4h 8d", ""));
		}

		[Theory]
		[MemberData(nameof(Games))]
		public void BackCardMultiple_TwoJokersFour_OneJokerOrPairTwo_ThreeOfAKindThree_NoneOne(Rules r)
		{
			Assert.Equal(4, r.BackMul(1));
			Assert.Equal(2, r.BackMul(2));
			Assert.Equal(2, r.BackMul(3));
			Assert.Equal(3, r.BackMul(4));
			Assert.Equal(4, r.BackMul(7));
			Assert.Equal(1, r.BackMul(0));
			Assert.Equal(1, r.BackMul(8));
		}

		static string Hint(Rules r, string hand, string table)
		{
			byte[] h = new byte[54], t = Cards(table), result = new byte[54];
			byte[] cards = Cards(hand);
			r.Sort(cards, null, (byte)cards.Length);
			cards.CopyTo(h, 0);
			int n = 0;
			r.Auto(h, cards.Length, t, t.Length, result, ref n, t.Length == 0);
			byte[] played = new byte[n];
			Array.Copy(result, played, n);
			return string.Join(" ", Array.ConvertAll(played, b => b.ToString("X2")));
		}

		static string Hex(string cards) { return string.Join(" ", Array.ConvertAll(Cards(cards), b => b.ToString("X2"))); }

		[Theory]
		[MemberData(nameof(Games))]
		public void Hint_LeadsTheLowestRank_FollowsWithTheSmallestThatBeats_ElsePasses(Rules r)
		{
			// The robots of the rounds play by this hint.
			Assert.Equal(Hex("3c 3d"), Hint(r, "3d 3c 9s Ks 2h", ""));
			Assert.Equal(Hex("Ks"), Hint(r, "3d 9s Ks 2h", "Qh"));
			Assert.Equal("", Hint(r, "3d 9s Ks", "2h"));
		}
	}
}
