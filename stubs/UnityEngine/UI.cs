// Unity engine stand-in: UnityEngine.Events (UnityAction, UnityEvent), UnityEngine.EventSystems
// (pointer data) and UnityEngine.UI (Text, Image, Button, Slider, ScrollRect).
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract class UnityEventBase
	{
		protected List<Delegate> m_Calls = new List<Delegate>();

		protected Delegate[] Snapshot() { return m_Calls.ToArray(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { m_Calls.Add(call); }
		public void Invoke() { foreach (Delegate d in Snapshot()) ((UnityAction)d)(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
		public void Invoke(T0 arg0) { foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
}

namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public Text() { color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f); }
		public virtual string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Button : MonoBehaviour
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Slider : MonoBehaviour
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }

		[SerializeField] float m_Value;

		public SliderEvent onValueChanged { get; set; } = new SliderEvent();

		/// <summary>Clamped to 0..1; a change runs onValueChanged.</summary>
		public virtual float value
		{
			get { return m_Value; }
			set
			{
				// The range is fixed at 0..1 here; Unity's Slider clamps to its
				// minValue..maxValue, which default to 0 and 1.
				float v = Mathf.Clamp01(value);
				if (m_Value == v) return;
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		[SerializeField] Vector2 m_NormalizedPosition;

		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;

		public Vector2 normalizedPosition
		{
			get { return m_NormalizedPosition; }
			set { m_NormalizedPosition = value; }
		}

		/// <summary>
		/// Empty here; in Unity these begin and end the drag that moves the content.
		/// </summary>
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}
}
