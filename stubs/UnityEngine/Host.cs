// Stand-in for Unity: the host side of the player (what the Player program and the tests drive).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.StandIn
{
	public static class Host
	{
		internal static string dataPath = Path.GetFullPath("Assets");
		internal static string streamingAssetsPath = Path.GetFullPath(Path.Combine("Assets", "StreamingAssets"));
		internal static string persistentDataPath = Path.Combine(Path.GetTempPath(), "standin-persistent");
		internal static readonly List<string> Layers = new List<string>();

		/// Unity's platform answer (default Android).
		public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;
		public static string Version { get; set; } = "1.0";
		/// The app's package name (for the Player's device answers).
		public static string BundleIdentifier { get; set; } = "com.standin.game";
		public static int ScreenWidth { get; set; } = 1280;
		public static int ScreenHeight { get; set; } = 720;
		/// Scene builders by name: Application.LoadLevel(name) runs one at the end of the frame.
		public static Dictionary<string, Action> Scenes { get; } = new Dictionary<string, Action>();
		/// Scene names by build index, for LoadLevel(int) and loadedLevel.
		public static List<string> SceneOrder { get; } = new List<string>();
		/// Intent extras the device hands the app (read through AndroidJavaObject getIntent().getStringExtra(key)).
		public static Dictionary<string, string> IntentExtras { get; } = new Dictionary<string, string>();
		/// Answers of the device's Java side by method name ("Method" or "Method arg0 arg1").
		public static Dictionary<string, object> JavaAnswers { get; } = new Dictionary<string, object>();
		/// Every Java call made: "Class.Method(arg, ...)".
		public static List<string> JavaCalls { get; } = new List<string>();
		public static List<string> OpenedUrls { get; } = new List<string>();
		public static int Vibrations { get; set; }
		/// Debug.Log* lines also go to stderr when true.
		public static bool Verbose { get; set; }
		/// The last 500 log lines, "Log: text", "Warning: text", "Error: text" or "Exception: text".
		/// Other threads may log: read it under lock (Host.LogLines).
		public static List<string> LogLines { get; } = new List<string>();
		const int LogLimit = 500;
		/// True once Application.Quit was called; Quit is raised too.
		public static bool QuitRequested { get; private set; }
		public static event Action<string> Quit;
		/// Raised when the app asks the device to restart it (the activity's ReStartApk).
		public static event Action Restart;

		public static void SetPaths(string dataPath, string streamingAssetsPath, string persistentDataPath)
		{
			Host.dataPath = dataPath;
			Host.streamingAssetsPath = streamingAssetsPath;
			Host.persistentDataPath = persistentDataPath;
			PlayerPrefs.Drop();
		}

		/// Runs exactly one frame.
		public static void Step() { Engine.Step(); }
		/// Runs frames for that much game time (at least one).
		public static void Run(float seconds)
		{
			int n = Math.Max(1, (int)Math.Ceiling(seconds / Time.Step - 1e-4));
			for (int i = 0; i < n; i++) Engine.Step();
		}

		/// A root placeholder object (scene or prefab content that is not written).
		public static GameObject Placeholder(string name) { return Placeholders.Root(name); }
		public static bool IsPlaceholder(GameObject go) { return Placeholders.Covers(go); }
		/// Root objects of the scene, in order.
		public static GameObject[] Roots() { return Engine.roots.FindAll(g => !g.destroyed).ToArray(); }

		/// Key (or KeyCode.Mouse0.. for mouse buttons) held down during the next frame.
		public static void PressKey(KeyCode key) { Input.Press(key); }
		public static Vector3 MousePosition { get { return Input.mouse; } set { Input.mouse = value; } }
		public static void SetTouches(params Touch[] touches) { Input.touches.Clear(); Input.touches.AddRange(touches); }

		/// Destroys every object and clears scenes, time, input, PlayerPrefs cache, invokes, coroutines, log and device answers.
		public static void Reset()
		{
			Engine.ResetAll();
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Drop();
			Resources.Reset();
			Random.Reset();
			Scenes.Clear(); SceneOrder.Clear(); IntentExtras.Clear(); JavaAnswers.Clear();
			lock (JavaCalls) JavaCalls.Clear();
			lock (OpenedUrls) OpenedUrls.Clear();
			Layers.Clear();
			Application.loadedName = ""; Application.loadedIndex = 0;
			Vibrations = 0; QuitRequested = false;
			lock (LogLines) LogLines.Clear();
		}

		internal static void RaiseQuit()
		{
			QuitRequested = true;
			Write("Log", "Application.Quit");
			Quit?.Invoke("Application.Quit");
		}
		internal static void RaiseRestart()
		{
			Write("Log", "ReStartApk");
			Restart?.Invoke();
		}
		/// The button texts the last GUI pass drew (OnGUI).
		public static string[] GuiButtons() { return GUI.Drawn; }
		/// The GUI button with that text answers true in the next GUI pass (if it is drawn there).
		public static void PressGuiButton(string text) { GUI.Pressed = text; }
		internal static void Write(string kind, object message)
		{
			string line = kind + ": " + (message == null ? "Null" : message.ToString());
			lock (LogLines)
			{
				LogLines.Add(line);
				if (LogLines.Count > LogLimit) LogLines.RemoveRange(0, LogLines.Count - LogLimit);
				if (Verbose) Console.Error.WriteLine(line);
			}
		}
	}
}
