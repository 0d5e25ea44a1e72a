using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
	/// The hall through the Player: game list, rooms, desks, sitting down and auto-match, leaving and
	/// quitting, resuming an unfinished game; the bank; transfers; recharge; settings.
	public class HallGamesBankAndSettingsTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Paths are joined by plain concatenation, so a prefix ending in a slash takes a child
		/// name directly, while Room names an object itself and its children need a leading slash.
		/// </summary>
		const string Anchor = "UI Root/Camera/UIAnchor/";
		const string GameList = Anchor + "Hall_GamePanel/Content/";
		const string MsgBox = Anchor + "Hall_ShowMsgBox/";
		const string Room = Anchor + "Hall_RoomPanel/Content/RoomNameBox";
		const string Desks = Anchor + "Hall_TablePanel/Content/";
		// 10900200 seats two at a desk.
		const string FirstDesk = Desks + "Scroll View/Grid4/DeskItem_2_Phone/";
		/// <summary>
		/// The game's root object is looked up on its own, not under the UI anchor.
		/// </summary>
		const string InGame = "GameGroup(Clone)";
		const string HallButtons = PlayerRun.Hall + "/Content/TopTeam/Content/";
		const string Bank = Anchor + "Hall_BankPanel/Bank/";

		readonly ServerFixture fixture;
		readonly Server.Server server;

		public HallGamesBankAndSettingsTests(ServerFixture f) { fixture = f; server = f.Server; }

		/// A new account of its own for each test, logged in.
		PlayerRun LoggedIn(string name, long money = 100000, params string[] args)
		{
			// Extra args go onto the Player's command line, which is how a test passes --data with
			// its device directory.
			return GameSeat.LoggedIn(fixture, name, money, args);
		}

		static void ToDesks(PlayerRun run)
		{
			// The desk panel counts as shown once its own RoomNameBox appears, within 10 s.
			run.Click(Room);
			Assert.True(run.WaitFor(() => run.Show(Desks + "RoomNameBox") != null, 10), "no desks:\n" + run.Show() + run.Log());
		}

		static void InTheGame(PlayerRun run, string nickName)
		{
			// Passes once any label under the game root equals the nickname, and allows 15 s, more
			// than the 10 s a panel gets.
			Assert.True(run.WaitFor(() => run.Labels(InGame).Contains(nickName), 15), "not in the game:\n" + run.Show() + run.Log());
		}

		[Fact]
		public void GameList_Room_Desk_SitDown_EntersTheGame_ThenQuitAndLeaveBackToTheHall()
		{
			using (PlayerRun run = LoggedIn("sit1"))
			{
				GameSeat.ToRooms(run, 10900200);
				Assert.Equal("通比牛牛", run.Label(Room + "/Label_Name"));
				Assert.Equal("初级场", run.Label(Room + "/Label_RoomLevel"));

				ToDesks(run);
				Assert.Equal("通比牛牛>>初级场", run.Label(Desks + "RoomNameBox/Label_Name"));
				run.Click(FirstDesk + "UIDeskSeatArrays1");
				InTheGame(run, "Nsit1");
				Server.Rooms.Seat seat = Server.Rooms.SeatOf(server.Accounts.Find("sit1"));
				// Desks and stations count from zero: the click on UIDeskSeatArrays1 of the first
				// desk gives desk 0, station 1.
				Assert.Equal((0, 1), (seat.Desk, seat.Station));

				// The game changed the player's money on the server; back from it, the hall asks for the balance.
				lock (server.Gate) server.Accounts.Find("sit1").Money = 123456;
				run.Click(InGame + "/UIBtn_GameExit");
				// Leaving must both remove the game root and bring the desk panel back; the server
				// must then have freed the seat.
				Assert.True(run.WaitFor(() => run.Show(InGame) == null && run.Show(Desks + "RoomNameBox") != null, 10), run.Show() + run.Log());
				Assert.Null(Server.Rooms.SeatOf(server.Accounts.Find("sit1")));
				Assert.True(run.WaitFor(() => run.Label(PlayerRun.HallMoney) == "123456", 5), run.Show(PlayerRun.Hall));

				// Each Escape steps back one level: desks to rooms, then rooms to the game list,
				// where the entry for 10900200 shows and the room box is gone.
				run.Command("key Escape");
				Assert.True(run.WaitFor(() => run.Show(Room) != null, 10), run.Show() + run.Log());
				run.Command("key Escape");
				Assert.True(run.WaitFor(() => run.Show(GameList + "10900200") != null && run.Show(Room) == null, 10), run.Show() + run.Log());
			}
		}

		[Fact]
		public void QuickStart_AndHundredPlayerGames_SeatThePlayerWhereverTheServerFindsRoom()
		{
			using (PlayerRun run = LoggedIn("quick1"))
			{
				// The desks of 10900200 (two seats) are the other tests'.
				GameSeat.ToRooms(run, 10900500);
				ToDesks(run);
				run.Click(Desks + "Button_Quick");
				InTheGame(run, "Nquick1");
				Server.Rooms.Seat seat = Server.Rooms.SeatOf(server.Accounts.Find("quick1"));
				// The server's pick for 10900500 is asserted in full: room 1, desk 0, station 0.
				Assert.Equal((1, 0, 0), (seat.Room, seat.Desk, seat.Station));
			}
			using (PlayerRun run = LoggedIn("quick2"))
			{
				// A hundred-player game has no desk to pick: the desk list takes the player straight in.
				GameSeat.ToRooms(run, 10901800);
				run.Click(Room);
				// No desk is clicked here; the wait needs both the server seat and the game root,
				// as either may come before the other.
				Assert.True(run.WaitFor(() => Server.Rooms.SeatOf(server.Accounts.Find("quick2")) != null && run.Show(InGame) != null, 15), run.Show() + run.Log());
			}
		}

		[Fact]
		public void UnfinishedGame_KeepsItsSeat_OthersAreRefusedIt_AndItResumesAtTheNextLogin()
		{
			// One device: the second start keeps the first one's data (the downloaded game).
			string device = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));
			// The finally removes the device directory even when an assertion fails; an
			// IOException while deleting is swallowed.
			try
			{
				using (PlayerRun run = LoggedIn("away1", 100000, "--data", device))
				{
					GameSeat.ToRooms(run, 10900200);
					ToDesks(run);
					run.Click(FirstDesk + "UIDeskSeatArrays0");
					InTheGame(run, "Naway1");
				}
				// The program ended without leaving the game: the seat stays the player's.
				using (PlayerRun run = LoggedIn("other1"))
				{
					GameSeat.ToRooms(run, 10900200);
					ToDesks(run);
					run.Click(FirstDesk + "UIDeskSeatArrays0");
					// The seat held by away1 is refused with this note, and the server seats
					// other1 nowhere.
					Assert.Equal("不能和自己同桌", run.NoteText());
					Assert.Null(Server.Rooms.SeatOf(server.Accounts.Find("other1")));
				}
				using (PlayerRun run = LoggedIn("away1", 100000, "--data", device))
				{
					// The same device directory and account bring up the offer to go back to the
					// last game; OK must return the player to the very seat taken before, desk 0
					// station 0.
					Assert.True(run.WaitFor(() => run.Label(MsgBox + "Label_Msg") == "是否回到上次的游戏？", 10), run.Show() + run.Log());
					run.Click(MsgBox + "Button_OK");
					InTheGame(run, "Naway1");
					Server.Rooms.Seat seat = Server.Rooms.SeatOf(server.Accounts.Find("away1"));
					Assert.Equal((0, 0), (seat.Desk, seat.Station));
				}
			}
			finally
			{
				try { Directory.Delete(device, true); } catch (IOException) { }
			}
		}

		/// The bank panel's coins and bank balances, and the hall's coins.
		static (string, string, string) Balances(PlayerRun run)
		{
			return (run.Label(Bank + "Account/SprNum/Label"), run.Label(Bank + "Bank/SprNum/Label"), run.Label(PlayerRun.HallMoney));
		}

		static void Move(PlayerRun run, bool save, long money)
		{
			// The direction tab comes first, then the amount and the confirm; long.ToString() with
			// no format writes plain digits.
			run.Click(Bank + (save ? "InBank" : "OutBank"));
			run.Type(Bank + "Input_Money", money.ToString());
			run.Click(Bank + "Btn_OK");
		}

		[Fact]
		public void Bank_SetThePassword_ThenSaveAndWithdraw_TheServerMovesTheMoney_AndBothBalancesShow()
		{
			using (PlayerRun run = LoggedIn("bank1", 10000))
			{
				run.Click(HallButtons + "Down/Grid/Button_Bank");
				// No bank password yet: the bank opens only after one is set.
				const string SetPassword = Anchor + "Hall_BanlSetPasswordPanel/Content/";
				Assert.True(run.WaitFor(() => run.Show(SetPassword) != null, 5), run.Show());
				run.Type(SetPassword + "BankPassword/Input", "246810");
				run.Type(SetPassword + "SurePassword/Input", "246810");
				run.Click(SetPassword + "Btn_OK");
				Assert.Equal("密码设置成功", run.NoteText());
				Server.Account a = server.Accounts.Find("bank1");
				// The server keeps the digest that Client.StaticBankPassword computes from uin and
				// password rather than the typed text, so the check goes through the same digest.
				Assert.Equal(Client.StaticBankPassword(a.Uin, "246810"), a.BankPassword);

				Assert.True(run.WaitFor(() => run.Show(Bank) != null, 5), run.Show());
				Assert.Equal(("10000", "0", "10000"), Balances(run));
				// Worked numbers: 10000 coins and 0 in the bank; saving 3000 gives 7000 and 3000,
				// withdrawing 1000 gives 8000 and 2000, and the hall's coin label follows the
				// panel's each time.
				Move(run, true, 3000);
				Assert.Equal("存款成功", run.NoteText());
				Assert.Equal(("7000", "3000", "7000"), Balances(run));
				Assert.Equal((7000L, 3000L), (a.Money, a.Bank));

				Move(run, false, 1000);
				Assert.Equal("取款成功", run.NoteText());
				Assert.Equal(("8000", "2000", "8000"), Balances(run));
				Assert.Equal((8000L, 2000L), (a.Money, a.Bank));

				// An amount typed and then cleared again moves nothing.
				run.Click(Bank + "InBank");
				run.Type(Bank + "Input_Money", "500");
				run.Type(Bank + "Input_Money", "");
				run.Click(Bank + "Btn_OK");
				Assert.Equal("请输入存入金额", run.NoteText());
				Assert.Equal((8000L, 2000L), (a.Money, a.Bank));
			}
		}

		[Fact]
		public void Bank_AWrongPasswordIsRefused_TheRightOneMovesTheMoney()
		{
			// The account is made with 2000 coins, 5000 in the bank and a password already set, so
			// the bank opens at once and the withdrawal asks for the password.
			Server.Account a = server.Accounts.Add("bank2", "pwbank2", "Nbank2", 2000);
			a.Bank = 5000;
			a.BankPassword = Client.StaticBankPassword(a.Uin, "135790");
			using (PlayerRun run = LoggedIn("bank2"))
			{
				run.Click(HallButtons + "Down/Grid/Button_Bank");
				Assert.True(run.WaitFor(() => run.Show(Bank) != null, 5), run.Show());
				const string Password = Anchor + "Hall_BankPassWordPanel/Content/";

				// The wrong password must leave panel and server at 2000 and 5000; the retry with
				// the right one moves 4000, giving 6000 and 1000.
				Move(run, false, 4000);
				run.Type(Password + "BankPassword/Input", "111111");
				run.Click(Password + "Btn_OK");
				Assert.Equal("密码错误", run.NoteText());
				Assert.Equal(("2000", "5000", "2000"), Balances(run));
				Assert.Equal((2000L, 5000L), (a.Money, a.Bank));

				// Refused, the password is asked for again.
				Move(run, false, 4000);
				run.Type(Password + "BankPassword/Input", "135790");
				run.Click(Password + "Btn_OK");
				Assert.Equal("取款成功", run.NoteText());
				Assert.Equal(("6000", "1000", "6000"), Balances(run));
				Assert.Equal((6000L, 1000L), (a.Money, a.Bank));
			}
		}

		[Fact]
		public void Transfer_ARedPacketToAFriend_IsRefusedWithAWrongBankPassword_ThenMovesTheBankMoneyTheFormOffers()
		{
			Server.Account a = server.Accounts.Add("tra", "pwtra", "Ntra", 5000);
			Server.Account b = server.Accounts.Add("trb", "pwtrb", "Ntrb", 1000);
			// Only the sender needs a bank password; the receiver's bank is what the transfer
			// credits.
			a.BankPassword = Client.StaticBankPassword(a.Uin, "445566");
			// The form offers up to the bank's money (ConfigInfo.RedPackageTranslateFrom 0); the transfer of type 0 moves it.
			a.Bank = 2000;
			// Friendship is written on both accounts, each holding the other's uin.
			a.Friends.Add(b.Uin);
			b.Friends.Add(a.Uin);
			const string Friends = Anchor + "Hall_FriendPanel/Content/FriendPart/";
			const string Input = Friends + "ChatPart/RightPart/DownPanel/Down/MessageInput/";
			const string Packet = Anchor + "Hall_FriendPanel/Content/RedPacket/Content/";
			const string Password = Anchor + "Hall_BankPassWordPanel/Content/";
			using (PlayerRun sender = LoggedIn("tra"))
			using (PlayerRun receiver = LoggedIn("trb"))
			{
				receiver.Click(HallButtons + "Down/Grid/Button_Friend");
				sender.Click(HallButtons + "Down/Grid/Button_Friend");
				sender.Click(Friends + "Pages/Button_Contacts");
				// The contacts grid fills asynchronously, hence the wait before the friend's row
				// is clicked.
				Assert.True(sender.WaitFor(() => sender.Show(Friends + "ContactPart/ContactPanel/Grid/UI_FriendInfoGrid") != null, 5), sender.Show(Friends) + sender.Log());
				sender.Click(Friends + "ContactPart/ContactPanel/Grid/UI_FriendInfoGrid");
				Assert.Equal("Ntrb", sender.Label(Friends + "ChatPart/RightPart/Title/Label_Title"));

				// Two rounds through the same form, a wrong password and then the right one; the
				// form offers 2000 both times because the refused round moved nothing.
				foreach (string password in new[] { "111111", "445566" })
				{
					sender.Click(Input + "Button_Plus");
					sender.Click(Input + "FuncList/Grid/Button_RedPacket");
					Assert.Equal("2000", sender.Label(Packet + "SurplusMoney/Label_Money"));
					sender.Type(Packet + "MoneyInput/Input", "300");
					sender.Click(Packet + "Button_Send");
					Assert.True(sender.WaitFor(() => sender.Show(Password) != null, 5), sender.Show() + sender.Log());
					sender.Type(Password + "BankPassword/Input", password);
					sender.Click(Password + "Btn_OK");
					if (password == "111111")
					{
						// The friend takes the packet; the transfer it starts is refused: nothing moves.
						Assert.Equal("密码错误", sender.NoteText());
						Assert.Equal((5000L, 1000L, 2000L, 0L), (a.Money, b.Money, a.Bank, b.Bank));
					}
				}
				// After the right password the form closes and the sender's bank drops by 300,
				// from 2000 to 1700, while both accounts' coins stay at 5000 and 1000 and the
				// receiver's bank gets 300.
				Assert.True(sender.WaitFor(() => sender.Show(Packet) == null && a.Bank == 1700, 10), sender.Show() + sender.Log());
				Assert.Equal((5000L, 1000L, 300L), (a.Money, b.Money, b.Bank));
				// The answer's balances: the form offers the bank's rest, the hall's coins stay. (The friend shows the packet
				// taken once the sender's side has the answer.)
				Assert.True(receiver.WaitFor(() => receiver.Labels(Friends + "ChatPart/ChatParentContent/" + a.Uin).Contains("300游戏币"), 10), receiver.Show(Friends + "ChatPart") + receiver.Log());
				sender.Click(Input + "Button_Plus");
				sender.Click(Input + "FuncList/Grid/Button_RedPacket");
				// Reopening the form shows the bank's rest of 1700, while the hall still shows
				// 5000 coins, since the transfer moved bank money only.
				Assert.Equal("1700", sender.Label(Packet + "SurplusMoney/Label_Money"));
				Assert.Equal("5000", sender.Label(PlayerRun.HallMoney));
			}
		}

		[Fact]
		public void Recharge_TheAmountsComeFromThePayService_AndAnOrderAnswersUnpaid_SoTheMoneyStays()
		{
			using (PlayerRun run = LoggedIn("pay1", 5000))
			{
				run.Click(HallButtons + "Down/Grid/Button_CZ");
				const string Main = Anchor + "ReChargePanel/ReChargeMain/";
				const string Amount = Main + "ChargeScroll/Scroll View/Grid/UI_ChargeGrid(Clone)";
				// The amounts come from the pay service, so the grid is waited for; its single
				// entry reads ￥1 and 10000 twice.
				Assert.True(run.WaitFor(() => run.Show(Amount) != null, 5), run.Show() + run.Log());
				Assert.Equal(new[] { "￥1", "10000", "10000" }, run.Labels(Amount).ToArray());
				Assert.Equal("5000", run.Label(Main + "Label_AllMoney"));

				foreach (string way in new[] { "WeiXin", "ZhiFuBao" })
				{
					run.Click(Amount);
					run.Click(Anchor + "ReChargePanel/PayItem/PayTypes/" + way);
					Assert.Equal("订单请求错误未支付", run.NoteText());
					run.Click(Anchor + "ReChargePanel/PayItem/Btn_Close");
				}
				Assert.Equal(2, server.Web.Served.FindAll(p => p.StartsWith("Pay/create_pay_order/")).Count);
				Assert.Equal(5000, server.Accounts.Find("pay1").Money);
				Assert.Equal("5000", run.Label(PlayerRun.HallMoney));
			}
		}

		[Fact]
		public void Settings_MusicAndSoundSwitchedOff_StayOffAfterARestart()
		{
			const string Buttons = Anchor + "Hall_SettingPanel/Content/Buttons/";
			string device = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));
			try
			{
				// The switches are stored in the device directory, so the second run, with the
				// same --data, must read back what the first wrote.
				using (PlayerRun run = LoggedIn("set1", 100000, "--data", device))
				{
					run.Click(HallButtons + "Top/Grid/Button_Set");
					Assert.True(run.WaitFor(() => run.Show(Buttons) != null, 5), run.Show());
					Assert.Equal(new[] { "游戏帮助", "关于我们", "联系我们" }, Array.ConvertAll(new[] { "Help", "About", "Contact" }, b => run.Label(Buttons + "Button_" + b + "/Label")));
					// The switch state is read from the background's sprite name in the dump,
					// TC_set_ON or TC_set_OFF.
					Assert.Contains("[sprite \"TC_set_ON\"]", run.Show(Buttons + "Button_Music/Background"));
					Assert.Contains("[sprite \"TC_set_ON\"]", run.Show(Buttons + "Button_Audio/Background"));
					run.Click(Buttons + "Button_Music");
					run.Click(Buttons + "Button_Audio");
					Assert.Contains("[sprite \"TC_set_OFF\"]", run.Show(Buttons + "Button_Music/Background"));
					Assert.Contains("[sprite \"TC_set_OFF\"]", run.Show(Buttons + "Button_Audio/Background"));
				}
				using (PlayerRun run = LoggedIn("set1", 100000, "--data", device))
				{
					run.Click(HallButtons + "Top/Grid/Button_Set");
					Assert.True(run.WaitFor(() => run.Show(Buttons) != null, 5), run.Show());
					Assert.Contains("[sprite \"TC_set_OFF\"]", run.Show(Buttons + "Button_Music/Background"));
					Assert.Contains("[sprite \"TC_set_OFF\"]", run.Show(Buttons + "Button_Audio/Background"));
					// One more click shows the switch still toggles after the restart.
					run.Click(Buttons + "Button_Music");
					Assert.Contains("[sprite \"TC_set_ON\"]", run.Show(Buttons + "Button_Music/Background"));
				}
			}
			finally
			{
				try { Directory.Delete(device, true); } catch (IOException) { }
			}
		}
	}

	/// The client's own digests, as the hall computes them.
	static class Client
	{
		/// <summary>
		/// Tests seed Account.BankPassword with this value or compare the server's stored one
		/// against it.
		/// </summary>
		public static string StaticBankPassword(int uin, string password)
		{
			return CommonManager.GenMd5StaticPasswd(uin, password, CommonManager.mstate);
		}
	}
}
