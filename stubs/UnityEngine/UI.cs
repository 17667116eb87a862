// Stand-in for the Unity engine: RectTransform, the UI components (they keep their state) and the
// EventSystems drag interfaces, dispatched to the UI object under the pointer.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
	/// <summary>A UI transform: anchoredPosition and sizeDelta in screen pixels of an overlay canvas.</summary>
	public class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 anchoredPosition { get { return new Vector2(localPosition.x, localPosition.y); } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector2 offsetMin { get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); } set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pivot); } }
		public Vector2 offsetMax { get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); } set { var d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, pivot); } }
		/// <summary>
		/// rect takes its size from sizeDelta alone in this stub; Unity also adds the parent's size
		/// times the anchor spread, so stretched anchors give other sizes.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
		internal void CopyRect(RectTransform o) { anchorMin = o.anchorMin; anchorMax = o.anchorMax; pivot = o.pivot; sizeDelta = o.sizeDelta; }
		/// <summary>Whether a screen point falls in this rectangle, taking its world position as screen pixels.</summary>
		internal bool ContainsScreenPoint(Vector2 p)
		{
			var s = lossyScale; var c = position;
			float w = sizeDelta.x * Math.Abs(s.x), h = sizeDelta.y * Math.Abs(s.y);
			float x0 = c.x - w * pivot.x, y0 = c.y - h * pivot.y;
			return p.x >= x0 && p.x <= x0 + w && p.y >= y0 && p.y <= y0 + h;
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action>();
		public void AddListener(Action call) { listeners.Add(call); }
		public void RemoveListener(Action call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
	}
	public class UnityEvent<T>
	{
		readonly List<Action<T>> listeners = new List<Action<T>>();
		public void AddListener(Action<T> call) { listeners.Add(call); }
		public void RemoveListener(Action<T> call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T arg) { foreach (var l in listeners.ToArray()) l(arg); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public Material material;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}
	public class MaskableGraphic : Graphic { }
	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public Font font;
	}
	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
		public bool preserveAspect;
	}
	public class RawImage : MaskableGraphic
	{
		public Texture texture;
		public Rect uvRect = new Rect(0, 0, 1, 1);
	}
	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool _isOn;
		public bool isOn { get { return _isOn; } set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); } }
	}
	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue = 0f, maxValue = 1f;
		public bool wholeNumbers;
		float _value;
		public float value
		{
			get { return _value; }
			set { float v = Mathf.Clamp(value, minValue, maxValue); if (wholeNumbers) v = Mathf.Round(v); if (v == _value) return; _value = v; onValueChanged.Invoke(v); }
		}
	}
	/// <summary>
	/// ScrollRect and GridLayoutGroup only hold their settings here and never move or arrange
	/// children, unlike Unity's components.
	/// </summary>
	public class ScrollRect : Behaviour
	{
		public RectTransform content;
		public bool horizontal = true, vertical = true, inertia = true;
		public float decelerationRate = 0.135f;
		public Vector2 velocity;
		public float horizontalNormalizedPosition, verticalNormalizedPosition;
	}
	public class GridLayoutGroup : Behaviour
	{
		public Vector2 cellSize = new Vector2(100, 100);
		public Vector2 spacing;
		public int constraintCount = 2;
	}
	public class Outline : Behaviour
	{
		public Color effectColor = new Color(0, 0, 0, 0.5f);
		public Vector2 effectDistance = new Vector2(1, -1);
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position, delta, pressPosition;
	}
	public interface IEventSystemHandler { }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	/// <summary>Sends the drag interfaces to the UI object under the pointer where a press starts.</summary>
	public class EventSystem : Behaviour
	{
		static GameObject dragTarget;
		static PointerEventData data;
		/// <summary>
		/// Unlike Unity, begin-drag fires on the press itself with no drag threshold, only the drag
		/// interfaces are served, and only the last matching object under the pointer gets them.
		/// </summary>
		internal static void Dispatch()
		{
			var pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			if (Input.GetMouseButtonDown(0))
			{
				dragTarget = Engine.SceneObjects().Where(g => g.activeInHierarchy && g.transform is RectTransform rt && rt.ContainsScreenPoint(pos)
					&& g.components.Any(c => c is IBeginDragHandler || c is IDragHandler || c is IEndDragHandler)).LastOrDefault();
				data = new PointerEventData { position = pos, pressPosition = pos };
				if (dragTarget != null) foreach (var h in Handlers<IBeginDragHandler>()) h.OnBeginDrag(data);
			}
			else if (Input.GetMouseButton(0) && dragTarget != null)
			{
				data.delta = pos - data.position; data.position = pos;
				if (data.delta != Vector2.zero) foreach (var h in Handlers<IDragHandler>()) h.OnDrag(data);
			}
			if (Input.GetMouseButtonUp(0) && dragTarget != null)
			{
				data.delta = pos - data.position; data.position = pos;
				foreach (var h in Handlers<IEndDragHandler>()) h.OnEndDrag(data);
				dragTarget = null;
			}
		}
		static IEnumerable<T> Handlers<T>() { return dragTarget.components.OfType<T>().Where(c => !(c is Behaviour b) || b.isActiveAndEnabled).ToArray(); }
	}
}
