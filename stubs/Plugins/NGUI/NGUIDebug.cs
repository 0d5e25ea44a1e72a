// Replaces NGUI's NGUIDebug: its on-screen log goes to the Unity log.
using UnityEngine;

public static class NGUIDebug
{
	public static void Log (params object[] objs)
	{
		string text = "";
		for (int i = 0; i < objs.Length; ++i) text += (i == 0 ? "" : ", ") + objs[i];
		Debug.Log(text);
	}
}
