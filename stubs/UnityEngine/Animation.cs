// Stand-in for Unity: legacy Animation, Animator and ParticleSystem as state only (playing for the clip's length).
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public sealed class AnimationState
	{
		internal float startedAt = -1f;
		internal readonly string name;
		internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }
		public AnimationClip clip { get; private set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; } = 1f;
		public bool enabled { get; set; }
		float length { get { return clip != null ? clip.length : 0f; } }
		public float time { get { return startedAt < 0f ? 0f : (Time.time - startedAt) * speed; } set { startedAt = Time.time - (speed != 0f ? value / speed : value); } }
		public float normalizedTime { get { return length > 0f ? time / length : 1f; } set { time = value * length; } }
		internal bool Running(WrapMode fallback)
		{
			if (startedAt < 0f || !enabled) return false;
			WrapMode w = fallback != WrapMode.Default ? fallback : clip != null ? clip.wrap : WrapMode.Default;
			if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
			return speed == 0f || time < length;
		}
		internal float End { get { return startedAt + (speed != 0f ? length / speed : 0f); } }
	}

	public sealed class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		AnimationClip defaultClip;
		public WrapMode wrapMode { get; set; }
		public bool playAutomatically { get; set; } = true;

		/// On a placeholder a missing clip or state is made (a blank one-second clip).
		public AnimationClip clip
		{
			get
			{
				if (defaultClip == null && go != null && Placeholders.Covers(go)) defaultClip = State(go.name, true).clip;
				return defaultClip;
			}
			set { defaultClip = value; if (value != null && State(value.name, false) == null) states.Add(new AnimationState(value, value.name)); }
		}
		public AnimationState this[string name] { get { return State(name, go != null && Placeholders.Covers(go)); } }
		AnimationState State(string name, bool create)
		{
			foreach (AnimationState s in states) if (s.name == name) return s;
			if (!create) return null;
			AnimationState n = new AnimationState(new AnimationClip { name = name }, name);
			states.Add(n);
			return n;
		}
		public AnimationClip GetClip(string name) { return this[name]?.clip; }
		public bool isPlaying { get { foreach (AnimationState s in states) if (s.Running(wrapMode)) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = State(name, false); return s != null && s.Running(wrapMode); }

		public bool Play() { AnimationClip c = clip; return c != null && Play(c.name); }
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState o in states) if (o != s) o.enabled = false;
			s.enabled = true; s.startedAt = Time.time;
			return true;
		}
		/// Starts when the ones playing end.
		public AnimationState PlayQueued(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return null;
			float start = Time.time;
			foreach (AnimationState o in states) if (o != s && o.Running(wrapMode)) start = Mathf.Max(start, o.End);
			s.enabled = true; s.startedAt = start;
			return s;
		}
		/// <summary>
		/// Switches at once to the new clip, with no fade, unlike Unity, which blends the weights
		/// over time.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.startedAt = -1f; } }
		public void Stop(string name) { AnimationState s = State(name, false); if (s != null) { s.enabled = false; s.startedAt = -1f; } }
		public void Rewind() { foreach (AnimationState s in states) if (s.startedAt >= 0f) s.startedAt = Time.time; }
		/// <summary>
		/// Empty: unlike Unity, nothing is evaluated or applied to transforms.
		/// </summary>
		public void Sample() { }
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		/// <summary>
		/// Does nothing, unlike Unity's Animator.Play, which switches to the named state.
		/// </summary>
		public void Play(string stateName) { }
		public void Rebind() { parameters.Clear(); }
		/// <summary>
		/// The trigger stays set until Rebind. In Unity, a transition that uses a trigger resets
		/// it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
	}

	public sealed class ParticleSystem : Component
	{
		float startedAt = -1f;
		public float duration { get; set; } = 1f;
		public float startLifetime { get; set; } = 1f;
		/// <summary>
		/// A fixed span of duration + startLifetime, where Unity keeps a looping system playing
		/// until it is stopped.
		/// </summary>
		public bool isPlaying { get { return startedAt >= 0f && Time.time - startedAt < duration + startLifetime; } }
		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			startedAt = Time.time;
			if (withChildren) foreach (ParticleSystem p in Children()) p.startedAt = Time.time;
		}
		public void Stop()
		{
			startedAt = -1f;
			foreach (ParticleSystem p in Children()) p.startedAt = -1f;
		}
		List<ParticleSystem> Children() { return go.ComponentsInChildren(typeof(ParticleSystem), true).ConvertAll(c => (ParticleSystem)c); }
	}
}
