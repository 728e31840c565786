// Unity engine stand-in: Component, Behaviour, MonoBehaviour (Invoke, coroutines, print).
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject?.transform; } }
		internal override string GetName() { return (object)m_GameObject != null ? m_GameObject.name : m_Name; }
		internal override void SetName(string value) { if ((object)m_GameObject != null) m_GameObject.name = value; else m_Name = value; }

		/// <summary>Called on a component's copy after Instantiate copied its fields.</summary>
		internal virtual void OnCloned(Component source) { }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if ((object)m_GameObject != null && m_GameObject.m_Delivered && !m_Destroyed) EnabledChanged(value);
			}
		}

		/// <summary>enabled changed on an object that is active in a running scene.</summary>
		internal virtual void EnabledChanged(bool value) { }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken, m_Started, m_OnEnableSent;

		internal override void EnabledChanged(bool value)
		{
			if (!m_Awoken) return;
			if (value) SendOnEnable();
			else SendOnDisable();
		}

		/// <summary>OnEnable, unless it was sent since the last OnDisable.</summary>
		internal void SendOnEnable()
		{
			if (m_OnEnableSent) return;
			m_OnEnableSent = true;
			Messages.CallLifecycle(this, "OnEnable");
		}

		/// <summary>OnDisable, if OnEnable was sent since the last one.</summary>
		internal void SendOnDisable()
		{
			if (!m_OnEnableSent) return;
			m_OnEnableSent = false;
			Messages.CallLifecycle(this, "OnDisable");
		}

		public static void print(object message) { Debug.Log(message); }

		// ---- Invoke ----

		public void Invoke(string methodName, float time) { World.AddInvoke(this, methodName, time); }

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			var m = Messages.Find(GetType(), methodName, null, false);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var routine = (IEnumerator)Messages.Invoke(this, m, null, false);
			return routine == null ? null : Coroutines.Start(this, routine);
		}
	}

	/// <summary>A running coroutine (what StartCoroutine returns; yield it to wait for its end).</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Coroutines.Wait wait;
		internal double resumeAt;
		internal int readyFrame;
		internal Coroutine waitingFor;
		internal CustomYieldInstruction custom;
		internal bool done;
		internal Coroutine() { }
	}
}
