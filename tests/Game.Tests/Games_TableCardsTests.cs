using System;
using Xunit;

namespace Game.Tests
{
	/// The table card games: three-card poker (10306600) and the table Niu-Niu games (10900200, 10900500, 10901500).
	/// Through the Player: sit down by quick start, play one round against the server's robot, see the result and the
	/// money change, the in-game panels (quick phrase, settings, help, bank), leave back to the hall. Then the hand rules
	/// the rounds rest on, computed by each game's own code.
	public class Games_TableCardsTests : IClassFixture<ServerFixture>
	{
		const string Anchor = "UI Root/Camera/UIAnchor/";
		const string Room = Anchor + "Hall_RoomPanel/Content/RoomNameBox";
		const string Desks = Anchor + "Hall_TablePanel/Content/";
		const string G = "GameGroup(Clone)/";
		/// The quick phrase the chat panel offers first (its bundle's UIChatButton).
		const string Phrase = "大家好，很高兴见到各位！";

		readonly ServerFixture fixture;
		readonly Server.Server server;

		public Games_TableCardsTests(ServerFixture f) { fixture = f; server = f.Server; }

		/// A new account logged in, then the game picked (downloaded on the first pick), its first room, quick start.
		PlayerRun SeatedAt(uint gameId, string name)
		{
			PlayerRun run = GameSeat.LoggedIn(fixture, name, 100000);
			GameSeat.ToRooms(run, gameId);
			run.Click(Room);
			Assert.True(run.WaitFor(() => run.Show(Desks + "Button_Quick") != null, 10), "no desks:\n" + run.Show() + run.Log());
			run.Click(Desks + "Button_Quick");
			Assert.True(run.WaitFor(() => run.Labels(G).Contains("Robot1"), 15), "not at the table:\n" + run.Show() + run.Log());
			Assert.Contains("N" + name, run.Labels(G + "PlayerGroups0/Label_NickName"));
			return run;
		}

		/// The exit leaves the table for the desks; back twice is the hall, which shows the account's money.
		void LeaveToTheHall(PlayerRun run, string name)
		{
			run.Click(G + "UIBtn_GameExit");
			Assert.True(run.WaitFor(() => run.Show("GameGroup(Clone)") == null && run.Show(Desks + "Button_Quick") != null, 10), run.Show() + run.Log());
			Assert.Null(Server.Rooms.SeatOf(server.Accounts.Find(name)));
			run.Command("key Escape");
			Assert.True(run.WaitFor(() => run.Show(Room) != null, 10), run.Show() + run.Log());
			run.Command("key Escape");
			Assert.True(run.WaitFor(() => run.Show(Room) == null && run.Show(PlayerRun.HallMoney) != null, 10), run.Show() + run.Log());
			// (The balance is asked for when the game is left: its answer may come after the hall shows.)
			Assert.True(run.WaitFor(() => run.Label(PlayerRun.HallMoney) == server.Accounts.Find(name).Money.ToString(), 5), run.Show(PlayerRun.Hall) + run.Log());
		}

		void WaitShown(PlayerRun run, string path, double seconds = 15)
		{
			Assert.True(run.WaitFor(() => run.Show(path) != null, seconds), "no " + path + ":\n" + run.Show(G) + run.Log());
		}

		/// Start, pass on the banker (the robot banks), bet the smallest chip, open: the hands are shown and the bet is
		/// won or lost against the banker in the account and on the table; a quick phrase shows in the player's bubble
		/// and as the player's line in the chat record;
		/// the settings open and close; the bank button (10900500's) opens the hall's bank; the player leaves to the hall.
		void NiuNiuRound(uint gameId, string name, bool bank)
		{
			using (PlayerRun run = SeatedAt(gameId, name))
			{
				run.Click(G + "UIBtn_KS");
				WaitShown(run, G + "UIBtn_BuQiangZhuang");
				run.Click(G + "UIBtn_BuQiangZhuang");
				WaitShown(run, G + "Obj_Bets0/Label_Bets");
				Assert.Equal(new[] { "100", "200", "400", "800" }, new[] { run.Label(G + "Obj_Bets0/Label_Bets"), run.Label(G + "Obj_Bets1/Label_Bets"),
					run.Label(G + "Obj_Bets2/Label_Bets"), run.Label(G + "Obj_Bets3/Label_Bets") });
				Assert.NotNull(run.Show(G + "PlayerGroups1/Obj_Zhuang"));
				run.Click(G + "Obj_Bets0");
				WaitShown(run, G + "UIBtn_QuickOpen", 20);
				run.Click(G + "UIBtn_QuickOpen");
				WaitShown(run, G + "UIBtn_Continue", 20);

				long money = server.Accounts.Find(name).Money;
				Assert.Contains(money, new long[] { 100000 - 100, 100000 + 100 });
				Assert.Equal(money.ToString(), run.Label(G + "PlayerGroups0/Label_Money"));
				Assert.Equal((200000 - money).ToString(), run.Label(G + "PlayerGroups1/Label_Money"));
				Assert.Equal((money - 100000).ToString(), run.Label(G + "PlayerGroups0/Obj_BetChouMa/Label"));
				Assert.NotNull(run.Show(G + "PlayerGroups0/Obj_NiuNiuTishi"));
				Assert.NotNull(run.Show(G + "PlayerGroups1/Obj_NiuNiuTishi"));

				run.Click(G + "UIBtn_GameChat");
				WaitShown(run, "Game_Chat(Clone)", 5);
				run.Click("Game_Chat(Clone)/UIToggle_QuickChat");
				run.Click("Game_Chat(Clone)/Team_QuickChat/QuickChat0");
				WaitShown(run, G + "PlayerGroups0/ChatBox", 5);
				Assert.Equal(Phrase, run.Label(G + "PlayerGroups0/ChatBox/UILbl_Chat"));
				Assert.Null(run.Show("Game_Chat(Clone)"));
				run.Click(G + "UIBtn_GameChat");
				WaitShown(run, "Game_Chat(Clone)", 5);
				run.Click("Game_Chat(Clone)/UIToggle_QuickChat");
				run.Click("Game_Chat(Clone)/UIToggle_ChatRecord");
				Assert.Null(run.Show("Game_Chat(Clone)/Team_QuickChat"));
				Assert.Contains("N" + name + "：" + Phrase, run.Labels("Game_Chat(Clone)"));
				run.Click("Game_Chat(Clone)/UIBtn_Close");

				run.Click(G + "UIBtn_GameSet");
				WaitShown(run, G + "Parent_GameUI/Game_Set/UIBtn_Ok", 5);
				run.Click(G + "Parent_GameUI/Game_Set/UIBtn_Ok");
				Assert.True(run.WaitFor(() => run.Show(G + "Parent_GameUI/Game_Set") == null, 5), run.Show(G) + run.Log());

				if (bank)
				{
					// The bank button opens the hall's bank, first asking for a bank password to be set.
					run.Click(G + "UIBtn_Bank");
					WaitShown(run, Anchor + "Hall_BanlSetPasswordPanel/Content/Btn_OK", 5);
					run.Click(Anchor + "Hall_BanlSetPasswordPanel/Content/Btn_Close");
					Assert.True(run.WaitFor(() => run.Show(Anchor + "Hall_BanlSetPasswordPanel") == null, 5), run.Show() + run.Log());
				}

				LeaveToTheHall(run, name);
			}
		}

		[Theory]
		[InlineData(10900500u, "nn05", true)]
		[InlineData(10901500u, "nn15", false)]
		[InlineData(10900200u, "nn02", false)]
		public void NiuNiu_OneRoundAgainstTheRobotBanker_ThenChatSettingsAndLeave(uint gameId, string name, bool bank)
		{
			NiuNiuRound(gameId, name, bank);
		}

		/// Start (antes of 10), look at the cards, bet 10 (the robot calls), compare: the winner takes the pot of 50 (the
		/// player's 30 with the compare, the robot's 20) in the account and on the result panel; a quick phrase shows in
		/// the player's bubble and as the player's line in the chat record; the chat and help panels open and close, the
		/// settings open; the player leaves to the hall.
		[Fact]
		public void ThreeCards_10306600_OneRound_LookBetCompare_ThenChatHelpAndLeave()
		{
			const string name = "zjh1";
			using (PlayerRun run = SeatedAt(10306600, name))
			{
				run.Click(G + "UIBtn_KS");
				WaitShown(run, G + "JiaZhuBox/Button_CM3");
				Assert.Equal(new[] { "40", "20", "10" }, new[] { run.Label(G + "JiaZhuBox/Button_CM1/Label"),
					run.Label(G + "JiaZhuBox/Button_CM2/Label"), run.Label(G + "JiaZhuBox/Button_CM3/Label") });
				Assert.Equal("20", run.Label(G + "ZhongXiaZhu/Label"));

				run.Click(G + "UIBtn_Look");
				Assert.True(run.WaitFor(() => (run.Show(G + "PlayerGroups0/PaiXingTarget") ?? "").Split('\n').Length > 2, 5), run.Show(G) + run.Log());
				Assert.DoesNotContain("\"0_0\"", run.Show(G + "PlayerGroups0/CardGroup0"));

				run.Click(G + "JiaZhuBox/Button_CM3");
				// The player's turn again: the buttons of a later turn (follow to the cap instead of the raise box).
				WaitShown(run, G + "UIBtn_AndMax0", 5);
				Assert.Equal("40", run.Label(G + "ZhongXiaZhu/Label"));
				Assert.Equal("10", run.Label(G + "PlayerGroups4/XZLX/Lable_zhu"));

				run.Click(G + "UIBtn_Compare");
				string won = null, lost = null;
				Assert.True(run.WaitFor(() => (won = run.Label(G + "Game_JS/Label_JS_W_0")) != null | (lost = run.Label(G + "Game_JS/Label_JS_L_0")) != null, 5), run.Show(G) + run.Log());
				long money = server.Accounts.Find(name).Money;
				if (won != null) Assert.Equal(("+20", 100020L), (won, money));
				else Assert.Equal(("-30", 99970L), (lost, money));
				Assert.Contains(money.ToString(), run.Label(G + "PlayerGroups0/Label_Money"));
				WaitShown(run, G + "UIBtn_Continue", 5);

				run.Click(G + "UIBtn_GameChat");
				WaitShown(run, G + "Game_Chat/Team_QuickChat", 5);
				run.Click(G + "Game_Chat/Team_QuickChat/QuickChat0");
				WaitShown(run, G + "PlayerGroups0/ChatBox", 5);
				Assert.Equal(Phrase, run.Label(G + "PlayerGroups0/ChatBox/UILbl_Chat"));
				Assert.Null(run.Show(G + "Game_Chat"));
				run.Click(G + "UIBtn_GameChat");
				run.Click(G + "Game_Chat/UIToggle_ChatRecord");
				Assert.Null(run.Show(G + "Game_Chat/Team_QuickChat"));
				Assert.Contains("N" + name + "：" + Phrase, run.Labels(G + "Game_Chat"));
				run.Click(G + "Game_Chat/UIBtn_Close");
				Assert.Null(run.Show(G + "Game_Chat"));
				run.Click(G + "UIBtn_GameHelp");
				WaitShown(run, G + "Game_Help", 5);
				run.Click(G + "UIBtn_GameHelp");
				Assert.Null(run.Show(G + "Game_Help"));
				run.Click(G + "UIBtn_GameSet");
				WaitShown(run, G + "Parent_GameLoading/Game_Set(Clone)", 5);

				LeaveToTheHall(run, name);
			}
		}

		// A card byte: suit in the high nibble (0-3), rank in the low: 2-10 as 1-9, J Q K as 10-12, the ace as 13.
		static byte C(int suit, string rank)
		{
			int r = rank == "A" ? 13 : rank == "K" ? 12 : rank == "Q" ? 11 : rank == "J" ? 10 : int.Parse(rank) - 1;
			return (byte)(suit << 4 | r);
		}

		// "3s 7h 10d": rank and suit (s h d c).
		static byte[] Hand(string cards)
		{
			string[] parts = cards.Split(' ');
			byte[] hand = new byte[parts.Length];
			for (int i = 0; i < parts.Length; i++)
				hand[i] = C("shdc".IndexOf(parts[i][parts[i].Length - 1]), parts[i].Substring(0, parts[i].Length - 1));
			return hand;
		}

		/// One game's Niu-Niu rules (its CommonManager).
		public sealed class NiuRules
		{
			public string Game;
			public Func<byte[], int> Sum;
			public Func<byte[], bool> GoldBull, HuLu, FourBomb, WuXiao;
			public override string ToString() { return Game; }
		}

		public static TheoryData<NiuRules> NiuGames = new TheoryData<NiuRules>
		{
			new NiuRules { Game = "10900200", Sum = h => { byte[] i = null; return CommonManager_10900200.CanSum(h, h.Length, ref i); },
				GoldBull = h => CommonManager_10900200.IsGoldBull(h, h.Length), HuLu = h => CommonManager_10900200.IsHuLu(h, h.Length),
				FourBomb = h => CommonManager_10900200.IsFourBomb(h, h.Length), WuXiao = h => CommonManager_10900200.IsWuXiaoBull(h, h.Length) },
			new NiuRules { Game = "10900500", Sum = h => { byte[] i = null; return CommonManager_10900500.CanSum(h, h.Length, ref i); },
				GoldBull = h => CommonManager_10900500.IsGoldBull(h, h.Length), HuLu = h => CommonManager_10900500.IsHuLu(h, h.Length),
				FourBomb = h => CommonManager_10900500.IsFourBomb(h, h.Length), WuXiao = h => CommonManager_10900500.IsWuXiaoBull(h, h.Length) },
			new NiuRules { Game = "10901500", Sum = h => { byte[] i = null; return CommonManager_10901500.CanSum(h, h.Length, ref i); },
				GoldBull = h => CommonManager_10901500.IsGoldBull(h, h.Length), HuLu = h => CommonManager_10901500.IsHuLu(h, h.Length),
				FourBomb = h => CommonManager_10901500.IsFourBomb(h, h.Length), WuXiao = h => CommonManager_10901500.IsWuXiaoBull(h, h.Length) },
		};

		[Theory]
		[MemberData(nameof(NiuGames))]
		public void NiuNiu_ThreeCardsMakingTen_GiveTheBullOfTheOtherTwo_AndNoneGiveNoBull(NiuRules rules)
		{
			// 3+7+10 = 20: bull of 2+5 = 7.
			Assert.Equal(7, rules.Sum(Hand("3s 7h 10d 2c 5s")));
			// J Q K make 30; 5+5 = 10, bull-bull (the remainder modulo ten is 0).
			Assert.Equal(0, rules.Sum(Hand("Js Qh Kd 5c 5s")) % 10);
			// The ace counts one: A+9+K = 20, 4+3 = 7.
			Assert.Equal(7, rules.Sum(Hand("As 9h Kd 4c 3s")));
			// No three of 9 9 9 8 7 make a multiple of ten.
			Assert.Equal(-1, rules.Sum(Hand("9s 9h 9d 8c 7s")));
		}

		[Theory]
		[MemberData(nameof(NiuGames))]
		public void NiuNiu_SpecialHands_FiveFaces_FullHouse_FourOfAKind_FiveSmall(NiuRules rules)
		{
			Assert.True(rules.GoldBull(Hand("Js Qh Kd Jc Qs")));
			Assert.False(rules.GoldBull(Hand("Js Qh Kd Jc 10s")));
			Assert.False(rules.GoldBull(Hand("Js Qh Kd Jc As")));

			Assert.True(rules.HuLu(Hand("7s 7h 7d 2c 2s")));
			Assert.False(rules.HuLu(Hand("7s 7h 7d 2c 3s")));

			Assert.True(rules.FourBomb(Hand("Ks Kh Kd Kc 3s")));
			Assert.False(rules.FourBomb(Hand("Ks Kh Kd 3c 3s")));

			// Every card under five and at most ten points in all.
			Assert.True(rules.WuXiao(Hand("As Ah 2d 2c 3s")));
			Assert.True(rules.WuXiao(Hand("4s 3h Ad Ac As")));
			Assert.False(rules.WuXiao(Hand("4s 4h 2d Ac As")));
			Assert.False(rules.WuXiao(Hand("As Ah 2d 2c 5s")));
		}

		[Theory]
		[InlineData("Ks Kh Kd", Game_10306600.Game_Pai_Type.PTYPE_THREE)]
		[InlineData("5h 6h 7h", Game_10306600.Game_Pai_Type.PTYPE_SAME_HUA_CONTINUE)]
		[InlineData("2d 9d Kd", Game_10306600.Game_Pai_Type.PTYPE_SAME_HUA)]
		[InlineData("Qs Jh 10d", Game_10306600.Game_Pai_Type.PTYPE_CONTINUE)]
		[InlineData("Qs Ah Kd", Game_10306600.Game_Pai_Type.PTYPE_CONTINUE)]
		[InlineData("As 3h 2d", Game_10306600.Game_Pai_Type.PTYPE_CONTINUE)]
		[InlineData("Ks Ah 2d", Game_10306600.Game_Pai_Type.PTYPE_OTHER)]
		[InlineData("9s 9h Ad", Game_10306600.Game_Pai_Type.PTYPE_DOUBLE)]
		[InlineData("5s 2h 3d", Game_10306600.Game_Pai_Type.PTYPE_SPECIAL)]
		[InlineData("2d 3d 5d", Game_10306600.Game_Pai_Type.PTYPE_SAME_HUA)]
		[InlineData("2s 3h 6d", Game_10306600.Game_Pai_Type.PTYPE_OTHER)]
		[InlineData("2s 7h Kd", Game_10306600.Game_Pai_Type.PTYPE_OTHER)]
		public void ThreeCards_HandTypes(string cards, Game_10306600.Game_Pai_Type type)
		{
			Assert.Equal(type, new GameManager_10306600().GetCardShape(Hand(cards)));
		}

		/// Hands of one type compared as the server compares them; a pair by its pair, then by the odd card.
		[Theory]
		[InlineData("5s 5h 2d", "3s 3h Kd")]
		public void ThreeCards_TheHigherHandOfOneTypeWinsTheCompare(string higher, string lower)
		{
			Assert.True(Server.Game_10306600.Beats(Hand(higher), Hand(lower)));
			Assert.False(Server.Game_10306600.Beats(Hand(lower), Hand(higher)));
		}

		[Fact]
		public void ThreeCards_NoCards_IsNoHand_AndAHandComesBackSortedHighFirst()
		{
			GameManager_10306600 rules = new GameManager_10306600();
			Assert.Equal(Game_10306600.Game_Pai_Type.PTYPE_ERROR, rules.GetCardShape(new byte[0]));
			byte[] hand = Hand("3s Ah 9d");
			rules.GetCardShape(hand);
			Assert.Equal(Hand("Ah 9d 3s"), hand);
		}
	}
}
