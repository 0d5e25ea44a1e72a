// Replaces the vp_Timer asset (UFPS): delayed and repeating callbacks on the frame clock, cancellable through a Handle.
using System.Collections.Generic;
using UnityEngine;

public class vp_Timer : MonoBehaviour
{
	public delegate void Callback();
	public delegate void ArgCallback(object args);

	/// <summary>Names one running timer; scheduling again through the same handle replaces it.</summary>
	public class Handle
	{
		internal Event ev;

		public void Cancel()
		{
			if (ev == null)
				return;
			ev.dead = true;
			ev = null;
		}
	}

	internal class Event
	{
		public float due, interval;
		public int left;		// fires left; 0 or less repeats until cancelled
		public Callback callback;
		public ArgCallback argCallback;
		public object args;
		public Handle handle;
		public bool dead;
	}

	static vp_Timer runner;		// the hidden object that drives every timer; its timers go with it
	readonly List<Event> events = new List<Event>();

	public static void In(float delay, Callback callback, Handle timerHandle = null)
	{
		Schedule(new Event { interval = delay, left = 1, callback = callback }, timerHandle);
	}

	public static void In(float delay, Callback callback, int iterations, Handle timerHandle = null)
	{
		Schedule(new Event { interval = delay, left = iterations, callback = callback }, timerHandle);
	}

	public static void In(float delay, ArgCallback callback, object arguments, Handle timerHandle = null)
	{
		Schedule(new Event { interval = delay, left = 1, argCallback = callback, args = arguments }, timerHandle);
	}

	static void Schedule(Event e, Handle handle)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("vp_Timer");
			go.hideFlags = HideFlags.HideInHierarchy;
			DontDestroyOnLoad(go);
			runner = go.AddComponent<vp_Timer>();
		}
		if (handle != null)
		{
			handle.Cancel();
			handle.ev = e;
			e.handle = handle;
		}
		e.due = Time.time + e.interval;
		runner.events.Add(e);
	}

	void Update()
	{
		events.RemoveAll(e => e.dead);
		int count = events.Count;	// timers scheduled by a callback wait for the next frame
		for (int i = 0; i < count; i++)
		{
			Event e = events[i];
			if (e.dead || Time.time < e.due)
				continue;
			if (e.left == 1)
			{
				e.dead = true;
				if (e.handle != null && e.handle.ev == e)
					e.handle.ev = null;
			}
			else
			{
				if (e.left > 1)
					e.left--;
				e.due += e.interval;
			}
			if (e.callback != null)
				e.callback();
			else if (e.argCallback != null)
				e.argCallback(e.args);
		}
	}
}
