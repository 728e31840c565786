// Unity engine stand-in: AudioSource and AudioClip (no sound; the state is kept).
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		/// <summary>Seconds (settable here, so a host can make placeholder clips).</summary>
		public float length { get; set; }
		public int samples { get; private set; }
		public int channels { get; private set; } = 1;
		public int frequency { get; private set; } = 44100;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		[NonSerialized] bool m_Playing;
		[NonSerialized] double m_StartedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float time { get { return m_Playing ? (float)(World.unscaledTime - m_StartedAt) : 0f; } set { m_StartedAt = World.unscaledTime - value; } }
		public AudioClip lastOneShot { get; private set; }

		/// <summary>Playing until the clip's length has passed (or while looping), until Stop.</summary>
		public bool isPlaying
		{
			get { return m_Playing && (object)clip != null && (loop || World.unscaledTime - m_StartedAt <= clip.length + World.Eps); }
		}

		public void Play() { m_Playing = true; m_StartedAt = World.unscaledTime; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
		public void UnPause() { m_Playing = true; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
	}
}
