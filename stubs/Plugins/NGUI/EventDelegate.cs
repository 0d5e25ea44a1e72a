// Replaces NGUI's EventDelegate: a callback kept in the lists that widgets raise (onClick, onChange, onFinished).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback ();

	// A method of a script is kept as target and name too, so copies made by Instantiate still call it (on the copied target).
	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;

	[System.NonSerialized] Callback mCallback;

	EventDelegate () { }

	public EventDelegate (Callback call)
	{
		mCallback = call;
		if (call != null && call.Target is MonoBehaviour)
		{
			mTarget = (MonoBehaviour)call.Target;
			mMethodName = call.Method.Name;
		}
	}

	public bool Execute ()
	{
		if (mCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (System.Type t = mTarget.GetType(); t != null && mCallback == null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(mMethodName, flags, null, System.Type.EmptyTypes, null);
				if (m != null && m.ReturnType == typeof(void)) mCallback = (Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, m);
			}
		}
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	/// <summary>Runs the delegates of the list in order on a copy, so a callback may change the list.</summary>
	public static void Execute (List<EventDelegate> list)
	{
		if (list == null || list.Count == 0) return;
		EventDelegate[] copy = list.ToArray();
		for (int i = 0; i < copy.Length; ++i)
			if (copy[i] != null) copy[i].Execute();
	}

	public static EventDelegate Set (List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	/// <summary>Adds the callback unless the same callback is already in the list.</summary>
	public static EventDelegate Add (List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null && list[i].mCallback == callback) return list[i];
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}
}
