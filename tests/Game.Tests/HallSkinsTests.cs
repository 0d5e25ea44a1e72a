using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// The hall's skins (_101…_114), each chosen through <uitypeid> of the hall's UI config or through the skin
	/// setting, and the exchange of skin 110's recharge panel.
	public class HallSkinsTests : IClassFixture<ServerFixture>
	{
		const string Anchor = "UI Root/Camera/UIAnchor/";
		const string HallButtons = PlayerRun.Hall + "/Content/TopTeam/Content/";

		readonly ServerFixture fixture;
		readonly Server.Server server;

		public HallSkinsTests(ServerFixture f) { fixture = f; server = f.Server; }

		/// The hall's UI config the server hands out: the skin (<uitypeid>) and whether lucky bombs show; and the
		/// client's <SelectSkinClient>: whether the settings offer the skins (the chosen one then wins over <uitypeid>).
		void Config(int skin, bool luckyBombs = false, bool skinSetting = false)
		{
			string customer = Path.Combine(fixture.Assets, "StreamingAssets", "customerInfo.xml");
			File.WriteAllText(customer, Regex.Replace(File.ReadAllText(customer), "<SelectSkinClient item=\"\\d\" />",
				"<SelectSkinClient item=\"" + (skinSetting ? 1 : 0) + "\" />"));
			Assert.Contains("<SelectSkinClient item=\"" + (skinSetting ? 1 : 0) + "\" />", File.ReadAllText(customer));
			string file = Path.Combine(fixture.Assets, "Web", "Phone", "AssetBundle", "Android2.0", "Phone", "Phone.zip", "Phone", "gameuiconfig_hot1.xml");
			string shipped = File.ReadAllText(Path.Combine(PlayerRun.RepoAssets, Path.GetRelativePath(fixture.Assets, file)));
			string xml = shipped.Replace("<uitypeid id=\"101\" />", "<uitypeid id=\"" + skin + "\" />");
			if (luckyBombs) xml = xml.Replace("<isshow>0</isshow>\n      <uiname>LuckyBoom</uiname>", "<isshow>1</isshow>\n      <uiname>LuckyBoom</uiname>");
			Assert.Contains("<uitypeid id=\"" + skin + "\" />", xml);
			Assert.Equal(luckyBombs, xml.Contains("<isshow>1</isshow>\n      <uiname>LuckyBoom</uiname>"));
			File.WriteAllText(file, xml);
		}

		/// Per skin, how its own game list, room panel and desk panel are laid out:
		/// what a player taps to reach the rooms of a game with desks (炸金花; on 109's first page 斗地主) in turn, each
		/// while shown (the skin may first scroll, pick a game type or select the game), the first room to tap, and the desk
		/// panel's label naming the room (114's desk panel names no room: its first desk's number).
		static readonly string[][] Rooms =
		{
			new[] { "Content/10306600", "Content/RoomNameBox", "Content/RoomNameBox/Label_Name" },
			new[] { "Content/GameList/Panel/UIGrid/1", "Content/Panel/Grid/0", "Content/DeskInfo/Label_Name" },
			new[] { "Content/GameList/Panel/UIGrid/1|Content/GameAni/Panel7/Up/Button_Start", "Content/Room_Middle", "Content/RoomNameBox/Label_Name" },
			new[] { "Content/10306600", "ItemFather/ItemPrefab(Clone)", "LblName" },
			new[] { "Content/10306600", "Content/RoomNameBox", "Content/RoomNameBox/Label_Name" },
			new[] { "GameType/UI_GameGrid_QiPai|GameParent/0", "ItemFather/ItemPrefab(Clone)", "LblName" },
			new[] { "Content/GamePanel/Grid/1|Content/FishViewPanel/ViewWindow", "Content/Room_Middle", "Content/RoomNameBox/Label_Name" },
			new[] { "Content/10306600", "ItemFather/ItemPrefab(Clone)", "LblName" },
			new[] { "Content/GamePanel/Grid/21", "Content/RoomPanel/Grid/UI_RoomGrid", "Content/RoomNameBox/Label_Name" },
			new[] { "Content/GamePanel/Grid/1", "Content/RoomPanel/Grid/UI_RoomGrid_10306600", "Content/RoomNameBox/Label_Name" },
			new[] { "Content/GameList/Panel/UIGrid/1", "ItemFather/ItemPrefab(Clone)", "Content/Label_Name" },
			new[] { "Content/GameList/Panel/UIGrid/1", "ItemFather/ItemPrefab(Clone)", "Content/Label_Name" },
			new[] { "ParentRight/UI_GameGrid_10306600", "Content/Room_Middle", "Content/Label_Name" },
			new[] { "ParentLeft/UI_GameGrid#1", "ItemFather/ItemPrefab(Clone)", "ItemFather/ItemPrefab(Clone)/mDeskIndex", "1" },
		};

		/// Taps the skin's way through its game list (a first pick downloads the game) until its room panel shows.
		static void ToRooms(PlayerRun run, string[] taps)
		{
			int next = 0;
			Assert.True(run.WaitFor(() =>
			{
				if (run.Show(Anchor + "Hall_RoomPanel") != null) return true;
				// No tap while the levels or rooms of a pick are on their way (each room list that comes shows the rooms again).
				if (run.Show(Anchor + "Hall_NetWorkMsg") != null) return false;
				string tap = run.Show(Anchor + "Hall_ShowMsgBox/Button_OK") != null ? "Hall_ShowMsgBox/Button_OK" : "Hall_GamePanel/" + taps[next++ % taps.Length];
				if (run.Show(Anchor + tap) != null) run.Click(Anchor + tap);
				run.Wait(1);
				return false;
			}, 60), "no rooms:\n" + run.Show() + run.Log());
		}

		[Fact]
		public void EverySkin_IsDownloadedWhenChosen_AndItsHallPanelsRoomsAndDesksOpen()
		{
			string[][] panels =
			{
				new[] { "Top/Grid/Button_Set", "Hall_SettingPanel" },
				new[] { "Top/Grid/Button_Mail", "Hall_MailPanel" },
				new[] { "Top/Grid/Button_Rank", "Hall_RankPanel" },
				new[] { "Down/Grid/Button_CZ", "ReChargePanel" },
				new[] { "Down/Grid/Button_Bank", "Hall_BanlSetPasswordPanel" },
				new[] { "Down/Grid/Button_Friend", "Hall_FriendPanel" },
				new[] { "Down/Grid/Button_Share", "Hall_SharePanel" },
			};
			for (int skin = 101; skin <= 114; skin++)
			{
				Config(skin);
				using (PlayerRun run = new PlayerRun(fixture))
				{
					run.ToLogin();
					run.Click(PlayerRun.LoginTypes + "Button_Guest");
					run.ToHall();
					string hall = "JJHall_" + skin;
					Assert.Contains("Phone/AssetBundle/Android2.0/" + hall + "/" + hall + ".zip", server.Web.Served);
					Assert.True(File.Exists(Path.Combine(run.Data, "Phone", "AssetBundle", "Android2.0", hall, "version.txt")), hall);
					Assert.NotNull(run.Show(Anchor + "Hall_GamePanel"));
					foreach (string[] p in panels)
					{
						run.Click(HallButtons + p[0]);
						Assert.True(run.WaitFor(() => run.Show(Anchor + p[1]) != null, 5), hall + ": " + p[1] + "\n" + run.Show() + run.Log());
					}

					// The skin's own room and desk panels, filled from the server's rooms and desks.
					string[] rooms = Rooms[skin - 101];
					ToRooms(run, rooms[0].Split('|'));
					Assert.Contains("初级场", run.Labels(Anchor + "Hall_RoomPanel"));
					run.Click(Anchor + "Hall_RoomPanel/" + rooms[1]);
					string desk = Anchor + "Hall_TablePanel/" + rooms[2];
					Assert.True(run.WaitFor(() => (run.Label(desk) ?? "").EndsWith(rooms.Length > 3 ? rooms[3] : "初级场"), 10), hall + ": no desks\n" + run.Show() + run.Log());
				}
			}
		}

		[Fact]
		public void SkinSetting_ChoosingASkin_RestartsTheProgramIntoThatSkinsHall()
		{
			Config(101, skinSetting: true);
			const string Zip = "Phone/AssetBundle/Android2.0/JJHall_102/JJHall_102.zip";
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.Click(PlayerRun.LoginTypes + "Button_Guest");
				run.ToHall();
				run.Click(HallButtons + "Top/Grid/Button_Set");
				Assert.True(run.WaitFor(() => run.Show().Contains("[gui \"Skin_102\"]"), 5), run.Show() + run.Log());
				int downloads = server.Web.Served.FindAll(p => p == Zip).Count;
				run.Command("gui Skin_102");
				Assert.Equal("确定更换皮肤？", run.Label(Anchor + "Hall_ShowMsgBox/Label_Msg"));
				run.Click(Anchor + "Hall_ShowMsgBox/Button_OK");

				// The program starts again on the same device: the login shows, and the hall it opens is skin 102's.
				run.ToLogin();
				run.Click(PlayerRun.LoginTypes + "Button_Guest");
				run.ToHall();
				Assert.Equal(downloads + 1, server.Web.Served.FindAll(p => p == Zip).Count);
				Assert.True(File.Exists(Path.Combine(run.Data, "Phone", "AssetBundle", "Android2.0", "JJHall_102", "version.txt")));
				Assert.NotNull(run.Show(Anchor + "Hall_GamePanel"));
			}
		}

		[Fact]
		public void Exchange_OfSkin110_PaysLuckyBombsFromTheBankAtTheServersRate()
		{
			Config(110, true);
			Server.Account a = server.Accounts.Add("swap1", "pwswap1", "Nswap1", 2000);
			a.Bank = 5000;
			a.BankPassword = CommonManager.GenMd5StaticPasswd(a.Uin, "112233", CommonManager.mstate);
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.AccountLogin("swap1", "pwswap1");
				run.ToHall();
				run.Click(HallButtons + "Down/Grid/Button_CZ");
				const string Panel = Anchor + "ReChargePanel/";
				const string Bombs = Panel + "ReChargeMain/ChargeScroll/Scroll View/Grid/UIChargeLuckyBoomGrid(Clone)";
				Assert.True(run.WaitFor(() => run.Show(Bombs) != null, 5), run.Show() + run.Log());
				Assert.Equal("0", run.Label(Panel + "LblLuckyBoom"));

				run.Click(Bombs);
				run.Type(Panel + "InpLuckyBoomCount", "3");
				run.Click(Panel + "BtnLuckyBoomYes");
				const string Password = Anchor + "Hall_BankPassWordPanel/Content/";
				run.Type(Password + "BankPassword/Input", "112233");
				run.Click(Password + "Btn_OK");
				Assert.Equal("兑换成功", run.NoteText());
				// Three bombs at the rate of account type 3 (100 coins each) leave the bank; the coins stay.
				Assert.Equal((2000L, 4700L), (a.Money, a.Bank));
				Assert.Equal("3", run.Label(Panel + "LblLuckyBoom"));
				Assert.Equal("2000", run.Label(PlayerRun.HallMoney));
			}
		}
	}
}
