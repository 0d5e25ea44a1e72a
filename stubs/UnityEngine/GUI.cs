// Stand-in for Unity: the immediate-mode GUI and Event. Nothing is drawn: one GUI pass a frame (OnGUI of the active
// behaviours) records the buttons drawn; a button the host presses by its text answers true once while it is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static readonly List<string> drawing = new List<string>();
		/// The button texts drawn in the last GUI pass.
		internal static string[] Drawn = new string[0];
		/// The text of the button pressed in the next GUI pass.
		internal static string Pressed;

		// Runs the frame's GUI pass; a press not taken by a drawn button lapses.
		internal static void Pass(Action onGui)
		{
			drawing.Clear();
			Event.current = new Event { type = EventType.Repaint };
			try { onGui(); }
			finally { Event.current = null; }
			Drawn = drawing.ToArray();
			Pressed = null;
		}

		public static bool Button(Rect position, string text)
		{
			drawing.Add(text);
			if (Pressed == null || Pressed != text) return false;
			Pressed = null;
			return true;
		}
	}

	public sealed class Event
	{
		/// The event of the GUI pass while OnGUI runs, else null.
		public static Event current { get; internal set; }
		public EventType type { get; set; }
		public KeyCode keyCode { get; set; }
		public int clickCount { get; set; }
		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp; } }
	}

	public enum EventType { MouseDown = 0, MouseUp = 1, KeyDown = 4, KeyUp = 5, Repaint = 7 }
}
