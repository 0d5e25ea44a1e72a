// Replaces NGUI's RealTime: time that ignores Time.timeScale.
using UnityEngine;

public static class RealTime
{
	public static float time { get { return Time.realtimeSinceStartup; } }

	/// <summary>The frame's time step without the time scale (0 while the game is paused with timeScale 0).</summary>
	public static float deltaTime { get { return (Time.timeScale > 0f) ? Time.deltaTime / Time.timeScale : 0f; } }
}
