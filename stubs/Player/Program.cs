// Stand-in for the Unity player's main loop: frames run on while typed commands (one a line on standard input) are read.
// When the program asks for a restart (ReStartApk), it ends and starts again as a new process on the same data.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Player
{
	static class Program
	{
		const string Prompt = "> ";

		static int Main(string[] args)
		{
			Options options;
			try { options = Options.Parse(args); }
			catch (Exception e)
			{
				Console.Error.WriteLine(e.Message);
				Console.Error.WriteLine("usage: Player [--server] [--app ID] [--assets DIR] [--data DIR] [--speed X] [--verbose]");
				return 2;
			}
			BlockingCollection<string> lines = new BlockingCollection<string>();
			Thread reader = new Thread(() =>
			{
				string l;
				while ((l = Console.In.ReadLine()) != null) lines.Add(l);
				lines.CompleteAdding();
			}) { IsBackground = true };

			Game started;
			try { started = Game.Start(options); }
			catch (Exception e) when (e is System.Net.Sockets.SocketException || e is System.Net.HttpListenerException)
			{
				Console.Error.WriteLine("the server stand-in could not start: " + e.Message);
				return 1;
			}
			// Read from a pipe, each command is echoed after the prompt, so the output reads as a session.
			// A restarted process takes its commands from the first one and echoes as it would have.
			bool echo = options.Restarted ? options.Echo : Console.IsInputRedirected;
			global::Server.Server server = null;
			using (Game game = started)
			{
				UnityEngine.StandIn.Host.Quit += _ => { try { lines.Add("quit"); } catch (InvalidOperationException) { } };
				if (!options.Restarted) Console.Write(Prompt);
				reader.Start();
				while (!game.Restarting)
				{
					string line;
					if (!lines.TryTake(out line))
					{
						if (lines.IsCompleted) break;
						game.Wait(0);
						continue;
					}
					if (echo) Console.WriteLine(line);
					string output;
					try { output = game.Command(line); }
					catch (Exception e) { output = "error: " + e.Message + "\n"; }
					if (output == null) break;
					Console.Write(output + Prompt);
				}
				if (game.Restarting) server = game.TakeServer();
				else Console.WriteLine();
			}
			if (!started.Restarting) return 0;
			try { return Restart(args, lines, echo); }
			finally { if (server != null) server.Dispose(); }
		}

		/// Starts the program again as a new process with the same options (the server stand-in, if any, stays in
		/// this one) and hands it the typed commands until it ends.
		static int Restart(string[] args, BlockingCollection<string> lines, bool echo)
		{
			List<string> again = new List<string>(args);
			again.Remove("--server");
			int r = again.IndexOf("--restarted");
			if (r >= 0) again.RemoveRange(r, 2);
			again.Add("--restarted");
			again.Add(echo ? "echo" : "quiet");
			string self = Environment.ProcessPath;
			ProcessStartInfo psi = new ProcessStartInfo(self) { UseShellExecute = false, RedirectStandardInput = true };
			if (Path.GetFileNameWithoutExtension(self) == "dotnet") psi.ArgumentList.Add(typeof(Program).Assembly.Location);
			foreach (string a in again) psi.ArgumentList.Add(a);
			using (Process child = Process.Start(psi))
			{
				while (!child.HasExited)
				{
					string line;
					if (!lines.TryTake(out line, 100))
					{
						if (!lines.IsCompleted) continue;
						child.StandardInput.Close();
						break;
					}
					try { child.StandardInput.WriteLine(line); child.StandardInput.Flush(); }
					catch (IOException) { break; }
				}
				child.WaitForExit();
				return child.ExitCode;
			}
		}
	}
}
