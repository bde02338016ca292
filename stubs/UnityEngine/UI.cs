// Stand-in of the Unity engine (an engine is not rebuilt here): the UI components and the events that the
// scenes bind to buttons, only the members that the game's scripts, the example and the tests call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> acciones = new List<UnityAction>();

		public void AddListener(UnityAction call) { acciones.Add(call); }

		public void Invoke() { foreach (UnityAction a in acciones.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class InputField : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Component
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
