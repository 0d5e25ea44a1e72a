using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// Two test classes at a time: each class's server stand-in takes the shipped ports at an address of its own.
[assembly: CollectionBehavior(MaxParallelThreads = 2)]

namespace Game.Tests
{
	/// The server stand-in, one per test class, on the ports of the shipped settings but at a loopback address
	/// of its own (127.0.0.2-254), so that other runs on the machine don't meet it: the class's copy of the
	/// data names that address where the shipped data names 127.0.0.1.
	public sealed class ServerFixture : IDisposable
	{
		public readonly string Assets;
		public readonly Server.Server Server;

		// The tests wait on the Players' output on pool threads: enough threads that the servers' own work never waits
		// for the pool to grow (on two cores it starts with two).
		static ServerFixture() { System.Threading.ThreadPool.SetMinThreads(64, 64); }

		public ServerFixture()
		{
			for (int attempt = 1; ; attempt++)
			{
				Assets = Path.Combine(Path.GetTempPath(), "player-assets-" + Guid.NewGuid().ToString("N"));
				Copy(PlayerRun.RepoAssets, Assets, "127.0.0." + Random.Shared.Next(2, 255));
				try { Server = global::Server.Server.Start(Assets); return; }
				catch (Exception) when (attempt < 20) { Directory.Delete(Assets, true); }
			}
		}

		static void Copy(string from, string to, string ip)
		{
			foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			{
				string dest = Path.Combine(to, Path.GetRelativePath(from, f));
				Directory.CreateDirectory(Path.GetDirectoryName(dest));
				string name = Path.GetFileName(f);
				if (name == "customerInfo.xml" || name == "data_hot.u3d")
					File.WriteAllText(dest, File.ReadAllText(f).Replace("127.0.0.1", ip));
				else
					File.Copy(f, dest);
			}
		}

		public void Dispose()
		{
			Server.Dispose();
			try { Directory.Delete(Assets, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
		}
	}

	/// The Player program, started as the README starts it (a process of its own, fresh data folder), driven
	/// by its typed commands and read through `show`; plus the steps the tests share.
	public sealed class PlayerRun : IDisposable
	{
		public static readonly string RepoAssets = FindAssets();
		const string Prompt = "> ";

		public const string Login = "UI Root/Camera/UIAnchor/LoginPanel";
		public const string LoginTypes = Login + "/Content/LoginType/LoginTypes/";
		public const string AccountPanel = Login + "/Content/AccountLoginPanel/Content/";
		public const string Hall = "UI Root/Camera/UIAnchor/Hall_GroupPanel";
		public const string HallName = Hall + "/Content/Info_Team/Content/PlayerName/Label_Value";
		public const string HallMoney = Hall + "/Content/Info_Team/Content/PlayerMoney/Label_Value";
		public const string Note = "UI Root/Camera/UIAnchor/Hall_NoteMsg/Label_Msg";

		public readonly string Data;
		readonly Process player;
		readonly StringBuilder log = new StringBuilder();

		/// args: more Player options (e.g. "--app", "100003300").
		public PlayerRun(ServerFixture server, params string[] args)
		{
			Data = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));
			ProcessStartInfo psi = new ProcessStartInfo("dotnet")
			{
				RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
				StandardOutputEncoding = Encoding.UTF8, UseShellExecute = false,
			};
			foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "Player.dll"), "--assets", server.Assets, "--data", Data, "--speed", "8", "--verbose" })
				psi.ArgumentList.Add(a);
			foreach (string a in args) psi.ArgumentList.Add(a);
			player = Process.Start(psi);
			player.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (log) log.AppendLine(e.Data); };
			player.BeginErrorReadLine();
			ReadToPrompt();
		}

		/// One typed command; what the Player printed for it.
		public string Command(string line)
		{
			player.StandardInput.WriteLine(line);
			string output = ReadToPrompt();
			int echo = output.IndexOf('\n');
			output = echo < 0 ? "" : output.Substring(echo + 1);
			Assert.False(output.StartsWith("error: "), line + ": " + output);
			return output;
		}

		string ReadToPrompt()
		{
			StringBuilder sb = new StringBuilder();
			while (!(sb.Length == Prompt.Length && EndsWith(sb, Prompt)) && !EndsWith(sb, "\n" + Prompt))
			{
				int c = player.StandardOutput.Read();
				if (c < 0)
				{
					player.WaitForExit();
					throw new InvalidOperationException("the Player ended (" + player.ExitCode + "):\n" + sb + Log());
				}
				sb.Append((char)c);
			}
			return sb.ToString(0, sb.Length - Prompt.Length);
		}

		static bool EndsWith(StringBuilder sb, string s)
		{
			return sb.Length >= s.Length && sb.ToString(sb.Length - s.Length, s.Length) == s;
		}

		public void Click(string path) { Command("click " + path); }
		public void Type(string path, string text) { Command("type " + path + " " + text); }
		public void Wait(double seconds) { Command("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

		/// What `show` prints for the path; null when no active object answers to it.
		public string Show(string path = "")
		{
			player.StandardInput.WriteLine("show " + path);
			string output = ReadToPrompt();
			output = output.Substring(output.IndexOf('\n') + 1);
			return output.StartsWith("error: ") ? null : output;
		}

		/// The label texts `show` prints under the path, in order.
		public List<string> Labels(string path = "")
		{
			List<string> list = new List<string>();
			foreach (Match m in Regex.Matches(Show(path) ?? "", "\\[label \"(.*)\"\\]"))
				list.Add(m.Groups[1].Value);
			return list;
		}

		/// The text of the label at the path (null when not shown).
		public string Label(string path)
		{
			List<string> l = Labels(path);
			return l.Count > 0 ? l[0] : null;
		}

		/// Runs the game on until the condition holds (false when the game time runs out).
		public bool WaitFor(Func<bool> condition, double seconds, double step = 0.2)
		{
			for (double t = 0; t < seconds; t += step)
			{
				if (condition()) return true;
				Wait(step);
			}
			return condition();
		}

		/// Clicks, then runs the game until the label at labelPath reads otherwise (the server's answer came back;
		/// false when it still reads the same after the seconds).
		public bool ClickAndWait(string path, string labelPath, double seconds = 2)
		{
			string was = Label(labelPath);
			Click(path);
			return WaitFor(() => Label(labelPath) != was, seconds);
		}

		/// Start-up until the login panel shows.
		public void ToLogin()
		{
			Assert.True(WaitFor(() => Show(LoginTypes + "Button_Guest") != null, 60), "no login panel:\n" + Show() + Log());
		}

		/// Waits until the hall shows the player's name.
		public void ToHall()
		{
			Assert.True(WaitFor(() => !string.IsNullOrEmpty(Label(HallName)), 30), "no hall:\n" + Show() + Log());
		}

		public void AccountLogin(string account, string password)
		{
			Click(Login + "/Content/LoginType/Buton_Account");
			Type(AccountPanel + "AccountInput/Input", account);
			Type(AccountPanel + "PasswordInput/Input", password);
			Click(AccountPanel + "Button_Login");
		}

		/// The notes the client shows itself when its wait for an answer runs out (2 game seconds, a quarter of a second
		/// at --speed 8): the answer's own note comes after them.
		static readonly string[] TimedOut = { "登录失败", "连接服务器失败", "进入房间失败", "离开房间失败", "存款失败", "获取授权信息失败", "网络错误", "请求失败，请检查网络", "发送失败" };

		/// The text the note panel shows next (waits for it, and for it to go), a note of the client's own timeout passed over.
		public string NoteText()
		{
			string text = null;
			// Looked at often: an answer that comes just before the client's own timeout shows its note for a moment only.
			WaitFor(() => !string.IsNullOrEmpty(text = Label(Note)) && Array.IndexOf(TimedOut, text) < 0, 10, 0.05);
			WaitFor(() => string.IsNullOrEmpty(Label(Note)), 5);
			return text;
		}

		/// The Player's log (its standard error), last lines.
		public string Log()
		{
			string all;
			lock (log) all = log.ToString();
			return all.Length > 6000 ? all.Substring(all.Length - 6000) : all;
		}

		static string FindAssets()
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (File.Exists(Path.Combine(d.FullName, "Assets", "StreamingAssets", "customerInfo.xml")))
					return Path.Combine(d.FullName, "Assets");
			throw new DirectoryNotFoundException("Assets");
		}

		public void Dispose()
		{
			try
			{
				player.StandardInput.WriteLine("quit");
				if (!player.WaitForExit(10000)) player.Kill();
			}
			catch (IOException) { }
			player.Dispose();
			try { Directory.Delete(Data, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
		}
	}

	/// The way from the login to a seat that the game and hall tests share: an account of the test's own,
	/// the game list (paged to the game), its first room, a desk.
	public static class GameSeat
	{
		const string Anchor = "UI Root/Camera/UIAnchor/";
		public const string GameList = Anchor + "Hall_GamePanel/Content/";
		public const string MsgBox = Anchor + "Hall_ShowMsgBox/";
		public const string Room = Anchor + "Hall_RoomPanel/Content/RoomNameBox";
		public const string Desks = Anchor + "Hall_TablePanel/Content/";
		const string Game = "GameGroup(Clone)/";

		public static PlayerRun LoggedIn(ServerFixture fixture, string name, long money, params string[] args)
		{
			if (fixture.Server.Accounts.Find(name) == null) fixture.Server.Accounts.Add(name, "pw" + name, "N" + name, money);
			PlayerRun run = new PlayerRun(fixture, args);
			run.ToLogin();
			run.AccountLogin(name, "pw" + name);
			run.ToHall();
			return run;
		}

		/// Turns the game list until the game shows and picks it (a first pick downloads it, and the list starts
		/// over) until its rooms show.
		public static void ToRooms(PlayerRun run, uint gameId, double seconds = 60)
		{
			Assert.True(run.WaitFor(() =>
			{
				if (run.Show(Room) != null) return true;
				if (run.Show(MsgBox + "Button_OK") != null) run.Click(MsgBox + "Button_OK");
				else if (run.Show(GameList + gameId) != null)
				{
					// A pick of a game the device has asks for its levels, then its rooms: no second pick while those answers
					// are on their way (each answer that comes shows the rooms again).
					bool had = File.Exists(Path.Combine(run.Data, "Phone", "AssetBundle", "Android2.0", gameId.ToString(), "version.txt"));
					run.Click(GameList + gameId);
					if (had && run.WaitFor(() => run.Show(Room) != null, 10)) return true;
				}
				else if (run.Show(GameList + "Button_Right") != null) run.Click(GameList + "Button_Right");
				run.Wait(1);
				return false;
			}, seconds), "no rooms:\n" + run.Show() + run.Log());
		}

		/// The game's rooms, its first room, then the seat of the first desk (the desk item's path below the desk list).
		public static void Sit(PlayerRun run, uint gameId, string seat)
		{
			ToRooms(run, gameId);
			run.Click(Room);
			Assert.True(run.WaitFor(() => run.Show(Desks + "RoomNameBox") != null, 10), "no desks:\n" + run.Show() + run.Log());
			run.Click(Desks + "Scroll View/" + seat);
		}

		/// A new account logged in; the game picked in the list, its first room entered, and a seat taken by quick
		/// start where the room shows desks (the hundred-player games seat the player at once).
		public static PlayerRun InGame(ServerFixture fixture, uint gameId, string name, long money)
		{
			PlayerRun run = LoggedIn(fixture, name, money);
			ToRooms(run, gameId, 90);
			run.Click(Room);
			Assert.True(run.WaitFor(() =>
			{
				if (run.Show(Game) != null) return true;
				if (run.Show(Desks + "Button_Quick") != null) run.Click(Desks + "Button_Quick");
				return false;
			}, 20), "not in the game:\n" + run.Show() + run.Log());
			return run;
		}
	}
}
