// Stand-in for Unity: PlayerPrefs kept in a file under Application.persistentDataPath (loaded lazily, saved on each change).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static readonly object gate = new object();

		internal static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		internal static void Drop() { lock (gate) prefs = null; }

		static Dictionary<string, object> Prefs()
		{
			if (prefs != null) return prefs;
			prefs = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return prefs;
			foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Uri.UnescapeDataString(p[1]), val = Uri.UnescapeDataString(p[2]);
				if (p[0] == "i") prefs[key] = int.Parse(val, CultureInfo.InvariantCulture);
				else if (p[0] == "f") prefs[key] = float.Parse(val, CultureInfo.InvariantCulture);
				else prefs[key] = val;
			}
			return prefs;
		}
		static void Write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Prefs())
			{
				string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string val = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(kind).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(val)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
		}
		static void Set(string key, object value) { lock (gate) { Prefs()[key] = value; Write(); } }
		static T Get<T>(string key, T defaultValue)
		{
			lock (gate)
			{
				object v;
				return Prefs().TryGetValue(key, out v) && v is T t ? t : defaultValue;
			}
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static bool HasKey(string key) { lock (gate) return Prefs().ContainsKey(key); }
		public static void DeleteKey(string key) { lock (gate) { if (Prefs().Remove(key)) Write(); } }
		public static void DeleteAll() { lock (gate) { Prefs().Clear(); Write(); } }
		/// <summary>
		/// Every setter has already written the file, so this only writes the same content again.
		/// Unity writes to disk only on Save or on quit.
		/// </summary>
		public static void Save() { lock (gate) Write(); }
	}
}
