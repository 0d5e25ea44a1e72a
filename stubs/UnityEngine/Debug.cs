// Stand-in for Unity: Debug logging (kept in Host.LogLines; printed to stderr when Host.Verbose).
using System;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Host.Write("Log", message); }
		/// <summary>
		/// The context object is ignored here; Unity ties the message to it in the Console.
		/// </summary>
		public static void Log(object message, Object context) { Host.Write("Log", message); }
		public static void LogWarning(object message) { Host.Write("Warning", message); }
		public static void LogWarning(object message, Object context) { Host.Write("Warning", message); }
		public static void LogError(object message) { Host.Write("Error", message); }
		public static void LogError(object message, Object context) { Host.Write("Error", message); }
		public static void LogException(Exception exception) { Host.Write("Exception", exception); }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}
}
