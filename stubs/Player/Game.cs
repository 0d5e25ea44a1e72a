// Stand-in for the Unity player: starts the program (paths, device answers, first scene), runs frames and carries out the typed commands.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;

namespace Player
{
	public sealed class Options
	{
		/// Which program: "hall" (default) or an app id of the scene table (Scenes.Apps).
		public string App = "hall";
		/// Start the server stand-in in this process.
		public bool Server;
		/// The data that ships with the game (Application.dataPath); default: the repository's Assets folder.
		public string Assets;
		/// Application.persistentDataPath; default: a folder per user.
		public string Data;
		/// Game seconds per real second while frames run (1: real time).
		public float Speed = 1f;
		public bool Verbose;
		/// Started by a restart of the program (ReStartApk), "--restarted echo|quiet": the first process printed the
		/// prompt and hands on the typed commands; this one echoes them as the first one would have.
		public bool Restarted, Echo;

		public static Options Parse(string[] args)
		{
			Options o = new Options();
			for (int i = 0; i < args.Length; i++)
			{
				string a = args[i];
				string next = i + 1 < args.Length ? args[i + 1] : "";
				switch (a)
				{
					case "--server": o.Server = true; break;
					case "--verbose": o.Verbose = true; break;
					case "--restarted": o.Restarted = true; o.Echo = next == "echo"; i++; break;
					case "--app": o.App = next; i++; break;
					case "--assets": o.Assets = next; i++; break;
					case "--data": o.Data = next; i++; break;
					case "--speed": o.Speed = float.Parse(next, System.Globalization.CultureInfo.InvariantCulture); i++; break;
					default: throw new ArgumentException("unknown option " + a);
				}
				if (next.Length == 0 && i >= args.Length) throw new ArgumentException(a + " needs a value");
			}
			return o;
		}
	}

	public sealed class Game : IDisposable
	{
		readonly Options options;
		readonly Stopwatch clock = new Stopwatch();
		double gameSeconds;
		global::Server.Server server;

		public Game(Options options) { this.options = options; }

		/// True once the program asked the device to restart it; frames stop then.
		public bool Restarting { get; private set; }
		void OnRestart() { Restarting = true; }

		public static Game Start(Options options)
		{
			Game g = new Game(options);
			g.Start();
			return g;
		}

		void Start()
		{
			string assets = options.Assets ?? FindAssets();
			string data = options.Data ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-player");
			Directory.CreateDirectory(data);
			if (options.Server)
			{
				server = global::Server.Server.Start(assets);
				server.Verbose = options.Verbose;
			}

			Host.Reset();
			Host.Restart += OnRestart;
			Host.Verbose = options.Verbose;
			Host.SetPaths(assets, Path.Combine(assets, "StreamingAssets"), data);
			Device();

			Scenes.Add(options.App);
			Application.LoadLevel(0);
			Host.Step();
			clock.Start();
		}

		// What the device answers the game's Java calls (JavaManager): the installed app's version and package.
		static void Device()
		{
			Host.JavaAnswers["GetVersionInfo"] = "1|1.0";
			Host.JavaAnswers["GetPackagerName"] = Host.BundleIdentifier;
		}

		static string FindAssets()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (File.Exists(Path.Combine(d.FullName, "Assets", "StreamingAssets", "customerInfo.xml")))
						return Path.Combine(d.FullName, "Assets");
			throw new DirectoryNotFoundException("Assets/StreamingAssets/customerInfo.xml not found above " + Directory.GetCurrentDirectory());
		}

		/// Runs frames for that much game time, paced so that game time runs Speed times real time.
		public void Wait(double seconds)
		{
			int n = Math.Max(1, (int)Math.Ceiling(seconds / UnityEngine.Time.Step - 1e-4));
			for (int i = 0; i < n && !Restarting; i++) Frame();
		}

		void Frame()
		{
			gameSeconds += UnityEngine.Time.Step;
			double ahead = gameSeconds / options.Speed - clock.Elapsed.TotalSeconds;
			if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
			// A frame late (the machine was busy) catches nothing up: as on a device, the next frames keep their pace,
			// instead of a burst of frames that would run a note or a countdown out in a few milliseconds.
			else gameSeconds = clock.Elapsed.TotalSeconds * options.Speed;
			Host.Step();
		}

		/// The server stand-in started with the program, handed on (a restart keeps it): Dispose leaves it running.
		public global::Server.Server TakeServer()
		{
			global::Server.Server s = server;
			server = null;
			return s;
		}

		// ---- the user's hands ----

		public void Click(string path)
		{
			GameObject go = Need(path);
			// A tap as NGUI delivers it: press, release, then the click.
			UICamera.Notify(go, "OnPress", true);
			UICamera.Notify(go, "OnPress", false);
			UICamera.Notify(go, "OnClick", null);
			Frame();
		}

		/// A finger held down on the object for that long (a long press), then lifted.
		public void Press(string path, double seconds)
		{
			GameObject go = Need(path);
			UICamera.Notify(go, "OnPress", true);
			Wait(seconds);
			UICamera.Notify(go, "OnPress", false);
			UICamera.Notify(go, "OnClick", null);
			Frame();
		}

		public void Type(string path, string text)
		{
			GameObject go = Need(path);
			UIInput input = Own<UIInput>(go);
			if (input == null) throw new InvalidOperationException(path + " has no UIInput");
			input.value = text;
			Frame();
		}

		/// Presses the immediate-mode GUI button (OnGUI's GUI.Button) drawn with that text.
		public void Gui(string text)
		{
			if (Array.IndexOf(Host.GuiButtons(), text) < 0)
				throw new InvalidOperationException("no GUI button \"" + text + "\"; drawn: " + string.Join(", ", Host.GuiButtons()));
			Host.PressGuiButton(text);
			Frame();
		}

		/// A key pressed and let go: down in one frame, up in the next (so that the same key typed again is down anew).
		public void Key(string code)
		{
			Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), code, true));
			Frame();
			Frame();
		}

		/// A key held down for that long, then let go (pressed in each frame: down in the first, held in the others).
		public void Hold(string code, double seconds)
		{
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), code, true);
			int n = Math.Max(1, (int)Math.Ceiling(seconds / UnityEngine.Time.Step - 1e-4));
			for (int i = 0; i < n && !Restarting; i++) { Host.PressKey(key); Frame(); }
			Frame();
		}

		/// The pointer (mouse or finger) moved to the screen point (pixels from the bottom left), where it stays.
		public void Point(float x, float y)
		{
			Host.MousePosition = new Vector3(x, y, 0f);
			Frame();
		}

		/// A finger on the screen as Unity reports a touch: down at the first point (Began), drawn to the second over that
		/// long (Moved, or Stationary in a frame where it stays), lifted there the frame after (Ended); the touch is the
		/// mouse too (position and button 0), as on a phone. What it lands on (the first collider along the UI camera's
		/// ray) gets OnPress as NGUI sends it, and when it is lifted OnPress(false), then OnClick if it didn't move.
		public void Touch(Vector3 from, Vector3 to, double seconds)
		{
			RaycastHit hit;
			GameObject pressed = UICamera.currentCamera != null && Physics.Raycast(UICamera.currentCamera.ScreenPointToRay(from), out hit) ? hit.collider.gameObject : null;
			UICamera.Notify(pressed, "OnPress", true);
			int n = Math.Max(1, (int)Math.Ceiling(seconds / UnityEngine.Time.Step - 1e-4));
			Vector3 at = from;
			for (int i = 0; i < n && !Restarting; i++)
			{
				Vector3 next = n > 1 ? Vector3.Lerp(from, to, i / (n - 1f)) : from;
				Finger(next, i == 0 ? TouchPhase.Began : next.Equals(at) ? TouchPhase.Stationary : TouchPhase.Moved, true);
				at = next;
			}
			UICamera.Notify(pressed, "OnPress", false);
			if (from.Equals(to)) UICamera.Notify(pressed, "OnClick", null);
			Finger(to, TouchPhase.Ended, false);
			Host.SetTouches();
		}

		void Finger(Vector3 at, TouchPhase phase, bool down)
		{
			Host.SetTouches(new Touch { position = at, phase = phase });
			Host.MousePosition = at;
			if (down) Host.PressKey(KeyCode.Mouse0);
			Frame();
		}

		/// A point of the touch command at the start of the text: "X Y" (pixels from the bottom left), or a PATH, where
		/// the UI camera sees the object; what follows it is left in `rest`.
		Vector3 ScreenPoint(string text, out string rest)
		{
			string[] xy = text.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			float x, y;
			if (xy.Length >= 2 && float.TryParse(xy[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
				&& float.TryParse(xy[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
			{
				rest = xy.Length > 2 ? xy[2] : "";
				return new Vector3(x, y, 0f);
			}
			for (int cut = text.Length; cut > 0; cut = text.LastIndexOf(' ', cut - 1))
			{
				GameObject go = Find(text.Substring(0, cut));
				if (go == null) continue;
				rest = text.Substring(cut).Trim();
				Vector3 p = UICamera.currentCamera.WorldToScreenPoint(go.transform.position);
				return new Vector3(p.x, p.y, 0f);
			}
			throw new InvalidOperationException("no point or active object in: " + text);
		}

		// ---- the user's eyes ----

		/// The active objects under the path (all when empty), one a line, indented, with label text, input value and toggle state.
		public string Show(string path = null)
		{
			StringBuilder sb = new StringBuilder();
			if (string.IsNullOrEmpty(path))
			{
				foreach (GameObject r in Host.Roots()) Describe(r.transform, 0, sb);
				foreach (string b in Host.GuiButtons()) sb.Append("[gui \"").Append(b).Append("\"]\n");
			}
			else
				Describe(Need(path).transform, 0, sb);
			return sb.ToString();
		}

		static void Describe(Transform t, int depth, StringBuilder sb)
		{
			if (!t.gameObject.activeInHierarchy) return;
			sb.Append(' ', depth * 2).Append(t.name);
			UISprite sprite = Own<UISprite>(t.gameObject);
			if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) sb.Append(" [sprite \"").Append(sprite.spriteName).Append("\"]");
			UILabel label = Own<UILabel>(t.gameObject);
			if (label != null) sb.Append(" [label \"").Append(label.text).Append("\"]");
			UIInput input = Own<UIInput>(t.gameObject);
			if (input != null) sb.Append(" [input \"").Append(input.value).Append("\"]");
			UIToggle toggle = Own<UIToggle>(t.gameObject);
			if (toggle != null) sb.Append(toggle.value ? " [toggle on]" : " [toggle off]");
			sb.Append('\n');
			for (int i = 0; i < t.childCount; i++) Describe(t.GetChild(i), depth + 1, sb);
		}

		// Components are read without GetComponent, which would add a missing one on a placeholder.
		static T Own<T>(GameObject go) where T : Component
		{
			foreach (T c in go.GetComponents<T>()) return c;
			return null;
		}

		static IEnumerable<Transform> Below(Transform t)
		{
			if (!t.gameObject.activeInHierarchy) yield break;
			yield return t;
			for (int i = 0; i < t.childCount; i++)
				foreach (Transform x in Below(t.GetChild(i))) yield return x;
		}

		GameObject Need(string path)
		{
			GameObject go = Find(path);
			if (go == null) throw new InvalidOperationException("no active object " + path);
			return go;
		}

		/// An active object by its full path from a root ("UI Root/Camera/UIAnchor/..."), else the first active
		/// object whose path ends with the given one. Children are walked, not looked up with Find, which would
		/// create a missing child of a placeholder.
		GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject r in Host.Roots())
			{
				GameObject hit = Walk(r.transform, parts, 0);
				if (hit != null) return hit;
			}
			foreach (GameObject r in Host.Roots())
				foreach (Transform t in Below(r.transform))
				{
					GameObject hit = Walk(t, parts, 0);
					if (hit != null) return hit;
				}
			return null;
		}

		static GameObject Walk(Transform t, string[] parts, int i)
		{
			if (!t.gameObject.activeInHierarchy || !Named(t, parts[i])) return null;
			if (i == parts.Length - 1) return t.gameObject;
			for (int c = 0; c < t.childCount; c++)
			{
				GameObject hit = Walk(t.GetChild(c), parts, i + 1);
				if (hit != null) return hit;
			}
			return null;
		}

		/// A path part is a name, or "name#N": the Nth (from 0) of the children of that name.
		static bool Named(Transform t, string part)
		{
			int hash = part.LastIndexOf('#'), n;
			if (hash < 0 || !int.TryParse(part.Substring(hash + 1), out n)) return t.name == part;
			if (t.name != part.Substring(0, hash) || t.parent == null) return false;
			for (int c = 0, k = 0; c < t.parent.childCount; c++)
			{
				if (t.parent.GetChild(c) == t) return k == n;
				if (t.parent.GetChild(c).name == t.name) k++;
			}
			return false;
		}

		// ---- typed commands ----

		/// Carries out one typed command; returns what it prints (may be empty). "quit" returns null.
		public string Command(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) return "";
			int sp = line.IndexOf(' ');
			string verb = sp < 0 ? line : line.Substring(0, sp);
			string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			switch (verb)
			{
				case "click": Click(rest); return "";
				case "type":
				{
					// PATH TEXT: the path is the longest prefix that names an active object (paths may hold spaces).
					for (int cut = rest.Length; cut > 0; cut = rest.LastIndexOf(' ', cut - 1))
						if (Find(rest.Substring(0, cut)) != null)
						{
							Type(rest.Substring(0, cut), cut < rest.Length ? rest.Substring(cut + 1) : "");
							return "";
						}
					throw new InvalidOperationException("no active object in: " + rest);
				}
				case "press":
				{
					// PATH SECONDS
					int cut = rest.LastIndexOf(' ');
					Press(rest.Substring(0, cut), double.Parse(rest.Substring(cut + 1), System.Globalization.CultureInfo.InvariantCulture));
					return "";
				}
				case "gui": Gui(rest.Trim('"')); return "";
				case "key": Key(rest); return "";
				case "hold":
				{
					// CODE SECONDS
					int cut = rest.LastIndexOf(' ');
					Hold(rest.Substring(0, cut), double.Parse(rest.Substring(cut + 1), System.Globalization.CultureInfo.InvariantCulture));
					return "";
				}
				case "point":
				{
					// X Y
					string[] xy = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					Point(float.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture));
					return "";
				}
				case "touch":
				{
					// X Y [X2 Y2] SECONDS, a PATH in place of a point
					int cut = rest.LastIndexOf(' ');
					string more;
					Vector3 from = ScreenPoint(rest.Substring(0, cut), out more);
					Touch(from, more.Length > 0 ? ScreenPoint(more, out more) : from, double.Parse(rest.Substring(cut + 1), System.Globalization.CultureInfo.InvariantCulture));
					return "";
				}
				case "show": return Show(rest);
				case "wait": Wait(double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); return "";
				case "notice":
				{
					// TEXT: the broadcast server's operator sends a notice to everyone logged in (the server stand-in of --server).
					if (server == null) throw new InvalidOperationException("notice needs --server");
					global::Server.Notices.Push(server.Hall, rest);
					return "";
				}
				case "quit": return null;
				default: throw new InvalidOperationException("commands: click PATH, press PATH SECONDS, type PATH TEXT, gui TEXT, key CODE, hold CODE SECONDS, point X Y, touch X Y [X2 Y2] SECONDS, notice TEXT, show [PATH], wait SECONDS, quit");
			}
		}

		/// Quits the program as the player does: OnApplicationQuit, then every object goes; the server stand-in stops.
		public void Dispose()
		{
			Host.Restart -= OnRestart;
			Host.Reset();
			if (server != null) server.Dispose();
			server = null;
		}
	}
}
