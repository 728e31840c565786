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
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		internal override string GetName() { return (object)m_GameObject != null ? m_GameObject.name : m_Name; }
		internal override void SetName(string value) { if ((object)m_GameObject != null) m_GameObject.name = value; else m_Name = value; }

		/// <summary>Called on a component's copy after Instantiate copied its fields.</summary>
		internal virtual void OnCloned(Component source) { }

		public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type) { return m_GameObject.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.BroadcastMessage(methodName, parameter, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.SendMessageUpwards(methodName, value, options); }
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
		public bool isActiveAndEnabled { get { return m_Enabled && (object)m_GameObject != null && m_GameObject.activeInHierarchy; } }

		/// <summary>enabled changed on an object that is active in a running scene.</summary>
		internal virtual void EnabledChanged(bool value) { }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken, m_Started, m_OnEnableSent;

		public bool useGUILayout { get; set; } = true;

		internal override void EnabledChanged(bool value)
		{
			if (!m_Awoken) return;
			if (value && !m_OnEnableSent) { m_OnEnableSent = true; Messages.CallLifecycle(this, "OnEnable"); }
			else if (!value && m_OnEnableSent) { m_OnEnableSent = false; Messages.CallLifecycle(this, "OnDisable"); }
		}

		public static void print(object message) { Debug.Log(message); }

		// ---- Invoke ----

		public void Invoke(string methodName, float time) { World.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { World.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { World.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
		public void CancelInvoke(string methodName) { World.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
		public bool IsInvoking() { return World.invokes.Exists(i => ReferenceEquals(i.owner, this)); }
		public bool IsInvoking(string methodName) { return World.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName); }

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Messages.Find(GetType(), methodName, value, value != null);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var routine = (IEnumerator)Messages.Invoke(this, m, value, value != null);
			return routine == null ? null : Coroutines.Start(this, routine, methodName);
		}
		public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(c => ReferenceEquals(c.owner, this) && ReferenceEquals(c.routine, routine)); }
		public void StopCoroutine(Coroutine routine) { Coroutines.Stop(c => ReferenceEquals(c, routine)); }
		public void StopCoroutine(string methodName) { Coroutines.Stop(c => ReferenceEquals(c.owner, this) && c.methodName == methodName); }
		public void StopAllCoroutines() { Coroutines.Stop(c => ReferenceEquals(c.owner, this)); }
	}

	/// <summary>A running coroutine (what StartCoroutine returns; yield it to wait for its end).</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal Coroutines.Wait wait;
		internal double resumeAt;
		internal int readyFrame;
		internal Coroutine waitingFor;
		internal CustomYieldInstruction custom;
		internal bool done;
		internal Coroutine() { }
	}
}
