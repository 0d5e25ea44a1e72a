// Stand-in for Unity: the device's microphone. A recording is an AudioClip of the length and frequency asked, its samples
// silence; its position is the samples recorded since Start, as the game's clock runs.
namespace UnityEngine
{
	public static class Microphone
	{
		static AudioClip recording;
		static bool looping;
		static float startedAt;

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
			looping = loop;
			startedAt = Time.realtimeSinceStartup;
			return recording;
		}

		public static void End(string deviceName) { recording = null; }

		/// The sample the recording has reached (0 when none): round again in a looping clip, at the end of another.
		public static int GetPosition(string deviceName)
		{
			if (recording == null) return 0;
			int at = (int)((Time.realtimeSinceStartup - startedAt) * recording.frequency);
			return looping ? at % recording.samples : System.Math.Min(at, recording.samples);
		}
	}
}
