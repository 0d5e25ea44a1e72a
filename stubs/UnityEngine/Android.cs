// Stand-in for Unity: AndroidJavaClass/AndroidJavaObject as a plain device. Calls are recorded in Host.JavaCalls;
// answers come from Host.JavaAnswers ("Method arg..." then "Method"), intent extras from Host.IntentExtras.
// The activity's ReStartApk asks the host to restart the program (Host.Restart).
using System;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;
		internal AndroidJavaObject(string className) { this.className = className; }

		void Record(string method, object[] args)
		{
			lock (Host.JavaCalls) Host.JavaCalls.Add(className + "." + method + "(" + string.Join(", ", args ?? new object[0]) + ")");
		}
		T Answer<T>(string method, object[] args)
		{
			Record(method, args);
			object v;
			string key = args != null && args.Length > 0 ? method + " " + string.Join(" ", args) : method;
			if (Host.JavaAnswers.TryGetValue(key, out v) || Host.JavaAnswers.TryGetValue(method, out v))
				return v is T t ? t : (T)Convert.ChangeType(v, typeof(T));
			string extra;
			if ((method == "getStringExtra" || method == "getString") && args != null && args.Length > 0 && Host.IntentExtras.TryGetValue(Convert.ToString(args[0]), out extra))
				return (T)(object)extra;
			// An unanswered call for an object gives a new object named after the method, so
			// chained calls go on. Unity returns whatever Java returns, null included.
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(method);
			return default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			Record(methodName, args);
			if (methodName == "ReStartApk") Host.RaiseRestart();
		}
		public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
		public T Get<T>(string fieldName) { return Answer<T>(fieldName, null); }
		public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, null); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
