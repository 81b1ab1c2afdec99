// A plain stand-in of Unity's UI components (UnityEngine.UI) for running the game's scripts without
// Unity: the components keep their state; nothing is drawn, and the host clicks buttons.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	/// <summary>Base of the drawn UI pieces.</summary>
	public class Graphic : MonoBehaviour
	{
	}

	public class Text : Graphic
	{
		public virtual string text { get; set; } = "";
	}

	public class Image : Graphic
	{
		public float fillAmount { get; set; } = 1f;
	}

	/// <summary>onClick is raised by whoever clicks it (the host), when interactable.</summary>
	public class Button : MonoBehaviour
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		public bool interactable { get; set; } = true;
	}
}
