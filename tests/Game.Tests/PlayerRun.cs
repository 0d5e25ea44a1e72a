using System;
using System.IO;
using Player;
using Xunit;

// The server stand-in listens on the fixed ports of the shipped settings, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// The server stand-in, one per test class.
	public sealed class ServerFixture : IDisposable
	{
		public readonly Server.Server Server = global::Server.Server.Start(PlayerRun.Assets);
		public void Dispose() { Server.Dispose(); }
	}

	/// The program as the Player starts it, with a fresh data folder, and the steps the jobs share.
	public sealed class PlayerRun : IDisposable
	{
		public static readonly string Assets = FindAssets();
		public readonly Player.Game Game;
		public readonly string Data;

		public const string Login = "UI Root/Camera/UIAnchor/LoginPanel";
		public const string LoginTypes = Login + "/Content/LoginType/LoginTypes/";
		public const string AccountPanel = Login + "/Content/AccountLoginPanel/Content/";
		public const string Hall = "UI Root/Camera/UIAnchor/Hall_GroupPanel";
		public const string HallName = Hall + "/Content/Info_Team/Content/PlayerName/Label_Value";
		public const string HallMoney = Hall + "/Content/Info_Team/Content/PlayerMoney/Label_Value";
		public const string Note = "UI Root/Camera/UIAnchor/Hall_NoteMsg";

		public PlayerRun()
		{
			Data = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));
			Game = Player.Game.Start(new Options { Assets = Assets, Data = Data, Speed = 8 });
		}

		/// Start-up until the login panel shows.
		public void ToLogin()
		{
			Assert.True(Game.WaitFor(() => Game.Visible(LoginTypes + "Button_Guest"), 60), "no login panel:\n" + Game.Show());
		}

		/// Waits until the hall shows the player's name.
		public void ToHall()
		{
			Assert.True(Game.WaitFor(() => !string.IsNullOrEmpty(Game.Label(HallName)), 30), "no hall:\n" + Game.Show());
		}

		public void AccountLogin(string account, string password)
		{
			Game.Click(LoginTypes + "Buton_Account");
			Game.Type(AccountPanel + "AccountInput/Input", account);
			Game.Type(AccountPanel + "PasswordInput/Input", password);
			Game.Click(AccountPanel + "Button_Login");
		}

		/// The text the note panel shows next (waits for it).
		public string NoteText()
		{
			string text = null;
			Game.WaitFor(() => !string.IsNullOrEmpty(text = NoteLabel()), 10);
			return text;
		}

		string NoteLabel()
		{
			foreach (string t in Game.Texts(Note)) return t;
			return null;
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
			Game.Dispose();
			try { Directory.Delete(Data, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
		}
	}
}
