// Stand-in for Unity: Time on a fixed frame step (1/30 s) so runs repeat; Input driven by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public const float Step = 1f / 30f;
		static float scaledTime, unscaled, scale = 1f, fixedStep = 0.02f;
		static int frames;
		internal static bool inFixed;
		internal static float fixedTime;

		internal static void Advance()
		{
			frames++;
			unscaled += Step;
			scaledTime += Step * scale;
		}
		internal static void Reset() { scaledTime = unscaled = fixedTime = 0f; frames = 0; scale = 1f; fixedStep = 0.02f; inFixed = false; }

		public static float deltaTime { get { return inFixed ? fixedStep : Step * scale; } }
		public static float time { get { return scaledTime; } }
		public static float realtimeSinceStartup { get { return unscaled; } }
		public static int frameCount { get { return frames; } }
		public static float fixedDeltaTime { get { return fixedStep; } set { fixedStep = value > 0.0001f ? value : 0.0001f; } }
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// Keys (and mouse buttons as KeyCode.Mouse0..) pressed by the host are down for one frame, up the next.
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static Vector3 mouse;
		static readonly object gate = new object();

		internal static void Press(KeyCode k) { lock (gate) pending.Add(k); }
		internal static void BeginFrame()
		{
			lock (gate)
			{
				up.Clear(); up.UnionWith(held);
				down.Clear(); down.UnionWith(pending); down.ExceptWith(up); // a key pressed again the next frame is held, not down anew
				held.Clear(); held.UnionWith(pending);
				up.ExceptWith(held);
				pending.Clear();
			}
		}
		internal static void Reset() { lock (gate) { held.Clear(); down.Clear(); up.Clear(); pending.Clear(); touches.Clear(); mouse = Vector3.zero; } }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKeyDown(string name)
		{
			// Only "enter", "return", "escape" and single lowercase letters are mapped; any other
			// name gives false. Unity throws for an unknown key name.
			KeyCode k = name == "enter" ? KeyCode.KeypadEnter : name == "return" ? KeyCode.Return : name == "escape" ? KeyCode.Escape
				: name != null && name.Length == 1 && name[0] >= 'a' && name[0] <= 'z' ? (KeyCode)name[0] : KeyCode.None;
			return k != KeyCode.None && GetKeyDown(k);
		}
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		/// <summary>
		/// Only "Fire1", read as the left mouse button, is known; other names give false. Unity
		/// throws for a button that is not set up.
		/// </summary>
		public static bool GetButtonDown(string name) { return name == "Fire1" && GetMouseButtonDown(0); }
		public static bool GetButtonUp(string name) { return name == "Fire1" && GetMouseButtonUp(0); }
		/// <summary>
		/// Always 0 whatever is pressed. Unity returns the value of the named input axis.
		/// </summary>
		public static float GetAxis(string axisName) { return 0f; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}
}
