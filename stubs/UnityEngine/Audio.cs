// Stand-in for the engine (UnityEngine): sound as plain values; every Play/PlayOneShot is recorded in Host.Sounds.

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) { return new AudioClip { name = name }; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1f, pitch = 1f, time;
		/// <summary>
		/// isPlaying never turns false by itself when the clip would end; only Stop and Pause clear
		/// it, unlike Unity.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			Record(clip, volume);
		}
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { if (clip != null) Record(clip, volume * volumeScale); }
		public void Stop() { isPlaying = false; time = 0; }
		public void Pause() { isPlaying = false; }
		void Record(AudioClip c, float v) { Host.Sounds.Add(c.name + (mute || v <= 0 ? " (muted)" : "")); }
	}
}
