// Unity engine stand-in: AudioSource and AudioClip (no sound; the state is kept).
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		/// <summary>Seconds (settable here, so a host can make placeholder clips).</summary>
		public float length { get; set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		[NonSerialized] bool m_Playing;
		[NonSerialized] double m_StartedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public AudioClip lastOneShot { get; private set; }

		/// <summary>Playing until the clip's length has passed (or while looping), until Stop.</summary>
		public bool isPlaying
		{
			get { return m_Playing && (object)clip != null && (loop || World.time - m_StartedAt <= clip.length + World.Eps); }
		}

		public void Play() { m_Playing = true; m_StartedAt = World.time; }
		public void Stop() { m_Playing = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}
}
