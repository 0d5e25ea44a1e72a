using System.IO;
using Xunit;

namespace Game.Tests
{
	/// The hall's skins (_101…_114), each chosen through <uitypeid> of the hall's UI config, and the exchange of
	/// skin 110's recharge panel.
	public class HallJobs1SkinsTests : IClassFixture<ServerFixture>
	{
		const string Anchor = "UI Root/Camera/UIAnchor/";
		const string HallButtons = PlayerRun.Hall + "/Content/TopTeam/Content/";

		readonly ServerFixture fixture;
		readonly Server.Server server;

		public HallJobs1SkinsTests(ServerFixture f) { fixture = f; server = f.Server; }

		/// The hall's UI config the server hands out: the skin (<uitypeid>) and whether lucky bombs show.
		void Config(int skin, bool luckyBombs = false)
		{
			string file = Path.Combine(fixture.Assets, "Web", "Phone", "AssetBundle", "Android2.0", "Phone", "Phone.zip", "Phone", "gameuiconfig_hot1.xml");
			string shipped = File.ReadAllText(Path.Combine(PlayerRun.RepoAssets, Path.GetRelativePath(fixture.Assets, file)));
			string xml = shipped.Replace("<uitypeid id=\"101\" />", "<uitypeid id=\"" + skin + "\" />");
			if (luckyBombs) xml = xml.Replace("<isshow>0</isshow>\n      <uiname>LuckyBoom</uiname>", "<isshow>1</isshow>\n      <uiname>LuckyBoom</uiname>");
			Assert.Contains("<uitypeid id=\"" + skin + "\" />", xml);
			Assert.Equal(luckyBombs, xml.Contains("<isshow>1</isshow>\n      <uiname>LuckyBoom</uiname>"));
			File.WriteAllText(file, xml);
		}

		[Fact]
		public void EverySkin_IsDownloadedWhenChosen_AndItsHallAndPanelsOpen()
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
				}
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
