// Stand-in for Unity's UI components (UnityEngine.UI) and its events (UnityEngine.Events): the
// members that the game's scripts call, and the onClick that the start wires as the inspector does.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		float fill = 1;
		public Sprite sprite;
		public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0, 1); }
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Component
	{
		public bool interactable = true;
		public readonly UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}
}
