// Stand-in for a new process of the player: a second start in one process sets the game's static fields back to their first values.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Player
{
	static class Statics
	{
		/// Every static field of the assembly's types (and of the generic types they derive from, such as
		/// TSingleton<UIManager>) goes back to its default, then the type's static initializer runs again.
		/// Read-only fields keep their value.
		internal static void Restart(Assembly game)
		{
			List<Type> types = new List<Type>();
			HashSet<Type> seen = new HashSet<Type>();
			Type[] all;
			try { all = game.GetTypes(); } catch (ReflectionTypeLoadException e) { all = Array.FindAll(e.Types, t => t != null); }
			foreach (Type t in all)
				for (Type b = t; b != null && b.Assembly == game; b = b.BaseType)
					if (!b.ContainsGenericParameters && seen.Add(b)) types.Add(b);
			foreach (Type t in types)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsLiteral)
						f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				try { t.TypeInitializer?.Invoke(null, null); }
				catch (Exception e) { UnityEngine.Debug.LogWarning("restart of " + t.FullName + ": " + (e.InnerException ?? e).Message); }
			}
		}
	}
}
