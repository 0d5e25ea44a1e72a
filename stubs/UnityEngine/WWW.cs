// Stand-in for Unity: WWW over real HTTP (HttpClient) and local paths / file:// read from disk, in the background.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		/// Stand-in setting (the Player's): a host name the code names, mapped to the "host:port" on this machine that
		/// answers for it; the request goes there instead.
		public static readonly Dictionary<string, string> Hosts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;
		byte[] data = new byte[0];
		string err;
		AssetBundle bundle;
		Texture2D tex;

		public WWW(string url)
		{
			this.url = url;
			Task.Run(() => Fetch(url));
		}

		async Task Fetch(string u)
		{
			try
			{
				if (u.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || u.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					using (HttpResponseMessage r = await client.GetAsync(Mapped(u), cancel.Token))
					{
						data = await r.Content.ReadAsByteArrayAsync();
						if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				else
				{
					string path = LocalPath(u);
					if (File.Exists(path)) data = File.ReadAllBytes(path);
					else err = "Couldn't open file " + path;
				}
			}
			catch (Exception e) { err = e is TaskCanceledException ? "Aborted" : e.Message; }
			done = true;
		}
		static string Mapped(string u)
		{
			Uri uri;
			string to;
			if (!Uri.TryCreate(u, UriKind.Absolute, out uri) || !Hosts.TryGetValue(uri.Host, out to)) return u;
			return uri.Scheme + "://" + to + uri.PathAndQuery;
		}
		static string LocalPath(string u)
		{
			if (u.StartsWith("jar:", StringComparison.OrdinalIgnoreCase)) u = u.Substring(4);
			if (u.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				u = u.Substring(7);
				if (u.Length > 2 && u[0] == '/' && u[2] == ':') u = u.Substring(1);
				u = Uri.UnescapeDataString(u);
			}
			return u;
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		/// <summary>
		/// Progress stays 0 until the fetch ends and then jumps to 1 in this stub, unlike Unity,
		/// whose WWW progress rises through the download.
		/// </summary>
		public float progress { get { return done ? 1f : 0f; } }
		public string error { get { return done ? err : null; } }
		public byte[] bytes { get { return done ? data : new byte[0]; } }
		public string text
		{
			get
			{
				if (!done) return "";
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}
		public AssetBundle assetBundle
		{
			get
			{
				if (!done || err != null) return null;
				return bundle ?? (bundle = AssetBundle.FromBytes(data, Path.GetFileName(LocalPath(url))));
			}
		}
		public Texture2D texture
		{
			get
			{
				if (tex != null) return tex;
				tex = new Texture2D(2, 2) { name = Path.GetFileName(url ?? "") };
				if (done) tex.LoadImage(data);
				return tex;
			}
		}
		/// <summary>
		/// Stored here but never read by this stub, whereas Unity uses it as the priority of the
		/// thread that decodes the downloaded bundle.
		/// </summary>
		public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;
		public void Dispose() { if (!done) cancel.Cancel(); }
	}

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
}
