// Stand-in for Unity: GameObject (active state, components, Find, SendMessage/BroadcastMessage).
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool placeholder;
		internal bool empty; // a bundle says the prefab gives it no children but those it describes
		internal bool asset;
		internal int fillDepth;
		readonly Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, null) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			tr = new Transform();
			tr.Attach(this);
			this.components.Add(tr);
			Engine.AddRoot(this);
			if (components != null) foreach (Type t in components) Engine.AddComponent(this, t);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is kept as the layer in this stub, while Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is kept as the tag in this stub, whereas Unity throws for a tag that is not
		/// defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get
			{
				Transform t = tr;
				for (; ; t = t.parentT)
				{
					if (!t.gameObject.activeSelfFlag) return false;
					if (t.parentT == null) break;
				}
				return !destroyed && !t.gameObject.asset;
			}
		}
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		/// OnEnable/OnDisable (and Awake on first activation) run below, as in Unity.
		public void SetActive(bool value) { Engine.SetActive(this, value); }

		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public ParticleSystem particleSystem { get { return (ParticleSystem)GetComponent(typeof(ParticleSystem)); } }

		/// Awake and OnEnable run at once when the object is active.
		public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }

		/// On a placeholder a missing concrete component is added.
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			Component c = Own(type);
			// Where Unity would give null, this stub adds the concrete type (a BoxCollider for
			// Collider), or gives null when Concrete finds none.
			if (c == null && Placeholders.Covers(this)) return Placeholders.AddMissing(this, type);
			return c;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			if (Placeholders.Covers(this))
			{
				Type t = Placeholders.FindType(type);
				if (t != null) return Placeholders.AddMissing(this, t);
			}
			return null;
		}
		internal Component Own(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		internal List<Component> ListComponents(Type type) { return components.FindAll(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return ListComponents(typeof(T)).ConvertAll(c => (T)(object)c).ToArray(); }

		/// Active objects only; on a placeholder a missing component is added to the object itself.
		public T GetComponentInChildren<T>()
		{
			foreach (Transform t in tr.AllBelow())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				Component c = t.gameObject.Own(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return Placeholders.Covers(this) ? (T)(object)Placeholders.AddMissing(this, typeof(T)) : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return ComponentsInChildren(typeof(T), includeInactive).ConvertAll(c => (T)(object)c).ToArray(); }
		internal List<Component> ComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			foreach (Transform t in tr.AllBelow())
				if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.ListComponents(type));
			return list;
		}
		public T GetComponentInParent<T>()
		{
			// This walk does not check whether objects are active, while Unity's
			// GetComponentInParent skips inactive objects unless asked to include them.
			for (Transform t = tr; t != null; t = t.parentT)
			{
				Component c = t.gameObject.Own(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}

		/// Calls the method of that name on every script of the object (private ones too), as Unity does.
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Message(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool any = false;
			foreach (Transform t in new List<Transform>(tr.AllBelow())) if (t.gameObject.activeInHierarchy) any |= Engine.Message(t.gameObject, methodName, parameter);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		/// An active object by name, or by path "a/b" ("/a/b" from a root); a path below a placeholder is made.
		public static GameObject Find(string name) { return Engine.FindGameObject(name); }
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
