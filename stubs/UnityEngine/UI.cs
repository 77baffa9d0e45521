// Stand-in for the Unity engine: UI components (Graphic, Text, Image, Button, InputField), UnityEvent, pointer event data. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic {
		public string text { get; set; } = "";
	}

	public class Image : Graphic {
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1;
	}

	public class Button : MonoBehaviour {
		public class ButtonClickedEvent : UnityEvent { }
		// listeners added at run time are not copied by Instantiate (as in Unity)
		[NonSerialized] ButtonClickedEvent click = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return click; } }
	}

	public class InputField : MonoBehaviour {
		// the Text that shows what is in the field (updated when the text is set, as in Unity)
		public Text textComponent;
		string value = "";
		public string text { get { return value; } set { this.value = value ?? ""; if (textComponent != null) textComponent.text = this.value; } }
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent {
		[NonSerialized] readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour { }

	public class BaseEventData {
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData {
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
		public Vector2 position { get; set; }
	}
}
