/*
 * Drives the running Player through the hall's services against the shared fixture's server, then
 * checks both what the scene shows and what the server's account objects hold. Each test adds
 * accounts of its own to that server, opens one or more PlayerRun sessions, clicks and types by
 * scene path, and polls with WaitFor until a label or a server field changes. Rows and In split
 * the text dump that Show prints into one block per child and pull labels or sprites out of it, so
 * most assertions read those dumps rather than objects. HallRecommendTests rewrites its fixture's
 * settings file before its test, and ChatPeer sends ChatMsg frames straight to the chat server so
 * a test can play a friend who connects, leaves and sends packages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// The hall through the Player: mail, friends, chat, rank, notices, the daily lottery, share and
	/// the experience-room time, and the player's own details.
	public class HallServicesTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Scene paths are built by joining strings onto these roots. Roots that more path is added
		/// to end in '/'; the Grid and box paths have no slash because they are used both alone and
		/// with "/" plus a child name.
		/// </summary>
		const string Anchor = "UI Root/Camera/UIAnchor/";
		/// <summary>
		/// HallButton adds "Top/Grid/" or "Down/Grid/" to this, so it must keep its trailing slash.
		/// </summary>
		const string HallButtons = PlayerRun.Hall + "/Content/TopTeam/Content/";
		const string Mail = Anchor + "Hall_MailPanel/Content/";
		const string MailRows = Mail + "Left/MailPanel/Grid";
		const string CJ = Anchor + "Hall_CJPanel/";
		const string Friends = Anchor + "Hall_FriendPanel/Content/FriendPart/";
		const string Requests = Friends + "FriendRequestPart/";
		const string Contacts = Friends + "ContactPart/ContactPanel/Grid";
		const string Chat = Friends + "ChatPart/";
		const string ChatInput = Chat + "RightPart/DownPanel/Down/MessageInput/";
		const string Room = Anchor + "Hall_RoomPanel/Content/RoomNameBox";
		const string Desks = Anchor + "Hall_TablePanel/Content/";
		/// <summary>
		/// The cloned game object exists only while the player is in a game: tests wait for its
		/// labels to contain a nickname to know the player sat down, and for Show to return null to
		/// know the player left.
		/// </summary>
		const string InGame = "GameGroup(Clone)";

		/// <summary>
		/// Kept so tests can open further PlayerRun sessions on the same fixture.
		/// </summary>
		readonly ServerFixture fixture;
		/// <summary>
		/// Used to add accounts before login and to read their fields after the UI acts.
		/// </summary>
		readonly Server.Server server;

		public HallServicesTests(ServerFixture f) { fixture = f; server = f.Server; }

		/// A new account of its own for each test (password "pw" + name), logged in, the day's lottery put away.
		PlayerRun LoggedIn(string name, string nick = null, long money = 100000)
		{
			// The account is added only when the name is unknown, so a test that adds it first
			// (with mails, a friend or a signature) keeps those fields, and the nick and money
			// given here are then ignored. Login always uses "pw" + name, so pre-added accounts
			// must follow that pattern.
			if (server.Accounts.Find(name) == null) server.Accounts.Add(name, "pw" + name, nick ?? "N" + name, money);
			PlayerRun run = new PlayerRun(fixture);
			run.ToLogin();
			run.AccountLogin(name, "pw" + name);
			run.ToHall();
			// The lottery wheel shows only when it has not been spun that day; if it never comes,
			// WaitFor gives up after 10 s and nothing is clicked, so a login can cost up to that
			// wait.
			if (run.WaitFor(() => run.Show(CJ + "UI_Btn_Close") != null, 10)) run.Click(CJ + "UI_Btn_Close");
			return run;
		}

		/// The hall's button (top or bottom row) by name.
		static void HallButton(PlayerRun run, string button)
		{
			// Probes the top row for the button's Label child; Show returns null for a missing
			// path, and then the same button name is taken from the bottom row.
			run.Click(run.Show(HallButtons + "Top/Grid/" + button + "/Label") != null ? HallButtons + "Top/Grid/" + button : HallButtons + "Down/Grid/" + button);
		}

		/// What `show` prints for each child of the path, one block a child (its own line and those below it).
		static List<string> Rows(PlayerRun run, string path)
		{
			List<string> rows = new List<string>();
			// Show's first line is the object itself and is skipped; a null dump counts as empty,
			// giving no rows. A line indented exactly two spaces starts a new child block; deeper
			// lines are trimmed and appended to the last block, and anything before the first
			// child is dropped. For example "Grid", "  UI_MailGrid(Clone) ...", "
			// Label_MessageTitle [label "Older"]" gives one row of two lines.
			foreach (string line in (run.Show(path) ?? "").Split('\n').Skip(1))
			{
				if (line.StartsWith("  ") && !line.StartsWith("   ")) rows.Add(line.Trim());
				else if (rows.Count > 0 && line.Length > 0) rows[rows.Count - 1] += "\n" + line.Trim();
			}
			return rows;
		}

		/// The label or sprite of the named object in a row block.
		static string In(string row, string name, string kind = "label")
		{
			// The name must start the block or a line, because each appended line was trimmed to
			// begin with its object's name. ".*?" stops at the first "[kind "..."]" on that same
			// line, since "." does not cross a newline. Group 1 is the start-or-newline
			// alternative, so the text is group 2; for "Label_Name x [label "Bobby"]" the result
			// is "Bobby", and with no match it is null.
			Match m = Regex.Match(row, "(^|\n)" + Regex.Escape(name) + " .*?\\[" + kind + " \"(.*?)\"\\]");
			return m.Success ? m.Groups[2].Value : null;
		}

		[Fact]
		public void Mail_ListComesAfterLogin_ReadingOneShowsItsTextAndMarksItRead()
		{
			// Added before LoggedIn so the mails exist when the account logs in and arrive with
			// the login.
			Server.Account a = server.Accounts.Add("mail1", "pwmail1", "Nmail1", 1000);
			a.Mails.Add(new Server.Mail { Id = 11, Title = "Older", Text = "The first text" });
			a.Mails.Add(new Server.Mail { Id = 12, Title = "Newer", Text = "The second text" });
			using (PlayerRun run = LoggedIn("mail1"))
			{
				// The red point counts unread mails: two before any is opened.
				Assert.True(run.WaitFor(() => run.Label("Button_Mail/UI_RedPointGrid/Label_Count") == "2", 5), run.Show(HallButtons) + run.Log());
				HallButton(run, "Button_Mail");
				List<string> rows = null;
				// rows is assigned inside the predicate so the last list polled stays available
				// for the assertions below.
				Assert.True(run.WaitFor(() => (rows = Rows(run, MailRows)).Count == 2, 5), run.Show() + run.Log());
				// Both unread (rows in the order they were made).
				Assert.Equal(new[] { "Older", "Newer" }, rows.Select(r => In(r, "Label_MessageTitle")));
				Assert.All(rows, r => Assert.Equal("TC_mail_icon_0", In(r, "Sprite_Mail", "sprite")));
				// No message pane exists until a mail is picked.
				Assert.Null(run.Show(Mail + "Right/Message"));

				// The path names no index; the expected text shows that this must open the first
				// row, "Older".
				run.Click(MailRows + "/UI_MailGrid(Clone)");
				Assert.True(run.WaitFor(() => run.Label(Mail + "Right/Message/Label_Message") == "The first text", 5), run.Show() + run.Log());
				Assert.Equal("Older", run.Label(Mail + "Right/Message/Label_MessageTitle"));
				rows = Rows(run, MailRows);
				Assert.Equal(new[] { "TC_mail_icon_1", "TC_mail_icon_0" }, rows.Select(r => In(r, "Sprite_Mail", "sprite")));
				// Reading sets the flag on the server for that mail id only, and the red point
				// drops from 2 to 1.
				Assert.True(a.Mails.Single(m => m.Id == 11).Read);
				Assert.False(a.Mails.Single(m => m.Id == 12).Read);
				Assert.Equal("1", run.Label("Button_Mail/UI_RedPointGrid/Label_Count"));
			}
		}

		[Fact]
		public void Mail_OneGoneFromTheServer_IsDroppedWhenOpened()
		{
			Server.Account a = server.Accounts.Add("mail2", "pwmail2", "Nmail2", 1000);
			a.Mails.Add(new Server.Mail { Id = 21, Title = "Gone soon", Text = "-" });
			using (PlayerRun run = LoggedIn("mail2"))
			{
				HallButton(run, "Button_Mail");
				Assert.True(run.WaitFor(() => Rows(run, MailRows).Count == 1, 5), run.Show() + run.Log());
				// The list was already shown; clearing the server's mails makes the next click ask
				// for an id the server no longer has.
				a.Mails.Clear();
				run.Click(MailRows + "/UI_MailGrid(Clone)");
				Assert.Equal("邮件不存在", run.NoteText());
				// Besides the note, the client removes the row it could not open.
				Assert.Empty(Rows(run, MailRows));
			}
		}

		[Fact]
		public void Mail_TextWithTheWordMoneyButNoAmount_IsLeftAsItIs()
		{
			// The object is made inactive before the component is added, so Unity runs none of the
			// component's Awake or OnEnable and only HandleTransferMoney is exercised, with no
			// running Player.
			UnityEngine.GameObject go = new UnityEngine.GameObject("UIMailPanel");
			go.SetActive(false);
			TUserEmailDetail mail = new TUserEmailDetail { m_szContent = "Save money with the weekly pack" };
			go.AddComponent<UIMailPanel>().HandleTransferMoney(mail);
			// The text mentions money but holds no amount, so the content must come back
			// unchanged.
			Assert.Equal("Save money with the weekly pack", mail.m_szContent);
		}

		[Fact]
		public void Friends_SearchByName_Add_ConfirmOnTheOtherAccount_ThenBothListEachOther()
		{
			// Both sessions run at once; the usings dispose bob first, then alice.
			using (PlayerRun alice = LoggedIn("fra", "Alice"))
			using (PlayerRun bob = LoggedIn("frb", "Bobby"))
			{
				HallButton(alice, "Button_Friend");
				alice.Click(Friends + "Pages/Button_FriendRequest");
				// A part of the nickname is searched; the test expects exactly one matching row,
				// Bobby's.
				alice.Type(Requests + "Search/Input", "Bobb");
				alice.Click(Requests + "Search/Button_Search");
				string found = null;
				Assert.True(alice.WaitFor(() => (found = Rows(alice, Requests + "SearchPanel/Grid").SingleOrDefault()) != null, 5), alice.Show(Requests) + alice.Log());
				Assert.Equal("Bobby", In(found, "Label_Name"));
				Assert.Equal("在线", In(found, "Label_State"));
				alice.Click(Requests + "SearchPanel/Grid/UI_FriendSearchGrid(Clone)/Button_ADD");
				// The relation label is empty until the add request has been answered, so a
				// non-empty label means the request went out.
				Assert.True(alice.WaitFor(() => alice.Label(Requests + "SearchPanel/Grid/UI_FriendSearchGrid(Clone)/Label_FriendRelation") != "", 5), alice.Show(Requests) + alice.Log());

				// Bob sees the request (the hall's friend button counts it) and accepts it.
				Assert.True(bob.WaitFor(() => bob.Label("Button_Friend/UI_RedPointGrid/Label_Count") == "1", 5), bob.Show(HallButtons) + bob.Log());
				HallButton(bob, "Button_Friend");
				bob.Click(Friends + "Pages/Button_FriendRequest");
				// Single: exactly one pending request, Alice's, is expected when the page opens.
				string request = Rows(bob, Requests + "RequestPanel/Grid").Single();
				Assert.Equal("Alice", In(request, "Label_Name"));
				bob.Click(Requests + "RequestPanel/Grid/UI_FriendRequestGrid(Clone)/Button_Accept");
				// (The opened panel's friend list hands the waiting request on again: when that comes after the answer, the
				// panel gives it a row of its own.)
				Assert.True(bob.WaitFor(() => Rows(bob, Requests + "RequestPanel/Grid").Any(r => In(r, "Label_Name") == "Alice" && In(r, "Label_FriendRelation") != ""), 5), bob.Show(Requests) + bob.Log());

				bob.Click(Friends + "Pages/Button_Contacts");
				Assert.True(bob.WaitFor(() => Rows(bob, Contacts).Any(r => In(r, "Label_Name") == "Alice"), 5), bob.Show(Friends + "ContactPart") + bob.Log());
				alice.Click(Friends + "Pages/Button_Contacts");
				Assert.True(alice.WaitFor(() => Rows(alice, Contacts).Any(r => In(r, "Label_Name") == "Bobby"), 5), alice.Show(Friends + "ContactPart") + alice.Log());
				// On the server, each friend list must hold only the other account's uin.
				Server.Account a = server.Accounts.Find("fra"), b = server.Accounts.Find("frb");
				Assert.Equal(new[] { b.Uin }, a.Friends);
				Assert.Equal(new[] { a.Uin }, b.Friends);
			}
		}

		/// Makes the two accounts friends on the server.
		void Befriend(string a, string b)
		{
			// Friendship is set on the server directly, with no request or answer; tests call this
			// before login so the friend lists arrive with it. Nothing checks for an existing
			// entry, so a second call lists each friend twice.
			Server.Account x = server.Accounts.Find(a), y = server.Accounts.Find(b);
			x.Friends.Add(y.Uin);
			y.Friends.Add(x.Uin);
		}

		/// Opens the friend panel on the contacts page and waits for the friend's row.
		static void ToContact(PlayerRun run, string nick)
		{
			HallButton(run, "Button_Friend");
			run.Click(Friends + "Pages/Button_Contacts");
			// The contacts list comes from the server, so the friend's row is waited for rather
			// than read at once.
			Assert.True(run.WaitFor(() => Rows(run, Contacts).Any(r => In(r, "Label_Name") == nick), 5), run.Show(Friends + "ContactPart") + run.Log());
		}

		[Fact]
		public void Friends_DeleteAFriend_GoesFromBothLists()
		{
			// Added first with the nicknames the tests look for, since LoggedIn would otherwise
			// give "N" + name.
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
				// Deletion reaches both sides: Carol's list empties at once, Dave's once the
				// server tells him, and both server lists end up empty.
				Assert.True(carol.WaitFor(() => Rows(carol, Contacts).Count == 0, 5), carol.Show(Friends + "ContactPart") + carol.Log());
				Assert.True(dave.WaitFor(() => Rows(dave, Contacts).Count == 0, 5), dave.Show(Friends + "ContactPart") + dave.Log());
				Assert.Empty(server.Accounts.Find("frc").Friends);
				Assert.Empty(server.Accounts.Find("frd").Friends);
				// Her next request still reaches the server: a search by name finds Dave.
				carol.Click(Friends + "Pages/Button_FriendRequest");
				carol.Type(Requests + "Search/Input", "Dave");
				carol.Click(Requests + "Search/Button_Search");
				// Any rather than Single: other accounts on the shared server may also match the
				// search.
				Assert.True(carol.WaitFor(() => Rows(carol, Requests + "SearchPanel/Grid").Any(r => In(r, "Label_Name") == "Dave"), 5), carol.Show(Requests) + carol.Log());
			}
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
				GameSeat.ToRooms(frank, 10900200);
				frank.Click(Room);
				Assert.True(frank.WaitFor(() => frank.Show(Desks + "RoomNameBox") != null, 10), frank.Show() + frank.Log());
				// Frank takes seat 1 of desk item 2; the server's seat record is read only after
				// he shows in the game.
				frank.Click(Desks + "Scroll View/Grid4/DeskItem_2_Phone/UIDeskSeatArrays1");
				Assert.True(frank.WaitFor(() => frank.Labels(InGame).Contains("Frank"), 15), frank.Show() + frank.Log());
				Server.Rooms.Seat his = Server.Rooms.SeatOf(server.Accounts.Find("frf"));

				// Erin has the game (a first look at its rooms downloads it), goes back to the hall and tracks him.
				GameSeat.ToRooms(erin, 10900200);
				// Escape leaves the room list; the wait for the room box to disappear confirms she
				// is back in the hall before opening friends.
				erin.Command("key Escape");
				Assert.True(erin.WaitFor(() => erin.Show(Room) == null, 10), erin.Show() + erin.Log());
				ToContact(erin, "Frank");
				erin.Click(Contacts + "/UI_FriendInfoGrid");
				Assert.Equal("Frank", erin.Label(Chat + "RightPart/Title/Label_Title"));
				erin.Click(ChatInput + "Button_Plus");
				erin.Click(ChatInput + "FuncList/Grid/Button_Track");
				Assert.True(erin.WaitFor(() => erin.Labels(InGame).Contains("Erin"), 20), erin.Show() + erin.Log());
				Server.Rooms.Seat hers = Server.Rooms.SeatOf(server.Accounts.Find("fre"));
				// Tracking seats her in his game, room and desk, but on another station.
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
			// Each friend's chat has its own content node named by the friend's uin; Left holds
			// the friend's messages and Right the player's own. Labels with no text are dropped so
			// the lists hold only message texts.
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
				// The sender's own item shows at once without a wait; the receiver must open the
				// friend panel and wait for the message to arrive.
				Assert.Contains("hello Hank", Said(g, hank).Item2);
				// Hank only opens the friend panel, not Gina's chat, yet her messages are expected
				// under her uin node.
				HallButton(h, "Button_Friend");
				Assert.True(h.WaitFor(() => Said(h, gina).Item1.Contains("hello Hank"), 5), h.Show(Friends + "ChatPart") + h.Log());

				// Hank answers with a quick phrase of his.
				h.Click(ChatInput + "Button_Phrase");
				// The quick-phrase path is spelled as the scene names it.
				string phrase = ChatInput + "QuickPharsesContentPanel/QuickPharsesPanel/Grid/UI_QuickPharsesGrid(Clone)/";
				h.Type(phrase + "Input", "on my way");
				h.Click(phrase + "Button_Send");
				Assert.Contains("on my way", Said(h, gina).Item2);
				Assert.True(g.WaitFor(() => Said(g, hank).Item1.Contains("on my way"), 5), g.Show(Friends + "ChatPart") + g.Log());
			}
		}

		[Fact]
		public void Chat_ToAFriendWhoLeftTheChatServer_IsRefused_AndTheMessageMarkedUnsent()
		{
			server.Accounts.Add("cxa", "pwcxa", "Mia", 1000);
			server.Accounts.Add("cxb", "pwcxb", "Ned", 1000);
			Befriend("cxa", "cxb");
			int ned = server.Accounts.Find("cxb").Uin;
			using (PlayerRun m = LoggedIn("cxa"))
			{
				// Ned is online on the chat server when the friend list comes, then leaves it.
				using (new ChatPeer(fixture, ned))
					ToChat(m, "Ned");
				// The send must come after the server has seen him leave, or it could still be
				// delivered.
				Assert.True(m.WaitFor(() => !server.Chat.IsOnline(ned), 5));
				m.Type(ChatInput + "Input_Chat", "still there?");
				m.Click(ChatInput + "Button_Send");
				Assert.Equal("发送消息失败", m.NoteText());
				// The player's first own text item gets a fail sprite besides the refusal note.
				Assert.NotNull(m.Show(Chat + "ChatParentContent/" + ned + "/ChatContent/Grid/Right/SelfTextItem0/Sprite_Fail"));

				// Back on the chat server, Ned answers in two lines.
				int mia = server.Accounts.Find("cxa").Uin;
				// A new connection logs Ned in again with its own login frame.
				using (ChatPeer peer = new ChatPeer(fixture, ned))
				{
					// One text with a newline shows as two Left labels, "see" and "you".
					peer.Say(mia, "see\nyou");
					Assert.True(m.WaitFor(() => Said(m, ned).Item1.SequenceEqual(new[] { "see", "you" }), 5), m.Show(Friends + "ChatPart") + m.Log());

					// A picture in two packages shows, also after a package of another picture came between those of a third.
					peer.Package(mia, 2, 2, new byte[500], 1000, 0);
					peer.Package(mia, 2, 3, new byte[500], 1000, 500);
					peer.Package(mia, 2, 4, new byte[500], 600, 0);
					peer.Package(mia, 2, 4, new byte[100], 600, 500);
					Assert.True(m.WaitFor(() => (m.Show(Chat + "ChatParentContent/" + ned + "/ChatContent/Grid/Left") ?? "").Contains("FriendPicItem"), 5), m.Show(Friends + "ChatPart") + m.Log());
				}
			}
		}

		[Fact]
		public void Chat_RedPacket_GoesToTheFriend_WhoseAnswerMovesTheMoney()
		{
			Server.Account ivy = server.Accounts.Add("rpa", "pwrpa", "Ivy", 5000);
			Server.Account jack = server.Accounts.Add("rpb", "pwrpb", "Jack", 1000);
			// The server keeps the bank password in the same form the client computes from the uin
			// and the typed text, so typing 112233 later matches.
			ivy.BankPassword = CommonManager.GenMd5StaticPasswd(ivy.Uin, "112233", CommonManager.mstate);
			// The form offers the bank's money (ConfigInfo.RedPackageTranslateFrom 0); the transfer of type 0 moves it.
			ivy.Bank = 2000;
			Befriend("rpa", "rpb");
			using (PlayerRun i = LoggedIn("rpa"))
			using (PlayerRun j = LoggedIn("rpb"))
			{
				// Jack opens the friend panel first so his chat view can take the packet when it
				// comes.
				HallButton(j, "Button_Friend");
				ToChat(i, "Jack");
				i.Click(ChatInput + "Button_Plus");
				i.Click(ChatInput + "FuncList/Grid/Button_RedPacket");
				const string Packet = "Hall_FriendPanel/Content/RedPacket/Content/";
				i.Type(Packet + "MoneyInput/Input", "300");
				// The form shows what is left in the bank: 2000 − 300 = 1700.
				Assert.Equal("1700", i.Label(Packet + "SurplusMoney/Label_Money"));
				i.Click(Packet + "Button_Send");
				// The bank password first.
				const string Password = "Hall_BankPassWordPanel/Content/";
				Assert.True(i.WaitFor(() => i.Show(Password + "BankPassword/Input") != null, 5), i.Show() + i.Log());
				i.Type(Password + "BankPassword/Input", "112233");
				i.Click(Password + "Btn_OK");

				// Jack's side takes the packet, the transfer goes through, and both chats show it.
				Assert.True(j.WaitFor(() => j.Labels(Chat + "ChatParentContent/" + ivy.Uin).Contains("300游戏币"), 10), j.Show(Friends + "ChatPart") + j.Log());
				// The server's bank drops from 2000 to 1700 only after Jack's side has answered.
				Assert.True(i.WaitFor(() => ivy.Bank == 1700, 5), i.Log());
				// The money moves bank to bank: Ivy's 5000 and Jack's 1000 in hand are untouched,
				// and Jack's bank gets the 300.
				Assert.Equal((5000L, 1000L, 300L), (ivy.Money, jack.Money, jack.Bank));
				Assert.Contains("300游戏币", i.Labels(Chat + "ChatParentContent/" + jack.Uin));
			}
		}

		[Fact]
		public void Chat_Voice_HoldingTheTalkButtonRecords_TheFriendSeesTheVoiceAndPlaysIt()
		{
			server.Accounts.Add("voa", "pwvoa", "Kim", 1000);
			server.Accounts.Add("vob", "pwvob", "Lee", 1000);
			Befriend("voa", "vob");
			int kim = server.Accounts.Find("voa").Uin, lee = server.Accounts.Find("vob").Uin;
			using (PlayerRun k = LoggedIn("voa"))
			using (PlayerRun l = LoggedIn("vob"))
			{
				HallButton(l, "Button_Friend");
				ToChat(k, "Lee");
				k.Click(ChatInput + "Button_AudioStyle");
				// The talk button is held for 3 s: 3 − 0.15 = 2.85 s recorded, 2 whole seconds
				// plus one gives the label "3" checked on both sides.
				k.Command("press " + ChatInput + "Button_PressTalk 3");
				// Recording starts 0.15 s into the press: the voice item shows its length (whole seconds, plus one).
				Assert.Equal("3", k.Label(Chat + "ChatParentContent/" + lee + "/ChatContent/Grid/Right/SelfVoiceItem0/Label"));
				string view = Chat + "ChatParentContent/" + kim + "/ChatContent/Grid/Left/";
				Assert.True(l.WaitFor(() => l.Label(view + "FriendVoiceItem0/Label") == "3", 10), l.Show(Friends + "ChatPart") + l.Log());
				// The check sprite marks a voice not yet played; a tap on the bubble plays it and
				// removes the mark.
				Assert.NotNull(l.Show(view + "FriendVoiceItem0/Sprite_Check"));
				l.Click(view + "FriendVoiceItem0/Sprite_Labbk");
				Assert.Null(l.Show(view + "FriendVoiceItem0/Sprite_Check"));
			}
		}

		[Fact]
		public void Rank_ListsTheRichest_AndThePlayersOwnPlace()
		{
			// 90,000,000 puts this account first; the second account, added after login but before
			// the panel opens, has 80,000,000 and must come second. The test counts on no other
			// account in the shared server holding more.
			using (PlayerRun run = LoggedIn("rank1", "Rich", 90000000))
			{
				Server.Account second = server.Accounts.Add("rank2", "pwrank2", "Runner", 80000000);
				HallButton(run, "Button_Rank");
				const string Rank = Anchor + "Hall_RankPanel/Content/";
				List<string> rows = null;
				// Only child blocks starting with UI_RankGrid are rank rows; other children of the
				// grid are left out.
				Assert.True(run.WaitFor(() => (rows = Rows(run, Rank + "Rank/RankPanel/Grid").Where(r => r.StartsWith("UI_RankGrid")).ToList()).Count > 0, 5), run.Show() + run.Log());
				// The list holds at most ten entries: with 25 accounts on the server it shows 10,
				// with 4 it shows 4.
				Assert.Equal(Math.Min(10, server.Accounts.All().Length), rows.Count);
				Assert.Equal(new[] { "Rich", "Runner" }, rows.Take(2).Select(r => In(r, "Label_Name")));
				Assert.Equal(new[] { "90000000", "80000000" }, rows.Take(2).Select(r => In(r, "Label_Money")));
				Assert.Equal("第1排名", run.Label(Rank + "MyRank/Label_MyRank"));
			}
		}

		[Fact]
		public void Notices_TypedByTheServersOperator_ScrollAcrossTheHallOneAfterAnother()
		{
			// The Player's own server stand-in (--server, at the address of a copy of the data of its own) takes the
			// operator's notice command.
			using (ServerFixture own = new ServerFixture())
			{
				// This fixture's server is disposed at once, so the Player started with --server
				// answers on that address with its own data, where test01 exists.
				own.Server.Dispose();
				using (PlayerRun run = new PlayerRun(own, "--server"))
				{
					run.ToLogin();
					run.AccountLogin("test01", "123456");
					run.ToHall();
					// Both notices are queued at once; the bar must show them in that order, one
					// after the other.
					run.Command("notice first notice");
					run.Command("notice second notice");
					const string Bar = Anchor + "Hall_NotifyPanel/Content/NotifyPanel/Label_Notify";
					Assert.True(run.WaitFor(() => run.Label(Bar) == "first notice", 5), run.Show() + run.Log());
					// The text moves off to the left, then the next one comes.
					Assert.True(run.WaitFor(() => run.Label(Bar) == "second notice", 30), run.Show() + run.Log());
					// Once the last notice has scrolled off, the bar goes away; the long waits
					// allow for the scrolling.
					Assert.True(run.WaitFor(() => run.Show(Bar) == null, 30), run.Show() + run.Log());
				}
			}
		}

		[Fact]
		public void Lottery_TheDaysQueryShowsTheWheel_TheSpinPaysWhatTheServerPicked_OnceADay()
		{
			Server.Account a = server.Accounts.Add("lot1", "pwlot1", "Nlot1", 1000);
			// The server picks the award from the uin and today's date, so the test works it out
			// the same way in advance. It is 1-based: award n pays Amounts[n − 1].
			int award = Server.Lottery.AwardOf(a.Uin, DateTime.Today);
			// Not LoggedIn, which would close the wheel this test needs.
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.AccountLogin("lot1", "pwlot1");
				run.ToHall();
				Assert.True(run.WaitFor(() => run.Show(CJ + "UI_Btn_Open") != null, 5), run.Show() + run.Log());
				// The panel's first labels are the wheel's amounts, in the server's order.
				Assert.Equal(Server.Lottery.Amounts.Select(m => m.ToString()), run.Labels(CJ).Take(Server.Lottery.Amounts.Length));
				run.Click(CJ + "UI_Btn_Open");
				// The server pays when Open is clicked, well before the wheel stops turning.
				Assert.True(run.WaitFor(() => a.Money == 1000 + Server.Lottery.Amounts[award - 1], 5), run.Log());
				// The wheel turns, slows down and stops on the award, which the note names.
				Assert.True(run.WaitFor(() => run.Label(PlayerRun.Note) == Server.Lottery.Note(award), 40), run.Show(CJ) + run.Log());
				Assert.True(run.WaitFor(() => run.Label(PlayerRun.HallMoney) == a.Money.ToString(), 5), run.Show(PlayerRun.Hall) + run.Log());
			}
			// The same day the wheel doesn't come again.
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.AccountLogin("lot1", "pwlot1");
				run.ToHall();
				run.Wait(2);
				Assert.Null(run.Show(CJ + "UI_Btn_Open"));
			}
		}

		[Fact]
		public void Share_TheLinkComesFromTheWebCall_AndGoesToWeChat_AndTheExperienceTimeIsKept()
		{
			using (PlayerRun run = LoggedIn("share1"))
			{
				// Served records the paths the web server answered; the link request with area id
				// 1 and agent id 1 is made at login, before the share panel opens.
				Assert.True(run.WaitFor(() => server.Web.Served.ToArray().Any(p => p.StartsWith("API/get_extend_link/areaid/1/agentid/1/")), 5), run.Log());
				HallButton(run, "Button_Share");
				run.Click(Anchor + "Hall_SharePanel/Content/Shares/UI_Share_WeChat");
				// The expected link is built by the server's own Share.Page from the same ids.
				string link = Server.Share.Page(server.Web, "1", "1");
				// The share to WeChat shows only in the Player's log, so title and link are looked
				// for there.
				Assert.True(run.WaitFor(() => run.Log().Contains("title : " + Server.Share.Title) && run.Log().Contains("webUrl : " + link), 5), run.Log());
				// The experience rooms' minutes, asked for at login.
				Assert.True(run.WaitFor(() => run.Log().Contains("体验场时间为 == " + Server.Experience.Minutes), 5), run.Log());
			}
		}

		[Fact]
		public void ExperienceRoom_PlayThereCountsTheMinutesDown_UntilTheRoomRefusesForLackOfTime()
		{
			Server.Account a = server.Accounts.Add("exp1", "pwexp1", "Nexp1", 100000);
			// The room lets a player in while more than one minute is left.
			a.ExperienceSeconds = 120;
			using (PlayerRun run = LoggedIn("exp1"))
			{
				GameSeat.ToRooms(run, 10900200);
				// Button_Left switches the room list to the room level whose label is checked
				// next.
				run.Click(Anchor + "Hall_RoomPanel/Content/Button_Left");
				Assert.True(run.WaitFor(() => run.Label(Room + "/Label_RoomLevel") == "体验场", 5), run.Show(Anchor + "Hall_RoomPanel") + run.Log());
				run.Click(Room);
				const string Seat = Desks + "Scroll View/Grid4/DeskItem_2_Phone/UIDeskSeatArrays0";
				Assert.True(run.WaitFor(() => run.Show(Seat) != null, 10), run.Show() + run.Log());
				run.Click(Seat);
				Assert.True(run.WaitFor(() => run.Labels(InGame).Contains("Nexp1"), 15), run.Show() + run.Log());
				// Play there counts down (a heartbeat of the client, 5 s, at a time); back at the desks, one whole minute is too little.
				Assert.True(run.WaitFor(() => a.ExperienceSeconds < 120, 10), run.Log());
				run.Click(InGame + "/UIBtn_GameExit");
				Assert.True(run.WaitFor(() => run.Show(InGame) == null && run.Show(Seat) != null, 10), run.Show() + run.Log());
				// The minutes left are asked for again on leaving the game; the seat is refused once their answer is in.
				Assert.True(run.WaitFor(() => run.Log().Contains("体验场时间为 == 1"), 5), run.Log());
				run.Click(Seat);
				Assert.True(run.WaitFor(() => run.Label(Anchor + "Hall_ShowMsgBox/Label_Msg") == "你的体验时间不足，无法进行游戏", 5), run.Show() + run.Log());
				Assert.Null(run.Show(InGame));
			}
		}

		const string Info = Anchor + "Hall_PlayerInfoPanel/Content/";

		/// <summary>
		/// Opens the player-info panel from the hall's head portrait and waits for its name input.
		/// </summary>
		static void ToPlayerInfo(PlayerRun run)
		{
			run.Click(PlayerRun.Hall + "/Content/Info_Team/Content/HeadPortait");
			Assert.True(run.WaitFor(() => run.Show(Info + "PlayerName/Input") != null, 5), run.Show() + run.Log());
		}

		[Fact]
		public void Profile_NameSexSignatureAndHeadChange_ReachTheServerAndTheHall_ATooLongNameIsRefused()
		{
			Server.Account a = server.Accounts.Add("pro1", "pwpro1", "Olga", 1000);
			a.Signature = "Hello all";
			using (PlayerRun run = LoggedIn("pro1"))
			{
				ToPlayerInfo(run);
				// The input's contents are read from the dump's [input "..."] marker.
				Assert.Equal("Olga", Regex.Match(run.Show(Info + "PlayerName/Input"), "\\[input \"(.*?)\"\\]").Groups[1].Value);
				// The login answer carries the signature the server kept.
				Assert.Contains("[input \"Hello all\"]", run.Show(Info + "PlayerDeclaration/Input"));
				run.Type(Info + "PlayerName/Input", "Olga the Great");
				run.Click(Info + "Buttons/Button_Update");
				Assert.Equal("昵称长度超出上限", run.NoteText());
				// The refused name never reaches the server: the nickname stays Olga.
				Assert.Equal("Olga", a.NickName);

				run.Type(Info + "PlayerName/Input", "Olivia");
				// 男 and 女 are one choice.
				run.Click(Info + "Sex/Toggle_Girl");
				Assert.Contains("[toggle off]", run.Show(Info + "Sex/Toggle_Boy"));
				run.Type(Info + "PlayerDeclaration/Input", "Lucky today");
				run.Click(Info + "Buttons/Button_Update");
				Assert.Equal("资料修改成功", run.NoteText());
				Assert.Equal(("Olivia", 0, "Lucky today"), (a.NickName, a.Sex, a.Signature));
				Assert.Equal("Olivia", run.Label(PlayerRun.HallName));

				run.Click(Info + "Buttons/Button_ChangePortait");
				// The grid child named 3 sets ImageNo 3 on the server, and the hall's head shows
				// sprite touxiang_003.
				run.Click(Info + "Hall_PlayerHeadPortaitPanel/Content/HeadPortait/HeadPortaitPanel/Grid/3");
				Assert.True(run.WaitFor(() => a.ImageNo == 3, 5), run.Log());
				Assert.True(run.WaitFor(() => run.Show(PlayerRun.Hall + "/Content/Info_Team/Content/HeadPortait/Sprite_HeadPortait").Contains("[sprite \"touxiang_003\"]"), 5), run.Show(PlayerRun.Hall) + run.Log());
				// Picking a head closes the head panel.
				Assert.Null(run.Show(Info + "Hall_PlayerHeadPortaitPanel"));
			}
		}

		[Fact]
		public void Account_AGuestBindsANameAndPassword_ThenLogsInWithThem_ATakenNameIsRefused()
		{
			const string Bind = Anchor + "Hall_BindAccountPanel/Content/";
			// Added so the first bind attempt hits a name already in use.
			server.Accounts.Add("takenname", "pwtaken", "Taken", 1000);
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.Click(PlayerRun.LoginTypes + "Button_Guest");
				run.ToHall();
				// Putting the day's wheel away, the guest is asked to bind an account.
				if (run.WaitFor(() => run.Show(CJ + "UI_Btn_Close") != null, 10)) run.Click(CJ + "UI_Btn_Close");
				Assert.True(run.WaitFor(() => run.Label(Anchor + "Hall_ShowMsgBox/Label_Msg") == "为了账号安全，请绑定账号", 5), run.Show() + run.Log());
				run.Click(Anchor + "Hall_ShowMsgBox/Button_OK");
				Assert.True(run.WaitFor(() => run.Show(Bind + "Button_Sure") != null, 5), run.Show() + run.Log());

				// The same form is used twice: the taken name is refused with a note and the form
				// stays, then a free name succeeds and the bind panel closes.
				foreach (string name in new[] { "takenname", "boundguest" })
				{
					run.Type(Bind + "Account/Input", name);
					run.Type(Bind + "Password/Input", "secret9");
					run.Type(Bind + "SurePassword/Input", "secret9");
					run.Click(Bind + "Button_Sure");
					Assert.Equal(name == "takenname" ? "账号已被使用" : "账号设置成功", run.NoteText());
				}
				Assert.Null(run.Show(Bind + "Button_Sure"));
			}
			// Find locates the guest by the bound account name, while the account's Name stays the
			// guest's own and differs from it.
			Server.Account guest = server.Accounts.Find("boundguest");
			Assert.Equal("boundguest", guest.AccountName);
			Assert.NotEqual("boundguest", guest.Name);
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.AccountLogin("boundguest", "secret9");
				run.ToHall();
				Assert.Equal(guest.NickName, run.Label(PlayerRun.HallName));
				// The bound name and password log in to the same guest account: its nick and uin
				// show in the hall.
				Assert.Equal(guest.Uin.ToString(), run.Label(PlayerRun.Hall + "/Content/Info_Team/Content/PlayerID/Label_Value"));
			}
		}

		[Fact]
		public void Account_ChangeTheLoginPassword_AWrongOldOneIsRefused_TheNewOneLogsIn()
		{
			const string Modify = Anchor + "Hall_ModifyUserPasswordPanel/Content/";
			using (PlayerRun run = LoggedIn("pwc1"))
			{
				ToPlayerInfo(run);
				// For an account that is not a guest, the bind button is labelled and used as the
				// password change.
				Assert.Equal("修改密码", run.Label(Info + "Buttons/Button_BindAccount/Label"));
				run.Click(Info + "Buttons/Button_BindAccount");
				Assert.True(run.WaitFor(() => run.Show(Modify + "Button_Sure") != null, 5), run.Show() + run.Log());
				// The account name is filled in already; only passwords are typed.
				Assert.Equal("pwc1", run.Label(Modify + "Account/Input/Label"));
				// The wrong old password is refused first; then the right one, "pw" + name as
				// LoggedIn made it, changes it.
				foreach (string old in new[] { "notmine", "pwpwc1" })
				{
					run.Type(Modify + "OldPassword/Input", old);
					run.Type(Modify + "NewPassword/Input", "fresh77fresh77fresh");
					run.Type(Modify + "SurePassword/Input", "fresh77fresh77fresh");
					run.Click(Modify + "Button_Sure");
					Assert.Equal(old == "notmine" ? "密码错误" : "登录密码修改成功", run.NoteText());
				}
			}
			using (PlayerRun run = new PlayerRun(fixture))
			{
				run.ToLogin();
				run.AccountLogin("pwc1", "pwpwc1");
				// After the change, the old password fails and the new one logs in.
				Assert.Equal("密码错误", run.NoteText());
				run.AccountLogin("pwc1", "fresh77fresh77fresh");
				run.ToHall();
				Assert.Equal("Npwc1", run.Label(PlayerRun.HallName));
			}
		}
	}

	/// The recommend code (customerInfo.xml RecommentLogin on): asked for before the first login, kept, and sent with every login.
	public class HallRecommendTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Paths of the recommend-code prompt, shown before the first login.
		/// </summary>
		const string Code = "UI Root/Camera/UIAnchor/Hall_RecommendCode/Content/";
		readonly ServerFixture fixture;
		readonly Server.Server server;

		public HallRecommendTests(ServerFixture f)
		{
			fixture = f;
			server = f.Server;
			// Each construction rewrites the fixture's customerInfo.xml in place to turn the
			// setting on; Replace changes nothing if the off element is not found exactly as
			// written, and the file stays changed afterwards.
			string settings = System.IO.Path.Combine(f.Assets, "StreamingAssets", "customerInfo.xml");
			System.IO.File.WriteAllText(settings, System.IO.File.ReadAllText(settings).Replace("<RecommentLogin item=\"0\" />", "<RecommentLogin item=\"1\" />"));
		}

		[Fact]
		public void RecommendCode_AskedBeforeTheFirstLogin_ThenSentWithThatLoginAndTheNext()
		{
			// A fresh data directory per run, so no code is kept at first and the one stored in
			// the first session is there for the second.
			string device = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));
			try
			{
				using (PlayerRun run = new PlayerRun(fixture, "--data", device))
				{
					run.ToLogin();
					// Account login waits for a code.
					run.Click(PlayerRun.Login + "/Content/LoginType/Buton_Account");
					// Account login is refused until a code is kept; the note points to guest
					// login.
					Assert.Equal("请使用游客登录", run.NoteText());
					run.Click(PlayerRun.LoginTypes + "Button_Guest");
					Assert.True(run.WaitFor(() => run.Show(Code + "Btn_OK") != null, 5), run.Show() + run.Log());
					// The code is typed into an input named BankPassword in this panel; "abc" is
					// refused and 8866 accepted.
					run.Type(Code + "BankPassword/Input", "abc");
					run.Click(Code + "Btn_OK");
					Assert.Equal("推荐码错误", run.NoteText());
					run.Type(Code + "BankPassword/Input", "8866");
					run.Click(Code + "Btn_OK");
					run.ToHall();
				}
				// The guest account is named after the device's identifier.
				Server.Account guest = server.Accounts.Find(UnityEngine.SystemInfo.deviceUniqueIdentifier);
				Assert.Equal(8866, guest.RecommendCode);
				// Cleared on the server, so the second login can only set it again if the client
				// sends the kept code.
				guest.RecommendCode = 0;
				using (PlayerRun run = new PlayerRun(fixture, "--data", device))
				{
					run.ToLogin();
					run.Click(PlayerRun.LoginTypes + "Button_Guest");
					run.ToHall();
					// With the code kept on the device, no prompt comes the second time.
					Assert.Null(run.Show(Code + "Btn_OK"));
					Assert.Equal(8866, guest.RecommendCode);
				}
			}
			finally
			{
				// Cleanup only: an IOException is ignored, any other exception still surfaces.
				try { System.IO.Directory.Delete(device, true); } catch (System.IO.IOException) { }
			}
		}
	}

	/// A chat client of the test's own on the chat server stand-in (ChatMsg frames, as ChatSocket sends them).
	sealed class ChatPeer : IDisposable
	{
		/// <summary>
		/// Created with the peer and connected in the constructor; Dispose closes it.
		/// </summary>
		readonly System.Net.Sockets.TcpClient tcp = new System.Net.Sockets.TcpClient();
		readonly System.Net.Sockets.NetworkStream stream;
		readonly int uin;

		public ChatPeer(ServerFixture fixture, int uin)
		{
			this.uin = uin;
			string settings = System.IO.File.ReadAllText(System.IO.Path.Combine(fixture.Assets, "StreamingAssets", "customerInfo.xml"));
			// The chat server is reached on the host of the settings' xmlLoadUrl, at ChatServer's
			// port.
			string host = new Uri(Regex.Match(settings, "xmlLoadUrl item=\"([^\"]+)\"").Groups[1].Value).Host;
			tcp.Connect(host, Server.ChatServer.Port);
			stream = tcp.GetStream();
			// The login frame, 2301, carries the peer's uin; the constructor blocks until the
			// server's 2301 answer, so the peer is online once it returns.
			Send(new ChatMsg { m_unStart = 0x68689988, m_unMsgID = 2301, m_unSrcUin = uin });
			Assert.Equal(2301, Next().m_unMsgID);
		}

		/// A text message (type 0) to the player, in one package.
		public void Say(int to, string text)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
			// A text goes as pack id 1 with its whole length as total and offset 0.
			Package(to, 0, 1, bytes, bytes.Length, 0);
		}

		/// One package of a message of the type to the player: the bytes at offset of a whole of total bytes.
		public void Package(int to, int type, int packId, byte[] bytes, int total, int offset)
		{
			// Every frame carries the same start marker as the login frame.
			Send(new ChatMsg { m_unStart = 0x68689988, m_unMsgID = 2302, m_unMsgType = type, m_unSrcUin = uin, m_unDstInfo = to, m_unPackID = packId, m_szMesage = bytes, m_unPackTotalLen = total, m_unCurrentOffSet = offset });
		}

		void Send(ChatMsg m)
		{
			// The total length is set before Encode so the frame's header carries it.
			m.m_unTotalLen = m.GetLength();
			byte[] frame = m.Encode();
			stream.Write(frame, 0, frame.Length);
		}

		/// The next frame from the server.
		ChatMsg Next()
		{
			// The first 8 bytes are read first; bytes 4 to 7 hold the whole frame's length in
			// network order, header included. For a total of 40, 32 more bytes are read after the
			// header.
			byte[] head = Read(8);
			int total = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 4));
			byte[] frame = new byte[total];
			head.CopyTo(frame, 0);
			Read(total - 8).CopyTo(frame, 8);
			ChatMsg m = new ChatMsg();
			m.Decode(frame);
			return m;
		}

		byte[] Read(int n)
		{
			byte[] b = new byte[n];
			// A read waiting more than 10 s fails instead of hanging the test.
			stream.ReadTimeout = 10000;
			// Read may return fewer bytes than asked, so it loops until n are in; 0 means the
			// connection closed, and that throws.
			for (int at = 0; at < n; ) { int got = stream.Read(b, at, n - at); if (got <= 0) throw new System.IO.EndOfStreamException(); at += got; }
			return b;
		}

		/// <summary>
		/// Closing the connection is what takes the peer off the chat server, as the refused-chat
		/// test relies on.
		/// </summary>
		public void Dispose() { tcp.Dispose(); }
	}
}
