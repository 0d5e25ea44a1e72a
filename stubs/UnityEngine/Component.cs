// Stand-in for Unity: Component, Behaviour and MonoBehaviour (coroutines, Invoke, the Unity-era shortcuts).
using System;
using System.Collections;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal void Attach(GameObject owner) { go = owner; }

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.transform; } }
		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public Collider collider { get { return go.collider; } }
		public Renderer renderer { get { return (Renderer)go.GetComponent(typeof(Renderer)); } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Camera camera { get { return (Camera)go.GetComponent(typeof(Camera)); } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		public bool enabled { get { return enabledFlag; } set { Engine.SetEnabled(this, value); } }
		/// <summary>
		/// Internal here, so game code can't read it, unlike Unity, where
		/// Behaviour.isActiveAndEnabled is public; it is true only while the behaviour is enabled
		/// and its object is active in the hierarchy.
		/// </summary>
		internal bool isActiveAndEnabled { get { return enabledFlag && go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, startQueued;

		/// Runs at once up to the first yield, then from the player loop.
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Engine.CallByName(this, methodName, value, value != null);
			if (!(r is IEnumerator e)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Engine.StartCoroutine(this, e, methodName);
		}
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.root == routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
		/// Stops only coroutines started by that name, as in Unity.
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.methodName == methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
	}
}
