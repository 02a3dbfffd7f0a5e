// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): the widgets hold their state;
// the host reads them to show a screen and invokes a button's onClick when it is clicked.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Text : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Component {
		public Sprite sprite, overrideSprite;
		public Color color = Color.white;
	}

	public class RawImage : Component {
		public Texture2D texture;
	}

	public class Button : Component {
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : Component {
		public float value;
	}

	public class GridLayoutGroup : Component {
		public Vector2 cellSize, spacing;
		public int constraintCount;
	}
}
