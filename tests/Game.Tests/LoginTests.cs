/*
 * Runs the default app through PlayerRun and checks the ways in against the shared server. The
 * PlayerRun helpers ToLogin, ToHall, AccountLogin and NoteText do the waiting, and each test then
 * compares the hall labels with the Account or Session found on the server. These cover the
 * start-up downloads, account login refusals, the guest account made for the device, and QQ or
 * WeChat sign-in recognised by account name prefixes. Heartbeats are counted by message id, and a
 * reconnect is forced by dropping every hall connection.
 */
using System.IO;
using System.Linq;
using ComDef;
using Xunit;

namespace Game.Tests
{
	/// The start and the ways in: start-up to the login panel, account, guest, QQ and WeChat login,
	/// the heartbeat, and a reconnect after the network drops.
	public class LoginTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture fixture;
		readonly Server.Server server;

		public LoginTests(ServerFixture f) { fixture = f; server = f.Server; }

		[Fact]
		public void StartUp_DownloadsTheConfigAndTheHall_ThenShowsTheLoginPanel()
		{
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();

				// Downloaded bundles are written under the run's data folder; the hall's version
				// file must read "1" after the update.
				string bundles = Path.Combine(run.Data, "Phone", "AssetBundle", "Android2.0");
				Assert.True(File.Exists(Path.Combine(bundles, "Phone", "data_hot.u3d")));
				Assert.Equal("1", File.ReadAllText(Path.Combine(bundles, "JJHall_101", "version.txt")));
				// Copied to an array so the checks read one fixed list while the app may still
				// fetch more.
				string[] served = server.Web.Served.ToArray();
				Assert.Contains("Phone/AssetBundle/Android2.0/Phone/Phone.zip", served);
				Assert.Contains("Phone/AssetBundle/Android2.0/JJHall_101/update_version_phone.xml", served);
				Assert.Contains("Phone/AssetBundle/Android2.0/JJHall_101/JJHall_101.zip", served);
				Assert.Equal("游客登录", run.Label(PlayerRun.LoginTypes + "Button_Guest/Label"));
				Assert.Equal("QQ登录", run.Label(PlayerRun.LoginTypes + "Button_QQ/Label"));
				Assert.Equal("微信登录", run.Label(PlayerRun.LoginTypes + "Button_WeiXing/Label"));
			}
		}

		[Fact]
		public void AccountLogin_RightPasswordShowsTheHall_WrongPasswordAndEmptyAccountAreRefused()
		{
			server.Accounts.Add("player7", "secret7", "Seven", 4321);
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.AccountLogin("", "secret7");
				Assert.Equal("账号不能为空", run.NoteText());

				run.AccountLogin("player7", "wrong");
				Assert.Equal("密码错误", run.NoteText());
				Assert.Null(run.Show(PlayerRun.Hall));

				run.AccountLogin("player7", "secret7");
				run.ToHall();
				Assert.Equal("Seven", run.Label(PlayerRun.HallName));
				Assert.Equal("4321", run.Label(PlayerRun.HallMoney));
			}
		}

		[Fact]
		public void GuestLogin_MakesAnAccountForTheDevice()
		{
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.Click(PlayerRun.LoginTypes + "Button_Guest");
				run.ToHall();
				// The guest account is looked up under the device identifier as this test process
				// reads it.
				Server.Account guest = server.Accounts.Find(UnityEngine.SystemInfo.deviceUniqueIdentifier);
				Assert.NotNull(guest);
				Assert.Equal(guest.NickName, run.Label(PlayerRun.HallName));
				Assert.Equal(guest.Money.ToString(), run.Label(PlayerRun.HallMoney));
			}
		}

		[Theory]
		[InlineData("Button_QQ", "GUID_qq_", "QQ")]
		[InlineData("Button_WeiXing", "GUID_wechat_", "WeChat")]
		public void ThirdPartyLogin_SignsInThroughShareSdk(string button, string namePrefix, string nickPrefix)
		{
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.Click(PlayerRun.LoginTypes + button);
				run.ToHall();
				string nick = run.Label(PlayerRun.HallName);
				Assert.StartsWith(nickPrefix, nick);
				// Single fails if no session, or more than one, has an account with the prefix.
				Server.Session session = server.Hall.Sessions.Single(s => s.Account != null && s.Account.Name.StartsWith(namePrefix));
				Assert.StartsWith(namePrefix, session.Account.Name);
				Assert.StartsWith(nick, session.Account.NickName);   // the hall shows the nickname's first letters
			}
		}

		[Fact]
		public void HeartBeat_KeepsTheConnection_AndADroppedConnectionLogsInAgain()
		{
			server.Accounts.Add("player9", "secret9", "Nine", 900);
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.AccountLogin("player9", "secret9");
				run.ToHall();
				// Counts are taken before the wait so that only messages sent afterwards are
				// compared.
				int beats = server.Hall.Received(E_MSG_ID.MSG_ID_CS_HEARTBEAT);
				int logins = server.Hall.Received(E_MSG_ID.MSG_ID_CS_OPEN_LOGIN);
				run.Wait(16);
				// At least two more heartbeats must arrive within the 16 seconds.
				Assert.True(server.Hall.Received(E_MSG_ID.MSG_ID_CS_HEARTBEAT) >= beats + 2);
				// Heartbeats must not open extra sessions for the same account.
				Assert.Single(server.Hall.Sessions, s => s.Account != null && s.Account.Name == "player9");

				// After every connection is dropped, the app must reconnect and send exactly one
				// more login, ending with a single session again.
				server.Hall.DropAll();
				Assert.Equal("连接服务器成功", run.NoteText());
				Assert.Equal(logins + 1, server.Hall.Received(E_MSG_ID.MSG_ID_CS_OPEN_LOGIN));
				Assert.Single(server.Hall.Sessions, s => s.Account != null && s.Account.Name == "player9");
				Assert.Equal("Nine", run.Label(PlayerRun.HallName));
			}
		}
	}
}
