// Stand-in for Unity: Instantiate, cloning a hierarchy with its components and their serialized field values;
// references to objects inside the cloned hierarchy are remapped to the clones, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine.StandIn
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				Object copy = (Object)CopyAsset(original);
				copy.NewId();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = Build(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			Transform rt = root.transform, st = srcGo.transform;
			rt.localScale = st.localScale;
			if (parent != null) rt.SetParent(parent, false);
			if (position.HasValue) { rt.position = position.Value; rt.rotation = rotation.Value; }
			else if (parent == null) { rt.position = st.position; rt.rotation = st.rotation; }
			foreach (KeyValuePair<object, object> kv in map)
				if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
			root.activeSelfFlag = srcGo.activeSelfFlag;
			Engine.WakeTree(root);
			return (Object)map[original];
		}

		static GameObject Build(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.activeSelfFlag = false;
			map[src] = go; map[src.transform] = go.transform;
			go.layer = src.layer; go.tag = src.tag; go.placeholder = src.placeholder; go.empty = src.empty; go.fillDepth = src.fillDepth;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag;
				Engine.Attach(go, n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
			{
				if (child.destroyed) continue;
				GameObject cg = Build(child.gameObject, map);
				Engine.roots.Remove(cg);
				cg.transform.parentT = go.transform;
				go.transform.children.Add(cg.transform);
				cg.activeSelfFlag = child.gameObject.activeSelfFlag;
			}
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			// Engine components keep their whole state; script fields follow Unity's serialization rules.
			for (Type t = src.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool engine = Placeholders.IsEngine(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (engine) { if (!f.IsInitOnly) f.SetValue(dst, Remap(f.GetValue(src), map)); continue; }
					if (!Placeholders.IsSerialized(f) || !Serializable(f.FieldType)) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, 0));
				}
			}
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			object m;
			return v is Object && map.TryGetValue(v, out m) ? m : v;
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (Placeholders.IsEngine(t)) return true;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			return t.IsSerializable;
		}

		static object CopyValue(object v, Type type, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object) return Remap(v, map);
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || (Placeholders.IsEngine(t) && !t.IsArray)) return v;
			if (depth > 7) return null;
			if (t.IsArray)
			{
				Array a = (Array)v, r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map, depth + 1), i);
				return r;
			}
			if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList r = (IList)Activator.CreateInstance(t);
				Type et = t.GetGenericArguments()[0];
				foreach (object e in list) r.Add(CopyValue(e, et, map, depth + 1));
				return r;
			}
			if (!Serializable(t)) return null;
			object copy = t.IsValueType ? v : (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t));
			for (Type bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
				foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Placeholders.IsSerialized(f) || !Serializable(f.FieldType)) continue;
					f.SetValue(copy, CopyValue(f.GetValue(v), f.FieldType, map, depth + 1));
				}
			return copy;
		}

		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		/// <summary>
		/// Objects that are neither GameObjects nor components get a shallow memberwise copy here,
		/// so a texture's byte array stays shared with the original; Unity's Instantiate gives the
		/// copy its own pixel data.
		/// </summary>
		static object CopyAsset(Object o) { return memberwise.Invoke(o, null); }
	}
}
