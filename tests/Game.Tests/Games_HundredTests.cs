using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Game_11301800;
using Xunit;

namespace Game.Tests
{
	/// The hundred-player and wheel games: baccarat (10301800), Niu-Niu (10901800), Er-Ba-Gang (10903800), the Guan-Qin
	/// duel (11301800), the animal wheel (10905800) and the shark wheel (11000800). Through the Player: pick the game, sit
	/// down, bet when betting opens, see the result and the money change (also in the server's account), leave back to
	/// the hall. Then the rules of the games' own code the rounds rest on.
	public class Games_HundredTests : IClassFixture<ServerFixture>
	{
		const string Anchor = "UI Root/Camera/UIAnchor/";
		const string MsgBox = Anchor + "Hall_ShowMsgBox/";
		const string G = "GameGroup(Clone)/";
		const long Start = 100000;

		readonly ServerFixture fixture;
		readonly Server.Server server;

		public Games_HundredTests(ServerFixture f) { fixture = f; server = f.Server; }

		PlayerRun Seated(uint gameId, string name)
		{
			return GameSeat.InGame(fixture, gameId, name, Start);
		}

		static void WaitShown(PlayerRun run, string path, double seconds = 30)
		{
			Assert.True(run.WaitFor(() => run.Show(path) != null, seconds), "no " + path + ":\n" + run.Show(G) + run.Log());
		}

		static void WaitLabel(PlayerRun run, string path, string text, double seconds = 30)
		{
			Assert.True(run.WaitFor(() => run.Label(path) == text, seconds), path + " is not " + text + " but " + run.Label(path) + ":\n" + run.Show(G) + run.Log());
		}

		/// The account's money now; the player's money label shows it.
		long Money(PlayerRun run, string name, string label, double seconds = 30)
		{
			long money = server.Accounts.Find(name).Money;
			WaitLabel(run, label, money.ToString(), seconds);
			return money;
		}

		/// The exit button, confirmed in the message box (a player with bets on the table waits for the next round):
		/// back in the hall, which shows the account's money.
		void Leave(PlayerRun run, string name, string exit)
		{
			Assert.True(run.WaitFor(() =>
			{
				if (run.Show(G) == null) return true;
				if (run.Show(MsgBox + "Button_OK") != null) run.Click(MsgBox + "Button_OK");
				else run.Click(G + exit);
				run.Wait(1);
				return false;
			}, 90), "still in the game:\n" + run.Show() + run.Log());
			Assert.Null(Server.Rooms.SeatOf(server.Accounts.Find(name)));
			WaitLabel(run, PlayerRun.HallMoney, server.Accounts.Find(name).Money.ToString(), 15);
		}

		/// The settings panel opens from its button and closes from its own.
		static void Settings(PlayerRun run, string button, string panel, string close)
		{
			run.Click(G + button);
			WaitShown(run, G + panel);
			run.Click(G + panel + "/" + close);
			Assert.True(run.WaitFor(() => run.Show(G + panel) == null, 10), "the settings stay:\n" + run.Show(G));
		}

		/// The sprite of the object at the path (a card's "suit_rank"), null when it is not shown.
		static string Sprite(PlayerRun run, string path)
		{
			Match m = Regex.Match(run.Show(path) ?? "", "^\\S+ \\[sprite \"([^\"]*)\"\\]");
			return m.Success ? m.Groups[1].Value : null;
		}

		/// A baccarat side's points (Z the banker, X the player) from its cards on the table: tens and faces count 0.
		static int Points(PlayerRun run, string side)
		{
			int points = 0;
			for (int i = 0; i < 3; i++)
			{
				string card = Sprite(run, G + "BP_Box/" + side + "_Cards" + i);
				int rank = card == null ? 0 : int.Parse(card.Split('_')[1]);
				points += rank < 10 ? rank : 0;
			}
			return points % 10;
		}

		/// An Er-Ba-Gang hand's rank from its two tiles shown face up ("2_v": v dots, 10 the white): a pair above all
		/// points (the white pair highest), then the dots modulo 10.
		static int Rank(PlayerRun run, int hand)
		{
			int[] v = new int[2];
			for (int i = 0; i < 2; i++)
			{
				string tile = Sprite(run, G + "UIPlayerGroups" + hand + "/CardGroup" + i);
				Assert.True(tile != null && tile != "0_0", "hand " + hand + " is not open:\n" + run.Show(G));
				v[i] = int.Parse(tile.Split('_')[1]);
			}
			return v[0] == v[1] ? 100 + v[0] : (v[0] + v[1]) % 10;
		}

		/// "+N" / "-N" on a win label and a loss label as the result panels show them.
		static long Net(string win, string lost)
		{
			string s = string.IsNullOrEmpty(win) ? lost : win;
			return long.Parse(s.TrimStart('+'));
		}

		[Fact]
		public void Baccarat_10301800_ABetOnTheBankerIsSettledByTheDeal_AndLeavingWaitsForTheNextRound()
		{
			using (PlayerRun run = Seated(10301800, "hb1"))
			{
				WaitLabel(run, G + "UIBets2/BetNum", "1万");
				WaitLabel(run, G + "UILbl_ZhuangNickName", "Banker");
				WaitShown(run, G + "Team_Zhuang");
				run.Click(G + "UIBets2");
				run.Click(G + "Team_Zhuang");
				WaitLabel(run, G + "Team_Zhuang/LabelMe_0", "10000", 10);
				run.Click(G + "UIBtn_GameExit");
				Assert.Equal("已下注，无法退出", run.NoteText());

				WaitShown(run, G + "UI_JS", 90);
				long net = Net(run.Label(G + "UI_JS/UILbl_MyWin"), run.Label(G + "UI_JS/UILbl_MyLost"));
				// The banker's cards on the table against the player's: more points win 1:1, the same come back.
				int banker = Points(run, "Z"), player = Points(run, "X");
				Assert.Equal(banker > player ? 10000 : banker < player ? -10000 : 0, net);
				Assert.Equal(Start + net, Money(run, "hb1", G + "UILbl_MyWalletMoney"));

				Settings(run, "UIBtn_GameSet", "Parent_Second/Game_Set(Clone)", "UIBtn_Close");
				Settings(run, "UIBtn_GameSet", "Parent_Second/Game_Set(Clone)", "UIBtn_Ok");
				Leave(run, "hb1", "UIBtn_GameExit");
			}
		}

		[Fact]
		public void NiuNiu_10901800_ABetOnAnAreaPaysByItsHand_TheResultShowsIt_AndTheMoneyFollows()
		{
			using (PlayerRun run = Seated(10901800, "hb2"))
			{
				WaitLabel(run, G + "UILbl_NoteTime", "下注时间", 60);
				run.Click(G + "UIBets1");
				run.Click(G + "UIPlayerGroups1/UIBtn_Bet");
				WaitLabel(run, G + "UIPlayerGroups1/UILbl_MyBet", "1000", 10);

				WaitShown(run, G + "Parent_Second/Game_JS(Clone)", 90);
				long net = Net(run.Label(G + "Parent_Second/Game_JS(Clone)/UILbl_MyWin"), run.Label(G + "Parent_Second/Game_JS(Clone)/UILbl_MyLost"));
				Assert.NotEqual(0, net);
				Assert.Equal(Start + net, Money(run, "hb2", G + "UILbl_MyWalletMoney", 60));
				Settings(run, "UIBtn_GameSet", "Parent_Second/Game_Set(Clone)", "UIBtn_Ok");
				Leave(run, "hb2", "UIBtn_GameExit");
			}
		}

		[Fact]
		public void ErBaGang_10903800_ABetOnADoorIsWonOrLostAgainstTheBanker_AndTheMoneyFollows()
		{
			using (PlayerRun run = Seated(10903800, "hb3"))
			{
				WaitLabel(run, G + "UILbl_NoteTime", "下注时间", 60);
				run.Click(G + "UIBets1");
				run.Click(G + "Team_TianMen");
				WaitLabel(run, G + "Team_TianMen/LabelSelf_0", "1000", 10);

				WaitLabel(run, G + "UILbl_NoteTime", "空闲时间", 90);
				// Every hand open face up; Tian wins 1:1 over the banker's hand, the banker takes a tie.
				int[] rank = Enumerable.Range(0, 4).Select(hand => Rank(run, hand)).ToArray();
				Assert.Equal(Start + (rank[3] > rank[1] ? 1000 : -1000), Money(run, "hb3", G + "UILbl_MyWalletMoney", 60));
				Settings(run, "UIBtn_GameSet", "Parent_Second/Game_Set(Clone)", "UIBtn_Ok");
				Leave(run, "hb3", "UIBtn_GameExit");
			}
		}

		[Fact]
		public void GuanQin_11301800_ABetOnGuanIsPaidByTheCards_AndTheMoneyFollows()
		{
			using (PlayerRun run = Seated(11301800, "hb4"))
			{
				WaitLabel(run, G + "ChouMa_Label_11", "1000");
				run.Click(G + "Obj_Chips1");
				WaitShown(run, G + "Obj_Chips1/Check");
				run.Click(G + "Table_Guan");
				WaitLabel(run, G + "UILabel_MyBets0", "1000", 10);
				Assert.Equal((Start - 1000).ToString(), run.Label(G + "UILabel_Money"));

				WaitLabel(run, G + "UILabel_Chang", "2", 90);
				Assert.NotEqual(Start, Money(run, "hb4", G + "UILabel_Money"));
				Settings(run, "UIBtn_GameSet", "PanelSecond/Game_Set(Clone)", "UIBtn_Ok");
				Leave(run, "hb4", "UIBtn_GameExit");
			}
		}

		[Fact]
		public void AnimalWheel_10905800_BetsOnAnAnimalAndOnTheBanker_TheWheelSettlesThem_AndTheMoneyFollows()
		{
			using (PlayerRun run = Seated(10905800, "hb5"))
			{
				const string Bets = G + "UIBetGroup/";
				WaitLabel(run, Bets + "mBetIterm0/Label_Base", "46");
				run.Click(Bets + "mBetIterm0");
				run.Click(Bets + "mBetIterm12");
				WaitLabel(run, Bets + "mBetIterm0/Label_Num", "100", 10);
				WaitLabel(run, Bets + "mBetIterm12/Label_Num", "100", 10);
				Assert.Equal((Start - 200).ToString(), run.Label(G + "Label_Money"));

				// The wheel's stop as the record shows it: the lion in red pays 46 for 1, the banker 2 for 1, else a bet
				// is lost.
				const string Stop = G + "UIRecord/UIGird_1/iterm0/";
				WaitShown(run, Stop, 90);
				bool lionRed = Sprite(run, Stop + "SpriteAnimal") == "UI_Game_LZ_L" && Sprite(run, Stop + "SpriteColor") == "UI_Game_LZ_RedBox";
				bool banker = Sprite(run, Stop + "SpriteZXH") == "UI_Game_LZ_Z";
				Assert.Equal(Start + (lionRed ? 4500 : -100) + (banker ? 100 : -100), Money(run, "hb5", G + "Label_Money"));

				run.Click(G + "UIBtn_Help");
				WaitShown(run, G + "PanelSecond/Game_Help(Clone)");
				Settings(run, "UIBtn_GameSet", "PanelSecond/Game_Set(Clone)", "UIBtn_Close");
				Leave(run, "hb5", "UIBtn_Exit");
			}
		}

		[Fact]
		public void SharkWheel_11000800_ABetOnTheBeastsIsPaidWhenTheLampStopsOnOne_AndTheMoneyFollows()
		{
			using (PlayerRun run = Seated(11000800, "hb6"))
			{
				WaitLabel(run, G + "UIBtn_SwitchBet", "100");
				run.Click(G + "Obj_Bets3");
				WaitLabel(run, G + "UILb_MyBets3", "100", 10);
				Assert.Equal((Start - 100).ToString(), run.Label(G + "UILb_MyMoney"));

				Assert.True(run.WaitFor(() => server.Accounts.Find("hb6").Money != Start, 90), run.Log());
				Money(run, "hb6", G + "UILb_MyMoney");
				const string Second = "UI_Game/PanelSecond/UIStretch/Group/";
				Settings(run, "UIBtn_Set", Second + "Game_Set", "UIBtn_Ok");
				run.Click(G + "UIBtn_Help");
				WaitShown(run, G + Second + "Game_Help(Clone)");
				Leave(run, "hb6", "UIBtn_Exit");
			}
		}
	
		// ---- the rules of the games' own code ----

		/// A component of the game's as its prefab carries it, not woken (its Awake looks for the rest of the game).
		static T Part<T>() where T : UnityEngine.Component
		{
			UnityEngine.GameObject go = new UnityEngine.GameObject(typeof(T).Name);
			go.SetActive(false);
			return go.AddComponent<T>();
		}

		[Fact]
		public void Baccarat_ABetIsDrawnLargestChipsFirst_AndTheBigRoadStacksARepeatAndTurnsOnAChange_TiesLeftOut()
		{
			GameManager_10301800 game = Part<GameManager_10301800>();
			game.ChouMa = new long[] { 100, 1000, 10000, 100000, 1000000 };
			List<string> chips = new List<string>();
			game.GetBetNumPrefabNameList(21150, chips);
			Assert.Equal(new[] { "10000", "10000", "1000", "100" }, chips);
			chips.Clear();
			game.GetBetNumPrefabNameList(99, chips);
			Assert.Empty(chips);

			foreach (int winner in new[] { 1, 1, 3, 2, 2, 2, 1 }) game.AddRet2BigRoad(winner);
			int[] road = game.m_arryBigRoadInfo;
			Assert.Equal(new[] { 1, 1, 0 }, road.Skip(0).Take(3));
			Assert.Equal(new[] { 2, 2, 2, 0 }, road.Skip(56).Take(4));
			Assert.Equal(new[] { 1, 0 }, road.Skip(112).Take(2));
			Assert.Equal((2, 0), (game.m_iIndexBRX, game.m_iIndexBRY));
		}

		[Fact]
		public void Baccarat_TheBigRoadPastItsFiftySixColumns_StaysOnTheLastColumn()
		{
			GameManager_10301800 game = Part<GameManager_10301800>();
			for (int i = 0; i < 58; i++) game.AddRet2BigRoad(1 + i % 2);
			Assert.Equal(55, game.m_iIndexBRX);
			Assert.Equal(2, game.m_arryBigRoadInfo[55 * 56]);
		}

		static BYTE_2[] Runs(params (int side, int count)[] runs)
		{
			BYTE_2[] ring = new BYTE_2[19];
			for (int i = 0; i < ring.Length; i++)
			{
				ring[i].data = new byte[2];
				if (i < runs.Length) ring[i].Init((byte)runs[i].side, (byte)runs[i].count);
			}
			return ring;
		}

		[Fact]
		public void GuanQin_TheRoadMaps_MergeARunBrokenByATie_AndMarkTheTieOnTheBigRoad()
		{
			UIRecordPath_11301800 path = Part<UIRecordPath_11301800>();
			// Guan twice, a tie, Guan, Qin three times (1 Guan, 2 Qin, 3 tie; the newest run at index 3).
			BYTE_2[] ring = Runs((1, 2), (3, 1), (1, 1), (2, 3));

			BYTE_2[] columns = Runs();
			Assert.Equal(2, path.GetWallBillData(ring, 3, ref columns));
			Assert.Equal(new byte[] { 1, 3 }, columns[0].data);
			Assert.Equal(new byte[] { 2, 3 }, columns[1].data);

			BYTE_20[] big = new BYTE_20[19];
			for (int i = 0; i < big.Length; i++) big[i].data = new byte[20];
			Assert.Equal(2, path.GetBigWallBillData(ring, 3, ref big));
			Assert.Equal(new byte[] { 1, 3, 1, 0 }, big[0].data.Take(4));
			Assert.Equal(new byte[] { 2, 2, 2, 0 }, big[1].data.Take(4));

			Assert.Equal(0, path.GetWallBillData(Runs(), 0, ref columns));
		}

		[Fact]
		public void GuanQin_TheBigRoad_ARunLongerThanAColumnFillsItsTwentyCells()
		{
			UIRecordPath_11301800 path = Part<UIRecordPath_11301800>();
			BYTE_20[] big = new BYTE_20[19];
			for (int i = 0; i < big.Length; i++) big[i].data = new byte[20];
			// Guan 25 times running, then Qin.
			Assert.Equal(2, path.GetBigWallBillData(Runs((1, 25), (2, 1)), 1, ref big));
			Assert.All(big[0].data, cell => Assert.Equal(1, cell));
			Assert.Equal(new byte[] { 2, 0 }, big[1].data.Take(2));
		}

		[Fact]
		public void SharkWheel_ALampOnABirdOrABeastAlsoCountsForAllBirdsOrAllBeasts_ASharkOnlyForItself()
		{
			Game_11000800.GameUIManager_11000800 ui = Part<Game_11000800.GameUIManager_11000800>();
			Assert.Equal(1, ui.UnChangePrize(0));
			Assert.Equal(8, ui.UnChangePrize(3));
			Assert.Equal(4, ui.UnChangePrize(15));
			Assert.Equal(-1, ui.UnChangePrize(28));

			ui.m_PrizesCount = new int[12];
			ui.NoteMoneyStatisticsCount(ui.UnChangePrize(3));
			ui.NoteMoneyStatisticsCount(ui.UnChangePrize(15));
			ui.NoteMoneyStatisticsCount(ui.UnChangePrize(0));
			Assert.Equal(new[] { 1, 1, 0, 1, 1, 0, 0, 0, 1, 0, 0, 0 }, ui.m_PrizesCount);
		}
	}
}
