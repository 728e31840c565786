// Unity engine stand-in: Animator playing clips of a RuntimeAnimatorController (a default clip, clips
// started by bools), with speed, and AnimationEvents calling the object's scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip defaultClip { get; set; }
		public Dictionary<string, AnimationClip> boolClips { get; set; } = new Dictionary<string, AnimationClip>();
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public List<AnimationEvent> events { get; set; } = new List<AnimationEvent>();
	}

	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; } = "";
		public float floatParameter { get; set; }
	}

	/// <summary>A type a script declares a field of (and never fills).</summary>
	public struct AnimatorStateInfo { }

	public class Animator : Behaviour
	{
		[SerializeField] RuntimeAnimatorController m_Controller;
		[NonSerialized] AnimationClip m_Clip;
		[NonSerialized] double m_Time;
		[NonSerialized] bool m_Playing, m_Fresh;

		public float speed { get; set; } = 1f;

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return m_Controller; }
			set
			{
				m_Controller = value;
				if (enabled && (object)gameObject != null && gameObject.m_Delivered) Restart();
			}
		}

		internal override void EnabledChanged(bool value) { if (value) Restart(); }

		/// <summary>Plays the default clip from its start (the object became active, or time forced to 0).</summary>
		internal void Restart() { PlayClip((object)m_Controller == null ? null : m_Controller.defaultClip); }

		void PlayClip(AnimationClip clip)
		{
			m_Clip = clip;
			m_Time = 0;
			m_Playing = (object)clip != null;
			m_Fresh = true;
		}

		public void SetBool(string name, bool value)
		{
			if (value && (object)m_Controller != null && m_Controller.boolClips.TryGetValue(name, out AnimationClip clip)) PlayClip(clip);
		}

		/// <summary>Sets the playing clip's time; 0 plays the default clip from its start.</summary>
		public void ForceStateNormalizedTime(float normalizedTime)
		{
			if (normalizedTime == 0f || (object)m_Clip == null) { Restart(); return; }
			m_Time = normalizedTime * m_Clip.length;
			m_Playing = m_Time < m_Clip.length;
		}

		/// <summary>The frame's animation step: advances the clip by dt * speed and fires the events it passes.</summary>
		internal void Advance(float dt)
		{
			if (!m_Playing || (object)m_Clip == null) return;
			double step = dt * speed;
			if (step <= 0) return;
			AnimationClip clip = m_Clip;
			double from = m_Time, to = Math.Min(from + step, clip.length);
			bool fresh = m_Fresh;
			m_Time = to;
			m_Fresh = false;
			if (to >= clip.length) m_Playing = false;
			var due = clip.events.FindAll(e => (fresh ? e.time >= from : e.time > from) && e.time <= to + World.Eps);
			due.Sort((a, b) => a.time.CompareTo(b.time));
			foreach (AnimationEvent e in due)
			{
				if (m_Destroyed || !ReferenceEquals(m_Clip, clip) || !gameObject.m_Delivered) return;
				Fire(e);
			}
		}

		void Fire(AnimationEvent e)
		{
			bool found = false;
			foreach (Component c in gameObject.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
				foreach (var m in Messages.Methods(mb.GetType(), e.functionName))
				{
					var ps = m.GetParameters();
					if (ps.Length > 1) continue;
					object arg = null;
					if (ps.Length == 1)
					{
						Type t = ps[0].ParameterType;
						arg = t == typeof(float) ? e.floatParameter : t == typeof(AnimationEvent) ? e : (object)null;
					}
					found = true;
					Messages.InvokeOrStart(mb, m, arg, ps.Length == 1);
					break;
				}
			}
			if (!found)
				Debug.LogError("'" + gameObject.name + "' AnimationEvent '" + e.functionName + "' on animation '" + m_Clip?.name + "' has no receiver! Are you missing a component?");
		}
	}
}
