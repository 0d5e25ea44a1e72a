// Stand-in for the game's web site at CONFIG_URL on the loopback: the config and bundle downloads (files under Assets/Web,
// a folder there served zipped, the games' bundles of Assets/Bundles/<gameId>) and the web API and pay calls.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Server
{
	/// A part of the web site (share, pay, ...): registers its calls by path.
	public interface IWebPart
	{
		void Register(WebServer web);
	}

	public sealed class WebServer : IDisposable
	{
		public delegate string Call(NameValueCollection query);

		const string Bundles = "Phone/AssetBundle/Android2.0/";
		readonly Dictionary<string, Call> calls = new Dictionary<string, Call>(StringComparer.OrdinalIgnoreCase);
		readonly HttpListener listener = new HttpListener();
		readonly Server server;
		public readonly int Port;
		/// The paths answered, in order.
		public readonly List<string> Served = new List<string>();

		internal WebServer(Server server, IPAddress ip, int port)
		{
			this.server = server;
			Port = port;
			listener.Prefixes.Add("http://" + ip + ":" + port + "/");
			listener.Start();
			foreach (Type t in typeof(WebServer).Assembly.GetTypes())
				if (typeof(IWebPart).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface)
					((IWebPart)Activator.CreateInstance(t)).Register(this);
			Task.Run(Accept);
		}

		/// A web call by its path below the site (e.g. "API/get_extend_link/"); the answer is its text.
		public void On(string path, Call call) { calls[path.Trim('/')] = call; }

		async Task Accept()
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = await listener.GetContextAsync(); }
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
				_ = Task.Run(() => Answer(c));
			}
		}

		void Answer(HttpListenerContext c)
		{
			string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath).Trim('/');
			byte[] body = null;
			try
			{
				Call call;
				NameValueCollection query = new NameValueCollection(c.Request.QueryString);
				if (calls.TryGetValue(path, out call) || (call = PathCall(path, query)) != null)
					lock (server.Gate) body = Encoding.UTF8.GetBytes(call(query) ?? "");
				else
					body = File(path);
			}
			catch (Exception e) { server.Log("web: " + path + ": " + e); }
			if (body == null) { server.Log("web: 404 " + path); c.Response.StatusCode = 404; body = new byte[0]; }
			else lock (Served) Served.Add(path);
			try
			{
				c.Response.ContentLength64 = body.Length;
				c.Response.OutputStream.Write(body, 0, body.Length);
				c.Response.Close();
			}
			catch (Exception e) when (e is HttpListenerException || e is IOException || e is ObjectDisposedException) { }
		}

		// A call whose parameters follow its path as name/value/ pairs (ParameterUtils.GetParamesQuery_JJHall).
		Call PathCall(string path, NameValueCollection query)
		{
			foreach (KeyValuePair<string, Call> k in calls)
				if (path.StartsWith(k.Key + "/", StringComparison.OrdinalIgnoreCase))
				{
					string[] p = path.Substring(k.Key.Length + 1).Split('/');
					for (int i = 0; i + 1 < p.Length; i += 2) query[p[i]] = p[i + 1];
					return k.Value;
				}
			return null;
		}

		// A file of Assets/Web; a folder there comes zipped (its files, named by their path in it); a game's
		// update list and zip come from Assets/Bundles/<gameId>.
		byte[] File(string path)
		{
			string local = Path.Combine(server.Assets, "Web", path);
			if (System.IO.File.Exists(local)) return System.IO.File.ReadAllBytes(local);
			if (Directory.Exists(local)) return Zip(local, null);
			if (!path.StartsWith(Bundles)) return null;
			string[] parts = path.Substring(Bundles.Length).Split('/');
			string game = Path.Combine(server.Assets, "Bundles", parts[0]);
			if (parts.Length != 2 || !Directory.Exists(game)) return null;
			if (parts[1] == "update_version_phone.xml")
				return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root>\n  <item ver=\"other\" url=\"" + parts[0] + ".zip\" />\n</root>\n");
			if (parts[1] == parts[0] + ".zip") return Zip(game, parts[0]);
			return null;
		}

		/// A zip of the folder's files. For a game (gameId given) each description file "P.txt" is installed as the
		/// bundle "<gameId>/Phone/P.u3d" and "<gameId>/Common/P.u3d" (the code loads a bundle from either set), and a
		/// file at the folder's top as the game's start bundle "Prefab/Game/P.u3d".
		static byte[] Zip(string folder, string gameId)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
					foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
					{
						string rel = Path.GetRelativePath(folder, f).Replace('\\', '/');
						if (gameId == null) { Add(zip, rel, f); continue; }
						rel = Path.ChangeExtension(rel, ".u3d");
						if (rel.IndexOf('/') < 0) rel = "Prefab/Game/" + rel;
						Add(zip, gameId + "/Phone/" + rel, f);
						Add(zip, gameId + "/Common/" + rel, f);
					}
				return ms.ToArray();
			}
		}

		static void Add(ZipArchive zip, string name, string file)
		{
			using (Stream s = zip.CreateEntry(name).Open())
			{
				byte[] b = System.IO.File.ReadAllBytes(file);
				s.Write(b, 0, b.Length);
			}
		}

		public void Dispose()
		{
			try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
		}
	}
}
