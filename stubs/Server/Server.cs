// Stand-in for the game's servers, on the loopback only: the hall server, the chat server and the web site, at the
// addresses the shipped settings give (customerInfo.xml's xmlLoadUrl, data_hot's ipadress; chat on 2100 as ChatController has it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using UnityEngine.StandIn;

namespace Server
{
	public sealed class Server : IDisposable
	{
		/// One lock for every answer, so the in-memory data stays whole.
		public readonly object Gate = new object();
		public readonly Accounts Accounts = new Accounts();
		public readonly string Assets;
		public HallServer Hall { get; private set; }
		public ChatServer Chat { get; private set; }
		public WebServer Web { get; private set; }
		/// The landlord app's centre, hall and room servers.
		public LandlordApp.AppServers App { get; private set; }
		/// Server log lines go to standard error too when true.
		public bool Verbose;
		public readonly List<string> LogLines = new List<string>();

		Server(string assets) { Assets = assets; }

		/// Starts the servers for the data under the Assets folder.
		public static Server Start(string assets)
		{
			Server s = new Server(assets);
			try
			{
				Uri web = new Uri(Setting(Path.Combine(assets, "StreamingAssets", "customerInfo.xml"), "xmlLoadUrl", "item"));
				string dataHot = DataHot(assets);
				IPAddress ip = Loopback(Setting(dataHot, "ipadress", "ip"));
				s.Web = new WebServer(s, Loopback(web.Host), web.Port);
				s.Hall = new HallServer(s, ip, int.Parse(Setting(dataHot, "ipadress", "port")));
				s.Chat = new ChatServer(s, ip);
				s.App = new LandlordApp.AppServers(s);
			}
			catch
			{
				s.Dispose();
				throw;
			}
			return s;
		}

		static IPAddress Loopback(string host)
		{
			IPAddress ip = IPAddress.Parse(host);
			if (!IPAddress.IsLoopback(ip)) throw new ArgumentException("the server stand-in listens on the loopback only, not on " + host);
			return ip;
		}

		// The XML text asset inside the data_hot stand-in bundle of the config download.
		static string DataHot(string assets)
		{
			string file = Path.Combine(assets, "Web", "Phone", "AssetBundle", "Android2.0", "Phone", "Phone.zip", "Phone", "data_hot.u3d");
			foreach (StandInBundle.Entry e in StandInBundle.Parse(File.ReadAllBytes(file)))
				if (e.Type == "TextAsset") return e.Text;
			throw new InvalidDataException(file + " holds no text asset");
		}

		static string Setting(string xmlOrFile, string tag, string attribute)
		{
			XDocument doc = xmlOrFile.TrimStart().StartsWith("<") ? XDocument.Parse(xmlOrFile) : XDocument.Load(xmlOrFile);
			return doc.Root.Elements(tag).First().Attribute(attribute).Value.Trim();
		}

		public void Log(string line)
		{
			lock (LogLines) LogLines.Add(line);
			if (Verbose) Console.Error.WriteLine("server: " + line);
		}

		public void Dispose()
		{
			Hall?.Dispose();
			Chat?.Dispose();
			Web?.Dispose();
			App?.Dispose();
		}
	}
}
