// Stand-in for the Unity player's main loop: frames run on while typed commands (one a line on standard input) are read.
using System;
using System.Collections.Concurrent;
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
			using (Game game = started)
			{
				UnityEngine.StandIn.Host.Quit += _ => { try { lines.Add("quit"); } catch (InvalidOperationException) { } };
				// Read from a pipe, each command is echoed after the prompt, so the output reads as a session.
				bool echo = Console.IsInputRedirected;
				Console.Write(Prompt);
				reader.Start();
				while (true)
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
			}
			Console.WriteLine();
			return 0;
		}
	}
}
