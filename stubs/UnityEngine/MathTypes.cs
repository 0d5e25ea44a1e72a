// Stand-in for Unity: Mathf, Random, Color, Color32, Rect, Ray, LayerMask, AnimationCurve with real math.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int v) { return Math.Abs(v); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Min(params float[] values) { if (values.Length == 0) return 0; float m = values[0]; foreach (float v in values) if (v < m) m = v; return m; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Max(params float[] values) { if (values.Length == 0) return 0; float m = values[0]; foreach (float v in values) if (v > m) m = v; return m; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static int Max(params int[] values) { if (values.Length == 0) return 0; int m = values[0]; foreach (int v in values) if (v > m) m = v; return m; }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Exp(float p) { return (float)Math.Exp(p); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		/// <summary>
		/// Starts from the fixed seed 12345 and draws from System.Random, so a given seed yields a
		/// different sequence than Unity's. Unity instead seeds itself randomly at startup.
		/// </summary>
		static System.Random rng = new System.Random(12345);
		static readonly object gate = new object();
		internal static void Reset() { lock (gate) rng = new System.Random(12345); }
		public static int seed { set { lock (gate) rng = new System.Random(value); } }
		public static int Range(int min, int max) { if (max <= min) return min; lock (gate) return rng.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so the result aims below max. Unity's float Range includes
		/// max.
		/// </summary>
		public static float Range(float min, float max) { lock (gate) return min + (float)rng.NextDouble() * (max - min); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color grey { get { return gray; } }
		public static Color Lerp(Color x, Color y, float t) { t = Mathf.Clamp01(t); return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t); }
		public static bool operator ==(Color x, Color y)
		{
			float dr = x.r - y.r, dg = x.g - y.g, db = x.b - y.b, da = x.a - y.a;
			return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
		}
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color c && r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a); }
		public override int GetHashCode() { return r.GetHashCode() ^ (g.GetHashCode() << 2) ^ (b.GetHashCode() >> 2) ^ (a.GetHashCode() >> 1); }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Rect
	{
		/// <summary>
		/// All four arguments are dropped and this Rect stores nothing. Unity's Rect keeps its
		/// position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	public struct Ray
	{
		internal Vector3 origin, direction;
		internal Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct LayerMask
	{
		static readonly string[] builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// Unity's built-in layers keep their numbers; any other name gets the next free user layer from 8 on.
		public static int NameToLayer(string layerName)
		{
			// Unity returns -1 for a name that is not a defined layer, but no name fails here. The
			// empty string at index 3 fails the length test, so "" is also put on the user list
			// and gets a number from 8 up.
			int i = Array.IndexOf(builtin, layerName);
			if (i >= 0 && layerName.Length > 0) return i;
			lock (StandIn.Host.Layers)
			{
				int k = StandIn.Host.Layers.IndexOf(layerName);
				if (k < 0) { StandIn.Host.Layers.Add(layerName); k = StandIn.Host.Layers.Count - 1; }
				return 8 + k;
			}
		}
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
		/// Hermite interpolation between the keys, clamped at both ends.
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0f;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				Keyframe a = keys[i - 1], b = keys[i];
				if (t <= b.time)
				{
					float dt = b.time - a.time;
					if (dt <= 0f) return b.value;
					float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
					return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * dt * b.inTangent;
				}
			}
			return keys[keys.Length - 1].value;
		}
	}
}
