using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// The slots and betting games: gem elimination (12000100), the reel slot (12101100), the car-logo wheel (12200100),
	/// five-suit betting (12205500) and the line slot (12300100). Through the Player: pick the game, sit down by quick
	/// start, play a round, see the result and the money change (also in the server's account), leave back to the
	/// hall. Then the rules of the games' own code the rounds rest on.
	public class Games_SlotsTests : IClassFixture<ServerFixture>
	{
		const string Anchor = "UI Root/Camera/UIAnchor/";
		const string MsgBox = Anchor + "Hall_ShowMsgBox/";
		const string G = "GameGroup(Clone)/";
		const long Start = 100000;

		readonly ServerFixture fixture;
		readonly Server.Server server;

		public Games_SlotsTests(ServerFixture f) { fixture = f; server = f.Server; }

		PlayerRun Seated(uint gameId, string name)
		{
			return GameSeat.InGame(fixture, gameId, name, Start);
		}

		static void WaitLabel(PlayerRun run, string path, string text, double seconds = 30)
		{
			Assert.True(run.WaitFor(() => run.Label(path) == text, seconds), path + " is not " + text + " but " + run.Label(path) + ":\n" + run.Show(G) + run.Log());
		}

		static void WaitShown(PlayerRun run, string path, double seconds = 15)
		{
			Assert.True(run.WaitFor(() => run.Show(path) != null, seconds), "no " + path + ":\n" + run.Show(G) + run.Log());
		}

		long Money(string name) { return server.Accounts.Find(name).Money; }

		/// Back in the hall after leaving: no game, no seat, and the hall shows the account's money.
		void InTheHall(PlayerRun run, string name)
		{
			Assert.True(run.WaitFor(() => run.Show(G) == null, 20), "still in the game:\n" + run.Show(G) + run.Log());
			Assert.Null(Server.Rooms.SeatOf(server.Accounts.Find(name)));
			WaitLabel(run, PlayerRun.HallMoney, Money(name).ToString());
		}

		[Fact]
		public void GemElimination_ARoundTakesTheStakeAndPaysTheClears_SettingsAndRulesOpen_ThenLeave()
		{
			using (PlayerRun run = Seated(12000100, "gem1"))
			{
				WaitLabel(run, G + "Label_All", "100000");
				WaitLabel(run, G + "Label_DS", Server.Game_12000100.RoomBase.ToString());
				run.Click(G + "SecondPanel/Start_Group(Clone)/UIBtn_Confirm");
				run.Click(G + "UIBtn_GameConfirm");
				// The round ends with the score shown and the client's 56; the server's 61 then sets the coins to the account's.
				Assert.True(run.WaitFor(() => run.Label(G + "Label_Score") != null && run.Label(G + "Label_All") == Money("gem1").ToString(), 30), run.Show(G) + run.Log());
				// The score the client adds up from its own table is what the server paid: stake 10 on one line.
				long score = long.Parse(run.Label(G + "Label_Score"));
				Assert.Equal(Start - Server.Game_12000100.RoomBase + score, Money("gem1"));

				run.Click(G + "UIBtn_GameSet");
				WaitShown(run, G + "SecondPanel/Set_group(Clone)");
				run.Click(G + "UIBtn_GameRule");
				WaitShown(run, G + "SecondPanel/Rule_Group(Clone)");

				run.Click(G + "UIBtn_GameExit");
				WaitShown(run, G + "SecondPanel/Exit_Group(Clone)/UIBtn_Exit");
				Assert.Equal(Money("gem1").ToString(), run.Label(G + "SecondPanel/Exit_Group(Clone)/Label_All"));
				run.Click(G + "SecondPanel/Exit_Group(Clone)/UIBtn_Exit");
				InTheHall(run, "gem1");
			}
		}

		[Fact]
		public void GemElimination_DrillsPassTheThreeLevels_TheTreasureOpensAChestOfTheStake_ThenLevelOneAgain()
		{
			const int Stake = Server.Game_12000100.RoomBase;
			const string Treasure = "Search_Team/UIBtn_StartTreasure";
			using (PlayerRun run = Seated(12000100, "gem2"))
			{
				WaitLabel(run, G + "Label_All", "100000");
				run.Click(G + "SecondPanel/Start_Group(Clone)/UIBtn_Confirm");
				// Rounds until the treasure opens (its answer comes just after the last round's end); the wall's sign shows
				// each level the drills reach.
				string levels = "";
				for (int round = 0; round < 40 && !run.WaitFor(() => run.Show(G + Treasure) != null, 0.5); round++)
				{
					run.Click(G + "UIBtn_GameConfirm");
					Assert.True(run.WaitFor(() => run.Show(G + Treasure) != null
						|| run.Label(G + "Label_Score") != null && run.Label(G + "Label_All") == Money("gem2").ToString(), 30), run.Show(G) + run.Log());
					levels += Regex.Match(run.Show(G + "UISprite_Mission"), "UI_Game_Mission_(\\d)").Groups[1].Value;
				}
				WaitShown(run, G + Treasure);
				Assert.Matches("^1+2+3+$", levels);

				// The five chests pay the stake times 5, 10, 20, 50 and 100; opening the treasure pays one of them.
				long[] chests = { 50, 100, 200, 500, 1000 };
				for (int i = 0; i < chests.Length; i++) Assert.Equal(chests[i].ToString(), run.Label(G + "Label_JBP" + i));
				long before = Money("gem2");
				Assert.Equal(before.ToString(), run.Label(G + "Label_All"));
				run.Click(G + Treasure);
				Assert.True(run.WaitFor(() => Money("gem2") != before && run.Show(G + Treasure) == null, 10), run.Show(G) + run.Log());
				long chest = Money("gem2") - before;
				Assert.Contains(chest, chests);
				Assert.Equal("恭喜您在探宝中，获得[b][ff00ff]" + chest + "[/b][-]点数。", run.Labels(G + "System_Table")[0]);
				WaitLabel(run, G + "Label_All", Money("gem2").ToString());

				// Play starts over on level 1 (the start panel shows in place of the total once the server's answer has come).
				before = Money("gem2");
				Assert.True(run.WaitFor(() => run.Show(G + "SecondPanel/Total_Group(Clone)") == null && run.Show(G + "SecondPanel/Start_Group(Clone)/UIBtn_Confirm") != null, 10), run.Show(G) + run.Log());
				run.Click(G + "SecondPanel/Start_Group(Clone)/UIBtn_Confirm");
				run.Click(G + "UIBtn_GameConfirm");
				Assert.True(run.WaitFor(() => run.Label(G + "Label_Score") != null && run.Label(G + "Label_All") == Money("gem2").ToString(), 30), run.Show(G) + run.Log());
				Assert.Equal(before - Stake + long.Parse(run.Label(G + "Label_Score")), Money("gem2"));
				Assert.Contains("UI_Game_Mission_1", run.Show(G + "UISprite_Mission"));
			}
		}

		/// What the reel slot's screen showed for a spin: the free games its tip tells are left, the coins at the answer (before
		/// a win moves in), the reels at rest that show a coin and an edict, the jackpot its note shows when coins won one.
		sealed class Reels
		{
			public int FreeLeft, CoinReels, EdictReels;
			public long Coins, Pool;
		}

		/// Presses the button if it shows (frames run on between commands: it may go between the look and the press).
		static bool Press(PlayerRun run, string path)
		{
			if (run.Show(path) == null) return false;
			try { run.Click(path); return true; }
			catch (Xunit.Sdk.XunitException) when (run.Show(path) == null) { return false; }
		}

		/// A spin as the player makes it: Go (pressed again until the game takes it: a win waiting moves in first), the answer
		/// (Go turns to Stop, a jackpot's note shows for two seconds), Stop, the reels at rest.
		static Reels Spin(PlayerRun run)
		{
			const string Note = G + "PanelSecond/Game_CaiJinNote(Clone)/Note/Label";
			Assert.True(run.WaitFor(() => !Press(run, G + "UIBtn_Go"), 30), run.Show(G) + run.Log());
			Reels r = new Reels();
			Match tip = Regex.Match(run.Label(G + "UILb_Tip"), "剩(\\d+)次免费游戏|最后一次免费游戏");
			r.FreeLeft = tip.Groups[1].Success ? int.Parse(tip.Groups[1].Value) : tip.Success ? 1 : 0;
			r.Coins = long.Parse(run.Label(G + "UILb_MyMoney"));
			run.WaitFor(() => run.Show(Note) != null, 0.4);
			string note = run.Label(Note);
			// Stop turns back to Go at once; the reels stop one by one within a second.
			Press(run, G + "UIBtn_Stop");
			run.Wait(1);
			string icons = run.Show(G + "GO_AniGroup");
			for (int reel = 0; reel < 5; reel++)
			{
				string column = "";
				for (int row = 0; row < 3; row++) column += Regex.Match(icons, "Icon_" + (row * 5 + reel) + " \\[sprite \"(\\w+)\"").Groups[1].Value;
				if (column.Contains("TONGQIAN")) r.CoinReels++;
				if (column.Contains("SHENGZHI")) r.EdictReels++;
			}
			Assert.Equal(r.CoinReels >= 3, note != null);
			if (note == null) return r;
			r.Pool = long.Parse(note);
			// The note goes before the next spin.
			Assert.True(run.WaitFor(() => run.Show(Note) == null, 5), run.Show(G) + run.Log());
			return r;
		}

		/// The screen shows what the account holds: the coins and the win beside them (in free games their total so far).
		void CoinsAndWinAreTheAccount(PlayerRun run, string name)
		{
			Assert.True(run.WaitFor(() => long.Parse(run.Label(G + "UILb_MyMoney")) + long.Parse(run.Label(G + "UILb_WinMoney")) == Money(name), 5),
				run.Show(G) + run.Log());
		}

		[Fact]
		public void ReelSlot_ASpinCostsPointsTimesLinesTimesChip_AWinLightsTheHelpsPayTable_AndIsDoubledUpOnACard_ThenLeave()
		{
			using (PlayerRun run = Seated(12101100, "reel1"))
			{
				WaitLabel(run, G + "UILb_MyMoney", "100000");
				// 1 point a line on 25 lines with the chip of 10.
				WaitLabel(run, G + "UILb_AllNoteMoney", "250");
				// The help's pay table stays open while the reels spin: it lights the kind and count of each line won.
				const string Help = G + "PanelSecond/Game_Help(Clone)/";
				run.Click(G + "UIBtn_StartHelp");
				WaitShown(run, Help + "Page_1");
				long before = Start, win = 0;
				int freeLeft = 0;
				for (int spin = 0; spin < 60 && win == 0; spin++)
				{
					Reels r = Spin(run);
					// The coins show the cost taken (nothing in free games) and a jackpot won; a win waits beside them until
					// the next Go moves it in.
					if (freeLeft == 0) Assert.Equal(before - 250 + r.Pool, r.Coins);
					CoinsAndWinAreTheAccount(run, "reel1");
					// A plain spin's win may be doubled up.
					if (freeLeft == 0 && r.Pool == 0) win = long.Parse(run.Label(G + "UILb_WinMoney"));
					freeLeft = r.FreeLeft;
					before = Money("reel1");
				}
				Assert.True(win > 0, "no win in 60 spins");
				Assert.Matches("Label_[A-Za-z]+_1_[2-5]", run.Show(Help + "Page_1"));
				run.Click(Help + "UIBtn_BackMain");
				Assert.Null(run.Show(Help));

				// The win's double-up on "big": a card wins or loses it; a won guess is taken with Get.
				const string Guess = G + "PanelSecond/Game_DaXiao(Clone)/";
				// The guess opens once the win has been shown.
				Assert.True(run.WaitFor(() =>
				{
					if (run.Show(Guess) == null) run.Click(G + "UIBtn_GuessCardColor");
					return run.Label(Guess + "UILb_TotalScore") == win.ToString();
				}, 30), run.Show(G) + run.Log());
				run.Click(Guess + "UIBtn_Da");
				Assert.True(run.WaitFor(() =>
				{
					if (run.Show(G + "PanelSecond/ShowMsgBox(Clone)/NGUIBtn_OK") != null) run.Click(G + "PanelSecond/ShowMsgBox(Clone)/NGUIBtn_OK");
					else if (run.Show(Guess) == null) return true;
					else if (Money("reel1") > before) run.Click(Guess + "UIBtn_Get");
					return false;
				}, 30), run.Show(G) + run.Log());
				Assert.Contains(Money("reel1"), new[] { before - win, before + win, before + 5 * win });
				WaitLabel(run, G + "UILb_MyMoney", Money("reel1").ToString());

				run.Click(G + "UIBtn_Exit");
				WaitShown(run, G + "PanelSecond/ShowMsgBox(Clone)/NGUIBtn_OK");
				run.Click(G + "PanelSecond/ShowMsgBox(Clone)/NGUIBtn_OK");
				InTheHall(run, "reel1");
			}
		}

		[Fact]
		public void ReelSlot_EdictsOnThreeReelsWinTenFreeGames_CoinsOnThreeAJackpotPoolTheBetsGrow_ThenPaidSpinsAgain_AndAutoAgainAfterAStop()
		{
			const string Box = G + "PanelSecond/ShowMsgBox(Clone)/UILbl_NoteMsg";
			string[] pools = { G + "mPoolBig", G + "mPoolMiddle", G + "mPoolSmall" };
			using (PlayerRun run = Seated(12101100, "reel2"))
			{
				WaitLabel(run, G + "UILb_AllNoteMoney", "250");
				int freeLeft = 0, freeGames = 0;
				long freeWin = 0, jackpot = 0;
				bool freeDone = false;
				for (int spin = 0; spin < 80 && !(freeDone && jackpot > 0); spin++)
				{
					long before = Money("reel2");
					long[] pool = new long[3];
					for (int i = 0; i < 3; i++) pool[i] = long.Parse(run.Label(pools[i]).Replace(",", ""));
					long cost = freeLeft > 0 ? 0 : 250;
					Reels r = Spin(run);
					if (freeLeft == 0) Assert.Equal(before - cost + r.Pool, r.Coins);
					// Each paid stake grows the pools; coins on 3, 4, 5 reels win the small, middle, big one: at one point a line
					// on 25 lines a tenth of it.
					if (r.CoinReels >= 3)
					{
						int won = 5 - r.CoinReels;
						Assert.Equal((pool[won] + cost / Server.Round_12101100.PoolParts[won]) / 10, r.Pool);
						jackpot = r.Pool;
					}
					// Edicts on three reels win ten free games more; a free game takes one and costs nothing.
					Assert.Equal((freeLeft > 0 ? freeLeft - 1 : 0) + (r.EdictReels >= 3 ? 10 : 0), r.FreeLeft);
					if (freeLeft > 0)
					{
						Assert.True(Money("reel2") >= before);
						freeWin += Money("reel2") - before;
						freeGames++;
					}
					// After the last the box tells what they won together (a later series counts anew).
					if (freeLeft > 0 && r.FreeLeft == 0)
					{
						Assert.True(run.WaitFor(() => run.Label(Box) == "免费游戏总赢: " + freeWin, 15), "free win " + freeWin + "\n" + run.Show(G) + run.Log());
						freeDone = true;
						freeWin = 0;
					}
					freeLeft = r.FreeLeft;
				}
				Assert.True(freeDone && jackpot > 0, "free games " + freeGames + ", jackpot " + jackpot);
				Assert.True(freeGames >= 10);

				// Paid spins again.
				long last = Money("reel2");
				Reels next = Spin(run);
				Assert.Equal(last - 250 + next.Pool, next.Coins);
				CoinsAndWinAreTheAccount(run, "reel2");

				// Auto chosen from the list spins by itself until stopped; chosen again after a stop it spins again.
				for (int time = 0; time < 2; time++)
				{
					string icons = run.Show(G + "GO_AniGroup");
					run.Click(G + "UIBtn_AutoList");
					run.Click(G + "UIBtn_AutoList/Drop-down List/自动");
					Assert.True(run.WaitFor(() => run.Show(G + "UIBtn_StopAuto") != null && run.Show(G + "GO_AniGroup") != icons, 10), run.Show(G) + run.Log());
					run.Click(G + "UIBtn_StopAuto");
					Assert.True(run.WaitFor(() => run.Show(G + "UIBtn_Go") != null, 10), run.Show(G) + run.Log());
				}
			}
		}

		[Fact]
		public void CarWheel_BetsOnALogoAndOnBanker_TheWheelStops_TheSettlementPaysTheBase_ThenLeave()
		{
			const string Areas = G + "PannelSecond_Game_Group/Xiazhu_Control/";
			const string Coins = G + "PannelFirst_Game_Group/Game_Group/Label_Money";
			using (PlayerRun run = Seated(12200100, "car1"))
			{
				WaitLabel(run, Coins, "100000");
				// One chip of 100 on the first logo and one on banker, while betting is open.
				Assert.True(run.WaitFor(() =>
				{
					if (run.Label(Areas + "Area_0/Label_Chip") == "0") run.ClickAndWait(Areas + "Area_0", Areas + "Area_0/Label_Chip");
					return run.Label(Areas + "Area_0/Label_Chip") == "100";
				}, 60), run.Show(G) + run.Log());
				run.Click(Areas + "Area_12");
				WaitLabel(run, Areas + "Area_12/Label_Chip", "100");
				WaitLabel(run, Coins, "99800");
				Assert.Equal(Start, Money("car1"));

				// The settlement shows what the bets returned; the account and the coins show the money after it.
				WaitShown(run, G + "Win_Chips_Bg", 90);
				long back = long.Parse(run.Label(G + "Win_Chips"));
				Assert.Equal(Start - 200 + back, Money("car1"));
				WaitLabel(run, Coins, Money("car1").ToString());
				// The next round's betting clears the table; a player with no bets may leave.
				WaitLabel(run, Areas + "Area_0/Label_Chip", "0");

				run.Click(G + "PannelFirst_Game_Group/Game_Group/Button_Exit");
				WaitShown(run, MsgBox + "Button_OK");
				Assert.Equal("是否退出游戏？", run.Label(MsgBox + "Label_Msg"));
				run.Click(MsgBox + "Button_OK");
				InTheHall(run, "car1");
			}
		}

		[Fact]
		public void CarWheel_SpecialPrizesPayTheAreasTheyLight_TheJackpotOpensTheChoice_APickedCardPaysItsBase_ThenBettingAgain()
		{
			const string Areas = G + "PannelSecond_Game_Group/Xiazhu_Control/";
			const string Choice = G + "PanelSecond/Game_KJ/";
			byte[] bases = Server.Game_12200100.Base;
			using (PlayerRun run = Seated(12200100, "car2"))
			{
				// A chip of 100 on each of the twelve logos in one betting; auto bets them again each round.
				Assert.True(run.WaitFor(() =>
				{
					for (int i = 0; i < 12; i++)
						if (run.Label(Areas + "Area_" + i + "/Label_Chip") == "0" && !run.ClickAndWait(Areas + "Area_" + i, Areas + "Area_" + i + "/Label_Chip")) return false;
					for (int i = 0; i < 12; i++)
						if (run.Label(Areas + "Area_" + i + "/Label_Chip") != "100") return false;
					return true;
				}, 60), run.Show(G) + run.Log());
				run.Click(Areas + "Button_Auto");
				for (int round = 0; round < 15 && run.Show(Choice) == null; round++)
				{
					long before = Money("car2");
					WaitShown(run, G + "Win_Chips_Bg", 60);
					long back = long.Parse(run.Label(G + "Win_Chips"));
					Assert.Equal(before - 1200 + back, Money("car2"));
					// The wheel stops within two seconds of the settlement; the newest of the history is its logo. Its area pays
					// its base, a double twice that, big three the bases of its car's three colours, big four of its colour's four cars.
					run.Wait(2);
					Match newest = Regex.Match(run.Show(G + "UI_Result"), "Icon \\[sprite \"UI_Game_Icon_(\\w+)\"[\\s\\S]*?Box \\[sprite \"UI_Game_IconBox_(\\w+)_O\"");
					int logo = System.Array.IndexOf(new[] { "Benz", "BMW", "Audi", "Volkswagen" }, newest.Groups[1].Value) * 3
						+ System.Array.IndexOf(new[] { "Red", "Green", "Yellow" }, newest.Groups[2].Value);
					int car = logo / 3 * 3, colour = logo % 3;
					Assert.Contains((int)(back / 100), new[] { bases[logo], 2 * bases[logo], bases[car] + bases[car + 1] + bases[car + 2],
						bases[colour] + bases[colour + 3] + bases[colour + 6] + bases[colour + 9] });
					if (run.Show(Choice) == null) Assert.True(run.WaitFor(() => run.Show(G + "Win_Chips_Bg") == null, 30), run.Show(G) + run.Log());
				}
				// The jackpot: twelve cards; the one picked shows its base, the others theirs (the twelve logos' bases), and it pays
				// the base times the bet on the logo.
				WaitShown(run, Choice + "Reward_0");
				long had = Money("car2");
				run.Click(Choice + "Reward_4");
				// The cards show for two seconds more.
				MatchCollection cards = null;
				Assert.True(run.WaitFor(() => (cards = Regex.Matches(run.Show(Choice) ?? "", "Label_Base \\[label \"(\\d+)\"")).Count == 12, 5), run.Show(G) + run.Log());
				int[] shown = new int[12];
				for (int i = 0; i < 12; i++) shown[i] = int.Parse(cards[i].Groups[1].Value);
				long picked = 100 * shown[4];
				System.Array.Sort(shown);
				int[] all = new int[12];
				for (int i = 0; i < 12; i++) all[i] = bases[i];
				System.Array.Sort(all);
				Assert.Equal(all, shown);
				Assert.Equal("恭喜你中了" + picked + "游戏币", run.NoteText());
				Assert.Equal(had + picked, Money("car2"));
				Assert.Null(run.Show(Choice));

				// The next betting, the bets made again: the coins are the money after the pick less them.
				Assert.True(run.WaitFor(() => run.Show(G + "Win_Chips_Bg") == null, 30), run.Show(G) + run.Log());
				WaitLabel(run, Areas + "Area_11/Label_Chip", "100");
				Assert.Equal(had + picked, Money("car2"));
				Assert.Equal((had + picked - 1200).ToString(), run.Label(G + "PannelFirst_Game_Group/Game_Group/Label_Money"));
			}
		}

		/// One chip on spades while betting is open: the chip switch goes round to that chip first.
		static void BetOnSpades(PlayerRun run, string chip)
		{
			Assert.True(run.WaitFor(() =>
			{
				if (run.Label(G + "LblBetScroe") != chip) run.Click(G + "BtnSwitch");
				else if (run.Label(G + "LblSelfHeitao") == "0") run.ClickAndWait(G + "BtnHeitao", G + "LblSelfHeitao");
				return run.Label(G + "LblSelfHeitao") == chip;
			}, 60), run.Show(G) + run.Log());
		}

		[Fact]
		public void FiveSuits_ABetOnSpades_TheCardIsDrawn_SpadesPay38Tenths_ThenLeave()
		{
			using (PlayerRun run = Seated(12205500, "suit1"))
			{
				WaitLabel(run, G + "LblBank", "100000");
				// The odds come in tenths and show as the Mono runtime printed a double, to 15 significant digits.
				Assert.Equal("3.8", run.Label(G + "LblBetHeitao"));
				Assert.Equal("20", run.Label(G + "LblBetKing"));
				// The first chip is 100; a click counts only while betting is open.
				BetOnSpades(run, "100");
				WaitLabel(run, G + "LblBank", "99900");

				// The settlement comes after the card; then the bank rolls to the account's money.
				Assert.True(run.WaitFor(() => Money("suit1") != Start, 90), run.Show(G) + run.Log());
				string shown = run.Show(G + "IconCard");
				string card = Regex.Match(shown, "\\[sprite \"(\\d)_").Groups[1].Value;
				// Sprite "4_n" is a spade (suit 3 + 1).
				Assert.True(Start - 100 + (card == "4" ? 380 : 0) == Money("suit1"), shown);
				WaitLabel(run, G + "LblBank", Money("suit1").ToString());

				// Help, the music switch of the settings, and the bank's recharge, whose order the pay stand-in leaves unpaid.
				run.Click(G + "BtnHelp");
				WaitShown(run, G + "Layers1/UIGameHelp(Clone)/BtnClose");
				run.Click(G + "Layers1/UIGameHelp(Clone)/BtnClose");
				Assert.Null(run.Show(G + "Layers1/UIGameHelp(Clone)"));
				run.Click(G + "BtnSetting");
				WaitShown(run, G + "Layers1/UIGameSet(Clone)/BtnMusicBg");
				Assert.Contains("UI_Set_ON", run.Show(G + "Layers1/UIGameSet(Clone)/BtnMusicBg"));
				run.Click(G + "Layers1/UIGameSet(Clone)/BtnMusicBg");
				Assert.Contains("UI_Set_OFF", run.Show(G + "Layers1/UIGameSet(Clone)/BtnMusicBg"));
				run.Click(G + "Layers1/UIGameSet(Clone)/BtnClose");
				run.Click(G + "BtnBank");
				const string Charge = Anchor + "ReChargePanel/";
				WaitShown(run, Charge + "ReChargeMain/ChargeScroll/Scroll View/Grid/UI_ChargeGrid(Clone)");
				run.Click(Charge + "ReChargeMain/ChargeScroll/Scroll View/Grid/UI_ChargeGrid(Clone)");
				run.Click(Charge + "PayItem/PayTypes/WeiXin");
				Assert.Equal("订单请求错误未支付", run.NoteText());
				run.Click(Charge + "PayItem/Btn_Close");
				run.Click(Charge + "ReChargeMain/Btn_Close");
				Assert.Equal(Start - 100 + (card == "4" ? 380 : 0), Money("suit1"));

				// Leaving is refused while the round's bets stand; the next round's free time clears them.
				WaitLabel(run, G + "LblSelfHeitao", "0");
				run.Click(G + "BtnExit");
				WaitShown(run, MsgBox + "Button_OK");
				run.Click(MsgBox + "Button_OK");
				InTheHall(run, "suit1");
			}
		}

		[Fact]
		public void FiveSuits_ThePoolTakesAPercentOfTheBets_AndFallsWholeToABigBet_ThenTheNextRoundPlays()
		{
			using (PlayerRun run = Seated(12205500, "suit2"))
			{
				WaitLabel(run, G + "LblBank", "100000");
				// The jackpot pool shows from the start. While betting is open the chip switch goes round to the fifth chip,
				// 100000, and it is bet on spades.
				long pool = long.Parse(run.Label(G + "LblCaijing"));
				Assert.True(pool >= Server.Game_12205500.PoolSeed, pool.ToString());
				BetOnSpades(run, "100000");
				// At the card the pool takes 1% of the bets, 1000, which reaches past the mark where it falls (at most 1000
				// above the seed); at the settlement all of it goes to the player, whose bet is at least 10000.
				WaitLabel(run, G + "LblCaijingWin", (pool + 1000).ToString(), 40);
				string card = Regex.Match(run.Show(G + "IconCard"), "\\[sprite \"(\\d)_").Groups[1].Value;
				Assert.Equal((card == "4" ? 380000 : 0) + pool + 1000, Money("suit2"));
				WaitLabel(run, G + "LblCaijing", Server.Game_12205500.PoolSeed.ToString());
				WaitLabel(run, G + "LblBank", Money("suit2").ToString());

				// The next round: the first chip again, 100 on spades; the jackpot's win has gone.
				BetOnSpades(run, "100");
				WaitLabel(run, G + "LblBank", (Money("suit2") - 100).ToString());
				Assert.Null(run.Show(G + "LblCaijingWin"));
			}
		}

		[Fact]
		public void LineSlot_ASpinOfNineLines_AWinIsTakenWithScore_TheNextIsGambledOnTheDice_ThenLeave()
		{
			using (PlayerRun run = Seated(12300100, "line1"))
			{
				WaitLabel(run, G + "LblBank", "100000");
				WaitLabel(run, G + "LblBetAll", "900");
				// The help's pages.
				run.Click(G + "BtnHelp");
				WaitShown(run, G + "Layers2/Game_Help(Clone)/Page_1");
				run.Click(G + "Layers2/Game_Help(Clone)/UIBtn_NextPage");
				WaitShown(run, G + "Layers2/Game_Help(Clone)/Page_2");
				run.Click(G + "Layers2/Game_Help(Clone)/UIBtn_BackMain");
				Assert.True(run.WaitFor(() => run.Show(G + "Layers2/Game_Help(Clone)") == null, 5), run.Show(G));
				long before = Start;
				int wins = 0;
				for (int spin = 0; spin < 100 && wins < 2; spin++)
				{
					run.Click(G + "BtnStart");
					WaitLabel(run, G + "LblBank", (before - 900).ToString(), 10);
					// All stop shows the result at once; a win's lines are shown before it waits to be taken (a line of
					// 水浒传 first opens the Mary, whose rolls add to it).
					run.Click(G + "BtnAllStop");
					Assert.True(run.WaitFor(() => before - 900 + long.Parse(run.Label(G + "LblWin")) == Money("line1"), 120), run.Show(G) + run.Log());
					long win = long.Parse(run.Label(G + "LblWin"));
					before = Money("line1");
					if (win == 0) continue;
					// Score takes the first win, and any the bank could not match (the gamble of the whole win needs as
					// much there): the bank rolls to the account's money and the win goes back to 0.
					if (wins == 0 || before - win < win)
					{
						wins = 1;
						run.Click(G + "BtnScore");
						WaitLabel(run, G + "LblBank", Money("line1").ToString());
						WaitLabel(run, G + "LblWin", "0");
						continue;
					}
					// The gamble of the whole win on "big": two dice win or lose it; turning back (or a loss) ends it.
					wins = 2;
					const string Dice = G + "Layers2/Game_Daxiao(Clone)/";
					run.Click(G + "BtnRate1_0");
					WaitLabel(run, Dice + "LblScore", win.ToString());
					// The choices open once the dealer waits, alone, and his points have gone (a click before counts for nothing); the
					// guess is clicked once, and the dice show its answer. A won guess may be taken back with BetSocre once the
					// dealer waits again; a lost one ends the gamble by itself.
					System.Func<bool> waits = () => { string shown = run.Show(Dice) ?? ""; return shown.Contains("\n  BossWait ") && Regex.Matches(shown, "\n  (Boss\\w+|BetScoreFather) ").Count == 1; };
					Assert.True(run.WaitFor(waits, 20), run.Show(G) + run.Log());
					run.Click(Dice + "Bet3");
					Assert.True(run.WaitFor(() => !(run.Show(Dice) ?? "").Contains("\n  BossWait "), 10), run.Show(G) + run.Log());
					if (Money("line1") > before)
					{
						Assert.True(run.WaitFor(waits, 20), run.Show(G) + run.Log());
						run.Click(Dice + "BetSocre");
					}
					Assert.True(run.WaitFor(() => run.Show(Dice) == null, 20), run.Show(G) + run.Log());
					Assert.Contains(Money("line1"), new[] { before - win, before + win, before + 4 * win });
					WaitLabel(run, G + "LblBank", Money("line1").ToString());
					WaitLabel(run, G + "LblWin", "0");
				}
				Assert.Equal(2, wins);

				run.Click(G + "BtnExit");
				WaitShown(run, MsgBox + "Button_OK");
				run.Click(MsgBox + "Button_OK");
				InTheHall(run, "line1");
			}
		}

		[Fact]
		public void LineSlot_ALineOfShuihuOpensTheMary_EachRollPaysAsThePanelSays_ThenTheWholeWinIsTaken()
		{
			using (PlayerRun run = Seated(12300100, "line2"))
			{
				const string Mary = G + "Layers2/Game_Mary(Clone)/";
				WaitLabel(run, G + "LblBank", "100000");
				long before = Start, win = 0;
				// Right after each spin the bank shows the money less the stake, a win waiting to be taken; spins until a
				// line of 3 or more 水浒传 opens the Mary.
				for (int spin = 0; run.Show(Mary) == null; spin++)
				{
					Assert.True(spin < 80, "no Mary in 80 spins");
					if (win > 0)
					{
						run.Click(G + "BtnScore");
						WaitLabel(run, G + "LblBank", Money("line2").ToString());
					}
					before = Money("line2");
					run.Click(G + "BtnStart");
					WaitLabel(run, G + "LblBank", (before - 900).ToString(), 10);
					win = Money("line2") - (before - 900);
					run.Click(G + "BtnAllStop");
					Assert.True(run.WaitFor(() => run.Show(Mary) != null || run.Label(G + "LblWin") == win.ToString(), 30), run.Show(G) + run.Log());
				}
				// The Mary's rolls (1 for 3 水浒传, 2 for 4, 3 for 5) of the spin's stake; its win starts at the spin's.
				WaitLabel(run, Mary + "LblScoreWin", win.ToString());
				Assert.Equal("900", run.Label(Mary + "LblScoreBet"));
				Assert.Contains(run.Label(Mary + "LblNum"), new[] { "1", "2", "3" });
				// A roll lights a cell of the ring and turns four reels: the cell's icon pays its multiple (the panel's
				// "*N" by icon) when a reel shows it, and 2, 3 or 4 reels showing the third reel's icon pay "x N"; the exit
				// (icon 01) pays nothing. A roll that pays shows its win boxes, then adds the stake times that.
				long total = win;
				for (string shown = null; ; )
				{
					Assert.True(run.WaitFor(() => (shown = run.Show(Mary)) == null || shown.Contains("WinBox"), 60), run.Show(G) + run.Log());
					if (shown == null) break;
					Assert.Equal(total.ToString(), run.Label(Mary + "LblScoreWin"));
					int cell = int.Parse(Regex.Match(shown, "UI_Mary_Icon0(\\d)_N").Groups[1].Value) - 1;
					int[] reels = new int[4];
					foreach (Match m in Regex.Matches(shown, "ItemsBet(\\d).*\n.*Icon \\[sprite \"UI_Icon_0(\\d)\"\\]"))
						reels[int.Parse(m.Groups[1].Value)] = int.Parse(m.Groups[2].Value) - 1;
					int same = System.Array.FindAll(reels, r => r == reels[2]).Length;
					long rate = 0;
					if (cell > 0 && System.Array.IndexOf(reels, cell) >= 0)
						rate += long.Parse(Regex.Match(shown, "ItemsJS" + (cell - 1) + ".*\n.*Num \\[label \"\\*(\\d+)\"").Groups[1].Value);
					if (cell > 0 && same >= 2)
						rate += long.Parse(Regex.Match(shown, "ItemsMary" + (same - 2) + " \\[label \"x (\\d+)\"").Groups[1].Value);
					Assert.True(rate > 0, shown);
					total += rate * 900;
					Assert.True(run.WaitFor(() => (shown = run.Show(Mary)) == null || !shown.Contains("WinBox"), 10), run.Show(G) + run.Log());
				}
				// Back to play: the whole win waits to be taken, the bank still shows the money less it; score takes it.
				WaitLabel(run, G + "LblWin", total.ToString());
				Assert.Equal(before - 900 + total, Money("line2"));
				WaitLabel(run, G + "LblBank", (before - 900).ToString());
				run.Click(G + "BtnScore");
				WaitLabel(run, G + "LblBank", Money("line2").ToString());
				WaitLabel(run, G + "LblWin", "0");
				before = Money("line2");
				run.Click(G + "BtnStart");
				Assert.True(run.WaitFor(() => Money("line2") != before, 10), run.Show(G) + run.Log());
			}
		}

		[Fact]
		public void GemElimination_ScoreTable_ClearCountsAndStones_CellsAndDrill()
		{
			GameUIManager_12000100 ui = new GameUIManager_12000100();
			ui.InitScoreTable();
			// Level 1 starts at 4 gems of a kind: 4 white jades (stone 1) score 2, 4 stones of kind 5 score 20.
			Assert.Equal(2, ui.GetClearGemSocre(4, 1, 1));
			Assert.Equal(20, ui.GetClearGemSocre(4, 5, 1));
			// Level 2 starts at 5: 7 gems of kind 2 are its third row.
			Assert.Equal(10, ui.GetClearGemSocre(7, 2, 2));
			// More than 13 + level gems count as 13 + level: 20 of kind 5 on level 3 is the last row.
			Assert.Equal(ui.GetClearGemSocre(16, 5, 3), ui.GetClearGemSocre(20, 5, 3));
			Assert.Equal(100000, ui.GetClearGemSocre(20, 5, 3));

			// A cell index runs row by row across a wall of level + 3; levels 1 and 2 sit one column in.
			UnityEngine.Vector2 at = UnityEngine.Vector2.zero;
			ui.GetArrayPosition(9, ref at, 1);
			Assert.Equal((2f, 2f), (at.x, at.y));
			ui.GetArrayPosition(9, ref at, 3);
			Assert.Equal((3f, 1f), (at.x, at.y));

			// Stones 1..5 are the level's five gems; 6 and up is the drill.
			Assert.Equal(1, ui.GetGemType(1, 1));
			Assert.Equal(15, ui.GetGemType(5, 3));
			Assert.Equal(16, ui.GetGemType(6, 2));
		}

		[Fact]
		public void CarWheel_SpecialPrizes_LightTheirAreas_AndTheWheelPlacesMapToLogos()
		{
			// Big three: the three colours of the result's car; big four: the result's colour on the four cars.
			GameMainView_12200100 view = new GameMainView_12200100();
			Assert.Equal(6, view.GetDaSanYuan(7));
			Assert.Equal(9, view.GetDaSanYuan(11));
			Assert.Equal(0, view.GetDaSanYuan(2));
			Assert.Equal(new[] { 6, 7, 8 }, Game_12200100.CommonTool.GetBlinkListBySpecialIndex((int)Game_12200100.PRIZE_SPECIAL_TYPE.CARD_SPECIAL_AIRPLANE, 7));
			Assert.Equal(new[] { 1, 4, 7, 10 }, Game_12200100.CommonTool.GetBlinkListBySpecialIndex((int)Game_12200100.PRIZE_SPECIAL_TYPE.CARD_SPECIAL_BOMB, 7));
			Assert.Equal(new[] { 7 }, Game_12200100.CommonTool.GetBlinkListBySpecialIndex((int)Game_12200100.PRIZE_SPECIAL_TYPE.CARD_SPECIAL_MAX, 7));
			// Each logo stands twice on the ring of 24.
			Assert.Equal(5, Game_12200100.CommonTool.GetResultIndexBySprizeIndex(17));
		}

		[Fact]
		public void CarWheel_APickedCardsWinComesInAPopup_AlsoWhenTheChoicePanelIsGone()
		{
			// The player's panel as the scene holds it, and the view as its prefab carries it (not woken).
			Game_12200100.UseInfoView info = new UnityEngine.GameObject("UseInfoView").AddComponent<Game_12200100.UseInfoView>();
			UnityEngine.GameObject go = new UnityEngine.GameObject("CarWheel");
			go.SetActive(false);
			GameMainView_12200100 view = go.AddComponent<GameMainView_12200100>();
			Game_12200100.SelectPrizeResultTag result = new Game_12200100.SelectPrizeResultTag { winLoseMoney = 3000, nBase = new int[12] };
			// The pick's result: the popup with the win and the money refresh come two seconds later.
			view.OnSelectPrize(DataParse.StructToBytes(result));
			Assert.True(view.IsInvoking("ShowSelectPrize"));
			UnityEngine.Object.DestroyImmediate(go);
			UnityEngine.Object.DestroyImmediate(info.gameObject);
		}

		[Fact]
		public void ReelSlot_MoneyIsShownInGroupsOfThousands()
		{
			Game_12101100.GameUIManager_12101100 ui = new Game_12101100.GameUIManager_12101100();
			Assert.Equal("0", ui.FormatNumber(0));
			Assert.Equal("999", ui.FormatNumber(999));
			Assert.Equal("1,000", ui.FormatNumber(1000));
			Assert.Equal("1,234,567", ui.FormatNumber(1234567));
			Assert.Equal("-12,345", ui.FormatNumber(-12345));
		}

		[Fact]
		public void LineSlot_TheNineLines_RunThroughOneCellOfEachReel_AndTheSceneStateIsReadFromItsByte()
		{
			Game_12300100.GameUIManager_12300100 ui = new Game_12300100.GameUIManager_12300100();
			// Cells are numbered reel * 3 + row: line 0 is the middle row, 1 the top, 2 the bottom, 3 a V.
			Assert.Equal(new[] { 1, 4, 7, 10, 13 }, Cells(ui, 0));
			Assert.Equal(new[] { 0, 3, 6, 9, 12 }, Cells(ui, 1));
			Assert.Equal(new[] { 2, 5, 8, 11, 14 }, Cells(ui, 2));
			Assert.Equal(new[] { 0, 4, 8, 10, 12 }, Cells(ui, 3));
			for (int line = 0; line < 9; line++)
			{
				int[] cells = Cells(ui, line);
				for (int reel = 0; reel < 5; reel++) Assert.Equal(reel, cells[reel] / 3);
			}
			// The scene's first byte names the table's state; an unknown one falls back to the default.
			Assert.Equal(Game_12300100.GameState.GAMESTATION_GAMBLE, TorriZa_Shuihu.CommonHelp.GetEnumTypeByIndex<Game_12300100.GameState>(3));
			Assert.Equal(default(Game_12300100.GameState), TorriZa_Shuihu.CommonHelp.GetEnumTypeByIndex<Game_12300100.GameState>(9));
		}

		static int[] Cells(Game_12300100.GameUIManager_12300100 ui, int line)
		{
			BetterList<Game_12300100.GameUIManager_12300100.ItemData> items = ui.GameUIGetItemData(line, new byte[5]);
			int[] cells = new int[items.size];
			for (int i = 0; i < cells.Length; i++) cells[i] = items[i].Index;
			return cells;
		}

		/// The five-suit game with the chip values a scene message would set.
		sealed class Suits : Game_12205500.GameManager_12205500
		{
			public Suits(params int[] chips) { BetNumTemp = chips; }
		}

		[Fact]
		public void FiveSuits_TheBetGridCostsItsChips_AndAnUnknownStateByteIsTheMaxState()
		{
			Suits game = new Suits(100, 1000, 10000, 50000, 100000);
			Assert.False(game.IsSetBetInfo());
			// Two chips of 1000 on spades (area 3), one of 100 on the king (area 4).
			game.SetBetInfo(3, 1, 2);
			game.SetBetInfo(4, 0, 1);
			Assert.True(game.IsSetBetInfo());
			Assert.Equal(2100, game.GetAllMoneyBetInfo());
			game.ResetBetInfo();
			Assert.Equal(0, game.GetAllMoneyBetInfo());
			Assert.False(game.IsSetBetInfo());

			Assert.Equal(Game_12205500.GameState.STATE_BET, Game_12205500.CommonHelp.GetEnumTypeByIndex<Game_12205500.GameState>((byte)1));
			Assert.Equal(Game_12205500.GameState.Max, Game_12205500.CommonHelp.GetEnumTypeByIndex<Game_12205500.GameState>((byte)9));
		}
	}
}
