// Stand-in for Unity: audio as state only (a clip set, a volume, isPlaying for the clip's length).
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		float startedAt = -1f;
		bool paused;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }

		public bool isPlaying
		{
			get
			{
				if (startedAt < 0f || paused || clip == null) return false;
				return loop || Time.time - startedAt < clip.length / (pitch != 0f ? System.Math.Abs(pitch) : 1f);
			}
		}
		/// <summary>
		/// Setting time marks the source started, so isPlaying can turn true; Unity only seeks.
		/// </summary>
		public float time { get { return startedAt < 0f ? 0f : Time.time - startedAt; } set { startedAt = Time.time - value; } }
		public void Play() { startedAt = Time.time; paused = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { startedAt = -1f; paused = false; }
		public void Pause() { paused = true; }
	}

	public sealed class AudioListener : Behaviour { }
}
