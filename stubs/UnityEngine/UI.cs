// A stand-in for the Unity engine: uGUI (Text, Image, RawImage, Button, Slider), UnityEvent and EventTrigger.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveListener(UnityAction call) { calls.Remove(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke()
		{
			foreach (UnityAction a in calls.ToArray())
				try { a(); } catch (System.Exception e) { Engine.Report(e); }
		}
	}

	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in calls.ToArray()) a(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	// Pointer down / up on a UI element, raised by the host.
	public class EventTrigger : MonoBehaviour
	{
		/// <summary>
		/// Unity's EventTrigger keeps a list of entries keyed by event type; this stub offers just
		/// these two fields instead.
		/// </summary>
		public UnityEvent pointerDown = new UnityEvent();
		public UnityEvent pointerUp = new UnityEvent();
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue, maxValue = 1f;
		float val;
		public float value
		{
			get { return val; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == val) return;
				val = v;
				onValueChanged.Invoke(v);
			}
		}
	}
}
