// Stand-in for Unity: Application, Screen, SystemInfo, Handheld, SleepTimeout (values set by the host).
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class Application
	{
		internal static string loadedName = "";
		internal static int loadedIndex;

		public static string dataPath { get { return Host.dataPath; } }
		public static string streamingAssetsPath { get { return Host.streamingAssetsPath; } }
		public static string persistentDataPath { get { return Host.persistentDataPath; } }
		public static RuntimePlatform platform { get { return Host.Platform; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static string version { get { return Host.Version; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		/// Recorded: Host.QuitRequested and the Host.Quit event.
		public static void Quit() { Host.RaiseQuit(); }
		/// Recorded in Host.OpenedUrls.
		public static void OpenURL(string url) { lock (Host.OpenedUrls) Host.OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }

		public static string loadedLevelName { get { return loadedName; } }
		static AsyncOperation Load(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.pendingScene = name; Engine.pendingAdditive = additive; Engine.pendingSceneOp = op;
			return op;
		}
		/// The scene switch (Host.Scenes) happens at the end of the frame.
		public static void LoadLevel(string name) { Load(name, false); }
		public static void LoadLevel(int index) { Load(index >= 0 && index < Host.SceneOrder.Count ? Host.SceneOrder[index] : "#" + index, false); }
		public static AsyncOperation LoadLevelAsync(string name) { return Load(name, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Load(name, true); }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen
	{
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
		public static Resolution currentResolution { get { return new Resolution { width = Host.ScreenWidth, height = Host.ScreenHeight }; } }
		public static int sleepTimeout { get; set; } = -2;
		/// <summary>
		/// The fullscreen argument is ignored, while Unity also switches fullscreen mode.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Host.ScreenWidth = width; Host.ScreenHeight = height; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Handheld
	{
		/// Counted in Host.Vibrations.
		public static void Vibrate() { Host.Vibrations++; }
	}

	public static class SystemInfo
	{
		static string id;
		/// Stable per machine: a hash of the machine name and /etc/machine-id.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (id != null) return id;
				string seed = Environment.MachineName;
				try { if (File.Exists("/etc/machine-id")) seed += File.ReadAllText("/etc/machine-id").Trim(); } catch (IOException) { }
				byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(seed));
				return id = BitConverter.ToString(h).Replace("-", "").ToLowerInvariant();
			}
		}
		public static string deviceName { get { return Environment.MachineName; } }
		/// <summary>
		/// A fixed 2048, where Unity reports the device's memory in megabytes.
		/// </summary>
		public static int systemMemorySize { get { return 2048; } }
	}
}
