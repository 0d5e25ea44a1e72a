using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ComDef;
using Xunit;

namespace Game.Tests
{
	/// Hall jobs, part 2, through the Player: mail, friends, chat, rank, notices, the daily lottery, share and
	/// the experience-room time, and the player's own details.
	public class HallJobs2Tests : IClassFixture<ServerFixture>
	{
		const string Anchor = "UI Root/Camera/UIAnchor/";
		const string HallButtons = PlayerRun.Hall + "/Content/TopTeam/Content/";
		const string Mail = Anchor + "Hall_MailPanel/Content/";
		const string MailRows = Mail + "Left/MailPanel/Grid";
		const string CJ = Anchor + "Hall_CJPanel/";
		const string Friends = Anchor + "Hall_FriendPanel/Content/FriendPart/";
		const string Requests = Friends + "FriendRequestPart/";
		const string Contacts = Friends + "ContactPart/ContactPanel/Grid";
		const string Chat = Friends + "ChatPart/";
		const string ChatInput = Chat + "RightPart/DownPanel/Down/MessageInput/";
		const string GameList = Anchor + "Hall_GamePanel/Content/";
		const string Room = Anchor + "Hall_RoomPanel/Content/RoomNameBox";
		const string Desks = Anchor + "Hall_TablePanel/Content/";
		const string InGame = "GameGroup(Clone)";

		readonly ServerFixture fixture;
		readonly Server.Server server;

		public HallJobs2Tests(ServerFixture f) { fixture = f; server = f.Server; }

		/// A new account of its own for each test (password "pw" + name), logged in, the day's lottery put away.
		PlayerRun LoggedIn(string name, string nick = null, long money = 100000)
		{
			if (server.Accounts.Find(name) == null) server.Accounts.Add(name, "pw" + name, nick ?? "N" + name, money);
			PlayerRun run = new PlayerRun(fixture);
			run.ToLogin();
			run.AccountLogin(name, "pw" + name);
			run.ToHall();
			if (run.WaitFor(() => run.Show(CJ + "UI_Btn_Close") != null, 3)) run.Click(CJ + "UI_Btn_Close");
			return run;
		}

		/// The hall's button (top or bottom row) by name.
		static void HallButton(PlayerRun run, string button)
		{
			run.Click(run.Show(HallButtons + "Top/Grid/" + button + "/Label") != null ? HallButtons + "Top/Grid/" + button : HallButtons + "Down/Grid/" + button);
		}

		/// What `show` prints for each child of the path, one block a child (its own line and those below it).
		static List<string> Rows(PlayerRun run, string path)
		{
			List<string> rows = new List<string>();
			string[] lines = (run.Show(path) ?? "").Split('\n');
			foreach (string line in lines.Skip(1))
			{
				if (line.StartsWith("  ") && !line.StartsWith("   ")) rows.Add(line.Trim());
				else if (rows.Count > 0 && line.Length > 0) rows[rows.Count - 1] += "\n" + line.Trim();
			}
			return rows;
		}

		/// The label or sprite of the named object in a row block.
		static string In(string row, string name, string kind = "label")
		{
			Match m = Regex.Match(row, "(^|\n)" + Regex.Escape(name) + " .*?\\[" + kind + " \"(.*?)\"\\]");
			return m.Success ? m.Groups[2].Value : null;
		}

		[Fact]
		public void Mail_ListComesAfterLogin_ReadingOneShowsItsTextAndMarksItRead()
		{
			Server.Account a = server.Accounts.Add("mail1", "pwmail1", "Nmail1", 1000);
			a.Mails.Add(new Server.Mail { Id = 11, Title = "Older", Text = "The first text" });
			a.Mails.Add(new Server.Mail { Id = 12, Title = "Newer", Text = "The second text" });
			using (PlayerRun run = LoggedIn("mail1"))
			{
				Assert.True(run.WaitFor(() => run.Label("Button_Mail/UI_RedPointGrid/Label_Count") == "2", 5), run.Show(HallButtons) + run.Log());
				HallButton(run, "Button_Mail");
				List<string> rows = null;
				Assert.True(run.WaitFor(() => (rows = Rows(run, MailRows)).Count == 2, 5), run.Show() + run.Log());
				// Both unread (rows in the order they were made).
				Assert.Equal(new[] { "Older", "Newer" }, rows.Select(r => In(r, "Label_MessageTitle")));
				Assert.All(rows, r => Assert.Equal("TC_mail_icon_0", In(r, "Sprite_Mail", "sprite")));
				Assert.Null(run.Show(Mail + "Right/Message"));

				run.Click(MailRows + "/UI_MailGrid(Clone)");
				Assert.True(run.WaitFor(() => run.Label(Mail + "Right/Message/Label_Message") == "The first text", 5), run.Show() + run.Log());
				Assert.Equal("Older", run.Label(Mail + "Right/Message/Label_MessageTitle"));
				rows = Rows(run, MailRows);
				Assert.Equal(new[] { "TC_mail_icon_1", "TC_mail_icon_0" }, rows.Select(r => In(r, "Sprite_Mail", "sprite")));
				Assert.True(a.Mails.Single(m => m.Id == 11).Read);
				Assert.False(a.Mails.Single(m => m.Id == 12).Read);
				Assert.Equal("1", run.Label("Button_Mail/UI_RedPointGrid/Label_Count"));
			}
		}

		[Fact]
		public void Friends_SearchByName_Add_ConfirmOnTheOtherAccount_ThenBothListEachOther()
		{
			using (PlayerRun alice = LoggedIn("fra", "Alice"))
			using (PlayerRun bob = LoggedIn("frb", "Bobby"))
			{
				HallButton(alice, "Button_Friend");
				alice.Click(Friends + "Pages/Button_FriendRequest");
				alice.Type(Requests + "Search/Input", "Bobb");
				alice.Click(Requests + "Search/Button_Search");
				string found = null;
				Assert.True(alice.WaitFor(() => (found = Rows(alice, Requests + "SearchPanel/Grid").SingleOrDefault()) != null, 5), alice.Show(Requests) + alice.Log());
				Assert.Equal("Bobby", In(found, "Label_Name"));
				Assert.Equal("在线", In(found, "Label_State"));
				alice.Click(Requests + "SearchPanel/Grid/UI_FriendSearchGrid(Clone)/Button_ADD");
				Assert.True(alice.WaitFor(() => alice.Label(Requests + "SearchPanel/Grid/UI_FriendSearchGrid(Clone)/Label_FriendRelation") != "", 5), alice.Show(Requests) + alice.Log());

				// Bob sees the request (the hall's friend button counts it) and accepts it.
				Assert.True(bob.WaitFor(() => bob.Label("Button_Friend/UI_RedPointGrid/Label_Count") == "1", 5), bob.Show(HallButtons) + bob.Log());
				HallButton(bob, "Button_Friend");
				bob.Click(Friends + "Pages/Button_FriendRequest");
				string request = Rows(bob, Requests + "RequestPanel/Grid").Single();
				Assert.Equal("Alice", In(request, "Label_Name"));
				bob.Click(Requests + "RequestPanel/Grid/UI_FriendRequestGrid(Clone)/Button_Accept");
				Assert.True(bob.WaitFor(() => In(Rows(bob, Requests + "RequestPanel/Grid").Single(), "Label_FriendRelation") != "", 5), bob.Show(Requests) + bob.Log());

				bob.Click(Friends + "Pages/Button_Contacts");
				Assert.True(bob.WaitFor(() => Rows(bob, Contacts).Any(r => In(r, "Label_Name") == "Alice"), 5), bob.Show(Friends + "ContactPart") + bob.Log());
				alice.Click(Friends + "Pages/Button_Contacts");
				Assert.True(alice.WaitFor(() => Rows(alice, Contacts).Any(r => In(r, "Label_Name") == "Bobby"), 5), alice.Show(Friends + "ContactPart") + alice.Log());
				Server.Account a = server.Accounts.Find("fra"), b = server.Accounts.Find("frb");
				Assert.Equal(new[] { b.Uin }, a.Friends);
				Assert.Equal(new[] { a.Uin }, b.Friends);
			}
		}

		/// Makes the two accounts friends on the server.
		void Befriend(string a, string b)
		{
			Server.Account x = server.Accounts.Find(a), y = server.Accounts.Find(b);
			x.Friends.Add(y.Uin);
			y.Friends.Add(x.Uin);
		}

		/// Opens the friend panel on the contacts page and waits for the friend's row.
		static void ToContact(PlayerRun run, string nick)
		{
			HallButton(run, "Button_Friend");
			run.Click(Friends + "Pages/Button_Contacts");
			Assert.True(run.WaitFor(() => Rows(run, Contacts).Any(r => In(r, "Label_Name") == nick), 5), run.Show(Friends + "ContactPart") + run.Log());
		}

		[Fact]
		public void Friends_DeleteAFriend_GoesFromBothLists()
		{
			server.Accounts.Add("frc", "pwfrc", "Carol", 1000);
			server.Accounts.Add("frd", "pwfrd", "Dave", 1000);
			Befriend("frc", "frd");
			using (PlayerRun carol = LoggedIn("frc"))
			using (PlayerRun dave = LoggedIn("frd"))
			{
				ToContact(dave, "Carol");
				ToContact(carol, "Dave");
				// A long press on the row opens the choice; the row is ticked, then deleted.
				carol.Command("press " + Contacts + "/UI_FriendInfoGrid 1.5");
				Assert.NotNull(carol.Show(Friends + "ContactPart/OperationPanel/Content/Button_Delete"));
				carol.Click(Contacts + "/UI_FriendInfoGrid");
				Assert.Contains("[toggle on]", carol.Show(Contacts + "/UI_FriendInfoGrid/Toggle"));
				carol.Click(Friends + "ContactPart/OperationPanel/Content/Button_Delete");
				Assert.True(carol.WaitFor(() => Rows(carol, Contacts).Count == 0, 5), carol.Show(Friends + "ContactPart") + carol.Log());
				Assert.True(dave.WaitFor(() => Rows(dave, Contacts).Count == 0, 5), dave.Show(Friends + "ContactPart") + dave.Log());
				Assert.Empty(server.Accounts.Find("frc").Friends);
				Assert.Empty(server.Accounts.Find("frd").Friends);
			}
		}

		/// Picks the game in the hall's list (a first pick downloads it) until its rooms show.
		static void ToRooms(PlayerRun run, uint gameId)
		{
			Assert.True(run.WaitFor(() =>
			{
				if (run.Show(Room) != null) return true;
				if (run.Show(Anchor + "Hall_ShowMsgBox/Button_OK") != null) run.Click(Anchor + "Hall_ShowMsgBox/Button_OK");
				else if (run.Show(GameList + gameId) == null) run.Click(GameList + "Button_Right");
				else run.Click(GameList + gameId);
				run.Wait(1);
				return false;
			}, 60), "no rooms:\n" + run.Show() + run.Log());
		}

		[Fact]
		public void Friends_TrackAFriend_TakesThePlayerToTheFriendsRoomAndDesk()
		{
			server.Accounts.Add("fre", "pwfre", "Erin", 100000);
			server.Accounts.Add("frf", "pwfrf", "Frank", 100000);
			Befriend("fre", "frf");
			using (PlayerRun frank = LoggedIn("frf"))
			using (PlayerRun erin = LoggedIn("fre"))
			{
				// Frank sits at a desk of a game.
				ToRooms(frank, 10900200);
				frank.Click(Room);
				Assert.True(frank.WaitFor(() => frank.Show(Desks + "RoomNameBox") != null, 10), frank.Show() + frank.Log());
				frank.Click(Desks + "Scroll View/Grid6/DeskItem_6_Phone/UIDeskSeatArrays1");
				Assert.True(frank.WaitFor(() => frank.Labels(InGame).Contains("Frank"), 15), frank.Show() + frank.Log());
				Server.Rooms.Seat his = Server.Rooms.SeatOf(server.Accounts.Find("frf"));

				// Erin has the game (a first look at its rooms downloads it), goes back to the hall and tracks him.
				ToRooms(erin, 10900200);
				erin.Command("key Escape");
				Assert.True(erin.WaitFor(() => erin.Show(Room) == null, 10), erin.Show() + erin.Log());
				ToContact(erin, "Frank");
				erin.Click(Contacts + "/UI_FriendInfoGrid");
				Assert.Equal("Frank", erin.Label(Chat + "RightPart/Title/Label_Title"));
				erin.Click(ChatInput + "Button_Plus");
				erin.Click(ChatInput + "FuncList/Grid/Button_Track");
				Assert.True(erin.WaitFor(() => erin.Labels(InGame).Contains("Erin"), 20), erin.Show() + erin.Log());
				Server.Rooms.Seat hers = Server.Rooms.SeatOf(server.Accounts.Find("fre"));
				Assert.Equal((his.FE, his.Room, his.Desk), (hers.FE, hers.Room, hers.Desk));
				Assert.NotEqual(his.Station, hers.Station);
			}
		}

		/// Opens the chat with the friend: the contacts page, then a tap on the friend's row.
		static void ToChat(PlayerRun run, string nick)
		{
			ToContact(run, nick);
			run.Click(Contacts + "/UI_FriendInfoGrid");
			Assert.Equal(nick, run.Label(Chat + "RightPart/Title/Label_Title"));
		}

		/// The texts of the chat with the friend (uin): what the friend said, what the player said.
		static (List<string>, List<string>) Said(PlayerRun run, int uin)
		{
			string view = Chat + "ChatParentContent/" + uin + "/ChatContent/Grid/";
			return (run.Labels(view + "Left").Where(t => t.Length > 0).ToList(), run.Labels(view + "Right").Where(t => t.Length > 0).ToList());
		}

		[Fact]
		public void Chat_TextAndQuickPhrase_GoBetweenTwoAccounts()
		{
			server.Accounts.Add("cha", "pwcha", "Gina", 1000);
			server.Accounts.Add("chb", "pwchb", "Hank", 1000);
			Befriend("cha", "chb");
			int gina = server.Accounts.Find("cha").Uin, hank = server.Accounts.Find("chb").Uin;
			using (PlayerRun g = LoggedIn("cha"))
			using (PlayerRun h = LoggedIn("chb"))
			{
				ToChat(g, "Hank");
				g.Type(ChatInput + "Input_Chat", "hello Hank");
				g.Click(ChatInput + "Button_Send");
				Assert.Contains("hello Hank", Said(g, hank).Item2);
				HallButton(h, "Button_Friend");
				Assert.True(h.WaitFor(() => Said(h, gina).Item1.Contains("hello Hank"), 5), h.Show(Friends + "ChatPart") + h.Log());

				// Hank answers with a quick phrase of his.
				h.Click(ChatInput + "Button_Phrase");
				string phrase = ChatInput + "QuickPharsesContentPanel/QuickPharsesPanel/Grid/UI_QuickPharsesGrid(Clone)/";
				h.Type(phrase + "Input", "on my way");
				h.Click(phrase + "Button_Send");
				Assert.Contains("on my way", Said(h, gina).Item2);
				Assert.True(g.WaitFor(() => Said(g, hank).Item1.Contains("on my way"), 5), g.Show(Friends + "ChatPart") + g.Log());
			}
		}

		[Fact]
		public void Chat_RedPacket_GoesToTheFriend_WhoseAnswerMovesTheMoney()
		{
			Server.Account ivy = server.Accounts.Add("rpa", "pwrpa", "Ivy", 5000);
			Server.Account jack = server.Accounts.Add("rpb", "pwrpb", "Jack", 1000);
			ivy.BankPassword = CommonManager.GenMd5StaticPasswd(ivy.Uin, "112233", CommonManager.mstate);
			// The form offers the bank's money (ConfigInfo.RedPackageTranslateFrom 0); the transfer of type 0 moves coins.
			ivy.Bank = 2000;
			Befriend("rpa", "rpb");
			using (PlayerRun i = LoggedIn("rpa"))
			using (PlayerRun j = LoggedIn("rpb"))
			{
				HallButton(j, "Button_Friend");
				ToChat(i, "Jack");
				i.Click(ChatInput + "Button_Plus");
				i.Click(ChatInput + "FuncList/Grid/Button_RedPacket");
				const string Packet = "Hall_FriendPanel/Content/RedPacket/Content/";
				i.Type(Packet + "MoneyInput/Input", "300");
				Assert.Equal("1700", i.Label(Packet + "SurplusMoney/Label_Money"));
				i.Click(Packet + "Button_Send");
				// The bank password first.
				const string Password = "Hall_BankPassWordPanel/Content/";
				Assert.True(i.WaitFor(() => i.Show(Password + "BankPassword/Input") != null, 5), i.Show() + i.Log());
				i.Type(Password + "BankPassword/Input", "112233");
				i.Click(Password + "Btn_OK");

				// Jack's side takes the packet, the transfer goes through, and both chats show it.
				Assert.True(j.WaitFor(() => j.Labels(Chat + "ChatParentContent/" + ivy.Uin).Contains("300游戏币"), 10), j.Show(Friends + "ChatPart") + j.Log());
				Assert.Equal((4700L, 1300L), (ivy.Money, jack.Money));
				Assert.True(i.WaitFor(() => i.Label(PlayerRun.HallMoney) == "4700", 5), i.Show(PlayerRun.Hall) + i.Log());
				Assert.Contains("300游戏币", i.Labels(Chat + "ChatParentContent/" + jack.Uin));
			}
		}
	}
}
