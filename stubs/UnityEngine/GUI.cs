// Stand-in for Unity: the immediate-mode GUI and Event (the player draws nothing, so no GUI event is ever current).
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
	}

	public sealed class Event
	{
		public static Event current { get { return null; } }
		public EventType type { get; set; }
		public KeyCode keyCode { get; set; }
		public int clickCount { get; set; }
		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp; } }
	}

	public enum EventType { MouseDown = 0, MouseUp = 1, KeyDown = 4, KeyUp = 5 }
}
