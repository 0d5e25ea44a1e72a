// Stand-in for Unity: art and data assets (textures, clips, materials, text) as blank state-only objects.
using System;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; } = 2;
		public virtual int height { get; set; } = 2;
	}

	public class Texture2D : Texture
	{
		byte[] data;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
		/// <summary>
		/// LoadImage keeps the bytes without decoding them, so width and height stay as
		/// constructed; Unity decodes PNG or JPG data and resizes the texture to the image.
		/// </summary>
		public bool LoadImage(byte[] bytes) { data = bytes; return bytes != null && bytes.Length > 0; }
		/// <summary>
		/// Returns the loaded bytes unchanged and ignores quality; Unity encodes the pixels.
		/// </summary>
		public byte[] EncodeToJPG(int quality) { return data ?? new byte[0]; }
		public void Apply() { }
		/// <summary>
		/// Always white here, whatever the pixels; Unity samples the texture.
		/// </summary>
		public Color GetPixelBilinear(float u, float v) { return Color.white; }
		public void SetPixel(int x, int y, Color color) { }
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Sprite : Object { }

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		internal Material() { }
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public int renderQueue { get; set; } = 2000;
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(byte[] bytes) { data = bytes ?? new byte[0]; }
		internal TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public override string ToString() { return text; }
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; } = 1f;
		public int channels { get; private set; } = 1;
		public int frequency { get; private set; } = 44100;
		public int samples { get { return (int)(length * frequency); } }
		float[] data;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0f, data = new float[Math.Max(0, lengthSamples * channels)] };
		}
		public bool SetData(float[] data, int offsetSamples)
		{
			if (this.data == null) this.data = new float[samples * channels];
			int at = offsetSamples * channels, n = Math.Min(data.Length, this.data.Length - at);
			if (n > 0) Array.Copy(data, 0, this.data, at, n);
			return true;
		}
		public bool GetData(float[] data, int offsetSamples)
		{
			Array.Clear(data, 0, data.Length);
			int at = offsetSamples * channels;
			if (this.data != null && at < this.data.Length) Array.Copy(this.data, at, data, 0, Math.Min(data.Length, this.data.Length - at));
			return true;
		}
	}

	public class AnimationClip : Object
	{
		internal WrapMode wrap;
		public float length { get; set; } = 1f;
	}

	public class Font : Object { }
}
