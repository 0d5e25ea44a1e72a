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
	}
}
