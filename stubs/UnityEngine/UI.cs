// Unity engine stand-in: UnityEngine.Events (UnityAction, UnityEvent), UnityEngine.EventSystems
// (pointer data, drag handler interfaces) and UnityEngine.UI (Text, Image, Button, Slider, ScrollRect).
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public abstract class UnityEventBase
	{
		protected List<Delegate> m_Calls = new List<Delegate>();

		public void RemoveAllListeners() { m_Calls.Clear(); }
		public int GetPersistentEventCount() { return 0; }
		protected Delegate[] Snapshot() { return m_Calls.ToArray(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { m_Calls.Add(call); }
		public void RemoveListener(UnityAction call) { m_Calls.Remove(call); }
		public void Invoke() { foreach (Delegate d in Snapshot()) ((UnityAction)d)(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { m_Calls.Remove(call); }
		public void Invoke(T0 arg0) { foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0); }
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { m_Calls.Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { m_Calls.Remove(call); }
		public void Invoke(T0 arg0, T1 arg1) { foreach (Delegate d in Snapshot()) ((UnityAction<T0, T1>)d)(arg0, arg1); }
	}
}

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}

	public abstract class AbstractEventData
	{
		protected bool m_Used;
		public virtual bool used { get { return m_Used; } }
		public virtual void Use() { m_Used = true; }
		public virtual void Reset() { m_Used = false; }
	}

	public class BaseEventData : AbstractEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
		public GameObject selectedObject { get; set; }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public Vector2 scrollDelta { get; set; }
		public InputButton button { get; set; }
		public int pointerId { get; set; }
		public int clickCount { get; set; }
		public bool dragging { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
	}

	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public virtual Material material { get; set; }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public abstract class MaskableGraphic : Graphic { }

	public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Text : MaskableGraphic
	{
		public Text() { color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f); }
		public virtual string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
		public TextAnchor alignment { get; set; }
		public bool supportRichText { get; set; } = true;
		public float lineSpacing { get; set; } = 1f;
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }

		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get { return sprite; } set { sprite = value; } }
		public Type type { get; set; }
		public float fillAmount { get; set; } = 1f;
		public bool preserveAspect { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		public virtual bool IsInteractable() { return interactable; }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		/// <summary>A click as the event system gives it: runs onClick if the button is active,
		/// enabled and interactable.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (!IsActive() || !IsInteractable()) return;
			onClick.Invoke();
		}
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }

		[SerializeField] float m_Value;

		public float minValue { get; set; } = 0f;
		public float maxValue { get; set; } = 1f;
		public bool wholeNumbers { get; set; }
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();

		/// <summary>Clamped to min..max; a change runs onValueChanged.</summary>
		public virtual float value
		{
			get { return m_Value; }
			set { Set(value, true); }
		}
		public float normalizedValue
		{
			get { return maxValue == minValue ? 0f : Mathf.InverseLerp(minValue, maxValue, m_Value); }
			set { this.value = Mathf.Lerp(minValue, maxValue, value); }
		}
		public void SetValueWithoutNotify(float input) { Set(input, false); }

		void Set(float input, bool send)
		{
			float v = Mathf.Clamp(input, Mathf.Min(minValue, maxValue), Mathf.Max(minValue, maxValue));
			if (wholeNumbers) v = Mathf.Round(v);
			if (m_Value == v) return;
			m_Value = v;
			if (send) onValueChanged.Invoke(v);
		}
	}

	public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
	{
		[Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

		public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }

		[SerializeField] Vector2 m_NormalizedPosition;

		public RectTransform content { get; set; }
		public RectTransform viewport { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public MovementType movementType { get; set; } = MovementType.Elastic;
		public bool inertia { get; set; } = true;
		public float elasticity { get; set; } = 0.1f;
		public float decelerationRate { get; set; } = 0.135f;
		public float scrollSensitivity { get; set; } = 1f;
		public Vector2 velocity { get; set; }
		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

		public Vector2 normalizedPosition
		{
			get { return m_NormalizedPosition; }
			set
			{
				if (m_NormalizedPosition == value) { m_NormalizedPosition = value; return; }
				m_NormalizedPosition = value;
				onValueChanged.Invoke(value);
			}
		}
		public float horizontalNormalizedPosition
		{
			get { return m_NormalizedPosition.x; }
			set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); }
		}
		public float verticalNormalizedPosition
		{
			get { return m_NormalizedPosition.y; }
			set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
		}

		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }
		public virtual void OnBeginDrag(PointerEventData eventData) { velocity = Vector2.zero; }

		/// <summary>Moves the view against the pointer: a screen's width is the whole scroll range.</summary>
		public virtual void OnDrag(PointerEventData eventData)
		{
			Vector2 p = m_NormalizedPosition;
			if (horizontal) p.x -= eventData.delta.x / Screen.width;
			if (vertical) p.y -= eventData.delta.y / Screen.height;
			normalizedPosition = p;
		}
		public virtual void OnEndDrag(PointerEventData eventData) { }
		public virtual void OnScroll(PointerEventData data) { }
		public virtual void StopMovement() { velocity = Vector2.zero; }
	}
}
