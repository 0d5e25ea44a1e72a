/*
 * The landlord app is started as its own Player process with "--app 100003300", and each test
 * follows the same route. It adds an account to the shared server, then Start gets the app to its
 * login panel and LogIn fills that panel. After that the test works one hall panel and checks both
 * the labels read through `show` and the server's account fields. NoteText and LoggedIn are the
 * waits that keep the typed steps in step with the app's answers.
 */
using Xunit;

namespace Game.Tests
{
	/// The landlord app (100003300), the Player's second program: started without an account from the phone hall it
	/// asks for a login; then register, the room list (quick start into a room), the bank, the shop and feedback,
	/// against the app's centre, hall and room servers.
	public class LandlordAppTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// The box and the note sit under the Loading object rather than under the hall root, so
		/// their paths start there.
		/// </summary>
		const string Box = "Loading/Parent_SystemBox/ShowMsgBox(Clone)";
		const string Note = "Loading/Obj_NoteMsg/Lbl_Msg";
		const string Hall = "Hall UI Root/Camera/HallUI";
		const string Panels = Hall + "/Parent_HallUI";
		const string Login = Panels + "/Hall_Login(Clone)";
		const string Bank = Panels + "/Hall_Bank(Clone)";

		readonly ServerFixture fixture;
		readonly Server.Server server;

		public LandlordAppTests(ServerFixture f) { fixture = f; server = f.Server; }

		/// <summary>
		/// Every test begins here, and the caller owns the returned run and must dispose it. The
		/// run is left at the login panel, ready for LogIn.
		/// </summary>
		PlayerRun Start()
		{
			PlayerRun run = new PlayerRun(fixture, "--app", "100003300");
			// Started without an account, the room server of the start extras refuses the room logon.
			Assert.True(run.WaitFor(() => run.Label(Box + "/UILbl_NoteMsg") == "登陆游戏房间服务器失败！", 20), "no message box:\n" + run.Show() + run.Log());
			// The login panel is only waited for once this box is closed.
			run.Click(Box + "/NGUIBtn_OK");
			Assert.True(run.WaitFor(() => run.Show(Login) != null, 10), "no login panel:\n" + run.Show() + run.Log());
			return run;
		}

		/// <summary>
		/// No wait happens here, so callers follow with NoteText to read a refusal or with LoggedIn
		/// to check success.
		/// </summary>
		static void LogIn(PlayerRun run, string name, string password)
		{
			run.Type(Login + "/Input_LoginName", name);
			run.Type(Login + "/Input_Pass", password);
			run.Click(Login + "/UIBtn_Login");
		}

		/// The text the app's note shows next (waits for it, and for it to go).
		static string NoteText(PlayerRun run)
		{
			// The text is assigned inside the condition, so the last text read is what gets
			// returned. If no note comes within 10 seconds, it is null or empty and the caller's
			// Assert.Equal fails.
			string text = null;
			run.WaitFor(() => !string.IsNullOrEmpty(text = run.Label(Note)), 10);
			// Waiting for the note to go keeps the next NoteText from reading this same note
			// again.
			run.WaitFor(() => run.Show(Note) == null, 5);
			return text;
		}

		static void LoggedIn(PlayerRun run)
		{
			Assert.True(run.WaitFor(() => run.Show(Login) == null, 10), "still at the login panel:\n" + run.Show() + run.Log());
		}

		[Fact]
		public void Login_RightPasswordLetsThePlayerIn_UnknownNameAndWrongPasswordAreRefused()
		{
			server.Accounts.Add("app_login", "login1", "AppLogin", 23456);
			using (PlayerRun run = Start())
			{
				LogIn(run, "", "login1");
				Assert.Equal("请输入登陆名", NoteText(run));

				LogIn(run, "nobody_here", "login1");
				Assert.Equal("您输入的账号错误，请重试！", NoteText(run));

				LogIn(run, "app_login", "wrong1");
				Assert.Equal("用户密码错误", NoteText(run));
				// A wrong password leaves the login panel up, so the next LogIn types into the
				// same inputs.
				Assert.NotNull(run.Show(Login));

				LogIn(run, "app_login", "login1");
				LoggedIn(run);
				run.Click(Hall + "/UIBtn_Bank");
				// The bank shows the 23456 added above, which proves the login reached that
				// account.
				Assert.True(run.WaitFor(() => run.Label(Bank + "/UILbl_Money") == "23456", 5), run.Show(Panels));

				// The message box closed at the start shows again for the next message.
				run.Click(Hall + "/UIBtn_MoreGame");
				Assert.True(run.WaitFor(() => run.Label(Box + "/UILbl_NoteMsg") == "正在开发之中，敬请期待！", 5), run.Show("Loading"));
			}
		}

		[Fact]
		public void Register_MakesTheAccountAndLogsIn_ShortNameWeakPasswordAndTakenNameAreRefused()
		{
			const string Regist = Panels + "/Hall_Regist(Clone)";
			using (PlayerRun run = Start())
			{
				run.Click(Login + "/UIBtn_Regist");
				Assert.NotNull(run.Show(Regist));
				void Register(string name, string password)
				{
					run.Type(Regist + "/UIInput_NewLoginName", name);
					run.Type(Regist + "/UIInput_NewPassword", password);
					run.Click(Regist + "/UIBtn_OK");
				}

				// "abc" has 3 characters, below the 6-character minimum named in the refusal.
				Register("abc", "abc123");
				Assert.Equal("账号长度不正确，不能小于6位或者大于12位！", NoteText(run));
				Register("newcomer1", "123456");
				Assert.Equal("密码太简单了,请重新输入！", NoteText(run));
				Register("newcomer1", "aaaaaa");
				Assert.Equal("密码不要设置相同字符,请重新输入！", NoteText(run));
				// This test never adds "test01", so the refusal rests on an account the server
				// already has.
				Register("test01", "abc123");
				Assert.Equal("该用户名已存在，请重新输入！", NoteText(run));

				Register("newcomer1", "abc123");
				Assert.True(run.WaitFor(() => run.Show(Regist) == null, 10), run.Show() + run.Log());
				Server.Account a = server.Accounts.Find("newcomer1");
				Assert.NotNull(a);
				Assert.Equal(server.Accounts.StartMoney, a.Money);
			}
		}

		[Fact]
		public void RoomList_QuickStartEntersTheRoomServerOfTheList()
		{
			server.Accounts.Add("app_rooms", "rooms1", "AppRooms", 50000);
			using (PlayerRun run = Start())
			{
				LogIn(run, "app_rooms", "rooms1");
				LoggedIn(run);
				// Quick start picks from the room list, asked for once the login is answered; the button shows after the hall's opening.
				Assert.True(run.WaitFor(() => run.Log().Contains("RooomList.Count:") && run.Show(Hall + "/UIBtn_QuickStart") != null, 5), run.Show() + run.Log());
				run.Click(Hall + "/UIBtn_QuickStart");
				// The room server takes the logon and the app goes to its "Game" scene.
				Assert.True(run.WaitFor(() => run.Show("GameGroup") != null, 10), run.Show() + run.Log());
				Assert.Null(run.Show(Hall));
				Assert.Contains("w服务器的IP", run.Log());
			}
		}

		[Fact]
		public void Bank_DepositAndWithdrawMoveMoney_TooMuchAndAWrongPasswordAreRefused()
		{
			Server.Account a = server.Accounts.Add("app_bank", "bank01", "AppBank", 50000);
			using (PlayerRun run = Start())
			{
				LogIn(run, "app_bank", "bank01");
				LoggedIn(run);
				run.Wait(1);
				run.Click(Hall + "/UIBtn_Bank");
				// The account was added with money only, so its bank starts at 0.
				Assert.Equal("0", run.Label(Bank + "/UILbl_BankMoney"));

				run.Type(Bank + "/UIInput_InMoney", "60000");
				run.Click(Bank + "/UIBtn_PutInOK");
				// 60000 is more than the 50000 on hand.
				Assert.StartsWith("输入的存入数量不能大于身上的", NoteText(run));

				run.Type(Bank + "/UIInput_InMoney", "20000");
				run.Click(Bank + "/UIBtn_PutInOK");
				// 50000 − 20000 leaves 30000 on hand and 20000 in the bank.
				Assert.True(run.WaitFor(() => run.Label(Hall + "/UILbl_Money") == "30000", 5), run.Show(Hall));
				Assert.Equal(20000, a.Bank);

				run.Click(Bank + "/UIBtn_Close");
				// The bank panel is closed and reopened so that its bank label is read afresh.
				run.Click(Hall + "/UIBtn_Bank");
				Assert.Equal("20000", run.Label(Bank + "/UILbl_BankMoney"));
				run.Type(Bank + "/UIInput_PutOutMoney", "5000");
				run.Type(Bank + "/UIInput_PutOutPass", "wrong1");
				run.Click(Bank + "/UIBtn_PutOutOK");
				// A refusal changes no label, so a fixed wait stands in before the totals are
				// checked as unchanged.
				run.Wait(1);
				Assert.Equal("30000", run.Label(Hall + "/UILbl_Money"));
				Assert.Equal(20000, a.Bank);

				// The password that works is the login password, since this account never sets a
				// bank password.
				run.Type(Bank + "/UIInput_PutOutPass", "bank01");
				run.Click(Bank + "/UIBtn_PutOutOK");
				// 30000 + 5000 gives 35000 on hand, and 20000 − 5000 leaves 15000 in the bank.
				Assert.True(run.WaitFor(() => run.Label(Hall + "/UILbl_Money") == "35000", 5), run.Show(Hall));
				Assert.Equal(15000, a.Bank);
			}
		}

		[Fact]
		public void Shop_ShowsTheYuanbaoAndTheItemsOfTheWebSite_PayPageLeavesTheMoneyUnpaid()
		{
			const string Shop = Panels + "/Hall_Shop(Clone)";
			Server.Account a = server.Accounts.Add("app_shop", "shop01", "AppShop", 40000);
			using (PlayerRun run = Start())
			{
				LogIn(run, "app_shop", "shop01");
				LoggedIn(run);
				run.Wait(1);
				run.Click(Hall + "/UIBtn_Shop");
				Assert.Equal("元宝：0", run.Label(Shop + "/UILbl_Yuanbao"));
				// The item list comes from the app's web site (its fixed host name answered by the server stand-in).
				int Items() => System.Text.RegularExpressions.Regex.Matches(run.Show(Shop + "/Parent_ShopItem") ?? "", "Pre_ShopItem\\(Clone\\)").Count;
				Assert.True(run.WaitFor(() => Items() == Server.LandlordApp.AppShop.Gold.Length, 10), run.Show(Shop) + run.Log());
				Assert.Contains("Phone/Prop/prop.xml", server.Web.Served);
				run.Click(Shop + "/UIBtn_Pay");
				run.Wait(1);
				// Pay moves no money and adds no yuanbao.
				Assert.Equal(40000, a.Money);
				Assert.Equal("元宝：0", run.Label(Shop + "/UILbl_Yuanbao"));
				run.Click(Shop + "/UIBtn_Return");
				Assert.Null(run.Show(Shop));
			}
		}

		[Fact]
		public void Feedback_IsTaken_TooShortIsRefused()
		{
			const string Feedback = Panels + "/Hall_FK(Clone)";
			server.Accounts.Add("app_fk", "fk0001", "AppFk", 1000);
			using (PlayerRun run = Start())
			{
				LogIn(run, "app_fk", "fk0001");
				LoggedIn(run);
				run.Wait(1);
				run.Click(Hall + "/UIBtn_FeedBack");
				// "too short" is 9 characters, one below the minimum of 10.
				run.Type(Feedback + "/UIInput_Content", "too short");
				run.Click(Feedback + "/UIBtn_Send");
				Assert.Equal("建议信息太短，字符串长度最少为 10！", NoteText(run));

				run.Type(Feedback + "/UIInput_Content", "The table should deal faster.");
				run.Click(Feedback + "/UIBtn_Send");
				Assert.Equal("反馈成功！", NoteText(run));
				Assert.Null(run.Show(Feedback));
				// The server's own log proves the text arrived, with the account name attached.
				Assert.Contains(server.LogLines, l => l.Contains("feedback from app_fk: The table should deal faster."));
			}
		}
	}
}
