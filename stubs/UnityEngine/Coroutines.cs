// Stand-in for Unity: the yield instructions and Coroutine handles the player loop understands.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int readyFrame;
		internal float until;
		internal bool done;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		volatile bool done;
		internal void Complete() { done = true; }
		public bool isDone { get { return done; } }
		/// <summary>
		/// Progress here is 0 until done and then 1; Unity also reports values in between while
		/// loading.
		/// </summary>
		public float progress { get { return done ? 1f : 0f; } }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle bundle;
		public AssetBundle assetBundle { get { return bundle; } }
	}
}
