// Stand-in for Unity: the player loop (life cycle, coroutines, Invoke, Destroy, messages, activation, scene switch).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal enum Phase { Idle, Start, Fixed, Update, Late, EndOfFrame }

	internal static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static Phase phase = Phase.Idle;
		internal static string pendingScene;
		internal static bool pendingAdditive;
		internal static AsyncOperation pendingSceneOp;

		class InvokeEntry { public MonoBehaviour mb; public string name; public float due, rate; }

		// ---- messages by reflection, cached per type ----
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		// The most derived method of that name, private ones too; messages (SendMessage) may take one argument,
		// life-cycle calls and Invoke take none.
		internal static MethodInfo FindMethod(Type type, string name, bool message = false)
		{
			Dictionary<string, MethodInfo> map;
			if (!methodCache.TryGetValue(type, out map)) methodCache[type] = map = new Dictionary<string, MethodInfo>();
			string key = message ? name + "/1" : name;
			MethodInfo found;
			if (map.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = m.GetParameters().Length;
					if (m.Name != name || m.IsGenericMethodDefinition || n > (message ? 1 : 0)) continue;
					if (found == null || n < found.GetParameters().Length) found = m;
				}
				if (found != null) break;
			}
			map[key] = found;
			return found;
		}
		static object Call(object target, MethodInfo m, object arg, bool hasArg)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new object[] { hasArg || arg != null ? arg : (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) };
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}
		internal static object CallByName(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, true);
			return m == null ? null : Call(mb, m, arg, hasArg);
		}
		internal static void Send(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return;
			object r = Call(mb, m, null, false);
			// Any life-cycle message that returns an IEnumerator becomes a coroutine here,
			// including Update, FixedUpdate and LateUpdate sent through Each, unlike Unity, which
			// reports an error when Update is written as a coroutine.
			if (r is IEnumerator e && Object.Alive(mb) && mb.gameObject.activeInHierarchy) StartCoroutine(mb, e, null);
		}
		internal static bool Message(GameObject go, string name, object value)
		{
			if (!Object.Alive(go) || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				MethodInfo m = FindMethod(mb.GetType(), name, true);
				if (m == null) continue;
				any = true;
				object r = Call(mb, m, value, value != null);
				if (r is IEnumerator e && go.activeInHierarchy) StartCoroutine(mb, e, null);
			}
			return any;
		}

		// ---- objects ----
		internal static void AddRoot(GameObject go) { roots.Add(go); }
		internal static int RootIndex(Transform t) { return roots.IndexOf(t.gameObject); }
		internal static void SetRootIndex(Transform t, int index)
		{
			roots.Remove(t.gameObject);
			roots.Insert(Math.Clamp(index, 0, roots.Count), t.gameObject);
		}
		internal static List<GameObject> AllGameObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject r in roots.ToArray()) foreach (Transform t in r.transform.AllBelow()) list.Add(t.gameObject);
			return list;
		}
		internal static List<Object> FindObjects(Type type, bool activeOnly)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject g in AllGameObjects())
			{
				if (g.destroyed || (activeOnly && !g.activeInHierarchy)) continue;
				if (type.IsInstanceOfType(g)) list.Add(g);
				foreach (Component c in g.components) if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			return list;
		}
		internal static GameObject FindGameObject(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (name.IndexOf('/') >= 0)
			{
				string path = name.TrimStart('/');
				int cut = path.IndexOf('/');
				string first = cut < 0 ? path : path.Substring(0, cut);
				foreach (GameObject r in roots.ToArray())
				{
					if (r.destroyed || r.name != first || !r.activeInHierarchy) continue;
					if (cut < 0) return r;
					Transform t = r.transform.Find(path.Substring(cut + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				if (name.StartsWith("/")) return null;
				foreach (GameObject g in AllGameObjects())
				{
					if (g.destroyed || g.name != first || !g.activeInHierarchy || g.transform.parentT == null) continue;
					if (cut < 0) return g;
					Transform t = g.transform.Find(path.Substring(cut + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject g in AllGameObjects()) if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (!Object.Alive(go)) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			if (type == typeof(Transform)) return go.transform;
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
			{
				Debug.LogError("AddComponent asking for invalid type " + type.FullName);
				return null;
			}
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (go.Own(rc.type) == null)
				{
					Type t = Placeholders.Concrete(rc.type);
					if (t != null) AddComponent(go, t);
				}
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(go, c);
			if (Placeholders.Covers(go)) Placeholders.FillFields(c);
			if (c is MonoBehaviour mb && go.activeInHierarchy) Activate(mb);
			return c;
		}
		internal static void Attach(GameObject go, Component c)
		{
			c.Attach(go);
			go.components.Add(c);
			if (c is MonoBehaviour mb) behaviours.Add(mb);
		}
		// Awake then OnEnable, as Unity does when a script meets an active object.
		static void Activate(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
				if (!Object.Alive(mb) || !mb.gameObject.activeInHierarchy) return;
			}
			if (mb.enabledFlag)
			{
				Send(mb, "OnEnable");
				QueueStart(mb);
			}
		}
		static void QueueStart(MonoBehaviour mb)
		{
			if (mb.started || mb.startQueued) return;
			mb.startQueued = true;
			startQueue.Add(mb);
		}
		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.enabledFlag == value) return;
			b.enabledFlag = value;
			if (!(b is MonoBehaviour mb) || !Object.Alive(mb) || !mb.gameObject.activeInHierarchy || !mb.awoken) return;
			if (value) { Send(mb, "OnEnable"); QueueStart(mb); }
			else Send(mb, "OnDisable");
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (!Object.Alive(go) || go.activeSelfFlag == value) return;
			List<GameObject> below = Below(go);
			bool[] was = below.ConvertAll(g => g.activeInHierarchy).ToArray();
			go.activeSelfFlag = value;
			Transition(below, was);
		}
		internal static void Reparent(Transform t, Transform p)
		{
			GameObject go = t.gameObject;
			List<GameObject> below = Below(go);
			bool[] was = below.ConvertAll(g => g.activeInHierarchy).ToArray();
			if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(go);
			t.parentT = p;
			if (p != null) p.children.Add(t); else roots.Add(go);
			Transition(below, was);
		}
		static List<GameObject> Below(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (Transform x in go.transform.AllBelow()) list.Add(x.gameObject);
			return list;
		}
		static void Transition(List<GameObject> objs, bool[] was)
		{
			for (int i = 0; i < objs.Count; i++)
			{
				GameObject g = objs[i];
				if (g.destroyed) continue;
				bool now = g.activeInHierarchy;
				if (now == was[i]) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
					if (now)
					{
						if (!g.activeInHierarchy) break;
						Activate(mb);
					}
					else
					{
						if (mb.awoken && mb.enabledFlag) Send(mb, "OnDisable");
						StopCoroutines(mb, co => true);
					}
				}
			}
		}
		// Build (clone, bundle) with the object held inactive, then wake it as Unity does.
		internal static void WakeTree(GameObject root)
		{
			if (!root.activeInHierarchy) return;
			foreach (GameObject g in Below(root))
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
					if (!g.activeInHierarchy) break;
					Activate(mb);
				}
			}
		}

		internal static void ScheduleDestroy(Object o, float t)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + Math.Max(0f, t)));
		}
		internal static void DestroyNow(Object o)
		{
			if (!Object.Alive(o)) return;
			if (o is GameObject go) DestroyGameObject(go);
			else if (o is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb) Shutdown(mb, c.gameObject.activeInHierarchy);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}
		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> below = Below(go);
			foreach (GameObject g in below)
			{
				bool active = g.activeInHierarchy;
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed) Shutdown(mb, active);
			}
			Transform t = go.transform;
			if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(go);
			foreach (GameObject g in below)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
		}
		static void Shutdown(MonoBehaviour mb, bool active)
		{
			if (mb.awoken && active && mb.enabledFlag) Send(mb, "OnDisable");
			if (mb.awoken) Send(mb, "OnDestroy");
			StopCoroutines(mb, c => true);
			CancelInvoke(mb, null);
			mb.destroyed = true;
			behaviours.Remove(mb);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!Object.Alive(mb) || mb.go == null || !mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + (Object.Alive(mb) ? mb.name : "") + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb, root = routine, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == (object)mb && !co.done && which(co)) Finish(co);
		}
		static void Finish(Coroutine co)
		{
			co.done = true;
			coroutines.Remove(co);
		}
		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				if (!Object.Alive(co.owner) || co.owner.go == null || !co.owner.gameObject.activeInHierarchy) { Finish(co); return; }
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Finish(co); return; }
				if (co.done) return;
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { Finish(co); ResumeWaiters(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = y;
				int f = Time.frameCount;
				if (y is WaitForEndOfFrame) co.readyFrame = phase == Phase.Idle || phase == Phase.EndOfFrame ? f + 1 : f;
				else if (y is WaitForFixedUpdate) co.readyFrame = phase == Phase.Idle || phase >= Phase.Fixed ? f + 1 : f;
				else co.readyFrame = f + 1;
				if (y is WaitForSeconds ws) co.until = Time.time + ws.seconds;
				return;
			}
		}
		// A coroutine waiting on one that just ran to its end goes on in the same frame, as in Unity.
		static void ResumeWaiters(Coroutine finished)
		{
			if (phase == Phase.Idle) return;
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.wait == finished && Time.frameCount >= co.readyFrame) Advance(co);
		}
		static bool Ready(Coroutine co, Phase p)
		{
			if (Time.frameCount < co.readyFrame) return false;
			object y = co.wait;
			if (y is WaitForEndOfFrame) return p == Phase.EndOfFrame;
			if (y is WaitForFixedUpdate) return p == Phase.Fixed;
			if (p != Phase.Update) return false;
			if (y is WaitForSeconds) return Time.time >= co.until - 1e-5f;
			if (y is Coroutine other) return other.done;
			if (y is WWW w) return w.isDone;
			if (y is AsyncOperation op) return op.isDone;
			return true;
		}
		static void RunCoroutines(Phase p)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && Ready(co, p)) Advance(co);
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
		{
			invokes.Add(new InvokeEntry { mb = mb, name = name, due = Time.time + time, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			invokes.RemoveAll(e => e.mb == (object)mb && (name == null || e.name == name));
		}
		internal static bool IsInvoking(MonoBehaviour mb, string name)
		{
			return invokes.Exists(e => e.mb == (object)mb && (name == null || e.name == name));
		}
		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e) || e.due > Time.time + 1e-5f) continue;
				if (!Object.Alive(e.mb)) { invokes.Remove(e); continue; }
				if (e.rate > 0f) e.due += e.rate; else invokes.Remove(e);
				MethodInfo m = FindMethod(e.mb.GetType(), e.name);
				if (m == null) { Debug.LogError("Trying to Invoke method: " + e.mb.GetType().Name + "." + e.name + " couldn't be called."); continue; }
				Call(e.mb, m, null, false);
			}
		}

		// ---- one frame ----
		static void Each(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.started && mb.isActiveAndEnabled && FindMethod(mb.GetType(), message) != null) Send(mb, message);
		}
		static void RunStarts()
		{
			for (int guard = 0; startQueue.Count > 0 && guard < 100; guard++)
			{
				MonoBehaviour[] batch = startQueue.ToArray();
				startQueue.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					mb.startQueued = false;
					if (mb.destroyed || mb.started || !mb.isActiveAndEnabled) continue;
					mb.started = true;
					Send(mb, "Start");
				}
			}
		}
		internal static void Step()
		{
			Input.BeginFrame();
			Time.Advance();
			phase = Phase.Start;
			RunStarts();
			phase = Phase.Fixed;
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				Time.inFixed = true;
				Time.fixedTime += Time.fixedDeltaTime;
				Each("FixedUpdate");
				// This trigger pass only sends OnTriggerEnter, unlike Unity, which also sends
				// OnTriggerStay and OnTriggerExit.
				Triggers.Step();
				Time.inFixed = false;
				RunCoroutines(Phase.Fixed);
			}
			phase = Phase.Update;
			RunStarts();
			Each("Update");
			RunInvokes();
			RunCoroutines(Phase.Update);
			phase = Phase.Late;
			RunStarts();
			Each("LateUpdate");
			// OnGUI runs once a frame here, under a single Repaint event, unlike Unity, which
			// calls it several times a frame, once for layout, once for repaint and once for each
			// input event.
			GUI.Pass(() => Each("OnGUI"));
			phase = Phase.EndOfFrame;
			RunCoroutines(Phase.EndOfFrame);
			RunDestroys();
			RunSceneLoad();
			phase = Phase.Idle;
		}
		static void RunDestroys()
		{
			for (int guard = 0; guard < 10; guard++)
			{
				List<KeyValuePair<Object, float>> due = destroyQueue.FindAll(p => p.Value <= Time.time + 1e-5f);
				if (due.Count == 0) return;
				destroyQueue.RemoveAll(p => p.Value <= Time.time + 1e-5f);
				foreach (var p in due) DestroyNow(p.Key);
			}
		}
		static void RunSceneLoad()
		{
			string scene = pendingScene;
			if (scene == null) return;
			bool additive = pendingAdditive;
			AsyncOperation op = pendingSceneOp;
			pendingScene = null; pendingSceneOp = null;
			Action build;
			// A scene here is a builder in Host.Scenes that runs in place, not a scene file. A
			// scene listed there but not in Host.SceneOrder gets a loadedIndex of -1 from IndexOf,
			// unlike Unity, where a loaded scene always has a build index.
			if (!Host.Scenes.TryGetValue(scene, out build))
			{
				Debug.LogError("Level '" + scene + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (!additive)
				foreach (GameObject r in roots.ToArray())
					if (!r.dontDestroyOnLoad) DestroyNow(r);
			try { build(); } catch (Exception e) { Debug.LogException(e); }
			if (!additive) { Application.loadedName = scene; Application.loadedIndex = Host.SceneOrder.IndexOf(scene); }
			if (op != null) op.Complete();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.awoken && FindMethod(mb.GetType(), "OnLevelWasLoaded", true) != null)
					Call(mb, FindMethod(mb.GetType(), "OnLevelWasLoaded", true), Application.loadedIndex, true);
		}

		internal static void ResetAll()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.awoken) Send(mb, "OnApplicationQuit");
			foreach (GameObject r in roots.ToArray()) DestroyNow(r);
			roots.Clear(); behaviours.Clear(); startQueue.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			pendingScene = null; pendingSceneOp = null; pendingAdditive = false;
			phase = Phase.Idle;
		}
	}
}
