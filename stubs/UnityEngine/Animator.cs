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

		public AnimationClip[] animationClips
		{
			get
			{
				var list = new List<AnimationClip>();
				if ((object)defaultClip != null) list.Add(defaultClip);
				foreach (AnimationClip c in boolClips.Values) if (!list.Contains(c)) list.Add(c);
				return list.ToArray();
			}
		}
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public bool legacy { get; set; }
		public List<AnimationEvent> events { get; set; } = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; } = "";
		public float floatParameter { get; set; }
		public int intParameter { get; set; }
		public string stringParameter { get; set; } = "";
		public Object objectReferenceParameter { get; set; }
	}

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		internal float m_NormalizedTime, m_Length;

		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		public float speed { get { return 1f; } }
		public bool loop { get { return false; } }
		public int shortNameHash { get { return Animator.StringToHash(m_Name ?? ""); } }
		public int fullPathHash { get { return Animator.StringToHash("Base Layer." + (m_Name ?? "")); } }
		public bool IsName(string name) { return name == m_Name || name == "Base Layer." + m_Name; }
	}

	public class Animator : Behaviour
	{
		[SerializeField] RuntimeAnimatorController m_Controller;
		[NonSerialized] AnimationClip m_Clip;
		[NonSerialized] double m_Time;
		[NonSerialized] bool m_Playing, m_Fresh;
		[NonSerialized] Dictionary<string, object> m_Params = new Dictionary<string, object>();

		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }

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
		internal override void OnCloned(Component source) { m_Params = new Dictionary<string, object>(); }

		/// <summary>Plays the default clip from its start (the object became active, or time forced to 0).</summary>
		internal void Restart() { PlayClip((object)m_Controller == null ? null : m_Controller.defaultClip, 0f); }

		void PlayClip(AnimationClip clip, float at)
		{
			m_Clip = clip;
			m_Time = (object)clip == null ? 0 : at;
			m_Playing = (object)clip != null;
			m_Fresh = true;
		}

		public void SetBool(string name, bool value)
		{
			m_Params[name] = value;
			if (value && (object)m_Controller != null && m_Controller.boolClips.TryGetValue(name, out AnimationClip clip)) PlayClip(clip, 0f);
		}
		public bool GetBool(string name) { return m_Params.TryGetValue(name, out object v) && v is bool b && b; }
		public void SetTrigger(string name) { SetBool(name, true); m_Params.Remove(name); }
		public void ResetTrigger(string name) { m_Params.Remove(name); }
		public void SetInteger(string name, int value) { m_Params[name] = value; }
		public int GetInteger(string name) { return m_Params.TryGetValue(name, out object v) && v is int i ? i : 0; }
		public void SetFloat(string name, float value) { m_Params[name] = value; }
		public float GetFloat(string name) { return m_Params.TryGetValue(name, out object v) && v is float f ? f : 0f; }

		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			if ((object)m_Controller == null) return;
			foreach (AnimationClip c in m_Controller.animationClips)
				if (c.name == stateName)
				{
					PlayClip(c, float.IsInfinity(normalizedTime) ? 0f : normalizedTime * c.length);
					return;
				}
		}

		/// <summary>Sets the playing clip's time; 0 plays the default clip from its start.</summary>
		public void ForceStateNormalizedTime(float normalizedTime)
		{
			if (normalizedTime == 0f || (object)m_Clip == null) { Restart(); return; }
			m_Time = normalizedTime * m_Clip.length;
			m_Playing = m_Time < m_Clip.length;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			float len = (object)m_Clip == null ? 0f : m_Clip.length;
			return new AnimatorStateInfo { m_Name = (object)m_Clip == null ? "" : m_Clip.name, m_Length = len, m_NormalizedTime = len > 0f ? (float)(m_Time / len) : 1f };
		}

		public static int StringToHash(string name) { return name.GetHashCode(); }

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
						arg = t == typeof(float) ? e.floatParameter : t == typeof(int) ? e.intParameter : t == typeof(string) ? e.stringParameter
							: t == typeof(AnimationEvent) ? e : (object)e.objectReferenceParameter;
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
